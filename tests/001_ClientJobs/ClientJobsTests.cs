using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ALVIRIO.Common.Util;
using ALVIRIO.Tests.Client;
using ALVIRIO.Win.Forms;
using ALVIRIO.XTQ.Client.Win;
using Xunit;

namespace ALVIRIO.Tests.ClientJobs
{
    /// <summary>The client's answer and room-command jobs against a room folder of the native stand-ins.</summary>
    public class ClientJobsTests : IDisposable
    {
        /// <summary>
        /// local ends in '/' because paths under it are built by plain concatenation, as local +
        /// name, and the last test expects the opened folder to carry that slash.
        /// </summary>
        readonly string room = Tmp(), local = Tmp() + "/", logDir = Tmp();
        /// <summary>
        /// A fresh number per test, for example TAB12CD3, so answer file names and the registry
        /// values keyed by them never meet another test's.
        /// </summary>
        readonly string no = "T" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpper();
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// This is captured before the constructor overwrites the variable, and Dispose puts it
        /// back.
        /// </summary>
        readonly string roomBefore = Environment.GetEnvironmentVariable("ALVIRIO_ROOM");

        public ClientJobsTests()
        {
            Environment.SetEnvironmentVariable("ALVIRIO_ROOM", room);
            UtilManager.setRegistryValue("ITQSrvIpAddress", "127.0.0.1");
            UtilManager.setRegistryValue("ITQSrvPort", "8111");
            foreach (var kv in new Dictionary<string, string> {
                { "LicenseNumber", no }, { "spName", "홍길동" }, { "sTitle", "시험" }, { "LocalDir", local },
                { "LogFile", logDir + "/" + no + "-Message.txt" }, { "RemoteLogDir", "LogData\\" },
                { "RemainTime", "3600" }, { "ExtendTime", "0" } })
                Program.examInfo[kv.Key] = kv.Value;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ALVIRIO_ROOM", roomBefore);
            foreach (string d in new[] { room, local, logDir }) Directory.Delete(d, true);
        }

        static string Tmp()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvirio-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        void Itq()
        {
            // For ITQ there is a single answer file, '<no>-홍길동.hwp', directly under RemoteDir.
            Program.examInfo["cCode"] = "A001"; Program.examInfo["CurriCode"] = "1111"; Program.examInfo["version"] = "2010";
            Program.examInfo["RemoteDir"] = "정상\\"; Program.examInfo["AnswerFileName"] = no + "-홍길동.hwp";
        }

        /// <summary>
        /// For GTQ each answer is '&lt;no&gt;-홍길동-&lt;suffix&gt;' in a per-examinee subfolder: with
        /// curri GI01 and no TAB12CD3, RemoteDir becomes '정상\GI01-A-TAB12CD3-홍길동\'. The static
        /// gtqFileNames is set before the form is built, and the form tests below expect rows
        /// matching it.
        /// </summary>
        string[] Gtq(string curri, string version, params string[] suffixes)
        {
            Program.examInfo["cCode"] = "G001"; Program.examInfo["CurriCode"] = curri; Program.examInfo["version"] = version;
            Program.examInfo["RemoteDir"] = "정상\\" + curri + "-A-" + no + "-홍길동\\";
            string[] names = suffixes.Select(s => no + "-홍길동-" + s).ToArray();
            FrmExamineeMain.gtqFileNames = new ArrayList(names);
            return names;
        }

        /// <summary>
        /// The path goes four levels up from the test binaries' folder, into stubs/room.
        /// </summary>
        static string Sample(string file) { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/room", file); }

        /// <summary>Puts this test's examinee on the room's roster (as the sample's I0001).</summary>
        void OnRoster() { File.WriteAllText(room + "/roster.txt", File.ReadAllText(Sample("roster.txt")).Replace("I0001", no)); }

        /// <summary>
        /// RemoteDir is written with backslashes; turning them into '/' lets the path resolve on
        /// the filesystem these tests run on.
        /// </summary>
        string RoomFile(string name) { return Path.Combine(room, Program.examInfo["RemoteDir"].Replace('\\', '/'), name); }

        /// <summary>Acts once on the first open form that matches (e.g. a nested modal dialog), from its own timer.</summary>
        static void When(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires while a modal
            // dialog's own message loop blocks the step that opened it.
            Timer t = new Timer { Interval = 50 };
            int ticks = 0;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                // It polls up to 400 ticks, about 20 seconds at 50 ms; on timeout it stops without
                // acting and leaves the asserts to fail.
                if (f == null && ++ticks < 400) return;
                // The timer is stopped before act runs, so that if act opens another modal loop
                // the timer cannot fire again and act twice.
                t.Stop(); t.Dispose();
                if (f != null) act(f);
            };
            t.Start();
        }

