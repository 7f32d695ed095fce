using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Data.SQLite;
using Xunit;

namespace EvvaRo.USDA.Tests
{
   public class DownloadTests : IDisposable
   {
      Process server;
      string path = Path.Combine(Helpers.NewFolder(), "USDA.db");

      /// <summary>
      /// Starts the update server's stand-in on a free port, as the program's proxy
      /// </summary>
      public DownloadTests()
      {
         TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
         listener.Start();
         int port = ((IPEndPoint)listener.LocalEndpoint).Port;
         listener.Stop();
         ProcessStartInfo start = new ProcessStartInfo("python3",
            String.Format("\"{0}\" {1}", Path.Combine(Helpers.Root, "stubs/update_server.py"), port));
         start.UseShellExecute = false;
         start.RedirectStandardOutput = true;
         server = Process.Start(start);
         server.StandardOutput.ReadLine();
         WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
      }

      public void Dispose()
      {
         server.Kill();
      }

      [Fact]
      public void DownloadBringsTheDatabaseWithProgress()
      {
         Download download = new Download(path);
         download.GetFile();
         for (int i = 0; i < 300 && !download.Done; ++i)
            Thread.Sleep(100);
         Assert.True(download.Done);
         Assert.Equal(100, download.Percent);
         using (Database db = new Database(path))
         {
            Assert.Equal(9, db.Count);
            Assert.Equal(3, db.Version);
         }
      }

      [Fact]
      public void AbortDuringADownloadLeavesNoFile()
      {
         Download download = new Download(path);
         download.GetFile();
         Thread.Sleep(1000);
         download.Abort();
         Thread.Sleep(500);
         Assert.False(download.Done);
         Assert.False(File.Exists(path));
      }

      [Fact]
      public void StartRemovesADatabaseWhoseVersionCantBeRead()
      {
         string built = Helpers.NewDatabase();
         Assert.True(Program.Open(built));
         using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + built))
         {
            connection.Open();
            new SQLiteCommand("DELETE FROM CONFIG", connection).ExecuteNonQuery();
         }
         Assert.False(Program.Open(built));
         Assert.False(File.Exists(built));
         Assert.False(Program.Open(built));
      }
   }
}
