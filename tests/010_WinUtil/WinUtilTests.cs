/*
 * Tests the WinUtil helpers by driving real WinForms controls, a C1FlexGrid and a small two-row
 * DataSet, and checking their visible results. Message-box tests hand MessageWindow.Answer the
 * caption of a button to press, or null for none, together with the call that opens the window.
 * Each assertion compares what Answer returns with the message text. The fixed Data() set is
 * rebuilt per test, so a test that alters its copy cannot affect another.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ALVIRIO.Tests.FrameworkWinUtil;
using ALVIRIO.Win.Util;
using C1.Win.C1FlexGrid;
using Xunit;

namespace ALVIRIO.Tests.WinUtilParts
{
    /// <summary>
    /// Joins the WinForms collection, so these tests never run alongside the other window tests on
    /// the shared display.
    /// </summary>
    [Collection("WinForms")]
    public class WinUtilTests
    {
        /// <summary>
        /// Builds a DataSet whose one table has an int column "code" and a text column "name",
        /// holding (1, 서울) and (2, 부산). Tests read rows by zero-based index.
        /// </summary>
        private static DataSet Data()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add();
            t.Columns.Add("code", typeof(int));
            t.Columns.Add("name");
            t.Rows.Add(1, "서울");
            t.Rows.Add(2, "부산");
            return ds;
        }

        [Fact]
        public void SelectMessageAnswersOkForTheFirstButtonAndCancelOtherwise()
        {
            DialogResult answer = DialogResult.None;
            // The button list "예, 아니오" has a space after the comma, and pressing the second
            // button, "아니오", must still give Cancel.
            Assert.Equal("종료할까요?", MessageWindow.Answer("아니오", () => answer = WinUtil.TmMessage(0, "종료할까요?", "예, 아니오")));
            Assert.Equal(DialogResult.Cancel, answer);
            // Pressing the first button of a comma-separated list gives OK, whatever its caption.
            MessageWindow.Answer("KOAS종료", () => answer = WinUtil.TmMessage(0, "종료할까요?", "KOAS종료,취소"));
            Assert.Equal(DialogResult.OK, answer);
            // With kind 1 and a code instead of a sentence as the text, the "[x]" answer also ends
            // in Cancel.
            MessageWindow.Answer("[x]", () => answer = WinUtil.TmMessage(1, "E001", "예,아니오"));
            Assert.Equal(DialogResult.Cancel, answer);
            // With no button list given, the window still offers "확인" and shows the text
            // unchanged.
            Assert.Equal("연결 오류", MessageWindow.Answer("확인", () => WinUtil.TmMessage(1, "연결 오류")));
        }

        [Fact]
        public void InformationMessageClosesByItselfAfterItsSeconds()
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Nothing is pressed, so the window must close by itself after its 1 second. The 900
            // ms lower bound proves it waited, and 20000 leaves room for a slow display.
            Assert.Equal("저장했습니다.", MessageWindow.Answer(null, () => WinUtil.TmMessage("DisplayInformation", "저장했습니다.", 1)));
            Assert.InRange(sw.ElapsedMilliseconds, 900, 20000);
        }

        [Fact]
        public void ShadeClampsAndBlendMixes()
        {
            // Per channel, 250+10=260 is clamped to 255, 10-20=-10 is clamped to 0, and 100+5=105
            // stays.
            Assert.Equal(Color.FromArgb(255, 0, 105), WinUtil.Shade(Color.FromArgb(250, 10, 100), 10, -20, 5));
            // Half of 255 is 127.5, and the expected 127 shows the fraction is dropped.
            Assert.Equal(Color.FromArgb(127, 127, 127), WinUtil.Blend(Color.Black, Color.White, 50));
        }

        [Fact]
        public void ThumbnailIsSquareWithTheImageCentredOrACrossWhenMissing()
        {
            // A 200×100 image scaled into a 50-pixel square becomes 50×25, centred on rows 12.5 to
            // 37.5. Pixel (25,25) is therefore red and pixel (25,5) is transparent padding.
            Bitmap wide = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(wide)) g.Clear(Color.Red);
            using (Bitmap thumb = WinUtil.CreateImg(wide, 50))
            {
                Assert.Equal(new Size(50, 50), thumb.Size);
                Assert.Equal(Color.Red.ToArgb(), thumb.GetPixel(25, 25).ToArgb());
                Assert.Equal(0, thumb.GetPixel(25, 5).A);
            }
            // For a path with no file, the centre pixel lies where the cross is drawn, so it is
            // black.
            using (Bitmap none = WinUtil.CreateImg("/nowhere/none.png", 20))
                Assert.Equal(Color.Black.ToArgb(), none.GetPixel(10, 10).ToArgb());
        }

        [Fact]
        public void NumberAndStringHelpers()
        {
            // Surrounding spaces are trimmed before grouping. Text that is not a number, like
            // "12.5x", comes back as given.
            Assert.Equal("1,234,567", WinUtil.ConvertNumericFormat(" 1234567 "));
            Assert.Equal("12.5x", WinUtil.ConvertNumericFormat("12.5x"));
            // The minus sign, the digits and the point are kept and the space is skipped. The "3"
            // after the unit does not join the result.
            Assert.Equal("-12.5", WinUtil.ExtractNumeric("-1 2.5kg3"));
            // CheckNum accepts a leading zero, while IsNumber rejects a sign and CheckNum rejects
            // a decimal point.
            Assert.True(WinUtil.IsNumber("123") && WinUtil.CheckNum("0123"));
            Assert.False(WinUtil.IsNumber("-1") || WinUtil.CheckNum("1.0"));
            Assert.Equal(new[] { "a", "b" }, WinUtil.DistinctString(new[] { "a", "b", "a" }));
            Assert.Equal(new[] { "x" }, WinUtil.ArrayListToString(WinUtil.StringToArrayList(new[] { "x" })));
            Assert.True(WinUtil.IsValidIP("127.0.0.1"));
            // 256 is outside the 0–255 range of an octet.
            Assert.False(WinUtil.IsValidIP("256.1.1.1"));
        }

        [Fact]
        public void ControlTreeAndFontHelpers()
        {
            // The tree is host → {t1, group} and group → {t2, label}, so t2 and label test
            // recursion into a nested container.
            using (Panel host = new Panel())
            using (Font big = new Font(FontFamily.GenericSansSerif, 20f), own = new Font(FontFamily.GenericSansSerif, 7f))
            {
                GroupBox group = new GroupBox();
                TextBox t1 = new TextBox(), t2 = new TextBox();
                Label label = new Label();
                label.Font = own;
                t1.Text = "a";
                t2.Text = "b";
                group.Controls.Add(t2);
                group.Controls.Add(label);
                host.Controls.Add(t1);
                host.Controls.Add(group);

                // Label is the excluded type: the nested TextBox takes the new font while the
                // Label keeps its own.
                WinUtil.ApplyFontForControl(host, big, new Type[] { typeof(Label) });
                Assert.Same(big, t2.Font);
                Assert.Same(own, label.Font);

                // Both the top-level and the nested TextBox are emptied.
                WinUtil.InitTextBoxValue(host, new TextBox());
                Assert.Equal("", t1.Text + t2.Text);

                // Leaves group as host's only child, which takes t1 out of host.
                WinUtil.RemoveOtherControl(host, group);
                Assert.Equal(new Control[] { group }, host.Controls.Cast<Control>());
                // t1 is no longer in host, and ChangeControl leaves it as the sole child.
                WinUtil.ChangeControl(host, t1);
                Assert.Equal(new Control[] { t1 }, host.Controls.Cast<Control>());
            }
        }

        [Fact]
        public void DataSetToArrays()
        {
            DataSet ds = Data();
            // Without a column name, the first column is used and its ints come back as strings.
            Assert.Equal(new[] { "1", "2" }, WinUtil.GetDataSetToArray(ds));
            Assert.Equal(new[] { "서울", "부산" }, WinUtil.GetDataSetToArray(ds, "name"));
            // The ArrayList keeps the boxed int values, not strings.
            Assert.Equal(new ArrayList { 1, 2 }, WinUtil.GetDataSetToArrayList(ds, "code"));
            // "부산" is in the second row, so the index is 1.
            Assert.Equal(1, WinUtil.GetIndexDataSetColValue(ds, "name", "부산"));
            // "none" is not a column and is tolerated. The original still has both columns
            // afterwards, so the removal works on a separate set.
            DataSet less = WinUtil.ChangeDataSet(ds, new ArrayList { "code", "none" });
            Assert.False(less.Tables[0].Columns.Contains("code"));
            Assert.Equal(2, ds.Tables[0].Columns.Count);
        }

        [Fact]
        public void FillsListViewAndGridAndFindsTickedRows()
        {
            DataSet ds = Data();
            using (ListView lv = new ListView())
            using (C1FlexGrid grid = new C1FlexGrid())
            {
                // Only the listed "name" column becomes a ListView column, and each row's name
                // becomes its item text.
                WinUtil.AddListViewItem(lv, ds, false, new ArrayList { "name" });
                Assert.Equal("부산", lv.Items[1].Text);
                Assert.Equal(new[] { "name" }, lv.Columns.Cast<ColumnHeader>().Select(c => c.Text));

                // The header text is set before filling to prove the fixed row is kept.
                grid[0, 1] = "header";
                WinUtil.AddC1GridItem(grid, ds, true, true);
                // One fixed row plus the two data rows. Column 1 holds code, column 2 holds name
                // and column 0 is the tick column.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("header", grid[0, 1]);
                Assert.Equal("부산", grid[2, 2]);
                Assert.False(WinUtil.IsExistSelectedItem(grid));
                // Ticking column 0 of a data row is what IsExistSelectedItem looks for.
                grid[2, 0] = true;
                Assert.True(WinUtil.IsExistSelectedItem(grid));

                WinUtil.ClearGrid(grid);
                // ClearGrid removes the data rows but keeps the fixed header row.
                Assert.Equal(1, grid.Rows.Count);
                grid.Cols.Count = 2;
                grid.Cols[1].Caption = "이름";
                // Names column 1 "name", so the DataTable overload can place values by column name
                // rather than by position.
                grid.ColumnInfo = "Fixed=True\nName=name;Caption=이름";
                WinUtil.AddC1GridItem(grid, ds.Tables[0]);
                Assert.Equal("서울", grid[1, "name"]);
            }
        }

        [Fact]
        public void FacilityNamesMapToCodes()
        {
            // The test expects "기타" to give "CO", while the other names get their own codes.
            Assert.Equal("FC", TestUtil.GetFacCode("FLCC"));
            Assert.Equal("FT", TestUtil.GetFacCode("WPON"));
            Assert.Equal("CO", TestUtil.GetFacCode("기타"));
        }
    }
}
