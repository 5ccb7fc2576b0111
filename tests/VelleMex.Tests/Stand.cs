using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using VelleMex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelleMex.Tests
{
    // The update server's stand-in on a folder of its own, and the program's settings pointed at it.
    public static class Stand
    {
        public static readonly string Top = FindTop();
        public static readonly string Served = Path.Combine(Path.GetTempPath(), "vellemex-served-" + Process.GetCurrentProcess().Id);
        public static readonly int Port = FreePort();
        public const string Oib = "12345678903";
        static Process server;

        static string FindTop()
        {
            string s = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(s, "stubs", "update_server.py")))
                s = Path.GetDirectoryName(s.TrimEnd('/'));
            return s;
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        // Starts the server once, clears the served folder and the program's own folders, and
        // resets the settings that the tests change.
        public static void Reset()
        {
            if (Directory.Exists(Served))
                Directory.Delete(Served, true);
            Directory.CreateDirectory(Path.Combine(Served, "BinLog"));
            Directory.CreateDirectory(Path.Combine(Served, "VelleMex"));
            foreach (string d in new[] { "c:", "C:" })
                if (Directory.Exists(d))
                    Directory.Delete(d, true);
            Directory.CreateDirectory(AppSettings.sStartupPath);
            Directory.CreateDirectory(@"C:\ZENTEMEX\Manager\Updater\DownLd");
            if (server == null)
            {
                server = Process.Start(new ProcessStartInfo("python3",
                    "\"" + Path.Combine(Top, "stubs", "update_server.py") + "\" " + Port + " \"" + Served + "\"") { UseShellExecute = false });
                // xunit runs the tests in an AppDomain of its own and unloads it when the run ends.
                AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Kill();
                Until(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } }, 10000);
            }
            AppSettings.URLBin = "http://127.0.0.1:" + Port + "/BinLog/";
            AppSettings.URLTxt = "http://127.0.0.1:" + Port + "/VelleMex/";
            AppSettings.verifyOib = Oib;
            AppSettings.verifyCommand = "D";
            AppSettings.bWorking = false;
            AppSettings.bConfigForm = false;
            AppSettings.bLogFiles = false;
        }

        public static void Serve(string sFile, string sText)
        {
            File.WriteAllText(Path.Combine(Served, sFile), sText);
        }

        // A file at a Windows-style path, as the program's own paths are (MONO_IOMAP=all).
        public static void Write(string sPath, string sText)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllText(sPath, sText);
        }

        // Pumps the form's messages until cond holds.
        public static bool Until(Func<bool> cond, int iMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMs);
            while (!cond())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        // An installed application (App) with an older local record than app.txt on the server, and
        // down.txt steps that put the server's copy in its place.
        public const string AppPath = @"c:\tst\App\app.exe";
        public static void ServeUpdate()
        {
            string sMsg;
            Write(AppPath, "old");
            ZipClass.CreateFromString("0; App; " + AppPath + "; 1; 2020-01-01", "upd.ini", AppSettings.sStartupPath + "updinfo.zip", "", out sMsg);
            Serve(@"BinLog/app.txt", "0;App;" + AppPath + ";1;2021-06-01\r\n");
            Serve(@"BinLog/down.txt", Step("RenameArh", AppPath, "-") + Step("Download", AppPath, "-"));
            Serve(@"VelleMex/app.exe", "new");
        }

        // One row of down.txt / upld.txt for App.
        public static string Step(string sCommand, string sDest, string sSour)
        {
            return "|wayApp|1|dVer|1|sObject|App|URL|dflt|destPart|" + sDest + "|procToEnd|App|sourPart|" + sSour + "|command|" + sCommand + "|\r\n";
        }

        // VelleMex.exe started as stubs/start.sh starts it, in the run folder.
        public static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VelleMex.exe");
        public static Process StartExe()
        {
            Directory.CreateDirectory(Path.Combine(Top, "run"));
            string sMono = Exe.Replace(".exe", "");     // mono named as start.sh names it
            if (!File.Exists(sMono))
                File.Copy(Process.GetCurrentProcess().MainModule.FileName, sMono);
            ProcessStartInfo psi = new ProcessStartInfo(sMono, "\"" + Exe + "\"");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = Path.Combine(Top, "run");
            psi.EnvironmentVariables["PATH"] = Path.Combine(Top, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH");
            return Process.Start(psi);
        }

        public static T Ctl<T>(Form f, string sName) where T : Control
        {
            return (T)f.Controls.Find(sName, true)[0];
        }
    }
}
