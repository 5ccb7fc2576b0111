/*
 * Declares a delegate type that takes one ByteArgs and returns nothing.
 */
namespace VelleMex
{
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
