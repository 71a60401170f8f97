/*
 * Builds a fixed grid of label cells laid out with one-pixel gaps, so the control's gray
 * background shows through as grid lines. Callers can read or write cell text, resize whole rows
 * or columns, and merge or unmerge rectangular blocks. The constructors chain down to Setup, which
 * creates and positions every cell and sizes the control. Active merges are kept in a shared list
 * of SpannedPos records: Combine adds to it, Split removes from it, and the row and column resize
 * methods read it to grow merged anchors and update the size that Split later restores.
 */
namespace ALVIRIO.Win.Control
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ALVIRIO.Win.Forms;
	using ALVIRIO.Win.Entity;
	using ALVIRIO.Win.Util;


	public class TMTableControl : System.Windows.Forms.UserControl
	{
		#region fields
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Indexed [row, column] and created once in Setup. Within a merged block only the top-left
		/// anchor stays visible.
		/// </summary>
		private TMLabel[,] oCells = null;
		private int nRowCount = 0;
		private int nColCount = 0;
		/// <summary>
		/// Holds one SpannedPos per active merge. No two entries share a cell, because Combine
		/// refuses any overlap.
		/// </summary>
		private ArrayList oSpanneds = new ArrayList();
		#endregion fields

		#region constructors
		/// <summary>
		/// The defaults are one row and two columns of 122x26 cells, with one light gray for every
		/// column.
		/// </summary>
		public TMTableControl() : this(1, 2)
		{
		}

		public TMTableControl(int row, int col) : this(row, col, new Size(122, 26))
		{
		}

		public TMTableControl(int row, int col, Size size) : this(row, col, size, Color.FromArgb(248, 248, 248))
		{
		}

		public TMTableControl(int row, int col, Size size, Color color1) : this(row, col, size, color1, color1)
		{
		}

		public TMTableControl(int row, int col, Size size, Color color1, Color color2)
		{
			// Setup runs after InitializeComponent and overwrites its Size. For the defaults both
			// give 247x28.
			this.InitializeComponent();
			this.Setup(row, col, size, color1, color2);
		}
		#endregion constructors

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Visual Studio 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// TMTableControl
			// 
			this.Name = "TMTableControl";
			this.Size = new System.Drawing.Size(247, 28);
		}		
		#endregion
		#region Special Methods for table

		/// <summary>
		/// Indices are not range-checked here, so an out-of-range cell throws from the array
		/// access.
		/// </summary>
		public string this[int i, int j]
		{
			get
			{
				return oCells[i, j].Text;
			}
			set
			{
				oCells[i, j].Text = value;
			}
		}

		/// <summary>
		/// Returns the live array, so changes made through it affect the displayed cells. The
		/// array's real element type is TMLabel, so storing a plain Label through this reference
		/// throws ArrayTypeMismatchException.
		/// </summary>
		public Label[,] Cells
		{
			get
			{
				return this.oCells;
			}
		}

		public int RowCount
		{
			get
			{
				return this.nRowCount;
			}
		}

		public int ColCount
		{
			get
			{
				return this.nColCount;
			}
		}

		#region Setup
        private void Setup(int row, int col, Size size, Color color1, Color color2)
		{
            this.nRowCount = row;
            this.nColCount = col;

			oCells = new TMLabel[row, col];

            this.SuspendLayout();

			for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    oCells[r, c] = new TMLabel();
					oCells[r, c].Size = size;
					// Even columns get color1 and odd columns get color2, so passing one color
					// makes every column the same.
					oCells[r, c].BackColor = (c % 2 == 0) ? color1 : color2;					
					oCells[r, c].ForeColor = Color.FromArgb(61, 61, 61);
					oCells[r, c].FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    oCells[r, c].Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
					// Each cell is offset by one gap pixel per preceding column or row, plus one
					// for the outer border. With 122x26 cells, cell (1,2) sits at (2*122+2+1,
					// 26+1+1) = (247, 28).
					oCells[r, c].Location = new System.Drawing.Point((c * size.Width) + c + 1, (r * size.Height) + r + 1);
					oCells[r, c].Name = "oCells" + r.ToString() + c.ToString();
					// Tab order runs row by row. In a 3-column grid, cell (1,2) gets 1*3+2 = 5.
					oCells[r, c].TabIndex = (r * col) + c + 0;
					oCells[r, c].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					this.Controls.Add(oCells[r, c]);
				}
            }

			this.BackColor = Color.FromArgb(204, 204, 204);

            this.Name = "TMTableControl";
            // Covers all cells, the gaps and both borders. For the defaults this is 2*122+2+1 =
            // 247 by 26+1+1 = 28.
            this.Size = new Size((size.Width * col) + col + 1, (size.Height * row) + row + 1);
            this.ResumeLayout(false);

		}

		#endregion Setup

		#region ChangeRowSize

		/// <summary>
		/// ChangeRowSize
		/// </summary>
		/// <param name="row"></param>
		/// <param name="height"></param>
		public void ChangeRowSize(int row, int height)
		{
			// Rows outside the grid are ignored without any change.
			if(row < 0 || row > this.nRowCount - 1) return;

			// The delta is read from column 0 before any cell of the row is resized, or from the
			// kept row height when column 0 anchors a merge. Later rows are shifted by this amount.
			int nOldHeight = oCells[row, 0].Size.Height;
			for(int i = 0; i < oSpanneds.Count; i++)
			{
				SpannedPos sp = (SpannedPos) oSpanneds[i];
				if(sp.Srow == row && sp.Scol == 0) nOldHeight = sp.OldSize.Height;
			}
			// For example, setting a 26-pixel row to 40 gives a delta of 14.
			Size delta = new Size(0, height - nOldHeight);

			for(int i = 0; i < oSpanneds.Count; i++)
			{
				SpannedPos sp = (SpannedPos) oSpanneds[i];

				// if ok, then change the spanned cell height
				if(row > sp.Srow && row <= sp.Erow)
				{
					// This row lies inside a merge below the merge's anchor row, so the anchor's
					// merged height must absorb the change.
					oCells[sp.Srow, sp.Scol].Size = new System.Drawing.Size(oCells[sp.Srow, sp.Scol].Size.Width, oCells[sp.Srow, sp.Scol].Size.Height + delta.Height);
				}
				else if(row == sp.Srow)
				{
					// For a merge anchored in this row, Split will now restore the new height
					// instead of the height before this resize.
					sp.OldSize = new Size(sp.OldSize.Width, height);
				}
			}

			// define new height; a merged anchor in this row keeps the rows below it
			for(int j = 0; j < this.ColCount; j++)
			{
				// Every cell in the row grows by the delta, hidden ones included. Every cell below
				// shifts, so with a delta of 14 a cell at y=28 moves to 42.
				oCells[row, j].Size = new Size(oCells[row, j].Size.Width, oCells[row, j].Size.Height + delta.Height);
				for(int i = row + 1; i < this.RowCount; i++)
				{
					oCells[i, j].Location = new Point(oCells[i, j].Location.X, oCells[i, j].Location.Y + delta.Height);
				}
			}
			
			// The control grows by the same delta, which keeps the bottom border visible.
			this.Size = new Size(this.Size.Width, this.Size.Height + delta.Height);

		}

		#endregion

		#region ChangeColSize

		public void ChangeColSize(int col, int width)
		{
			if(col < 0 || col > this.nColCount - 1) return;

			// The delta is read from row 0 of the column before resizing, or from the kept column
			// width when row 0 anchors a merge. Later columns are shifted by it.
			int nOldWidth = oCells[0, col].Size.Width;
			for(int i = 0; i < oSpanneds.Count; i++)
			{
				SpannedPos sp = (SpannedPos) oSpanneds[i];
				if(sp.Srow == 0 && sp.Scol == col) nOldWidth = sp.OldSize.Width;
			}
			Size delta = new Size(width - nOldWidth, 0);

			for(int i = 0; i < oSpanneds.Count; i++)
			{
				SpannedPos sp = (SpannedPos) oSpanneds[i];

				// if ok, then change the spanned cell width
				if(col > sp.Scol && col <= sp.Ecol)
				{
					// This column lies inside a merge to the right of the merge's anchor column,
					// so the anchor's merged width absorbs the change.
					oCells[sp.Srow, sp.Scol].Size = new System.Drawing.Size(oCells[sp.Srow, sp.Scol].Size.Width + delta.Width, oCells[sp.Srow, sp.Scol].Size.Height);
				}
				else if(col == sp.Scol)
				{
					// Keeps the restore width in step for a merge anchored in this column.
					sp.OldSize = new Size(width, sp.OldSize.Height);
				}
			}
			
			for(int i = 0; i < this.RowCount; i++)
			{
				// All cells in the column grow, and cells in later columns slide right by the
				// delta.
				oCells[i, col].Size = new Size(oCells[i, col].Size.Width + delta.Width, oCells[i, col].Size.Height);
				for(int j = col + 1; j < this.ColCount; j++)
				{
					oCells[i, j].Location = new Point(oCells[i, j].Location.X + delta.Width, oCells[i, j].Location.Y);
				}
			}
			
			this.Size = new Size(this.Size.Width + delta.Width, this.Size.Height);
		}

		#endregion

		#region Combine

		/// <summary>
		/// Combine
		/// </summary>
		/// <param name="srow"></param>
		/// <param name="scol"></param>
		/// <param name="erow"></param>
		/// <param name="ecol"></param>
		public void Combine(int srow, int scol, int erow, int ecol)
		{
			// check args
			if(srow > erow || scol > ecol) return;
			// Rectangles reversed or outside the grid are ignored without change.
			if(srow < 0 || erow > this.nRowCount - 1) return;
			if(scol < 0 || ecol > this.nColCount - 1) return;
			
			// makes sure that the specified cells are not already spanned
			for(int s = 0; s < oSpanneds.Count; s++)
			{
				SpannedPos sp = (SpannedPos) oSpanneds[s];
				for(int i = sp.Srow; i <= sp.Erow; i++)
				{
					for(int j = sp.Scol; j <= sp.Ecol; j++)
					{
						for(int a = srow; a <= erow; a++)
						{
							for(int b = scol; b <= ecol; b++)
							{
								if(i == a && j == b)
								{
									// Any cell shared with an existing merge aborts the whole
									// call. Every pair of cells is compared, so the cost grows
									// with both areas.
									return;
								}
							}
						}
					}
				}
			}

			// add this to spanned list
			oSpanneds.Add(new SpannedPos(srow, scol, erow, ecol, oCells[srow, scol].Size));

			// The anchor's unmerged size was recorded just above, before any resizing, so Split
			// can restore it.
			int nRowSpan = erow - srow + 1;
			int nColSpan = ecol - scol + 1;
			int nWidth = 0;
			int nHeight = 0;
			
			for(int i = srow; i <= erow; i++)
			{
				for(int j = scol; j <= ecol; j++)
				{
					if(i == srow && j == scol)
					{
						// Widths are taken from the first row and heights from the first column,
						// plus one gap pixel per inner boundary. Merging a 2x2 block of 122x26
						// cells gives 122+1+122 = 245 by 26+1+26 = 53.
						nWidth = oCells[i, j].Width + nColSpan - 1;
						nHeight = oCells[i, j].Height + nRowSpan - 1;
						continue;
					}
					else if(i == srow)
					{
						nWidth += oCells[i, j].Width;
					}
					else if(j == scol)
					{
						nHeight += oCells[i, j].Height;
					}
					// Covered cells are only hidden; they stay in the array and keep their text.
					oCells[i, j].Visible = false;					
				}
			}
			
			oCells[srow, scol].Size = new System.Drawing.Size(nWidth, nHeight);
		}

		#endregion

		#region Split

		/// <summary>
		/// Holds a merge's inclusive bounds and the anchor's unmerged size, which the resize
		/// methods keep current.
		/// </summary>
		private class SpannedPos
		{
			private int nSrow;
			private int nErow;
			private int nScol;
			private int nEcol;
			private System.Drawing.Size oOldSize;
		
			public SpannedPos(int srow, int scol, int erow, int ecol, System.Drawing.Size size)
			{
				this.nSrow = srow;
				this.nErow = erow;
				this.nScol = scol;
				this.nEcol = ecol;
				oOldSize = size;
			}

			public int Srow
			{
				get
				{
					return this.nSrow;
				}
				set
				{
					this.nSrow = value;
				}
			}

			public int Erow
			{
				get
				{
					return this.nErow;
				}
				set
				{
					this.nErow = value;
				}
			}

			public int Scol
			{
				get
				{
					return this.nScol;
				}
				set
				{
					this.nScol = value;
				}
			}

			public int Ecol
			{
				get
				{
					return this.nEcol;
				}
				set
				{
					this.nEcol = value;
				}
			}

			public System.Drawing.Size OldSize
			{
				get
				{
					return oOldSize;
				}
				set
				{
					oOldSize = value;
				}
			}
		}

		/// <summary>
		/// Split
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		public void Split(int row, int col)
		{			
			if(row < 0 || row > this.nRowCount - 1) return;
			if(col < 0 || col > this.nColCount - 1) return;
		
			for(int i = 0; i < oSpanneds.Count; i++)
			{
				SpannedPos sp = (SpannedPos) oSpanneds[i];

				// Only the anchor cell undoes a merge. Passing any other covered cell does
				// nothing.
				if(sp.Srow == row && sp.Scol == col)
				{
					for(int a = sp.Srow; a <= sp.Erow; a++)
					{
						for(int b = sp.Scol; b <= sp.Ecol; b++)
						{
							if(a == row && b == col)
							{
								// Restores the anchor to OldSize, which already reflects any row
								// or column resizes made while the block was merged.
								oCells[a, b].Size = sp.OldSize;
								continue;
							}
							oCells[a, b].Visible = true;
						}
					}

					// The method returns right after removing the entry, so the loop never visits
					// the shifted indices.
					oSpanneds.RemoveAt(i);
					return;
				}
			}
		}

		#endregion
		#endregion Special Methods for table
	}
}
