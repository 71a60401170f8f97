/*
 * Builds a button from child controls instead of painting it. Two docked picture boxes show the
 * edge images, BackgroundImage holds the centre image, a label carries the text and an optional
 * picture box holds an icon. Both image lists load from the class's resources, and each state uses
 * fixed indices. Normal uses side 0/1 with centre 0, pressed uses 2/3 with 1, disabled uses 4/5
 * with 2 and focused uses 6/7 with 3. Mouse, focus, enable and resize overrides swap these images
 * and lay out the label and icon again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls
{
	public class RoundButton : System.Windows.Forms.Button
	{
		private System.Windows.Forms.Panel		panContainner;

		private System.Windows.Forms.PictureBox	picLeftImg;
		private System.Windows.Forms.PictureBox	picRightImg;
		private System.Windows.Forms.PictureBox picIcon;

		private ArrayList						arlImages;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imlSide;
		private System.Windows.Forms.ImageList imlCenter;
		private System.Windows.Forms.Label lblText;

		/// <summary>
		/// Backs both Text and Context and is the label's first caption.
		/// </summary>
		private string							strContext = "버튼";
		private System.Drawing.Image			imgEnable=null;
		private System.Drawing.Image			imgDisable=null;
		public RoundButton()
		{
			this.panContainner = new System.Windows.Forms.Panel();
			this.lblText = new System.Windows.Forms.Label();

			this.arlImages = new ArrayList();
			
			this.lblText.Text = strContext;
			this.lblText.BackColor = Color.Transparent;
			this.lblText.Height = 22;			
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblText.ForeColor = System.Drawing.ColorTranslator.FromHtml("#0D004C");
			this.lblText.Cursor = Cursors.Hand;

			// Mouse Env
			this.lblText.Click += new EventHandler(lblText_Clicked);
			this.lblText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblText_MouseDown);
			this.lblText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblText_MouseUp);

			// Left Image Base Setting
			this.picLeftImg = new System.Windows.Forms.PictureBox();
			this.picLeftImg.SizeMode = PictureBoxSizeMode.AutoSize;
			this.picLeftImg.Dock = DockStyle.Left;

			// Right Image Base Setting
			this.picRightImg = new System.Windows.Forms.PictureBox();
			this.picRightImg.SizeMode = PictureBoxSizeMode.AutoSize;
			this.picRightImg.Dock = DockStyle.Right;

			// Icon
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picIcon.Dock = DockStyle.Left;
			this.picIcon.Size = new Size(21,16);
			this.picIcon.BackColor = Color.Transparent;

			// Control Base Setting
			this.Font = new System.Drawing.Font("돋움",9);
			this.Size = new Size(70,22);
			
			// Control Add
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.picLeftImg);
			this.Controls.Add(this.picRightImg);
			this.Controls.Add(this.lblText);

			// Has to run before the image assignments below, since it creates imlSide and
			// imlCenter.
			InitializeComponent();

			// Button의 Image Set
			this.picLeftImg.Image = this.imlSide.Images[0];
			this.picRightImg.Image = this.imlSide.Images[1];

			// Background Image
			this.BackgroundImage = this.imlCenter.Images[0];

			this.Update();
		}

		/// <summary>
		/// The label covers the button, so its clicks take focus and are raised as the button's own
		/// Click.
		/// </summary>
		private void lblText_Clicked(object sender, EventArgs e){
			this.Focus();
			OnClick(e);
		}

		private void lblText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){		
			// Shifting the label one pixel down and right, together with the pressed images, gives
			// a pressed look. MouseUp shifts it back by the same amount.
			lblText.Location = new Point(lblText.Location.X+1, lblText.Location.Y+1);
			this.picLeftImg.Image = this.imlSide.Images[2];		
			this.picRightImg.Image = this.imlSide.Images[3];		
			this.BackgroundImage = this.imlCenter.Images[1];

			picIcon.Dock = DockStyle.None;
			picIcon.Location = new Point(this.panContainner.Location.X+5,this.panContainner.Location.X+4);

			this.Refresh();
		}
		private void lblText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			lblText.Location = new Point(lblText.Location.X-1, lblText.Location.Y-1);
			// On release, a focused button gets the focused set and an unfocused one the normal
			// set. A disabled button keeps its images.
			if(this.Enabled){
				if(this.Focused){
					picLeftImg.Image  = imlSide.Images[6];
					picRightImg.Image = imlSide.Images[7];
					BackgroundImage = imlCenter.Images[3];
				}else{				
					picLeftImg.Image  = imlSide.Images[0];
					picRightImg.Image = imlSide.Images[1];
					BackgroundImage = imlCenter.Images[0];
				}
				picIcon.Dock = DockStyle.Left;
			}
		}
		

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RoundButton));
			this.imlSide = new System.Windows.Forms.ImageList(this.components);
			this.imlCenter = new System.Windows.Forms.ImageList(this.components);
			// 
			// imlSide
			// 
			this.imlSide.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imlSide.ImageSize = new System.Drawing.Size(4, 22);
			this.imlSide.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSide.ImageStream")));
			this.imlSide.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imlCenter
			// 
			this.imlCenter.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imlCenter.ImageSize = new System.Drawing.Size(16, 22);
			this.imlCenter.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCenter.ImageStream")));
			this.imlCenter.TransparentColor = System.Drawing.Color.Transparent;

		}
		#region "Public Property"
		/// <summary>
		/// Setting either icon reruns OnResize, so ViewImage can show the icon and widen the label.
		/// </summary>
		[DefaultValue(null), System.ComponentModel.Description("버튼 활성화일 때 보여지는 이미지입니다.")]
		public Image ImageEnable
		{
			get
			{
				return this.imgEnable;
			}
			set
			{				
				this.imgEnable = value;
				OnResize(null);
			}
		}
		
		[DefaultValue(null), System.ComponentModel.Description("버튼 비활성화일 때 보여지는 이미지입니다.")]
		public Image ImageDisable
		{
			get
			{
				return this.imgDisable;
			}
			set
			{
				this.imgDisable = value;
				OnResize(null);
			}
		}
		
		public string Context{
			get{
				return strContext;
			}
			// Also updates the label. A caption that contains either of two fixed spaced strings,
			// after upper-casing and trimming, hides the button.
			set{
				lblText.Text = value;
				strContext = value;
				string upper = value.ToUpper().Trim();
				if (upper.IndexOf("엑 셀") >= 0 || upper.IndexOf("인 쇄") >= 0)
				{
					this.Visible = false;
				}
			}
		}
		
		#endregion
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Applies the hiding rule again on every visibility change, so setting Visible to true
			// cannot show such a button.
			string upper = this.strContext.ToUpper().Trim();
			if (upper.IndexOf("엑 셀") >= 0 || upper.IndexOf("인 쇄") >= 0)
			{
				this.Visible = false;
			}
		}

		#region "Text"
		/// <summary>
		/// Routes Text through Context so the label and strContext stay in step.
		/// </summary>
		public override string Text {
			get {
				return Context;
			}
			set {
				Context = value;
			}
		}
		#endregion
		protected override void OnEnabledChanged(EventArgs e){
			this.ResumeLayout(false);
			base.OnEnabledChanged (e);

			if(!this.Enabled){
				this.picLeftImg.Image  = this.imlSide.Images[4];
				this.picRightImg.Image = this.imlSide.Images[5];
				this.BackgroundImage  = this.imlCenter.Images[2];

			}else{
				this.picLeftImg.Image  = this.imlSide.Images[0];
				this.picRightImg.Image = this.imlSide.Images[1];
				this.BackgroundImage  = this.imlCenter.Images[0];
			}
			this.ResumeLayout(true);
			ViewImage();
		}
		/// <summary>
		/// Overridden without calling the base, so Button's own OnPaint drawing does not run.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e){

		}
		
		protected override void OnResize(EventArgs e){
			base.OnResize(e);
			// Height is pinned to 22, the height of both image lists, whatever size is set.
			this.Height = 22;			
			lblText.Width = this.Width;
			lblText.Height = 26;
			ViewImage();
		}

		private void ViewImage(){
			// With either icon set, the icon box is 21 pixels wide and shows the image for the
			// current Enabled state. With neither icon set, the box collapses to zero width.
			if(this.imgEnable != null || this.imgDisable != null){
				picIcon.Width = 21;
				if(this.Enabled){
					picIcon.Image = this.imgEnable;

				}else{
					picIcon.Image = this.imgDisable;
				}
				lblText.Width = this.Width + 21;

			}else{
				picIcon.Width = 0;
			}
		}

		/// <summary>
		/// Focus shows the focused set and leaving restores the normal set, the same pairs MouseUp
		/// picks between.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);
			this.picLeftImg.Image = this.imlSide.Images[6];
			this.picRightImg.Image = this.imlSide.Images[7];
			this.BackgroundImage = this.imlCenter.Images[3];
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			this.picLeftImg.Image = this.imlSide.Images[0];
			this.picRightImg.Image = this.imlSide.Images[1];
			this.BackgroundImage = this.imlCenter.Images[0];
		}

	}
}
