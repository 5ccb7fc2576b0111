using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Data.OleDb;


namespace valnelia
{
    public delegate void BytesDownloadedEventHandler(VelleMex.ByteArgs e);
}
