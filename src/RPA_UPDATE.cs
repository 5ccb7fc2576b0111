/*
 * Runs the update check on demand, then shows the upd.ini record kept inside updinfo.zip, or the
 * unzip message when that text is empty.
 */
using System;
using System.Windows.Forms;

namespace VelleMex
{
    public partial class RPA_UPDATE : Form
    {
        public RPA_UPDATE()
        {
            InitializeComponent();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            string sMsg;
            UpdaterHelpers.CheckRPAUpdate();

            // Local record of the installed versions
            string sInfo = ZipClass.UnZipFileToString(AppSettings.sStartupPath + "updinfo.zip", "upd.ini", out sMsg);
            this.textInfo.Text = sInfo.Length > 0 ? sInfo : sMsg;
        }
    }
}
