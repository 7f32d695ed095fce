/*
 * Main window. A search typed in the combo box asks a Database for the matching food groups,
 * choosing a group lists its foods, and activating a food or pressing Nutrients opens the
 * Nutrients dialog for it. The fields term and wholewords hold the last search actually run, so
 * choosing a group and searching again after Settings use that search, not whatever is typed in
 * the box now. Each query opens its own Database and disposes it at once. The window's size, place
 * and recent searches are kept through Config across runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaRo.USDA
{
	/// <summary>
	/// The main window: search the foods by keywords, choose a food group, show a food's nutrients
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// With 8, a ninth different search pushes the oldest one out of the list.
		/// </summary>
		private const int MaxSearches = 8; // How many recent searches are kept

		/// <summary>
		/// Empty until the first search; showGroups then shows nothing.
		/// </summary>
		private string term = ""; // The last search run
		private bool wholewords = false; // Whole words of the last search run

		private System.Windows.Forms.ComboBox SearchTerm; // Keywords, with the recent searches
		private System.Windows.Forms.CheckBox WholeWords;
		private System.Windows.Forms.Button SearchButton;
		private System.Windows.Forms.ListBox GroupList; // Food groups found
		private System.Windows.Forms.ListView FoodList; // Foods of the chosen group
		private System.Windows.Forms.ColumnHeader FoodColumn;
		private System.Windows.Forms.ColumnHeader ManufacturerColumn;
		private System.Windows.Forms.Button NutrientsButton;
		private System.Windows.Forms.Button SettingsButton;
		private System.Windows.Forms.Button OtherButton;
		private System.Windows.Forms.StatusStrip StatusBar;
		private System.Windows.Forms.ToolStripStatusLabel Status;

		public MainForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Restore the last size and place, show the database and the recent searches
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// An empty saved size or place means none was stored, so the designer's values stay.
			if (!Config.Size.IsEmpty)
				this.Size = Config.Size;
			if (!Config.Location.IsEmpty)
				this.Location = Config.Location;

			using (Database db = new Database())
			{
				Status.Text = String.Format("{0} foods, USDA release {1}, database version {2}",
					db.Count, db.USDAVersion, db.Version);
			}
			SearchTerm.Items.AddRange(Config.Searches);
		}
		/// <summary>
		/// Remember our size and place
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A minimized or maximized window has bounds that would restore wrongly, so only a
			// normal window's are saved.
			if (this.WindowState != FormWindowState.Normal)
				return;
			Config.Size = this.Size;
			Config.Location = this.Location;
		}
		/// <summary>
		/// Run a new search; a blank term searches nothing
		/// </summary>
		private void SearchButton_Click(object sender, System.EventArgs e)
		{
			// Trimmed so that " pear " and "pear" become the same recent entry.
			string text = SearchTerm.Text.Trim();
			if (text.Length == 0)
				return;
			// Stored before showGroups, which reads these fields rather than the controls.
			term = text;
			wholewords = WholeWords.Checked;
			this.remember(text);
			this.showGroups();
		}
		/// <summary>
		/// Put the search first in the recent searches and keep them
		/// </summary>
		private void remember(string text)
		{
			// Removing first moves a repeated search to the top instead of adding it twice: with
			// items milk, pear, searching "pear" gives pear, milk.
			SearchTerm.Items.Remove(text);
			SearchTerm.Items.Insert(0, text);
			// Trims from the end, so the oldest entries go; a loop also covers a saved list longer
			// than the limit.
			while (SearchTerm.Items.Count > MaxSearches)
				SearchTerm.Items.RemoveAt(MaxSearches);
			// Removing and inserting items can change the box's text, so the search is put back.
			SearchTerm.Text = text;

			// The whole list goes to Config so that Load can restore it next time.
			string[] searches = new string[SearchTerm.Items.Count];
			SearchTerm.Items.CopyTo(searches, 0);
			Config.Searches = searches;
		}
		/// <summary>
		/// Show the food groups of the last search
		/// </summary>
		private void showGroups()
		{
			GroupList.Items.Clear();
			// Both lists are cleared so that foods from an old group don't stay beside the new
			// groups.
			FoodList.Items.Clear();
			if (term.Length == 0)
				return;
			using (Database db = new Database())
			{
				GroupList.Items.AddRange(db.SearchGroups(term, wholewords));
			}
		}
		/// <summary>
		/// List the foods of the chosen group
		/// </summary>
		private void GroupList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FoodList.Items.Clear();
			// Null when the selection is cleared, as Items.Clear in showGroups does; the food list
			// then stays empty.
			FoodGroupResult group = GroupList.SelectedItem as FoodGroupResult;
			if (group == null)
				return;
			using (Database db = new Database())
			{
				// Uses the stored search, so editing the box without pressing Search doesn't
				// change which foods are listed.
				foreach (FoodResult food in db.SearchFood(term, group, wholewords))
				{
					ListViewItem item = new ListViewItem(new string[] { food.Name, food.Manufacturer });
					// The FoodResult rides in Tag for showNutrients to read back.
					item.Tag = food;
					FoodList.Items.Add(item);
				}
			}
		}
		/// <summary>
		/// Show the nutrients of the selected food
		/// </summary>
		private void showNutrients(object sender, System.EventArgs e)
		{
			// Reached from both ItemActivate and the Nutrients button; a press with no food
			// selected does nothing. MultiSelect is off, so index 0 is the only selected item.
			if (FoodList.SelectedItems.Count == 0)
				return;
			using (Nutrients dlg = new Nutrients((FoodResult)FoodList.SelectedItems[0].Tag))
			{
				dlg.ShowDialog(this);
			}
		}
		/// <summary>
		/// Enter on a food shows its nutrients rather than searching again
		/// </summary>
		private void FoodList_Enter(object sender, System.EventArgs e)
		{
			this.AcceptButton = NutrientsButton;
		}
		private void FoodList_Leave(object sender, System.EventArgs e)
		{
			// Leaving the list makes Enter run a search again.
			this.AcceptButton = SearchButton;
		}
		/// <summary>
		/// Change the settings, then search again so they show
		/// </summary>
		private void SettingsButton_Click(object sender, System.EventArgs e)
		{
			using (Settings dlg = new Settings())
			{
				dlg.ShowDialog(this);
			}
			// With no search yet run, this only clears the lists.
			this.showGroups();
		}
		/// <summary>
		/// Choose the other nutrients, in a window beside this one
		/// </summary>
		private void OtherButton_Click(object sender, System.EventArgs e)
		{
			// Not disposed here, because Show is modeless and the window outlives this method.
			// Passing this as owner keeps it above the main window, and the location puts it
			// against the main window's right edge.
			OtherSettings dlg = new OtherSettings();
			dlg.Location = new Point(this.Right, this.Top);
			dlg.Show(this);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SearchTerm = new System.Windows.Forms.ComboBox();
			this.WholeWords = new System.Windows.Forms.CheckBox();
			this.SearchButton = new System.Windows.Forms.Button();
			this.GroupList = new System.Windows.Forms.ListBox();
			this.FoodList = new System.Windows.Forms.ListView();
			this.FoodColumn = new System.Windows.Forms.ColumnHeader();
			this.ManufacturerColumn = new System.Windows.Forms.ColumnHeader();
			this.NutrientsButton = new System.Windows.Forms.Button();
			this.SettingsButton = new System.Windows.Forms.Button();
			this.OtherButton = new System.Windows.Forms.Button();
			this.StatusBar = new System.Windows.Forms.StatusStrip();
			this.Status = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// SearchTerm
			// 
			this.SearchTerm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.SearchTerm.Location = new System.Drawing.Point(12, 12);
			this.SearchTerm.Name = "SearchTerm";
			this.SearchTerm.Size = new System.Drawing.Size(448, 21);
			this.SearchTerm.TabIndex = 0;
			// 
			// WholeWords
			// 
			this.WholeWords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.WholeWords.AutoSize = true;
			this.WholeWords.Location = new System.Drawing.Point(466, 14);
			this.WholeWords.Name = "WholeWords";
			this.WholeWords.Size = new System.Drawing.Size(89, 17);
			this.WholeWords.TabIndex = 1;
			this.WholeWords.Text = "Whole words";
			this.WholeWords.UseVisualStyleBackColor = true;
			// 
			// SearchButton
			// 
			this.SearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SearchButton.Location = new System.Drawing.Point(565, 10);
			this.SearchButton.Name = "SearchButton";
			this.SearchButton.Size = new System.Drawing.Size(75, 23);
			this.SearchButton.TabIndex = 2;
			this.SearchButton.Text = "Search";
			this.SearchButton.UseVisualStyleBackColor = true;
			this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
			// 
			// GroupList
			// 
			this.GroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.GroupList.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.GroupList.IntegralHeight = false;
			this.GroupList.Location = new System.Drawing.Point(12, 42);
			this.GroupList.Name = "GroupList";
			this.GroupList.Size = new System.Drawing.Size(230, 336);
			this.GroupList.TabIndex = 3;
			this.GroupList.SelectedIndexChanged += new System.EventHandler(this.GroupList_SelectedIndexChanged);
			// 
			// FoodList
			// 
			this.FoodList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.FoodList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FoodColumn,
            this.ManufacturerColumn});
			this.FoodList.FullRowSelect = true;
			this.FoodList.HideSelection = false;
			this.FoodList.Location = new System.Drawing.Point(248, 42);
			this.FoodList.MultiSelect = false;
			this.FoodList.Name = "FoodList";
			this.FoodList.Size = new System.Drawing.Size(392, 336);
			this.FoodList.TabIndex = 4;
			this.FoodList.UseCompatibleStateImageBehavior = false;
			this.FoodList.View = System.Windows.Forms.View.Details;
			this.FoodList.ItemActivate += new System.EventHandler(this.showNutrients);
			this.FoodList.Enter += new System.EventHandler(this.FoodList_Enter);
			this.FoodList.Leave += new System.EventHandler(this.FoodList_Leave);
			// 
			// FoodColumn
			// 
			this.FoodColumn.Text = "Food";
			this.FoodColumn.Width = 280;
			// 
			// ManufacturerColumn
			// 
			this.ManufacturerColumn.Text = "Manufacturer";
			this.ManufacturerColumn.Width = 100;
			// 
			// NutrientsButton
			// 
			this.NutrientsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.NutrientsButton.Location = new System.Drawing.Point(565, 386);
			this.NutrientsButton.Name = "NutrientsButton";
			this.NutrientsButton.Size = new System.Drawing.Size(75, 23);
			this.NutrientsButton.TabIndex = 5;
			this.NutrientsButton.Text = "Nutrients";
			this.NutrientsButton.UseVisualStyleBackColor = true;
			this.NutrientsButton.Click += new System.EventHandler(this.showNutrients);
			// 
			// SettingsButton
			// 
			this.SettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SettingsButton.Location = new System.Drawing.Point(12, 386);
			this.SettingsButton.Name = "SettingsButton";
			this.SettingsButton.Size = new System.Drawing.Size(75, 23);
			this.SettingsButton.TabIndex = 6;
			this.SettingsButton.Text = "Settings";
			this.SettingsButton.UseVisualStyleBackColor = true;
			this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
			// 
			// OtherButton
			// 
			this.OtherButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OtherButton.Location = new System.Drawing.Point(93, 386);
			this.OtherButton.Name = "OtherButton";
			this.OtherButton.Size = new System.Drawing.Size(110, 23);
			this.OtherButton.TabIndex = 7;
			this.OtherButton.Text = "Other Nutrients";
			this.OtherButton.UseVisualStyleBackColor = true;
			this.OtherButton.Click += new System.EventHandler(this.OtherButton_Click);
			// 
			// StatusBar
			// 
			this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status});
			this.StatusBar.Location = new System.Drawing.Point(0, 418);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Size = new System.Drawing.Size(652, 22);
			this.StatusBar.TabIndex = 8;
			// 
			// Status
			// 
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(0, 17);
			// 
			// MainForm
			// 
			this.AcceptButton = this.SearchButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(652, 440);
			this.Controls.Add(this.SearchTerm);
			this.Controls.Add(this.WholeWords);
			this.Controls.Add(this.SearchButton);
			this.Controls.Add(this.GroupList);
			this.Controls.Add(this.FoodList);
			this.Controls.Add(this.NutrientsButton);
			this.Controls.Add(this.SettingsButton);
			this.Controls.Add(this.OtherButton);
			this.Controls.Add(this.StatusBar);
			this.MinimumSize = new System.Drawing.Size(480, 300);
			this.Name = "MainForm";
			this.Text = "USDA Nutrients";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.StatusBar.ResumeLayout(false);
			this.StatusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components = null;
		#endregion

	}
}
