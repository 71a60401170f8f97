/*
 * Draws a grid of text cells and lets rectangular blocks of cells be merged into one drawn cell
 * and split again; even and odd columns get separate background colours. The control keeps per-row
 * heights and per-column widths in two arrays, a jagged array of cell objects holding text,
 * colours, font, alignment and size, and a collection of span records, one per merged block.
 * Combine and Split change cell sizes, visibility and the span list; they need Setup to have run,
 * which every constructor does. OnPaint sizes the control to the grid when it is not docked, or
 * stretches the last row and column to fill it when it is. DrawGrid then paints the lines and
 * cells into an off-screen bitmap. Once any span exists, changes to the row count, column count,
 * cell size and size arrays are ignored.
 */
namespace ALVIRIO.Win.Control {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class TMSpanTable : System.Windows.Forms.UserControl {
		#region .. Field ..
		/// <summary>
		/// Cell objects indexed [row][column]; Setup rebuilds this array whenever the row or column
		/// count changes, keeping the cells whose indices still fit.
		/// </summary>
		private TMSpanCell[][] oCells;
		private int nRowCount;
		private int nColCount;
		/// <summary>
		/// Base cell size: its height seeds every row and its width every column, with odd columns
		/// widened by half while IsRatio is set.
		/// </summary>
		private Size oCellSize;
		private Color oNameColor;
		private Color oValueColor;
		private Color oGridColor;
		/// <summary>
		/// Height of each row and width of each column in pixels, not counting the one-pixel grid
		/// lines between them; OnPaint may grow or shrink the last entry of each.
		/// </summary>
		private int[] nRowSize;
		private int[] nColSize;
		/// <summary>
		/// Set by the first Setup; until then DrawGrid only fills plain colour blocks, and Combine
		/// and Split do nothing.
		/// </summary>
		private bool bSetup = false;

		public TMSpanTable() : this(1, 2) {}

		public TMSpanTable(int row, int col) : this(row, col, new Size(100, 26)) {}

		public TMSpanTable(int row, int col, Size size) : this(row, col, size, Color.FromArgb(244, 243, 255), Color.FromArgb(248, 248, 248)) {}

		public TMSpanTable(int row, int col, Size size, Color color1) : this(row, col, size, color1, color1) {}
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region .. New ..
		public TMSpanTable(int row, int col, Size size, Color color1, Color color2) {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must exist before Setup runs, because RefreshSize checks every cell against the span
			// list.
			oSpanItems = new TMSpanItemCollection(this);

			nRowSize = new int[row];
			for (int i = 0; i < nRowSize.Length; i++) {
				nRowSize[i] = size.Height;
			}
			nColSize = new int[col];
			for (int i = 0; i < nColSize.Length; i++) {
				// bRatio's field initializer has already run before this body, so it is true here.
				// With width 100, columns 0, 2, ... get 100 and columns 1, 3, ... get (int)(100 *
				// 1.5) = 150.
				nColSize[i] = (bRatio && (i % 2 == 1))? (int)(size.Width * 1.5): size.Width;
			}
			nRowCount = row;
			nColCount = col;
			oCellSize = size;
			oNameColor = color1;
			oValueColor = color2;
			oGridColor = Color.FromArgb(204, 204, 204);
			// Builds the cell array from the counts and sizes set above and marks the table ready.
			Setup();
		}
		#endregion #### 생성자 ####

		#region .. Dispose ..
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The designer container is released only on managed disposal.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region .. Component Designer generated code ..
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			// 
			// TMSpanTable
			// 
			this.Name = "TMSpanTable";
			this.TabIndexChanged += new EventHandler(TMSpanTable_TabIndexChanged);

		}
		#endregion

