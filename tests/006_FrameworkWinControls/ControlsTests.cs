/*
 * Drives the framework's WinForms controls the way a user would, on a live form, and checks what
 * they show. Each test builds its controls, then hands a lambda to Run, which passes them to
 * TestForm.Run together with a form size and screen position. Inside the lambda, the Click, Call,
 * Keys and Type helpers fire protected On* handlers through reflection, and Field reads private
 * fields. The asserts check text, bounds and, for the Gantt chart, pixels copied from the screen.
 * Tests that share the "WinForms" collection run one after another, not in parallel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ALVIRIO.Framework.Win.Controls;
using ALVIRIO.Framework.Win.Controls.GanttChart;
using ALVIRIO.Framework.Win.Controls.Title;
using Xunit;
using Calendar = ALVIRIO.Framework.Win.Controls.Calendar;
using ComboBox = ALVIRIO.Framework.Win.Controls.ComboBox;

namespace ALVIRIO.Tests.FrameworkWinControls
{
    // 폼을 띄워 사용자처럼 조작한다 (Xvfb). 한 클래스에 두어 차례로 돈다.
    [Collection("WinForms")]
    public class ControlsTests
    {
        /// <summary>
        /// Binding flags for instance members of any visibility, so the helpers can reach private
        /// fields and protected handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void Run(Action<Form> job, params Control[] controls)
        {
            TestForm.Run(new Size(700, 300), new Point(560, 600), job, controls);   // 다른 시험의 폼이 흔히 뜨는 왼쪽 위를 피한다
        }

        /// <summary>
        /// Reads an instance field of any visibility by name and casts it to T. A misspelt name
        /// makes GetField return null, and the call then throws, failing the test.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        // 마우스 클릭처럼 Click 이벤트를 올린다.
        static void Click(Control c) { typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty }); }

        /// <summary>
        /// Invokes a handler such as OnKeyDown whose single parameter is exactly e's runtime type.
        /// The loop climbs from the control's own type through its base types, because GetMethod on
        /// a derived type does not return private methods declared by an ancestor. If no type in
        /// the chain declares the method, t becomes null and the next GetMethod call throws.
        /// </summary>
        static void Call(Control c, string method, EventArgs e)
        {
            Type t = c.GetType();
            MethodInfo m = null;
            while (m == null) { m = t.GetMethod(method, Any, null, new Type[] { e.GetType() }, null); t = t.BaseType; }
            m.Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Sends each key as a KeyDown only, with no KeyPress or KeyUp, so the control reacts
        /// purely through its OnKeyDown logic.
        /// </summary>
        static void Keys(Control c, params Keys[] keys) { foreach (Keys k in keys) Call(c, "OnKeyDown", new KeyEventArgs(k)); }

        /// <summary>
        /// Feeds each character as a separate KeyPress, which is how digits reach the pickers in
        /// these tests.
        /// </summary>
        static void Type(Control c, string digits) { foreach (char ch in digits) Call(c, "OnKeyPress", new KeyPressEventArgs(ch)); }

        /// <summary>
        /// Returns the first day label whose text matches, or null. Day(cal, "") finds a label with
        /// empty text, one that holds no date.
        /// </summary>
        static Label Day(Calendar cal, string text)
        {
            foreach (Label l in cal.dateLabel) if (l.Text == text) return l;
            return null;
        }

        [Fact]
        public void CalendarShowsMonthTurnsPagesAndCollectsSelectedDays()
        {
            Calendar cal = new Calendar();
            Run(f =>
            {
                DateTime now = DateTime.Now;
                // Year and month are concatenated unpadded, so March reads "3월", not "03월".
                Assert.Equal(now.Year + "년 " + now.Month + "월", cal.monthTitle.Text);
                // button2 turns to the next month, and button1, used below, turns back one month.
                cal.button2.PerformClick();
                DateTime next = new DateTime(now.Year, now.Month, 1).AddMonths(1);
                // Packing year*100+month checks both in one assert: going on from December of year
                // Y expects (Y+1)*100+1, so the year rollover is caught along with the month.
                Assert.Equal(next.Year * 100 + next.Month, cal.Year * 100 + cal.Month);
                // 1일은 그 요일의 칸에 놓인다.
                int col = (Day(cal, "1").Left - 1) / (cal.panel2.Width / 7);
                Assert.Equal((int)next.DayOfWeek, col);

                // Clicking toggles a day: 15 and 24 become selected, the blank cell adds nothing,
                // and a second click on 15 removes it again.
                Click(Day(cal, "15"));
                Click(Day(cal, "24"));
                Click(Day(cal, ""));
                Assert.Equal(new[] { "15", "24" }, cal.GetSelectedDays());
                Click(Day(cal, "15"));
                Assert.Equal(new[] { "24" }, cal.GetSelectedDays());

                // Two steps back from the next month land one month before the start. Leaving the
                // month drops the selection, and GetSelectedDays then returns null rather than an
                // empty array.
                cal.button1.PerformClick();
                cal.button1.PerformClick();
                DateTime prev = next.AddMonths(-2);
                Assert.Equal(prev.Year * 100 + prev.Month, cal.Year * 100 + cal.Month);
                Assert.Null(cal.GetSelectedDays());
            }, cal);
        }

        [Fact]
        public void CalendarFirstViewShowsTheLastDayOfASixWeekMonth()
        {
            // 2026년 5월: 금요일에 시작하는 31일 달은 여섯째 주에 31일이 온다.
            Calendar cal = new Calendar();
            // setCalender loads the month and the private ShowCalender lays it out, so the layout
            // is checked without showing a form.
            cal.calendarData.setCalender(2026, 5);
            typeof(Calendar).GetMethod("ShowCalender", Any).Invoke(cal, new object[] { cal.calendarData });
            Label last = Day(cal, "31");
            // A row is one sixth of the panel's height, so the 31st fits only if its top plus one
            // row height stays within the panel.
            Assert.True(last.Top + cal.panel2.Height / 6 <= cal.panel2.Height, "day 31 at " + last.Bounds);
            cal.Dispose();
        }

        [Fact]
        public void CalendarDataGivesTheWeekdayOfItsDay()
        {
            // Weekdays count from Sunday as 0, as DayOfWeek does, so 4 is the value expected here.
            Assert.Equal(4, new CalendarData(2024, 2, 15).getDate());   // 목요일
        }

        [Fact]
        public void DatePickerEditsGroupByGroupWithDigitsAndArrows()
        {
            DatePicker dp = new DatePicker();
            Run(f =>
            {
                // OnEnter starts editing at the year group. Four typed digits fill it and move on
                // to the month, as the next two calls rely on.
                Call(dp, "OnEnter", EventArgs.Empty);
                Type(dp, "2024");
                Type(dp, "02");
                Type(dp, "28");
                Assert.Equal(new DateTime(2024, 2, 28), dp.DateTime);
                // Left steps back from the day group to the month, and Up raises it to 03. Right
                // returns to the day, and two Ups take 28 to 30. Month and day are shown with two
                // digits each.
                Keys(dp, System.Windows.Forms.Keys.Left, System.Windows.Forms.Keys.Up);
                Keys(dp, System.Windows.Forms.Keys.Right, System.Windows.Forms.Keys.Up, System.Windows.Forms.Keys.Up);
                Assert.Equal("2024년 03월 30일", dp.Text);
                // 2월에 30일을 치면 말일을 넘어 1일로 돈다.
                Keys(dp, System.Windows.Forms.Keys.Left);
                Type(dp, "02");
                Type(dp, "30");
                Assert.Equal(new DateTime(2024, 2, 1), dp.DateTime);
                // 2월 29일에서 해를 내리거나 1월 31일에서 달을 올리면 그 달의 말일이 된다.
                Type(dp, "29");
                // Right from the day group wraps round to the year group, so Down here lowers the
                // year: 29 February of a leap year becomes 28 February of the year before.
                Keys(dp, System.Windows.Forms.Keys.Right, System.Windows.Forms.Keys.Down);
                Assert.Equal(new DateTime(2023, 2, 28), dp.DateTime);
                Keys(dp, System.Windows.Forms.Keys.Right);
                // Right moves to the month, and "01" then "31" give 31 January. The caret is then
                // on the day, so Left goes back to the month before Up raises it.
                Type(dp, "01");
                Type(dp, "31");
                Keys(dp, System.Windows.Forms.Keys.Left, System.Windows.Forms.Keys.Up);
                Assert.Equal(new DateTime(2023, 2, 28), dp.DateTime);
            }, dp);
        }

        [Fact]
        public void TimePickerEditsGroupByGroupWithDigitsAndArrows()
        {
            TimePicker tp = new TimePicker();
            Run(f =>
            {
                Call(tp, "OnEnter", EventArgs.Empty);
                Type(tp, "235959");
                Assert.Equal("23시 59분 59초", tp.Text);
                // Up on the second group takes 59 to 00 without carrying into the minute. Two
                // Lefts reach the hour, and Down lowers 23 to 22, giving 22:59:00.
                Keys(tp, System.Windows.Forms.Keys.Up, System.Windows.Forms.Keys.Left, System.Windows.Forms.Keys.Left, System.Windows.Forms.Keys.Down);
                // Packing hour*10000+minute*100+second turns 22:59:00 into 225900, so one assert
                // checks all three parts.
                Assert.Equal(22 * 10000 + 59 * 100 + 0, tp.Hour * 10000 + tp.Minute * 100 + tp.Second);
            }, tp);
        }

        [Fact]
        public void TelNumBoxInsertsAreaCodeAndHyphensWhileTyping()
        {
            // preset gets its Value before the form is shown, and the test checks that the value
            // still reads the same afterwards.
            TelNumBox tel = new TelNumBox(), preset = new TelNumBox();
            preset.Value = "031-123-4567";
            Run(f =>
            {
                TextBox box = Field<TextBox>(tel, "txtTelNum");
                // An empty box already shows the default area code "02-".
                Assert.Equal("02-", tel.Value);
                Assert.Equal("031-123-4567", preset.Value);
                // typing clears the inner box and appends one character at a time, so the control
                // reformats after every keystroke, then typing returns the formatted Value.
                Func<string, string> typing = s => { box.Text = ""; foreach (char c in s) box.Text += c; return tel.Value; };
                // Ten digits with area code 031 split 3-3-4, and eleven split 3-4-4. OnlyTelNum
                // then holds the number without its area code, "12345678".
                Assert.Equal("031-123-4567", typing("0311234567"));
                Assert.Equal("031-1234-5678", typing("03112345678"));
                Assert.Equal("12345678", tel.OnlyTelNum);
                Assert.Equal("02-1234-5678", typing("0212345678"));
                // A lone "7" yields an empty Value.
                Assert.Equal("", typing("7"));
                // Letters among the digits are dropped and the hyphens placed again, so
                // "031-12ab3" reads "031-123".
                box.Text = "031-12ab3";
                Assert.Equal("031-123", tel.Value);
            }, tel, preset);
        }

        [Fact]
        public void TelNumBoxSuppressesTheBoxsOwnBackspaceWhereItEditedTheNumberItself()
        {
            TelNumBox tel = new TelNumBox();
            Run(f =>
            {
                TextBox box = Field<TextBox>(tel, "txtTelNum");
                // press sets Value, sends a KeyDown straight to the inner box and returns the
                // args, so the test can read whether the control set SuppressKeyPress.
                Func<string, Keys, KeyEventArgs> press = (s, k) => { tel.Value = s; KeyEventArgs e = new KeyEventArgs(k); Call(box, "OnKeyDown", e); return e; };
                // On "02-", the control removes "2-" itself, leaving "0", and suppresses the box's
                // own Backspace. On "031-123", it leaves the key to the box.
                Assert.True(press("02-", System.Windows.Forms.Keys.Back).SuppressKeyPress);
                Assert.Equal("0", tel.Value);
                Assert.False(press("031-123", System.Windows.Forms.Keys.Back).SuppressKeyPress);
                // Delete on a full number is suppressed, meaning the control applies the deletion
                // itself.
                Assert.True(press("031-1234-5678", System.Windows.Forms.Keys.Delete).SuppressKeyPress);
                // Delete takes the digit after the caret: the 5 here.
                box.Select(9, 0);
                Call(box, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.Delete));
                // Removing that digit leaves ten digits, 0311234678, which are regrouped 3-3-4 as
                // "031-123-4678".
                Assert.Equal("031-123-4678", tel.Value);
            }, tel);
        }

        [Fact]
        public void ComboBoxKeepsValuesBesideNames()
        {
            ComboBox cb = new ComboBox();
            Run(f =>
            {
                // The flag true adds one item besides the two pairs, so after AddValue the count
                // is 2 + 1 + 1 = 4 and C3 sits at index 3.
                cb.SetValue(new[] { "A1", "B2" }, new[] { "서울", "부산" }, true);
                cb.AddValue("C3", "대구");
                Assert.Equal(4, cb.Items.Count);
                // SetIndex selects by value, and GetName and GetValue read the current selection.
                // GetValue with a name looks up that name's value whatever is selected.
                cb.SetIndex("B2");
                Assert.Equal("부산", cb.GetName());
                Assert.Equal("B2", cb.GetValue());
                cb.SelectedIndex = 3;
                Assert.Equal("C3", cb.GetValue());
                Assert.Equal("A1", cb.GetValue("서울"));
            }, cb);
        }

        [Fact]
        public void RoundButtonIsSkinnedFromItsImageListsAndRaisesClick()
        {
            RoundButton rb = new RoundButton();
            rb.Text = "확인";
            int clicks = 0;
            rb.Click += delegate { clicks++; };
            Run(f =>
            {
                // The 4×22 left edge and the 16×22 middle background come from the control's image
                // lists, and imlSide holds eight images.
                Assert.Equal(new Size(4, 22), Field<PictureBox>(rb, "picLeftImg").Image.Size);
                Assert.Equal(new Size(16, 22), rb.BackgroundImage.Size);
                Assert.Equal(8, Field<ImageList>(rb, "imlSide").Images.Count);
                Label lbl = Field<Label>(rb, "lblText");
                Assert.Equal("확인", lbl.Text);
                // Clicking the inner label must raise the RoundButton's own Click exactly once.
                Click(lbl);
                Assert.Equal(1, clicks);
            }, rb);
        }

        [Fact]
        public void TablePanelMergesAndSplitsCells()
        {
            TablePanel tbl = new TablePanel(3, 3, new Size(80, 22));
            Run(f =>
            {
                // 244 × 70 is three 80-wide columns and three 22-high rows, plus 4 pixels each
                // way.
                Assert.Equal(new Size(244, 70), tbl.Size);
                tbl[0, 0] = "병합";
                // Merging rows 0–1 with columns 0–1 gives 80+1+80 by 22+1+22, that is 161 × 45,
                // and hides the three covered cells.
                tbl.Combine(0, 0, 1, 1);
                Assert.Equal(new Size(161, 45), tbl.Cells[0, 0].Size);
                Assert.False(tbl.Cells[1, 1].Visible || tbl.Cells[0, 1].Visible || tbl.Cells[1, 0].Visible);
                // This merge overlaps the first one at (1,1) and is ignored, so (2,2) stays
                // visible.
                tbl.Combine(1, 1, 2, 2);
                Assert.True(tbl.Cells[2, 2].Visible);
                // Split on the top-left cell restores 80 × 22, shows the hidden cells again and
                // keeps the text set before the merge.
                tbl.Split(0, 0);
                Assert.Equal(new Size(80, 22), tbl.Cells[0, 0].Size);
                Assert.True(tbl.Cells[1, 1].Visible && tbl.Cells[0, 1].Visible && tbl.Cells[1, 0].Visible);
                Assert.Equal("병합", tbl[0, 0]);
            }, tbl);
        }

        [Fact]
        public void TablePanelResizesRowsAndColumnsUnderMerges()
        {
            TablePanel tbl = new TablePanel(3, 3, new Size(80, 22));
            Run(f =>
            {
                // 두 세로 병합이 0, 1행에 걸친다: 각 행을 30으로 늘리면 병합 칸은 30+1+30이 된다.
                tbl.Combine(0, 0, 1, 0);
                tbl.Combine(0, 2, 1, 2);
                tbl.ChangeRowSize(0, 30);
                tbl.ChangeRowSize(1, 30);
                // The table height 86 is 30+30+22 plus 4, and row 2 starts at 63 = 1+30+1+30+1.
                Assert.Equal(new[] { 61, 61, 86, 63 }, new[] { tbl.Cells[0, 0].Height, tbl.Cells[0, 2].Height, tbl.Height, tbl.Cells[2, 0].Top });
                tbl.Split(0, 0);
                // After Split, (0,0) keeps the new row height of 30, not the original 22.
                Assert.Equal(new Size(80, 30), tbl.Cells[0, 0].Size);
                // 두 가로 병합이 0, 1열에 걸친다.
                tbl.Combine(0, 0, 0, 1);
                tbl.Combine(2, 0, 2, 1);
                // Columns 0 and 1 at 90 make each horizontal merge 90+1+90 = 181 wide, and the
                // table 90+90+80+4 = 264.
                tbl.ChangeColSize(0, 90);
                tbl.ChangeColSize(1, 90);
                Assert.Equal(new[] { 181, 181, 264 }, new[] { tbl.Cells[0, 0].Width, tbl.Cells[2, 0].Width, tbl.Width });
            }, tbl);
        }

        [Fact]
        public void GanttChartPlacesBarsOnTheHourStripUnderItsRuler()
        {
            // The Fonts control serves as the hour ruler, and the chart sits at y 21, directly
            // under it.
            Fonts ruler = new Fonts();
            Chart chart = new Chart();
            chart.Location = new Point(0, 21);
            Run(f =>
            {
                DateTime d = new DateTime(2026, 1, 5);
                // Worked: 09:30 is 1.5 hours past 08:00, so the bar starts at 1.5×33.07 ≈ 50 and
                // is 2.5×33.07 ≈ 83 wide. 14:00 starts at 6×33.07 ≈ 198, and the 3.5-hour bar is ≈
                // 116 wide.
                chart.Add(d.AddHours(9.5), d.AddHours(12));
                chart.Add(d.AddHours(14), d.AddHours(17.5));
                // 496/15 = 33.07 px an hour from 08:00; each new bar is brought to the front.
                Assert.Equal(new Rectangle(50, 3, 83, 21), chart.Controls[1].Bounds);
                Assert.Equal(new Rectangle(198, 3, 116, 21), chart.Controls[0].Bounds);
                // Narrowed and widened back, the bars return to their places.
                chart.Width = 100;
                chart.Width = 496;
                Assert.Equal(new Rectangle(50, 3, 83, 21), chart.Controls[1].Bounds);
                // Activating the form, invalidating both controls and pumping messages for about
                // 200 ms lets the paint reach the screen before it is copied.
                f.Activate();
                ruler.Invalidate();
                chart.Invalidate(true);
                for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                // 화면에서 읽는다: 눈금자의 15개 시각 숫자, 칸 선, 막대.
                using (Bitmap shot = new Bitmap(496, 45))
                {
                    // The capture starts at the ruler's screen origin and spans 45 rows: the
                    // 21-row ruler strip and the top of the chart below it.
                    using (Graphics g = Graphics.FromImage(shot))
                        g.CopyFromScreen(ruler.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                    // Hour columns are checked 33 pixels apart. The first 14 pixels of each must
                    // hold some pixel whose blue and green both exceed red by more than 30, which
                    // is taken as a drawn hour digit.
                    for (int h = 0; h < 15; h++)
                    {
                        bool digit = false;
                        for (int x = h * 33; x < h * 33 + 14; x++)
                            for (int y = 0; y < 21; y++)
                            {
                                Color c = shot.GetPixel(x, y);
                                digit |= c.B > c.R + 30 && c.G > c.R + 30;
                            }
                        Assert.True(digit, "no hour label in column " + h);
                    }
                    // Rows from 21 down belong to the chart. x 66 lies two hour steps in on row 2,
                    // x 90 falls inside the first bar (x 50–133, y 3–24), and x 20 lies left of
                    // every bar.
                    Assert.Equal(Color.FromArgb(70, 177, 193), shot.GetPixel(66, 21 + 2));
                    Assert.Equal(Color.FromArgb(125, 161, 213), shot.GetPixel(90, 21 + 12));
                    Assert.Equal(Color.FromArgb(235, 235, 235), shot.GetPixel(20, 21 + 12));
                }
                Control bar = chart.Controls[0];
                // Clear removes the bars and disposes them, as the reference to a bar taken
                // beforehand shows.
                chart.Clear();
                Assert.Empty(chart.Controls);
                Assert.True(bar.IsDisposed);
            }, ruler, chart);
        }

        [Fact]
        public void EssLabelShowsTitleWithBulletAndSnapsHeight()
        {
            EssLabel ess = new EssLabel();
            Run(f =>
            {
                ess.Title = "응시자 정보";
                Assert.Equal("응시자 정보", Field<Label>(ess, "lblText").Text);
                Assert.Equal(new Size(7, 15), Field<PictureBox>(ess, "pictureBox1").Image.Size);
                // A height of 19 comes back as 17 and 30 as 24, so the control replaces the
                // requested height with its own.
                ess.Height = 19;
                Assert.Equal(17, ess.Height);
                ess.Height = 30;
                Assert.Equal(24, ess.Height);
            }, ess);
        }
    }
}
