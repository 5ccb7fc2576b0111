/*
 * Builds a context menu of five items with two separators between groups, and handles their
 * clicks. Two items open the same password dialog, each after writing a different code to
 * AppSettings.iPwdCall. The other items open the About box, restart the updater or end the
 * application. Instance flags stop a second dialog of the same kind from opening while one is
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace VelleMex
{
	internal class ContextMenus
	{
		private bool isAboutLoaded;

		/// <summary>
		/// One flag covers both password items, so only one RPA_PWD dialog can be open from this
		/// instance, whichever item opened it.
		/// </summary>
		private bool isPasswordLoader;

		/// <summary>
		/// Each call returns a new strip, but the open-dialog flags belong to this ContextMenus
		/// instance and are shared by every strip it creates.
		/// </summary>
		public ContextMenuStrip Create()
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Text = "Konfiguracije";
			toolStripMenuItem.Click += new EventHandler(PUPassword1_Click);
			toolStripMenuItem.Image = Properties.Resources.PasswordKeyImage;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Text = "Update manually ..";
			toolStripMenuItem.Click += new EventHandler(PUPassword4_Click);
			toolStripMenuItem.Image = Properties.Resources.Warning_sign;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			ToolStripSeparator value = new ToolStripSeparator();
			contextMenuStrip.Items.Add(value);
			toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Text = "About";
			toolStripMenuItem.Click += new EventHandler(About_Click);
			toolStripMenuItem.Image = Properties.Resources.About;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Text = "Restart Updater";
			toolStripMenuItem.Click += new EventHandler(Restart_Updater);
			toolStripMenuItem.Image = Properties.Resources.RestartUpdater;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			value = new ToolStripSeparator();
			contextMenuStrip.Items.Add(value);
			toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Text = "Exit";
			toolStripMenuItem.Click += new EventHandler(Exit_Click);
			toolStripMenuItem.Image = Properties.Resources.Exit;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			return contextMenuStrip;
		}

		private void PUPassword1_Click(object sender, EventArgs e)
		{
			if (!isPasswordLoader)
			{
				// Written before the dialog is built, so code reading iPwdCall while it is open
				// sees 1.
				AppSettings.iPwdCall = 1;
				isPasswordLoader = true;
				using (RPA_PWD fPwd = new RPA_PWD())
				{
					fPwd.ShowDialog();
				}
				// ShowDialog blocks until the dialog closes, so the flag clears only after the
				// dialog has been disposed.
				isPasswordLoader = false;
			}
		}

		private void PUPassword4_Click(object sender, EventArgs e)
		{
			if (!isPasswordLoader)
			{
				// Same flow as the first password item, but with code 4.
				AppSettings.iPwdCall = 4;
				isPasswordLoader = true;
				using (RPA_PWD fPwd = new RPA_PWD())
				{
					fPwd.ShowDialog();
				}
				isPasswordLoader = false;
			}
		}

		private void About_Click(object sender, EventArgs e)
		{
			if (!isAboutLoaded)
			{
				isAboutLoaded = true;
				using (AboutBox fAbout = new AboutBox())
				{
					fAbout.ShowDialog();
				}
				isAboutLoaded = false;
			}
		}

		private void Restart_Updater(object sender, EventArgs e)
		{
			// The literal string is passed as the reason for the restart.
			UpdaterHelpers.RestartAppItself("By Operater");
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
	}
}
