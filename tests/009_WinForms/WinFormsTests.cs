/*
 * Tests a TMButton and a C1FlexGrid tooltip helper on a shown form. Mouse input goes through Call,
 * which reaches protected handlers by reflection. Appearance is captured with Shot and compared
 * pixel by pixel with Same, so an assert says only whether two renderings differ, not what they
 * look like.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ALVIRIO.Win.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace ALVIRIO.Tests.WinForms
{
    // 폼을 띄워 사용자처럼 조작한다 (Xvfb).
    [Collection("WinForms")]
    public class WinFormsTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void Run(Action<Form> job, params Control[] controls)
        {
            TestForm.Run(new Size(500, 300), new Point(300, 300), job, controls);
        }

        static void Call(Control c, string method, EventArgs e)
        {
            Type t = c.GetType();
            MethodInfo m = null;
            while (m == null) { m = t.GetMethod(method, Any, null, new Type[] { e.GetType() }, null); t = t.BaseType; }
            m.Invoke(c, new object[] { e });
        }

        static MouseEventArgs Mouse(MouseButtons b, int x, int y) { return new MouseEventArgs(b, 1, x, y, 0); }

        static Bitmap Shot(Control c)
        {
            Bitmap bm = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bm, new Rectangle(0, 0, c.Width, c.Height));
            return bm;
        }

        /// <summary>
        /// Compares every pixel of a against the same position in b and stops at the first
        /// difference. b must be at least as large as a, which holds for two shots of one control.
        /// </summary>
        static bool Same(Bitmap a, Bitmap b)
        {
            for (int y = 0; y < a.Height; y++)
                for (int x = 0; x < a.Width; x++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
            return true;
        }

        [Fact]
        public void ButtonDrawsEachStyleAndStateAndClicks()
        {
            TMButton btn = new TMButton { Text = "확인", Size = new Size(80, 24) };
            Run(f =>
            {
                int clicks = 0;
                btn.Click += delegate { clicks++; };
                // One slot per style, indexed by the enum value cast to int, so the loop expects
                // values 0 to 4.
                Bitmap[] styles = new Bitmap[5];
                foreach (TMButtonStyle st in Enum.GetValues(typeof(TMButtonStyle)))
                {
                    btn.ButtonStyle = st;
                    styles[(int)st] = Shot(btn);
                }
                // Each style must render differently from the one before it.
                for (int i = 1; i < 5; i++) Assert.False(Same(styles[i - 1], styles[i]));
                // TestTab2, the last style, draws its caption in ForeColor in the normal state.
                btn.ForeColor = Color.Red;
                Assert.False(Same(styles[4], Shot(btn)));

                btn.ButtonStyle = TMButtonStyle.Common;
                Bitmap normal = Shot(btn);
                // A move with no buttons gives the hover state, and a left press gives the pushed
                // state. The press and release together raise Click once.
                Call(btn, "OnMouseMove", Mouse(MouseButtons.None, 10, 10));
                Bitmap over = Shot(btn);
                Call(btn, "OnMouseDown", Mouse(MouseButtons.Left, 10, 10));
                Bitmap pushed = Shot(btn);
                Call(btn, "OnMouseUp", Mouse(MouseButtons.Left, 10, 10));
                Assert.False(Same(normal, over));
                Assert.False(Same(over, pushed));
                Assert.Equal(1, clicks);
                // A disabled button must render differently from the normal one.
                btn.Enabled = false;
                Assert.False(Same(normal, Shot(btn)));
            }, btn);
        }

        [Fact]
        public void GridTooltipShowsOnlyTextThatDoesNotFit()
        {
            C1FlexGrid grid = new C1FlexGrid { Size = new Size(300, 150) };
            C1FlexGrid grid2 = new C1FlexGrid { Size = new Size(180, 100), Location = new Point(305, 0) };
            grid.Cols.Count = grid2.Cols.Count = 3; grid.Rows.Count = grid2.Rows.Count = 3;
            grid[1, 1] = "a_file_name_much_too_long_for_the_cell.txt";
            grid[2, 1] = "ok";
            grid2[1, 2] = "another_name_much_too_long_for_the_cell.txt";
            // One tooltip is created for grid, then attached to grid2 as well. The asserts show
            // that both grids share a single Label, which moves into whichever grid it shows over.
            new C1GridTooltip(grid, true).SetTooltip(grid2, true);
            Run(f =>
            {
                Rectangle rc = grid.GetCellRect(1, 1, false);
                // Hovering a cell whose text is too long shows the label, a child of grid, with
                // the full text. Hovering the short "ok" hides it.
                Call(grid, "OnMouseMove", Mouse(MouseButtons.None, rc.X + 5, rc.Y + 5));
                Label tip = null;
                foreach (Control c in grid.Controls) if (c is Label) tip = (Label)c;
                Assert.True(tip != null && tip.Visible);
                Assert.Equal("a_file_name_much_too_long_for_the_cell.txt", tip.Text);
                rc = grid.GetCellRect(2, 1, false);
                Call(grid, "OnMouseMove", Mouse(MouseButtons.None, rc.X + 5, rc.Y + 5));
                Assert.False(tip.Visible);
                // The same label shows over a clipped cell of the second grid, inside that grid.
                rc = grid2.GetCellRect(1, 2, false);
                Call(grid2, "OnMouseMove", Mouse(MouseButtons.None, rc.X + 5, rc.Y + 5));
                Assert.Same(grid2, tip.Parent);
                Assert.True(tip.Visible);
                // The label's Left lines up with the hovered cell's X in grid2's coordinates.
                Assert.Equal(rc.X, tip.Left);
            }, grid, grid2);
        }
    }
}
