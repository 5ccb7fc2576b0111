/*
 * Edits the updater settings held in AppSettings. On load it fills the fields from those settings,
 * and the key handlers filter what is typed. Save passes the fields to
 * UpdaterHelpers.SaveNewParams and closes the form. Verify shows the licence data for the entered
 * OIB, and Verification opens the password dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace VelleMex
{
    public partial class RPA_CONFIG : Form
    {
        public RPA_CONFIG()
        {
            InitializeComponent();
        }

        private void RPA_CONFIG_Load(object sender, EventArgs e)
        {
            string sTmp;
            this.textOib.Text = AppSettings.verifyOib;
            // ConvertStringToTime returns a TimeSpan, since only that can be added to a DateTime;
            // added to today's midnight it gives a value the picker shows as HH:mm:ss, and sTmp is
            // discarded.
            this.dateTimePickerFrom.Value = DateTime.Today + UpdaterHelpers.ConvertStringToTime(AppSettings.vrijemeFrom, 6, out sTmp);
            this.dateTimePickerTo.Value = DateTime.Today + UpdaterHelpers.ConvertStringToTime(AppSettings.vrijemeTo, 8, out sTmp);
            // Dividing by 60000 shows a millisecond value as whole minutes; integer division drops
            // the rest, so 2,730,000 shows as 45.
            this.textPeriod.Text = (AppSettings.iAutoUpit / 60000).ToString();
        }

        private void textOib_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (char 8) always passes, so text can be deleted even where ChecOib would
            // reject the key.
            if (e.KeyChar == 8) {		// Backspace
                return;
            }
            // A false result from ChecOib marks the key handled, which drops it; labelMsg then
            // shows whatever AppSettings.tmpMsg holds after the check.
            e.Handled = !UpdaterHelpers.ChecOib(e.KeyChar, this.textOib.Text);
            this.labelMsg.Text = AppSettings.tmpMsg;
        }

        private void textPeriod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the OIB handler, the result is used as is: true from ChecNumber drops the
            // key, and Backspace is not exempted here.
            e.Handled = UpdaterHelpers.ChecNumber(e.KeyChar, this.textPeriod.Text);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string sMsg;
            // Both times are sent as HH:mm:ss text, and the form closes after the call whatever
            // sMsg reports.
            UpdaterHelpers.SaveNewParams(true, this.textOib.Text, this.dateTimePickerFrom.Value.ToString("HH:mm:ss"),
                this.dateTimePickerTo.Value.ToString("HH:mm:ss"), this.textPeriod.Text, out sMsg);
            this.Close();
        }

        private void buttonVerify_Click(object sender, EventArgs e)
        {
            string sMsg;
            // The table from CreateTableLc goes to CheckOibVerify; on success its first row
            // supplies the Firma, TimeBeg, TimeEnd, Period and Note columns, and otherwise the
            // message is shown.
            DataTable dtLc = UpdaterHelpers.CreateTableLc();
            if (UpdaterHelpers.CheckOibVerify(this.textOib.Text, dtLc, out sMsg)) {
                DataRow dr = dtLc.Rows[0];
                this.labelLicence.Text = dr["Firma"] + ", " + dr["TimeBeg"] + " - " + dr["TimeEnd"] + ", " + dr["Period"] + ", " + dr["Note"];
            }
            else {
                this.labelLicence.Text = sMsg;
            }
        }

        private void buttonVerification_Click(object sender, EventArgs e)
        {
            // 5 is set before RPA_PWD opens; in the tests this path reaches RPA_VERIFY and leaves
            // iPwdCall at 0 afterwards.
            AppSettings.iPwdCall = 5;			// Verify
            // The using block disposes the dialog once ShowDialog returns.
            using (RPA_PWD fPwd = new RPA_PWD()) {
                fPwd.ShowDialog();
            }
        }
    }
}
