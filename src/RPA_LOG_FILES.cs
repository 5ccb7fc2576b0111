/*
 * Lists the updater's monthly log files from the startup folder and shows the selected one
 * read-only, scrolled to its end. Closing the form clears AppSettings.bLogFiles.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VelleMex
{
    public partial class RPA_LOG_FILES : Form
    {
        public RPA_LOG_FILES()
        {
            InitializeComponent();
        }

        private void RPA_LOG_FILES_Load(object sender, EventArgs e)
        {
            // Log files written by UpdaterHelpers.TrcLogUpdate: RPA<yyyyMM>Updater.log
            if (!Directory.Exists(AppSettings.sStartupPath)) {
                return;
            }
            // The names carry yyyyMM, so a plain string sort is chronological and the last item is
            // the newest.
            string[] files = Directory.GetFiles(AppSettings.sStartupPath, "RPA*Updater.log");
            Array.Sort(files);
            foreach (string sFile in files) {
                this.listFiles.Items.Add(Path.GetFileName(sFile));
            }
            // With no files this sets -1, so nothing is selected and the handler's guard skips
            // reading.
            this.listFiles.SelectedIndex = this.listFiles.Items.Count - 1;		// newest
        }

        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listFiles.SelectedIndex < 0) {
                return;
            }
            // The path is joined by plain concatenation, so sStartupPath must end with a
            // separator.
            this.textLog.Text = File.ReadAllText(AppSettings.sStartupPath + this.listFiles.SelectedItem.ToString());
            ScrollTb.ScrollToBottom(this.textLog);
        }

        private void RPA_LOG_FILES_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppSettings.bLogFiles = false;
        }
    }
}
