using System.Windows.Forms;
using System.Timers;
using System.Data.SqlClient;


namespace VelleMex
{
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
