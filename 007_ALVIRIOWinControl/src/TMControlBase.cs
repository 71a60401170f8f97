using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ALVIRIO.Win.Control
{
	/// @addtogroup ALVIRIO_Win_Control_BaseControl
	/// @{

	/// <summary>
	/// TeamMaster의 컨트롤들이 사용할 기본 컨트롤.
	/// </summary>
	public class TMControlBase : UserControl
	{
		#region 인스턴스 변수
		/// <summary>
		/// BackColor에 따른 Brush 객체.
		/// </summary>
		protected SolidBrush brhBackground = null;
		/// <summary>
		/// ForeColor에 따른 Brush 객체.
		/// </summary>
		protected SolidBrush brhForeground = null;
		/// <summary>
		/// 디자인 타임에 초기화 되었는지에 대한 플래그.
		/// </summary>
		protected bool bInitializeDesign = false;
		/// <summary>
		/// 텍스트에 대한 Offset 좌표.
		/// </summary>
		protected Point ptTextOffset = Point.Empty;
		#endregion

		#region 프로퍼티
		/// <summary>
		/// 텍스트에 대한 Offset 좌표.
		/// </summary>
		[Category( "레이아웃" )]
		public virtual Point TextOffset
		{
			get
			{
				return ptTextOffset;
			}
			set
			{
				ptTextOffset = value;
				RePaint();
			}
		}
		#endregion

		#region 인스턴스 변수
		protected IComponentChangeService _changeService = null;
		private System.ComponentModel.Container components = null;
		#endregion

		public TMControlBase()
		{
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, so
			// OnPaintBackground never erases first; ResizeRedraw repaints the whole client area on
			// every resize.
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );
		}
		/// <summary>
		/// Site를 재설정.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// Handlers are unhooked from the old site's service before the site changes;
				// GetService is looked up against the current site, so this must run before
				// base.Site is assigned.
				ClearChangeNotifications();
				base.Site = value;
				// The service is null when the new site is null or offers no change service;
				// RegisterChangeNotifications then does nothing.
				_changeService = (IComponentChangeService)GetService( typeof( IComponentChangeService ) );
				RegisterChangeNotifications();
			}
		}
		/// <summary>
		/// 사용하된 리소스를 해제.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				ClearChangeNotifications();
				if ( components != null )
				{
					components.Dispose();
				}
				if ( brhBackground != null )
				{
					brhBackground.Dispose();
					brhBackground = null;
				}
				if ( brhForeground != null )
				{
					brhForeground.Dispose();
					brhForeground = null;
				}

			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 초기화.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = Color.FromArgb( 235, 235, 235 );
			this.Font = new Font( "돋움", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ( (Byte)( 129 ) ) );
			this.Name = "TMControlBase";
		}
		/// <summary>
		/// 디자인에 사용할 객체들을 초기화.
		/// </summary>
		protected virtual void InitializeDesign()
		{
			brhBackground = new SolidBrush( BackColor );
			brhForeground = new SolidBrush( ForeColor );
		}
		/// <summary>
		/// 컨트롤 화면출력
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// Serializes painting on one Graphics object, because RePaint may call OnPaint
			// directly from a timer thread through CreateGraphics.
			lock ( e.Graphics )
			{
				//  화면출력 버퍼 작성
				if ( this.ClientRectangle.Width <= 0 ||
					this.ClientRectangle.Height <= 0 )
				{
					// A zero or negative size would make the Bitmap constructor throw, as happens
					// when the control is minimized or collapsed.
					return;
				}
				// Drawing goes to an off-screen bitmap the size of the client area and is copied
				// in one DrawImage call, so partial frames never show.
				Image imgBuffer = new Bitmap( this.ClientRectangle.Width, this.ClientRectangle.Height );
				Graphics gr_buffer = Graphics.FromImage( imgBuffer );
				Graphics grPaint = e.Graphics;

				//  버퍼에 그림
				InPaint( gr_buffer, e.ClipRectangle );

				//  버퍼를 화면으로 그림.
				grPaint.DrawImage( imgBuffer, this.ClientRectangle );

				//  리소스 해제
				imgBuffer.Dispose();
				imgBuffer = null;
				gr_buffer.Dispose();
				gr_buffer = null;
			}
		}
		protected void InPaint( Graphics gr )
		{
			InPaint( gr, this.ClientRectangle );
		}
		/// <summary>
		/// 버퍼에 컨트롤을 출력
		/// </summary>
		protected virtual void InPaint( Graphics gr, Rectangle clipRectangle )
		{
			// brhBackground is null until InitializeDesign or OnBackColorChanged has run, and
			// FillRectangle throws on a null brush, so subclasses must set it up before the first
			// paint.
			gr.FillRectangle( brhBackground, 0, 0, Width, Height );
		}
		/// <summary>
		/// 전체 출력.
		/// </summary>
		protected void RePaint()
		{
			// Returns without painting once disposed, because a timer callback can still arrive
			// after the handle has been destroyed.
			if ( !IsDisposed )
			{
				if ( InvokeRequired )
				{
					// Invoke blocks the calling thread until the UI thread has painted, so each
					// repaint finishes before the caller goes on.
					Invoke( new MethodInvoker( InvokeRePaint ) );
				}
				else
				{
					InvokeRePaint();
				}
			}
		}
		private void InvokeRePaint()
		{
			RePaint( ClientRectangle );
		}
		private void RePaint( Rectangle rect )
		{
			// Paints at once instead of invalidating, so the frame shows without waiting for
			// WM_PAINT. The Graphics from CreateGraphics is disposed once painted.
			using ( Graphics gr = CreateGraphics() )
				OnPaint( new PaintEventArgs( gr, rect ) );
		}
		/// <summary>
		/// 컨트롤의 BackColor가 변경되었을때 새로운 색상에 대한 Brush를 작성.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBackColorChanged( EventArgs e )
		{
			base.OnBackColorChanged( e );
			// The new brush is in place before the old one is disposed, so a paint running at the
			// same moment never sees a disposed brush.
			SolidBrush prev = brhBackground;
			brhBackground = new SolidBrush( BackColor );
			if ( prev != null )
			{
				prev.Dispose();
				prev = null;
			}
			//  전체 다시 그림
			this.Invalidate();
		}
		/// <summary>
		/// 컨트롤의 ForeColor가 변경되었을때 새로운 색상에 대한 Brush를 작성.
		/// </summary>
		protected override void OnForeColorChanged( EventArgs e )
		{
			base.OnForeColorChanged( e );
			SolidBrush prev = brhForeground;
			brhForeground = new SolidBrush( ForeColor );
			if ( prev != null )
			{
				prev.Dispose();
				prev = null;
			}
			//  전체 다시 그림
			this.Invalidate();
		}
		private void ClearChangeNotifications()
		{
			// Looks the service up again, not relying on _changeService, because the Site setter
			// calls this before the field is set.
			_changeService = (IComponentChangeService)GetService( typeof( IComponentChangeService ) );
			if ( _changeService != null )
			{
				_changeService.ComponentChanged -= new ComponentChangedEventHandler( OnComponentChanged );
				_changeService.ComponentChanging -= new ComponentChangingEventHandler( OnComponentChanging );
				_changeService.ComponentAdded -= new ComponentEventHandler( OnComponentAdded );
				_changeService.ComponentAdding -= new ComponentEventHandler( OnComponentAdding );
				_changeService.ComponentRemoved -= new ComponentEventHandler( OnComponentRemoved );
				_changeService.ComponentRemoving -= new ComponentEventHandler( OnComponentRemoving );
				_changeService.ComponentRename -= new ComponentRenameEventHandler( OnComponentRename );
			}
		}
		private void RegisterChangeNotifications()
		{
			if ( _changeService != null )
			{
				_changeService.ComponentChanged += new ComponentChangedEventHandler( OnComponentChanged );
				_changeService.ComponentChanging += new ComponentChangingEventHandler( OnComponentChanging );
				_changeService.ComponentAdded += new ComponentEventHandler( OnComponentAdded );
				_changeService.ComponentAdding += new ComponentEventHandler( OnComponentAdding );
				_changeService.ComponentRemoved += new ComponentEventHandler( OnComponentRemoved );
				_changeService.ComponentRemoving += new ComponentEventHandler( OnComponentRemoving );
				_changeService.ComponentRename += new ComponentRenameEventHandler( OnComponentRename );
			}
		}
		#region 컴포넌트 변경 감지 설정
		/// <summary>
		/// Empty hooks for subclasses; they are only raised while a designer site supplies an
		/// IComponentChangeService.
		/// </summary>
		protected virtual void OnComponentChanged( object sender, ComponentChangedEventArgs ce )
		{

		}
		protected virtual void OnComponentChanging( object sender, ComponentChangingEventArgs ce )
		{

		}
		protected virtual void OnComponentAdded( object sender, ComponentEventArgs ce )
		{

		}
		protected virtual void OnComponentAdding( object sender, ComponentEventArgs ce )
		{

		}
		protected virtual void OnComponentRemoved( object sender, ComponentEventArgs ce )
		{
			
		}
		protected virtual void OnComponentRemoving( object sender, ComponentEventArgs ce )
		{

		}
		protected virtual void OnComponentRename( object sender, ComponentRenameEventArgs ce )
		{

		}
		#endregion
	}
	/// @} // ALVIRIO_Win_Control_BaseControl 끝
}//namespace ALVIRIO.Win.Control
