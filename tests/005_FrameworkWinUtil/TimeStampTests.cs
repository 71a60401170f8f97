/*
 * Checks that TimeStamp.LogCheck turns logging on from Data/Config.ini, found from the folder
 * above the current directory. It also checks that one start and end pair adds exactly one line to
 * the day's log file. The current directory is changed only around LogCheck and restored in
 * finally. bLog is reset first, so the assert shows that LogCheck set it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALVIRIO.Framework.Win.Util;
using Xunit;

namespace ALVIRIO.Tests.FrameworkWinUtil
{
    public class TimeStampTests
    {
        [Fact]
        public void ConfigIniSwitchesTheLogOnAndEachEndWritesOneLine()
        {
            string root = Path.Combine(Path.GetTempPath(), "ts" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            File.WriteAllText(Path.Combine(root, "Data", "Config.ini"), "[LOG]\nTimeLog = true\n");
            string cwd = Directory.GetCurrentDirectory();
            TimeStamp.bLog = false;
            try
            {
                Directory.SetCurrentDirectory(Path.Combine(root, "bin"));
                TimeStamp.LogCheck();
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                Directory.Delete(root, true);
            }
            Assert.True(TimeStamp.bLog);

            // The log sits in TimeLog beside the program's folder, one file a day.
            string log = Path.Combine(Path.GetDirectoryName(Application.StartupPath.TrimEnd('/')), "TimeLog",
                DateTime.Now.ToShortDateString() + "TimeLog.txt");
            // The day's file may already hold lines from earlier runs, so the count is taken
            // before writing.
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            TimeStamp ts = new TimeStamp();
            ts.TimeStampStart();
            ts.TimeStampEnd(this, "조회");
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(before + 1, lines.Length);
            Assert.Contains(" | ALVIRIO.Tests.FrameworkWinUtil | TimeStampTests | 조회 | ", lines.Last());
        }
    }
}
