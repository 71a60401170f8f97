/*
 * Lets the examinee pick answer files from the local answer folder and send them through
 * FrmAnsSendMultiSub. On load, and again on the list button, the grid gets one row per name in
 * FrmExamineeMain.gtqFileNames. Column 0 holds the check flag, column 1 the file name, column 2
 * whether the file exists in Program.examInfo["LocalDir"], and column 3 the send result. Sending
 * collects the checked rows whose file exists and uses registry-stored name and size values to
 * spot files that match an earlier record. It then either sends at once or shows the detail dialog
 * first, and writes the dialog result into column 3.
 */
#region

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ALVIRIO.Common.Code;
using ALVIRIO.Common.Util;
using ALVIRIO.Win.Code;
using ALVIRIO.Win.Util;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    public partial class FrmAnswerSendMulti : Form
    {
        public FrmAnswerSendMulti()
        {
            InitializeComponent();
            Program.WriteLog("고사실 서버로 GTQ 파일 전송을 위한 파일선택 화면 로딩");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Program.WriteLog("취소버튼");
            Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Program.WriteLog("답안전송버튼");
            string topMessage = "";
            string popMessage = "";
            string equalsChk = "";
            string outSize = "";
            string outDate = "";
            int ansFileChk = 0;

            // When CheckSelected returns null it has already shown its message box, so nothing
            // more is reported here.
            ArrayList tmpList = CheckSelected();
            if (tmpList == null) return;

            foreach (string str in tmpList)
            {
                equalsChk = getEqualsChk(str, out outSize, out outDate);
                // Only code "2" is collected; "0" and "1" are left alone. The size shown comes
                // from outSize, the file's current length, e.g. "A-1.jpg ( 20480 byte)".
                if (equalsChk.Equals(""))
                {
                }
                else if (equalsChk.Equals("2"))
                {
                    popMessage = popMessage + str + " ( " + int.Parse(outSize) + " byte)\r\n\r\n";
                    ansFileChk++;
                }
            }
            FrmAnsSendMultiSub frmMultiSub;
            DialogResult dResult;
            // With no matching file, the sub form stays hidden and ServerFileSend is called
            // directly, so its return value becomes the result. Otherwise the form is shown
            // modally with the matching files listed, and its dialog result is used.
            if (ansFileChk == 0)
            {
                topMessage = "파일을 전송 중 입니다!!";
                frmMultiSub = new FrmAnsSendMultiSub(topMessage, popMessage, tmpList);
                frmMultiSub.Hide();
                dResult = frmMultiSub.ServerFileSend();
                frmMultiSub.Close();
            }
            else
            {
                topMessage = "세부 정보를 보려면[자세히 보기]버튼을 클릭하세요.";
                popMessage += "*파일 크기 및 전송 일시가 같은 파일";
                Program.WriteLog("이전 파일 용량과 동일함\r\n" + popMessage);
                frmMultiSub = new FrmAnsSendMultiSub(topMessage, popMessage, tmpList);
                dResult = frmMultiSub.ShowDialog();
                frmMultiSub.Dispose();
            }

            // Any result other than OK or Cancel, such as No, is recorded as 실패.
            string result = "실패";
            if (dResult == DialogResult.OK)
            {
                result = "성공";
            }
            else if (dResult == DialogResult.Cancel)
            {
                result = "취소";
            }
            else if (dResult == DialogResult.No)
            {
                result = "실패";
            }

            // The result goes to column 3 of every checked row, including checked rows marked 없음
            // that were not in tmpList.
            for (int i = 1; i < tmAnsFileList.Rows.Count; i++)
            {
                if (tmAnsFileList.Rows[i][0].ToString() == "True")
                {
                    tmAnsFileList.Rows[i][3] = result;
                }
            }
        }

        /// <summary>
        /// Returns the names of checked rows whose column 2 reads 있음, or null after a message when
        /// nothing is checked or none of the checked files exists. For example, two checked rows
        /// both marked 없음 give chkCount 2 and ansFileChkCount 0, so the 답안파일이 없습니다 message is
        /// shown.
        /// </summary>
        private ArrayList CheckSelected()
        {
            int ansFileChkCount = 0; //실제 파일이 있는지
            int chkCount = 0; //선택을 했는지

            ArrayList tmpList = new ArrayList();
            // Row 0 is the header, so the scan starts at 1; the check cell holds a bool, and
            // true.ToString() is "True".
            for (int i = 1; i < tmAnsFileList.Rows.Count; i++)
            {
                if (tmAnsFileList.Rows[i][0].ToString() == "True")
                {
                    if (tmAnsFileList.Rows[i][2].Equals("있음"))
                    {
                        tmpList.Add(tmAnsFileList.Rows[i][1].ToString());
                        ansFileChkCount++;
                    }
                    chkCount++;
                }
            }

            if (chkCount < 1)
            {
                Program.WriteLog("답안파일 전송 목록을 1개 이상 선택하세요");
                WinUtil.TmMessage(TmMessageBoxType.Ok, "답안파일 전송 목록을 1개 이상 선택하세요.", "확인");
                return null;
            }

            if (ansFileChkCount < 1)
            {
                Program.WriteLog("답안파일이 없습니다");
                WinUtil.TmMessage(TmMessageBoxType.Ok, "답안파일이 없습니다.", "확인");
                return null;
            }
            else
            {
                return tmpList;
            }
        }

        // 파일 이름 끝부분으로 답안 파일 인덱스를 구한다
        public static int getIndex(string fileName)
        {
            int result = 0;
            string curFileName;
            // Maps the ending of the file name to its position for the current
            // Program.examInfo["version"], returning 0 when no ending matches. For 일러스트, "A-2.ai"
            // ends in "2.ai" and gives 2.
            if (Program.examInfo["version"].Equals("일러스트"))
            {
                // A name shorter than the ending length makes Substring throw
                // ArgumentOutOfRangeException.
                curFileName = fileName.Substring(fileName.Length - 4);
                if (curFileName.Equals("1.ai"))
                    result = 1;
                else if (curFileName.Equals("2.ai"))
                    result = 2;
                else if (curFileName.Equals("3.ai"))
                    result = 3;
            }

            else if (Program.examInfo["version"].Equals("포토샵"))
            {
                // The jpg and psd of the same question take adjacent numbers, so "A-3.psd" gives
                // 6.
                curFileName = fileName.Substring(fileName.Length - 5);
                if (curFileName.Equals("1.jpg"))
                    result = 1;
                else if (curFileName.Equals("1.psd"))
                    result = 2;
                else if (curFileName.Equals("2.jpg"))
                    result = 3;
                else if (curFileName.Equals("2.psd"))
                    result = 4;
                else if (curFileName.Equals("3.jpg"))
                    result = 5;
                else if (curFileName.Equals("3.psd"))
                    result = 6;
                else if (curFileName.Equals("4.jpg"))
                    result = 7;
                else if (curFileName.Equals("4.psd"))
                    result = 8;
            }

            else if (Program.examInfo["version"].Equals("플래시"))
            {
                curFileName = fileName.Substring(fileName.Length - 5);
                if (curFileName.Equals("1.fla"))
                    result = 1;
                else if (curFileName.Equals("1.swf"))
                    result = 2;
                else if (curFileName.Equals("2.fla"))
                    result = 3;
                else if (curFileName.Equals("2.swf"))
                    result = 4;
                else if (curFileName.Equals("3.fla"))
                    result = 5;
                else if (curFileName.Equals("3.swf"))
                    result = 6;
            }

            else
            {
                // Any other version value uses the jpg/psp mapping (페인트샵 names end in .pspimage).
                curFileName = fileName.Substring(fileName.LastIndexOf('-') + 1, 5);
                // The five characters after the last '-' are compared, so "A-1.pspimage" yields
                // "1.psp" and 2. Fewer than five characters after the last '-' throws
                // ArgumentOutOfRangeException.
                if (curFileName.Equals("1.jpg"))
                    result = 1;
                else if (curFileName.Equals("1.psp"))
                    result = 2;
                else if (curFileName.Equals("2.jpg"))
                    result = 3;
                else if (curFileName.Equals("2.psp"))
                    result = 4;
                else if (curFileName.Equals("3.jpg"))
                    result = 5;
                else if (curFileName.Equals("3.psp"))
                    result = 6;
                else if (curFileName.Equals("4.jpg"))
                    result = 7;
                else if (curFileName.Equals("4.psp"))
                    result = 8;
            }

            return result;
        }

        // 같은 이름, 같은 용량을 체크
        public static string getEqualsChk(string fileName, out string outAnsFileSize, out string outAnsFileCreate)
        {
            // "2" means the stored name and size equal the current ones, "1" means stored values
            // differ, and "0" means the name, size and date are not all stored.
            string result = "";
            // LocalDir is joined to the name without a separator, so it must already end with one.
            // FileInfo.Length below throws FileNotFoundException if the file has gone since the
            // grid was filled.
            FileInfo fi = new FileInfo(Program.examInfo["LocalDir"] + fileName);
            DateTime dt = System.DateTime.Now;
            string ansFileSize = fi.Length.ToString();
            // The create value handed back is the current time, not a timestamp of the file.
            string ansFileCreate = dt.ToString();
            outAnsFileSize = ansFileSize;
            outAnsFileCreate = ansFileCreate;
            // Three registry values are read per file: under the file name itself, and under the
            // name with .Size and with .Create appended.
            string readAnsFileNamebyReg = UtilManager.getRegistryValue(fileName);
            string readAnsFileSizebyReg = UtilManager.getRegistryValue(fileName + ".Size");
            string readAnsFileDatebyReg = UtilManager.getRegistryValue(fileName + ".Create");


            if (readAnsFileNamebyReg != null && readAnsFileSizebyReg != null && readAnsFileDatebyReg != null)
            {
                // The stored date only has to be present; only name and size are compared, so a
                // file saved again with the same length still counts as a match.
                if (readAnsFileSizebyReg.Equals(ansFileSize) && readAnsFileNamebyReg.Equals(fileName))
                    result = "2";
                else
                {
                    result = "1";
                }
            }
            else
            {
                result = "0";
            }

            return result;
        }

        private void btnAllCancel_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < tmAnsFileList.Rows.Count; i++)
                tmAnsFileList.Rows[i][0] = false;
        }

        /// <summary>
        /// Only rows whose file exists get checked; rows marked 없음 keep their current flag.
        /// </summary>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < tmAnsFileList.Rows.Count; i++)
            {
                if ((string)tmAnsFileList.Rows[i][2] == "있음") tmAnsFileList.Rows[i][0] = true;
            }
        }

        private void FrmAnswerSendMulti_Load(object sender, EventArgs e)
        {
            // ansFilePath must be set before InitGridAnsFiles runs, because every path there is
            // built from it.
            ansFilePath = Program.examInfo["LocalDir"];
            InitGridAnsFiles();
        }

        /// <summary>
        /// Refills the grid from row 1, unchecking every row and clearing column 3, so a refresh
        /// also drops earlier selections and send results.
        /// </summary>
        private void InitGridAnsFiles()
        {
            int i = 1;
            tmAnsFileList.Cols[0].Width = 40;
            tmAnsFileList.Cols[0].Visible = true;
            tmAnsFileList.Cols[0].Caption = "선택";
            tmAnsFileList.Cols[0].TextAlignFixed = TextAlignEnum.CenterCenter;
            tmAnsFileList.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            tmAnsFileList.Cols[0].ImageAlign = ImageAlignEnum.CenterCenter;

            foreach (string str in FrmExamineeMain.gtqFileNames)
            {
                tmAnsFileList.Rows[i][0] = false;
                tmAnsFileList.Rows[i][1] = str;

                // Existence is checked only here. Column 2 (있음/없음) is what CheckSelected and
                // btnAllSelect_Click rely on later, so files added or removed afterwards are seen
                // only after a refresh.
                if (File.Exists(ansFilePath + str))
                {
                    CellStyle cs = tmAnsFileList.Styles.Add("Black");
                    cs.ForeColor = Color.Black;
                    tmAnsFileList.SetCellStyle(i, 2, cs);
                    tmAnsFileList.Rows[i][2] = "있음";
                }
                else
                {
                    CellStyle cs = tmAnsFileList.Styles.Add("Red");
                    cs.ForeColor = Color.Red;
                    tmAnsFileList.SetCellStyle(i, 2, cs);
                    tmAnsFileList.Rows[i][2] = "없음";
                }
                Program.WriteLog("답안파일 목록가져오기-" + ansFilePath + str + "-" + tmAnsFileList.Rows[i][2]);
                tmAnsFileList.Rows[i][3] = "";
                i++;
            }
            // The row count becomes the header plus one row per file name, so rows beyond the
            // list, such as any left from the designer's nine, are removed.
            tmAnsFileList.Rows.Count = i;
        }

        private void btnAnswerList_Click(object sender, EventArgs e)
        {
            InitGridAnsFiles();
        }
    }
}
