using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ALVIRIO.Tests.Client
{
    /// <summary>Drives a modal client dialog headlessly: message boxes are answered, steps run in turn.</summary>
    internal static class ClientUi
    {
        /// <summary>
        /// Shows dlg modally. On each timer tick an open message box is recorded in messages and answered
        /// with its first button; otherwise the next step is posted to the dialog. After the steps, or 20 s, the dialog is closed.
        /// </summary>
        public static DialogResult Run(Form dlg, List<string> messages, params Action[] steps)
        {
            int next = 0, ticks = 0;
            using (Timer timer = new Timer())
            {
                timer.Interval = 150;
                timer.Tick += delegate
                {
                    ticks++;
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageForm");
                    if (box != null)
                    {
                        messages.Add(box.Controls.Find("lblMessage", true)[0].Text);
                        ((Button)box.Controls.Find("btn0", true)[0]).PerformClick();
                    }
                    else if (next < steps.Length) dlg.BeginInvoke(steps[next++]); // a modal box opened inside Tick would stop the timer
                    else if (ticks > 130 || next == steps.Length) { next++; if (dlg.Visible) dlg.Close(); }
                };
                timer.Start();
                DialogResult result = dlg.ShowDialog();
                timer.Stop();
                dlg.Dispose();
                return result;
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }
    }
}
