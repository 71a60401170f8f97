using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ALVIRIO.Common.Util;
using Xunit;

namespace ALVIRIO.Tests.Native
{
    /// <summary>
    /// The native exam DLLs as WinAPIManager calls them, answered from a temporary copy of the
    /// sample room (stubs/room) named by ALVIRIO_ROOM.
    /// </summary>
    public class NativeStandInTests : IDisposable
    {
        const string Ip = "127.0.0.1";
        const int Port = 8111;
        readonly string root, room, work;

        public NativeStandInTests()
        {
            // Starts at the test binary folder. The loop below climbs one parent at a time until
            // ALVIRIO.slnx is found.
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "ALVIRIO.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            work = Path.Combine(Path.GetTempPath(), "native-" + Guid.NewGuid().ToString("N"));
            room = Path.Combine(work, "room");
            Directory.CreateDirectory(Path.Combine(room, "Send"));
            // Only these four files are copied, so room.log and LogData exist only once the calls
            // under test write them.
            foreach (string f in new[] { "roster.txt", "version.txt", "examtime.txt", "Send/SendFile.zip" })
                File.Copy(Path.Combine(root, "stubs/room", f), Path.Combine(room, f));
            // Set after the copy exists, so every native call in this test works on this test's
            // own room.
            Environment.SetEnvironmentVariable("ALVIRIO_ROOM", room);
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        static StringBuilder[] LoginBuffers()
        {
            // FrmExamineeReg.login 의 용량
            int[] caps = { 4, 10, 64, 32, 8, 8, 8, 8, 8, 4, 4, 1024 };
            // Each number is a buffer's initial capacity. The last, 1024, is the buffer the
            // failure tests read the message from.
            return Array.ConvertAll(caps, c => new StringBuilder(c));
        }

        static bool Login(string ip, string no, StringBuilder[] b)
        {
            // Buffers go in order b[0] to b[11]: eleven data fields first, then b[11] for the
            // message text.
            return WinAPIManager.AlvirioLogin(ip, Port, no, b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7], b[8], b[9], b[10], b[11]);
        }

        [Fact]
        public void LoginAnswersTheRosterLine()
        {
            StringBuilder[] b = LoginBuffers();
            Assert.True(Login(Ip, "G0001", b));
            // Only the first eleven buffers are joined, so the message in b[11] is not compared.
            Assert.Equal("02|김영희|GTQ 일러스트 1급|1|1|CS6|G001|GI01|GI01|1|3",
                string.Join("|", Array.ConvertAll(b, x => x.ToString()), 0, 11));
        }

        [Fact]
        public void LoginFailsForUnknownNumberAndForeignServer()
        {
            StringBuilder[] b = LoginBuffers();
            Assert.False(Login(Ip, "Z9999", b));
            Assert.Contains("Z9999", b[11].ToString());
            // An unreachable server fails too and names its address in the message. b[1], which
            // holds the name on success, stays empty after these failures.
            Assert.False(Login("10.255.255.1", "I0001", b));
            Assert.Contains("10.255.255.1", b[11].ToString());
            Assert.Equal("", b[1].ToString());
        }

        [Fact]
        public void GetCopiesSendFileIntoBackslashFolder()
        {
            // The folder is given with a backslash, yet the file is expected in work/Data, so the
            // backslash is read as a folder separator.
            string data = work + "\\Data";
            Assert.True(WinAPIManager.mtomClientGet(Ip, Port, "Send", data, "SendFile.zip"));
            string got = Path.Combine(work, "Data", "SendFile.zip");
            Assert.Equal(File.ReadAllBytes(Path.Combine(room, "Send/SendFile.zip")), File.ReadAllBytes(got));
            // SendFile.zip is protected with the alvirio password and holds ITQ.zip and GTQ.zip.
            Assert.True(ZipManager.UnZipFiles(got, work + "/out/", "alvirio", false));
            Assert.True(File.Exists(work + "/out/ITQ.zip") && File.Exists(work + "/out/GTQ.zip"));
            Assert.False(WinAPIManager.mtomClientGet(Ip, Port, "Send", data, "없는파일.zip"));
            Assert.False(WinAPIManager.mtomClientGet("10.255.255.1", Port, "Send", data, "SendFile.zip"));
        }

