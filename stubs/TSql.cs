// Part of the SQL Server stand-in (see SqlClient.cs): the T-SQL constructs that GN-Administrator
// sends, each carried into SQLite by one small rule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
    static class TSql
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        /// <summary>BACKUP DATABASE [x] TO DISK = @path | 'path' [WITH ...]; group 1 is the target.</summary>
        public static readonly Regex Backup = new Regex(@"^\s*BACKUP\s+DATABASE\s+\S+\s+TO\s+DISK\s*=\s*N?(@\w+|'[^']*')", Options);

        static readonly (Regex pattern, string replacement)[] Rules =
        {
            (new Regex(@"\[dbo\]\.|\bdbo\.", Options), ""),
            (new Regex(@"(?<![\w'])N'", Options), "'"),
            (new Regex(@"\bsys\.(columns|types|indexes|index_columns)\b", Options), "sys_$1"),
            (new Regex(@"\bISNULL\s*\(", Options), "IFNULL("),
            (new Regex(@"\bGETDATE\s*\(\s*\)", Options), "datetime('now', 'localtime')"),
            (new Regex(@"\bCAST\s*\((.+?)\s+AS\s+BIT\s*\)", Options), "CAST(($1) <> 0 AS BIT)"),
            (new Regex(@"\bDATEADD\s*\(\s*(\w+)\s*,", Options), "DATEADD('$1',"),
            (new Regex(@"\bOBJECT_ID\s*\(\s*('(?:[^']|'')*'|@\w+)\s*\)", Options),
                "(SELECT id FROM sysobjects WHERE name = replace(replace(replace(replace($1, '[dbo].', ''), 'dbo.', ''), '[', ''), ']', '') COLLATE NOCASE)"),
            (new Regex(@"\bobject_definition\s*\(\s*([\w.]+)\s*\)", Options), "('(' || $1 || ')')"),
            // a LEFT OUTER JOIN b LEFT OUTER JOIN c ON x ON y: the inner join goes in parentheses.
            (new Regex(@"\bLEFT\s+OUTER\s+JOIN\s+([\w.]+\s+\w+)\s+LEFT\s+OUTER\s+JOIN\s+([\w.]+\s+\w+)\s+ON\s+(.+?)\s+ON\s+", Options),
                "LEFT OUTER JOIN ($1 LEFT OUTER JOIN $2 ON $3) ON "),
        };

        static readonly Regex FromKeyword = new Regex(@"\G\sFROM\s", Options);

        /// <summary>
        /// The rebuilt views hold less than SQL Server's. sys_indexes lists only a primary key, as
        /// index 1, and never any other index.
        /// </summary>
        static readonly Regex Catalog = new Regex(@"\b(sys_\w+|sysobjects)\b", Options);

        /// <summary>SQL Server's catalog views, built from SQLite's own catalog each time a query reads them.</summary>
        const string CatalogScript = @"
DROP TABLE IF EXISTS temp.sysobjects;
CREATE TEMP TABLE sysobjects(id INT, name NVARCHAR(128), xtype NVARCHAR(2));
INSERT INTO sysobjects SELECT rowid, name, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'trigger' THEN 'TR' ELSE 'K' END FROM main.sqlite_master;
DROP TABLE IF EXISTS temp.sys_columns;
CREATE TEMP TABLE sys_columns(object_id INT, name NVARCHAR(128), column_id INT, user_type_id NVARCHAR(128), max_length SMALLINT, is_nullable BIT, default_object_id NVARCHAR(4000), pk INT);
INSERT INTO sys_columns SELECT m.rowid, p.name, p.cid + 1, lower(trim(substr(p.type, 1, instr(p.type || '(', '(') - 1))),
  CASE WHEN instr(p.type, '(') > 0 THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) * (CASE WHEN lower(p.type) LIKE 'n%' THEN 2 ELSE 1 END)
       WHEN lower(p.type) IN ('bit', 'tinyint') THEN 1 WHEN lower(p.type) = 'smallint' THEN 2 WHEN lower(p.type) IN ('int', 'real') THEN 4 ELSE 8 END,
  p.""notnull"" = 0, p.dflt_value, p.pk
  FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table', 'view');
DROP TABLE IF EXISTS temp.sys_types;
CREATE TEMP TABLE sys_types AS SELECT DISTINCT user_type_id, user_type_id AS name FROM sys_columns;
DROP TABLE IF EXISTS temp.sys_indexes;
CREATE TEMP TABLE sys_indexes AS SELECT DISTINCT object_id, 1 AS index_id, 1 AS is_primary_key FROM sys_columns WHERE pk > 0;
DROP TABLE IF EXISTS temp.sys_index_columns;
CREATE TEMP TABLE sys_index_columns AS SELECT object_id, 1 AS index_id, column_id FROM sys_columns WHERE pk > 0;";

        static TSql() => SqliteFunction.RegisterFunction(typeof(DateAdd));

        public static string Translate(string sql, SqliteConnection connection)
        {
            foreach (var (pattern, replacement) in Rules)
                sql = pattern.Replace(sql, replacement);
            if (Catalog.IsMatch(sql))
            {
                using var refresh = connection.CreateCommand();
                refresh.CommandText = CatalogScript;
                refresh.ExecuteNonQuery();
            }
            return ColumnTypes(sql) + sql;
        }

        /// <summary>
        /// SQLite gives an expression column no type, so a SELECT whose top-level columns are a
        /// CAST AS BIT or a DATEADD is prefixed with Mono.Data.Sqlite's TYPES statement, so that
        /// they read back as Boolean and DateTime, as from SQL Server.
        /// </summary>
        static string ColumnTypes(string sql)
        {
            var match = Regex.Match(sql, @"^\s*SELECT\s", Options);
            if (!match.Success) return "";
            var columns = new List<string>();
            int depth = 0, start = match.Length;
            bool quoted = false;
            for (int i = start; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                if (quoted) continue;
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && (c == ',' || FromKeyword.IsMatch(sql, i)))
                {
                    columns.Add(sql.Substring(start, i - start));
                    start = i + 1;
                    if (c != ',') break;
                }
            }
            var types = columns.Select(c => Regex.IsMatch(c, @"^\s*CAST\s*\(.*\s+AS\s+BIT\s*\)", Options) ? "BIT"
                                          : Regex.IsMatch(c, @"\bDATEADD\s*\(", Options) ? "DATETIME" : "").ToList();
            return types.Any(t => t.Length > 0) ? "TYPES " + string.Join(",", types) + ";" : "";
        }

        /// <summary>T-SQL's DATEADD(datepart, number, date); 'y' (dayofyear), like 'd', adds days.</summary>
        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class DateAdd : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
                var date = args[2] is DateTime d ? d : DateTime.Parse(Convert.ToString(args[2], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                int n = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
                // An unknown datepart, like ms or mcs, adds days here. SQL Server adds
                // milliseconds or microseconds for those, and rejects a datepart it does not know.
                switch (Convert.ToString(args[0]).ToLowerInvariant())
                {
                    case "year": case "yy": case "yyyy": return date.AddYears(n);
                    case "quarter": case "qq": case "q": return date.AddMonths(3 * n);
                    case "month": case "mm": case "m": return date.AddMonths(n);
                    case "week": case "wk": case "ww": return date.AddDays(7 * n);
                    case "hour": case "hh": return date.AddHours(n);
                    case "minute": case "mi": case "n": return date.AddMinutes(n);
                    case "second": case "ss": case "s": return date.AddSeconds(n);
                    default: return date.AddDays(n); // dayofyear (y, dy), day (d, dd), weekday (dw, w)
                }
            }
        }
    }
}
