// Stand-in for the Oracle client library (System.Data.OracleClient). There is no Oracle server
// here: these classes hand on to MySqlConnector and a MariaDB server in Oracle mode. They read
// HOST, PORT, SERVICE_NAME, User ID and Password from the Oracle connect string, and translate
// only the Oracle forms that the project's SQL uses and MariaDB lacks: ":name" parameters,
// "DELETE FROM <table> <alias> WHERE", "SYSDATE - n" (days) and "--" comments with no space after
// them. Only the members the project calls.
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OracleClient
{
    /// <summary>
    /// Only four of the real OracleType values exist here, and each is mapped to one MySqlDbType in
    /// the OracleParameter constructor.
    /// </summary>
    public enum OracleType { VarChar, Number, DateTime, Blob }

    public sealed class OracleConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public OracleConnection(string connectionString)
        {
            Inner = new MySqlConnection(Translate(connectionString));
        }

        /// <summary>
        /// The real client resolves Data Source through Oracle networking; this stub only picks
        /// HOST, PORT and SERVICE_NAME out of it and drops every key other than data source, user
        /// id and password.
        /// </summary>
        internal static string Translate(string oracle)
        {
            string Find(string key, string text)
            {
                Match m = Regex.Match(text, @"\(\s*" + key + @"\s*=\s*([^)\s]+)\s*\)", RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value : "";
            }
            var b = new MySqlConnectionStringBuilder();
            foreach (string part in oracle.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim().ToLowerInvariant();
                string value = part.Substring(eq + 1).Trim();
                if (key == "data source")
                {
                    b.Server = Find("HOST", value);
                    string port = Find("PORT", value);
                    if (port != "") b.Port = uint.Parse(port);
                    b.Database = Find("SERVICE_NAME", value).ToLowerInvariant();
                }
                else if (key == "user id") b.UserID = value;
                else if (key == "password") b.Password = value;
            }
            b.AllowUserVariables = true;
            b.CharacterSet = "utf8mb4";
            return b.ConnectionString;
        }

        public ConnectionState State { get { return Inner.State; } }
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
        public OracleCommand CreateCommand() { return new OracleCommand("", this); }
        public OracleTransaction BeginTransaction() { return new OracleTransaction(Inner.BeginTransaction()); }
    }

    public sealed class OracleTransaction : IDisposable
    {
        internal readonly MySqlTransaction Inner;
        internal OracleTransaction(MySqlTransaction inner) { Inner = inner; }
        public void Commit() { Inner.Commit(); }
        public void Rollback() { Inner.Rollback(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class OracleParameter
    {
        internal readonly MySqlParameter Inner;
        internal OracleParameter(MySqlParameter inner) { Inner = inner; }
        public OracleParameter(string name, OracleType type, int size)
        {
            Inner = new MySqlParameter(OracleCommand.ParameterNameOf(name), type == OracleType.Number ? MySqlDbType.Decimal
                : type == OracleType.DateTime ? MySqlDbType.DateTime
                : type == OracleType.Blob ? MySqlDbType.LongBlob : MySqlDbType.VarChar, size);
        }
        public ParameterDirection Direction { get { return Inner.Direction; } set { Inner.Direction = value; } }
        public object Value { get { return Inner.Value; } set { Inner.Value = value; } }
    }

    public sealed class OracleParameterCollection
    {
        internal readonly MySqlParameterCollection Inner;
        internal OracleParameterCollection(MySqlParameterCollection inner) { Inner = inner; }
        public OracleParameter Add(OracleParameter p) { Inner.Add(p.Inner); return p; }
        public OracleParameter AddWithValue(string name, object value)
        {
            return Add(new OracleParameter(new MySqlParameter(OracleCommand.ParameterNameOf(name), value ?? DBNull.Value)));
        }
        public void Clear() { Inner.Clear(); }
    }

    public sealed class OracleCommand : IDisposable
    {
        internal readonly MySqlCommand Inner = new MySqlCommand();
        private OracleConnection connection;
        private string text = "";

        public OracleCommand(string commandText, OracleConnection connection)
        {
            Connection = connection;
            CommandText = commandText;
            Parameters = new OracleParameterCollection(Inner.Parameters);
        }

        public OracleConnection Connection
        {
            get { return connection; }
            set { connection = value; Inner.Connection = value == null ? null : value.Inner; }
        }
        /// <summary>
        /// This property is write-only here, whereas the real OracleCommand.Transaction can also be
        /// read.
        /// </summary>
        public OracleTransaction Transaction { set { Inner.Transaction = value == null ? null : value.Inner; } }
        public string CommandText { get { return text; } set { text = value ?? ""; Inner.CommandText = TranslateSql(text); } }
        public CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }
        public int CommandTimeout { get { return Inner.CommandTimeout; } set { Inner.CommandTimeout = value; } }
        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }
        public object ExecuteScalar() { return Inner.ExecuteScalar(); }
        public OracleDataReader ExecuteReader() { return new OracleDataReader(Inner.ExecuteReader()); }
        public void Dispose() { Inner.Dispose(); }

        internal static string ParameterNameOf(string name)
        {
            return name.StartsWith(":") ? "@" + name.Substring(1) : name;
        }

        /// <summary>Rewrites the Oracle forms MariaDB lacks, leaving quoted text as it is.</summary>
        internal static string TranslateSql(string sql)
        {
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                if (!quoted && c == ':' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_'))
                    c = '@';
                sb.Append(c);
                // Oracle takes "--" as a comment with or without a space after it; MariaDB needs the space.
                if (!quoted && c == '-' && i > 0 && sql[i - 1] == '-' && i + 1 < sql.Length && !char.IsWhiteSpace(sql[i + 1]))
                    sb.Append(' ');
            }
            string s = sb.ToString();
            // For example, "DELETE FROM T_LOG l WHERE l.ID = @id" becomes "DELETE l FROM T_LOG l
            // WHERE l.ID = @id", the multi-table form that MariaDB accepts with an alias.
            s = Regex.Replace(s, @"^\s*DELETE\s+FROM\s+(\w+)\s+(?!WHERE\b)(\w+)\s+WHERE\b", "DELETE $2 FROM $1 $2 WHERE", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bSYSDATE\s*-\s*(\d+(\.\d+)?)", "SYSDATE - INTERVAL $1 DAY", RegexOptions.IgnoreCase);
            return s;
        }
    }

    public sealed class OracleDataReader : IDisposable
    {
        private readonly DbDataReader inner;
        internal OracleDataReader(DbDataReader inner) { this.inner = inner; }
        public bool Read() { return inner.Read(); }
        public object this[int i] { get { return inner[i]; } }
        public object this[string name] { get { return inner[name]; } }
        public int FieldCount { get { return inner.FieldCount; } }
        public string GetName(int i) { return inner.GetName(i); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class OracleDataAdapter : IDisposable
    {
        private readonly MySqlDataAdapter inner;
        public OracleDataAdapter(OracleCommand selectCommand) { inner = new MySqlDataAdapter(selectCommand.Inner); }
        public int Fill(DataSet dataSet) { return inner.Fill(dataSet); }
        public void Dispose() { inner.Dispose(); }
    }
}
