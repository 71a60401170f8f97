/*
 * Draws an indeterminate progress bar: a strip of five gradient blocks slides left to right across
 * a gray track, while a box on the right shows the time since Start as minutes, seconds and
 * tenths. A 30 ms System.Timers timer moves the strip by PixelPerElapse pixels on each tick and
 * repaints through the base RePaint, which uses Invoke when it is called off the UI thread. A
 * second timer, one-shot and 60000 ms by default, is reachable only through the Elapsed event and
 * the Interval and AutoReset properties. Start and Stop run both timers and reset the strip
 * position. The strip image is cached and rebuilt on each resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Timers;
using System.Drawing.Drawing2D;

namespace ALVIRIO.Win.Control
{
	/// <summary>
	/// Progrss Bar.
	/// </summary>
	public sealed class TMProgressBar2 : TMControlBase
	{
		#region 인스턴스 변수

		/// @name 레이아웃 설정
		/// @{
		private int _textWidth = 60;
		/// <summary>
		/// Each of the five blocks in the strip image is 7 px wide with a 1 px gap between blocks,
		/// so the image is 5*7 + 4*1 = 39 px wide.
		/// </summary>
		private int _barWidth = 7;
		private int _barGap = 1;
		/// @}
		/// @name 레이아웃 설정 - 자동 즉시 생성.
		/// @{
		private long nBarXPos = -10000L;
		/// <summary>
		/// Pixels added to the strip position on every 30 ms tick, so 3 moves the strip about 100
		/// px per second.
		/// </summary>
		private int nPixelPerElapse = 3;
		/// <summary>
		/// Cached strip image, built by GetMovingBar on the first paint and on each resize. It is
		/// null when the control has no usable height.
		/// </summary>
		private Image _bar = null;
		private Pen penBorder = null;
		/// <summary>
		/// Bar area, computed during each paint. The strip is clipped to it and wraps around once
		/// it passes its width.
		/// </summary>
		private Rectangle _rctBar = Rectangle.Empty;
		private StringFormat fmtText = null;
		private PaddingEdges _fillPaddingEdge = null;
		/// <summary>
		/// Animation timer. Its Elapsed handler runs on a thread-pool thread, not the UI thread.
		/// </summary>
		private Timer _timer = null;
		/// @}
		/// @name 레이아웃 - 자동 주기 적용
		/// @{
		private Timer _elapsed = null;
		/// @}
		private DateTime oStartTime = DateTime.MinValue;
		/// <summary>
		/// Set by Start and cleared by Stop. InProgress and IsRun both return it.
		/// </summary>
		private bool bInProgress = false;
		private System.ComponentModel.Container components = null;
		#endregion

		#region 이벤트
		/// <summary>
		/// Passes subscribers to the one-shot timer, which Start arms and Stop disarms. Handlers
		/// run on that timer's thread, not the UI thread.
		/// </summary>
		public event ElapsedEventHandler Elapsed
		{
			add
			{
				_elapsed.Elapsed += value;
			}
			remove
			{
				_elapsed.Elapsed -= value;
			}
		}
		public double Interval
		{
			get
			{
				return _elapsed.Interval;
			}
			set
			{
				_elapsed.Interval = value;
			}
		}
		public bool AutoReset
		{
			get
			{
				return _elapsed.AutoReset;
			}
			set
			{
				_elapsed.AutoReset = value;
			}
		}
		#endregion

		public TMProgressBar2()
		{
			// Ticks every 30 ms and keeps repeating until Stop.
			_timer = new Timer( 30 );
			_timer.Elapsed += new ElapsedEventHandler( _timer_Elapsed );
			//  기본 주기를 30miliseconds로 지정.
			_timer.AutoReset = true;
			
			// Fires once, 60000 ms after Start, unless AutoReset is set to true.
			_elapsed = new Timer();
			_elapsed.Interval = 60000;
			_elapsed.AutoReset = false;

			// InitializeComponent sets the colors, which creates the brushes through the base
			// color-change handlers. InitializeDesign then adds the border pen and the text format
			// and sets the flag that InPaint waits for.
			InitializeComponent();
			InitializeDesign();
		}
		/// <summary>
		/// 사용한 자원의 해제.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}

				if ( _timer != null )
					_timer.Dispose();
				if ( _elapsed != null )
					_elapsed.Dispose();
				if ( _bar != null )
				{
					_bar.Dispose();
					_bar = null;
				}
				if ( penBorder != null )
				{
					penBorder.Dispose();
					penBorder = null;
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// 그라데이션으로 채운 테두리의 크기.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Category( "레이아웃" )]
		[Description( "그라데이션으로 채운 테두리의 크기." )]
		public PaddingEdges FillPaddingEdge
		{
			// Created on first read, so a paint or resize that runs before any designer value is
			// assigned still gets edges. All is set to 1 and then Left to 0.
			get
			{
				if ( _fillPaddingEdge == null )
				{
					_fillPaddingEdge = new PaddingEdges( this );
					_fillPaddingEdge.All = 1;
					_fillPaddingEdge.Left = 0;
				}
				return _fillPaddingEdge;
			}
		}
		[Browsable(false)]
		public bool InProgress
		{
			get
			{
				return bInProgress;
			}
		}
		/// <summary>
		/// 프로그레스바 이동 거리의 픽셀 수
		/// </summary>
		[Description( "프로그레스바 이동 거리의 픽셀 수" )]
		[Category( "동작" )]
		public int PixelPerElapse
		{
			get
			{
				return nPixelPerElapse;
			}
			set
			{
				nPixelPerElapse = value;
			}
		}
		[Browsable( false )]
		public bool IsRun
		{
			get
			{
				return bInProgress;
			}
		}
		[Browsable( false )]
		public string Time
		{
			get
			{
				// This value is returned until Start records a start time.
				string sRes = "00:00.0";
				if ( !oStartTime.Equals( DateTime.MinValue ) )
				{
					TimeSpan oSpan = DateTime.Now.Subtract( oStartTime );
					// Uses the Minutes component, so hours are dropped. Milliseconds/100 gives
					// tenths, so 75,350 ms elapsed gives "01:15.3".
					sRes = string.Format( "{0:00}:{1:00}.{2:0}", oSpan.Minutes, oSpan.Seconds, oSpan.Milliseconds / 100 );
				}
				return sRes;
			}
		}

		#region 컨트롤 초기화
		private void InitializeComponent()
		{
			this.BackColor = Color.White;
			this.Font = new Font( "돋움", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (System.Byte)( 129 ) ) );
			this.ForeColor = Color.FromArgb( 240, 240, 240 );
			this.Name = "TMProgressBar2";
			this.Size = new System.Drawing.Size( 230, 20 );
		}
		/// <summary>
		/// 디자인 타임에 초기화.
		/// </summary>
		protected override void InitializeDesign()
		{
			base.InitializeDesign();
			penBorder = new Pen( Color.FromArgb( 132, 130, 132 ) );
			fmtText = new StringFormat();
			fmtText.Alignment = StringAlignment.Center;
			bInitializeDesign = true;
		}
		#endregion

		#region 화면출력
		/// <summary>
		///  출력버퍼를이용한 깜빡임
		/// </summary>
		/// <param name="gr"></param>
		protected override void InPaint( Graphics gr, Rectangle clipRectangle )
		{
			// Skips painting until InitializeDesign has created the pen and text format used
			// below.
			if ( !bInitializeDesign )
			{
				return;
			}
			base.InPaint( gr, clipRectangle );
			int nPaddingLeft = FillPaddingEdge.Left;
			int nPaddingTop = FillPaddingEdge.Top;
			int nPaddingRight = FillPaddingEdge.Right;
			int nPaddingBottom = FillPaddingEdge.Bottom;
			// Fill area inside the padding. For example, the default 230x20 size with Top, Right
			// and Bottom 1 and Left 0 gives (0, 1, 229, 18).
			Rectangle rctFill = new Rectangle(
				nPaddingLeft,
				nPaddingTop,
				Width - (nPaddingLeft + nPaddingRight),
				Height - (nPaddingTop + nPaddingBottom) );
			// Time box at the right of the fill area, _textWidth wide. In the example above it
			// starts at 229 - 1 - 60 = 168 and is 17 px high.
			Rectangle rctTimeFill = new Rectangle(
				rctFill.Width - 1 - _textWidth,
				rctFill.Y,
				_textWidth,
				rctFill.Height - 1 );

			//  그라데이션으로 uiFill.
			LinearGradientBrush gbr = new LinearGradientBrush( ClientRectangle,
				Color.FromArgb( 218, 218, 218 ),
				Color.FromArgb( 139, 139, 139 ),
				LinearGradientMode.Vertical );
			gbr.SetSigmaBellShape( 1.0f );
			gr.FillRectangle( gbr, rctFill );
			//  테두리 표시
			gr.DrawRectangle( penBorder,
				rctFill.X, rctFill.Y, rctFill.Width - 1, rctFill.Height - 1 );
			//  시간 칸 분할 표시.
			using ( Pen pen = new Pen( Color.FromArgb( 123, 125, 123 ) ) )
				gr.DrawLine( pen,
					new Point( rctTimeFill.Left - 2, rctTimeFill.Top + 1 ),
					new Point( rctTimeFill.Left - 2, rctTimeFill.Bottom - 1 ) );
			using ( Pen pen = new Pen( Color.FromArgb( 206, 203, 206 ) ) )
				gr.DrawLine( pen,
					new Point( rctTimeFill.Left - 1, rctTimeFill.Top + 1 ),
					new Point( rctTimeFill.Left - 1, rctTimeFill.Bottom - 1 ) );

			//  시간표시
			string sTime = Time;
			// fmtText centers the time text horizontally, and its vertical position comes from the
			// measured text height plus 2 px.
			Size timeSize = gr.MeasureString( sTime, Font ).ToSize();
			int nTimeTop = ( rctFill.Height - timeSize.Height ) / 2;
			gr.DrawString( sTime,
				Font,
				brhForeground,
				new Rectangle( new Point( rctTimeFill.X, nTimeTop + 2 ), rctTimeFill.Size ),
				fmtText );

			//  움직이는 바의 이미지가 없으면 이미지 작성.
			if ( _bar == null )
				_bar = GetMovingBar( rctFill.Height - 4 );
			//  움직이는 공간 작성.
			_rctBar = rctFill;
			// The bar area leaves out the time box plus 6 px on the right and insets 2 px on the
			// other sides. In the example it is (2, 3, 163, 14), the same height as the strip
			// image.
			_rctBar.Width -= ( rctTimeFill.Width + 6 );
			_rctBar.Height -= 4;
			_rctBar.X += 2;
			_rctBar.Y += 2;
			//  디자인 타임에 모양 확인용 첫째 바 출력
			if ( DesignMode && _bar != null )
				gr.DrawImage( _bar, _rctBar.X, _rctBar.Y );
			// 움직이는 바 출력.
			gr.SetClip( _rctBar );
			if ( _bar != null )
			{
				// Once the strip passes the right edge it restarts just left of the bar area. With
				// X 2 and an image width of 39 the position becomes 2 - 40 = -38, so the strip
				// slides back in from the left.
				if ( nBarXPos > _rctBar.Width )
					nBarXPos = _rctBar.X - ( _bar.Width + 1 );
				gr.DrawImage( _bar, _rctBar.X + nBarXPos, _rctBar.Y );
			}
			//  gbr 리소스를 해제
			gbr.Dispose();
			gbr = null;
		}

		/// <summary>
		/// 진행바 표시를 위한 움직이는 바 생성
		/// </summary>
		/// <param name="ht"></param>
		/// <returns></returns>
		private Image GetMovingBar( int ht )
		{
			// No image is made when the strip would be under 1 px high or the control has no area.
			// Callers then skip drawing the strip.
			if ( !( ht >= 1 && ClientRectangle.Width > 0 && ClientRectangle.Height > 0 ) )
			{
				return null;
			}
			Image img = null;
			lock ( this )
			{
				LinearGradientBrush lbr1 = new LinearGradientBrush(
					this.ClientRectangle,
					Color.FromArgb( 198, 211, 181 ),
					Color.FromArgb( 89, 136, 89 ),
					LinearGradientMode.Vertical );
				lbr1.SetSigmaBellShape( 1.0f );
				LinearGradientBrush lbr2 = new LinearGradientBrush(
					this.ClientRectangle,
					Color.FromArgb( 198, 231, 165 ),
					Color.FromArgb( 82, 170, 82 ),
					LinearGradientMode.Vertical );
				lbr2.SetSigmaBellShape( 1.0f );
				LinearGradientBrush lbr3 = new LinearGradientBrush(
					this.ClientRectangle,
					Color.FromArgb( 206, 255, 156 ),
					Color.FromArgb( 57, 207, 49 ),
					LinearGradientMode.Vertical );
				lbr3.SetSigmaBellShape( 1.0f );
				LinearGradientBrush lbr4 = new LinearGradientBrush(
					this.ClientRectangle,
					Color.FromArgb( 198, 198, 198 ),
					Color.FromArgb( 129, 129, 129 ),
					LinearGradientMode.Vertical );
				lbr4.SetSigmaBellShape( 1.0f );

				//  8픽셀에 6픽셀씩 진한 부분 5개로 40픽셀.
				int width = 39;
				// The gray lbr4 gradient fills the whole image first, so it shows through the 1 px
				// gaps between blocks.
				img = new Bitmap( width, ht );
				Graphics imgGr = Graphics.FromImage( img );
				imgGr.FillRectangle( lbr4, 0, 0, width, ht );
				Rectangle rctBar = new Rectangle( 0, 0, _barWidth, ht );
				Pen penGreen = new Pen( Color.FromArgb( 57, 207, 49 ) );
				imgGr.FillRectangle( lbr1, rctBar );
				// Each offset moves the block by its width plus the gap, giving left edges 0, 8,
				// 16, 24 and 32. The brushes run lbr1, lbr2, lbr3, lbr2, lbr1, with lbr3 in the
				// middle.
				rctBar.Offset( rctBar.Width + _barGap, 0 );
				imgGr.FillRectangle( lbr2, rctBar );
				rctBar.Offset( rctBar.Width + _barGap, 0 );
				imgGr.FillRectangle( lbr3, rctBar );
				rctBar.Offset( rctBar.Width + _barGap, 0 );
				imgGr.FillRectangle( lbr2, rctBar );
				rctBar.Offset( rctBar.Width + _barGap, 0 );
				imgGr.FillRectangle( lbr1, rctBar );
				imgGr.Dispose();
				lbr1.Dispose();
				lbr2.Dispose();
				lbr3.Dispose();
				lbr4.Dispose();
				penGreen.Dispose();
				imgGr = null;
				lbr1 = null;
				lbr2 = null;
				lbr3 = null;
				lbr4 = null;
				penGreen = null;
			}
			return img;
		}
		#endregion
		/// <summary>
		/// 컨트롤의 크기가 변경되었을때 그림을 다시 그림.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged( EventArgs e )
		{
			int nPaddingLeft = FillPaddingEdge.Left;
			int nPaddingTop = FillPaddingEdge.Top;
			int nPaddingRight = FillPaddingEdge.Right;
			int nPaddingBottom = FillPaddingEdge.Bottom;
			Rectangle rctFill = new Rectangle( nPaddingLeft, nPaddingTop,
				Width - ( nPaddingLeft + nPaddingRight ),
				Height - ( nPaddingTop + nPaddingBottom ) );

			// The image is rebuilt for the new height on every resize; the previous image is
			// disposed first.
			if ( _bar != null )
				_bar.Dispose();
			// Uses the same fill height minus 4 as InPaint, so the cached image fits the bar area
			// after the resize.
			_bar = GetMovingBar( rctFill.Height - 4 );
			base.OnSizeChanged( e );
		}
		public void Start()
		{
			// A second Start while running is ignored, so the clock and the strip position are not
			// reset.
			if ( bInProgress )
			{
				return;
			}
			bInProgress = true;
			oStartTime = DateTime.Now;
			// Puts the strip at the left edge of the bar area.
			nBarXPos = 0;
			_timer.Start();
			_elapsed.Start();
		}
		public void Stop()
		{
			_elapsed.Stop();
			_timer.Stop();
			// Moves the strip far outside the clip, so the repaint below shows an empty track.
			nBarXPos = -10000;
			bInProgress = false;
			RePaint();
		}

		/// <summary>
		/// Interlocked.Add makes the 64-bit position update atomic, because this handler runs on
		/// the timer thread.
		/// </summary>
		private void _timer_Elapsed( object sender, ElapsedEventArgs e )
		{
			//  막대기가 이동하도록.
			System.Threading.Interlocked.Add( ref nBarXPos, nPixelPerElapse );
			// RePaint checks InvokeRequired and hands the paint to the UI thread.
			RePaint();
		}
	}
}
