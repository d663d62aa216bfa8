// Stand-in for Microsoft.Data.SqlClient (the SQL Server client): only the members GN-Administrator
// calls. The work is handed on to SQLite through Mono.Data.Sqlite; TSql.cs carries the T-SQL that
// the program sends. A connection string's Initial Catalog names the SQLite file <catalog>.db in the
// folder that GN_ADMIN_DB_DIR names (default: the current folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        public const string FolderVariable = "GN_ADMIN_DB_DIR";

        internal SqliteConnection? Inner;

        public SqlConnection() { }

        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; } = "";

        public override string Database => Part("Initial Catalog") ?? Part("Database") ?? "";

        public override string DataSource => Part("Data Source") ?? "";

        public override string ServerVersion => "SQLite " + Inner?.ServerVersion;

        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        /// <summary>The SQLite file that holds the catalog.</summary>
        public string FilePath =>
            Path.Combine(Environment.GetEnvironmentVariable(FolderVariable) is { Length: > 0 } dir ? dir : Directory.GetCurrentDirectory(), Database + ".db");

        string? Part(string key)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            return builder.TryGetValue(key, out object value) ? Convert.ToString(value) : null;
        }

        public override void Open()
        {
            if (Database.Length == 0 || !File.Exists(FilePath))
                throw new SqlException($"Cannot open database \"{Database}\" requested by the login. The login failed.", 4060);
            Inner = new SqliteConnection("Data Source=" + FilePath);
            Inner.Open();
        }

        public override void Close()
        {
            Inner?.Dispose();
            Inner = null;
        }

        /// <summary>
        /// Changing the database and starting a transaction both throw NotSupportedException here,
        /// while SqlClient supports both.
        /// </summary>
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();

        protected override DbCommand CreateDbCommand() => new SqlCommand("", this);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCommand : DbCommand
    {
        public SqlCommand() { }

        public SqlCommand(string cmdText) { CommandText = cmdText; }

        public SqlCommand(string cmdText, SqlConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; } = "";
        /// <summary>
        /// The timeout is kept but never applied to the SQLite command; in SqlClient it ends a
        /// command that runs too long.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlConnection? Connection { get; set; }
        public new SqlParameterCollection Parameters { get; } = new SqlParameterCollection();
        protected override DbConnection? DbConnection { get => Connection; set => Connection = (SqlConnection?)value; }
        protected override DbParameterCollection DbParameterCollection => Parameters;
        protected override DbTransaction? DbTransaction { get; set; }

        public override void Cancel() { }

        public override void Prepare() { }

        protected override DbParameter CreateDbParameter() => new SqlParameter();

        SqliteCommand Build(string sql)
        {
            if (Connection?.Inner == null)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            var command = Connection.Inner.CreateCommand();
            command.CommandText = TSql.Translate(sql, Connection.Inner);
            foreach (SqlParameter p in Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            return command;
        }

        // A reader still reads from its command, so that command is not disposed here.
        T Run<T>(Func<SqliteCommand, T> action, string? sql = null, bool keep = false)
        {
            try
            {
                var command = Build(sql ?? CommandText);
                try { return action(command); }
                finally { if (!keep) command.Dispose(); }
            }
            catch (SqliteException e)
            {
                throw new SqlException(System.Text.RegularExpressions.Regex.Replace(e.Message, @"^SQLite error\s*", ""), (int)e.ErrorCode);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(c => (DbDataReader)c.ExecuteReader(behavior), keep: true);

        public override int ExecuteNonQuery()
        {
            // BACKUP DATABASE [x] TO DISK = @path: a copy of the catalog file; an existing file is
            // replaced, as WITH INIT does.
            var backup = TSql.Backup.Match(CommandText);
            if (!backup.Success)
                return Run(c => c.ExecuteNonQuery());
            string target = backup.Groups[1].Value.StartsWith("@")
                ? Convert.ToString(Parameters[backup.Groups[1].Value].Value)
                : backup.Groups[1].Value.Trim('\'');
            if (File.Exists(target)) File.Delete(target);
            return Run(c => c.ExecuteNonQuery(), "VACUUM INTO " + backup.Groups[1].Value);
        }

        /// <summary>SQLite's integers come back as Int32 where they fit, as COUNT(*) does in SQL Server.</summary>
        public override object? ExecuteScalar() =>
            Run(c => c.ExecuteScalar() is var value && value is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : value);
    }

    public sealed class SqlParameter : DbParameter
    {
        public SqlParameter() { }

        public SqlParameter(string parameterName, object? value) { ParameterName = parameterName; Value = value; }

        public SqlParameter(string parameterName, SqlDbType dbType) { ParameterName = parameterName; SqlDbType = dbType; }

        public SqlDbType SqlDbType { get; set; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object? Value { get; set; }

        public override void ResetDbType() { }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        readonly List<SqlParameter> items = new List<SqlParameter>();

        public new SqlParameter this[string parameterName]
        {
            get => items[IndexOf(parameterName)];
            set => items[IndexOf(parameterName)] = value;
        }

        public SqlParameter Add(SqlParameter value)
        {
            items.Add(value);
            return value;
        }

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size) =>
            Add(new SqlParameter(parameterName, sqlDbType) { Size = size });

        public SqlParameter AddWithValue(string parameterName, object? value) => Add(new SqlParameter(parameterName, value));

        public override int Count => items.Count;
        public override object SyncRoot => items;

        public override int Add(object value)
        {
            Add((SqlParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains((SqlParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((SqlParameter)value);
        /// <summary>
        /// Names are matched exactly here. SqlClient also finds a name that differs only in case.
        /// </summary>
        public override int IndexOf(string parameterName) => items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => items.Insert(index, (SqlParameter)value);
        public override void Remove(object value) => items.Remove((SqlParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => this[parameterName] = (SqlParameter)value;
    }

    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter() { }

        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
    }

    public sealed class SqlException : DbException
    {
        public SqlException(string message, int number) : base(message) { Number = number; Source = "Core Microsoft SqlClient Data Provider"; }

        public int Number { get; }
        /// <summary>
        /// LineNumber is always 1 and Procedure always empty, whatever statement failed.
        /// </summary>
        public int LineNumber => 1;
        public string Procedure => "";
    }
}
