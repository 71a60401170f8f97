using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace ALVIRIO.Win.Forms
{
	public class C1GridTooltip
	{
		public C1GridTooltip(C1FlexGrid grid) : this(grid, false)
		{
		}
		public C1GridTooltip(C1FlexGrid grid, bool useLabel) : this()
		{
			SetTooltip(grid, useLabel);
		}
		private C1FlexGrid _grid = null;
		private bool _useLabel = false;
		private ToolTip _tooltip = null;
		private Label _lblTooltip = null;
		// ex) 윈도우 설정시에 사용되는 두번째 탭 화면의 권한 설정 그리드
		// 같은 윈도우에서 2개 이상의 그리드를 사용하는 경우에 사용
		private System.Collections.ArrayList _grids = null;
		private int _lastRow = 0;
		private int _lastCol = 0;

		// 컨트롤이 추가되는 경우에 사용
		public C1GridTooltip()
		{
			_grids = new ArrayList();
		}
		public void SetTooltip(C1FlexGrid grid)
		{
			SetTooltip(grid, false);
		}
		public void SetTooltip(C1FlexGrid grid, bool useLabel)
		{
			// Null or already registered grids are ignored so MouseMove is never hooked twice; the
			// last call's useLabel applies to every registered grid.
			if (grid == null || _grids.Contains(grid)) return;
			_grid = grid;
			_useLabel = useLabel;
			_grid.MouseMove += new MouseEventHandler(grid_MouseMove);
			_grids.Add(_grid);
		}
		// 컨트롤이 삭제될 때 채용
		// grid를 this.Container로 부터 삭제하기 전에 호출해야 한다.
		public void Remove(C1FlexGrid grid)
		{
			if (!_grids.Contains(grid)) return;
			grid.MouseMove -= new MouseEventHandler(grid_MouseMove);
			_grids.Remove(grid);
		}
		public void RemoveAll()
		{
			if (_grids.Count == 0) return;
			foreach(object obj in _grids)
			{
				C1FlexGrid grid = obj as C1FlexGrid;
				if (grid != null) grid.MouseMove -= new MouseEventHandler(grid_MouseMove);
			}
			_grids.Clear();
		}

		private void grid_MouseMove(object sender, MouseEventArgs e)
		{
			if (_useLabel) C1FlexGrid_LabelTooltip(sender, e);
			else C1FlexGrid_Tooltip(sender, e);
		}
		
		private void C1FlexGrid_Tooltip(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			C1FlexGrid grid = sender as C1FlexGrid;
			if (grid == null) return;

			string tooltipStr = null;
			
			if (e.Button == MouseButtons.None)
			{
				int row = grid.MouseRow;
				int col = grid.MouseCol;
				if (row == _lastRow && col == _lastCol) return;
				_lastRow = row;
				_lastCol = col;
				if (row > -1 && col > -1)
				{	
					
					tooltipStr = grid.GetDataDisplay(row, col);
					
					// 해당 셀의 Rectangle을 가져옴
					Rectangle rc = grid.GetCellRect(row, col, false);
					// 실제 표시된? 그리드 영역과 교차하는 부분만을 가져옴 (타이틀, 수직 스크롤바)
					rc.Intersect(grid.ClientRectangle);

					// 해당 셀의 폰트, 패딩 정보를 얻은 후 문자열의 출력 길이만큼 표시해야 되는지 여부를 알아옴
					using(Graphics g = grid.CreateGraphics())
					{
						CellStyle cs = grid.GetCellStyleDisplay(row, col);
						float width = g.MeasureString(tooltipStr, cs.Font).Width;
						width += cs.Margins.Left + cs.Margins.Right + cs.Border.Width;
						// Skip the tip when the measured text plus the cell's left and right
						// margins and border still fits the visible cell width, so only text that
						// does not fit is shown.
						if (width < rc.Width) tooltipStr = null;
					}
				}
			}

			if (tooltipStr != null && _tooltip == null)
			{
				_tooltip = new ToolTip();
				_tooltip.AutomaticDelay = 300;
			}

			// Passing null clears the tip, and the GetToolTip check avoids resetting the same text
			// on every mouse move within a cell.
			if (_tooltip != null && _tooltip.GetToolTip(grid) != tooltipStr) _tooltip.SetToolTip(grid, tooltipStr);
		}
		private void C1FlexGrid_LabelTooltip(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			C1FlexGrid grid = sender as C1FlexGrid;
			if (grid == null) return;

			string tooltipStr = null;
			CellStyle cs = null;
			Rectangle rc = Rectangle.Empty;
			float width = 0f;

			if (e.Button != MouseButtons.None) return;

			int row = grid.MouseRow;
			int col = grid.MouseCol;
			// Runs only when the pointer enters a new cell; _lastRow and _lastCol are shared by
			// all grids, so the same position on another grid is also skipped.
			if (row == _lastRow && col == _lastCol) return;
			_lastRow = row;
			_lastCol = col;
			if (row > -1 && col > -1)
			{	
				
				tooltipStr = grid.GetDataDisplay(row, col);
				
				// 해당 셀의 Rectangle을 가져옴
				rc = grid.GetCellRect(row, col, false);
				// 실제 표시된? 그리드 영역과 교차하는 부분만을 가져옴 (타이틀, 수직 스크롤바)
				rc.Intersect(grid.ClientRectangle);

				// 해당 셀의 폰트, 패딩 정보를 얻은 후 문자열의 출력 길이만큼 표시해야 되는지 여부를 알아옴
				using(Graphics g = grid.CreateGraphics())
				{
					cs = grid.GetCellStyleDisplay(row, col);
					width = g.MeasureString(tooltipStr, cs.Font).Width;
					width += cs.Margins.Left + cs.Margins.Right + cs.Border.Width;
					if (width < rc.Width) tooltipStr = null;
				}
			}
			
			if (tooltipStr != null && _lblTooltip == null)
			{
				_lblTooltip = new Label();
				_lblTooltip.BorderStyle = BorderStyle.FixedSingle;
				_lblTooltip.BackColor = SystemColors.Info;
				_lblTooltip.ForeColor = SystemColors.InfoText;
				_lblTooltip.TextAlign = ContentAlignment.MiddleLeft;
				_lblTooltip.Click += new EventHandler(_lblTooltip_Click);
				// One label is created and moved into whichever grid shows it below, so the click
				// handler selects on that grid.
				grid.Controls.Add(_lblTooltip);
			}

			if (_lblTooltip != null )
			{
				// Hidden first on every cell change so a label from the previous cell never stays
				// up over a cell whose text fits.
				_lblTooltip.Visible = false;
				if (tooltipStr != null)
				{
					// The label takes the measured text width, so it runs past the cell's right
					// edge; it is drawn one pixel higher to sit over the cell border.
					rc.Width = (int)width;
					rc.Offset(0, -1);
					if (_lblTooltip.Parent != grid) grid.Controls.Add(_lblTooltip);
					_lblTooltip.Text = tooltipStr;
					_lblTooltip.Bounds = rc;
					_lblTooltip.Font = cs.Font;
					_lblTooltip.Visible = true;
				}
			}
		}
		private void _lblTooltip_Click(object sender, System.EventArgs e)
		{
			Label lblTooltip = sender as Label;
			if (lblTooltip == null) return;
			lblTooltip.Visible = false;

			C1FlexGrid Grid = lblTooltip.Parent as C1FlexGrid;
			// Selects the cell the label was covering, since the label takes the click that would
			// otherwise reach the grid.
			if (Grid != null) Grid.Select(_lastRow, _lastCol);
		}
	}
}
