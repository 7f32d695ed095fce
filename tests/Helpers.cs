using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvvaRo.USDA.Tests
{
   static class Helpers
   {
      /// <summary>
      /// A folder for this run's files, emptied at its start
      /// </summary>
      internal static readonly string Scratch = Path.Combine(Path.GetTempPath(), "usda-tests");

      static Helpers()
      {
         if (Directory.Exists(Scratch)) Directory.Delete(Scratch, true);
      }

      internal static string NewFolder()
      {
         return Directory.CreateDirectory(Path.Combine(Scratch, Path.GetRandomFileName())).FullName;
      }

      /// <summary>
      /// The checkout's folder, found above the test's output
      /// </summary>
      internal static string Root
      {
         get
         {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "data/USDA.sql")))
               dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
         }
      }

      /// <summary>
      /// Builds a database from data/USDA.sql in a new temporary folder, and opens it as the
      /// program's first Database does
      /// </summary>
      internal static string NewDatabase()
      {
         string path = Path.Combine(NewFolder(), "USDA.db");
         using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
         {
            connection.Open();
            using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(Root, "data/USDA.sql")), connection))
               command.ExecuteNonQuery();
         }
         new Database(path).Close();
         return path;
      }

      /// <summary>
      /// Every setting on, as on a first start
      /// </summary>
      internal static void AllSettingsOn()
      {
         for (int i = 0; i < (int)Config.Entry.Items; ++i)
            Config.Set((Config.Entry)i, true);
      }

      /// <summary>
      /// The nutrients that the nutrients dialog lists for a food
      /// </summary>
      internal static string[] DialogNutrients(FoodResult food)
      {
         using (Nutrients dialog = new Nutrients(food))
         {
            dialog.Show();
            DataGridView grid = Field<DataGridView>(dialog, "NutrientGrid");
            return grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).ToArray();
         }
      }

      /// <summary>
      /// A private field of a form, such as one of its controls
      /// </summary>
      internal static T Field<T>(object owner, string name)
      {
         return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
      }

      internal static void Call(object owner, string name, params object[] args)
      {
         owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
      }
   }
}
