/*
 * Checks that Config writes settings under Software\EvvaRo\USDA\options in the current user's
 * registry, read back with EasyRegistry, and that the recent searches round-trip.
 */
using System;
using System.Linq;
using EvvaRo.Utilities.EasyRegistry;
using Xunit;

namespace EvvaRo.USDA.Tests
{
   public class ConfigTests
   {
      public ConfigTests()
      {
         Helpers.AllSettingsOn();
      }

      [Fact]
      public void SettingsAndSearchesAreKeptInTheRegistry()
      {
         // Writing false and then true means a value left from an earlier run can't pass both
         // checks.
         Config.Set(Config.Entry.Fibre, false);
         using (EasyRegistry options = new EasyRegistry(@"Software\EvvaRo\USDA\options"))
            Assert.False(options.GetValue("Fibre", true));
         Config.Set(Config.Entry.Fibre, true);
         using (EasyRegistry options = new EasyRegistry(@"Software\EvvaRo\USDA\options"))
            Assert.True(options.GetValue("Fibre", false));

         string[] searches = { "pear", "milk", "apple, raw", "carrot" };
         Config.Searches = searches;
         // Only the first four are compared.
         Assert.Equal(searches, Config.Searches.Take(searches.Length));
      }
   }
}
