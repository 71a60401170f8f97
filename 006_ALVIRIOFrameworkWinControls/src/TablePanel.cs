using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls
{
	/// <summary>
	/// TablePanel에 대한 요약 설명입니다.
	/// </summary>
	public class TablePanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// This holds one merged rectangle, with inclusive bounds, and the anchor cell's size
		/// before the merge.
		/// </summary>
		private class SpannedPos
		{
			private int	nSrow;
			private int	nErow;
			private int  nScol;
			private int  nEcol;
			private Size oOldSize;
			
			public SpannedPos(int srow, int scol, int erow, int ecol, Size size)
			{
				nSrow = srow;
				nErow = erow;
				nScol = scol;
				nEcol = ecol;
				oOldSize = size;
			}
			
			public int Srow
			{
				get { return nSrow; }
				set { nSrow = value; }
			}
			public int Erow
			{
				get { return nErow; }
				set { nErow = value; }
			}
			public int Scol
			{
				get { return nScol; }
				set { nScol = value; }
			}
			public int Ecol
			{
				get { return nEcol; }
				set { nEcol = value; }
			}
			public Size OldSize
			{
				get { return oOldSize; }
				set { oOldSize = value; }
			}
		}
        
        private Label[,] oCells;		

        /// <summary>
        /// By default there is one row of two 122x26 cells, and both columns get the same light
        /// colour.
        /// </summary>
        public TablePanel() : this(1, 2) 
		{
		}
        
		public TablePanel(int row, int col) : this(row, col, new Size(122, 26))
		{
		}

        public TablePanel(int row, int col, Size size) : this(row, col, size, Color.FromArgb(248, 248, 248))
        {
        } 

        public TablePanel(int row, int col, Size size, Color color1) : this(row, col, size, color1, color1)
        {
        }

        private System.ComponentModel.Container components = null;

		private int nRowCount = 0;
		private int nColCount = 0;
		private ArrayList oSpanneds = new ArrayList();

        public TablePanel(int row, int col, Size size, Color color1, Color color2)
        {
			// 이 호출은 디자이너에 필요합니다.
            InitializeComponent();
            Setup(row, col, size, color1, color2);
        }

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

        #region 구성 요소 디자인 코드 
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
			// 
			// TablePanel
			// 
			this.Name = "TablePanel";
			this.Size = new System.Drawing.Size(247, 28);
        }
		#endregion

		/// <summary>
		/// Indices are row then column. Values out of range throw from the array access.
		/// </summary>
		public string this[int i, int j]
		{
			get { return oCells[i, j].Text; }
			set { oCells[i, j].Text = value; }
		}
        
		/// <summary>
		/// This returns the live array, so changes through it affect the displayed cells.
		/// </summary>
		public Label[,] Cells
		{
			get { return oCells; }
		}
        
		public int RowCount
		{
			get { return nRowCount; }
		}

		public int ColCount
		{
			get { return nColCount; }
		}

        private void Setup(int row, int col, Size size, Color color1, Color color2)
        {
			nRowCount	= row;
			nColCount	= col;
			oCells		= new Label[row, col];
            // Layout is held off while all the cells are added, then resumed without forcing a
            // pass.
            this.SuspendLayout();           
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    oCells[i, j] = new Label();
                    oCells[i, j].Size = size;
                    // Even columns take color1 and odd columns take color2.
                    oCells[i, j].BackColor = (j % 2 == 0 ? color1 : color2);
                    oCells[i, j].ForeColor = Color.FromArgb(61, 61, 61);
                    oCells[i, j].FlatStyle = FlatStyle.Flat;
                    oCells[i, j].Font = new Font("돋움", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(129)));
					// Cells sit one pixel apart, and the control's grey BackColor shows through
					// the gaps as grid lines. With 122-pixel cells, column 2 starts at x = 2*122 +
					// 2 + 1 = 247.
					oCells[i, j].Location = new Point(j * size.Width + j + 1, i * size.Height + i + 1);
                    oCells[i, j].Name = "oCells" + i + j;
                    oCells[i, j].TabIndex = i * col + j;
                    oCells[i, j].TextAlign = ContentAlignment.MiddleLeft;					
                    Controls.Add(oCells[i, j]);					
                }
            }
			this.BackColor = System.Drawing.Color.FromArgb(186, 186, 186);
			this.Name = "TablePanel";
            // This must match the placement formula above. Two columns of 122x26 in one row give
            // 2*122 + 2 + 1 = 247 by 26 + 1 + 1 = 28.
            this.Size = new System.Drawing.Size(size.Width * col + col + 1, size.Height * row + row + 1);
            this.ResumeLayout(false);
        }

		public void ChangeRowSize(int row, int height)
		{
			// 유효하지 않은 row의 경우, 빠져나간다
			if(row < 0 || row > nRowCount - 1) return;
			
			// 변경된 크기(delta height)
			int delta = height - oCells[row, 0].Size.Height;
			// A merge starting on this row keeps the row's own height in OldSize, as its first cell
			// spans more; Split puts that size back, so it takes the new height.
			foreach(SpannedPos spanned in oSpanneds) {
				if(spanned.Srow != row) continue;
				if(spanned.Scol == 0) delta = height - spanned.OldSize.Height;
				spanned.OldSize = new Size(spanned.OldSize.Width, height);
			}
			
			// row가 병합되어 있을 경우, 첫 번째 그리드 사이즈 변경
			for(int i=0; i<oSpanneds.Count; i++) {
				SpannedPos spanned = (SpannedPos) oSpanneds[i];
				// A row inside a merge, below its first row, grows or shrinks the anchor by the
				// same delta so it still covers the span.
				if(row > spanned.Srow && row <= spanned.Erow) {
					oCells[spanned.Srow, spanned.Scol].Size = new Size(
						oCells[spanned.Srow, spanned.Scol].Size.Width, 
						oCells[spanned.Srow, spanned.Scol].Size.Height + delta);
				}
			}
			
			// 변경 반영
			for(int j=0; j<ColCount; j++) {
				// A merge's first cell on this row keeps the height it spans below the row.
				oCells[row, j].Size = new Size(oCells[row, j].Size.Width, oCells[row, j].Size.Height + delta);
				// Every later row shifts by the delta so the one-pixel gaps stay intact.
				for(int i=row+1; i<RowCount; i++) {
					oCells[i, j].Location = new Point(oCells[i, j].Location.X, oCells[i, j].Location.Y + delta);
				}
			}

			// 컨트롤 전체 크기의 변경
			this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + delta);
		}

		public void ChangeColSize(int col, int width)
		{
			// 유효하지 않은 col의 경우 , 빠져나간다
			if(col < 0 || col > nColCount - 1) return;
			
			// 변경된 크기(delta width)
			int delta = width - oCells[0, col].Size.Width;
			// A merge starting in this column keeps the column's own width in OldSize, as its first
			// cell spans more; Split puts that size back, so it takes the new width.
			foreach(SpannedPos spanned in oSpanneds) {
				if(spanned.Scol != col) continue;
				if(spanned.Srow == 0) delta = width - spanned.OldSize.Width;
				spanned.OldSize = new Size(width, spanned.OldSize.Height);
			}

			// col이 병합되어 있을 경우, 첫 번째 그리드 사이즈 변경
			for(int i=0; i<oSpanneds.Count; i++) {
				SpannedPos spanned = (SpannedPos) oSpanneds[i];
				// A column inside a merge, right of its first column, widens or narrows the anchor
				// by the same delta.
				if(col > spanned.Scol && col <= spanned.Ecol) {
					oCells[spanned.Srow, spanned.Scol].Size = new Size(
						oCells[spanned.Srow, spanned.Scol].Size.Width + delta, 
						oCells[spanned.Srow, spanned.Scol].Size.Height);
				}
			}

			// 변경 반영
			for(int i=0; i<RowCount; i++) {
				// A merge's first cell in this column keeps the width it spans to the right.
				oCells[i, col].Size = new Size(oCells[i, col].Size.Width + delta, oCells[i, col].Size.Height);
				for(int j=col+1; j<ColCount; j++) {
					oCells[i, j].Location = new Point(oCells[i, j].Location.X + delta, oCells[i, j].Location.Y);
				}
			}

			// 컨트롤 전체 크기의 변경
			this.Size = new System.Drawing.Size(this.Size.Width + delta, this.Size.Height);
		}

		public void Combine(int srow, int scol, int erow, int ecol)
		{
			// 유효한 인덱스가 아니면 종료한다.
			if(scol > ecol || srow > erow) return;
			if(srow < 0 || erow > nRowCount-1) return;
			if(scol < 0 || ecol > nColCount-1) return;
        
			// 이미 셀 병합이 일어난 곳을 또 셀 병합을 시도할 경우, 종료한다
			// 기존 병합 영역의 셀을 모조리 검색하여
			// 입력된 srow, scol, erow, ecol 영역과 겹치는 셀이 있는 경우, 종료한다.
			for(int i=0; i<oSpanneds.Count; i++) {
				SpannedPos spanned = (SpannedPos) oSpanneds[i];
				for(int j=spanned.Srow; j<=spanned.Erow; j++) {
					for(int k=spanned.Scol; k<=spanned.Ecol; k++) {
						for(int m=srow; m<=erow; m++) {
							for(int n=scol; n<=ecol; n++) {
								if(j == m && k == n) {
									return;
								}
							}
						}
					}
				}
			}

			// The anchor's size is recorded before it is enlarged, so Split can put it back.
			oSpanneds.Add(new SpannedPos(srow, scol, erow, ecol, oCells[srow, scol].Size));
            
			int i_length = (erow - srow + 1);
			int j_length = (ecol - scol + 1);
            
			int spannedWidth 	= 0;
			int spannedHeight 	= 0;

			for(int i=srow; i<=erow; i++) {
				for(int j=scol; j <= ecol; j++) {
					if(i == srow && j == scol) {
						// The anchor also absorbs the one-pixel gaps inside the span. Merging 2x3
						// cells of 122x26 gives 122*3 + 2 = 368 by 26*2 + 1 = 53.
						spannedWidth	= oCells[i, j].Width + j_length - 1;
						spannedHeight	= oCells[i, j].Height + i_length - 1;
					}
					else if(i == srow) {
						spannedWidth  += oCells[i, j].Width;
						oCells[i, j].Visible = false;
					} 
					else if(j == scol) {
						spannedHeight += oCells[i, j].Height;
						oCells[i, j].Visible = false;
					}
					else {
						oCells[i, j].Visible = false;
					}
				}
			}
            oCells[srow, scol].Size = new Size(spannedWidth, spannedHeight);
		}

		public void Split(int row, int col)
		{
			// 존재하지 않는 row이거나 col이면 빠져나간다.
			if(row < 0 || row > nRowCount-1) return;
			if(col < 0 || col > nColCount-1) return;

			// 셀 병합이 된 경우만 찾아서 원래 상태로 되돌린다
			for (int i=0; i<oSpanneds.Count; i++) {
				
				SpannedPos spanned = (SpannedPos) oSpanneds[i];
				
				// Only the top-left anchor cell of a merge is matched. Passing any other cell of
				// the span does nothing.
				if(spanned.Srow == row && spanned.Scol == col) {
					for(int j=spanned.Srow; j<=spanned.Erow; j++) {
						for(int k=spanned.Scol; k<=spanned.Ecol; k++) {
							if(j == row && k == col) {
								oCells[j, k].Size = spanned.OldSize;
							} else {
								oCells[j, k].Visible = true;
							}
						}
					}
					oSpanneds.RemoveAt(i);
					return;
				}
			}
		}        
    }
}