		#region .. 속성 ..
		/// <summary>
		/// Reads or writes the text of the cell at row i, column j. Indices are not checked here,
		/// so out-of-range values throw from the array access. Setting the text invalidates the
		/// control so the new text shows on the next paint.
		/// </summary>
		public string this[int i, int j] {
			get {
				return oCells[i][j].Text;
			}
			set {
				oCells[i][j].Text = value;
				this.Invalidate();
			}
		}
		#region .. Cells ..
		/// <summary>
		/// Returns the live array, so edits to its cells change what the next paint draws. Painting
		/// loops over the stored row and column counts, so a replacement array must have at least
		/// that shape.
		/// </summary>
		public TMSpanCell[][] Cells {
			get {
				return oCells;
			}
			set {
				oCells = value;
				this.Refresh();
			}
		}
		#endregion #### Cells ####
		#region .. RowCount ..
		public int RowCount {
			get {
				return nRowCount;
			}
			set {
				// Refused while any span exists, because spans store fixed cell ranges. Every row
				// height is then reset to the base height, including rows that had custom heights.
				if (oSpanItems.Count > 0)
					return;

				nRowCount = value;
				nRowSize = new int[nRowCount];
				for (int i = 0; i < nRowSize.Length; i++) {
					nRowSize[i] = oCellSize.Height;
				}
				
				// Setup keeps existing cells at indices that still fit and creates default cells
				// for the new rows.
				Setup();
				this.Refresh();
			}
		}
		#endregion #### RowCount ####
		#region .. ColCount ..
		public int ColCount {
			get {
				return nColCount;
			}
			set {
				// Follows the same rule as RowCount: refused while spans exist, and all column
				// widths are recomputed from the base width and the IsRatio setting.
				if (oSpanItems.Count > 0)
					return;

				nColCount = value;
				nColSize = new int[nColCount];
				for (int i = 0; i < nColSize.Length; i++) {
					nColSize[i] = (bRatio && (i % 2 == 1))? (int)(oCellSize.Width * 1.5): oCellSize.Width;
				}

				Setup();
				this.Refresh();
			}
		}
		#endregion #### ColCount ####
		#region .. CellSize ..
		public Size CellSize {
			get {
				return oCellSize;
			}
			set {
				// Refused while spans exist. Unlike the count setters, this does not run Setup or
				// RefreshSize; the cells that are not span origins take the new sizes when
				// DrawGrid next paints them.
				if (oSpanItems.Count > 0)
					return;

				oCellSize = value;
				nRowSize = new int[nRowCount];
				for (int i = 0; i < nRowSize.Length; i++) {
					nRowSize[i] = oCellSize.Height;
				}
				nColSize = new int[nColCount];
				for (int i = 0; i < nColSize.Length; i++) {
					nColSize[i] = (bRatio && (i % 2 == 1))? (int)(oCellSize.Width * 1.5): oCellSize.Width;
				}
				this.Refresh();
			}
		}
		#endregion #### CellSize ####
		/// <summary>
		/// Copies the row heights and column widths onto every cell outside all spans, then
		/// repaints. Merged origins and the cells they hide keep their sizes. Reads the column
		/// count from row 0, so it assumes at least one row.
		/// </summary>
		private void RefreshSize() {
			TMSpanCell cell = null;
			for (int i = 0; i < oCells.Length; i++) {
				for (int j = 0; j < oCells[0].Length; j++) {
					if (!IsInSpanItem(i, j)) {
						cell = oCells[i][j];
						if (cell.Size.Width != nColSize[j] || cell.Size.Height != nRowSize[i]) {
							cell.Size = new Size(nColSize[j], nRowSize[i]);
						}
					}
				}
			}
			this.Refresh();
		}
		/// <summary>
		/// Resets every cell's background to the name colour in even columns and the value colour
		/// in odd ones. This overwrites any colour set on a single cell.
		/// </summary>
		private void RefreshColor() {
			TMSpanCell cell = null;
			for (int i = 0; i < oCells.Length; i++) {
				for (int j = 0; j < oCells[0].Length; j++) {
					cell = oCells[i][j];
					cell.BackColor = (j %2 == 0)? oNameColor: oValueColor;
				}
			}
			this.Refresh();

		}
		#region .. NameColor ..
		public Color NameColor {
			get {
				return oNameColor;
			}
			set {
				oNameColor = value;
				RefreshColor();
			}
		}
		#endregion #### NameColor ####
		#region .. ValueColor ..
		public Color ValueColor {
			get {
				return oValueColor;
			}
			set {
				oValueColor = value;
				RefreshColor();
			}
		}
		#endregion #### ValueColor ####
		#region .. GridColor ..
		/// <summary>
		/// Used for the interior grid lines and, when IsFixed3D is off, for the outer border.
		/// </summary>
		public Color GridColor {
			get {
				return oGridColor;
			}
			set {
				oGridColor = value;
				this.Refresh();
			}
		}
		#endregion #### GridColor ####
		#region .. RowSize ..
		public int[] RowSize {
			get {
				return nRowSize;
			}
			set {
				// An array whose length differs from the row count is ignored, as is any array
				// while spans exist. The array reference itself is stored, so later writes through
				// the caller's reference affect the next paint.
				if (value.Length != nRowCount)
					return;
				if (oSpanItems.Count > 0)
					return;

				nRowSize = value;
				this.Refresh();
			}
		}
		#endregion #### RowSzie ####
		#region .. ColSize ..
		public int[] ColSize {
			get {
				return nColSize;
			}
			set {
				// Same rules as RowSize, checked against the column count.
				if (value.Length != nColCount)
					return;
				if (oSpanItems.Count > 0)
					return;

				nColSize = value;
				this.Refresh();
			}
		}
		#endregion #### ColSize ####
		#region .. IsFixed3D ..
		/// <summary>
		/// When set, the outer border gets dark top and left edges, white bottom and right edges
		/// and two light lines, instead of the flat grid colour.
		/// </summary>
		private bool bFixed3D = false;
		public bool IsFixed3D {
			get {
				return bFixed3D;
			}
			set {
				bFixed3D = value;
				this.Refresh();
			}
		}
		#endregion #### IsFixed3D ####
		#region .. IsRatio ..
		/// <summary>
		/// Widens odd columns to 1.5 times the base width. Changing it alters no existing widths;
		/// it takes effect the next time ColCount or CellSize is set.
		/// </summary>
		private bool bRatio = true;
		public bool IsRatio {
			get {
				return bRatio;
			}
			set {
				bRatio = value;
			}
		}
		#endregion #### IsRatio ####
		#region .. SpanItems ..
		/// <summary>
		/// One record per merged block. While it holds any items, the count and size setters do
		/// nothing.
		/// </summary>
		private TMSpanItemCollection oSpanItems = null;
		public TMSpanItemCollection SpanItems {
			get {
				return oSpanItems;
			}
		}
		#endregion #### SpanItems ####
		#endregion #### 속성 ####

