/*
 * Synthesizes key presses through user32 keybd_event; every KeyDown needs a matching KeyUp, or the
 * key stays held. The byte cast keeps only the virtual-key code.
 */
using System.Windows.Forms;

namespace VelleMex
{
    public  static class VirtualKeyboard
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern uint keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo); 

        public static void KeyDown(Keys key)
        {
            keybd_event((byte)key, 0, 0, 0);
        }
        public static void KeyUp(Keys key)
        {
            keybd_event((byte)key, 0, 2, 0);      // KEYEVENTF_KEYUP
        }
    } 
}
