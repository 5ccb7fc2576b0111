using System.Windows.Forms;

namespace VelleMex
{
    public static class HwSendInput
    {
        // Press and release Alt, so the PC counts as in use
        public static void SendAndReleaseAlt()
        {
            VirtualKeyboard.KeyDown(Keys.Menu);
            VirtualKeyboard.KeyUp(Keys.Menu);
        }
    }
}
