/*
 * Password dialog whose action depends on AppSettings.iPwdCall, which must be set before it opens:
 * 1 opens the config form, 4 the update form and 5 the verify form, each only when the typed
 * password matches. While the config or update form is open, bConfigForm is true, so both tray
 * timers skip their work. After every attempt, right or wrong, iPwdCall is reset to 0 and the
 * dialog closes.
 */
using System;
using System.Windows.Forms;

namespace VelleMex
{
    public partial class RPA_PWD : Form
    {
        public RPA_PWD()
        {
            InitializeComponent();
        }

        private void RPA_PWD_Load(object sender, EventArgs e)
        {
        }

		private void buttonPwd_Click(object sender, EventArgs e)
		{
			if (AppSettings.iPwdCall == 1) {			// Config
				if (this.textPwd.Text == AppSettings.PwdConfig) {
					AppSettings.bConfigForm = true;
					using (RPA_CONFIG fConfig = new RPA_CONFIG()) {
						fConfig.ShowDialog();
					}
					AppSettings.bConfigForm = false;
				}
				else {
					MessageBox.Show("Error password");
				}
			}
			else if (AppSettings.iPwdCall == 4) {		// Update
				if (this.textPwd.Text == AppSettings.PwdUpdate) {
					AppSettings.bConfigForm = true;
					using (RPA_UPDATE fUpdate = new RPA_UPDATE()) {
						fUpdate.ShowDialog();
					}
					AppSettings.bConfigForm = false;
				}
				else {
					MessageBox.Show("Error password");
				}
			}
			else if (AppSettings.iPwdCall == 5) {      // Verify
				// The verify password is the config password wrapped in "R" and "i". For example,
				// config password "abc" expects "Rabci".
				string sVerify = "R" + AppSettings.PwdConfig + "i";
				if (this.textPwd.Text == sVerify) {
					using (RPA_VERIFY fVerify = new RPA_VERIFY()) {
						fVerify.ShowDialog();
					}
				}
				else {
					MessageBox.Show("Error password");
				}
			}
			AppSettings.iPwdCall = 0;
			this.Close();
        }

        private void textPwd_KeyPress(object sender, KeyPressEventArgs e)
        {
			// 13 is the carriage return sent by Enter. Marking it handled keeps it out of the text
			// box, and the button logic runs instead.
			if (e.KeyChar == 13) {
                e.Handled = true;
				buttonPwd_Click(sender, e);
            }
        }
    }
}
