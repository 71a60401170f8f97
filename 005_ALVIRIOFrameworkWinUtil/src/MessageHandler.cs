using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Util
{
    /// <summary>
    /// 메시지를 띄우는 시스템 구분
    /// </summary>
    public enum SubSystem
    {
        COM,
        ALVIRIO
    }

    /// <summary>
    /// 사내 메시지 창. 한 개의 작은 폼(MessageForm)이 모든 종류의 메시지를 보여준다.
    /// 메시지 목록(코드 → 문구)은 없으므로 코드는 받은 그대로 보여준다.
    /// </summary>
    public class MessageHandler
    {
        /// <summary>
        /// 안내 메시지 (확인 버튼을 누를 때까지)
        /// </summary>
        public static void DisplayInformationMessage(SubSystem subSystem, string message)
        {
            Show(subSystem + " 알림", message, "확인", 0);
        }

        /// <summary>
        /// 안내 메시지 (seconds 초 뒤에 스스로 닫힌다)
        /// </summary>
        public static void DisplayInformationMessage(SubSystem subSystem, string message, int seconds)
        {
            Show(subSystem + " 알림", message, "확인", seconds);
        }

        /// <summary>
        /// 오류 메시지
        /// </summary>
        public static void DisplayExceptionMessage(string message)
        {
            Show("오류", message, "확인", 0);
        }

        /// <summary>
        /// 선택 메시지. buttons 는 쉼표로 나눈 버튼 글자("예,아니오")이며,
        /// 첫 번째 버튼은 OK(1), 두 번째 버튼이나 창 닫기는 Cancel(2)을 돌려준다.
        /// </summary>
        public static int DisplaySelectMessage(SubSystem subSystem, string message, string buttons)
        {
            return (int)Show(subSystem + " 확인", message, buttons, 0);
        }

        /// <summary>
        /// 코드 선택 메시지 (코드를 그대로 보여준다)
        /// </summary>
        public static int DisplayCodeSelectMessage(SubSystem subSystem, string msgCode, string buttons)
        {
            return (int)Show(subSystem + " 확인", msgCode, buttons, 0);
        }

        /// <summary>
        /// 질문 메시지 (코드를 그대로 보여준다): 예 = OK, 아니오 = Cancel
        /// </summary>
        public static DialogResult DisplayQuestionMessage(SubSystem subSystem, string msgCode)
        {
            return Show(subSystem + " 질문", msgCode, "예,아니오", 0);
        }

        private static DialogResult Show(string title, string message, string buttons, int seconds)
        {
            using (MessageForm form = new MessageForm(title, message, buttons.Split(','), seconds))
            {
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// 메시지 한 줄과 버튼들을 가진 창
        /// </summary>
        private class MessageForm : Form
        {
            private readonly Timer timer = new Timer();

            public MessageForm(string title, string message, string[] captions, int seconds)
            {
                Text = title;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                MinimizeBox = MaximizeBox = ShowInTaskbar = false;
                TopMost = true;
                ClientSize = new Size(360, 160);

                Label lblMessage = new Label();
                lblMessage.Name = "lblMessage";
                lblMessage.Text = message;
                lblMessage.TextAlign = ContentAlignment.MiddleCenter;
                lblMessage.Dock = DockStyle.Fill;

                FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
                pnlButtons.FlowDirection = FlowDirection.RightToLeft;
                pnlButtons.Dock = DockStyle.Bottom;
                pnlButtons.Height = 40;

                // 오른쪽부터 채우므로 마지막 버튼을 먼저 넣는다.
                for (int i = captions.Length - 1; i >= 0; i--)
                {
                    Button btn = new Button();
                    btn.Name = "btn" + i;
                    btn.Text = captions[i].Trim();
                    btn.DialogResult = (DialogResult)(i + 1);
                    btn.TabIndex = i; // 첫 버튼이 포커스를 받는다.
                    pnlButtons.Controls.Add(btn);
                    if (i == 0) AcceptButton = btn;
                }
                Controls.Add(lblMessage);
                Controls.Add(pnlButtons);

                if (seconds > 0)
                {
                    timer.Interval = seconds * 1000;
                    timer.Tick += delegate { timer.Stop(); DialogResult = DialogResult.OK; };
                    timer.Start();
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) timer.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
