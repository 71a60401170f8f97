/*
 * Registers an examinee on a client PC by checking their exam number against the exam-room PC and,
 * on success, filling the shared Program.examInfo dictionary with the returned details and derived
 * paths. The constructor loads the exam-room PC address and seat number from the registry. login,
 * reached from the OK button or Enter in the number box, validates input, asks for confirmation,
 * calls WinAPIManager.AlvirioLogin with StringBuilder out-buffers, and checks the returned exam
 * class against the chosen radio button. The form closes with OK on success and with No when the
 * call fails. The password-guarded link-test button opens an IP test form and then reloads the
 * registry values.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ALVIRIO.Common.Entity;
using ALVIRIO.Common.Util;
using ALVIRIO.Framework.Win.Util;
using ALVIRIO.Win.Code;
using ALVIRIO.Win.Util;
using ALVIRIO.Win.Forms;
using ALVIRIO.Win.Control;
using ALVIRIO.XTQ.Common.Entity;

namespace ALVIRIO.XTQ.Client.Win
{
    public partial class FrmExamineeReg : Form
    {

        /* =============================
         * Constructors
         * ============================= */
        public FrmExamineeReg()
        {
            InitializeComponent();
            InitIpAddress();
        }

        /* (현재 고사실PC IP 조회) */
        public void InitIpAddress()
        {
            // Restores a number already held in examInfo; the address is copied into examInfo so
            // later code sees the same value the login call is given.
            txtLicenseNumber.Text = Program.examInfo["LicenseNumber"];
            txtIpAddress.Text = UtilManager.getRegistryValue("ITQSrvIpAddress");
            Program.examInfo["ITQSrvIpAddress"] = txtIpAddress.Text;
            // Seat number read here is provisional; a successful login overwrites spSeat with the
            // server's value.
            Program.examInfo["spSeat"] = UtilManager.getRegistryValue("ExamineeSeatNumber");
        }

        private void login()
        {
            // The upper-cased number is stored before validation, so it stays in examInfo even
            // when validation or confirmation ends the method early.
            Program.examInfo["LicenseNumber"] = txtLicenseNumber.Text.ToUpper();

            if (!Validater.Validate(txtIpAddress, "고사실PC 주소", true)) return;
            if (!Validater.Validate(txtLicenseNumber, "수험번호", true)) return;
            // Anything other than rdOK checked counts as a retake; the stored label is compared
            // again after login and becomes the remote directory prefix.
            if (rdOK.Checked)
            {
                Program.examInfo["type"] = "정상";
            }
            else
            {
                Program.examInfo["type"] = "재시험자";
            }
            // Only a Cancel result aborts; any other result goes on to the server call.
            if (WinUtil.TmMessage((int)TmMessageType.DialogYesNo, "수험번호 : "+txtLicenseNumber.Text.ToUpper() +"\r\n\r\n구분 : "+Program.examInfo["type"]+"\r\n\r\n위 지정 사항이 맞습니까?", "예,아니오") == DialogResult.Cancel)
            {
                return;
            }

            bool retResult = false;

            // Capacities are the buffer sizes handed to the native login routine, which fills
            // them; outMsg receives the error text shown when the call fails.
            StringBuilder spSet     = new StringBuilder(4);  // 좌석번호
            StringBuilder spNam     = new StringBuilder(10); // 성명
            StringBuilder sCLSTITLE = new StringBuilder(64); // 고사종류
            StringBuilder spEXACLS  = new StringBuilder(32); // 시험구분
            StringBuilder spSUBCLS  = new StringBuilder(8); // 시험과정
            StringBuilder selVER    = new StringBuilder(8); // 버전
            StringBuilder cCODE     = new StringBuilder(8); // 대표종목코드
            StringBuilder sCODE     = new StringBuilder(8); // 종목코드
            StringBuilder sCURR     = new StringBuilder(8); // 과정코드
            StringBuilder spTClass  = new StringBuilder(4); // 교시
            StringBuilder minorCode = new StringBuilder(4); // IBT 세부종목

            StringBuilder outMsg    = new StringBuilder(1024); // 오류메시지

            // int.Parse throws if the ITQSrvPort registry value is missing or not numeric, and
            // nothing here catches it.
            retResult = WinAPIManager.AlvirioLogin(txtIpAddress.Text,
                int.Parse(UtilManager.getRegistryValue("ITQSrvPort")),
                Program.examInfo["LicenseNumber"],
                spSet, spNam, sCLSTITLE, spEXACLS, spSUBCLS, selVER, cCODE, sCODE, sCURR, spTClass, minorCode,
                outMsg);

            if (retResult == true)
            {
                string strExaminer = "";

                // Maps the chosen type to the code expected in spEXACLS: normal is "1", retake is
                // "2". For example, rdRedo checked and the server returning "1" gives "2" != "1",
                // so the message is shown and the form stays open with no DialogResult set.
                if (Program.examInfo["type"].Equals("정상"))
                    strExaminer = "1";
                else if (Program.examInfo["type"].Equals("재시험자"))
                    strExaminer = "2";

                if (!strExaminer.Equals(spEXACLS.ToString()))
                {
                    WinUtil.TmMessage(TmMessageBoxType.Ok, "수험자 시험구분이 일치하지 않습니다.\r\n\r\n시험구분을 확인하세요.", "확인");
                    return;
                }

                // Every successful login starts with an ExtendTime of "0".
                Program.examInfo["ExtendTime"] = "0";

                Program.examInfo["spSeat"] = spSet.ToString();
                Program.examInfo["spName"] = spNam.ToString();
                Program.examInfo["sTitle"] = sCLSTITLE.ToString();
                Program.examInfo["spexamclass"] = spEXACLS.ToString();
                Program.examInfo["spsubexamclass"] = spSUBCLS.ToString();

                Program.examInfo["version"] = selVER.ToString();
                Program.examInfo["cCode"] = cCODE.ToString();
                Program.examInfo["sCode"] = sCODE.ToString();
                Program.examInfo["CurriCode"] = sCURR.ToString();
                Program.examInfo["TimeClass"] = spTClass.ToString();
                Program.examInfo["MinorCode"] = minorCode.ToString();

                // For example, number X, minor code 3 and period 2 give
                // "<folder>\X-<name>-3고사실-2교시-Message.txt".
                Program.examInfo["LogFile"] = UtilManager.getFolderPath(1) + "\\" + Program.examInfo["LicenseNumber"]
                            + "-" + Program.examInfo["spName"] + "-" + Program.examInfo["MinorCode"] + "고사실-"
                            + Program.examInfo["TimeClass"] + "교시-Message.txt";
                Program.examInfo["RemoteLogDir"] = "LogData\\";

                // 임시 폴더 지정
                string strTempDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string strBackTempDir = "";
                
                // A path containing "Application Data" has that segment replaced with "Temp\"; any
                // other path gets "\Temp\" appended.
                if (strTempDir.Contains("Application Data"))
                {
                    strBackTempDir = strTempDir.Replace("Application Data", "Temp\\");
                }
                else
                {
                    strBackTempDir = strTempDir + "\\Temp\\";
                }

                string strSystemDate = String.Format("{0:yyyyMMdd}", DateTime.Today);
                // One backup folder per day and period, e.g. period "2" gives
                // "<temp>\<yyyyMMdd>_2교시\".
                Program.examInfo["BackupDir"]   = strBackTempDir + strSystemDate + "_" + spTClass.ToString() + "교시\\";

                /////////////////////////////////////////////////////
                #region ## ITQ / GTQ 구분 경로 설정 ##
                if (Program.examInfo["cCode"].Equals("A001"))       // ITQ
                {
                    // A cCode other than A001 or G001 sets no ExamType, paths or RemainTime, yet
                    // the dialog still ends with OK.
                    Program.examInfo["ExamType"]        = "ITQ";
                    // ITQ uses one RemainTime for every course and keeps the server's version.
                    Program.examInfo["RemainTime"]      = "3600";
                    Program.examInfo["LocalDir"]        = UtilManager.getFolderPath(4) + "\\ITQ\\";
                    Program.examInfo["LocalAttachDir"]  = UtilManager.getFolderPath(4) + "\\ITQ\\Picture";
                    Program.examInfo["RemoteDir"]       = Program.examInfo["type"] + "\\";
                }
                else if (Program.examInfo["cCode"].Equals("G001"))  // GTQ
                {
                    Program.examInfo["ExamType"]        = "GTQ";
                    Program.examInfo["LocalDir"]        = UtilManager.getFolderPath(4) + "\\GTQ\\";
                    Program.examInfo["LocalAttachDir"]  = UtilManager.getFolderPath(4) + "\\GTQ\\Image";
                    // For example, type "정상", CurriCode "GI01", TimeClass "2", number X and name N
                    // give "정상\GI01-B-X-N\".
                    Program.examInfo["RemoteDir"]       = Program.examInfo["type"] 
                                                        + "\\" + Program.examInfo["CurriCode"]
                                                        + "-" + GetTimeClass(Program.examInfo["TimeClass"])
                                                        + "-" + Program.examInfo["LicenseNumber"]
                                                        + "-" + Program.examInfo["spName"]
                                                        + "\\";

                    // Every listed GTQ course gets 5400 seconds; a course code not listed here
                    // sets no RemainTime.
                    if (Program.examInfo["CurriCode"].Equals("GI01") || Program.examInfo["CurriCode"].Equals("GI02"))
                    {
                        // GI and GF courses replace the server's version with a literal label; GA
                        // courses keep selVER.
                        Program.examInfo["version"]    = "일러스트";
                        Program.examInfo["RemainTime"]  = "5400";
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GI03"))
                    {
                        Program.examInfo["version"]     = "일러스트";
                        Program.examInfo["RemainTime"]  = "5400";
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GA01") || Program.examInfo["CurriCode"].Equals("GA02"))
                    {
                        Program.examInfo["RemainTime"]  = "5400";
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GA03"))
                    {
                        Program.examInfo["RemainTime"]  = "5400";
                    }
                    else if (Program.examInfo["CurriCode"].Equals("GF01") || Program.examInfo["CurriCode"].Equals("GF02")
                        || Program.examInfo["CurriCode"].Equals("GF03"))
                    {
                        Program.examInfo["version"]     = "플래시";
                        Program.examInfo["RemainTime"]  = "5400";
                    }
                }
                #endregion
                /////////////////////////////////////////////////////
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // outMsg holds whatever text the login routine wrote; the form then closes with
                // No.
                WinUtil.TmMessage(TmMessageBoxType.Ok, outMsg.ToString(), "확인");
                this.DialogResult = DialogResult.No;
            }
            
            // Reached after both success and server failure, but not after the early returns
            // above.
            this.Close();
        }

        /// <summary>
        /// 시간변호 및 영문 교시로 변경
        /// </summary>
        /// <param name="iTimeClass">시간변호(number)</param>
        /// <returns>영문교시(Alphabet)</returns>
        private string GetTimeClass(string iTimeClass)
        {
            // Maps "1" to "6" onto "A" to "F", e.g. "3" gives "C"; any other value, null included,
            // falls back to "A", the same as "1".
            string returnTC = "A";
            if (iTimeClass == "1")
                returnTC = "A";
            else if (iTimeClass == "2")
                returnTC = "B";
            else if (iTimeClass == "3")
                returnTC = "C";
            else if (iTimeClass == "4")
                returnTC = "D";
            else if (iTimeClass == "5")
                returnTC = "E";
            else if (iTimeClass == "6")
                returnTC = "F";

            return returnTC;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            login();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller receives Cancel without any examInfo fields being changed.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnLinkStatus_Click(object sender, EventArgs e)
        {
            /// 비밀번호 체크
            FrmPassword frm = new FrmPassword("고사실 연결 테스트를 실행 하시겠습니까?");
            // The connection test runs only when the password dialog returns OK.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            /// 비번이 맞을 경우
            FrmIPTest ft = new FrmIPTest();
            ft.ShowDialog();

            // Reloads the address and seat from the registry after the test form closes; this also
            // resets the number box to examInfo's value, discarding any unconfirmed typing.
            InitIpAddress();
        }

        private void txtLicenseNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same login path as the OK button; the key press is not marked
            // handled.
            if (e.KeyChar == '\r')
            {
                login();
            }
        }
    }
}
