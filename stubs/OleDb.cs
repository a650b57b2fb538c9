// 替身：代替 Jet OLE DB 提供程序，交给 SQLite 去做。Data Source 是数据库文件，Provider 丢掉。
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : SqliteConnection
    {
        public OleDbConnection(string connectionString) : base(WithoutProvider(connectionString))
        {
        }

        private static string WithoutProvider(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            builder.Remove("Provider");
            return builder.ConnectionString;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException();
            }
            base.Open();
        }

        public new OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(base.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction Transaction;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Transaction = transaction;
        }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Rollback()
        {
            Transaction.Rollback();
        }
    }

    public class OleDbCommand : SqliteCommand
    {
        public OleDbCommand(string SQL, OleDbConnection connection) : base(SQL, connection)
        {
        }

        /// <summary>
        /// transaction.Transaction is read without a check, so a null transaction throws
        /// NullReferenceException here, while the public OleDbCommand accepts a null transaction.
        /// </summary>
        public OleDbCommand(string SQL, OleDbConnection connection, OleDbTransaction transaction) : base(SQL, connection, transaction.Transaction)
        {
        }

        public new OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(base.ExecuteReader());
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(base.ExecuteReader(behavior));
        }
    }

    /// <summary>
    /// This reader offers only Read and Close and is no DbDataReader, unlike the public
    /// OleDbDataReader, which also gives column values and implements IDataReader.
    /// </summary>
    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string SQL, OleDbConnection connection)
        {
            SelectCommand = new OleDbCommand(SQL, connection);
        }
    }
}
