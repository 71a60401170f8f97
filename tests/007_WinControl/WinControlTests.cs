/*
 * Exercises the ALVIRIO.Win.Control controls on a shown form: tab controls, span and table grids,
 * a progress bar, a phone panel and a blinking icon. Input goes through Call and Press, which
 * invoke protected handlers by reflection. Results are read from properties, from DrawToBitmap
 * snapshots taken by Shot, or from private fields. Pump runs the message loop for timed behaviour
 * until a deadline or a condition. The two probe classes keep the Graphics passed to OnPaint, so a
 * test can tell whether it was released.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALVIRIO.Win.Control;
using ALVIRIO.Win.Entity;
using ALVIRIO.Win.Forms;
using Xunit;

namespace ALVIRIO.Tests.WinControl
{
    // 폼을 띄워 사용자처럼 조작한다 (Xvfb).
    [Collection("WinForms")]
    public class WinControlTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void Run(Action<Form> job, params System.Windows.Forms.Control[] controls)
        {
            TestForm.Run(new Size(700, 400), new Point(300, 300), job, controls);
        }

        /// <summary>
        /// Pumps messages in 10 ms steps until ms milliseconds pass or until returns true. A
        /// predicate of () =&gt; false simply waits the full time.
        /// </summary>
        static void Pump(int ms, Func<bool> until)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end && !until()) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static void Call(System.Windows.Forms.Control c, string method, EventArgs e)
        {
            Type t = c.GetType();
            MethodInfo m = null;
            // Climbs the base types because GetMethod on a subclass does not return private
            // handlers declared higher up. It throws once the chain runs out without a match.
            while (m == null) { m = t.GetMethod(method, Any, null, new Type[] { e.GetType() }, null); t = t.BaseType; }
            m.Invoke(c, new object[] { e });
        }

        /// <summary>
        /// A press is a MouseDown followed by a MouseUp at the same point with the same button. The
        /// tests rely on the controls acting on these two handlers.
        /// </summary>
        static void Press(System.Windows.Forms.Control c, Point p, MouseButtons b)
        {
            Call(c, "OnMouseDown", new MouseEventArgs(b, 1, p.X, p.Y, 0));
            Call(c, "OnMouseUp", new MouseEventArgs(b, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// Renders the control off screen into a new bitmap that the caller keeps; nothing here
        /// disposes it.
        /// </summary>
        static Bitmap Shot(System.Windows.Forms.Control c)
        {
            Bitmap bm = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bm, new Rectangle(0, 0, c.Width, c.Height));
            return bm;
        }

        static Point Center(Rectangle r) { return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); }

        [Fact]
        public void ImageTabControlSwitchesPagesByLeftClickOnTab()
        {
            TMImageTabControl tc = new TMImageTabControl { Size = new Size(300, 300) };
            Run(f =>
            {
                for (int i = 0; i < 3; i++)
                {
                    TMImageTabPage p = new TMImageTabPage();
                    p.Text = "탭" + i;    // 부모가 없을 때 Text를 정해도 된다
                    p.Control = new Label { Text = "page" + i };
                    tc.TabPages.Add(p);
                }
                // Refresh and one DoEvents let the control lay out its pages before the host's
                // Left, an x position, is compared with TabHeight.
                tc.Refresh();
                Application.DoEvents();
                // 페이지가 탭 줄을 가리지 않는다.
                Assert.True(tc.TabPages[0].Control.Parent.Left >= tc.TabHeight);

                // A right click on the third tab leaves the selection at 0. Only the left button
                // switches to it, after which page 2's host is the child at the middle of the
                // control.
                Press(tc, Center(tc.TabPages[2].ButtonRectangle), MouseButtons.Right);
                Assert.Equal(0, tc.SelectedIndex);
                Press(tc, Center(tc.TabPages[2].ButtonRectangle), MouseButtons.Left);
                Assert.Equal(2, tc.SelectedIndex);
                Assert.Equal(tc.TabPages[2].Control.Parent, tc.GetChildAtPoint(new Point(150, 150)));
            }, tc);
        }

        [Fact]
        public void ButtonTabControlLinesUpButtonsAndSwitchesPages()
        {
            TMButtonTabControl tc = new TMButtonTabControl { Size = new Size(300, 200) };
            Run(f =>
            {
                for (int i = 0; i < 3; i++)
                {
                    TMButtonTabPage p = new TMButtonTabPage();
                    // Text is set after Add, so the button made for the page must pick up a later
                    // caption change.
                    tc.TabPages.Add(p);
                    p.Text = "탭 페이지 " + i;
                }
                Assert.Equal(0, tc.SelectedIndex);
                TMButton[] btn = new TMButton[3];
                // The buttons are found by caption and indexed by page number, so their order in
                // Controls does not matter.
                foreach (System.Windows.Forms.Control c in tc.Controls)
                    if (c is TMButton) btn[Array.IndexOf(new[] { "탭 페이지 0", "탭 페이지 1", "탭 페이지 2" }, c.Text)] = (TMButton)c;
                // Each button's right edge meets the next one's left edge, with no gap.
                Assert.Equal(btn[0].Right, btn[1].Left);
                Assert.Equal(btn[1].Right, btn[2].Left);

                // PerformClick on the third button selects page 2, marks that button as Selected
                // and shows only its page.
                btn[2].PerformClick();
                Application.DoEvents();
                Assert.Equal(2, tc.SelectedIndex);
                Assert.True(btn[2].Selected && !btn[0].Selected);
                Assert.True(tc.TabPages[2].Visible && !tc.TabPages[0].Visible);
                // 페이지는 버튼 줄 아래에 놓인다.
                Assert.True(tc.TabPages[2].Top >= btn[2].Bottom);
            }, tc);
        }

        [Fact]
        public void SpanTable2MergesAndSplitsLabelCells()
        {
            TMSpanTable2 t = new TMSpanTable2(3, 2, new Size(100, 26));
            Run(f =>
            {
                t.Setup();
                // The text "A&B" must read back unchanged, ampersand included.
                t[0, 1] = "A&B";
                Assert.Equal("A&B", t[0, 1]);
                t.Combine(0, 1, 1, 1);
                // Rows 0–1 of column 1 merge into one cell 26+1+26 = 53 high, and its width stays
                // 150.
                Assert.Equal(new Size(150, 53), t.Cells[0][1].Size);
                Assert.False(t.Cells[1][1].Visible);
                t.Combine(1, 0, 2, 1);   // 겹치면 무시
                Assert.True(t.Cells[2][1].Visible);
                // Split restores the single-row height of 26 and shows cell [1][1] again.
                t.Split(0, 1);
                Assert.Equal(new Size(150, 26), t.Cells[0][1].Size);
                Assert.True(t.Cells[1][1].Visible);
            }, t);
        }

        [Fact]
        public void SpanTablePaintsMergedCellOverInnerLines()
        {
            TMSpanTable t = new TMSpanTable(2, 2, new Size(100, 26));
            Run(f =>
            {
                t.Setup();
                // The line's colour is sampled before merging, so it can be compared once the
                // merged cell covers that spot and again after Split.
                Color grid = Shot(t).GetPixel(50, 27);    // 첫 행 아래의 선
                t.Combine(0, 0, 1, 0);
                Assert.Equal(new Size(100, 53), t.Cells[0][0].Size);
                Assert.NotEqual(grid.ToArgb(), Shot(t).GetPixel(50, 27).ToArgb());
                t.Split(0, 0);
                Assert.Equal(grid.ToArgb(), Shot(t).GetPixel(50, 27).ToArgb());
            }, t);
        }

        [Fact]
        public void SpanTable3DrawsSeparatorsAndTexts()
        {
            TMSpanTable3 t = new TMSpanTable3 { Size = new Size(300, 27) };
            Run(f =>
            {
                // The pixel at x 120 is sampled before any separator exists. After a separator at
                // 120 and a text at x 10 are added, it must turn to the separator's colour.
                Color plain = Shot(t).GetPixel(120, 13);
                t.Separators.Add(120);
                t.Texts.Add(new TMSpanTableText(10, "번호"));
                Bitmap bm = Shot(t);
                Assert.Equal(Color.FromArgb(189, 182, 173).ToArgb(), bm.GetPixel(120, 13).ToArgb());
                Assert.NotEqual(plain.ToArgb(), bm.GetPixel(120, 13).ToArgb());
            }, t);
        }

        [Fact]
        public void TableControlMergesAndSplitsCells()
        {
            TMTableControl t = new TMTableControl(2, 3, new Size(50, 20));
            Run(f =>
            {
                // Two rows of three 50 × 20 cells. Merging across row 0 gives 50+1+50+1+50 = 152
                // wide.
                t.Combine(0, 0, 0, 2);
                Assert.Equal(new Size(152, 20), t.Cells[0, 0].Size);
                Assert.False(t.Cells[0, 1].Visible || t.Cells[0, 2].Visible);
                t.Split(0, 1);   // 왼쪽 위 칸이 아니면 그대로
                Assert.False(t.Cells[0, 1].Visible);
                t.Split(0, 0);
                Assert.Equal(new Size(50, 20), t.Cells[0, 0].Size);
                Assert.True(t.Cells[0, 1].Visible && t.Cells[0, 2].Visible);
            }, t);
        }

        [Fact]
        public void TableControlResizesRowsAndColumnsAcrossMergedCells()
        {
            TMTableControl t = new TMTableControl(3, 3, new Size(50, 20));
            TMTableControl u = new TMTableControl(3, 3, new Size(50, 20));
            Run(f =>
            {
                // 두 열에서 0-1행을 합친 뒤 1행, 0행의 높이를 바꾼다.
                t.Combine(0, 0, 1, 0);
                t.Combine(0, 2, 1, 2);
                // Row 1 is resized before row 0. Each merged cell becomes 30+1+30 = 61 high, row 2
                // starts at 1+30+1+30+1 = 63, and the height is 63+20+1 = 84.
                t.ChangeRowSize(1, 30);
                t.ChangeRowSize(0, 30);
                Assert.Equal(new Size(50, 61), t.Cells[0, 0].Size);
                Assert.Equal(new Size(50, 61), t.Cells[0, 2].Size);
                Assert.Equal(63, t.Cells[2, 0].Top);
                Assert.Equal(84, t.Height);
                t.Split(0, 0);
                Assert.Equal(new Size(50, 30), t.Cells[0, 0].Size);

                // 두 행에서 0-1열을 합친 뒤 1열, 0열의 너비를 바꾼다.
                u.Combine(0, 0, 0, 1);
                u.Combine(2, 0, 2, 1);
                // Columns 1 then 0 at 60 make each horizontal merge 60+1+60 = 121 wide, column 2
                // start at 123, and the width 123+50+1 = 174.
                u.ChangeColSize(1, 60);
                u.ChangeColSize(0, 60);
                Assert.Equal(new Size(121, 20), u.Cells[0, 0].Size);
                Assert.Equal(new Size(121, 20), u.Cells[2, 0].Size);
                Assert.Equal(123, u.Cells[0, 2].Left);
                Assert.Equal(174, u.Width);
                u.Split(0, 0);
                // After Split, the cell keeps the new column width of 60.
                Assert.Equal(new Size(60, 20), u.Cells[0, 0].Size);
            }, t, u);
        }

        [Fact]
        public void ProgressBarMovesAndRaisesElapsedOnce()
        {
            // With Interval at 300, Elapsed is awaited for up to 2 s, then 400 ms more to see that
            // it is not raised a second time.
            TMProgressBar2 pb = new TMProgressBar2 { Interval = 300 };
            Run(f =>
            {
                int fired = 0;
                pb.Elapsed += delegate { Interlocked.Increment(ref fired); };
                pb.Start();
                Pump(200, () => false);
                // Snapshot a is taken 200 ms in, and b after Elapsed plus 400 ms. Row 10 must
                // differ somewhere left of the last 70 pixels, which are left out of the
                // comparison.
                Bitmap a = Shot(pb);
                Pump(2000, () => fired > 0);
                Pump(400, () => false);
                Bitmap b = Shot(pb);
                Assert.Equal(1, fired);
                // After Elapsed the bar keeps running until Stop, and Time has moved off
                // "00:00.0".
                Assert.True(pb.IsRun);
                Assert.NotEqual("00:00.0", pb.Time);
                bool moved = false;
                for (int x = 0; x < pb.Width - 70 && !moved; x++) moved = a.GetPixel(x, 10) != b.GetPixel(x, 10);
                Assert.True(moved);
                pb.Stop();
                Assert.False(pb.IsRun);
            }, pb);
        }

        /// <summary>
        /// Keeps the Graphics handed to OnPaint. Once that Graphics is disposed, reading DpiX
        /// throws ArgumentException, which the test uses to show it was released.
        /// </summary>
        class PaintProbe : TMControlBase
        {
            public Graphics Last;
            public PaintProbe() { InitializeDesign(); }
            protected override void OnPaint(PaintEventArgs e) { Last = e.Graphics; base.OnPaint(e); }
        }

        class PageProbe : TMImageTabPage
        {
            public Graphics Last;
            protected override void OnPaint(PaintEventArgs e) { Last = e.Graphics; base.OnPaint(e); }
        }

        [Fact]
        public void RePaintReleasesItsGraphics()
        {
            PaintProbe c = new PaintProbe { Size = new Size(50, 20) };
            TMImageTabControl tc = new TMImageTabControl { Size = new Size(200, 100), Left = 60 };
            PageProbe p = new PageProbe();
            Run(f =>
            {
                c.TextOffset = new Point(2, 2);   // RePaint은 CreateGraphics로 바로 그린다
                Assert.Throws<ArgumentException>(() => c.Last.DpiX);
                p.Parent = tc;
                p.Text = "탭";                    // 탭 페이지도 부모의 Graphics로 바로 그린다
                Assert.Throws<ArgumentException>(() => p.Last.DpiX);
            }, c, tc);
        }

        [Fact]
        public void PhonePanelShowsAndUpdatesPhoneData()
        {
            PhoneData data = new PhoneData("0212345678");
            // The panel holds the very PhoneData given to it. Area, Prefix and Suffix are split
            // from "0212345678" as 02, 1234 and 5678, and writing Suffix changes data.FullNo.
            TMPhonePanel pp = new TMPhonePanel(data);
            Run(f =>
            {
                Assert.Equal(new[] { "02", "1234", "5678" }, new[] { pp.Area, pp.Prefix, pp.Suffix });
                pp.Suffix = "9999";
                Assert.Same(data, pp.PhoneData);
                Assert.Equal("0212349999", data.FullNo);
            }, pp);
        }

        [Fact]
        public void OnOffIconBlinksAndStopsWithItsForm()
        {
            Bitmap on = new Bitmap(8, 8), off = new Bitmap(8, 8);
            // bToggle flips as the icon blinks, and the test counts flips by reading it through
            // reflection.
            TMOnOffIcon icon = new TMOnOffIcon { OnIcon = on, OffIcon = off, Sleep = 50 };
            FieldInfo toggle = typeof(TMOnOffIcon).GetField("bToggle", Any);
            int flips = 0;
            icon.Start();   // 폼이 뜨기 전에 시작하면 창이 생긴 뒤에 깜박인다
            Run(f =>
            {
                bool last = (bool)toggle.GetValue(icon);
                DateTime end = DateTime.Now.AddMilliseconds(600);
                // Over 600 ms of pumping, the flag must change at least three times.
                while (DateTime.Now < end)
                {
                    Application.DoEvents(); Thread.Sleep(10);
                    bool now = (bool)toggle.GetValue(icon);
                    if (now != last) { flips++; last = now; }
                }
                Assert.True(flips >= 3);
                // 다시 시작해도 깜박임 스레드는 하나라서, 밀린 그리기 요청도 하나다.
                Pump(500, () => (bool)toggle.GetValue(icon) != last);
                icon.Start();
                Thread.Sleep(250);
                last = (bool)toggle.GetValue(icon);
                Application.DoEvents();
                Assert.NotEqual(last, (bool)toggle.GetValue(icon));
            }, icon);
            // 폼을 닫으면 깜박임 스레드도 끝난다.
            bool after = (bool)toggle.GetValue(icon);
            Thread.Sleep(200);
            Application.DoEvents();
            Assert.Equal(after, (bool)toggle.GetValue(icon));
            Assert.False((bool)typeof(TMOnOffIcon).GetField("bContinue", Any).GetValue(icon));
        }
    }
}
