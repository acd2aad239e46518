// Stand-in for the maker's data-source library RENVILIN.Data.Source, which can't be had here:
// a small connection wrapper that hands the real work on to Mono.Data.Sqlite.
using Mono.Data.Sqlite;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;

namespace RENVILIN.Data.Source
{
    /// <summary>
    /// One open SQLite connection with one current command. Setting CommandText starts a new
    /// command with no parameters; the current transaction, if any, covers it.
    /// </summary>
    public class Sqlite : IDisposable
    {
        private readonly SqliteConnection connection;
        private SqliteTransaction transaction;
        private SqliteCommand command;

        public Sqlite(string file)
        {
            // WAL lets a reader open its own connection while the shared one holds a transaction.
            connection = new SqliteConnection($"Data Source={file};Journal Mode=WAL");
            connection.Open();
        }

        public string CommandText
        {
            get => command?.CommandText;
            set
            {
                command?.Dispose();
                command = new SqliteCommand(value, connection, transaction);
            }
        }

        public void addParameter(string name, object value) => command.Parameters.AddWithValue(name, value);

        /// <summary>SQLite has no precision, so precision is not used.</summary>
        public void addParameter(string name, object value, DbType type, ParameterDirection direction, int size, int precision)
        {
            command.Parameters.Add(new SqliteParameter(name, type, size) { Value = value, Direction = direction });
        }

        public void BeginTransaction()
        {
            transaction = connection.BeginTransaction();
            if (command != null) command.Transaction = transaction;
        }

        public void CommitTransaction()
        {
            transaction?.Commit();
            transaction = null;
        }

        public void RollbackTransaction()
        {
            transaction?.Rollback();
            transaction = null;
        }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();

        public object ExecuteScalar() => command.ExecuteScalar();

        public object ExecuteScalar(string sql)
        {
            CommandText = sql;
            return ExecuteScalar();
        }

        public DbDataReader ExecuteReader() => command.ExecuteReader();

        public void Dispose()
        {
            command?.Dispose();
            transaction?.Dispose();
            connection.Dispose();
        }
    }

    public static class databases
    {
        /// <summary>Opens the module's database file beside the program.</summary>
        public static Sqlite ConnectSqlite() => new Sqlite(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "payconfig.db"));
    }

    public static class DbDataReaderExtensions
    {
        public static string GetReaderString(this DbDataReader reader, string name) => reader.GetReaderString(reader.GetOrdinal(name));

        /// <summary>The column's value as text; text in a date column is given as it is stored.</summary>
        public static string GetReaderString(this DbDataReader reader, int ordinal)
        {
            var value = reader.GetValue(ordinal);
            return value is DateTime ? reader.GetString(ordinal) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
