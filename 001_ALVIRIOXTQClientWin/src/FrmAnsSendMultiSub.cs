/*
 * Uploads a list of answer files to the exam-room server and reports one combined result. A caller
 * either calls ServerFileSend on a form it never shows, or shows the form modally, where
 * btnSend_Click runs the same upload and turns its result into the DialogResult that closes the
 * dialog. The server address and port come from the registry, and the folders and licence number
 * come from Program.examInfo.
 */
#region

using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ALVIRIO.Common.Util;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 답안 파일 전송 창. 숨긴 채로 ServerFileSend()를 부르면 바로 전송하고, ShowDialog()로 띄우면
    /// 이전과 같은 파일을 다시 보낼지 묻고 [답안전송]을 누를 때 전송합니다.
    /// 결과: OK 모두 전송, Cancel 취소, No 전송 실패.
    /// </summary>
    public class FrmAnsSendMultiSub : Form
    {
        #region 폼 디자이너에서 생성한 코드

        private Panel pnlTop;
        private Label lblTop1;
        private ALVIRIO.Win.Forms.TMPanel tmPanel1;
        private ALVIRIO.Win.Forms.TMLabel tmLabel1;
        private TextBox txtDetail;
        private Button btnDetail;
        private Button btnSend;
        private Button btnCancel;

        #endregion

        private string popMessage = "";
        /// <summary>
        /// Entries are cast to string by the foreach in ServerFileSend, so every element must be a
        /// file name relative to LocalDir.
        /// </summary>
        private ArrayList sendFileNames;

        public FrmAnsSendMultiSub(string topMessage, string popMessage, ArrayList fileNames)
        {
            InitializeComponent();
            this.lblTop1.Text = topMessage;
            this.popMessage = popMessage;
            this.sendFileNames = fileNames;
            // 세부 정보가 없으면 [자세히 보기] 버튼을 숨김
            this.btnDetail.Visible = !popMessage.Equals("");
        }

        /// <summary>
        /// 파일마다 LocalDir에서 RemoteDir로 보내고, 보낸 파일은 이름, 크기, 전송일시를 레지스트리에 남깁니다
        /// (FrmAnswerSendMulti.getEqualsChk와 메인화면의 최종 답안전송 시간이 읽는 값).
        /// </summary>
        public DialogResult ServerFileSend()
        {
            string srvIpAddr = UtilManager.getRegistryValue("ITQSrvIpAddress");
            // Int32.Parse throws if the stored port is missing or not numeric, before any file is
            // tried.
            int srvPort = Int32.Parse(UtilManager.getRegistryValue("ITQSrvPort"));
            // Starts as OK and can only drop to No, so one failed file marks the whole batch
            // failed while the loop still tries the remaining files; an empty list returns OK
            // without contacting the server.
            DialogResult result = DialogResult.OK;

            foreach (string fileName in sendFileNames)
            {
                // Plain concatenation, so LocalDir must already end with a separator: "C:\Ans\"
                // plus "a.txt" gives "C:\Ans\a.txt".
                string filePath = Program.examInfo["LocalDir"] + fileName;
                // The && short-circuits, so a missing local file is never uploaded and counts as a
                // failure.
                if (File.Exists(filePath) && WinAPIManager.mtomClientPut(srvIpAddr, srvPort, Program.examInfo["RemoteDir"], filePath, Program.examInfo["LicenseNumber"], ""))
                {
                    string sendDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    UtilManager.setRegistryValue(fileName, fileName);
                    UtilManager.setRegistryValue(fileName + ".Size", new FileInfo(filePath).Length.ToString());
                    UtilManager.setRegistryValue(fileName + ".Create", sendDate);
                    // AnswerFileCreate is overwritten on every success, so after the loop it holds
                    // the time of the last file sent.
                    UtilManager.setRegistryValue("AnswerFileCreate", sendDate);
                    Program.WriteLog("답안파일 전송 성공 - " + filePath);
                }
                else
                {
                    Program.WriteLog("답안파일 전송 실패 - " + filePath);
                    result = DialogResult.No;
                }
            }
            return result;
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            this.txtDetail.Text = popMessage;
            // The text is reloaded on each click and the box toggled, so the button alternates
            // between showing and hiding the details.
            this.txtDetail.Visible = !this.txtDetail.Visible;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Program.WriteLog("답안 재전송 확인 버튼");
            this.lblTop1.Text = "파일을 전송 중 입니다!!";
            // Forces the new label text to paint now, because the upload below blocks the UI
            // thread until it returns.
            this.Update();
            // Assigning any result other than None closes the modal dialog, so both OK and No end
            // ShowDialog here.
            this.DialogResult = ServerFileSend();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Program.WriteLog("답안 재전송 취소 버튼");
            this.DialogResult = DialogResult.Cancel;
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
            this.tmPanel1 = new ALVIRIO.Win.Forms.TMPanel();
            this.tmLabel1 = new ALVIRIO.Win.Forms.TMLabel();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.tmPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.PopTop;
            this.pnlTop.Controls.Add(this.lblTop1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(384, 90);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTop1
            // 
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 10);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.Size = new System.Drawing.Size(360, 72);
            this.lblTop1.TabIndex = 0;
            this.lblTop1.Text = "파일을 전송 중 입니다!!";
            // 
            // tmPanel1
            // 
            this.tmPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tmPanel1.Controls.Add(this.txtDetail);
            this.tmPanel1.Controls.Add(this.tmLabel1);
            this.tmPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tmPanel1.Location = new System.Drawing.Point(0, 90);
            this.tmPanel1.Name = "tmPanel1";
            this.tmPanel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.tmPanel1.Size = new System.Drawing.Size(384, 150);
            this.tmPanel1.TabIndex = 1;
            // 
            // tmLabel1
            // 
            this.tmLabel1.AutoSize = true;
            this.tmLabel1.Location = new System.Drawing.Point(14, 13);
            this.tmLabel1.Name = "tmLabel1";
            this.tmLabel1.Size = new System.Drawing.Size(57, 12);
            this.tmLabel1.TabIndex = 0;
            this.tmLabel1.Text = "이전에 전송한 파일과 같습니다. 다시 전송하시겠습니까?";
            // 
            // txtDetail
            // 
            this.txtDetail.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.txtDetail.Location = new System.Drawing.Point(14, 34);
            this.txtDetail.Multiline = true;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.ReadOnly = true;
            this.txtDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetail.Size = new System.Drawing.Size(356, 110);
            this.txtDetail.TabIndex = 1;
            this.txtDetail.Visible = false;
            // 
            // btnDetail
            // 
            this.btnDetail.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnDetail.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnDetail.Location = new System.Drawing.Point(12, 248);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(101, 33);
            this.btnDetail.TabIndex = 2;
            this.btnDetail.Text = "[자세히 보기]";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnSend
            // 
            this.btnSend.Font = new System.Drawing.Font("돋움", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSend.ForeColor = System.Drawing.Color.Navy;
            this.btnSend.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnAnsSub;
            this.btnSend.Location = new System.Drawing.Point(164, 248);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(127, 33);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "  답안전송";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancel.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnCancel.Location = new System.Drawing.Point(297, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "취 소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmAnsSendMultiSub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 290);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.tmPanel1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAnsSendMultiSub";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "고사실 PC로 답안 파일 보내기";
            this.TopMost = true;
            this.pnlTop.ResumeLayout(false);
            this.tmPanel1.ResumeLayout(false);
            this.tmPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
