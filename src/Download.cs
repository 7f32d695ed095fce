/*
 * Fetches a bzip2-compressed database file over HTTP and writes it uncompressed to a local path,
 * asynchronously. GetFile starts the request. GotResponse opens the decompressing input and the
 * output file. ReadCallback then moves one 10 KB buffer at a time, each callback starting the next
 * read until the stream ends. Progress, completion and failure are left in fields that the
 * properties expose for a caller to check. Abort stops the transfer and removes the partial file.
 */
using System;
using System.Net;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;
namespace EvvaRo.USDA
{
   class Download
   {
      static string URL = @"http://www.nutrientfiles.example/USDA/USDA.db.bz2";

      string UncompressedFile;
      /// <summary>
      /// Counts uncompressed bytes written. It is measured against filesize, which comes from the
      /// uncompressed size reported by Remote.
      /// </summary>
      FileLength sofar = new FileLength(0);
      FileLength filesize;
      ReadState state;
      HttpWebRequest request;
      /// <summary>
      /// done is set only on a clean end of stream. A failure leaves it false and fills error
      /// instead, so a caller must check both.
      /// </summary>
      bool done = false, aborted = false;
      Exception error = null;
      DateTime starttime;

      class ReadState
      {
         public AsyncCallback callback;

         public Stream InputStream = null;
         public Stream OutputStream = null;
         public byte[] buffer = new byte[10 * 1024];

         internal void Write(int bytes)
         {
            OutputStream.Write(buffer, 0, bytes);
         }

         internal void Close()
         {
            if (OutputStream != null) OutputStream.Close();
            OutputStream = null;
            if (InputStream != null) InputStream.Close();
            InputStream = null;
         }

      }

      internal Download(string UncompressedFile)
      {
         this.UncompressedFile = UncompressedFile;
         filesize = new FileLength(new Remote().unCompressedSize());
      }

      internal void GetFile()
      {
         request = (HttpWebRequest)HttpWebRequest.Create(URL);

         request.BeginGetResponse(new AsyncCallback(GotResponse), null);
         // Timing starts once the request is issued, not when data arrives, so kbps includes the
         // wait for the response.
         starttime = DateTime.Now;
      }

      private void GotResponse(IAsyncResult response_result)
      {
         try
         {
            WebResponse response = request.EndGetResponse(response_result);
            Stream bz2stream = response.GetResponseStream();
            state = new ReadState();

            // BZip2InputStream reads the whole first block here, so an Abort can end the stream under it
            state.InputStream = new BZip2InputStream(bz2stream);
            // FileMode.Create replaces any existing file, and FileShare.None keeps other openers
            // out while it is written.
            state.OutputStream = new FileStream(UncompressedFile, FileMode.Create, FileAccess.Write, FileShare.None);

            state.callback = new AsyncCallback(ReadCallback);
            state.InputStream.BeginRead(state.buffer, 0, state.buffer.Length, state.callback, state);
         }
         catch (Exception e)
         {
            if (!aborted) error = e;
         }
      }

      private void ReadCallback(IAsyncResult result)
      {
         ReadState state = (ReadState)result.AsyncState;

         try
         {
            if (!aborted)
            {
               int bytes = state.InputStream.EndRead(result);

               // EndRead returning 0 marks the end of the decompressed data. Only then is the file
               // closed and done set.
               if (bytes > 0)
               {
                  state.Write(bytes);
                  sofar += bytes;

                  state.InputStream.BeginRead(state.buffer, 0, state.buffer.Length, state.callback, state);
               }
               else
               {
                  state.Close();
                  done = true;
               }
            }
         }
         catch (Exception e)
         {
            // An Abort can close the streams under a read or a write
            if (!aborted) error = e;
         }
      }

      public string TotalSize
      {
         get
         {
            return filesize.ToString();
         }
      }

      public string SoFar
      {
         get
         {
            return sofar.ToString();
         }
      }

      public int Percent
      {
         get
         {
            // Multiplying before dividing keeps the fraction: 2,500 of 10,000 bytes gives 250,000
            // / 10,000 = 25.
            return (int)((sofar * 100) / filesize);
         }
      }

      public double kbps
      {
         get
         {
            TimeSpan time = DateTime.Now - starttime;
            try
            {
               // For example, 204,800 bytes after 2 seconds gives 204,800 / 2 / 1024 = 100.
               // Decimal division by a zero elapsed time throws, and that is reported as 0.
               return (double)(sofar.Value / (decimal)time.TotalSeconds / 1024);
            }
            catch (DivideByZeroException)
            {
               return 0;
            }
         }
      }

      public bool Done
      {
         get
         {
            return done;
         }
      }

      /// <summary>
      /// What stopped the download, or null
      /// </summary>
      public Exception Error
      {
         get
         {
            return error;
         }
      }

      public void Abort()
      {
         // Set first so that callbacks failing on the closed request or streams do not record an
         // error.
         aborted = true;
         request.Abort();
         // state is still null if no response has arrived yet.
         if (state != null) state.Close();
         File.Delete(UncompressedFile);
      }
   }
}
