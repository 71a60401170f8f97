namespace ALVIRIO.XTQ.Client.Win
{
    partial class FrmExamineeMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExamineeMain));
            this.tmrTset = new System.Windows.Forms.Timer(this.components);
            this.btnAnswerSend = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblAnsSendTime = new System.Windows.Forms.Label();
            this.lblTestTime = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblExamineeInfo = new System.Windows.Forms.Label();
            this.tmBtnFolderView = new System.Windows.Forms.Button();
            this.tmBtnPhotoLoad = new System.Windows.Forms.Button();
            this.btnAdminButton = new System.Windows.Forms.Button();
            this.tmBtnAnswerLoader = new System.Windows.Forms.Button();
            this.tmBtnTestStop = new System.Windows.Forms.Button();
            this.tmBtnLinkTest = new System.Windows.Forms.Button();
            this.tmBtnProgramStop = new System.Windows.Forms.Button();
            this.tmrTlog = new System.Windows.Forms.Timer(this.components);
            this.tmBtnAnswerConf = new System.Windows.Forms.Button();
            this.tmBtnExamExit = new System.Windows.Forms.Button();
            this.btnAdminAnswerSend = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrTset
            // 
            this.tmrTset.Interval = 1000;
            this.tmrTset.Tick += new System.EventHandler(this.tmrTset_Tick);
            // 
            // btnAnswerSend
            // 
            this.btnAnswerSend.BackColor = System.Drawing.SystemColors.Control;
            this.btnAnswerSend.Font = new System.Drawing.Font("돋움", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnAnswerSend.ForeColor = System.Drawing.Color.Navy;
            this.btnAnswerSend.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.AnsSend;
            this.btnAnswerSend.Location = new System.Drawing.Point(14, 120);
            this.btnAnswerSend.Name = "btnAnswerSend";
            this.btnAnswerSend.Size = new System.Drawing.Size(215, 33);
            this.btnAnswerSend.TabIndex = 20;
            this.btnAnswerSend.Text = "답안 전송";
            this.btnAnswerSend.UseVisualStyleBackColor = false;
            this.btnAnswerSend.Click += new System.EventHandler(this.btnAnswerSend_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.lblAnsSendTime);
            this.pnlTop.Controls.Add(this.lblTestTime);
            this.pnlTop.Controls.Add(this.lblVersion);
            this.pnlTop.Controls.Add(this.lblExamineeInfo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.ForeColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(243, 110);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblTitle.Location = new System.Drawing.Point(16, 65);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(62, 12);
            this.lblTitle.TabIndex = 50;
            this.lblTitle.Text = "수험과목:";
            // 
            // lblAnsSendTime
            // 
            this.lblAnsSendTime.AutoSize = true;
            this.lblAnsSendTime.BackColor = System.Drawing.Color.Transparent;
            this.lblAnsSendTime.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblAnsSendTime.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblAnsSendTime.Location = new System.Drawing.Point(16, 89);
            this.lblAnsSendTime.Name = "lblAnsSendTime";
            this.lblAnsSendTime.Size = new System.Drawing.Size(124, 12);
            this.lblAnsSendTime.TabIndex = 49;
            this.lblAnsSendTime.Text = "최종 답안전송 시간:";
            // 
            // lblTestTime
            // 
            this.lblTestTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTestTime.Font = new System.Drawing.Font("HY견고딕", 27.75F, System.Drawing.FontStyle.Bold);
            this.lblTestTime.ForeColor = System.Drawing.Color.FromArgb(77, 77, 77);
            this.lblTestTime.Location = new System.Drawing.Point(112, 32);
            this.lblTestTime.Name = "lblTestTime";
            this.lblTestTime.Size = new System.Drawing.Size(128, 37);
            this.lblTestTime.TabIndex = 48;
            this.lblTestTime.Text = "60:00";
            this.lblTestTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTestTime.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVersion.Location = new System.Drawing.Point(18, 39);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(60, 12);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "버전: 4.2";
            // 
            // lblExamineeInfo
            // 
            this.lblExamineeInfo.AutoSize = true;
            this.lblExamineeInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblExamineeInfo.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExamineeInfo.ForeColor = System.Drawing.Color.FromArgb(40, 59, 131);
            this.lblExamineeInfo.Location = new System.Drawing.Point(13, 11);
            this.lblExamineeInfo.Name = "lblExamineeInfo";
            this.lblExamineeInfo.Size = new System.Drawing.Size(167, 19);
            this.lblExamineeInfo.TabIndex = 0;
            this.lblExamineeInfo.Text = "10350450-홍길동";
            // 
            // tmBtnFolderView
            // 
            this.tmBtnFolderView.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnFolderView.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnFolderView.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnFolderView.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnFolderView.Location = new System.Drawing.Point(14, 163);
            this.tmBtnFolderView.Name = "tmBtnFolderView";
            this.tmBtnFolderView.Size = new System.Drawing.Size(215, 33);
            this.tmBtnFolderView.TabIndex = 22;
            this.tmBtnFolderView.Text = "작업 폴더 보기";
            this.tmBtnFolderView.UseVisualStyleBackColor = false;
            this.tmBtnFolderView.Click += new System.EventHandler(this.tmBtnFolderView_Click);
            // 
            // tmBtnPhotoLoad
            // 
            this.tmBtnPhotoLoad.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnPhotoLoad.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnPhotoLoad.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnPhotoLoad.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnPhotoLoad.Location = new System.Drawing.Point(14, 206);
            this.tmBtnPhotoLoad.Name = "tmBtnPhotoLoad";
            this.tmBtnPhotoLoad.Size = new System.Drawing.Size(215, 33);
            this.tmBtnPhotoLoad.TabIndex = 23;
            this.tmBtnPhotoLoad.Text = "첨부파일 가져 오기";
            this.tmBtnPhotoLoad.UseVisualStyleBackColor = false;
            this.tmBtnPhotoLoad.Click += new System.EventHandler(this.tmBtnPhotoLoad_Click);
            // 
            // btnAdminButton
            // 
            this.btnAdminButton.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdminButton.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.btnAdminButton.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.btnAdminButton.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnManager;
            this.btnAdminButton.Location = new System.Drawing.Point(14, 329);
            this.btnAdminButton.Name = "btnAdminButton";
            this.btnAdminButton.Size = new System.Drawing.Size(215, 33);
            this.btnAdminButton.TabIndex = 24;
            this.btnAdminButton.Text = "감독위원 버튼 활성화";
            this.btnAdminButton.UseVisualStyleBackColor = false;
            this.btnAdminButton.Click += new System.EventHandler(this.btnAdminButton_Click);
            // 
            // tmBtnAnswerLoader
            // 
            this.tmBtnAnswerLoader.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnAnswerLoader.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnAnswerLoader.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnAnswerLoader.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnAnswerLoader.Location = new System.Drawing.Point(14, 411);
            this.tmBtnAnswerLoader.Name = "tmBtnAnswerLoader";
            this.tmBtnAnswerLoader.Size = new System.Drawing.Size(215, 33);
            this.tmBtnAnswerLoader.TabIndex = 25;
            this.tmBtnAnswerLoader.Text = "답안 가져 오기";
            this.tmBtnAnswerLoader.UseVisualStyleBackColor = false;
            this.tmBtnAnswerLoader.Click += new System.EventHandler(this.tmBtnAnswerLoader_Click);
            // 
            // tmBtnTestStop
            // 
            this.tmBtnTestStop.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnTestStop.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnTestStop.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnTestStop.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnTestStop.Location = new System.Drawing.Point(14, 451);
            this.tmBtnTestStop.Name = "tmBtnTestStop";
            this.tmBtnTestStop.Size = new System.Drawing.Size(215, 33);
            this.tmBtnTestStop.TabIndex = 26;
            this.tmBtnTestStop.Text = "수험자 시험 종료";
            this.tmBtnTestStop.UseVisualStyleBackColor = false;
            this.tmBtnTestStop.Click += new System.EventHandler(this.tmBtnTestStop_Click);
            // 
            // tmBtnLinkTest
            // 
            this.tmBtnLinkTest.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnLinkTest.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnLinkTest.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnLinkTest.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnLinkTest.Location = new System.Drawing.Point(14, 491);
            this.tmBtnLinkTest.Name = "tmBtnLinkTest";
            this.tmBtnLinkTest.Size = new System.Drawing.Size(215, 33);
            this.tmBtnLinkTest.TabIndex = 27;
            this.tmBtnLinkTest.Text = "고사실 연결 테스트";
            this.tmBtnLinkTest.UseVisualStyleBackColor = false;
            this.tmBtnLinkTest.Click += new System.EventHandler(this.tmBtnLinkTest_Click);
            // 
            // tmBtnProgramStop
            // 
            this.tmBtnProgramStop.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnProgramStop.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnProgramStop.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnProgramStop.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnProgramStop.Location = new System.Drawing.Point(14, 531);
            this.tmBtnProgramStop.Name = "tmBtnProgramStop";
            this.tmBtnProgramStop.Size = new System.Drawing.Size(215, 33);
            this.tmBtnProgramStop.TabIndex = 28;
            this.tmBtnProgramStop.Text = "프로그램 종료(감독위원 작동)";
            this.tmBtnProgramStop.UseVisualStyleBackColor = false;
            this.tmBtnProgramStop.Click += new System.EventHandler(this.tmBtnProgramStop_Click);
            // 
            // tmrTlog
            // 
            this.tmrTlog.Interval = 1000;
            this.tmrTlog.Tick += new System.EventHandler(this.tmrTlog_Tick);
            // 
            // tmBtnAnswerConf
            // 
            this.tmBtnAnswerConf.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnAnswerConf.Enabled = false;
            this.tmBtnAnswerConf.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnAnswerConf.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnAnswerConf.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnAnswerConf.Location = new System.Drawing.Point(14, 247);
            this.tmBtnAnswerConf.Name = "tmBtnAnswerConf";
            this.tmBtnAnswerConf.Size = new System.Drawing.Size(215, 33);
            this.tmBtnAnswerConf.TabIndex = 29;
            this.tmBtnAnswerConf.Text = "전송한 답안 확인";
            this.tmBtnAnswerConf.UseVisualStyleBackColor = false;
            this.tmBtnAnswerConf.Click += new System.EventHandler(this.tmBtnAnswerConf_Click);
            // 
            // tmBtnExamExit
            // 
            this.tmBtnExamExit.BackColor = System.Drawing.SystemColors.Control;
            this.tmBtnExamExit.Enabled = false;
            this.tmBtnExamExit.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.tmBtnExamExit.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tmBtnExamExit.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.tmBtnExamExit.Location = new System.Drawing.Point(13, 288);
            this.tmBtnExamExit.Name = "tmBtnExamExit";
            this.tmBtnExamExit.Size = new System.Drawing.Size(215, 33);
            this.tmBtnExamExit.TabIndex = 30;
            this.tmBtnExamExit.Text = "시험 종료";
            this.tmBtnExamExit.UseVisualStyleBackColor = false;
            this.tmBtnExamExit.Click += new System.EventHandler(this.tmBtnExamExit_Click);
            // 
            // btnAdminAnswerSend
            // 
            this.btnAdminAnswerSend.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdminAnswerSend.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold);
            this.btnAdminAnswerSend.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.btnAdminAnswerSend.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnAdminAnswerSend.Location = new System.Drawing.Point(14, 370);
            this.btnAdminAnswerSend.Name = "btnAdminAnswerSend";
            this.btnAdminAnswerSend.Size = new System.Drawing.Size(215, 33);
            this.btnAdminAnswerSend.TabIndex = 31;
            this.btnAdminAnswerSend.Text = "감독관 답안 전송";
            this.btnAdminAnswerSend.UseVisualStyleBackColor = false;
            this.btnAdminAnswerSend.Click += new System.EventHandler(this.btnAdminAnswerSend_Click);
            // 
            // FrmExamineeMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.bgMain;
            this.ClientSize = new System.Drawing.Size(243, 573);
            this.ControlBox = false;
            this.Controls.Add(this.btnAdminAnswerSend);
            this.Controls.Add(this.tmBtnExamExit);
            this.Controls.Add(this.tmBtnAnswerConf);
            this.Controls.Add(this.tmBtnProgramStop);
            this.Controls.Add(this.tmBtnLinkTest);
            this.Controls.Add(this.tmBtnTestStop);
            this.Controls.Add(this.tmBtnAnswerLoader);
            this.Controls.Add(this.btnAdminButton);
            this.Controls.Add(this.tmBtnPhotoLoad);
            this.Controls.Add(this.tmBtnFolderView);
            this.Controls.Add(this.btnAnswerSend);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(775, 20);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExamineeMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ALVIRIO 수험자용(답안전송)";
            this.Load += new System.EventHandler(this.FrmExamineeMain_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblExamineeInfo;
        private System.Windows.Forms.Label lblTestTime;
        private System.Windows.Forms.Timer tmrTset;
        private System.Windows.Forms.Button btnAnswerSend;
        private System.Windows.Forms.Label lblAnsSendTime;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button tmBtnFolderView;
        private System.Windows.Forms.Button tmBtnPhotoLoad;
        private System.Windows.Forms.Button btnAdminButton;
        private System.Windows.Forms.Button tmBtnAnswerLoader;
        private System.Windows.Forms.Button tmBtnTestStop;
        private System.Windows.Forms.Button tmBtnLinkTest;
        private System.Windows.Forms.Button tmBtnProgramStop;
        private System.Windows.Forms.Timer tmrTlog;
        private System.Windows.Forms.Button tmBtnAnswerConf;
        private System.Windows.Forms.Button tmBtnExamExit;
        private System.Windows.Forms.Button btnAdminAnswerSend;
    }
}
