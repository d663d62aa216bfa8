/*
 * Groups static WinForms helpers: choosing and reading a text file, showing grey placeholder text
 * in a TextBox, and running SQL against the shared connection CommonInfo.Conn. PickAndReadFile
 * passes the dialog's path straight to ReadFile, so a cancelled dialog yields "" and the result
 * (false, ""). The adapter-based SQL helpers let Fill open and close the connection when it is
 * closed. The ExecuteScalar-based helpers need the connection already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Data.SqlClient;
using lanroVio;

namespace GN_Admin.Common_methods
{
    public static class PickFile
    {
        public static Tuple<bool, string> PickAndReadFile(string WindowTitle, string InitialDirectory, string FileFilter)
        {
            return ReadFile(MenuDialog(WindowTitle, InitialDirectory, FileFilter));
        }
        /// <summary>
        /// Returns "" when the dialog is cancelled or closed without choosing a file.
        /// </summary>
        public static string MenuDialog(string WindowTitle, string InitialDirectory, string FileFilter)
        {
            string fileName = "";
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = WindowTitle,
                Filter = FileFilter
            };

            // An empty string opens the dialog on the user's desktop; any other value, null
            // included, is given to the dialog as it is.
            openFileDialog.InitialDirectory = InitialDirectory == "" ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop) : InitialDirectory;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = openFileDialog.FileName;
            }
            return fileName;
        }
        /// <summary>
        /// Item1 tells whether the file existed and Item2 holds its full text. An empty file gives
        /// (true, ""), so only Item1 separates that case from a missing file.
        /// </summary>
        public static Tuple<bool, string> ReadFile(string PathToFile)
        {
            string readText = "";
            bool status;

            // Sprawdza czy plik istnieje
            if (File.Exists(PathToFile))
            {
                // With no encoding given, StreamReader detects a byte order mark and otherwise
                // reads the file as UTF-8.
                using (StreamReader sr = new StreamReader(PathToFile))
                {
                    readText = sr.ReadToEnd();
                    status = true;
                }
            }
            else
            {
                status = false;
            }
            return Tuple.Create(status, readText);
        }
    }
    public static class Placeholder
    {
        /// <summary>
        /// The placeholder is stored in Text itself, so while it shows, Text returns the
        /// placeholder and callers must compare against it. Each call attaches a new pair of focus
        /// handlers.
        /// </summary>
        public static void AddPlaceHolder(TextBox TextBox, string PlaceHolderText)
        {
            if (TextBox.Text == "")
            {
                TextBox.ForeColor = System.Drawing.Color.Gray;
                TextBox.Text = PlaceHolderText;
            }
            TextBox.GotFocus += (_, _) => TextBoxFocus(TextBox, PlaceHolderText);
            TextBox.LostFocus += (_, _) => TextBoxFocusOut(TextBox, PlaceHolderText);
        }
        /// <summary>
        /// Text equal to the placeholder is treated as the placeholder, so a user value that
        /// matches it exactly is cleared on the next focus.
        /// </summary>
        public static void TextBoxFocus(TextBox TextBox, string PlaceHolderText)
        {
            if (TextBox.Text == PlaceHolderText)
            {
                TextBox.Text = "";
                TextBox.ForeColor = System.Drawing.Color.Black;
            }
        }
        public static void TextBoxFocusOut(TextBox TextBox, string PlaceHolderText)
        {
            // Only an empty box gets the placeholder back; whitespace counts as content.
            if (TextBox.Text == "")
            {
                TextBox.Text = PlaceHolderText;
                TextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
    public static class SQLMethods
    {
        public static BindingSource ReturnBindingSoruce(string query)
        {
            using (SqlCommand cmd = new SqlCommand(query, CommonInfo.Conn))
            {
                BindingSource bindingSource = new BindingSource();
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // AddWithKey copies the primary key from the result schema into the DataTable, so
                // Rows.Find works and key constraints apply to edits made through the
                // BindingSource.
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sda.Fill(dt);
                bindingSource.DataSource = dt;
                return bindingSource;
            }
        }
        public static DataTable ReturnDataTable(string query)
        {
            using (SqlCommand cmd = new SqlCommand(query, CommonInfo.Conn))
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sda.Fill(dt);
                return dt;
            }
        }
        public static List<string> ReturnSingleColumn(string query)
        {
            List<String> ListToReturn = new List<String>();
            using (SqlCommand cmd = new SqlCommand(query, CommonInfo.Conn))
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sda.Fill(dt);

                foreach (var row in dt.AsEnumerable().ToList())
                {
                    // Joins each row's cells with commas, so multi-column rows merge: (1, "a")
                    // becomes "1,a", and a NULL cell adds an empty piece, so (1, NULL) becomes
                    // "1,".
                    ListToReturn.Add(string.Join(",", row.ItemArray));
                }
            }
            return ListToReturn;
        }
        public static string ReturnSingleValue(string query)
        {
            string value;
            using (SqlCommand cmd = new SqlCommand(query, CommonInfo.Conn))
            {
                // The cast throws if the first cell is not a string, for example an int. It gives
                // null when there are no rows or the cell is NULL.
                object result = cmd.ExecuteScalar();
                value = result == DBNull.Value ? null : (string)result;
            }
            return value;
        }
        public static BindingSource GetTablePropertiesQuery(string TableName)
        {
            // The inner join between index_columns and indexes keeps only primary-key indexes, and
            // that pair is outer-joined to each column. Non-key columns therefore get NULL, which
            // ISNULL turns into 0. A null TableName concatenates as empty, giving OBJECT_ID('')
            // and no rows.
            return ReturnBindingSoruce(" \r\n                SELECT \r\n                    c.name 'Nazwa kolumny',\r\n                    t.Name 'Typ',\r\n                    c.max_length 'Długość',\r\n                    c.is_nullable 'Allow null',\r\n                    ISNULL(i.is_primary_key, 0) 'Primary key'\r\n                FROM    \r\n                    sys.columns c\r\n                INNER JOIN \r\n                    sys.types t ON c.user_type_id = t.user_type_id\r\n                LEFT OUTER JOIN \r\n                    sys.index_columns ic  \r\n                LEFT OUTER JOIN \r\n                    sys.indexes i ON ic.object_id = i.object_id AND ic.index_id = i.index_id ON ic.object_id = c.object_id AND ic.column_id = c.column_id AND i.is_primary_key=1\r\n                WHERE\r\n                    c.object_id = OBJECT_ID('" + TableName?.Replace("'", "''") + "')");
        }
        public static DataTable GetDefaultValues(string TableName)
        {
            // Returns one row for each column that has a default, with the default's SQL text in
            // definition.
            return SQLMethods.ReturnDataTable("\r\n                SELECT Name, object_definition(default_object_id) AS definition\r\n                FROM sys.columns\r\n                WHERE   object_id = object_id('" + TableName?.Replace("'", "''") + "')  and object_definition(default_object_id) is not null");
        }
        public static int GetAmountOfRows(string TableName)
        {
            int rowCount;
            // The name is sent as a parameter, and QUOTENAME rebuilds it as [schema].[name] for
            // the dynamic COUNT. An unknown name makes RAISERROR at severity 16 reach the caller
            // as a SqlException.
            const string countQuery =
                "DECLARE @name nvarchar(max) = QUOTENAME(OBJECT_SCHEMA_NAME(OBJECT_ID(@table))) + N'.' + QUOTENAME(OBJECT_NAME(OBJECT_ID(@table)));\r\n" +
                "IF @name IS NULL BEGIN RAISERROR(N'Invalid object name ''%s''.', 16, 1, @table); RETURN; END\r\n" +
                "DECLARE @sql nvarchar(max) = N'SELECT COUNT(*) FROM ' + @name;\r\n" +
                "EXEC sp_executesql @sql;";
            using (SqlCommand cmd = new SqlCommand(countQuery, CommonInfo.Conn))
            {
                // Size -1 declares nvarchar(max). A null name is sent as DBNull.
                cmd.Parameters.Add("@table", SqlDbType.NVarChar, -1).Value = (object)TableName ?? DBNull.Value;
                // COUNT(*) returns int, so the cast holds; a row count beyond int range fails on
                // the server instead.
                rowCount = (int)cmd.ExecuteScalar();
            }
            return rowCount;
        }
        public static string ReturnSQLMethod(string method)
        {
            // For example, "GETDATE()" runs "select GETDATE()". The result is null when no row
            // comes back, and "" when the value is NULL, because DBNull.ToString() returns an
            // empty string.
            using (SqlCommand cmd = new SqlCommand("select " + method, CommonInfo.Conn))
            { 
                return cmd.ExecuteScalar()?.ToString();
            }
        }
        public static bool CheckIfColumnExists(string tableName, string columnName)
        {
            // Empty names return false without running a query; a null name does not match this
            // check.
            if (tableName == "" || columnName == "") { return false; }
            if (Convert.ToInt32(CommonInfo.ReturnSingleValueFromSQL($"SELECT count(*) FROM sys.columns WHERE Name = '{columnName?.Replace("'", "''")}' AND Object_ID = Object_ID('{tableName?.Replace("'", "''")}')")) > 0)
            {
                return true;
            }
            else { return false; }
        }
        public static bool CheckIfTableExists(string tableName)
        {
            if (tableName == "") { return false; }
            int exists = 0;
            // The lookup only covers the dbo schema, with the name wrapped in brackets, and the
            // count by object id is 0 or 1.
            using (SqlCommand cmd = new SqlCommand("SELECT count(*) as IsExists FROM dbo.sysobjects where id = object_id('[dbo].[" + tableName?.Replace("'", "''") + "]')", CommonInfo.Conn))
            {
                // On a query error the message is shown and the error is passed on, so a failed
                // query is not taken for a missing table.
                try { exists = (int)cmd.ExecuteScalar(); } catch (Exception ex) { MessageBox.Show(ex.Message); throw; }
            }
            if (exists == 1) { return true; } else { return false; }
        }
    }
}
