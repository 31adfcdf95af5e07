// Stand-in for System.Data.OleDb with the Microsoft Jet OLE DB provider, which run on Windows
// only. It holds just the members that DataCenter calls and hands the storage and the SQL to
// SQLite (Microsoft.Data.Sqlite): the file is the connection string's Data Source, created on its
// first Open from the schema script beside it (same name, ending .sql); parameters are bound by
// position, as OLE DB does; Jet's "select top N", now() and dateadd('n', number, date) run as given.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        BigInt = 20,
        Integer = 3,
        VarChar = 200
    }

    public sealed class OleDbParameter
    {
        // The name takes no part in binding: the n-th parameter fills the n-th placeholder.
        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>
        /// The type is ignored in this stub and the value starts as null, which binds as DBNull.
        /// OleDb's Add(name, type) gives the parameter that OleDbType.
        /// </summary>
        public OleDbParameter Add(string name, OleDbType type)
        {
            return AddWithValue(name, null);
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter parameter = new OleDbParameter(name, value);
            items.Add(parameter);
            return parameter;
        }

        public void AddRange(OleDbParameter[] values)
        {
            items.AddRange(values);
        }

        internal int Count
        {
            get { return items.Count; }
        }
    }

    public sealed class OleDbConnection : IDisposable
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly string connectionString;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State { get; private set; }

        internal SqliteConnection Sqlite { get; private set; }

        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Conn.Connstr joins its folders with a backslash, as Windows does.
            string path = ((string)builder["Data Source"]).Replace('\\', '/');
            string schema = File.Exists(path) ? null : File.ReadAllText(Path.ChangeExtension(path, ".sql"));
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
            Sqlite.Open();
            // now() returns text in this stub, while Jet's now() returns a date/time value.
            Sqlite.CreateFunction("now", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
            Sqlite.CreateFunction("dateadd", (string interval, double number, string date) =>
            {
                if (interval != "n")
                {
                    throw new NotSupportedException("dateadd interval " + interval);
                }
                return DateTime.Parse(date, CultureInfo.InvariantCulture).AddMinutes(number)
                    .ToString(DateFormat, CultureInfo.InvariantCulture);
            });
            if (schema != null)
            {
                using (SqliteCommand create = new SqliteCommand(schema, Sqlite))
                {
                    create.ExecuteNonQuery();
                }
            }
            State = ConnectionState.Open;
        }

        public void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Dispose();
                Sqlite = null;
            }
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private readonly string text;
        private readonly OleDbConnection connection;

        public OleDbCommand(string text, OleDbConnection connection)
        {
            this.text = text;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
        }

        // Each placeholder outside quoted text, "?" or "@name", becomes @p0, @p1, ... in the order
        // it stands, and takes the parameter at that position.
        internal SqliteCommand ToSqlite()
        {
            StringBuilder sql = new StringBuilder();
            int placeholders = 0;
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    quote = c == quote ? '\0' : quote;
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '?' || c == '@')
                {
                    while (c == '@' && i + 1 < text.Length && (char.IsLetterOrDigit(text[i + 1]) || text[i + 1] == '_'))
                    {
                        i++;
                    }
                    sql.Append("@p").Append(placeholders++);
                    continue;
                }
                sql.Append(c);
            }
            string result = sql.ToString();
            Match top = Top.Match(result);
            if (top.Success)
            {
                result = "select " + result.Substring(top.Length) + " limit " + top.Groups[1].Value;
            }
            SqliteCommand command = new SqliteCommand(result, connection.Sqlite);
            for (int i = 0; i < Parameters.Count; i++)
            {
                command.Parameters.AddWithValue("@p" + i, Parameters[i].Value ?? DBNull.Value);
            }
            return command;
        }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(string text, OleDbConnection connection)
        {
            command = new OleDbCommand(text, connection);
        }

        /// <summary>
        /// DbDataAdapter.Fill opens a closed connection for the fill and closes it afterwards. This
        /// stub reads through the connection's SQLite link as it stands, so the connection must
        /// already be open.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            // A new table named Table is always added, so a second Fill into the same DataSet
            // throws on the duplicate name. The real Fill loads the existing Table instead.
            DataTable table = new DataTable("Table");
            using (SqliteCommand sqlite = command.ToSqlite())
            using (SqliteDataReader reader = sqlite.ExecuteReader())
            {
                table.Load(reader);
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        public void Dispose()
        {
        }
    }
}
