/*
 * Static helpers that set up a C1FlexGrid: default look and row striping, styles for editable,
 * event and total columns, header captions from GridCellInfo arrays, combo DataMaps, filling or
 * binding data from a DataTable with an optional checkbox column, merging, row add and remove, a
 * form-like layout of title/value column pairs, and export to an .xls file. The class keeps no
 * state of its own. Shared state lives on the grid itself: named styles in grd.Styles, the
 * handlers attached to its events, and a column named "#select". That column name links
 * SetDataGridBind to FlexGrid_AfterEdit and GetSelectedRows, so binding must happen before either
 * can find it. initializeDesign resets AllowEditing on every column, so call it before the
 * initEditableCols or initHasEventCols helpers, not after.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using C1.Win.C1FlexGrid;


namespace ALVIRIO.Framework.Win.Util
{
    public class FlexGridUtil
    {
        /// <summary>
        /// Every member is static, so instances carry no data and the class is used through its
        /// type name.
        /// </summary>
        public FlexGridUtil()
        {
        }

        #region 그리드 기본 설정...
        /// <summary>
        /// 그리드 기본 설정...
        /// </summary>
        /// <param name="grd"></param>
        public static void initializeDesign(C1FlexGrid grd)
        {
            // Defaults to no proportional resizing and no editing.
            initializeDesign(grd, false);
        }

        /// <summary>
        /// 그리드 기본 설정...
        /// </summary>
        /// <param name="grd"></param>
        public static void initializeDesign(C1FlexGrid grd, bool autoResize)
        {
            // Defaults to read-only columns.
            initializeDesign(grd, autoResize, false);
        }

        /// <summary>
        /// Applies the shared look to a grid. When autoResize is true, columns are rescaled on
        /// every Resize and once right away. Re-striping is always hooked to AfterSort.
        /// </summary>
        public static void initializeDesign(C1FlexGrid grd, bool autoResize, bool allowEditing)
        {
            // 모든 Col Readonly 설정
            for (int i = 0; i < grd.Cols.Count; i++)
                grd.Cols[i].AllowEditing = allowEditing;

            // 그리드 폰트 설정...
            grd.Font = new Font("돋움", (float)9.0);
            // Normal style covers ordinary data cells, and Fixed covers header rows and columns.
            grd.Styles.Normal.ForeColor = ColorTranslator.FromHtml("61,61,61");
            grd.Styles.Normal.Border.Color = ColorTranslator.FromHtml("204,204,204");
            // 그리드 Fixed Cell 설정...
            grd.Styles.Fixed.BackColor = ColorTranslator.FromHtml("235, 235, 235");
            grd.Styles.Fixed.ForeColor = ColorTranslator.FromHtml("#000000");
            grd.Styles.Fixed.Border.Color = ColorTranslator.FromHtml("204,204,204");
            // Fixed Col of Frozen Cell
            grd.Styles.Frozen.BackColor = Color.White;
            // 선택되 Cell의 배경색을 변경한다.
            grd.Styles.Highlight.BackColor = SystemColors.Highlight;
            // Selected cells use the system highlight colours, so they follow the user's Windows
            // theme.
            grd.Styles.Highlight.ForeColor = SystemColors.HighlightText;
            // Focus copies the Highlight colours so the focused cell looks like the rest of the
            // selected row instead of standing out.
            grd.Styles.Focus.BackColor = grd.Styles.Highlight.BackColor;
            grd.Styles.Focus.ForeColor = grd.Styles.Highlight.ForeColor;
            // Style of empty cells
            grd.Styles.EmptyArea.BackColor = ColorTranslator.FromHtml("248,248,248");
            // Font alignment
            grd.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;

            // Whole-row selection pairs with the per-row striping applied next.
            grd.SelectionMode = SelectionModeEnum.Row;
            initRowsBgColor(grd);

            // The Resize handler ignores its EventArgs, so calling it directly with null applies
            // the proportional widths before the first real resize.
            if (autoResize)
            {
                grd.Resize += new EventHandler(grd_Resize);
                grd_Resize(grd, null);
            }
            // Sorting reorders rows, so the banding is recomputed from the new row positions after
            // each sort.
            grd.AfterSort += new SortColEventHandler(grd_AfterSort);
        }
        #endregion
        #region 그리드 Resize AutoSizeCol 의 속도가 느림
        /// <summary>
        /// 그리드 Resize 시 컬럼 폭을 비율에 맞게 재조정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void grd_Resize(object sender, EventArgs e)
        {
            // Accumulated as a float so the ratio below is computed in floating point and not
            // truncated to 0 by integer division.
            float totalWidth = 0;
            int gridWidth = 0;
            C1FlexGrid grid = (C1FlexGrid)sender;
            // 18 pixels are held back from the grid width before the columns share what is left.
            gridWidth = grid.Width - 18;

            // Sums the widths of all columns, fixed ones included, so they all scale together.
            for (int i = 0; i < grid.Cols.Count; i++)
                totalWidth += grid.Cols[i].Width;

            for (int i = 0; i < grid.Cols.Count; i++)
            {
                // Each column keeps its share of the old total. Example: widths 100 and 300 (total
                // 400) with a grid 818 wide give gridWidth 800, so the new widths are 200 and 600.
                // The int cast truncates, so the sum can fall a few pixels short.
                grid.Cols[i].Width = (int)(gridWidth * (grid.Cols[i].Width / totalWidth));

            }

        }
        #endregion
        #region 그리드 sorting시 색 변경
        /// <summary>
        /// 그리드 sorting시 색 변경
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void grd_AfterSort(object sender, SortColEventArgs e)
        {
            // Re-applies the banding after the sort has moved rows.
            initRowsBgColor((C1FlexGrid)sender);
        }
        #endregion
        #region 그리드 줄무늬
        /// <summary>
        /// 그리드 줄무늬
        /// </summary>
        /// <param name="grd"></param>
        public static void initRowsBgColor(C1FlexGrid grd)
        {
            //줄 무늬
            CellStyle oddStyle = grd.Styles.Add("RepeatStyle");
            // Registers a style named "RepeatStyle" on each call and gives it the band colour.
            oddStyle.BackColor = ColorTranslator.FromHtml("#F6F8FF");

            // i counts data rows only, and i + Rows.Fixed turns it into a grid row index.
            for (int i = 0; i < grd.Rows.Count - grd.Rows.Fixed; i++)
            {
                // Bands come in blocks of five: data rows 0–4 of every ten get the Normal style,
                // and rows 5–9 get the band style. Example: with one fixed row, data row 5 (grid
                // row 6) is banded and data row 10 (grid row 11) is not.
                if (i % 10 > 4)
                    grd.Rows[i + grd.Rows.Fixed].Style = oddStyle;
                else
                    grd.Rows[i + grd.Rows.Fixed].Style = grd.Styles.Normal;
            }
        }
        #endregion
        #region 그리드 수정가능 컬럼 설정...
        /// <summary>
        /// 그리드 수정가능 컬럼 설정...
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="colNames"></param>
        public static void initEditableCols(C1FlexGrid grd, string[] colNames)
        {
            // Columns are looked up by name, so every name must exist in grd.Cols.
            for (int i = 0; i < colNames.Length; i++)
            {
                // A column without its own style gets a new named style first, so the ForeColor
                // change below affects only that column.
                if (grd.Cols[colNames[i]].Style == null)
                {
                    // The style name comes from the position in the array, so the same name can
                    // recur across calls and across the other helpers here.
                    grd.Cols[colNames[i]].Style = grd.Styles.Add("Editable" + i);
                }

                // Turns editing back on for just these columns, after initializeDesign has made
                // every column read-only by default.
                grd.Cols[colNames[i]].AllowEditing = true;
                // If the column already had a style, that existing style object is changed in
                // place.
                grd.Cols[colNames[i]].Style.ForeColor = ColorTranslator.FromHtml("black");

            }
        }

        /// <summary>
        /// Same as the name-based overload, but columns are picked by index.
        /// </summary>
        public static void initEditableCols(C1FlexGrid grd, int[] colIndexs)
        {
            for (int i = 0; i < colIndexs.Length; i++)
            {
                grd.Cols[colIndexs[i]].AllowEditing = true;
                if (grd.Cols[colIndexs[i]].Style == null)
                {
                    grd.Cols[colIndexs[i]].Style = grd.Styles.Add("Editable" + i);
                }
                grd.Cols[colIndexs[i]].Style.ForeColor = ColorTranslator.FromHtml("black");

            }
        }
        #endregion
        #region 전체 컬럼 수정가능으로 변경
        /// <summary>
        /// 전체 컬럼 수정가능으로 변경
        /// </summary>
        /// <param name="grd"></param>
        public static void initEditableColsAll(C1FlexGrid grd)
        {
            // Covers every column, fixed ones included, giving each editing and a black
            // foreground.
            for (int i = 0; i < grd.Cols.Count; i++)
            {
                grd.Cols[i].AllowEditing = true;
                if (grd.Cols[i].Style == null)
                {
                    grd.Cols[i].Style = grd.Styles.Add("Editable" + i);
                }
                grd.Cols[i].Style.ForeColor = ColorTranslator.FromHtml("black");

            }
        }
        #endregion

        #region Event컬럼 지정
        /// <summary>
        /// Event컬럼 지정
        /// </summary>
        /// <param name="grd"></param>
        public static void initHasEventCols(C1FlexGrid grd, int[] colIndexs)
        {
            // Marks columns that respond to clicks: they are made read-only and get a blue
            // foreground, so they read as actions rather than input.
            for (int i = 0; i < colIndexs.Length; i++)
            {
                grd.Cols[colIndexs[i]].AllowEditing = false;
                if (grd.Cols[colIndexs[i]].Style == null)
                {
                    grd.Cols[colIndexs[i]].Style = grd.Styles.Add("HasEvent" + i);
                }
                grd.Cols[colIndexs[i]].Style.ForeColor = ColorTranslator.FromHtml("#0064FA");

            }
        }

        /// <summary>
        /// Event컬럼 지정
        /// </summary>
        /// <param name="grd"></param>
        public static void initHasEventCols(C1FlexGrid grd, string[] colNames)
        {
            // Name-based version of the index overload above. Every name must exist in grd.Cols.
            for (int i = 0; i < colNames.Length; i++)
            {
                grd.Cols[colNames[i]].AllowEditing = false;
                if (grd.Cols[colNames[i]].Style == null)
                {
                    grd.Cols[colNames[i]].Style = grd.Styles.Add("HasEvent" + i);
                }
                grd.Cols[colNames[i]].Style.ForeColor = ColorTranslator.FromHtml("#0064FA");

            }
        }
        #endregion
        #region SubTotal 행/열 강조
        /// <summary>
        /// SubTotal 행/열 강조
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="target"></param>
        /// <param name="indexs"></param>
        public static void initSubTotal(C1FlexGrid grd, StyleTarget target, int[] indexs)
        {
            // The "SubTotalStyle" entry is reused if it already exists, so repeated calls share
            // one style object.
            CellStyle cs = null;
            if (grd.Styles.Contains("SubTotalStyle"))
                cs = grd.Styles["SubTotalStyle"];
            else
                cs = grd.Styles.Add("SubTotalStyle");

            cs.ForeColor = ColorTranslator.FromHtml("#2F579B");
            cs.BackColor = ColorTranslator.FromHtml("#D5FBBD");

            // Each index is treated as a column index, whatever the target argument is.
            for (int i = 0; i < indexs.Length; i++)
            {
                // A column that already has its own style gets the subtotal font and colours
                // copied into it, so its other settings, such as format and alignment, stay.
                if (grd.Cols[indexs[i]].Style != null)
                {
                    grd.Cols[indexs[i]].Style.Font = cs.Font;
                    grd.Cols[indexs[i]].Style.ForeColor = cs.ForeColor;
                    grd.Cols[indexs[i]].Style.BackColor = cs.BackColor;
                }
                else
                {
                    // A column without a style shares the subtotal style object itself, so a later
                    // change to "SubTotalStyle" shows in all such columns.
                    grd.Cols[indexs[i]].Style = cs;
                }
            }
        }
        #endregion
        #region GrandTotal 행/열 강조
        /// <summary>
        /// GrandTotal 행/열 강조
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="target"></param>
        /// <param name="indexs"></param>
        public static void initGrandTotal(C1FlexGrid grd, StyleTarget target, int[] indexs)
        {
            // Ends up holding the grid's "GrandTotalStyle" entry, which is then coloured and made
            // bold.
            CellStyle cs = grd.Styles.Add("GrandTotalStyle");
            if (grd.Styles.Contains("GrandTotalStyle"))
                cs = grd.Styles["GrandTotalStyle"];
            else
                cs = grd.Styles.Add("GrandTotalStyle");

            // Dark text on a green fill with a bold font sets grand totals apart from the lighter
            // subtotal styling.
            cs.ForeColor = ColorTranslator.FromHtml("#06564F");
            cs.BackColor = ColorTranslator.FromHtml("#ABE69A");
            cs.Font = new Font("돋움", (float)9.0, FontStyle.Bold);

            // With StyleTarget.Row, the indexes are row indexes and each row gets the shared
            // style. Otherwise they are column indexes.
            for (int i = 0; i < indexs.Length; i++)
            {
                if (target == StyleTarget.Row)
                {
                    grd.Rows[indexs[i]].Style = cs;
                }
                else
                {
                    // Same rule as in initSubTotal: an existing column style gets the properties
                    // copied in, and a missing one is replaced by the shared style.
                    if (grd.Cols[indexs[i]].Style != null)
                    {
                        grd.Cols[indexs[i]].Style.Font = cs.Font;
                        grd.Cols[indexs[i]].Style.ForeColor = cs.ForeColor;
                        grd.Cols[indexs[i]].Style.BackColor = cs.BackColor;
                    }
                    else
                    {
                        grd.Cols[indexs[i]].Style = cs;
                    }
                }
            }


        }
        #endregion


        #region 그리드의 Column의 회계기간 일자의 디자인을 한다.
        /// <summary>
        /// 그리드의 Column의 헤더 캡션을 설정한다.
        /// </summary>
        /// <param name="grd">그리드</param>
        /// <param name="caption">컬럼 캡션 목록</param>
        public static void initGridFormat(C1FlexGrid grd, string[] caption)
        {
            // Any failure while writing captions, such as an index past the last column, is
            // rethrown as a general exception with a fixed message and the original kept as its
            // inner exception.
            try
            {
                // Captions start at the first non-fixed column, so fixed columns keep their
                // headers.
                int startCol = grd.Cols.Fixed;
                // Only an empty grid is sized here, to one column more than there are captions. A
                // grid that already has columns is left alone, and too few columns ends up in the
                // catch.
                if (grd.Cols.Count == 0)
                    grd.Cols.Count = caption.Length + 1;
                for (int i = 0; i < caption.Length; i++)
                {
                    // Captions go into row 0, the top header row.
                    grd[0, i + startCol] = caption[i].ToString();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("FlexGrid의 Column에 설정된 갯수가 설정하려는 Column갯수보다 작습니다.", ex);
            }
        }

        /// <summary>
        /// Each element of gci is one GridCellInfo[] holding one header row's captions. Element j
        /// fills grid row j, so the grid needs at least gci.Count rows.
        /// </summary>
        public static void initGridFormat(C1FlexGrid grd, ArrayList gci)
        {
            try
            {
                int startCol = grd.Cols.Fixed;
                // An empty grid gets one column more than the first header row's length.
                if (grd.Cols.Count == 0)
                    grd.Cols.Count = ((GridCellInfo[])gci[0]).Length + 1;

                for (int j = 0; j < gci.Count; j++)
                {
                    GridCellInfo[] cellInfo = (GridCellInfo[])gci[j];

                    // The loop bound comes from the first array, so every later array must be at
                    // least that long or indexing fails.
                    for (int i = 0; i < ((GridCellInfo[])gci[0]).Length; i++)
                    {
                        // Only the caption is written for each header row.
                        grd[j, i + startCol] = cellInfo[i].Caption;

                        //Head값을 설정하는 부분
                        if (j == 0)
                        {
                            // 컬럼의size를 설정합니다.
                            grd.Cols[i + startCol].Width = cellInfo[i].Width;
                            // Cell의 Text정렬을 설정합니다.
                            grd.Cols[i + startCol].TextAlign = cellInfo[i].TextAlign;
                            // Header Cell의 Text정렬을 설정합니다.
                            grd.Cols[i + startCol].TextAlignFixed = cellInfo[i].TextAlignFixed;
                            // Cell의 데이타 타입을 설정합니다.
                            grd.Cols[i + startCol].DataType = cellInfo[i].DataType;
                            // Col 을 화면에 보여줄지 설정합니다.
                            grd.Cols[i + startCol].Visible = cellInfo[i].Visible;
                        }
                    }
                }
                //헤더 Cell의 머지를 설정합니다.
                grd.AllowMerging = AllowMergingEnum.FixedOnly;
                // Header cells are merged only within row 0, so equal adjacent captions there
                // share one cell.
                grd.Rows[0].AllowMerging = true;

            }
            catch (Exception ex)
            {
                // Wraps any failure with the same fixed message as the string-array overload,
                // keeping the cause as the inner exception.
                throw new Exception("FlexGrid의 Column에 설정된 갯수가 설정하려는 Column갯수보다 작습니다.", ex);
            }
        }


        /// <summary>
        /// 그리드의 Column의 정보를 설정한다.
        /// </summary>
        /// <param name="grd">그리드</param>
        /// <param name="gci">Column의 디자인 정보</param>
        public static void initGridFormat(C1FlexGrid grd, GridCellInfo[] gci)
        {
            // An empty grid is given one column more than gci.Length. Unlike the other overloads,
            // failures here are not wrapped.
            if (grd.Cols.Count == 0)
                grd.Cols.Count = gci.Length + 1;

            // Read after the sizing above, so the first entry goes to the first non-fixed column.
            int startCol = grd.Cols.Fixed;
            for (int i = 0; i < gci.Length; i++)
            {
                // Each GridCellInfo supplies the row-0 caption and the column's width, alignments,
                // data type and visibility.
                grd[0, i + startCol] = gci[i].Caption;
                // 컬럼의size를 설정합니다.
                grd.Cols[i + startCol].Width = gci[i].Width;
                // Cell의 Text정렬을 설정합니다.
                grd.Cols[i + startCol].TextAlign = gci[i].TextAlign;
                // Header Cell의 Text정렬을 설정합니다.
                grd.Cols[i + startCol].TextAlignFixed = gci[i].TextAlignFixed;
                // Cell의 데이타 타입을 설정합니다.
                grd.Cols[i + startCol].DataType = gci[i].DataType;
                // Col 을 화면에 보여줄지 설정합니다.
                grd.Cols[i + startCol].Visible = gci[i].Visible;

            }
        }
        #endregion

        #region FlexGrid 에 대한 Combo 처리
        /// <summary>
        /// FlexGrid 에 대한 Combo 처리
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="ColWhere"></param>
        /// <param name="table"></param>
        public static void SetCombo(C1FlexGrid grd, int ColWhere, DataTable table)
        {
            // Builds a map from code (column 0) to display name (column 1). The DataMap then shows
            // the name while the cell keeps the code.
            Hashtable map = new Hashtable();
            for (int i = 0; i < table.Rows.Count; i++)
            {

                // If a code repeats, the first row's name is kept and later ones are dropped.
                if (!map.ContainsKey(table.Rows[i][0]))
                    map.Add(table.Rows[i][0], table.Rows[i][1]); // row1 : CODE_CD, row2 : CODE_NM
            }
            // Replaces any DataMap already set on the column.
            grd.Cols[ColWhere].DataMap = map;
        } 

        // 코드 컬럼과 값 컬럼을 다르게 설정할 경우
        public static void SetCombo(C1FlexGrid grd, int ColWhere, int keyCode, int keyValue, DataTable table)
        {
            // Same as above, but the key and display columns are picked by index, which allows any
            // two columns of the table.
            Hashtable map = new Hashtable();
            for (int i = 0; i < table.Rows.Count; i++)
            {

                // As with the two-column version, the first value seen for a key wins.
                if (!map.ContainsKey(table.Rows[i][keyCode]))
                    map.Add(table.Rows[i][keyCode], table.Rows[i][keyValue]); 
            }
            // The column's stored values must match the key column's values, type included, for
            // the lookup to find a display value.
            grd.Cols[ColWhere].DataMap = map;
        }

        /// <summary>
        /// Uses a ready-made map as it is. Its keys must match the column's stored values.
        /// </summary>
        public static void SetCombo(C1FlexGrid grd, int ColWhere, Hashtable table)
        {

            // The same Hashtable object is assigned, so later changes to it show in the column.
            grd.Cols[ColWhere].DataMap = table;
        }
        #endregion

        #region FlexGrid에 DataTable을 Data를 출력시킨다.
        /// <summary>
        ///  FlexGrid에 DataTable의 Data를 출력시킨다.
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="table"></param>
        public static void SetDataGrid(C1FlexGrid grd, DataTable table)
        {
            // Painting is suspended while cells are filled one by one, and turned back on at the
            // end.
            grd.Redraw = false;
            int r, c;
            // Clearing DataSource unbinds the grid, so the row and column counts below can be set
            // directly.
            grd.DataSource = null;
            // The grid is sized to its fixed rows/columns plus the table. Example: one fixed row
            // and a 3-row table give Rows.Count 4.
            r = table.Rows.Count;
            c = table.Columns.Count;
            grd.Rows.Count = grd.Rows.Fixed + r;
            grd.Cols.Count = grd.Cols.Fixed + c;

            // Values are copied, not bound, so later changes to the table do not reach the grid
            // and edits in the grid do not reach the table.
            for (int i = 0; i < r; i++)
                for (int j = 0; j < c; j++)
                    grd[grd.Rows.Fixed + i, grd.Cols.Fixed + j] = table.Rows[i][j];

            grd.AutoResize = false;
            grd.Redraw = true;
        }

        /// <summary>
        /// DataGrid에 DataTable의 Data를 Binding한다.
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="table"></param>
        public static void SetDataGridBind(C1FlexGrid grd, DataTable table)
        {
            // Binds with no checkbox column.
            SetDataGridBind(grd, table, ChkPosition.None);
        }

        /// <summary>
        /// 데이터 수정시 체크박스 컬럼에 Event를 발생하여 선택가능하도록 설정한다.
        /// </summary>
        /// <param name="grd">대상 그리드</param>
        /// <param name="table">대상 그리드에 Display될 DataTable</param>
        /// <param name="position">체크 박스 포지션</param>
        /// <param name="autoEditChk">수정시 강제로 체크박스 선택할 경우 사용</param>
        public static void SetDataGridBind(C1FlexGrid grd, DataTable table, ChkPosition position, bool autoEditChk)
        {
            // With autoEditChk, editing any cell ticks that row's checkbox through
            // FlexGrid_AfterEdit. This relies on a "#select" column, so position must not be None.
            if (autoEditChk)
                grd.AfterEdit += new RowColEventHandler(FlexGrid_AfterEdit);
            
            // The handler is attached before binding and stays attached after this call returns.
            SetDataGridBind(grd, table, position);
        }
        
        /// <summary>
        /// DataGrid에 DataTable의 Data를 Binding한다.
        /// </summary>
        /// <param name="grd">대상 그리드</param>
        /// <param name="table">대상 그리드에 Display될 DataTable</param>
        /// <param name="position">체크 박스 포지션</param>
        public static void SetDataGridBind(C1FlexGrid grd, DataTable table, ChkPosition position)
        {
            int r;
            int c;
            int loop;

            // Painting is suspended until the bound table and the checkbox column are ready.
            grd.Redraw = false;
            grd.DataSource = null;
            r = table.Rows.Count;
            c = table.Columns.Count;
            // Binding works on a copy, so adding the checkbox column and grid edits leave the
            // caller's table unchanged.
            DataTable newTable = table.Copy();

            // This placeholder is replaced in the None and Last cases and filled in the First
            // case.
            DataTable boundTable = new DataTable();
            #region 로드할 DataTable 준비
            switch (position)
            {
                // Binds the copy as it is.
                case ChkPosition.None:
                    boundTable = newTable;
                    break;
                // A DataTable cannot insert a column at the front, so a new table is built with
                // "#select" first and the copied schema after it.
                case ChkPosition.First:
                    boundTable.Columns.Add(new DataColumn("#select", typeof(bool)));
                    // Only caption, name and type are carried over. Constraints, expressions and
                    // keys are not.
                    for (loop = 0; loop < newTable.Columns.Count; loop++)
                    {
                        DataColumn newColumn = new DataColumn();
                        newColumn.Caption = newTable.Columns[loop].Caption;
                        newColumn.ColumnName = newTable.Columns[loop].ColumnName;
                        newColumn.DataType = newTable.Columns[loop].DataType;
                        boundTable.Columns.Add(newColumn);
                    }
                    // Values shift right by one to make room for "#select", which starts as DBNull
                    // in each row.
                    for (loop = 0; loop < newTable.Rows.Count; loop++)
                    {
                        DataRow newRow = boundTable.NewRow();
                        for (int col = 0; col < newTable.Columns.Count; col++)
                        {
                            newRow[col + 1] = newTable.Rows[loop][col];
                        }
                        boundTable.Rows.Add(newRow);
                    }
                    break;
                // Appends "#select" to the copy. Existing rows get DBNull there, not false.
                case ChkPosition.Last:
                    boundTable = newTable;
                    boundTable.Columns.Add(new DataColumn("#select", typeof(bool)));
                    break;
            }
            #endregion

            // Binding builds the grid columns from boundTable in the same order, so the checkbox
            // column is the first non-fixed column or the last column.
            grd.DataSource = boundTable;

            #region 선택이름 변경 및 최소 Width Setting
            // Finds the grid column bound to "#select" so it can be renamed and narrowed.
            C1.Win.C1FlexGrid.Column selCol = null;
            if (position == ChkPosition.First)
                selCol = grd.Cols[grd.Cols.Fixed];
            else if (position == ChkPosition.Last)
                selCol = grd.Cols[grd.Cols.Count - 1];

            // Nothing is found for None, so the grid keeps its bound captions and widths.
            if (selCol != null)
            {
                // Only the visible caption changes. The column name stays "#select", which is what
                // the selection helpers look for.
                selCol.Caption = "선택";
                selCol.Width = 30;
            }
            #endregion

            // AutoResize is turned off before painting resumes, so the checkbox column keeps its
            // 30-pixel width.
            grd.AutoResize = false;
            grd.Redraw = true;
        }

        /// <summary>
        /// 체크박스에 강제 체크하는 Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected static void FlexGrid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Looks for "#select" in the two places SetDataGridBind can put it. If both match, the
            // last column wins.
            C1FlexGrid grd = (C1FlexGrid)sender;
            int chkCol = -1;
            if (grd.Cols[grd.Cols.Fixed].Name == "#select")
                chkCol = grd.Cols.Fixed;
            if (grd.Cols[grd.Cols.Count - 1].Name == "#select")
                chkCol = grd.Cols.Count - 1;
            // Throws when neither spot holds "#select", for example after the column was removed
            // or moved.
            if (chkCol < 0)
            {
                throw new Exception("FlexGridUtil.SetDataGridBind()를 사용하여 설정된 체크 컬럼이 중간에 삭제 되었습니다.");
            }

            // Editing the checkbox itself must not be overridden, or a user could never untick a
            // row.
            if (chkCol == e.Col)
                return;

            // An edit to any other cell ticks the row, so GetSelectedRows returns it without the
            // user ticking it by hand.
            grd[e.Row, chkCol] = true;
        }
        #endregion

        #region 체크된 Row의 DataRow를 추출 
        /// <summary>
        /// 체크된 Row의 DataRow를 추출 
        /// </summary>
        /// <param name="grd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetSelectedRows(C1FlexGrid grd)
        {
            // Returns the ticked rows as detached DataRows with the original table's columns.
            // Returns null if there is no "#select" column or anything fails, and an empty array
            // if no row is ticked.
            string colName;
            int idx;
            int rowIdx;
            object selCell;
            ArrayList selectedRows = new ArrayList();

            try
            {
                //#select컬럼찾아 index값 추출
                #region #select컬럼 index 추출
                int chkCol = -1;
                // Same two-place lookup as FlexGrid_AfterEdit, with the last column winning.
                if (grd.Cols[grd.Cols.Fixed].Name == "#select")
                    chkCol = grd.Cols.Fixed;
                if (grd.Cols[grd.Cols.Count - 1].Name == "#select")
                    chkCol = grd.Cols.Count - 1;
                if (chkCol < 0)
                {
                    return null;
                }
                #endregion

                // The cast expects DataSource to be a DataTable. Any other source throws and comes
                // back as null from the catch.
                DataTable selectedTable = ((DataTable)grd.DataSource).Copy();
                if (selectedTable == null)
                { return null; }

                // Dropping "#select" from the copied schema makes the returned rows match the
                // columns of the caller's original table.
                if (grd.Cols[grd.Cols.Fixed].Name == "#select")
                    selectedTable.Columns.RemoveAt(0);
                if (grd.Cols[grd.Cols.Count - 1].Name == "#select")
                    selectedTable.Columns.RemoveAt(selectedTable.Columns.Count - 1);

                // Walks only the data rows and converts each to its grid row index.
                for (int row = 0; row < grd.Rows.Count - grd.Rows.Fixed; row++)
                {
                    rowIdx = row + grd.Rows.Fixed;
                    idx = grd.Cols.Count - 1;
                    selCell = grd[rowIdx, chkCol];

                    // Only a real true counts. DBNull or false in a new row's checkbox leaves the
                    // row out.
                    if (selCell is bool && (bool)selCell == true)
                    {
                        // NewRow only creates a row with the schema. It is never added to
                        // selectedTable, so the returned rows are detached.
                        DataRow selRow = selectedTable.NewRow();
                        for (int col = 0; col < selectedTable.Columns.Count; col++)
                        {
                            colName = selectedTable.Columns[col].ColumnName;
                            // Values are read from the grid by column name, so they reflect any
                            // edits made in the grid.
                            selRow[colName] = grd[rowIdx, colName];
                        }
                        selectedRows.Add(selRow);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether a bad cast, a missing column or a conversion error, becomes
                // null instead of an exception.
                return null;
            }
            return (DataRow[])selectedRows.ToArray(typeof(DataRow));
        } 

        #endregion

        #region 그리드 머지
        /// <summary>
        /// 그리드의 머지(Column을 기준으로 같은 정보를 머지)
        /// </summary>
        /// <param name="grd">머지할 그리드 컨트롤러</param>
        /// <param name="mergeEnum">머지 옵션</param>
        /// <param name="mergeCols">머지할 컬럼</param>
        public static void MergeData(C1FlexGrid grd, AllowMergingEnum mergeEnum, int[] mergeCols)
        {
            // The grid-level mode decides how merging works, and only the listed columns take
            // part.
            grd.AllowMerging = mergeEnum;
            for (int col = 0; col < mergeCols.Length; col++)
            {
                grd.Cols[mergeCols[col]].AllowMerging = true;
            }
        }

        /// <summary>
        /// 그리드의 모든 컬럼 머지
        /// </summary>
        /// <param name="grd">그리드 컨트롤러</param>
        public static void MergeData(C1FlexGrid grd)
        {
            // RestrictCols merges equal values only where the columns to the left are merged as
            // well, applied here to every non-fixed column.
            grd.AllowMerging = AllowMergingEnum.RestrictCols;
            for (int col = grd.Cols.Fixed; col < grd.Cols.Count; col++)
            {
                grd.Cols[col].AllowMerging = true;
            }
        }

        /// <summary>
        /// 그리드의 헤더 머지
        /// </summary>
        /// <param name="grd">그리드 컨트롤러</param>
        /// <param name="mergeRows">로우 인덱스</param>
        public static void MergeHeader(C1FlexGrid grd, int[] mergeRows)
        {
            // Only fixed cells merge, and only within the listed rows.
            grd.AllowMerging = AllowMergingEnum.FixedOnly;
            for (int row = 0; row < mergeRows.Length; row++)
            {
                grd.Rows[mergeRows[row]].AllowMerging = true;
            }
        }
        #endregion

        #region 그리드 Row 추가 시 스크롤 동
        /// <summary>
        /// 그리드 Row 추가 시 스크롤 동
        /// </summary>
        /// <param name="grd"></param>
        public static void AddItem(C1FlexGrid grd)
        {
            // Appends an empty row at the bottom.
            grd.AddItem("");
            // Puts the last visible row at the top, scrolling down so the newly added row comes
            // into view.
            grd.TopRow = grd.BottomRow;
        }
        #endregion

        #region 그리드 로우 삭제
        /// <summary>
        /// Passes straight through to the grid's RemoveItem, so the index follows the grid's row
        /// numbering, fixed rows included.
        /// </summary>
        public static void RemoveItem(C1FlexGrid grd, int row)
        {
            grd.RemoveItem(row);
        }

        public static void RemoveAllItem(C1FlexGrid grd)
        {
            // Painting is suspended so removing many rows does not redraw after each one.
            grd.Redraw = false;
            // Goes from the last row down so the indexes still to visit stay valid. Row 0 is never
            // removed, whatever Rows.Fixed is.
            for (int i = grd.Rows.Count - 1; i > 0; i--)
            {
                grd.RemoveItem(i);
            }
            grd.Redraw = true;
        }
        #endregion

        #region 그리드 숨기기
        /// <summary>
        /// Hides columns by index, and all are applied in a single repaint.
        /// </summary>
        public static void HiddenCol(C1FlexGrid grd, int[] hiddenCols)
        {
            grd.Redraw = false;
            #region HiddenColumn
            for (int col = 0; col < hiddenCols.Length; col++)
            {
                grd.Cols[hiddenCols[col]].Visible = false;
            }
            #endregion
            grd.Redraw = true;
        }
        #endregion

        #region FlexGrid에 DataTable을 Data를 출력시킨다.
        /// <summary>
        ///  FlexGrid에 DataTable의 Data를 출력시킨다.
        /// </summary>
        /// <param name="grd"></param>
        /// <param name="dt"></param>
        /// <param name="PageSize"></param>
        public static void AddItems(C1FlexGrid grd, DataTable dt, int PageSize)
        {
            // Rows are added at the end, and prevRow marks the first new row.
            int prevRow = grd.Rows.Count;
            // Exactly PageSize rows are added, so dt must have at least PageSize rows. Example: 11
            // existing rows and PageSize 10 give new rows 11–20, filled from dt rows 0–9.
            grd.Rows.Count = grd.Rows.Count + PageSize;

            for (int row = prevRow; row < grd.Rows.Count; row++)
            {
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    // Values are stored as text from ToString, starting at the first non-fixed
                    // column.
                    grd.Rows[row][grd.Cols.Fixed + col] = dt.Rows[row - prevRow][col].ToString();
                }
            }
        }
        #endregion

        #region 그리드를 폼 형식으로 변경
        /// <summary>
        /// Turns the grid into a form: each row holds loopCnt pairs of title and value cells, with
        /// no fixed rows or columns. A null grid or a loopCnt of 0 leaves it unchanged.
        /// </summary>
        public static void SetChartLayoutWidth(C1FlexGrid grd, LevelGroup group, int loopCnt)
        {
            if (grd == null || loopCnt == 0) return;

            // Titles take 30% of each pair's width and values take the rest.
            double titleRatio = 0.3;
            int cellWidth = 0;
            int titleWidth = 0;
            int dataWidth = 0;
            grd.Redraw = false;
            // Unbinds the grid so the row and column counts can be set directly.
            grd.DataSource = null;

            Color titleBgColor = ColorTranslator.FromHtml("228,228,228");
            Color titleFrColor = ColorTranslator.FromHtml("#3D3D3D");
            Color dataBgColor = ColorTranslator.FromHtml("248,248,248");
            Color dataFrColor = ColorTranslator.FromHtml("0,0,255");
            Font cfont = new Font("돋움",10.0F);

            #region Style
            // Registers the "Title" and "Data" styles that the columns below look up by name.
            CellStyle titleStyle = grd.Styles.Add("Title");
            titleStyle.BackColor = titleBgColor;
            titleStyle.ForeColor = titleFrColor;
            titleStyle.Font = cfont;
            titleStyle.TextAlign = TextAlignEnum.LeftCenter;
            titleStyle.Margins.Left = 2;

            CellStyle dataStyle = grd.Styles.Add("Data");
            dataStyle.BackColor = dataBgColor;
            dataStyle.ForeColor = dataFrColor;
            dataStyle.Font = cfont;
            dataStyle.TextAlign = TextAlignEnum.LeftCenter;
            dataStyle.Margins.Left = 2;
            #endregion
            #region Setting Row & Column
            // Removing fixed rows and columns makes every cell part of the form layout.
            grd.Rows.Fixed = 0;
            grd.Cols.Fixed = 0;
            // Two columns per pair. Example: loopCnt 3 gives 6 columns.
            grd.Cols.Count = loopCnt * 2;
            // Example: a grid 600 wide with loopCnt 3 gives cellWidth 200, titleWidth 60 and
            // dataWidth 140. Integer division may leave a few pixels unused.
            cellWidth = grd.Width / loopCnt;
            titleWidth = (int)(cellWidth * titleRatio);
            dataWidth = cellWidth - titleWidth;
            #endregion
            #region Setting Column Width & Style
            Column col;
            for (int cols = 0; cols < grd.Cols.Count; cols++)
            {
                col = grd.Cols[cols];
                // Even columns (0, 2, 4…) hold titles and odd columns hold values.
                if (cols % 2 == 0)
                {
                    col.Style = grd.Styles["Title"];
                    col.Width = titleWidth;
                }
                else
                {
                    col.Style = grd.Styles["Data"];
                    col.Width = dataWidth;
                }
            }
            // Gives a fixed height of 17 to the rows the grid has right now.
            for (int rows = 0; rows < grd.Rows.Count; rows++)
            {
                grd.Rows[rows].Height = 17;
            }

            #endregion
            // Cell selection and no adding or deleting rows keep the fixed form shape.
            grd.SelectionMode = SelectionModeEnum.Cell;
            grd.AllowAddNew = false;
            grd.AllowDelete = false;
            grd.Redraw = true;
        }


        /// <summary>
        /// Builds the layout, then fills it from data. Each element is a string[] with the title at
        /// [0] and the value at [1].
        /// </summary>
        public static void SetChartLayoutWidth(C1FlexGrid grd, LevelGroup group, int loopCnt, ArrayList data)
        {
            SetChartLayoutWidth(grd, group, loopCnt);//그리드 개체구성 
            // With no data, the grid keeps the layout but its row count is not changed.
            if (data.Count == 0) return;
            int r = 0, c = 0;

            // Rounds the row count up. Example: 7 items with loopCnt 3 give 7/3 = 2 with a
            // remainder, so 3 rows.
            if (data.Count % loopCnt == 0)
                grd.Rows.Count = data.Count / loopCnt;
            else
                grd.Rows.Count = (data.Count / loopCnt) + 1;
            string[] cell;
            for (int i = 0; i < data.Count; i++)
            {
                // Each item fills one title/value pair at columns c and c + 1.
                cell = (string[])data[i];
                grd[r, c] = cell[0];
                grd[r, c + 1] = cell[1];

                // Moves two columns right after each item, and wraps to column 0 of the next row
                // after every loopCnt items.
                if ((i + 1) % loopCnt != 0)
                { c += 2; }
                else
                {
                    c = 0;
                    r++;
                }
            }
        }
        #endregion

        #region C1FlexGrid를 엑셀로 출력
        /// <summary>
        /// C1FlexGrid를 엑셀로 출력
        /// </summary>
        /// <param name="grd">변환대상그리드</param>
        /// <param name="templateFilePath">엑셀생성경로[Drive:\PATH~~\FILENAME.xls]</param>
        public static void ShowToExcel(C1FlexGrid grd, string templateFilePath)
        {
            // Exports visible columns only, with no autofit flag and no name-based exclusions.
            ShowToExcel(grd, templateFilePath, false);
        }

        /// <summary>
        /// C1FlexGrid를 엑셀로 출력
        /// </summary>
        /// <param name="grd">변환대상그리드</param>
        /// <param name="templateFilePath">엑셀생성경로[Drive:\PATH~~\FILENAME.xls]</param>
        /// <param name="useAutoFit">반응형 그리드 처리여부</param>
        public static void ShowToExcel(C1FlexGrid grd
            , string templateFilePath
            , bool useAutoFit)
        {
            // useAutoFit is passed down the overload chain.
            ShowToExcel(grd, templateFilePath, useAutoFit, false);
        }
        
        /// <summary>
        /// C1FlexGrid를 엑셀로 출력
        /// </summary>
        /// <param name="grid">변환대상그리드</param>
        /// <param name="templateFilePath">엑셀생성경로[Drive:\PATH~~\FILENAME.xls]</param>
        /// <param name="useAutoFit">반응형 그리드 처리여부</param>
        /// <param name="showNonVisibleColumn">숨겨진 컬럼을 출력할지 여부</param>
        public static void ShowToExcel(C1FlexGrid grid
            , string templateFilePath
            , bool useAutoFit 
            , bool showNonVisibleColumn)
        {
            // No column names are excluded.
            ShowToExcel(grid, templateFilePath, useAutoFit, showNonVisibleColumn, null);
        }

        /// <summary>
        /// C1FlexGrid를 엑셀로 출력
        /// </summary>
        /// <param name="grid">변환대상그리드</param>
        /// <param name="templateFilePath">엑셀생성경로[Drive:\PATH~~\FILENAME.xls]</param>
        /// <param name="useAutoFit">반응형 그리드 처리여부</param>
        /// <param name="showNonVisibleColumn">숨겨진 컬럼을 출력할지 여부</param>
        /// <param name="hideColumns">출력하지 않을 컬럼명 리스트</param>
        public static void ShowToExcel(C1FlexGrid grid
            , string templateFilePath
            , bool useAutoFit
            , bool showNonVisibleColumn
            , ArrayList hideColumns)
        {
            // Writes the grid as the markup returned by HTMLBuilder into a UTF-8 file with an .xls
            // extension, then opens the file with excel.exe.
            int rowLen = 0;
            int colLen = 0;
            String strMsg = "";

            StringBuilder sb = new StringBuilder();
            // A wait cursor shows during export. The finally block restores it even if the export
            // throws.
            grid.Cursor = Cursors.WaitCursor;

            StreamWriter sw = null;

            try
            {
                // The check is case-insensitive and looks at the last four characters. A path
                // shorter than four characters throws from Substring.
                if (templateFilePath.Substring(templateFilePath.Length - 4).ToUpper() != ".XLS")
                {
                    throw new Exception("파일 확장자를 확인 하십시요.");
                }

                FileInfo fi = new FileInfo(templateFilePath);
                // An existing file is deleted so it can be replaced.
                if (fi.Exists)
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception)
                    {
                        // If the delete fails, for example because the file is open, output goes
                        // to a new name in the same folder: the old name without ".xls", a
                        // yyyyMMddHHmmss timestamp, then ".xls".
                        sb.Append(fi.DirectoryName);
                        sb.Append("\\");
                        sb.Append(fi.Name.Substring(0, fi.Name.Length - 4));
                        sb.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
                        sb.Append(".xls");
                        templateFilePath = sb.ToString();
                    }
                }
                // false means overwrite rather than append. The path used may be the timestamped
                // fallback.
                sw = new StreamWriter(templateFilePath, false, Encoding.UTF8);

                // HTML 화일 writing
                HTMLBuilder hbuilder = new HTMLBuilder();

                // Fixed header rows are exported too, and each gets a grey row background.
                for (int row = 0; row < grid.Rows.Count; row++)
                {
                    rowLen++;
                    colLen = 0;
                    if (row < grid.Rows.Fixed) {
                        hbuilder.SetTRAttribute(row, "bgcolor='#CCCCCC'");
                    }
                    ArrayList rowValue= new ArrayList();

                    // Cells in the row are collected in grid column order, minus any skipped
                    // columns.
                    for (int col = 0; col < grid.Cols.Count; col++)
                    {
                        colLen++;
                        strMsg = "\u00A0";

                        // Hidden columns are left out unless showNonVisibleColumn is true.
                        if (!grid.Cols[col].Visible && !showNonVisibleColumn)
                        {
                            colLen--;
                            continue;
                        }
                        else if(hideColumns != null && hideColumns.Count > 0)
                        {
                            // Columns whose Name is in hideColumns are left out even when visible.
                            if (hideColumns.Contains(grid.Cols[col].Name))
                            {
                                colLen--;
                                continue;
                            }
                        }
                        // A null cell is written as a non-breaking space, so empty cells still
                        // keep their spot in the table.
                        if (grid[row, col] != null) strMsg = grid[row, col].ToString();
                        rowValue.Add(strMsg);

                        // Fixed header columns get the same grey background as header rows.
                        if (col < grid.Cols.Fixed) {
                            hbuilder.SetTDAttribute(row, col, "bgcolor='#CCCCCC'");
                        }

                    }

                    // One HTMLBuilder row is added per grid row.
                    hbuilder.Add(rowValue);
                }

                sw.Write(hbuilder.WriteHTML());

                // Flushed before Excel is started, so the file on disk is complete when Excel
                // opens it.
                sw.Flush();

                // The path is quoted so spaces in it do not split the argument.
                Process.Start("excel.exe", "\"" + templateFilePath + "\"");
            }
            finally
            {
                // The writer is closed whether or not writing succeeded.
                if (sw != null)
                    sw.Close();

                grid.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// DataTable을 엑셀로 변환
        /// </summary>
        /// <param name="dataTable">변환대상</param>
        /// <param name="templateFilePath">엑셀생성경로[Drive:\PATH~~\FILENAME.xls]</param>
        public static void ShowToExcel(DataTable dataTable, string templateFilePath)
        {
            // Same file handling as the grid export, but the table is written as a header row of
            // column names followed by one row per DataRow.
            int rowLen = 0;
            int colLen = 0;
            String strMsg = "";

            StringBuilder sb = new StringBuilder();

            StreamWriter sw = null;

            try
            {
                // Same case-insensitive extension check as the grid overload.
                if (templateFilePath.Substring(templateFilePath.Length - 4).ToUpper() != ".XLS")
                {
                    throw new Exception("파일 확장자를 확인 하십시요.");
                }

                FileInfo fi = new FileInfo(templateFilePath);
                // On a failed delete, output again goes to a timestamped name in the same folder.
                if (fi.Exists)
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception)
                    {
                        sb.Append(fi.DirectoryName);
                        sb.Append("\\");
                        sb.Append(fi.Name.Substring(0, fi.Name.Length - 4));
                        sb.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
                        sb.Append(".xls");
                        templateFilePath = sb.ToString();
                    }
                }
                // Overwrites the file in UTF-8.
                sw = new StreamWriter(templateFilePath, false, Encoding.UTF8);

                // HTML 화일 writing
                HTMLBuilder hbuilder = new HTMLBuilder();

                ArrayList col = new ArrayList();

                // Only the first row, the column names, gets the grey header background.
                hbuilder.SetTRAttribute(0, "bgcolor='#CCCCCC'");
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    col.Add(dataTable.Columns[i].ColumnName);
                }
                hbuilder.Add(col);

                for (int row = 0; row < dataTable.Rows.Count; row++)
                {
                    rowLen++;
                    colLen = 0;

                    ArrayList rowValue = new ArrayList();

                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        colLen++;
                        strMsg = "\u00A0";

                        // DataRow values are DBNull rather than null for missing data, and
                        // DBNull's ToString gives an empty string, so such cells come out blank.
                        if (dataTable.Rows[row][i] != null) strMsg = dataTable.Rows[row][i].ToString();
                        rowValue.Add(strMsg);
                    }

                    hbuilder.Add(rowValue);
                }

                sw.Write(hbuilder.WriteHTML());

                sw.Flush();

                // Opens the written file in Excel using the same quoted path.
                Process.Start("excel.exe", "\"" + templateFilePath + "\"");
            }
            finally
            {
                // No cursor is involved here, so cleanup only closes the writer.
                if (sw != null)
                    sw.Close();
            }
        }

        #endregion
    }
}
