/*
 * Draws a row of fifteen bold number labels evenly spaced across the control's current width,
 * running 8 to 12 and then 1 to 10. A size change invalidates the control so the labels are
 * redrawn for the new width, and the Paint handler also requests another invalidation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls.GanttChart
{
    public class Fonts : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Fonts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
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

        #region 구성 요소 디자이너에서 생성한 코드 
        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오. 
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Fonts
            // 
            this.Name = "Fonts";
            this.Size = new System.Drawing.Size(496, 21);
            this.SizeChanged += new System.EventHandler(this.Chart_sizechange);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_paint);
        } 
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {

            float nwidth = this.Size.Width;
            // Each label gets one fifteenth of the width; at the designer width of 496 a slot is
            // about 33.07 pixels and label i starts at (i - 1) times that.
            float div_width = nwidth / 15;

            string fnum = null;
            using (System.Drawing.Font drawFont = new System.Drawing.Font("돋움", 8, System.Drawing.FontStyle.Bold))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle))
            {
                for (int i = 1; i < 16; i++)
                {
                    // The first five slots show i + 7, giving 8 to 12, and the other ten show i -
                    // 5, giving 1 to 10.
                    if (i > 5)
                        fnum = "" + (i - 5);
                    else
                        fnum = "" + (i + 7);
                    g.DrawString(fnum, drawFont, System.Drawing.Brushes.CadetBlue, (i * div_width) - div_width, 2);
                }
            }


        }

        private void Chart_sizechange(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        public void Control_paint(object sender, PaintEventArgs e)
        {
            this.Invalidate();
        }
    }
}
