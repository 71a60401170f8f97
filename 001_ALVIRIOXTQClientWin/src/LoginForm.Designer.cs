using ALVIRIO.Win.Forms;

namespace ALVIRIO.XTQ.Client.Win
{
    partial class LoginForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TMLabel tmLabel1;
        private System.Windows.Forms.Timer timAutoClose;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 코드 뷰어에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.tmLabel1 = new ALVIRIO.Win.Forms.TMLabel();
            this.timAutoClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmLabel1
            // 
            this.tmLabel1.BackColor = System.Drawing.Color.Transparent;
            this.tmLabel1.Font = new System.Drawing.Font("돋움", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tmLabel1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.tmLabel1.Location = new System.Drawing.Point(209, 163);
            this.tmLabel1.Name = "tmLabel1";
            this.tmLabel1.Size = new System.Drawing.Size(215, 34);
            this.tmLabel1.TabIndex = 0;
            this.tmLabel1.Text = "수험할 시험 과목의 프로그램이    정상적으로 실행되는지 확인 합니다";
            // 
            // timAutoClose
            // 
            this.timAutoClose.Interval = 1000;
            this.timAutoClose.Tick += new System.EventHandler(this.timAutoClose_Tick);
            // 
            // LoginForm
            // 
            this.BackgroundImage = global::ALVIRIO.XTQ.Client.Win.Properties.Resources.ExamineeLogin;
            this.ClientSize = new System.Drawing.Size(464, 315);
            this.ControlBox = false;
            this.Controls.Add(this.tmLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
