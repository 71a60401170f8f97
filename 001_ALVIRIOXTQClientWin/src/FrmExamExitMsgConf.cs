/*
 * Reuses the FrmMessage layout as an end-of-exam confirmation: it relabels the title and the OK
 * button and adds a Cancel button beside them, so ShowDialog returns OK or Cancel.
 */
using System;
using System.Windows.Forms;

namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 수험자 시험 종료 확인 창. [시험종료]를 누르면 OK, [취소]를 누르면 Cancel을 돌려줍니다.
    /// </summary>
    public class FrmExamExitMsgConf : FrmMessage
    {
        private Button btnCancel;

        public FrmExamExitMsgConf()
            : base("시험을 종료하시겠습니까?\r\n\r\n시험을 종료하면 더 이상 답안을 전송할 수 없으며\r\nPC가 잠깁니다.")
        {
            this.lblTop1.Text = "시험을 종료합니다.";
            // Moved left from 134 so the two 75-wide buttons, 10 apart, span 92 to 252 and are
            // centred on 172, half the 344 client width.
            this.btnOK.Location = new System.Drawing.Point(92, 168);
            this.btnOK.Text = "시험종료";
            // 
            // btnCancel
            // 
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.Font = this.btnOK.Font;
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(177, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "취   소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // The button is created here rather than in the designer code, so it must be added to
            // Controls to appear on the form.
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmExamExitMsgConf";
            this.Text = "시험 종료";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
