using C1.Win.C1FlexGrid;
using ALVIRIO.Win.Forms;

namespace ALVIRIO.XTQ.Client.Win
{
    partial class FrmAnswerSendMulti
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTop3;
        private System.Windows.Forms.Label lblTop2;
        private System.Windows.Forms.Label lblTop1;
        private System.Windows.Forms.Button btnCancel;
        private TMPanel tmPanel1;
        private System.Windows.Forms.Button btnSend;
        private TMLabel tmLabel1;
        private TMC1FlexGridEx tmAnsFileList;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnAllCancel;
        private System.Windows.Forms.Button btnAllSelect;
        private System.Windows.Forms.Button btnAnswerList;
        private string ansFilePath = "";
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

        #region Windows Form Designer에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnswerSendMulti));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop3 = new System.Windows.Forms.Label();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tmPanel1 = new ALVIRIO.Win.Forms.TMPanel();
            this.btnAllCancel = new System.Windows.Forms.Button();
            this.btnAllSelect = new System.Windows.Forms.Button();
            this.tmLabel1 = new ALVIRIO.Win.Forms.TMLabel();
            this.tmAnsFileList = new ALVIRIO.Win.Forms.TMC1FlexGridEx();
            this.btnAnswerList = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.tmPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmAnsFileList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.PopTop;
            this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTop.Controls.Add(this.lblTop3);
            this.pnlTop.Controls.Add(this.lblTop2);
            this.pnlTop.Controls.Add(this.lblTop1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.ForeColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(468, 90);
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
            // btnCancel
            // 
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(361, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 33);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "닫  기";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(80, 307);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(377, 21);
            this.progressBar1.TabIndex = 12;
            // 
            // tmPanel1
            // 
            this.tmPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tmPanel1.Controls.Add(this.btnAllCancel);
            this.tmPanel1.Controls.Add(this.btnAllSelect);
            this.tmPanel1.Controls.Add(this.tmLabel1);
            this.tmPanel1.Controls.Add(this.tmAnsFileList);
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
            this.tmPanel1.Size = new System.Drawing.Size(468, 211);
            this.tmPanel1.Split = false;
            this.tmPanel1.TabIndex = 10;
            // 
            // btnAllCancel
            // 
            this.btnAllCancel.Location = new System.Drawing.Point(33, 78);
            this.btnAllCancel.Name = "btnAllCancel";
            this.btnAllCancel.Size = new System.Drawing.Size(39, 34);
            this.btnAllCancel.TabIndex = 4;
            this.btnAllCancel.TabStop = false;
            this.btnAllCancel.Text = "전체 해제";
            this.btnAllCancel.UseVisualStyleBackColor = true;
            this.btnAllCancel.Click += new System.EventHandler(this.btnAllCancel_Click);
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.Location = new System.Drawing.Point(33, 38);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(39, 34);
            this.btnAllSelect.TabIndex = 3;
            this.btnAllSelect.TabStop = false;
            this.btnAllSelect.Text = "전체 선택";
            this.btnAllSelect.UseVisualStyleBackColor = true;
            this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
            // 
            // tmLabel1
            // 
            this.tmLabel1.AutoSize = true;
            this.tmLabel1.Location = new System.Drawing.Point(15, 13);
            this.tmLabel1.Name = "tmLabel1";
            this.tmLabel1.Size = new System.Drawing.Size(57, 12);
            this.tmLabel1.TabIndex = 1;
            this.tmLabel1.Text = "답안 파일";
            // 
            // tmAnsFileList
            // 
            this.tmAnsFileList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.tmAnsFileList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.tmAnsFileList.BackColor = System.Drawing.SystemColors.Window;
            this.tmAnsFileList.ColumnInfo = resources.GetString("tmAnsFileList.ColumnInfo");
            this.tmAnsFileList.ColVisable = true;
            this.tmAnsFileList.Dock = System.Windows.Forms.DockStyle.Right;
            this.tmAnsFileList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.tmAnsFileList.Font = new System.Drawing.Font("돋움", 9F);
            this.tmAnsFileList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.tmAnsFileList.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.tmAnsFileList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.tmAnsFileList.Location = new System.Drawing.Point(81, 10);
            this.tmAnsFileList.Name = "tmAnsFileList";
            this.tmAnsFileList.ReadOnly = false;
            this.tmAnsFileList.Rows.Count = 9;
            this.tmAnsFileList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.tmAnsFileList.Size = new System.Drawing.Size(377, 201);
            this.tmAnsFileList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("tmAnsFileList.Styles"));
            this.tmAnsFileList.TabIndex = 0;
            // 
            // btnAnswerList
            // 
            this.btnAnswerList.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnAnswerList.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnAnswerList.Location = new System.Drawing.Point(79, 336);
            this.btnAnswerList.Name = "btnAnswerList";
            this.btnAnswerList.Size = new System.Drawing.Size(131, 33);
            this.btnAnswerList.TabIndex = 14;
            this.btnAnswerList.Text = "답안리스트 조회";
            this.btnAnswerList.UseVisualStyleBackColor = true;
            this.btnAnswerList.Click += new System.EventHandler(this.btnAnswerList_Click);
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.SystemColors.Control;
            this.btnSend.Font = new System.Drawing.Font("돋움", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSend.ForeColor = System.Drawing.Color.Navy;
            this.btnSend.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnAnsSub;
            this.btnSend.Location = new System.Drawing.Point(226, 336);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(119, 33);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "  답안전송";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // FrmAnswerSendMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 379);
            this.Controls.Add(this.btnAnswerList);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.tmPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(335, 173);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAnswerSendMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "고사실 PC로 답안 파일 보내기";
            this.Load += new System.EventHandler(this.FrmAnswerSendMulti_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tmPanel1.ResumeLayout(false);
            this.tmPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tmAnsFileList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
