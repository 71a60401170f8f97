/*
 * Exercises UtilManager's registry, special-folder, folder-cleanup, log, file-listing and
 * emptiness helpers, each against a new temporary folder from NewFolder or a uniquely named
 * registry value.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using ALVIRIO.Common.Util;
using Xunit;

namespace ALVIRIO.Tests.CommonUtil
{
    public class UtilManagerTests
    {
        /// <summary>
        /// Creates a uniquely named folder under the temp path; the tests leave it in place.
        /// </summary>
        internal static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alvirio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void WritesAndReadsBackRegistryValues()
        {
            string name = "TestValue-" + Guid.NewGuid().ToString("N");
            UtilManager.setRegistryValue(name, "2026-12-13 10:00:00");
            Assert.Equal("2026-12-13 10:00:00", UtilManager.getRegistryValue(name));
            // Lower-casing and the suffix give a name that was never written, which reads back as
            // null.
            Assert.Null(UtilManager.getRegistryValue(name.ToLower() + "-absent"));
        }

        [Fact]
        public void GivesTheWellKnownFolders()
        {
            // Code 1 gives the startup folder, 4 the personal documents folder, and 5 an empty
            // string.
            Assert.Equal(System.Windows.Forms.Application.StartupPath, UtilManager.getFolderPath(1));
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), UtilManager.getFolderPath(4));
            Assert.Equal("", UtilManager.getFolderPath(5));
        }

        [Fact]
        public void CleansFoldersKeepingTheRoot()
        {
            string dir = NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "Answer", "deep"));
            File.WriteAllText(Path.Combine(dir, "a.hwp"), "x");
            File.WriteAllText(Path.Combine(dir, "Answer", "b.ppt"), "x");
            File.WriteAllText(Path.Combine(dir, "Answer", "deep", "c.xls"), "x");

            // deleteFiles removes only the top-level files; Answer and everything under it stay.
            UtilManager.deleteFiles(dir);
            Assert.False(File.Exists(Path.Combine(dir, "a.hwp")));
            Assert.True(File.Exists(Path.Combine(dir, "Answer", "b.ppt")));

            // deleteAllFiles removes every file and subfolder but keeps the folder itself.
            UtilManager.deleteAllFiles(dir);
            Assert.True(Directory.Exists(dir));
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void MakeLogAppendsTimestampedEucKrText()
        {
            string file = Path.Combine(NewFolder(), "log.txt");
            UtilManager.MakeLog(file, "시험 시작\r\n");
            UtilManager.MakeLog(file, "답안 전송\r\n");

            // RemoveEmptyEntries drops the empty part after the last CRLF, leaving one line per
            // MakeLog call.
            string[] lines = File.ReadAllText(file, Encoding.GetEncoding("euc-kr")).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(" 답안 전송", lines[1]);
            // The first 19 characters must parse as the timestamp; otherwise ParseExact throws and
            // the test fails.
            DateTime.ParseExact(lines[0].Substring(0, 19), "yyyy-MM-dd HH:mm:ss", null);
        }

        [Fact]
        public void ListsFilesByType()
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "1-1.jpg"), "");
            File.WriteAllText(Path.Combine(dir, "1-1.psd"), "");
            // Only 1-1.psd matches the .psd filter.
            Assert.Single(UtilManager.GenerateFileList(dir, ".psd"));
        }

        [Fact]
        public void ChecksEmptiness()
        {
            // Among several strings, one blank one is enough for the result to be empty.
            Assert.True(UtilManager.IsEmpty("a", "  "));
            Assert.False(UtilManager.IsEmpty("a", "b"));

            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add();
            dt.Columns.Add("name");
            // A table with no rows counts as empty.
            Assert.True(UtilManager.IsEmpty(ds));
            dt.Rows.Add("x");
            Assert.False(UtilManager.IsEmpty(ds, "name"));
            // A column name that doesn't exist counts as empty, as does table index 1 when the set
            // holds only one table.
            Assert.True(UtilManager.IsEmpty(ds, "other"));
            Assert.True(UtilManager.IsEmpty(ds, 1));
        }
    }
}
