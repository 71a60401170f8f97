/*
 * Shows the current examinee's licence number, name, subject and seat seat number in a four-row,
 * two-column table filled from Program.examInfo. The static MainOFF flag is read once in the
 * constructor and decides whether the form stays open after it loads.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    public class FrmThisExamineeInfo : Form
    {
        #region 폼 디자이너에서 생성한 코드

        private Panel pnlTop;
        private Label lblBottom;
        private Label lblCenter;
        private Label lblTop;
        private ALVIRIO.Win.Forms.TMPanel tmPanel1;
        private Button btnOK;
        private ALVIRIO.Win.Control.TMSpanTable2 tmSTSumm;

        #endregion

        public FrmThisExamineeInfo()
        {
            InitializeComponent();
            InitSpanTab();

            // The static flag is read after setup, so the table is filled even when the form
            // closes at once. The form closes on Load, before it appears, so the caller's
            // ShowDialog returns Cancel without showing it.
            if (MainOFF == false)
            {
                this.Load += delegate { this.Close(); };
            }
        }

        #region 데이타 그리드 초기화

        private void InitSpanTab()
        {
            // hNames holds four labels, one per row, and the loop indexes it by row, so a RowCount
            // above four would throw IndexOutOfRangeException; Setup runs before any cell is
            // touched.
            string[] hNames = null;
            hNames = new string[] { "수험번호", "성      명", "수험과목", "좌석번호" };
            tmSTSumm.Setup();

            for (int i = 0; i < tmSTSumm.RowCount; i++)
            {
                // Column 0 carries the centred labels; column 1 carries the left-aligned, padded,
                // bold blue values.
                tmSTSumm.Cells[i][0].TextAlign = ContentAlignment.MiddleCenter;
                tmSTSumm[i, 0] = hNames[i];
                tmSTSumm.Cells[i][1].TextAlign = ContentAlignment.MiddleLeft;
                tmSTSumm.Cells[i][1].Padding = new Padding(4, 0, 0, 0);
                tmSTSumm.Cells[i][1].Font = new Font("Gulim", (float)11.25, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
                tmSTSumm.Cells[i][1].ForeColor = Color.Blue;
            }

            // Values go into column 1 in the same order as the labels: licence number, name,
            // subject title, seat.
            tmSTSumm[0, 1] = Program.examInfo["LicenseNumber"];
            tmSTSumm[1, 1] = Program.examInfo["spName"];
            tmSTSumm[2, 1] = Program.examInfo["sTitle"];
            tmSTSumm[3, 1] = Program.examInfo["spSeat"];
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // No DialogResult is set, so when the form is shown modally, closing it this way makes
            // ShowDialog return Cancel.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmThisExamineeInfo));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblCenter = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.tmPanel1 = new ALVIRIO.Win.Forms.TMPanel();
            this.tmSTSumm = new ALVIRIO.Win.Control.TMSpanTable2();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.tmPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.PopTop;
            this.pnlTop.Controls.Add(this.lblBottom);
            this.pnlTop.Controls.Add(this.lblCenter);
            this.pnlTop.Controls.Add(this.lblTop);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.ForeColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(304, 90);
            this.pnlTop.TabIndex = 0;
            // 
            // lblBottom
            // 
            this.lblBottom.AutoSize = true;
            this.lblBottom.Location = new System.Drawing.Point(12, 60);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(0, 12);
            this.lblBottom.TabIndex = 2;
            // 
            // lblCenter
            // 
            this.lblCenter.AutoSize = true;
            this.lblCenter.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblCenter.Location = new System.Drawing.Point(12, 40);
            this.lblCenter.Name = "lblCenter";
            this.lblCenter.Size = new System.Drawing.Size(189, 12);
            this.lblCenter.TabIndex = 1;
            this.lblCenter.Text = "현재 수험중인 수험자 정보입니다.";
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Location = new System.Drawing.Point(12, 20);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(0, 12);
            this.lblTop.TabIndex = 0;
            // 
            // tmPanel1
            // 
            this.tmPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tmPanel1.Controls.Add(this.tmSTSumm);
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
            this.tmPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tmPanel1.Size = new System.Drawing.Size(304, 129);
            this.tmPanel1.Split = false;
            this.tmPanel1.TabIndex = 10;
            // 
            // tmSTSumm
            // 
            this.tmSTSumm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(237)))));
            this.tmSTSumm.CellSize = new System.Drawing.Size(50, 26);
            this.tmSTSumm.ColCount = 2;
            this.tmSTSumm.ColSize = new int[] {
        60,
        221};
            this.tmSTSumm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tmSTSumm.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(204)))), ((int)(((byte)(215)))));
            this.tmSTSumm.IsFixed3D = false;
            this.tmSTSumm.Location = new System.Drawing.Point(10, 10);
            this.tmSTSumm.Name = "tmSTSumm";
            this.tmSTSumm.NameColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(237)))));
            this.tmSTSumm.RowCount = 4;
            this.tmSTSumm.RowSize = new int[] {
        26,
        26,
        26,
        26};
            this.tmSTSumm.Size = new System.Drawing.Size(284, 109);
            this.tmSTSumm.TabIndex = 2;
            this.tmSTSumm.TabStop = false;
            this.tmSTSumm.ValueColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            // 
            // btnOK
            // 
            this.btnOK.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnOK.Location = new System.Drawing.Point(219, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 33);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "확  인";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmThisExamineeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 266);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tmPanel1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(450, 127);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmThisExamineeInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "수험자 정보";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tmPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// Static, so every instance shares one value; it must be set before the constructor runs,
        /// because changing it later does not affect a form already built. The default, true, keeps
        /// the form open.
        /// </summary>
        public static bool MainOFF = true;
    }
}
