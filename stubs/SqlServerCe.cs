// Stand-in for SQL Server Compact's System.Data.SqlServerCe, which this machine lacks: the called
// members, doing their work on the SQLite files of the OleDb stand-in (OleDb.cs).
using System.Data.OleDb;
using System.IO;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : OleDbConnection
    {
        public SqlCeConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public class SqlCeCommand : OleDbCommand
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection) : base(commandText, connection)
        {
        }
    }

    public class SqlCeEngine : IDisposable
    {
        readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            var c = new OleDbConnection(connectionString);
            if (File.Exists(c.file))
                throw new DataException("The database file already exists. [ Data Source = " + c.file + " ]");
            OleDbConnection.Create(c.file, c.password ?? "");
        }

        // Rewrites the database in place, without its free space, with the destination's password
        // (the program gives no destination file).
        public void Compact(string destinationConnectionString)
        {
            var dest = new OleDbConnection(destinationConnectionString);
            if (dest.file.Length > 0)
                throw new NotSupportedException("Compact writes only in place.");
            using (var c = new OleDbConnection(connectionString))
            {
                c.Open();
                c.written = true;
                Tsql.Scalar(c.sqlite, "VACUUM");
                Tsql.Scalar(c.sqlite, "UPDATE sqlce_password SET password = @p", dest.password ?? "");
            }
        }

        public void Shrink()
        {
            using (var c = new OleDbConnection(connectionString))
            {
                c.Open();
                c.written = true;
                Tsql.Scalar(c.sqlite, "VACUUM");
            }
        }

        public void Dispose()
        {
        }
    }
}
