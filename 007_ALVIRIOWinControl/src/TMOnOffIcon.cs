#region Imported Namespaces

using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ALVIRIO.Win.Control
{
	///////////////////////////////////////////////////////////////////////////////
	public class TMOnOffIcon : System.Windows.Forms.UserControl
	{
		///////////////////////////////////////////////////////////////////////////////
		private System.ComponentModel.IContainer components = null;
		private Rectangle rcIcon ;
		private Image imgOnIcon;
		private Image imgOffIcon;
		private int nSleep = 500;
		private bool bToggle = false;
		private bool bContinue=false;
		private Thread tBlink=null;
		///////////////////////////////////////////////////////////////////////////////
		public TMOnOffIcon()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			// Ends the blink loop so it does not outlive the control, waking it from its sleep or
			// its wait on the UI thread.
			bContinue=false ;
			if (tBlink!=null) tBlink.Interrupt();
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		///////////////////////////////////////////////////////////////////////////////
		// NOTE: The following procedure is required by the Windows.Forms Designer.
		// It can be modified using the Windows.Forms Designer.
		// Do not modify it using the code editor.
		///////////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
			this.Name = "TMOnOffIcon" ;
		}
		#endregion
		public Image OnIcon
		{
			get
			{
				return imgOnIcon ;
			}
			set
			{
				imgOnIcon= value;
				// Setting one image also fills the other if it is unset, so a single image shows
				// steadily.
				if (imgOffIcon==null) imgOffIcon=value;
				// The control is always sized to OnIcon, whichever property was set.
				rcIcon = new Rectangle(0, 0, imgOnIcon.Size.Width,imgOnIcon.Size.Height) ;
				this.Size = new System.Drawing.Size(rcIcon.Width, rcIcon.Height) ;
				this.Invalidate() ; 			}
		}
		public Image OffIcon
		{
			get
			{
				return imgOffIcon ;
			}
			set
			{
				imgOffIcon= value;
				if (imgOnIcon==null) imgOnIcon=value;
				// OffIcon's own size is ignored once OnIcon exists.
				rcIcon = new Rectangle(0, 0, imgOnIcon.Size.Width,imgOnIcon.Size.Height) ;
				this.Size = new System.Drawing.Size(rcIcon.Width, rcIcon.Height) ;
				this.Invalidate() ; 			}
		}
		public int Sleep
		{
			get
			{
				return nSleep ;
			}
			set
			{
				nSleep= value;
			}
		}
		
		private void Repaint(){
			if (imgOnIcon!=null && imgOffIcon!=null){
				Graphics g1 =this.CreateGraphics() ;
				// Drawing goes to an off-screen bitmap and is copied to the control in one
				// DrawImage, which avoids flicker.
				Image img= new Bitmap(rcIcon.Width, rcIcon.Height) ;
				Graphics g= Graphics.FromImage(img) ;					    
				g.TranslateTransform(-rcIcon.X , -rcIcon.Y) ;	
				g.SetClip(rcIcon);

				// Every repaint while running flips bToggle, including paints triggered by
				// OnPaint. With Sleep at 500, each image shows for about 500 ms. When stopped, the
				// control always shows OnIcon.
				if (bContinue)
				{
					bToggle=!bToggle;
					g.DrawImageUnscaled(bToggle?imgOnIcon:imgOffIcon, 0, 0) ;			
				}
				else
				{
					g.DrawImageUnscaled(imgOnIcon, 0, 0) ;			
				}
				
				g.Dispose() ;
				g1.DrawImage(img, rcIcon) ;
				g1.Dispose() ;
				img.Dispose();
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		protected override void OnPaint( PaintEventArgs e )
		{
			Repaint();

		}
		public void Start(){
			bContinue=true ;
			// Each call starts another thread running Run; the thread of an earlier call ends at
			// its next wait, so only one thread blinks.
			if (tBlink!=null) tBlink.Interrupt();
			tBlink=new Thread(new System.Threading.ThreadStart(this.Run)); 
			tBlink.IsBackground=true ;
			tBlink.Start(); 
		}
		public void Stop(){
			// The loop ends after its current sleep. Invalidate then redraws the steady OnIcon.
			bContinue=false ;
			this.Invalidate() ;
		}
		private void Run(){
			MethodInvoker mi= new MethodInvoker(this.Repaint);
			try 
			{ 
				while (bContinue) 
				{
					// Invoke runs Repaint on the control's UI thread and blocks until it returns. Until
					// the control has a window (Start before its form is shown) there is no UI thread
					// to run it on, and the blinking waits.
					if (this.IsHandleCreated) this.Invoke(mi);
					System.Threading.Thread.Sleep(nSleep); 
				}
			} 
			catch ( System.Threading.ThreadInterruptedException ) 
			{} 
			catch (Exception e) 
			{ 
				// Any other exception ends the blinking and is shown in a message box, for example
				// Invoke on a disposed control.
				MessageBox.Show(e.ToString()); 
			} 
		}

	}
}
