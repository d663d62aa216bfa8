using System.Data;
using lanroVio;
using Microsoft.Data.SqlClient;

namespace GN_Admin.Tests
{
    /// <summary>A new database built from schema.sql in a folder of its own, with CommonInfo connected to it.</summary>
    public sealed class TestDatabase : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "gn_admin_" + Guid.NewGuid().ToString("N"));
        public string ConnectionString => "Data Source=localhost;Initial Catalog=TEST;User ID=sa;Password=x";

        public TestDatabase()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable(SqlConnection.FolderVariable, Folder);
            File.WriteAllBytes(Path.Combine(Folder, "TEST.db"), new byte[0]);
            CommonInfo.ConnectionString = ConnectionString;
            Assert.True(CommonInfo.OpenConnection(true));
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "schema.sql")));
        }

        public int Execute(string sql, params (string name, object value)[] parameters)
        {
            using var cmd = new SqlCommand(sql, CommonInfo.Conn);
            foreach (var (name, value) in parameters)
                cmd.Parameters.AddWithValue(name, value);
            return cmd.ExecuteNonQuery();
        }

        public object? Scalar(string sql) => CommonInfo.ReturnSingleValueFromSQL(sql);

        public DataTable Table(string sql) => CommonInfo.OpenSQLDataTable(sql, false)!;

        public void Dispose()
        {
            CommonInfo.Conn.Close();
            Directory.Delete(Folder, true);
        }
    }
}
