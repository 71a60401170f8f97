namespace ALVIRIO.XTQ.Client.Win
{
    partial class FrmExamineeReg
    {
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExamineeReg));
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIpAddress = new ALVIRIO.Win.Forms.TMTextBox();
            this.txtLicenseNumber = new ALVIRIO.Win.Forms.TMTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdRedo = new System.Windows.Forms.RadioButton();
            this.rdOK = new System.Windows.Forms.RadioButton();
            this.btnLinkStatus = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "구      분";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "고사실 PC 주소";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "수험번호";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Enabled = false;
            this.txtIpAddress.Location = new System.Drawing.Point(110, 83);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(194, 21);
            this.txtIpAddress.TabIndex = 16;
            // 
            // txtLicenseNumber
            // 
            this.txtLicenseNumber.Location = new System.Drawing.Point(110, 110);
            this.txtLicenseNumber.MaxLength = 15;
            this.txtLicenseNumber.Name = "txtLicenseNumber";
            this.txtLicenseNumber.Size = new System.Drawing.Size(194, 21);
            this.txtLicenseNumber.TabIndex = 1;
            this.txtLicenseNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLicenseNumber_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdRedo);
            this.groupBox1.Controls.Add(this.rdOK);
            this.groupBox1.Location = new System.Drawing.Point(110, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(197, 40);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // rdRedo
            // 
            this.rdRedo.AutoSize = true;
            this.rdRedo.Location = new System.Drawing.Point(81, 16);
            this.rdRedo.Name = "rdRedo";
            this.rdRedo.Size = new System.Drawing.Size(113, 16);
            this.rdRedo.TabIndex = 1;
            this.rdRedo.Text = "재시험자/연기자";
            this.rdRedo.UseVisualStyleBackColor = true;
            // 
            // rdOK
            // 
            this.rdOK.AutoSize = true;
            this.rdOK.Checked = true;
            this.rdOK.Location = new System.Drawing.Point(8, 16);
            this.rdOK.Name = "rdOK";
            this.rdOK.Size = new System.Drawing.Size(47, 16);
            this.rdOK.TabIndex = 0;
            this.rdOK.TabStop = true;
            this.rdOK.Text = "정상";
            this.rdOK.UseVisualStyleBackColor = true;
            // 
            // btnLinkStatus
            // 
            this.btnLinkStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnLinkStatus.Image = ((System.Drawing.Image)(resources.GetObject("btnLinkStatus.Image")));
            this.btnLinkStatus.Location = new System.Drawing.Point(10, 186);
            this.btnLinkStatus.Name = "btnLinkStatus";
            this.btnLinkStatus.Size = new System.Drawing.Size(135, 33);
            this.btnLinkStatus.TabIndex = 2;
            this.btnLinkStatus.Text = "고사실 연결 테스트";
            this.btnLinkStatus.UseVisualStyleBackColor = true;
            this.btnLinkStatus.Click += new System.EventHandler(this.btnLinkStatus_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(232, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "취   소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(151, 186);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 33);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "확   인";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.PopTop;
            this.pnlTop.Controls.Add(this.lblTop2);
            this.pnlTop.Controls.Add(this.lblTop1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(319, 72);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTop2
            // 
            this.lblTop2.AutoSize = true;
            this.lblTop2.BackColor = System.Drawing.Color.Transparent;
            this.lblTop2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop2.Location = new System.Drawing.Point(12, 43);
            this.lblTop2.Name = "lblTop2";
            this.lblTop2.Size = new System.Drawing.Size(201, 12);
            this.lblTop2.TabIndex = 1;
            this.lblTop2.Text = "등록된 정보는 수정이 불가능합니다.";
            // 
            // lblTop1
            // 
            this.lblTop1.AutoSize = true;
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 20);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.Size = new System.Drawing.Size(185, 12);
            this.lblTop1.TabIndex = 0;
            this.lblTop1.Text = "수험자의 수험번호를 입력하세요.";
            // 
            // FrmExamineeReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 227);
            this.Controls.Add(this.btnLinkStatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtLicenseNumber);
            this.Controls.Add(this.txtIpAddress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExamineeReg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "수험자 등록 (버전: 4.2)";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTop2;
        private System.Windows.Forms.Label lblTop1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private ALVIRIO.Win.Forms.TMTextBox txtIpAddress;
        private ALVIRIO.Win.Forms.TMTextBox txtLicenseNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdRedo;
        private System.Windows.Forms.RadioButton rdOK;
        private System.Windows.Forms.Button btnLinkStatus;
    }
}
