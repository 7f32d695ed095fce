/*
 * Tests that drive the program's forms through their private controls, reached by reflection with
 * Helpers.Field and Helpers.Call, and then check the results against the controls, Config and a
 * freshly built database. xUnit creates a new FormsTests for each test, so the constructor turns
 * every setting on and rebuilds the database before every test. Config is static and shared, and
 * these resets rely on Helpers' assembly attribute, which runs the tests one at a time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvvaRo.Utilities;
using Xunit;

namespace EvvaRo.USDA.Tests
{
   public class FormsTests
   {
      /// <summary>
      /// Food shared by the nutrient tests. Its name and number are passed to the Nutrients dialog
      /// as they stand.
      /// </summary>
      static readonly FoodResult Apples = new FoodResult("Apples, raw, with skin", 9003);

      public FormsTests()
      {
         Helpers.AllSettingsOn();
         Helpers.NewDatabase();
      }

      [Fact]
      public void MainWindowOpensAtItsLastSizeAndPlaceShowingTheDatabase()
      {
         // Config is set before the form is built, because the assertions show the form takes its
         // size and place from Config when it opens.
         Config.Size = new Size(700, 500);
         Config.Location = new Point(30, 40);
         using (MainForm form = new MainForm())
         {
            form.Show();
            Assert.Equal(new Size(700, 500), form.Size);
            Assert.Equal(new Point(30, 40), form.Location);
            Assert.Equal("9 foods, USDA release 28, database version 3",
               Helpers.Field<ToolStripStatusLabel>(form, "Status").Text);
            // The size is changed after opening, and the assertion after the using block shows
            // that closing writes it back to Config.Size.
            form.Size = new Size(720, 520);
            form.Close();
         }
         Assert.Equal(new Size(720, 520), Config.Size);
      }

      [Fact]
      public void MainWindowSearchesListsAGroupsFoodsAndKeepsTheSearch()
      {
         using (MainForm form = new MainForm())
         {
            form.Show();
            ComboBox term = Helpers.Field<ComboBox>(form, "SearchTerm");
            Button search = Helpers.Field<Button>(form, "SearchButton");
            ListBox groups = Helpers.Field<ListBox>(form, "GroupList");
            ListView foods = Helpers.Field<ListView>(form, "FoodList");

            // Two searches in a row put the newer one first in the combo and in Config.Searches,
            // and the spaces around " apple " are trimmed.
            term.Text = "carrots";
            search.PerformClick();
            term.Text = " apple ";
            search.PerformClick();
            Assert.Equal(new[] { "apple", "carrots" }, term.Items.Cast<string>().Take(2));
            Assert.Equal(new[] { "apple", "carrots" }, Config.Searches.Take(2));
            // The group list's first entry is a padded count of all matching foods, here five for
            // "apple".
            Assert.Equal("  5 All Foods", groups.Items[0].ToString());

            // Selecting a group fills FoodList with only that group's foods. Index 2 yields one
            // food, whose second column reads "Kellogg, Co.".
            groups.SelectedIndex = 2;
            ListViewItem cereal = foods.Items.Cast<ListViewItem>().Single();
            Assert.Equal("Kellogg, Co.", cereal.SubItems[1].Text);
            groups.SelectedIndex = 3;
            Assert.Equal(3, foods.Items.Count);

            // A term of only spaces is still searched and leaves four entries in the group list.
            term.Text = "  ";
            search.PerformClick();
            Assert.Equal(4, groups.Items.Count);
         }
      }

      [Fact]
      public void NutrientsDialogShowsNetAndGramsForTheUnitAndQuantity()
      {
         using (Nutrients dialog = new Nutrients(Apples))
         {
            dialog.Show();
            DataGridView units = Helpers.Field<DataGridView>(dialog, "UnitsGrid");
            DataGridView grid = Helpers.Field<DataGridView>(dialog, "NutrientGrid");
            FixedPtTextBox quantity = Helpers.Field<FixedPtTextBox>(dialog, "Quantity");
            Assert.Equal("85.56 g", grid.Rows[0].Cells[2].Value);

            // Picking the third unit with a quantity of 2 gives 364 g, so that unit weighs 182 g.
            units.CurrentCell = units.Rows[2].Cells[0];
            quantity.Value = 2;
            Assert.Equal("(364 grams)", Helpers.Field<Label>(dialog, "GramsEquiv").Text);
            Assert.Equal("Water", grid.Rows[0].Cells[0].Value);
            Assert.Equal("85.56 g", grid.Rows[0].Cells[1].Value);
            // Column 2 is column 1 scaled by 364/100: 85.56 × 3.64 ≈ 311.44.
            Assert.Equal("311.44 g", grid.Rows[0].Cells[2].Value);
            Assert.Equal("189 kcal", grid.Rows[1].Cells[2].Value);
         }
      }

      [Fact]
      public void SettingsSaveOrCancelAndKeepOneOfEachPair()
      {
         using (Settings form = new Settings())
         {
            form.Show();
            CheckBox american = Helpers.Field<CheckBox>(form, "American");
            CheckBox joules = Helpers.Field<CheckBox>(form, "Joules");
            CheckBox calories = Helpers.Field<CheckBox>(form, "Calories");
            // American and Metric form a pair, and so do Calories and Joules. Unchecking the
            // second box of a pair re-checks the first, so one box of each pair stays checked.
            american.Checked = false;
            Helpers.Field<CheckBox>(form, "Metric").Checked = false;
            Assert.True(american.Checked);
            calories.Checked = false;
            joules.Checked = false;
            Assert.True(calories.Checked);
            Helpers.Field<CheckBox>(form, "Water").Checked = false;
            // Save writes the boxes to Config. Later, Cancel leaves Config as it was, so Water
            // stays off.
            Helpers.Field<Button>(form, "SaveButton").PerformClick();
         }
         Assert.False(Config.Get(Config.Entry.Metric));
         Assert.False(Config.Get(Config.Entry.Joules));
         Assert.False(Config.Get(Config.Entry.Water));
         Assert.True(Config.Get(Config.Entry.American));

         using (Settings form = new Settings())
         {
            form.Show();
            CheckBox water = Helpers.Field<CheckBox>(form, "Water");
            Assert.False(water.Checked);
            water.Checked = true;
            Helpers.Field<Button>(form, "Cancel").PerformClick();
         }
         Assert.False(Config.Get(Config.Entry.Water));
      }

      [Fact]
      public void FixedPtTextBoxTakesTypedNumbersAndSteps()
      {
         using (FixedPtTextBox box = new FixedPtTextBox())
         {
            int changes = 0;
            box.ValueChanged += delegate { changes++; };
            Assert.Equal("0.00", box.Text);

            // Enter commits the typed text, and the box re-shows it with two decimals. Unparseable
            // text is dropped on leaving, and the last value returns.
            box.Text = "12.5";
            Helpers.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(12.5m, box.Value);
            Assert.Equal("12.50", box.Text);
            box.Text = "a dozen";
            Helpers.Call(box, "OnLeave", EventArgs.Empty);
            Assert.Equal("12.50", box.Text);

            // With a step of 10, Down gives 12.5 − 10 = 2.5, and one wheel notch down (−120) gives
            // −7.5. A negative value takes NegativeColor, and Up back to 2.5 clears it.
            box.ScrollIncrement = 10;
            Helpers.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Helpers.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.Equal(-7.5m, box.Value);
            Assert.Equal(box.NegativeColor, box.ForeColor);
            Helpers.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Assert.NotEqual(box.NegativeColor, box.ForeColor);
            // ValueChanged fired four times, for Enter, Down, the wheel and Up; the rejected text
            // fired nothing.
            Assert.Equal(4, changes);
         }
      }

      /// <summary>
      /// Finds the item by its shown text, checks that it starts in the opposite state, then sets
      /// it. No save button is clicked, yet the next test relies on the change taking effect.
      /// </summary>
      static void CheckOther(string name, bool check)
      {
         using (OtherSettings form = new OtherSettings())
         {
            form.Show();
            CheckedListBox list = Helpers.Field<CheckedListBox>(form, "OtherSelect");
            int index = list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(name);
            Assert.Equal(!check, list.GetItemChecked(index));
            list.SetItemChecked(index, check);
         }
      }

      [Fact]
      public void AnotherNutrientUncheckedIsLeftOutUntilCheckedAgain()
      {
         Assert.Contains("Calcium, Ca", Helpers.DialogNutrients(Apples));
         CheckOther("Calcium, Ca", false);
         Assert.DoesNotContain("Calcium, Ca", Helpers.DialogNutrients(Apples));
         CheckOther("Calcium, Ca", true);
         Assert.Contains("Calcium, Ca", Helpers.DialogNutrients(Apples));
         // Iron is not listed for this food even with every setting on.
         Assert.DoesNotContain("Iron, Fe", Helpers.DialogNutrients(Apples));
      }
   }
}
