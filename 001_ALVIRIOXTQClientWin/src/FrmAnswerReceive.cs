/*
 * Fetches exam answer files from the exam-room server into the local exam folder and shows each
 * file's result in a grid. The constructor fills the grid and the receive button starts the
 * transfer, and both choose their path from examInfo["cCode"]. Code "A001" works on the one file
 * named in examInfo["AnswerFileName"], and "G001" works on every name in
 * FrmExamineeMain.gtqFileNames. Grid column 1 holds the file name and column 2 holds the outcome
 * text. Before each transfer, a file that already exists locally triggers an overwrite prompt.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using C1.Win.C1FlexGrid;

using ALVIRIO.Win.Control;
using ALVIRIO.Win.Forms;
using ALVIRIO.Win.Util;
using ALVIRIO.Common.Entity;
using ALVIRIO.Common.Util;
using ALVIRIO.Framework.Win.Util;
using ALVIRIO.XTQ.Common.Entity;

namespace ALVIRIO.XTQ.Client.Win
{
    public class FrmAnswerReceive : System.Windows.Forms.Form
    {
        #region ### 컨트롤정의 ###
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTop3;
        private System.Windows.Forms.Label lblTop2;
        private System.Windows.Forms.Label lblTop1;
        private System.Windows.Forms.Button btnCancel;
        #endregion
        private System.ComponentModel.IContainer components = null;
        private TMPanel tmPanel1;
        private TMLabel tmLabel1;
        private TMC1FlexGridEx tmC1FlexGridEx1;
        private ProgressBar progressBar1;
        private Button btnAnswerReceive;
        
        #region ### 생성자 ###
        public FrmAnswerReceive()
        {
            InitializeComponent();
            Program.WriteLog("고사실 서버로 부터 답안파일 가져오기를 위한 화면 로딩");

            // Only "A001" and "G001" are handled. With any other cCode, the grid keeps just the
            // header row from InitializeComponent and the receive button does nothing.
            if (Program.examInfo["cCode"].Equals("A001"))
                InitFlexGrid();
            else if (Program.examInfo["cCode"].Equals("G001"))
                InitFlexGridGTQ();
        }
        #endregion

        #region ### Grid초기화 ###
        private void InitFlexGrid()
        {
            // Column 0 is hidden, so the visible grid starts at column 1, which holds the file
            // name, and column 2, which holds the status.
            int[] cols = { 0 };
            FlexGridUtil.HiddenCol(this.tmC1FlexGridEx1, cols);
            // Row 0 is the fixed header row, so a count of 2 gives exactly one data row, row 1,
            // for the single answer file.
            tmC1FlexGridEx1.Rows.Count = 2;
            string FileName = Program.examInfo["LocalDir"] + Program.examInfo["AnswerFileName"];
            
            // The name appears only if the file is already in LocalDir; otherwise the cell stays
            // blank until getITQReceiveFile fills it.
            if (File.Exists(FileName))
                tmC1FlexGridEx1.Rows[1][1] = Program.examInfo["AnswerFileName"];
            else
                tmC1FlexGridEx1.Rows[1][1] = "";
        }

        private void InitFlexGridGTQ()
        {
            int[] cols = { 0 };
            FlexGridUtil.HiddenCol(this.tmC1FlexGridEx1, cols);
            int i = 1;
            // The count includes the header row. For example, GA01 gives 9, which means data rows
            // 1 through 8. This count must be at least the number of names in gtqFileNames plus
            // one, or the loop below runs past the last row.
            if (Program.examInfo["CurriCode"].Equals("GA01") || Program.examInfo["CurriCode"].Equals("GA02"))
                tmC1FlexGridEx1.Rows.Count = 9;
            else if (Program.examInfo["CurriCode"].Equals("GA03"))
                tmC1FlexGridEx1.Rows.Count = 7;
            else if (Program.examInfo["CurriCode"].Equals("GI01") || Program.examInfo["CurriCode"].Equals("GI02") || Program.examInfo["CurriCode"].Equals("GI03"))
                tmC1FlexGridEx1.Rows.Count = 4;
            else
                tmC1FlexGridEx1.Rows.Count = 7;
            // Names are placed in list order starting at row 1.
            foreach (string GtqAnsFileName in FrmExamineeMain.gtqFileNames)
            {
                tmC1FlexGridEx1.Rows[i++][1] = GtqAnsFileName;
            }
        }

        #endregion

        /// <summary>
        /// 고사실에서 작성한 답안파일을 xTest주로 로컬에서 답안파일 가져오기함.
        /// </summary>
        #region ### 고사실 답안파일 가져오기 ###
        private void btnAnswerReceive_Click(object sender, System.EventArgs e)
        {
            Program.WriteLog("답안파일 가져오기 버튼");

            if (Program.examInfo["cCode"].Equals("A001"))
                getITQReceiveFile();
            else if (Program.examInfo["cCode"].Equals("G001"))
                getGTQReceiveAnsFiles();
        }

        private void getGTQReceiveAnsFiles()
        {
            bool bRet = false;
            string sAddress = UtilManager.getRegistryValue("ITQSrvIpAddress");
            string sExaminePath = Program.examInfo["LocalDir"];
            string sTempPath = Program.examInfo["LocalDir"] + "TEMP\\";
            string sRemotePath = Program.examInfo["RemoteDir"];

            // Each file is handled on its own, so a cancel or a failed transfer marks that row and
            // the loop goes on to the next name.
            foreach (string ansFileName in FrmExamineeMain.gtqFileNames)
            {
                // The status row comes from FrmAnswerSendMulti.getIndex, not from list order. It
                // must map each name to the same row InitFlexGridGTQ wrote it to, or results
                // appear beside the wrong file.
                int iGridIdx = FrmAnswerSendMulti.getIndex(ansFileName);

                if (File.Exists(sExaminePath + ansFileName))       //파일이 존재할 경우 덮어쓰기 여부 확인
                {
                    Program.WriteLog(sExaminePath + ansFileName);
                    DialogResult dlgResult = WinUtil.TmMessage((int)TmMessageType.DialogYesNo, "다음 파일이 " + Program.examInfo["LocalDir"] +
                                            " 폴더에 존재합니다.\r\n\r\n파일을 덮어 쓰시겠습니까?\r\n" + ansFileName, "예, 아니오");
                    Program.WriteLog("다음 파일이 " + Program.examInfo["LocalDir"] + " 폴더에 존재합니다. 파일을 덮어 쓰시겠습니까?\r\n" + ansFileName);

                    // Only a Cancel result skips the file. Any other dialog result goes on to the
                    // transfer, which overwrites the local copy.
                    if (dlgResult == DialogResult.Cancel)
                    {
                        Program.WriteLog("취소버튼");
                        tmC1FlexGridEx1.Rows[iGridIdx][2] = "취소";
                        continue;
                    }
                }
                
                // Gets ansFileName from RemoteDir on the server at the registry address and port,
                // and writes it into LocalDir. The port is read with Int32.Parse, which throws if
                // the registry value is not an integer.
                bRet = WinAPIManager.mtomClientGet(sAddress, Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["RemoteDir"], Program.examInfo["LocalDir"], ansFileName);

                if (bRet)
                {
                    Program.WriteLog("고사실서버에서 답안파일 가져오기 성공 - " + ansFileName);
                    tmC1FlexGridEx1.Rows[iGridIdx][2] = "성공";
                }
                else
                {
                    Program.WriteLog("고사실서버에서 답안파일 가져오기 실패 - " + ansFileName);
                    // The failed status cell gets a style named "Red" with red text, so failures
                    // stand out from "성공" and "취소".
                    CellStyle st = tmC1FlexGridEx1.Styles.Add("Red");
                    st.ForeColor = Color.Red;
                    tmC1FlexGridEx1.SetCellStyle(iGridIdx, 2, st);
                    tmC1FlexGridEx1.Rows[iGridIdx][2] = "실패";
                }
            }
        }

        private void getITQReceiveFile()
        {
            bool bRet = false;
            string sAddress = UtilManager.getRegistryValue("ITQSrvIpAddress");
            string sTempPath = Program.examInfo["LocalDir"] + "TEMP\\";
            string sExaminePath = Program.examInfo["LocalDir"];

            // The old status is cleared first, so the result of an earlier click does not remain
            // if this attempt is cancelled or fails.
            tmC1FlexGridEx1.Rows[1][2] = "";
            
            if (File.Exists(sExaminePath + Program.examInfo["AnswerFileName"]))       //파일이 존재할 경우 덮어쓰기 여부 확인
            {
                Program.WriteLog(sExaminePath + Program.examInfo["AnswerFileName"]);
                DialogResult dlgResult = WinUtil.TmMessage((int)TmMessageType.DialogYesNo, "다음 파일이 " + Program.examInfo["LocalDir"] +
                                        " 폴더에 존재합니다.\r\n\r\n파일을 덮어 쓰시겠습니까?\r\n" + Program.examInfo["AnswerFileName"], "예, 아니오");
                Program.WriteLog("다음 파일이 " + Program.examInfo["LocalDir"] + " 폴더에 존재합니다. 파일을 덮어 쓰시겠습니까?\r\n" + Program.examInfo["AnswerFileName"]);

                if (dlgResult == DialogResult.Cancel)
                {
                    Program.WriteLog("취소버튼");
                    tmC1FlexGridEx1.Rows[1][2] = "취소";
                    // Stops without a transfer, so the local file and the name cell stay as they
                    // were.
                    return;
                }
            }
            bRet = WinAPIManager.mtomClientGet(sAddress, Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort")), Program.examInfo["RemoteDir"], Program.examInfo["LocalDir"], Program.examInfo["AnswerFileName"]);

            if (bRet)
            {
                Program.WriteLog("고사실서버에서 답안파일 가져오기 성공");
                // The name is written here and in the failure branch, because InitFlexGrid leaves
                // the cell blank when the file was not yet present.
                tmC1FlexGridEx1.Rows[1][1] = Program.examInfo["AnswerFileName"];
                tmC1FlexGridEx1.Rows[1][2] = "성공";
            }
            else
            {
                Program.WriteLog("고사실서버에서 답안파일 가져오기 실패");
                tmC1FlexGridEx1.Rows[1][1] = Program.examInfo["AnswerFileName"];
                CellStyle st = tmC1FlexGridEx1.Styles.Add("Red");
                st.ForeColor = Color.Red;
                tmC1FlexGridEx1.SetCellStyle(1, 2, st);
                tmC1FlexGridEx1.Rows[1][2] = "실패";
            }
        }

        #endregion

        #region ### 닫기버튼 이벤트 처리 ###
        /// <summary>
        /// 답안파일 가져오기 화면 닫기 버튼 처리
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Program.WriteLog("닫기 버튼");
            this.Close();
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region 화면 디자인
        /// <summary>
        /// The grid's columns and styles are loaded from the form's resources. Rows.Count starts at
        /// 1, the header only, until InitFlexGrid or InitFlexGridGTQ sets the real count after this
        /// method returns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnswerReceive));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop3 = new System.Windows.Forms.Label();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tmPanel1 = new ALVIRIO.Win.Forms.TMPanel();
            this.tmLabel1 = new ALVIRIO.Win.Forms.TMLabel();
            this.tmC1FlexGridEx1 = new ALVIRIO.Win.Forms.TMC1FlexGridEx();
            this.btnAnswerReceive = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.tmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmC1FlexGridEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.PopTop;
            this.pnlTop.Controls.Add(this.lblTop3);
            this.pnlTop.Controls.Add(this.lblTop2);
            this.pnlTop.Controls.Add(this.lblTop1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.ForeColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(414, 90);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTop3
            // 
            this.lblTop3.AutoSize = true;
            this.lblTop3.BackColor = System.Drawing.Color.Transparent;
            this.lblTop3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop3.Location = new System.Drawing.Point(12, 60);
            this.lblTop3.Name = "lblTop3";
            this.lblTop3.Size = new System.Drawing.Size(0, 12);
            this.lblTop3.TabIndex = 2;
            // 
            // lblTop2
            // 
            this.lblTop2.AutoSize = true;
            this.lblTop2.BackColor = System.Drawing.Color.Transparent;
            this.lblTop2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop2.Location = new System.Drawing.Point(12, 40);
            this.lblTop2.Name = "lblTop2";
            this.lblTop2.Size = new System.Drawing.Size(279, 12);
            this.lblTop2.TabIndex = 1;
            this.lblTop2.Text = "답안파일명은 수험번호-수험자명 으로 지정됩니다.";
            // 
            // lblTop1
            // 
            this.lblTop1.AutoSize = true;
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 20);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.Size = new System.Drawing.Size(238, 12);
            this.lblTop1.TabIndex = 0;
            this.lblTop1.Text = "고사실 PC로 부터 답안 파일을 가져옵니다.";
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(325, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "닫  기";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(77, 287);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(323, 21);
            this.progressBar1.TabIndex = 12;
            // 
            // tmPanel1
            // 
            this.tmPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tmPanel1.Controls.Add(this.tmLabel1);
            this.tmPanel1.Controls.Add(this.tmC1FlexGridEx1);
            this.tmPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tmPanel1.Fixed3DColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))))};
            this.tmPanel1.Image = null;
            this.tmPanel1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.tmPanel1.Location = new System.Drawing.Point(0, 90);
            this.tmPanel1.Name = "tmPanel1";
            this.tmPanel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.tmPanel1.Size = new System.Drawing.Size(414, 191);
            this.tmPanel1.Split = false;
            this.tmPanel1.TabIndex = 10;
            // 
            // tmLabel1
            // 
            this.tmLabel1.AutoSize = true;
            this.tmLabel1.Location = new System.Drawing.Point(14, 13);
            this.tmLabel1.Name = "tmLabel1";
            this.tmLabel1.Size = new System.Drawing.Size(57, 12);
            this.tmLabel1.TabIndex = 1;
            this.tmLabel1.Text = "답안 파일";
            // 
            // tmC1FlexGridEx1
            // 
            this.tmC1FlexGridEx1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.tmC1FlexGridEx1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.tmC1FlexGridEx1.BackColor = System.Drawing.SystemColors.Window;
            this.tmC1FlexGridEx1.ColumnInfo = resources.GetString("tmC1FlexGridEx1.ColumnInfo");
            this.tmC1FlexGridEx1.ColVisable = true;
            this.tmC1FlexGridEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.tmC1FlexGridEx1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.tmC1FlexGridEx1.Font = new System.Drawing.Font("돋움", 9F);
            this.tmC1FlexGridEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.tmC1FlexGridEx1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.tmC1FlexGridEx1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.tmC1FlexGridEx1.Location = new System.Drawing.Point(77, 10);
            this.tmC1FlexGridEx1.Name = "tmC1FlexGridEx1";
            this.tmC1FlexGridEx1.ReadOnly = false;
            this.tmC1FlexGridEx1.Rows.Count = 1;
            this.tmC1FlexGridEx1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.tmC1FlexGridEx1.Size = new System.Drawing.Size(327, 181);
            this.tmC1FlexGridEx1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("tmC1FlexGridEx1.Styles"));
            this.tmC1FlexGridEx1.TabIndex = 0;
            this.tmC1FlexGridEx1.TabStop = false;
            // 
            // btnAnswerReceive
            // 
            this.btnAnswerReceive.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnAnswerReceive.Location = new System.Drawing.Point(189, 314);
            this.btnAnswerReceive.Name = "btnAnswerReceive";
            this.btnAnswerReceive.Size = new System.Drawing.Size(130, 33);
            this.btnAnswerReceive.TabIndex = 0;
            this.btnAnswerReceive.Text = "답안파일 가져오기";
            this.btnAnswerReceive.UseVisualStyleBackColor = true;
            this.btnAnswerReceive.Click += new System.EventHandler(this.btnAnswerReceive_Click);
            // 
            // FrmAnswerReceive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 353);
            this.Controls.Add(this.btnAnswerReceive);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.tmPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(335, 173);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAnswerReceive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "고사실 PC로부터 답안 파일 가져오기";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tmPanel1.ResumeLayout(false);
            this.tmPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmC1FlexGridEx1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
