/*
 * Static helpers for a WinForms client: image thumbnails, numeric string parsing and formatting,
 * color arithmetic, control-tree changes, and copying DataSet contents into arrays, ListViews,
 * combo boxes and C1FlexGrid grids. Most DataSet helpers read only ds.Tables[0]. The grid loaders
 * build one array per data row, with an optional empty leading slot, and pass it to grid.AddItem.
 * The TmMessage overloads route messages to MessageHandler under SubSystem.ALVIRIO, mapping
 * DisplayType names or integer modes onto its information, exception, select and question dialogs.
 * The class has no fields, so no call depends on an earlier one.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ALVIRIO.Framework.Win.Util;

#endregion

namespace ALVIRIO.Win.Util
{
    public class WinUtil
    {
        /// <summary>
        /// 지정된 경로의 이미지를 지정된 크기로 변환
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Bitmap CreateImg(string path, int pixel)
        {
            // Missing, empty or nonexistent paths yield a pixel-square placeholder with a black
            // border and both diagonals. Otherwise the file is loaded and squared by the Bitmap
            // overload, which disposes the loaded bitmap.
            Graphics g = null;
            if (path == null || path == string.Empty || !File.Exists(path))
            {
                Bitmap noImg = new Bitmap(pixel, pixel);
                // The rectangle is pixel - 1 wide because DrawRectangle draws one pixel past its
                // width and height; with pixel = 32 the border spans 0..31 and stays inside the
                // bitmap.
                Rectangle r = new Rectangle(0, 0, pixel - 1, pixel - 1);

                g = Graphics.FromImage(noImg);

                g.DrawRectangle(Pens.Black, r);

                g.DrawLine(Pens.Black, new Point(r.Left, r.Top), new Point(r.Right, r.Bottom));
                g.DrawLine(Pens.Black, new Point(r.Left, r.Bottom), new Point(r.Right, r.Top));

                g.Flush();
                g.Dispose();

                return noImg;
            }

            // The overload disposes this Bitmap, which releases the file it was loaded from before
            // the method returns.
            return CreateImg(new Bitmap(path), pixel);
        }

        /// <summary>
        /// Bitmap 이미지를 지정된 크기로 변환 (불필요한 부분은 Crop)
        /// </summary>
        /// <param name="img"></param>
        /// <param name="pixel"></param>
        /// <returns></returns>
        public static Bitmap CreateImg(Bitmap img, int pixel)
        {
            // Fits img into a transparent pixel-by-pixel square. Larger images are scaled so their
            // longer side fits and are centered on the shorter side; smaller ones are centered at
            // their own size. img is disposed at the end, so callers must not use it afterwards. A
            // null img gets the same crossed placeholder as the path overload.
            Graphics g = null;
            if (img == null)
            {
                Bitmap noImg = new Bitmap(pixel, pixel);
                Rectangle r = new Rectangle(0, 0, pixel - 1, pixel - 1);

                g = Graphics.FromImage(noImg);

                g.DrawRectangle(Pens.Black, r);

                g.DrawLine(Pens.Black, new Point(r.Left, r.Top), new Point(r.Right, r.Bottom));
                g.DrawLine(Pens.Black, new Point(r.Left, r.Bottom), new Point(r.Right, r.Top));

                g.Flush();
                g.Dispose();

                return noImg;
            }

            float tmpPixel = pixel;
            float tmpHpt = 0f;
            float tmpWpt = 0f;

            int imgHpt = 0;
            int imgWpt = 0;

            int startX = 0;
            int startY = 0;

            int hpt = 0;
            int wpt = 0;

            float ratio = 0f;

            Bitmap imgTmp = img;

            // Scaling branch: entered when either side exceeds pixel.
            if (imgTmp.Height > tmpPixel || imgTmp.Width > tmpPixel)
            {
                tmpHpt = imgTmp.Height;
                tmpWpt = imgTmp.Width;

                // A square source fills the whole target with no offset.
                if (tmpHpt == tmpWpt)
                {
                    imgHpt = pixel;
                    imgWpt = pixel;

                    startX = 0;
                    startY = 0;
                }
                else if (tmpHpt > tmpWpt)
                {
                    // ratio is the fraction removed from the height, and the width shrinks by the
                    // same fraction to keep the aspect. Example: width 200, height 400 into 100
                    // gives ratio 0.75, width 50 and startX 25.
                    ratio = (tmpHpt - tmpPixel) / tmpHpt;
                    imgHpt = (int)tmpPixel;
                    imgWpt = (int)(tmpWpt - (tmpWpt * ratio));
                    startX = (int)((tmpPixel - imgWpt) / 2);
                    startY = 0;
                }
                else
                {
                    // A wide image mirrors the tall case: width 400, height 200 into 100 gives
                    // height 50 and startY 25. The casts truncate, so an odd gap leaves the extra
                    // pixel on the far side.
                    ratio = (tmpWpt - tmpPixel) / tmpWpt;
                    imgHpt = (int)(tmpHpt - (tmpHpt * ratio));
                    imgWpt = (int)tmpPixel;
                    startX = 0;
                    startY = (int)((tmpPixel - imgHpt) / 2);
                }
            }
            else if (imgTmp.Height <= tmpPixel && imgTmp.Width <= tmpPixel)
            {
                imgHpt = imgTmp.Height;
                imgWpt = imgTmp.Width;

                startX = (pixel - imgWpt) / 2;
                startY = (pixel - imgHpt) / 2;
            }
            Bitmap resized = new Bitmap(pixel, pixel);

            g = Graphics.FromImage(resized);
            // Filling with fully transparent black gives the margins the image does not cover an
            // alpha of 0.
            using (Brush clear = new SolidBrush(Color.FromArgb(0, 0, 0, 0)))
                g.FillRectangle(clear, 0, 0, resized.Width, resized.Height);
            // The source rectangle covers the whole image and the destination covers the computed
            // box, so DrawImage does the scaling.
            g.DrawImage(imgTmp, new Rectangle(startX, startY, imgWpt, imgHpt),
                        new Rectangle(0, 0, imgTmp.Width, imgTmp.Height), GraphicsUnit.Pixel);
            g.Flush();
            g.Dispose();
            // imgTmp is the same object as the caller's img, so this disposes the argument.
            imgTmp.Dispose();

            return resized;
        }

        /// <summary>
        /// Adds group separators to a whole number held in a string: " 1234567 " becomes
        /// "1,234,567" and "-1234" becomes "-1,234". Null or blank input gives an empty string.
        /// Text that long.Parse rejects, such as "12.5" or a value beyond the long range, comes
        /// back trimmed but otherwise unchanged. The separator character follows the current
        /// culture.
        /// </summary>
        public static string ConvertNumericFormat(string val)
        {
            if (val == null || val.Trim() == string.Empty)
                return String.Empty;

            string s = val.Trim();

            long n = 0;
            try
            {
                n = long.Parse(s);
                // The # placeholders drop leading zeros while the final 0 keeps one digit, so 0
                // formats as "0".
                s = string.Format("{0:#,###,##0}", n);
            }
            catch
            {
            }

            return s;
        }


        /// <summary>
        /// Returns the leading numeric prefix of str after trimming it and removing every space.
        /// The prefix is an optional sign, then digits with at most one decimal point, and the scan
        /// stops at the first other character. " -12.3.4abc" gives "-12.3", "abc" gives "" and a
        /// lone "-" gives "-". Null throws ArgumentNullException and an empty string throws
        /// ArgumentException, but whitespace-only input passes the check and yields "".
        /// </summary>
        public static string ExtractNumeric(string str)
        {
            if (str == null)
                throw new ArgumentNullException("str");
            if (str.Length < 1)
                throw new ArgumentException("문자열의 길이가 1보다 작습니다.", "str");

            string s = str.Trim().Replace(" ", String.Empty);

            StringBuilder builder = new StringBuilder();
            bool decimalAllowed = true;
            int startIndex = 0;

            if (s.Length > 0 && (s[0].Equals('+') || s[0].Equals('-')))
            {
                builder.Append(s[0]);
                startIndex = 1;
            }

            while (startIndex < s.Length)
            {
                // Char.IsNumber also accepts non-ASCII numeric characters such as full-width
                // digits, so these pass into the result as well.
                if (Char.IsNumber(s[startIndex]))
                {
                    builder.Append(s[startIndex]);
                }
                else if (s[startIndex].Equals('.') && decimalAllowed)
                {
                    // Clearing the flag sends a second '.' to the else branch, which ends the
                    // scan.
                    decimalAllowed = false;
                    builder.Append(s[startIndex]);
                }
                else
                {
                    break;
                }
                ++startIndex;
            }

            return builder.ToString();
        }

        /// <summary>
        /// True only for a non-empty string in which every character satisfies Char.IsNumber.
        /// Signs, spaces and decimal points make it false, so "-1" and "1.5" fail. Unlike CheckNum,
        /// non-ASCII numeric characters count as digits.
        /// </summary>
        public static bool IsNumber(string num)
        {
            if (num == null || num.Length == 0)
                return false;
            foreach (Char ch in num)
                if (!Char.IsNumber(ch))
                    return false;
            return true;
        }

        /// <summary>
        /// 색상변경
        /// </summary>
        /// <param name= SColor>원본 색상</param>
        /// <param name= RED>Red 증감값. 0 ~ 255 범위.</param>
        /// <param name= GREEN>Green 증감값. 0 ~ 255 범위.</param>
        /// <param name= BLUE>Blue 증감값. 0 ~ 255 범위.</param>
        /// <returns>변경된 색상</returns>
        public static Color Shade(Color SColor, int RED, int GREEN, int BLUE)
        {
            // Adds a signed offset to each channel and clamps the sum to 0..255, so negative
            // offsets darken: (250, 100, 10) with (+20, -30, -20) gives (255, 70, 0). The result
            // is opaque because the three-argument FromArgb sets alpha to 255 whatever SColor's
            // alpha was.
            int r = SColor.R;
            int g = SColor.G;
            int b = SColor.B;

            r += RED;
            if (r > 255)
                r = 255;
            if (r < 0)
                r = 0;

            g += GREEN;
            if (g > 255)
                g = 255;
            if (g < 0)
                g = 0;

            b += BLUE;
            if (b > 255)
                b = 255;
            if (b < 0)
                b = 0;

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 색상변경
        /// </summary>
        /// <param name= SColor>원본 색상</param>
        /// <param name= Dcolor>변경하고자 하는 색상</param>
        /// <param name= Percent>변경 비율</param>
        /// <returns>변경된 색상</returns>
        public static Color Blend(Color SColor, Color DColor, int percent)
        {
            // Interpolates each channel with integer arithmetic that truncates toward zero: R from
            // 100 to 200 at 25 percent gives 100 + 100*25/100 = 125. percent 0 returns SColor's
            // RGB and 100 returns DColor's. Values outside 0..100 can push a channel out of
            // 0..255, which FromArgb rejects with ArgumentException. Alpha is always 255.
            int r = SColor.R + (DColor.R - SColor.R)*percent/100;
            int g = SColor.G + (DColor.G - SColor.G)*percent/100;
            int b = SColor.B + (DColor.B - SColor.B)*percent/100;

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 폰트를 적용 시킨다.
        /// </summary>
        /// <param name= con>폰트적용 화면</param>
        /// <param name= font>적용할폰트</param>
        /// <param name= exType>제외할 컨트롤 목록</param>
        public static void ApplyFontForControl(Control con, Font font, Type[] exType)
        {
            // Recursion into children happens before the exclusion check, so descendants of an
            // excluded control still receive the font; only the excluded control itself keeps its
            // own.
            if (con.Controls.Count > 0)
            {
                foreach (Control tmpCon in con.Controls)
                    ApplyFontForControl(tmpCon, font, exType);
            }

            if (exType != null && exType.Length > 0)
            {
                // Types are compared exactly, so listing a base type does not exclude its
                // subclasses.
                foreach (Type tmpType in exType)
                    if (tmpType.Equals(con.GetType()))
                        return;
            }

            con.Font = font;
        }

        public static void ApplyFontForControl(Control con, Font font)
        {
            // With a null exclusion list, con and every descendant get the font.
            ApplyFontForControl(con, font, null);
        }

        /// <summary>
        /// parent의 all control 제거
        /// </summary>
        /// <param name= parent></param>
        public static void InitControl(Control parent)
        {
            // A null parent is ignored; otherwise every child is removed from the parent's
            // collection.
            if (parent == null)
            {
            }
            else
                parent.Controls.Clear();
        }

        /// <summary>
        /// 부모 컨틀롤에 자식 컨트롤 추가
        /// </summary>
        /// <param name= parent></param>
        /// <param name= val></param>
        public static void AddControl(Control parent, Control val)
        {
            // Delegates with position (0, 0), which places val at the parent's top-left corner.
            AddControl(parent, val, 0, 0);
        }

        /// <summary>
        /// 부모 컨틀롤에 자식 컨트롤 추가
        /// </summary>
        /// <param name= parent></param>
        /// <param name= val></param>
        /// <param name= xPos></param>
        /// <param name= yPos></param>
        public static void AddControl(Control parent, Control val, int xPos, int yPos)
        {
            if (parent == null || val == null)
            {
            }
            else
            {
                // Location is set before adding, so val appears at its final position.
                val.Location = new Point(xPos, yPos);
                parent.Controls.Add(val);
            }
        }

        /// <summary>
        /// parent의 control 중 파라미터와 동일 control 제거
        /// </summary>
        /// <param name= parent></param>
        /// <param name= val></param>
        public static void RemoveControl(Control parent, Control val)
        {
            // Null arguments are ignored, and Remove leaves the collection unchanged when val is
            // not a direct child.
            if (parent == null || val == null)
            {
            }
            else
                parent.Controls.Remove(val);
        }

        /// <summary>
        /// Removes every direct child of parent except val and the child that contains it, so val's
        /// branch is the only one left. Nothing happens when either argument is null or when val is
        /// not inside parent at any depth.
        /// </summary>
        public static void RemoveOtherControl(Control parent, Control val)
        {
            if (parent == null || val == null)
            {
            }
            else
            {
                if (!ExistControlYn(parent, val))
                {
                    return;
                }

                // Enumerating a copy in an ArrayList lets Remove run without changing the
                // collection being iterated.
                IEnumerator e = new ArrayList(parent.Controls).GetEnumerator();

                while (e.MoveNext())
                {
                    Control con = (Control) e.Current;

                    // The container holding val stays too, so val is not removed with it.
                    if (con == val || con.Contains(val))
                    {
                        continue;
                    }

                    parent.Controls.Remove(con);
                }
            }
        }

        /// <summary>
        /// Control.Contains checks descendants at any depth, not only direct children; parent must
        /// be non-null.
        /// </summary>
        public static bool ExistControlYn(Control parent, Control val)
        {
            return parent.Contains(val);
        }

        /// <summary>
        /// Replaces all of parent's content with val at (0, 0), unless val is already somewhere
        /// inside parent, in which case nothing changes. A null parent throws in ExistControlYn
        /// before InitControl's null check is reached.
        /// </summary>
        public static void ChangeControl(Control parent, Control val)
        {
            if (!ExistControlYn(parent, val))
            {
                InitControl(parent);
                AddControl(parent, val);
            }
        }

        /// <summary>
        /// DataSet Object -> String[] Object[0] Column Data Convert
        /// </summary>
        /// <param name= ds></param>
        /// <returns></returns>
        public static string[] GetDataSetToArray(DataSet ds)
        {
            // Reads the first column of the first table as strings in row order; DBNull cells
            // become empty strings through ToString. An empty table gives an empty array.
            int rowCount = ds.Tables[0].Rows.Count;
            DataRow dr = null;
            string[] result = new string[rowCount];

            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];

                result[i] = dr[0].ToString();
            }

            return result;
        }

        /// <summary>
        /// DataSet Object -> String[] Object[strColName] Column Data Convert
        /// </summary>
        /// <param name= ds></param>
        /// <param name= strColName></param>
        /// <returns></returns>
        public static string[] GetDataSetToArray(DataSet ds, string strColName)
        {
            // Same as the single-argument overload but selects the column by name; an unknown name
            // throws ArgumentException from the row indexer.
            int rowCount = ds.Tables[0].Rows.Count;
            DataRow dr = null;
            string[] result = new string[rowCount];

            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];

                result[i] = dr[strColName].ToString();
            }

            return result;
        }

        /// <summary>
        /// DataSet Object -> ArrayList Object[strcolname] Column Data Convert
        /// </summary>
        /// <param name= ds></param>
        /// <param name= strColName></param>
        /// <returns></returns>
        public static ArrayList GetDataSetToArrayList(DataSet ds, string strColName)
        {
            // Unlike the string[] overloads, this keeps the raw cell objects, so nulls arrive as
            // DBNull.Value and numbers keep their type.
            int rowCount = ds.Tables[0].Rows.Count;
            DataRow dr = null;
            ArrayList result = new ArrayList();

            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];

                result.Add(dr[strColName]);
            }

            return result;
        }

        /// <summary>
        /// Fills lv with one item per row of the first table, with the first column as item text
        /// and the rest as subitems. When colMode is false, a header for every column is first
        /// added after any existing headers; when it is true, the current headers stay as they are.
        /// A null ds returns before anything is cleared.
        /// </summary>
        public static void AddListViewItem(ListView lv, DataSet ds, bool colMode)
        {
            if (ds == null)
                return;

            int rowCount = ds.Tables[0].Rows.Count;
            int colCount = ds.Tables[0].Columns.Count;
            ListViewItem lvi;
            DataRow dr = null;

            if (!colMode)
            {
                AddListViewColumn(lv, ds, colCount);
                lv.Items.Clear();
            }
            else
            {
                lv.Items.Clear();
            }

            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];
                string[] tmpColProp = new string[colCount];

                for (int j = 0; j < colCount; j++)
                {
                    // Cells are converted with ToString, so DBNull shows as an empty subitem.
                    tmpColProp[j] = dr[j].ToString();
                }

                lvi = new ListViewItem(tmpColProp);
                lv.Items.Add(lvi);
            }
        }

        /// <summary>
        /// ar lists column names; only those columns are used, in ar's order, for both the optional
        /// headers and each item. An unknown name throws ArgumentException.
        /// </summary>
        public static void AddListViewItem(ListView lv, DataSet ds, bool colMode, ArrayList ar)
        {
            if (ds == null)
                return;

            int rowCount = ds.Tables[0].Rows.Count;
            int colCount = ds.Tables[0].Columns.Count;
            ListViewItem lvi;
            DataRow dr = null;

            if (!colMode)
            {
                for (int j = 0; j < ar.Count; j++)
                    lv.Columns.Add(ds.Tables[0].Columns[ar[j].ToString()].ToString());
            }
            lv.Items.Clear();

            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];
                string[] tmpColProp = new string[ar.Count];

                for (int j = 0; j < ar.Count; j++)
                {
                    tmpColProp[j] = dr[ar[j].ToString()].ToString();
                }

                lvi = new ListViewItem(tmpColProp);
                lv.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Adds one header per column, titled from the column's ToString.
        /// </summary>
        private static void AddListViewColumn(ListView lv, DataSet ds, int colCount)
        {
            ColumnHeader ch = null;

            for (int i = 0; i < colCount; i++)
            {
                ch = new ColumnHeader();
                ch.Text = ds.Tables[0].Columns[i].ToString();
                lv.Columns.Add(ch);
            }
        }

        /// <summary>
        /// Loads the columns named in colList from table tableIndex into grid, one AddItem call per
        /// row, between BeginInit and EndInit. Each row array has colList.Count + 1 slots. With
        /// IsSpace the values start at slot 1 and slot 0 stays null; otherwise they start at slot 0
        /// and the last slot stays null. Example: colList A, B with IsSpace gives [null, A, B].
        /// </summary>
        public static void AddC1GridItem(C1FlexGrid grid, DataSet ds, int tableIndex, ArrayList colList, bool IsSpace)
        {
            if (ds == null || grid == null)
                return;

            int rowCount = ds.Tables[tableIndex].Rows.Count;
            int colCount = ds.Tables[tableIndex].Columns.Count;
            grid.BeginInit();
            // RemoveAllItem runs before the empty check, so it runs even when no rows follow; the
            // early return still calls EndInit to match BeginInit.
            FlexGridUtil.RemoveAllItem(grid);

            if (rowCount == 0 || colCount == 0)
            {
                grid.EndInit();
                return;
            }

            DataRow dr = null;

            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[tableIndex].Rows[i];
                string[] Item = new string[colList.Count + 1];

                for (int j = 0; j < colList.Count; j++)
                {
                    if (IsSpace)
                    {
                        Item[j + 1] = dr[colList[j].ToString()].ToString();
                    }
                    else
                    {
                        Item[j] = dr[colList[j].ToString()].ToString();
                    }
                }
                grid.AddItem(Item);
            }
            grid.EndInit();
        }

        public static void AddC1GridItem(C1FlexGrid grid, DataSet ds, ArrayList colList, bool IsSpace)
        {
            // Uses the first table of ds.
            AddC1GridItem(grid, ds, 0, colList, IsSpace);
        }

        /// <summary>
        /// Returns a copy of ds whose first table lacks the columns named in arRemoveList; ds
        /// itself is untouched, and a null ds gives null. Names that are not found are skipped, so
        /// duplicates and unknown names add nothing. Each index is looked up again in the copy
        /// after earlier removals, so shifted positions are handled.
        /// </summary>
        public static DataSet ChangeDataSet(DataSet ds, ArrayList arRemoveList)
        {
            if (ds == null)
                return null;

            DataSet ds1 = ds.Copy();

            for (int i = 0; i < arRemoveList.Count; i++)
            {
                string removeIndex = (GetColIndex(ds1, arRemoveList[i].ToString()));

                if (removeIndex != null)
                {
                    ds1.Tables[0].Columns.RemoveAt(int.Parse(removeIndex));
                }
            }

            return ds1;
        }

        /// <summary>
        /// Matches ColumnName exactly and case-sensitively. The index is returned as a string, and
        /// null means not found, which ChangeDataSet checks before parsing.
        /// </summary>
        private static string GetColIndex(DataSet ds, string strColName)
        {
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                if (ds.Tables[0].Columns[i].ColumnName.Equals(strColName))
                    return i.ToString();
            }

            return null;
        }

        /// <summary>
        /// Clear Grid
        /// </summary>
        /// <param name= grid></param>
        public static void ClearGrid(C1FlexGrid grid)
        {
            FlexGridUtil.RemoveAllItem(grid);
        }

        /// <summary>
        /// Grid item add
        /// </summary>
        /// <param name= grid></param>
        /// <param name= ds></param>
        /// <param name= IsSpace></param>
        public static void AddC1GridItem(C1FlexGrid grid, DataSet ds, bool IsSpace)
        {
            // Uses the same row layout as the colList overload, but with every column of the first
            // table in order and without BeginInit and EndInit. Example: three columns without
            // IsSpace give [c0, c1, c2, null].
            if (grid == null || ds == null)
                return;

            int rowCount = ds.Tables[0].Rows.Count;
            int colCount = ds.Tables[0].Columns.Count;

            FlexGridUtil.RemoveAllItem(grid);

            DataRow dr = null;
            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];
                string[] Item = new string[colCount + 1];
                // The loop runs colCount times, because Item.Length - 1 equals colCount.
                for (int j = 0; j < Item.Length - 1; j++)
                {
                    if (IsSpace)
                    {
                        Item[j + 1] = dr[j].ToString();
                    }
                    else
                    {
                        Item[j] = dr[j].ToString();
                    }
                }
                grid.AddItem(Item);
            }
        }

        /// <summary>
        /// object[] rows let slot 0 hold a boolean. With isSpace and isCheckBox set, slot 0 becomes
        /// false and the data fills slots 1..colCount. Without isSpace, the isCheckBox flag has no
        /// effect.
        /// </summary>
        public static void AddC1GridItem(C1FlexGrid grid, DataSet ds, bool isSpace, bool isCheckBox)
        {
            if (grid == null || ds == null)
                return;

            int rowCount = ds.Tables[0].Rows.Count;
            int colCount = ds.Tables[0].Columns.Count;

            FlexGridUtil.RemoveAllItem(grid);

            DataRow dr = null;
            for (int i = 0; i < rowCount; i++)
            {
                dr = ds.Tables[0].Rows[i];
                object[] Item = new object[colCount + 1];
                for (int j = 0; j < Item.Length - 1; j++)
                {
                    if (isSpace)
                    {
                        // j == 0 limits the assignment to the first pass; it writes slot 0, which
                        // the data never uses in this branch.
                        if (isCheckBox && j == 0)
                        {
                            Item[j] = false;
                        }
                        Item[j + 1] = dr[j].ToString();
                    }
                    else
                    {
                        Item[j] = dr[j].ToString();
                    }
                }
                grid.AddItem(Item);
            }
        }

        /// <summary>
        /// Sizes grid to one row per table row plus row 0, then fills rows 1.. and columns 1.. by
        /// matching each grid column's Name to a table column. Grid row i takes table row i - 1,
        /// and column 0 and row 0 are not written. A grid column whose Name is not in table throws
        /// ArgumentException. Nothing is cleared first, so existing cells in the written columns
        /// are overwritten in place.
        /// </summary>
        public static void AddC1GridItem(C1FlexGrid grid, DataTable table)
        {
            grid.Rows.Count = table.Rows.Count + 1;

            for (int i = 1; i < grid.Rows.Count; i++)
            {
                for (int j = 1; j < grid.Cols.Count; j++)
                {
                    grid.Rows[i][j] = table.Rows[i - 1][grid.Cols[j].Name].ToString();
                }
            }
        }

        /// <summary>
        /// Array To ComboBox Addrange Method
        /// </summary>
        /// <param name= cb></param>
        /// <param name= strAddList></param>
        public static void AddArrayToComboBox(ComboBox cb, string[] strAddList)
        {
            // A null list leaves cb untouched. Otherwise its items are replaced by an empty string
            // followed by the array, so ["A", "B"] gives "", "A", "B" and index 0 is the blank
            // choice.
            if (strAddList == null)
                return;

            cb.Items.Clear();
            cb.Items.Add("");
            cb.Items.AddRange(strAddList);
        }

        /// <summary>
        ///하위 모든 Control에 text값을 Clear 하는 Method
        /// </summary>
        /// <param name= oParentCtl></param>
        /// <param name= oThisCtl></param>
        public static void InitTextBoxValue(Control oParentCtl, Control oThisCtl)
        {
            // Walks every descendant of oParentCtl in tab order through GetNextControl, starting
            // from the parent itself. It blanks the Text of each control whose runtime type is
            // exactly oThisCtl's type. Matches are cast to TextBox, so oThisCtl must be a TextBox
            // or a TextBox subclass; a null oThisCtl matches nothing. The walk ends when
            // GetNextControl returns null.
            Control Next = null;
            Control First = null;
            Control Previous = null;

            First = oParentCtl.GetNextControl(oParentCtl, true);

            if (First == null)
                return;

            if (CompareType(First, oThisCtl) == true)
            {
                ((TextBox) First).Text = "";
            }
            // Previous moves the walk forward: each step asks for the control that follows the
            // last one visited.
            Previous = First;

            while (true)
            {
                Next = oParentCtl.GetNextControl(Previous, true);

                if (Next == null)
                    return;

                if (CompareType(Next, oThisCtl) == true)
                {
                    ((TextBox) Next).Text = "";
                }

                Previous = Next;
            }
        }

        /// <summary>
        /// FormObject type check
        /// </summary>
        /// <param name= oComp1></param>
        /// <param name= oComp2></param>
        /// <returns></returns>
        public static bool CompareType(Control oComp1, Control oComp2)
        {
            // Compares exact runtime types, not assignability, so a TextBox and a subclass of
            // TextBox compare false. Either argument being null gives false.
            if (oComp1 == null || oComp2 == null)
                return false;

            if (oComp1.GetType().Equals(oComp2.GetType()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 간편화 TmMessage 메소드(독스크린01)
        /// </summary>
        /// <param name= strMessage></param>
        public static void TmMessage(string strMode, string strMessage)
        {
            // Passes a display time of 10.
            TmMessage(strMode, strMessage, 10);
        }

        /// <summary>
        /// 간편화 TmMessage 메소드(독스크린01) + DisplayTime
        /// </summary>
        /// <param name= strMessage></param>
        public static void TmMessage(string strMode, string strMessage, int time)
        {
            // strMode is matched against DisplayType member names as strings. null and
            // "DisplayInformation" show an information message with time, "DisplayException" shows
            // an exception message and ignores time, and any other text, including
            // "DisplayQuestion", shows nothing.
            if (strMode == null)
            {
                MessageHandler.DisplayInformationMessage(SubSystem.ALVIRIO, strMessage, time);
            }
            else
            {
                switch (strMode)
                {
                    case "DisplayInformation":
                        MessageHandler.DisplayInformationMessage(SubSystem.ALVIRIO, strMessage, time);
                        break;
                    case "DisplayException":
                        MessageHandler.DisplayExceptionMessage(strMessage);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 간편화 TmMessage 메소드(독스크린01) + DisplayTime
        /// </summary>
        /// <param name= strMessage></param>
        public static DialogResult TmMessage(int iMode, string strMessage, string strBtnMsgs)
        {
            // Mode 1 uses DisplayCodeSelectMessage, while 0 and every other value use
            // DisplaySelectMessage. The result is cast to DialogResult.
            switch (iMode)
            {
                case 0:
                    return (DialogResult)MessageHandler.DisplaySelectMessage(SubSystem.ALVIRIO, strMessage, strBtnMsgs);
                case 1:
                    return (DialogResult)MessageHandler.DisplayCodeSelectMessage(SubSystem.ALVIRIO, strMessage, strBtnMsgs);

                default:
                    return (DialogResult)MessageHandler.DisplaySelectMessage(SubSystem.ALVIRIO, strMessage, strBtnMsgs);
            }
        }

        /// <summary>
        /// 간편화 TmMessage 메소드(독스크린01) + DisplayQuestion
        /// </summary>
        /// <param name= strMessage></param>
        public static DialogResult TmMessage(string strMsgCode)
        {
            // A call with a single string binds here rather than to the DisplayType overloads, so
            // it asks a question and returns the answer.
            return (MessageHandler.DisplayQuestionMessage(SubSystem.ALVIRIO, strMsgCode));
        }

        public static void TmMessage(DisplayType type, string strMessage)
        {
            // DisplayType converts to its position: DisplayInformation 0, DisplayException 1,
            // DisplayQuestion 2. The value 2 reaches the default branch of the int overload and
            // shows an information message.
            TmMessage((int) type, strMessage);
        }

        public static void TmMessage(DisplayType type, string strMessage, int displayTime)
        {
            TmMessage((int) type, strMessage, displayTime);
        }

        public static void TmMessage(int iMode, string strMessage)
        {
            // Information and unknown modes show an information message with display time 10;
            // exception mode takes no time.
            switch (iMode)
            {
                case (int)DisplayType.DisplayInformation:
                    MessageHandler.DisplayInformationMessage(SubSystem.ALVIRIO, strMessage, 10);
                    break;
                case (int)DisplayType.DisplayException:
                    MessageHandler.DisplayExceptionMessage(strMessage);
                    break;

                default:
                    MessageHandler.DisplayInformationMessage(SubSystem.ALVIRIO, strMessage, 10);
                    break;
            }
        }

        public static void TmMessage(int iMode, string strMessage, int displayTime)
        {
            // displayTime reaches MessageHandler only in the information and default branches.
            switch (iMode)
            {
                case (int)DisplayType.DisplayInformation:
                    MessageHandler.DisplayInformationMessage(SubSystem.ALVIRIO, strMessage, displayTime);
                    break;
                case (int)DisplayType.DisplayException:
                    MessageHandler.DisplayExceptionMessage(strMessage);
                    break;

                default:
                    MessageHandler.DisplayInformationMessage(SubSystem.ALVIRIO, strMessage, displayTime);
                    break;
            }
        }

        /// <summary>
        /// Removes duplicates, keeping the first occurrence and the original order: ["b", "a", "b"]
        /// gives ["b", "a"]. The comparison is case-sensitive, and each lookup scans the items kept
        /// so far, so the cost grows with the square of the length. A null element throws
        /// NullReferenceException; a null array returns null.
        /// </summary>
        public static string[] DistinctString(string[] str)
        {
            if (str == null) return null;

            ArrayList ar = new ArrayList();

            for (int i = 0; i < str.Length; i++)
            {
                if (Instring(ar, str[i].ToString()) == false)
                    ar.Add(str[i].ToString());
            }

            return ArrayListToString(ar);
        }

        /// <summary>
        /// Linear search comparing each element's ToString with ==, which is ordinal and
        /// case-sensitive.
        /// </summary>
        private static bool Instring(ArrayList ar, string str)
        {
            if (ar.Count == 0)
                return false;

            for (int i = 0; i < ar.Count; i++)
            {
                if (ar[i].ToString() == str)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Converts each element with ToString; a null list gives null and a null element throws.
        /// </summary>
        public static string[] ArrayListToString(ArrayList ar)
        {
            if (ar == null) return null;

            string[] result = new string[ar.Count];

            for (int i = 0; i < ar.Count; i++)
            {
                result[i] = ar[i].ToString();
            }

            return result;
        }

        /// <summary>
        /// Copies into a new ArrayList; a null array gives null and a null element throws.
        /// </summary>
        public static ArrayList StringToArrayList(string[] str)
        {
            if (str == null) return null;

            ArrayList result = new ArrayList();

            for (int i = 0; i < str.Length; i++)
            {
                result.Add(str[i].ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns the index of the first row in the first table whose colName cell, as a string,
        /// equals colValue exactly, or -1 when ds is null or no row matches. DBNull cells compare
        /// as the empty string, so a colValue of "" matches them.
        /// </summary>
        public static int GetIndexDataSetColValue(DataSet ds, string colName, string colValue)
        {
            if (ds == null) return -1;

            int returnValue = -1;

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];

                if (dr[colName].ToString().Equals(colValue))
                {
                    returnValue = i;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Accepts only ASCII digits 0-9, so "0123" is true and "-1", "1.5" and "" are false.
        /// Unlike IsNumber, it rejects other Unicode numeric characters.
        /// </summary>
        public static bool CheckNum(string strNum)
        {
            if (strNum == null || strNum.Equals(""))
            {
                return false;
            }

            for (int i = 0; i < strNum.Length; i++)
            {
                if (!strNum.Substring(i, 1).Equals("0")
                    && !strNum.Substring(i, 1).Equals("1")
                    && !strNum.Substring(i, 1).Equals("2")
                    && !strNum.Substring(i, 1).Equals("3")
                    && !strNum.Substring(i, 1).Equals("4")
                    && !strNum.Substring(i, 1).Equals("5")
                    && !strNum.Substring(i, 1).Equals("6")
                    && !strNum.Substring(i, 1).Equals("7")
                    && !strNum.Substring(i, 1).Equals("8")
                    && !strNum.Substring(i, 1).Equals("9"))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Shows every table of ds, each followed by a blank line, in one modal MessageBox; the
        /// call blocks until the box is closed.
        /// </summary>
        public static void PrintDataSet(DataSet ds)
        {
            StringBuilder buff = new StringBuilder();

            foreach (DataTable dt in ds.Tables)
            {
                buff.Append(PrintDataTable(dt));
                buff.Append("\n\n");
            }
            MessageBox.Show(buff.ToString());
        }

        /// <summary>
        /// Builds a plain-text dump: a name line, a line of column names each followed by " | ",
        /// then one line per row with each value followed by "  |  ". A table T with columns A, B
        /// and one row 1, 2 gives "Table Name :   T\nA | B | \n1  |  2  |  \n". The StringBuilder
        /// is returned so PrintDataSet can append it.
        /// </summary>
        public static StringBuilder PrintDataTable(DataTable table)
        {
            StringBuilder buff = new StringBuilder();
            buff.Append("Table Name :   ").Append(table.TableName);
            buff.Append("\n");

            DataColumn column;
            foreach (Object columnAsObject in table.Columns)
            {
                column = ((DataColumn) columnAsObject);
                buff.Append(column);
                buff.Append(" | ");
            }
            buff.Append("\n");

            foreach (DataRow row in table.Rows)
            {
                foreach (Object columnAsObject in table.Columns)
                {
                    column = ((DataColumn) columnAsObject);
                    buff.Append(row[column]);
                    buff.Append("  |  ");
                }
                buff.Append("\n");
            }
            return buff;
        }

        /// <summary>
        /// IP 체크
        /// </summary>
        /// <param name= ip></param>
        /// <returns></returns>
        public static bool IsValidIP(string ip)
        {
            String range = "^(([0-9]|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.){3}"
                           + "([0-9]|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])$";
            return Regex.Match(ip, range).Success;
        }

        /// <summary>
        /// 선택된 항목 존재 여부 체크
        /// </summary>
        /// <param name= grid></param>
        /// <returns></returns>
        public static bool IsExistSelectedItem(C1FlexGrid grid)
        {
            // Reports whether any grid row below row 0 has true in column 0, stopping at the first
            // one found. Cells that do not hold a bool, such as null or text, throw on the cast
            // and are skipped by the inner catch. The outer catch turns any other failure,
            // including a null grid, into false.
            int count = 0;
            try
            {
                int rowCount = grid.Rows.Count;
                for (int i = 1; i < rowCount; i++)
                {
                    try
                    {
                        if ((bool) grid[i, 0])
                        {
                            count++;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            return count > 0;
        }
    }
}
