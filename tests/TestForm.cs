using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVIRIO.Tests
{
    internal static class TestForm
    {
        /// <summary>Shows the controls on a form of the given size and place (Xvfb), runs job on it, then closes it.</summary>
        public static void Run(Size size, Point location, Action<Form> job, params Control[] controls)
        {
            using (Form f = new Form())
            {
                f.ShowInTaskbar = false;
                f.Size = size;
                f.StartPosition = FormStartPosition.Manual;
                f.Location = location;
                f.Controls.AddRange(controls);
                f.Show();
                Application.DoEvents();
                job(f);
                f.Close();
            }
        }
    }
}
