/*
 * Shows the one answer file in a one-row grid, marks whether it exists in the local exam
 * directory, and sends it to the server on request. InitFlexGrid builds the row when the form is
 * constructed and again on each list-refresh click, reading the directory and file name from
 * Program.examInfo. The send handler checks the file again and asks
 * FrmAnswerSendMulti.getEqualsChk how it compares with the earlier send. It then either transmits
 * at once through a hidden FrmAnsSendMultiSub or shows that form modally with the earlier send
 * details. Both paths write the dialog result into the grid's status column.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ALVIRIO.Common.Util;
using ALVIRIO.Framework.Win.Util;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    public class FrmAnswerSend : Form
    {
        #region 폼 디자이너에서 생성한 코드

        private Panel pnlTop;
        private Label lblTop3;
        private Label lblTop2;
        private Label lblTop1;
        private Button btnCancel;
        private ALVIRIO.Win.Forms.TMPanel tmPanel1;
        private ALVIRIO.Win.Forms.TMLabel tmLabel1;
        private ALVIRIO.Win.Forms.TMC1FlexGridEx tmC1FlexGridEx1;
        private ProgressBar progressBar1;
        private Button btnAnswerList;
        private Button btnSend;

        #endregion

        /// <summary>
        /// Set only when the answer file is found; the size is the byte length written as a decimal
        /// string.
        /// </summary>
        private string newAnsFileName = "";
        private string newAnsFileSize = "";
        /// <summary>
        /// The path is built by plain string concatenation, so LocalDir must already end with a
        /// directory separator: "D:\Exam\" plus "A.dat" gives "D:\Exam\A.dat".
        /// </summary>
        private string ansFilePath = "";

        public FrmAnswerSend()
        {
            InitializeComponent();
            InitFlexGrid();
            Program.WriteLog("고사실 서버로 ITQ 파일 전송을 위한 파일선택 화면 로딩");
        }

        private void InitFlexGrid()
        {
            int[] noHideList = { 0 };
            FlexGridUtil.HiddenCol(tmC1FlexGridEx1, noHideList);
            // Row 0 is the row the designer already creates and row 1 holds the file; clearing
            // columns 1 to 3 first drops any status or send result left from an earlier refresh.
            tmC1FlexGridEx1.Rows.Count = 2;
            tmC1FlexGridEx1.Rows[1][1] = "";
            tmC1FlexGridEx1.Rows[1][2] = "";
            tmC1FlexGridEx1.Rows[1][3] = "";

            ansFilePath = Program.examInfo["LocalDir"] + Program.examInfo["AnswerFileName"];
            // Existence is checked on every call, so a file written after the form opened shows up
            // when the list button runs this method again.
            if (File.Exists(ansFilePath))
            {
                tmC1FlexGridEx1.Rows[1][1] = Program.examInfo["AnswerFileName"];
                FileInfo fi = new FileInfo(ansFilePath);
                newAnsFileName = Program.examInfo["AnswerFileName"];
                newAnsFileSize = Convert.ToInt32(fi.Length).ToString();
                tmC1FlexGridEx1.Rows[1][2] = "있음";
                // The status cell in column 2 is styled black when the file is present and red
                // when it is absent.
                CellStyle cs = tmC1FlexGridEx1.Styles.Add("Black");
                cs.ForeColor = Color.Black;
                tmC1FlexGridEx1.SetCellStyle(1, 2, cs);
            }
            else
            {
                tmC1FlexGridEx1.Rows[1][1] = Program.examInfo["AnswerFileName"];
                tmC1FlexGridEx1.Rows[1][2] = "없음";
                CellStyle cs = tmC1FlexGridEx1.Styles.Add("Red");
                cs.ForeColor = Color.Red;
                tmC1FlexGridEx1.SetCellStyle(1, 2, cs);
            }
            Program.WriteLog("답안파일 목록가져오기-" + ansFilePath + "-" + tmC1FlexGridEx1.Rows[1][2].ToString());
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Program.WriteLog("파일전송 버튼");
            string equalsChk = "";
            string msg = "";
            string rcvString = "";
            string createDate = "";
            string fileSize = "";
            string createDateBak = "";

            // The file is tested again at click time, because it may have been created or removed
            // since the grid was last refreshed.
            string lfile = Program.examInfo["LocalDir"] + Program.examInfo["AnswerFileName"];

            //파일체크후 전송처리
            if (!File.Exists(lfile))
            {
                string noFile = "답안 파일이 존재하지 않습니다.\r\n\r\n답안파일을 작성 후 전송하세요.";
                Program.WriteLog(noFile);
                FrmMessageBox frm1 = new FrmMessageBox(noFile);
                frm1.ShowDialog();
                frm1.Dispose();
                return;
            }

            #region 인터넷인 경우 정상적으로 화면 뿌려지도록 수정

            // The list holds just the one answer file name and is handed to FrmAnsSendMultiSub in
            // both branches.
            System.Collections.ArrayList sendfile = new System.Collections.ArrayList();
            sendfile.Add(Program.examInfo["AnswerFileName"]);

            // Only the result "2" is treated specially below; fileSize also comes back from this
            // call and is shown in that branch's detail message.
            equalsChk = FrmAnswerSendMulti.getEqualsChk(Program.examInfo["AnswerFileName"], out fileSize, out createDateBak);

            FrmAnsSendMultiSub frmMultiSub;
            DialogResult rslt;

            // Any result other than "2" sends straight away: the sub form is created and hidden,
            // its ServerFileSend is called directly, and the form is closed without ever being
            // shown.
            if (!equalsChk.Equals("2"))
            {
                msg = "파일을 전송 중 입니다!!";
                frmMultiSub = new FrmAnsSendMultiSub(msg, rcvString, sendfile);
                frmMultiSub.Hide();
                rslt = frmMultiSub.ServerFileSend();
                frmMultiSub.Close();

                // OK is recorded as success and Cancel as cancelled; every other DialogResult, for
                // example Abort or None, is recorded as failure in row 1, column 3.
                if (rslt == DialogResult.OK)
                {
                    tmC1FlexGridEx1.Rows[1][3] = "성공";
                }
                else if (rslt == DialogResult.Cancel)
                {
                    tmC1FlexGridEx1.Rows[1][3] = "취소";
                }
                else
                {
                    tmC1FlexGridEx1.Rows[1][3] = "실패";
                }
            }
            else
            {
                // The log below records this branch as the size matching the earlier file; the
                // send time comes from the registry value AnswerFileCreate, and the sub form is
                // shown modally so the user decides.
                createDate = UtilManager.getRegistryValue("AnswerFileCreate");
                msg = "세부정보: " + Program.examInfo["AnswerFileName"] + "\r\n\r\n" +
                      "전송일시:" + createDate + "\r\n\r\n" +
                      "파일사이즈:" + fileSize + " byte";
                Program.WriteLog("이전 파일 용량과 동일함\r\n" + msg);
                frmMultiSub = new FrmAnsSendMultiSub(msg, rcvString, sendfile);
                rslt = frmMultiSub.ShowDialog();
                frmMultiSub.Dispose();

                // The ShowDialog result is mapped to the status column in the same way as in the
                // direct-send branch.
                if (rslt == DialogResult.OK)
                {
                    tmC1FlexGridEx1.Rows[1][3] = "성공";
                }
                else if (rslt == DialogResult.Cancel)
                {
                    tmC1FlexGridEx1.Rows[1][3] = "취소";
                }
                else
                {
                    tmC1FlexGridEx1.Rows[1][3] = "실패";
                }
            }

            #endregion
        }

        private void btnAnswerList_Click(object sender, EventArgs e)
        {
            // Rebuilds the row from disk, which also clears any send result in column 3.
            InitFlexGrid();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Program.WriteLog("닫기 버튼");
            this.Close();
        }

        #region 폼 디자이너에서 생성한 코드

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnswerSend));
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tmPanel1 = new ALVIRIO.Win.Forms.TMPanel();
            this.tmLabel1 = new ALVIRIO.Win.Forms.TMLabel();
            this.tmC1FlexGridEx1 = new ALVIRIO.Win.Forms.TMC1FlexGridEx();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnAnswerList = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop3 = new System.Windows.Forms.Label();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.tmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmC1FlexGridEx1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(324, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "닫 기";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(77, 250);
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
            this.tmPanel1.Size = new System.Drawing.Size(414, 153);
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
            this.tmC1FlexGridEx1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.tmC1FlexGridEx1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.tmC1FlexGridEx1.Location = new System.Drawing.Point(77, 10);
            this.tmC1FlexGridEx1.Name = "tmC1FlexGridEx1";
            this.tmC1FlexGridEx1.ReadOnly = false;
            this.tmC1FlexGridEx1.Rows.Count = 1;
            this.tmC1FlexGridEx1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.tmC1FlexGridEx1.Size = new System.Drawing.Size(327, 143);
            this.tmC1FlexGridEx1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("tmC1FlexGridEx1.Styles"));
            this.tmC1FlexGridEx1.TabIndex = 0;
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.SystemColors.Control;
            this.btnSend.Font = new System.Drawing.Font("돋움", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSend.ForeColor = System.Drawing.Color.Navy;
            this.btnSend.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnAnsSub;
            this.btnSend.Location = new System.Drawing.Point(187, 277);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(127, 33);
            this.btnSend.TabIndex = 21;
            this.btnSend.Text = "  답안전송";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnAnswerList
            // 
            this.btnAnswerList.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnAnswerList.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnAnswerList.Location = new System.Drawing.Point(76, 277);
            this.btnAnswerList.Name = "btnAnswerList";
            this.btnAnswerList.Size = new System.Drawing.Size(101, 33);
            this.btnAnswerList.TabIndex = 13;
            this.btnAnswerList.Text = "답안리스트 조회";
            this.btnAnswerList.UseVisualStyleBackColor = true;
            this.btnAnswerList.Click += new System.EventHandler(this.btnAnswerList_Click);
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
            this.lblTop3.Size = new System.Drawing.Size(365, 12);
            this.lblTop3.TabIndex = 2;
            this.lblTop3.Text = "인터넷 시험인 경우는 수험번호-수험자명-인터넷 으로 지정하세요.";
            // 
            // lblTop2
            // 
            this.lblTop2.AutoSize = true;
            this.lblTop2.BackColor = System.Drawing.Color.Transparent;
            this.lblTop2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop2.Location = new System.Drawing.Point(12, 40);
            this.lblTop2.Name = "lblTop2";
            this.lblTop2.Size = new System.Drawing.Size(307, 12);
            this.lblTop2.TabIndex = 1;
            this.lblTop2.Text = "답안파일명은 수험번호-수험자명 으로 지정해야 합니다.";
            // 
            // lblTop1
            // 
            this.lblTop1.AutoSize = true;
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 20);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.Size = new System.Drawing.Size(210, 12);
            this.lblTop1.TabIndex = 0;
            this.lblTop1.Text = "고사실 PC로 답안 파일을 전송합니다.";
            // 
            // FrmAnswerSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 314);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnAnswerList);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.tmPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(335, 173);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAnswerSend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "고사실 PC로 답안 파일 보내기";
            this.tmPanel1.ResumeLayout(false);
            this.tmPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmC1FlexGridEx1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
