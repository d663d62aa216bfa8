using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>What the whole program shares: the login, the connection, the licence and common helpers.</summary>
    public static class CommonInfo
    {
        public static SqlConnection Conn { get; private set; } = new SqlConnection();
        public static string ConnectionString { get; set; } = "";
        public static string LoginName { get; set; } = "";
        public static string UserName { get; set; } = "";
        public static TypesOfLogin LoginType { get; set; } = TypesOfLogin.User;
        public static DateTime LicenceDateExp { get; set; }
        public static string LicenceNo { get; set; } = "";
        public static string LicenceType { get; set; } = "";
        public static string MachineID { get; set; } = "";

        /// <summary>This program's module; after login the licence's module name.</summary>
        public static string ModuleName { get; set; } = "GN-ADMIN";

        public static string AppVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString(3);

        /// <summary>The current login's row in toolSysSesje, or null before EnsureSessionId.</summary>
        public static string? SessionId { get; private set; }

        /// <summary>Sets the application up and runs the main window that the factory makes.</summary>
        public static void Run(Func<Form> mainFormFactory, bool visualStyles)
        {
            if (visualStyles)
                Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception thrown by an event handler is shown to the user, and the program goes on.
            Application.ThreadException += (_, e) => gnMsgBox.MsgBox.Show(e.Exception.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Run(mainFormFactory());
            ResetSessionId();
            Conn.Close();
        }

        /// <summary>Opens Conn on ConnectionString; false when it cannot, and then, unless silent, the user is told why.</summary>
        public static bool OpenConnection(bool silent)
        {
            Conn.Close();
            Conn = new SqlConnection(ConnectionString);
            try
            {
                Conn.Open();
                return true;
            }
            catch (SqlException ex)
            {
                if (!silent)
                    MessageBox.Show("Nie można połączyć z bazą danych: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>Ends the current session: its row goes, and the next EnsureSessionId starts a new one.</summary>
        public static void ResetSessionId()
        {
            if (SessionId != null && Conn.State == ConnectionState.Open)
            {
                using var cmd = new SqlCommand("DELETE FROM toolSysSesje WHERE IDSesji=@id", Conn);
                cmd.Parameters.AddWithValue("@id", SessionId);
                cmd.ExecuteNonQuery();
            }
            SessionId = null;
        }

        /// <summary>Writes the session row of the current login once; the connection must be open.</summary>
        public static string EnsureSessionId(SqlConnection conn)
        {
            if (SessionId != null)
                return SessionId;
            string id = Guid.NewGuid().ToString();
            using var cmd = new SqlCommand("INSERT INTO toolSysSesje (IDSesji, Login, Komputer, Program, DataStart) VALUES (@id, @login, @komputer, @program, @start)", conn);
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@login", LoginName);
            cmd.Parameters.AddWithValue("@komputer", Environment.MachineName);
            cmd.Parameters.AddWithValue("@program", ModuleName);
            cmd.Parameters.AddWithValue("@start", DateTime.Now);
            cmd.ExecuteNonQuery();
            return SessionId = id;
        }

        public static T? FindFormOpen<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault();

        public static bool FormIsOpen<T>() where T : Form => FindFormOpen<T>() != null;

        public static void DataGridDoubleBuffered(DataGridView grid, bool setting) =>
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(grid, setting, null);

        /// <summary>
        /// Writes the grid to a CSV file, asking for it when fileName is null: its visible columns
        /// (all of them with allColumns), all rows or only the selected ones, with a header line
        /// when withHeader; openAfter opens the file when it is written.
        /// </summary>
        public static void ExtractDatagridToCSV(DataGridView grid, string? fileName = null, bool onlySelectedRows = false, bool withHeader = true, bool allColumns = false, bool openAfter = false)
        {
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => allColumns || c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && (!onlySelectedRows || r.Selected) && r.Visible);
            WriteCSV(fileName, withHeader ? columns.Select(c => c.HeaderText) : null,
                rows.Select(r => columns.Select(c => r.Cells[c.Index].Value)), openAfter);
        }

        /// <summary>Asks for a file and writes the table's rows to it, with a header line.</summary>
        public static void ExtractDataTableToCSV(DataTable? table)
        {
            if (table == null)
                return;
            WriteCSV(null, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName), table.Rows.Cast<DataRow>().Select(r => r.ItemArray), false);
        }

        static void WriteCSV(string? fileName, IEnumerable<string>? header, IEnumerable<IEnumerable<object?>> rows, bool openAfter)
        {
            if (fileName == null)
            {
                using var dialog = new SaveFileDialog { Filter = "Pliki CSV (*.csv)|*.csv|Wszystkie pliki (*.*)|*.*", DefaultExt = "csv" };
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                fileName = dialog.FileName;
            }
            static string Field(object? value)
            {
                string text = value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value) ?? "";
                return text.IndexOfAny(new[] { ';', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
            }
            var lines = new List<string>();
            if (header != null)
                lines.Add(string.Join(";", header.Select(Field)));
            lines.AddRange(rows.Select(r => string.Join(";", r.Select(Field))));
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
            if (openAfter)
                System.Diagnostics.Process.Start(fileName);
        }

        /// <summary>The rows of the query, or null after an SQL error, which the user is shown unless silent.</summary>
        public static DataTable? OpenSQLDataTable(string sql, bool silent)
        {
            try
            {
                var table = new DataTable();
                using var cmd = new SqlCommand(sql, Conn);
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            }
            catch (SqlException ex)
            {
                if (!silent)
                    SQLErrorHandlerMsg(ex);
                return null;
            }
        }

        public static object? ReturnSingleValueFromSQL(string sql)
        {
            using var cmd = new SqlCommand(sql, Conn);
            return cmd.ExecuteScalar();
        }

        public static void SQLErrorHandlerMsg(SqlException ex) =>
            MessageBox.Show("Opis: " + ex.Message + "\nNumer błędu: " + ex.Number + "\nŹródło: " + ex.Source, "Błąd SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
