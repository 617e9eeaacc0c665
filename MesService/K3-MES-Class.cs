using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;

namespace MesService
{
    public class K3_MES_Class
    {
        private DBOracleOperater db = DBOracleOperater.GetInstance();
        private Util util = new Util();
        /// <summary>
        /// The login is appended by conn. The descriptor balances over several hosts and retries
        /// select failover.
        /// </summary>
        private string _ConnStr = Properties.Settings.Default.K3_ConnStr;
        
        public K3_MES_Class()
        {

        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="_plant">事业部ID</param>
        /// <returns></returns>
        public bool conn(string _plant, out string oErrMessage)
        {
            string strUser = "";
            oErrMessage = "";

            switch (_plant)
            {
                case "100003":
                    strUser = "User ID=<user_100003>;Password=<password_100003>";
                    break;
                case "100004":
                    strUser = "User ID=<user_100004>;Password=<password_100004>";
                    break;
                case "278575":
                    strUser = "User ID=<user_278575>;Password=<password_278575>";
                    break;
                case "1033630":
                    strUser = "User ID=<user_1033630>;Password=<password_1033630>";
                    break;
                case "1701596":
                    strUser = "User ID=<user_1701596>;Password=<password_1701596>";
                    break;
                default:
                    break;
            }

            // An unknown business unit matches no case and leaves the login empty, so no
            // connection string is set.
            if (strUser == "")
            {
                oErrMessage = "当前事业部ID：" + _plant + "未配置！";
                return false;
            }

            // The base string ends with a semicolon, so the login can be appended directly. This
            // static string is shared by every instance, so each call overwrites the login used by
            // later connections; the callers hold the lock on db until their query has run.
            OracleConnManager.M_ConnStr = _ConnStr + strUser;

            return true;
        }

        /// <summary>
        /// 获取MES系统订单产量、良次，供BG拿去算价格。
        /// </summary>
        /// <param name="_plant"></param>
        /// <param name="_month"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        public bool Get_MES_Amount_Output(string _plant, int _month, out DataTable _dt, out string oErrMessage)
        {
            oErrMessage = "";
            _dt = new DataTable();

            try
            {
                // The month must be 1 to 12. It is checked before conn, so an invalid month never
                // changes the connection string.
                if (_month > 12 || _month < 1)
                {
                    oErrMessage = "传入的月份数字:" + _month + "非法。";
                    return false;
                }

                // 同一时间只有一个事业部的连接和查询
                lock (db)
                {
                    //连接数据库
                    if (!conn(_plant, out oErrMessage))
                    {
                        return false;
                    }

                    // The empty 单价 column gives each row a price slot for BG to fill. The LEFT JOIN
                    // keeps schedule rows with no matching task, and their T2 columns come back null.
                    // The plans of the month _month of this year are read.
                    DateTime _Begin = new DateTime(DateTime.Now.Year, _month, 1);
                    string sql = "SELECT T2.CUSTOMER_PO,T2.TASK_NO,T2.BOARD_ITEM,T.BOARD_SIDE,'' 单价,T.SCHEME_QTY,T.COMPLETE_INFO_QTY "
                               + " FROM MES_SCHEME_RESULT T "
                               + "  LEFT JOIN mes_dep_task_info T2 ON T2.TASK_NO=T.TASK_NO "
                               + "  WHERE T.PLAN_BEGIN_TIME>=TO_DATE(:BEGIN_TIME,'YYYY-MM-DD HH24:MI:SS') "
                               + "  AND T.PLAN_FINISH_TIME<=TO_DATE(:END_TIME,'YYYY-MM-DD HH24:MI:SS')";
                    Hashtable _InputParams = new Hashtable();
                    _InputParams.Add(":BEGIN_TIME", _Begin.ToString("yyyy-MM-dd HH:mm:ss"));
                    _InputParams.Add(":END_TIME", _Begin.AddMonths(1).ToString("yyyy-MM-dd HH:mm:ss"));

                    _dt = db.SelectDataBase(sql, _InputParams);
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes false plus a message. _dt is then left as the empty table
                // created above.
                oErrMessage = "错误信息：" + ex.Message;
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 获取Mes订单完工数
        /// </summary>
        /// <param name="_plant">事业部ID</param>
        /// <param name="_po">外协客户订单号</param>
        /// <param name="_Complete_Qty">完工数</param>
        /// <param name="oErrMessage">返回错误信息</param>
        /// <returns></returns>
        public bool Get_Mes_Complete_Qty(string _plant, string _po, out int _Complete_Qty, out string oErrMessage)
        {
            oErrMessage = "";
            // The out value starts at zero, so a failed conn still returns 0.
            _Complete_Qty = 0;

            try
            {
                // 同一时间只有一个事业部的连接和查询
                lock (db)
                {
                    //连接数据库
                    if (!conn(_plant, out oErrMessage))
                    {
                        return false;
                    }

                    string sql = "SELECT NVL(SUM(T.COMPLETE_INFO_QTY),0) "
                               + " FROM MES_SCHEME_RESULT T "
                               + "  LEFT JOIN mes_dep_task_info T2 ON T2.TASK_NO=T.TASK_NO "
                               + "  WHERE T2.CUSTOMER_PO=:CUSTOMER_PO";
                    Hashtable _InputParams = new Hashtable();
                    _InputParams.Add(":CUSTOMER_PO", _po);

                    _Complete_Qty = Convert.ToInt32(db.SelectDataBase(sql, _InputParams).Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                oErrMessage = "错误信息：" + ex.Message;
                return false;
            }

            return true;
        }

    }

    /// <summary>
    /// All members are static, so one connection and one transaction are shared process-wide.
    /// </summary>
    class OracleConnManager
    {
        public static string M_ConnStr = Properties.Settings.Default.MES_ConnStr;
        public static OracleConnection Conn = null;
        public static OracleTransaction transaction = null;
        /// <summary>
        /// Conn 打开时所用的连接字符串
        /// </summary>
        private static string Conn_Str = null;

        public static OracleConnection GetCon()
        {
            // An open connection is reused while M_ConnStr is the string it was opened with. A
            // login set by conn for a different business unit closes it and opens a new one.
            if (Conn != null && Conn.State != ConnectionState.Closed && Conn_Str == M_ConnStr)
            {
                return Conn;
            }
            else
            {
                if (Conn != null)
                {
                    Conn.Close();
                }
                Conn = new OracleConnection(M_ConnStr);
                Conn_Str = M_ConnStr;

                Conn.Open();

                return Conn;
            }
        }
    }
}
