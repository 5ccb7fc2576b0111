/*
 * Drives the forms through xUnit tests. The constructor calls Stand.Reset, and xUnit runs it
 * before every test. The tests cover config save, the verification path through the password
 * dialog, a manual update gated by the licence command, the log viewer and the About box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using VelleMex;
using Xunit;

namespace VelleMex.Tests
{
    public class FormsTests
    {
        public FormsTests()
        {
            Stand.Reset();
        }

        [Fact]
        public void ConfigSaveWritesTheRegistryValuesMainReads()
        {
            // A shown modeless form is disposed when Close is called, so the Save click's Close
            // makes the IsDisposed check hold.
            RPA_CONFIG f = new RPA_CONFIG();
            f.Show();
            Stand.Ctl<TextBox>(f, "textOib").Text = Stand.Oib;
            Stand.Ctl<DateTimePicker>(f, "dateTimePickerFrom").Value = DateTime.Today.AddHours(7);
            Stand.Ctl<DateTimePicker>(f, "dateTimePickerTo").Value = DateTime.Today.AddHours(9).AddMinutes(30);
            Stand.Ctl<TextBox>(f, "textPeriod").Text = "45";
            Stand.Ctl<Button>(f, "buttonSave").PerformClick();

            Assert.True(f.IsDisposed);
            // OpenSubKey gives null if Save wrote no such key, and the next line then fails.
            RegistryKey aKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\RIPOSHR\\RPA-UPDATER\\VER.02");
            Assert.Equal(Stand.Oib, aKey.GetValue("verifyOib"));
            Assert.Equal("07:00:00", aKey.GetValue("dateTimePickerFrom"));
            Assert.Equal("09:30:00", aKey.GetValue("dateTimePickerTo"));
            // The period is stored as the typed minutes text.
            Assert.Equal("45", aKey.GetValue("AutomatskiUpit"));
            aKey.Close();
        }

        [Fact]
        public void ConfigVerificationOpensTheVerifyScreenBehindItsPassword()
        {
            Form fPwd = null, fVerify = null;
            // The Windows Forms timer ticks on the UI thread while the modal dialogs run their
            // message loops, so it can find and drive them.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) => {
                foreach (Form o in Application.OpenForms.Cast<Form>().ToList()) {
                    if (o is RPA_VERIFY) {
                        fVerify = o;
                        o.Close();
                    }
                    else if (o is RPA_PWD && fPwd == null) {
                        fPwd = o;
                        // The text is PwdConfig with R before it and i after it.
                        Stand.Ctl<TextBox>(o, "textPwd").Text = "R" + AppSettings.PwdConfig + "i";
                        // Clicked after this tick: a timer doesn't tick again while its handler runs.
                        o.BeginInvoke((Action)(() => Stand.Ctl<Button>(o, "buttonPwd").PerformClick()));
                    }
                }
            };
            t.Start();
            RPA_CONFIG f = new RPA_CONFIG();
            f.Show();
            // This click blocks in RPA_PWD's ShowDialog while the timer drives the dialogs, so the
            // lines below run after the whole flow.
            Stand.Ctl<Button>(f, "buttonVerification").PerformClick();
            t.Stop();
            f.Close();
            Assert.NotNull(fVerify);
            // After the flow iPwdCall is back at 0, so the 5 set by the button does not remain.
            Assert.Equal(0, AppSettings.iPwdCall);
            // A closed dialog that is left undisposed ends the program when it is finalized with an Owner (Mono).
            Assert.True(fPwd.IsDisposed && fVerify.IsDisposed);
        }

        [Fact]
        public void ManualUpdateReplacesTheAppOnlyBehindTheLicenceCommand()
        {
            Stand.ServeUpdate();
            // Bad comes first and has no steps in down.txt, so its update fails; its record stays.
            string sMsg;
            Stand.Write(@"c:\tst\Bad\bad.exe", "old");
            // The zipped record lists Bad, then App, both dated 2020-01-01; the served app.txt
            // offers 2021-06-01 for each, so both look out of date.
            ZipClass.CreateFromString("0; Bad; c:\\tst\\Bad\\bad.exe; 1; 2020-01-01\r\n0; App; " + Stand.AppPath + "; 1; 2020-01-01", "upd.ini", AppSettings.sStartupPath + "updinfo.zip", "", out sMsg);
            Stand.Serve(@"BinLog/app.txt", "0;Bad;c:\\tst\\Bad\\bad.exe;1;2021-06-01\r\n0;App;" + Stand.AppPath + ";1;2021-06-01\r\n");
            RPA_UPDATE f = new RPA_UPDATE();
            f.Show();
            Button start = Stand.Ctl<Button>(f, "buttonStart");
            TextBox info = Stand.Ctl<TextBox>(f, "textInfo");

            // With no licence command set, this first click leaves the app file at "old" and the
            // record at 2020-01-01.
            start.PerformClick();
            Assert.Equal("old", File.ReadAllText(Stand.AppPath));
            Assert.Contains("2020-01-01", info.Text);

            // In this test, setting verifyCommand to H is what lets the second click install the
            // served file.
            AppSettings.verifyCommand = "H";
            start.PerformClick();
            Assert.Equal("new", File.ReadAllText(Stand.AppPath));
            // The replaced file is kept as one app*.exe.bkp beside it, still holding "old".
            Assert.Equal("old", File.ReadAllText(Directory.GetFiles(@"c:\tst\App", "app*.exe.bkp").Single()));
            Assert.Contains("App; " + Stand.AppPath + "; 1; 2021-06-01", info.Text);
            // Bad's failure keeps its 2020 line in the record while App's line moves to 2021, and
            // bWorking is cleared after the run.
            Assert.Contains("Bad; c:\\tst\\Bad\\bad.exe; 1; 2020-01-01", info.Text);
            Assert.False(AppSettings.bWorking);
            f.Close();
        }

        [Fact]
        public void LogViewerShowsTheNewestLogAndClearsItsFlag()
        {
            RPA_LOG_FILES f = new RPA_LOG_FILES();
            f.Show();
            // At first no log exists in the startup folder, so the list is empty and the text box
            // blank.
            Assert.Empty(Stand.Ctl<ListBox>(f, "listFiles").Items);
            Assert.Equal("", Stand.Ctl<TextBox>(f, "textLog").Text);
            f.Close();

            // TrcLogUpdate writes this month's RPA<yyyyMM>Updater.log, which is then the newest
            // file and is selected on load.
            UpdaterHelpers.TrcLogUpdate("Test line..", "seen");
            AppSettings.bLogFiles = true;
            f = new RPA_LOG_FILES();
            f.Show();
            Assert.Equal(string.Format("RPA{0:yyyyMM}Updater.log", DateTime.Now), Stand.Ctl<ListBox>(f, "listFiles").SelectedItem);
            Assert.Contains("Test line..", Stand.Ctl<TextBox>(f, "textLog").Text);
            f.Close();
            // FormClosed clears the flag that was set above.
            Assert.False(AppSettings.bLogFiles);
        }

        [Fact]
        public void AboutShowsTheAssemblyVersion()
        {
            AboutBox f = new AboutBox();
            // The form is never shown, so the constructor alone fills the labels from the
            // assembly's version and description attribute.
            Assert.Equal("Version " + typeof(AppSettings).Assembly.GetName().Version, Stand.Ctl<Label>(f, "labelVersion").Text);
            Assert.Equal("VelleMex - Install and Update Aplication", Stand.Ctl<Label>(f, "labelDescription").Text);
            f.Dispose();
        }
    }
}
