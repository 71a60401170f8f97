#region

using System;
using System.Windows.Forms;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 수험자 시험 종료 확인 창. [시험종료]를 누르면 OK를 돌려줍니다.
    /// </summary>
    public class FrmExamExitMsgConf : Form
    {
        #region 폼 디자이너에서 생성한 코드

        private Panel pnlTop;
        private Label lblTop1;
        private ALVIRIO.Win.Forms.TMLabel lblMessage;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        public FrmExamExitMsgConf()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
            this.btnCancel = new System.Windows.Forms.Button();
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
            this.lblTop1.Text = "시험을 종료합니다.";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMessage.Location = new System.Drawing.Point(12, 60);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(320, 100);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "시험을 종료하시겠습니까?\r\n\r\n시험을 종료하면 더 이상 답안을 전송할 수 없으며\r\nPC가 잠깁니다.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnOK.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnOK.Location = new System.Drawing.Point(92, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 33);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "시험종료";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(177, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "취   소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmExamExitMsgConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 210);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExamExitMsgConf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "시험 종료";
            this.TopMost = true;
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
