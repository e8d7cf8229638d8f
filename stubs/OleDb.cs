// Stand-in for the OLE DB providers of SQL Server Compact 3.5 and SQL Server (SQLOLEDB), which this
// machine lacks: the called members of System.Data.OleDb under their own names, built into the exe,
// handing the work to SQLite through Mono.Data.Sqlite.
// A Compact (.sdf) database is one SQLite file at its Data Source, with its password kept in the file.
// A server's databases are one file each (catalog name + ".mdf") in a folder for that server under
// the folder named by KARPLANER_SQL_ROOT (default ~/.karplaner-sql); the server trusts every login.
// Initial Catalog=master answers what creating a database sends. Tsql turns the program's T-SQL into
// SQLite's dialect; text compares and sorts as the program's databases do (Polish_CI_AS).
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(Polish));
            SqliteFunction.RegisterFunction(typeof(PolishLike));
        }

        internal SqliteConnection sqlite;
        internal readonly string file = "", password, server;
        internal bool written;
        bool masterOpen;

        public OleDbConnection(string connectionString)
        {
            var cs = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string source = Value(cs, "Data Source", "DataSource").Replace('\\', '/');
            if (cs.ContainsKey("Initial Catalog"))
            {
                string root = Environment.GetEnvironmentVariable("KARPLANER_SQL_ROOT")
                              ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".karplaner-sql");
                server = Path.Combine(root, source.Trim().Replace('/', '_').ToLowerInvariant());
                string catalog = Value(cs, "Initial Catalog");
                if (!catalog.Equals("master", StringComparison.OrdinalIgnoreCase)) file = DatabaseFile(catalog);
            }
            else
            {
                file = source.Trim();
                password = Value(cs, "SSCE:Database Password", "Password");
            }
        }

        static string Value(DbConnectionStringBuilder cs, params string[] keys)
        {
            object v;
            foreach (string k in keys)
                if (cs.TryGetValue(k, out v)) return v.ToString();
            return "";
        }

        internal string DatabaseFile(string catalog)
        {
            return Path.Combine(server, catalog + ".mdf");
        }

        internal bool Master { get { return server != null && file.Length == 0; } }

        public ConnectionState State
        {
            get { return sqlite != null || masterOpen ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (Master)
            {
                Directory.CreateDirectory(server);
                masterOpen = true;
                return;
            }
            if (file.Length == 0)
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            if (!File.Exists(file))
                throw new DataException(server == null
                    ? "The database file cannot be found. Check the path to the database. [ Data Source = " + file + " ]"
                    : "Cannot open database \"" + Path.GetFileNameWithoutExtension(file) + "\" requested by the login. The login failed.");
            var c = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True;Journal Mode=WAL;Default Timeout=30");
            c.Open();
            if (password != null && !Tsql.Scalar(c, "SELECT password FROM sqlce_password").Equals(password))
            {
                c.Dispose();
                throw new DataException("The specified password does not match the database password. [ Data Source = " + file + " ]");
            }
            sqlite = c;
        }

        // A new SQLite file; a Compact file keeps its password. Files are opened in WAL mode, so a
        // reader left open does not block a writer.
        internal static void Create(string file, string password)
        {
            using (var c = new SqliteConnection("Data Source=" + file + ";Journal Mode=WAL"))
            {
                c.Open();
                if (password != null)
                {
                    Tsql.Scalar(c, "CREATE TABLE sqlce_password (password nvarchar(128))");
                    Tsql.Scalar(c, "INSERT INTO sqlce_password VALUES (@p)", password);
                }
            }
        }

        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            written = true;
            // SQLite's transactions are serializable; the level asked for does not change them.
            return new OleDbTransaction(sqlite.BeginTransaction());
        }

        public void Close()
        {
            if (sqlite != null)
            {
                sqlite.Dispose();
                // What was written goes from the WAL into the database file, so a copy of the file
                // alone is whole; a connection of its own does it, as others may still be reading.
                if (written)
                    using (var c = new SqliteConnection("Data Source=" + file + ";Journal Mode=WAL"))
                    {
                        c.Open();
                        Tsql.Scalar(c, "PRAGMA wal_checkpoint(PASSIVE)");
                    }
            }
            sqlite = null;
            written = false;
            masterOpen = false;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            sqlite = transaction;
        }

        public void Commit()
        {
            sqlite.Commit();
        }

        public void Rollback()
        {
            sqlite.Rollback();
        }
    }

    public class OleDbCommand
    {
        readonly SqliteCommand sqlite = new SqliteCommand();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }

        public SqliteParameterCollection Parameters
        {
            get { return sqlite.Parameters; }
        }

        internal SqliteCommand Prepare()
        {
            if (Connection == null || Connection.sqlite == null)
                throw new InvalidOperationException("The command needs an open connection to a database.");
            sqlite.Connection = Connection.sqlite;
            sqlite.Transaction = Transaction == null ? null : Transaction.sqlite;
            sqlite.CommandText = Tsql.ToSqlite(CommandText);
            return sqlite;
        }

        public int ExecuteNonQuery()
        {
            if (Connection != null && Connection.Master) return (int)Master();
            SqliteCommand command = Prepare();
            Connection.written = true;
            return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            if (Connection != null && Connection.Master) return Master();
            return Prepare().ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Prepare().ExecuteReader());
        }

        // CommandBehavior.CloseConnection: closing the reader closes the command's connection.
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            OleDbDataReader reader = ExecuteReader();
            if (behavior == CommandBehavior.CloseConnection) reader.connection = Connection;
            return reader;
        }

        // The master database of the server: which databases exist, CREATE DATABASE and DROP DATABASE.
        object Master()
        {
            Match m = Regex.Match(CommandText, @"sys\.databases\s+WHERE\s+Name\s*=\s*'((?:[^']|'')*)'", RegexOptions.IgnoreCase);
            if (m.Success)
                return File.Exists(Connection.DatabaseFile(m.Groups[1].Value.Replace("''", "'"))) ? 1 : 0;
            m = Regex.Match(CommandText, @"^\s*(CREATE|DROP)\s+DATABASE\s+\[((?:[^\]]|\]\])*)\]", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new DataException("This server's master database answers only sys.databases, CREATE DATABASE and DROP DATABASE.");
            string name = m.Groups[2].Value.Replace("]]", "]");
            string file = Connection.DatabaseFile(name);
            bool create = m.Groups[1].Value.ToUpperInvariant() == "CREATE";
            if (create == File.Exists(file))
                throw new DataException(create
                    ? "Database '" + name + "' already exists. Choose a different database name."
                    : "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            if (create)
                OleDbConnection.Create(file, null);
            else
                foreach (string f in new[] { file, file + "-wal", file + "-shm" })
                    File.Delete(f);
            return -1;
        }
    }

    public class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader sqlite;
        internal OleDbConnection connection;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            sqlite = reader;
        }

        public bool HasRows { get { return sqlite.HasRows; } }
        public int FieldCount { get { return sqlite.FieldCount; } }
        public object this[int i] { get { return sqlite[i]; } }
        public object this[string name] { get { return sqlite[name]; } }

        public bool Read() { return sqlite.Read(); }
        public string GetString(int i) { return sqlite.GetString(i); }
        public short GetInt16(int i) { return sqlite.GetInt16(i); }
        public int GetInt32(int i) { return sqlite.GetInt32(i); }
        public long GetInt64(int i) { return sqlite.GetInt64(i); }
        public bool IsDBNull(int i) { return sqlite.IsDBNull(i); }
        public int GetOrdinal(string name) { return sqlite.GetOrdinal(name); }
        public void Close()
        {
            sqlite.Close();
            if (connection != null) connection.Close();
        }

        public void Dispose() { Close(); }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
        }

        public OleDbCommand SelectCommand { get; private set; }

        public int Fill(DataTable dataTable)
        {
            SelectCommand.Connection.Open();
            try
            {
                return new SqliteDataAdapter(SelectCommand.Prepare()).Fill(dataTable);
            }
            finally
            {
                SelectCommand.Connection.Close();
            }
        }
    }

    // Text compared and sorted as Polish_CI_AS does: case-insensitive for every letter, Polish letters
    // in their place in the alphabet.
    [SqliteFunction(Name = "POLISH", FuncType = FunctionType.Collation)]
    class Polish : SqliteFunction
    {
        static readonly CompareInfo polish = new CultureInfo("pl-PL").CompareInfo;

        public override int Compare(string x, string y)
        {
            return polish.Compare(x, y, CompareOptions.IgnoreCase);
        }
    }

    // LIKE (SQLite calls like(pattern, text)) with % and _, case-insensitive for every letter.
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    class PolishLike : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[1] is DBNull) return null;
            string pattern = "^" + Regex.Escape(args[0].ToString()).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(args[1].ToString(), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }

    // T-SQL as the program sends it, in SQLite's dialect.
    static class Tsql
    {
        const string Arg = @"(?:[^(),']|'(?:[^']|'')*'|\((?:[^()']|'(?:[^']|'')*')*\))+";

        internal static string ToSqlite(string sql)
        {
            // Outside string literals: GETDATE() is the local time now, LEN is length, + joins
            // text (the program adds no numbers in SQL), and a text column compares as Polish_CI_AS.
            sql = Regex.Replace(sql, @"'(?:[^']|'')*'|\bGETDATE\s*\(\s*\)|\bLEN\s*\(|\+|\bn(?:var)?char\s*\(\s*\d+\s*\)|\bntext\b", m =>
            {
                if (m.Value.StartsWith("'")) return m.Value;
                if (m.Value == "+") return "||";
                if (m.Value.StartsWith("n", StringComparison.OrdinalIgnoreCase)) return m.Value + " COLLATE POLISH";
                return m.Value.StartsWith("L", StringComparison.OrdinalIgnoreCase) ? "length(" : "datetime('now','localtime')";
            }, RegexOptions.IgnoreCase);
            // DATEDIFF(DAY, a, b) counts the midnights between a and b.
            return Regex.Replace(sql, @"\bDATEDIFF\s*\(\s*DAY\s*,\s*(" + Arg + @")\s*,\s*(" + Arg + @")\s*\)",
                "CAST(julianday(date($2)) - julianday(date($1)) AS INTEGER)", RegexOptions.IgnoreCase);
        }

        // Runs SQLite's own SQL with @p as its parameter.
        internal static object Scalar(SqliteConnection c, string sql, object p = null)
        {
            using (var cmd = new SqliteCommand(sql, c))
            {
                cmd.Parameters.AddWithValue("@p", p);
                return cmd.ExecuteScalar();
            }
        }
    }
}
