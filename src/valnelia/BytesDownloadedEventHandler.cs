/*
 * A delegate taking VelleMex.ByteArgs; it is a separate type from the VelleMex delegate of the
 * same name.
 */
namespace valnelia
{
    public delegate void BytesDownloadedEventHandler(VelleMex.ByteArgs e);
}
