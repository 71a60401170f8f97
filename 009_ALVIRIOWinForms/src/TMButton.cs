/*
 * Draws a Windows Forms button entirely by hand in one of five looks chosen by TMButtonStyle, and
 * tracks its own pressed, hover, disabled and normal state from mouse, focus and enabled events.
 * Every paint goes OnPaint → InPaint → one per-style routine, which draws background and borders
 * and then calls DrawText and DrawImage; text and image placement share GetImageDestinationRect
 * and CalculateLeftTopPos. Property setters store the new value and most call RePaint, which draws
 * at once through CreateGraphics. InitializeDesign resets font and colours for the chosen style,
 * so it must run before any per-button colour tweaks that should last. The state field _btnState
 * is written by the event handlers and read by every drawing method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ALVIRIO.Win.Util;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// Subclass of Button that paints its whole face itself. The base Image, ImageList and
	/// ImageIndex are hidden from the designer because images come from ImageNormal and the other
	/// per-state image properties.
	/// </summary>
	public class TMButton:System.Windows.Forms.Button
	{
		#region Variables
		/// <summary>
		/// Images for each visual state. GetCurrentImage picks one by _btnState and falls back to
		/// _imgNormal when the state's image is null.
		/// </summary>
		private Image _imgNormal = null;
		private Image _ImgFocused = null;
		private Image _ImgPressed = null;
		private Image _ImgMouseOver = null;
		private Image _ImgInactive = null;

		/// <summary>
		/// Cached 600x80 bitmap for the Test1 gradient. It is created on the first Test1 paint and
		/// refilled on every Test1 paint, then scaled into the button.
		/// </summary>
		private Bitmap _bm = null;

		/// <summary>
		/// These defaults match the values the Common case of InitializeDesign writes, so a Common
		/// button looks the same whether or not that method has run.
		/// </summary>
		private Color _BorderColor = Color.DarkBlue;
		private Color _InnerBorderColor = Color.LightGray;
		private Color _InnerBorderColor_Focus = Color.LightBlue;
		private Color _InnerBorderColor_MouseOver = Color.Gold;
		private Color _ImageBorderColor = Color.Chocolate;
		private Color _BackgroundBaseColor = Color.Gainsboro;

		/// <summary>
		/// Added to the position of every text draw and text shadow draw. The constructor replaces
		/// this Point.Empty with (0, 2).
		/// </summary>
		private Point _textDrawOffset = Point.Empty;
		private Point ptCurrent = Point.Empty;
		/// <summary>
		/// Current visual state. It is set only by the mouse, focus and enabled handlers, and read
		/// by all drawing and image-selection methods.
		/// </summary>
		private TMButtonState _btnState = TMButtonState.Normal;
		private TMButtonStyle _btnStyle = TMButtonStyle.Common;
		private CornerCut _cornerCut = CornerCut.Empty;
		private TMButtonShadowStyle _ShadowStyle = TMButtonShadowStyle.None;

		/// <summary>
		/// Inset, in pixels, applied on every side of both the image layout area and the text
		/// rectangle.
		/// </summary>
		private int _Padding = 5;
		private bool _StretchImg = false;
		private bool _OffsetPressedContent = true;
		private bool _ImgBorderEnabled = true;
		private bool _ImgDropShadow = true;
		private bool _FocusRectangleEnabled = true;
		private bool _InnerBorderEnabled = true;

		/// <summary>
		/// True from a mouse-down on an enabled button until mouse-up or disabling. While true,
		/// OnMouseLeave does nothing, and OnMouseMove switches between Pushed and Normal depending
		/// on whether the pointer is inside the control.
		/// </summary>
		private bool _capturingMouse = false;
		/// <summary>
		/// Read only by the TestTab1 and TestTab2 painters and by the Selected setter. Other styles
		/// ignore it.
		/// </summary>
		private bool _selected = true;
		private bool _autoResize = false;
		private bool _drawImage = true;
		private bool _defaultStyleApply = true;
		/// <summary>
		/// Margin added to each side of the measured text width when AutoResizeWidth sets the
		/// button width.
		/// </summary>
		private int _autoResizeXOff = 5;

		/// <summary>
		/// Arrow icons for Test2, drawn once on the first Test2 paint that has images enabled. They
		/// take the background and foreground colours in effect at that moment and are not redrawn
		/// when those colours change later.
		/// </summary>
		private Image _imgTest2Icon_Nr = null;
		private Image _imgTest2Icon_Ps = null;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Overriden Properties
		[Browsable(false)]
		public new System.Drawing.Image Image
		{
			set { base.Image = value; }
			get { return base.Image; }
		}
		[Browsable(false)]
		public new System.Windows.Forms.ImageList ImageList
		{
			set { base.ImageList = value; }
			get { return base.ImageList; }
		}
		[Browsable(false)]
		public new int ImageIndex
		{
			set { base.ImageIndex = value; }
			get { return base.ImageIndex; }
		}
		/// <summary>
		/// Private wrapper over _btnState that the handlers and painters use. It never repaints by
		/// itself.
		/// </summary>
		[Browsable(false)]
		private TMButtonState ButtonState
		{
			set { _btnState = value; }
			get { return _btnState; }
		}
		[Category("모양") ]
		public override string Text
		{
			// base.Text is set first so that AutoResizeWidth measures the new string rather than
			// the old one.
			set 
			{ 
				base.Text = value;
				if (_autoResize) AutoResizeWidth();
			}
			get { return base.Text; }
		}
		[Category("레이아웃") ]
		[Description("Text를 출력 시 조정할 위치를 나타냄.") ]
		public Point TextDrawOffset
		{
			// Repaints at once so the moved caption is visible without waiting for an invalidate.
			set 
			{ 
				_textDrawOffset = value;
				this.RePaint();
			}
			get { return _textDrawOffset; }
		}
		#endregion

		#region Properties
		[Category("모양") ]
		public TMButtonStyle ButtonStyle
		{
			// InitializeDesign runs before RePaint so the repaint already uses the new style's
			// font and colours. It overwrites any colours set earlier, so set colours after
			// choosing the style.
			set 
			{ 
				_btnStyle = value;
				this.InitializeDesign();//디자인 속성의 초기화
				this.RePaint(); 
			}
			get { return _btnStyle; }
		}
		

		[Category("모양") ]
		[Description("모서리를 얼마나 깎을건지를 나타냄.") ]
		public CornerCut CornerCut
		{
			set 
			{ 
				_cornerCut = value;
				this.RePaint();
			}
			get { return _cornerCut; }
		}

		[Category("모양") ]
		[Description("텍스트에 그림자 효과 사용 여부를 나타냄.") ]
		public TMButtonShadowStyle ShadowStyle
		{
			set 
			{ 
				_ShadowStyle = value;
				RePaint(); 
			}
			get { return _ShadowStyle; }
		}

		[Category("모양") ]
		[Description("Focus rectangle 사용 여부를 나타냄.") ]
		public bool FocusRectangleEnabled
		{
			// No repaint here; the change shows on the next paint, for example after a focus or
			// mouse change.
			set 
			{ 
				_FocusRectangleEnabled = value;
			}
			get { return _FocusRectangleEnabled; }
		}

		[Category("모양") ]
		[Description("Inner border 사용 여부를 나타냄.") ]
		public bool InnerBorderEnabled
		{
			set 
			{ 
				_InnerBorderEnabled = value;
			}
			get { return _InnerBorderEnabled; }
		}

		[Category("동작") ]
		public bool DefaultStyleApply
		{
			// When false, OnParentChanged skips InitializeDesign, so colours set in the designer
			// survive the button being added to a form. Setting ButtonStyle still applies the
			// style.
			set 
			{ 
				_defaultStyleApply = value;
			}
			get { return _defaultStyleApply; }
		}

		[Category("동작") ]
		[Description("선택된 상태를 나타내는 변수로 일반 버튼일 때는 의미가 없고, 탭 버튼일 때만 의미를 갖는다.") ]
		public bool Selected
		{
			// For TestTab1 only the text colour changes: blue when selected, black otherwise. The
			// early return skips the RePaint below, but the ShadowStyle setter used in both
			// branches repaints by itself.
			set 
			{ 
				_selected = value;
				if (_btnStyle == TMButtonStyle.TestTab1)
				{
					if(_selected)
					{
						this.ForeColor = Color.Blue;
						ShadowStyle = TMButtonShadowStyle.None;
					}
					else
					{
						this.ForeColor = Color.Black;
						ShadowStyle = TMButtonShadowStyle.None;
					}
					return;
				}
				RePaint(); 
			}
			get { return _selected; }
		}
		
		[Category("동작") ]
		[DefaultValue(false) ]
		[Description("텍스트의 길이에 따라 크기를 자동으로 바꿀지 여부를 나타냄.") ]
		public bool AutoResize
		{
			// Turning this on resizes the width at once. Turning it off keeps whatever width the
			// button has at that moment.
			set 
			{ 
				_autoResize = value;
				if (_autoResize) AutoResizeWidth();
			}
			get { return _autoResize; }
		}

		[Category("동작") ]
		[Description("텍스트의 길이에 따라 크기를 자동으로 바꿀 때 사용할 여백의 픽셀 수.") ]
		public int AutoResizeXOff
		{
			// Changing the margin resizes at once only while AutoResize is on. For example, 40 px
			// of text with a margin of 5 gives a width of 50.
			set 
			{ 
				_autoResizeXOff = value;
				if (_autoResize) AutoResizeWidth();
			}
			get { return _autoResizeXOff; }
		}
		
		#region Image properties
		[Category("모양") ]
		[Description("이미지를 그릴지 여부를 나타냄.") ]
		public bool VisibleImage
		{
			// When false, GetImageDestinationRect returns an empty rectangle, so with the default
			// MiddleCenter image alignment the text area becomes the whole control minus Padding.
			set 
			{ 
				_drawImage = value;
				RePaint(); 
			}
			get { return _drawImage; }
		}

		[Category("모양") ]
		[Description("이미지의 그림자 효과 사용 여부를 나타냄.") ]
		public bool ImageDropShadow
		{
			set 
			{ 
				_ImgDropShadow = value;
				RePaint(); 
			}
			get { return _ImgDropShadow; }
		}

		[Category("모양") ]
		[Description("Image border 색상을 설정. ImageBorderEnabled 속성이 true이여야 함.") ]
		public Color ImageBorderColor
		{
			set 
			{ 
				_ImageBorderColor = value;
				RePaint(); 
			}
			get { return _ImageBorderColor; }
		}

		/// <summary>
		/// In the Common style this colour shows only while the button is enabled and hovered or
		/// pushed, because Normal and disabled states use LightGray. Test and tab styles use it as
		/// their polygon fill or gradient base.
		/// </summary>
		[Category("모양") ]
		[Description("배경색을 만들어 낼 기본색.(그라데이션 브러쉬나 BackColor가 부모를 따라갈 때 사용할 배경색).") ]
		public Color BackgroundBaseColor
		{
			set 
			{ 
				_BackgroundBaseColor = value;
				RePaint(); 
			}
			get { return _BackgroundBaseColor; }
		}

		[Category("모양") ]
		[Description("Image border 사용 여부를 나타냄.") ]
		public bool ImageBorderEnabled
		{
			set 
			{ 
				_ImgBorderEnabled = value;
				RePaint(); 
			}
			get { return _ImgBorderEnabled; }
		}

		[Category("모양") ]
		[Description("Button border 색상을 설정.") ]
		public Color BorderColor
		{
			set 
			{ 
				_BorderColor = value;
				RePaint(); 
			}
			get { return _BorderColor; }
		}
		/// <summary>
		/// Also the base of the pushed-state inner border, blended toward black, whether the button
		/// has focus or not.
		/// </summary>
		[Category("모양") ]
		[Description("현재 Focus를 갖는 Button의 Inner border 색상을 설정.") ]
		public Color InnerBorderColor_Focus
		{
			set 
			{
				_InnerBorderColor_Focus = value;
			}
			get { return _InnerBorderColor_Focus; }
		}
		[Category("모양") ]
		[Description("Button의 Inner border 색상을 설정.") ]
		public Color InnerBorderColor
		{
			set 
			{ 
				_InnerBorderColor = value;
				RePaint(); 
			}
			get { return _InnerBorderColor; }
		}
		[Category("모양") ]
		[Description("Mouse hover event를 받았을 때 ,Inner border 색상 설정.") ]
		public Color InnerBorderColor_MouseOver
		{
			set 
			{
				_InnerBorderColor_MouseOver = value;
			}
			get { return _InnerBorderColor_MouseOver; }
		}

		[Category("모양") ]
		[Description("이미지를 버튼의 Client area에 채울지를 설정.") ]
		public bool StretchImage
		{
			set 
			{ 
				_StretchImg = value;
				RePaint();
			}
			get { return _StretchImg; }
		}
		/// <summary>
		/// This integer hides the Control.Padding property. Here it is a single inset used for both
		/// image and text layout.
		/// </summary>
		[Category("모양") ]
		[Description("버튼 내부의 여백 설정.") ]
		public int Padding
		{
			set 
			{
				_Padding = value;
				RePaint();
			}
			get { return _Padding; }
		}
		/// <summary>
		/// While pushed, the image moves by (1, 1) in every style. The text moves only in the
		/// Common, Test1 and Test2 styles.
		/// </summary>
		[Category("모양") ]
		[Description("버튼 클릭시 image/text의 이동 offset 사용 여부 설정.") ]
		public bool OffsetPressedContent
		{
			set { _OffsetPressedContent = value; }
			get { return _OffsetPressedContent; }
		}
		/// <summary>
		/// The fallback image for every state. Test2 painting overwrites this field with its own
		/// arrow icon.
		/// </summary>
		[Category("모양") ]
		[Description("버튼에 삽입될 이미지.(Default)") ]
		public System.Drawing.Image ImageNormal
		{
			set 
			{ 
				_imgNormal = value;
				RePaint(); 
			}
			get { return _imgNormal; }
		}
		[Category("모양") ]
		[Description("포커스를 갖는 동안의 이미지.") ]
		public System.Drawing.Image ImageFocused
		{
			set 
			{
				_ImgFocused = value;
			}
			get { return _ImgFocused; }
		}
		/// <summary>
		/// If this is null when an Inactive paint happens, GetCurrentImage stores a grayscale copy
		/// of ImageNormal here. That copy is then kept even if ImageNormal is replaced later.
		/// </summary>
		[Category("모양") ]
		[Description("버튼에 삽입될 이미지.(Disabled)") ]
		public System.Drawing.Image ImageInactive
		{
			set 
			{ 
				_ImgInactive = value;
			}
			get { return _ImgInactive; }
		}
		[Category("모양") ]
		[Description("버튼에 삽입될 이미지.(Pressed)") ]
		public System.Drawing.Image ImagePressed
		{
			set 
			{ 
				_ImgPressed = value;
			}
			get { return _ImgPressed; }
		}		
		[Category("모양") ]
		[Description("마우스 커서를 받았을 때의 이미지.") ]
		public System.Drawing.Image ImageMouseOver
		{
			set 
			{ 
				_ImgMouseOver = value;
			}
			get { return _ImgMouseOver; }
		}	
		#endregion
		#endregion
		
		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public TMButton()
		{
			InitializeComponent();
			// These two assignments replace the field initializers, so a new button starts with
			// text moved 2 px down and a corner cut of 1.
			_textDrawOffset = new Point(0, 2);
			_cornerCut = new CornerCut(1);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion

		#region Design
		/// <summary>
		/// TMButton의 해상도 및 Attribute를 초기화한다.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			// Runs every time the button gets a new parent, including its first placement on a
			// form. With DefaultStyleApply on, colours set before that point are reset to the
			// style's values.
			base.OnParentChanged(e);
			if(DefaultStyleApply) this.InitializeDesign();
		}
		/// <summary>
		/// Colours are written straight to the fields, so they do not repaint. The ShadowStyle,
		/// ImageBorderEnabled, ImageDropShadow and AutoResize properties are set through their
		/// setters, which may repaint or resize. Styles not listed leave everything as it is.
		/// </summary>
		protected void InitializeDesign()
		{
			switch (_btnStyle)
			{
				case TMButtonStyle.Common:
					this.Font = new System.Drawing.Font("돋움", 9, FontStyle.Bold );
					_BorderColor = Color.DarkBlue;
					_InnerBorderColor = Color.LightGray;
					_InnerBorderColor_Focus = Color.LightBlue;
					_InnerBorderColor_MouseOver = Color.Gold;
					_ImageBorderColor = Color.Chocolate;
					_BackgroundBaseColor = Color.Gainsboro;
					ShadowStyle = TMButtonShadowStyle.Complex;
					break;
				// The three styles share a fixed border and base colour. Only Test2 uses a
				// regular-weight font and a different foreground colour. ShadowStyle is left at
				// its previous value.
				case TMButtonStyle.Test1:
				case TMButtonStyle.Test2:
				case TMButtonStyle.TestTab1:
					_BorderColor = System.Drawing.Color.Black;
					_BackgroundBaseColor = System.Drawing.Color.FromArgb(107, 134, 156);
					if(_btnStyle==TMButtonStyle.Test2)
					{
						this.Font = new System.Drawing.Font("돋움", 9 );
						this.ForeColor = System.Drawing.Color.FromArgb(214, 223, 231);
					}
					else
					{
						this.Font = new System.Drawing.Font("돋움", 9, FontStyle.Bold );
						this.ForeColor = System.Drawing.Color.White;
					}
					ImageBorderEnabled = false;
					ImageDropShadow = false;
					FocusRectangleEnabled = false;
					InnerBorderEnabled = false;
					break;
				// Turning AutoResize on here makes the width follow the text right away. A corner
				// cut of 0 is written to the field without a repaint, because the caller repaints.
				case TMButtonStyle.TestTab2:
					AutoResize = true;
					AutoResizeXOff = 5;
					this.Font = new Font("돋움", 9);
					_BorderColor = System.Drawing.Color.Black;
					_BackgroundBaseColor = System.Drawing.Color.FromArgb(235, 235, 235);
					this.ForeColor = System.Drawing.Color.Black;
					ShadowStyle = TMButtonShadowStyle.None;
					FocusRectangleEnabled = false;
					InnerBorderEnabled = false;
					_cornerCut = new CornerCut(0);
					break;
			}
		}

		#endregion

		#region Paint
		/// <summary>
		/// Paints the whole client area synchronously through OnPaint instead of waiting for an
		/// invalidate, so state changes show immediately.
		/// </summary>
		protected void RePaint()
		{
			RePaint(ClientRectangle);
		}
		protected void RePaint(Rectangle rect)
		{
			// Skips drawing once the control is disposed, because a Graphics cannot be created for
			// a disposed control.
			if (!this.IsDisposed)
				using (Graphics g = this.CreateGraphics())
					OnPaint(new PaintEventArgs(g, rect));
		}

		/// <summary>
		/// Double-buffered: the full face is drawn into a client-sized bitmap and copied in one
		/// DrawImage. Zero-sized controls return early because a Bitmap cannot have zero width or
		/// height.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0 || e == null || e.Graphics == null)
				return;

			Image imgOff = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			Graphics gOff = Graphics.FromImage(imgOff);
			Graphics g = e.Graphics;

			// The clip rectangle is passed along, but the painters draw the whole face regardless
			// of it.
			InPaint(gOff, e.ClipRectangle);

			g.DrawImage(imgOff, ClientRectangle);

			//Dispose
			imgOff.Dispose(); imgOff = null;
			gOff.Dispose(); gOff = null;
		}
		

		/// <summary>
		/// Chooses the painter by style. A style value not listed draws nothing, leaving the
		/// off-screen bitmap transparent.
		/// </summary>
		protected void InPaint(Graphics g, Rectangle clip)
		{
			switch (_btnStyle)
			{
				case TMButtonStyle.Common:
					this.InPaint_Common(g, clip);
					break;
				case TMButtonStyle.Test1:
				case TMButtonStyle.Test2:
					this.InPaint_Test(g, clip);
					break;
				case TMButtonStyle.TestTab1:
					this.InPaint_Tab1(g, clip);
					break;
				case TMButtonStyle.TestTab2:
					this.InPaint_Tab2(g, clip);
					break;
			}
		}
		/// <summary>
		/// Order matters: text and image are drawn over the gradient, then the inner border, focus
		/// rectangle and outer border go last so they sit on top of the content.
		/// </summary>
		protected void InPaint_Common(Graphics g, Rectangle clip)
		{
			this.CreateRegion(0);

			DrawBackground_Common(g, clip);

			DrawText(g, clip);
			DrawImage(g, clip);
			DrawInnerBorder_Common(g, clip);
			this.DrawFocusedBorder(g, new Rectangle(3, 3, Width - 6, Height - 6));
			this.DrawBorder(g, clip);
		}
		/// <summary>
		/// Flat bevelled look used by Test1 and Test2. This method rewrites _BorderColor on every
		/// paint, so a value given to BorderColor lasts only until the next paint in these styles.
		/// </summary>
		protected void InPaint_Test(Graphics g, Rectangle clip)
		{
			this.CreateRegion(0);

			Brush b = new SolidBrush(this.BackColor);
			g.FillRectangle(b, this.ClientRectangle);
			b.Dispose(); b = null;
			// Width - 1 and Height - 1 are the last pixel column and row, so a one-pixel outline
			// at those coordinates stays inside the control.
			int iw = this.Width - 1;
			int ih = this.Height - 1;

			//Draw Border
			Color upper = Color.Empty;
			Color lower = Color.Empty;
			// One bevel pair is used for normal or disabled buttons, the other for hovered and
			// pushed buttons.
			if (this.ButtonState == TMButtonState.Normal || !this.Enabled)
			{
				upper = Color.FromArgb(132, 150, 173);
				lower = Color.FromArgb(99, 117, 140);
				_BorderColor = Color.FromArgb(74, 93, 107);
			}
			else
			{
				upper = Color.FromArgb(173, 182, 198);
				lower = Color.FromArgb(66, 85, 99);
				_BorderColor = Color.Black;
			}
			//Draw brush and colored background
			Point[] pts = Common.GetBorderPointsByCC(0,0,iw,ih,_cornerCut);
			Pen pen = new Pen(_BorderColor);
			b = new SolidBrush(this._BackgroundBaseColor);
			g.FillPolygon(b, pts);
			g.DrawPolygon(pen, pts);
			pen.Dispose(); pen = null;

			//Draw pen and background
			Rectangle rect = new Rectangle(0, 0, iw, ih);
			// The bevel lines run along the edges of this rectangle, 2 px inside the outline. For
			// a 100x30 button, rect is (2, 2, 95, 25).
			rect.Inflate(-2, -2);
			// Test1 gradient: the brush runs from (300, 1) to (0, 1), is mirrored outside that
			// span by TileFlipXY and rotated 55°. It is painted into the cached 600x80 bitmap,
			// which is then scaled into rect.
			if (_btnStyle == TMButtonStyle.Test1)
			{
				if (_bm == null) _bm = new Bitmap(600, 80);
				
				Point pt1 = new Point(_bm.Width/2, 1);
				Point pt2 = new Point(0, 1);
				Color clr1 = Color.Empty;
				Color clr2 = Color.Empty;
				if (this.ButtonState == TMButtonState.Normal || !this.Enabled)
				{
					clr1 = Color.FromArgb(123, 146, 165);
					clr2 = Color.FromArgb(107, 134, 156);
				}
				else if (this.ButtonState == TMButtonState.Pushed)
				{
					clr1 = Color.FromArgb(94, 109, 119);
					clr2 = Color.FromArgb(168, 186, 209);
				}
				else
				{
					clr1 = Color.FromArgb(168, 186, 209);
					clr2 = Color.FromArgb(87, 114, 126);
				}
				System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(pt1, pt2, clr1, clr2);
				brush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
				brush.RotateTransform(55);

				Graphics bm_g = Graphics.FromImage(_bm);
				bm_g.FillRectangle(brush, 0, 0, _bm.Width, _bm.Height);
				// Any exception from drawing the cached bitmap is discarded, so the bevel and text
				// still get painted.
				try
				{
					g.DrawImage(_bm, rect);
				}
				catch {}

				brush.Dispose(); brush = null;
				bm_g.Dispose(); bm_g = null;
			}
			Pen p1 = new Pen(upper);
			Pen p2 = new Pen(lower);
			// Pushed swaps the two pens between the top-left and bottom-right edges. The right
			// edge stops at rect.Y + 1 so it does not paint over the corner pixel of the top line.
			if (this.ButtonState == TMButtonState.Pushed)
			{
				g.DrawLine(p2, new Point(rect.X, rect.Bottom), new Point(rect.X, rect.Y));
				g.DrawLine(p2, new Point(rect.X, rect.Y), new Point(rect.Right, rect.Y));
				g.DrawLine(p1, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
				g.DrawLine(p1, new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Y + 1));
			}
			else
			{
				g.DrawLine(p1, new Point(rect.X, rect.Bottom), new Point(rect.X, rect.Y));
				g.DrawLine(p1, new Point(rect.X, rect.Y), new Point(rect.Right, rect.Y));
				g.DrawLine(p2, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
				g.DrawLine(p2, new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Y + 1));
			}
			b.Dispose(); b = null;
			p1.Dispose(); p1 = null;
			p2.Dispose(); p2 = null;
			//Draw focused border.
			DrawFocusedBorder(g, new Rectangle(4, 4, this.Width - 8, this.Height - 8));
			DrawInnerBorder_Test(g, this.ClientRectangle);

			//Draw text
			DrawText(g, clip);
			// Test2 shows two small chevrons as its image: one drawn in ForeColor for most states
			// and one in white for Pushed. Each is assigned into _imgNormal, so DrawImage places
			// it like any user image, and ImageNormal then returns the icon.
			if (_btnStyle == TMButtonStyle.Test2 && _drawImage)
			{
				if (_imgTest2Icon_Nr == null)
				{
					_imgTest2Icon_Nr = new Bitmap(16, 5);
					_imgTest2Icon_Ps = new Bitmap(16, 5);
					
					Graphics nr_g = Graphics.FromImage(_imgTest2Icon_Nr);
					Graphics ps_g = Graphics.FromImage(_imgTest2Icon_Ps);
					Brush bb = new SolidBrush(this._BackgroundBaseColor);
					nr_g.FillRectangle(bb,0,0,_imgTest2Icon_Nr.Width, _imgTest2Icon_Nr.Height);
					ps_g.FillRectangle(bb,0,0,_imgTest2Icon_Ps.Width, _imgTest2Icon_Ps.Height);
					Point[] pts_nr = new Point[3]{
													new Point(10, 0),
													new Point(12, 2),
													new Point(10, 4)
												  };
					Point[] pts_nr2 = new Point[3]{
													new Point(13, 0),
													new Point(15, 2),
													new Point(13, 4)
												  };
					Pen pen2 = new Pen(this.ForeColor);
					nr_g.DrawLines(pen2, pts_nr);
					nr_g.DrawLines(pen2, pts_nr2);
					pen2.Dispose();
					ps_g.DrawLines(Pens.White, pts_nr);
					ps_g.DrawLines(Pens.White, pts_nr2);
					nr_g.Dispose();
					ps_g.Dispose();
					bb.Dispose();
				}
				if(this.ButtonState == TMButtonState.Pushed)
					this._imgNormal = this._imgTest2Icon_Ps;
				else
					this._imgNormal = this._imgTest2Icon_Nr;
			}
			this.DrawImage(g, clip);
		}
		/// <summary>
		/// Tab look for TestTab1: a fixed fill colour, a bevel, and a strip along the bottom that
		/// either joins the area below (selected) or is separated from it by a line (not selected).
		/// </summary>
		protected void InPaint_Tab1(Graphics g, Rectangle clip)
		{
			this.CreateRegion(0);

			Brush b = new SolidBrush(this.BackColor);
			g.FillRectangle(b, this.ClientRectangle);
			b.Dispose(); b = null;
			int iw = this.Width - 1;
			int ih = this.Height - 1;

			//Draw Border
			Color upper = Color.Empty;
			Color lower = Color.Empty;
			Color outer = Color.Empty;
			if (this.ButtonState == TMButtonState.Normal || !this.Enabled)
			{
				upper = Color.FromArgb(132, 150, 173);
				lower = Color.FromArgb(99, 117, 140);
				outer = Color.FromArgb(74, 93, 107);
			}
			else
			{
				upper = Color.FromArgb(173, 182, 198);
				lower = Color.FromArgb(66, 85, 99);
				outer = Color.Black;
			}
			//Draw brush and colored background
			Point[] pts = Common.GetBorderPointsByCC(0,0,iw,ih,_cornerCut);
			Pen pen1 = new Pen(upper);
			Pen pen2 = new Pen(lower);
			Pen pen3 = new Pen(outer);

			b = new SolidBrush(System.Drawing.Color.FromArgb(154, 207, 222));
			g.FillPolygon(b, pts);
			g.DrawPolygon(pen3, pts);

			//Draw pen and background
			Rectangle rect = new Rectangle(0, 0, iw, ih);
			rect.Inflate(-2, -2);
			g.DrawLine(pen1, new Point(rect.X, rect.Bottom), new Point(rect.X, rect.Y));
			g.DrawLine(pen1, new Point(rect.X, rect.Y), new Point(rect.Right, rect.Y));
			g.DrawLine(pen2, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
			g.DrawLine(pen2, new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Y+1));
			
			// The bottom strip starts one row above the last pixel row. For a 30 px tall button,
			// ih is 29, so rows 28 and 29 are filled, and the extra rows of the 4 px fill fall
			// outside the control.
			Rectangle r = new Rectangle(0, ih-1, iw+1, 3);
			g.FillRectangle(b, r.X, r.Y, r.Width, r.Height+1);

			// Repaints the bottom bevel line in the background base colour so the tab edge blends
			// into what lies below it.
			outer = _BackgroundBaseColor;
			Pen pen_outer = new Pen(outer);
			g.DrawLine(pen_outer, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
			
			// Selected: the right-hand bottom column is repainted and small diagonal corner
			// strokes are added. Not selected: a closing line in the outline colour and a lower
			// line are drawn across the strip.
			if (_selected)
			{
				g.DrawLine(pen_outer, new Point(Width-1, Height-5), new Point(Width-1, Height));
				
				g.DrawLines(pen1, new Point[]{
												new Point(r.X+2 , r.Y - 1), 
												new Point(r.X+1 , r.Y), 
												new Point(r.X , r.Y+1),
											});

				//right side point
				g.DrawLine(pen1, new Point(r.Right-3, r.Bottom-4), new Point(r.Right-1, r.Bottom-2));
				g.DrawLine(pen2, new Point(r.Right-3, r.Bottom-4), new Point(r.Right-2, r.Bottom-3));
			}
			else
			{
				g.DrawLine(pen3, new Point(r.X, r.Y-1), new Point(r.Right, r.Y-1));
				g.DrawLine(pen1, new Point(r.X, r.Bottom-2), new Point(r.Right, r.Bottom-2));
			}
			b.Dispose(); b = null;
			pen1.Dispose(); pen1 = null;
			pen2.Dispose(); pen2 = null;
			pen3.Dispose(); pen3 = null;
			pen_outer.Dispose(); pen_outer = null;

			//Draw text
			DrawText(g, clip);
			//Draw Icon

			DrawImage(g, clip);
		}
		/// <summary>
		/// TestTab2 draws a vertical six-stop gradient built from WinUtil.Blend of the base colour
		/// with white and black. Two highlight lines at y 2 and 3 use one colour when selected and
		/// another when not. The border is always BorderColor.
		/// </summary>
		protected void InPaint_Tab2(Graphics g, Rectangle clip)
		{
			this.CreateRegion(0);
			
			Rectangle rect = new Rectangle(0, 0, Width-1, Height-1);

			//Draw Moving Gradient Rectangle
			System.Drawing.Color[] clr_color2 = new System.Drawing.Color[6]
				{
					ALVIRIO.Win.Util.WinUtil.Blend(_BackgroundBaseColor, Color.White, 80),
					ALVIRIO.Win.Util.WinUtil.Blend(_BackgroundBaseColor, Color.White, 60),
					ALVIRIO.Win.Util.WinUtil.Blend(_BackgroundBaseColor, Color.White, 40),
					ALVIRIO.Win.Util.WinUtil.Blend(_BackgroundBaseColor, Color.White, 20),
					ALVIRIO.Win.Util.WinUtil.Blend(_BackgroundBaseColor, Color.Black, 20),
					ALVIRIO.Win.Util.WinUtil.Blend(_BackgroundBaseColor, Color.Black, 0)
				};
			// Stop positions match the six blended colours one-to-one. ColorBlend needs them to
			// start at 0.0 and end at 1.0.
			float[] clr_Relative2 = new float[] { 0.0f, 0.05f, 0.4f, 0.6f, 0.95f, 1.0f } ;
			System.Drawing.Drawing2D.ColorBlend blend2 = new System.Drawing.Drawing2D.ColorBlend();
			blend2.Colors = clr_color2;
			blend2.Positions = clr_Relative2; //비율
			System.Drawing.Drawing2D.LinearGradientBrush brush2 = new System.Drawing.Drawing2D.LinearGradientBrush(rect, this.BackColor, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			brush2.InterpolationColors = blend2;
			
			Color upper = Color.Empty;
			Color lower = Color.Empty;
			if (_selected)
			{
				upper = Color.FromArgb(222, 85, 82);
				lower = Color.FromArgb(206, 0, 0);
			}
			else
			{
				upper = Color.FromArgb(206, 203, 206);
				lower = Color.FromArgb(90, 90, 90);
			}
			
			Point[] pts2 = Common.GetBorderPointsByCC(0,0,rect.Width,rect.Height);
			g.FillPolygon(brush2, pts2);
			Pen pen = new Pen(_BorderColor);
			g.DrawPolygon( pen, pts2);
			Pen pen2 = new Pen(upper);
			g.DrawLine(pen2, new Point(rect.X+2, rect.Y+2), new Point(rect.Right-2, rect.Y+2));
			g.DrawLine(pen2, new Point(rect.X+2, rect.Y+3), new Point(rect.Right-2, rect.Y+3));
			brush2.Dispose(); pen.Dispose(); pen2.Dispose();

			//Draw text
			DrawText(g, clip);
			DrawImage(g, clip);
		}
		
		private void DrawBackground_Test(Graphics g, Rectangle clip)
		{
		}

		/// <summary>
		/// BackColor fills the whole rectangle first, so the chamfered corners outside the polygon
		/// show BackColor. The gradient polygon is then drawn over it.
		/// </summary>
		private void DrawBackground_Common(Graphics g, Rectangle clip)
		{
			Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
			//Fill with baseColor, constant color
			Brush bb = new SolidBrush(this.BackColor);
			g.FillRectangle(bb, rect);
			bb.Dispose(); bb = null;
			
			Color m_BackgroundBaseColor = BackgroundBaseColor;
			//Fill with baseColor, variable color by mouse action
			if (this.ButtonState == TMButtonState.Normal || !this.Enabled)
				m_BackgroundBaseColor = Color.LightGray;
			Color[] clr_color1 = null;
			float[] clr_Relative1 = null;
			// Pushed uses a gradient that is symmetric from top to bottom. Other states run a
			// single sweep from the white-blended top to the dark-blended bottom.
			if (this.ButtonState == TMButtonState.Pushed)
			{
				clr_color1 = new Color[6]
				{
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 80),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 50),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.Black, 0),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.Black, 0),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 50),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 80)
				};
				clr_Relative1 = new float[] { 0.0f, 0.05f, 0.4f, 0.6f, 0.95f, 1.0f } ;
			}
			else
			{
				Color clr_border_dark = Color.FromArgb(20, 20, 20);
				clr_color1 = new Color[6]
				{
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 80),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 60),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 20),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, Color.White, 0),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, clr_border_dark, 10),
					ALVIRIO.Win.Util.WinUtil.Blend(m_BackgroundBaseColor, clr_border_dark, 7)
				};
				clr_Relative1 = new float[] { 0.0f, 0.35f, 0.6f, 0.75f, 0.9f, 1.0f } ;
			}
			System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend();
			blend.Colors = clr_color1;
			blend.Positions = clr_Relative1; //비율
			System.Drawing.Drawing2D.LinearGradientBrush brush1 = new System.Drawing.Drawing2D.LinearGradientBrush(rect, this.BackColor, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			brush1.InterpolationColors = blend;

			// The same 12-point chamfered outline that DrawBorder and DrawInnerBorder_Common use,
			// so fill and borders line up exactly.
			System.Drawing.Point[] pts = GetBorderPoints_Common(0, 0, this.Width - 1, this.Height - 1);
			g.FillPolygon(brush1, pts);

			//Dispose
			brush1.Dispose(); brush1 = null;
		}

		/// <summary>
		/// 버튼의 테두리를 그린다.
		/// </summary>
		/// <param name="g"></param>
		private void DrawBorder(Graphics g, Rectangle clip)
		{
			// DrawLines leaves the path open, but the last point (1, 1) sits next to the first
			// point (1, 0), so the outline looks closed.
			Pen pen = new Pen(BorderColor);
			
			System.Drawing.Point[] pts = GetBorderPoints_Common(0, 0, this.Width - 1, this.Height - 1);
			g.DrawLines(pen, pts);
			
			pen.Dispose(); pen = null;
		}
		/// <summary>
		/// 버튼에 포커스 border를 그린다.
		/// </summary>
		private void DrawFocusedBorder(Graphics g, Rectangle clip)
		{
			// Draws only when the button has focus and FocusRectangleEnabled is true. The caller
			// passes the inset rectangle.
			if(this.Focused && FocusRectangleEnabled)
				ControlPaint.DrawFocusRectangle (g, clip, Color.Black, this.BackColor );
		}
		/// <summary>
		/// shadow 스타일의 inner border를 그린다.
		/// </summary>
		private void DrawInnerBorder_Common(Graphics g, Rectangle clip)
		{
			// The outline is shrunk by one pixel and drawn, then shrunk again and drawn, which
			// makes a 2 px gradient ring just inside the outer border. For a 100x30 button the
			// start point moves from (1, 0) to (2, 1) and then to (3, 2).
			if (!InnerBorderEnabled) return;

			Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);

			Color baseBorderColor = this.BackColor;
			switch (this.ButtonState)
			{
				case TMButtonState.Inactive:
					baseBorderColor = Color.Gray;
					break;
				case TMButtonState.Normal:
					if (this.Focused)
						baseBorderColor = InnerBorderColor_Focus;
					else
						baseBorderColor = InnerBorderColor;
					break;
				case TMButtonState.Pushed:
					// The pushed border comes from the focus colour blended toward black, whether
					// or not the button has focus.
					baseBorderColor = WinUtil.Blend(InnerBorderColor_Focus, Color.Black, 10);
					break;
				case TMButtonState.MouseOver:
					baseBorderColor = InnerBorderColor_MouseOver;
					break;
			}
			Color[] clr_color = null;
			float[] clr_Relative = null;
			if (this.ButtonState == TMButtonState.Pushed)
			{
				clr_color = new Color[6]
				{
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.Black, 20),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.Black, 10),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 0),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 50),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 85),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 90)
				};
				clr_Relative = new float[] { 0.0f, 0.20f, 0.5f, 0.6f, 0.9f, 1.0f } ;
			}
			else
			{
				clr_color = new Color[6]
				{
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 80),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 60),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 10),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.White, 0),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.Black, 20),
					WinUtil.Blend(baseBorderColor, System.Drawing.Color.Black, 30)
				};
				clr_Relative = new float[] { 0.0f, 0.20f, 0.5f, 0.6f, 0.9f, 1.0f } ;
			}
			System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend();
			blend.Colors = clr_color;
			blend.Positions = clr_Relative; //비율
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, this.BackColor, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			brush.InterpolationColors = blend;

			Pen pen = new Pen(brush);
			Point[] pts = GetBorderPoints_Common(0, 0, this.Width - 1, this.Height - 1);
			CreateContractBorder(1, ref pts);
			g.DrawLines(pen, pts);
			CreateContractBorder(1, ref pts);
			g.DrawLines(pen, pts);
			
			//Dispose
			pen.Dispose(); pen = null;
			brush.Dispose(); brush = null;
		}
		/// <summary>
		/// Flat 스타일의 inner border를 그린다.
		/// </summary>
		private void DrawInnerBorder_Test(Graphics g, Rectangle clip)
		{
			// The Test, Test2 and TestTab1 styles turn this off in InitializeDesign, so it shows
			// only if InnerBorderEnabled is set back to true afterwards.
			if (!InnerBorderEnabled) return;

			// DrawRectangle covers Width + 1 pixels, so this rectangle covers x 1 to Width - 2.
			// For a 100x30 button that is columns 1–98 and rows 1–28.
			Rectangle rect = new Rectangle(1, 1, this.Size.Width-3, this.Size.Height-3);
			Color baseBorderColor = Color.Empty;
			switch (this.ButtonState)
			{
				case TMButtonState.Inactive:
					baseBorderColor = Color.Gray;
					break;
				case TMButtonState.Normal:
					if (this.Focused)
						baseBorderColor = InnerBorderColor_Focus;
					else
						baseBorderColor = InnerBorderColor;
					break;
				case TMButtonState.Pushed:
					baseBorderColor = WinUtil.Blend(InnerBorderColor_Focus, Color.Black, 10);
					break;
				case TMButtonState.MouseOver:
					baseBorderColor = InnerBorderColor_MouseOver;
					break;
			}
			Pen pen = new Pen(baseBorderColor);
			g.DrawRectangle(pen, rect);
			pen.Dispose(); pen = null;
		}

		/// <summary>
		/// 버튼 이미지위에 캡션을 출력
		/// </summary>
		/// <param name="g"></param>
		private void DrawText(Graphics g, Rectangle clip)
		{
			//Draw Text
			Rectangle TextRect = GetTextDestinationRect();

			// The pushed (1, 1) shift applies only to these three styles. Tab styles keep their
			// text still when pressed.
			switch (_btnStyle)
			{
				case TMButtonStyle.Common:
				case TMButtonStyle.Test1:
				case TMButtonStyle.Test2:
					if (this.ButtonState == TMButtonState.Pushed && this.OffsetPressedContent)
						TextRect.Offset(1, 1);
					break;
				default:
					break;
			}

			// MeasureString is rounded and aligned by TextAlign, then _textDrawOffset is added.
			// For example, with MiddleCenter, a text rect of (5, 5, 90, 20) and 40x14 text, the
			// point is (30, 8); with offset (0, 2) the text is drawn at (30, 10).
			SizeF sizeString = g.MeasureString(this.Text, this.Font);
			Point ptText = CalculateLeftTopPos(this.TextAlign, TextRect, (int)Math.Round(sizeString.Width), (int)Math.Round(sizeString.Height));
			Point ptTextOffSet = this._textDrawOffset;
			Brush b = null;
			Brush c = null;
			// Normal and disabled states draw text in fixed colours (TestTab2 in ForeColor);
			// otherwise ForeColor is used while the button is hovered or pressed. Common draws a white copy one pixel down and right
			// first, then dark gray on top.
			if (this.ButtonState == TMButtonState.Normal || !this.Enabled)
			{
				switch(_btnStyle)
				{
					case TMButtonStyle.Common:
						b = new SolidBrush(Color.White);
						c = new SolidBrush(Color.FromArgb(50, 50, 50));
						g.DrawString(this.Text, this.Font, b, ptTextOffSet.X + ptText.X + 1, ptTextOffSet.Y + ptText.Y + 1);
						g.DrawString(this.Text, this.Font, c, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						b.Dispose(); b = null;
						c.Dispose(); c = null;
						break;
					case TMButtonStyle.Test1:
					case TMButtonStyle.Test2:
					case TMButtonStyle.TestTab1:
						b = new SolidBrush(System.Drawing.Color.FromArgb(206, 215, 222));
						g.DrawString(this.Text, this.Font, b, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						b.Dispose(); b = null;
						break;
					case TMButtonStyle.TestTab2:
						b = new SolidBrush(this.ForeColor);
						g.DrawString(this.Text, this.Font, b, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						b.Dispose(); b = null;
						break;
				}
			}
			else
			{
				Brush bb = new SolidBrush(this.ForeColor);
				switch(_btnStyle)
				{
					case TMButtonStyle.Common:
					case TMButtonStyle.TestTab1:
					case TMButtonStyle.TestTab2:
						// The shadow is drawn before the main text so the text covers it. Shadow
						// output depends on ShadowStyle and is nothing when it is None.
						DrawTextShadow(g, TextRect, ptText, ptTextOffSet);
						g.DrawString(this.Text, this.Font, bb, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						break;
					case TMButtonStyle.Test1:
						if(this.ButtonState != TMButtonState.Pushed)
							DrawTextShadow(g, TextRect, ptText, ptTextOffSet);
						g.DrawString(this.Text, this.Font, bb, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						break;
					// A pushed Test2 button draws plain white text with no shadow. Otherwise the
					// text gets a shadow and ForeColor like the other styles.
					case TMButtonStyle.Test2:
						if( this.ButtonState != TMButtonState.Pushed)
						{
							DrawTextShadow(g, TextRect, ptText, ptTextOffSet);
							g.DrawString(this.Text, this.Font, bb, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						}
						else
							g.DrawString(this.Text, this.Font, Brushes.White, ptTextOffSet.X + ptText.X, ptTextOffSet.Y + ptText.Y);
						break;
				}
				bb.Dispose(); bb = null;
			}
		}
		/// <summary>
		/// 텍스트의 그림자를 그린다.
		/// </summary>
		/// <param name="g"></param>
		private void DrawTextShadow(Graphics g, Rectangle rect, Point pt, Point opt)
		{
			Brush lightAreaBlackBrush = null;
			Brush darkAreaBlackBrush = null;

			switch (_ShadowStyle)
			{
				case TMButtonShadowStyle.Simple:
					g.DrawString(Text, Font, Brushes.Black, opt.X + pt.X + 1, opt.Y + pt.Y + 1);
					break;

				case TMButtonShadowStyle.Complex:
					lightAreaBlackBrush = new SolidBrush(Color.FromArgb(50, Color.Black));
					darkAreaBlackBrush = new SolidBrush(Color.FromArgb(20, Color.Black));

					// Render drop shadows around the text.
					g.DrawString(Text, Font, lightAreaBlackBrush, opt.X + pt.X, opt.Y + pt.Y + 1);
					g.DrawString(Text, Font, lightAreaBlackBrush, opt.X + pt.X + 1, opt.Y + pt.Y);
					g.DrawString(Text, Font, darkAreaBlackBrush, opt.X + pt.X + 1, opt.Y + pt.Y + 1);
					g.DrawString(Text, Font, darkAreaBlackBrush, opt.X + pt.X, opt.Y + pt.Y + 2);
					g.DrawString(Text, Font, darkAreaBlackBrush, opt.X + pt.X + 2, opt.Y + pt.Y);

					//Dispose
					lightAreaBlackBrush.Dispose(); lightAreaBlackBrush = null;
					darkAreaBlackBrush.Dispose(); darkAreaBlackBrush = null;
					break;
			}
		}
		private void DrawImageBorder(Graphics g, Rectangle ImageRect)
		{
			//옅은 그림자를 표시한다
			Rectangle ImgRect = ImageRect;
			if (ImageDropShadow)
			{
				//bottom edge
				Pen pen1 = new Pen(System.Drawing.Color.FromArgb(80, 0, 0, 0));
				Pen pen2 = new Pen(System.Drawing.Color.FromArgb(40, 0, 0, 0));
				g.DrawLine(pen1, new Point(ImgRect.Right, ImgRect.Bottom), new Point(ImgRect.Right + 1, ImgRect.Bottom));
				g.DrawLine(pen1, new Point(ImgRect.Right + 1, ImgRect.Top + 1), new Point(ImgRect.Right + 1, ImgRect.Bottom));
				g.DrawLine(pen2, new Point(ImgRect.Right + 2, ImgRect.Top + 2), new Point(ImgRect.Right + 2, ImgRect.Bottom + 1));
				g.DrawLine(pen1, new Point(ImgRect.Left + 1, ImgRect.Bottom + 1), new Point(ImgRect.Right, ImgRect.Bottom + 1));
				g.DrawLine(pen2, new Point(ImgRect.Left + 1, ImgRect.Bottom + 2), new Point(ImgRect.Right + 1, ImgRect.Bottom + 2));
				pen1.Dispose(); pen2.Dispose();
			}

			// The frame rectangle is grown by 1 px and outlined. The first one-pixel shrink is
			// drawn in black and the second in the gradient pen. For an image rect of (10, 10, 16,
			// 16), the grown rect is (9, 9, 18, 18) and the start point moves from (10, 9) to (11,
			// 10) and then to (12, 11).
			if (ImageBorderEnabled)
			{
				Color[] clr_color1 = null;
				float[] clr_Relative1 = null;
				Color baseBorderColor = ImageBorderColor;
				// A disabled button frames its image in LightGray instead of ImageBorderColor.
				if (!this.Enabled) baseBorderColor = Color.LightGray;
				clr_color1 = new Color[6]
				{
					WinUtil.Blend(baseBorderColor, Color.White, 40),
					WinUtil.Blend(baseBorderColor, Color.White, 20),
					WinUtil.Blend(baseBorderColor, Color.White, 30),
					WinUtil.Blend(baseBorderColor, Color.White, 0),
					WinUtil.Blend(baseBorderColor, Color.Black, 30),
					WinUtil.Blend(baseBorderColor, Color.Black, 70)
				};
				clr_Relative1 = new float[] { 0.0f, 0.20f, 0.5f, 0.6f, 0.9f, 1.0f } ;
				System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend();
				blend.Colors = clr_color1;
				blend.Positions = clr_Relative1; //비율
				System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(ImgRect, this.BackColor, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				brush.InterpolationColors = blend;

				//Draw pen and background
				Pen pen = new Pen(brush);
				Pen pen_border = new Pen(Color.Black);
				ImgRect.Inflate(1, 1);
				Point[] pts = GetBorderPoints_Common(ImgRect.Left, ImgRect.Top, ImgRect.Width, ImgRect.Height);
				CreateContractBorder(1, ref pts);
				g.DrawLines(pen_border, pts);
				CreateContractBorder(1, ref pts);
				g.DrawLines(pen, pts);

				//Dispose
				pen.Dispose(); pen = null;
				pen_border.Dispose(); pen_border = null;
				brush.Dispose(); brush = null;
			}
		}
		/// <summary>
		/// 버튼 이미지를 그린다.
		/// </summary>
		/// <param name="g"></param>
		private void DrawImage(Graphics g, Rectangle clip)
		{
			// Nothing is drawn when VisibleImage is off or the state has no image. The whole
			// source image is scaled into the destination rect, so with StretchImage it fills the
			// control.
			if (!this._drawImage)
				return;
			Image PaintImg = GetCurrentImage(this.ButtonState);
			if (PaintImg != null)
			{
				Rectangle rect = GetImageDestinationRect();
				if (this.ButtonState == TMButtonState.Pushed && this.OffsetPressedContent)
					rect.Offset(1, 1);
				if (StretchImage)
					g.DrawImage(PaintImg, rect, 0, 0, PaintImg.Width, PaintImg.Height, GraphicsUnit.Pixel);
				else
				{
					g.DrawImage(PaintImg, rect, 0, 0, PaintImg.Width, PaintImg.Height, GraphicsUnit.Pixel);
				}
				DrawImageBorder(g, rect);
			}
		}
		#endregion

		#region Etc Function
		/// <summary>
		/// text가 그려지는 영역을 반환.
		/// </summary>
		/// <returns></returns>
		private Rectangle GetTextDestinationRect()
		{
			Rectangle ImageRect = GetImageDestinationRect();
			Rectangle TextRect = new Rectangle(0, 0, 0, 0);
			switch (this.ImageAlign)
			{
				case ContentAlignment.BottomCenter:
					TextRect = new Rectangle(0, 0, this.Width, ImageRect.Top);
					break;
				case ContentAlignment.BottomLeft:
					TextRect = new Rectangle(0, 0, this.Width, ImageRect.Top);
					break;
				case ContentAlignment.BottomRight:
					TextRect = new Rectangle(0, 0, this.Width, ImageRect.Top);
					break;
				case ContentAlignment.MiddleCenter:
					TextRect = new Rectangle(0, ImageRect.Bottom, this.Width, this.Height - ImageRect.Bottom);
					break;
				case ContentAlignment.MiddleLeft:
					TextRect = new Rectangle(ImageRect.Right, 0, this.Width - ImageRect.Right, this.Height);
					break;
				case ContentAlignment.MiddleRight:
					TextRect = new Rectangle(0, 0, ImageRect.Left, this.Height);
					break;
				case ContentAlignment.TopCenter:
					TextRect = new Rectangle(0, ImageRect.Bottom, this.Width, this.Height - ImageRect.Bottom);
					break;
				case ContentAlignment.TopLeft:
					TextRect = new Rectangle(0, ImageRect.Bottom, this.Width, this.Height - ImageRect.Bottom);
					break;
				case ContentAlignment.TopRight:
					TextRect = new Rectangle(0, ImageRect.Bottom, this.Width, this.Height - ImageRect.Bottom);
					break;
			}
			// Example: a 60 px tall button with a 16 px image at TopCenter and Padding 5 puts the
			// image at y 5–21. The text rect is then (0, 21, W, 39), inset to (5, 26, W - 10, 29).
			TextRect.Inflate(-this.Padding, -this.Padding);
			return TextRect;
		}
		/// <summary>
		/// image가 그려지는 영역을 반환.
		/// </summary>
		/// <returns></returns>
		private Rectangle GetImageDestinationRect()
		{
			// Returns an empty rectangle when there is no image. StretchImage returns the whole
			// control and ignores Padding. Otherwise the image keeps its own size and is aligned
			// inside the control inset by Padding.
			if (!this._drawImage)
				return Rectangle.Empty;
			Rectangle ImageRect = new Rectangle(0, 0, 0, 0);
			Image PaintImg = GetCurrentImage(this.ButtonState);
			if (PaintImg != null)
			{
				if (StretchImage)
				{
					ImageRect.Width = this.Width;
					ImageRect.Height = this.Height;
				}
				else
				{
					ImageRect.Width = PaintImg.Width;
					ImageRect.Height = PaintImg.Height;

					Rectangle BtnRect = new Rectangle(0, 0, this.Width, this.Height);
					BtnRect.Inflate(-this.Padding, -this.Padding);
					Point ptImg = CalculateLeftTopPos(this.ImageAlign, BtnRect, PaintImg.Width, PaintImg.Height);
					ImageRect.Offset(ptImg);
				}
			}
			return ImageRect;
		}
		/// <summary>
		/// Picks the image for a state and falls back to ImageNormal. ImageFocused applies only in
		/// Normal state while focused. For Inactive with no ImageInactive, a grayscale copy of
		/// ImageNormal is stored in ImageInactive, and later Inactive paints use it.
		/// </summary>
		private Image GetCurrentImage(TMButtonState btnState)
		{
			Image RetImg = this.ImageNormal;
			switch (btnState)
			{
				case TMButtonState.Normal:
					if (this.Focused && this.ImageFocused != null)
						RetImg = this.ImageFocused;
					break;
				case TMButtonState.MouseOver:
					if (ImageMouseOver != null)
						RetImg = ImageMouseOver;
					break;
				case TMButtonState.Pushed:
					if (ImagePressed != null)
						RetImg = ImagePressed;
					break;
				case TMButtonState.Inactive:
					if (ImageInactive != null)
						RetImg = ImageInactive;
					else
					{
						if(RetImg != null)
							ImageInactive = ConvertToGrayscale(new Bitmap(ImageNormal));
						RetImg = ImageNormal;
					}
					break;
			}
			return RetImg;
		}
		//그레이 스케일로 변환 이미지를 반환
		public Bitmap ConvertToGrayscale(Bitmap src)
		{
			Bitmap dest = new Bitmap(src.Width, src.Height);
			for (int y = 0; y < dest.Height; y++)
				for (int x = 0; x < dest.Width; x++)
				{
					Color c = src.GetPixel(x, y);
					int gray = (int)((c.R * .3) + (c.G * .59) + (c.B * .11));
					dest.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
				}

			return dest;
		}
		/// <summary>
		/// Returns the top-left point for content of the given size, aligned within rect, in the
		/// same coordinates as rect. Centring uses integer division, so (90 - 41) / 2 gives 24.
		/// Content larger than rect gives a negative offset and extends past the left or top edge.
		/// </summary>
		private Point CalculateLeftTopPos(ContentAlignment Alignment, Rectangle rect, int nWidth, int nHeight)
		{
			Point pt = new Point(0, 0);
			switch (Alignment)
			{
				case ContentAlignment.BottomCenter:
					pt.X = (rect.Width - nWidth) / 2;
					pt.Y = rect.Height - nHeight;
					break;
				case ContentAlignment.BottomLeft:
					pt.X = 0;
					pt.Y = rect.Height - nHeight;
					break;
				case ContentAlignment.BottomRight:
					pt.X = rect.Width - nWidth;
					pt.Y = rect.Height - nHeight;
					break;
				case ContentAlignment.MiddleCenter:
					pt.X = (rect.Width - nWidth) / 2;
					pt.Y = (rect.Height - nHeight) / 2;
					break;
				case ContentAlignment.MiddleLeft:
					pt.X = 0;
					pt.Y = (rect.Height - nHeight) / 2;
					break;
				case ContentAlignment.MiddleRight:
					pt.X = rect.Width - nWidth;
					pt.Y = (rect.Height - nHeight) / 2;
					break;
				case ContentAlignment.TopCenter:
					pt.X = (rect.Width - nWidth) / 2;
					pt.Y = 0;
					break;
				case ContentAlignment.TopLeft:
					pt.X = 0;
					pt.Y = 0;
					break;
				case ContentAlignment.TopRight:
					pt.X = rect.Width - nWidth;
					pt.Y = 0;
					break;
			}
			pt.X += rect.Left;
			pt.Y += rect.Top;
			return pt;
		}
		private void CreateRegion(int nContract)
		{
		}
		/// <summary>
		/// Shrinks a 12-point outline from GetBorderPoints_Common by nPixel toward its inside,
		/// changing the array in place. Each index is moved in the direction of its corner. For a
		/// 99x29 outline, point 0 moves from (1, 0) to (2, 1) and point 4 from (99, 28) to (98,
		/// 27). An array shorter than 12 points throws.
		/// </summary>
		private void CreateContractBorder(int nPixel, ref Point[] pts)
		{
			int n = nPixel;
			pts[0].X += n;
			pts[0].Y += n;

			pts[1].X -= n;
			pts[1].Y += n;

			pts[2].X -= n;
			pts[2].Y += n;

			pts[3].X -= n;
			pts[3].Y += n;

			pts[4].X -= n;
			pts[4].Y -= n;

			pts[5].X -= n;
			pts[5].Y -= n;

			pts[6].X -= n;
			pts[6].Y -= n;

			pts[7].X += n;
			pts[7].Y -= n;

			pts[8].X += n;
			pts[8].Y -= n;

			pts[9].X += n;
			pts[9].Y -= n;

			pts[10].X += n;
			pts[10].Y += n;

			pts[11].X += n;
			pts[11].Y += n;
		}
		/// <summary>
		/// 버튼의 테두리 포인트를 반환합니다.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private System.Drawing.Point[] GetBorderPoints_Common(int xoff, int yoff, int width, int height)
		{
			int nOffX = width;
			int nOffY = height;
			Point[] retPts = new Point[]
			{
				new Point(1, 0),
				new Point(nOffX - 1, 0),
				new Point(nOffX - 1, 1),
				new Point(nOffX, 1),
				new Point(nOffX, nOffY - 1),
				new Point(nOffX - 1, nOffY - 1),
				new Point(nOffX - 1, nOffY),
				new Point(1, nOffY),
				new Point(1, nOffY - 1),
				new Point(0, nOffY - 1),
				new Point(0, 1),
				new Point(1, 1)
			};

			for (int ix = 0; ix < retPts.Length; ix++)
			{
				retPts[ix].X += xoff;
				retPts[ix].Y += yoff;
			}
			return retPts;
		}
		private void PointOffset(Point[] pnts, int xOffset, int yOffset)
		{
			for (int ix = 0; ix < pnts.Length; ix++)
			{
				pnts[ix].X += xOffset;
				pnts[ix].Y += yOffset;
			}
		}
		private Point[] GetPoints(Point[] pnts, int startIndex, int length)
		{
			Point[] retPts = new Point[length];
			for (int ix = 0; ix < length; ix++)
				retPts[ix] = pnts[ix+startIndex];
			return retPts;
		}
		/// <summary>
		/// Sets the width to the rounded measured text width plus twice the margin and keeps the
		/// height. For example, 43.6 px of text with a margin of 5 gives 54. Empty or null text
		/// leaves the size unchanged.
		/// </summary>
		protected void AutoResizeWidth()
		{
			if (this.Text == null || this.Text == string.Empty)
				return;
			// CreateGraphics creates the window handle if there is none yet, so this also works
			// when called from property setters before the button is shown.
			Graphics g = this.CreateGraphics();
			SizeF sizeText = g.MeasureString(this.Text, this.Font);
			g.Dispose();
			int nWidth = (int)Math.Round(sizeText.Width);
			this.Size = new Size(nWidth + _autoResizeXOff * 2, this.Size.Height);
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Cursor를 받았을 때(control영역에 진입)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter( EventArgs e )
		{
			base.OnMouseEnter(e);
			// Only the cursor changes on enter. The visual state becomes MouseOver on the first
			// OnMouseMove.
			if (this.Enabled) this.Cursor = System.Windows.Forms.Cursors.Hand;
		}
		/// <summary>
		/// 마우스가 눌려졌을 때(OnMouseDown)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Any mouse button presses the button. Capturing the mouse keeps move and up events
			// coming even after the pointer leaves the control.
			base.OnMouseDown(e);
			if (this.Enabled)
			{
				this.Capture = true;
				_capturingMouse = true;
				this.ButtonState = TMButtonState.Pushed;
				this.RePaint(); 
			}
		}
		/// <summary>
		/// 마우스가 Up되었을 때(OnMouseUp)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			// Capture is always released. The state returns to Normal even if the pointer is still
			// over the button, and the next mouse move sets MouseOver again.
			base.OnMouseUp (e);
			if (this.Enabled) 
				this.ButtonState = TMButtonState.Normal;

			_capturingMouse = false;
			this.Capture = false;
			this.RePaint(); 
		}
		/// <summary>
		/// Cursor를 받지 않았을 때(Control 범위 밖).
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave(e);
			// Ignored while the button is held, so dragging out of a pressed button does not reset
			// it. OnMouseMove shows it as Normal instead.
			if (!_capturingMouse)
			{
				if (this.Enabled)
				{
					this.ButtonState = TMButtonState.Normal;
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
				this.RePaint();
			}
		}
		/// <summary>
		/// 마우스가 움직일 때(OnMouseMove)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove(e);

			ptCurrent = new Point(e.X, e.Y);
			// While held, the state follows the pointer, Pushed inside and Normal outside, with a
			// repaint on every move. Otherwise only the first move into the button sets MouseOver
			// and repaints, so later moves do not repaint.
			if (this._capturingMouse)
			{
				Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
				ButtonState = TMButtonState.Normal;
				if (rect.Contains(e.X, e.Y))
					this.ButtonState = TMButtonState.Pushed;
				Capture = true;
				this.RePaint();
			}
			else
			{
				if (this.Enabled && this.ButtonState != TMButtonState.MouseOver)
				{
					this.ButtonState = TMButtonState.MouseOver;
					this.RePaint();
				}
			}
		}
		/// <summary>
		/// Control을 Disable/Enable 시켰을 때 처리.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Disabling drops any held press and capture and sets Inactive, which makes
			// GetCurrentImage choose or build the inactive image. Enabling returns to Normal.
			if (this.Enabled)
				this.ButtonState = TMButtonState.Normal;
			else
			{
				this._capturingMouse = false;
				this.Capture = false;
				this.ButtonState = TMButtonState.Inactive;
			}
			this.RePaint();
		}

		/// <summary>
		/// Focus를 잃었을 때.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			// Back to Normal and repainted, so the focus inner border, focus rectangle and focused
			// image give way to their unfocused forms.
			if (this.Enabled)
				this.ButtonState = TMButtonState.Normal;
			this.RePaint();
		}
		#endregion
	}
}
