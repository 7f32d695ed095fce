using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvvaRo.USDA {
    /// <summary>
    /// GUI for Settings, including button in the same window that reveals other nutrient choices
    /// </summary>
    public partial class Settings2 : Form {

        int OldHeight,OldCount;

        public Settings2() {
            InitializeComponent();
        }

        void Settings2_Load(object sender, EventArgs e) {
            IncNut.Items.Clear();
            Regex capsplit = new Regex(@"\B([A-Z])", RegexOptions.Compiled);

            // The nutrient entries of Config.Entry, Water to Other, are listed by name, with a
            // space put before each inner capital, so "SugarsTotal" becomes "Sugars Total".
            for (int i = (int)Config.Entry.Water; i < (int)Config.Entry.Items; i++) {
                string item = ((Config.Entry)i).ToString();
                item = capsplit.Replace(item, " $1");
                int j = IncNut.Items.Count;
                IncNut.Items.Add(item);
                IncNut.SetItemChecked(j, true); //include these items
                IncSum.Items.Add(item);
            }
        }
        private void NutExpand_Click(object sender, EventArgs e) {
            Button btn = (Button)sender;
            // Image index 0 means collapsed; the height and item count are saved so collapsing can
            // restore exactly what was there before.
            if (btn.ImageIndex == 0)
            {
                OldHeight = this.Height;
                OldCount = IncNut.Items.Count;
                btn.ImageIndex = 1;
                this.Height = 445 + 174;
                for (int i = 9; i < 33; i++) IncNut.Items.Add("Junk");
            } else {
                btn.ImageIndex = 0;
                this.Height = OldHeight;
                // Removing at OldCount repeatedly trims only the items added on expand.
                while(IncNut.Items.Count > OldCount)
                    IncNut.Items.RemoveAt(OldCount);
            }
        }

        private void Cancel_Click(object sender, EventArgs e) { this.Close(); }

        private void OtherButton_Click(object sender, EventArgs e) {
            Button button = (Button)sender;
            OtherSettings dlg = new OtherSettings();
            // The dialog is placed 50 pixels right and below the button, measured from the form's
            // top-left corner.
            dlg.Location = new Point(button.Location.X + 50 + this.Location.X,
                button.Location.Y + this.Location.Y + 50);
            dlg.ShowDialog(this);
            dlg.Dispose();
        }
    } // End of class Settings2
} // End of namespace
