/*
 * Scrolls a text box to its last line by sending the Win32 WM_VSCROLL message with SB_BOTTOM
 * through user32. The call is skipped on Unix, where user32 is not available.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelleMex
{
    public static class ScrollTb
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        private const int WM_VSCROLL = 277;
        private const int SB_BOTTOM = 7;

        public static void ScrollToBottom(TextBox tb)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                SendMessage(tb.Handle, WM_VSCROLL, (IntPtr)SB_BOTTOM, IntPtr.Zero);
            }
        }
    }
}
