/*
 * A settings dialog that shows the stored Config flags as check boxes when it loads and writes
 * them all back on Save. Cancel closes it without writing anything. The unit pair and the energy
 * pair each keep at least one box checked: unchecking one box checks its partner. SugarsDetail is
 * neither loaded nor saved.
 */
using System;
using System.Windows.Forms;

using EvvaRo.Utilities;

namespace EvvaRo.USDA
{
	public class Settings : Form
	{
		private GroupBox groupBox1;
		private Button SaveButton;
		private Button Cancel;
		private GroupBox groupBox2;
		private CheckBox Joules;
		private CheckBox Calories;
		private GroupBox groupBox3;
		private CheckBox IncludeManufactured;
		private CheckBox Protein;
		private CheckBox Water;
		private CheckBox Fat;
		private CheckBox Carbohydrate;
		private CheckBox Other;
		private CheckBox SugarsDetail;
		private CheckBox Sugars;
		private CheckBox Metric;
		private CheckBox American;
		private CheckBox Fibre;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Settings()
		{
			InitializeComponent();
		}

		private void Settings_Load(object sender, EventArgs e)
		{
			// Assignment order matters because the pair handlers fire here. If Metric is stored
			// false, unchecking it checks American, so a stored false/false unit pair loads as
			// American only. Likewise, clearing Calories after Joules makes a false/false energy
			// pair load as Joules only.
			American.Checked					= Config.Get(Config.Entry.American);
			Metric.Checked						= Config.Get(Config.Entry.Metric);
			Joules.Checked						= Config.Get(Config.Entry.Joules);
			Calories.Checked					= Config.Get(Config.Entry.Calories);
			IncludeManufactured.Checked			= Config.Get(Config.Entry.IncludeManufactured);
			Water.Checked						= Config.Get(Config.Entry.Water);
			Protein.Checked						= Config.Get(Config.Entry.Protein);
			Carbohydrate.Checked				= Config.Get(Config.Entry.Carbohydrate);
			Fibre.Checked						= Config.Get(Config.Entry.Fibre);
			Fat.Checked							= Config.Get(Config.Entry.Fat);
			Sugars.Checked						= Config.Get(Config.Entry.SugarsTotal);
			Other.Checked						= Config.Get(Config.Entry.Other);
			if (American.Checked && !Metric.Checked) Fibre.Text = "Fiber"; // correct spelling
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			Config.Set(Config.Entry.American,				American.Checked);
			Config.Set(Config.Entry.Metric,					Metric.Checked);
			Config.Set(Config.Entry.Joules,					Joules.Checked);
			Config.Set(Config.Entry.Calories,				Calories.Checked);
			Config.Set(Config.Entry.IncludeManufactured,	IncludeManufactured.Checked);
			Config.Set(Config.Entry.Water,					Water.Checked);
			Config.Set(Config.Entry.Protein,				Protein.Checked);
			Config.Set(Config.Entry.Carbohydrate,			Carbohydrate.Checked);
			Config.Set(Config.Entry.Fibre,					Fibre.Checked);
			Config.Set(Config.Entry.Fat,					Fat.Checked);
			Config.Set(Config.Entry.SugarsTotal,			Sugars.Checked);
			Config.Set(Config.Entry.Other,					Other.Checked);
			
			Close();
		}

		private void Energy_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkedBox = (CheckBox)sender;
			// The partner is picked by the control's Name string, so renaming a control in
			// InitializeComponent breaks this pairing.
			CheckBox checkingBox = (checkedBox.Name == "Joules") ? Calories : Joules;

			// Only unchecking acts. Checking the partner raises its own event, but it is then
			// checked, so nothing recurses.
			if (!checkedBox.Checked) checkingBox.Checked = true;
		}

		private void Units_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkedBox = (CheckBox)sender;
			CheckBox checkingBox = (checkedBox.Name == "American") ? Metric : American;

