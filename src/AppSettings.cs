//=================================================================================================
//=================================================================================================
namespace VelleMex
{
    public static class AppSettings
    {
        public static string EncodedPwdConfig = "";               //  
        public static string EncodedPwdInstall = "";               //  
        public static string EncodedPwdUpdate = "";               //  
        public static string PwdConfig = "";               //  
        public static string PwdInstall = "";               //  
        public static string PwdUpdate = "";               //  
        public static string MailUser = "";               // Mail account (registry MailUser)
        public static string MailPwd = "";               // Mail password (registry MailPwd, encoded)
        public static string sMessage = "";                          // 

        public static string sStartupPath = @"c:\1XSERVIS\Manager\Updater\"; // ( >= v.2)

        public static string grandParent = "";                       //  ( >= v.2)
        public static string sStartupFullPath = "";

        // New parametr - verify
        public static string verifyOib = "";                          // OIB    - podešavanje
        public static string verifyFirma = "";                        // Firma  - update
        public static string verifyCommand = "D";                     // Command- update

        public static string vrijemeFrom = "";
        public static string vrijemeTo = "";
        
        public static int iAutoUpit = 900000;       // 15 minuta

        public static string URLTxt = "https://updates.example/VelleMex/";
        public static string URLBin = "https://updates.example/BinLog/";
        public static string UploadFullPath = "";
        public static string AppObject = "";        // Objekt u kojem se aplikacija updatea (GL/API/AT) iz 2xServis.exe.Config

        public static bool bProcessWait = false;        // Test za proces.WaitForExit();

        // Licence
        public static string disableTimeOut = "";
        public static string PrivateCertName = "";          // Official Certificate Name
        public static string oib = "";                      // Client OIB


        public static bool bProcessor = false;      // Verify - Processor ID
        public static bool bHwKey = false;          // Verify - Salje se alt  (`, ~)
        public static bool bDisk1 = false;          // Verify - drive C:\, file=.zip 
        public static bool bDisk2 = false;          // Verify - drive C:\Program Files\RP_WebExtension, file=.txt 
        public static bool bConfigForm = false;
        public static bool bLogFiles = false;
        public static bool bWorking = false;
        public static int iTimeOut = 4000;          // 4 sekunde * 1000 = 4000, timer po objektu za zatvaranje GL/API
        public static int iPwdCall = 0;  
        public static string tmpMsg = "";
        public static string PrivateKey = "";
}
}
//================================================================================================
