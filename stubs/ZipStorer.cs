// Stand-in for ZipStorer, the third-party zip class that ZipClass uses and that no package
// registry serves. Only the members ZipClass calls, written on the framework's ZipArchive.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace VelleMex
{
    public class ZipStorer
    {
        public enum Compression { Store, Deflate }

        public class ZipFileEntry
        {
            public string FilenameInZip;
            public DateTime ModifyTime;
        }

        public bool EncodeUTF8 = false;

        private FileStream zipStream;
        private ZipArchiveMode zipMode;
        private ZipArchive archive;

        private ZipStorer(string sPath, FileMode fileMode, ZipArchiveMode mode)
        {
            zipStream = new FileStream(sPath, fileMode, mode == ZipArchiveMode.Read ? FileAccess.Read : FileAccess.ReadWrite);
            zipMode = mode;
        }

        public static ZipStorer Create(string sPath, string sComment)
        {
            // sComment is ignored, so the archive gets no zip comment, whereas ZipStorer writes it
            // at the end of the archive.
            return new ZipStorer(sPath, FileMode.Create, ZipArchiveMode.Create);
        }

        public static ZipStorer Open(string sPath, FileAccess access)
        {
            return new ZipStorer(sPath, FileMode.Open, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update);
        }

        // Opened at first use, so that EncodeUTF8 set after Create/Open still picks the name encoding.
        private ZipArchive Archive()
        {
            if (archive == null)
                archive = new ZipArchive(zipStream, zipMode, false, EncodeUTF8 ? Encoding.UTF8 : null);
            return archive;
        }

        public void AddFile(Compression method, string sPathname, string sFilenameInZip, string sComment)
        {
            using (FileStream fs = new FileStream(sPathname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                AddStream(method, sFilenameInZip, fs, File.GetLastWriteTime(sPathname), sComment);
        }

        public void AddStream(Compression method, string sFilenameInZip, Stream source, DateTime modTime, string sComment)
        {
            if (zipMode == ZipArchiveMode.Update)
            {
                ZipArchiveEntry old = Archive().GetEntry(sFilenameInZip);
                if (old != null)
                    old.Delete();
            }
            // sComment is ignored here too, whereas ZipStorer stores it as the entry's comment.
            ZipArchiveEntry entry = Archive().CreateEntry(sFilenameInZip,
                method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
            entry.LastWriteTime = modTime;
            using (Stream s = entry.Open())
                source.CopyTo(s);
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> dir = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in Archive().Entries)
                dir.Add(new ZipFileEntry { FilenameInZip = entry.FullName, ModifyTime = entry.LastWriteTime.DateTime });
            return dir;
        }

        public bool ExtractFile(ZipFileEntry zfe, string sFilename)
        {
            ZipArchiveEntry entry = Archive().GetEntry(zfe.FilenameInZip);
            if (entry == null)
                return false;
            using (Stream s = entry.Open())
            using (FileStream fs = new FileStream(sFilename, FileMode.Create, FileAccess.Write))
                s.CopyTo(fs);
            File.SetLastWriteTime(sFilename, zfe.ModifyTime);
            return true;
        }

        public bool ExtractZipFileToString(ZipFileEntry zfe, out string sText)
        {
            sText = "";
            ZipArchiveEntry entry = Archive().GetEntry(zfe.FilenameInZip);
            if (entry == null)
                return false;
            using (StreamReader sr = new StreamReader(entry.Open(), Encoding.UTF8))
                sText = sr.ReadToEnd();
            return true;
        }

        public void Close()
        {
            if (archive != null || zipMode == ZipArchiveMode.Create)
                Archive().Dispose();
            zipStream.Dispose();
        }
    }
}