			if (!checkedBox.Checked) checkingBox.Checked = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds the layout and wires the handlers. The checked states set here are only defaults,
		/// which Settings_Load replaces.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Metric = new System.Windows.Forms.CheckBox();
			this.American = new System.Windows.Forms.CheckBox();
			this.SaveButton = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.Calories = new System.Windows.Forms.CheckBox();
			this.Joules = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.Fibre = new System.Windows.Forms.CheckBox();
			this.Other = new System.Windows.Forms.CheckBox();
			this.SugarsDetail = new System.Windows.Forms.CheckBox();
			this.Sugars = new System.Windows.Forms.CheckBox();
			this.Fat = new System.Windows.Forms.CheckBox();
			this.Carbohydrate = new System.Windows.Forms.CheckBox();
			this.Protein = new System.Windows.Forms.CheckBox();
			this.Water = new System.Windows.Forms.CheckBox();
			this.IncludeManufactured = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Metric);
			this.groupBox1.Controls.Add(this.American);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(109, 71);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Measuring Units";
			// 
			// Metric
			// 
			this.Metric.AutoSize = true;
			this.Metric.Checked = true;
			this.Metric.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Metric.Location = new System.Drawing.Point(6, 42);
			this.Metric.Name = "Metric";
			this.Metric.Size = new System.Drawing.Size(55, 17);
			this.Metric.TabIndex = 1;
			this.Metric.Text = "Metric";
			this.Metric.UseVisualStyleBackColor = true;
			this.Metric.CheckedChanged += new System.EventHandler(this.Units_CheckedChanged);
			// 
			// American
			// 
			this.American.AutoSize = true;
			this.American.Location = new System.Drawing.Point(6, 20);
			this.American.Name = "American";
			this.American.Size = new System.Drawing.Size(70, 17);
			this.American.TabIndex = 0;
			this.American.Text = "American";
			this.American.UseVisualStyleBackColor = true;
			this.American.CheckedChanged += new System.EventHandler(this.Units_CheckedChanged);
			// 
			// SaveButton
			// 
			this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SaveButton.Location = new System.Drawing.Point(34, 248);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(82, 23);
			this.SaveButton.TabIndex = 1;
			this.SaveButton.Text = "Save Settings";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// Cancel
			// 
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Cancel.Location = new System.Drawing.Point(153, 248);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(82, 23);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "Cancel";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.Calories);
			this.groupBox2.Controls.Add(this.Joules);
			this.groupBox2.Location = new System.Drawing.Point(148, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(109, 71);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Energy";
			// 
			// Calories
			// 
			this.Calories.AutoSize = true;
			this.Calories.Checked = true;
			this.Calories.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Calories.Location = new System.Drawing.Point(6, 42);
			this.Calories.Name = "Calories";
			this.Calories.Size = new System.Drawing.Size(79, 17);
			this.Calories.TabIndex = 1;
			this.Calories.Text = "Kilocalories";
			this.Calories.UseVisualStyleBackColor = true;
			this.Calories.CheckedChanged += new System.EventHandler(this.Energy_CheckedChanged);
			// 
			// Joules
			// 
			this.Joules.AutoSize = true;
			this.Joules.Checked = true;
			this.Joules.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Joules.Location = new System.Drawing.Point(6, 20);
			this.Joules.Name = "Joules";
			this.Joules.Size = new System.Drawing.Size(70, 17);
			this.Joules.TabIndex = 0;
			this.Joules.Text = "Kilojoules";
			this.Joules.UseVisualStyleBackColor = true;
			this.Joules.CheckedChanged += new System.EventHandler(this.Energy_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.Fibre);
			this.groupBox3.Controls.Add(this.Other);
			this.groupBox3.Controls.Add(this.SugarsDetail);
			this.groupBox3.Controls.Add(this.Sugars);
			this.groupBox3.Controls.Add(this.Fat);
			this.groupBox3.Controls.Add(this.Carbohydrate);
			this.groupBox3.Controls.Add(this.Protein);
			this.groupBox3.Controls.Add(this.Water);
			this.groupBox3.Location = new System.Drawing.Point(12, 112);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(245, 117);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Include";
			// 
			// Fibre
			// 
			this.Fibre.AutoSize = true;
			this.Fibre.Checked = true;
			this.Fibre.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Fibre.Location = new System.Drawing.Point(6, 88);
			this.Fibre.Name = "Fibre";
			this.Fibre.Size = new System.Drawing.Size(49, 17);
			this.Fibre.TabIndex = 7;
			this.Fibre.Text = "Fibre";
			this.Fibre.UseVisualStyleBackColor = true;
			// 
			// Other
			// 
			this.Other.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.Other.AutoSize = true;
			this.Other.Checked = true;
			this.Other.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Other.Location = new System.Drawing.Point(104, 88);
			this.Other.Name = "Other";
			this.Other.Size = new System.Drawing.Size(131, 17);
			this.Other.TabIndex = 6;
			this.Other.Text = "Minerals, Vitamins etc.";
			this.Other.UseVisualStyleBackColor = true;
			// 
			// SugarsDetail
			// 
			this.SugarsDetail.AutoSize = true;
			this.SugarsDetail.Checked = true;
			this.SugarsDetail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SugarsDetail.Location = new System.Drawing.Point(104, 65);
			this.SugarsDetail.Name = "SugarsDetail";
			this.SugarsDetail.Size = new System.Drawing.Size(93, 17);
			this.SugarsDetail.TabIndex = 5;
			this.SugarsDetail.Text = "Sugars (detail)";
			this.SugarsDetail.UseVisualStyleBackColor = true;
			// 
			// Sugars
			// 
			this.Sugars.AutoSize = true;
			this.Sugars.Checked = true;
			this.Sugars.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Sugars.Location = new System.Drawing.Point(104, 42);
			this.Sugars.Name = "Sugars";
			this.Sugars.Size = new System.Drawing.Size(88, 17);
			this.Sugars.TabIndex = 4;
			this.Sugars.Text = "Sugars (total)";
			this.Sugars.UseVisualStyleBackColor = true;
			// 
			// Fat
			// 
			this.Fat.AutoSize = true;
			this.Fat.Checked = true;
			this.Fat.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Fat.Location = new System.Drawing.Point(104, 19);
			this.Fat.Name = "Fat";
			this.Fat.Size = new System.Drawing.Size(41, 17);
			this.Fat.TabIndex = 3;
			this.Fat.Text = "Fat";
			this.Fat.UseVisualStyleBackColor = true;
			// 
			// Carbohydrate
			// 
			this.Carbohydrate.AutoSize = true;
			this.Carbohydrate.Checked = true;
			this.Carbohydrate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Carbohydrate.Location = new System.Drawing.Point(6, 65);
			this.Carbohydrate.Name = "Carbohydrate";
			this.Carbohydrate.Size = new System.Drawing.Size(89, 17);
			this.Carbohydrate.TabIndex = 2;
			this.Carbohydrate.Text = "Carbohydrate";
			this.Carbohydrate.UseVisualStyleBackColor = true;
			// 
			// Protein
			// 
			this.Protein.AutoSize = true;
			this.Protein.Checked = true;
			this.Protein.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Protein.Location = new System.Drawing.Point(6, 42);
			this.Protein.Name = "Protein";
			this.Protein.Size = new System.Drawing.Size(59, 17);
			this.Protein.TabIndex = 1;
			this.Protein.Text = "Protein";
			this.Protein.UseVisualStyleBackColor = true;
			// 
			// Water
			// 
			this.Water.AutoSize = true;
			this.Water.Checked = true;
			this.Water.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Water.Location = new System.Drawing.Point(6, 19);
			this.Water.Name = "Water";
			this.Water.Size = new System.Drawing.Size(55, 17);
			this.Water.TabIndex = 0;
			this.Water.Text = "Water";
			this.Water.UseVisualStyleBackColor = true;
			// 
			// IncludeManufactured
			// 
			this.IncludeManufactured.AutoSize = true;
			this.IncludeManufactured.Checked = true;
			this.IncludeManufactured.CheckState = System.Windows.Forms.CheckState.Checked;
			this.IncludeManufactured.Location = new System.Drawing.Point(18, 89);
			this.IncludeManufactured.Name = "IncludeManufactured";
			this.IncludeManufactured.Size = new System.Drawing.Size(203, 17);
			this.IncludeManufactured.TabIndex = 5;
			this.IncludeManufactured.Text = "Include Foods Showing Manufacturer";
			this.IncludeManufactured.UseVisualStyleBackColor = true;
			// 
			// Settings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(269, 283);
			this.Controls.Add(this.IncludeManufactured);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Settings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.Settings_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
