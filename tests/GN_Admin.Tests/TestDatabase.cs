/*
 * Gives each test a private database: the constructor makes a temp folder, points the SqlClient
 * folder variable and FormSettingStore at it, creates an empty DEV.db, opens CommonInfo's
 * connection with the program's own setting and runs schema.sql. Execute, Scalar and Table all go
 * through that shared static connection, so only one instance can be in use at a time; Dispose
 * closes the connection and deletes the folder.
 */
using System.Data;
using lanroVio;
using Microsoft.Data.SqlClient;

namespace GN_Admin.Tests
{
    /// <summary>A new database built from schema.sql in a folder of its own, with CommonInfo connected to it.</summary>
    public sealed class TestDatabase : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps the folders of successive tests apart.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "gn_admin_" + Guid.NewGuid().ToString("N"));
        /// <summary>The program's own connection setting: its catalog, DEV, is a file in Folder.</summary>
        public string ConnectionString => GN_Admin.Properties.Settings.Default.GNConnStr;

        public TestDatabase()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable(SqlConnection.FolderVariable, Folder);
            FormSettingStore.Folder = Folder;
            // The catalog DEV resolves to this file in Folder, so it is created before the
            // connection opens.
            File.WriteAllBytes(Path.Combine(Folder, "DEV.db"), new byte[0]);
            CommonInfo.ConnectionString = ConnectionString;
            Assert.True(CommonInfo.OpenConnection(true));
            // schema.sql is read from the Database folder of the test binaries' output directory.
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "schema.sql")));
        }

        public int Execute(string sql, params (string name, object value)[] parameters)
        {
            using var cmd = new SqlCommand(sql, CommonInfo.Conn);
            foreach (var (name, value) in parameters)
                cmd.Parameters.AddWithValue(name, value);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>Adds an active account with a password; returns its ID.</summary>
        public int AddUser(string login, string password, string type = "U")
        {
            // Nazwa is set to the login, and the password is stored as F_Login.PasswordHash gives
            // it, in the same form that CheckLogin compares against.
            Execute("INSERT INTO toolSysUzytkownicy (Login, Nazwa, Typ, Haslo) VALUES (@l, @l, @t, @h)", ("@l", login), ("@t", type), ("@h", F_Login.PasswordHash(password)));
            return Convert.ToInt32(Scalar($"SELECT ID FROM toolSysUzytkownicy WHERE Login='{login}'"));
        }

        public object? Scalar(string sql) => CommonInfo.ReturnSingleValueFromSQL(sql);

        public DataTable Table(string sql) => CommonInfo.OpenSQLDataTable(sql, false)!;

        public void Dispose()
        {
            // The connection is closed before the folder holding its database file is deleted.
            CommonInfo.Conn.Close();
            Directory.Delete(Folder, true);
        }
    }
}
