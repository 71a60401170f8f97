/*
 * Updates an installed program by moving the top-level files of a source directory into a target
 * directory, then starting a named executable from the target. The three arguments give the
 * executable name, the source and the target. Each file is copied with overwrite and then deleted
 * from the source, and any failure stops the launch.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace PelroRex
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("사용법:" + "실행할파일명 " + "복사할소스디렉토리 " + "타겟티렉토리");
            }
            else
            {
                Console.WriteLine("프로그램을 업데이트하고 있습니다.....");
                // A fixed seven-second pause comes before any file is touched. Nothing checks
                // whether target files are still in use.
                Thread.Sleep(7000);

                System.String sRunFileName = args[0];
                System.String sSource = args[1];
                System.String sTarget = args[2];
                System.String sCopyFileName = "";
                bool bFailed = false;

                Console.WriteLine(sSource);
                DirectoryInfo oSourceDir = new DirectoryInfo(sSource);
                // GetFiles is not recursive, so subdirectories of the source are not moved.
                FileInfo[] oSourceFiles = oSourceDir.GetFiles();

                foreach (FileInfo oSourceFile in oSourceFiles)
                {
                    try
                    {
                        Console.WriteLine(oSourceFile.FullName);
                        // The path is joined with a backslash, so target C:\App and file a.dll
                        // give C:\App\a.dll.
                        sCopyFileName = sTarget + @"\" + oSourceFile.Name;

                        File.Copy(oSourceFile.FullName, sCopyFileName, true);

                        // The delete runs only when Copy did not throw.
                        File.Delete(oSourceFile.FullName);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        bFailed = true;
                    }
                }

                // A file that failed to copy stays in staging, and the program is not started on a
                // partly updated install.
                if (bFailed)
                {
                    Console.WriteLine("프로그램 업데이트에 실패하였습니다");
                    return;
                }

                Console.WriteLine("프로그램 업데이트가 완료 되었습니다");
                Thread.Sleep(2000);
                // The executable path is joined the same way as the copies, so it must name a file
                // directly inside the target.
                Process.Start(sTarget + @"\" + sRunFileName, "");
            }
        }
    }
}
