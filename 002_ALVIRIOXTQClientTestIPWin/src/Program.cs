/*
 * Runs a single-instance IP test client. A named system mutex keeps a second copy from starting,
 * and a worker thread starts the PC control service on a port read from the registry while the
 * form runs on the UI thread. Closing the form stops that service and waits for the worker before
 * the mutex is closed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ALVIRIO.XTQ.Client.Win;
using ALVIRIO.Win.Code;
using ALVIRIO.Win.Util;
using ALVIRIO.Common.Util;
using System.Threading;

namespace ALVIRIO.XTQ.ClientTestIP.Win
{
    static class Program
    {
        /// <summary>
        /// The mutex name is shared system-wide, so any process that creates a mutex with this
        /// string counts as an already running instance.
        /// </summary>
        private static string strAppConstName = "Alvirio.Client.exe";

        /// <summary>
        /// Kept static so the mutex stays referenced through Application.Run and can still be
        /// released and closed after the form closes.
        /// </summary>
        static Mutex mutexObject;
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Boolean blMutexResult;
            Thread thMain = null;
            string strEngLocalHost;
            string strLocalHost;
            string strLocalHostVersion;
            string strLocalHostSSL;
            try
            {
                // 해당 프로그램이 실행되지 않을때
                mutexObject = new Mutex(true, strAppConstName, out blMutexResult);

                // These defaults are overwritten by loadFromConfig's out parameters when this
                // process is the first instance.
                strEngLocalHost = "8112";
                strLocalHost = "8111";
                strLocalHostVersion = "4.2";
                strLocalHostSSL = "N";

                // True only when this call created the mutex, so no other process held that name;
                // because initiallyOwned is true, the creator also owns it.
                if (blMutexResult)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    try
                    {
                        FrmIPTest.loadFromConfig(out strEngLocalHost, out strLocalHost, out strLocalHostVersion, out strLocalHostSSL);


                        thMain = new Thread(new ThreadStart(Thread_Func));
                        thMain.Start();

                        Application.Run(new FrmIPTest());

                        // After the form closes, ownership is released, the service the worker
                        // started is stopped, and Join waits for the worker thread to end.
                        mutexObject.ReleaseMutex();
                        WinAPIManager.PcControlServiceStop();
                        thMain.Join();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                    
                }
                else
                {
                    // 이미 실행되고 있을때
                    WinUtil.TmMessage(TmMessageBoxType.Ok, "Alvirio.ClientTest.exe 프로그램이 \r\n이미 실행되고 있습니다", "확인");
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }



            // Reached by the already-running path as well, so a second instance also closes its
            // handle before exiting.
            mutexObject.Close();
            Application.Exit();
        }

        public static void Thread_Func()
        {
            // int.Parse throws on a missing or non-numeric registry value; it is shown here as
            // Main's handlers show theirs, since they do not catch this thread's exceptions.
            try
            {
                int port = int.Parse(UtilManager.getRegistryValue("ITQCtrSrvPort"));
                WinAPIManager.PcControlServiceStart(port, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
