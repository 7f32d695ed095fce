/*
 * xUnit tests of Database searches and filters. xUnit builds a new instance per test, so every
 * test starts with all settings on and a freshly built test database. Tests that switch a setting
 * off therefore don't leak into others.
 */
using System;
using System.Linq;
using Xunit;

namespace EvvaRo.USDA.Tests
{
   public class DatabaseTests
   {
      /// <summary>
      /// Built directly with its code, not found by a search.
      /// </summary>
      static readonly FoodResult Apples = new FoodResult("Apples, raw, with skin", 9003);

      public DatabaseTests()
      {
         Helpers.AllSettingsOn();
         Helpers.NewDatabase();
      }

      /// <summary>
      /// ToString gives the count right-aligned in three characters, then the name, as in "  1 All
      /// Foods".
      /// </summary>
      static string[] Groups(string term, bool wholewords)
      {
         using (Database db = new Database())
            return db.SearchGroups(term, wholewords).Select(g => g.ToString()).ToArray();
      }

      [Fact]
      public void SearchGroupsCountsEachGroupAfterAllFoods()
      {
         using (Database db = new Database())
         {
            // The three groups' counts, 1 + 1 + 3, add up to the All Foods count of 5.
            FoodGroupResult[] groups = db.SearchGroups("apple", false);
            Assert.Equal(new[] { "All Foods", "Baked Products", "Breakfast Cereals", "Fruits and Fruit Juices" },
               groups.Select(g => g.Name));
            Assert.Equal(new[] { 5, 1, 1, 3 }, groups.Select(g => g.Qty));
            // The All Foods row has no group code.
            Assert.Null(groups[0].Code);
            // No match gives an empty array, not an All Foods row with 0.
            Assert.Empty(db.SearchGroups("quinoa", false));
         }
      }

      [Fact]
      public void EveryKeyMustMatchAtAWordStart()
      {
         // Both comma-separated keys must match, leaving one food of the five.
         Assert.Equal(new[] { "  1 All Foods", "  1 Fruits and Fruit Juices" }, Groups("apple, raw", false));
         // Whole words drops the count to 3, all the fall being in fruits (3 to 1).
         Assert.Equal(new[] { "  3 All Foods", "  1 Baked Products", "  1 Breakfast Cereals", "  1 Fruits and Fruit Juices" },
            Groups("apple", true));
         Assert.Equal(new[] { "  1 All Foods", "  1 Fruits and Fruit Juices" }, Groups("pineapple", false));
         // A term made only of separators has no keys and finds nothing.
         Assert.Empty(Groups(", ;", false));
      }

      [Fact]
      public void ManufacturedFoodsAreLeftOutWhenTheSettingIsOff()
      {
         Config.Set(Config.Entry.IncludeManufactured, false);
         // With manufactured foods off, the count goes from 5 to 4 and the cereal group
         // disappears.
         Assert.Equal(new[] { "  4 All Foods", "  1 Baked Products", "  3 Fruits and Fruit Juices" }, Groups("apple", false));
         Assert.Empty(Groups(",", false));
         using (Database db = new Database())
            Assert.Empty(db.SearchFood("jacks", new FoodGroupResult(0, "All Foods", null), false));
      }

      [Fact]
      public void SearchFoodListsTheGroupsFoodsWithTheirManufacturer()
      {
         using (Database db = new Database())
         {
            FoodGroupResult[] groups = db.SearchGroups("apple", false);
            // The three fruits come back in alphabetical order.
            Assert.Equal(new[] { "Apple juice, canned or bottled, unsweetened, without added ascorbic acid",
                  "Apples, raw, with skin", "Applesauce, canned, unsweetened, without added ascorbic acid" },
               db.SearchFood("apple", groups[3], false).Select(f => f.Name));
            FoodResult cereal = db.SearchFood("apple", groups[2], false).Single();
            Assert.Equal(8002, cereal.Code);
            Assert.Equal("Kellogg, Co.", cereal.Manufacturer);
            // The All Foods row spans every group, listing as many foods as its count.
            Assert.Equal(5, db.SearchFood("apple", groups[0], false).Length);
         }
      }

      static string[] Units()
      {
         using (Database db = new Database())
            return db.GetWeights(Apples).Select(w => w.Unit).ToArray();
      }

      [Fact]
      public void UnitsFollowTheAmericanAndMetricSettings()
      {
         // Grams come first, then the food's household measures; oz follows from the American
         // setting and kg from the Metric one.
         Assert.Equal(new[] { "grams (edible portion)", "cup, quartered or chopped", "medium (3\" dia)", "oz", "kg" }, Units());
         Config.Set(Config.Entry.American, false);
         Assert.Equal(new[] { "grams (edible portion)", "cup, quartered or chopped", "medium (3\" dia)", "kg" }, Units());
         Config.Set(Config.Entry.American, true);
         Config.Set(Config.Entry.Metric, false);
         Assert.Equal(new[] { "grams (edible portion)", "cup, quartered or chopped", "medium (3\" dia)", "oz" }, Units());
      }

      [Fact]
      public void NutrientsWhoseIncludeFlagIsOffAreLeftOut()
      {
         FoodResult beer = new FoodResult("Alcoholic beverage, beer, regular, all", 14003);
         using (Database db = new Database())
         {
            // Code 221 is listed while its flag is on.
            Assert.Contains(221, db.GetNutrients(beer).Select(n => n.Code));
            Config.Set(Config.Entry.Water, false);
            Config.Set(Config.Entry.Joules, false);
            Config.Set(Config.Entry.Alcohol, false);
            Config.Set(Config.Entry.Other, false);
            // Turning off four flags drops 221 and leaves these six codes, in this order.
            Assert.Equal(new[] { 208, 203, 204, 205, 291, 269 }, db.GetNutrients(beer).Select(n => n.Code));
         }
         // The Nutrients dialog shows the same filtered list, here for Apples.
         Assert.Equal(new[] { "Energy", "Protein", "Total lipid (fat)", "Carbohydrate, by difference",
               "Fiber, total dietary", "Sugars, total" }, Helpers.DialogNutrients(Apples));
      }

      [Fact]
      public void ReadingTheCountLeavesNoLockOnTheNextChoice()
      {
         // The main window reads the count on a start; Other Nutrients then stores a choice
         using (Database db = new Database())
            Assert.Equal(9, db.Count);
         // A second connection writes; a lock left by the first would make Hide fail.
         using (Database db = new Database())
         {
            // Hiding nutrient code 301 removes it from the nutrient list.
            db.Hide(301, true);
            Assert.DoesNotContain(301, db.GetNutrients(Apples).Select(n => n.Code));
         }
      }
   }
}
