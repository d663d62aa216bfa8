/*
 * Checks the SQLMethods catalog helpers against the test database's toolSysUzytkownicy table. The
 * helpers take no connection argument, and each test opens a TestDatabase before calling them.
 */
using GN_Admin.Common_methods;

namespace GN_Admin.Tests
{
    public class SqlMethodsTests
    {
        [Fact]
        public void Tables_and_columns_are_found_in_the_catalog()
        {
            using var db = new TestDatabase();
            Assert.True(SQLMethods.CheckIfTableExists("toolSysUzytkownicy"));
            Assert.False(SQLMethods.CheckIfTableExists("brak"));
            Assert.True(SQLMethods.CheckIfColumnExists("toolSysUzytkownicy", "Login"));
            Assert.False(SQLMethods.CheckIfColumnExists("toolSysUzytkownicy", "Brak"));
            // An empty column name gives false, and a NULL result comes back as null, not DBNull.
            Assert.False(SQLMethods.CheckIfColumnExists("toolSysUzytkownicy", ""));
            Assert.Null(SQLMethods.ReturnSingleValue("SELECT NULL"));
        }

        [Fact]
        public void GetTablePropertiesQuery_gives_lengths_and_the_primary_key()
        {
            using var db = new TestDatabase();
            // The result's DataSource is a DataTable with one row per table column, keyed here by
            // Nazwa kolumny.
            var rows = ((System.Data.DataTable)SQLMethods.GetTablePropertiesQuery("dbo.toolSysUzytkownicy").DataSource).Rows
                .Cast<System.Data.DataRow>().ToDictionary(r => (string)r["Nazwa kolumny"]);
            Assert.Equal("nvarchar", rows["Login"]["Typ"]);
            Assert.Equal(100, Convert.ToInt32(rows["Login"]["Długość"]));
            // Primary key is 1 for ID and 0 for other columns, and Allow null holds a bool.
            Assert.Equal(1, Convert.ToInt32(rows["ID"]["Primary key"]));
            Assert.Equal(0, Convert.ToInt32(rows["Login"]["Primary key"]));
            Assert.False((bool)rows["Login"]["Allow null"]);
            Assert.True((bool)rows["Nazwa"]["Allow null"]);
        }

        [Fact]
        public void GetDefaultValues_lists_the_columns_with_a_default()
        {
            using var db = new TestDatabase();
            var defaults = SQLMethods.GetDefaultValues("toolSysUzytkownicy").Rows.Cast<System.Data.DataRow>()
                .ToDictionary(r => (string)r["Name"], r => (string)r["definition"]);
            // Definitions come back as the catalog text, including parentheses and quotes.
            Assert.Equal("(254)", defaults["DniTygodnia"]);
            Assert.Equal("('U')", defaults["Typ"]);
            Assert.False(defaults.ContainsKey("Login"));
        }
    }
}
