/*
 * Starts VelleMex.exe as a real process to check two things: a second copy exits while one is
 * running, and a restart handed to the shell comes up once the first copy is gone. The server URLs
 * go into the registry key the exe reads, and liveness is read from /proc.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using VelleMex;
using Xunit;

namespace VelleMex.Tests
{
    public class StartTests
    {
        [Fact]
        public void RunsAsOneInstanceAndRestartsThroughTheShell()
        {
            Stand.Reset();
            RegistryKey aKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\RIPOSHR\\RPA-UPDATER\\VER.02");
            aKey.SetValue("URLBin", AppSettings.URLBin);
            aKey.SetValue("URLTxt", AppSettings.URLTxt);
            aKey.Close();
            Process first = Stand.StartExe();
            Process shell = null;
            try {
                // The first copy must still be running after five seconds, while the second must
                // exit within twenty.
                Assert.False(first.WaitForExit(5000));
                Assert.True(Stand.StartExe().WaitForExit(20000));

                // Restart Updater: the shell becomes the exe once the first has exited. Read off
                // /proc: Mono names a child of its own after the file it started.
                shell = Process.Start(new ProcessStartInfo(Path.Combine(Stand.Top, "stubs", "cmd.exe"),
                    "/C ping 127.0.0.1 -n 3 && \"" + Stand.Exe + "\"") { UseShellExecute = false });
                // Killing the first copy clears the way for the exe the shell starts.
                first.Kill();
                first.WaitForExit();
                Func<bool> running = () => {
                    try {
                        string sStat = File.ReadAllText("/proc/" + shell.Id + "/stat");
                        // A Z state after the name means the process has exited but has not been
                        // reaped, so it does not count as running.
                        return sStat.Contains("(VelleMex) ") && !sStat.Contains("(VelleMex) Z");
                    }
                    catch (IOException) {
                        return false;
                    }
                };
                Assert.True(Stand.Until(running, 20000));
                // Checking again three seconds later shows that the restarted exe stays up.
                Thread.Sleep(3000);
                Assert.True(running());
            }
            finally {
                foreach (Process p in new[] { first, shell })
                    if (p != null && !p.HasExited)
                        p.Kill();
            }
        }
    }
}