		#region .. TMSpanItemCollection ..
		/// <summary>
		/// Typed list of span records built on CollectionBase; the RemoveAt that Split calls comes
		/// from the base class.
		/// </summary>
		public class TMSpanItemCollection : CollectionBase {
			private TMSpanTable owner = null;

			public TMSpanItemCollection(TMSpanTable owner) {
				this.owner = owner;
			}

			#region .. Property - this[int index] ..
			public TMSpanItem this[int index]	{
				get {
					return (TMSpanItem)List[index];
				}
				set {
					List[index] = value;
				}
			}
			#endregion #### Property - this[int index] ####

			#region .. Method - public int Add(TMSpanItem value) ..
			public int Add(TMSpanItem value) {
				return List.Add(value);
			}
			#endregion #### Method - public int Add(TMSpanItem value) ####

			#region .. Method - public void AddRange(TMSpanItem[] values) ..
			public void AddRange(TMSpanItem[] values) {
				for (int i = 0; i < values.Length; i++) {
					List.Add(values[i]);
				}
			}
			#endregion #### Method - public void AddRange(TMSpanItem[] values) ####

			#region .. Method - public int IndexOf(TMSpanItem value) {
			public int IndexOf(TMSpanItem value) {
				return List.IndexOf(value);
			}
			#endregion #### Method - public int IndexOf(TMSpanItem value) ####

