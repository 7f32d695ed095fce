/*
 * Dialog that follows a running Download on a 250 ms timer, copying its percent, byte counts and
 * rate into the controls. When the download reports Done, the result becomes OK, which closes the
 * modal dialog. When it reports an Error, the result becomes Abort. Any close that doesn't end
 * with OK calls Abort on the download, whether from Cancel, Escape (Cancel is the form's
 * CancelButton), the error path or the window's close box. The caller starts the download before
 * showing the dialog.
 */
using System;
using System.Windows.Forms;

namespace EvvaRo.USDA
{
	/// <summary>
	/// Shows the progress of the database download; Cancel aborts it
	/// </summary>
	public class DownloadProgress : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the caller; the form only reads its state and calls Abort.
		/// </summary>
		private Download download;
		private System.Windows.Forms.Label Message;
		private System.Windows.Forms.ProgressBar Progress;
		private System.Windows.Forms.Label SoFar; // Bytes so far and speed
		private System.Windows.Forms.Button CancelDownload;
		private System.Windows.Forms.Timer UpdateTimer;

		internal DownloadProgress(Download download)
		{
			this.download = download;
			InitializeComponent();
		}
		/// <summary>
		/// Follow the download until it is done, or say why it failed
		/// </summary>
		private void UpdateTimer_Tick(object sender, System.EventArgs e)
		{
			// The bar keeps its default range of 0 to 100, so Percent goes in unscaled.
			Progress.Value = download.Percent;
			SoFar.Text = String.Format("{0} of {1} ({2:N1} KB/s)", download.SoFar, download.TotalSize, download.kbps);
			if (download.Done)
				this.DialogResult = DialogResult.OK;
			else if (download.Error != null)
			{
				// Stopped first because MessageBox runs its own message loop, in which further
				// ticks would keep firing and show the box again.
				UpdateTimer.Stop();
				MessageBox.Show(this, "The download failed: " + download.Error.Message, "USDA",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.Abort;
			}
		}
		/// <summary>
		/// Closed before the end, by Cancel or otherwise: stop and drop the part written
		/// </summary>
		private void DownloadProgress_FormClosed(object sender, FormClosedEventArgs e)
		{
			UpdateTimer.Stop();
			// Only a finished download, which set OK, keeps its file.
			if (this.DialogResult != DialogResult.OK)
				download.Abort();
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
			this.components = new System.ComponentModel.Container();
			this.Message = new System.Windows.Forms.Label();
			this.Progress = new System.Windows.Forms.ProgressBar();
			this.SoFar = new System.Windows.Forms.Label();
			this.CancelDownload = new System.Windows.Forms.Button();
			this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// Message
			// 
			this.Message.Location = new System.Drawing.Point(12, 9);
			this.Message.Name = "Message";
			this.Message.Size = new System.Drawing.Size(316, 17);
			this.Message.TabIndex = 0;
			this.Message.Text = "Downloading the USDA database";
			// 
			// Progress
			// 
			this.Progress.Location = new System.Drawing.Point(12, 32);
			this.Progress.Name = "Progress";
			this.Progress.Size = new System.Drawing.Size(316, 20);
			this.Progress.TabIndex = 1;
			// 
			// SoFar
			// 
			this.SoFar.Location = new System.Drawing.Point(12, 58);
			this.SoFar.Name = "SoFar";
			this.SoFar.Size = new System.Drawing.Size(316, 17);
			this.SoFar.TabIndex = 2;
			// 
			// CancelDownload
			// 
			this.CancelDownload.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelDownload.Location = new System.Drawing.Point(253, 82);
			this.CancelDownload.Name = "CancelDownload";
			this.CancelDownload.Size = new System.Drawing.Size(75, 23);
			this.CancelDownload.TabIndex = 3;
			this.CancelDownload.Text = "Cancel";
			this.CancelDownload.UseVisualStyleBackColor = true;
			// 
			// UpdateTimer
			// 
			this.UpdateTimer.Enabled = true;
			this.UpdateTimer.Interval = 250;
			this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
			// 
			// DownloadProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelDownload;
			this.ClientSize = new System.Drawing.Size(340, 115);
			this.Controls.Add(this.Message);
			this.Controls.Add(this.Progress);
			this.Controls.Add(this.SoFar);
			this.Controls.Add(this.CancelDownload);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "USDA Download";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownloadProgress_FormClosed);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components = null;
		#endregion

	}
}
