/*
 * Static scan flags, indexes, cursor and text, shared by all code in the process.
 */
namespace VelleMex
{
    public static class XmlScanState
    {
        public static bool bInit = false;
        public static int beginIndex = 0;
        public static int iEnd = 0;
        public static int iCursor = 0;
        public static string sMid = "";
        public static string sMsg = "";
    }
}
