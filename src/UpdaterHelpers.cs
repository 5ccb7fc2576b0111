/*
 * Static helpers for a Windows updater that also runs scheduled programs, with all shared state
 * kept in AppSettings, XmlScanState and ScheduleTables rather than in the class. The update path
 * starts with CheckWebLicencParams, which reads lc.txt and fills AppSettings. CheckRPAUpdate then
 * reads app.txt and compares each installed program's DateVersion with the copy saved in
 * updinfo.zip; on a change, UpdateApp reads down.txt and InstallUpdate runs its command rows in
 * order. The schedule path loads schinfo.zip with ReadScheduleData, lets ScheduleLogic pick a row
 * to start now or the wait until the next one, and launches it through StartScheduleProces and
 * StartSchedul; Process_Exited then stamps Finished and writes the file back. Around these sit
 * parsing, renaming, permission, logging and SetThreadExecutionState wrappers.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using valnelia;

namespace VelleMex
    {
    public static class UpdaterHelpers
        {
        /// <summary>
        /// Passes ES_CONTINUOUS with ES_SYSTEM_REQUIRED, so under the Win32 execution-state rules
        /// the block on system sleep stays in force for the calling thread until another of these
        /// methods replaces it; AllowSleep is the call that lifts it.
        /// </summary>
        public static void PreventSleep() {
            NativeMethods.SetThreadExecutionState(
                 NativeMethods.ES_CONTINUOUS |
                 NativeMethods.ES_SYSTEM_REQUIRED
            );
        }

        /// <summary>
        /// Same as PreventSleep plus ES_AWAYMODE_REQUIRED. Each continuous call replaces the whole
        /// previous flag set rather than adding to it, so calling PreventMonitorOff afterwards
        /// drops the away-mode request.
        /// </summary>
        public static void PreventSleepAway() {
            NativeMethods.SetThreadExecutionState(
                 NativeMethods.ES_CONTINUOUS |
                 NativeMethods.ES_SYSTEM_REQUIRED |
                 NativeMethods.ES_AWAYMODE_REQUIRED
            );
        }

        /// <summary>
        /// Requests only the display. Because the system-required flag is left out, this call
        /// replaces any earlier PreventSleep request instead of combining with it.
        /// </summary>
        public static void PreventMonitorOff() {
            NativeMethods.SetThreadExecutionState(
                 NativeMethods.ES_CONTINUOUS |
                 NativeMethods.ES_DISPLAY_REQUIRED
            );
        }

        /// <summary>
        /// Combines the display and system flags in a single call, the only way to hold both
        /// requests at once, since each continuous call overwrites the last.
        /// </summary>
        public static void PreventSleepAndMonitorOff() {
            NativeMethods.SetThreadExecutionState(
                 NativeMethods.ES_DISPLAY_REQUIRED |
                 NativeMethods.ES_SYSTEM_REQUIRED |
                 NativeMethods.ES_CONTINUOUS
            );
        }

        /// <summary>
        /// Passing ES_CONTINUOUS alone clears every requirement set by the Prevent methods above on
        /// the calling thread.
        /// </summary>
        public static void AllowSleep() {
            NativeMethods.SetThreadExecutionState(
                NativeMethods.ES_CONTINUOUS
            );
        }

        /// <summary>
        /// Parses a decimal written in the current culture and rounds it to iDec places. Blank
        /// input or a lone comma becomes "0,00" first, and null input throws at Trim. Math.Round
        /// uses banker's rounding, so "2,125" with iDec 2 gives 2,12 under a comma-decimal culture.
        /// </summary>
        public static decimal RoundDec(string sInString, int iDec) {
            string sTmp;
            if (string.IsNullOrEmpty(sInString.Trim()) || ((sInString.Trim().Length == 0))) {
                sTmp = "0,00";
            }
            else {
                sTmp = sInString.Trim();
            }
            if (sTmp.Length == 1 && sTmp == ",") {
                sTmp = "0,00";
            }

            decimal dReturn = Math.Round(Convert.ToDecimal(sTmp), iDec);
            // The format-and-parse round trip fixes the decimal's scale to iDec: a rounded 3 is
            // printed with two fractional zeros and parsed back as 3.00, so trailing zeros survive
            // in later ToString calls.
            return Convert.ToDecimal(String.Format("{0:0." + new String('0', iDec) + "}", dReturn));
        }

        /// <summary>
        /// Key filter where true means the character is rejected. It rejects any key other than a
        /// digit, backspace (8), enter (13), comma or minus, and also a second comma when sText
        /// already holds one. For example '7' gives false, 'x' gives true, and ',' typed into "1,5"
        /// gives true. A minus is accepted in any position and any number of times.
        /// </summary>
        public static bool ChecNumber(char keyChar, string sText) {
            if (keyChar == ',') {
                if (sText.Contains(",")) {
                    return true;
                }
            }

            if (!Char.IsDigit(keyChar)
            && keyChar != (char)8
            && keyChar != (char)13
            && keyChar != (char)44 // ,
            && keyChar != (char)45 // -
            ) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when every character is an ASCII digit, so signs, separators and spaces give
        /// false. An empty string gives true because the loop never runs.
        /// </summary>
        public static bool IsNumber(string sText) {
            int j = sText.Length;
            for (int i = 0; i < j; i++) {
                if (sText[i] < '0' || sText[i] > '9') {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Extension that returns the last iMaxLength characters, so "1.2.0" with 2 gives ".0".
        /// iMaxLength must not be negative: a negative length passes the Length check and Substring
        /// throws.
        /// </summary>
        public static string Right(this string sValue, int iMaxLength) {
            //Check if the value is valid
            if (string.IsNullOrEmpty(sValue)) {
                //Set valid empty string as string could be null
                sValue = string.Empty;
            }
            else
            if (sValue.Length > iMaxLength) {
                //Make the string no longer than the max length
                sValue = sValue.Substring(sValue.Length - iMaxLength, iMaxLength);
            }
            //Return the string
            return sValue;
        }
        /// <summary>
        /// Seconds since local midnight, from 0 to 86399; at 13:05:07 it returns 46800 + 300 + 7 =
        /// 47107. DateTime.Now is read once, so all three parts come from the same instant.
        /// </summary>
        public static int GetCurrentIntTime() {
            DateTime d = DateTime.Now;
            return d.Second + (d.Minute * 60) + (d.Hour * 3600);
        }
        /// <summary>
        /// Parses "H", "H:M" or "H:M:S" and also returns the zero-padded "HH:mm:ss" text. An hour
        /// that is outside 0-23 or does not parse falls back to iDfltH, minutes and seconds fall
        /// back to 0, and parts after the third are ignored. For example "7:5" gives 07:05:00, and
        /// "25:30" with iDfltH 6 gives 06:30:00. Empty input yields a zero span and "00:00:00", and
        /// null input throws.
        /// </summary>
        public static TimeSpan ConvertStringToTime(string strTmIn, int iDfltH, out string strOutTmt) {
            strOutTmt = "00:00:00";
            TimeSpan tsRes;
            if (strTmIn.Length > 0) {
                int iHour, iMin, iSec;
                iHour = iMin = iSec = 0;
                string[] arrString;
                arrString = strTmIn.Split(':');
                int j = arrString.Count();
                // The bool result is not needed here: ConvertStringToInt leaves the default in its
                // out value both when parsing fails and when the value is out of range.
                ConvertStringToInt(arrString[0], 0, 23, iDfltH, out iHour);
                if (j > 1) {
                    ConvertStringToInt(arrString[1], 0, 59, 0, out iMin);
                }

                if (j > 2) {
                    ConvertStringToInt(arrString[2], 0, 59, 0, out iSec);
                }
                // Days are always 0, so the span is a time of day as long as iDfltH stays within
                // 0-23.
                tsRes = new TimeSpan(0, iHour, iMin, iSec);
                strOutTmt = string.Format("{0:D2}:{1:D2}:{2:D2}", iHour, iMin, iSec);
            }
            else {
                tsRes = new TimeSpan(0, 0, 0, 0);
            }
            return tsRes;
        }
        /// <summary>
        /// sOutStr starts as sDflt and is replaced only by an in-range value, normalised by
        /// int.ToString so "007" becomes "7". The return value reports only whether parsing
        /// succeeded, so "3" with range 5-1400 returns true yet leaves sDflt. Convert.ToInt32 turns
        /// a null string into 0, which then goes through the range check.
        /// </summary>
        public static bool CheckIsStringInteger(string strIn, int iMin, int iMax, string sDflt, out string sOutStr) {
            sOutStr = sDflt;
            bool bRes = true;
            try {
                int i = Convert.ToInt32(strIn);
                if (i >= iMin && i <= iMax) {
                    sOutStr = i.ToString();
                }
            }
            catch (Exception) {
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Integer version of the same contract: outInt is iDflt unless the text parses and lies
        /// within iMin..iMax. False comes back only when Convert.ToInt32 throws, for bad format or
        /// overflow.
        /// </summary>
        public static bool ConvertStringToInt(string strIn, int iMin, int iMax, int iDflt, out int outInt) {
            outInt = iDflt;
            bool bRes = true;
            try {
                outInt = Convert.ToInt32(strIn);
                if (outInt < iMin || outInt > iMax) {
                    outInt = iDflt;
                }
            }
            catch (Exception) {
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Returns the text before the first strDo, or the whole source when strDo is absent;
        /// "key=val" with "=" gives "key". An empty strDo matches at index 0 and returns an empty
        /// string.
        /// </summary>
        public static string GetLeftPart(string strSource, string strDo) {
            if (strSource.Contains(strDo) == true) {
                int idx = strSource.IndexOf(strDo, 0);
                return strSource.Substring(0, idx);
            }
            else {
                return strSource;
            }
        }
        /// <summary>
        /// Returns the text between the first strStart and the first strEnd that follows it, so
        /// "&lt;a&gt;x&lt;/a&gt;" with "&lt;a&gt;" and "&lt;/a&gt;" gives "x". If either marker is
        /// missing it returns an empty string.
        /// </summary>
        public static string getBetween(string strSource, string strStart, string strEnd) {
            if (strSource.Contains(strStart) == true && strSource.Contains(strEnd) == true) {
                int iStart, iEnd;
                iStart = strSource.IndexOf(strStart, 0) + strStart.Length;
                iEnd = strSource.IndexOf(strEnd, iStart);
                return strSource.Substring(iStart, iEnd - iStart);
            }
            else {
                return "";
            }
        }
        /// <summary>
        /// Key filter for an 11-digit identifier where true means accept, the opposite sense of
        /// ChecNumber. Digits are accepted freely until sText has 10 characters. The 11th digit is
        /// accepted only if VerifyOIB passes for the full number, and a status text for the user is
        /// left in AppSettings.tmpMsg. Any non-digit key, including backspace, returns false.
        /// </summary>
        public static bool ChecOib(char keyChar, string sText) {
            if (keyChar > 47 && keyChar < 58) {
                if (sText.Length < 10) {
                    return true;
                }
                else {
                    if (sText.Length == 10) {
                        char cChar = (Char)keyChar;
                        if (UpdaterHelpers.VerifyOIB(sText + cChar)) {
                            AppSettings.tmpMsg = "Verifikacija broja je OK";
                            return true;
                        }
                        else {
                            AppSettings.tmpMsg = "OIB nije ispravno unesen";
                            return false;
                        }
                    }
                    else {
                        AppSettings.tmpMsg = "OIB ima maksimalno 11 brojeva";
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Checks an 11-digit number whose last digit is a check digit over the first ten. The
        /// running value starts at 10. For each digit it adds the digit mod 10 (turning 0 into 10),
        /// doubles the result and takes it mod 11. The expected check digit is 11 minus the final
        /// value, with 10 written as 0.
        /// </summary>
        public static bool VerifyOIB(string sOib) {
            if (sOib.Length != 11) {
                return false;
            }
            for (int i = 0; i < sOib.Length; i++) {
                if (sOib[i] < '0' || sOib[i] > '9') {
                    return false;
                }
            }

            // Worked example: for "1234567890" the running value goes 2, 8, 2, 1, 1, 3, 9, 3, 4,
            // 8, so the check digit is 11 - 8 = 3 and "12345678903" passes.
            int iRetV = 10;
            for (int i = 0; i < 10; i++) {
                // Subtracting 48 turns the ASCII digit into its value; the loop above has already
                // rejected anything outside '0'-'9'.
                iRetV += ((int)sOib[i] - 48);
                iRetV %= 10;
                // Turning 0 into 10 keeps the value in 1-10. The doubled value, 2-20, is then
                // never a multiple of 11, so the mod-11 result never drops to 0.
                if (iRetV == 0) {
                    iRetV = 10;
                }

                iRetV *= 2;
                iRetV %= 11;
            }

            // The running value is 1-10 here, so iRetK is 1-10. 10 is the only case that needs
            // mapping, to the digit 0; for example a final value of 1 gives 10, which becomes 0.
            int iRetK = 11 - iRetV;
            if (iRetK == 10) {
                iRetK = 0;
            }

            if (iRetK != (int)sOib[10] - 48) {
                return false;
            }
            else {
                return true;
            }
        }
        /// <summary>
        /// Downloads lc.txt from AppSettings.URLBin and copies into dtLc the first line that starts
        /// with sOib. Input shorter than 8 characters returns false at once with an empty sMsg. A
        /// failed download, or a reply of 26 characters or fewer, sets a download error; a valid
        /// reply with no matching line sets a table error. The row count tested includes any rows
        /// dtLc held before the call.
        /// </summary>
        public static bool CheckOibVerify(string sOib, DataTable dtLc, out string sMsg) {
            sMsg = "";
            bool bRes = false;
            if (sOib.Length < 8) {
                return bRes;
            }
            string sLcInfo;
            sLcInfo = "";

            bRes = valnelia.webdata.ReadWebFileToString(AppSettings.URLBin, "lc.txt", out sMsg, out sLcInfo);
            if (bRes && sLcInfo.Length > 26) {
                if (PopulateLc(sLcInfo, dtLc, sOib) > 0) {
                    bRes = true;
                }
                else {
                    sMsg = "Error - No data DataTable Lc Info..";
                }
            }
            else {
                bRes = false;
                sMsg = "Error - Download data..";
            }
            return bRes;
        }

        /// <summary>
        /// Writes each character's code as lowercase hex, so "Hi" becomes "4869". The x2 format
        /// pads to at least two digits but does not shorten longer codes. Only characters up to
        /// 0xFF therefore produce the two-digit pairs that HexToStr reads back.
        /// </summary>
        public static string StrToHex(string asciiString) {
            string hexOutput = "";
            string strIn = asciiString;
            for (int i = 0; i < strIn.Length; i++) {
                int values = Convert.ToInt32(strIn[i]);
                hexOutput += String.Format("{0:x2}", Convert.ToUInt32(values.ToString()));
            }
            return hexOutput;
        }
        /// <summary>
        /// Consumes the input two hex digits at a time and turns each pair into one character, so
        /// "4869" becomes "Hi". The length must be even, since a lone trailing digit makes
        /// Substring(0, 2) throw.
        /// </summary>
        public static string HexToStr(String HexValue) {
            string StrValue = "";
            while (HexValue.Length > 0) {
                StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return StrValue;
        }
        /// <summary>
        /// Shifts each character's code up by an offset that cycles 6, 8, ..., 24 and back to 6, so
        /// the pattern repeats every ten characters. For "AB" the codes 65 and 66 become 71 and 74,
        /// giving "GJ". DecodeFom subtracts the same sequence from the first character on.
        /// </summary>
        public static string EncodeTo(string HexValue) {
            int i, j, iTl;
            String strValue = "";
            iTl = HexValue.Length;
            j = 6;
            for (i = 0; i < iTl; i++) {
                // j reaches 26 right after the offset 24 has been used, which triggers the reset
                // to 6.
                if (j > 24) {
                    j = 6;
                }
                strValue += ((char)(HexValue[i] + j)).ToString();
                j = j + 2;
            }
            return strValue;
        }
        /// <summary>
        /// Inverse of EncodeTo: subtracts the same offset cycle from each character, so "GJ"
        /// becomes "AB" again.
        /// </summary>
        public static string DecodeFom(string sEncoded) {
            int i, j, iTl;
            String strValue = "";
            iTl = sEncoded.Length;
            j = 6;
            for (i = 0; i < iTl; i++) {
                if (j > 24) {
                    j = 6;
                }
                strValue += ((char)(sEncoded[i] - j)).ToString();
                j = j + 2;
            }
            return strValue;
        }
        /// <summary>
        /// Stateful substring scanner over sXml that keeps its cursor in XmlScanState between
        /// calls. iMod -1 resets the state, finds the group start marker, requires a group end
        /// after it, and then searches from just past the group start. iMod 0 resets and searches
        /// from the start of the text. Any other value continues from where the previous call
        /// stopped. Each successful call leaves the text between sValueBeg and sValueEnd in
        /// XmlScanState.sMid and moves the cursor past sValueEnd; on failure it returns false with
        /// a reason in XmlScanState.sMsg.
        /// </summary>
        public static bool PXml(string sXml, string sValueBeg, string sValueEnd, string sGroupBeg, string sGroupEnd, int iMod) {
            if (iMod == -1 || iMod == 0) {
                XmlScanState.bInit = false;
                XmlScanState.beginIndex = 0;
                XmlScanState.iEnd = 0;
                XmlScanState.iCursor = 0;
                XmlScanState.sMid = "";
                XmlScanState.sMsg = "";
                if (iMod == 0) {
                    // The value search below overwrites this 999999 before anything reads it.
                    XmlScanState.iEnd = 999999;
                }
            }
            if (iMod == -1) {
                XmlScanState.bInit = true;
                if (string.IsNullOrEmpty(sGroupBeg.Trim()) || string.IsNullOrEmpty(sGroupEnd.Trim())) {
                    XmlScanState.sMsg = "Error group params ?";
                    return false;
                }
                XmlScanState.beginIndex = sXml.IndexOf(sGroupBeg, 0);
                if (XmlScanState.beginIndex < 0) {
                    XmlScanState.sMsg = "Error begin group value not found ?";
                    return false;
                }
                XmlScanState.iCursor = XmlScanState.beginIndex + sGroupBeg.Length;
                // The group end is located only to confirm that the group is closed. The value
                // search below reuses iEnd for its own result, so values are searched up to the
                // end of sXml, not just to the end of the group.
                XmlScanState.iEnd = sXml.IndexOf(sGroupEnd, XmlScanState.iCursor);
                if (XmlScanState.iEnd < 0) {
                    XmlScanState.sMsg = "Error end group value not found ?";
                    return false;
                }
            }
            if (string.IsNullOrEmpty(sValueBeg.Trim()) || string.IsNullOrEmpty(sValueEnd.Trim())) {
                XmlScanState.sMsg = "Error search params ?";
                return false;
            }
            // Example: on "<r><v>1</v><v>2</v></r>", a first call with iMod -1, "<v>", "</v>",
            // "<r>", "</r>" yields sMid "1". A second call with iMod 1 starts after the first
            // "</v>" and yields "2". A third call finds no "<v>" and returns false.
            XmlScanState.beginIndex = sXml.IndexOf(sValueBeg, XmlScanState.iCursor);
            if (XmlScanState.beginIndex < 0) {
                XmlScanState.sMsg = "Error begin search params not found ?";
                return false;
            }
            XmlScanState.iCursor = XmlScanState.beginIndex + sValueBeg.Length;
            XmlScanState.iEnd = sXml.IndexOf(sValueEnd, XmlScanState.iCursor);
            if (XmlScanState.iEnd < 0) {
                XmlScanState.sMsg = "Error search end params not found ?";
                return false;
            }
            XmlScanState.sMid = sXml.Substring(XmlScanState.iCursor, XmlScanState.iEnd - XmlScanState.iCursor);
            // Moving past sValueEnd lets the next call with a non-reset iMod find the following
            // value instead of the same one.
            XmlScanState.iCursor = XmlScanState.iEnd + sValueEnd.Length;
            return true;
        }
        /// <summary>
        /// A file that does not exist counts as deleted. Only an exception from File.Delete gives
        /// false, with its message in sMessage.
        /// </summary>
        public static bool DeleteFile(string sFilePath, out string sMessage) {
            sMessage = "";
            if (File.Exists(sFilePath)) {
                try {
                    File.Delete(sFilePath);
                }
                catch (Exception e) {
                    sMessage = e.Message;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns whether the folder exists after the attempt. Exceptions from CreateDirectory,
        /// such as an invalid path or denied access, reach the caller.
        /// </summary>
        public static bool CreateFolderIfNotExist(string sFullFolderPath) {
            if (!Directory.Exists(sFullFolderPath)) {
                Directory.CreateDirectory(sFullFolderPath);
            }

            if (Directory.Exists(sFullFolderPath)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Works like the overload above; when bPerDown is set, it also gives the current user
        /// inherited full control through FolderPermissionsDown. That call's result is not checked,
        /// so true means only that the folder exists.
        /// </summary>
        public static bool CreateFolderIfNotExist(string sFullFolderPath, bool bPerDown) {
            if (!Directory.Exists(sFullFolderPath)) {
                Directory.CreateDirectory(sFullFolderPath);
            }

            if (Directory.Exists(sFullFolderPath)) {
                if (bPerDown) {
                    UpdaterHelpers.FolderPermissionsDown(sFullFolderPath);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds the name a locked file is moved to by putting an underscore in front of the
        /// file-name part. "C:\app\x.exe" becomes "C:\app\_x.exe", and "x.exe" becomes "_x.exe".
        /// DelRenamedFiles later removes files that match "_*.*", which includes these names.
        /// </summary>
        public static string sRenameFor(string strIn) {
            string retStr = "";
            int iTl = strIn.Length;
            if (iTl == 0) {
                return retStr;
            }

            int idx = strIn.LastIndexOf("\\");
            if (idx < 0) {
                retStr = "_" + strIn;
            }
            else {
                idx = idx + 1;

                string stmp, s1;
                stmp = "";
                s1 = strIn.Substring(0, idx);
                stmp = strIn.Substring(idx, iTl - idx);
                retStr = s1 + "_" + stmp;
            }
            return retStr;
        }
        /// <summary>
        /// Builds an archive name by inserting a 14-digit local timestamp (yyyyMMddHHmmss) before
        /// the last dot and appending ".bkp", so "app.exe" becomes "app" + timestamp + ".exe.bkp".
        /// A path with no dot at all returns an empty string.
        /// </summary>
        public static string sRenameArhFor(string strIn) {
            string retStr = "";
            int iTl = strIn.Length;
            if (iTl == 0) {
                return retStr;
            }
            int idx = strIn.LastIndexOf(".");
            if (idx < 0) {
                return retStr;
            }

            string strTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string stmp, s1;
            stmp = "";
            s1 = strIn.Substring(0, idx);
            stmp = strIn.Substring(idx, iTl - idx);
            retStr = s1 + strTime + stmp + ".bkp";
            return retStr;
        }

        /// <summary>
        /// Moves strIn to strRenameFor. Any file already at the target first has its attributes
        /// reset and its access opened, and is then deleted. It returns false if the source is
        /// missing or the target cannot be cleared. After the move it waits 50 ms and reports true
        /// only when the target exists and the source is gone. Exceptions from File.Move reach the
        /// caller.
        /// </summary>
        public static bool FileRename(string strIn, string strRenameFor, bool bPer, out string sMsg) {
            sMsg = "";
            if (!File.Exists(strIn)) {
                return false;
            }

            if (File.Exists(strRenameFor)) {
                // Attributes go back to Normal first, because File.Delete throws on a read-only
                // file.
                SetFileAtribut(strRenameFor, "N");
                GrantAccess(strRenameFor);
                TryToDelete(strRenameFor, out sMsg);
                if (File.Exists(strRenameFor)) {
                    return false;
                }
            }            
            File.Move(strIn, strRenameFor);
            Thread.Sleep(50);
            if (File.Exists(strRenameFor) && !File.Exists(strIn)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Lists the files matching sWay in the folder and all its subfolders. A missing folder
        /// returns null with iCount 0, so callers test iCount before touching the array.
        /// </summary>
        public static string[] GetAllFiles(string sDirectory, string sWay, out int iCount) {
            iCount = 0;
            if (Directory.Exists(sDirectory)) {
                string[] mFiles = Directory.GetFiles(sDirectory, sWay, SearchOption.AllDirectories);
                iCount = mFiles.Count();
                return mFiles;
            }
            return null;
        }
        /// <summary>
        /// File.Delete does not throw for a missing file, so a path that does not exist also
        /// returns true. Any exception gives false with its message.
        /// </summary>
        public static bool TryToDelete(string sFilePath, out string strMsg) {
            strMsg = "";
            try {
                File.Delete(sFilePath);
                return true;
            }
            catch (Exception e) {
                strMsg = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Deletes every "_*.*" file under sFolder, including subfolders, after opening its access
        /// and resetting its attributes. It stops at the first file that cannot be deleted and
        /// returns false with that file's path in strMsg; files deleted before it stay deleted. A
        /// missing folder gives iTl 0 and returns true.
        /// </summary>
        public static bool DelRenamedFiles(string sFolder, out string strMsg) {
            strMsg = "";
            int iTl = 0;

            string[] mFiles = GetAllFiles(sFolder, "_*.*", out iTl);
            if (iTl > 0) {
                for (int iq = 0; iq < iTl; iq++) {
                    GrantAccess(mFiles[iq]);
                    Thread.Sleep(50);
                    SetFileAtribut(mFiles[iq], "N");
                    if (UpdaterHelpers.TryToDelete(mFiles[iq], out strMsg) == false) {
                        strMsg = "Error rename files -> " + mFiles[iq];
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Moves an existing file aside to its underscore name, so a new copy can be written at the
        /// original path. A file that does not exist returns true with nothing done. On failure the
        /// message names the target that was attempted.
        /// </summary>
        public static bool RenameOneFile(string sFileToRename, out string strMsg) {
            strMsg = "";
            //// +++  Rename locked version File that will be overwritten...
            if (File.Exists(sFileToRename)) {
                string strRenameFor = UpdaterHelpers.sRenameFor(sFileToRename);
                strMsg = "";
                if (UpdaterHelpers.FileRename(sFileToRename, strRenameFor, true, out strMsg)) {
                    strMsg = "File renamed ok, with all permissions -> " + strRenameFor;
                }
                else {
                    strMsg = "Error - File not renamed -> " + strRenameFor;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same as RenameOneFile, but the file moves to the timestamped .bkp name from
        /// sRenameArhFor.
        /// </summary>
        public static bool RenameFileArhFor(string sFileToRename, out string strMsg) {
            strMsg = "";
            if (File.Exists(sFileToRename)) {
                string strRenameFor = UpdaterHelpers.sRenameArhFor(sFileToRename);

                if (UpdaterHelpers.FileRename(sFileToRename, strRenameFor, true, out strMsg)) {
                    strMsg = "File renamed ok -> " + strRenameFor;
                }
                else {
                    strMsg = "Error - File not renamed -> " + strRenameFor;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// An existing folder counts as success, with a message saying so. Otherwise it creates the
        /// folder and grants the current user inherited full control; any exception from that gives
        /// false with the exception's message.
        /// </summary>
        public static bool CreateFolder(string sFolderName, out string strMsg) {
            strMsg = "";
            if (Directory.Exists(sFolderName)) {
                strMsg = "The folder exist: " + sFolderName;
            }
            else {
                try {
                    UpdaterHelpers.CreateFolderIfNotExist(sFolderName, true);
                    strMsg = "Folder is created ok -> " + sFolderName;
                }
                catch (Exception e) {
                    strMsg = "Error folder not created -> " + e.Message;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 1 if any process has the given name, 0 if none does, and -1 if the lookup or
        /// kill throws, with the message in sMsg. GetProcessesByName expects the name without
        /// ".exe". With bKill set, only the first matching process is killed, because the method
        /// returns inside the loop.
        /// </summary>
        public static int IfProcesExisByName(string sProcessName, bool bKill, out string sMsg) {
            sMsg = "";
            try {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(sProcessName);
                foreach (System.Diagnostics.Process p in processes) {
                    if (bKill) {
                        p.Kill();
                    }
                    return 1;
                }

                return 0;
            }
            catch (Exception e) {
                sMsg =  e.Message;
                return -1;
            }
        }
        /// <summary>
        /// Starts the on-screen keyboard from its fixed system path. A missing file or a failed
        /// start throws to the caller.
        /// </summary>
        public static void StartOSK() {
            System.Diagnostics.Process.Start(@"C:\Windows\System32\OSK.EXE");
        }

        /// <summary>
        /// This start app and close this
        /// /C      Carries out the command specified by string
        /// </summary>
        public static void RestartAppItself(string sWay) {
            // The restart is logged first, with sWay as the log text.
            UpdaterHelpers.TrcLogUpdate("App Restarted..", sWay);
            ProcessStartInfo Info = new ProcessStartInfo();
            // cmd.exe pings the loopback address three times, which takes about two seconds, and
            // only then starts this executable again. The pause gives the current instance time to
            // exit through Application.Exit below. The quotes keep an executable path that
            // contains spaces intact.
            Info.Arguments = "/C ping 127.0.0.1 -n 3 && \"" + Application.ExecutablePath + "\"";
            Info.WindowStyle = ProcessWindowStyle.Hidden;
            Info.CreateNoWindow = true;
            Info.FileName = "cmd.exe";
            Process.Start(Info);
            Application.Exit();
        }
        /// <summary>
        /// Appends one line of the form "prefix timestamp text" to a monthly file
        /// RPA&lt;yyyyMM&gt;Updater.log under AppSettings.sStartupPath, which must end with a path
        /// separator. Prefixes that start with "#" are written only when bDisk1 is set. Because
        /// "##" also starts with "#", a "##" prefix needs both bDisk1 and bDisk2.
        /// </summary>
        public static void TrcLogUpdate(string sLogPrefix, string sLogString) {
            if (AppSettings.bDisk1 == false && sLogPrefix.StartsWith("#")) {
                return;
            }

            if (AppSettings.bDisk2 == false && sLogPrefix.StartsWith("##")) {
                return;
            }
            // The "s" format gives a sortable local timestamp in the form yyyy-MM-ddTHH:mm:ss.
            string sDate = string.Format("{0:s}", DateTime.Now);
            string sLogName = string.Format("{0:yyyyMM}Updater", DateTime.Now);
            // File.AppendText creates a missing file, so the first message of each month starts a
            // new log.
            using (StreamWriter sw = File.AppendText(
            string.Format(AppSettings.sStartupPath + "RPA{0}.log", sLogName))) {
                sw.WriteLine("{0} {1} {2}", sLogPrefix, sDate, sLogString);
                sw.Flush();
                sw.Close();

            }
        }

        /// <summary>
        /// Column layout for rows that PopulateInfo parses from down.txt and InstallUpdate carries
        /// out. Every column is a string, and keys missing from a line stay DBNull.
        /// </summary>
        public static DataTable CreateTableInfo() {
            DataTable dt = new DataTable();
            dt.Columns.Add("wayApp", typeof(string));
            dt.Columns.Add("dVer", typeof(string));
            dt.Columns.Add("sObject", typeof(string));
            dt.Columns.Add("URL", typeof(string));
            dt.Columns.Add("destPart", typeof(string));
            dt.Columns.Add("procToEnd", typeof(string));
            dt.Columns.Add("sourPart", typeof(string));
            dt.Columns.Add("command", typeof(string));
            return dt;
        }
        /// <summary>
        /// Column layout shared by the program list read from app.txt and the saved copy in
        /// upd.ini. PopulateApp fills the columns by position.
        /// </summary>
        public static DataTable CreateTableApp() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Tip", typeof(string));
            dt.Columns.Add("AppName", typeof(string));
            dt.Columns.Add("Path", typeof(string));
            dt.Columns.Add("Version", typeof(string));
            dt.Columns.Add("DateVersion", typeof(string));
            return dt;
        }
        /// <summary>
        /// Column layout for lc.txt lines, filled by position in PopulateLc. CheckWebLicencParams
        /// reads Firma, Note, TimeBeg, TimeEnd and Period from it.
        /// </summary>
        public static DataTable CreateTableLc() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Oib", typeof(string));
            dt.Columns.Add("Firma", typeof(string));
            dt.Columns.Add("TimeBeg", typeof(string));
            dt.Columns.Add("TimeEnd", typeof(string));
            dt.Columns.Add("Period", typeof(string));
            dt.Columns.Add("Note", typeof(string));
            return dt;
        }
        /// <summary>
        /// Adds one row for each line that is at least 10 characters long, is not a "#" comment and
        /// starts with sTip. It splits the line on ';' and takes the first five fields; lines with
        /// fewer fields are skipped and extra fields are ignored. The result is the table's total
        /// row count, including rows it held before. SaveLocalInfo writes "; " between fields, so
        /// values read back from upd.ini keep a leading space, which callers remove with Trim.
        /// </summary>
        public static int PopulateApp(string sDataInfo, DataTable dtAppInfo, string sTip) {
            DataRow dr;
            using (StringReader sr = new StringReader(sDataInfo)) {
                string line;
                while ((line = sr.ReadLine()) != null) {
                    if (line.Length > 0 && line[0] != '#') {
                        // StartsWith matches only a prefix, so sTip "0" also takes lines whose
                        // first field is, for example, "01".
                        if (line.Length >= 10 && line.StartsWith(sTip)) {
                            string[] arrLine = line.Split(';');
                            if (arrLine.Count() >= 5) {
                                dr = dtAppInfo.NewRow();
                                dr["Tip"] = arrLine[0];
                                dr["AppName"] = arrLine[1];
                                dr["Path"] = arrLine[2];
                                dr["Version"] = arrLine[3];
                                dr["DateVersion"] = arrLine[4];
                                dtAppInfo.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            return dtAppInfo.Rows.Count;
        }
        /// <summary>
        /// Works like PopulateApp for lc.txt, but each line needs six fields. It stops after the
        /// first line that starts with sOib, so at most one row is added per call.
        /// </summary>
        public static int PopulateLc(string sLcInfo, DataTable dtLcInfo, string sOib) {
            DataRow dr;
            using (StringReader sr = new StringReader(sLcInfo)) {
                string line;
                while ((line = sr.ReadLine()) != null) {
                    if (line.Length > 0 && line[0] != '#') {
                        if (line.Length >= 10 && line.StartsWith(sOib)) {
                            string[] arrLine = line.Split(';');
                            if (arrLine.Count() >= 6) {
                                dr = dtLcInfo.NewRow();
                                dr["Oib"] = arrLine[0];
                                dr["Firma"] = arrLine[1];
                                dr["TimeBeg"] = arrLine[2];
                                dr["TimeEnd"] = arrLine[3];
                                dr["Period"] = arrLine[4];
                                dr["Note"] = arrLine[5];
                                dtLcInfo.Rows.Add(dr);
                                break;
                            }
                        }
                    }
                }
            }
            return dtLcInfo.Rows.Count;
        }
        /// <summary>
        /// Adds a row for each line that contains "|sObject|" anywhere, so the tag can match in any
        /// field. Each line is split on '|' into key/value pairs starting at index 1, because index
        /// 0 is the text before the leading pipe. A line needs at least 17 pieces, as many as a
        /// leading piece plus eight pairs. Unknown keys are ignored and missing keys leave DBNull.
        /// Rows are added in file order, which is the order InstallUpdate runs them.
        /// </summary>
        public static int PopulateInfo(string sDataInfo, DataTable dtAppInfo, string sObject) {
            int iTl, i;
            DataRow dr;
            string startTag = "|" + sObject + "|";
            using (StringReader sr = new StringReader(sDataInfo)) {
                string line;
                while ((line = sr.ReadLine()) != null) {
                    if (line.Length > 0 && line[0] != '#') {
                        if (line.Length >= 10 && line.IndexOf(startTag) >= 0) {
                            string[] arrLine = line.Split('|');
                            iTl = arrLine.Count();
                            if (iTl >= 17) {
                                dr = dtAppInfo.NewRow();
                                // The loop steps two at a time, so i always lands on a key and i +
                                // 1 on its value.
                                for (i = 1; i < iTl; i++, i++) {
                                    if (i > iTl) {
                                        break;
                                    }
                                    if (arrLine[i] == "wayApp") {
                                        dr["wayApp"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "dVer") {
                                        dr["dVer"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "sObject") {
                                        dr["sObject"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "URL") {
                                        dr["URL"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "destPart") {
                                        dr["destPart"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "procToEnd") {
                                        dr["procToEnd"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "sourPart") {
                                        dr["sourPart"] = arrLine[i + 1];
                                    }
                                    if (arrLine[i] == "command") {
                                        dr["command"] = arrLine[i + 1];
                                    }
                                }
                                dtAppInfo.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            return dtAppInfo.Rows.Count;
        }
        /// <summary>
        /// Upserts dr into infoList, keyed on procToEnd. Every row with the same procToEnd gets all
        /// eight columns copied from dr. Only when no row matches is a new row appended. bNew turns
        /// true on a match, and the method always returns true.
        /// </summary>
        public static bool UpdateBkpInfoTextFile(DataTable infoList, DataRow dr, string sMsg) {
            bool b = true;
            bool bNew = false;
            int iTl = infoList.Rows.Count;
            for (int i = 0; i < iTl; i++) {
                DataRow dr1 = infoList.Rows[i];
                if (dr["procToEnd"].ToString() == dr1["procToEnd"].ToString()) {
                    dr1["wayApp"] = dr["wayApp"];
                    dr1["dVer"] = dr["dVer"];
                    dr1["sObject"] = dr["sObject"];
                    dr1["URL"] = dr["URL"];
                    dr1["destPart"] = dr["destPart"];
                    dr1["procToEnd"] = dr["procToEnd"];
                    dr1["sourPart"] = dr["sourPart"];
                    dr1["command"] = dr["command"];
                    bNew = true;
                }
            }

            if (bNew == false) {
                DataRow dr2 = infoList.NewRow();
                dr2["wayApp"] = dr["wayApp"];
                dr2["dVer"] = dr["dVer"];
                dr2["sObject"] = dr["sObject"];
                dr2["URL"] = dr["URL"];
                dr2["destPart"] = dr["destPart"];
                dr2["procToEnd"] = dr["procToEnd"];
                dr2["sourPart"] = dr["sourPart"];
                dr2["command"] = dr["command"];
                infoList.Rows.Add(dr2);
            }
            return b;
        }
        /// <summary>
        /// Appends one row for each entry of sLine. Each entry is parsed as '|'-separated key/value
        /// pairs with keys at odd indices, the same format as PopulateInfo but with no filtering. A
        /// URL value of "dflt" is replaced by AppSettings.URLTxt. It returns false when iLine is 0
        /// or sLine is empty, and true otherwise. iLine is used only for the zero test, not as a
        /// count.
        /// </summary>
        public static bool PopulateRowsAndFied(DataTable infoList, List<string> sLine, int iLine, string sMsg) {
            bool b = false;
            sMsg = "";
            if (iLine == 0) {
                sMsg = "No any text line exist ?";
                return b;
            }

            for (int i = 0; i < sLine.Count; i++) {
                string[] Array = sLine[i].Split('|');
                DataRow dr2 = infoList.NewRow();
                for (int j = 1; j < Array.GetLength(0); j = j + 2) {
                    if (Array[j] == "wayApp") {
                        dr2["wayApp"] = Array[j + 1];
                    }
                    if (Array[j] == "dVer") {
                        dr2["dVer"] = Array[j + 1];
                    }
                    if (Array[j] == "sObject") {
                        dr2["sObject"] = Array[j + 1];
                    }
                    if (Array[j] == "URL") {
                        dr2["URL"] = Array[j + 1];
                        if (dr2["URL"].ToString().Equals("dflt")) {
                            dr2["URL"] = AppSettings.URLTxt;
                        }
                    }
                    if (Array[j] == "destPart") {
                        dr2["destPart"] = Array[j + 1];
                    }
                    if (Array[j] == "procToEnd") {
                        dr2["procToEnd"] = Array[j + 1];
                    }
                    if (Array[j] == "sourPart") {
                        dr2["sourPart"] = Array[j + 1];
                    }
                    if (Array[j] == "command") {
                        dr2["command"] = Array[j + 1];
                    }
                }
                infoList.Rows.Add(dr2);
                b = true;
            }
            return b;
        }
        /// <summary>
        /// Writes the table as "Tip; AppName; Path; Version; DateVersion" lines and stores them as
        /// the entry upd.ini in the zip file sFile through ZipClass.CreateFromString; a failure is
        /// only logged. With bSetZero, every DateVersion is written as 0. On the next
        /// CheckRPAUpdate run, each program whose listed DateVersion is not 0 then counts as
        /// changed and is updated.
        /// </summary>
        public static void SaveLocalInfo(DataTable dt, string sFile, bool bSetZero) {
            string strWrite;
            string strOut;
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows) {
                if (bSetZero) {
                    strWrite = string.Format("{0}; {1}; {2}; {3}; {4}",
                    dr["Tip"].ToString().Trim(),
                    dr["AppName"].ToString().Trim(),
                    dr["Path"].ToString().Trim(),
                    dr["Version"].ToString().Trim(), 0);
                }
                else {
                    strWrite = string.Format("{0}; {1}; {2}; {3}; {4}",
                    dr["Tip"].ToString().Trim(),
                    dr["AppName"].ToString().Trim(),
                    dr["Path"].ToString().Trim(),
                    dr["Version"].ToString().Trim(),
                    dr["DateVersion"].ToString().Trim());
                }
                sb.AppendLine(strWrite);
            }

            if (ZipClass.CreateFromString(sb.ToString(), "upd.ini", sFile, "", out strOut) == false) {
                UpdaterHelpers.TrcLogUpdate("Error - Created backup zip file from streem", "");
            }
        }
        /// <summary>
        /// Normalises the schedule window and interval and stores them both in AppSettings and
        /// under a fixed HKCU registry subkey, which is created when missing. Period must be 5 to
        /// 1400 minutes, otherwise "30" is used. Times fall back to hours 6 and 8 through
        /// ConvertStringToTime. The method always returns true and sets no message.
        /// </summary>
        public static bool SaveNewParams(bool bSaveOib, string Oib, string TimeBeg, string TimeEnd, string Period, out string sMsg) {
            sMsg = "";
            string sTmp;
            string sTimBeg, sTimEnd;
            UpdaterHelpers.CheckIsStringInteger(Period, 5, 1400, "30", out sTmp);
            UpdaterHelpers.ConvertStringToTime(TimeBeg, 6, out sTimBeg);
            UpdaterHelpers.ConvertStringToTime(TimeEnd, 8, out sTimEnd);
            // Zero-padded "HH:mm:ss" strings sort the same way as the times they hold, so a string
            // compare finds an end that is not after the begin. For example, empty inputs give
            // "00:00:00" for both; these compare equal and the window resets to 06:00-08:00.
            if (string.Compare(sTimEnd, sTimBeg) <= 0) {
                sTimBeg = "06:00:00";
                sTimEnd = "08:00:00";
            }

            AppSettings.verifyOib = Oib;
            AppSettings.vrijemeFrom = sTimBeg;
            AppSettings.vrijemeTo = sTimEnd;
            // sTmp always holds digits here, so the conversion cannot fail; 30 minutes becomes
            // 1,800,000 ms.
            AppSettings.iAutoUpit = Convert.ToInt32(sTmp) * 60000;
            RegistryKey regLM = Registry.CurrentUser.CreateSubKey("SOFTWARE\\RIPOSHR\\RPA-UPDATER\\VER.02");
            if (regLM != null) {
                regLM.SetValue("AutomatskiUpit", sTmp);
                regLM.SetValue("dateTimePickerFrom", AppSettings.vrijemeFrom);
                regLM.SetValue("dateTimePickerTo", AppSettings.vrijemeTo);
                // The identifier is written to the registry only when bSaveOib is set, but
                // AppSettings.verifyOib is updated either way.
                if (bSaveOib) {
                    regLM.SetValue("verifyOib", AppSettings.verifyOib);
                }
                regLM.Close();
            }

            return true;
        }
        /// <summary>
        /// Refreshes licence settings from lc.txt for an identifier of at least 11 characters. Only
        /// the first matching row is used: its Firma and Note go to AppSettings, and its times and
        /// period pass through SaveNewParams, which also stores the identifier. On any failure
        /// AppSettings is left unchanged and the message is dropped.
        /// </summary>
        public static void CheckWebLicencParams(string sOib) {
            if (sOib.Length < 11) {
                return;
            }
            string sTmp = "";
            DataTable dtLc = UpdaterHelpers.CreateTableLc();
            if (UpdaterHelpers.CheckOibVerify(sOib, dtLc, out sTmp)) {
                foreach (DataRow dr in dtLc.Rows) {
                    AppSettings.verifyFirma = dr["Firma"].ToString().Trim();
                    // verifyCommand gates CheckRPAUpdate: an empty value, or one starting with
                    // 'D', makes it return without updating.
                    AppSettings.verifyCommand = dr["Note"].ToString().Trim();
                    UpdaterHelpers.SaveNewParams(true, sOib, dr["TimeBeg"].ToString(), dr["TimeEnd"].ToString(), dr["Period"].ToString(), out sTmp);
                    break;
                }
            }
        }
        /// <summary>
        /// Drops one trailing ".0": "1.2.0" becomes "1.2", "1.0" becomes "1", and "2.0.0" becomes
        /// "2.0". Null or empty input gives an empty string.
        /// </summary>
        public static string AppVersion(this string sVer) {
            if (string.IsNullOrEmpty(sVer)) {
                return string.Empty;
            }
            string s1 = "";
            if (Right(sVer, 2) == ".0") {
                s1 = sVer.Substring(0, sVer.Length - 2);
            }
            else {
                s1 = sVer;
            }
            return s1;
        }

        /// <summary>
        /// Adds an allow rule that gives the current Windows user full control, inherited by files
        /// and subfolders. Only the write of the new ACL is inside the try. Errors reading the
        /// current ACL, such as a missing folder, throw to the caller, while a failed write returns
        /// false.
        /// </summary>
        public static bool FolderPermissionsDown(string sFullFolderPath) {
            DirectorySecurity ds = Directory.GetAccessControl(sFullFolderPath);

            SecurityIdentifier userSid = WindowsIdentity.GetCurrent().User;
            ds.AddAccessRule(new FileSystemAccessRule(userSid, FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None, AccessControlType.Allow));
            try {
                Directory.SetAccessControl(sFullFolderPath, ds);
                return true;
            }
            catch (Exception){
                return false;
            }
        }
        /// <summary>
        /// Grants the named account full control on the folder through AddDirectorySecurity. Any
        /// exception, including an account name that cannot be resolved, becomes false with its
        /// message.
        /// </summary>
        public static bool FolderUserPermissionsDown(string sFullFolderPath, string sUser, out string sMsg) {
            sMsg = "";
            try {
                UpdaterHelpers.AddDirectorySecurity(sFullFolderPath, sUser, FileSystemRights.FullControl, AccessControlType.Allow);

                return true;
            }
            catch (Exception e) {
                sMsg = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Unlike FolderPermissionsDown, the rule built here has no inheritance flags. It applies
        /// to the folder itself and is not passed on to files or subfolders.
        /// </summary>
        public static void AddDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType) {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);
            // Get a DirectorySecurity object that represents the current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule(Account, Rights, ControlType));
            dInfo.SetAccessControl(dSecurity);
        }
        /// <summary>
        /// Removes an ACL entry on the specified directory for the specified account.
        /// </summary>
        public static void RemoveDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType) {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);
            // Get a DirectorySecurity object that represents the current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // Remove the FileSystemAccessRule from the security settings.
            dSecurity.RemoveAccessRule(new FileSystemAccessRule(Account, Rights, ControlType));
            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// Converts the FileSecurity to a DirectorySecurity, and grants "Everyone" full
        /// control of the directory with inheritance for all child objects.
        /// </summary>
        public static bool GrantAccess(string fullPath) {
            // A missing path counts as success, with nothing changed. The path is opened through
            // DirectoryInfo and the world SID gets full control. Only the ACL write is inside the
            // try: errors reading the ACL throw, while a failed write returns false.
            if (!File.Exists(fullPath)) {
                return true;
            }
            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();            
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            Thread.Sleep(50);

            try {
                dInfo.SetAccessControl(dSecurity);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// File.SetAttributes replaces the whole attribute set rather than adding to it. "R" makes
        /// the file read-only and clears hidden, and "H" does the reverse. Any other code, such as
        /// the "N" that callers pass, resets the file to Normal so it can be deleted or
        /// overwritten. A missing file is left alone.
        /// </summary>
        public static void SetFileAtribut(string fullPath, string sAtr) {
            if (!File.Exists(fullPath)) {
                return;
            }

            if (sAtr == "R") {
                File.SetAttributes(fullPath, FileAttributes.ReadOnly);
            }
            else
                if (sAtr == "H") {
                File.SetAttributes(fullPath, FileAttributes.Hidden);
            }
            else {
                File.SetAttributes(fullPath, FileAttributes.Normal);
            }
            Thread.Sleep(50);
        }

        /// <summary>
        /// Checks each installed program against the list in app.txt and runs UpdateApp for those
        /// whose DateVersion differs from the copy saved in updinfo.zip. It proceeds only when
        /// verifyCommand is set and does not start with 'D', and the stored identifier has at least
        /// 11 characters. AppSettings.bWorking is set while it runs, so a second call returns at
        /// once; every return after it is set clears it again.
        /// </summary>
        public static void CheckRPAUpdate() {
            if (AppSettings.verifyCommand.Length == 0 || AppSettings.verifyCommand[0] =='D') {
                return;
            }

            if (AppSettings.bWorking) {
                return;
            }
            AppSettings.bWorking = true;
            if (AppSettings.verifyOib.Length < 11) {
                UpdaterHelpers.TrcLogUpdate("OIB firme nije poznat..", "");
                AppSettings.bWorking = false;
                return;
            }
            string sTmp, strVer, sObjectName, sMsg, sFileName, sInfo;
            bool bFound;
            DataTable dtLocIn = UpdaterHelpers.CreateTableApp();
            DataTable dtLocInfo = UpdaterHelpers.CreateTableApp();
            DataTable dtRemInfo = UpdaterHelpers.CreateTableApp();

            sFileName = AppSettings.sStartupPath + "updinfo.zip";
            string remoteInfo = "";
            string sMsg1 = "";
            // remoteInfo first holds the downloaded app.txt. A reply of 26 characters or fewer
            // counts as a failed download.
            if (valnelia.webdata.ReadWebFileToString(AppSettings.URLBin, "app.txt", out sMsg1, out remoteInfo) && remoteInfo.Length > 26) {
                // dtLocIn receives every line of type "0". Only programs whose Path exists on this
                // machine are copied on into dtLocInfo.
                if (UpdaterHelpers.PopulateApp(remoteInfo, dtLocIn, "0") > 0) {
                    foreach (DataRow dr in dtLocIn.Rows) {
                        sObjectName = dr["AppName"].ToString().Trim();
                        sTmp = dr["Path"].ToString().Trim();
                        strVer = dr["Version"].ToString().Trim();
                        if (File.Exists(sTmp)) {
                            // Version "-7" asks for an extra check: the file's ProductName must
                            // equal AppName, otherwise the row is skipped as not installed.
                            if (strVer == "-7") {
                                FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(sTmp);
                                if (sObjectName != (fvi.ProductName ?? "").Trim()) {
                                    continue;
                                }
                            }
                            DataRow dr11 = dtLocInfo.NewRow();
                            dr11["Tip"] = dr["Tip"];
                            dr11["AppName"] = dr["AppName"];
                            dr11["Path"] = dr["Path"];
                            dr11["Version"] = dr["Version"];
                            dr11["DateVersion"] = dr["DateVersion"];
                            dtLocInfo.Rows.Add(dr11);
                        }
                    }
                }
                else {
                    UpdaterHelpers.TrcLogUpdate("Error - app creation app DataTable..", "");
                    AppSettings.bWorking = false;
                    return;
                }
            }
            else {
                UpdaterHelpers.TrcLogUpdate("Error - app Download data..", "");
                AppSettings.bWorking = false;
                return;
            }

            // None of the listed programs is installed here, so there is nothing to compare.
            if (dtLocInfo.Rows.Count == 0) {
                AppSettings.bWorking = false;
                return;
            }

            // On the first run there is no saved copy, so the current list itself is saved. Every
            // DateVersion then matches, and nothing is updated until app.txt changes.
            if (!File.Exists(sFileName)) {
                UpdaterHelpers.SaveLocalInfo(dtLocInfo, sFileName, false);
            }

            // remoteInfo is reused here for the saved upd.ini text. An empty result is treated as
            // a failed unzip.
            remoteInfo = ZipClass.UnZipFileToString(sFileName, "upd.ini", out sMsg);
            if (remoteInfo.Length == 0) {
                UpdaterHelpers.TrcLogUpdate("Error - local file upd.ini unZip for..", "");
                AppSettings.bWorking = false;
                return;
            }

            if (UpdaterHelpers.PopulateApp(remoteInfo, dtRemInfo, "0") > 0) {
                if (dtRemInfo.Rows.Count == 0) {
                    AppSettings.bWorking = false;
                    return;
                }
            }
            else {
                AppSettings.bWorking = false;
                return;
            }

            // For each installed program, a saved row with a different DateVersion triggers an
            // update. A program with no saved row is updated and then added. The saved zip is
            // rewritten only after UpdateApp succeeds, so a failed update is tried again on the
            // next call.
            foreach (DataRow dr2 in dtLocInfo.Rows) {
                sObjectName = dr2["AppName"].ToString().Trim();
                sInfo = dr2["DateVersion"].ToString().Trim();
                bFound = false;
                foreach (DataRow dr3 in dtRemInfo.Rows) {
                    if (sObjectName == dr3["AppName"].ToString().Trim()) {
                        bFound = true;
                        if (sInfo != dr3["DateVersion"].ToString().Trim()) {
                            if (UpdateApp(sObjectName)) {
                                dr3["DateVersion"] = dr2["DateVersion"];
                                // The old zip is deleted first because the new one is written only
                                // when no file is left at that path. If the delete fails, the new
                                // DateVersion is not recorded and the same update runs again next
                                // time.
                                if (File.Exists(sFileName)) {
                                    TryToDelete(sFileName, out sMsg);
                                }
                                Thread.Sleep(50);
                                if (!File.Exists(sFileName)) {
                                    SaveLocalInfo(dtRemInfo, sFileName, false);
                                }

                            }
                        }
                    }
                }

                if (!bFound) {
                    DataRow dr12 = dtRemInfo.NewRow();
                    dr12["Tip"] = dr2["Tip"];
                    dr12["AppName"] = dr2["AppName"];
                    dr12["Path"] = dr2["Path"];
                    dr12["Version"] = dr2["Version"];
                    dr12["DateVersion"] = dr2["DateVersion"];
                    if (UpdateApp(sObjectName)) {
                        dtRemInfo.Rows.Add(dr12);
                        if (File.Exists(sFileName)) {
                            TryToDelete(sFileName, out sMsg);
                        }
                        Thread.Sleep(50);
                        if (!File.Exists(sFileName)) {
                            SaveLocalInfo(dtRemInfo, sFileName, false);
                        }

                    }
                }
            }
            AppSettings.bWorking = false;
        }

        /// <summary>
        /// Downloads down.txt, keeps the lines tagged with appName and passes them to
        /// InstallUpdate. A failed download, a reply of 26 characters or fewer, or no matching
        /// lines returns false without installing anything.
        /// </summary>
        public static bool UpdateApp(string appName) {
            bool b = false;
            string outMsg = "";
            string remoteInfo = "";
            b = valnelia.webdata.ReadWebFileToString(AppSettings.URLBin, "down.txt", out outMsg, out remoteInfo);
            if (b && remoteInfo.Length > 26) {
                DataTable dtDown = UpdaterHelpers.CreateTableInfo();
                if (PopulateInfo(remoteInfo, dtDown, appName) > 0) {
                    b = InstallUpdate(dtDown);
                }
                else {
                    b = false;
                }
            }
            else {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Runs the rows in order as install steps chosen by the command column. Commands are
        /// compared exactly, and unknown ones do nothing. A row whose wayApp is "-1" is skipped,
        /// and "BreakWork" ends the run early with success. The first failing step logs and returns
        /// false, leaving earlier steps in place. destPart is the target of every step; sourPart is
        /// read only by the steps that need it.
        /// </summary>
        public static bool InstallUpdate(DataTable dtDown) {
            string sCommand, sWayApp, sProductName, sFileName, strMsg, sDestP, sSourP;
            foreach (DataRow dr in dtDown.Rows) {
                sProductName = sFileName = sDestP = sSourP = sWayApp = sCommand = "";
                sCommand = dr["command"].ToString();
                sWayApp = dr["wayApp"].ToString();
                sDestP = dr["destPart"].ToString();
                if (sWayApp == "-1") {
                    continue;
                }

                if (sCommand == "BreakWork") {
                    break;
                }

                // The product-name check is skipped when the sourPart file does not exist. A file
                // with a different ProductName aborts the whole install.
                if (sCommand == "CheckProductionName") {
                    sProductName = dr["sObject"].ToString().Trim();
                    sSourP = dr["sourPart"].ToString();
                    if (!File.Exists(sSourP)) {
                        continue;
                    }

                    FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(sSourP);
                    if (sProductName != (fvi.ProductName ?? "").Trim()) {
                        UpdaterHelpers.TrcLogUpdate("Error - Checking Production Name not passed..", sProductName);
                        return false;
                    }
                }

                // Moves the current destPart file aside to its timestamped .bkp name; nothing
                // happens when the file is absent.
                if (sCommand == "RenameArh") {
                    if (File.Exists(sDestP)) {
                        sFileName = UpdaterHelpers.sRenameArhFor(sDestP);
                        if (UpdaterHelpers.FileRename(sDestP, sFileName, true, out strMsg) == false) {
                            UpdaterHelpers.TrcLogUpdate("Error - File not renamed ->", sFileName);
                            return false;
                        }
                    }
                }

                // Downloads the file named like destPart from AppSettings.URLTxt into destPart's
                // folder and confirms it arrived. An existing destPart makes this step fail, so a
                // RenameArh row for the same path has to run before it.
                if (sCommand == "Download") {
                    if (!File.Exists(sDestP)) {
                        sFileName = Path.GetFileName(sDestP);
                        string sFilePath = Path.GetDirectoryName(sDestP) + @"\";

                        if (valnelia.webdata.downloadFromWeb(AppSettings.URLTxt, sFileName, sFilePath) == false || !File.Exists(sDestP)) {
                            UpdaterHelpers.TrcLogUpdate("Error - Download version file.. -> ", sDestP);
                            return false;
                        }
                    }
                    else {
                        UpdaterHelpers.TrcLogUpdate("Error - File exist and PC have to be reastart.. -> ", sSourP);
                        return false;
                    }
                }

                if (sCommand == "CreateFolder") {
                    if (UpdaterHelpers.CreateFolder(sDestP, out strMsg) == false) {
                        UpdaterHelpers.TrcLogUpdate(strMsg, sSourP);
                        return false;
                    }
                }
                if (sCommand == "unZip") {
                    sSourP = dr["sourPart"].ToString();
                    if (ZipClass.UnzipFile(sSourP, sDestP, out strMsg) == false) {
                        UpdaterHelpers.TrcLogUpdate(strMsg, sSourP);
                        return false;
                    }
                }
                // unZip2 skips the extraction when destPart already exists, whereas unZip always
                // extracts.
                if (sCommand == "unZip2") {
                    if (File.Exists(sDestP)) {
                        continue;
                    }
                    sSourP = dr["sourPart"].ToString();
                    if (ZipClass.UnzipFile(sSourP, sDestP, out strMsg) == false) {
                        UpdaterHelpers.TrcLogUpdate(strMsg, sSourP);
                        return false;
                    }
                }

                if (sCommand == "unZipD") {
                    sSourP = dr["sourPart"].ToString();
                    // destPart is appended directly to the desktop folder path, so it must begin
                    // with a separator: "\Tools" gives <Desktop>\Tools.
                    sDestP = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                    + dr["destPart"].ToString();
                    if (ZipClass.UnzipFile(sSourP, sDestP, out strMsg) == false) {
                        UpdaterHelpers.TrcLogUpdate(strMsg, sSourP);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds an empty DataTable from a spec such as "Name=Sabc,Cnt=I5,Ok=b1". That example
        /// gives a string column defaulting to "abc", an Int32 column defaulting to 5 and a Boolean
        /// column defaulting to true. Entries are separated by ',' and each must contain '='. The
        /// first character after '=' picks the type, and the trimmed rest is the default, so a
        /// default cannot contain a comma.
        /// </summary>
        public static DataTable strToDataTableB(string strToTable) {
            DataTable dataTb = new DataTable();
            string[] arrStr;
            string[] arrStr2;

            arrStr = strToTable.Split(',');
            int iTL = arrStr.Length;
            string sTip;
            string sVal;
            for (int j = 0; j < iTL; j++) {
                arrStr2 = arrStr[j].Split('=');
                DataColumn cl = new DataColumn();
                cl.ColumnName = arrStr2[0].Trim();
                cl.AllowDBNull = true;
                sVal = arrStr2[1].Trim();
                sTip = "";
                // sTip is everything after the type letter: for "I5" it is "5", and for a bare "I"
                // it stays empty.
                if (sVal.Length > 1) {
                    sTip = sVal.Substring(1, sVal.Length - 1).Trim();
                }

                // Type letters are B byte array, d Decimal, S String, I Int32, 6 Int64, b Boolean,
                // D DateTime and T TimeSpan. Any other letter gives a String whose default is the
                // text after the first character. Numbers and dates are parsed with the current
                // culture and throw when they do not parse.
                if (sVal.Length > 0) {
                    if (sVal[0] == 'B') {
                        cl.DataType = System.Type.GetType("System.Byte[]");
                        if (sTip.Length == 0) {
                            cl.DefaultValue = "";
                        }
                        else {
                            cl.DefaultValue = Encoding.UTF8.GetBytes(sTip);
                        }
                    }
                    else if (sVal[0] == 'd') {
                        cl.DataType = System.Type.GetType("System.Decimal");
                        if (sTip.Length == 0) {
                            cl.DefaultValue = 0;
                        }
                        else {
                            cl.DefaultValue = Convert.ToDecimal(sTip);
                        }
                    }
                    else if (sVal[0] == 'S') {
                        cl.DataType = System.Type.GetType("System.String");
                        cl.DefaultValue = sTip;
                    }
                    else if (sVal[0] == 'I') {
                        cl.DataType = System.Type.GetType("System.Int32");
                        if (sTip.Length == 0) {
                            cl.DefaultValue = null;
                        }
                        else {
                            cl.DefaultValue = Convert.ToInt32(sTip);
                        }
                    }
                    else if (sVal[0] == '6') {
                        cl.DataType = System.Type.GetType("System.Int64");
                        if (sTip.Length == 0) {
                            cl.DefaultValue = null;
                        }
                        else {
                            cl.DefaultValue = Convert.ToInt64(sTip);
                        }
                    }
                    else if (sVal[0] == 'b') {
                        cl.DataType = System.Type.GetType("System.Boolean");
                        if (sTip.Length == 0) {
                            // For Boolean, any text after 'b', even "0", gives true; only an empty
                            // default gives false.
                            cl.DefaultValue = false;
                        }
                        else {
                            cl.DefaultValue = true;
                        }
                    }
                    else if (sVal[0] == 'D') {
                        cl.DataType = System.Type.GetType("System.DateTime");
                        if (sTip.Length == 0) {
                            cl.DefaultValue = null;
                        }
                        else {
                            cl.DefaultValue = System.Convert.ToDateTime(sTip);
                        }
                    }
                    else if (sVal[0] == 'T') {
                        cl.DataType = System.Type.GetType("System.TimeSpan");
                        if (sTip.Length == 0) {
                            cl.DefaultValue = null;
                        }
                        else {
                            // Any TimeSpan default text gives a zero span; the text itself is not
                            // parsed.
                            cl.DefaultValue = new System.TimeSpan(0, 0, 0, 0, 0);
                        }
                    }
                    else {
                        cl.DataType = System.Type.GetType("System.String");
                        cl.DefaultValue = sTip;
                    }
                }
                else {
                    // An empty value after '=' gives a String column with an empty default.
                    cl.DataType = System.Type.GetType("System.String");
                    cl.DefaultValue = "";
                }
                dataTb.Columns.Add(cl);
            }
            return dataTb;
        }

        /// <summary>
        /// Returns a new row carrying the spec's default values. The row is detached, so it belongs
        /// to no table's Rows until added.
        /// </summary>
        public static DataRow strToDataRow(string strToTable) {
            DataTable dataTb = strToDataTableB(strToTable);
            return dataTb.NewRow();
        }

        /// <summary>
        /// Rewrites schinfo.zip from ScheduleTables.ScheduleTable, writing one line per row with 26
        /// fields, each followed by ';', in the order ReadScheduleData reads them. A failed delete
        /// of the old file is logged, and the write is still attempted. Text fields are written
        /// unchanged, so a value containing ';' shifts every later field when read back.
        /// </summary>
        public static void SaveLocalSchInfo() {
            string sOneSch;
            StringBuilder sb = new StringBuilder();
            string sFilePath = AppSettings.sStartupPath + "schinfo.zip";
            string strMsg;
            if (UpdaterHelpers.TryToDelete(sFilePath, out strMsg) == false) {
                UpdaterHelpers.TrcLogUpdate("Error - Delete zip info file: " + sFilePath + " - ", strMsg);
            }
            foreach (DataRow dr in ScheduleTables.ScheduleTable.Rows) {
                sOneSch = string.Empty;
                sOneSch = dr["Work"].ToString();
                sOneSch += ";";
                sOneSch += dr["Description"].ToString();
                sOneSch += ";";
                sOneSch += dr["Modul"].ToString();
                sOneSch += ";";
                sOneSch += dr["Params"].ToString();
                sOneSch += ";";
                sOneSch += dr["Access"].ToString();
                sOneSch += ";";
                sOneSch += dr["FullPath"].ToString();
                sOneSch += ";";
                sOneSch += dr["Privileges"].ToString();
                sOneSch += ";";
                // A DBNull date is written as an empty field, which reads back as DBNull because
                // it is shorter than 10 characters.
                if (dr["OneTime"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["OneTime"]);
                }

                sOneSch += ";";
                if (dr["Daily"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["Daily"]);
                }

                sOneSch += ";";
                sOneSch += dr["Weekly"].ToString();
                sOneSch += ";";
                sOneSch += dr["Monthly"].ToString();
                sOneSch += ";";
                sOneSch += dr["Repeat"].ToString();
                sOneSch += ";";
                sOneSch += dr["Stop"].ToString();
                sOneSch += ";";
                if (dr["Expire"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["Expire"]);
                }

                sOneSch += ";";
                sOneSch += dr["Fails"].ToString();
                sOneSch += ";";
                // Flags are written only as "True" or "False", the exact spelling ReadScheduleData
                // checks for.
                if (dr["Instance"].ToString() == "True") {
                    sOneSch += "True";
                }
                else {
                    sOneSch += "False";
                }
                sOneSch += ";";
                if (dr["Status"].ToString() == "True") {
                    sOneSch += "True";
                }
                else {
                    sOneSch += "False";
                }
                sOneSch += ";";
                if (dr["VrijemeOd"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["VrijemeOd"]);
                }

                sOneSch += ";";
                if (dr["VrijemeDo"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["VrijemeDo"]);
                }

                sOneSch += ";";
                if (dr["Finished"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["Finished"]);
                }

                sOneSch += ";";
                sOneSch += dr["Id"].ToString();
                sOneSch += ";";
                if (dr["StartedW"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["StartedW"]);
                }

                sOneSch += ";";
                sOneSch += dr["RepeatW"].ToString();
                sOneSch += ";";
                sOneSch += dr["FailsW"].ToString();
                sOneSch += ";";
                if (dr["Begin"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["Begin"]);
                }

                sOneSch += ";";
                if (dr["Attemp"] != System.DBNull.Value) {
                    sOneSch += string.Format("{0:yyyy-MM-dd HH:mm:ss}", (DateTime)dr["Attemp"]);
                }

                sOneSch += ";";
                // The trailing ';' makes Split return 27 pieces with the last one empty, which
                // meets the 26-field minimum when read back.
                sb.AppendLine(sOneSch);
            }

            if (ZipClass.CreateFromString(sb.ToString(), "sch.ini", sFilePath, "", out strMsg) == false) {
                UpdaterHelpers.TrcLogUpdate("Error - Created backup Schedule zip file from streem", "");
            }
        }

        /// <summary>
        /// Builds a 17-digit id from the local time down to milliseconds (yyyyMMddHHmmssfff), small
        /// enough to fit an Int64. Two calls within the same millisecond return the same id.
        /// </summary>
        public static string GetInt64ScheduleId() {
            DateTime d = DateTime.Now;
            return string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}{6:D3}", d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second, d.Millisecond);
        }

        /// <summary>
        /// Clears ScheduleTables.ScheduleTable and refills it from sch.ini inside schinfo.zip,
        /// returning the new row count. It skips lines that are empty, start with '#', are under 21
        /// characters or have fewer than 26 fields. Instance and Status become true only for the
        /// exact text "True".
        /// </summary>
        public static int ReadScheduleData() {
            ScheduleTables.ScheduleTable.Clear();
            string sOneSch, strMsg;
            DataRow dr;
            DateTime dt;
            string[] arrStr;
            int iTL;
            string sFileInfo = ZipClass.UnZipFileToString(AppSettings.sStartupPath + "schinfo.zip"
                , "sch.ini", out strMsg);
            using (StringReader sr = new StringReader(sFileInfo)) {
                sOneSch = string.Empty;
                while ((sOneSch = sr.ReadLine()) != null) {
                    if (sOneSch.Length > 0 && sOneSch[0] != '#') {
                        if (sOneSch.Length < 21) {
                            continue;
                        }

                        arrStr = sOneSch.Split(';');
                        iTL = arrStr.Count();
                        if (iTL >= 26) {

                            dr = ScheduleTables.ScheduleTable.NewRow();
                            dr["Work"] = arrStr[0];
                            dr["Description"] = arrStr[1];
                            dr["Modul"] = arrStr[2];
                            dr["Params"] = arrStr[3];
                            dr["Access"] = arrStr[4];
                            dr["FullPath"] = arrStr[5];
                            dr["Privileges"] = arrStr[6];
                            // A date field shorter than 10 characters becomes DBNull. Longer
                            // values are parsed with the invariant culture and the exact
                            // "yyyy-MM-dd HH:mm:ss" pattern, and any other layout also becomes
                            // DBNull.
                            if (arrStr[7].Length < 10) {
                                dr["OneTime"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[7], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["OneTime"] = dt;
                            }
                            else {
                                dr["OneTime"] = System.DBNull.Value;
                            }

                            if (arrStr[8].Length < 10) {
                                dr["Daily"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[8], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["Daily"] = dt;
                            }
                            else {
                                dr["Daily"] = System.DBNull.Value;
                            }

                            dr["Weekly"] = arrStr[9];
                            dr["Monthly"] = arrStr[10];
                            dr["Repeat"] = arrStr[11];
                            dr["Stop"] = arrStr[12];

                            if (arrStr[13].Length < 10) {
                                dr["Expire"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[13], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["Expire"] = dt;
                            }
                            else {
                                dr["Expire"] = System.DBNull.Value;
                            }

                            dr["Fails"] = arrStr[14];

                            if (arrStr[15] == "True") {
                                dr["Instance"] = true;
                            }
                            else {
                                dr["Instance"] = false;
                            }

                            if (arrStr[16] == "True") {
                                dr["Status"] = true;
                            }
                            else {
                                dr["Status"] = false;
                            }

                            if (arrStr[17].Length < 10) {
                                dr["VrijemeOd"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[17], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["VrijemeOd"] = dt;
                            }
                            else {
                                dr["VrijemeOd"] = System.DBNull.Value;
                            }

                            if (arrStr[18].Length < 10) {
                                dr["VrijemeDo"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[18], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["VrijemeDo"] = dt;
                            }
                            else {
                                dr["VrijemeDo"] = System.DBNull.Value;
                            }

                            if (arrStr[19].Length < 10) {
                                dr["Finished"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[19], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["Finished"] = dt;
                            }
                            else {
                                dr["Finished"] = System.DBNull.Value;
                            }

                            dr["Id"] = arrStr[20];
                            if (arrStr[21].Length < 10) {
                                dr["StartedW"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[21], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["StartedW"] = dt;
                            }
                            else {
                                dr["StartedW"] = System.DBNull.Value;
                            }

                            dr["RepeatW"] = arrStr[22];
                            dr["FailsW"] = arrStr[23];

                            if (arrStr[24].Length < 10) {
                                dr["Begin"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[24], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["Begin"] = dt;
                            }
                            else {
                                dr["Begin"] = System.DBNull.Value;
                            }

                            if (arrStr[25].Length < 10) {
                                dr["Attemp"] = System.DBNull.Value;
                            }
                            else if (DateTime.TryParseExact(arrStr[25], "yyyy-MM-dd HH:mm:ss",
                                         System.Globalization.CultureInfo.InvariantCulture,
                                         System.Globalization.DateTimeStyles.None, out dt)) {
                                dr["Attemp"] = dt;
                            }
                            else {
                                dr["Attemp"] = System.DBNull.Value;
                            }

                            ScheduleTables.ScheduleTable.Rows.Add(dr);
                        }
                    }
                }
            }
            return ScheduleTables.ScheduleTable.Rows.Count;
        }

        /// <summary>
        /// Starts the row's program and records the attempt in the row. It fails early when Modul
        /// is empty, which also sets Status false, or when a given FullPath does not exist. Without
        /// a FullPath, Modul itself is started. The arguments are Params followed by Access,
        /// separated by a space.
        /// </summary>
        public static bool StartSchedul(DataRow dr, bool bManual) {
            string sManually = string.Empty;
            bool bRes = true;

            if (bManual) {
                sManually = " - Manually";
            }
            DateTime dt = DateTime.Now;

            string sTmp;
            string sModul = dr["Modul"].ToString();
            if (sModul == "") {
                UpdaterHelpers.TrcLogUpdate("Error Started Schedule at: " + dt.ToString() + sManually,
                    sModul + " -> Module not Exist ??");
                dr["Status"] = false;
                return false;
            }
            // Run fields are cleared before the start, so an old Finished or StartedW cannot make
            // ScheduleLogic treat this run as done.
            dr["Finished"] = System.DBNull.Value;
            dr["StartedW"] = System.DBNull.Value;
            dr["Attemp"] = System.DBNull.Value;
            dr["RepeatW"] = "";

            sTmp = "";
            string sParams = dr["Params"].ToString();
            string sAccess = dr["Access"].ToString();
            if (sAccess.Length > 0) {
                sParams = sParams + " " + sAccess;
            }
            string sFullPath = dr["FullPath"].ToString();
            if (sFullPath.Length > 0) {
                if (!File.Exists(sFullPath)) {
                    UpdaterHelpers.TrcLogUpdate("Schedule Error started at: " + dt.ToString()
                        + ", Id=" + dr["Id"].ToString() + sManually,
                        sModul + " -> Error Process at path: " + sFullPath + " "
                        + sParams + " This path not exist ??");
                    return false;
                }
            }
            else {
                sFullPath = sModul;
            }

            string sPriv = dr["Privileges"].ToString();
            // Attemp is stamped before the start, so it is set whether or not the start succeeds.
            dr["Attemp"] = dt;
            try {
                var psi = new ProcessStartInfo();
                // Shell execution is what lets the window style and the "runas" verb take effect.
                psi.UseShellExecute = true;
                // Privileges are matched by prefix. "Hid", "Max" and "Min" choose the window
                // style, and "With" requests elevation through the runas verb while keeping a
                // normal window.
                if (sPriv.StartsWith("Hid")) {
                    psi.WindowStyle = ProcessWindowStyle.Hidden;
                }
                else if (sPriv.StartsWith("Max")) {
                    psi.WindowStyle = ProcessWindowStyle.Maximized;
                }
                else if (sPriv.StartsWith("Min")) {
                    psi.WindowStyle = ProcessWindowStyle.Minimized;
                }
                else {
                    psi.WindowStyle = ProcessWindowStyle.Normal;
                }
                if (sPriv.StartsWith("With")) {
                    psi.Verb = "runas";
                }
                psi.FileName = sFullPath;
                psi.Arguments = sParams;
                psi.ErrorDialog = true;
                Process p = Process.Start(psi);
                // The exit handler captures the row's Id, and EnableRaisingEvents must be true for
                // Exited to fire. Process_Exited then stamps Finished on the matching row.
                p.Exited += new EventHandler((object sender, EventArgs name) => Process_Exited(
                        dr["Id"].ToString(), sModul));
                p.EnableRaisingEvents = true;
                sTmp = "Schedule successfully started at path: " +
                sFullPath + " " + sParams;
            }
            catch (System.ComponentModel.Win32Exception wx) {
                sTmp = "Error Win32Exception Process finished with  error: "
                    + wx.Message + ", Error Code:" + wx.NativeErrorCode.ToString();
            }
            catch (Exception ex) {
                sTmp = "Error Process Exception finished with error: " + ex.Message;
            }

            // Both catch blocks produce text starting with "Error", which is how failure is
            // detected here. A message box appears only for manual starts. FailsW rises by one,
            // and a non-number counts as 0.
            if (sTmp.StartsWith("Error")) {
                bRes = false;
                if (bManual) {
                    MessageBox.Show("Error Schedule started at: " + dt.ToString()
                         + ", Id=" + dr["Id"].ToString() + sManually
                         + ", " + sModul + " -> " + sTmp);
                }
                int iFails = 0;
                if (!int.TryParse(dr["FailsW"].ToString(), out iFails)) {
                    iFails = 0;
                }
                iFails++;
                dr["FailsW"] = iFails;
                UpdaterHelpers.TrcLogUpdate("Schedule Error started at: " + dt.ToString()
                    + ", Id=" + dr["Id"].ToString() + sManually,
                    sModul + " -> " + sTmp);
            }
            else {
                // On success StartedW is set and FailsW is cleared. RepeatW was cleared before the
                // start, so this count ends at 1 after each successful start.
                dr["StartedW"] = DateTime.Now;
                dr["FailsW"] = "";
                int iRepeat = 0;
                if (!int.TryParse(dr["RepeatW"].ToString(), out iRepeat)) {
                    iRepeat = 0;
                }
                iRepeat++;
                dr["RepeatW"] = iRepeat;
                UpdaterHelpers.TrcLogUpdate("Schedule started at: " + dt.ToString()
                         + ", Id=" + dr["Id"].ToString() + sManually,
                    sModul + " -> " + sTmp);
            }
            return bRes;
        }

        /// <summary>
        /// Handles the exit of a scheduled process. Each row whose Id equals sId gets Finished set
        /// to now, and the whole schedule is saved again. An empty id does nothing.
        /// </summary>
        public static void Process_Exited(string sId, string ProcessName) {
            if (sId.Length > 0) {
                // Exit events come on pool threads: one at a time, so the last schinfo.zip written holds every Finished.
                lock (ScheduleTables.ScheduleTable) {
                    foreach (DataRow dr in ScheduleTables.ScheduleTable.Rows) {
                        if (dr["Id"].ToString() == sId) {
                            dr["Finished"] = System.DateTime.Now;
                            SaveLocalSchInfo();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts every row whose Id matches and returns the result of the last one started. An
        /// empty id returns false, while an id that matches no row returns true without starting
        /// anything.
        /// </summary>
        public static bool StartScheduleProces(string sIdSchedule) {
            bool bR = true;
            if (sIdSchedule.Length > 0) {
                foreach (DataRow dr in ScheduleTables.ScheduleTable.Rows) {
                    if (dr["Id"].ToString() == sIdSchedule) {
                        bR = StartSchedul(dr, false);
                    }
                }
            }
            else {
                bR = false;
            }

            return bR;
        }

        /// <summary>
        /// Scans the enabled rows and returns, through sIdSche and lMilSec, either a row to start
        /// now (lMilSec 0) or the row due soonest with the milliseconds until then. With nothing
        /// due, the id stays empty and the wait stays at 24 hours, 86,400,000 ms. The first row
        /// found due now wins, so table order sets priority. The method always returns true.
        /// </summary>
        public static bool ScheduleLogic(out string sIdSche, out long lMilSec) {
            sIdSche = string.Empty;
            lMilSec = 1000 * 60 * 60 * 24;
            bool bR = true;
            DateTime dT = DateTime.Now;
            DateTime dtDT = dT.Date;
            TimeSpan tsDT = dT.TimeOfDay;
            TimeSpan tsTmp = new System.TimeSpan(0, 0, 0, 0, 0);
            long lTmp = 0;
            string sModul = string.Empty;
            string sFullPath = string.Empty;
            string sParams = string.Empty;
            string sPriv = string.Empty;
            string sTip = string.Empty;
            string strMsg = string.Empty;
            foreach (DataRow dr in ScheduleTables.ScheduleTable.Rows) {
                if (dr["Status"].ToString() == "False") {
                    continue;
                }
                sModul = dr["Modul"].ToString();
                if (sModul == "") {
                    UpdaterHelpers.TrcLogUpdate("Error Started Schedule at: " + dT.ToString(),
                        "Module not Exist ?? Id=" + dr["Id"].ToString());
                    dr["Status"] = false;
                    continue;
                }
                sFullPath = dr["FullPath"].ToString();
                sParams = dr["Params"].ToString();
                sPriv = dr["Privileges"].ToString();
                // A row's kind comes from its first filled field, in the order OneTime, Daily,
                // Weekly, Monthly; a row with none of them is ignored.
                if (dr["OneTime"] != System.DBNull.Value) {
                    sTip = "OneTime";
                }
                else {
                    if (dr["Daily"] != System.DBNull.Value) {
                        sTip = "Daily";
                    }
                    else {
                        if (dr["Weekly"].ToString() != "") {
                            sTip = "Weekly";
                        }
                        else {
                            if (dr["Monthly"].ToString() != "") {
                                sTip = "Monthly";
                            }
                            else {
                                continue;
                            }
                        }
                    }
                }

                // sRes holds a reason to skip the row. Each check below may overwrite the previous
                // reason. Any non-empty value blocks the row for this pass only and does not
                // disable it.
                string sRes = string.Empty;

                if (dr["Begin"] != System.DBNull.Value) {
                    DateTime dt1 = (DateTime)dr["Begin"];
                    if (dt1 > dT) {
                        sRes = "Disabled by Begin data time..";
                    }
                }

                if (dr["Expire"] != System.DBNull.Value) {
                    DateTime dt1 = (DateTime)dr["Expire"];
                    if (dt1 < dT) {
                        sRes = "Disabled by begin Expire time..";
                    }
                }

                // Only Weekly and Monthly rows are limited to the VrijemeOd-VrijemeDo window, and
                // only the time-of-day part of those values is used.
                if (sTip == "Weekly" || sTip == "Monthly") {
                    if (dr["VrijemeOd"] != System.DBNull.Value) {
                        DateTime dt1 = (DateTime)dr["VrijemeOd"];
                        TimeSpan ts1 = dt1.TimeOfDay;
                        if (tsDT < ts1) {
                            sRes = "Disabled by Time FROM.. (sTip == Weekly || sTip == Monthly)";
                        }
                    }

                    if (dr["VrijemeDo"] != System.DBNull.Value) {
                        DateTime dt2 = (DateTime)dr["VrijemeDo"];
                        TimeSpan ts2 = dt2.TimeOfDay;
                        if (tsDT > ts2) {
                            sRes = "Disabled by Time TO.. (sTip == Weekly || sTip == Monthly)";
                        }
                    }
                }
                // When Instance is "False", a running process with the Modul name blocks another
                // start.
                if (dr["Instance"].ToString() == "False" && UpdaterHelpers.IfProcesExisByName(sModul, false, out strMsg) == 1) {
                    sRes = "Disabled by Instance..";
                }
                int iRepeat = 0;
                int iRepeatW = 0;
                int iFails = 0;
                int iFailsW = 0;
                if (!int.TryParse(dr["Repeat"].ToString(), out iRepeat)) {
                    iRepeat = 0;
                }
                if (!int.TryParse(dr["RepeatW"].ToString(), out iRepeatW)) {
                    iRepeatW = 0;
                }

                // Repeat and Fails each allow one more than their value. With Fails "2", the row
                // is blocked once FailsW reaches 4. A non-numeric limit counts as 0.
                if (iRepeatW > iRepeat + 1) {
                    sRes = "Disabled by Repeat number..";
                }

                if (!int.TryParse(dr["Fails"].ToString(), out iFails)) {
                    iFails = 0;
                }
                if (!int.TryParse(dr["FailsW"].ToString(), out iFailsW)) {
                    iFailsW = 0;
                }

                if (iFailsW > iFails + 1) {
                    sRes = "Disabled by Fails number..";
                }
                int iStop = 0;
                if (!int.TryParse(dr["Stop"].ToString(), out iStop)) {
                    iStop = 0;
                }

                // Stop is a run-time limit in minutes. With Stop "30" and StartedW 45 minutes ago,
                // 45 > 30, so the first running process with the Modul name is killed and the row
                // is skipped for this pass.
                if (iStop > 0 && dr["StartedW"] != System.DBNull.Value) {
                    TimeSpan tsStop = dT - (DateTime)dr["StartedW"];
                    if ((int)tsStop.TotalMinutes > iStop) {
                        if (UpdaterHelpers.IfProcesExisByName(sModul, false, out strMsg) == 1) {
                            UpdaterHelpers.IfProcesExisByName(sModul, true, out strMsg);
                            UpdaterHelpers.TrcLogUpdate("Schedule process killed  by Stop time in minutes at: " + dT.ToString() + ", Tipe: " + sTip
                            , " Modul: " + sModul + " , Path: " + sFullPath + " , Params: " + sParams);
                            continue;
                        }
                    }
                }

                if (sFullPath.Length > 0) {
                    if (!File.Exists(sFullPath)) {
                        sRes = "Error Process at path: " + sFullPath + " " + sParams + " This path not exist ??";
                    }
                }

                if (sRes.Length > 0) {
                    UpdaterHelpers.TrcLogUpdate("Schedule break at: " + dT.ToString()
                    + ", Tipe: " + sTip + ", Modul=" + sModul
                    , sRes);
                }
                else {
                    // A OneTime row with Finished set is done for good and gets Status false. A
                    // row that has started but not finished is left alone. Otherwise it runs now
                    // if its time has passed, or becomes the soonest candidate.
                    if (sTip == "OneTime") {
                        if (dr["Finished"] != System.DBNull.Value) {
                            dr["Status"] = false;
                            continue;
                        }
                        else {
                            if (dr["StartedW"] != System.DBNull.Value) {
                                continue;
                            }
                            DateTime dt1 = (DateTime)dr["OneTime"];
                            if (dt1 < dT) {
                                sIdSche = dr["Id"].ToString();
                                lMilSec = 0;
                                break;
                            }
                            else {
                                tsTmp = dt1 - dT;
                                lTmp = (long)(tsTmp.TotalMilliseconds);
                                if (lTmp < lMilSec) {
                                    lMilSec = lTmp;
                                    sIdSche = dr["Id"].ToString();
                                    continue;
                                }
                            }
                        }
                    }
                    else {
                        // Daily uses only the time of day of the Daily value. A row that already
                        // started today waits for that time tomorrow: with 08:00 and now 09:15 the
                        // wait is 22 h 45 min, or 81,900,000 ms. A start on an earlier day clears
                        // the run fields so the row can run again today.
                        if (sTip == "Daily") {
                            DateTime dtD1 = (DateTime)dr["Daily"];
                            TimeSpan tsD1 = dtD1.TimeOfDay;
                            if (dr["StartedW"] != System.DBNull.Value) {
                                DateTime dtS1 = (DateTime)dr["StartedW"];
                                if (dtS1.Date == dtDT) {
                                    // If the row started today and the daily time has not yet
                                    // passed, it is skipped without becoming a candidate.
                                    if (tsD1 >= tsDT) {
                                        continue;
                                    }
                                    else {
                                        DateTime dtNext = dtDT.AddDays(1);
                                        tsTmp = (dtNext + tsD1) - dT;
                                        lTmp = (long)(tsTmp.TotalMilliseconds);
                                        if (lTmp < lMilSec) {
                                            lMilSec = lTmp;
                                            sIdSche = dr["Id"].ToString();
                                            continue;
                                        }
                                    }
                                    continue;
                                }
                                else {
                                    dr["Finished"] = System.DBNull.Value;
                                    dr["StartedW"] = System.DBNull.Value;
                                    dr["Attemp"] = System.DBNull.Value;
                                    dr["RepeatW"] = "";
                                    dr["FailsW"] = "";
                                }
                            }
                            // If the row has not started today, a daily time already past means it
                            // runs now; otherwise the time left until it becomes the candidate
                            // wait.
                            if (tsD1 < tsDT) {
                                sIdSche = dr["Id"].ToString();
                                lMilSec = 0;
                                break;
                            }
                            else {
                                tsTmp = tsD1 - tsDT;
                                lTmp = (long)(tsTmp.TotalMilliseconds);
                                if (lTmp < lMilSec) {
                                    lMilSec = lTmp;
                                    sIdSche = dr["Id"].ToString();
                                    continue;
                                }
                            }
                        }
                    }
                    if (sTip == "Weekly") {
                        // DayOfWeek counts Sunday as 0 through Saturday as 6, so the Weekly field
                        // must hold that digit. Weekly and Monthly rows never set a wait; they are
                        // started only on their own day, and then at once.
                        string sScheWek = ((int)dtDT.DayOfWeek).ToString("d");
                        if (dr["Weekly"].ToString() != sScheWek) {
                            continue;
                        }
                        else {
                            // Finished today means done for today. Finished on an earlier day
                            // clears the run fields. Started but unfinished is left alone.
                            // Otherwise the row runs now.
                            if (dr["Finished"] != System.DBNull.Value) {
                                DateTime dtF1 = (DateTime)dr["Finished"];
                                if (dtF1.Date == dtDT) {
                                    continue;
                                }
                                else {
                                    dr["Finished"] = System.DBNull.Value;
                                    dr["StartedW"] = System.DBNull.Value;
                                    dr["Attemp"] = System.DBNull.Value;
                                    dr["RepeatW"] = "";
                                    dr["FailsW"] = "";
                                }
                            }
                            else {
                                if (dr["StartedW"] != System.DBNull.Value) {
                                    continue;
                                }
                            }

                            sIdSche = dr["Id"].ToString();
                            lMilSec = 0;
                            break;
                        }
                    }
                    if (sTip == "Monthly") {
                        // Monthly holds a day of the month that is compared with today's day. A
                        // value like 31 matches only in months that have that day, and a
                        // non-number becomes 0 and never matches.
                        int iCDay = dtDT.Day;
                        int iSDay = 0;
                        if (!int.TryParse(dr["Monthly"].ToString(), out iSDay)) {
                            iSDay = 0;
                        }

                        if (iSDay == iCDay) {
                            if (dr["Finished"] != System.DBNull.Value) {
                                DateTime dtF1 = (DateTime)dr["Finished"];
                                if (dtF1.Date == dtDT) {
                                    continue;
                                }
                                else {
                                    dr["Finished"] = System.DBNull.Value;
                                    dr["StartedW"] = System.DBNull.Value;
                                    dr["Attemp"] = System.DBNull.Value;
                                    dr["RepeatW"] = "";
                                    dr["FailsW"] = "";
                                }
                            }
                            else {
                                if (dr["StartedW"] != System.DBNull.Value) {
                                    continue;
                                }
                            }

                            sIdSche = dr["Id"].ToString();
                            lMilSec = 0;
                            break;
                        }
                    }
                }
            }
            return bR;
        }
        }
    }
