/*
 * Hosts a set of button-style tab pages and arranges their buttons in a row along the top. The
 * lazily created TabPages collection reports inserts and removals, which make sure some page is
 * selected and then reposition every button through ButtonSort. TabStyle sets the dock padding and
 * calls InitializeDesign, which picks the border and line colors. InPaint draws the frame from
 * those colors only after InitializeDesign has run. Designer add and rename notifications keep
 * each page's Name and Text in step with its designer site name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ALVIRIO.Win.Forms;

namespace ALVIRIO.Win.Control
{
	public sealed class TMButtonTabControl : TMControlBase
	{
		/// <summary>
		/// Border and line colors stay Color.Empty until InitializeDesign assigns them for the
		/// current style and Enabled state.
		/// </summary>
		private Color clrBorder = Color.Empty;
		private Color clrTopLine = Color.Empty;
		private Color clrBtmLine = Color.Empty;

		private bool bTabAutoResize = true;
		private int nTabAutoResizeXOff = 15;

		/// <summary>
		/// Created on first access through TabPages, so always read it through that property.
		/// </summary>
		private TMButtonTabPageCollection _tabPages = null;

		private TMTabControlStyle _style = TMTabControlStyle.DetailTest;

		#region "이벤트 처리용 델리게이트"
		public event EventHandler TabAutoResizeChanged;
		public event EventHandler TabAutoResizeXOffChanged;
		public event EventHandler TabStyleChanged;
		#endregion
		private System.ComponentModel.Container components = null;
		#region 프로퍼티 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TMButtonTabPageCollection TabPages
		{
			get
			{
				if (_tabPages == null)
				{
					// Hooking both events here means every insert or removal goes to
					// TabPages_Changed, which reselects a page if needed and relays the buttons.
					_tabPages = new TMButtonTabPageCollection(this);
					_tabPages.IListItemInsertedEvent += new IListItemInsertedEventHandler(TabPages_Changed);
					_tabPages.IListItemRemovedEvent += new IListItemRemovedEventHandler(TabPages_Changed);
				}

				return _tabPages;
			}
		}

		[Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				// Returns the index of the first page whose Selected flag is set, or -1 when the
				// collection is empty or no page is selected.
				if (TabPages.Count == 0) return -1;

				int i = 0;
				for (i=0; i<TabPages.Count; i++)
				{
					if (TabPages[i].Selected)
						break;
				}

				if (i == TabPages.Count) return -1;
				return i;
			}
			set
			{
				// Setting the index on an empty collection is ignored; otherwise the page at that
				// index is marked Selected.
				if (TabPages.Count == 0) return;
				TabPages[value].Selected = true;
			}
		}

		/// <summary>
		/// 버튼탭 컨트롤에 적용할 스타일을 설정한다.
		/// </summary>
		[Category("모양")]
		public TMTabControlStyle TabStyle
		{
			get { return _style; }
			set
			{
				_style = value;

				switch (_style)
				{
					case TMTabControlStyle.DetailTest:
						// All is assigned before Top, because setting All afterwards would
						// overwrite the larger top padding that leaves room for the button row.
						DockPadding.All = 4;
						DockPadding.Top = 25;
						break;
					case TMTabControlStyle.Information:
						DockPadding.All = 0;
						DockPadding.Top = 24;
						break;
				}

				// Colors depend on the style, so they are recomputed and the TabStyleChanged event
				// is raised on every set, even if the value is unchanged.
				InitializeDesign();
				OnTabStyleChanged(this, new EventArgs());
			}
		}
		/// <summary>
		/// 버튼탭 컨트롤의 크기를 버튼에 따라 조절할지 여부를 설정한다.
		/// </summary>
		[Category("동작")]
		public bool TabAutoResize
		{
			get { return bTabAutoResize; }
			set
			{
				bTabAutoResize = value;
				// The event fires on every assignment, whether or not the value changed.
				OnTabAutoResizeChanged(this, new EventArgs());
			}
		}
		/// <summary>
		/// 버튼탭의 크기를 버튼에 따라 조절할때 오른쪽 여백값을 지정한다. 
		/// </summary>
		[Category("동작")]
		public int TabAutoResizeXOff
		{
			get { return nTabAutoResizeXOff; }
			set
			{
				nTabAutoResizeXOff = value;
				OnTabAutoResizeXOffChanged(this, new EventArgs());
			}
		}
		#endregion

		public TMButtonTabControl()
		{
			this.InitializeComponent();
			// Going through the property setter applies the default style's padding and colors at
			// construction.
			this.TabStyle = TMTabControlStyle.DetailTest;
		}

		// 리소스
		protected override void Dispose( bool disposing )
		{
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// InitializeComponent
		private void InitializeComponent()
		{
			this.BackColor = Color.FromArgb(107, 134, 156);
			// 
			// TMButtonTabControl
			// 
			this.Name = "TMButtonTabControl";
		}

		// 디자인 정보 조정하기
		protected override void InitializeDesign()
		{
			base.InitializeDesign ();

			switch (_style)
			{
				case TMTabControlStyle.DetailTest:
					// Only the DetailTest style has a separate disabled palette; the Information
					// style uses the same border color either way.
					if (Enabled) {
						clrBorder = Color.Black;
						clrTopLine = Color.FromArgb(173, 182, 198);
						clrBtmLine = Color.FromArgb(66, 85, 99   );
					} else {
						clrBorder = Color.FromArgb(74, 93, 107);
						clrTopLine = Color.FromArgb(132, 150, 173);
						clrBtmLine = Color.FromArgb(99, 117, 140);
					}
					break;
				case TMTabControlStyle.Information:
					clrBorder = Color.Black;
					// The Information style overrides the background set in InitializeComponent.
					BackColor = Color.FromArgb(239,239,239);
					break;
			}

			// This flag tells InPaint that the colors are ready to use.
			bInitializeDesign = true;
		}

		// 내부 컨트롤 그리기
		protected override void InPaint(Graphics g, Rectangle clipRectangle)
		{
			// Nothing is drawn, not even the base painting, until InitializeDesign has set the
			// colors.
			if (!bInitializeDesign)
				return;

			base.InPaint (g, clipRectangle);

			// 전체영역
			int cx = Width  - 1;
			// The frame starts at y = 21, below the button row, so a height of Height - 22 puts
			// its bottom edge at Height - 1. For example, Height 100 gives a frame from y = 21 to
			// y = 99.
			int cy = Height - 22;

			switch (_style)
			{
				case TMTabControlStyle.DetailTest:
				{
					Rectangle cr = new Rectangle(0, 21, cx, cy);

					Point[] parrPoint = Forms.Common.GetBorderPointsByCC(0, 21, cx, cy, new CornerCut(2, 1, 1, 1));

					// Shrinks the rectangle by 2 pixels on each side, giving the inner bevel that
					// is drawn inside the border polygon.
					cr.Inflate(-2, -2);

					Pen              penBorder  = new Pen(clrBorder);
					Pen              penTopLine = new Pen(clrTopLine);
					Pen              penBtmLine = new Pen(clrBtmLine);

					g.DrawPolygon(penBorder , parrPoint);
					g.DrawRectangle(penTopLine, cr);
					// The bottom-line color is drawn over the bottom and right edges of the inner
					// rectangle, which leaves the top-line color showing only on its top and left
					// edges.
					g.DrawLines(penBtmLine
						, new Point[]{
								new Point(cr.X, cr.Bottom),
								new Point(cr.Right, cr.Bottom),
								new Point(cr.Right, cr.Y)}
						);

					penBorder .Dispose();
					penTopLine.Dispose();
					penBtmLine.Dispose();
				} break;
			}
			
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);

			// The DetailTest colors depend on Enabled, so they are picked again and the control is
			// repainted.
			InitializeDesign();
			RePaint();
		}

		private void OnTabAutoResizeChanged(Object sender, EventArgs e)
		{
			if (TabAutoResizeChanged != null)
				TabAutoResizeChanged (sender, e);
		}

		private void OnTabAutoResizeXOffChanged(Object sender, EventArgs e)
		{
			if (TabAutoResizeXOffChanged != null)
				TabAutoResizeXOffChanged (sender, e);
		}

		private void OnTabStyleChanged(Object sender, EventArgs e)
		{
			if (TabStyleChanged != null)
				TabStyleChanged (sender, e);
		}
	
		// 페이지가 추가되거나 삭제되면 선택된 페이지가 없을 때 첫 페이지를 선택하고 버튼을 다시 놓는다.
		private void TabPages_Changed(object sender, EventArgs e)
		{
			// Selecting page 0 when nothing is selected keeps a page active after the first insert
			// or after the selected page is removed.
			if (SelectedIndex == -1) SelectedIndex = 0;
			ButtonSort();
		}

		public void ButtonSort()
		{
			if (TabPages.Count == 0)
				return;

			switch (_style)
			{
				case TMTabControlStyle.DetailTest:

					// 첫번째 버튼의 Point를 조정한다.
					TabPages[0].ButtonLocation = new Point(2, 2);
	
					// 나머지는 앞에 있는 버튼바로 다음에 붙여준다.
					for (int i=1; i<TabPages.Count; i++)
					{
						TMButtonTabPage pagePrev = TabPages[i-1];
						TMButtonTabPage pageCtrl = TabPages[i];

						// Each button starts at the right edge of the previous one, so the buttons
						// sit flush in order of their index.
						pageCtrl.ButtonLocation = new Point(pagePrev.ButtonRight, 2);
					}
					break;
				case TMTabControlStyle.Information:
					// 첫번째 버튼의 Point를 조정한다.

					if (TabPages[0].Selected)
						TabPages[0].ButtonLocation = new Point(2, 3);
					else
						TabPages[0].ButtonLocation = new Point(2, 4);
	
					// 나머지는 앞에 있는 버튼바로 다음에 붙여준다.
					for (int i=1; i<TabPages.Count; i++)
					{
						TMButtonTabPage pagePrev = TabPages[i-1];
						TMButtonTabPage pageCtrl = TabPages[i];

						// In Information style neighbouring buttons overlap by 1 pixel, and the
						// selected button sits one pixel higher. For example, if the previous
						// button's ButtonRight is 80, the next button starts at x = 79, at y = 3
						// if it is selected and y = 4 if not.
						if (pageCtrl.Selected)
							pageCtrl.ButtonLocation = new Point(pagePrev.ButtonRight - 1, 3);
						else
							pageCtrl.ButtonLocation = new Point(pagePrev.ButtonRight - 1, 4);
					}
					break;
			}
		}

		/// <summary>
		/// 주어진 페이지의 이전페이지를 반환한다.
		/// </summary>
		/// <param name="page">이전 페이지를 찾을 페이지</param>
		/// <returns></returns>
		public TMButtonTabPage GetPreviousPage(TMButtonTabPage page)
		{
			int nCurIdx = GetPageIndex(page);

			// Returns null both for the first page and for a page that is not in this control.
			if (nCurIdx <= 0) return null;
			return TabPages[nCurIdx-1];
		}

		/// <summary>
		/// 주어진 페이지의 다음페이지를 반환한다.
		/// </summary>
		/// <param name="page">다음 페이지를 찾을 페이지</param>
		/// <returns></returns>
		public TMButtonTabPage GetNextPage(TMButtonTabPage page)
		{
			int nCurIdx = GetPageIndex(page);
			if (nCurIdx >= TabPages.Count-1) return null;
			return TabPages[nCurIdx+1];
		}

		/// <summary>
		/// 주어진 페이지의 인덱스를 반환한다. 만약 TabPage 컬렉션에 포함되어 있지 
		/// 않으면 -1을 반환하며, 컬렉션의 인덱스(0부터 시작)를 반환한다.
		/// </summary>
		/// <param name="page">인덱스를 검색할 페이지</param>
		/// <returns></returns>
		public int GetPageIndex(TMButtonTabPage page)
		{
			int nRet = -1;

			// A page whose Parent is another control returns -1 without searching the collection.
			if (page == null || page.Parent == null || !page.Parent.Equals(this)) return -1;

			for (int k=0; k<TabPages.Count; k++)
			{
				if (TabPages[k].Equals(page))
				{
					nRet = k;
					break;
				}
			}
			return nRet;
		}



		// 하위 컨트롤에서 컴포넌트가 추가되면 발생되는 이벤트
		protected override void OnComponentAdded(object sender, ComponentEventArgs ce)
		{
			base.OnComponentAdded (sender, ce);

			TMButtonTabPage page = ce.Component as TMButtonTabPage;

			if (page != null && ce.Component.Site != null)
			{
				// Names longer than eight characters lose their first eight characters to form the
				// caption; shorter names are used as they are.
				if (ce.Component.Site.Name.Length > 8)
					page.Text = ce.Component.Site.Name.Remove(0, 8);
				else
					page.Text = ce.Component.Site.Name;

				page.Name = ce.Component.Site.Name;
			}
		}

		// 하위 컨트롤에서 컴포넌트의 이름이 변경되면 발생되는 이벤트
		protected override void OnComponentRename(object sender, ComponentRenameEventArgs ce)
		{
			base.OnComponentRename (sender, ce);

			TMButtonTabPage page = ce.Component as TMButtonTabPage;

			// Only Name follows a rename; Text keeps the caption that was set when the page was
			// added.
			if (page != null && ce.NewName != null) page.Name = ce.NewName;
		}

	}
}
