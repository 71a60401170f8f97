/*
 * Shows a fixed-size, always-on-top notice with a title band and a centred message. btnOK, which
 * returns OK, is the form's own way out, because the title bar has no control box. btnOK is public
 * and lblTop1 is protected, so callers and subclasses such as the exit confirmation can hide, move
 * or relabel them.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 안내 메시지 창. 진행 중 안내로 띄울 때는 btnOK를 숨깁니다.
    /// </summary>
    public class FrmMessage : Form
    {
        #region 폼 디자이너에서 생성한 코드

        private Panel pnlTop;
        protected Label lblTop1;
        private ALVIRIO.Win.Forms.TMLabel lblMessage;
        public Button btnOK;

        #endregion

        public FrmMessage(string message)
        {
            InitializeComponent();
            this.lblMessage.Text = message;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting OK before Close makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.lblMessage = new ALVIRIO.Win.Forms.TMLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.PopTop;
            this.pnlTop.Controls.Add(this.lblTop1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(344, 50);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTop1
            // 
            this.lblTop1.AutoSize = true;
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 20);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.TabIndex = 0;
            this.lblTop1.Text = "안내";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMessage.Location = new System.Drawing.Point(12, 60);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(320, 100);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnOK.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnOK.Location = new System.Drawing.Point(134, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 33);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "확   인";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 210);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "안내";
            this.TopMost = true;
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