			#region .. Method - public void Insert(int index, TMSpanItem value) ..
			public void Insert(int index, TMSpanItem value) {
				List.Insert(index, value);
			}
			#endregion #### Method - public void Insert(int index, TMSpanItem value) ####
			
			#region .. Method - public void Remove(TMSpanItem value) ..
			public void Remove(TMSpanItem value) {
				List.Remove(value);
			}
			#endregion #### Method - public void Remove(TMSpanItem value) ####
			#region .. Method - public bool Contains(TMSpanItem value) ..
			public bool Contains(TMSpanItem value) {
				return List.Contains(value);
			}
			#endregion #### Method - public bool Contains(TMSpanItem value) ####
		}
		#endregion #### TMSpanItemCollection ####

		#region .. TMSpanItem ..
		/// <summary>
		/// Holds the inclusive row and column bounds of a merged block. Only the block's top-left
		/// cell is drawn. The record also keeps that cell's size from before merging, so Split can
		/// restore it.
		/// </summary>
		public class TMSpanItem {
			private int nSrow;
			private int nErow;
			private int nScol;
			private int nEcol;
			private Size oOldSize;

			/// <summary>
			/// The default record covers the single cell at row 0, column 0.
			/// </summary>
			public TMSpanItem() : this(0, 0, 0, 0, new Size(122, 26)) {}

			public TMSpanItem(int srow, int scol, int erow, int ecol, Size size) {
				nSrow = srow;
				nErow = erow;
				nScol = scol;
				nEcol = ecol;
				oOldSize = size;
			}

			public int Srow {
				get {
					return nSrow;
				}
				set {
					nSrow = value;
				}
			}
			public int Erow {
				get {
					return nErow;
				}
				set {
					nErow = value;
				}
			}
			public int Scol {
				get {
					return nScol;
				}
				set {
					nScol = value;
				}
			}
			public int Ecol {
				get {
					return nEcol;
				}
				set {
					nEcol = value;
				}
			}
			public Size OldSize {
				get {
					return oOldSize;
				}
				set {
					oOldSize = value;
				}
			}
		}
		#endregion #### TMSpanItem ####

		#region .. Event - protected override void OnPaint(PaintEventArgs e) ..
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			Graphics g = e.Graphics;

			int iDrawAreaWidth = 0;
			int iDrawAreaHeight = 0;
			for (int i = 0; i < nRowCount; i++)
				iDrawAreaHeight += nRowSize[i];
			for (int i = 0; i < nColCount; i++)
				iDrawAreaWidth += nColSize[i];
			// Each row and column adds one pixel for the grid line before it, and the closing
			// border adds one more. Two columns of 100 and 150 with one 26-pixel row give a 253 by
			// 28 control.
			if (this.Dock == DockStyle.None) {
				this.Size = new Size(iDrawAreaWidth + nColCount + 1, iDrawAreaHeight + nRowCount + 1);
			}
			// Any gap between the control's size and the grid goes to the last column and row.
			// When undocked the gap is zero after the resize above. When docked, the last column
			// and row stretch or shrink to fill the control, and that change stays in the size
			// arrays.
			nColSize[nColCount-1] += this.Size.Width - (iDrawAreaWidth + nColCount + 1);
			nRowSize[nRowCount-1] += this.Size.Height - (iDrawAreaHeight + nRowCount + 1);

			Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
	
			// The whole grid is drawn into a bitmap the size of the control and then copied in one
			// call. The translate does nothing here because the rectangle starts at the origin.
			Image OffscreenImage = new Bitmap(rect.Width, rect.Height);
			Graphics offscreen = Graphics.FromImage(OffscreenImage);
			
