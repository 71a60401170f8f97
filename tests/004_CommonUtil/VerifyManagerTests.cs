/*
 * Checks VerifyManager against a temporary folder with answer files in two subfolders, one of them
 * a level deeper under an examinee folder. It checks the total file count, the count and
 * "@@"-joined names of the files for one number, and a zero count for a folder that does not
 * exist.
 */
using System.IO;
using ALVIRIO.Common.Util;
using Xunit;

namespace ALVIRIO.Tests.CommonUtil
{
    public class VerifyManagerTests
    {
        [Fact]
        public void CountsAndListsAnswerFilesOfBothGroups()
        {
            string dir = UtilManagerTests.NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "정상", "GA01-A-1001-홍길동"));
            Directory.CreateDirectory(Path.Combine(dir, "재시험자"));
            File.WriteAllText(Path.Combine(dir, "정상", "GA01-A-1001-홍길동", "1001-홍길동-1.jpg"), "");
            File.WriteAllText(Path.Combine(dir, "정상", "2002-김철수.hwp"), "");
            File.WriteAllText(Path.Combine(dir, "재시험자", "1001-홍길동.ppt"), "");
            File.WriteAllText(Path.Combine(dir, "재시험자", "3003-이영희.ppt"), "");

            Assert.Equal(4, VerifyManager.getFileCount(dir));
            // Only the nested jpg and the retest ppt carry 1001. The 2002 and 3003 files are left
            // out of both the count and the names.
            Assert.Equal(2, VerifyManager.getAnswerCount(dir, "1001"));
            Assert.Equal("1001-홍길동-1.jpg@@1001-홍길동.ppt@@", VerifyManager.getFileNames(dir, "1001"));
            Assert.Equal(0, VerifyManager.getFileCount(Path.Combine(dir, "none")));
        }
    }
}
