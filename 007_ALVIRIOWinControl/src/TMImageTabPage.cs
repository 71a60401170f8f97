/*
 * Draws one page of a tab control on the owning TMImageTabControl's surface, and owns a docked
 * Panel that holds the page's content control. Assigning Parent adds that panel to the parent,
 * builds the pens and brushes, and repaints. Most property setters then repaint straight away
 * through the parent's Graphics. OnPaint first lays the tab out as a left-side tab: a button
 * rectangle with a sloped head and tail. GetTab then rotates or mirrors every shape for the
 * parent's Alignment, and Offset moves it past the previous page's tab. The button rectangle kept
 * from the last paint serves both the next page's layout and hit tests through Contain.
 */
namespace ALVIRIO.Win.Control
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections;
	using System.ComponentModel.Design.Serialization;
	using ALVIRIO.Win.Util;

	[ToolboxItem(false), DesignTimeVisible(false)]
	public class TMImageTabPage : System.ComponentModel.Component
	{
    
		#region Properties

		#region Fields

		/// <summary>
		/// The owning tab control; it stays null until Parent is assigned, and most members return
		/// empty values or draw nothing while it is null.
		/// </summary>
		TMImageTabControl _parent = null;
		string _name = string.Empty;
		string _text = string.Empty;

		/// <summary>
		/// Set by InitializeDesign once the pens and brushes exist; OnPaint draws nothing until
		/// then.
		/// </summary>
		bool bInitializeDesign = false;
		
		bool bVisible = true;
		bool bEnabled = true;
		bool bSelected = false;

		/// <summary>
		/// Added to the previous tab's far edge when placing this tab, so the default of -4 makes
		/// neighbouring tabs overlap by four pixels.
		/// </summary>
		int	nTabOffset = -4;

		Point ptTextOffset = new Point(4, 0);
		
		/// <summary>
		/// Tab and text bounds as computed by the last OnPaint; they stay Empty until the first
		/// paint with a parent.
		/// </summary>
		Rectangle rctButton = Rectangle.Empty;
		Rectangle rctText = Rectangle.Empty;

		Color clrBorder = Color.Empty;
		Color clrAccent = Color.Empty;
		
		Pen pBorder = null;
		Pen pAccent = null;
		
		SolidBrush brhBackground = null;
		SolidBrush brhForeground = null;

		/// <summary>
		/// Content host; it is added to whichever parent the page has and docked to fill it, and
		/// Selected brings it to the front.
		/// </summary>
		Panel _control = new Panel();

		IComponentChangeService _changeService = null;
		#endregion
        
		#region Parent
		[RefreshProperties(RefreshProperties.All)]
		public TMImageTabControl Parent 
		{
			get { return _parent; }
			set
			{
				// Three cases. Clearing detaches the panel and invalidates the old parent. A first
				// or different parent receives the panel and fresh drawing objects. Assigning the
				// current parent again only repaints. Clearing an already empty parent does
				// nothing.
				if ( value == null && _parent != null )
				{
					if ( _parent.Controls.Contains(_control) )
						_parent.Controls.Remove(_control);

					_parent.Invalidate();
					_parent = null;
				}
				else if ( value != null )
				{
					if ( _parent == null )
					{
						_parent = value;

						_parent.Controls.Add(_control);
						_control.Dock = DockStyle.Fill;
						// InitializeDesign reads the parent's colours, so it has to run after
						// _parent is assigned.
						InitializeDesign();
					}
					else if ( !_parent.Equals(value) )
					{
						// The panel leaves the old parent before joining the new one, and the old
						// parent is invalidated so the departed tab is redrawn away there.
						if ( _parent.Controls.Contains(_control) )
							_parent.Controls.Remove(_control);
				
						_parent.Invalidate();
				
						_parent = value;
						
						_parent.Controls.Add(_control);
						_control.Dock = DockStyle.Fill;
						InitializeDesign();
					}
					
					RePaint();
				}
			}
		}
		#endregion

		#region Name
		[Browsable(false)]
		public string Name
		{
			get { return _name; }
			set 
			{
				_name = value; 
				// Ties the hosted panel's name to the page name, e.g. "Page1" gives "Page1+Panel".
				_control.Name = value + "+Panel";
			}
		}
		#endregion

		#region Visible
		[Category("동작")]
		public bool Visible
		{
			get { return bVisible; }
			set 
			{
				// Equal values return early so that repeated assignment does not repaint.
				if ( bVisible == value )
					return;
				
				bVisible = value;

				RePaint();
			}
		}			
		#endregion
		
		#region Enabled
		[Category("동작")]
		public bool Enabled
		{
			get { return bEnabled; }
			set 
			{
				if ( bEnabled == value )
					return;
				
				bEnabled = value;

				RePaint();
			}
		}
		#endregion
		
		#region Alignment
		[Category("동작")]
		public TabAlignment Alignment
		{
			get
			{
				// With no parent, a value outside the four defined alignments is returned. Every
				// switch on Alignment then matches no case, and the layout code yields empty
				// results.
				if ( _parent == null )
					return (TabAlignment)99;
				else
					return _parent.Alignment;
			}
			
		}
		#endregion
		
		#region Selected
		[Category("레이아웃")]
		public bool Selected 
		{
			get { return bSelected; }
			set
			{
				// Bringing the panel to the front is what shows this page's content, since every
				// page's panel fills the same parent.
				bSelected = value;

				if ( bSelected )
					_control.BringToFront();

				// Setting true calls into Parent, so a parent must be assigned first; setting
				// false only repaints.
				if ( value )
					Parent.UpdatePageTable("SELECTED", false, this);

				RePaint();
			}
		}
		#endregion

		#region ClientRectangle
		[Category("레이아웃")]
		public Rectangle ClientRectangle
		{
			get { return GetClientRectangle(); }
		}
		#endregion

		#region ButtonRectangle
		[Category("레이아웃")]
		public Rectangle ButtonRectangle
		{
			get { return rctButton; }
		}
		#endregion

		#region ParentRectangle
		[Category("레이아웃")]
		public Rectangle ParentRectangle
		{
			get 
			{ 
				if ( _parent == null )
					return Rectangle.Empty;
				else
					return _parent.ClientRectangle;
			}
		}
		#endregion
		
		#region Text
		[Category("모양")]
		public string Text
		{
			get { return _text; }
			set 
			{ 
				_text = value;

				RePaint();
			}
		}
		#endregion
		
		#region TextOffset
		[Category("모양")]
		public Point TextOffset
		{
			get { return ptTextOffset; }
			set 
			{ 
				ptTextOffset = value;

				RePaint();
			}
		}
		#endregion

		#region TabOffset
		[Category("모양")]
		public int TabOffset
		{
			get { return nTabOffset; }
			set 
			{ 
				nTabOffset = value;

				RePaint();
			}
		}
		#endregion
		#region Control
		public Control Control
		{
			// The page holds at most one content control, the first child of the panel.
			get { return ( _control.Controls.Count > 0 ) ? _control.Controls[0] : null; }
			set 
			{
				// Assigning replaces any current content; assigning null just empties the panel.
				if ( _control.Controls.Count > 0 )
					_control.Controls.Clear();
				
				if ( value != null )
					_control.Controls.Add(value);
			}
		}		
		#endregion
		
		#region Site
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// Clear out the existing change notifications
				// that are tied to Site...
				//
				ClearChangeNotifications();

				// Notify the base
				//
				base.Site = value;

				// Get the IComponentChangeService
				//
				_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
				
				// Re-register for change notifications.
				//
				RegisterChangeNotifications();
			}
		}
		#endregion

		#endregion
		
		#region Constructor/Destructor

		public TMImageTabPage()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Clean up change notifications
			//
			if( disposing )
			{
				ClearChangeNotifications();

				// The panel is taken out of the parent before it is disposed, so the parent's
				// control collection no longer lists it.
				if ( _parent != null && _parent.Controls.Contains(_control) )
					_parent.Controls.Remove(_control);
				_control.Dispose();

				// The drawing objects exist only once InitializeDesign has run, hence the null
				// checks.
				if ( pBorder != null ) { pBorder.Dispose(); pBorder = null; }
				if ( pAccent != null ) { pAccent.Dispose(); pAccent = null; }
				if ( brhBackground != null ) { brhBackground.Dispose(); brhBackground = null; }
				if ( brhForeground != null ) { brhForeground.Dispose(); brhForeground = null; }
			}

			base.Dispose (disposing);
		}
		#endregion
		
		#region Override methods
		/// <summary>
		/// Border and accent colours are fixed here. The background and text brushes take the
		/// parent's BackColor and ForeColor at the moment this runs.
		/// </summary>
		protected virtual void InitializeDesign()
		{
			clrBorder = Color.FromArgb(0, 48, 99);
			clrAccent = Color.FromArgb(165, 182, 198);

			// A new parent replaces the pens and brushes of the old one.
			if ( pBorder != null ) pBorder.Dispose();
			if ( pAccent != null ) pAccent.Dispose();
			if ( brhBackground != null ) brhBackground.Dispose();
			if ( brhForeground != null ) brhForeground.Dispose();

			pBorder = new Pen(clrBorder);
			pAccent = new Pen(clrAccent);

			brhBackground = new SolidBrush(_parent.BackColor);
			brhForeground = new SolidBrush(_parent.ForeColor);

			bInitializeDesign = true;
		}
		#endregion
		
		#region Graphics
		/// <summary>
		/// Returns the parent's Graphics object rather than creating a new one; RePaint disposes
		/// whatever this returns.
		/// </summary>
		protected Graphics CreateGraphics()
		{
			if ( _parent == null )
				return null;
			else
				return _parent.Graphics;
		}
		#endregion

		#region RePaint
		void RePaint()
		{
			// Repaints over the whole parent client area.
			RePaint(ParentRectangle);
		}

		void RePaint(Rectangle clipRect)
		{
			// The page is painted at once with the parent's Graphics instead of being invalidated.
			// With no parent there is nothing to paint on. The parent's Graphics is disposed once
			// painted.
			if ( _parent == null ) return;
			using ( Graphics g = CreateGraphics() )
				OnPaint(new PaintEventArgs(g, clipRect));
		}
		#endregion
		#region OnPaint
		/// <summary>
		/// Public entry point that lets the parent paint this page during its own paint pass, with
		/// the parent's Graphics and clip.
		/// </summary>
		public void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			OnPaint(e);
		}
		protected virtual void OnPaint(PaintEventArgs e)
		{
			if ( _parent == null || !bInitializeDesign )
				return;
			
			Graphics g = e.Graphics;
			Size szText = Size.Empty;
			
			string sText = string.Empty;

			System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat();
			// Left and Right stack the text one character per line. The button is TabHeight wide
			// and TabHeight plus the text height long, and the text sits below the TabHeight
			// square that holds the marker. Example with TabStart 5, TabHeight 22, text 12x40 and
			// the default TextOffset (4, 0): button (0, 5, 22, 62), text (4, 27, 12, 40).
			switch( Alignment )
			{
				case TabAlignment.Left:
				case TabAlignment.Right:
					drawFormat.Alignment = StringAlignment.Center;
					// An empty Text is drawn as a fixed placeholder string so the tab still has
					// some length.
					if(Text == string.Empty) sText = "탭";
					else sText = SetVertical(Text);
					szText = Size.Ceiling(g.MeasureString(sText, _parent.Font));
					rctButton = new Rectangle(0, _parent.TabStart, _parent.TabHeight, _parent.TabHeight + szText.Height);
					rctText = new Rectangle(rctButton.X + ptTextOffset.X,
											rctButton.Y + ptTextOffset.Y + _parent.TabHeight,
											szText.Width, szText.Height);
					break;
				// Top and Bottom use the same left-side layout, but take the text width as the tab
				// length and swap the text box's width and height, because GetTab transposes the
				// shapes for these alignments.
				case TabAlignment.Top:
				case TabAlignment.Bottom:
					drawFormat.LineAlignment = StringAlignment.Center;
					if(Text == string.Empty) sText = "탭";
					else sText = Text;
					szText = Size.Ceiling(g.MeasureString(sText, _parent.Font));
					rctButton = new Rectangle(0, _parent.TabStart, _parent.TabHeight, _parent.TabHeight + szText.Width);
					rctText = new Rectangle(rctButton.X + ptTextOffset.X,
											rctButton.Y + ptTextOffset.Y + _parent.TabHeight,
											szText.Height, szText.Width);
					break;
			}
			
			Rectangle iconRect = Rectangle.Empty;
			Point[] borderPoints = null;
			Point[] accentPoints = null;
			// GetTab returns the transformed button bounds and also replaces rctText in place.
			rctButton = GetTab(rctButton, out borderPoints, out accentPoints, out iconRect, ref rctText);

			// Placement uses the previous page's ButtonRectangle from its own last paint, so pages
			// must be painted in order for the tabs to chain. The first page keeps its TabStart
			// position.
			TMImageTabPage prePage = _parent.GetPreviousPage(this);
			if ( prePage != null )
			{
				Point offset = Point.Empty;
				switch( Alignment )
				{
					case TabAlignment.Left:
					case TabAlignment.Right:
						// Example: a previous tab bottom of 67 with TabOffset -4 shifts this tab
						// down by 63, so its top lands at 63 plus TabStart.
						offset = new Point(0, prePage.ButtonRectangle.Bottom + nTabOffset);
						break;
					case TabAlignment.Top:
					case TabAlignment.Bottom:
						offset = new Point(prePage.ButtonRectangle.Right + nTabOffset, 0);
						break;
				}
				Offset(offset, ref rctButton, ref borderPoints, ref accentPoints, ref iconRect, ref rctText);
			}

			// Clears the bottom border. It will draw with back color.
			Rectangle adjustedClient = new Rectangle(ClientRectangle.X, 
													 ClientRectangle.Y,
													 ClientRectangle.Width,
													 ClientRectangle.Height - 1);

			// Background
			adjustedClient.Inflate(0, 1);
			// Shrinking the height by one and then inflating gives (X, Y-1, W, H+1). GetBorder
			// appends this box's corners to the tab outline, so a single polygon covers both the
			// tab and the page body.
			Point[] bg = GetBorder(borderPoints, adjustedClient);
            SolidBrush bgbrush;
            // The selected page fills with the parent's back colour. Other pages use WinUtil.Blend
            // of that colour with white, so unselected tabs look different.
            if (Selected) g.FillPolygon(brhBackground, bg);
            else
            {
                bgbrush = new SolidBrush(WinUtil.Blend(_parent.BackColor, Color.White, 40));
                g.FillPolygon(bgbrush, bg);
                bgbrush.Dispose();
                bgbrush = null; 
            }


			// White accent to the client area border
			switch( Alignment )
			{
				// The accent outline moves one pixel away from the tab side, into the page body,
				// so it sits just inside the dark border.
				case TabAlignment.Left:
					adjustedClient.Offset(1, 0);
					break;
				case TabAlignment.Right:
					adjustedClient.Offset(-1, 0);
					break;
				case TabAlignment.Top:
					adjustedClient.Offset(0, 1);
					break;
				case TabAlignment.Bottom:
					adjustedClient.Offset(0, -1);
					break;
			}
			g.DrawPolygon(pAccent, GetBorder(accentPoints, adjustedClient));

			// Darknavy border
			g.DrawPolygon(pBorder, bg);
			
			// String
			g.DrawString(sText, _parent.Font, brhForeground, rctText, drawFormat);

            // Icon
			g.FillRectangle(brhForeground, iconRect);
		}
		#endregion
		#region GetPoints

		/// <summary>
		/// Outline below the button in left-side form. From the button's bottom-left corner the
		/// points step right and down to 22 pixels right and 17 below, giving the sloped lower edge
		/// of the tab.
		/// </summary>
		Point[] GetTail(Rectangle button)
		{
			Point[] points =
				new Point[26]
			{
				new Point(button.X,		button.Bottom),
				new Point(button.X + 1,	button.Bottom + 1),
				new Point(button.X + 1, button.Bottom + 2),
				new Point(button.X + 2,	button.Bottom + 3),
				new Point(button.X + 3, button.Bottom + 4),
				new Point(button.X + 4, button.Bottom + 4),
				new Point(button.X + 5, button.Bottom + 5),
				new Point(button.X + 6, button.Bottom + 5),
				new Point(button.X + 7, button.Bottom + 6),
				new Point(button.X + 8, button.Bottom + 6),
				new Point(button.X + 9, button.Bottom + 7),
				new Point(button.X + 10,button.Bottom + 7),
				new Point(button.X + 11,button.Bottom + 8),
				new Point(button.X + 12,button.Bottom + 8),
				new Point(button.X + 13,button.Bottom + 9),
				new Point(button.X + 14,button.Bottom + 9),
				new Point(button.X + 15,button.Bottom + 10),
				new Point(button.X + 16,button.Bottom + 10),
				new Point(button.X + 17,button.Bottom + 11),
				new Point(button.X + 18,button.Bottom + 11),
				new Point(button.X + 19,button.Bottom + 12),
				new Point(button.X + 20,button.Bottom + 13),
				new Point(button.X + 20,button.Bottom + 14),
				new Point(button.X + 21,button.Bottom + 15),
				new Point(button.X + 21,button.Bottom + 16),
				new Point(button.X + 22,button.Bottom + 17)
			};
			return points;
		}

		/// <summary>
		/// Follows the same slope as GetTail as a staircase of horizontal and vertical steps. It is
		/// used for the accent path so the one-pixel line fills in the diagonal.
		/// </summary>
		Point[] GetInnerTail(Rectangle button)
		{
			Point[] points =
				new Point[30]
			{
				new Point(button.X,		button.Bottom),
				new Point(button.X,		button.Bottom + 1),
				new Point(button.X + 1,	button.Bottom + 1),
				new Point(button.X + 1, button.Bottom + 3),
				new Point(button.X + 2,	button.Bottom + 3),
				new Point(button.X + 2, button.Bottom + 4),
				new Point(button.X + 4, button.Bottom + 4),
				new Point(button.X + 4,	button.Bottom + 5),
				new Point(button.X + 6, button.Bottom + 5),
				new Point(button.X + 6, button.Bottom + 6),
				new Point(button.X + 8, button.Bottom + 6),
				new Point(button.X + 8, button.Bottom + 7),
				new Point(button.X + 10,button.Bottom + 7),
				new Point(button.X + 10,button.Bottom + 8),
				new Point(button.X + 12,button.Bottom + 8),
				new Point(button.X + 12,button.Bottom + 9),
				new Point(button.X + 14,button.Bottom + 9),
				new Point(button.X + 14,button.Bottom + 10),
				new Point(button.X + 16,button.Bottom + 10),
				new Point(button.X + 16,button.Bottom + 11),
				new Point(button.X + 18,button.Bottom + 11),
				new Point(button.X + 18,button.Bottom + 12),
				new Point(button.X + 19,button.Bottom + 12),
				new Point(button.X + 19,button.Bottom + 13),
				new Point(button.X + 20,button.Bottom + 13),
				new Point(button.X + 20,button.Bottom + 15),
				new Point(button.X + 21,button.Bottom + 15),
				new Point(button.X + 21,button.Bottom + 17),
				new Point(button.X + 22,button.Bottom + 17),
				new Point(button.X + 22,button.Bottom + 18)
			};
			return points;
		}
		
		/// <summary>
		/// Upper edge of the tab, running from 22 pixels right and 3 above the button back to its
		/// top-left corner. GetTab appends the tail after it, so the path goes head, down the left
		/// side, then tail.
		/// </summary>
		Point[] GetHead(Rectangle button)
		{
			Point[] points =
				new Point[5]
			{

				new Point(button.X + 22,	button.Y - 3),
				new Point(button.X + 21,	button.Y - 2),
				new Point(button.X + 20,	button.Y - 1),
				new Point(button.X + 1,		button.Y - 1),
				new Point(button.X,			button.Y),
			};
			return points;
		}

		/// <summary>
		/// Staircase counterpart of GetHead for the accent path, starting one pixel higher.
		/// </summary>
		Point[] GetInnerHead(Rectangle button)
		{
			Point[] points =
				new Point[8]
			{

				new Point(button.X + 22,	button.Y - 4),
				new Point(button.X + 22,	button.Y - 3),
				new Point(button.X + 21,	button.Y - 3),
				new Point(button.X + 21,	button.Y - 2),
				new Point(button.X + 20,	button.Y - 2),
				new Point(button.X + 20,	button.Y - 1),
				new Point(button.X,			button.Y - 1),
				new Point(button.X,			button.Y),
			};
			return points;
			
		}
		#endregion
		#region GetTransformedPoints
		/// <summary>
		/// Puts each character on its own line by appending a CR LF after it, then drops the
		/// builder's last character. Null or empty input comes back unchanged.
		/// </summary>
		string SetVertical(string str)
		{
			if ( str == null || str == string.Empty ) return str;

			StringBuilder sb = new StringBuilder();
			foreach(char strChar in str) sb.AppendFormat("{0}\r\n", strChar);
			return sb.ToString(0, sb.Length-1);
		}

		/// <summary>
		/// Returns the tab points followed by the four corners of rect, ordered per alignment so
		/// the polygon continues from the tab's end around the page body. With no parent, Alignment
		/// matches no case and only the tab points come back.
		/// </summary>
		Point[] GetBorder(Point[] pnts, Rectangle rect)
		{
			System.Collections.ArrayList points = new ArrayList();

			foreach(Point pnt in pnts) points.Add(pnt);

			switch ( Alignment ) 
			{
				case TabAlignment.Left:
	                points.Add(new Point(rect.X,	rect.Bottom));
					points.Add(new Point(rect.Right, rect.Bottom));
	                points.Add(new Point(rect.Right, rect.Y));
					points.Add(new Point(rect.X,	rect.Y));
					break;
				case TabAlignment.Top:
					points.Add(new Point(rect.Right, rect.Y));
					points.Add(new Point(rect.Right, rect.Bottom));
					points.Add(new Point(rect.X, rect.Bottom));
					points.Add(new Point(rect.X,	rect.Y));
					break;
				case TabAlignment.Right:
					points.Add(new Point(rect.Right, rect.Bottom));
					points.Add(new Point(rect.X,	rect.Bottom));
					points.Add(new Point(rect.X,	rect.Y));
					points.Add(new Point(rect.Right, rect.Y));
					break;
				case TabAlignment.Bottom:
					points.Add(new Point(rect.Right, rect.Bottom));
					points.Add(new Point(rect.Right, rect.Y));
					points.Add(new Point(rect.X,	rect.Y));
					points.Add(new Point(rect.X,	rect.Bottom));
					break;
			}
			Point[] borders = new Point[points.Count];
			points.CopyTo(borders);
			return borders;
		}

		/// <summary>
		/// Builds every shape in left-side coordinates, then maps them to the parent's alignment
		/// with one matrix. Matrix calls prepend, so the last call acts first. Top maps (x, y) to
		/// (y, x). Right maps x to ParentWidth - 1 - x. Bottom maps (x, y) to (y, ParentHeight - 1
		/// - x). Left stays as built. Example: on a 200-wide parent with Right alignment, x 0
		/// becomes 199 and x 22 becomes 177.
		/// </summary>
		Rectangle GetTab(Rectangle button, 
						out Point[] border, out Point[] accent, out Rectangle icon,
						ref Rectangle rctText)
		{
			border = null;
			accent = null;
			// The marker square is the TabHeight x TabHeight box at the top of the button, shrunk
			// by 6 on each side and moved 1 right. With TabHeight 22 it is 10x10 at (7, TabStart+6).
			icon = new Rectangle(0, _parent.TabStart, _parent.TabHeight, _parent.TabHeight);
			icon.Inflate(-6, -6);
			icon.Offset(1, 0);

			// Border. Slightly displaced to make the border look right at 1 pixel width
			Point[] hPnt = GetHead(button);
			Point[] tPnt = GetTail(button);
			System.Drawing.Drawing2D.GraphicsPath border_gp = new System.Drawing.Drawing2D.GraphicsPath();
			border_gp.AddLines(hPnt);
			border_gp.AddLines(tPnt);

			// Accent for the corners making the border thicker
			Rectangle adjacent = button;
			// The accent path uses the button shrunk by one pixel at top and bottom and moved one
			// pixel right, so it runs just inside the border path.
			adjacent.Inflate(0, -1);
			adjacent.Offset(1, 0);

			hPnt = GetInnerHead(adjacent);
			tPnt = GetInnerTail(adjacent);
			System.Drawing.Drawing2D.GraphicsPath accent_gp = new System.Drawing.Drawing2D.GraphicsPath();
			accent_gp.AddLines(hPnt);
			accent_gp.AddLines(tPnt);
			
			// Tab icon
			System.Drawing.Drawing2D.GraphicsPath icon_gp = new System.Drawing.Drawing2D.GraphicsPath();
			icon_gp.AddRectangle(icon);

			// Text Rectangle
			System.Drawing.Drawing2D.GraphicsPath text_gp = new System.Drawing.Drawing2D.GraphicsPath();
			text_gp.AddRectangle(rctText);

			// Button Rectangle
			System.Drawing.Drawing2D.GraphicsPath button_gp = new System.Drawing.Drawing2D.GraphicsPath();
			button_gp.AddRectangle(button);
			
			// The matrix will contain how to rotate the paths
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			// Rotate accordingly
			switch ( Alignment ) 
			{ 
				case TabAlignment.Top:
					matrix.Scale(-1,1);
					matrix.Rotate(90);
					border_gp.Transform(matrix);
					accent_gp.Transform(matrix);
					icon_gp.Transform(matrix);
					text_gp.Transform(matrix);
					button_gp.Transform(matrix);
					break;
				case TabAlignment.Right:
					matrix.Scale(-1,1);
					matrix.Translate(-ParentRectangle.Width + 1, 0);
					border_gp.Transform(matrix);
					accent_gp.Transform(matrix);
					icon_gp.Transform(matrix);
					text_gp.Transform(matrix);
					button_gp.Transform(matrix);
					break;
				case TabAlignment.Bottom:
					matrix.Rotate(270);
					matrix.Translate(-ParentRectangle.Height + 1, 0);
					border_gp.Transform(matrix);
					accent_gp.Transform(matrix);
					icon_gp.Transform(matrix);
					text_gp.Transform(matrix);
					button_gp.Transform(matrix);
					break;
			}

			// Convert
			border = new Point[border_gp.PathPoints.Length];
			for (int i = 0; i < border.Length; i++) 
				border[i] = new Point((int)Math.Round(border_gp.PathPoints[i].X), 
					(int)Math.Round(border_gp.PathPoints[i].Y));
			accent = new Point[accent_gp.PathPoints.Length];
			for (int i = 0; i < accent.Length; i++) 
				accent[i] = new Point((int)Math.Round(accent_gp.PathPoints[i].X), 
					(int)Math.Round(accent_gp.PathPoints[i].Y));
			
			icon = Rectangle.Round(icon_gp.GetBounds());
			rctText = Rectangle.Round(text_gp.GetBounds());
			Rectangle tabRect = Rectangle.Round(button_gp.GetBounds());

			matrix.Dispose();
			border_gp.Dispose();
			accent_gp.Dispose();
			icon_gp.Dispose();
			text_gp.Dispose();
			button_gp.Dispose();

			return tabRect;
			
		}

		/// <summary>
		/// Shifts every shape by the same amount; the point arrays are changed in place.
		/// </summary>
		void Offset(Point off, 
					ref Rectangle button, ref Point[] border, ref Point[] accent, 
					ref Rectangle icon, ref Rectangle rctText)
		{
			button = new Rectangle(button.X + off.X, button.Y + off.Y, button.Width, button.Height);
			icon = new Rectangle(icon.X + off.X, icon.Y + off.Y, icon.Width, icon.Height);
			rctText = new Rectangle(rctText.X + off.X, rctText.Y + off.Y, rctText.Width, rctText.Height);

			Point pnt = Point.Empty;
			for(int i = 0 ; i < border.Length ; i++)
			{
				pnt = border[i];
				border[i] = new Point(pnt.X + off.X, pnt.Y + off.Y);
			}
			for(int i = 0 ; i < accent.Length ; i++)
			{
				pnt = accent[i];
				accent[i] = new Point(pnt.X + off.X, pnt.Y + off.Y);
			}
		}
		#endregion
		#region GetClientRectangle
		/// <summary>
		/// Removes the tab strip from the parent's client area. It shifts that area TabHeight away
		/// from the tab side (plus one, except on the left) and intersects it with the original.
		/// Example: parent (0, 0, 300, 200) with TabHeight 22 and Top alignment gives (0, 23, 300,
		/// 177). With no parent the result is Empty.
		/// </summary>
		protected Rectangle GetClientRectangle()
		{
			Rectangle client = ParentRectangle;
			Rectangle result = Rectangle.Empty;

			switch( Alignment )
			{
				case TabAlignment.Left:
					client.Offset(_parent.TabHeight, 0);
					result = Rectangle.Intersect(client, ParentRectangle);
					break;

				case TabAlignment.Top:
					client.Offset(0, _parent.TabHeight + 1);
					result = Rectangle.Intersect(client, ParentRectangle);
					break;

				case TabAlignment.Right:
					client.Offset(-_parent.TabHeight - 1, 0);
					result = Rectangle.Intersect(client, ParentRectangle);
					break;

				case TabAlignment.Bottom:
					client.Offset(0, -_parent.TabHeight - 1);
					result = Rectangle.Intersect(client, ParentRectangle);
					break;
			}

			return result;
		}
		#endregion
        #region Point-In-Button check
        /// <summary>
        /// Hit test against the tab bounds from the last paint; before any paint those bounds are
        /// Empty and no point matches.
        /// </summary>
        public bool Contain(Point p)
		{
			return rctButton.Contains(p);
		}
		#endregion
		
		#region Change Notification
		
		#region NotificationHelpers 
		private void ClearChangeNotifications()
		{
			// Get the service again in case the site has changed...
			//
			_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));

			if (_changeService != null)
			{
				_changeService.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
			}
		}

		private void RegisterChangeNotifications()
		{
			// hookup to the event only if the service is supported
			// by the designer
			//
			if (_changeService != null)
			{
				_changeService.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
			}
		}
		#endregion

		/// <summary>
		/// Empty hook that runs whenever the designer removes any component; subclasses can
		/// override it.
		/// </summary>
		protected virtual void OnComponentRemoved(object sender, ComponentEventArgs ce)
		{
		}
		#endregion
			
	}
}
