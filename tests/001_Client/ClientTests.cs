/*
 * Drives the client's dialogs and its log writer through ClientUi.Run, which takes a form, the
 * list that the asserts read as the shown message texts, and steps to perform in order, and hands
 * back the DialogResult. Two tests start from UseSampleRoom. Three of them read or set the static
 * Program.examInfo or a static switch on a form, which later tests also see, so they reset LogFile
 * and MainOFF when done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ALVIRIO.Common.Util;
using ALVIRIO.Win.Forms;
using ALVIRIO.XTQ.Client.Win;
using Xunit;

namespace ALVIRIO.Tests.Client
{
    public class ClientTests
    {
        [Fact]
        public void PasswordDialogRefusesAWrongOrEmptyPasswordAndAcceptsTheSupervisors()
        {
            ClientUi.UseSampleRoom();
            List<string> messages = new List<string>();
            FrmPassword frm = new FrmPassword("관리자 버튼을 활성화/비활성화 하시겠습니까?");
            // There are three steps: OK with the box empty, then OK with a wrong password, then OK
            // with 1234. Only the last closes the dialog with OK, so exactly two messages are
            // expected, in that order.
            DialogResult result = ClientUi.Run(frm, messages,
                () => ClientUi.Click(frm, "btnOK"),
                () => { ClientUi.Find<TMTextBox>(frm, "txtPassword").Text = "wrong"; ClientUi.Click(frm, "btnOK"); },
                () => { ClientUi.Find<TMTextBox>(frm, "txtPassword").Text = "1234"; ClientUi.Click(frm, "btnOK"); });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "비밀번호를 입력하세요.", "비밀번호가 맞지 않습니다." }, messages);
        }

        [Fact]
        public void LoginAcceptsARosterNumberAndRefusesUnknownAndEmptyOnes()
        {
            ClientUi.UseSampleRoom();
            // This is cleared so the first form opens with an empty number field; the third form
            // below shows that the field is then filled from the last number entered.
            Program.examInfo["LicenseNumber"] = "";
            List<string> messages = new List<string>();
            FrmExamineeReg frm = new FrmExamineeReg();
            // OK on an empty field only shows a message and leaves the dialog open, so Cancel is
            // what ends it.
            Assert.Equal(DialogResult.Cancel, ClientUi.Run(frm, messages, () => ClientUi.Click(frm, "btnOK"), () => ClientUi.Click(frm, "btnCancel")));
            Assert.Equal(new[] { "수험번호를 입력하세요." }, messages);

            frm = new FrmExamineeReg();
            // The number is upper-cased before lookup, as the message quoting X9999 shows, and an
            // unknown number ends the dialog with No.
            Assert.Equal(DialogResult.No, ClientUi.Run(frm, messages, () => { ClientUi.Find<TMTextBox>(frm, "txtLicenseNumber").Text = "x9999"; ClientUi.Click(frm, "btnOK"); }));
            Assert.Equal("등록되지 않은 수험번호입니다. (X9999)", messages.Last());

            frm = new FrmExamineeReg();
            Assert.Equal("X9999", ClientUi.Find<TMTextBox>(frm, "txtLicenseNumber").Text);
            // A number on the roster ends with OK and fills the seven examInfo keys checked below
            // from the roster.
            Assert.Equal(DialogResult.OK, ClientUi.Run(frm, messages, () => { ClientUi.Find<TMTextBox>(frm, "txtLicenseNumber").Text = "i0001"; ClientUi.Click(frm, "btnOK"); }));
            Assert.Equal(new[] { "I0001", "홍길동", "ITQ 아래한글", "01", "2010", "정상\\", "3600" },
                new[] { "LicenseNumber", "spName", "sTitle", "spSeat", "version", "RemoteDir", "RemainTime" }.Select(k => Program.examInfo[k]));
            Assert.EndsWith("\\I0001-홍길동-3고사실-1교시-Message.txt", Program.examInfo["LogFile"]);
            // Clears the log path the login set, so later writes don't go to this examinee's file.
            Program.examInfo["LogFile"] = "";
        }

        [Fact]
        public void TheSummaryShowsTheCandidateUnlessItIsSwitchedOff()
        {
            Program.examInfo["LicenseNumber"] = "I0001";
            Program.examInfo["spSeat"] = "01";
            using (FrmThisExamineeInfo frm = new FrmThisExamineeInfo())
            {
                // Row 0 column 1 holds the license number and row 3 column 1 the seat.
                ALVIRIO.Win.Control.TMSpanTable2 table = ClientUi.Find<ALVIRIO.Win.Control.TMSpanTable2>(frm, "tmSTSumm");
                Assert.Equal(new[] { "I0001", "01" }, new[] { table[0, 1], table[3, 1] });
            }

            // MainOFF is static; with it false, the form ends as Cancel once shown, and the
            // finally puts true back so later forms behave normally.
            FrmThisExamineeInfo.MainOFF = false;
            try
            {
                using (FrmThisExamineeInfo off = new FrmThisExamineeInfo())
                    Assert.Equal(DialogResult.Cancel, off.ShowDialog());
            }
            finally
            {
                FrmThisExamineeInfo.MainOFF = true;
            }
        }

        [Fact]
        public void WriteLogAppendsLinesToTheExamineesLogFromAnyThread()
        {
            string file = Path.Combine(Path.GetTempPath(), "alvirio-log-" + Guid.NewGuid().ToString("N") + ".txt");
            Program.examInfo["LogFile"] = file;
            try
            {
                // Four threads each write 25 lines at the same time, so a writer that isn't
                // serialized would lose or interleave lines.
                Thread[] threads = Enumerable.Range(0, 4).Select(t => new Thread(() =>
                {
                    for (int i = 0; i < 25; i++) Program.WriteLog("시험시작 " + t);
                })).ToArray();
                foreach (Thread t in threads) t.Start();
                foreach (Thread t in threads) t.Join();

                string[] lines = File.ReadAllText(file, Encoding.GetEncoding("euc-kr")).Split(new[] { "\r\n" }, StringSplitOptions.None);
                // 100 lines, each ended by CRLF, split into 101 parts, with the last one empty.
                Assert.Equal(101, lines.Length);
                Assert.Equal("", lines[100]);
                // Each line must be one whole entry: a yyyy-MM-dd HH:mm:ss stamp, a space and one
                // thread's text, with nothing merged into it.
                Assert.All(lines.Take(100), l => Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d 시험시작 [0-3]$", l));
            }
            finally
            {
                Program.examInfo["LogFile"] = "";
                File.Delete(file);
            }
        }
    }
}
