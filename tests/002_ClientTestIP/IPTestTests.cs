/*
 * Exercises the IP test dialog FrmIPTest end to end. RunTest starts the PC control service on its
 * own thread with the ITQCtrSrvPort registry port, fills the address and tester name, clicks
 * btnTest, and reads the five result labels; it then stops the service and joins the thread. The
 * tests cover a passing run and its report line in room.log, a failed connection, a missing
 * control port, and the config defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ALVIRIO.Common.Util;
using ALVIRIO.Tests.Client;
using ALVIRIO.Win.Forms;
using ALVIRIO.XTQ.Client.Win;
using Xunit;

namespace ALVIRIO.Tests.ClientTestIP
{
    public class IPTestTests
    {
        /// <summary>
        /// These are the result labels in step order: connect, version, PC number, send, receive.
        /// </summary>
        static readonly string[] Results = { "lblConnectRet", "lblVersionRet", "lblPcNoRet", "lblSendRet", "lblRecvRet" };

        /// <summary>Runs the test of FrmIPTest for the address, with the PC control service listening as 002 runs it.</summary>
        static string[] RunTest(string ipAddress)
        {
            Thread service = new Thread(() => WinAPIManager.PcControlServiceStart(int.Parse(UtilManager.getRegistryValue("ITQCtrSrvPort")), IntPtr.Zero));
            service.Start();
            try
            {
                string[] texts = null;
                FrmIPTest frm = new FrmIPTest();
                ClientUi.Run(frm, new List<string>(),
                    () =>
                    {
                        ClientUi.Find<TMTextBox>(frm, "txtIpAddress").Text = ipAddress;
                        ClientUi.Find<TMTextBox>(frm, "txtTesterName").Text = "테스터";
                        ClientUi.Click(frm, "btnTest");
                    },
                    () => texts = Results.Select(n => ClientUi.Find<Label>(frm, n).Text).ToArray());
                return texts;
            }
            finally
            {
                // The service is stopped first so the call on its thread returns and Join can
                // finish.
                WinAPIManager.PcControlServiceStop();
                service.Join();
            }
        }

        [Fact]
        public void EveryStepPassesAgainstTheSampleRoomAndIsReported()
        {
            string room = ClientUi.UseSampleRoom();
            // Seat 02 appears in the report line; it is set back to 01 afterwards.
            UtilManager.setRegistryValue("ExamineeSeatNumber", "02");

            string[] texts = RunTest("127.0.0.1");
            Assert.All(texts, t => Assert.StartsWith("성공", t));
            Assert.Contains("TestReport PC 02 에러PC  연결 성공 버전 성공 PC번호 성공 전송 성공 수신 성공 성명 테스터",
                File.ReadAllText(Path.Combine(room, "room.log")));
            UtilManager.setRegistryValue("ExamineeSeatNumber", "01");
        }

        [Fact]
        public void TheConnectionFailsForAnAddressThatIsNotThisMachine()
        {
            ClientUi.UseSampleRoom();
            string[] texts = RunTest("192.0.2.1");
            Assert.StartsWith("실패 - 고사실 서버(192.0.2.1:8111)에 연결할 수 없습니다.", texts[0]);
            // After a failed connect, the later steps leave their labels empty and the registry
            // keeps its old address, so the failed address is not saved.
            Assert.All(texts.Skip(1), t => Assert.Equal("", t));
            Assert.Equal("127.0.0.1", UtilManager.getRegistryValue("ITQSrvIpAddress"));
        }

        [Fact]
        public void AMissingControlPortIsShownInsteadOfEndingTheProgram()
        {
            ClientUi.UseSampleRoom();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ALVIRIO", true))
                key.DeleteValue("ITQCtrSrvPort");
            int shown = 0;
            try
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Each message box is closed as it appears and counted; a count of two means
                    // each Thread_Func reported the missing port and returned.
                    timer.Tick += delegate
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                        if (box != null) { shown++; box.Close(); }
                    };
                    timer.Start();
                    // the service threads of 002 and of the client (001)
                    Type.GetType("ALVIRIO.XTQ.ClientTestIP.Win.Program, ALVIRIO.XTQ.ClientTestIP.Win").GetMethod("Thread_Func").Invoke(null, null);
                    Program.Thread_Func();
                }
            }
            finally
            {
                // UseSampleRoom runs again so later tests start from the sample settings.
                ClientUi.UseSampleRoom();
            }
            Assert.Equal(2, shown);
        }

        [Fact]
        public void LoadFromConfigFallsBackToTheDefaultsOf002()
        {
            string engLocalHost, localHost, version, ssl;
            FrmIPTest.loadFromConfig(out engLocalHost, out localHost, out version, out ssl);
            // The expected values are in the order of the out parameters.
            Assert.Equal(new[] { "8112", "8111", "4.2", "N" }, new[] { engLocalHost, localHost, version, ssl });
        }
    }
}
