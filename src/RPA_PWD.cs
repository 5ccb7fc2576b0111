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
					new RPA_CONFIG().ShowDialog();
					AppSettings.bConfigForm = false;
				}
				else {
					MessageBox.Show("Error password");
				}
			}
			else if (AppSettings.iPwdCall == 4) {		// Update
				if (this.textPwd.Text == AppSettings.PwdUpdate) {
					AppSettings.bConfigForm = true;
					new RPA_UPDATE().ShowDialog();
					AppSettings.bConfigForm = false;
				}
				else {
					MessageBox.Show("Error password");
				}
			}
			else if (AppSettings.iPwdCall == 5) {      // Verify
				string sVerify = "R" + AppSettings.PwdConfig + "i";
				if (this.textPwd.Text == sVerify) {
					new RPA_VERIFY().ShowDialog();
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
			if (e.KeyChar == 13) {
                e.Handled = true;
				buttonPwd_Click(sender, e);
            }
        }
    }
}
