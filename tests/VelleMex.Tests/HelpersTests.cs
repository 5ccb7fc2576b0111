/*
 * Exercises the updater's zip, XML-scan, OIB and settings helpers against the folders and settings
 * that Stand.Reset prepares. The zip tests write archives under AppSettings.sStartupPath and read
 * them back through ZipClass, so each assertion covers both the writing and the reading side. The
 * scan, OIB and licence tests also check static state (XmlScanState, AppSettings), where the
 * helpers leave their results and error text.
 */
using System;
using System.IO;
using VelleMex;
using Xunit;

namespace VelleMex.Tests
{
    public class HelpersTests
    {
        public HelpersTests()
        {
            // xUnit builds a new instance for every test, so each test starts from wiped program
            // folders and default settings.
            Stand.Reset();
        }

        [Fact]
        public void ZipFromStringReadsBack()
        {
            string sMsg;
            string sZip = AppSettings.sStartupPath + "t.zip";
            Assert.True(ZipClass.CreateFromString("line one\r\nčćž", "upd.ini", sZip, "", out sMsg));
            Assert.Equal("line one\r\nčćž", ZipClass.UnZipFileToString(sZip, "upd.ini", out sMsg));
            // An entry name the archive lacks gives an empty string rather than an exception, and
            // the reason is left in sMsg.
            Assert.Equal("", ZipClass.UnZipFileToString(sZip, "other.ini", out sMsg));
            Assert.StartsWith("File not exist in Zip", sMsg);
        }

        [Fact]
        public void UnzipFileKeepsSameTimeAndMovesOtherAside()
        {
            string sMsg;
            string sZip = AppSettings.sStartupPath + "v.zip";
            string sDest = @"c:\tst\a.txt";
            ZipClass.CreateFromString("new", "a.txt", sZip, "", out sMsg);
            Directory.CreateDirectory(@"c:\tst");
            // The first extraction finds no local file and simply writes it.
            Assert.True(ZipClass.UnzipFile(sZip, sDest, out sMsg));
            Assert.Equal("new", File.ReadAllText(sDest));

            // Unzipping again over the file the extraction just wrote counts as the same version,
            // so nothing is moved aside.
            Assert.True(ZipClass.UnzipFile(sZip, sDest, out sMsg));
            Assert.StartsWith("File Version in Zip/Local is same", sMsg);
            Assert.False(File.Exists(@"c:\tst\_a.txt"));

            File.WriteAllText(sDest, "old");
            // Backdating the local copy makes it differ from the zip entry, so the next extraction
            // keeps the old file as _a.txt beside the new one.
            File.SetLastWriteTime(sDest, new DateTime(2020, 1, 1));
            Assert.True(ZipClass.UnzipFile(sZip, sDest, out sMsg));
            Assert.Equal("old", File.ReadAllText(@"c:\tst\_a.txt"));
            Assert.Equal("new", File.ReadAllText(sDest));

            // A name that the zip doesn't hold is an error, not a success.
            Assert.False(ZipClass.UnzipFile(sZip, @"c:\tst\b.txt", out sMsg));
            Assert.False(File.Exists(@"c:\tst\b.txt"));

            // A damaged entry fails the extraction, and the file moved aside comes back.
            string sBad = AppSettings.sStartupPath + "bad.zip";
            // Zips the current a.txt so the archive holds a real deflated entry whose data can
            // then be spoiled.
            ZipClass.ZipAddOneFile(sDest, sBad, "", true, out sMsg);
            byte[] b = File.ReadAllBytes(sBad);
            // In a zip local file header the fixed part is 30 bytes, with the name length at
            // offset 26 and the extra-field length at 28. Adding their low bytes reaches the
            // entry's data, which holds as long as both lengths are under 256.
            b[30 + b[26] + b[28]] = 0x07;       // first deflate block of the entry: an invalid block type
            File.WriteAllBytes(sBad, b);
            // Clears the earlier backup and sets up an older "old" copy again, so this run moves
            // the file aside before it meets the broken entry.
            File.Delete(@"c:\tst\_a.txt");
            File.WriteAllText(sDest, "old");
            File.SetLastWriteTime(sDest, new DateTime(2020, 1, 1));
            Assert.False(ZipClass.UnzipFile(sBad, sDest, out sMsg));
            Assert.Equal("old", File.ReadAllText(sDest));
        }

