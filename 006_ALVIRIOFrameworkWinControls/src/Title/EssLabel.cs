/*
 * Shows a title label after a small image, with fixed spacers on the left and the height snapped
 * to one of two sizes. The Title property reads and writes the label text, and each resize
 * repositions and widens the label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls.Title {
	/// <summary>
	/// EssLabel에 대한 요약 설명입니다.
	/// </summary>
	public class EssLabel : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblText;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EssLabel() {
			// 이 호출은 Windows.Forms UserControl 디자이너에 필요합니다.
			InitializeComponent();
		}

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 구성 요소 디자이너에서 생성한 코드

		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent() {

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EssLabel)); 
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(10, 15);
			this.panel1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(10, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(7, 15);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(17, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(3, 15);
			this.panel2.TabIndex = 2;
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.lblText.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(61)), ((System.Byte)(61)));
			this.lblText.Location = new System.Drawing.Point(20, 6);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(180, 15);
			this.lblText.TabIndex = 3;
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EssLabel
			// 
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.DockPadding.Bottom = 5;
			this.DockPadding.Top = 4;
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(61)), ((System.Byte)(61)));
			this.Name = "EssLabel";
			this.Size = new System.Drawing.Size(200, 24);
			this.ResumeLayout(false);

		}
		#endregion

		public string Title {
			get	{
				return this.lblText.Text;
			}
			set	{
				this.lblText.Text = value;
			}
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);

			// Heights up to 20 snap to 17 and heights of 21 or more to 24, moving the label to
			// match; setting Height raises another resize, which lands in the same branch and
			// changes nothing more.
			if(this.Height <= 20) {
				this.Height = 17;
				this.lblText.Location = new Point(20, 3);
			}else if(this.Height >= 21) {
				this.Height = 24;
				this.lblText.Location = new Point(20, 6);
			}

			 // The label starts at x 20, after the 10-, 7- and 3-pixel docked pieces, and leaves 8
			 // more pixels on the right, e.g. 172 for a width of 200.
			 this.lblText.Width =  this.Width - 28;
		}
	}
}
