/*
 * Keeps the program's settings in the current user's registry and caches them in static fields.
 * The static constructor reads every option flag and the saved window size and position once, on
 * first use of the class. After that, Get and the Size and Location getters answer from memory
 * only. Each setter updates the cache and writes straight through to the registry, so nothing
 * needs saving later. Past searches are not cached: they are read from or written to the registry
 * on each access.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using EvvaRo.Utilities.EasyRegistry;

namespace EvvaRo.USDA
{
   public static class Config
   {
      public enum Entry
      {
         American, Metric, Joules, Calories, IncludeManufactured,
         Water, Protein, Carbohydrate, Fibre, Fat, SugarsTotal, Alcohol, Other,
         Items //This one is for keeping count.  Don't use it!
      }

      const string regpath = @"Software\EvvaRo\USDA";
      const string optpath = regpath + @"\options";
      const string winpath = regpath + @"\format";
      const string searchpath = regpath + @"\searches";

      static bool[] configs;
      static Size size;
      static Point location;

      static Config()
      {
         // One slot per option. Entry.Items is the length, so it is never a valid index. An option
         // missing from the registry reads as true.
         configs = new bool[(int)Entry.Items];
         using (EasyRegistry options = new EasyRegistry(optpath))
         {
            for (int i = 0; i < (int)Entry.Items; ++i)
               configs[i] = options.GetValue(((Entry)i).ToString(), true);
         }

         using (EasyRegistry win = new EasyRegistry(winpath))
         {
            size = new Size();
            // Sizes and positions are stored as long values and narrowed back to int, and a
            // missing value gives 0.
            size.Height = (int)win.GetValue("height", (long)0);
            size.Width = (int)win.GetValue("width", (long)0);

            location = new Point();
            location.X = (int)win.GetValue("across", (long)0);
            location.Y = (int)win.GetValue("down", (long)0);
         }
      }

      public static void Set(Entry entry, bool value)
      {
         configs[(int)entry] = value;

         using (EasyRegistry options = new EasyRegistry(optpath, true))
         {
            options.SetValue(entry.ToString(), value);
         }
      }

      public static bool Get(Entry entry)
      {
         return configs[(int)entry];
      }

      public static bool All
      {
         get
         {
            // True only when no option is switched off. The first false ends the scan.
            for (int i = 0; i < (int)Entry.Items; ++i)
               if (!configs[i]) return false;
            return true;
         }
      }

      public static Size Size
      {
         get 
         {
            return size;
         }
         set 
         {
            size = value;
            using( EasyRegistry win = new EasyRegistry(winpath, true))
            {
               win.SetValue("height", (long)size.Height);
               win.SetValue("width", (long)size.Width);
            }
         }
      }

      public static Point Location
      { 
         get
         {
            return location;
         }
         set
         {
            location = value;
            using (EasyRegistry win = new EasyRegistry(winpath, true))
            {
               win.SetValue("across", (long)location.X);
               win.SetValue("down", (long)location.Y);
            }
         }
      }	

      public static string[] Searches
      {
         get
         {
            using (EasyRegistry searches = new EasyRegistry(searchpath))
            {
               // One string per value under the searches key, put into an array so the key can be
               // disposed before returning.
               string[] rvalue = new string[searches.Length];
               searches.Values.CopyTo(rvalue, 0);
               return rvalue;
            }
         }
         set
         {
            // The searches stored before go, so none of them comes back
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(searchpath, false);
            using (EasyRegistry searches = new EasyRegistry(searchpath, true))
            {
               // Each non-null search is saved with its array index as the value name, so a null
               // leaves a gap: {"a", null, "c"} is stored as values 0 and 2.
               for (int i = 0; i < value.Length; ++i)
                  if (value[i] != null) searches.SetValue(i.ToString(),value[i]);
            }
         }
      }

   }
}
