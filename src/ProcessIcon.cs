//================================================================================================

using System;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;

//================================================================================================
namespace VelleMex
{
    /// <summary>
    /// Owns the tray icon and two timers. ttim drives the time-window auto update in
    /// DisplayTimeEvent; tdel drives the schedule in CheckDeleteFor, which also runs a one-time
    /// cleanup of leftover files. Both handlers use AppSettings.bWorking and bConfigForm as a busy
    /// guard. Display must run before either timer fires, and Dispose releases all three objects.
    /// </summary>
    internal class ProcessIcon : IDisposable
    {
        /// <summary>
        /// The NotifyIcon object.
        /// </summary>
        NotifyIcon ni;
        /// <summary>
        /// Schedule timer; its Interval is recomputed on every tick from the next schedule item.
        /// </summary>
        System.Timers.Timer tdel;
        /// <summary>
        /// Auto-update timer, firing every AppSettings.iAutoUpit milliseconds.
        /// </summary>
        System.Timers.Timer ttim;
        
        static string sTimeNew = ""; 
        static string strMsg = "";
        /// <summary>
        /// Lets AfterRestartDelRenAndUpd run at most once per process.
        /// </summary>
        bool bAfterRestart = true;

        /// <summary>
        /// Id of the next item returned by ScheduleLogic. It is kept across ticks and started once
        /// its due time arrives.
        /// </summary>
        string sIdSchedule = string.Empty;
        /// <summary>
        /// Moment the pending item becomes due. While it is still in the future, a tick only
        /// re-arms the timer.
        /// </summary>
        DateTime dTickDateTime = DateTime.Now; 
        TimeSpan tspa = new TimeSpan(0, 0, 0, 0);
        /// <summary>
        /// Longest single wait. Longer delays are split into steps of this size, so each step is
        /// measured again against the clock.
        /// </summary>
        int iTickTime = 27 * 60000; // 27 minute
 
        //================================================================================================
        /// <summary>
        /// Constructor. Instantiates the underlying NotifyIcon object.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        public ProcessIcon()
        {
            ni = new NotifyIcon();
        }

        //================================================================================================
        /// <summary>
        /// Displays the icon in the system tray.
        /// </summary>
        public void Display()
        {
            // The first schedule tick, one minute later, therefore finds the due time already
            // passed and asks ScheduleLogic for work.
            dTickDateTime = DateTime.Now;

            // Timer 1
            ttim = new System.Timers.Timer();
            ttim.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);
            // iAutoUpit is in milliseconds; Program fills it from the registry value given in
            // minutes.
            ttim.Interval = AppSettings.iAutoUpit;
            ttim.Start();

            // Timer 2
            tdel = new System.Timers.Timer();
            tdel.Elapsed += new ElapsedEventHandler(CheckDeleteFor);
            tdel.Interval = 1000 * 60;      // 1 minuta
            tdel.Start(); 

            // Adatok a NotifyIcon-hoz
            ni.MouseClick += new MouseEventHandler(ni_MouseClick);
            ni.Icon = VelleMex.Properties.Resources.VelleMex;
            ni.Text = "VelleMex - Install and Update Aplication";
            ni.Visible = true;
            ni.ContextMenuStrip = new ContextMenus().Create();
        }