        [Fact]
        public void ZipFromFolderKeepsSubfolders()
        {
            string sMsg;
            string sZip = AppSettings.sStartupPath + "d.zip";
            Stand.Write(@"c:\src\a\x.txt", "1");
            Stand.Write(@"c:\src\b\x.txt", "2");
            // Entry names are relative to the source folder and use forward slashes, so
            // c:\src\a\x.txt reads back as a/x.txt.
            Assert.True(ZipClass.CreateFromDirectory(@"c:\src", sZip, "", out sMsg));
            Assert.Equal("1", ZipClass.UnZipFileToString(sZip, "a/x.txt", out sMsg));
            Assert.Equal("2", ZipClass.UnZipFileToString(sZip, "b/x.txt", out sMsg));
        }

        [Fact]
        public void PXmlReadsGroupValuesAndReportsMissingGroup()
        {
            string sXml = "<a><g><v>1</v><v>2</v></g></a>";
            // With group tags the value is taken from inside <g>...</g>, and the first match, 1,
            // lands in XmlScanState.sMid.
            Assert.True(UpdaterHelpers.PXml(sXml, "<v>", "</v>", "<g>", "</g>", -1));
            Assert.Equal("1", XmlScanState.sMid);
            // With empty group tags and 1 as the last argument, the test expects the second value,
            // 2.
            Assert.True(UpdaterHelpers.PXml(sXml, "<v>", "</v>", "", "", 1));
            Assert.Equal("2", XmlScanState.sMid);
            // A group start tag that is absent makes the call return false and leaves its error
            // text in XmlScanState.sMsg.
            Assert.False(UpdaterHelpers.PXml(sXml, "<v>", "</v>", "<x>", "</x>", -1));
            Assert.Equal("Error begin group value not found ?", XmlScanState.sMsg);
        }

        [Fact]
        public void OibCheckDigit()
        {
            // The last digit is the check digit: changing it from 3 to 4 makes the same first ten
            // digits fail.
            Assert.True(UpdaterHelpers.VerifyOIB("12345678903"));
            Assert.False(UpdaterHelpers.VerifyOIB("12345678904"));
            // ChecOib takes the check digit and the first ten digits separately, and a mismatch
            // also writes the error text to AppSettings.tmpMsg.
            Assert.True(UpdaterHelpers.ChecOib('3', "1234567890"));
            Assert.False(UpdaterHelpers.ChecOib('4', "1234567890"));
            Assert.Equal("OIB nije ispravno unesen", AppSettings.tmpMsg);
        }

        [Fact]
        public void SaveNewParamsKeepsAGoodWindowAndResetsAReversedOne()
        {
            string sMsg;
            UpdaterHelpers.SaveNewParams(false, Stand.Oib, "07:00:00", "09:00:00", "30", out sMsg);
            Assert.Equal("07:00:00", AppSettings.vrijemeFrom);
            Assert.Equal("09:00:00", AppSettings.vrijemeTo);
            // A window whose start comes after its end is not kept: the test expects 09:00–07:00
            // to come back as 06:00–08:00.
            UpdaterHelpers.SaveNewParams(false, Stand.Oib, "09:00:00", "07:00:00", "30", out sMsg);
            Assert.Equal("06:00:00", AppSettings.vrijemeFrom);
            Assert.Equal("08:00:00", AppSettings.vrijemeTo);
        }

        [Fact]
        public void LicenceServerRefusesAndCommandStaysD()
        {
            // The served line carries the test OIB, a company name, a window, 30 and R. The test
            // expects it to be refused, so verifyCommand keeps the D that Reset set and
            // verifyFirma stays empty.
            Stand.Serve("BinLog/lc.txt", Stand.Oib + ";Firma d.o.o.;07:00:00;09:00:00;30;R\r\n");
            UpdaterHelpers.CheckWebLicencParams(Stand.Oib);
            Assert.Equal("D", AppSettings.verifyCommand);
            Assert.Equal("", AppSettings.verifyFirma);
        }
    }
}
