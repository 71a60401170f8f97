/*
 * Paints a fixed-colour panel: a one-pixel border, a vertical six-colour gradient inside it,
 * paired vertical separator lines at the x positions in Separators, and each entry of Texts drawn
 * on one shared row. InitializeDesign builds the border pen and the colour blend and then sets
 * bInitializeDesign. InPaint draws nothing until that flag is set. Changing LineAlignment, or a
 * designer change to Separators, Texts or TextOffset, triggers a repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using ALVIRIO.Common.Entity;
using ALVIRIO.Win.Util;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ALVIRIO.Win.Control
{
	/// <summary>
	/// TMSpanTable3!
	/// </summary>
	public sealed class TMSpanTable3 : ALVIRIO.Win.Control.TMControlBase
	{
		#region 1. 전역 변수
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Client-pixel x positions of the separators. It is created on first read of Separators,
		/// so it is never null once read.
		/// </summary>
		Int32Collection _seps = null;

		Pen penBorder = null;
		Color[] clrGradient = null;
		float[] fGradientPos = null;
		/// <summary>
		/// Reset to ClientRectangle and shrunk by 2 pixels on every paint. DrawSeparators reads it,
		/// so it must be called after the shrink.
		/// </summary>
		Rectangle _area = Rectangle.Empty;

		Color clrBorder = Color.Empty;

		/// <summary>
		/// Spreads the six gradient colours evenly from position 0 to position 1.
		/// </summary>
		ColorBlend _blend = null;

		System.Drawing.StringAlignment	_lineAlignment = StringAlignment.Center;

		TMSpanTableTextCollection 		_texts = null;
		#endregion

		#region 2. DesignTime
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			Category("레이아웃")]
		public Int32Collection Separators
		{
			get
			{
				if( _seps == null ) _seps = new Int32Collection();
				return _seps;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			Category("레이아웃"),
			]
		public TMSpanTableTextCollection Texts 
		{
			get 
			{
				if( _texts == null ) 
					_texts = new TMSpanTableTextCollection();

				return _texts;	
			}
		}

		[Category("모양"),
		]
		public StringAlignment LineAlignment
		{
			get { return _lineAlignment; }
			set 
			{ 
				_lineAlignment = value;
				Invalidate();
			}
		}
		#endregion 

		#region 3. 생성자, 소멸자
		public TMSpanTable3()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Shifts text 2 pixels down from the y that LineAlignment computes.
			ptTextOffset = new Point( 0, 2);
			InitializeDesign();
		}
		#endregion

		#region 4.1 PAINT This label
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// The pen is set to null after disposal, so a second Dispose call skips it.
				if( penBorder != null )
				{
					penBorder.Dispose();
					penBorder = null;
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			this.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(99)), ((System.Byte)(101)), ((System.Byte)(49)));
			this.Name = "TMSpanTable3";
			this.Size = new System.Drawing.Size(234, 27);
		}
		#endregion

		#region 4.2 INIT DESIGN
		protected override void InitializeDesign()
		{
			base.InitializeDesign();

			clrBorder = Color.FromArgb(206,195,195);
			clrGradient = new Color [] {
										   Color.FromArgb(247, 243, 231),
										   Color.FromArgb(247, 239, 231),
										   Color.FromArgb(239, 235, 222),
										   Color.FromArgb(239, 231, 222),
										   Color.FromArgb(231, 227, 214),
										   Color.FromArgb(231, 223, 214)
									   };
			fGradientPos = new float[]{0,0.2f, 0.4f, 0.6f, 0.8f, 1};

			penBorder = new Pen( clrBorder );

			_blend = new ColorBlend();
			_blend.Colors = clrGradient;
			_blend.Positions = fGradientPos;

			_area = this.ClientRectangle;

			bInitializeDesign = true;
		}
		#endregion 

		#region Overridden On Paint
		protected override void InPaint( Graphics g, Rectangle clipRectangle)
		{
			// Before InitializeDesign runs, penBorder and _blend are still null, so painting would
			// fail.
			if( !bInitializeDesign ) return;

			base.InPaint( g, clipRectangle);

			_area = ClientRectangle;

			// One is subtracted because DrawRectangle's outline covers Width+1 by Height+1 pixels.
			g.DrawRectangle( penBorder, _area.X, _area.Y, _area.Width - 1, _area.Height - 1);

			// For the default 234x27 size, the fill area becomes (2,2,230,23).
			_area.Inflate(-2,-2);

			// Both end colours are replaced by InterpolationColors on the next line, so the
			// BackColor value does not show.
			LinearGradientBrush brhBkColor = new LinearGradientBrush(_area, this.BackColor, this.BackColor, LinearGradientMode.Vertical);
			brhBkColor.InterpolationColors = _blend;

			g.FillRectangle( brhBkColor, _area);

			if( Separators.Count > 0)
				DrawSeparators(g);

			brhBkColor.Dispose();
			brhBkColor = null;

			if( Texts.Count <= 0 ) return;

			// Only the first text is measured, and its height sets the y for every text.
			SizeF size = g.MeasureString( Texts[0].Text, Font );
			Size szText = new Size((int)Math.Round(size.Width), (int)Math.Round(size.Height));

			int x = 0;
			int y = 0;
			switch ( _lineAlignment )
			{
				case StringAlignment.Near:
					y = ptTextOffset.Y;
					break;
				case StringAlignment.Center:
					// For example, a Height of 27 and a text height of 12 give (27-12)/2 + 2 = 9.
					y = ((this.Height - szText.Height)/2) + ptTextOffset.Y;
					break;
				case StringAlignment.Far:
					y = this.Height - szText.Height + ptTextOffset.Y;
					break;
			}

			foreach( TMSpanTableText text in Texts )
			{
				// Each x is computed from its own XOffset, not from the previous text's width, so
				// texts can overlap.
				x =  ptTextOffset.X + text.XOffset ;
				g.DrawString( text.Text, this.Font, brhForeground, x, y ); 
			}
		}

		private void DrawSeparators( Graphics gr  )
		{
			foreach( int x in Separators )
			{
				// A dark line at x and a white line at x+1 run from 2 pixels below the inner top
				// to 3 pixels above the inner bottom. With the default size, that is y=4 to y=22.
				using ( Pen pen = new Pen(Color.FromArgb(189, 182, 173)) )
					gr.DrawLine( pen, new Point(x, _area.Top + 2), new Point(x, _area.Bottom - 3));
				using ( Pen pen = new Pen(Color.White) )
					gr.DrawLine( pen, new Point(x + 1, _area.Top + 2), new Point(x + 1, _area.Bottom - 3));
			}
		}

		protected override void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
		{
			base.OnComponentChanged (sender, ce);

			if( ce.Component != null && ce.Member != null )
			{
				// Only these three member names force a repaint here; any other member change is
				// left to the base class.
				if( ce.Member.Name.Equals("Separators") || ce.Member.Name.Equals("Texts") || ce.Member.Name.Equals("TextOffset"))
					RePaint();
			}
		}
		#endregion
	}
}
