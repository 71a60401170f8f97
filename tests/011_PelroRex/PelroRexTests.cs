/*
 * Runs the built PelroRex.exe under mono with a program name, a staging folder and an install
 * folder, then checks the folders and console output. A successful run moves staged files over
 * older installed ones and then starts the named program from the install folder. A failed copy
 * leaves the staged file in place and prints an error without starting anything. Fewer than three
 * arguments make it print usage.
 */
using System.Diagnostics;
using System.IO;
using ALVIRIO.Tests.CommonUtil;
using Xunit;

namespace ALVIRIO.Tests.PelroRex
{
    public class PelroRexTests
    {
        static string Run(params string[] args)
        {
            string exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "PelroRex.exe");
            // Arguments are joined with single spaces and only the exe path is quoted.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                // Output is read to the end before waiting, because waiting first could stall once
                // the pipe's buffer fills.
                string output = p.StandardOutput.ReadToEnd();
                // Fails the test if the process is still running after 30 seconds.
                Assert.True(p.WaitForExit(30000));
                return output;
            }
        }

        [Fact]
        public void MovesStagedFilesAndStartsTheProgram()
        {
            string root = UtilManagerTests.NewFolder();
            string stage = Path.Combine(root, "stage"), install = Path.Combine(root, "install");
            Directory.CreateDirectory(stage);
            Directory.CreateDirectory(install);
            File.WriteAllText(Path.Combine(install, "a.dll"), "old");
            File.WriteAllText(Path.Combine(stage, "a.dll"), "new");
            // The script writes started.txt next to itself, so finding it in the install folder
            // shows it was started from there after the move.
            File.WriteAllText(Path.Combine(stage, "app.sh"), "#!/bin/sh\necho started > \"$(dirname \"$0\")/started.txt\"\n");
            // The execute bit must be set for the script to be started directly.
            Process.Start("chmod", "+x " + Path.Combine(stage, "app.sh")).WaitForExit();

            Run("app.sh", stage, install);

            Assert.Empty(Directory.GetFiles(stage));
            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "a.dll")));
            // The program is started without waiting, so this polls for up to 50 × 100 ms = 5
            // seconds.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(install, "started.txt")); i++) System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(install, "started.txt")));
        }

        [Fact]
        public void AFileThatCannotBeCopiedStaysStagedAndTheProgramIsNotStarted()
        {
            string root = UtilManagerTests.NewFolder();
            string stage = Path.Combine(root, "stage");
            Directory.CreateDirectory(stage);
            File.WriteAllText(Path.Combine(stage, "a.dll"), "new");

            // The install folder does not exist, so copying a.dll there fails.
            string output = Run("app.sh", stage, Path.Combine(root, "missing"));

            Assert.Contains("프로그램 업데이트에 실패하였습니다", output);
            Assert.DoesNotContain("완료", output);
            Assert.True(File.Exists(Path.Combine(stage, "a.dll")));
        }

        [Fact]
        public void PrintsUsageWithFewerThanThreeArguments()
        {
            // Only two arguments are given, one short of the three required.
            Assert.StartsWith("사용법:", Run("app.sh", "stage"));
        }
    }
}
