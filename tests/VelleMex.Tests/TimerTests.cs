/*
 * Drives ProcessIcon's timer handlers directly, against a schedule in schinfo.zip and an update
 * served over HTTP. The schedule test checks which items start and get a finish time written back.
 * The update test checks that an update runs only with the right command inside the time window,
 * and that bWorking is cleared afterwards.
 */
using System;
using System.IO;
using System.Linq;
using VelleMex;
using Xunit;

namespace VelleMex.Tests
{
    public class TimerTests
    {
        public TimerTests()
        {
            Stand.Reset();
        }

        // One sch.ini line as ReadScheduleData reads it (26 fields); the program is a script that
        // writes its Id into a mark file.
        static string Item(string sId, string sOneTime, string sDaily, string sExpire, string sBegin, string sMark)
        {
            // The Id goes into Params as well as into the Id column. OneTime, Daily, Expire and
            // Begin take the given timestamps, and the other fields stay empty apart from Hid and
            // the two True flags.
            return "W;Test;mark;" + sId + ";;" + sMark + ";Hid;" + sOneTime + ";" + sDaily + ";;;;;" + sExpire
                + ";;True;True;;;;" + sId + ";;;;" + sBegin + ";;";
        }

        static string Time(double dDays)
        {
            // Offsets are in days: -0.001 is about 86 seconds ago, and -0.0005 about 43 seconds
            // ago.
            return string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now.AddDays(dDays));
        }

        [Fact]
        public void ScheduleStartsTheItemsDueAndWritesFinished()
        {
            string sDir = Path.Combine(Stand.Served, "sch");
            Directory.CreateDirectory(sDir);
            string sMark = Path.Combine(sDir, "mark.sh");
            File.WriteAllText(sMark, "#!/bin/sh\necho $1 >> " + sDir + "/marks\n");
            System.Diagnostics.Process.Start("chmod", "+x " + sMark).WaitForExit();

            string sMsg;
            // Item 1 is a one-time run already due. Item 2 is due and lies between its begin
            // (yesterday) and its expiry (tomorrow). Item 3 expired after it fell due, item 4 runs
            // daily at 23:59:59 today and has not been reached, and item 5 has no script, so only
            // 1 and 2 should finish.
            ZipClass.CreateFromString(Item("1", Time(-0.001), "", "", "", sMark) + "\r\n"
                + Item("2", Time(-0.001), "", Time(1), Time(-1), sMark) + "\r\n"
                + Item("3", Time(-0.001), "", Time(-0.0005), "", sMark) + "\r\n"
                + Item("4", "", DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59", "", "", sMark) + "\r\n"
                + Item("5", Time(-0.001), "", "", "", "") + "\r\n",      // no program "mark" to start: fails
                "sch.ini", AppSettings.sStartupPath + "schinfo.zip", "", out sMsg);
            // The table is built empty from the column schema before ReadScheduleData fills it,
            // and the call's return value is the number of rows read.
            ScheduleTables.ScheduleTable = UpdaterHelpers.strToDataTableB("Work=S,Description=S,Modul=S,Params=S,Access=S,FullPath=S,Privileges=S,OneTime=D,Daily=D,Weekly=S,Monthly=S,Repeat=S,Stop=S,Expire=D,Fails=S,Instance=b,Status=b,VrijemeOd=D,VrijemeDo=D,Finished=D,Id=S,StartedW=D,RepeatW=S,FailsW=S,Begin=D,Attemp=D");
            Assert.Equal(5, UpdaterHelpers.ReadScheduleData());

            ProcessIcon pi = new ProcessIcon();
            pi.Display();
            // An item that fails to start is stopped by its fail limit, and the tick ends.
            Assert.True(System.Threading.Tasks.Task.Run(() => pi.CheckDeleteFor(null, null)).Wait(20000));
            pi.Dispose();

            // Field 19 is Finished and field 20 the Id, so this lists, in file order, the Ids
            // whose finish time has been written.
            Func<string[]> finished = () => ZipClass.UnZipFileToString(AppSettings.sStartupPath + "schinfo.zip", "sch.ini", out sMsg)
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Split(';')[19] != "").Select(s => s.Split(';')[20]).ToArray();
            // The exit handlers rewrite schinfo.zip: a read that meets it deleted or half-written is "not yet".
            Assert.True(Stand.Until(() => {
                try { return finished().Length == 2; }
                catch (IOException) { return false; }
                catch (InvalidDataException) { return false; }
            }, 10000));
            Assert.Equal(new[] { "1", "2" }, finished());
            // The scripts run as separate processes and can append in either order, so the marks
            // are sorted before comparing.
            Assert.Equal(new[] { "1", "2" }, File.ReadAllLines(Path.Combine(sDir, "marks")).OrderBy(s => s));
        }

        [Fact]
        public void AutoUpdateRunsInsideTheWindowUnlessManualOnly()
        {
            Stand.ServeUpdate();
            ProcessIcon pi = new ProcessIcon();
            // The window is put in the half of the day the current hour is not in, so the first
            // call falls outside it.
            bool bMorning = DateTime.Now.Hour < 12;

            AppSettings.verifyCommand = "R";
            AppSettings.vrijemeFrom = bMorning ? "12:00:00" : "00:00:00";
            AppSettings.vrijemeTo = bMorning ? "23:59:59" : "11:59:59";
            pi.DisplayTimeEvent(null, null);
            Assert.Equal("old", File.ReadAllText(Stand.AppPath));

            // H with an all-day window also leaves the installed file unchanged.
            AppSettings.verifyCommand = "H";
            AppSettings.vrijemeFrom = "00:00:00";
            AppSettings.vrijemeTo = "23:59:59";
            pi.DisplayTimeEvent(null, null);
            Assert.Equal("old", File.ReadAllText(Stand.AppPath));

            AppSettings.verifyCommand = "R";
            // R inside the window runs the down.txt steps, RenameArh then Download, which replace
            // the old file with the served copy.
            pi.DisplayTimeEvent(null, null);
            Assert.Equal("new", File.ReadAllText(Stand.AppPath));
            Assert.False(AppSettings.bWorking);
            pi.Dispose();

            // A check that stops early, here for a missing company id, leaves the flag clear.
            AppSettings.verifyOib = "";
            UpdaterHelpers.CheckRPAUpdate();
            Assert.False(AppSettings.bWorking);
        }
    }
}
