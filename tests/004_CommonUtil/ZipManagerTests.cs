/*
 * Runs ZipManager round trips in temporary folders: a folder zipped with a password, checked and
 * unzipped back, and a list of files zipped without a password. The final boolean removes the
 * source folder after a successful zip and the archive after a successful unzip, but a failed zip
 * keeps the sources. Each failure comes back as false: a locked source file, a wrong password, a
 * file that is not a zip, a missing archive and a listed file that is gone.
 */
using System.Collections;
using System.IO;
using ALVIRIO.Common.Util;
using Xunit;

namespace ALVIRIO.Tests.CommonUtil
{
    public class ZipManagerTests
    {
        [Fact]
        public void ZipsAFolderWithAPasswordAndUnzipsItBack()
        {
            string root = UtilManagerTests.NewFolder();
            string answer = Path.Combine(root, "answer");
            Directory.CreateDirectory(Path.Combine(answer, "sub"));
            File.WriteAllText(Path.Combine(answer, "1-1.jpg"), "그림");
            File.WriteAllText(Path.Combine(answer, "sub", "b.txt"), "b");
            string zip = Path.Combine(root, "SendFile.zip");

            // Holding the file open with FileShare.None makes the zip fail while the handle lives,
            // and the folder must survive that failure.
            using (File.Open(Path.Combine(answer, "1-1.jpg"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.False(ZipManager.ZipFiles(answer, zip, "alvirio", true));   // a file still open elsewhere
            Assert.True(Directory.Exists(answer));
            Assert.True(ZipManager.ZipFiles(answer, zip, "alvirio", true));
            Assert.False(Directory.Exists(answer));
            Assert.True(ZipManager.GTQZipFilesCheck(zip, "alvirio", false));

            string outDir = Path.Combine(root, "out") + "/";
            Assert.False(ZipManager.UnZipFiles(zip, Path.Combine(root, "wrong") + "/", "wrong", false));
            Assert.True(ZipManager.UnZipFiles(zip, outDir, "alvirio", true));
            // The unzipped tree keeps the source folder's own name, answer, as its top level.
            Assert.Equal("그림", File.ReadAllText(Path.Combine(outDir, "answer", "1-1.jpg")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(outDir, "answer", "sub", "b.txt")));
            Assert.False(File.Exists(zip));
        }

        [Fact]
        public void ZipsAFileListAndChecksArchives()
        {
            string root = UtilManagerTests.NewFolder();
            string answer = Path.Combine(root, "GTQ");
            Directory.CreateDirectory(answer);
            File.WriteAllText(Path.Combine(answer, "1-1.psd"), "p");
            File.WriteAllText(Path.Combine(answer, "skip.txt"), "s");
            string zip = Path.Combine(root, "GTQp.zip");

            Assert.True(ZipManager.ZipFiles(answer, new ArrayList { Path.Combine(answer, "1-1.psd") }, zip, "", false));
            string outDir = Path.Combine(root, "out") + "/";
            Assert.True(ZipManager.UnZipFilesOrizin(zip, outDir, "", false));
            // Only the listed file is packed, so skip.txt in the same folder stays out of the
            // archive.
            Assert.Equal(new[] { Path.Combine(outDir, "GTQ", "1-1.psd") }, Directory.GetFiles(Path.Combine(outDir, "GTQ")));

            string bad = Path.Combine(root, "bad.zip");
            File.WriteAllText(bad, "not a zip");
            Assert.False(ZipManager.GTQZipFilesCheck(bad, "", false));
            Assert.False(ZipManager.UnZipFiles(Path.Combine(root, "none.zip"), outDir, "", false));

            // a listed file that is gone: no archive, and the folder is kept although deletion was asked
            Assert.False(ZipManager.ZipFiles(answer, new ArrayList { Path.Combine(answer, "1-2.psd") }, zip, "", true));
            Assert.False(File.Exists(zip));
            Assert.True(File.Exists(Path.Combine(answer, "1-1.psd")));
        }
    }
}
