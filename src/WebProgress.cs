/*
 * Downloads a web resource on a background worker, either into a UTF-8 string or into a file on
 * disk, while reporting progress. The caller passes a WebSettings object as the RunWorkerAsync
 * argument. DoWork reads the URL parts from it and writes back Succeeded, sRetMsg and, in string
 * mode, sStrToReceive, so the caller should read those only after the work completes. Progress
 * goes out two ways: ReportProgress with a percentage and a text built by GetFileSize, and the
 * static bytesDownloaded event carrying a ByteArgs.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.IO;


namespace VelleMex
{
    /// <summary>
    /// Carries the running byte count and the expected total for the bytesDownloaded event; one
    /// instance is created per download and updated for each chunk.
    /// </summary>
    public class ByteArgs : EventArgs
    {
        private int _downloaded;
        private int _total;
        public int downloaded
        {
            get { return _downloaded; }
            set { _downloaded = value; }
        }
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
    }

    public class WebProgress : BackgroundWorker
    {
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Static, so handlers attach to the class and hear downloads from every instance; it is
        /// raised from DoWork on the worker thread.
        /// </summary>
        public static event BytesDownloadedEventHandler bytesDownloaded;
        
        public WebProgress()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Registers with the designer container so the container disposes this worker along with
        /// its other components.
        /// </summary>
        public WebProgress(System.ComponentModel.IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);
            
            InitializeComponent();
        }

        /// <summary>
        /// Chooses the mode from localFile, checking only its length: empty downloads into
        /// sStrToReceive, anything else saves to TargetFolder + sWebFile.
        /// </summary>
        private void WebProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The argument must be a WebSettings; these lines sit outside any try block, so
            // anything else surfaces as the worker's error instead of in sRetMsg.
            WebSettings ws = e.Argument as WebSettings;
            // Success is assumed up front; only the catch blocks clear it.
            ws.Succeeded = true;
            ws.sRetMsg = "";
            if (ws.localFile.Length == 0)
            {
                try
                {
                    byte[] newBytes = new byte[0];
                    // The URL is plain concatenation of UriLnk and sWebFile, so UriLnk must
                    // already end with its separator.
                    WebResponse response = WebRequest.Create(ws.UriLnk + ws.sWebFile).GetResponse();
                    Stream stream = response.GetResponseStream();
                    byte[] buf = new byte[1024];
                    // ContentLength is -1 when the server sends no length; the percentage then
                    // stays 0 until the final 100.
                    int length = (int)response.ContentLength;
                    ByteArgs args = new ByteArgs();
                    args.downloaded = 0;
                    // The first event, with downloaded at 0, lets listeners set up their display
                    // before any data arrives.
                    args.total = length;
                    if (bytesDownloaded != null)
                        bytesDownloaded(args);
                    /// Main loop for downloading
                    long totalDownloadedByte = 0;
                    string msg = "";
                    // The whole body is buffered in memory before it is decoded.
                    MemoryStream tmpstream = new MemoryStream();

                    while (true)
                    {
                        // Read returns 0 only at the end of the stream, which ends the loop;
                        // shorter reads along the way are normal.
                        int bytesSize = stream.Read(buf, 0, buf.Length);

                        if (bytesSize == 0)
                        {
                            args.downloaded = (int)totalDownloadedByte;
                            args.total = length;
                            if (bytesDownloaded != null)
                                bytesDownloaded(args);

                            // The final report forces 100 percent even when the length was
                            // unknown.
                            msg = string.Format("Transferred {0} / {1}", GetFileSize(length), GetFileSize(length));
                            worker.ReportProgress(100, msg);
                            break;
                        }
                        tmpstream.Write(buf, 0, bytesSize);
                        // The event gets the count including this chunk before the running total
                        // is advanced below.
                        args.downloaded = (int)(totalDownloadedByte + bytesSize);
                        args.total = length;
                        if (bytesDownloaded != null)
                            bytesDownloaded(args);


                        totalDownloadedByte += bytesSize;
                        msg = string.Format("Transferred {0} / {1}", GetFileSize(totalDownloadedByte), GetFileSize(length));
                        // Percent is downloaded / length * 100 in decimal, then truncated: 1536 of
                        // 4096 bytes gives 37.5, reported as 37.
                        worker.ReportProgress(length > 0 ? (int)((decimal)totalDownloadedByte / ((decimal)length) * 100) : 0, msg);
                    }
                    //
                    // Copy downloaded data to result
                    //
                    newBytes = tmpstream.ToArray();
                    stream.Close();
                    tmpstream.Close();

                    ws.sStrToReceive = System.Text.Encoding.UTF8.GetString(newBytes);

                }
                catch (Exception ex)
                {
                    // The string result is emptied so callers do not see partial or earlier text.
                    ws.Succeeded = false;
                    ws.sRetMsg = "Error: " + ex.Message;
                    ws.sStrToReceive = "";
                }
                // Returning here keeps a string download from falling through into the file
                // branch.
                return;
            }
            //SaveFileToLocal
            try
            {
                // File mode repeats the same download loop; only the destination of the bytes
                // differs.
                byte[] newBytes = new byte[0];
                WebResponse response = WebRequest.Create(ws.UriLnk + ws.sWebFile).GetResponse();
                Stream stream = response.GetResponseStream();
                byte[] buf = new byte[1024];
                int length = (int)response.ContentLength;
                ByteArgs args = new ByteArgs();
                args.downloaded = 0;
                args.total = length;
                if (bytesDownloaded != null)
                    bytesDownloaded(args);
                /// Main loop for downloading
                long totalDownloadedByte = 0;
                string msg = "";
                MemoryStream tmpstream = new MemoryStream();

                while (true)
                {
                    int bytesSize = stream.Read(buf, 0, buf.Length);

                    if (bytesSize == 0)
                    {
                        args.downloaded = (int)totalDownloadedByte;
                        args.total = length;
                        if (bytesDownloaded != null)
                            bytesDownloaded(args);

                        msg = string.Format("Transferred {0} / {1}", GetFileSize(length), GetFileSize(length));
                        worker.ReportProgress(100, msg);
                        break;
                    }
                    tmpstream.Write(buf, 0, bytesSize);
                    args.downloaded = (int)(totalDownloadedByte + bytesSize);
                    args.total = length;
                    if (bytesDownloaded != null)
                        bytesDownloaded(args);


                    totalDownloadedByte += bytesSize;
                    msg = string.Format("Transferred {0} / {1}", GetFileSize(totalDownloadedByte), GetFileSize(length));
                    worker.ReportProgress(length > 0 ? (int)((decimal)totalDownloadedByte / ((decimal)length) * 100) : 0, msg);
                }
                //
                // Copy downloaded data to result
                //
                newBytes = tmpstream.ToArray();
                stream.Close();
                tmpstream.Close();

                // The path is concatenated, so TargetFolder needs its trailing separator;
                // FileMode.Create overwrites an existing file.
                using (FileStream fs = new FileStream(ws.TargetFolder + ws.sWebFile, System.IO.FileMode.Create))
                {
                    fs.Write(newBytes, 0, newBytes.Length);
                }
            }
            catch (Exception ex)
            {
                // Unlike string mode, sStrToReceive is left unchanged on failure.
                ws.Succeeded = false;
                ws.sRetMsg = "Error: " + ex.Message;
            }
            return;
        }

        /// <summary>
        /// Convert bytes number to string K,Mb
        /// </summary>
        /// <param name="numBytes">Number of bytes</param>
        /// <returns>String</returns>
        public static string GetFileSize(long numBytes)
        {
            string retStr = "";
            // The thresholds use strict greater-than, so exactly 1048576 bytes prints as 1024 Kb,
            // while 1572864 bytes prints as 1.50 Mb.
            if (numBytes > 1024 * 1024 * 1024)
            {
                retStr = string.Format("{0:0.00} Gb", (double)numBytes / (1024 * 1024 * 1024));
            }
            else if (numBytes > 1024 * 1024)
            {
                retStr = string.Format("{0:0.00} Mb", (double)numBytes / (1024 * 1024));
            }
            else
            {
                // Kilobytes are rounded to whole units: 3000 bytes is 2.93, shown as 3 Kb.
                retStr = string.Format("{0:0} Kb", (double)numBytes / (1024));
            }
            // Anything below 512 bytes, including 0, rounds to 0 Kb and is shown as 1 Kb.
            if (retStr == "0 Kb")
                retStr = "1 Kb";
            return retStr;
        }

        /// <summary>
        /// Disposes the designer-owned components before the base worker.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        ///
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///
        private void InitializeComponent()
        {
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.DoWork += new DoWorkEventHandler(this.WebProgress_DoWork);
        }
    }

    /// <summary>
    /// An in-and-out record for one DoWork run: the caller fills UriLnk, sWebFile, localFile and
    /// TargetFolder, and the worker writes Succeeded, sRetMsg and sStrToReceive.
    /// </summary>
    public class WebSettings
    {
        public bool Succeeded;
        public string sRetMsg = "";
        public string UriLnk = "";
        public string sWebFile = "";
        public string localFile = "";
        public string sStrToReceive = "";
        public string sProcessName = "";
        public string TargetFolder = "";
        public WebSettings()
        {
        }
    }
}
