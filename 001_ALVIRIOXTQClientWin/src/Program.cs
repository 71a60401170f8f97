using System;
using System.Threading;
using System.Windows.Forms;
using ALVIRIO.Common.Entity;
using ALVIRIO.Common.Util;
using ALVIRIO.Win.Code;
using ALVIRIO.Win.Util;

namespace ALVIRIO.XTQ.Client.Win
{
    public static class Program
    {
        private static string strAppConstName = "Alvirio.Client.exe";

        /// <summary>
        /// Named mutex held for the whole process so a second launch sees it already owned and only
        /// shows a warning.
        /// </summary>
        static Mutex mutexObject;

        /// <summary>
        /// 수험자 정보 (이름 → 값). 없는 이름은 "" 를 돌려준다.
        /// </summary>
        public static AttributeList examInfo = new AttributeList();

        /// <summary>
        /// PC 제어 서비스가 메시지를 보낼 주 화면의 핸들
        /// </summary>
        static IntPtr mainHandle = IntPtr.Zero;

        private static object logLock = new object();

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Boolean blMutexResult;
            Thread thMain = null;
            try
            {
                // 해당 프로그램이 실행되지 않을때
                mutexObject = new Mutex(true, strAppConstName, out blMutexResult);

                if (blMutexResult)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    try
                    {
                        // PC 제어 서비스는 주 화면의 핸들로 프로그램이 끝날 때까지 돈다
                        // (등록 화면의 연결 테스트도 서버가 이 서비스로 되걸어 온다).
                        FrmExamineeMain frmMain = new FrmExamineeMain();
                        mainHandle = frmMain.Handle;
                        thMain = new Thread(new ThreadStart(Thread_Func));
                        thMain.Start();

                        // 시작 화면 (스스로 닫힌다)
                        Application.Run(new LoginForm());

                        // 수험자 등록: OK 가 아니면 (취소, 로그인 실패) 프로그램을 끝낸다.
                        FrmExamineeReg frmReg = new FrmExamineeReg();
                        if (frmReg.ShowDialog() == DialogResult.OK)
                        {
                            // 수험자 정보 확인
                            FrmThisExamineeInfo frmInfo = new FrmThisExamineeInfo();
                            frmInfo.ShowDialog();

                            Application.Run(frmMain);
                        }

                        // Stopping the service lets the background thread's start call return, so
                        // the Join below can finish.
                        WinAPIManager.PcControlServiceStop();
                        thMain.Join();
                        mutexObject.ReleaseMutex();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
                else
                {
                    // 이미 실행되고 있을때
                    WinUtil.TmMessage(TmMessageBoxType.Ok, "Alvirio.Client.exe 프로그램이 \r\n이미 실행되고 있습니다", "확인");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            mutexObject.Close();
            Application.Exit();
        }

        public static void Thread_Func()
        {
            try
            {
                int port = int.Parse(UtilManager.getRegistryValue("ITQCtrSrvPort"));
                WinAPIManager.PcControlServiceStart(port, mainHandle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 수험자 로그 파일(examInfo["LogFile"])에 한 줄을 남긴다. 작업 스레드에서도 부른다.
        /// </summary>
        public static void WriteLog(string message)
        {
            lock (logLock)
            {
                UtilManager.MakeLog(examInfo["LogFile"], message + "\r\n");
            }
        }
    }
}
