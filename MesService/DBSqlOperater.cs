/*
 * A single shared SQL Server data-access helper that runs every statement on the connection handed
 * out by SqlConnManager.GetCon. Before running a command it enlists it in
 * SqlConnManager.transaction whenever that is set. Callers get data back as open readers,
 * DataTables, single cell values, or objects filled by reflection, which matches public property
 * names to column names. Writes go through INSERT or UPDATE text built from a type's property
 * names with values bound as parameters, or through SqlDataAdapter with SqlCommandBuilder over
 * DataTables. Most methods end by calling CloseConnection; SQLReader, ExcuteSQL and the unpaged
 * SelectDataBase leave that to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OracleClient;
using System.Reflection;

namespace MesService
{
    /// <summary>
    /// All state lives in SqlConnManager or in the Conn field. Every call on the shared instance
    /// therefore works on the same connection and pending transaction.
    /// </summary>
    class DBSqlOperater
    {
        /// <summary>
        /// Holds the one instance. GetInstance creates it lazily, and the private constructor keeps
        /// other code from making more.
        /// </summary>
        private static DBSqlOperater db = null;
        /// <summary>
        /// Set to the latest SqlConnManager.GetCon result each time GetConn runs. Methods call
        /// GetConn first and then read this field, so its value is only meaningful right after that
        /// call.
        /// </summary>
        private System.Data.SqlClient.SqlConnection Conn;
        /// <summary>
        /// Command timeout in seconds, so 360 is six minutes. Commands in this class that never set
        /// CommandTimeout keep the SqlCommand default instead.
        /// </summary>
        private int _TimeOut = 360;
        /// <summary> 
        /// 类构造函数，创建类的新实例 
        /// </summary> 
        private DBSqlOperater()
        {
        }
        /// <summary> 
        /// 获取本类实例
        /// </summary> 
        public static DBSqlOperater GetInstance()
        {
            // The first call creates the instance, and every later call returns that same object.
            if (db != null)
            {
                return db;
            }
            else
            {
                db = new DBSqlOperater();
                return db;
            }
        }
        /// <summary> 
        /// 打开数据库 
        /// </summary> 
        /// <returns>数据库连接</returns> 
        private System.Data.SqlClient.SqlConnection GetConn()
        {            
            // Storing the result in Conn is what lets callers write "GetConn();" and then use Conn
            // without keeping the return value.
            Conn = SqlConnManager.GetCon();            
            return Conn;
        }

        private System.Data.SqlClient.SqlTransaction GetTransaction()
        {
            // Reads the static field directly. A null value means no transaction is pending, and
            // callers then leave their command's Transaction unset.
            return SqlConnManager.transaction;
        }
        /// <summary>
        /// Opens a reader on the shared connection. The caller owns it: it must close the reader
        /// and then call CloseConnection. Only when ExecuteReader fails is the connection closed
        /// here.
        /// </summary>
        private System.Data.SqlClient.SqlDataReader GetTableData(string sql)
        {
            GetConn();           
            System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
            System.Data.SqlClient.SqlCommand dbcmd = Conn.CreateCommand();
            // When the connection has a pending local transaction, SqlClient refuses to run a
            // command that is not attached to it. This line keeps reads working inside a
            // transaction.
            if (transaction != null) dbcmd.Transaction = transaction;///增加了事物处理            
            dbcmd.CommandTimeout = _TimeOut;
            dbcmd.CommandText = sql;
            System.Data.SqlClient.SqlDataReader reader;
            try
            {
                reader = dbcmd.ExecuteReader();
            }
            catch
            {
                // 执行失败时关闭共享连接, 再抛出原来的错误
                CloseConnection();
                throw;
            }
            return reader;
        }

        /// <summary>
        /// Returns the reader still open. Nothing here closes it or the connection, so the caller
        /// must close the reader first and then call CloseConnection.
        /// </summary>
        public System.Data.SqlClient.SqlDataReader SQLReader(string sql)
        {            
            return GetTableData(sql);
        }

        /// <summary>
        /// The transaction itself is kept by SqlConnManager. Between BeginTransaction and Commit or
        /// RollBack, every method here that calls GetTransaction runs its commands inside it.
        /// </summary>
        public void RollBackTransaction()
        {            
            SqlConnManager.RollBackTransaction();                         
        }
        public void BeginTransaction()
        {            
            SqlConnManager.BeginTransaction();          
        }
        public void CommitTransaction()
        {           
            SqlConnManager.CommitTransaction();
        }
        public void CloseConnection()
        {
            SqlConnManager.CloseConnection();
        }
        /// <summary>
        /// Returns ExecuteNonQuery's count of affected rows. For statements that affect no rows,
        /// that count is -1. The connection is left for the caller to close.
        /// </summary>
        public int ExcuteSQL(string sql)
        {

            GetConn();
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, Conn);
            System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
            if (transaction != null) cmd.Transaction = transaction;///增加了事物处理
            cmd.CommandTimeout = _TimeOut;
            int iResult = cmd.ExecuteNonQuery();
            cmd.Dispose();           
            return iResult;
        }

        /// <summary>
        /// Runs the query into a fresh DataSet and returns only its first table. This overload
        /// never calls CloseConnection.
        /// </summary>
        public System.Data.DataTable SelectDataBase(string sql)
        {
            GetConn();         
            System.Data.DataSet DS = new System.Data.DataSet();
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(sql, Conn);
            dataAdapter.SelectCommand.CommandTimeout = _TimeOut;
            // Assigning a null transaction simply leaves the select unenlisted, so no null check
            // is needed here, unlike in the other methods.
            dataAdapter.SelectCommand.Transaction = GetTransaction();///增加了事物处理
            dataAdapter.Fill(DS);

            // Only the first result table is returned.
            return DS.Tables[0];
        }
        /// <summary>
        /// Used as an existence test. Whatever the outcome, the finally block closes the reader and
        /// the shared connection.
        /// </summary>
        public bool CheckSQL(string sql)
        {
            System.Data.SqlClient.SqlDataReader reader = GetTableData(sql);
            try
            {
                // Returns true when the query gives at least one row. A SqlException goes to the
                // caller.
                if (reader.Read())
                {
                    return true;
                }
            }
            catch (System.Data.SqlClient.SqlException err)
            {
               throw;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
                CloseConnection();
            }

            // Reached only when Read found no row.
            return false;
        }
      
        /// <summary> 
        /// 取出结果集中第一行第一列的数据对象
        /// </summary> 
        /// <param name="sql">SQL语句</param> 
        /// <returns>第一行第一列的数据对象</returns> 
        public object GetColumnObject(string sql)
        {
            // Same as asking for column index 0, the first column of the first row.
            return GetColumnObject(sql, 0);
        }
        /// <summary>
        /// The return value tells two cases apart. It is null when the query yields no row, and
        /// DBNull.Value when the row exists but the named cell is null.
        /// </summary>
        public object GetColumnObject(string sql, string ColumnName)
        {
            System.Data.SqlClient.SqlDataReader reader = GetTableData(sql);
            try
            {
                if (reader.Read())
                {
                    // The value is read before the finally block closes the reader, so the
                    // returned object stays usable afterwards.
                    return reader[ColumnName];
                }
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
                CloseConnection();
            }
            return null;
        }
        /// <summary>
        /// Index-based twin of the column-name overload, with the same null versus DBNull.Value
        /// results.
        /// </summary>
        public object GetColumnObject(string sql, int ColIndex)
        {
            System.Data.SqlClient.SqlDataReader reader = GetTableData(sql);
            try
            {
                if (reader.Read())
                {
                    return reader[ColIndex];
                }
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
                CloseConnection();
            }
            return null;
        }

        /// <summary>
        /// The caller's sql is wrapped as derived table A. Its columns therefore need distinct
        /// names, and SQL Server rejects an ORDER BY inside it unless TOP or a similar clause comes
        /// with it. With pageIndex 0, the range works out to RN &lt;= 0 and RN &gt;= -19 for size
        /// 20, so no rows come back.
        /// </summary>
        public System.Data.DataTable SelectDataBase(string sql, int pageIndex, int pageSize)
        {
            try
            {
                // Builds a window over the inner query using ROW_NUMBER with 1-based page
                // numbers. For example, pageIndex 3 and pageSize 20 keep rows 41 to 60: the upper
                // limit is 3*20 = 60 and the lower bound is (3-1)*20+1 = 41.
                string _sql = "SELECT *  FROM (SELECT A.*, ROW_NUMBER() OVER (ORDER BY (SELECT 0)) RN  FROM ("
                               + sql + ") A) B WHERE RN <= "
                               + (pageIndex * pageSize)
                               + "  AND RN >= " + ((pageIndex - 1) * pageSize + 1) + " ";
                // Has the same effect as GetConn(): it refreshes the Conn field from
                // SqlConnManager.
                Conn = SqlConnManager.GetCon();
                System.Data.DataSet DS = new System.Data.DataSet();
                System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(_sql, Conn);
                dataAdapter.SelectCommand.CommandTimeout = _TimeOut;
                dataAdapter.SelectCommand.Transaction = GetTransaction();///增加了事物处理
                dataAdapter.Fill(DS);

                // The shared connection is closed through SqlConnManager, which keeps it open
                // while a transaction is pending.
                CloseConnection();
                dataAdapter.Dispose();
                // The returned table also carries the extra RN column added by the wrapper.
                return DS.Tables[0];
            }
            catch (Exception err)
            {
                // Errors are not rethrown. M_ConnStr is cleared, the caller's sql and the stack
                // trace go to the console, and the method falls through to return null, so callers
                // must check for null.
                SqlConnManager.M_ConnStr = null;
                Console.WriteLine(sql);
                Console.WriteLine(err.StackTrace);
            }
            finally
            {               
            }

            return null;
        }

        /// <summary>
        /// Builds the new rows in a table shaped by TableStrcutSQL and lets SqlCommandBuilder
        /// generate the INSERT for them. The return value is the number of rows Update wrote.
        /// </summary>
        public int InsertDBFrmDataTable(string TableStrcutSQL, System.Data.DataTable dt, bool isByOrder)
        {
            // A null or empty source returns 0 before any connection is fetched.
            if (dt == null || dt.Rows.Count <= 0) return 0;
            try
            {
                GetConn();
                System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(TableStrcutSQL, Conn);
                System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
                // Only the select command is explicitly enlisted here. The INSERT command comes
                // from the command builder.
                if (transaction != null) dataAdapter.SelectCommand.Transaction = transaction;///增加了事物处理
                System.Data.DataTable dtDb = new System.Data.DataTable();
                // The builder must be attached to the adapter before Update runs. TableStrcutSQL
                // has to select from a single table for it to derive commands.
                System.Data.SqlClient.SqlCommandBuilder cb = new System.Data.SqlClient.SqlCommandBuilder(dataAdapter);
                // Fill loads every row TableStrcutSQL returns. Those rows are Unchanged, so Update
                // does not write them back, and they only supply the schema for NewRow.
                dataAdapter.Fill(dtDb);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    System.Data.DataRow dr = dtDb.NewRow();
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Every cell is copied as its ToString() text, a null cell as null, and
                        // matched by column position, not by name. The source table's column order
                        // must therefore match the column order of the table returned by
                        // TableStrcutSQL.
                        dr[j] = dt.Rows[i][j] == DBNull.Value ? DBNull.Value : (object)dt.Rows[i][j].ToString();
                    }
                    dtDb.Rows.Add(dr);
                }
              
                // Only the rows added in the loop above are in Added state, so the count returned
                // equals the number of rows inserted.
                return dataAdapter.Update(dtDb);
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary> 
        /// 将DataTable插入数据库
        /// </summary> 
        /// <param name="dt">数据表</param> 
        public int InsertDBFrmDataTable(string TableStrcutSQL, System.Data.DataTable dt)
        {
            // Fill loads TableStrcutSQL's rows into the caller's own dt as Unchanged, adding
            // columns if needed. Update then writes only the rows dt already had as Added,
            // Modified or Deleted, and returns how many it wrote.
            if (dt == null || dt.Rows.Count <= 0) return 0;
            try
            {
                GetConn();
                System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(TableStrcutSQL, Conn);
                System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
                if (transaction != null) dataAdapter.SelectCommand.Transaction = transaction;///增加了事物处理
                System.Data.SqlClient.SqlCommandBuilder cmdBuilder = new System.Data.SqlClient.SqlCommandBuilder(dataAdapter);

                dataAdapter.Fill(dt);
                return dataAdapter.Update(dt);
            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary> 
        /// 将DataTable更新数据库
        /// </summary> 
        /// <param name="dt">数据表</param> 
        public int EditDBFrmDataTable(string TableStrcutSQL, System.Data.DataTable dt)
        {
            // Writes dt's pending changes in three passes: deleted rows first, then modified, then
            // added. Each pass runs on a copy from GetChanges, so dt itself keeps its row states,
            // and the method returns 0 in every case.
            if (dt == null || dt.Rows.Count <= 0) return 0;
            try
            {
                GetConn();
                // For the builder to produce UPDATE and DELETE commands, TableStrcutSQL must
                // return the table's primary key columns.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(TableStrcutSQL, Conn);
                System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
                if (transaction != null) cmd.Transaction = transaction;///增加了事物处理
                System.Data.SqlClient.SqlDataAdapter dataadapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
                System.Data.SqlClient.SqlCommandBuilder builder = new System.Data.SqlClient.SqlCommandBuilder(dataadapter);
                System.Data.DataTable dataTable = dt.GetChanges(System.Data.DataRowState.Deleted);
                if (dataTable == null || dataTable.Rows.Count <= 0)
                {
                }
                else
                {
                    // Fill adds the database rows to the change copy as Unchanged. Update
                    // therefore sends only the copied changes.
                    dataadapter.Fill(dataTable);
                    dataadapter.Update(dataTable);
                }
                System.Data.DataTable updateTable = dt.GetChanges(System.Data.DataRowState.Modified);
                if (updateTable == null || updateTable.Rows.Count <= 0)
                {
                }
                else
                {
                    dataadapter.Fill(updateTable);
                    dataadapter.Update(updateTable);
                }
                System.Data.DataTable addTable = dt.GetChanges(System.Data.DataRowState.Added);
                if (addTable == null || addTable.Rows.Count <= 0)
                {
                }
                else
                {
                    dataadapter.Fill(addTable);
                    dataadapter.Update(addTable);
                }
                return 0;
            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary> 
        /// 将ArrayList的集合插入数据库
        /// </summary> 
        public bool InsertDBFrmList(System.Collections.ArrayList list, string _NameSpaceName, string _ObjeclClassName)
        {
            // A null or empty list returns false without touching the database.
            if (list == null || list.Count <= 0) return false;

            // Loads the assembly by name and creates a throwaway instance through the
            // parameterless constructor, only to get the type. If the class is not found, the
            // method returns false.
            System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);
            object instObject = ass.CreateInstance(_ObjeclClassName);
            if (null == instObject) return false;
            System.Type instInfo = instObject.GetType();

            // Every public property becomes both a column and a parameter. A type with no public
            // properties leaves strCols empty, and the Substring below then throws.
            System.Reflection.PropertyInfo[] pryInfo = instInfo.GetProperties();

            GetConn();
            System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
            System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
            if (transaction != null) cmd.Transaction = transaction;///增加了事物处理            
            try
            {
                string strCols = "";
                string strParams = "";
                foreach (PropertyInfo pi in pryInfo)
                {
                    System.Reflection.PropertyInfo item = pi;
                    string _Name = item.Name;
                    strCols += _Name + ",";
                    strParams += "@" + _Name + ",";
                }
                // Keeps the text after the last dot as the table name, so "A.B.Product" targets
                // table Product. A name with no dot is used whole.
                string _ClassName = _ObjeclClassName.Substring(_ObjeclClassName.LastIndexOf('.') + 1);
                // For properties Code and Qty this yields "insert into Product (Code,Qty) values
                // (@Code,@Qty)".
                string strSql = "insert into " + _ClassName + " (" + strCols.Substring(0, strCols.Length - 1) + ") values (" + strParams.Substring(0, strParams.Length - 1) + ")"; //将Valus也改成参数方式

                // Each list item must be an instance of the loaded type; otherwise
                // PropertyInfo.GetValue throws. Unless a SqlConnManager transaction is open, each
                // row commits on its own, so a failure midway leaves the earlier rows inserted.
                foreach (object obj in list)//给条数赋值
                {
                    cmd.CommandText = strSql;
                    foreach (PropertyInfo pi in pryInfo)
                    {
                        System.Reflection.PropertyInfo item = pi;
                        string _Name = item.Name;
                        string propertyType = item.PropertyType.Name;
                        object value = item.GetValue(obj, null);
                        // The type name is matched by substring, so "Int32", "Int64" and "UInt16"
                        // all count as int. Null values become "", 0.0 or 0. Any other type, such
                        // as DateTime, is passed on as DBNull.
                        if (propertyType.ToLower().Contains("string"))
                        {
                            if (value == null) value = "";
                        }
                        else if (propertyType.ToLower().Contains("double"))
                        {
                            if (value == null) value = 0.0;
                        }
                        else if (propertyType.ToLower().Contains("int"))
                        {
                            if (value == null) value = 0;
                        }
                        // AddWithValue takes the parameter's SQL type from the runtime type of the
                        // value.
                        cmd.Parameters.AddWithValue("@" + _Name, value ?? DBNull.Value);
                    }
                    cmd.ExecuteNonQuery();
                    // The same command is reused for the next object. Clearing is required, since
                    // adding @Code a second time would give duplicate parameter names.
                    cmd.Parameters.Clear();
                }
                return true;
            }
            finally
            {
                cmd.Dispose();
                CloseConnection();
            }
        }

        /// <summary> 
        /// 将对象插入数据库
        /// </summary> 
        public bool InsertDBFrmObject(object item, string _NameSpaceName, string _ObjeclClassName)
        {
            // Single-object form of InsertDBFrmList: same table-name rule, same null defaults for
            // string, double and int-like properties, and one INSERT.
            if (item == null) return false;

            System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);
            object instObject = ass.CreateInstance(_ObjeclClassName);
            if (null == instObject) return false;
            System.Type instInfo = instObject.GetType();

            System.Reflection.PropertyInfo[] pryInfo = instInfo.GetProperties();

            GetConn();
            System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
            System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
            if (transaction != null) cmd.Transaction = transaction;///增加了事物处理           
            try
            {
                string strCols = "";
                string strParams = "";

                foreach (PropertyInfo pi in pryInfo)
                {
                    System.Reflection.PropertyInfo _pItem = pi;
                    string _Name = _pItem.Name;
                    strCols += _Name + ",";
                    strParams += "@" + _Name + ",";
                }
                // Same rule as in InsertDBFrmList: the table name is whatever follows the last dot
                // in the class name.
                string _ClassName = _ObjeclClassName.Substring(_ObjeclClassName.LastIndexOf('.') + 1);
                string strSql = "insert into " + _ClassName + " (" + strCols.Substring(0, strCols.Length - 1) + ") values (" + strParams.Substring(0, strParams.Length - 1) + ")"; //将Valus也改成参数方式

                //给条数赋值
                cmd.CommandText = strSql;
                foreach (PropertyInfo pi in pryInfo)//给条数赋值
                {
                    System.Reflection.PropertyInfo _pItem = pi;
                    string _Name = _pItem.Name;
                    string propertyType = _pItem.PropertyType.Name;
                    object value = _pItem.GetValue(item, null);
                    if (propertyType.ToLower().Contains("string"))
                    {
                        if (value == null) value = "";
                    }
                    else if (propertyType.ToLower().Contains("double"))
                    {
                        if (value == null) value = 0.0;
                    }
                    else if (propertyType.ToLower().Contains("int"))
                    {
                        if (value == null) value = 0;
                    }
                    cmd.Parameters.AddWithValue("@" + _Name, value ?? DBNull.Value);
                }
                // Runs with the pending SqlConnManager transaction if there is one; otherwise it
                // autocommits.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return true;

            }
            finally
            {
                cmd.Dispose();
                CloseConnection();
            }
        }

        /// <summary> 
        /// 更新数据库
        /// </summary> 
        public void UpdateTable(string SelectSql, string UpdateSql)
        {
            // Fills the rows of SelectSql, marks each as modified, and lets the adapter run
            // UpdateSql once per row. No transaction is attached to either command here.
            try
            {
                Conn = GetConn();

                System.Data.SqlClient.SqlDataAdapter numadapter = new System.Data.SqlClient.SqlDataAdapter();

                numadapter.SelectCommand = new System.Data.SqlClient.SqlCommand(SelectSql, Conn);

                System.Data.DataSet dataset = new System.Data.DataSet();

                numadapter.Fill(dataset);

                // No parameters are bound, so the same UpdateSql text runs for every row; row
                // values are not passed in. If SelectSql returns 3 rows, UpdateSql runs 3 times,
                // and if it returns none, nothing runs.
                numadapter.UpdateCommand = new System.Data.SqlClient.SqlCommand(UpdateSql, Conn);

                // Batched updates need UpdatedRowSource set to None or OutputParameters, which is
                // why it is set before UpdateBatchSize.
                numadapter.UpdateCommand.UpdatedRowSource = System.Data.UpdateRowSource.None;
                // An UpdateBatchSize of 0 lets the adapter use the largest batch size the server
                // allows. Every selected row is marked changed, so UpdateSql runs for each of them.
                numadapter.UpdateBatchSize = 0;
                foreach (System.Data.DataRow dr in dataset.Tables[0].Rows) dr.SetModified();
                numadapter.Update(dataset.Tables[0]);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Sets every public property of the loaded type, key columns included. _whereStr is
        /// appended as-is after two spaces, so it must start with WHERE, and an empty string
        /// updates every row.
        /// </summary>
        public bool UpdateDBFrmObject(object item, string _NameSpaceName, string _ObjeclClassName, string _whereStr)
        {
            if (item == null) return false;

            System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);
            object instObject = ass.CreateInstance(_ObjeclClassName);
            if (null == instObject) return false;
            System.Type instInfo = instObject.GetType();

            System.Reflection.PropertyInfo[] pryInfo = instInfo.GetProperties();
            GetConn();
            System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
            System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
            if (transaction != null) cmd.Transaction = transaction;///增加了事物处理             
            try
            {
                string strCols = "";
                string _ClassName = _ObjeclClassName.Substring(_ObjeclClassName.LastIndexOf('.') + 1);

                foreach (PropertyInfo pi in pryInfo)
                {
                    System.Reflection.PropertyInfo item2 = pi;
                    string _Name = item2.Name;
                    strCols += _Name + " = @" + _Name + ",";                    
                }

                // For properties Id and Name with _whereStr "where Id=@Id" this yields "UPDATE
                // Product SET Id = @Id,Name = @Name  where Id=@Id".
                string strSql = "UPDATE " + _ClassName + " SET " + strCols.Substring(0,strCols.Length-1) + "  " + _whereStr;              
                
                //给条数赋值
                cmd.CommandText = strSql;

                foreach (PropertyInfo pi in pryInfo)
                {
                    System.Reflection.PropertyInfo item2 = pi;
                    string _Name = item2.Name;
                    string propertyType = item2.PropertyType.Name;
                    object value = item2.GetValue(item, null);
                    if (propertyType.ToLower().Contains("string"))
                    {
                        if (value == null) value = "";
                    }
                    else if (propertyType.ToLower().Contains("double"))
                    {
                        if (value == null) value = 0.0;
                    }
                    else if (propertyType.ToLower().Contains("int"))
                    {
                        if (value == null) value = 0;
                    }
                    cmd.Parameters.AddWithValue("@" + _Name, value ?? DBNull.Value);
                }
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return true;              
            }
            finally
            {
                cmd.Dispose();
                CloseConnection();
            }
        }

        /// <summary>
        /// Properties named in _PryKeys, compared case-insensitively, are left out of SET. If every
        /// property is a key, strCols stays empty and the Substring below throws.
        /// </summary>
        public bool UpdateDBFrmObject(object item, string _NameSpaceName, string _ObjeclClassName, string _whereStr,string[] _PryKeys)
        {
            if (item == null) return false;

            System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);
            object instObject = ass.CreateInstance(_ObjeclClassName);
            if (null == instObject) return false;
            System.Type instInfo = instObject.GetType();

            System.Reflection.PropertyInfo[] pryInfo = instInfo.GetProperties();          
            GetConn();
            System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
            System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
            if (transaction != null) cmd.Transaction = transaction;///增加了事物处理      
            cmd.CommandTimeout = _TimeOut;
            try
            {
                string strCols = "";
                string _ClassName = _ObjeclClassName.Substring(_ObjeclClassName.LastIndexOf('.') + 1);

                foreach (PropertyInfo pi in pryInfo)
                {
                    PropertyInfo item2 = pi;
                    string _Name = item2.Name;
                
                    bool IsPryKey = false;
                    foreach (string _pKey in _PryKeys)
                    {
                        if (_Name.ToUpper() == _pKey.ToUpper())
                        {
                            IsPryKey = true;
                            break;
                        }
                    }
                    if (IsPryKey)
                        continue;

                    strCols += _Name + " = @" + _Name + ",";
                }

                string strSql = "UPDATE " + _ClassName + " SET " + strCols.Substring(0, strCols.Length - 1) + "  " + _whereStr;

                //给条数赋值
                cmd.CommandText = strSql;
                // Parameters are added for every property, keys included. That is what lets
                // _whereStr refer to a key as @Id even though it is absent from SET.
                foreach (PropertyInfo pi in pryInfo)
                {
                    PropertyInfo item2 = pi;
                    string _Name = item2.Name;
                    string propertyType = item2.PropertyType.Name;
                    object value = item2.GetValue(item, null);
                    if (propertyType.ToLower().Contains("string"))
                    {
                        if (value == null) value = "";
                    }
                    else if (propertyType.ToLower().Contains("double"))
                    {
                        if (value == null) value = 0.0;
                    }
                    else if (propertyType.ToLower().Contains("int"))
                    {
                        if (value == null) value = 0;
                    }
                    cmd.Parameters.AddWithValue("@" + _Name, value ?? DBNull.Value);
                }
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return true; 
            }
            finally
            {
                cmd.Dispose();
                CloseConnection();
            }
        }


         /// <summary>
         /// Maps the first row of sql onto a new instance of the named class. Blank sql returns
         /// null without a query, and so does a query with no rows.
         /// </summary>
         public  object GetObject(string sql, string _ObjeclClassName, string _NameSpaceName)
         {
             if(sql == null || sql.Trim().Equals("")) return null;

             System.Data.SqlClient.SqlDataReader reader = GetTableData(sql);

             try
             {
                 if (reader.Read())
                 {
                     // The assembly is loaded only after a row has been found. A class name that
                     // cannot be created also yields null.
                     System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);
                     object instObject = ass.CreateInstance(_ObjeclClassName);
                     if (null == instObject) return null;

                     System.Type instInfo = instObject.GetType();
                     PropertyInfo[] pryInfo = instInfo.GetProperties();

                     foreach (PropertyInfo pi in pryInfo)
                     {
                         System.Reflection.PropertyInfo item = pi;
                         string _Name = item.Name;
                         string propertyType = item.PropertyType.Name;
                         // Only properties whose name matches a result column are set. The rest
                         // keep whatever the constructor gave them.
                         if (IsContainColumn(reader, _Name))
                         {
                             // Here string is an exact match, int-like types go through
                             // ConvertToInt32 and double through ConvertToDouble; any other type,
                             // such as decimal, DateTime or bool, takes the column's value
                             // converted to it.
                             if (propertyType.ToLower() == "string")
                                 item.SetValue(instObject, reader[_Name].ToString().Trim(), null);
                             else if (propertyType.ToLower().Contains("int"))
                                 item.SetValue(instObject, ConvertToInt32(reader[_Name].ToString().Trim()), null);
                             else if (propertyType.ToLower() == "double")
                                 item.SetValue(instObject, ConvertToDouble(reader[_Name].ToString().Trim()), null);
                             else
                                 item.SetValue(instObject, reader[_Name] == DBNull.Value ? null : Convert.ChangeType(reader[_Name], Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType), null);
                         }
                     }
                     return instObject;
                 }
             }
             catch (Exception err)
             {
                 throw err;
             }
             finally
             {
                 // The reader and the connection are closed here even when the object is returned
                 // from inside try.
                 reader.Close();
                 reader.Dispose();
                 CloseConnection(); 
             }
             return null;
         }
         /// <summary>
         /// Matching is exact and case-sensitive after trimming the column name. It is a linear
         /// scan, run for each property on each row.
         /// </summary>
         private bool IsContainColumn(System.Data.SqlClient.SqlDataReader reader, string _ColumnName)
         {
             for (int i = 0; i < reader.FieldCount; i++)
             {
                 if (reader.GetName(i).Trim() == _ColumnName)
                     return true;
             }
             return false;
         }
         private double ConvertToDouble(string str)
         {
             if (str == null || str.Trim() == "") return 0;
             return Convert.ToDouble(str);
         }
         /// <summary>
         /// Null or blank text gives 0; any other text must be a plain integer that fits in Int32.
         /// </summary>
         private Int32 ConvertToInt32(string str)
         {
             if (str == null || str.Trim() == "") return 0;
             return Convert.ToInt32(str);
         }
       
         /// <summary>
         /// Inserts obj into the table named after its runtime type name, inside a transaction this
         /// method starts itself. It commits or rolls back that transaction directly instead of
         /// going through CommitTransaction.
         /// </summary>
         public bool AddObject(object obj)
         {
             if (null == obj) return false;
             GetConn();
             this.BeginTransaction();
             // Whatever SqlConnManager.transaction holds right after BeginTransaction is the
             // transaction this method commits, rolls back and disposes.
             System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
             System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
             cmd.Transaction = transaction;///增加了事物处理
             cmd.CommandTimeout = _TimeOut;
             try
             {                  
               System.Type type = obj.GetType();
               PropertyInfo[] pInfo = type.GetProperties();
               string strCols = "";
               string pmCols = "";
               foreach (PropertyInfo pi in pInfo)
               {
                   System.Reflection.PropertyInfo item = pi;
                   string _Name = item.Name;
                   strCols += _Name + ",";
                   pmCols += "@" + _Name + ",";
               }

               string strSql = "insert into " + type.Name + " ( " +
                               strCols.Substring(0, strCols.Length - 1) + " ) values (" +
                               pmCols.Substring(0, pmCols.Length - 1) + " ) ";

               cmd.CommandText = strSql;
               foreach (PropertyInfo pi in pInfo)
               {
                   System.Reflection.PropertyInfo item = pi;
                   // Raw property values are passed with no null defaults; a null reference goes
                   // in as DBNull.
                   cmd.Parameters.AddWithValue("@" + item.Name, item.GetValue(obj, null) ?? DBNull.Value);
               }

               cmd.ExecuteNonQuery();

               transaction.Commit();

             }
             catch (Exception err)
             {
                 // If Rollback itself fails, its exception propagates and the original error is
                 // dropped. Otherwise the original error is rethrown.
                 try
                 {
                     transaction.Rollback();
                 }
                 catch (Exception)
                 {
                     throw;
                 }
                 throw err;
             }
             finally
             {
                 // Runs after both commit and rollback, so the transaction is disposed and the
                 // connection closed in every outcome.
                 transaction.Dispose();
                 cmd.Dispose();
                 CloseConnection();
             }
             return true;
         }

         /// <summary>
         /// Like AddObject, except that properties named in _PryKeys (case-insensitive) are left
         /// out of the column list. The INSERT text never refers to their parameters.
         /// </summary>
         public bool AddObject(object obj, string[] _PryKeys)
         {           
             if (null == obj) return false;
             GetConn();
             this.BeginTransaction();
             System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
             System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
             cmd.Transaction = transaction;///增加了事物处理
             cmd.CommandTimeout = _TimeOut;
             try
             {
                 #region 增加一个标识主健列表特殊处理方式
                 System.Type type = obj.GetType();
                 PropertyInfo[] pInfo = type.GetProperties();
                 string strCols = "";
                 string pmCols = "";
                 foreach (PropertyInfo pi in pInfo)
                 {
                     System.Reflection.PropertyInfo item = pi;
                     string _Name = item.Name;

                     bool IsPryKey = false;
                     foreach (string _pKey in _PryKeys)
                     {
                         if (_Name.ToUpper() == _pKey.ToUpper())
                         {
                             IsPryKey = true;
                             break;
                         }
                     }
                     if (IsPryKey)
                         continue;
                     strCols += _Name + ",";
                     pmCols += "@" + _Name + ",";
                 }

                 string strSql = "insert into " + type.Name + " ( " +
                                 strCols.Substring(0, strCols.Length - 1) + " ) values (" +
                                 pmCols.Substring(0, pmCols.Length - 1) + " ) ";

                 cmd.CommandText = strSql;

                 // Parameters are still added for every property, including the key properties
                 // excluded above.
                 foreach (PropertyInfo pi in pInfo)
                 {
                     System.Reflection.PropertyInfo item = pi;                  
                     cmd.Parameters.AddWithValue("@" + item.Name, item.GetValue(obj, null) ?? DBNull.Value);
                 }
                 #endregion
                 cmd.ExecuteNonQuery();
                 transaction.Commit();
             }
             catch (Exception err)
             {
                 try
                 {
                     transaction.Rollback();
                 }
                 catch (Exception)
                 {
                     throw;
                 }
                 throw err;
             }
             finally
             {
                 transaction.Dispose();
                 cmd.Dispose();
                 CloseConnection();
             }
             return true;
         }
         /// <summary>
         /// Maps every row of sql to a new instance of the named class. Blank sql returns null, and
         /// a query with no rows returns an empty list.
         /// </summary>
         public System.Collections.ArrayList FindLists(string sql, string _ObjeclClassName, string _NameSpaceName)
         {
             if (sql == null || sql.Trim().Equals("")) return null;

             System.Collections.ArrayList retList = new System.Collections.ArrayList();
             System.Data.SqlClient.SqlDataReader reader = GetTableData(sql);
             try
             {
                 // The assembly is loaded once, but a new instance and its property list are
                 // fetched for each row.
                 System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);//动态加载对应功能的程序集
                 while (reader.Read())
                 {
                     object instObject = ass.CreateInstance(_ObjeclClassName);
                     // If the class cannot be created, the method returns null even after earlier
                     // rows were read, and any objects built so far are discarded.
                     if (null == instObject) return null;

                     System.Type instInfo = instObject.GetType();
                     PropertyInfo[] pryInfo = instInfo.GetProperties();

                     foreach (PropertyInfo pi in pryInfo)//默认传入对应的类名的属性列必须和查询到的字段名是一致的
                     {
                         System.Reflection.PropertyInfo item = pi;//得到对应的属性信息
                         string _Name = item.Name;//对应的属性名称（列名）
                         string propertyType = item.PropertyType.Name;//对应的属性类型名称（列名）
                         
                         if (IsContainColumn(reader, _Name))//对应的属性名称（列名）是否包含在结果集对象中
                         {
                             if (propertyType.ToLower() == "string")
                             {
                                 if (reader[_Name] == null)
                                     item.SetValue(instObject, "", null);
                                 else
                                     item.SetValue(instObject, reader[_Name].ToString().Trim(), null);
                             }
                             else if (propertyType.ToLower().Contains("int"))
                                 item.SetValue(instObject, ConvertToInt32(reader[_Name].ToString().Trim()), null);
                             else if (propertyType.ToLower() == "double")
                                 item.SetValue(instObject, ConvertToDouble(reader[_Name].ToString().Trim()), null);
                             else
                                 item.SetValue(instObject, reader[_Name] == DBNull.Value ? null : Convert.ChangeType(reader[_Name], Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType), null);
                         }
                     }
                     retList.Add(instObject);
                 }
                 // The finally block still closes the reader and the connection before the list
                 // reaches the caller.
                 return retList;
             }
             catch (Exception err)
             {
                 throw err;
             }
             finally
             {
                 reader.Close();
                 reader.Dispose();
                 CloseConnection(); 
             }
         }

         /// <summary>
         /// Same as the four-argument overload with no columns excluded.
         /// </summary>
         public bool AddLists(System.Collections.ArrayList list, string _ObjeclClassName, string _NameSpaceName)
         {
             return AddLists(list, _ObjeclClassName, _NameSpaceName, new string[0]);
         }
         /// <summary>
         /// Inserts the whole list in one transaction this method starts itself, so either all rows
         /// are written or none are. A null or empty list returns true without connecting.
         /// </summary>
         public bool AddLists(System.Collections.ArrayList list, string _ObjeclClassName, string _NameSpaceName, string[] _NotInCols)
         {
             if (list == null || list.Count <= 0) return true;
             GetConn(); 
             this.BeginTransaction();
             System.Data.SqlClient.SqlTransaction transaction = GetTransaction();
             System.Data.SqlClient.SqlCommand cmd = Conn.CreateCommand();
             cmd.Transaction = transaction;///增加了事物处理
             try
             {
                 System.Reflection.Assembly ass = System.Reflection.Assembly.Load(_NameSpaceName);
                 // Type.GetType returns null for an unknown class name. The next line then throws
                 // inside try, which rolls the transaction back.
                 System.Type type = ass.GetType(_ObjeclClassName);
                 System.Reflection.PropertyInfo[] pryInfo = type.GetProperties();
                 string strCols = "";
                 string strParams = "";
                 foreach (System.Reflection.PropertyInfo pi in pryInfo)
                 {
                     System.Reflection.PropertyInfo item = pi;
                     string _Name = item.Name;
                     bool IsNot = false;
                     // The exclusion check is exact and case-sensitive, unlike the
                     // case-insensitive key matching in AddObject and UpdateDBFrmObject.
                     foreach (string str in _NotInCols)
                     {
                         if (_Name == str)
                         {
                             IsNot = true;
                             break;
                         }
                     }
                     if (IsNot) continue;
                     strCols += _Name + ",";
                     strParams += "@" + _Name + ",";
                 }

                 // The table name is the type's short Name; any namespace in _ObjeclClassName is
                 // dropped.
                 string strSql = "insert into " + type.Name + " ( " +
                                 strCols.Substring(0, strCols.Length - 1) + " ) values (" +
                                 strParams.Substring(0, strParams.Length - 1) + " ) ";

                 foreach (object obj in list)
                 {
                     cmd.CommandText = strSql;
                     foreach (System.Reflection.PropertyInfo pi in pryInfo)
                     {
                         System.Reflection.PropertyInfo item = pi;
                         string _Name = item.Name;
                         bool IsNot = false;
                         foreach (string str in _NotInCols)
                         {
                             if (_Name == str)
                             {
                                 IsNot = true;
                                 break;
                             }
                         }
                         if (IsNot) continue;
                         // Raw values are bound with no null defaults, and the command keeps the
                         // default timeout rather than _TimeOut.
                         cmd.Parameters.AddWithValue("@" + item.Name, item.GetValue(obj, null) ?? DBNull.Value);
                     }
                     cmd.ExecuteNonQuery();
                     // Clearing lets the next object add the same parameter names on the reused
                     // command.
                     cmd.Parameters.Clear();
                 }
                 transaction.Commit();
                 return true;
             }
             catch (Exception err)
             {
                 try
                 {
                     transaction.Rollback();
                 }
                 catch (Exception)
                 {
                     throw;
                 }
                 throw err;
             }
             finally
             {
                 transaction.Dispose();
                 cmd.Dispose();
                 CloseConnection();
             }
         }
         /// <summary>
         /// Reports false only when SqlConnManager.GetCon returns null. An exception from GetCon
         /// propagates, and nothing here opens or tests the connection.
         /// </summary>
         public bool isConncted()
         {
             if (null == GetConn())
                 return false;
             else
                 return true;
         }
    }
}
