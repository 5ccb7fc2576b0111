/*
 * Drives the RPA_VERIFY form by selecting tabs and clicking buttons, then reads the result from
 * txtMessage and from the files the steps leave behind. Each action runs work flagged by
 * AppSettings.bWorking, so Press waits for that flag to clear after the tab change and again after
 * the click.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using VelleMex;
using Xunit;

namespace VelleMex.Tests
{
    public class VerifyTests
    {
        RPA_VERIFY f;

        public VerifyTests()
        {
            Stand.Reset();
            // Each test gets a freshly shown form over reset folders.
            f = new RPA_VERIFY();
            f.Show();
        }

        void Press(string sTab, string sButton)
        {
            Stand.Ctl<TabControl>(f, "tabChoiceControl").SelectedTab = Stand.Ctl<TabPage>(f, sTab);
            // Selecting a tab can itself start work, such as the upload check, so the click waits
            // for that work to finish.
            Assert.True(Stand.Until(() => !AppSettings.bWorking, 10000));
            if (sButton != null) {
                Stand.Ctl<Button>(f, sButton).PerformClick();
                Assert.True(Stand.Until(() => !AppSettings.bWorking, 10000));
            }
        }

        string Message()
        {
            return Stand.Ctl<TextBox>(f, "txtMessage").Text;
        }

        [Fact]
        public void ReadsTheAppListAndShowsTheLicenceError()
        {
            string sApp = "20;App;\\App\\app.exe;1;2021-06-01\r\n";
            Stand.Serve("BinLog/app.txt", sApp);
            Press("tabAppInfo", "btnApp");
            Assert.Equal(sApp, Message());
            // The downloaded list is also kept as a zip in the DownLd folder, and Single requires
            // exactly one such file.
            string sZip = Directory.GetFiles(@"C:\ZENTEMEX\Manager\Updater\DownLd", "app*.zip").Single();
            string sMsg;
            Assert.Equal(sApp, ZipClass.UnZipFileToString(sZip, "app.txt", out sMsg));

            Press("tabLicenceInfo", "btnLc");
            // No lc.txt is served, so the licence download fails.
            Assert.Contains("Error - Download data..", Message());

            // The same list from a server that sends no length (chunked).
            HttpListener l = new HttpListener();
            int iPort = Stand.FreePort();
            l.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            l.Start();
            // The handler answers only the first request, and SendChunked leaves out
            // Content-Length.
            l.BeginGetContext(ar => {
                HttpListenerResponse r = l.EndGetContext(ar).Response;
                r.SendChunked = true;
                byte[] b = Encoding.UTF8.GetBytes(sApp);
                r.OutputStream.Write(b, 0, b.Length);
                r.Close();
            }, null);
            AppSettings.URLBin = "http://127.0.0.1:" + iPort + "/";
            Press("tabAppInfo", "btnApp");
            // Press has already waited for the work to end, so closing the listener here does not
            // cut the download short.
            l.Close();
            Assert.Equal(sApp, Message());
            f.Close();
        }

        [Fact]
        public void AppUploadRunsTheUploadSteps()
        {
            Stand.Serve("BinLog/app.txt", "20;App;\\App\\app.exe;1;2021-06-01\r\n");
            Stand.Write(@"c:\src\App\app.exe", "upload");
            Stand.Write(@"c:\tgt\app.exe", "target");
            Stand.Serve("BinLog/upld.txt", Stand.Step("RenameArh", @"c:\tgt\app.exe", "-")
                + Stand.Step("Zip", @"c:\tgt\app.zip", "\\App\\app.exe"));
            Button start = Stand.Ctl<Button>(f, "btnStartUpdate");

            // An empty source folder leaves nothing to upload, so the start button is disabled and
            // says so.
            Stand.Ctl<TextBox>(f, "txtSourcePath").Text = @"c:\empty";
            Press("tabUpload", null);
            Assert.Equal("No update possible", start.Text);
            Assert.False(start.Enabled);

            Stand.Ctl<TextBox>(f, "txtSourcePath").Text = @"c:\src";
            // Switching away and back reruns the check that sets the button.
            Press("tabLicenceInfo", null);
            Press("tabUpload", null);
            Assert.Equal("Possible Update: App", start.Text);
            Assert.True(start.Enabled);

            Press("tabUpload", "btnStartUpdate");
            Assert.False(File.Exists(@"c:\tgt\app.exe"));
            // RenameArh moved the target aside to a .bkp name starting with app.
            Assert.Equal("target", File.ReadAllText(Directory.GetFiles(@"c:\tgt", "app*.exe.bkp").Single()));
            string sMsg;
            // The Zip step resolves its source part against txtSourcePath, so \App\app.exe is
            // c:\src\App\app.exe, stored as app.exe.
            Assert.Equal("upload", ZipClass.UnZipFileToString(@"c:\tgt\app.zip", "app.exe", out sMsg));

            // A failing step shows its error and stops the rest.
            Stand.Write(@"c:\tgt\app.exe", "target");
            Stand.Serve("BinLog/upld.txt", Stand.Step("Zip", @"c:\tgt\b.zip", "\\App\\missing.exe")
                + Stand.Step("RenameArh", @"c:\tgt\app.exe", "-"));
            Press("tabLicenceInfo", null);
            Press("tabUpload", "btnStartUpdate");
            Assert.Contains("Error - Zip File -> c:\\tgt\\b.zip - File to zip not exist..", Message());
            // The failing Zip step stops the run before RenameArh, so app.exe stays where it is.
            Assert.True(File.Exists(@"c:\tgt\app.exe"));
            f.Close();
        }
    }
}
