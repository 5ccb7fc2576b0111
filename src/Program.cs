//================================================================================================
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

//================================================================================================
namespace VelleMex
{
    /// <summary>
    /// Main reads settings from the registry into AppSettings and checks the licence. It exits if
    /// another copy is running, loads the schedule table, then runs a message loop with no form for
    /// as long as the tray icon lives.
    /// </summary>
    static class Program
    {
        //================================================================================================
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
           	AppSettings.sStartupFullPath = Assembly.GetExecutingAssembly().Location;
           	// Strips two levels from sStartupPath: "c:\1XSERVIS\Manager\Updater\" first loses the
           	// empty segment after its trailing backslash, then "Updater", giving
           	// "c:\1XSERVIS\Manager\".
           	AppSettings.grandParent = Path.GetDirectoryName(Path.GetDirectoryName(AppSettings.sStartupPath)) + "\\";

           	// Read registry parameters...
           	AppSettings.EncodedPwdConfig = "";
           	AppSettings.EncodedPwdInstall = "";
           	AppSettings.EncodedPwdUpdate = "";
           	AppSettings.PwdConfig = "";
           	AppSettings.PwdInstall = "";
           	AppSettings.PwdUpdate = "";
            // Settings live in the current user's hive. When the key is absent, every value keeps
            // its AppSettings default and the passwords fall back below.
            RegistryKey aKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\RIPOSHR\\RPA-UPDATER\\VER.02");
            if (aKey != null) {
	            // Each value is cast to string, so these entries must be string values; any other
	            // kind throws InvalidCastException.
	            AppSettings.EncodedPwdConfig = (string)aKey.GetValue("PwdConfig", "");
	            AppSettings.EncodedPwdInstall = (string)aKey.GetValue("PwdInstall", "");
	            AppSettings.EncodedPwdUpdate = (string)aKey.GetValue("PwdUpdate", "");
	            if (AppSettings.EncodedPwdConfig.Length > 0) {
	                AppSettings.PwdConfig = UpdaterHelpers.DecodeFom(AppSettings.EncodedPwdConfig);
	            }
	            if (AppSettings.EncodedPwdInstall.Length > 0) {
	                AppSettings.PwdInstall = UpdaterHelpers.DecodeFom(AppSettings.EncodedPwdInstall);
	            }
	            if (AppSettings.EncodedPwdUpdate.Length > 0) {
	                AppSettings.PwdUpdate = UpdaterHelpers.DecodeFom(AppSettings.EncodedPwdUpdate);
	            }
	        
				AppSettings.disableTimeOut = (string)aKey.GetValue("disableTimeout", "0");
				// The timeout is in seconds, rounded to two decimals and scaled to milliseconds.
				// The default is written with a comma decimal separator.
				AppSettings.iTimeOut = (int)(UpdaterHelpers.RoundDec((string)aKey.GetValue("VrijemeTimeout", "4,00"), 2) * 1000);
	            // Minutes become milliseconds: the default "30" gives 1,800,000. A non-numeric
	            // value throws FormatException.
	            AppSettings.iAutoUpit = Convert.ToInt32((string)aKey.GetValue("AutomatskiUpit", "30")) * 60000;
	            AppSettings.vrijemeFrom = (string)aKey.GetValue("dateTimePickerFrom", "06:00:00");
	            AppSettings.vrijemeTo = (string)aKey.GetValue("dateTimePickerTo", "08:00:00");
	            AppSettings.verifyOib = (string)aKey.GetValue("verifyOib", "");
	            AppSettings.MailUser = (string)aKey.GetValue("MailUser", "updater@mail.example");
	            AppSettings.MailPwd = UpdaterHelpers.DecodeFom((string)aKey.GetValue("MailPwd", ""));
	            AppSettings.URLTxt = (string)aKey.GetValue("URLTxt", AppSettings.URLTxt);
	            AppSettings.URLBin = (string)aKey.GetValue("URLBin", AppSettings.URLBin);
				// Only the exact string "1" turns a flag on.
				AppSettings.bProcessor = ((string)aKey.GetValue("bProcessor", "0")) == "1" ? true : false;
				AppSettings.bHwKey = ((string)aKey.GetValue("bHwKey", "0")) == "1" ? true : false;
				AppSettings.bDisk1 = ((string)aKey.GetValue("bDisk1", "0")) == "1" ? true : false;
				AppSettings.bDisk2 = ((string)aKey.GetValue("bDisk2", "0")) == "1" ? true : false;
				
	            aKey.Close();		

            }
            // Any password still empty after the registry read falls back to the same default.
            if (AppSettings.PwdConfig.Length == 0) AppSettings.PwdConfig = "demo";		// default password
            if (AppSettings.PwdInstall.Length == 0) AppSettings.PwdInstall = "demo";		// default password
            if (AppSettings.PwdUpdate.Length == 0) AppSettings.PwdUpdate = "demo";		// default password



			// Test licence
			UpdaterHelpers.CheckWebLicencParams(AppSettings.verifyOib);	

			AppSettings.bWorking = false;

	        Process currentProcess = Process.GetCurrentProcess();
	        // The count includes this process, so more than one means another copy is running and
	        // this new copy exits. This happens after the registry read and the licence check.
	        if (Process.GetProcessesByName(currentProcess.ProcessName, currentProcess.MachineName).Length > 1)
	            Environment.Exit(0);

			// Each entry in the spec pairs a column name with a type letter; ReadScheduleData then
			// fills this table.
			ScheduleTables.ScheduleTable = UpdaterHelpers.strToDataTableB("Work=S,Description=S,Modul=S,Params=S,Access=S,FullPath=S,Privileges=S,OneTime=D,Daily=D,Weekly=S,Monthly=S,Repeat=S,Stop=S,Expire=D,Fails=S,Instance=b,Status=b,VrijemeOd=D,VrijemeDo=D,Finished=D,Id=S,StartedW=D,RepeatW=S,FailsW=S,Begin=D,Attemp=D");
			UpdaterHelpers.ReadScheduleData();
			

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The using disposes the icon and timers once the message loop ends, whether it ends
            // normally or by exception.
            using (ProcessIcon pi = new ProcessIcon()) {
                pi.Display();
                try {
	                // Without a form, the loop runs until Application.Exit is called. An exception
	                // escaping it is logged, and then the application ends.
	                Application.Run();
	            } 
	            catch (Exception e) {
	                UpdaterHelpers.TrcLogUpdate("Error - App stopped by exception..", e.Message);
	            }
            }
         }
        //================================================================================================
    }
}

//================================================================================================
