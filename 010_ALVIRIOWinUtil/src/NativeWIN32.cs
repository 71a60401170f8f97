/*
 * Declares the user32 RegisterHotKey and UnregisterHotKey imports and the modifier flags they
 * take, so a window handle can claim and release a system-wide hotkey by id.
 */
#region

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace ALVIRIO.Win.Util
{
    public class NativeWIN32
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
            IntPtr hWnd,
            int id,
            KeyModifiers fsModifiers,
            Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(
            IntPtr hWnd,
            int id);

        /// <summary>
        /// Flag values combine with bitwise OR; for example, Alt | Shift is 5.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Windows = 8
        }
    }
}
