#region

using System;
using System.Windows.Forms;
using ALVIRIO.Common.Util;
using ALVIRIO.Framework.Win.Util;
using ALVIRIO.Win.Code;
using ALVIRIO.Win.Util;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 감독위원 비밀번호 확인. 입력한 비밀번호가 레지스트리의 감독위원 비밀번호(AdminPassword)와
    /// 같을 때만 DialogResult.OK 로 닫힌다.
    /// </summary>
    public class FrmPassword : Form
    {
        public FrmPassword(string strMessage)
        {
            InitializeComponent();
            lblTop1.Text = strMessage;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Validater.Validate(txtPassword, "비밀번호", true)) return;

            // 비밀번호가 없으면(레지스트리에 값이 없으면) 어떤 입력도 맞지 않는다.
            if (!txtPassword.Text.Equals(UtilManager.getRegistryValue("AdminPassword")))
            {
                WinUtil.TmMessage(TmMessageBoxType.Ok, "비밀번호가 맞지 않습니다.", "확인");
                txtPassword.Text = "";
                txtPassword.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region 폼 디자이너에서 생성한 코드

        private System.ComponentModel.IContainer components = null;
        private Panel pnlTop;
        private Label lblTop2;
        private Label lblTop1;
        private Label label1;
        private ALVIRIO.Win.Forms.TMTextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new ALVIRIO.Win.Forms.TMTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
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
            this.lblTop2.Text = "감독위원 비밀번호를 입력하세요.";
            // 
            // lblTop1
            // 
            this.lblTop1.AutoSize = true;
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 20);
            this.lblTop1.Name = "lblTop1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.Text = "비밀번호";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 86);
            this.txtPassword.MaxLength = 15;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(194, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnOK.Location = new System.Drawing.Point(151, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 33);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "확   인";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(232, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "취   소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 161);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "감독위원 확인";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
