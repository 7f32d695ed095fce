using System;
using System.Collections;
using Microsoft.Win32;

namespace EvvaRo.Utilities.EasyRegistry
{
   /// <summary>
   /// A key under HKEY_CURRENT_USER. A key that isn't there yet reads as empty, so every value
   /// comes back as its default.
   /// </summary>
   public class EasyRegistry : IDisposable
   {
      RegistryKey key;

      /// <summary>
      /// Opens the key for reading
      /// </summary>
      public EasyRegistry(string path) : this(path, false) { }

      /// <summary>
      /// Opens the key, for writing creating it when it isn't there yet
      /// </summary>
      public EasyRegistry(string path, bool writable)
      {
         if (writable)
            key = Registry.CurrentUser.CreateSubKey(path);
         else
            key = Registry.CurrentUser.OpenSubKey(path);
      }

      object get(string name)
      {
         return (key == null) ? null : key.GetValue(name);
      }

      public bool GetValue(string name, bool defaultValue)
      {
         object value = get(name);
         if (value == null) return defaultValue;
         return Convert.ToInt32(value) != 0;
      }

      public long GetValue(string name, long defaultValue)
      {
         object value = get(name);
         if (value == null) return defaultValue;
         return Convert.ToInt64(value);
      }

      public void SetValue(string name, bool value)
      {
         key.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
      }

      public void SetValue(string name, long value)
      {
         key.SetValue(name, value, RegistryValueKind.QWord);
      }

      public void SetValue(string name, string value)
      {
         key.SetValue(name, value, RegistryValueKind.String);
      }

      /// <summary>
      /// How many values the key holds
      /// </summary>
      public int Length
      {
         get { return (key == null) ? 0 : key.ValueCount; }
      }

      /// <summary>
      /// The values, in the order of their names
      /// </summary>
      public ICollection Values
      {
         get
         {
            if (key == null) return new object[0];
            string[] names = key.GetValueNames();
            Array.Sort(names, StringComparer.Ordinal);
            object[] values = new object[names.Length];
            for (int i = 0; i < names.Length; ++i)
               values[i] = key.GetValue(names[i]);
            return values;
         }
      }

      public void Dispose()
      {
         if (key != null) key.Close();
         key = null;
      }
   }
}
