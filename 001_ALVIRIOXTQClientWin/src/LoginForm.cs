/*
 * Closes itself after a short display. The constructor starts the one-second timer when
 * DisplayTime is positive, and each tick counts up until the count equals DisplayTime, so with the
 * value 2 the form closes after about two seconds.
 */
#region

using System.Windows.Forms;
using ALVIRIO.Win.Forms;

#endregion

namespace ALVIRIO.XTQ.Client.Win
{
    public partial class LoginForm : Form
    {
        private static int DisplayTime = 2;
        private int m_dDisplayTimeCount = 0;

        public LoginForm()
        {
            InitializeComponent();
            if (DisplayTime > 0) timAutoClose.Enabled = true;
        }

        private void timAutoClose_Tick(object sender, System.EventArgs e)
        {
            try
            {
                m_dDisplayTimeCount++;
                if (m_dDisplayTimeCount == DisplayTime)
                {
                    m_dDisplayTimeCount = 0;
                    timAutoClose.Enabled = false;
                    Close();
                }
            }
            catch
            {
            }
        }
    }
}
