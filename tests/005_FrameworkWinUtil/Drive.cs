using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace ALVIRIO.Tests.FrameworkWinUtil
{
    /// <summary>A grid that the tests click and edit the way a user's mouse does.</summary>
    public class UserGrid : C1FlexGrid
    {
        private Point Centre(int row, int col)
        {
            Rectangle rc = GetCellRect(row, col, true);
            return new Point(rc.X + rc.Width / 2, rc.Y + rc.Height / 2);
        }

        public void ClickCell(int row, int col)
        {
            Point p = Centre(row, col);
            OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        /// <summary>Double-clicks the cell, types text into the editor and clicks the row header to leave it.</summary>
        public void TypeInto(int row, int col, string text)
        {
            ClickCell(row, col);
            OnDoubleClick(EventArgs.Empty);
            foreach (Control c in Controls)
                if (c is TextBox) c.Text = text;
            ClickCell(row, 0);
        }
    }

    /// <summary>Answers the in-house message window the way a user does.</summary>
    public static class MessageWindow
    {
        /// <summary>
        /// Runs action; when a message window opens, clicks its button with the caption answer
        /// (null: waits for it to close by itself; "[x]": closes the window). Returns the message
        /// shown, or null when none.
        /// </summary>
        public static string Answer(string answer, Action action)
        {
            string shown = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only the window this test's thread opened (other tests may run alongside).
                    Control[] lbl = f.InvokeRequired ? new Control[0] : f.Controls.Find("lblMessage", true);
                    if (lbl.Length == 0) continue;
                    shown = lbl[0].Text;
                    if (answer == null) return;
                    timer.Stop();
                    if (answer == "[x]") f.Close();
                    for (int i = 0; i < 5; i++)
                        foreach (Control b in f.Controls.Find("btn" + i, true))
                            if (b.Text == answer) ((Button)b).PerformClick();
                    return;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }
    }
}
