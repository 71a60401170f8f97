namespace ALVIRIO.Win.Control
{
    using System;
    using System.Data;
    using Drawing = System.Drawing;
    using System.ComponentModel;
	using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.ComponentModel.Design;

    /// <summary>
    ///		Tab Alignment에 변화가 일어났을때 발생되는 이벤트
    /// </summary>
    public delegate void TabAlignmentEventHandler (object sender, TabAlignmentEventArgs e);

    /// <summary>
    /// TMImageTabControl에 대한 요약 설명입니다.
    /// </summary>
    public sealed class TMImageTabControl : TMControlBase
    {
		/// <summary>
		/// Tab Height
		/// </summary>
		private const int TAB_HEIGHT	= 22;
		/// <summary>
		/// Tab Start
		/// </summary>
		private const int TAB_START		= 10;

        /// <summary>
        /// Tab Alignment에 변화가 일어났을때 발생되는 이벤트
        /// </summary>
        public event TabAlignmentEventHandler TabAlignmentEvent;

        /// <summary>
        /// 동작을 대기하는 Flags
        /// </summary>
        private bool bWaitOne = false;

        /// <summary>
        /// _blend
        /// </summary>
        private ColorBlend _blend	= null;
		/// <summary>
		///  테두리 색상
		/// </summary>
		private Drawing.Color clrBorder		= Drawing.Color.Empty;
		/// <summary>
		/// 강조 색상
		/// </summary>
		private Drawing.Color clrAccent		= Drawing.Color.Empty;
		/// <summary>
		/// 정렬방식
		/// </summary>
		private TabAlignment _alignment	= TabAlignment.Left;
		/// <summary>
		/// TMImageTabPage를 위한 컬렉션
		/// </summary>
		private TMImageTabPageCollection _tabPages = null;
		// DataTable
		private DataTable dtPages	= null;
		// Down 이벤트가 발생된 Page
		private TMImageTabPage _dnPage	= null;
		// Enter 이벤트가 발생된 Page
		private TMImageTabPage _etPage	= null;
		// UP 이벤트가 발생된 Page
		private TMImageTabPage _upPage	= null;

        /// <summary>
        /// 사이드 렉트
        /// </summary>
        private Drawing.Rectangle rctSide = Drawing.Rectangle.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        

        /// <summary>
        /// Tab Alignment에 변화가 일어났을때 발생되는 이벤트
        /// </summary>
        /// <param name="e"></param>
        private void OnTabAlignmentChanged(TabAlignmentEventArgs e)
        {
            switch ( e.Alignment )
            {
                case TabAlignment.Left :
                    // Padding on the tab side is 24, more than the 22-pixel strip, so docked pages
                    // stay clear of it; the other sides keep 1 pixel for the border.
                    this.DockPadding.Left	= 24;
                    this.DockPadding.Right	= 1;
                    this.DockPadding.Top	= 1;
                    this.DockPadding.Bottom	= 1;
                    break;
                case TabAlignment.Top :
                    this.DockPadding.Left	= 1;
                    this.DockPadding.Right	= 1;
                    this.DockPadding.Top	= 24;
                    this.DockPadding.Bottom	= 1;
                    break;
                case TabAlignment.Right :
                    this.DockPadding.Left	= 1;
                    this.DockPadding.Right	= 24;
                    this.DockPadding.Top	= 1;
                    this.DockPadding.Bottom	= 1;
                    break;
                case TabAlignment.Bottom :
                    this.DockPadding.Left	= 1;
                    this.DockPadding.Right	= 1;
                    this.DockPadding.Top	= 1;
                    this.DockPadding.Bottom	= 24;
                    break;
            }

            // Event
            if ( TabAlignmentEvent != null ) TabAlignmentEvent(this, e);
        }


        /// <summary>
        /// TMImageTabControl에 대한 요약 설명입니다.
        /// </summary>
        public TMImageTabControl()
		{
			// Create DataTable
			this.dtPages		= new DataTable("TB_PAGE");
			// The table mirrors TabPages for hit testing and selection; REF holds the page object
			// itself.
			DataColumn colIndex = new DataColumn("INDEX", typeof(int));
			DataColumn colName  = new DataColumn("NAME", typeof(string));
			DataColumn colRef	= new DataColumn("REF", typeof(object));
			DataColumn colEnable= new DataColumn("ENABLED", typeof(bool));
			DataColumn colVisible = new DataColumn("VISIBLE", typeof(bool));
			DataColumn colSelect  = new DataColumn("SELECTED", typeof(bool));
			
			// Add Column Info.
			this.dtPages.Columns.AddRange( new DataColumn[]{colIndex, colName, colRef, colEnable, colVisible, colSelect});
			
			// EventHandler
			this.dtPages.ColumnChanged += new DataColumnChangeEventHandler(dtPages_ColumnChanged);

            // Runs after the table is built; InitializeDesign sets the flag that lets InPaint
            // draw.
            InitializeComponent();
            InitializeDesign();
            // Pads the tab side so docked pages leave the tab strip visible.
            OnTabAlignmentChanged(new TabAlignmentEventArgs(_alignment));
        }

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }

				// Dispose All TabPages
				if ( TabPages.Count > 0 )
				{
					// Pages are destroyed only when a designer host is present, which is the case
					// at design time.
					IDesignerHost service = (IDesignerHost) GetService(typeof(IDesignerHost));
					if( service != null )
					{
						foreach( Component page in this.TabPages )
							service.DestroyComponent( page );
					}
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
			this.SuspendLayout();
			// 
			// TMImageTabControl
			// 
			this.BackColor = Drawing.Color.FromArgb(80, 145, 164);
			this.Font = new Drawing.Font("Dotum", 9F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.ForeColor = Drawing.Color.White;
			this.Name = "TMImageTabControl";
			this.ResumeLayout(false);
        }
        #endregion
		
		/// <summary>
		/// Alignment
		/// </summary>
		[Category("동작")]
		public TabAlignment Alignment 
		{
			get 
			{
				return _alignment; 
			}
			set 
			{ 
				// The blend is rebuilt before the event and the repaint because InPaint reads
				// _blend.
				_alignment	= value; 
				// Create ColorBlend 
				this._blend	= CreateColorBlend(_alignment);

				// Call Overrided Method
				OnTabAlignmentChanged(new TabAlignmentEventArgs(_alignment));

				// Invalidate
				RePaint();
			}
		}
        
		/// <summary>
		/// TabPages를 위한 Collection
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TMImageTabPageCollection TabPages 
		{
			get 
			{ 
				if ( _tabPages == null )
					_tabPages = new TMImageTabPageCollection(this);
				return _tabPages;
			}
		}

		/// <summary>
		/// 선택한 Page의 Index
		/// </summary>
		[Browsable(false)]
		public int SelectedIndex 
		{
			get 
			{  
				// Returns -1 both when there are no pages and when none is selected.
				if ( TabPages.Count == 0 ) return -1;

				int i = 0;

				for ( i = 0; i < TabPages.Count; i ++ )
				{
					if ( TabPages[i].Selected )
					{
						break;
					}
				}

				if ( i == TabPages.Count )
					return -1;
				else
					return i;
			}
			set 
			{ 
				// Does nothing when there are no pages; selection goes through the page, not the
				// table.
				if ( TabPages.Count == 0 ) return;

				// Select
				TabPages[value].Selected = true;
			}
		}

		/// <summary>
		/// Graphics
		/// </summary>
		[Browsable(false)]
		public Drawing.Graphics Graphics 
		{
			get 
			{
				// Each read creates a new Graphics object, which the caller must dispose.
				return this.CreateGraphics();
			}
		}

		
		/// <summary>
		/// TabHeight
		/// </summary>
		[Category("모양")]
		public int TabHeight 
		{
			get 
			{
				return TAB_HEIGHT;
			}
		}

		/// <summary>
		/// TabStart
		/// </summary>
		[Category("모양")]
		public int TabStart 
		{
			get 
			{
				return TAB_START;
			}
		}
		
		/// <summary>
		/// TextOffset
		/// </summary>
		[Browsable(false)]
		public override Drawing.Point TextOffset 
		{
			get 
			{
				return base.TextOffset;
			}
			set 
			{
				base.TextOffset = value;
			}
		}
		
		/// <summary>
		/// Side Rectangle
		/// </summary>
		public Drawing.Rectangle SideRectangle 
		{
			get 
			{
				return rctSide;
			}
		}
		
		/// <summary>
		/// Load Event 발생시
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// Call Base.OnLoad
			base.OnLoad (e);

			// Enevt Handler
			TabPages.IListItemInsertedEvent	 += new IListItemInsertedEventHandler( TabPages_IListItemInsertedEvent );
			// These handlers and the first table build happen only in OnLoad; before that the
			// table is empty and mouse handling finds no pages.
			TabPages.IListItemRemovedEvent	 += new IListItemRemovedEventHandler( TabPages_IListItemRemovedEvent);
			TabPages.IListItemChangedEvent	 += new IListItemChangedEventHandler( TabPages_IListItemChangedEvent);

			// Create DataTable
			ReCreatePageTable();
		}

		/// <summary>
		/// MouseMove 이벤트 발생시
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Call Base
			base.OnMouseMove (e);

			// Reset _etPage
			_etPage = null;

			TMImageTabPage page = null;
			bool bEnter	= false;

			// Data Rows
			DataRow[] rows = GetDataRows();

			// Each DataRow
			foreach(DataRow row in rows)
			{
				page = row["REF"] as TMImageTabPage;
				if ( page == null ) continue;

				bEnter	= page.Contain(new Drawing.Point(e.X, e.Y));
				if ( bEnter  )
				{
					// Enter Page
					_etPage = page;
					break;
				}
			}

			if ( _etPage == null && this.Cursor.Equals(Cursors.Hand)) this.Cursor = Cursors.Default;
            else
    			if ( _etPage != null && this.Cursor.Equals(Cursors.Default)) this.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// MouseDown 이벤트 발생시
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Call Base
			base.OnMouseDown (e);

			// Reset _dnPage
			_dnPage = null;
			
			if ( e.Button.Equals(MouseButtons.Left) == false || TabPages.Count < 2) return;

			TMImageTabPage page = null;
			bool bEnter	= false;

			// Data Rows
			DataRow[] rows = GetDataRows();

			// Each DataRow
			foreach(DataRow row in rows)
			{
				page = row["REF"] as TMImageTabPage;
				if ( page == null ) continue;

				bEnter	= page.Contain(new Drawing.Point(e.X, e.Y));
				if ( bEnter  )
				{
					// Down Page
					_dnPage = page;
					// The pressed page is remembered so that OnMouseUp can require a release on
					// the same page.
					return;
				}
			}
		}

		/// <summary>
		/// MouseUp 이벤트 발생시
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Call Base
			base.OnMouseUp (e);
			
			// Reset _upPage
			_upPage = null;
			
			if ( e.Button.Equals(MouseButtons.Left) == false || TabPages.Count < 2) return;

			TMImageTabPage page = null;
			bool bEnter	= false;

			// Data Rows
			DataRow[] rows = GetDataRows();
			DataRow row= null;

			// Each DataRow
			foreach(DataRow dr in rows)
			{
				page = dr["REF"] as TMImageTabPage;
				if ( page == null ) continue;

				bEnter	= page.Contain(new Drawing.Point(e.X, e.Y));
				if ( bEnter  )
				{
					// Up Page
					_upPage = page;
					row		= dr;
					break;
				}
			}

			if ( _upPage == null ) return;
			
			// A click selects a page only when press and release hit the same page. Every other
			// row is cleared first, then this row is set; with bWaitOne false each SELECTED write
			// is passed to its page through dtPages_ColumnChanged.
			if ( _dnPage != null && _upPage.Equals(_dnPage))
			{
				// Update
				UpdatePageTable("SELECTED",false, (int)row["INDEX"]);

				// Change
				row["SELECTED"]	= true;

				// Invalidate
				RePaint();
			}
		}

		/// <summary>
		/// MouseLeave 발생시
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			// Call Base
			base.OnMouseLeave (e);

			// Reset _etPage
			_etPage = null;
			// Clearing the pressed page here means a press that leaves the control cannot later
			// complete a click.
			_dnPage = null;

			// Default Cursor
			this.Cursor = Cursors.Default;
		}
				
		/// <summary>
		/// InitializeDesign
		/// </summary>
		protected override void InitializeDesign()
		{
			// Call Base
			base.InitializeDesign ();

			_blend = CreateColorBlend(_alignment);

            // Create Color
            this.clrBorder	= Drawing.Color.FromArgb(0,48,99);
            this.clrAccent	= Drawing.Color.FromArgb(165,182,198);
            // Set last so InPaint draws nothing until the colours and the blend exist.
            this.bInitializeDesign = true;
		}
		
		/// <summary>
		/// Create ColorBlend
		/// </summary>
		/// <param name="alignment"></param>
		/// <returns></returns>
		private ColorBlend CreateColorBlend(TabAlignment alignment)
		{
			Drawing.Color front = Drawing.Color.FromArgb(220,220,220);
			Drawing.Color back	= Drawing.Color.White;
			Drawing.Color edge	= Drawing.Color.FromArgb(20,20,20);

			// Define Default ColorBlend
			Drawing.Color[] colors	= null;
			float[]	 positions		= null;

			switch ( alignment )
			{
				case TabAlignment.Top :
				case TabAlignment.Left :
					colors = new Drawing.Color[]{
						Drawing.Color.FromArgb(239,239,239),
						Drawing.Color.FromArgb(230,230,230),
						Drawing.Color.FromArgb(220,220,220),
						Drawing.Color.FromArgb(205,205,205),
						Drawing.Color.FromArgb(187,187,187),
						Drawing.Color.FromArgb(160,160,160)
						};

					// Top and Left run from light to dark, and Bottom and Right run the reverse,
					// so the darker end always faces the page area. Colors and Positions must have
					// the same length, start at 0 and end at 1.
					positions = new float[]{0.0f, 0.35f, 0.55f, 0.7f, 0.85f, 1.0f};
					break;
				case TabAlignment.Bottom :
				case TabAlignment.Right :
					colors = new Drawing.Color[]{
						Drawing.Color.FromArgb(160,160,160),
						Drawing.Color.FromArgb(187,187,187),
						Drawing.Color.FromArgb(205,205,205),
						Drawing.Color.FromArgb(220,220,220),
						Drawing.Color.FromArgb(230,230,230),
						Drawing.Color.FromArgb(239,239,239)
						};

					positions = new float[]{0.0f, 0.15f, 0.3f, 0.45f, 0.65f, 1.0f};
					break;
			}

			ColorBlend blend = new ColorBlend();
			blend.Colors = colors;
			blend.Positions = positions;
			return blend;
		}

		/// <summary>
		/// InPaint
		/// </summary>
		/// <param name="gr"></param>
		/// <param name="clipRectangle"></param>
		protected override void InPaint(Drawing.Graphics gr, Drawing.Rectangle clipRectangle)
		{
			// Check
			if ( bInitializeDesign == false ) return;

			// Call Base
			base.InPaint(gr, clipRectangle);

			// Clear Value
			rctSide		= Drawing.Rectangle.Empty;
			LinearGradientBrush brushSide	= null;

			switch ( _alignment )
			{
				case TabAlignment.Top :
					// rctSide is cleared before this switch, and SideRectangle returns the strip
					// from the most recent paint.
					rctSide	 = new Drawing.Rectangle( 0, 0, this.Width, TAB_HEIGHT);
					// The two BackColor arguments are replaced by InterpolationColors; only the
					// rectangle and direction matter here.
					brushSide= new LinearGradientBrush(rctSide, this.BackColor, this.BackColor, LinearGradientMode.Vertical);
					brushSide.InterpolationColors = this._blend;
					break;
				case TabAlignment.Right :
					rctSide	 = new Drawing.Rectangle(this.Width-TAB_HEIGHT, 0, TAB_HEIGHT, this.Height);
					brushSide= new LinearGradientBrush(rctSide, this.BackColor, this.BackColor, LinearGradientMode.Horizontal);
					brushSide.InterpolationColors	= this._blend;
					brushSide.TranslateTransform(-1, 0);
					break;
				case TabAlignment.Bottom :
					rctSide	 = new Drawing.Rectangle( 0, this.Height-TAB_HEIGHT, this.Width, TAB_HEIGHT);
					brushSide= new LinearGradientBrush(rctSide, this.BackColor, this.BackColor, LinearGradientMode.Vertical);
					brushSide.InterpolationColors	= this._blend;
					brushSide.TranslateTransform(0, -1);
					break;
				case TabAlignment.Left :
					rctSide  = new Drawing.Rectangle( 0, 0, TAB_HEIGHT, this.Height);
					brushSide= new LinearGradientBrush(rctSide, this.BackColor, this.BackColor, LinearGradientMode.Horizontal);
					brushSide.InterpolationColors	= this._blend;
					break;
			}

			// FillSide
			gr.FillRectangle( brushSide, rctSide);
			
			// Dispose Brush
			brushSide.Dispose();
			brushSide	= null;

			int index, i;
			// Paint TabPage
			if ( TabPages.Count > 0 )
			{
				// Find Selected Page
				index = -1;
				TMImageTabPage page = null;
				// Unselected pages are painted first, from last to first, and the selected page is
				// painted after them so it lies on top.
				for ( i = this.TabPages.Count-1; i > -1; i -- )
				{
					page = TabPages[i];
					if ( page.Selected )
						index = i;
					else
						page.Paint(new PaintEventArgs(gr, clipRectangle));
				}

				// With no page selected, the first page is marked selected but is not painted in
				// this pass.
				if ( index == -1 )
				{
					index = 0;
					TabPages[0].Selected = true;
				}
				else
					TabPages[index].Paint(new PaintEventArgs(gr, clipRectangle));
			}

			// Draw a line
			gr.DrawLines(Drawing.Pens.Black,new Drawing.Point[]{
															  new Drawing.Point(Width - 5, 0), 
															  new Drawing.Point(Width - 1, 0),
															  new Drawing.Point(Width - 1, 4)});
			
			gr.DrawLines(Drawing.Pens.Black,new Drawing.Point[]{
															  new Drawing.Point(Width - 5, this.Height - 1), 
															  new Drawing.Point(Width - 1, this.Height - 1),
															  new Drawing.Point(Width - 1, this.Height - 5)});
		}

		
		/// <summary>
		/// Component 추가시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ce"></param>
		protected override void OnComponentAdded(object sender, ComponentEventArgs ce)
		{
			// Call BAse
			base.OnComponentAdded (sender, ce);

			TMImageTabPage page	= ce.Component as TMImageTabPage;
			if ( page != null && ce.Component.Site != null)
			{
                // Site names longer than 7 characters lose their first 7 for the tab text, so
                // "abcdefgHome" shows "Home"; a name of 7 or fewer is used whole.
                if ( ce.Component.Site.Name.Length > 7 )
                    page.Text = ce.Component.Site.Name.Remove(0, 7);
                else
                    page.Text = ce.Component.Site.Name;

                // Name always keeps the full site name, whatever the text shows.
                page.Name	= ce.Component.Site.Name;
			}
		}

		/// <summary>
		/// Component 명칭 변경시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ce"></param>
		protected override void OnComponentRename(object sender, ComponentRenameEventArgs ce)
		{
			// Call Base
			base.OnComponentRename (sender, ce);

			TMImageTabPage page	= ce.Component as TMImageTabPage;
			if ( page != null && ce.NewName != null)
				page.Name = ce.NewName;
		}

		/// <summary>
		/// TabPages의 항목이 추가되었을때
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TabPages_IListItemInsertedEvent(object sender, IListItemInsertedEventArgs e)
		{
			// ReCreatePageTable
			ReCreatePageTable();
		}

		/// <summary>
		/// TabPages의 항목이 삭제되었을때
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TabPages_IListItemRemovedEvent(object sender, IListItemRemovedEventArgs e)
		{
			ReCreatePageTable();
		}

		/// <summary>
		/// TabPages의 항목이 변경되었을때
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TabPages_IListItemChangedEvent(object sender, IListItemChangedEventArgs e)
		{
			ReCreatePageTable();
		}

		/// <summary>
		/// DataTable의 컬럼이 변경된 경우
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dtPages_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Check
			if ( bWaitOne ) return;

			// bWaitOne is true while the table is rebuilt, so copying page state into the rows
			// does not write it back to the pages.
			TMImageTabPage page = null;

			// Check
			switch( e.Column.ColumnName )
			{
				// Only SELECTED is passed back to the page; changes to the other columns are
				// ignored.
				case "SELECTED" :
					page = e.Row["REF"] as TMImageTabPage;
					if ( page != null ) page.Selected = (bool)e.ProposedValue;
					break;
			}
		}

		/// <summary>
		/// DataTable 재생성
		/// </summary>
		private void ReCreatePageTable()
		{
			// Check
			this.bWaitOne=true;


			// Clear
			this.dtPages.Clear();

			if ( TabPages.Count == 0 ) return;

			// Exist Page
			DataRow row				= null;
			TMImageTabPage page		= null;

			// Add Rows
			for ( int i = 0 ; i < TabPages.Count; i ++ )
			{
				// Page
				page = TabPages[i];
				
				// Create Row
				row = dtPages.NewRow();
				// Set Column Info.
				row["INDEX"]	= i;
				row["NAME"]		= page.Name;
				row["REF"]		= page;
				row["ENABLED"]	= page.Enabled;
				row["VISIBLE"]	= page.Visible;
				// Each row copies the page state at rebuild time; INDEX is the page position in
				// TabPages at that moment.
				row["SELECTED"]	= page.Selected;

				// Add Row
				dtPages.Rows.Add(row);
			}
			
			// Accept
			dtPages.AcceptChanges();

			// Start
			this.bWaitOne	= false;
		}

		/// <summary>
		///	이전 Page
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public TMImageTabPage GetPreviousPage(TMImageTabPage page)
		{
			// GetPageIndex
			int index	= GetPageIndex(page);
			// Returns null for a page not in the collection and for the first page.
			if ( index == -1 || index == 0) return null;

			// Return
			return TabPages[index-1];
		}
		
		/// <summary>
		///	다음 Page
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public TMImageTabPage GetNextPage(TMImageTabPage page)
		{
			// GetPageIndex
			int index	= GetPageIndex(page);
			// Returns null for a page not in the collection and for the last page.
			if ( index == -1 || index == TabPages.Count - 1 ) return null;

			// Return
			return TabPages[index+1];
		}

		/// <summary>
		/// Page Index
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public int GetPageIndex(TMImageTabPage page)
		{
			int index	= -1;
			TMImageTabPage tpage = null;
			for ( index = 0; index < TabPages.Count; index ++ )
			{
				tpage = TabPages[index];
				// Pages are matched by hash code, and the first match wins.
				if ( tpage.GetHashCode().Equals(page.GetHashCode()))
				{
					// Find
					break;
				}
			}

			// Not Found
			if ( index == TabPages.Count ) return -1;

			return index;
		}

		/// <summary>
		/// Data Rows
		/// </summary>
		/// <param name="filter"></param>
		/// <param name="sort"></param>
		/// <returns></returns>
		private DataRow[] GetDataRows(string filter, string sort)
		{
			// A null filter selects every row.
			return dtPages.Select(filter, sort);
		}
		
		/// <summary>
		/// Data Rows
		/// </summary>
		/// <returns></returns>
		private DataRow[] GetDataRows()
		{
			// Sorting on SELECTED puts false before true, so hit tests try unselected pages in
			// index order and the selected page last.
			return GetDataRows(null, "SELECTED ,INDEX");
		}
		
		/// <summary>
		/// 지정된 Index를 제외하고 Update한다.
		/// </summary>
		/// <param name="col"></param>
		/// <param name="val"></param>
		private void UpdatePageTable(string col, object val, int exIndex)
		{
			DataRow row	= null;
			int index	= 0;

			// Update
			for ( int i = 0; i < dtPages.Rows.Count; i ++ )
			{
				// DataRow
				row		= dtPages.Rows[i];
				// Rows are skipped by their stored INDEX, which matches TabPages only as of the
				// last rebuild.
				index	= (int)row["INDEX"];

				// Compare
				if ( index == exIndex ) continue;

				// Update
				row[col]	= val;
			}

			// Changes are accepted at once because the table is never used to track edits.
			dtPages.AcceptChanges();
		}
		
		/// <summary>
		/// 지정된 Page를 제외하고 Update 한다.
		/// </summary>
		/// <param name="col"></param>
		/// <param name="val"></param>
		internal void UpdatePageTable(string col, object val, TMImageTabPage page)
		{
			DataRow row	= null;
			TMImageTabPage pg= null;
			// Update
			for ( int i = 0; i < dtPages.Rows.Count; i ++ )
			{
				// DataRow
				row	= dtPages.Rows[i];
				// Rows whose REF is not a page are updated as well.
				pg	= row["REF"] as TMImageTabPage;

				// Compare
				if ( pg != null && pg.Equals(page)) continue;

				// Update
				row[col]	= val;
			}

			dtPages.AcceptChanges();
		}
    }
}
