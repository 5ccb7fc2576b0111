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
            Stand.Reset();
        }

        [Fact]
        public void ZipFromStringReadsBack()
        {
            string sMsg;
            string sZip = AppSettings.sStartupPath + "t.zip";
            Assert.True(ZipClass.CreateFromString("line one\r\nčćž", "upd.ini", sZip, "", out sMsg));
            Assert.Equal("line one\r\nčćž", ZipClass.UnZipFileToString(sZip, "upd.ini", out sMsg));
            Assert.Equal("", ZipClass.UnZipFileToString(sZip, "other.ini", out sMsg));
            Assert.StartsWith("File not exist in Zip", sMsg);
        }
    }
}
