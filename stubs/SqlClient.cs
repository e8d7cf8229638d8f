// Stand-in for System.Data.SqlClient, whose SQL Server this machine lacks: the called members, on the
// server folders of the OleDb stand-in (OleDb.cs).
using System.Data.OleDb;

namespace System.Data.SqlClient
{
    public class SqlConnection : OleDbConnection
    {
        public SqlConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public class SqlCommand : OleDbCommand
    {
        public SqlCommand(string commandText, SqlConnection connection) : base(commandText, connection)
        {
        }
    }
}
