/*
 * Two static helpers download url + file with WebClient. One decodes the data as UTF-8 text; the
 * other writes the bytes to folder + file.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace valnelia
{
    public static class webdata
    {
        // url + file read from the update server as UTF-8 text, msg holds the error
        public static bool ReadWebFileToString(string url, string file, out string msg, out string text) {
            msg = "";
            text = "";
            try {
                using (WebClient wc = new WebClient()) {
                    // The whole body is held in memory before decoding; any exception becomes
                    // false, with its message in msg.
                    text = Encoding.UTF8.GetString(wc.DownloadData(url + file));
                }
                return true;
            }
            catch (Exception e) {
                msg = "Error: " + e.Message;
                return false;
            }
        }

        // url + file saved as folder + file
        public static bool downloadFromWeb(string url, string file, string folder) {
            try {
                using (WebClient wc = new WebClient()) {
                    // Paths are plain concatenations, so url and folder must end with their
                    // separators; a failure gives false with no message.
                    File.WriteAllBytes(folder + file, wc.DownloadData(url + file));
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }
    }
}