        /// <summary>Delivers a room command to the main window's WndProc; text goes behind a pointer (struct commands) or as the LParam itself.</summary>
        static void Command(Form main, int msg, string text = "", bool raw = false)
        {
            // s holds the ANSI text and p is a pointer-sized cell holding s's address, so the
            // LParam is either a pointer to a pointer or, when raw, the string pointer itself.
            IntPtr s = Marshal.StringToHGlobalAnsi(text), p = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(p, s);
            object[] args = { Message.Create(main.Handle, msg, IntPtr.Zero, raw ? s : p) };
            // WndProc is not public, so it is invoked by reflection. The call is synchronous,
            // which is why both blocks are freed right after it returns.
            typeof(FrmExamineeMain).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
            Marshal.FreeHGlobal(p); Marshal.FreeHGlobal(s);
        }

        static bool Ticking(Form main)
        {
            // tmrTset is private; its Enabled flag is how these tests tell whether the countdown
            // runs.
            return ((Timer)typeof(FrmExamineeMain).GetField("tmrTset", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Enabled;
        }

        static void WaitFor(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // DoEvents lets the client's timers tick while waiting; after 8 seconds it returns
            // anyway and the following asserts report the failure.
            while (!done() && sw.ElapsedMilliseconds < 8000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        [Fact]
        public void ItqSendUploadsTheAnswerRecordsItAndAsksBeforeSendingTheSameFileAgain()
        {
            Itq();
            string name = Program.examInfo["AnswerFileName"];
            File.WriteAllText(local + name, "답안 내용");
            FrmAnswerSend frm = new FrmAnswerSend();
            TMC1FlexGridEx grid = ClientUi.Find<TMC1FlexGridEx>(frm, "tmC1FlexGridEx1");
            string first = null, again = null;
            bool asked = false;
            // The first send goes through. On the second, FrmAnsSendMultiSub opens and When
            // cancels it, so the row reads 취소 instead of 성공.
            ClientUi.Run(frm, messages,
                () => { ClientUi.Click(frm, "btnSend"); first = grid.Rows[1][3].ToString(); },
                () =>
                {
                    When(f => f.Name == "FrmAnsSendMultiSub", f => { asked = true; ClientUi.Click(f, "btnCancel"); });
                    ClientUi.Click(frm, "btnSend");
                    again = grid.Rows[1][3].ToString();
                });

            Assert.Equal("성공", first);
            Assert.True(asked);
            Assert.Equal("취소", again);
            Assert.Equal("답안 내용", File.ReadAllText(RoomFile(name)));
            // A successful send records the file under its own name, its size, and a creation
            // stamp equal to AnswerFileCreate.
            Assert.Equal(name, UtilManager.getRegistryValue(name));
            Assert.Equal(new FileInfo(local + name).Length.ToString(), UtilManager.getRegistryValue(name + ".Size"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", UtilManager.getRegistryValue("AnswerFileCreate"));
            Assert.Equal(UtilManager.getRegistryValue("AnswerFileCreate"), UtilManager.getRegistryValue(name + ".Create"));

            // with only the date left in the registry, the file counts as not sent before
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ALVIRIO", true))
            {
                key.DeleteValue(name);
                key.DeleteValue(name + ".Size");
            }
            string size, date;
            Assert.Equal("0", FrmAnswerSendMulti.getEqualsChk(name, out size, out date));
        }

        [Fact]
        public void GtqMultiSendUploadsOnlyTheCheckedFiles()
        {
            string[] names = Gtq("GI01", "일러스트", "1.ai", "2.ai", "3.ai");
            File.WriteAllText(local + names[0], "1");
            File.WriteAllText(local + names[1], "2");
            FrmAnswerSendMulti frm = new FrmAnswerSendMulti();
            TMC1FlexGridEx grid = null;
            string[] results = null;
            // Select-all checks every row, then row 2 is unchecked. Row 3 stays checked but has no
            // local file, and its status is expected to stay blank like the unchecked one.
            ClientUi.Run(frm, messages,
                () => { grid = ClientUi.Find<TMC1FlexGridEx>(frm, "tmAnsFileList"); ClientUi.Click(frm, "btnAllSelect"); },
                () => { grid.Rows[2][0] = false; ClientUi.Click(frm, "btnSend"); },
                () => results = Enumerable.Range(1, 3).Select(i => (grid.Rows[i][3] ?? "").ToString()).ToArray());

            Assert.Equal(new[] { "성공", "", "" }, results);
            Assert.True(File.Exists(RoomFile(names[0])));
            Assert.False(File.Exists(RoomFile(names[1])));
            // The size value is the byte count of the one-character file.
            Assert.Equal("1", UtilManager.getRegistryValue(names[0] + ".Size"));
        }

        [Fact]
        public void AnswerReceivePutsEachPaintShopFileInItsOwnRow()
        {
            // Only the first five of the six files exist in the room, so the last row is expected
            // to fail.
            string[] names = Gtq("GA03", "페인트샵", "1.jpg", "1.pspimage", "2.jpg", "2.pspimage", "3.jpg", "3.pspimage");
            foreach (string n in names.Take(5)) { Directory.CreateDirectory(Path.GetDirectoryName(RoomFile(n))); File.WriteAllText(RoomFile(n), n); }
            FrmAnswerReceive frm = new FrmAnswerReceive();
            TMC1FlexGridEx grid = ClientUi.Find<TMC1FlexGridEx>(frm, "tmC1FlexGridEx1");
            string[] status = null;
            ClientUi.Run(frm, messages,
                () => ClientUi.Click(frm, "btnAnswerReceive"),
                () => status = Enumerable.Range(0, 7).Select(i => (grid.Rows[i][2] ?? "").ToString()).ToArray());

            // Row 0 is the grid's header, so statuses start at row 1 and row 0 must not hold one.
            Assert.Equal(new[] { "성공", "성공", "성공", "성공", "성공", "실패" }, status.Skip(1));
            Assert.DoesNotContain(status[0], new[] { "성공", "실패" });
            // The received file lands in the local folder with the room file's content.
            Assert.Equal(names[3], File.ReadAllText(local + names[3]));
        }

        [Fact]
        public void AnswerReceiveListsAllSixFlashFiles()
        {
            string[] names = Gtq("GF01", "플래시", "1.fla", "1.swf", "2.fla", "2.swf", "3.fla", "3.swf");
            using (FrmAnswerReceive frm = new FrmAnswerReceive())
            {
                TMC1FlexGridEx grid = ClientUi.Find<TMC1FlexGridEx>(frm, "tmC1FlexGridEx1");
                // The six rows follow gtqFileNames in order, with .fla and .swf alternating.
                Assert.Equal(names, Enumerable.Range(1, 6).Select(i => grid.Rows[i][1].ToString()));
            }
        }

        [Fact]
        public void AnswerConfirmationBringsTheSentGtqAnswersBackIntoTheAnswerFolder()
        {
            string[] names = Gtq("GI01", "일러스트", "1.ai", "2.ai", "3.ai");
            // Only the first answer is put in the room.
            Directory.CreateDirectory(Path.GetDirectoryName(RoomFile(names[0])));
            File.WriteAllText(RoomFile(names[0]), "보낸 답안");
            FrmExamineeMain main = new FrmExamineeMain();
            int dialogsLeft = -1;
            // Command 1183 comes first; in the menu test below, it leaves the answer-confirm and
            // exit buttons enabled while sending is disabled.
            ClientUi.Run(main, messages,
                () => Command(main, 1183),
                () =>
                {
                    // Only the FrmMessage with a visible OK button is answered, and the count
                    // taken afterwards expects no FrmMessage to be left open.
                    When(f => f is FrmMessage && ClientUi.Find<Button>(f, "btnOK").Visible, f => ClientUi.Click(f, "btnOK"));
                    ClientUi.Click(main, "tmBtnAnswerConf");
                    dialogsLeft = Application.OpenForms.OfType<FrmMessage>().Count();
                });

            Assert.Equal(0, dialogsLeft);
            // The answer is copied into local Answer, and only that one file, since the other two
            // were never in the room.
            Assert.Equal("보낸 답안", File.ReadAllText(local + "Answer/" + names[0]));
            Assert.Single(Directory.GetFiles(local + "Answer"));
        }

        [Fact]
        public void StartPauseAndExtendDriveTheCountdown()
        {
            Itq();
            FrmExamineeMain main = new FrmExamineeMain();
            var seen = new List<string>();
            // 1134 with 1200 sets RemainTime and starts tmrTset, 1136 stops it, and 1138 with 300
            // sets ExtendTime and starts it again. Each step records the timer state and the value
            // it changed.
            ClientUi.Run(main, messages,
                () => { Command(main, 1134, "1200"); seen.Add(Ticking(main) + " " + Program.examInfo["RemainTime"]); },
                () => { Command(main, 1136); seen.Add(Ticking(main) + " " + Program.examInfo["ExtendTime"]); },
                () => { Command(main, 1138, "300"); seen.Add(Ticking(main) + " " + Program.examInfo["ExtendTime"]); });

            Assert.Equal(new[] { "True 1200", "False 0", "True 300" }, seen);
        }

        [Fact]
        public void CountdownExpiryEndsTheExamLocksThePcAndUploadsTheLog()
        {
            Itq();
            FrmExamineeMain main = new FrmExamineeMain();
            string shown = null;
            bool ticking = true;
            // This is a one-second countdown; WaitFor pumps messages until the label reads 00:00.
            ClientUi.Run(main, messages,
                () => Command(main, 1134, "1"),
                () =>
                {
                    Label time = ClientUi.Find<Label>(main, "lblTestTime");
                    WaitFor(() => time.Text == "00:00");
                    shown = time.Text; ticking = Ticking(main);
                });

            Assert.Equal("00:00", shown);
            Assert.False(ticking);
            // Expiry leaves RemainTime at 0, writes a lock entry quoting cCode A001 to room.log,
            // and copies the log into LogData, the RemoteLogDir set in the constructor.
            Assert.Equal("0", Program.examInfo["RemainTime"]);
            Assert.Contains("시험시간 종료 잠금 (A001)", File.ReadAllText(room + "/room.log"));
            Assert.True(File.Exists(room + "/LogData/" + no + "-Message.txt"));
        }

        [Fact]
        public void NoticeMenuDisableDeleteAndExamEndChangeTheWindow()
        {
            Itq();
            FrmExamineeMain main = new FrmExamineeMain();
            string notice = null;
            bool[] menu = null;
            int filesLeft = -1;
            bool ticking = true;
            // Each step runs one command and keeps what it shows: 1174 opens an alarm with the
            // text, 1183 changes the menu, 1185 empties the local folder, and 1188 stops a
            // countdown that 1134 has just started.
            ClientUi.Run(main, messages,
                () =>
                {
                    Command(main, 1174, "10분 남았습니다");
                    // Command returns with the alarm still open, so it is shown modeless and can
                    // be read and closed within the step.
                    Form alarm = Application.OpenForms.OfType<FrmAlarmMessage>().First();
                    notice = ClientUi.Find<Label>(alarm, "lblMessage").Text;
                    alarm.Close();
                },
                () =>
                {
                    Command(main, 1183);
                    // The buttons are read in the order send, photo, confirm, exit, which gives
                    // the expected false, false, true, true.
                    menu = new[] { "btnAnswerSend", "tmBtnPhotoLoad", "tmBtnAnswerConf", "tmBtnExamExit" }.Select(b => ClientUi.Find<Button>(main, b).Enabled).ToArray();
                },
                () => { File.WriteAllText(local + "답안.hwp", "x"); Command(main, 1185); filesLeft = Directory.GetFiles(local).Length; },
                () => { Command(main, 1134, "600"); Command(main, 1188); ticking = Ticking(main); });

            Assert.Equal("10분 남았습니다", notice);
            Assert.Equal(new[] { false, false, true, true }, menu);
            Assert.Equal(0, filesLeft);
            Assert.False(ticking);
        }

        [Fact]
        public void ResumeLogLineAndCloseCommands()
        {
            Itq();
            FrmExamineeMain main = new FrmExamineeMain();
            bool sendEnabled = false, ticking = false;
            // 1137 with 900, sent after 1183, re-enables sending and restarts the countdown with
            // RemainTime 900. 1184 is sent raw, its LParam being the string itself, and its text
            // is appended to the examinee's log. 1187 disposes the main window and logs an unlock
            // entry to the room.
            ClientUi.Run(main, messages,
                () => { Command(main, 1183); Command(main, 1137, "900"); sendEnabled = ClientUi.Find<Button>(main, "btnAnswerSend").Enabled; ticking = Ticking(main); },
                () => Command(main, 1184, "고사실 로그 한 줄", true),
                () => Command(main, 1187));

            Assert.True(sendEnabled && ticking);
            Assert.Equal("900", Program.examInfo["RemainTime"]);
            Assert.Contains("고사실 로그 한 줄", File.ReadAllText(Program.examInfo["LogFile"], System.Text.Encoding.GetEncoding("euc-kr")));
            Assert.True(main.IsDisposed);
            Assert.Contains("잠금화면 해제", File.ReadAllText(room + "/room.log"));
        }

        [Fact]
        public void FetchingAttachmentsUnpacksTheRoomsPicturesIntoTheWorkFolder()
        {
            Itq();
            FrmExamineeMain main = new FrmExamineeMain();
            // The zip is copied in place before the click, and unpacking it into local Picture is
            // expected to show exactly one message.
            ClientUi.Run(main, messages, () => { Directory.CreateDirectory(room + "/Send"); File.Copy(Sample("Send/SendFile.zip"), room + "/Send/SendFile.zip"); ClientUi.Click(main, "tmBtnPhotoLoad"); });

            Assert.True(File.Exists(local + "Picture/logo.jpg"));
            Assert.Single(messages);
        }

        [Fact]
        public void CandidateExitUploadsTheLogLocksThePcAndTellsTheRoom()
        {
            Itq(); OnRoster();
            FrmExamineeMain main = new FrmExamineeMain();
            // Writing a log line first makes sure there is a log file for the exit to upload to
            // LogData; FrmExamExitMsgConf is confirmed by When while the exit click waits on it.
            ClientUi.Run(main, messages, () => { Program.WriteLog("시험 중"); Command(main, 1183); },
                () => { When(f => f is FrmExamExitMsgConf, f => ClientUi.Click(f, "btnOK")); ClientUi.Click(main, "tmBtnExamExit"); });

            // The room logs both the exit acceptance for this number and a lock-screen entry.
            string log = File.ReadAllText(room + "/room.log");
            Assert.Contains("ExamAcceptExit " + no, log);
            Assert.Contains("잠금화면 수험자 시험 종료", log);
            Assert.True(File.Exists(room + "/LogData/" + no + "-Message.txt"));
        }

        [Fact]
        public void SupervisorButtonsNeedThePasswordThenStopTheExamAndExit()
        {
            Itq(); OnRoster();
            // This is the password the dialog is filled with below.
            UtilManager.setRegistryValue("AdminPassword", "1234");
            FrmExamineeMain main = new FrmExamineeMain();
            bool shown = false;
            ClientUi.Run(main, messages,
                () =>
                {
                    When(f => f is FrmPassword, f => { ClientUi.Find<TextBox>(f, "txtPassword").Text = "1234"; ClientUi.Click(f, "btnOK"); });
                    // The admin button opens FrmPassword modally; once When answers it,
                    // tmBtnTestStop is expected to be visible.
                    ClientUi.Click(main, "btnAdminButton");
                    shown = ClientUi.Find<Button>(main, "tmBtnTestStop").Visible;
                },
                () => ClientUi.Click(main, "tmBtnTestStop"),
                () => ClientUi.Click(main, "tmBtnProgramStop"));

            // Stopping the test and then the program logs ExamExit and AppExit for this number and
            // disposes the main window.
            string log = File.ReadAllText(room + "/room.log");
            Assert.True(shown);
            Assert.Contains("ExamExit " + no, log);
            Assert.Contains("AppExit " + no, log);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void ViewFolderOpensTheWorkFolderInTheFileBrowser()
        {
            Itq();
            string bin = Tmp(), asked = bin + "/asked.txt", path = Environment.GetEnvironmentVariable("PATH");
            // A shell script named explorer.exe writes its first argument to asked.txt. chmod
            // makes it executable, and putting its folder first in PATH, with ':' as separator,
            // lets a launch by that name find it.
            File.WriteAllText(bin + "/explorer.exe", "#!/bin/sh\necho \"$1\" > " + asked + "\n");
            Process.Start("chmod", "+x " + bin + "/explorer.exe").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            FrmExamineeMain main = new FrmExamineeMain();
            // The folder view starts a separate process, so the step waits for asked.txt; PATH is
            // restored in finally even when Run throws.
            try { ClientUi.Run(main, messages, () => ClientUi.Click(main, "tmBtnFolderView"), () => WaitFor(() => File.Exists(asked))); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            // Trim drops echo's newline; the opened path must equal local, trailing '/' included.
            string opened = File.ReadAllText(asked).Trim();
            Directory.Delete(bin, true);

            Assert.Equal(local, opened);
        }
    }
}