			offscreen.TranslateTransform(-rect.X, -rect.Y);
			offscreen.SetClip(rect);
	
			DrawGrid(offscreen);
	
			offscreen.Dispose();
	
			g.DrawImage(OffscreenImage, rect);
			OffscreenImage.Dispose();	
		}
		#endregion #### Event - protected override void OnPaint(PaintEventArgs e) ####
		#region .. Event - protected override void OnLoad(EventArgs e) ..
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			this.Refresh();
		}
		#endregion #### Event - protected override void OnLoad(EventArgs e) ####
		#region .. Event - protected override void OnResize(EventArgs e) ..
		/// <summary>
		/// Repaints so the size calculation in OnPaint runs again for the new size.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			this.Refresh();
		}
		#endregion #### Event - protected override void OnResize(EventArgs e) ####

		/// <summary>
		/// Paints the interior grid lines, the outer border, then every cell. Row r's content
		/// starts at the summed heights of earlier rows plus r + 1. With two 26-pixel rows, the
		/// line between them is at y 27 and row 1 starts at y 28; columns follow the same rule on
		/// x.
		/// </summary>
		private void DrawGrid(Graphics g) {
			Pen oPen = new Pen(oGridColor, 1);
			Pen oPenDark3D = new Pen(Color.FromArgb(128, 128, 128), 1);
			Pen oPenLight3D = new Pen(Color.FromArgb(235, 235, 235), 1);
			Pen oPenWhite3D = new Pen(Color.FromArgb(255, 255, 255), 1);

			int iCellX = 0;
			int iCellY = 0;
			for (int i = 1; i < this.nRowCount; i++) {
				iCellY += nRowSize[i-1];
				g.DrawLine(oPen, 0, iCellY+i	, this.Size.Width-1, iCellY+i);
			}
			for (int i = 1; i < this.nColCount; i++) {
				iCellX += nColSize[i-1];
				g.DrawLine(oPen, iCellX+i	, 0, iCellX+i , this.Size.Height-1);
			}
			
			if (bFixed3D) {
				g.DrawLine(oPenLight3D, 0, 1, this.Size.Width-1, 1);	
				g.DrawLine(oPenLight3D, 0, this.Size.Height-2, this.Size.Width-1, this.Size.Height-2);
				g.DrawLine(oPenDark3D, 0, 0, this.Size.Width-1, 0);	
				g.DrawLine(oPenDark3D, 0, 0 , 0, this.Size.Height-1);	
				g.DrawLine(oPenWhite3D, 0, this.Size.Height-1, this.Size.Width-1	, this.Size.Height-1);
				g.DrawLine(oPenWhite3D, this.Size.Width-1	, 0, this.Size.Width-1, this.Size.Height-1);
			}
			else {				
				g.DrawLine(oPen, 0, this.Size.Height-1, this.Size.Width-1	, this.Size.Height-1);
				g.DrawLine(oPen, this.Size.Width-1	, 0, this.Size.Width-1, this.Size.Height-1);
				g.DrawLine(oPen, 0, 0, this.Size.Width-1, 0);	
				g.DrawLine(oPen, 0, 0 , 0, this.Size.Height-1);
			}
			oPen.Dispose();
			oPenDark3D.Dispose();
			oPenLight3D.Dispose();
			oPenWhite3D.Dispose();

			iCellX = 0;
			iCellY = 0;
			SolidBrush oNameBrush = new SolidBrush(oNameColor);
			SolidBrush oValueBrush = new SolidBrush(oValueColor);
			SolidBrush oTextBrush = new SolidBrush(Color.FromArgb(61, 61, 61));
			StringFormat oStringFormat = new StringFormat();
			for (int i = 0; i < nRowCount; i++) {
				iCellX = 0;
				if (i > 0) iCellY += nRowSize[i-1];
				for (int j = 0; j < nColCount; j++) {
					if (j > 0) iCellX += nColSize[j-1];
					
					int cellW = nColSize[j];
					int cellH = nRowSize[i];
					int drawX = iCellX + j + 1;
					int drawY = iCellY + i + 1;

					// Before Setup, cells are not used; the else branch fills colour blocks by
					// column parity instead.
					if (bSetup) {
						// Resize TMSpanCell
						if (oCells[i][j].Span) {
							for (int k = 0; k < oSpanItems.Count; k++) {
								TMSpanItem item = oSpanItems[k];
								if (item.Srow == i && item.Scol == j) {
									int rowSum = (item.Erow == nRowCount -1)? nRowSize[nRowCount-1]-oCells[nRowCount-1][j].Size.Height : 0;
									int colSum = (item.Ecol == nColCount -1)? nColSize[nColCount-1]-oCells[i][nColCount-1].Size.Width : 0; 
									oCells[i][j].Size = new Size(oCells[i][j].Size.Width + colSum, oCells[i][j].Size.Height + rowSum);
								}
							}
						}
						else {
							// Every cell that is not a span origin follows the current row height
							// and column width on each paint, hidden cells included. This also
							// replaces the size Split restores.
							oCells[i][j].Size = new Size(nColSize[j], nRowSize[i]);
						}
						
						if (oCells[i][j].Visible) {
							// oValueBrush is reused per cell, so from here on it no longer holds the
							// value colour.
							oValueBrush.Color = oCells[i][j].BackColor;
							oTextBrush.Color = oCells[i][j].ForeColor;
							// Maps the cell's ContentAlignment to a horizontal Alignment and a
							// vertical LineAlignment. The default arm only catches values outside
							// the nine named ones.
							switch (oCells[i][j].TextAlign) {
								case ContentAlignment.BottomCenter: {
									oStringFormat.Alignment = StringAlignment.Center;
									oStringFormat.LineAlignment = StringAlignment.Far;
									break;
								}
								case ContentAlignment.BottomLeft: {
									oStringFormat.Alignment = StringAlignment.Near;
									oStringFormat.LineAlignment = StringAlignment.Far;
									break;
								}
								case ContentAlignment.BottomRight: {
									oStringFormat.Alignment = StringAlignment.Far;
									oStringFormat.LineAlignment = StringAlignment.Far;
									break;
								}
								case ContentAlignment.MiddleCenter: {
									oStringFormat.Alignment = StringAlignment.Center;
									oStringFormat.LineAlignment = StringAlignment.Center;
									break;
								}
								case ContentAlignment.MiddleLeft: {
									oStringFormat.Alignment = StringAlignment.Near;
									oStringFormat.LineAlignment = StringAlignment.Center;
									break;
								}
								case ContentAlignment.MiddleRight: {
									oStringFormat.Alignment = StringAlignment.Far;
									oStringFormat.LineAlignment = StringAlignment.Center;
									break;
								}
								case ContentAlignment.TopCenter: {
									oStringFormat.Alignment = StringAlignment.Center;
									oStringFormat.LineAlignment = StringAlignment.Near;
									break;
								}
								case ContentAlignment.TopLeft: {
									oStringFormat.Alignment = StringAlignment.Near;
									oStringFormat.LineAlignment = StringAlignment.Near;
									break;
								}
								case ContentAlignment.TopRight: {
									oStringFormat.Alignment = StringAlignment.Far;
									oStringFormat.LineAlignment = StringAlignment.Near;
									break;
								}
								default: {
									oStringFormat.Alignment = StringAlignment.Center;
									oStringFormat.LineAlignment = StringAlignment.Center;
									break;
								}
							}
							// Fill and text both use the cell's own size, so a merged origin
							// covers its whole block, while hidden cells are skipped above.
							g.FillRectangle(oValueBrush, new Rectangle(new Point(drawX, drawY), oCells[i][j].Size));
							g.DrawString(oCells[i][j].Text, 
								oCells[i][j].Font, oTextBrush, new RectangleF(new PointF(drawX, drawY), oCells[i][j].Size), oStringFormat);
						}
					}
					else {
						// Even columns get the name colour, odd columns the value colour.
						g.FillRectangle((j%2==0)? oNameBrush: oValueBrush, drawX, drawY, cellW, cellH);
					}
				}
			}
			oNameBrush.Dispose();
			oValueBrush.Dispose();
			oTextBrush.Dispose();
			oStringFormat.Dispose();
		}
		#region .. Setup ..
		/// <summary>
		/// The first call builds every cell from defaults. Later calls copy cells whose indices fit
		/// both the old and new shapes, create defaults for the rest and drop the cells outside the
		/// new shape. Either way, RefreshSize then applies the current sizes.
		/// </summary>
		public void Setup() {
			if (oCells == null) {
				oCells = new TMSpanCell[nRowCount][];
				for (int i = 0; i < oCells.Length; i++) {
					oCells[i] = new TMSpanCell[nColCount];
				}
				for (int i = 0; i < nRowCount; i++) {
					for (int j = 0; j < nColCount; j++) {
						oCells[i][j] = GetDefaultSpanCell(i, j);
					}
				}
			}
			else {
				// The old shape is read from the array itself, with row 0 giving the column count.
				int row = oCells.Length;
				int col = oCells[0].Length;
				TMSpanCell[][] oTMSpanCells = new TMSpanCell[RowCount][];
				for (int i = 0; i < oTMSpanCells.Length; i++) {
					oTMSpanCells[i] = new TMSpanCell[ColCount];
					for (int j = 0; j < oTMSpanCells[i].Length; j++) {
						if (i < row && j < col) {
							oTMSpanCells[i][j] = oCells[i][j];
						}
						else {
							oTMSpanCells[i][j] = GetDefaultSpanCell(i, j);
						}
					}
				}
				oCells = oTMSpanCells;
			}
			RefreshSize();
			bSetup = true;
		}
		#endregion #### SetUp ####

		/// <summary>
		/// Builds a visible cell that is not a span origin. It gets the background for its column's
		/// parity, the fixed font family, size and character set given here, and dark grey text
		/// aligned middle-left. Its size is its row's height and its column's width.
		/// </summary>
		private TMSpanCell GetDefaultSpanCell(int row, int col) {
			TMSpanCell oTMSpanCell = new TMSpanCell();
			oTMSpanCell.BackColor = (col%2==0)? oNameColor: oValueColor;
			oTMSpanCell.Font = new Font("돋움", 9, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(129)));
			oTMSpanCell.ForeColor = Color.FromArgb(61, 61, 61); 
			oTMSpanCell.Size = new Size(nColSize[col], nRowSize[row]);
			oTMSpanCell.Span = false;
			oTMSpanCell.TextAlign = ContentAlignment.MiddleLeft;
			oTMSpanCell.Visible = true;
		
			return oTMSpanCell;
		}
		/// <summary>
		/// Inclusive rectangle test against every span record, so both the origin and the hidden
		/// cells of a block match.
		/// </summary>
		private bool IsInSpanItem(int row, int col) {
			for (int i = 0; i < oSpanItems.Count; i++) {
				TMSpanItem oItem = oSpanItems[i];
				if (row >= oItem.Srow && row <= oItem.Erow && col >=oItem.Scol && col <= oItem.Ecol)
					return true;
			}
			return false;
		}
		#region .. Combine ..
		/// <summary>
		/// Merges the inclusive block from (srow, scol) to (erow, ecol) into its top-left cell. It
		/// returns silently if Setup has not run, the bounds are reversed or out of range, or the
		/// block shares a cell with an existing span. It does not repaint.
		/// </summary>
		public void Combine(int srow, int scol, int erow, int ecol) {
			if (!bSetup)
				return;
			if (srow > erow || scol > ecol)
				return;
			if (srow < 0 || erow > (nRowCount-1))
				return;
			if (scol < 0 || ecol > (nColCount-1))
				return;

			// 기존에 있는 TMSpanItem과 Overlap이면 returns
			for (int i = 0; i < oSpanItems.Count; i++) {
				TMSpanItem item = oSpanItems[i];
				for (int k = item.Srow; k <= item.Erow; k++) {
					for (int j = item.Scol; j <= item.Ecol; j++) {
						for (int kk = srow; kk <= erow; kk++) {
							for (int jj = scol; jj <= ecol; jj++) {
								if (k == kk && j == jj) {
									return;
								}
							}
						}
					}
				}
			}
			// The origin's size is recorded before it changes, so Split can restore it.
			oSpanItems.Add(new TMSpanItem(srow, scol, erow, ecol, oCells[srow][scol].Size));
			
			// Width adds the other first-row cells' widths plus one pixel per absorbed grid line;
			// height does the same down the first column. Merging 100- and 150-pixel cells in one
			// row gives 100 + 1 + 150 = 251, reaching column 1's right edge.
			int rowSpan = erow-srow + 1;
			int colSpan = ecol-scol + 1;
			int width = 0;
			int height = 0;
			for (int i = srow; i <= erow; i++) {
				for (int j = scol; j <= ecol; j++) {
					if (i == srow && j == scol) {
						width = oCells[i][j].Size.Width + colSpan - 1;
						height = oCells[i][j].Size.Height + rowSpan - 1;
					}
					else if (i == srow) {
						width += oCells[i][j].Size.Width;
						oCells[i][j].Visible = false;
					}
					else if (j == scol) {
						height += oCells[i][j].Size.Height;
						oCells[i][j].Visible = false;
					}
					else {
						// Every cell but the origin is hidden, so DrawGrid paints only the origin
						// over the block. A one-cell block hides nothing and keeps its size.
						oCells[i][j].Visible = false;
					}
				}
			}

			oCells[srow][scol].Size = new Size(width, height);
			oCells[srow][scol].Span = true;
		}
		#endregion #### Combine ####
		#region .. Split ..
		/// <summary>
		/// Undoes the span whose top-left cell is (row, col). It restores that cell's recorded
		/// size, clears its span mark, shows the hidden cells and removes the record. A cell inside
		/// a block that is not its origin matches no record. It does not repaint.
		/// </summary>
		public void Split(int row, int col) {
			if (!bSetup)
				return;
			if (row < 0 || row > (nRowCount-1))
				return;
			if (col < 0 || col > (nColCount-1))
				return;

			for (int i = 0; i < oSpanItems.Count; i++) {
				TMSpanItem oItem = oSpanItems[i];
				if (oItem.Srow == row && oItem.Scol == col) {
					for (int j = oItem.Srow; j <= oItem.Erow; j++) {
						for (int k = oItem.Scol; k <= oItem.Ecol; k++) {
							if (j == row && k == col) {
								oCells[j][k].Size = oItem.OldSize;
								oCells[j][k].Span = false;
							}
							else {
								oCells[j][k].Visible = true;
							}
						}
					}
					oSpanItems.RemoveAt(i);
					// Combine rejects overlaps, so at most one record can start at a given cell;
					// the loop stops right after removing it.
					break;
				}
			}
		}
		#endregion #### Split ####

		#region .. Event - private void TMSpanTable_TabIndexChanged(object sender, EventArgs e) ..
		/// <summary>
		/// Attached in InitializeComponent; its body is empty.
		/// </summary>
		private void TMSpanTable_TabIndexChanged(object sender, EventArgs e) {
		}
		#endregion #### Event - private void TMSpanTable_TabIndexChanged(object sender, EventArgs e)
	}
}
