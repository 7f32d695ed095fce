/*
 * Shows one food's nutrients and scales them to a portion the user picks. On Load it fetches the
 * food's weights into the unit grid, then its nutrients into the nutrient grid, and seeds the
 * quantity from the first weight. Picking a unit row or editing the quantity both lead to
 * updateValues, which turns quantity times the unit's grams into a gram total and rewrites the Net
 * column. A static size is shared by every instance, so the dialog reopens at its last size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace EvvaRo.USDA
{
	/// <summary>
	/// The Show Nutrients Modal Dialog
	/// </summary>
	public class Nutrients : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by all instances and empty until the first Load stores the designer size in it.
		/// </summary>
		private static Size size = new Size(); // So it remembers its size
		private NutrientResult[] CurrentNutrients = null; // What is currently displayed
		private Weight CurrentWeight = null; // The selected measure unit

		private FoodResult Food;
		private Weight[]     weights;
		private System.Windows.Forms.Panel panel1; // Button region
		private System.Windows.Forms.Button CloseForm; // Cancel button
		private System.Windows.Forms.Button button2; // Uninplemented button
		private System.Windows.Forms.Button button1; // Uninplemented button
		private System.Windows.Forms.DataGridView NutrientGrid; // Shows nutrient list
		private System.Windows.Forms.TextBox Item; // Shows food name
		private System.Windows.Forms.DataGridView UnitsGrid; // Shows unit names
		private System.Windows.Forms.GroupBox MeasureGroupBox; // Containter for Unit list
		private System.Windows.Forms.GroupBox QuantityGroupBox; // Container for quantity display
		private EvvaRo.Utilities.FixedPtTextBox Quantity; // Shows portion size
		private System.Windows.Forms.GroupBox DetailGroupBox; // Container for food name
		private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
		private System.Windows.Forms.Label GramsEquiv;

		/// <summary>
		/// Initialize the Nutrients Modal Dialog
		/// </summary>
		/// <param name="Food">Food result from a search</param>
		internal Nutrients(FoodResult Food)
		{
			this.Food = Food;
			InitializeComponent();
		}
        /// <summary>
		/// Finish initialization controls are defined
		/// </summary>
		private void Nutrients_Load(object sender, System.EventArgs e)
		{
			Item.Text = Food.Name;
			this.SetupUnitsGrid();
			this.SetupNutrientGrid();

			// On the first show the default size is saved. Later shows apply the saved size, which
			// also raises SizeChanged with that same size.
			if (size.IsEmpty) //Initial Show
				size = Size;
			else // Restore size
				this.Size = size;

			// Make the title bar show current food code
			this.Text = String.Format("Nutrients ({0})", Food.Code);
		}
		/// <summary>
		/// Setup the unit of measure list
		/// </summary>
		private void SetupUnitsGrid()
		{
			using (Database db = new Database())
			{
				// Array order matches row order in UnitsGrid, so a grid row index picks its Weight
				// directly in UnitsGrid_SelectionChanged.
				this.weights = db.GetWeights(Food);
			}

			// Populate the unit list
			foreach(Weight w in weights)
				UnitsGrid.Rows.Add(new Object[] { w.Unit });
		}
		/// <summary>
		/// Setup the nutrient list for this food
		/// </summary>
		private void SetupNutrientGrid()
		{
			using (Database db = new Database())
			{
				// Rows are added in array order, and the grid is neither sortable nor
				// user-editable, so updateValues can pair row i with CurrentNutrients[i].
				CurrentNutrients = db.GetNutrients(Food);
			}

			foreach(NutrientResult n in CurrentNutrients)
				NutrientGrid.Rows.Add( n.ToArray() ); // Fill in a new row

			// Reads the weights filled by SetupUnitsGrid, so Nutrients_Load must call that first.
			// It also needs at least one weight.
			Quantity.Value = weights[0].Amount;
		}
		/// <summary>
		/// Action for the Cancel button on the form
		/// </summary>
		private void CloseForm_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Remember our form size
		/// </summary>
		private void Nutrients_SizeChanged(object sender, System.EventArgs e)
		{
			// Runs for every resize, including the restore in Nutrients_Load, so the static size
			// always holds the last size shown.
			size = (sender as Form).Size;
		}
		/// <summary>
		/// When our selected Unit changes
		/// </summary>
		private void UnitsGrid_SelectionChanged(object sender, System.EventArgs e)
		{
			// Find selected unit
			CurrentWeight = weights[UnitsGrid.CurrentCell.RowIndex];
			// Scrolling large quantities should change faster than small
			if(CurrentWeight.Amount >= 100)
			{
				// For example, a unit amount of 0.5 falls to the else branch and steps by 0.1 with
				// one decimal, while 100 steps by whole units.
				Quantity.Precision = 0;
				Quantity.ScrollIncrement = 1;
			}
			else
			{
				Quantity.Precision = 1;
				Quantity.ScrollIncrement = 0.1m;
			}
			// Set the quantity into the quantity display
			Quantity.Value = CurrentWeight.Amount;
			// Display the unit description
			QtyDescription.Text = CurrentWeight.ToString();
			// Update our display totals
			this.updateValues();
		}
		/// <summary>
		/// Update our display when things change
		/// </summary>
		private void updateValues()
		{
			decimal grams = 0;

			// CurrentWeight stays null until a unit row is selected. Grams then remains 0, and
			// each Net cell is formatted for zero grams.
			if(CurrentWeight == null)
				GramsEquiv.Text = "";
			else
			{ // Compute  equivalent gram amount
				// For example, a quantity of 2 with 28.35 grams per unit gives 56.7 grams, rounded
				// to one decimal.
				grams = Math.Round(Quantity.Value * CurrentWeight.Grams, 1);
				GramsEquiv.Text = String.Format("({0} grams)", grams);
			}

			if(CurrentNutrients != null)
			{
				// Cells[2] is the Net column. Nutrient and per 100g are cells 0 and 1, filled once
				// from ToArray.
				for(int i = 0; i < CurrentNutrients.Length; i++)
					NutrientGrid.Rows[i].Cells[2].Value =
						CurrentNutrients[i].Format(grams);
			}
		}
		/// <summary>
		/// When quantity changes, update our display
		/// </summary>
		private void Quantity_ValueChanged(object sender, System.EventArgs e)
		{
			this.updateValues();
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
		private System.Windows.Forms.DataGridViewTextBoxColumn Nutrient;
		private System.Windows.Forms.DataGridViewTextBoxColumn per100g;
		private System.Windows.Forms.DataGridViewTextBoxColumn Net;
		private System.Windows.Forms.TextBox QtyDescription;

		/// <summary>
		/// InitializeComponent from VSStudio
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Nutrients));
			this.panel1 = new System.Windows.Forms.Panel();
			this.CloseForm = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.NutrientGrid = new System.Windows.Forms.DataGridView();
			this.Item = new System.Windows.Forms.TextBox();
			this.UnitsGrid = new System.Windows.Forms.DataGridView();
			this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MeasureGroupBox = new System.Windows.Forms.GroupBox();
			this.QuantityGroupBox = new System.Windows.Forms.GroupBox();
			this.QtyDescription = new System.Windows.Forms.TextBox();
			this.GramsEquiv = new System.Windows.Forms.Label();
			this.Quantity = new EvvaRo.Utilities.FixedPtTextBox();
			this.DetailGroupBox = new System.Windows.Forms.GroupBox();
			this.Nutrient = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.per100g = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Net = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NutrientGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UnitsGrid)).BeginInit();
			this.MeasureGroupBox.SuspendLayout();
			this.QuantityGroupBox.SuspendLayout();
			this.DetailGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.CloseForm);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 601);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(340, 59);
			this.panel1.TabIndex = 1;
			// 
			// CloseForm
			// 
			this.CloseForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseForm.Location = new System.Drawing.Point(230, 18);
			this.CloseForm.Name = "CloseForm";
			this.CloseForm.Size = new System.Drawing.Size(75, 23);
			this.CloseForm.TabIndex = 2;
			this.CloseForm.Text = "Close";
			this.CloseForm.UseVisualStyleBackColor = true;
			this.CloseForm.Click += new System.EventHandler(this.CloseForm_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(125, 18);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(20, 18);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// NutrientGrid
			// 
			this.NutrientGrid.AllowUserToAddRows = false;
			this.NutrientGrid.AllowUserToDeleteRows = false;
			this.NutrientGrid.AllowUserToResizeRows = false;
			this.NutrientGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.NutrientGrid.BackgroundColor = System.Drawing.Color.White;
			this.NutrientGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.NutrientGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.NutrientGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nutrient,
            this.per100g,
            this.Net});
			this.NutrientGrid.Location = new System.Drawing.Point(12, 234);
			this.NutrientGrid.MultiSelect = false;
			this.NutrientGrid.Name = "NutrientGrid";
			this.NutrientGrid.ReadOnly = true;
			this.NutrientGrid.RowHeadersVisible = false;
			this.NutrientGrid.RowTemplate.Height = 17;
			this.NutrientGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.NutrientGrid.Size = new System.Drawing.Size(316, 361);
			this.NutrientGrid.TabIndex = 2;
			// 
			// Item
			// 
			this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Item.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.Item.Location = new System.Drawing.Point(6, 19);
			this.Item.Multiline = true;
			this.Item.Name = "Item";
			this.Item.ReadOnly = true;
			this.Item.Size = new System.Drawing.Size(304, 27);
			this.Item.TabIndex = 3;
			this.Item.Text = "Line 1\r\nLine 2\r\nLine 3\r\nLine 4";
			// 
			// UnitsGrid
			// 
			this.UnitsGrid.AllowUserToAddRows = false;
			this.UnitsGrid.AllowUserToDeleteRows = false;
			this.UnitsGrid.AllowUserToResizeColumns = false;
			this.UnitsGrid.AllowUserToResizeRows = false;
			this.UnitsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.UnitsGrid.BackgroundColor = System.Drawing.Color.White;
			this.UnitsGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.UnitsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.UnitsGrid.ColumnHeadersVisible = false;
			this.UnitsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Unit});
			this.UnitsGrid.Location = new System.Drawing.Point(6, 19);
			this.UnitsGrid.MultiSelect = false;
			this.UnitsGrid.Name = "UnitsGrid";
			this.UnitsGrid.ReadOnly = true;
			this.UnitsGrid.RowHeadersVisible = false;
			this.UnitsGrid.RowTemplate.Height = 17;
			this.UnitsGrid.Size = new System.Drawing.Size(304, 54);
			this.UnitsGrid.TabIndex = 4;
			this.UnitsGrid.SelectionChanged += new System.EventHandler(this.UnitsGrid_SelectionChanged);
			// 
			// Unit
			// 
			this.Unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Unit.HeaderText = "Unit";
			this.Unit.Name = "Unit";
			this.Unit.ReadOnly = true;
			// 
			// MeasureGroupBox
			// 
			this.MeasureGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.MeasureGroupBox.Controls.Add(this.UnitsGrid);
			this.MeasureGroupBox.Location = new System.Drawing.Point(12, 58);
			this.MeasureGroupBox.Name = "MeasureGroupBox";
			this.MeasureGroupBox.Size = new System.Drawing.Size(316, 80);
			this.MeasureGroupBox.TabIndex = 5;
			this.MeasureGroupBox.TabStop = false;
			this.MeasureGroupBox.Text = "Select a Unit of Measure";
			// 
			// QuantityGroupBox
			// 
			this.QuantityGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.QuantityGroupBox.Controls.Add(this.QtyDescription);
			this.QuantityGroupBox.Controls.Add(this.GramsEquiv);
			this.QuantityGroupBox.Controls.Add(this.Quantity);
			this.QuantityGroupBox.Location = new System.Drawing.Point(12, 144);
			this.QuantityGroupBox.Name = "QuantityGroupBox";
			this.QuantityGroupBox.Size = new System.Drawing.Size(316, 64);
			this.QuantityGroupBox.TabIndex = 6;
			this.QuantityGroupBox.TabStop = false;
			this.QuantityGroupBox.Text = "Enter the Quantity";
			// 
			// QtyDescription
			// 
			this.QtyDescription.BackColor = System.Drawing.SystemColors.Control;
			this.QtyDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.QtyDescription.Location = new System.Drawing.Point(76, 19);
			this.QtyDescription.Multiline = true;
			this.QtyDescription.Name = "QtyDescription";
			this.QtyDescription.ReadOnly = true;
			this.QtyDescription.Size = new System.Drawing.Size(234, 28);
			this.QtyDescription.TabIndex = 11;
			// 
			// GramsEquiv
			// 
			this.GramsEquiv.Location = new System.Drawing.Point(6, 42);
			this.GramsEquiv.Name = "GramsEquiv";
			this.GramsEquiv.Size = new System.Drawing.Size(127, 13);
			this.GramsEquiv.TabIndex = 9;
			this.GramsEquiv.Text = "(NNN grams)";
			this.GramsEquiv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Quantity
			// 
			this.Quantity.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Quantity.Location = new System.Drawing.Point(6, 19);
			this.Quantity.Name = "Quantity";
			this.Quantity.NegativeColor = System.Drawing.Color.Red;
			this.Quantity.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Quantity.ScrollIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.Quantity.Size = new System.Drawing.Size(49, 20);
			this.Quantity.TabIndex = 7;
			this.Quantity.Text = "0.00";
			this.Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Quantity.Value = new decimal(new int[] {
            0,
            0,
            0,
            131072});
			this.Quantity.ValueChanged += new System.EventHandler(this.Quantity_ValueChanged);
			// 
			// DetailGroupBox
			// 
			this.DetailGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.DetailGroupBox.Controls.Add(this.Item);
			this.DetailGroupBox.Location = new System.Drawing.Point(12, 0);
			this.DetailGroupBox.Name = "DetailGroupBox";
			this.DetailGroupBox.Size = new System.Drawing.Size(316, 52);
			this.DetailGroupBox.TabIndex = 7;
			this.DetailGroupBox.TabStop = false;
			this.DetailGroupBox.Text = "Selected Item";
			// 
			// Nutrient
			// 
			this.Nutrient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Nutrient.HeaderText = "Nutrient";
			this.Nutrient.Name = "Nutrient";
			this.Nutrient.ReadOnly = true;
			this.Nutrient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// per100g
			// 
			this.per100g.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.per100g.HeaderText = "per 100g";
			this.per100g.Name = "per100g";
			this.per100g.ReadOnly = true;
			this.per100g.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.per100g.Width = 55;
			// 
			// Net
			// 
			this.Net.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Net.HeaderText = "Net";
			this.Net.Name = "Net";
			this.Net.ReadOnly = true;
			this.Net.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Net.Width = 30;
			// 
			// Nutrients
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.CloseForm;
			this.ClientSize = new System.Drawing.Size(340, 660);
			this.Controls.Add(this.DetailGroupBox);
			this.Controls.Add(this.QuantityGroupBox);
			this.Controls.Add(this.MeasureGroupBox);
			this.Controls.Add(this.NutrientGrid);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(348, 400);
			this.Name = "Nutrients";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nutrients";
			this.Load += new System.EventHandler(this.Nutrients_Load);
			this.SizeChanged += new System.EventHandler(this.Nutrients_SizeChanged);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NutrientGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UnitsGrid)).EndInit();
			this.MeasureGroupBox.ResumeLayout(false);
			this.QuantityGroupBox.ResumeLayout(false);
			this.QuantityGroupBox.PerformLayout();
			this.DetailGroupBox.ResumeLayout(false);
			this.DetailGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}

        private System.ComponentModel.IContainer components = null;
		#endregion

	}
}
