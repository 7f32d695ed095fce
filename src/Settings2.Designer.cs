namespace EvvaRo.USDA {
    partial class Settings2 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings2));
            this.MeasureGroupBox = new System.Windows.Forms.GroupBox();
            this.Metric = new System.Windows.Forms.CheckBox();
            this.American = new System.Windows.Forms.CheckBox();
            this.EnergyGroupBox = new System.Windows.Forms.GroupBox();
            this.Calories = new System.Windows.Forms.CheckBox();
            this.Joules = new System.Windows.Forms.CheckBox();
            this.LimitationsGroupBox = new System.Windows.Forms.GroupBox();
            this.IncludeManufactured = new System.Windows.Forms.CheckBox();
            this.IncNutGroupBox = new System.Windows.Forms.GroupBox();
            this.OtherButton = new System.Windows.Forms.Button();
            this.IncNut = new System.Windows.Forms.CheckedListBox();
            this.IncSumGroupBox = new System.Windows.Forms.GroupBox();
            this.IncSum = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Cancel = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.MeasureGroupBox.SuspendLayout();
            this.EnergyGroupBox.SuspendLayout();
            this.LimitationsGroupBox.SuspendLayout();
            this.IncNutGroupBox.SuspendLayout();
            this.IncSumGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MeasureGroupBox
            // 
            this.MeasureGroupBox.Controls.Add(this.Metric);
            this.MeasureGroupBox.Controls.Add(this.American);
            this.MeasureGroupBox.Location = new System.Drawing.Point(12, 12);
            this.MeasureGroupBox.Name = "MeasureGroupBox";
            this.MeasureGroupBox.Size = new System.Drawing.Size(109, 71);
            this.MeasureGroupBox.TabIndex = 1;
            this.MeasureGroupBox.TabStop = false;
            this.MeasureGroupBox.Text = "Measuring Units";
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
            // 
            // EnergyGroupBox
            // 
            this.EnergyGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EnergyGroupBox.Controls.Add(this.Calories);
            this.EnergyGroupBox.Controls.Add(this.Joules);
            this.EnergyGroupBox.Location = new System.Drawing.Point(176, 12);
            this.EnergyGroupBox.Name = "EnergyGroupBox";
            this.EnergyGroupBox.Size = new System.Drawing.Size(109, 71);
            this.EnergyGroupBox.TabIndex = 4;
            this.EnergyGroupBox.TabStop = false;
            this.EnergyGroupBox.Text = "Energy";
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
            // 
            // LimitationsGroupBox
            // 
            this.LimitationsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LimitationsGroupBox.Controls.Add(this.IncludeManufactured);
            this.LimitationsGroupBox.Location = new System.Drawing.Point(12, 89);
            this.LimitationsGroupBox.Name = "LimitationsGroupBox";
            this.LimitationsGroupBox.Size = new System.Drawing.Size(273, 45);
            this.LimitationsGroupBox.TabIndex = 5;
            this.LimitationsGroupBox.TabStop = false;
            this.LimitationsGroupBox.Text = "Limitations";
            // 
            // IncludeManufactured
            // 
            this.IncludeManufactured.AutoSize = true;
            this.IncludeManufactured.Checked = true;
            this.IncludeManufactured.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeManufactured.Location = new System.Drawing.Point(6, 19);
            this.IncludeManufactured.Name = "IncludeManufactured";
            this.IncludeManufactured.Size = new System.Drawing.Size(203, 17);
            this.IncludeManufactured.TabIndex = 6;
            this.IncludeManufactured.Text = "Include Foods Showing Manufacturer";
            this.IncludeManufactured.UseVisualStyleBackColor = true;
            // 
            // IncNutGroupBox
            // 
            this.IncNutGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.IncNutGroupBox.Controls.Add(this.OtherButton);
            this.IncNutGroupBox.Controls.Add(this.IncNut);
            this.IncNutGroupBox.Location = new System.Drawing.Point(12, 140);
            this.IncNutGroupBox.Name = "IncNutGroupBox";
            this.IncNutGroupBox.Size = new System.Drawing.Size(134, 141);
            this.IncNutGroupBox.TabIndex = 6;
            this.IncNutGroupBox.TabStop = false;
            this.IncNutGroupBox.Text = "Include on Nutrients";
            // 
            // OtherButton
            // 
            this.OtherButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OtherButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OtherButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.OtherButton.Location = new System.Drawing.Point(60, 120);
            this.OtherButton.Name = "OtherButton";
            this.OtherButton.Size = new System.Drawing.Size(16, 16);
            this.OtherButton.TabIndex = 1;
            this.OtherButton.Text = "…";
            this.OtherButton.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.OtherButton.UseVisualStyleBackColor = true;
            this.OtherButton.Click += new System.EventHandler(this.OtherButton_Click);
            // 
            // IncNut
            // 
            this.IncNut.BackColor = System.Drawing.SystemColors.Control;
            this.IncNut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IncNut.CheckOnClick = true;
            this.IncNut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IncNut.FormattingEnabled = true;
            this.IncNut.Items.AddRange(new object[] {
            "Water",
            "Protein",
            "Carbohydrate",
            "Fibre",
            "Fat",
            "SugarsTotal",
            "Alcohol",
            "Other"});
            this.IncNut.Location = new System.Drawing.Point(3, 16);
            this.IncNut.Name = "IncNut";
            this.IncNut.Size = new System.Drawing.Size(128, 120);
            this.IncNut.TabIndex = 0;
            this.IncNut.ThreeDCheckBoxes = true;
            // 
            // IncSumGroupBox
            // 
            this.IncSumGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.IncSumGroupBox.Controls.Add(this.IncSum);
            this.IncSumGroupBox.Location = new System.Drawing.Point(152, 140);
            this.IncSumGroupBox.Name = "IncSumGroupBox";
            this.IncSumGroupBox.Size = new System.Drawing.Size(134, 141);
            this.IncSumGroupBox.TabIndex = 7;
            this.IncSumGroupBox.TabStop = false;
            this.IncSumGroupBox.Text = "Include on Summary";
            // 
            // IncSum
            // 
            this.IncSum.BackColor = System.Drawing.SystemColors.Control;
            this.IncSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IncSum.CheckOnClick = true;
            this.IncSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IncSum.FormattingEnabled = true;
            this.IncSum.Location = new System.Drawing.Point(3, 16);
            this.IncSum.Name = "IncSum";
            this.IncSum.Size = new System.Drawing.Size(128, 120);
            this.IncSum.TabIndex = 1;
            this.IncSum.ThreeDCheckBoxes = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Cancel);
            this.panel1.Controls.Add(this.SaveButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 301);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(297, 48);
            this.panel1.TabIndex = 8;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel.Location = new System.Drawing.Point(167, 13);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(82, 23);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveButton.Location = new System.Drawing.Point(48, 13);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(82, 23);
            this.SaveButton.TabIndex = 3;
            this.SaveButton.Text = "Save Settings";
            this.SaveButton.UseVisualStyleBackColor = true;
            // 
            // Settings2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 349);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.IncSumGroupBox);
            this.Controls.Add(this.IncNutGroupBox);
            this.Controls.Add(this.LimitationsGroupBox);
            this.Controls.Add(this.EnergyGroupBox);
            this.Controls.Add(this.MeasureGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings2";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings2_Load);
            this.MeasureGroupBox.ResumeLayout(false);
            this.MeasureGroupBox.PerformLayout();
            this.EnergyGroupBox.ResumeLayout(false);
            this.EnergyGroupBox.PerformLayout();
            this.LimitationsGroupBox.ResumeLayout(false);
            this.LimitationsGroupBox.PerformLayout();
            this.IncNutGroupBox.ResumeLayout(false);
            this.IncSumGroupBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox MeasureGroupBox;
        private System.Windows.Forms.CheckBox Metric;
        private System.Windows.Forms.CheckBox American;
        private System.Windows.Forms.GroupBox EnergyGroupBox;
        private System.Windows.Forms.CheckBox Calories;
        private System.Windows.Forms.CheckBox Joules;
        private System.Windows.Forms.GroupBox LimitationsGroupBox;
        private System.Windows.Forms.CheckBox IncludeManufactured;
        private System.Windows.Forms.GroupBox IncNutGroupBox;
        private System.Windows.Forms.GroupBox IncSumGroupBox;
        private System.Windows.Forms.CheckedListBox IncNut;
        private System.Windows.Forms.CheckedListBox IncSum;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button OtherButton;
    }
}
