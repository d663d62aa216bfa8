using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>
    /// A window's place and size, kept per user in a file named after the window; and the
    /// program's system variables in the database table toolSysZmienne.
    /// </summary>
    public class FormSettingStore
    {
        /// <summary>Where the windows' settings are kept.</summary>
        public static string Folder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GN_Admin");

        readonly string _formName;

        public FormSettingStore(string formName)
        {
            _formName = formName;
        }

        string FilePath => Path.Combine(Folder, _formName + ".txt");

        /// <summary>Puts the window where and as large as it was saved; nothing when nothing was saved.</summary>
        public void ApplySettings(Form form)
        {
            if (!File.Exists(FilePath))
                return;
            string[] values = File.ReadAllText(FilePath).Split(';');
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]));
            form.WindowState = values[4] == nameof(FormWindowState.Maximized) ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        public void SaveSettings(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FilePath, $"{bounds.X};{bounds.Y};{bounds.Width};{bounds.Height};{form.WindowState}");
        }

        /// <summary>The stored value of a system variable, or defaultValue when none is stored.</summary>
        public static string GetSysVarsText(string section, string application, string key, string connStr, string defaultValue)
        {
            using var conn = new SqlConnection(connStr);
            conn.Open();
            using var cmd = new SqlCommand("SELECT Wartosc FROM toolSysZmienne WHERE Sekcja=@sekcja AND Aplikacja=@aplikacja AND Klucz=@klucz", conn);
            cmd.Parameters.AddWithValue("@sekcja", section);
            cmd.Parameters.AddWithValue("@aplikacja", application);
            cmd.Parameters.AddWithValue("@klucz", key);
            return cmd.ExecuteScalar() is string value ? value : defaultValue;
        }

        /// <summary>Stores a system variable's value with its description, adding the variable when missing.</summary>
        public static void SetSysVarsText(string section, string application, string key, string description, string connStr, string value)
        {
            using var conn = new SqlConnection(connStr);
            conn.Open();
            using var cmd = new SqlCommand("UPDATE toolSysZmienne SET Opis=@opis, Wartosc=@wartosc WHERE Sekcja=@sekcja AND Aplikacja=@aplikacja AND Klucz=@klucz", conn);
            cmd.Parameters.AddWithValue("@sekcja", section);
            cmd.Parameters.AddWithValue("@aplikacja", application);
            cmd.Parameters.AddWithValue("@klucz", key);
            cmd.Parameters.AddWithValue("@opis", description);
            cmd.Parameters.AddWithValue("@wartosc", value);
            if (cmd.ExecuteNonQuery() == 0)
            {
                cmd.CommandText = "INSERT INTO toolSysZmienne (Sekcja, Aplikacja, Klucz, Opis, Wartosc) VALUES (@sekcja, @aplikacja, @klucz, @opis, @wartosc)";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
