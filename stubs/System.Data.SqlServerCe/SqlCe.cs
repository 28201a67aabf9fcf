// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe) on machines without it: the
// database is a SQLite file at the connection string's Data Source path, through Mono.Data.Sqlite.
// Encryption, password and file mode settings are not applied.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        readonly string dosya;

        public SqlCeEngine(string connectionString)
        {
            dosya = SqlCeConnection.Dosya(connectionString);
        }

        public void CreateDatabase()
        {
            // An existing file makes this stub throw IOException, while SQL Server Compact's
            // CreateDatabase throws SqlCeException.
            if (File.Exists(dosya)) throw new IOException("The database file already exists: " + dosya);
            SqliteConnection.CreateFile(dosya);
        }

        public void Dispose() { }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Baglanti;

        public SqlCeConnection(string connectionString)
        {
            Baglanti = new SqliteConnection("Data Source=" + Dosya(connectionString) + ";FailIfMissing=True");
        }

        internal static string Dosya(string connectionString)
        {
            DbConnectionStringBuilder ayar = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return ((string)ayar["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open() { Baglanti.Open(); }

        public void Dispose() { Baglanti.Dispose(); }
    }

    public class SqlCeCommand : IDisposable
    {
        readonly SqliteCommand komut;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            komut = new SqliteCommand(commandText, connection.Baglanti);
            Parameters = new SqlCeParameterCollection(komut);
        }

        public CommandType CommandType { get { return komut.CommandType; } set { komut.CommandType = value; } }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return komut.ExecuteNonQuery(); }

        /// <summary>
        /// Gives an IDataReader from Mono.Data.Sqlite here, not the SqlCeDataReader that the real
        /// SqlCeCommand.ExecuteReader returns.
        /// </summary>
        public IDataReader ExecuteReader() { return komut.ExecuteReader(); }

        public void Dispose() { komut.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        readonly SqliteCommand komut;

        internal SqlCeParameterCollection(SqliteCommand komut)
        {
            this.komut = komut;
        }

        public void AddWithValue(string parameterName, object value)
        {
            komut.Parameters.AddWithValue(parameterName, value);
        }
    }
}
