using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls.GanttChart
{
	/// <summary>
	/// Summary description for Chart.
	/// </summary>
	public class Chart : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Width at the last rescale; ControlRePaint scales bars by the new width divided by this
		/// one.
		/// </summary>
		private int nLastWidth;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Chart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			nLastWidth = this.Size.Width;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Chart
			// 
			this.BackColor = System.Drawing.Color.FromArgb((System.Byte)235, (System.Byte)235, (System.Byte)235);
			this.Name = "Chart";
			this.Size = new System.Drawing.Size(496, 24);
			this.SizeChanged += new System.EventHandler(Chart_sizechange);
		}
		#endregion


		protected override void OnPaint(PaintEventArgs e)
		{
			System.Drawing.Pen	p		= new System.Drawing.Pen(Color.FromArgb(70,177,193));
			System.Drawing.Graphics	g		= System.Drawing.Graphics.FromHwnd(this.Handle);
			float	height = this.Size.Height;
			float   width = this.Size.Width; 
			// Fifteen equal hour columns; with CalHourLoc's offset of 8 the left edge is 08:00 and
			// the right edge 23:00.
			float   strokeSize  = width / 15.0f;

			for(int i = 1; i < 16; i ++)
			{
				g.DrawLine(p,i * strokeSize,1,i * strokeSize,height);
			}
			g.DrawLine(p,1,1,width,1);
			g.DrawLine(p,1,height -1,width,height -1);
			g.DrawLine(p,1,1,1,height);
			g.DrawLine(p,width -1,1,width -1 ,height);
			p.Dispose();
			g.Dispose();
		}

		private void Chart_sizechange(object sender, System.EventArgs e)
		{
			this.Invalidate();
			ControlRePaint();
		}

		private void ControlRePaint()
		{
			float width			= 0.0f;
			float xPos			= 0.0f;
			float chartWidth	= 0.0f;
			float chartXPos		= 0.0f;
			float changeWidth	= 0.0f;
			float changeXPos    = 0.0f;

			foreach(object o in this.Controls)
			{
				if(!o.GetType().Name.Equals("Button"))
					continue;
				try
				{
					Button ctr          = (Button)o;
					// A bar from Add keeps its unrounded place and width in Tag, so repeated
					// resizes scale from those and not from the last rounded bounds.
					RectangleF bar      = ctr.Tag is RectangleF ? (RectangleF)ctr.Tag : new RectangleF(ctr.Location, ctr.Size);
					width				= bar.Width;
					xPos                = bar.X;
					chartWidth			= this.Size.Width;
					chartXPos			= this.Location.X;
					// Growing from 496 to 992 doubles the ratio, so a bar at x=33 and 66 wide
					// moves to x=66 and becomes 132 wide.
					changeWidth			= width * (chartWidth / nLastWidth);
					changeXPos          = xPos  * (chartWidth / nLastWidth);
					ctr.Size			= new Size(Convert.ToInt32(changeWidth),ctr.Size.Height);
					ctr.Location		= new Point(Convert.ToInt32(changeXPos),ctr.Location.Y);
					ctr.Tag             = new RectangleF(changeXPos, bar.Y, changeWidth, bar.Height);
				}
				catch( Exception Ex)
				{
					throw Ex;
				}
			}
			// This must be stored after the loop so the next resize scales from the current width,
			// not the original one.
			nLastWidth = this.Size.Width;
		}


		public void Control_paint(object sender , System.Windows.Forms.PaintEventArgs  e)
		{
			this.Invalidate();
		}

		/// <summary>
		/// A bar is 21 high at y=3, which fits inside the default height of 24.
		/// </summary>
		public void Add(DateTime startDT,DateTime endDT)
		{
			Button button1		= new System.Windows.Forms.Button();
			button1.Size		= new System.Drawing.Size(CalSize (startDT , endDT),21);
			button1.Location	= new System.Drawing.Point(CalLoc(startDT),3);
			button1.FlatStyle	= System.Windows.Forms.FlatStyle.Flat;
			button1.BackColor	= System.Drawing.Color.FromArgb((System.Byte)125, (System.Byte)161, (System.Byte)213);
			button1.Tag			= new RectangleF(button1.Location, button1.Size);
			this.Controls.Add(button1);
			button1.BringToFront();
		}


		private int CalHourPos(int hourTime)
		{
			// A width of 496 gives 33.07 pixels an hour, the spacing of the drawn grid lines.
			float unitSize		= this.Size.Width / 15f;
			float calHourPos    = hourTime * unitSize;

			return Convert.ToInt32(calHourPos);
		}

		// calhour
		private int CalHourLoc(int hourTime)
		{
			float unitSize		= this.Size.Width / 15f;
			// For example, 09:30 is (9-8)*33.07 + 16.53, rounded 33 + 17 = 50 pixels from the left
			// at width 496.
			float calHourLoc    = (hourTime - 8) * unitSize;

			return Convert.ToInt32(calHourLoc);

		}
		// calminus
		private int CalMinPos(int minTime)
		{
			float unitSize		= this.Size.Width / 15f;
			float reminMinute   = minTime/60f;
			float calMinPos     = unitSize * reminMinute;

			return Convert.ToInt32(calMinPos);

		}
		//calloc
		private int CalLoc(DateTime nowTime)
		{
			return CalHourLoc(nowTime.Hour) + CalMinPos(nowTime.Minute);
		}
		// calsize
		private int CalSize(DateTime startTime, DateTime endTime)
		{
			// Only Hours and Minutes are used, so any whole days in the span do not add to the bar
			// length.
			TimeSpan sub = endTime.Subtract(startTime);
			return CalHourPos(sub.Hours) + CalMinPos(sub.Minutes);
		}

		public void Clear()
		{
			// The bars are disposed as well as removed.
			for(int i = Controls.Count - 1; i >= 0; i --)
				Controls[i].Dispose();
			Controls.Clear();
		}
	}
}
