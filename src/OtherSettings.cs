using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaRo.USDA
{
	/// <summary>
	/// Lets the user select which nutrients are shown.
	/// </summary>
	public class OtherSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox OtherSelect;
        #region Windows Forms Designer generated code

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

		/// <summary>
		/// DO NOT EDIT THE FOLLOWING METHOD!
		/// </summary>
		private void InitializeComponent()
		{
			this.OtherSelect = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// OtherSelect
			// 
			this.OtherSelect.BackColor = System.Drawing.SystemColors.Control;
			this.OtherSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OtherSelect.FormattingEnabled = true;
			this.OtherSelect.Location = new System.Drawing.Point(0, 0);
			this.OtherSelect.Name = "OtherSelect";
			this.OtherSelect.Size = new System.Drawing.Size(211, 289);
			this.OtherSelect.TabIndex = 0;
			// 
			// OtherSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(211, 289);
			this.Controls.Add(this.OtherSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximumSize = new System.Drawing.Size(219, 1024);
			this.MinimumSize = new System.Drawing.Size(219, 315);
			this.Name = "OtherSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Items";
			this.Load += new System.EventHandler(this.OtherSettings_Load);
			this.ResumeLayout(false);

		}

        private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// The constructor
		/// </summary>
		public OtherSettings(): base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// When the configuration form loads, initialize all settings to
		/// previous settings.
		/// </summary>
		private void OtherSettings_Load(object sender, System.EventArgs e)
		{
			using(Database db = new Database())
			{
				NutrientResult[] Hidden = db.Hidden;
				foreach(NutrientResult n in Hidden)
				{
					this.OtherSelect.Items.Add(n);
					this.OtherSelect.SetItemChecked(
						OtherSelect.Items.Count-1,
						!n.Hidden);
				}
			}
			// Set after loading, so only the user's changes are stored
			this.OtherSelect.ItemCheck += new ItemCheckEventHandler(this.OtherSelect_ItemCheck);
		}
		/// <summary>
		/// Store the choice as the user clicks: unchecked is hidden
		/// </summary>
		private void OtherSelect_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			using(Database db = new Database())
			{
				NutrientResult n = (NutrientResult)OtherSelect.Items[e.Index];
				db.Hide(n.Code, e.NewValue != CheckState.Checked);
			}
		}
	}
}
