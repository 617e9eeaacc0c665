using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using OperOracle;
using OrcalDbAdpter;
using MesService.Model;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Data.SqlClient;
using LABEL2Lib;

namespace MesService
{
    internal class Util
    {
        public int ConvertToInt(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                // Null, blank or "." all yield 0. Other text goes to Convert, which throws on
                // non-numeric input or overflow.
                return Convert.ToInt32("0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToInt32("0");
            }
            return Convert.ToInt32(Str.Trim());
        }
        public int ConvertToInt(object Str)
        {
            if (Str == null)
            {
                return Convert.ToInt32("0");
            }

            return ConvertToInt(Str.ToString().Trim());
        }
        public Int64 ConvertToLong(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToInt64("0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToInt64("0");
            }
            // Unlike ConvertToInt, the untrimmed string is passed on.
            return Convert.ToInt64(Str);
        }
        public Int64 ConvertToLong_Hnx(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToInt64("0", 10);
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToInt64("0", 10);
            }
            return Convert.ToInt64(Str, 10);
        }
        public decimal ConvertToDecimal(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToDecimal("0.0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToDecimal("0.0");
            }
            return Convert.ToDecimal(Str);
        }

        public double ConvertToDouble(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return Convert.ToDouble("0.0");
            }
            else if (Str.Trim() == ".")
            {
                return Convert.ToDouble("0.0");
            }
            return Convert.ToDouble(Str);
        }
        public double ConvertToDouble(object Str)
        {
            if (Str == null)
            {
                return Convert.ToDouble("0.0");
            }
            return ConvertToDouble(Str.ToString());
        }

        public string ConvertToString(object Str)
        {
            if (Str == null)
            {
                return "";
            }
            return Str.ToString();
        }

        public string ConvertToDate(object Str)
        {
            if (Str == null)
            {
                return "";
            }

            // Throws InvalidCastException for DBNull or any non-DateTime value. Only a C# null
            // gives "".
            return ((DateTime)Str).ToString("yyyy-MM-dd");
        }
        public string ConvertToTime(object Str)
        {
            if (Str == null)
            {
                return "";
            }
            return ((DateTime)Str).ToString("HH:mm");
        }
        public string ConvertToDateTime(object Str)
        {
            if (Str == null)
            {
                return "";
            }
            return ((DateTime)Str).ToString("yyyy-MM-dd HH:mm:ss");
        }
        public string ConvertToCurrentDateStr(string Str)
        {
            if (Str == null || Str.Trim() == "")
            {
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
            return Str;
        }
    }

    public class SqlConnManager
    {
        public static string M_ConnStr = "";
        static SqlConnection Conn = null;

        public static SqlTransaction transaction = null;

        /// <summary>
        /// Reuses the shared connection unless it is closed. If opening fails, the exception is
        /// swallowed and the unopened connection is returned, so callers must check State.
        /// </summary>
        public static SqlConnection GetCon()
        {
            try
            {
                if (Conn != null && Conn.State != ConnectionState.Closed)
                {
                    return Conn;
                }
                Conn = new SqlConnection(SqlConnManager.M_ConnStr);
                Conn.Open();
                return Conn;
            }
            catch
            {
                return Conn;
            }
        }

        public static void RollBackTransaction()
        {
            transaction.Rollback();
            transaction = null;
        }
        public static void BeginTransaction()
        {
            Conn = GetCon();
            // Only one transaction exists at a time. A second BeginTransaction overwrites the
            // reference, and Commit or Rollback use whichever was last begun.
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
                // The connection is left open while a transaction is pending, so CloseConnection
                // calls between Begin and Commit do not break the transaction.
                if (transaction == null)
                {
                    Conn.Close();
                }
            }
        }
        public int TestConn()
        {
            SqlConnection conn = SqlConnManager.GetCon();
            try
            {
                if (conn == null || conn.State == System.Data.ConnectionState.Closed)
                {
                    return 0;
                }
                return 1;
            }
            finally
            {
                SqlConnManager.CloseConnection();
            }
        }
    }

    /// <summary>
    /// SetValue must succeed before the Check_QR methods. They compare against the fields it fills,
    /// and those fields keep values from the previous barcode if it fails part way.
    /// </summary>
    public class Check_MiBootQR
    {
        DBOracleOperater db = DBOracleOperater.GetInstance();

        string[] MIUI_EDITION = null;
        string actual_MIUI = "";
        string MIUI_Text = "";
        string SSN = "";
        string EMMCID = "";
        string MAC = "";
        string BT = "";
        string CPUID = "";
        string Imei1 = "";
        string IMEI2 = "";
        string MEID = "";
        string CbDataBase = "";
        string MINVF_Text = "";
        string MAXVF_Text = "";

        /// <summary>
        /// 获取基础数据
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        public bool SetValue(string barcode, out string oErrMessage)
        {
            oErrMessage = "";

            try
            {
                // Doubles single quotes so the barcode cannot end the SQL string literal it is
                // placed in.
                string safeBarcode = (barcode + "").Replace("'", "''");
                string sql = "SELECT T.PSN,T.MODEL,T.BT,T.WIFI,T2.IMEI1,T2.IMEI2,T2.MEID,T3.OSN,T4.CPUID,T5.EMMCID FROM MES_MODEL_BT_WIFI T" +
                    "  LEFT JOIN MES_MODEL_IMEI T2 ON T2.PSN=T.PSN" +
                    "  LEFT JOIN MES_MODEL_OSN T3 ON T3.PSN=T.PSN" +
                    "  LEFT JOIN MES_XM_IMEISIGNATURE_PARM T4 ON T4.PSN=T.PSN AND T4.ENABLED='Y' AND T4.CPUID IS NOT NULL" +
                    "  LEFT JOIN MES_XM_IMEISIGNATURE_PARM T5 ON T5.PSN=T.PSN AND T5.ENABLED='Y' AND T5.EMMCID IS NOT NULL " +
                    "  WHERE T.PSN='" + safeBarcode + "'";
                DataTable dt = db.SelectDataBase(sql);
                // Only the first row is used. Several matching IMEI or signature rows can multiply
                // the rows, and which one comes first is not fixed by the query.
                if (dt.Rows.Count > 0)
                {
                    // Adding "" turns DBNull from the left joins into an empty string, so the
                    // empty checks below catch missing joined rows.
                    SSN = dt.Rows[0]["OSN"] + "";
                   
                    EMMCID = dt.Rows[0]["EMMCID"] + "";

                    MAC = dt.Rows[0]["WIFI"] + "";
                    BT = dt.Rows[0]["BT"] + "";

                    CPUID = dt.Rows[0]["CPUID"] + "";
                    Imei1 = dt.Rows[0]["IMEI1"] + "";
                    IMEI2 = dt.Rows[0]["IMEI2"] + "";
                    MEID = dt.Rows[0]["MEID"] + "";
                    CbDataBase = dt.Rows[0]["MODEL"] + "";
                }
                else
                {
                    oErrMessage = "SN：" + barcode + "未查询到BT/WIFI!";
                    return false;
                }

                if (string.IsNullOrEmpty(EMMCID))
                {
                    oErrMessage = "未能根据SN：" + barcode + "查找到EMMCID信息";
                    return false;
                }
                if (string.IsNullOrEmpty(Imei1))
                {
                    oErrMessage = "未能根据SN：" + barcode + "查找到IMEI信息";
                    return false;
                }

                if (string.IsNullOrEmpty(SSN))
                {
                    oErrMessage = "未能根据SN：" + barcode + "查找到整机SN信息";
                    return false;
                }

                string get1 = " SELECT  t2.Lookup_Name,REPLACE( T2.INSIDE_CODE,'%','')LOOKUP_VALUE  from MES_SYS_LOOKUP_TYPES T\r\n" +
                "                 LEFT JOIN MES_SYS_LOOKUPS T2 ON T.LOOKUP_TYPE_ID = T2.LOOKUP_TYPE_ID  --WHERE T2.LOOKUP_TYPE_ID ='36999472'\r\n" +
                "                 WHERE T.LOOKUP_TYPE_CODE = 'Shipments_battery_power_Range'\r\n" +
                "                 AND T2.ISABLE ='1' ORDER BY T2.ORDER_NO";
                DataTable dt2 = db.SelectDataBase(get1);
                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt2.Rows)
                    {
                        if (dr["LOOKUP_NAME"].ToString() == "最大值")
                        {
                            MAXVF_Text = dr["LOOKUP_VALUE"].ToString();
                        }
                        else
                        {
                            MINVF_Text = dr["LOOKUP_VALUE"].ToString();
                        }
                    }
                }
                else
                {
                    // Fallback range used only when the lookup returns no rows at all.
                    MAXVF_Text = "70";
                    MINVF_Text = "50";
                }

                sql = "SELECT S.ZZBUILD_NUMBER MIUI版本,R.BOARD_ITEM FROM MES_BOARD_WORK_REC R" +
                    "  LEFT JOIN MES_ITEMS S ON S.ITEM_NO=R.BOARD_ITEM" +
                    "  WHERE R.BOARD_BARCODE='" + safeBarcode + "' AND R.PROC_NO='D5XM-P-TR' AND R.IS_ENABLE=1";
                // Only the first column is used, which is the version string. When it is empty,
                // the second query tells a missing packing record apart from an item with no
                // version maintained.
                MIUI_Text = db.GetColumnObject(sql) + "";
                if (string.IsNullOrEmpty(MIUI_Text))
                {
                    sql = "SELECT R.BOARD_ITEM FROM MES_BOARD_WORK_REC R" +
                    "  LEFT JOIN MES_ITEMS S ON S.ITEM_NO=R.BOARD_ITEM" +
                    "  WHERE R.BOARD_BARCODE='" + safeBarcode + "' AND R.PROC_NO='D5XM-P-TR' AND R.IS_ENABLE=1";
                    string item_no = db.GetColumnObject(sql) + "";
                    if (string.IsNullOrEmpty(item_no))
                    {
                        oErrMessage = "SN：" + barcode + "未做包装投入!";
                        return false;
                    }
                    oErrMessage = "产品料号：" + item_no + "未维护MIUI版本!";
                    return false;
                }
            }
            catch (Exception ex)
            {
                oErrMessage = "错误信息：" + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 二维码1校验
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="iQR1"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        public bool Check_QR1(string barcode, string iQR1, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                if (string.IsNullOrEmpty(iQR1))
                {
                    oErrMessage = "二维码1不能为空!";
                    return false;
                }
                if (!(iQR1.Contains("{") && iQR1.Contains("}")))
                {
                    oErrMessage = "扫描的二维码内容格式错误(检测到不是Josn格式)！";
                    return false;
                }

                //检验结果
                int Jycg = 0;
                #region json消炎操作

                // 更换JSON解析方式
                string _tempqr1 = iQR1.Trim();
                // Keeps only the text after the last "{" and before the next "}", so a payload
                // with nested or leading objects is judged by its innermost last object alone.
                string _sJsonQR1_Inner = _tempqr1.Substring(_tempqr1.LastIndexOf("{") + 1);
                if (_sJsonQR1_Inner.Contains("}"))
                    _sJsonQR1_Inner = _sJsonQR1_Inner.Substring(0, _sJsonQR1_Inner.IndexOf("}"));
                string[] rtnArray = _sJsonQR1_Inner.Split(',');
                foreach (string item in rtnArray)
                {
                    if (item.Length > 5)
                    {
                        string _rtnValue = "";
                        // Each item is taken to look like "k":"value": the 5 leading characters
                        // (quote, key, quote, colon, quote) and the closing quote are dropped. For
                        // "c":"ABC1" this leaves ABC1.
                        _rtnValue = item.Substring(5, item.Length - 6);
                        _rtnValue = _rtnValue.Replace(":", "").Replace("\"", "").ToUpper(); ;
                        // The key is read from the first three characters with quotes removed, so
                        // only single-letter keys can match a case. Items of 5 characters or fewer
                        // are skipped and never counted.
                        switch (item.Substring(0, 3).Replace("\"", ""))
                        {
                            case "c":

                                if (_rtnValue != barcode.ToUpper())
                                {
                                    oErrMessage = "二维码内容[PCB SN:" + _rtnValue + "]与系统信息[" + barcode + "]不匹配，请检查扫描正确二维码!";
                                    return false;

                                }
                                Jycg++;
                                break;
                            case "k":
                                if (_rtnValue != CPUID.ToUpper())
                                {
                                    oErrMessage = "二维码内容[CPUID:" + _rtnValue + "]与系统信息[" + CPUID + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                Jycg++;
                                break;
                            case "l":
                                try
                                {
                                    // Removal runs after ToUpper, so only the upper-case "0X"
                                    // prefix form is present here.
                                    _rtnValue = _rtnValue.Replace("0X", "");
                                    Int64 _b = System.Int64.Parse(_rtnValue,
                                            System.Globalization.NumberStyles.AllowHexSpecifier);
                                    // Both sides are compared as hex numbers rather than text, so
                                    // leading zeros and letter case do not matter. A non-hex
                                    // EMMCID from the database also lands in the catch below and
                                    // is reported as a QR error.
                                    if (Int64.Parse(EMMCID, System.Globalization.NumberStyles.AllowHexSpecifier) != _b)
                                    {
                                        oErrMessage = "二维码内容[EMMCID:" + _rtnValue + "]与系统信息[" + EMMCID + "]不匹配，请检查扫描正确二维码!";
                                        return false;

                                    }
                                }
                                catch
                                {
                                    oErrMessage = "二维码内容[EMMCID:" + _rtnValue + "]信息异常,不是有效的16进制数据！";
                                    return false;
                                }
                                Jycg++;
                                break;
                            case "h": //bt
                                if (_rtnValue != BT.ToUpper())
                                {
                                    oErrMessage = "二维码内容[BT:" + _rtnValue + "]与系统信息[" + BT + "]不匹配，请检查扫描正确二维码!";
                                    return false;

                                }
                                Jycg++;
                                break;
                            case "i": //wifi
                                if (_rtnValue != MAC.ToUpper())
                                {
                                    oErrMessage = "二维码内容[WIFI:" + _rtnValue + "]与系统信息[" + MAC + "]不匹配，请检查扫描正确二维码!";
                                    return false;

                                }
                                Jycg++;
                                break;
                            case "d":
                                if (_rtnValue != SSN.ToUpper())
                                {
                                    oErrMessage = "二维码内容[整机SN:" + _rtnValue + "]与系统信息[" + SSN + "]不匹配，请检查扫描正确二维码!";
                                    return false;

                                }
                                Jycg++;
                                break;
                            case "b":
                                MIUI_EDITION = MIUI_Text.Split(',');
                                bool FindMIUIVersion = false;
                                for (int n = 0; n < MIUI_EDITION.Length; n++)
                                {
                                    // Comparison is exact and case-sensitive against the
                                    // upper-cased scan, while the MIUI_Text entries keep their
                                    // stored case and any spaces around the commas.
                                    if (MIUI_EDITION[n].Equals(_rtnValue))
                                    {
                                        FindMIUIVersion = true;
                                        actual_MIUI = _rtnValue;
                                        break;
                                    }
                                }
                                if (!FindMIUIVersion)
                                {
                                    oErrMessage = "二维码内容[MIUI版本:" + _rtnValue + "]与系统信息[" + MIUI_Text.Trim() + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                Jycg++;
                                break;
                        }
                    }
                }
                // Seven distinct keys (c, k, l, h, i, d, b) each add one on a match. A payload
                // with a key repeated and another absent can still reach 7.
                if (Jycg < 7)
                {
                    oErrMessage = "二维码内容信息不全,与MES信息不一致，请检查扫描正确二维码!";
                    return false;
                }

                #endregion 消炎操作
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }

        private bool tempTrue = false;

        /// <summary>
        /// 校验二维码2
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="iQR2"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        public bool Check_QR2(string barcode, string iQR2, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                if (!(iQR2.Contains("{") && iQR2.Contains("}")))
                {
                    oErrMessage = "扫描的二维码内容格式错误(检测到不是Josn格式)！";
                    return false;
                }

                bool rValue = true;

                //检验结果
                int Jycg = 0;
                #region json消炎操作

                // 更换JSON解析方式
                string _tempqr2 = iQR2.Trim();
                // The second argument is the index of "}" used as a length. It only equals the
                // span up to "}" when "{" is at position 0. Otherwise it can run past "}" or past
                // the end, which throws into the catch below.
                string[] rtnArray = _tempqr2.Substring(_tempqr2.IndexOf("{"), _tempqr2.IndexOf('}')).Split(',');

                foreach (string item in rtnArray)
                {
                    if (item.Length > 10)
                    {
                        string _rtnValue = "";
                        // Reads one character at position 10 of a long item as the result flag.
                        // "S" passes immediately and stops the scan. "F" fails unless tempTrue is
                        // set.
                        _rtnValue = item.Substring(10, 1);
                        if (_rtnValue.ToUpper() == "F")
                        {
                            if (tempTrue == true)
                            {
                                Jycg++;
                                break;
                            }

                            //Set Info设置不通过
                            rValue = false;
                        }
                        if (_rtnValue.ToUpper() == "S")
                        {
                            Jycg++;
                            break;
                        }
                    }
                    else
                    {
                        // Short items are examined only after an "F" flag has been seen. Earlier
                        // items are ignored.
                        if (!rValue)
                        {
                            string imei1 = "";
                            if (item.Length == 7)
                            {
                                // Assumes a 7-character item carries a one-digit code at position
                                // 5, and longer ones a two-digit code. An item shorter than 6
                                // characters throws here.
                                imei1 = item.Substring(5, 1);
                            }
                            else
                            {
                                imei1 = item.Substring(5, 2);
                            }

                            // A "/" in the stored IMEI1 selects code "9", otherwise "19", as the
                            // accepted code after a failure flag.
                            if (Imei1.Contains("/"))
                            {
                                if (imei1.Equals("9"))
                                {
                                    Jycg++;
                                    rValue = true;
                                }
                                else
                                {
                                    rValue = false;
                                }
                            }
                            else
                            {
                                if (imei1.Equals("19"))
                                {
                                    Jycg++;
                                    rValue = true;
                                }
                                else
                                {
                                    rValue = false;
                                }
                            }
                        }
                    }
                }
                // An "F" result paired with an M code of 9 or 19 anywhere in the text is accepted
                // regardless of the per-item scan above. Which code is present is not matched
                // against the IMEI1 form here.
                if (_tempqr2.ToUpper().Contains("\"R\":\"F\"") && _tempqr2.ToUpper().Contains("\"M\":\"9\""))
                {
                    rValue = true;
                }
                if (_tempqr2.ToUpper().Contains("\"R\":\"F\"") && _tempqr2.ToUpper().Contains("\"M\":\"19\""))
                {
                    rValue = true;
                }

                if (!rValue)
                {
                    oErrMessage = "当前扫码产品为不合格!";
                    return false;
                }
                // tempTrue is never set in this class, so in practice at least one counted item is
                // required.
                if ((Jycg <= 0) && (tempTrue == false))
                {
                    oErrMessage = "请重新扫描二维码!";
                    return false;
                }


                #endregion 消炎操作

            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 校验二维码3
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="iQR3"></param>
        /// <param name="oErrMessage"></param>
        public bool Check_QR3(string barcode, string iQR3, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                int chk = 0;
                int chkCount = 4;

                // Model "F7A" must supply all six counted keys. Other models need any four of
                // them.
                chkCount = CbDataBase == "F7A" ? 6 : 4;
                string _tempqr3 = iQR3.Trim();


                string[] rtumArray = _tempqr3.Split(',');
                foreach (string item in rtumArray)
                {
                    // Items are expected as key plus separator plus value, for example e:123. An
                    // item shorter than 2 characters throws and the whole check fails.
                    string _value = item.Substring(2, item.Length - 2).ToUpper();
                    switch (item.Substring(0, 1))
                    {
                        case "e":
                            // An IMEI1 value of 10 characters or fewer is counted without
                            // comparison.
                            if ((_value.Length > 10) && (_value != Imei1.ToUpper()))
                            {
                                oErrMessage = "二维码内容[IMEI1:" + _value + "]与系统信息[" + Imei1 + "]不匹配!";
                                return false;
                            }
                            chk++;
                            break;
                        case "f":
                            // IMEI2 and MEID are compared against the scanned value, which has
                            // been upper-cased. The stored value is not upper-cased.
                            if (IMEI2 != "")
                            {
                                if (_value != IMEI2)
                                {
                                    oErrMessage = "二维码内容[IMEI2:" + _value + "]与系统信息[" + IMEI2 + "]不匹配!";
                                    return false;
                                }
                            }
                            chk++;
                            break;
                        case "g":
                            if (MEID != "")
                            {
                                if (_value != MEID)
                                {
                                    oErrMessage = "二维码内容[MEID:" + _value + "]与系统信息[" + MEID + "]不匹配!";
                                    return false;
                                }
                            }

                            chk++;
                            break;
                        case "n":
                            // A trailing % is stripped, so "60%" reads as 60. The bounds are
                            // inclusive, and with the default range 60 passes while 49 and 71
                            // fail. A non-numeric value throws into the catch.
                            if ((Convert.ToDouble(_value.Replace("%", "")) >= Convert.ToDouble(MINVF_Text)) &&
                                (Convert.ToDouble(_value.Replace("%", "")) <= Convert.ToDouble(MAXVF_Text)))
                            {
                                chk++;
                            }
                            else
                            {
                                oErrMessage = "二维码内容[电池电量:" + _value + "]超出系统登记的范围" +
                                                   "[" + MINVF_Text + "%-" + MAXVF_Text + "%]!";
                                return false;
                            }
                            break;
                        case "o":
                            // SIM and photo counts must be exactly the text "0". "00" is rejected.
                            if (_value != "0")
                            {
                                oErrMessage = "二维码内容[o:" + _value + "]手机内SIM卡的数量大于0!";
                                return false;
                            }
                            chk++;
                            break;
                        case "p":
                            if (_value != "0")
                            {
                                oErrMessage = "二维码内容[p:" + _value + "]手机存储内照片的数量大于0!";
                                return false;
                            }
                            chk++;
                            break;
                    }
                }
                if (chk < chkCount)
                {
                    oErrMessage = "二维码内容信息不全,与MES信息不一致!";
                    return false;
                }

            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }
    }

    public class UserInfo_tool
    {

        public string path2 = @"C:\Windows\System32\ULP_Config.ini";
        
        //初始化,设置ULP_Config配置文件在exe同目录下    
        public string path = System.AppDomain.CurrentDomain.BaseDirectory + "ULP_Config.ini";

        //声明INI文件的写操作函数 WritePrivateProfileString()   
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        //声明INI文件的读操作函数 GetPrivateProfileString()   
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        //写ini文件   
        public void setInfo(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        public void setInfo_ULP_Config(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        //读ini文件   
        public string getInfo(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(500);
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, path);
            // A key missing in the executable's directory file, or present with an empty value,
            // falls back to the second path.
            if (string.IsNullOrEmpty(temp.ToString()))
            {
                //如果在当前目录下找不到 则去指定系统目录下 查找
                i = GetPrivateProfileString(Section, Key, "", temp, 500, path2);
            }

            return temp.ToString();
        }

        public bool ExistINIFile()
        {
            return File.Exists(path);
        }

        public void CreateFile()
        {
            try
            {
                if (!(this.ExistINIFile()))
                {
                    // The relative path resolves against the current working directory, which can
                    // differ from BaseDirectory that ExistINIFile checks.
                    FileStream fs = new FileStream(@"ULP_Config.ini", FileMode.Create);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

    }
}
