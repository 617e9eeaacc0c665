/*
 * Keeps one SqlConnection and one SqlTransaction in static fields shared by every caller in the
 * process. GetCon reuses the connection while it is not closed and otherwise opens a new one from
 * M_ConnStr, so M_ConnStr must be set first. BeginTransaction must come before CommitTransaction
 * or RollBackTransaction, which clear the transaction field. CloseConnection leaves the connection
 * open while a transaction is pending.
 */
using System;
using System.Data.SqlClient;
using System.Data;


namespace MesService
{
    /// <summary>
    /// 数据库连接管理类
    /// 可以统一设置整个系统所使用的数据库源，或者设置一个不同的数据库源，用于特殊的数据库操作
    /// </summary>
    public class SqlConnManager
    {
        /// <summary>
        /// 默认操作数据库
        /// </summary>
        public static string M_ConnStr = "";

        /// <summary>
        /// Replaced by GetCon whenever it is null or closed.
        /// </summary>
        private static SqlConnection Conn = null;
        public static SqlTransaction transaction = null;

        /// <summary>
        /// 获取连接
        /// </summary>
        /// <returns></returns>
        public static SqlConnection GetCon()
        {
            try
            {
                if (Conn != null)
                {
                    //从连接池中获取一个连接,如果不成功，会新创建
                    if (Conn.State != System.Data.ConnectionState.Closed)
                    {
                        return Conn;
                    }
                }
                Conn = new SqlConnection(M_ConnStr);
                Conn.Open();
                return Conn;
            }
            catch( Exception ex)
            {
                // 连接失败时抛出原来的错误, 不返回未打开的连接
                throw;
            }

        }

        public static void RollBackTransaction()
        {
            // Calling this without BeginTransaction throws because the field is null. The
            // connection stays open until CloseConnection.
            transaction.Rollback();
            transaction = null;
        }

        public static void BeginTransaction()
        {
            // Reuses any open connection. SqlConnection does not allow a second transaction while
            // one is pending, so a repeated call throws.
            Conn = GetCon();
            transaction = Conn.BeginTransaction();
        }

        public static void CommitTransaction()
        {
            transaction.Commit();
            transaction = null;
        }

        public static void CloseConnection()
        {
            if (Conn != null)
            {
                if (transaction == null)
                {
                    Conn.Close();
                }
            }
        }

        /// <summary>
        /// 测试数据库连接状态
        /// </summary>
        /// <returns></returns>
        public int TestConn()
        {
            try
            {
                // Returns 1 when a connection is open and 0 on any failure. The finally block
                // closes the connection unless a transaction is pending.
                SqlConnection conn = GetCon();
                if (conn == null || conn.State == System.Data.ConnectionState.Closed)
                {

                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
            finally
            {
                CloseConnection();
            }
        }
    
    }
}
