/*
 * Tests Download against a local HTTP server process reached through the default web proxy, and
 * tests Program.Open on a damaged database. Each test gets a new instance, with a new folder for
 * the database file and its own server process, killed in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Data.SQLite;
using ICSharpCode.SharpZipLib.BZip2;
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
         // Port 0 lets the system pick a free port; the listener stops again so the server script
         // can bind it.
         TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
         listener.Start();
         int port = ((IPEndPoint)listener.LocalEndpoint).Port;
         listener.Stop();
         ProcessStartInfo start = new ProcessStartInfo("python3",
            String.Format("\"{0}\" {1}", Path.Combine(Helpers.Root, "stubs/update_server.py"), port));
         start.UseShellExecute = false;
         start.RedirectStandardOutput = true;
         server = Process.Start(start);
         // Waits for the server's first output line, so no request is sent before it listens.
         server.StandardOutput.ReadLine();
         // Every WebRequest then goes through this proxy, so the download reaches the local server
         // whatever host it names.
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
         // Polls for up to 300 × 100 ms = 30 s.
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
         // One second in, the download is under way when it is aborted.
         Thread.Sleep(1000);
         download.Abort();
         Thread.Sleep(500);
         Assert.False(download.Done);
         Assert.Null(download.Error);
         Assert.False(File.Exists(path));
      }

      static void AssertFails(Download download)
      {
         // Waits up to 100 × 100 ms = 10 s for an error.
         for (int i = 0; i < 100 && download.Error == null; ++i)
            Thread.Sleep(100);
         Assert.NotNull(download.Error);
         Assert.False(download.Done);
      }

      [Fact]
      public void ADownloadThatFailsSaysWhy()
      {
         Download broken = new Download(path), refused = new Download(path);
         // The server hangs up halfway through three blocks, so the first is read and the second fails
         MemoryStream bz2 = new MemoryStream();
         // Block size 1 gives 100 KB bzip2 blocks, so 300000 random bytes, which barely compress,
         // fill three. Seed 1 makes the data the same on every run.
         using (BZip2OutputStream output = new BZip2OutputStream(bz2, 1))
         {
            Random random = new Random(1);
            for (int i = 0; i < 300000; ++i)
               output.WriteByte((byte)random.Next(256));
         }
         byte[] data = bz2.ToArray();
         TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
         listener.Start();
         // This listener accepts a single connection, for the broken download.
         WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
         broken.GetFile();
         using (TcpClient client = listener.AcceptTcpClient())
         {
            NetworkStream stream = client.GetStream();
            StreamReader request = new StreamReader(stream);
            // The blank line ends the request headers.
            while (request.ReadLine().Length > 0) { }
            // The header promises the whole length but only half is sent, and then disposing the
            // client closes the connection.
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + data.Length + "\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(data, 0, data.Length / 2);
         }
         AssertFails(broken);

         // Then no server answers at all
         listener.Stop();
         // With the listener stopped, the connection is refused.
         refused.GetFile();
         AssertFails(refused);
      }

      [Fact]
      public void StartRemovesADatabaseWhoseVersionCantBeRead()
      {
         string built = Helpers.NewDatabase();
         Assert.True(Program.Open(built));
         using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + built))
         {
            connection.Open();
            // Emptying CONFIG leaves the version unreadable, so Open removes the file.
            new SQLiteCommand("DELETE FROM CONFIG", connection).ExecuteNonQuery();
         }
         Assert.False(Program.Open(built));
         Assert.False(File.Exists(built));
         // A missing file also gives false.
         Assert.False(Program.Open(built));
      }
   }
}
