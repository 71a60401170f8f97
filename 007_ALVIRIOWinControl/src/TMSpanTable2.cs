/*
 * Draws a grid of label cells from per-row and per-column pixel sizes, with one-pixel grid lines
 * between them, and lets rectangular ranges of cells be merged and unmerged. The counts, size
 * arrays and colors set through the constructors and properties drive both the background painted
 * in OnPaint and the labels built by Setup. Setup must run before Combine, Split or the indexer
 * can touch cells. Combine hides the covered labels and enlarges the top-left one, recording the
 * range and that label's old size in the span collection so Split can restore them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace ALVIRIO.Win.Control
{
	public class TMSpanTable2 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Jagged array indexed [row][column], created only by Setup and null until then.
		/// </summary>
		private ALVIRIO.Win.Forms.TMLabel[][] oCells;
		private int nRowCount;
		private int nColCount;
		private Size oCellSize;
		private Color oNameColor;
		private Color oValueColor;
		private Color oGridColor;

		/// <summary>
		/// Pixel height of each row and width of each column, excluding grid lines; every layout
		/// step sums these plus one pixel per line.
		/// </summary>
		private int[] nRowSize;
		private int[] nColSize;
		private Font oCellFont;

		#region User Create Controls

		public TMSpanTable2() : this(1, 2)
		{	
		}

		public TMSpanTable2(int row, int col) : 
			this(row, col, new Size(100, 26))
		{
		}

		public TMSpanTable2(int row, int col, Size size) :
			this(row, col, size, Color.FromArgb(244, 243, 255), Color.FromArgb(248, 248, 248))
		{
		}

        public TMSpanTable2(int row, int col, Size size, Color color1) :
            this(row, col, size, color1, color1)
        {

        }

		/// <summary>
		/// Even columns get the base width and odd columns one and a half times it, so a 100x26
		/// cell with two columns gives widths 100 and 150; color1 fills even (name) columns and
		/// color2 odd (value) columns.
		/// </summary>
		public TMSpanTable2(int row, int col, Size size, Color color1, Color color2)
		{
			InitializeComponent();

			oSpanItems = new TMSpanItemCollection2(this);

			nRowSize = new int[row];
			for(int i = 0; i < nRowSize.Length; i++)
			{
				nRowSize[i] = size.Height;
			}

			nColSize = new int[col];
			for(int i = 0; i < nColSize.Length; i++)
			{
				nColSize[i] = i % 2 == 0 ? size.Width : (int) (size.Width * 1.5);
			}

			nRowCount = row;
			nColCount = col;

			oCellSize = size;
			oNameColor = color1;
			oValueColor = color2;
			oGridColor = Color.FromArgb(157, 157, 157);
		}

		#endregion

		#region Component Designer generated code
	
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The font is created by Setup, so it is released only if Setup ran.
				if(oCellFont != null)
				{
					oCellFont.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.Name = "TMSpanTable2";
		}

		#endregion

		#region Properties
		private TMSpanItemCollection2 oSpanItems = null;
		private bool bFixed3D = false;
		private bool bSetup = false;
		
		/// <summary>
		/// Label text treats a single &amp; as a mnemonic marker, so the setter doubles it and the
		/// getter halves it, letting callers read and write plain text.
		/// </summary>
		public string this[int i, int j] 
		{
			get
			{
				return oCells[i][j].Text.Replace("&&", "&");
			}

			set
			{
				oCells[i][j].Text = value.Replace("&", "&&");
			}
		}
		
		public Label[][] Cells
		{
			get
			{
				return oCells;
			}
		}

		public int RowCount
		{
			get
			{
				return nRowCount;
			}

			set
			{
				// Layout changes are ignored while any span exists; the sizes are rebuilt from the
				// cell size, so custom sizes are lost.
				if(oSpanItems.Count > 0) return;

				nRowCount = value;

				nRowSize = new int[nRowCount];
				for(int i = 0; i < nRowSize.Length; i++)
				{
					nRowSize[i] = oCellSize.Height;
				}

				this.Refresh();
			}
		}

		public int ColCount
		{
			get
			{
				return nColCount;
			}

			set
			{
				if(oSpanItems.Count > 0) return;

				nColCount = value;

				nColSize = new int[nColCount];
				for(int i = 0; i < nColSize.Length; i++)
				{
					nColSize[i] = i % 2 == 0 ? oCellSize.Width : (int) (oCellSize.Width * 1.5);
				}

				this.Refresh();
			}
		}

		public Size CellSize
		{
			get
			{
				return oCellSize;
			}

			set
			{
				if(oSpanItems.Count > 0) return;

				oCellSize = value;

				nRowSize = new int[nRowCount];
				for(int i = 0; i < nRowSize.Length; i++)
				{
					nRowSize[i] = oCellSize.Height;
				}

				nColSize = new int[nColCount];
				for(int i = 0; i < nColSize.Length; i++)
				{
					nColSize[i] = i % 2 == 0 ? oCellSize.Width : (int) (oCellSize.Width * 1.5);
				}

				this.Refresh();
			}
		}

		public Color NameColor
		{
			get
			{
				return oNameColor;
			}

			set
			{
				oNameColor = value;
				this.Refresh();
			}
		}

		public Color ValueColor
		{
			get
			{
				return oValueColor;
			}

			set
			{
				oValueColor = value;
				this.Refresh();
			}
		}

		public Color GridColor
		{
			get
			{
				return oGridColor;
			}

			set
			{
				oGridColor = value;
				this.Refresh();
			}
		}

		public int[] RowSize
		{
			get
			{
				return nRowSize;
			}

			set
			{
				// An array of the wrong length is silently ignored; the array is stored as given,
				// so later edits by the caller change the layout too.
				if(value.Length != nRowCount) return;

				if(oSpanItems.Count > 0) return;

				nRowSize = value;
				this.Refresh();
			}
		}

		public int[] ColSize
		{
			get
			{
				return nColSize;
			}

			set
			{
				if(value.Length != nColCount) return;

				if(oSpanItems.Count > 0) return;

				nColSize = value;
				this.Refresh();
			}
		}

		public bool IsFixed3D
		{
			get
			{
				return bFixed3D;
			}

			set
			{
				bFixed3D = value;
				this.Refresh();
			}
		}

		public TMSpanItemCollection2 SpanItems
		{
			get
			{
				return oSpanItems;
			}
		}
		#endregion

		#region Table(Methods: OnLoad, OnResize, OnPaint), TMSpanItemCollection, TMSpanItem Differs

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			
			this.Refresh();
		}

		/// <summary>
		/// Draws the grid lines, the outer border and each cell's background into the given
		/// Graphics, using the same offsets as Setup so the lines fall in the gaps between labels.
		/// </summary>
		private void DrawGrid(Graphics g)
		{
			Pen oGridPen = new Pen(oGridColor, 1);
			Pen oSoftShadow = new Pen(Color.FromArgb(128, 128, 128), 1);
			Pen oBevelShadow = new Pen(Color.FromArgb(235, 235, 235), 1);
			Pen oBevelHilight = new Pen(Color.FromArgb(255, 255, 255), 1);

			int nColStart = 0;
			int nRowStart = 0;

			// Line i lies after rows 0..i-1 plus i earlier lines; with rows of 26 the first line
			// is at y=27, leaving rows at y 1..26 and 28..53.
			for(int i = 1; i < nRowCount; i++)
			{
				nRowStart += nRowSize[i - 1];
				g.DrawLine(oGridPen, 0, nRowStart + i, Size.Width - 1, nRowStart + i);
			}

			for(int i = 1; i < nColCount; i++)
			{
				nColStart += nColSize[i - 1];
				g.DrawLine(oGridPen, nColStart + i, 0, nColStart + i, Size.Height - 1);
			}
			
			// The 3D style draws darker top and left edges with lighter bottom and right edges;
			// otherwise a flat one-pixel border in the grid color.
			if(bFixed3D)
			{
				g.DrawLine(oBevelShadow, 0, 1, Size.Width - 1, 1);
				g.DrawLine(oBevelShadow, 0, Size.Height - 2, Size.Width - 1, Size.Height - 2);

				g.DrawLine(oSoftShadow, 0, 0, Size.Width - 1, 0);
				g.DrawLine(oSoftShadow, 0, 0, 0, Size.Height - 1);

				g.DrawLine(oBevelHilight, 0, Size.Height - 1, Size.Width - 1, Size.Height - 1);
				g.DrawLine(oBevelHilight, Size.Width - 1, 0, Size.Width - 1, Size.Height - 1);
			}
			else
			{
				g.DrawLine(oGridPen, 0, Size.Height - 1, Size.Width - 1, Size.Height - 1);
				g.DrawLine(oGridPen, Size.Width - 1, 0, Size.Width - 1, Size.Height - 1);

				g.DrawLine(oGridPen, 0, 0, Size.Width - 1, 0);
				g.DrawLine(oGridPen, 0, 0, 0, Size.Height - 1);
			}

			oGridPen.Dispose();
			oSoftShadow.Dispose();
			oBevelShadow.Dispose();
			oBevelHilight.Dispose();

			nColStart = 0;
			nRowStart = 0;

			SolidBrush oNameBrush = new SolidBrush(oNameColor);
			SolidBrush oValueBrush = new SolidBrush(oValueColor);
			SolidBrush oBorderBrush = new SolidBrush(Color.FromArgb(61, 61, 61));

			// Background rectangles alternate name and value colors by column, the same rule Setup
			// uses for label back colors.
			for(int i = 0; i < nRowCount; i++)
			{
				nColStart = 0;

				if(i > 0)
					nRowStart += nRowSize[i - 1];

				for(int j = 0; j < nColCount; j++)
				{
					if(j > 0)
						nColStart += nColSize[j - 1];
					
					int nWidth = nColSize[j];
					int nHeight = nRowSize[i];

					int nX = nColStart + j + 1;
					int nY = nRowStart + i + 1;

					g.FillRectangle(j % 2 == 0 ? oNameBrush : oValueBrush, nX, nY, nWidth, nHeight);
				}
			}
			
			oNameBrush.Dispose();
			oValueBrush.Dispose();
			oBorderBrush.Dispose();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;

			// Sums the content size without grid lines; when undocked the control is fitted to it
			// plus one pixel per line and border.
			int nWidth = 0;
			int nHeight = 0;
			for(int i = 0; i < nRowCount; i++) nHeight += nRowSize[i];
			for(int i = 0; i < nColCount; i++) nWidth += nColSize[i];

			if(this.Dock == DockStyle.None)
			{
				this.Size = new Size(nWidth + nColCount + 1, nHeight + nRowCount + 1);
			}
			
			// Any gap between the actual size and the content goes to the last column and row, so
			// a docked table stretches them; this writes into the stored arrays. With widths 100
			// and 150 and a width of 300, the last column grows by 47 to 197, and the next paint
			// finds no gap.
			nColSize[nColCount - 1] += (this.Size.Width - (nWidth + nColCount + 1));
			nRowSize[nRowCount - 1] += (this.Size.Height - (nHeight + nRowCount + 1));

			Rectangle oRect = new Rectangle(0, 0, Size.Width, Size.Height);

			// Drawing into an offscreen bitmap and copying it in one call shows the whole grid at
			// once instead of line by line.
			Image oImage = new Bitmap(oRect.Width, oRect.Height);
			Graphics dbg = Graphics.FromImage(oImage);
			dbg.TranslateTransform(-oRect.X, -oRect.Y);
			dbg.SetClip(oRect);

			DrawGrid(dbg);
			
			dbg.Dispose(); 
			g.DrawImage(oImage, oRect); 
			oImage.Dispose(); 
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			this.Refresh();
		}

		/// <summary>
		/// Builds the labels only once; later changes to counts or sizes do not rebuild them.
		/// </summary>
		public void Setup()
		{
			if(bSetup) return;
			
			int nColStart = 0;
			int nRowStart = 0;

			this.Controls.Clear();

			oCells = new ALVIRIO.Win.Forms.TMLabel[nRowCount][];
			// One font is shared by every cell and released with the table.
			oCellFont = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			for(int i = 0; i < oCells.Length; i++)
			{
				oCells[i] = new ALVIRIO.Win.Forms.TMLabel[nColCount];
			}
			
			for(int i = 0; i < nRowCount; i++)
			{
				nColStart = 0;

				if(i > 0)
					nRowStart += nRowSize[i - 1];

				for(int j = 0; j < nColCount; j++)
				{
					if(j > 0)
						nColStart += nColSize[j - 1];

					oCells[i][j] = new ALVIRIO.Win.Forms.TMLabel();
					oCells[i][j].Size = new System.Drawing.Size(nColSize[j], nRowSize[i]);
					oCells[i][j].BackColor = j % 2 == 0 ? oNameColor : oValueColor;
					oCells[i][j].ForeColor = Color.FromArgb(61, 61, 61);
					oCells[i][j].FlatStyle = FlatStyle.Flat;
					oCells[i][j].Font = oCellFont;
					// Each label sits one pixel past its column and row offsets plus one pixel per
					// preceding grid line, matching DrawGrid.
					oCells[i][j].Location = new System.Drawing.Point(nColStart + j + 1, nRowStart + i + 1);
					oCells[i][j].Name = "oCells" + i + j;
					// Tab order runs row by row.
					oCells[i][j].TabIndex = i * nColCount + j;
					oCells[i][j].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

					this.Controls.Add(oCells[i][j]);
				}
			}

			// The control's back color shows through the one-pixel gaps between labels, forming
			// the grid lines.
			this.BackColor = oGridColor;

			if(this.Dock == DockStyle.None)
			{
				// After the loops the start offsets point at the last column and row, so adding
				// their sizes gives the content extent.
				this.Size = new Size(nColStart + nColSize[nColCount - 1] + nColCount + 1, nRowStart + nRowSize[nRowCount - 1] + nRowCount + 1);
			}

			bSetup = true;
		}

		/// <summary>
		/// Merges the inclusive range from (srow, scol) to (erow, ecol) into its top-left label; it
		/// does nothing if Setup has not run, the corners are reversed or out of range, or any cell
		/// is already in a span.
		/// </summary>
		public void Combine(int srow, int scol, int erow, int ecol)
		{
			if(!bSetup) return;

			if(srow > erow || scol > ecol) return;
			// The cells built by Setup bound the range; a count raised later has no cells.
			if(srow < 0 || erow > oCells.Length - 1) return;
			if(scol < 0 || ecol > oCells[0].Length - 1) return;

			// Compares every cell of every existing span with every cell of the new range, so any
			// shared cell cancels the merge.
			for(int i = 0; i < oSpanItems.Count; i++)
			{
				TMSpanItem2 oItem = oSpanItems[i];
				for(int j = oItem.Srow; j <= oItem.Erow; j++)
				{
					for(int k = oItem.Scol; k <= oItem.Ecol; k++)
					{
						for(int a = srow; a <= erow; a++)
						{
							for(int b = scol; b <= ecol; b++)
							{
								if(j == a && k == b)
								{
									return;
								}
							}
						}
					}
				}
			}

			// The top-left label's size is stored before it grows, so Split can put it back.
			oSpanItems.Add(new TMSpanItem2(srow, scol, erow, ecol, oCells[srow][scol].Size)); 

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
						// Merged width is every column width in the first row plus the grid lines
						// between them; two columns of 100 and 150 give 100+1+150=251, and two
						// rows of 26 give 26+1+26=53.
						nWidth = oCells[i][j].Width + nColSpan - 1;
						nHeight = oCells[i][j].Height + nRowSpan - 1;
					}
					else if(i == srow)
					{
						nWidth += oCells[i][j].Width;
						oCells[i][j].Visible = false;
					}
					else if(j == scol)
					{
						nHeight += oCells[i][j].Height;
						oCells[i][j].Visible = false;
					}
					else
					{
						oCells[i][j].Visible = false;
					}
				}
			}
			
			oCells[srow][scol].Size = new Size(nWidth, nHeight);
		}

		/// <summary>
		/// Undoes a merge only when (row, col) is a span's top-left cell; other cells inside a
		/// span, or cells in no span, leave everything unchanged.
		/// </summary>
		public void Split(int row, int col)
		{
			if(!bSetup) return;

			if(row < 0 || row > oCells.Length - 1) return;
			if(col < 0 || col > oCells[0].Length - 1) return;

			for(int i = 0; i < oSpanItems.Count; i++)
			{
				TMSpanItem2 oItem = oSpanItems[i];
				if(oItem.Srow == row && oItem.Scol == col)
				{
					for(int j = oItem.Srow; j <= oItem.Erow; j++)
					{
						for(int k = oItem.Scol; k <= oItem.Ecol; k++)
						{
							if(j == row && k == col)
							{
								oCells[j][k].Size = oItem.OldSize;
							}
							else
							{
								oCells[j][k].Visible = true;
							}
						}
					}

					// Removing inside the loop is safe here because the method returns right
					// after.
					oSpanItems.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Typed list of spans over CollectionBase; Combine adds and Split removes, and entries
		/// added directly do not change any label.
		/// </summary>
		public class TMSpanItemCollection2 : CollectionBase 
		{
			private TMSpanTable2 owner = null;

			public TMSpanItemCollection2(TMSpanTable2 owner)
			{
				this.owner = owner;
			}

			public TMSpanItem2 this[int index] 
			{
				get { return (TMSpanItem2) List[index]; }
				set { List[index] = value; }
			}

			public int Add(TMSpanItem2 value)
			{
				return List.Add(value);
			}            

			public void AddRange(TMSpanItem2[] values)
			{
				for(int i = 0 ; i < values.Length ; i++) 
				{
					List.Add(values[i]);
				}
			}

			public int IndexOf(TMSpanItem2 value)
			{
				return List.IndexOf(value);
			}
		
			public void Insert(int index, TMSpanItem2 value)
			{
				List.Insert(index, value);
			}
		
			public void Remove(TMSpanItem2 value)
			{
				List.Remove(value);
			}

			public bool Contains(TMSpanItem2 value)
			{
				return List.Contains(value);
			}
		}

		/// <summary>
		/// Inclusive cell range of one merge plus the top-left label's size from before the merge.
		/// </summary>
		public class TMSpanItem2
		{
			private int nSrow;
			private int nErow;
			private int nScol;
			private int nEcol;
			private Size oOldSize;

			/// <summary>
			/// The default range covers the single cell at row 0, column 0.
			/// </summary>
			public TMSpanItem2() : this(0, 0, 0, 0, new Size(122, 26))
			{
				
			}

			public TMSpanItem2(int srow, int scol, int erow, int ecol, Size size)
			{
				nSrow = srow;
				nErow = erow;
				nScol = scol;
				nEcol = ecol;
				oOldSize = size;
			}

			public int Srow
			{
				get
				{
					return nSrow;
				}
				set
				{
					nSrow = value;
				}
			}

			public int Erow
			{
				get
				{
					return nErow;
				}
				set
				{
					nErow = value;
				}
			}

			public int Scol
			{
				get
				{
					return nScol;
				}
				set
				{
					nScol = value;
				}
			}

			public int Ecol
			{
				get
				{
					return nEcol;
				}
				set
				{
					nEcol = value;
				}
			}

			public Size OldSize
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
		#endregion
	}
}
