/*
 * Windows form that fetches text lists from a server through one WebProgress background worker
 * and, on the App Upload tab, matches an application in a chosen source folder and then runs the
 * listed steps for it. Each Read button and the tab check do three things: fill the shared
 * WebSettings object f, start the worker with it, and store a request code in iWorkWhat. The
 * shared completion handler then uses that code to pick the finish method. AppSettings.bWorking is
 * a busy flag: every starter refuses to run while it is set, and the completion handler clears it.
 * The update runs in order: app.txt is read and matched to a file, which sets
 * AppSettings.AppObject; then upld.txt is read, filtered by that object, and its rows are run as
 * check, rename and zip commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;


namespace VelleMex
{
    /// <summary>
    /// Form that reads the server lists (lc, inst, down, upld, app) through one background worker
    /// and, on the App Upload tab, checks the source folder for an application that can be updated.
    /// Only one request runs at a time, guarded by AppSettings.bWorking.
    /// </summary>
    public class RPA_VERIFY : Form
    {
        /// <summary>
        /// Says which request the worker is running, so the shared completion handler knows which
        /// finish step to call: 1 lc, 3 down, 5 upld, 7 app, 9 inst, 20 update check, 21 upload steps.
        /// </summary>
        int iWorkWhat;
        /// <summary>
        /// Request settings shared with the worker. FtpInit replaces it with a fresh object before
        /// each request, the same instance is passed to RunWorkerAsync, and the finish methods read
        /// Succeeded and sStrToReceive from it.
        /// </summary>
        WebSettings f;
        /// <summary>
        /// Rows parsed from app.txt by FinishedAndNextApp; rebuilt on each check.
        /// </summary>
        DataTable dtApp;
        /// <summary>
        /// Rows parsed from upld.txt for the matched application, handed to CreatePossibleUpload.
        /// </summary>
        DataTable dtInfo;
        /// <summary>
        /// Static, so it is shared by every instance of this form. It receives the out messages of
        /// the zip and rename helpers and is cleared when a request starts.
        /// </summary>
        static string strMsg = "";

        /// <summary>
        /// Runs once when the form loads and sets the default source folder used by the update
        /// check, until it is edited or Browse replaces it.
        /// </summary>
        private void RPA_VERIFY_Load(object sender, EventArgs e)
        {
            txtSourcePath.Text = "O:";
        }
        public RPA_VERIFY()
        {
            // Builds the controls and wires the event handlers, including the worker's progress
            // and completion events.
            InitializeComponent();
        }

        /// <summary>
        /// Each tab switch clears the message box. Only the App Upload tab starts work, by checking
        /// the source folder for an application that can be updated.
        /// </summary>
        private void tabChoiceControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            strMsg = "";
            txtMessage.Text = "";
            // Read-only for the tab check, while the Read buttons set ReadOnly to false instead.
            txtMessage.ReadOnly = true;
            txtMessage.Refresh();

            if (tabChoiceControl.SelectedTab.Name == "tabUpload")
            {
                iWorkWhat = 20;
                CheckPossibleUpload(); // (1) Read Application Info
            }
        }
        /// <summary>
        /// Starts a new request description: bData picks the text URL or the binary URL, and the
        /// result fields are reset so an earlier reply is not read as this one's. Every call in
        /// this form passes false, so URLBin is used.
        /// </summary>
        private void FtpInit(bool bData)
        {
            f = new WebSettings();
            if (bData)
                f.UriLnk = AppSettings.URLTxt;
            else
                f.UriLnk = AppSettings.URLBin;
            f.Succeeded = false;
            f.sRetMsg = "";
            f.sStrToReceive = "";
        }

        /// <summary>
        /// Acts only while the worker is busy. It asks for cancellation and marks f as failed
        /// straight away; the worker decides when it actually stops.
        /// </summary>
        private void CancelFtpWorker()
        {
            if (WebProgress1.IsBusy)
            {
                // Cancel the asynchronous operation. 
                WebProgress1.CancelAsync();
                // Reset the text in the result label.
                toolStripStatusLabel1.Text = "Download Cancelled";
                f.Succeeded = false;
                f.sRetMsg = "Download Cancelled";
            }
        }

        /// <summary>
        /// Toggles the Read buttons, Browse and the tab strip together. The Write buttons and
        /// btnStartUpdate are set to false whatever bEnable is, so re-enabling never turns
        /// btnStartUpdate on.
        /// </summary>
        private void EnableAllBtn(bool bEnable)
        {
            btnLc.Enabled = bEnable;
            btnWrite.Enabled = false;

            btnReadInstallLog.Enabled = bEnable;
            btnWriteInstallLog.Enabled = false;

            btnDown.Enabled = bEnable;
            btnDownWrite.Enabled = false;

            btnUpload.Enabled = bEnable;
            btnUploadWrite.Enabled = false;

            btnApp.Enabled = bEnable;
            btnAppWrite.Enabled = false;

            btnBrowse.Enabled = bEnable;
            btnStartUpdate.Enabled = false;

            tabChoiceControl.Enabled = bEnable;
        }

        /// <summary>
        /// Shows the worker's state text and clamps the bar value. For example, a report of 120
        /// with Maximum 100 sets Value to 100, since a value above Maximum makes the progress bar
        /// throw.
        /// </summary>
        private void ftpProgress1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolStripStatusLabel1.Text = e.UserState.ToString();
            toolStripProgressBar1.Value = Math.Min(
                toolStripProgressBar1.Maximum, e.ProgressPercentage);
        }

        /// <summary>
        /// Runs on the UI thread after every request. It records failure on error or cancel, then
        /// sends codes 1, 3, 5, 7 and 9 to their finish method before the buttons come back. After
        /// that it re-enables the form and clears bWorking, and only then lets codes 20 and 21 run
        /// their follow-up.
        /// </summary>
        private void ftpProgress1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error leaves f.sRetMsg as it was; only Succeeded is forced false.
            if (e.Error != null)
            {
                toolStripStatusLabel1.Text = "FTP error";
                f.Succeeded = false;
            }
            else if (e.Cancelled)
            {
                toolStripStatusLabel1.Text = "Process Cancelled";
                f.Succeeded = false;
                f.sRetMsg = "Process Cancelled";
            }
            else
            {
                toolStripStatusLabel1.Text = f.sProcessName + " - Finished";
            }
            toolStripProgressBar1.Visible = false;

            if (iWorkWhat == 1)
                FinishReadLc();
            else if (iWorkWhat == 3)
                FinishReadDown();
            else if (iWorkWhat == 5)
                FinishReadUpld();
            else if (iWorkWhat == 7)
                FinishReadApp();
            else if (iWorkWhat == 9)
                FinishReadInst();

            // This order matters for code 20: EnableAllBtn(true) disables btnStartUpdate, so
            // FinishedAndNextApp must run afterwards for its Enabled = true to stand.
            EnableAllBtn(true);
            AppSettings.bWorking = false;

            if (iWorkWhat == 20)    // (1) Read Application Info
                FinishedAndNextApp();
            // Code 21 runs the upload steps while bWorking is already false and the Read buttons
            // are enabled again.
            if (iWorkWhat == 21)
                FinishedAndNextInfoApp();

        }
        /// <summary>
        /// Each Read button follows the same pattern: refuse while bWorking is set, clear the
        /// messages, claim the busy flag, point f at one server file with no local target, and
        /// start the worker; iWorkWhat then picks the finish method. This one reads lc.txt with
        /// code 1.
        /// </summary>
        private void btnLc_Click(object sender, EventArgs e)
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.ReadOnly = false;
            txtMessage.Refresh();
            // Set before the worker starts, so a second click during the request is refused.
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "lc.txt";
            // localFile is left empty; the finish step takes the reply from f.sStrToReceive.
            f.localFile = "";
            f.sProcessName = "Download: lc.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            // Disables the buttons and the tab strip until RunWorkerCompleted re-enables them.
            EnableAllBtn(false);
            iWorkWhat = 1;
        }

        /// <summary>
        /// Shows lc.txt and saves a zipped copy of the received text. A reply under 30 characters,
        /// for example 29, counts as no data, and nothing is shown or saved.
        /// </summary>
        private void FinishReadLc()
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }
                txtMessage.Text = f.sStrToReceive;
                txtMessage.Refresh();

                // The backup name is derived from the fixed DownLd path by sRenameArhFor with .zip
                // appended, and the text is stored as one entry named lc.txt.
                string sRNpath = UpdaterHelpers.sRenameArhFor(@"C:\ZENTEMEX\Manager\Updater\DownLd\lc.txt") + ".zip";
                if (ZipClass.CreateFromString(f.sStrToReceive, "lc.txt", sRNpath, "", out strMsg) == false)
                {
                    // A failed backup only shows a message box. The text is already in txtMessage,
                    // and strMsg holds the helper's message.
                    MessageBox.Show("Error - Created backup zip file from streem -> " + sRNpath);
                    return;
                }

            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads inst.txt with code 9, using the same busy-flag pattern as btnLc_Click.
        /// </summary>
        private void btnReadInstallLog_Click(object sender, EventArgs e)
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.ReadOnly = false;
            txtMessage.Refresh();
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "inst.txt";
            f.localFile = "";
            f.sProcessName = "Download: inst.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            EnableAllBtn(false);
            iWorkWhat = 9;
        }

        /// <summary>
        /// Differs from the other finish methods in three ways: the backup is written before the
        /// display, a failed backup does not stop the display, and the text is passed through
        /// DecodeFom before it is shown. The zip keeps the text as received.
        /// </summary>
        private void FinishReadInst()
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }
                string sRNpath = UpdaterHelpers.sRenameArhFor(@"C:\ZENTEMEX\Manager\Updater\DownLd\inst.txt") + ".zip";
                if (ZipClass.CreateFromString(f.sStrToReceive, "inst.txt", sRNpath, "", out strMsg) == false)
                {
                    MessageBox.Show("Error - Created backup zip file from streem -> " + sRNpath);
                }
                txtMessage.Text = UpdaterHelpers.DecodeFom(f.sStrToReceive);
                txtMessage.Refresh();
                return;
            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads down.txt with code 3.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.ReadOnly = false;
            txtMessage.Refresh();
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "down.txt";
            f.localFile = "";
            f.sProcessName = "Download: down.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            EnableAllBtn(false);
            iWorkWhat = 3;
        }

        /// <summary>
        /// Same as FinishReadLc for down.txt: 30-character minimum, display, then zipped backup.
        /// </summary>
        private void FinishReadDown()
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }
                txtMessage.Text = f.sStrToReceive;
                txtMessage.Refresh();

                string sRNpath = UpdaterHelpers.sRenameArhFor(@"C:\ZENTEMEX\Manager\Updater\DownLd\down.txt") + ".zip";
                if (ZipClass.CreateFromString(f.sStrToReceive, "down.txt", sRNpath, "", out strMsg) == false)
                {
                    MessageBox.Show("Error - Created backup zip file from streem -> " + sRNpath);
                    return;
                }

            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads upld.txt with code 5 for display only; btnStartUpdate_Click reads the same file
        /// with code 21 to run its rows.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.ReadOnly = false;
            txtMessage.Refresh();
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "upld.txt";
            f.localFile = "";
            f.sProcessName = "Download: upld.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            EnableAllBtn(false);
            iWorkWhat = 5;
        }

        /// <summary>
        /// Same as FinishReadLc for upld.txt.
        /// </summary>
        private void FinishReadUpld()
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }
                txtMessage.Text = f.sStrToReceive;
                txtMessage.Refresh();

                string sRNpath = UpdaterHelpers.sRenameArhFor(@"C:\ZENTEMEX\Manager\Updater\DownLd\upld.txt") + ".zip";
                if (ZipClass.CreateFromString(f.sStrToReceive, "upld.txt", sRNpath, "", out strMsg) == false)
                {
                    MessageBox.Show("Error - Created backup zip file from streem -> " + sRNpath);
                    return;
                }

            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads app.txt with code 7 for display; CheckPossibleUpload reads the same file with code
        /// 20 to look for a match.
        /// </summary>
        private void btnApp_Click(object sender, EventArgs e)
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.ReadOnly = false;
            txtMessage.Refresh();
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "app.txt";
            f.localFile = "";
            f.sProcessName = "Download: app.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            EnableAllBtn(false);
            iWorkWhat = 7;
        }

        /// <summary>
        /// Same as FinishReadLc for app.txt.
        /// </summary>
        private void FinishReadApp()
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }
                txtMessage.Text = f.sStrToReceive;
                txtMessage.Refresh();

                string sRNpath = UpdaterHelpers.sRenameArhFor(@"C:\ZENTEMEX\Manager\Updater\DownLd\app.txt") + ".zip";
                if (ZipClass.CreateFromString(f.sStrToReceive, "app.txt", sRNpath, "", out strMsg) == false)
                {
                    MessageBox.Show("Error - Created backup zip file from streem -> " + sRNpath);
                    return;
                }

            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// First step of the update: reads app.txt with code 20 so that FinishedAndNextApp can
        /// match its rows against files in the source folder. Runs on entering the App Upload tab
        /// and after Browse.
        /// </summary>
        private void CheckPossibleUpload()
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.ReadOnly = true;
            txtMessage.Refresh();
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "app.txt";
            f.localFile = "";
            f.sProcessName = "Download: app.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            EnableAllBtn(false);
            iWorkWhat = 20;     // (1) Read Application Info
        }

        /// <summary>
        /// Parses app.txt into dtApp and picks the first row whose file exists under the source
        /// path. A row with Version "-7" must also have its file's ProductName equal to AppName. A
        /// match names the row on btnStartUpdate and enables it; no match shows "No update
        /// possible".
        /// </summary>
        private void FinishedAndNextApp()           // (1) Read Application Info
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }

                //Init DataTable
                dtApp = UpdaterHelpers.CreateTableApp();   // Create DataTable

                // The "20" argument is passed through to PopulateApp. A result of zero or less
                // falls through to the DataTable error below.
                if (UpdaterHelpers.PopulateApp(f.sStrToReceive, dtApp, "20") > 0)
                {
                    string sSourcePath = txtSourcePath.Text;

                    // Cleared first, then overwritten for each row tried, so after a loop without
                    // a match they still hold the last row's values.
                    AppSettings.UploadFullPath = "";
                    AppSettings.AppObject = "";

                    string sVer;
                    bool bFind = false;
                    foreach (DataRow row in dtApp.Rows)
                    {
                        // Plain concatenation with no separator added. A source path D:\Src and a
                        // Path of \bin\a.exe give D:\Src\bin\a.exe, while a Path without the
                        // leading backslash gives D:\Srcbin\a.exe.
                        AppSettings.UploadFullPath = sSourcePath + row["Path"].ToString().Trim();
                        AppSettings.AppObject = row["AppName"].ToString().Trim();
                        sVer = row["Version"].ToString().Trim();

                        // Checked before GetVersionInfo, which throws FileNotFoundException for a
                        // missing file.
                        if (File.Exists(AppSettings.UploadFullPath) == false)
                            continue;
                        if (sVer == "-7")
                        {
                            FileVersionInfo mySourceFileInfo = FileVersionInfo.GetVersionInfo(AppSettings.UploadFullPath);
                            // A null ProductName is compared as an empty string, so a file with no
                            // product name never matches a non-empty AppName.
                            if (AppSettings.AppObject != (mySourceFileInfo.ProductName ?? "").Trim())
                                continue;
                        }
                        btnStartUpdate.Text = "Possible Update: " + row["AppName"].ToString();
                        bFind = true;
                        // Stops at the first match, so AppSettings.UploadFullPath and AppObject
                        // keep that row's values for the next step.
                        break;
                    }
                    if (bFind)
                    {
                        // Enabled only when a row matches; its text tells the user which update
                        // was found.
                        btnStartUpdate.Enabled = true;
                        return;
                    }
                    else
                    {
                        btnStartUpdate.Text = "No update possible";
                        btnStartUpdate.Enabled = false;
                        return;
                    }
                }
                txtMessage.AppendText("Error - No data DataTable App Info.." + Environment.NewLine);
            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// After a folder is chosen, the check runs again for the new path. A cancelled dialog
        /// leaves the path and the button as they were.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog MyDirFolder = new FolderBrowserDialog();
            if (MyDirFolder.ShowDialog() == DialogResult.OK)
            {
                txtSourcePath.Text = MyDirFolder.SelectedPath;
                CheckPossibleUpload();
            }
            MyDirFolder.Dispose();
        }

        /// <summary>
        /// Second step of the update: reads upld.txt with code 21. It does not change
        /// txtMessage.ReadOnly, so the box keeps the setting of the last request.
        /// </summary>
        private void btnStartUpdate_Click(object sender, EventArgs e)
        {
            if (AppSettings.bWorking)
            {
                txtMessage.AppendText("Error - Process is working, plese wait.." + Environment.NewLine);
                return;
            }
            strMsg = "";
            txtMessage.Text = "";
            txtMessage.Refresh();
            AppSettings.bWorking = true;

            FtpInit(false);
            f.sWebFile = "upld.txt";
            f.localFile = "";
            f.sProcessName = "Download: upld.txt";
            toolStripProgressBar1.Visible = true;

            WebProgress1.RunWorkerAsync(f);
            EnableAllBtn(false);
            // Code 21 sends the Upload Info rows to FinishedAndNextInfoApp, which runs their steps.
            iWorkWhat = 21;
        }

        /// <summary>
        /// Parses upld.txt into dtInfo and passes the rows to CreatePossibleUpload. btnStartUpdate
        /// can only be enabled again by a new check in FinishedAndNextApp.
        /// </summary>
        private void FinishedAndNextInfoApp()
        {
            if (f.Succeeded)
            {
                if (f.sStrToReceive.Length < 30)
                {
                    txtMessage.AppendText("Error - No data received.." + Environment.NewLine);
                    return;
                }
                btnStartUpdate.Enabled = false;
                //Init DataTable
                dtInfo = UpdaterHelpers.CreateTableInfo();   // Create DataTable
                // Keeps only the info rows for the application chosen by FinishedAndNextApp.
                // AppSettings.AppObject must therefore have been set by that check first.
                if (UpdaterHelpers.PopulateInfo(f.sStrToReceive, dtInfo, AppSettings.AppObject) > 0)
                {
                    CreatePossibleUpload(dtInfo);
                    return;
                }
                txtMessage.AppendText("Error - No data DataTable Info.." + Environment.NewLine);
            }
            else
            {
                txtMessage.AppendText("Error - Download data.." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Runs the dtInfo rows in table order as commands, and rows whose wayApp is "-1" are
        /// skipped. BreakWork stops the run. CheckProductionName, RenameArh, Zip and ZipL each
        /// write an error and stop the run on failure, and each success adds a line to txtMessage.
        /// An unknown command does nothing.
        /// </summary>
        private void CreatePossibleUpload(DataTable dtInfo)
        {
            string sSourcePath = txtSourcePath.Text;
            string sFilePart;
            string sCommand;
            string sNewName;
            string sProductName;

            foreach (DataRow row in dtInfo.Rows)
            {
                sProductName = sNewName = sCommand = sFilePart = "";

                // destPart is the path renamed by RenameArh and the second argument of
                // ZipAddOneFile for Zip and ZipL.
                sFilePart = row["destPart"].ToString();
                sCommand = row["command"].ToString();
                if (row["wayApp"].ToString() != "-1")
                {
                    if (sCommand == "BreakWork")
                    {
                        // Rows after BreakWork are not run; renames and zips done by earlier rows
                        // stay done.
                        txtMessage.AppendText("Break process by params " + Environment.NewLine);
                        return;
                    }

                    //Verify product name
                    if (sCommand == "CheckProductionName")
                    {
                        sProductName = row["sObject"].ToString().Trim();
                        // sourPart is joined to the source path the same way as in
                        // FinishedAndNextApp, with no separator added.
                        FileVersionInfo mySourceFileInfo = FileVersionInfo.GetVersionInfo(sSourcePath + row["sourPart"].ToString());
                        string sFileProduct = (mySourceFileInfo.ProductName ?? "").Trim();
                        if (sProductName != sFileProduct)
                        {
                            txtMessage.AppendText("Error - File production name -> " + sProductName + " <> " +
                                sFileProduct + Environment.NewLine);
                            AppSettings.bWorking = false; // enable form;
                            return;
                        }
                        else
                            txtMessage.AppendText("File production name ok -> " + sProductName + " == " +
                                sFileProduct + Environment.NewLine);
                    }
                    // The rename runs only when the file exists, so a missing file at destPart
                    // passes this row with no message.
                    if (sCommand == "RenameArh"
                        && File.Exists(sFilePart))
                    {
                        sNewName = UpdaterHelpers.sRenameArhFor(sFilePart);
                        strMsg = "";
                        // The true argument is passed through to FileRename, and strMsg receives
                        // its error text.
                        if (UpdaterHelpers.FileRename(sFilePart, sNewName, true, out strMsg) == true)
                            txtMessage.AppendText("File renamed ok -> " + sNewName + Environment.NewLine);
                        else
                        {
                            txtMessage.AppendText("Error - File not renamed -> " + sNewName +
                                " - " + strMsg + Environment.NewLine);
                            AppSettings.bWorking = false; // enable form;
                            return;
                        }
                    }
                    if (sCommand == "Zip")
                    {
                        // Zip takes sourPart relative to the source path, while ZipL below takes
                        // it as given.
                        if (ZipClass.ZipAddOneFile(sSourcePath + row["sourPart"].ToString(), sFilePart,
                             "", true, out strMsg) == true)
                            txtMessage.AppendText("File Ziped ok -> " + sFilePart + " - " + strMsg + Environment.NewLine);
                        else
                        {
                            txtMessage.AppendText("Error - Zip File -> " + sFilePart +
                                " - " + strMsg + Environment.NewLine);
                            AppSettings.bWorking = false; // enable form;
                            return;
                        }
                    }

                    if (sCommand == "ZipL")
                    {
                        if (ZipClass.ZipAddOneFile(row["sourPart"].ToString(), sFilePart,
                             "", true, out strMsg) == true)
                            txtMessage.AppendText("File Ziped ok -> " + sFilePart + " - " + strMsg + Environment.NewLine);
                        else
                        {
                            txtMessage.AppendText("Error - Zip File -> " + sFilePart +
                                " - " + strMsg + Environment.NewLine);
                            AppSettings.bWorking = false; // enable form;
                            return;
                        }
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components created with this container, such as WebProgress1, and is disposed
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnBrowse;
        private Label label2;
        private TextBox txtSourcePath;
        private Label label1;
        private GroupBox groupBox2;
        /// <summary>
        /// Disabled at start with the text "No update possible"; only FinishedAndNextApp enables
        /// it.
        /// </summary>
        private Button btnStartUpdate;
        /// <summary>
        /// Shared output for downloaded text and step messages: multi-line, no word wrap, MaxLength
        /// 25,000,000 characters.
        /// </summary>
        private TextBox txtMessage;
        private Button btnLc;
        private Button btnWrite;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private GroupBox grpFormChoice;
        private TabControl tabChoiceControl;
        private TabPage tabLicenceInfo;
        private TabPage tabDownloadInfo;
        private TabPage tabUploadInfo;
        private TabPage tabUpload;
        private Button btnDownWrite;
        private Button btnDown;
        private Button btnUploadWrite;
        private Button btnUpload;
        private TabPage tabAppInfo;
        private Button btnAppWrite;
        private Button btnApp;
        /// <summary>
        /// The one background worker for every request. Its ProgressChanged and RunWorkerCompleted
        /// events go to the ftpProgress1 handlers above.
        /// </summary>
        private WebProgress WebProgress1;
        private Button btnReadInstallLog;
        private Button btnWriteInstallLog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPA_VERIFY));
            this.btnStartUpdate = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSourcePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnLc = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.grpFormChoice = new System.Windows.Forms.GroupBox();
            this.tabChoiceControl = new System.Windows.Forms.TabControl();
            this.tabLicenceInfo = new System.Windows.Forms.TabPage();
            this.btnReadInstallLog = new System.Windows.Forms.Button();
            this.btnWriteInstallLog = new System.Windows.Forms.Button();
            this.tabDownloadInfo = new System.Windows.Forms.TabPage();
            this.btnDownWrite = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.tabUploadInfo = new System.Windows.Forms.TabPage();
            this.btnUploadWrite = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.tabAppInfo = new System.Windows.Forms.TabPage();
            this.btnAppWrite = new System.Windows.Forms.Button();
            this.btnApp = new System.Windows.Forms.Button();
            this.tabUpload = new System.Windows.Forms.TabPage();
            this.WebProgress1 = new VelleMex.WebProgress(this.components);
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.grpFormChoice.SuspendLayout();
            this.tabChoiceControl.SuspendLayout();
            this.tabLicenceInfo.SuspendLayout();
            this.tabDownloadInfo.SuspendLayout();
            this.tabUploadInfo.SuspendLayout();
            this.tabAppInfo.SuspendLayout();
            this.tabUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartUpdate
            // 
            this.btnStartUpdate.BackColor = System.Drawing.SystemColors.Info;
            this.btnStartUpdate.Enabled = false;
            this.btnStartUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStartUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartUpdate.Location = new System.Drawing.Point(192, 38);
            this.btnStartUpdate.Name = "btnStartUpdate";
            this.btnStartUpdate.Size = new System.Drawing.Size(513, 29);
            this.btnStartUpdate.TabIndex = 228;
            this.btnStartUpdate.Text = "No update possible";
            this.btnStartUpdate.UseVisualStyleBackColor = false;
            this.btnStartUpdate.Click += new System.EventHandler(this.btnStartUpdate_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnBrowse.Location = new System.Drawing.Point(723, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(53, 20);
            this.btnBrowse.TabIndex = 221;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(183, 13);
            this.label2.TabIndex = 220;
            this.label2.Text = "Source Path ( Default path = \" O:\\ \" )";
            // 
            // txtSourcePath
            // 
            this.txtSourcePath.Location = new System.Drawing.Point(192, 13);
            this.txtSourcePath.Name = "txtSourcePath";
            this.txtSourcePath.Size = new System.Drawing.Size(513, 20);
            this.txtSourcePath.TabIndex = 219;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 13);
            this.label1.TabIndex = 218;
            this.label1.Text = "Possible App Update for   -->";
            // 
            // btnWrite
            // 
            this.btnWrite.BackColor = System.Drawing.Color.Salmon;
            this.btnWrite.Enabled = false;
            this.btnWrite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWrite.Location = new System.Drawing.Point(319, 24);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(230, 25);
            this.btnWrite.TabIndex = 230;
            this.btnWrite.Text = "Write: Licence File";
            this.btnWrite.UseVisualStyleBackColor = false;
            // 
            // btnLc
            // 
            this.btnLc.BackColor = System.Drawing.SystemColors.Info;
            this.btnLc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLc.Location = new System.Drawing.Point(11, 24);
            this.btnLc.Name = "btnLc";
            this.btnLc.Size = new System.Drawing.Size(228, 25);
            this.btnLc.TabIndex = 229;
            this.btnLc.Text = "Read: Licence File";
            this.btnLc.UseVisualStyleBackColor = false;
            this.btnLc.Click += new System.EventHandler(this.btnLc_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.statusStrip1);
            this.groupBox2.Controls.Add(this.txtMessage);
            this.groupBox2.Location = new System.Drawing.Point(1, 125);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(796, 345);
            this.groupBox2.TabIndex = 219;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Info processing ";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(3, 320);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(790, 22);
            this.statusStrip1.TabIndex = 219;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(775, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(250, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Info;
            this.txtMessage.Location = new System.Drawing.Point(5, 19);
            this.txtMessage.MaxLength = 25000000;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessage.Size = new System.Drawing.Size(788, 298);
            this.txtMessage.TabIndex = 218;
            this.txtMessage.WordWrap = false;
            // 
            // grpFormChoice
            // 
            this.grpFormChoice.Controls.Add(this.tabChoiceControl);
            this.grpFormChoice.Location = new System.Drawing.Point(1, 2);
            this.grpFormChoice.Name = "grpFormChoice";
            this.grpFormChoice.Size = new System.Drawing.Size(796, 123);
            this.grpFormChoice.TabIndex = 220;
            this.grpFormChoice.TabStop = false;
            this.grpFormChoice.Text = "Choice of Form";
            // 
            // tabChoiceControl
            // 
            this.tabChoiceControl.Controls.Add(this.tabLicenceInfo);
            this.tabChoiceControl.Controls.Add(this.tabDownloadInfo);
            this.tabChoiceControl.Controls.Add(this.tabUploadInfo);
            this.tabChoiceControl.Controls.Add(this.tabAppInfo);
            this.tabChoiceControl.Controls.Add(this.tabUpload);
            this.tabChoiceControl.Location = new System.Drawing.Point(4, 17);
            this.tabChoiceControl.Name = "tabChoiceControl";
            this.tabChoiceControl.SelectedIndex = 0;
            this.tabChoiceControl.Size = new System.Drawing.Size(792, 100);
            this.tabChoiceControl.TabIndex = 0;
            this.tabChoiceControl.SelectedIndexChanged += new System.EventHandler(this.tabChoiceControl_SelectedIndexChanged);
            // 
            // tabLicenceInfo
            // 
            this.tabLicenceInfo.Controls.Add(this.btnReadInstallLog);
            this.tabLicenceInfo.Controls.Add(this.btnWriteInstallLog);
            this.tabLicenceInfo.Controls.Add(this.btnLc);
            this.tabLicenceInfo.Controls.Add(this.btnWrite);
            this.tabLicenceInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabLicenceInfo.Location = new System.Drawing.Point(4, 22);
            this.tabLicenceInfo.Name = "tabLicenceInfo";
            this.tabLicenceInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabLicenceInfo.Size = new System.Drawing.Size(784, 74);
            this.tabLicenceInfo.TabIndex = 0;
            this.tabLicenceInfo.Text = "Licence Info";
            this.tabLicenceInfo.UseVisualStyleBackColor = true;
            // 
            // btnReadInstallLog
            // 
            this.btnReadInstallLog.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnReadInstallLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadInstallLog.Location = new System.Drawing.Point(656, 43);
            this.btnReadInstallLog.Name = "btnReadInstallLog";
            this.btnReadInstallLog.Size = new System.Drawing.Size(113, 25);
            this.btnReadInstallLog.TabIndex = 232;
            this.btnReadInstallLog.Text = "Read: Install Log";
            this.btnReadInstallLog.UseVisualStyleBackColor = false;
            this.btnReadInstallLog.Click += new System.EventHandler(this.btnReadInstallLog_Click);
            // 
            // btnWriteInstallLog
            // 
            this.btnWriteInstallLog.BackColor = System.Drawing.SystemColors.Highlight;
            this.btnWriteInstallLog.Enabled = false;
            this.btnWriteInstallLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWriteInstallLog.Location = new System.Drawing.Point(656, 6);
            this.btnWriteInstallLog.Name = "btnWriteInstallLog";
            this.btnWriteInstallLog.Size = new System.Drawing.Size(113, 25);
            this.btnWriteInstallLog.TabIndex = 231;
            this.btnWriteInstallLog.Text = "Write: Install Log";
            this.btnWriteInstallLog.UseVisualStyleBackColor = false;
            // 
            // tabDownloadInfo
            // 
            this.tabDownloadInfo.Controls.Add(this.btnDownWrite);
            this.tabDownloadInfo.Controls.Add(this.btnDown);
            this.tabDownloadInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabDownloadInfo.Location = new System.Drawing.Point(4, 22);
            this.tabDownloadInfo.Name = "tabDownloadInfo";
            this.tabDownloadInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabDownloadInfo.Size = new System.Drawing.Size(784, 74);
            this.tabDownloadInfo.TabIndex = 1;
            this.tabDownloadInfo.Text = "Download Info";
            this.tabDownloadInfo.UseVisualStyleBackColor = true;
            // 
            // btnDownWrite
            // 
            this.btnDownWrite.BackColor = System.Drawing.Color.Salmon;
            this.btnDownWrite.Enabled = false;
            this.btnDownWrite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDownWrite.Location = new System.Drawing.Point(469, 24);
            this.btnDownWrite.Name = "btnDownWrite";
            this.btnDownWrite.Size = new System.Drawing.Size(230, 25);
            this.btnDownWrite.TabIndex = 232;
            this.btnDownWrite.Text = "Write: Download File";
            this.btnDownWrite.UseVisualStyleBackColor = false;
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.SystemColors.Info;
            this.btnDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDown.Location = new System.Drawing.Point(88, 24);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(228, 25);
            this.btnDown.TabIndex = 232;
            this.btnDown.Text = "Read: Download File";
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // tabUploadInfo
            // 
            this.tabUploadInfo.Controls.Add(this.btnUploadWrite);
            this.tabUploadInfo.Controls.Add(this.btnUpload);
            this.tabUploadInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabUploadInfo.Location = new System.Drawing.Point(4, 22);
            this.tabUploadInfo.Name = "tabUploadInfo";
            this.tabUploadInfo.Size = new System.Drawing.Size(784, 74);
            this.tabUploadInfo.TabIndex = 2;
            this.tabUploadInfo.Text = "Upload Info";
            this.tabUploadInfo.UseVisualStyleBackColor = true;
            // 
            // btnUploadWrite
            // 
            this.btnUploadWrite.BackColor = System.Drawing.Color.Salmon;
            this.btnUploadWrite.Enabled = false;
            this.btnUploadWrite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUploadWrite.Location = new System.Drawing.Point(469, 25);
            this.btnUploadWrite.Name = "btnUploadWrite";
            this.btnUploadWrite.Size = new System.Drawing.Size(230, 25);
            this.btnUploadWrite.TabIndex = 232;
            this.btnUploadWrite.Text = "Write: Upload File";
            this.btnUploadWrite.UseVisualStyleBackColor = false;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.SystemColors.Info;
            this.btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpload.Location = new System.Drawing.Point(88, 25);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(228, 25);
            this.btnUpload.TabIndex = 232;
            this.btnUpload.Text = "Read: Upload File";
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // tabAppInfo
            // 
            this.tabAppInfo.Controls.Add(this.btnAppWrite);
            this.tabAppInfo.Controls.Add(this.btnApp);
            this.tabAppInfo.Location = new System.Drawing.Point(4, 22);
            this.tabAppInfo.Name = "tabAppInfo";
            this.tabAppInfo.Size = new System.Drawing.Size(784, 74);
            this.tabAppInfo.TabIndex = 4;
            this.tabAppInfo.Text = "App Info";
            this.tabAppInfo.UseVisualStyleBackColor = true;
            // 
            // btnAppWrite
            // 
            this.btnAppWrite.BackColor = System.Drawing.Color.Salmon;
            this.btnAppWrite.Enabled = false;
            this.btnAppWrite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAppWrite.Location = new System.Drawing.Point(469, 24);
            this.btnAppWrite.Name = "btnAppWrite";
            this.btnAppWrite.Size = new System.Drawing.Size(230, 25);
            this.btnAppWrite.TabIndex = 231;
            this.btnAppWrite.Text = "Write: App File";
            this.btnAppWrite.UseVisualStyleBackColor = false;
            // 
            // btnApp
            // 
            this.btnApp.BackColor = System.Drawing.SystemColors.Info;
            this.btnApp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApp.Location = new System.Drawing.Point(88, 24);
            this.btnApp.Name = "btnApp";
            this.btnApp.Size = new System.Drawing.Size(228, 25);
            this.btnApp.TabIndex = 230;
            this.btnApp.Text = "Read: App File";
            this.btnApp.UseVisualStyleBackColor = false;
            this.btnApp.Click += new System.EventHandler(this.btnApp_Click);
            // 
            // tabUpload
            // 
            this.tabUpload.Controls.Add(this.label1);
            this.tabUpload.Controls.Add(this.btnStartUpdate);
            this.tabUpload.Controls.Add(this.label2);
            this.tabUpload.Controls.Add(this.txtSourcePath);
            this.tabUpload.Controls.Add(this.btnBrowse);
            this.tabUpload.Location = new System.Drawing.Point(4, 22);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.Size = new System.Drawing.Size(784, 74);
            this.tabUpload.TabIndex = 3;
            this.tabUpload.Text = "App Upload";
            this.tabUpload.UseVisualStyleBackColor = true;
            // 
            // WebProgress1
            // 
            this.WebProgress1.WorkerReportsProgress = true;
            this.WebProgress1.WorkerSupportsCancellation = true;
            this.WebProgress1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ftpProgress1_ProgressChanged);
            this.WebProgress1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ftpProgress1_RunWorkerCompleted);
            // 
            // RPA_VERIFY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 482);
            this.Controls.Add(this.grpFormChoice);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPA_VERIFY";
            this.Text = "Verification and processing update";
            this.Load += new System.EventHandler(this.RPA_VERIFY_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpFormChoice.ResumeLayout(false);
            this.tabChoiceControl.ResumeLayout(false);
            this.tabLicenceInfo.ResumeLayout(false);
            this.tabDownloadInfo.ResumeLayout(false);
            this.tabUploadInfo.ResumeLayout(false);
            this.tabAppInfo.ResumeLayout(false);
            this.tabUpload.ResumeLayout(false);
            this.tabUpload.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
