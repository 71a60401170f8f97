/*
 * The click handler reads the port and protocol version, then runs each WinAPIManager check in
 * turn. It passes StringBuilder buffers that the calls fill with messages. ShowResult paints each
 * label at once, because the whole run blocks the UI thread. A failed connect step ends the run
 * early and sends no report; a later failure is only displayed and reported, and the remaining
 * steps still run.
 */
#region

using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALVIRIO.Common.Util;
using ALVIRIO.Framework.Win.Util;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 고사실 연결 테스트. 고사실 서버 주소, 이 PC의 좌석번호, 테스터 성명으로
    /// 연결 → 버전 → PC번호 → 파일 전송 → 파일 수신을 차례로 시험하고 결과를 서버에 보고한다.
    /// 연결에 성공하면 주소와 좌석번호를 레지스트리에 저장한다.
    /// </summary>
    public class FrmIPTest : Form
    {
        /// <summary>
        /// Server-side folder for the test upload and download; the local download folder uses the
        /// same text but is built separately.
        /// </summary>
        private const string TEST_REMOTE_DIR = "Test\\";

        public FrmIPTest()
        {
            InitializeComponent();
            txtIpAddress.Text = UtilManager.getRegistryValue("ITQSrvIpAddress");
            txtSeatNumber.Text = UtilManager.getRegistryValue("ExamineeSeatNumber");
        }

        /// <summary>
        /// 프로그램 .config 의 appSettings 에서 읽는다. 없는 값은 기본값.
        /// </summary>
        public static void loadFromConfig(out string engLocalHost, out string localHost, out string localHostVersion, out string localHostSSL)
        {
            // The ?? fallbacks apply only when a key is absent from appSettings; a key present
            // with an empty value comes back empty.
            engLocalHost = ConfigurationManager.AppSettings["EngLocalHost"] ?? "8112";
            localHost = ConfigurationManager.AppSettings["LocalHost"] ?? "8111";
            localHostVersion = ConfigurationManager.AppSettings["LocalHostVersion"] ?? "4.2";
            localHostSSL = ConfigurationManager.AppSettings["LocalHostSSL"] ?? "N";
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!Validater.Validate(txtIpAddress, "고사실PC 주소", true)) return;
            if (!Validater.Validate(txtSeatNumber, "좌석번호", true)) return;

            string ipAddr = txtIpAddress.Text.Trim();
            string pcNo = txtSeatNumber.Text.Trim();
            // The port comes from the registry, not the form, and int.Parse throws if that value
            // is missing or not numeric.
            int port = int.Parse(UtilManager.getRegistryValue("ITQSrvPort"));
            string engLocalHost, localHost, version, ssl;
            loadFromConfig(out engLocalHost, out localHost, out version, out ssl);

            // Clears results from a previous run so stale outcomes are not shown next to new ones.
            lblConnectRet.Text = lblVersionRet.Text = lblPcNoRet.Text = lblSendRet.Text = lblRecvRet.Text = "";
            this.Cursor = Cursors.WaitCursor;

            // 1. 연결: 서버가 이 PC의 제어 서비스(ITQCtrSrvPort)로 되돌아 접속한다.
            StringBuilder msg = new StringBuilder(1024);
            // msg is a 1024-capacity buffer that the call fills with its message, which ShowResult
            // appends to the label.
            bool connect = WinAPIManager.LoopBack(ipAddr, port, int.Parse(UtilManager.getRegistryValue("ITQCtrSrvPort")), msg);
            ShowResult(lblConnectRet, connect, msg);
            // A failed connect returns here, so nothing is saved to the registry and no report is
            // sent.
            if (!connect)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            UtilManager.setRegistryValue("ITQSrvIpAddress", ipAddr);
            UtilManager.setRegistryValue("ExamineeSeatNumber", pcNo);

            // 2. 버전
            msg = new StringBuilder(1024);
            bool versionOK = WinAPIManager.CheckVersion(ipAddr, port, version, msg);
            ShowResult(lblVersionRet, versionOK, msg);

            // 3. PC번호
            StringBuilder errPcNo = new StringBuilder(4);
            // errPcNo is filled by setExamineePCNO and passed on to TestReport as text.
            StringBuilder retCode = new StringBuilder(8);
            msg = new StringBuilder(1024);
            bool pcNoOK = WinAPIManager.setExamineePCNO(ipAddr, port, pcNo, errPcNo, retCode, msg);
            ShowResult(lblPcNoRet, pcNoOK, msg);

            // 4. 파일 전송 / 5. 파일 수신 (작은 시험 파일)
            string testDir = UtilManager.getFolderPath(1) + "\\Data\\";
            // Seat number 12 gives PCTest-12.txt, so each seat uploads under its own name into
            // TEST_REMOTE_DIR.
            string testFile = "PCTest-" + pcNo + ".txt";
            Directory.CreateDirectory(testDir);
            File.WriteAllText(testDir + testFile, "PC " + pcNo + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            bool sendOK = WinAPIManager.mtomClientTestPut(ipAddr, port, TEST_REMOTE_DIR, testDir + testFile);
            ShowResult(lblSendRet, sendOK, null);

            // The download goes to a Test subfolder because it has the same name as the uploaded
            // file, which would otherwise be overwritten in Data.
            Directory.CreateDirectory(testDir + "Test\\");
            bool recvOK = WinAPIManager.mtomClientTestGet(ipAddr, port, TEST_REMOTE_DIR, testDir + "Test\\", testFile);
            ShowResult(lblRecvRet, recvOK, null);

            // 결과 보고
            msg = new StringBuilder(1024);
            // The outcome and message of the report are not displayed; only the five step labels
            // show the result of this run.
            WinAPIManager.TestReport(ipAddr, port, pcNo, errPcNo.ToString(), ResultText(connect), ResultText(versionOK),
                ResultText(pcNoOK), ResultText(sendOK), ResultText(recvOK), txtTesterName.Text.Trim(), msg);
            this.Cursor = Cursors.Default;
        }

        private string ResultText(bool result)
        {
            // The same two strings serve both the labels and the server report.
            return result ? "성공" : "실패";
        }

        private void ShowResult(Label lbl, bool result, StringBuilder msg)
        {
            lbl.ForeColor = result ? System.Drawing.Color.Blue : System.Drawing.Color.Red;
            // Example: a failed step with message "timeout" shows "실패 - timeout" in red; the file
            // steps pass null, so only the word appears.
            lbl.Text = ResultText(result) + (msg == null || msg.Length == 0 ? "" : " - " + msg.ToString());
            // Repaints now, since btnTest_Click keeps the UI thread busy until all steps finish.
            lbl.Update();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 폼 디자이너에서 생성한 코드

        private System.ComponentModel.IContainer components = null;
        private Panel pnlTop;
        private Label lblTop2;
        private Label lblTop1;
        private Label label1;
        private Label label2;
        private Label label3;
        private ALVIRIO.Win.Forms.TMTextBox txtIpAddress;
        private ALVIRIO.Win.Forms.TMTextBox txtSeatNumber;
        private ALVIRIO.Win.Forms.TMTextBox txtTesterName;
        private GroupBox groupBox1;
        private Label lblConnect;
        private Label lblVersion;
        private Label lblPcNo;
        private Label lblSend;
        private Label lblRecv;
        private Label lblConnectRet;
        private Label lblVersionRet;
        private Label lblPcNoRet;
        private Label lblSendRet;
        private Label lblRecvRet;
        private Button btnTest;
        private Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 12-pixel-high labels; AutoEllipsis cuts long server messages in the
        /// 200-wide result labels with an ellipsis instead of wrapping them.
        /// </summary>
        private Label NewLabel(string name, string text, int x, int y, int width)
        {
            Label lbl = new Label();
            lbl.AutoEllipsis = true;
            lbl.Location = new System.Drawing.Point(x, y);
            lbl.Name = name;
            lbl.Size = new System.Drawing.Size(width, 12);
            lbl.Text = text;
            return lbl;
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop1 = new System.Windows.Forms.Label();
            this.label1 = NewLabel("label1", "고사실 PC 주소", 8, 88, 96);
            this.label2 = NewLabel("label2", "좌석번호", 45, 115, 59);
            this.label3 = NewLabel("label3", "테스터 성명", 27, 142, 77);
            this.txtIpAddress = new ALVIRIO.Win.Forms.TMTextBox();
            this.txtSeatNumber = new ALVIRIO.Win.Forms.TMTextBox();
            this.txtTesterName = new ALVIRIO.Win.Forms.TMTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblConnect = NewLabel("lblConnect", "1. 연결", 10, 20, 80);
            this.lblVersion = NewLabel("lblVersion", "2. 버전", 10, 40, 80);
            this.lblPcNo = NewLabel("lblPcNo", "3. PC번호", 10, 60, 80);
            this.lblSend = NewLabel("lblSend", "4. 파일 전송", 10, 80, 80);
            this.lblRecv = NewLabel("lblRecv", "5. 파일 수신", 10, 100, 80);
            this.lblConnectRet = NewLabel("lblConnectRet", "", 95, 20, 200);
            this.lblVersionRet = NewLabel("lblVersionRet", "", 95, 40, 200);
            this.lblPcNoRet = NewLabel("lblPcNoRet", "", 95, 60, 200);
            this.lblSendRet = NewLabel("lblSendRet", "", 95, 80, 200);
            this.lblRecvRet = NewLabel("lblRecvRet", "", 95, 100, 200);
            this.btnTest = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.lblTop2.Text = "연결에 성공하면 주소와 좌석번호가 저장됩니다.";
            // 
            // lblTop1
            // 
            this.lblTop1.AutoSize = true;
            this.lblTop1.BackColor = System.Drawing.Color.Transparent;
            this.lblTop1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTop1.Location = new System.Drawing.Point(12, 20);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.Text = "고사실 PC와의 연결을 테스트 합니다.";
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Location = new System.Drawing.Point(110, 83);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(194, 21);
            this.txtIpAddress.TabIndex = 1;
            // 
            // txtSeatNumber
            // 
            this.txtSeatNumber.Location = new System.Drawing.Point(110, 110);
            this.txtSeatNumber.MaxLength = 3;
            this.txtSeatNumber.Name = "txtSeatNumber";
            this.txtSeatNumber.Size = new System.Drawing.Size(194, 21);
            this.txtSeatNumber.TabIndex = 2;
            // 
            // txtTesterName
            // 
            this.txtTesterName.Location = new System.Drawing.Point(110, 137);
            this.txtTesterName.MaxLength = 10;
            this.txtTesterName.Name = "txtTesterName";
            this.txtTesterName.Size = new System.Drawing.Size(194, 21);
            this.txtTesterName.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblConnect);
            this.groupBox1.Controls.Add(this.lblVersion);
            this.groupBox1.Controls.Add(this.lblPcNo);
            this.groupBox1.Controls.Add(this.lblSend);
            this.groupBox1.Controls.Add(this.lblRecv);
            this.groupBox1.Controls.Add(this.lblConnectRet);
            this.groupBox1.Controls.Add(this.lblVersionRet);
            this.groupBox1.Controls.Add(this.lblPcNoRet);
            this.groupBox1.Controls.Add(this.lblSendRet);
            this.groupBox1.Controls.Add(this.lblRecvRet);
            this.groupBox1.Location = new System.Drawing.Point(10, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(297, 122);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "테스트 결과";
            // 
            // btnTest
            // 
            this.btnTest.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnTest.Location = new System.Drawing.Point(126, 294);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 33);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "테스트 시작";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.btnMain;
            this.btnClose.Location = new System.Drawing.Point(232, 294);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 33);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "닫   기";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmIPTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 335);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtTesterName);
            this.Controls.Add(this.txtSeatNumber);
            this.Controls.Add(this.txtIpAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIPTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "고사실 연결 테스트 (버전: 4.2)";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