        [Fact]
        public void PutStoresFileUnderRemoteDirAndLogsIt()
        {
            string log = Path.Combine(work, "I0001-홍길동-3고사실-1교시-Message.txt");
            File.WriteAllText(log, "로그");
            // The file lands under room/LogData with its own name, and room.log gains a line
            // naming LogData\ and the file.
            Assert.True(WinAPIManager.mtomClientPut(Ip, Port, "LogData\\", log, "", ""));
            Assert.Equal("로그", File.ReadAllText(Path.Combine(room, "LogData", Path.GetFileName(log))));
            Assert.Contains("LogData\\I0001-홍길동", File.ReadAllText(Path.Combine(room, "room.log")));
            // A local file that does not exist makes the put return false.
            Assert.False(WinAPIManager.mtomClientPut(Ip, Port, "LogData\\", log + ".none", "", ""));
        }

        [Fact]
        public void CountdownCountsRealSecondsBelowZero()
        {
            // With zero seconds of exam time, the remaining time reads 0 at once and -1 after a
            // little over a second, so it keeps counting below zero.
            WinAPIManager.ExamStartTime(0);
            Assert.Equal(0, WinAPIManager.GetRestExamTime());
            Thread.Sleep(1100);
            Assert.Equal(-1, WinAPIManager.GetRestExamTime());
        }

        [Fact]
        public void NoticesAreLoggedForRosterNumbersOnly()
        {
            // time receives the exam length that ExamReady sends back, 3600 for the sample room.
            StringBuilder time = new StringBuilder(5), msg = new StringBuilder(2048);
            Assert.True(WinAPIManager.ExamReady(Ip, Port, "I0001", time, msg));
            Assert.Equal("3600", time.ToString());
            Assert.True(WinAPIManager.AppExit(Ip, Port, "I0001", msg));
            // An unknown number fails and leaves no line in room.log.
            Assert.False(WinAPIManager.ExamExit(Ip, Port, "Z9999", msg));
            string log = File.ReadAllText(Path.Combine(room, "room.log"));
            Assert.Contains("ExamReady I0001", log);
            Assert.Contains("AppExit I0001", log);
            Assert.DoesNotContain("Z9999", log);
        }

        /// <summary>
        /// A window whose message loop records the text of an exam notice and sets Got, so the test
        /// thread can wait for it.
        /// </summary>
        class CommandForm : Form
        {
            public string Notice;
            public readonly ManualResetEvent Got = new ManualResetEvent(false);

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WinAPIStruct.WM_EXAM_NOTICE)
                {
                    // The lParam points to a noticeLparam structure, which is marshalled back here
                    // to read noticeMsg.
                    Notice = ((WinAPIStruct.noticeLparam)m.GetLParam(typeof(WinAPIStruct.noticeLparam))).noticeMsg;
                    Got.Set();
                }
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void RoomCommandReachesWndProcThroughPcControlService()
        {
            // Binding to port 0 lets the system pick a free port, which is stopped at once so the
            // service can bind that number.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int pcPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            CommandForm form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            // The form needs its own STA thread with a message loop, so WndProc can run while this
            // thread waits.
            Thread ui = new Thread(() =>
            {
                form = new CommandForm();
                form.Load += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(10000), "shown");
            // This handle is where the service delivers notices.
            IntPtr hwnd = form.Handle;
            // The service gets its own thread, which is joined after PcControlServiceStop.
            Thread service = new Thread(() => WinAPIManager.PcControlServiceStart(pcPort, hwnd));
            service.Start();
            try
            {
                // Gives the service a moment to start listening before the command script
                // connects.
                Thread.Sleep(300);
                // The room-command script sends a notice command to the chosen port, and its whole
                // output is compared.
                Process p = Process.Start(new ProcessStartInfo("bash", root + "/stubs/bin/room-command " + pcPort + " notice 10분 남았습니다")
                    { UseShellExecute = false, RedirectStandardOutput = true });
                Assert.True(p.WaitForExit(10000), "cmd");
                Assert.Equal("OK 1174", p.StandardOutput.ReadToEnd().Trim());
                Assert.True(form.Got.WaitOne(10000), "got");
                Assert.Equal("10분 남았습니다", form.Notice);
            }
            finally
            {
                // Runs even when an assert fails: stop the service, wait for its thread, then
                // close the form through Invoke on its own thread so Application.Run returns.
                WinAPIManager.PcControlServiceStop();
                service.Join(5000);
                form.Invoke(new MethodInvoker(form.Close));
                ui.Join(5000);
            }
        }
    }
}
