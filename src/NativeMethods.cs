/*
 * Wraps the Win32 SetThreadExecutionState call and its flag constants, which callers combine to
 * keep the system or display awake.
 */
using System.Runtime.InteropServices;


namespace VelleMex
{
    internal static class NativeMethods
    {
        public const uint ES_AWAYMODE_REQUIRED = 0x00000040;
        public const uint ES_CONTINUOUS = 0x80000000;
        public const uint ES_SYSTEM_REQUIRED = 0x00000001;
        public const uint ES_DISPLAY_REQUIRED = 0x00000002;

        [DllImport("kernel32.dll")]
        public static extern uint SetThreadExecutionState(uint esFlags);
    }
}
