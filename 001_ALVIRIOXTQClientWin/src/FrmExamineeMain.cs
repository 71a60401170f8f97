/*
 * Drives the examinee's exam window: it shows the remaining time, fetches attachment files from
 * the exam-room server, opens the answer-sending dialogs and uploads the log. Load runs a fixed
 * sequence: it fills the header labels, builds the answer file names into Program.examInfo and
 * gtqFileNames, starts the lock-screen module, fetches attachments, reports readiness to the
 * server on a background thread, and starts both timers. After that, control comes mainly from
 * window messages handled in WndProc, such as start, pause, resume, extend, notice and exit. These
 * messages and the one-second tmrTset tick both read and write the shared Program.examInfo entries
 * "RemainTime" and "ExtendTime". The static IsAnswerSending flag decides whether the examinee's
 * send button still opens the send dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics ;
using System.IO;
using System.Runtime.InteropServices ;
using System.Text;
using System.Threading ;
using System.Windows.Forms;
using ALVIRIO.Common.Code;
using ALVIRIO.Common.Util ;
using ALVIRIO.Framework.Win;
using ALVIRIO.Win.Control;
using ALVIRIO.Win.Util ;

namespace ALVIRIO.XTQ.Client.Win
{
    public partial class FrmExamineeMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the background thread started in Load that sends the exam-ready message. Load
        /// starts it and never joins it.
        /// </summary>
        static Thread thrLoginWait;
        /// <summary>
        /// Filled by initFileNames with the GTQ answer file names that thrFuncGTQ downloads. It is
        /// rebuilt on every call and stays empty for A001 and for unmatched curriculum codes.
        /// </summary>
        public static ArrayList gtqFileNames;

        /// <summary>
        /// Static, so it is shared by every instance of this form, including the extra instance
        /// created in Load. It starts true; MenuDisable clears it and WM_EXAM_RESUME sets it again.
        /// </summary>
        private static bool IsAnswerSending = true;

        /// <summary>
        /// Layout used to read a notice's lParam: the pointer is marshalled into this struct and
        /// its field as an ANSI C string.
        /// </summary>
        public struct noticeLparam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string noticeMsg;
        }

        /// <summary>
        /// Layout used to read a time's lParam. ExamTime carries a number of seconds as text, which
        /// the handlers convert with int.Parse, so non-numeric text throws FormatException.
        /// </summary>
        public struct timeLparam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string ExamTime;
        }

        /// <summary>
        /// The designer creates the controls first, and InitializeButton then hides the
        /// supervisor-only buttons on them, so the order of these two calls matters.
        /// </summary>
        public FrmExamineeMain()
        {
            InitializeComponent();
            InitializeButton();

        }

        /// <summary>
        /// Sets up the window, derives the file names, loads the lock screen, fetches attachments
        /// silently and starts readiness reporting and the timers. Each step reads
        /// Program.examInfo, which must already contain LicenseNumber, spName, CurriCode, cCode,
        /// version, sTitle, RemainTime and LocalDir.
        /// </summary>
        private void FrmExamineeMain_Load(object sender, EventArgs e)
        {
            // Overrides the FixedSingle border from the designer, so the window has no title bar.
            this.FormBorderStyle = FormBorderStyle.None;

            // Overrides the 293-pixel height set by InitializeButton. This height matches the one
            // btnAdminButton_Click restores when the supervisor buttons are hidden.
            this.Size = new System.Drawing.Size(245, 370);
            int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            // Pins the window to the top-right corner of the primary screen. For example, a screen
            // 1920 pixels wide puts the left edge at 1920 - 245 = 1675.
            this.Location = new Point(ScreenWidth - this.Size.Width, 0);
            // Shows the same "LicenseNumber-spName" text that initFileNames uses as the answer
            // file title.
            lblExamineeInfo.Text = Program.examInfo["LicenseNumber"] + "-" + Program.examInfo["spName"];
            // These five curriculum codes show only the subject title. All other codes append the
            // version in parentheses, for example "수험과목:T(2007 이상)" for a title T.
            if (Program.examInfo["CurriCode"].Equals("1111") || Program.examInfo["CurriCode"].Equals("1152")
                || Program.examInfo["CurriCode"].Equals("GI01") || Program.examInfo["CurriCode"].Equals("GI02") || Program.examInfo["CurriCode"].Equals("GI03"))
            {
                lblTitle.Text ="수험과목:" +  Program.examInfo["sTitle"];
            }
            else
            {
                lblTitle.Text = "수험과목:" + Program.examInfo["sTitle"] + "(" + Program.examInfo["version"] + ")";
            }
            // The stored value is shown from its 12th character onward. Substring(11) returns an
            // empty string for an 11-character value and throws for a shorter one.
            if (UtilManager.getRegistryValue("AnswerFileCreate") != null)
                lblAnsSendTime.Text = "최종 답안전송 시간: " + UtilManager.getRegistryValue("AnswerFileCreate").Substring(11);

            Program.WriteLog("수험과목별 확장자 초기화");
            // This must run before getAttachFile and the answer-confirm path, because they rely on
            // the AnswerFileName entry and the gtqFileNames list it sets.
            initFileNames();

            Program.WriteLog("화면 LOCK 모듈 로드");
            // Gives the lock-screen module this window's handle.
            ALVIRIO.Common.Util.WinAPIManager.InitLockScreen(this.Handle);

            // Passing false fetches the attachments without any result dialog, so nothing
            // interrupts startup.
            getAttachFile(false);
            
            Program.WriteLog("고사실 서버로 시험 준비 완료 메시지 전송");
            // Thread_LoginWait uses only Program.examInfo and registry values and no instance
            // fields. This second instance only serves as the delegate target; it runs
            // InitializeComponent but is never shown.
            FrmExamineeMain frmLoginWait = new FrmExamineeMain();
            thrLoginWait = new Thread(new ThreadStart(frmLoginWait.Thread_LoginWait));
            thrLoginWait.Start();
            // It only normalises and shows the starting time.
            InitTmrTset();

            // Replaces the designer's 1000 ms interval, so the log upload in tmrTlog_Tick runs
            // every 600000 ms, which is 10 minutes.
            tmrTlog.Interval = 600000; 
            tmrTlog.Start(); 
        }


        /// <summary>
        /// Builds the answer file title "LicenseNumber-spName" and, depending on cCode, version and
        /// CurriCode, either appends one extension (A001) or fills gtqFileNames with numbered file
        /// pairs (G001). The result is stored in examInfo["AnswerFileName"].
        /// </summary>
        private void initFileNames()
        {
            string fileTitle = Program.examInfo["LicenseNumber"] + "-" + Program.examInfo["spName"];
            // A new list on every call, so a repeated call does not add duplicate names.
            gtqFileNames = new ArrayList();

            // For A001, one file name is the answer. For example, CurriCode "1122" with version
            // "2007 이상" turns title T into "T.xlsx", and the same code under "2003 이하" gives
            // "T.xls".
            if (Program.examInfo["cCode"].Equals("A001"))
            {
                if (Program.examInfo["version"].Equals("2003 이하"))
                {
                    if (Program.examInfo["CurriCode"].Equals("1142"))     fileTitle += ".ppt";
                    else if (Program.examInfo["CurriCode"].Equals("1122"))     fileTitle += ".xls";
                    else if (Program.examInfo["CurriCode"].Equals("1112")) fileTitle += ".doc";
                    else if (Program.examInfo["CurriCode"].Equals("1111")) fileTitle += ".hwp";
                    else if (Program.examInfo["CurriCode"].Equals("1132")) fileTitle += ".mdb";
                    else if (Program.examInfo["CurriCode"].Equals("1152")) fileTitle += "-인터넷.hwp";
                }
                else if (Program.examInfo["version"].Equals("2007 이상"))
                {
                    if (Program.examInfo["CurriCode"].Equals("1142")) fileTitle += ".pptx";
                    else if (Program.examInfo["CurriCode"].Equals("1122"))  fileTitle += ".xlsx";
                    else if (Program.examInfo["CurriCode"].Equals("1112")) fileTitle += ".docx";
                    else if (Program.examInfo["CurriCode"].Equals("1111")) fileTitle += ".hwp";
                    else if (Program.examInfo["CurriCode"].Equals("1132")) fileTitle += ".accdb";
                    else if (Program.examInfo["CurriCode"].Equals("1152")) fileTitle += "-인터넷.hwp";
                }
                else
                {
                    // Versions other than the two named ones accept only these four codes. Any
                    // other code leaves the title without an extension.
                    if (Program.examInfo["CurriCode"].Equals("1111"))     fileTitle += ".hwp";
                    else if (Program.examInfo["CurriCode"].Equals("1152")) fileTitle += "-인터넷.hwp";
                    else if (Program.examInfo["CurriCode"].Equals("1121")) fileTitle += ".cell";
                    else if (Program.examInfo["CurriCode"].Equals("1141")) fileTitle += ".show";
                }
            }
            else if (Program.examInfo["cCode"].Equals("G001"))
            {
                if (Program.examInfo["version"].Equals("포토샵"))
                {
                    // For G001, each numbered task gets an image plus a working file. GA01 and
                    // GA02 list four tasks (eight names, "T-1.jpg" up to "T-4.psd"), and GA03
                    // lists three tasks (six names).
                    if (Program.examInfo["CurriCode"].Equals("GA01") || Program.examInfo["CurriCode"].Equals("GA02"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.jpg");
                        gtqFileNames.Add(fileTitle + "-1.psd");
                        gtqFileNames.Add(fileTitle + "-2.jpg");
                        gtqFileNames.Add(fileTitle + "-2.psd");
                        gtqFileNames.Add(fileTitle + "-3.jpg");
                        gtqFileNames.Add(fileTitle + "-3.psd");
                        gtqFileNames.Add(fileTitle + "-4.jpg");
                        gtqFileNames.Add(fileTitle + "-4.psd");
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GA03"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.jpg");
                        gtqFileNames.Add(fileTitle + "-1.psd");
                        gtqFileNames.Add(fileTitle + "-2.jpg");
                        gtqFileNames.Add(fileTitle + "-2.psd");
                        gtqFileNames.Add(fileTitle + "-3.jpg");
                        gtqFileNames.Add(fileTitle + "-3.psd");
                    }
                }
                else if (Program.examInfo["version"].Equals("페인트샵"))
                {
                    if (Program.examInfo["CurriCode"].Equals("GA01") || Program.examInfo["CurriCode"].Equals("GA02"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.jpg");
                        gtqFileNames.Add(fileTitle + "-1.pspimage");
                        gtqFileNames.Add(fileTitle + "-2.jpg");
                        gtqFileNames.Add(fileTitle + "-2.pspimage");
                        gtqFileNames.Add(fileTitle + "-3.jpg");
                        gtqFileNames.Add(fileTitle + "-3.pspimage");
                        gtqFileNames.Add(fileTitle + "-4.jpg");
                        gtqFileNames.Add(fileTitle + "-4.pspimage");
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GA03"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.jpg");
                        gtqFileNames.Add(fileTitle + "-1.pspimage");
                        gtqFileNames.Add(fileTitle + "-2.jpg");
                        gtqFileNames.Add(fileTitle + "-2.pspimage");
                        gtqFileNames.Add(fileTitle + "-3.jpg");
                        gtqFileNames.Add(fileTitle + "-3.pspimage");
                    }
                }
                else if (Program.examInfo["version"].Equals("일러스트"))
                {
                    // GI01, GI02 and GI03 all list the same three .ai names.
                    if (Program.examInfo["CurriCode"].Equals("GI01") ||  Program.examInfo["CurriCode"].Equals("GI02"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.ai");
                        gtqFileNames.Add(fileTitle + "-2.ai");
                        gtqFileNames.Add(fileTitle + "-3.ai");
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GI03"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.ai");
                        gtqFileNames.Add(fileTitle + "-2.ai");
                        gtqFileNames.Add(fileTitle + "-3.ai");
                    }
                }
                else if (Program.examInfo["version"].Equals("플래시"))
                {
                    // The three flash codes share one list of six names, a .fla and a .swf for
                    // each of the tasks 1 to 3.
                    if (Program.examInfo["CurriCode"].Equals("GF01") ||
                        Program.examInfo["CurriCode"].Equals("GF02") ||
                        Program.examInfo["CurriCode"].Equals("GF03"))
                    {
                        gtqFileNames.Add(fileTitle + "-1.fla");
                         gtqFileNames.Add(fileTitle + "-1.swf");
                        gtqFileNames.Add(fileTitle + "-2.fla");
                        gtqFileNames.Add(fileTitle + "-2.swf");
                        gtqFileNames.Add(fileTitle + "-3.fla");
                        gtqFileNames.Add(fileTitle + "-3.swf");
                    }
                }
            }
            // For G001 this stays the bare title without an extension, because the individual
            // names are kept in gtqFileNames.
            Program.examInfo["AnswerFileName"] = fileTitle;
        }

        /// <summary>
        /// Closes any answer-sending dialogs that are still open, choosing the form names by cCode.
        /// </summary>
        private void SendFormClose()
        {
            try
            {
                if (Program.examInfo["cCode"].Equals("A001"))
                {
                    // FormCollection's string indexer returns null when no form with that name is
                    // open. The exception that Close then raises is swallowed by the empty catch
                    // below.
                    Application.OpenForms["FrmAnswerSend"].Close();
                    Application.OpenForms["FrmAnsSendMultiSub"].Close();
                }
                else
                {
                    Application.OpenForms["FrmAnswerSendMulti"].Close();
                    Application.OpenForms["FrmAnsSendMultiSub"].Close();
                }
            }
            catch (Exception) {}
        }

        /// <summary>
        /// Ends the examinee's sending phase. It disables the send, folder and attachment buttons,
        /// closes open send dialogs, enables the confirm and exam-exit buttons, and clears
        /// IsAnswerSending.
        /// </summary>
        private void MenuDisable()
        {
            //수험자메뉴 비활성화
            this.btnAnswerSend.Enabled = false;
            this.tmBtnFolderView.Enabled = false;
            this.tmBtnPhotoLoad.Enabled = false;
            SendFormClose();
            Program.WriteLog("수험자 메뉴버튼 비활성화 합니다");

            //전송한답안확인, 시험종료버튼 활성화
            this.tmBtnAnswerConf.Enabled = true;
            this.tmBtnExamExit.Enabled = true;
            Program.WriteLog("전송한 답안확인/시험종료 버튼 활성화 합니다");
            // Clearing the flag last means btnAnswerSend_Click refuses to open a send dialog from
            // here on.
            IsAnswerSending = false;
        }

        /// <summary>
        /// Handles the custom messages from the exam-room side.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Starts the countdown from the given number of seconds. If the value is zero or
                // negative, the timer stays stopped and the label keeps its last text.
                case WinAPIStruct.WM_EXAM_START: //시험시작
                    this.tmrTset.Stop() ;
                    timeLparam lparam1 = new timeLparam();
                    // GetLParam marshals the pointer in lParam into a timeLparam, which gives the
                    // seconds as a string.
                    lparam1 = (timeLparam)m.GetLParam(lparam1.GetType());
                    Program.examInfo["RemainTime"] = lparam1.ExamTime;
                    if (int.Parse(Program.examInfo["RemainTime"]) > 0)
                    {
                        ALVIRIO.Common.Util.WinAPIManager.ExamStartTime(int.Parse(Program.examInfo["RemainTime"]));
                        this.tmrTset.Start();
                    }

                    Program.WriteLog("시험시작 - 잔여 시험시간 " + Program.examInfo["RemainTime"] + "초" );
                    break;
                // Pausing stops the countdown.
                case WinAPIStruct.WM_EXAM_PAUSE: //시험정지
                    Program.WriteLog("시험이 일시 정지 되었습니다");
                    // Discards any extension stored by WM_EXAM_EXTEND, so tmrTset_Tick will not
                    // switch to it after the pause.
                    Program.examInfo["ExtendTime"] = "0";
                    this.tmrTset.Stop();
                    break;
                // Despite the inline label, this case reopens the sending phase. It restores the
                // button states that MenuDisable changed and restarts the countdown from the
                // received seconds.
                case WinAPIStruct.WM_EXAM_RESUME: //시험종료
                    //답안전송, 첨부버튼 활성화
                    this.btnAnswerSend.Enabled = true;
                    this.tmBtnFolderView.Enabled = true;
                    this.tmBtnPhotoLoad.Enabled = true;

                    //전송한답안확인, 시험종료버튼 비활성화
                    this.tmBtnAnswerConf.Enabled = false;
                    this.tmBtnExamExit.Enabled = false;

                    // Lets btnAnswerSend_Click open the send dialog again.
                    IsAnswerSending = true;
                    this.tmrTset.Stop();
                    timeLparam lparam2 = new timeLparam();
                    lparam2 = (timeLparam)m.GetLParam(lparam2.GetType());
                    Program.examInfo["RemainTime"] = lparam2.ExamTime;
                    if (int.Parse(Program.examInfo["RemainTime"]) > 0)
                    {
                        ALVIRIO.Common.Util.WinAPIManager.ExamStartTime(int.Parse(Program.examInfo["RemainTime"]));
                        this.tmrTset.Start();
                    }
                    
                    Program.WriteLog("잔여 시험시간(R):" + Program.examInfo["RemainTime"] + "초");

                    // Called after the countdown is restarted.
                    ALVIRIO.Common.Util.WinAPIManager.LockScreenKillTimer();
                    break;
                // Stores the extra seconds without changing the running countdown. tmrTset_Tick
                // switches to them once the remaining time drops below zero.
                case WinAPIStruct.WM_EXAM_EXTEND: //시험시간 연장
                    this.tmrTset.Stop();
                    timeLparam lparam3 = new timeLparam();
                    lparam3 = (timeLparam)m.GetLParam(lparam3.GetType());
                    Program.examInfo["ExtendTime"] = lparam3.ExamTime;
                    // Used only for the log line. For example, 120 seconds remaining plus 300
                    // extra logs 420.
                    int extendTime = int.Parse(Program.examInfo["ExtendTime"]) + int.Parse(Program.examInfo["RemainTime"]);
                    // Restarted whatever the received values are, unlike the start and resume
                    // cases.
                    this.tmrTset.Start();

                    Program.WriteLog("시험시간이 연장 되었습니다\r\n 추가시간:"+lparam3.ExamTime+"초 남은시험시간:"+extendTime+"초");
                    
                    break;

                // Shows the notice text in its own window.
                case WinAPIStruct.WM_EXAM_NOTICE: //공지사항 수신 
                    noticeLparam lparam4 = new noticeLparam();
                    lparam4 = (noticeLparam)m.GetLParam(lparam4.GetType());
                    FrmAlarmMessage msg = new FrmAlarmMessage(lparam4.noticeMsg);
                    // Show is non-modal, so WndProc returns at once and several notices can be
                    // open together.
                    msg.Show();
                    Program.WriteLog("공지사항 수신:" + lparam4.noticeMsg);
                    break;
                // The same handling as WM_EXAM_EXIT, except that the timers keep running.
                case WinAPIStruct.WM_MENU_DISABLE: //답안전송 버튼 비활성화
                    MenuDisable();
                    break;
                // Deletes the files in the working folder LocalDir.
                case WinAPIStruct.WM_ANSWER_DELETE: //답안파일전송 후 C:\XTQ 폴더 내 파일 모두 삭제
                    UtilManager.deleteAllFiles(Program.examInfo["LocalDir"]);
                    Program.WriteLog("수험자 답안파일을 모두 삭제 합니다 -" + Program.examInfo["LocalDir"]);
                    break;
                // WM_PC_INIT and WM_APP_EXIT do the same thing: stop both timers, remove the lock
                // screen and close the form.
                case WinAPIStruct.WM_PC_INIT: //고사실로 부터 PC 초기화 요청
                    Program.WriteLog("고사실로 부터 PC초기화 명령을 받아서 프로그램을 종료 합니다");
                    this.tmrTset.Stop();
                    this.tmrTlog.Stop();
                    ALVIRIO.Common.Util.WinAPIManager.DestoryLockScreen();
                    this.Close();
                    break;
                case WinAPIStruct.WM_APP_EXIT: //고사실 프로그램 종료 요청 수험자 PC 메시지
                    Program.WriteLog("고사실로 부터 프로그램 종료 명령을 받아서 프로그램을 종료 합니다");
                    this.tmrTset.Stop();
                    this.tmrTlog.Stop();
                    ALVIRIO.Common.Util.WinAPIManager.DestoryLockScreen();
                    this.Close();
                    break;
                // Unlike WM_PC_INIT and WM_APP_EXIT, this keeps the program open but ends the sending
                // phase.
                case WinAPIStruct.WM_EXAM_EXIT: //고사실 프로그램 시험종료 수험자 PC 메시지
                    Program.WriteLog("고사실로 부터 프로그램 시험종료 명령을 받아서 메뉴 비활성화 합니다");
                    this.tmrTset.Stop();
                    this.tmrTlog.Stop();
                    MenuDisable();
                    break;
                // lParam points to an ANSI C string, which is copied into the log as it is.
                case WinAPIStruct.WM_LOG_MESSAGE:
                    Program.WriteLog(Marshal.PtrToStringAnsi(m.LParam));
                    break;
                // Received but not acted on.
                case WinAPIStruct.WM_EXAM_END: //수험자 PC 시험종료 메시지
                    break;
            }
            // Every message, handled or not, is also passed to the default Form processing.
            base.WndProc(ref m);
        }

        #region 버튼관련

        /// <summary>
        /// Starts in the examinee layout, with the four supervisor buttons hidden and the admin
        /// toggle showing the text that btnAdminButton_Click compares against.
        /// </summary>
        private void InitializeButton()
        {
                    tmBtnAnswerLoader.Visible = false;
                    tmBtnProgramStop.Visible = false;
                    tmBtnTestStop.Visible = false;
                    tmBtnLinkTest.Visible = false;
                    btnAdminButton.Text = "감독위원 버튼 활성화";

                    //답안전송 호면 사이즈 조정
                    this.Size = new System.Drawing.Size(245, 293);
        }

        /// <summary>
        /// Writes RemainTime back as a plain integer string. For example, "0300" becomes "300",
        /// which shows as "5:00".
        /// </summary>
        private void InitTmrTset()
        {
            // int.Parse throws here if RemainTime is missing or not numeric.
            Program.examInfo["RemainTime"] = string.Format("{0}",int.Parse(Program.examInfo["RemainTime"]));
            // Pads the seconds to two digits but not the minutes: 125 seconds gives "2:05", 3600
            // gives "60:00" and 540 gives "9:00".
            if (int.Parse(Program.examInfo["RemainTime"]) % 60 < 10)
            {
                lblTestTime.Text = string.Format("{0}:0{1}", int.Parse(Program.examInfo["RemainTime"]) / 60, int.Parse(Program.examInfo["RemainTime"]) % 60);
            }
            else
            {
                lblTestTime.Text = string.Format("{0}:{1}", int.Parse(Program.examInfo["RemainTime"]) / 60, int.Parse(Program.examInfo["RemainTime"]) % 60);
            }
        }

        /// <summary>
        /// 버튼 이벤트 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmBtnFolderView_Click(object sender, EventArgs e)
        {
            Program.WriteLog("첨부파일 폴더 보기 버튼");
            // Opens Explorer on the working folder. The trailing backslash is trimmed and the path
            // quoted so that paths with spaces reach Explorer as one argument.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + Program.examInfo["LocalDir"].TrimEnd('\\') + "\"");
        }

        /// <summary>
        /// The button passes true, so the examinee sees a success or failure dialog, unlike the
        /// silent call in Load.
        /// </summary>
        private void tmBtnPhotoLoad_Click(object sender, EventArgs e)
        {
            getAttachFile(true);
        }

        /// <summary>
        /// Downloads "SendFile.zip" from the server's "Send" location into the Data folder, then
        /// unpacks it in two stages. First it extracts into a new folder named by the local time to
        /// the second plus cCode. Then it extracts the inner archives into the places each exam
        /// type expects.
        /// </summary>
        private void getAttachFile(bool showMsgFlag)
        {
            DialogResult dlgResult;
            bool success = false;

            Program.WriteLog("첨부파일 가져오기");
            // Server address and port come from the registry. Int32.Parse throws if the port entry
            // is missing or not numeric.
            success = ALVIRIO.Common.Util.WinAPIManager.mtomClientGet(UtilManager.getRegistryValue("ITQSrvIpAddress"), Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), "Send", UtilManager.getFolderPath(1) + "\\Data", "SendFile.zip");
            if (success)
            {
                Program.WriteLog("첨부파일 가져오기 성공:" + UtilManager.getFolderPath(1) + "\\Data\\SendFile.zip");
                if (File.Exists(UtilManager.getFolderPath(1) + "\\Data\\SendFile.zip"))
                {
                    // Each call gets a new folder, so earlier extractions are not overwritten
                    // unless two calls fall within the same second.
                    string filePath = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string path = string.Empty;
                    path = UtilManager.getFolderPath(1) + "\\Data\\" + filePath +"-"+ Program.examInfo["cCode"] + "\\";
                    // The outer archive is opened with a fixed password argument. The inner
                    // archives below are opened with an empty one.
                    ZipManager.UnZipFiles(UtilManager.getFolderPath(1) + "\\Data\\SendFile.zip", path, "alvirio", false);

                    // For ITQ, every extracted file whose lower-cased name contains "zip" anywhere
                    // is extracted straight into LocalDir, which is created first if it is
                    // missing.
                    if (Program.examInfo["cCode"].Equals("A001")) //ITQ
                    {
                        if (!Directory.Exists(Program.examInfo["LocalDir"])) Directory.CreateDirectory(Program.examInfo["LocalDir"]);
        
                        DirectoryInfo dir = new DirectoryInfo(path);
				
                        if ( dir.Exists ) //check directory arives.
                        {
                            FileInfo[] fileInfo = dir.GetFiles();//insert all file.
					
                            for ( int i=0 ; i<fileInfo.Length  ; i++)
                            {
                                FileInfo file = fileInfo[i] ;
                                // A substring test, so any name containing "zip", not only a
                                // ".zip" ending, is treated as an archive.
                                if (file.Name.ToLower().IndexOf("zip") > -1)
                                {
                                    ZipManager.UnZipFiles(path + file.Name, Program.examInfo["LocalDir"], "", false);
                                }
                            }
                        }
                    }
                    else if (Program.examInfo["cCode"].Equals("G001")) //GTQ
                    {
                        if (!Directory.Exists(Program.examInfo["LocalDir"])) Directory.CreateDirectory(Program.examInfo["LocalDir"]);
        
                        DirectoryInfo dir = new DirectoryInfo(path);
				
                        if ( dir.Exists ) //check directory arives.
                        {
                            FileInfo[] fileInfo = dir.GetFiles();//insert all file.
					
                            for ( int i=0 ; i<fileInfo.Length  ; i++)
                            {
                                FileInfo file = fileInfo[i] ;
                                if (file.Name.ToLower().IndexOf("zip") > -1)
                                {
                                    // For GTQ, the inner archives go to the staging folder
                                    // Data\GTQ. The curriculum-specific archive is then taken from
                                    // there.
                                    ZipManager.UnZipFiles(path + file.Name, UtilManager.getFolderPath(1) + "\\Data\\GTQ\\", "", false);
                                }
                            }
                        }
                        // Picks the archive by curriculum family: GTQp.zip for the GA codes,
                        // GTQi.zip for GI and GTQf.zip for GF. It is extracted into LocalDir with
                        // UnZipFilesOrizin, whose last argument is true here.
                        if(Program.examInfo["CurriCode"].Equals("GA01") || Program.examInfo["CurriCode"].Equals("GA02") || Program.examInfo["CurriCode"].Equals("GA03"))
                        {
                            ZipManager.UnZipFilesOrizin(UtilManager.getFolderPath(1) + "\\Data\\GTQ\\GTQp.zip", Program.examInfo["LocalDir"], "", true);
                        }
                        else if(Program.examInfo["CurriCode"].Equals("GI01") || Program.examInfo["CurriCode"].Equals("GI02") || Program.examInfo["CurriCode"].Equals("GI03"))
                        {
                            ZipManager.UnZipFilesOrizin(UtilManager.getFolderPath(1) + "\\Data\\GTQ\\GTQi.zip", Program.examInfo["LocalDir"], "", true);
                        }
                        else if(Program.examInfo["CurriCode"].Equals("GF01") || Program.examInfo["CurriCode"].Equals("GF02") || Program.examInfo["CurriCode"].Equals("GF03"))
                        {
                            ZipManager.UnZipFilesOrizin(UtilManager.getFolderPath(1) + "\\Data\\GTQ\\GTQf.zip", Program.examInfo["LocalDir"], "", true); 
                        }
                        // Clears the staging folder after extraction so that a later call starts
                        // from an empty Data\GTQ.
                        if (Directory.Exists(UtilManager.getFolderPath(1) + "\\Data\\GTQ\\"))
                            UtilManager.deleteFiles(UtilManager.getFolderPath(1) + "\\Data\\GTQ\\");
                    }
                    // A successful download whose zip file then cannot be found gives the same
                    // failure dialog as a failed download, and only when showMsgFlag is set.
                    if (showMsgFlag)
                        dlgResult = WinUtil.TmMessage((int)MsgType.Info, "첨부파일을 성공적으로 가져왔습니다.", "확인");
                }
                else
                {
                    if (showMsgFlag)
                        dlgResult = WinUtil.TmMessage((int)MsgType.Info, "첨부파일 가져오기를 실패하였습니다.", "확인");
                }
            }
            else
            {
                Program.WriteLog("첨부파일 가져오기를 실패하였습니다");
                if (showMsgFlag)
                    dlgResult = WinUtil.TmMessage((int)MsgType.Info, "첨부파일 가져오기를 실패하였습니다.", "확인");
            }

        }

        /// <summary>
        /// Runs every second, with the 1000 ms interval from the designer. It takes the remaining
        /// seconds from WinAPIManager.GetRestExamTime rather than counting down itself, and shows
        /// them as minutes:seconds.
        /// </summary>
        private void tmrTset_Tick(object sender, EventArgs e)
        {
            Program.examInfo["RemainTime"] = string.Format("{0}", WinAPIManager.GetRestExamTime());
            if (int.Parse(Program.examInfo["RemainTime"]) % 60 < 10)
            {
                lblTestTime.Text = string.Format("{0}:0{1}", int.Parse(Program.examInfo["RemainTime"]) / 60, int.Parse(Program.examInfo["RemainTime"]) % 60);
            }
            else
            {
                lblTestTime.Text = string.Format("{0}:{1}", int.Parse(Program.examInfo["RemainTime"]) / 60, int.Parse(Program.examInfo["RemainTime"]) % 60);
            }
            // The exam ends only when the value becomes negative, so a reading of exactly 0 leaves
            // the timer running for another tick.
            if (int.Parse(Program.examInfo["RemainTime"]) < 0)
            {
                // A stored extension becomes the new countdown. For example, ExtendTime "300" sets
                // RemainTime to 300, restarts the timing with ExamStartTime(300) and clears the
                // extension. The tick then returns before the answer-time label refresh at the end
                // of this method.
                if (int.Parse(Program.examInfo["ExtendTime"]) > 0)
                {
                    Program.examInfo["RemainTime"] = Program.examInfo["ExtendTime"];
                    Program.examInfo["ExtendTime"] = "0";
                    ALVIRIO.Common.Util.WinAPIManager.ExamStartTime(int.Parse(Program.examInfo["RemainTime"]));

                    Program.WriteLog("연장 시험 시간이 시작 되었습니다 (" + Program.examInfo["ExtendTime"] + ")");
                    return;
                }

                Program.WriteLog("시험 시간이 종료 되었습니다. (" + Program.examInfo["ExtendTime"] + ")");

                // With no extension left, both timers stop first, so this ending sequence runs
                // once.
                this.tmrTset.Stop();
                this.tmrTlog.Stop();

                bool result = false;
                StringBuilder rtnMsg = new StringBuilder(2048);
                // Tells the server that this licence number has finished. The reply buffer has
                // room for 2048 characters.
                result = ALVIRIO.Common.Util.WinAPIManager.ExamExit(UtilManager.getRegistryValue("ITQSrvIpAddress"), Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["LicenseNumber"], rtnMsg);
                lblTestTime.Text = "00:00" ;
                Program.examInfo["RemainTime"] = "0";
                ALVIRIO.Common.Util.WinAPIManager.LockScreenExamEnd(Program.examInfo["cCode"]);

                SendLogfile();
            }
            // Refreshes the last-send time every tick, so a send made through another path still
            // shows up within a second.
            if (UtilManager.getRegistryValue("AnswerFileCreate") != null)
                lblAnsSendTime.Text = "최종 답안전송 시간 : " + UtilManager.getRegistryValue("AnswerFileCreate").Substring(11);
        }

        /// <summary>
        /// Runs on thrLoginWait. It sends the exam-ready message for this licence number and only
        /// logs whether it succeeded, with no retry.
        /// </summary>
        private void Thread_LoginWait()
        {
            // Reply buffers passed to ExamReady, with capacities of 5 and 2048 characters.
            StringBuilder retValue = new StringBuilder(5);
            StringBuilder rtnMsg = new StringBuilder(2048);
            bool result = ALVIRIO.Common.Util.WinAPIManager.ExamReady(UtilManager.getRegistryValue("ITQSrvIpAddress"), Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["LicenseNumber"], retValue, rtnMsg);
            if (result)
            {
                Program.WriteLog("시험준비완료 메시지 고사실 서버로 전송 성공");
            }
            else
            {
                Program.WriteLog("시험준비완료 메시지 고사실 서버로 전송 실패");
            }
        }

        #endregion

        /// <summary>
        /// Asks for confirmation, then opens the send dialog for the exam type if the sending phase
        /// is still open.
        /// </summary>
        private void btnAnswerSend_Click(object sender, EventArgs e)
        {
            Program.WriteLog("답안파일 전송 버튼");
            Program.WriteLog("작업중인 파일을 저장한 후 전송하세요. 지금 전송하시겠습니까?");
            DialogResult dlgResult = WinUtil.TmMessage((int)MsgType.Info, "작업중인 파일을 저장한 후 전송하세요.\r\n\r\n지금 전송하시겠습니까?", "예,아니오");
            // Any result other than Cancel is treated as a yes.
            if (dlgResult == DialogResult.Cancel)
            {
                Program.WriteLog("취소 버튼");
            }
            else
            {
                Program.WriteLog("확인 버튼");
                // False after the server ends the sending phase (WM_MENU_DISABLE, WM_EXAM_EXIT).
                // WM_EXAM_RESUME sets it back to true.
                if (!IsAnswerSending)
                {
                    Program.WriteLog("시험시간이 종료되어 답안파일 전송을 할 수 없습니다");
                }
                else
                {
                    // A001 uses the single-file send dialog and every other cCode the multi-file
                    // one. ShowDialog blocks until it closes, so the label update below sees the
                    // newest registry value.
                    if (Program.examInfo["cCode"].Equals("A001")) //ITQ
                    {
                        FrmAnswerSend AnsSend = new FrmAnswerSend();
                        AnsSend.ShowDialog();
                    }
                    else//GTQ
                    {
                        FrmAnswerSendMulti AnsSend = new FrmAnswerSendMulti();
                        AnsSend.ShowDialog();
                    }
                    if (UtilManager.getRegistryValue("AnswerFileCreate") != null)
                        lblAnsSendTime.Text = "최종 답안전송 시간 : " + UtilManager.getRegistryValue("AnswerFileCreate").Substring(11);
                }
            }
        }

        /// <summary>
        /// Supervisor-only button, shown after btnAdminButton_Click. It opens the answer-receive
        /// dialog modally.
        /// </summary>
        private void tmBtnAnswerLoader_Click(object sender, EventArgs e)
        {
            Program.WriteLog("답안 가져오기 버튼");
            FrmAnswerReceive AnsReceive = new FrmAnswerReceive();
            AnsReceive.ShowDialog();
        }

        /// <summary>
        /// Downloads the answers this PC already sent into LocalDir\Answer, then opens that folder
        /// in Explorer.
        /// </summary>
        private void tmBtnAnswerConf_Click(object sender, EventArgs e)
        {
            // Plain concatenation, so LocalDir is expected to end with a backslash.
            string AnsFilePath = Program.examInfo["LocalDir"] + "Answer\\";
            if (!Directory.Exists(AnsFilePath))
            {
                Directory.CreateDirectory(AnsFilePath);
            }
            else
            {
                UtilManager.deleteFiles(AnsFilePath);
            }

            // Other cCode values download nothing, but the message and the Explorer window still
            // appear.
            if(Program.examInfo["cCode"].Equals("A001")) //ITQ
                getITQAnswerConf(AnsFilePath);
            else if(Program.examInfo["cCode"].Equals("G001")) //GTQ
                getGTQAnswerConf(AnsFilePath);

            // Modal, so Explorer opens only after the examinee confirms.
            FrmMessage msg = new FrmMessage("전송한 답안 파일을 가져 왔습니다.\r\n\r\n(전송한 답안 파일이 없을 경우 파일이 표시 되지 않습니다)");
            msg.ShowDialog();
            System.Diagnostics.Process.Start("explorer.exe", "\"" + AnsFilePath.TrimEnd('\\') + "\"");
        }

        //level B, C
        private void thrFuncGTQ(object sInfo)
        {
            FrmMessage dialog = (FrmMessage)sInfo;

            bool result = false;
            string AnsFilePath = Program.examInfo["LocalDir"] + "Answer\\";
            string srvIpAddr = UtilManager.getRegistryValue("ITQSrvIpAddress");
            string filePath = Program.examInfo["RemoteDir"];
            
            int index;
            // Downloads each GTQ file name from RemoteDir into the Answer folder. A failed file is
            // logged and the loop goes on to the next name, so one missing file does not stop the
            // rest.
            foreach (string fileName in gtqFileNames)
            {
                index = FrmAnswerSendMulti.getIndex(fileName);
                result = WinAPIManager.mtomClientGet(srvIpAddr, Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["RemoteDir"], AnsFilePath, fileName);
                // Files the examinee never sent fail here.
                if (result)
                {
                    Program.WriteLog("고사실서버에서 답안파일 가져오기 성공 - " + fileName);
                }
                else
                {
                    Program.WriteLog("고사실서버에서 답안파일 가져오기 실패 - " + fileName);
                }
            }
        }

        /// <summary>
        /// Shows a progress message without an OK button while thrFuncGTQ downloads the files.
        /// </summary>
        private void getGTQAnswerConf(string AnsFilePath)
        {
            // Update paints the dialog once before the UI thread blocks on Join below.
            FrmMessage dialog = new FrmMessage("전송한 답안 파일을 가져오는 중 입니다....");
            dialog.btnOK.Hide();
            dialog.Show();
            dialog.Update();

            Thread thr = new Thread(new ParameterizedThreadStart(thrFuncGTQ) );
            thr.Start(dialog);
            // Waits for every download to finish before the dialog is closed.
            thr.Join();
            dialog.Close();
        }

        /// <summary>
        /// ITQ has a single answer file, the name built by initFileNames, so one download covers
        /// it.
        /// </summary>
        private void getITQAnswerConf(string AnsFilePath)
        {
            bool result = false;
            string srvIpAddr = UtilManager.getRegistryValue("ITQSrvIpAddress");
            result = WinAPIManager.mtomClientGet(srvIpAddr, Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["RemoteDir"], AnsFilePath, Program.examInfo["AnswerFileName"]);
            if (result)
            {
                Program.WriteLog("고사실서버에서 답안파일 가져오기 성공 - " + Program.examInfo["AnswerFileName"]);
            }
            else
            {
                Program.WriteLog("고사실서버에서 답안파일 가져오기 실패 - " + Program.examInfo["AnswerFileName"]);
            }
        }

        /// <summary>
        /// Available only after MenuDisable. After confirmation it uploads the log, locks the PC
        /// for the exam end and tells the server the examinee accepted the exit.
        /// </summary>
        private void tmBtnExamExit_Click(object sender, EventArgs e)
        {
            Program.WriteLog("시험종료 버튼");
            FrmExamExitMsgConf examExit = new FrmExamExitMsgConf();
            if (examExit.ShowDialog() == DialogResult.OK)
            {
                // The log is uploaded before the lock and the server call.
                SendLogfile();
                ALVIRIO.Common.Util.WinAPIManager.ExamEndLock();

                StringBuilder rtnMsg = new StringBuilder(2048);
                bool result = ALVIRIO.Common.Util.WinAPIManager.ExamAcceptExit(UtilManager.getRegistryValue("ITQSrvIpAddress"), Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["LicenseNumber"], rtnMsg);
            }
        }

        /// <summary>
        /// The button's text serves as its state: the exact text set in InitializeButton means the
        /// supervisor buttons are hidden. Showing them needs the password dialog, and hiding them
        /// does not.
        /// </summary>
        private void btnAdminButton_Click(object sender, EventArgs e)
        {
            Program.WriteLog(btnAdminButton.Text);
            // Any change to this text must also be made in InitializeButton and in the two
            // assignments below, or the toggle never matches.
            if (btnAdminButton.Text == "감독위원 버튼 활성화")
            {
                Program.WriteLog("관리자 버튼을 활성화/비활성화 하시겠습니까?");
                FrmPassword frmPwd = new FrmPassword( "관리자 버튼을 활성화/비활성화 하시겠습니까?");
                // Any result other than OK leaves the layout unchanged.
                if (frmPwd.ShowDialog() != DialogResult.OK)
                {
                    Program.WriteLog("취소 버튼");
                }
                else
                {
                    //ITQ admin version
                    btnAdminButton.Text = "감독위원 버튼 비활성화";
                    tmBtnAnswerLoader.Visible = true;
                    tmBtnProgramStop.Visible = true;
                    tmBtnTestStop.Visible = true;
                    tmBtnLinkTest.Visible = true;
 
                    // Grows the window to the designer's full height so the four supervisor
                    // buttons fit.
                    this.Size = new System.Drawing.Size(245, 573);
                    this.Refresh();
                }
            }
            else
            {
                //ITQ user version
                btnAdminButton.Text = "감독위원 버튼 활성화";
                tmBtnAnswerLoader.Visible = false;
                tmBtnProgramStop.Visible = false;
                tmBtnTestStop.Visible = false;
                tmBtnLinkTest.Visible = false;
                // Back to the height Load sets, not the 293 from InitializeButton.
                this.Size = new System.Drawing.Size(245, 370);
                this.Refresh();

            }
        }

        /// <summary>
        /// Opens the same send dialogs as btnAnswerSend_Click, but without a confirmation or the
        /// IsAnswerSending check. It therefore still works after the sending phase has ended.
        /// </summary>
        private void btnAdminAnswerSend_Click(object sender, EventArgs e)
        {
            Program.WriteLog("감독관 답안 전송 버튼");
            if (Program.examInfo["cCode"].Equals("A001")) //ITQ
            {
                FrmAnswerSend AnsSend = new FrmAnswerSend();
                AnsSend.ShowDialog();
            }
            else//GTQ
            {
                FrmAnswerSendMulti AnsSend = new FrmAnswerSendMulti();
                AnsSend.ShowDialog();
            }
            if (UtilManager.getRegistryValue("AnswerFileCreate") != null)
                lblAnsSendTime.Text = "최종 답안전송 시간 : " + UtilManager.getRegistryValue("AnswerFileCreate").Substring(11);
        }

        /// <summary>
        /// Supervisor-only. It needs two confirmations, then reports the exam exit, stops both
        /// timers and locks the PC. The form stays open.
        /// </summary>
        private void tmBtnTestStop_Click(object sender, EventArgs e)
        {
            //프로그램에서 KOAS종료를 선택하면 ....
            Program.WriteLog("ITQ/GTQ 정보기술자격시험 프로그램을 종료하시겠습니까? 종료시 수험자PC는 잠금으로 되어 사용이 불가능합니다.");
            DialogResult dlgResult = WinUtil.TmMessage((int)MsgType.Info, "ITQ/GTQ 정보기술자격시험 프로그램을 종료하시겠습니까?\r\n\r\n종료시 수험자PC는 잠금으로 되어 사용이 불가능합니다.", "KOAS종료,취소");
            // Cancel on either prompt ends the handler without any server call.
            if (dlgResult == DialogResult.Cancel)
            {
                Program.WriteLog("취소버튼");
            }
            else
            {
                Program.WriteLog("확인버튼");
                Program.WriteLog("시험을 종료하시겠습니까? 종료시 수험자PC는 잠금으로 되어 사용이 불가능합니다.");
                dlgResult = WinUtil.TmMessage((int)MsgType.Info, "시험을 종료하시겠습니까?\r\n\r\n종료시 수험자PC는 잠금으로 되어 사용이 불가능합니다.", "예,아니오");
                if (dlgResult == DialogResult.Cancel)
                {
                    Program.WriteLog("취소버튼");
                }
                else
                {
                    Program.WriteLog("확인버튼");
                    bool result = false;
                    StringBuilder rtnMsg = new StringBuilder(2048);
                    // The same server call as the automatic ending in tmrTset_Tick.
                    result = ALVIRIO.Common.Util.WinAPIManager.ExamExit(UtilManager.getRegistryValue("ITQSrvIpAddress"), Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["LicenseNumber"], rtnMsg);

                    this.tmrTset.Stop();
                    this.tmrTlog.Stop();
                    // Locks the PC for the program end instead of the exam end used by the timer
                    // path.
                    ALVIRIO.Common.Util.WinAPIManager.LockScreenProgramEnd(Program.examInfo["cCode"]);
                }
            }
        }

        /// <summary>
        /// Supervisor-only. It opens the server connection test dialog modally.
        /// </summary>
        private void tmBtnLinkTest_Click(object sender, EventArgs e)
        {
            Program.WriteLog("고사실 연결 테스트 버튼");
            FrmIPTest IPTest = new FrmIPTest();
            IPTest.ShowDialog();
        }

        /// <summary>
        /// Supervisor-only. After one confirmation it stops the timers, reports the program exit to
        /// the server, removes the lock screen and closes the form.
        /// </summary>
        private void tmBtnProgramStop_Click(object sender, EventArgs e)
        {
            Program.WriteLog("프로그램 종료 버튼");
            Program.WriteLog("프로그램을 종료 하시겠습니까?");
            DialogResult dlgResult = WinUtil.TmMessage((int)MsgType.Info, "수험자 프로그램을 종료 하시겠습니까?", "예,아니오");
            if (dlgResult == DialogResult.Cancel)
            {
                Program.WriteLog("취소 버튼");
            }
            else
            {
                // Both timers stop before the server call, so no tick or log upload runs during
                // shutdown.
                this.tmrTset.Stop();
                this.tmrTlog.Stop();
                bool result = false;
                StringBuilder rtnMsg = new StringBuilder(2048);
                result = ALVIRIO.Common.Util.WinAPIManager.AppExit(UtilManager.getRegistryValue("ITQSrvIpAddress"), Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["LicenseNumber"], rtnMsg);

                // The lock screen is removed before Close.
                ALVIRIO.Common.Util.WinAPIManager.DestoryLockScreen();
                this.Close();
            }
        }

        /// <summary>
        /// Uploads the log every 10 minutes, the interval set in Load.
        /// </summary>
        private void tmrTlog_Tick(object sender, EventArgs e)
        {
            SendLogfile();
        }

        /// <summary>
        /// Uploads the local log file to RemoteLogDir on the server. If the file does not exist, it
        /// does nothing, with no log entry or dialog.
        /// </summary>
        private void SendLogfile()
        {
            string filePath = Program.examInfo["LogFile"];
            // Registry values are read only when there is a file to send.
            if (File.Exists(filePath))
            {
                string ipAddr = UtilManager.getRegistryValue("ITQSrvIpAddress");
                int port = Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort"));
                ALVIRIO.Common.Util.WinAPIManager.mtomClientPut(ipAddr, port, Program.examInfo["RemoteLogDir"], filePath, "", "");
            }
        }
    }
}
