/*
 * Checks FlexGridUtil on 400 by 300 pixel UserGrid instances that are never shown, using
 * UserGrid's mouse-like clicks wherever a user action matters. It covers the house design and its
 * row banding after a header-click sort, and sharing of column widths. It also covers header
 * captions from GridCellInfo arrays with equal captions merged, and binding a DataTable with an
 * added check column whose ticked rows are read back. The rest checks hidden columns and the HTML
 * Excel export, total colouring, merge flags and scrolling on AddItem. Pixel and width results
 * rest on the grid's own layout and drawing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using ALVIRIO.Framework.Win.Util;
using C1.Win.C1FlexGrid;
using Xunit;

namespace ALVIRIO.Tests.FrameworkWinUtil
{
    [Collection("WinForms")]
    public class FlexGridUtilTests
    {
        /// <summary>
        /// The row and column counts include the grid's fixed row 0 and fixed column 0.
        /// </summary>
        private static UserGrid Grid(int rows, int cols)
        {
            UserGrid g = new UserGrid();
            g.Size = new Size(400, 300);
            g.Rows.Count = rows;
            g.Cols.Count = cols;
            return g;
        }

        [Fact]
        public void HouseStyleBandsRowsInFivesAndAgainAfterTheUserSorts()
        {
            using (UserGrid g = Grid(13, 3))
            {
                // Rows 1 to 12 hold 12 down to 1, so sorting column 1 has to reverse them.
                for (int r = 1; r < 13; r++) g[r, 1] = 13 - r;
                FlexGridUtil.initializeDesign(g);
                Assert.Equal(SelectionModeEnum.Row, g.SelectionMode);
                Assert.Equal(Color.FromArgb(61, 61, 61).ToArgb(), g.Styles.Normal.ForeColor.ToArgb());
                Assert.False(g.Cols[1].AllowEditing);

                // Clicking the header cell of column 1 sorts it ascending, which brings 1 to row
                // 1.
                g.ClickCell(0, 1);

                Assert.Equal(1, g[1, 1]);
                CellStyle band = g.Styles["RepeatStyle"];
                // Banding repeats every ten rows: rows 1-5 normal, 6-10 RepeatStyle, 11-12 normal
                // again. For row 7, (7-1)%10 = 6 > 4 gives the band style.
                for (int r = 1; r < 13; r++)
                    Assert.Same((r - 1) % 10 > 4 ? band : g.Styles.Normal, g.Rows[r].Style);
            }
        }

        [Fact]
        public void AutoResizeSharesTheGridWidthByColumnWidth()
        {
            using (UserGrid g = Grid(2, 3))
            {
                g.Cols[0].Width = g.Cols[1].Width = 100;
                g.Cols[2].Width = 200;
                // The true argument turns resizing on. Column 2 has half of the 400 pixels of set
                // width, so it gets half of what is left.
                FlexGridUtil.initializeDesign(g, true);
                Assert.Equal(191, g.Cols[2].Width);   // (400 - 18) * 200 / 400
            }
        }

        [Fact]
        public void ColumnsFromGridCellInfoWithMergedHeaders()
        {
            using (UserGrid g = Grid(2, 4))
            {
                g.Rows.Fixed = 2;
                g.Styles.Fixed.BackColor = Color.White;
                g.Styles.Fixed.Border.Color = Color.Red;
                // Two header rows: the top captions repeat 수험자 over the first two data columns,
                // while the sub captions all differ.
                GridCellInfo[] top = new GridCellInfo[3], sub = new GridCellInfo[3];
                string[] captions = { "수험자", "수험자", "답안" }, subs = { "번호", "이름", "파일" };
                for (int i = 0; i < 3; i++)
                {
                    top[i] = new GridCellInfo { Caption = captions[i], Width = 100 };
                    sub[i] = new GridCellInfo { Caption = subs[i], Width = 100 };
                }
                top[0].DataType = typeof(int);
                top[2].Visible = false;

                // Each array fills one fixed row from data column 1, and DataType and Visible come
                // from the top array. top[0] types Cols[1] as int, and top[2] hides Cols[3].
                FlexGridUtil.initGridFormat(g, new ArrayList { top, sub });

                Assert.Equal("수험자", g[0, 2]);
                Assert.Equal("파일", g[1, 3]);
                Assert.Equal(typeof(int), g.Cols[1].DataType);
                Assert.False(g.Cols[3].Visible);
                // The border between the two equal captions in header row 0 is gone, not the one in row 1.
                using (Bitmap bmp = new Bitmap(400, 300))
                {
                    // Fixed cells are white with red borders, so a white pixel at the right edge
                    // of row 0's cell 1 means no border was drawn there.
                    g.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 300));
                    Rectangle r0 = g.GetCellRect(0, 1, false), r1 = g.GetCellRect(1, 1, false);
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(r0.Right - 1, r0.Top + 1).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(r1.Right - 1, r1.Top + 1).ToArgb());
                }
            }
        }

        [Fact]
        public void BoundTableGetsACheckBoxColumnThatEditsTickAndSelectedRowsReturn()
        {
            DataTable t = new DataTable();
            t.Columns.Add("code", typeof(int));
            t.Columns.Add("name", typeof(string));
            t.Rows.Add(1, "가");
            t.Rows.Add(2, "나");
            t.Rows.Add(3, "다");
            using (UserGrid g = Grid(1, 1))
            {
                // Binding adds a last column captioned 선택 of type bool, and the table itself keeps
                // its two columns. The three data rows follow the one fixed row.
                FlexGridUtil.SetDataGridBind(g, t, ChkPosition.Last, true);
                int chk = g.Cols.Count - 1;
                Assert.Equal(4, g.Rows.Count);
                Assert.Equal("선택", g.Cols[chk].Caption);
                Assert.Equal(typeof(bool), g.Cols[chk].DataType);
                Assert.Equal(2, t.Columns.Count);

                // Ticks row 1 by clicking its check cell, then edits row 3's name to 라 through the
                // cell editor.
                g.ClickCell(1, chk);
                g.TypeInto(3, 2, "라");

                // Returns the DataRows of the ticked rows in grid order, with the edit already
                // written back to the table.
                DataRow[] rows = FlexGridUtil.GetSelectedRows(g);
                Assert.Equal(2, rows.Length);
                Assert.Equal("가", rows[0]["name"]);
                Assert.Equal("라", rows[1]["name"]);
                Assert.Equal(3, rows[1]["code"]);
            }
        }

        [Fact]
        public void SelectedRowsCountFromTheFixedRowsNotTheFixedColumns()
        {
            DataTable t = new DataTable();
            t.Columns.Add("name", typeof(string));
            t.Rows.Add("가");
            t.Rows.Add("나");
            using (UserGrid g = Grid(1, 1))
            {
                FlexGridUtil.SetDataGridBind(g, t, ChkPosition.Last, true);
                // With two fixed columns, the check column is still index 2. Data rows still start
                // after the single fixed row, so both ticked rows are found.
                g.Cols.Fixed = 2;
                g[1, 2] = true;
                g[2, 2] = true;
                Assert.Equal(2, FlexGridUtil.GetSelectedRows(g).Length);
            }
        }

        [Fact]
        public void HiddenColumnsAreHiddenAndLeftOutOfTheExcelExport()
        {
            string path = Path.Combine(Path.GetTempPath(), "grid" + Guid.NewGuid().ToString("N") + ".xls");
            using (UserGrid g = Grid(3, 4))
            {
                for (int c = 0; c < 4; c++)
                    for (int r = 0; r < 3; r++) g[r, c] = "r" + r + "c" + c;
                // Characters that HTML treats specially, so the export's escaping shows.
                g[1, 3] = "A&B <b>";
                FlexGridUtil.HiddenCol(g, new int[] { 2 });
                Assert.False(g.Cols[2].Visible);
                Assert.True(g.Cols[3].Visible);

                // Writes an HTML table with a grey header row and x:str cells, leaving out the
                // cells of hidden column 2.
                FlexGridUtil.ShowToExcel(g, path);

                string html = File.ReadAllText(path);
                File.Delete(path);
                Assert.Contains("<TR bgcolor='#CCCCCC' >", html);
                Assert.Contains("<TD  x:str>r2c3</TD>", html);
                Assert.DoesNotContain("r1c2", html);
                Assert.Contains("<TD  x:str>A&amp;B &lt;b&gt;</TD>", html);
            }
        }

        [Fact]
        public void SubTotalColumnsAndGrandTotalRowsAreColoured()
        {
            using (UserGrid g = Grid(5, 4))
            {
                // Column 2 is marked as subtotal and row 4 as grand total, each with its own
                // colour. Cell (1,1) is in neither and keeps the normal back colour.
                FlexGridUtil.initSubTotal(g, StyleTarget.Col, new int[] { 2 });
                FlexGridUtil.initGrandTotal(g, StyleTarget.Row, new int[] { 4 });

                Assert.Equal(ColorTranslator.FromHtml("#D5FBBD"), g.GetCellStyleDisplay(1, 2).BackColor);
                Assert.Equal(ColorTranslator.FromHtml("#ABE69A"), g.GetCellStyleDisplay(4, 1).BackColor);
                Assert.True(g.GetCellStyleDisplay(4, 1).Font.Bold);
                Assert.Equal(g.Styles.Normal.BackColor, g.GetCellStyleDisplay(1, 1).BackColor);
            }
        }

        [Fact]
        public void MergeDataMarksEveryListedColumnWithoutFixedColumns()
        {
            using (UserGrid g = Grid(3, 3))
            {
                // With no fixed columns, column 0 is a data column that can be listed for merging.
                g.Cols.Fixed = 0;
                FlexGridUtil.MergeData(g, AllowMergingEnum.Free, new int[] { 0, 2 });
                Assert.True(g.Cols[0].AllowMerging && g.Cols[2].AllowMerging);
                Assert.False(g.Cols[1].AllowMerging);
            }
        }

        [Fact]
        public void AddItemKeepsTheNewLastRowInView()
        {
            using (UserGrid g = Grid(1, 2))
            {
                g.Size = new Size(200, 100);
                // Each AddItem appends a row and scrolls so the new last row is the bottom visible
                // one. After twenty rows in a 100-pixel grid, the top row has moved past 1.
                for (int i = 0; i < 20; i++)
                {
                    FlexGridUtil.AddItem(g);
                    Assert.Equal(g.Rows.Count - 1, g.BottomRow);
                }
                Assert.True(g.TopRow > 1);
            }
        }
    }
}