        //================================================================================================
        public void CheckDeleteFor(object source, ElapsedEventArgs e)
        {
            long iTime = 0;

            // Stopped for the whole handler, so no second Elapsed call starts on another thread
            // while schedule items run. It is restarted below with a new Interval.
            tdel.Stop();

            // Due time not reached, so the timer is only re-armed. With 63 minutes left the wait
            // is 27 minutes; with 9 minutes left it is exactly 9.
            if (dTickDateTime > DateTime.Now) {
                tspa = dTickDateTime - DateTime.Now;
                UpdaterHelpers.TrcLogUpdate("#4 Trace-Schedule - (dTickDateTime > DateTime.Now): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                                 + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());
                if (tspa.TotalMilliseconds <= iTickTime) {
                    tdel.Interval = (int)tspa.TotalMilliseconds;


                   UpdaterHelpers.TrcLogUpdate("#5 Trace-Schedule - (tspa.TotalMilliseconds <= iTickTime): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                                    + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());

                } else {
                    tdel.Interval = iTickTime;
                    UpdaterHelpers.TrcLogUpdate("#6 Trace-Schedule -  (tspa.TotalMilliseconds > iTickTime): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                                     + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());

                }
                
            }
            else {

                // Obrada stavki u rasporedu
                //---------------------------------
                do {
                    // Starts the item remembered from an earlier tick, then clears it so it runs
                    // only once.
                    if (sIdSchedule.Length > 0) {
                        UpdaterHelpers.TrcLogUpdate("#1 Trace-Schedule . Before StartScheduleProces(sIdSchedule): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                                         + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());


                        UpdaterHelpers.StartScheduleProces(sIdSchedule);

                        sIdSchedule = string.Empty;
                    }
                    iTime = 0;  
					// Gets the next item and its delay in milliseconds. A zero delay with an id
					// means the item is due now, so the loop starts it at once and asks again.
					UpdaterHelpers.ScheduleLogic(out sIdSchedule, out iTime);
                } while (iTime == 0 & sIdSchedule.Length > 0);
				//---------------------------------- 


                if (iTime > (24 * 60 * 60000)) {		// 24 sata
                	// Delays are capped at 24 hours, i.e. 86,400,000 ms.
                	iTime = 24 * 60 * 60000;
                }
                // A short delay is waited directly with the due time set to now, so the next tick
                // goes straight to running sIdSchedule.
                if (iTime <= iTickTime) {
                	dTickDateTime = DateTime.Now;
                	if (iTime == 0) {
                		// System.Timers.Timer rejects an Interval of zero, so a zero delay becomes
                		// 100 ms.
                		iTime = 100;
                	}
                    UpdaterHelpers.TrcLogUpdate("#2 Trace-Schedule - (iTime <= iTickTime): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                                     + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());
                    

                } else {
                    // A long delay is stored as an absolute due time and waited in 27-minute
                    // steps. For example, 90 minutes gives waits of 27, 27, 27 and then 9 minutes.
                    dTickDateTime = DateTime.Now.AddMilliseconds(iTime);
                    iTime = iTickTime;
                    UpdaterHelpers.TrcLogUpdate("#3 Trace-Schedule - (iTime > iTickTime): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                                     + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());
                }
                tdel.Interval = iTime;
            }
            // Rearmed before the work below, so the next tick is scheduled however that work ends.
            tdel.Start();

            UpdaterHelpers.PreventSleep();
            UpdaterHelpers.TrcLogUpdate("#0 Trace-Schedule - After PreventSleep(): ", "Id=" + sIdSchedule + ", iTime=" + iTime.ToString() + ", dTickDateTime=" + dTickDateTime.ToString()
                             + ", tspa=" + tspa.TotalMilliseconds + ", iTickTime=" + iTickTime.ToString());
            // With bHwKey set, every tick also sends an Alt press and release.
            if (AppSettings.bHwKey) {
               	HwSendInput.SendAndReleaseAlt();
            }

			// Cleanup is skipped while an update runs or a config or update form is open.
			if (AppSettings.bWorking || AppSettings.bConfigForm)  {
				UpdaterHelpers.TrcLogUpdate("App updater started..", " Status: skipped because busy");
	            return;
			}
			AppSettings.bWorking = true;

			// iTime is the wait just set, and it stays 0 on ticks that only re-armed. The cleanup
			// therefore only follows a schedule pass whose next wait exceeds two minutes.
			if (iTime > (2 * 60 * 1000) && bAfterRestart) {		// 120 sekundi
	            bAfterRestart = false;  
				AfterRestartDelRenAndUpd();
			}

			AppSettings.bWorking = false;

        }
        //================================================================================================

        public void AfterRestartDelRenAndUpd() {
            // For each folder, lowers permissions for the current user, lists files whose names
            // start with an underscore, then clears attributes, grants access and deletes each
            // one. Failed deletes are logged and the loop continues; afterwards an update check
            // may start.
            int i; int iFilesCount;
            string sFolderName = "";
            string currentUserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            // C:\\1XSERVIS\\Windows
            sFolderName = "C:\\1XSERVIS";
            UpdaterHelpers.FolderUserPermissionsDown(sFolderName, currentUserName, out strMsg);

			// GetAllFiles reports the number of matches in iFilesCount, which bounds the loop.
			string[] files = UpdaterHelpers.GetAllFiles(sFolderName, "_*.*", out iFilesCount);
            if (iFilesCount > 0) {
                for (i = 0; i < iFilesCount; i++) {
                    UpdaterHelpers.SetFileAtribut(files[i], "N");
                    System.Threading.Thread.Sleep(50);
                    UpdaterHelpers.GrantAccess(files[i]);
					if (!UpdaterHelpers.TryToDelete(files[i], out strMsg)) {
                		UpdaterHelpers.TrcLogUpdate("Error - Auto delete renamed file: " + files[i] + " - ", strMsg);
                	}
                }
            }    


            // C:\Program Files\RPAccount
            sFolderName = "C:\\Program Files\\RPAccount";
            UpdaterHelpers.FolderUserPermissionsDown(sFolderName, currentUserName, out strMsg);
			string[] files2 = UpdaterHelpers.GetAllFiles(sFolderName, "_*.*", out iFilesCount);
            if (iFilesCount > 0) {
                for (i = 0; i < iFilesCount; i++) {
                    UpdaterHelpers.SetFileAtribut(files2[i], "N");
                    System.Threading.Thread.Sleep(50);
                    UpdaterHelpers.GrantAccess(files2[i]);
					if (!UpdaterHelpers.TryToDelete(files2[i], out strMsg)) {
                		UpdaterHelpers.TrcLogUpdate("Error - Auto delete renamed file: " + files2[i] + " - ", strMsg);
                	}
                }
            }    


            // C:\Program Files\gastro\program
            sFolderName = "C:\\Program Files\\gastro\\program";
            UpdaterHelpers.FolderUserPermissionsDown(sFolderName, currentUserName, out strMsg);

            sFolderName = "C:\\Program Files\\gastro\\program";
            UpdaterHelpers.FolderUserPermissionsDown(sFolderName, currentUserName, out strMsg);
			string[] files4 = UpdaterHelpers.GetAllFiles(sFolderName, "_*.*", out iFilesCount);
            if (iFilesCount > 0) {
                for (i = 0; i < iFilesCount; i++) {
                    UpdaterHelpers.SetFileAtribut(files4[i], "N");
                    System.Threading.Thread.Sleep(50);
                    UpdaterHelpers.GrantAccess(files4[i]);
					if (!UpdaterHelpers.TryToDelete(files4[i], out strMsg)) {
                		UpdaterHelpers.TrcLogUpdate("Error - Auto delete renamed file: " + files4[i] + " - ", strMsg);
                	}
                }
            }    


            System.Threading.Thread.Sleep(50);
			AppSettings.bWorking = false; 

			// verifyCommand must not be empty, because its first character is read. "R" makes the
			// cleanup continue into an update check.
			if (AppSettings.verifyCommand[0] == 'R') {
				UpdaterHelpers.CheckRPAUpdate();
			}
			
        }
        //================================================================================================

        public void DisplayTimeEvent(object source, ElapsedEventArgs e)
        {
			// Test za ručni update - COMMAND = H
			if (AppSettings.bWorking || AppSettings.bConfigForm ) {
	            return;
			}
			// Command "H" turns off the timed automatic update.
			if (AppSettings.verifyCommand[0] == 'H' ) {
	            return;
			}

			// Test za auto update
            sTimeNew = DateTime.Now.ToString("HH:mm:ss");
            // Zero-padded HH:mm:ss strings sort in time order, so 06:30:00 lies between 06:00:00
            // and 08:00:00. A window crossing midnight, such as 22:00:00 to 02:00:00, never
            // matches. The check repeats on every ttim tick, so a window longer than the interval
            // can start several updates.
            if (string.Compare(sTimeNew, AppSettings.vrijemeFrom) >= 0 && string.Compare(sTimeNew, AppSettings.vrijemeTo) <= 0) {
            
				UpdaterHelpers.TrcLogUpdate("Auto update started..", " Status: Passed time check..");
		 		AppSettings.bWorking = false;
				// bWorking is false both before and after this call.
				UpdaterHelpers.CheckRPAUpdate();
				AppSettings.bWorking = false;
            }
			
        }

        //================================================================================================
        /// <summary>
        /// Disposes of the NotifyIcon object and stops both timers.
        /// </summary>
        public void Dispose()
        {
            // The timers are null if Display was never called.
            if (ttim != null) ttim.Dispose();
            if (tdel != null) tdel.Dispose();
            ni.Dispose();
        }

        //================================================================================================
        /// <summary>
        /// Event occurs when the NotifyIcon is clicked by the user.
        /// </summary>
        private void ni_MouseClick(object sender, MouseEventArgs e)
        {
            // bLogFiles keeps a second log window from opening. This handler only sets it, so it
            // must be cleared elsewhere before the window can open again.
            if (e.Button == MouseButtons.Left && !AppSettings.bLogFiles) {
                AppSettings.bLogFiles = true;
                using (RPA_LOG_FILES fLog = new RPA_LOG_FILES()) {
                    // ShowDialog blocks the UI thread until the log window closes, while both
                    // timers keep firing on thread-pool threads.
                    fLog.ShowDialog();
                }
            }
        }

        //================================================================================================
    }
}
