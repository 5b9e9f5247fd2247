// Stand-in for Mono.Data.Sqlite (see README): the classes the app names, handing on to
// Microsoft.Data.Sqlite.
using System;
using System.Data;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        /// <summary>
        /// Unlike Mono.Data.Sqlite, this passes the connection string to Microsoft.Data.Sqlite,
        /// which throws on keywords it lacks, such as Version or URI.
        /// </summary>
        public SqliteConnection(string connectionString) : base(connectionString)
        {
        }

        public new SqliteCommand CreateCommand()
        {
            return new SqliteCommand { Connection = this };
        }
    }

    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
        public new SqliteDataReader ExecuteReader()
        {
            return new SqliteDataReader(base.ExecuteReader());
        }
    }

    /// <summary>Rows of a query, read forward.</summary>
    public class SqliteDataReader : IDisposable
    {
        private readonly IDataReader reader;

        internal SqliteDataReader(IDataReader reader)
        {
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object GetValue(int i)
        {
            return reader.GetValue(i);
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
