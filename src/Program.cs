using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace EvvaRo.USDA
{
	static class Program
	{
		/// <summary>
		/// The database is kept in one place, EvvaRo/USDA.db under the user's local application data
		/// </summary>
		internal static readonly string DatabasePath = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
			Path.Combine("EvvaRo", "USDA.db"));

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				if (!Open(DatabasePath))
					Fetch(DatabasePath);
			}
			catch (DownloadAbortedException)
			{
				return;
			}
			catch (WebException ex)
			{
				MessageBox.Show("Can't reach the update server: " + ex.Message, "USDA",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The windows open new Database(), on the file named above
			Application.Run(new MainForm());
		}
		/// <summary>
		/// Opens the database first, which names its file for every later Database.
		/// A database whose version can't be read is removed.
		/// </summary>
		/// <returns>false when there is no database to use</returns>
		internal static bool Open(string path)
		{
			try
			{
				using (Database db = new Database(path))
				{
					int version = db.Version;
				}
				return true;
			}
			catch (FileNotFoundException)
			{
				return false;
			}
			catch (DatabaseException)
			{
				Database.Remove(path);
				return false;
			}
		}
		/// <summary>
		/// Asks, then downloads the database with progress
		/// </summary>
		static void Fetch(string path)
		{
			FileLength size = new FileLength(new Remote().CompressedSize());
			if (MessageBox.Show(String.Format("The USDA database isn't here yet.\nDownload it now ({0})?", size),
					"USDA", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				throw new DownloadAbortedException();

			Directory.CreateDirectory(Path.GetDirectoryName(path));
			Download download = new Download(path);
			download.GetFile();
			using (DownloadProgress progress = new DownloadProgress(download))
			{
				if (progress.ShowDialog() != DialogResult.OK)
					throw new DownloadAbortedException();
			}
		}
	}
}
