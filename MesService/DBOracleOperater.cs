/*
 * Wraps all Oracle access for the service in one process-wide instance. Every public query or
 * command takes the same static lock and gets the shared connection from OracleConnManager. It
 * then builds a command with a 360-second timeout, binds any Hashtable entries as named
 * parameters, and executes. Reads come back as a DataTable, a single cell, or a yes/no for row
 * existence; writes return the affected row count. AddObject builds an insert by reflection, and
 * CallPrc runs stored procedures with varchar outputs. The last method only renders DataTable rows
 * as literal INSERT text, which callers then pass to ExcuteSQL.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.Reflection;

namespace MesService
{
    /// <summary>
    /// Oracle 数据库操作类, DBSqlOperater 的 Oracle 版本, 使用 OracleConnManager 的共享连接。
    /// 监听线程与定时器会同时访问数据库, 每个操作在同一把锁内完成。
    /// </summary>
    class DBOracleOperater
    {
        /// <summary>
        /// Lazily created single instance; GetInstance creates it on first use and returns the same
        /// object afterwards.
        /// </summary>
        private static DBOracleOperater db = null;
        /// <summary>
        /// One lock guards both instance creation and every database call, so commands from any
        /// thread run one at a time over the shared connection and the Conn field.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Holds whichever connection OracleConnManager handed out most recently; GetCommand
        /// overwrites it on each call, so it is only meaningful inside the lock.
        /// </summary>
        private OracleConnection Conn;
        /// <summary>
        /// Command timeout in seconds, applied to every command built by GetCommand.
        /// </summary>
        private int _TimeOut = 360;
        /// <summary> 
        /// 类构造函数，创建类的新实例 
        /// </summary> 
        private DBOracleOperater()
        {
        }
        /// <summary> 
        /// 获取本类实例
        /// </summary> 
        public static DBOracleOperater GetInstance()
        {
            // Locking here means concurrent first callers still end up with one instance.
            lock (_lock)
            {
                if (db == null)
                {
                    db = new DBOracleOperater();
                }
                return db;
            }
        }
        /// <summary> 
        /// 打开数据库 
        /// </summary> 
        private OracleConnection GetConn()
        {
            // The connection belongs to OracleConnManager; this class never closes it and only
            // disposes the commands, readers and adapters it creates.
            Conn = OracleConnManager.GetCon();
            return Conn;
        }

        private OracleCommand GetCommand(string sql)
        {
            // Must run while the caller holds _lock, because it rewrites the shared Conn field
            // before creating the command from it.
            GetConn();
            OracleCommand cmd = Conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandTimeout = _TimeOut;
            // When the manager has a transaction open, the command joins it so its work commits or
            // rolls back together with the rest of that transaction.
            if (OracleConnManager.transaction != null) cmd.Transaction = OracleConnManager.transaction;///增加了事物处理
            return cmd;
        }

        public int ExcuteSQL(string sql)
        {
            // An empty Hashtable means no parameters are bound, so the SQL text runs as is.
            return ExcuteSQL(sql, new Hashtable());
        }

        /// <summary>
        /// 带参数执行, _InputParams 为参数名(:名称)及值
        /// </summary>
        public int ExcuteSQL(string sql, Hashtable _InputParams)
        {
            lock (_lock)
            {
                using (OracleCommand cmd = GetCommand(sql))
                {
                    foreach (DictionaryEntry de in _InputParams)
                    {
                        // The key's text is used unchanged as the parameter name, so it must match
                        // the placeholder written in the SQL.
                        cmd.Parameters.AddWithValue(de.Key + "", de.Value);
                    }
                    // Returns the affected-row count from ExecuteNonQuery; callers test it against
                    // zero to detect "no row matched".
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public DataTable SelectDataBase(string sql)
        {
            return SelectDataBase(sql, new Hashtable());
        }

        /// <summary>
        /// 带参数查询, _InputParams 为参数名(:名称)及值
        /// </summary>
        public DataTable SelectDataBase(string sql, Hashtable _InputParams)
        {
            lock (_lock)
            {
                // The adapter fills a DataSet, and only its first table is returned.
                DataSet DS = new DataSet();
                using (OracleCommand cmd = GetCommand(sql))
                using (OracleDataAdapter dataAdapter = new OracleDataAdapter(cmd))
                {
                    foreach (DictionaryEntry de in _InputParams)
                    {
                        cmd.Parameters.AddWithValue(de.Key + "", de.Value);
                    }
                    // For a select that matches nothing, Fill still produces a table with the
                    // column schema and zero rows.
                    dataAdapter.Fill(DS);
                }
                return DS.Tables[0];
            }
        }

        public bool CheckSQL(string sql)
        {
            lock (_lock)
            {
                using (OracleCommand cmd = GetCommand(sql))
                using (OracleDataReader reader = cmd.ExecuteReader())
                {
                    // True as soon as one row exists; the row's values are never read.
                    return reader.Read();
                }
            }
        }

        /// <summary> 
        /// 取出结果集中第一行第一列的数据对象
        /// </summary> 
        public object GetColumnObject(string sql)
        {
            // Defaults to the first column.
            return GetColumnObject(sql, 0);
        }

        public object GetColumnObject(string sql, int ColIndex)
        {
            lock (_lock)
            {
                using (OracleCommand cmd = GetCommand(sql))
                using (OracleDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Returns the raw provider value, which is DBNull.Value when the cell is
                        // null; plain null comes back only when the query returns no row at all.
                        return reader[ColIndex];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 按对象的类名作表名、属性名作列名插入一行
        /// </summary>
        public bool AddObject(object obj)
        {
            // A null object returns false without touching the database.
            if (null == obj) return false;
            lock (_lock)
            {
                Type type = obj.GetType();
                // Every public property becomes a column, and the class name is used as the table
                // name.
                PropertyInfo[] pInfo = type.GetProperties();
                string strCols = "";
                string pmCols = "";
                foreach (PropertyInfo pi in pInfo)
                {
                    strCols += pi.Name + ",";
                    pmCols += ":" + pi.Name + ",";
                }
                // Example: a class T with properties A and B gives "insert into T ( A,B ) values
                // (:A,:B ) ". A type with no public properties leaves strCols empty, and
                // Substring(0, -1) then throws.
                string strSql = "insert into " + type.Name + " ( " +
                                strCols.Substring(0, strCols.Length - 1) + " ) values (" +
                                pmCols.Substring(0, pmCols.Length - 1) + " ) ";
                using (OracleCommand cmd = GetCommand(strSql))
                {
                    foreach (PropertyInfo pi in pInfo)
                    {
                        // Null property values are bound as DBNull.Value so they are stored as SQL
                        // NULL.
                        cmd.Parameters.AddWithValue(":" + pi.Name, pi.GetValue(obj, null) ?? DBNull.Value);
                    }
                    cmd.ExecuteNonQuery();
                }
                // True whenever the insert did not throw; database errors surface as exceptions,
                // not as false.
                return true;
            }
        }

        /// <summary>
        /// 调用存储过程, _InputParams 为输入参数名及值, 按 _OutputResults 的顺序返回输出参数的值
        /// </summary>
        public string[] CallPrc(string _ProcName, string[] _OutputResults, Hashtable _InputParams)
        {
            lock (_lock)
            {
                using (OracleCommand cmd = GetCommand(_ProcName))
                {
                    // With StoredProcedure, the sql argument is taken as the procedure name rather
                    // than a statement.
                    cmd.CommandType = CommandType.StoredProcedure;
                    foreach (DictionaryEntry de in _InputParams)
                    {
                        cmd.Parameters.AddWithValue(de.Key + "", de.Value);
                    }
                    OracleParameter[] outs = new OracleParameter[_OutputResults.Length];
                    for (int i = 0; i < _OutputResults.Length; i++)
                    {
                        // Each output is declared as VarChar of size 4000, named from
                        // _OutputResults and added after the inputs.
                        outs[i] = cmd.Parameters.Add(new OracleParameter(_OutputResults[i], OracleType.VarChar, 4000));
                        outs[i].Direction = ParameterDirection.Output;
                    }
                    cmd.ExecuteNonQuery();
                    string[] ReturnValues = new string[_OutputResults.Length];
                    for (int i = 0; i < outs.Length; i++)
                    {
                        // Appending "" turns both null and DBNull into an empty string.
                        ReturnValues[i] = outs[i].Value + "";
                    }
                    // Values come back in the same order as the names in _OutputResults.
                    return ReturnValues;
                }
            }
        }

        /// <summary>
        /// 根据 DataTable 的行生成插入 tableName 的 SQL 语句, 每行一句, 以分号隔开
        /// </summary>
        public string _生成SQL插入语句(DataTable dt, string tableName)
        {
            // Pure string building with no lock and no database access; an empty table returns "".
            string sql = "";
            foreach (DataRow dr in dt.Rows)
            {
                string cols = "";
                string vals = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    cols += dc.ColumnName + ",";
                    // Each cell becomes one of three literals: DBNull becomes NULL; a DateTime
                    // becomes a TO_DATE literal to the second; anything else becomes quoted text
                    // with single quotes doubled. Example: Name "O'K" with a null Qty gives
                    // ('O''K',NULL).
                    if (dr[dc] == DBNull.Value)
                        vals += "NULL,";
                    else if (dr[dc] is DateTime)
                        vals += "TO_DATE('" + ((DateTime)dr[dc]).ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'),";
                    else
                        vals += "'" + (dr[dc] + "").Replace("'", "''") + "',";
                }
                // Statements are joined with ";" and there is no separator before the first, so
                // two rows give "INSERT ...;INSERT ...".
                sql += (sql == "" ? "" : ";") + "INSERT INTO " + tableName + " (" + cols.TrimEnd(',') + ") VALUES (" + vals.TrimEnd(',') + ")";
            }
            return sql;
        }
    }
}
