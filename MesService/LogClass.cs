/*
 * Wraps an Oracle-backed manufacturing database for client tools. It handles passphrase-gated raw
 * SQL and procedure calls, station scans and quality collection through stored procedures, program
 * upgrade download, lookup of process-file dates, and bulk upload of local log files into a
 * separate log database. All database work goes through the shared `DBOracleOperater` instance
 * built in the constructor, except log uploads. Log uploads use their own lazily opened connection
 * held in `Conn_log`. `GetLogInfo` supplies the resource code, IP and log folder that `TestLog2`
 * then takes as arguments.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Data.OracleClient;
using MesService;

namespace MesService
{
    /// <summary>
    /// Each instance sets the global connection string on `OracleConnManager` before fetching the
    /// shared operator, so constructing a `LogClass` affects every other user of that manager.
    /// </summary>
    public class LogClass
    {
        /// <summary>
        /// Shared database operator obtained from `DBOracleOperater.GetInstance()`; every method
        /// except the log upload path uses it.
        /// </summary>
        private DBOracleOperater db = null;
        /// <summary>
        /// Source of the current route's resource code and serial number, read under the
        /// "CheckRoutePassed" section by `GetLogInfo` and `TestLog2`.
        /// </summary>
        private HGUserInfo _HGUserInfo = new HGUserInfo();
        /// <summary>
        /// Only ever assigned "GHT_MES" in the constructor, so `TestLog2` always picks the
        /// `MES_XM_LOG_FILE` table.
        /// </summary>
        string User_ID = "";
        /// <summary>
        /// The connection string must be assigned before `GetInstance` runs, or the operator could
        /// be built without it.
        /// </summary>
        public LogClass()
        {
            OracleConnManager.M_ConnStr = Properties.Settings.Default.MES_ConnStr;
            User_ID = "GHT_MES";
            db = DBOracleOperater.GetInstance();
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null and concatenates as nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 原有功能处理


        /// <summary>
        /// Returns null on a passphrase mismatch; otherwise returns column 0 of the first result
        /// row as `db` yields it.
        /// </summary>
        public object GetColumnObject(string sql, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return null;
            }
            else
            {
                return db.GetColumnObject(sql, 0);
            }
        }

        /// <summary>
        /// Returns -1 on a passphrase mismatch; otherwise returns whatever count `db.ExcuteSQL`
        /// reports for the statement.
        /// </summary>
        public int ExcuteSQL(string sql, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return -1;
            }
            else
            {
                return db.ExcuteSQL(sql);
            }
        }

        /// <summary>
        /// Same as the two-argument form, but `ht` carries the bind parameters passed straight to
        /// `db`.
        /// </summary>
        public int ExcuteSQL(string sql, Hashtable ht, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return -1;
            }
            else
            {
                return db.ExcuteSQL(sql, ht);
            }
        }

        /// <summary>
        /// Returns null rather than an empty table when the passphrase does not match, so callers
        /// must null-check.
        /// </summary>
        public DataTable SelectDataBase(string sql, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return null;
            }
            else
            {
                return db.SelectDataBase(sql);
            }
        }

        /// <summary>
        /// Parameterised variant of the select; `ht` goes to `db` unchanged.
        /// </summary>
        public DataTable SelectDataBase(string sql, Hashtable ht, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return null;
            }
            else
            {
                return db.SelectDataBase(sql, ht);
            }
        }
        /// <summary>
        /// Returns false on a passphrase mismatch; otherwise returns the operator's own insert
        /// result for the object.
        /// </summary>
        public bool AddObject(Object obj, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return false;
            }
            else
            {
                return db.AddObject(obj);
            }
        }

        /// <summary>
        /// Returns null on a passphrase mismatch; otherwise returns the output values named in
        /// `_OutputResults`, in that order.
        /// </summary>
        public string[] CallPrc(string _ProcName, string[] _OutputResults, Hashtable ht, string passw)
        {
            if (passw != "DB_KEY_PLACEHOLDER")
            {
                return null;
            }
            else
            {
                return db.CallPrc(_ProcName, _OutputResults, ht);
            }
        }
        #endregion

        #region 包装投入
        /// <summary>
        /// Returns true only when the process order is found and the scan procedure's result does
        /// not start with "1". Every failure, including exceptions, comes back as false with the
        /// reason in `oErrMessage`.
        /// </summary>
        public bool _BaoZhuangTouRu(string P_TASK_NO, string P_LINE_NO, string P_PROCESS, string P_CLASS_NO, string P_BOARD_BARCODE, string P_USER, string P_IMEI, string P_IMEI2,  out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                int P_PROC_ORDER = 0;
                // Looks up the step's order within the task. Both values are quoted through
                // `SqlText`.
                string sql = " SELECT PROC_ORDER  FROM MES_PROC_TASK_INFO  WHERE task_no='" + SqlText(P_TASK_NO) + "' and proc_no='" + SqlText(P_PROCESS) + "'";
                object o = db.GetColumnObject(sql);
                // Appending "" turns a missing row (null) or a database null into an empty string,
                // so both cases fall into the error branch. A found value such as 3 converts to 3.
                string oo = o + "";
                if (!string.IsNullOrEmpty(oo))
                {
                    P_PROC_ORDER = Convert.ToInt32(oo);
                }
                else
                {
                    // An empty task number gets a "task not configured" message; a non-empty one
                    // that found no row gets a message naming the task and step.
                    if (string.IsNullOrEmpty(P_TASK_NO))
                    {
                        oErrMessage = "投入工单未设置！请在小工具完成工单设置才能自动做投入！";
                        return false;
                    }
                    else
                    {
                        oErrMessage = "未能根据工单:" + P_TASK_NO + "和工序号:" + P_PROCESS + "获取到工序顺序号！";
                        return false;
                    }

                }


                // The procedure binds parameters by these key names, so each one must match the
                // procedure's parameter. Quantity is always 1, flag 1, and P_CODE4 is the fixed
                // "31" for this step.
                Hashtable ht = new Hashtable();
                ht.Clear();
                ht.Add("P_TASK_NO", P_TASK_NO);
                ht.Add("P_LINE_NO", P_LINE_NO);
                ht.Add("P_CLASS_NO", P_CLASS_NO);
                ht.Add("P_PROCESS", P_PROCESS);
                ht.Add("P_PROC_ORDER", P_PROC_ORDER);
                ht.Add("P_BOARD_BARCODE", P_BOARD_BARCODE);
                ht.Add("P_GET_QTY", 1);
                ht.Add("P_USER", P_USER);
                ht.Add("P_SSN", "");
                ht.Add("P_IMEI", P_IMEI);
                ht.Add("P_IMEI2", P_IMEI2);
                ht.Add("P_NETCODE", "");
                ht.Add("P_UPN", "");
                ht.Add("P_CODE1", "");
                ht.Add("P_CODE2", "");
                ht.Add("P_CODE3", "");
                ht.Add("P_CODE4", "31");
                ht.Add("P_ASSCARTON", "");
                ht.Add("P_FLAG", 1);
                // The five names are output parameters. `ReturnValues[0]` is PO_RESULT and
                // `ReturnValues[1]` is PO_MSG.
                string[] ReturnValues = db.CallPrc("OP_GET_SN_PROCESS2", new string[] { "PO_RESULT", "PO_MSG", "P_ISDEF", "P_DEFCODE", "P_WORDID" }, ht);

                // Only a result whose first character is "1" counts as failure; any other first
                // character is success. An empty result makes `Substring` throw, and the catch
                // then reports it.
                if (ReturnValues[0].ToString().Substring(0, 1).Equals("1"))
                {
                    oErrMessage = ReturnValues[1];
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup, the conversion or the procedure are all turned into
                // a false return with the exception text.
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }
        #endregion

        #region IPQC采集
        //IPQC采集接口
        public string[] CallPrc(string P_TASK_NO, string P_LINE_NO, string P_CLASS_NO, int P_PROC_ORDER, string P_BOARD_BARCODE, string P_TEST_TIME, string P_USER)
        {
            // No passphrase check and no try block, so database exceptions reach the caller. The
            // raw five output values are returned without interpretation.
            Hashtable ht = new Hashtable();
            ht.Clear();
            ht.Add("P_TASK_NO", P_TASK_NO);
            ht.Add("P_LINE_NO", P_LINE_NO);
            ht.Add("P_CLASS_NO", P_CLASS_NO);
            ht.Add("P_PROC_ORDER", P_PROC_ORDER);
            ht.Add("P_BOARD_BARCODE", P_BOARD_BARCODE);
            ht.Add("P_GET_QTY", 1);
            ht.Add("P_USER", P_USER);

            // The output names match the scan procedure's except for the casing of P_WordId.
            string[] ReturnValues = db.CallPrc("PRC_GET_IPQC_COLL", new string[] { "PO_RESULT", "PO_MSG", "P_ISDEF", "P_DEFCODE", "P_WordId" }, ht);
            return ReturnValues;
        }

        #endregion 

        #region 老化外观扫描
        /// <summary>
        /// Same flow as `_BaoZhuangTouRu`, but it passes the caller's P_CODE3 and the fixed P_CODE4
        /// "27", and uses its own "task not configured" message.
        /// </summary>
        public bool _WaiGuanSaoMiao(string P_TASK_NO, string P_LINE_NO, string P_PROCESS, string P_CLASS_NO, string P_BOARD_BARCODE, string P_USER, string P_IMEI, string P_IMEI2, string P_CODE3, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                int P_PROC_ORDER = 0;
                string sql = " SELECT PROC_ORDER  FROM MES_PROC_TASK_INFO  WHERE task_no='" + SqlText(P_TASK_NO) + "' and proc_no='" + SqlText(P_PROCESS) + "'";
                object o = db.GetColumnObject(sql);
                string oo = o + "";
                if (!string.IsNullOrEmpty(oo))
                {
                    P_PROC_ORDER = Convert.ToInt32(oo);
                }
                else
                {
                    if (string.IsNullOrEmpty(P_TASK_NO))
                    {
                        oErrMessage = "老化外观工单未设置！请在小工具完成工单设置才能自动做老化外观！";
                        return false;
                    }
                    else
                    {
                        oErrMessage = "未能根据工单:" + P_TASK_NO + "和工序号:" + P_PROCESS + "获取到工序顺序号！";
                        return false;
                    }

                }


                Hashtable ht = new Hashtable();
                ht.Clear();
                ht.Add("P_TASK_NO", P_TASK_NO);
                ht.Add("P_LINE_NO", P_LINE_NO);
                ht.Add("P_CLASS_NO", P_CLASS_NO);
                ht.Add("P_PROCESS", P_PROCESS);
                ht.Add("P_PROC_ORDER", P_PROC_ORDER);
                ht.Add("P_BOARD_BARCODE", P_BOARD_BARCODE);
                ht.Add("P_GET_QTY", 1);
                ht.Add("P_USER", P_USER);
                ht.Add("P_SSN", "");
                ht.Add("P_IMEI", P_IMEI);
                ht.Add("P_IMEI2", P_IMEI2);
                ht.Add("P_NETCODE", "");
                ht.Add("P_UPN", "");
                ht.Add("P_CODE1", "");
                ht.Add("P_CODE2", "");
                ht.Add("P_CODE3", P_CODE3);
                // This fixed code ("27") is the only procedure input besides P_CODE3 that differs
                // from the packing-input call.
                ht.Add("P_CODE4", "27");
                ht.Add("P_ASSCARTON", "");
                ht.Add("P_FLAG", 1);
                // Failure is again decided only by a PO_RESULT starting with "1", and PO_MSG
                // becomes the error text.
                string[] ReturnValues = db.CallPrc("OP_GET_SN_PROCESS2", new string[] { "PO_RESULT", "PO_MSG", "P_ISDEF", "P_DEFCODE", "P_WORDID" }, ht);

                if (ReturnValues[0].ToString().Substring(0, 1).Equals("1"))
                {
                    oErrMessage = ReturnValues[1];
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
        #endregion

        #region 程序在线升级

        /// <summary>
        /// 功能:程序在线升级
        /// </summary>
        /// <param name="Program">升级项目</param>
        /// <param name="IP">升级IP</param>
        /// <param name="OldVersionNo">当前版本号</param>
        /// <param name="NewVersionNo">最新版本号</param>
        /// <param name="DownloadPath">下载路径</param>
        public int VersionUpgrade(string Program, string IP, string OldVersionNo, out string NewVersionNo, out string DownloadPath, out string oErrMessage)
        {
            // Returns 0 on error or when the result starts with "0", 2 when it starts with "2",
            // and 1 otherwise. A 1 carries a `DownloadPath` only when the result started with "1".
            NewVersionNo = "";
            DownloadPath = "";
            oErrMessage = "";
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("P_Program", Program);
                ht.Add("P_IP", IP);
                ht.Add("P_OldVersionNo", OldVersionNo);
                // The procedure returns a result code, the new version number, a query text to run
                // for the package, and the file name to save it under.
                string[] ReturnValues = db.CallPrc("PRC_ODM_VersionUpgrade", new string[] { "c_Result", "c_NewVersionNo", "c_DownloadSql", "c_FileName" }, ht);

                // On a "0" result the whole result string is handed back as the error message.
                if (ReturnValues[0].ToString().Substring(0, 1).Equals("0"))
                {
                    oErrMessage = ReturnValues[0].ToString();
                    return 0;
                }
                else if (ReturnValues[0].ToString().Substring(0, 1).Equals("1"))
                {
                    NewVersionNo = ReturnValues[1];
                    // The query text comes from the database, and the first row of its result is
                    // expected to hold the package bytes.
                    string sql = ReturnValues[2];
                    string filename = ReturnValues[3];
                    DataTable dt = db.SelectDataBase(sql);
                    // Each download goes into a new folder under the user's temp path named by the
                    // current time to the second, so downloads in different seconds never collide.
                    string VersionUpgrade = System.IO.Path.GetTempPath() + DateTime.Now.ToString("yyMMddHHmmss");
                    DirectoryInfo di = new DirectoryInfo(VersionUpgrade);
                    if (!di.Exists)
                    {
                        di.Create();
                    }
                    string Path = System.IO.Path.Combine(VersionUpgrade, filename);
                    // Reads the column named "0" of the first row as a byte array. An empty result
                    // or a non-byte value throws or writes nothing useful, and the catch returns
                    // 0.
                    byte[] bytefile = dt.Rows[0]["0"] as byte[];
                    System.IO.File.WriteAllBytes(Path, bytefile);
                    FileInfo fi = new FileInfo(Path);
                    if (!fi.Exists)
                    {
                        oErrMessage = "下载升级包失败!";
                        return 0;
                    }
                    DownloadPath = Path;
                }
                else if (ReturnValues[0].ToString().Substring(0, 1).Equals("2"))
                {
                    // Returns 2 without touching the out values, which stay empty.
                    return 2; 
                } 
            }
            catch (Exception ex)
            {
                oErrMessage = "错误信息：" + ex.Message;
                return 0;
            }
            // Reached on a successful download, and also when the result's first character is none
            // of 0, 1 or 2; in that case `DownloadPath` is empty.
            return 1;
        }
        #endregion

        #region ODM文件管控信息获取

        /// <summary>
        /// 获取制程文件日期
        /// </summary>
        /// <param name="iPROC_NO">工序号</param>
        /// <param name="iMODEL">型号</param>
        public bool GetFileNewDate(string iPROC_NO, string iMODEL, string iFlag,out string[,] oFileDate, out string oErrMessage)
        {
            oErrMessage = "";
            oFileDate = null;
            try
            {
                // Filters the file-date table by step, model and flag, each quoted through
                // `SqlText`.
                string sql = "SELECT T.PROC_NO,T.MODEL,T.FILE_NAME,T.FILE_LASTDATE FROM MES_XM_FILE_DATE T  WHERE T.PROC_NO='" + SqlText(iPROC_NO) + "' AND T.MODEL='" + SqlText(iMODEL) + "' AND T.Flag='" + SqlText(iFlag) + "'";
                DataTable dt = db.SelectDataBase(sql);
                if (dt.Rows.Count > 0)
                {
                    // Builds one row per record: column 0 is the file name and column 1 the last
                    // date, both as text. Database nulls become empty strings through the + "".
                    oFileDate = new string[dt.Rows.Count, 2];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        oFileDate[i,0] = dt.Rows[i]["FILE_NAME"] + "";
                        oFileDate[i,1] = dt.Rows[i]["FILE_LASTDATE"] + "";
                    }
                }
                else
                {
                    // No match yields a 0×0 array rather than null, so callers can read
                    // `GetLength(0)` as zero.
                    oFileDate = new string[0,0];
                }
            }
            catch (Exception ex)
            {
                oErrMessage = "错误信息：" + ex.Message;
                return false;
            }
            return true;
        }
        #endregion

        #region ODM上传日志
        //ODM上传日志
        public bool GetLogInfo(out string oResCode, out string oLog_sn, out string oModel, out string oMainPath, out string oDllPath, out string oLogPath, out string oLogIP, out string oErrMessage)
        {
            oErrMessage = "";
            oResCode = "";
            oLog_sn = "";
            oMainPath = "";
            oDllPath = "";
            oLogPath = "";
            oModel = "";
            oLogIP = "";
            try
            {

                // Resource code and serial number come from the route check recorded in
                // `_HGUserInfo`; an unrecorded value gives whatever `getInfo` returns.
                oResCode = _HGUserInfo.getInfo("CheckRoutePassed", "ResCode");
                oLog_sn = _HGUserInfo.getInfo("CheckRoutePassed", "SN");
                // The model is column L002 of the barcode row for the serial number; no row gives
                // an empty string through the + "".
                string sql = "SELECT T.L002 FROM MES_PRD_BARCODELIST T WHERE T.BACODE='" + SqlText(oLog_sn) + "'";
                oModel = db.GetColumnObject(sql)+"";
                // Both paths are the base directory of the current application domain, reached in
                // two ways.
                oDllPath = System.Threading.Thread.GetDomain().BaseDirectory;
                oMainPath = System.AppDomain.CurrentDomain.BaseDirectory;

                IPAddress AddressIP = null;
                IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName());
                // Keeps overwriting `AddressIP`, so the last IPv4 address the host reports wins
                // when there are several.
                foreach (IPAddress _IPAddress in addressList)
                {

                    if (_IPAddress.AddressFamily.ToString() == ProtocolFamily.InterNetwork.ToString())
                    {
                        AddressIP = _IPAddress;
                    }
                }
                // With no IPv4 address `AddressIP` is still null here, and the exception lands in
                // the catch, returning false.
                oLogIP = AddressIP.ToString();
                Hashtable ht = new Hashtable();
                ht.Add("P_ResCode", oResCode);
                ht.Add("P_Log_sn", oLog_sn);
                ht.Add("P_Model", oModel);
                ht.Add("P_MainPath", oMainPath);
                ht.Add("P_DllPath", oDllPath);
                ht.Add("P_LogIP", oLogIP);
                // The procedure registers this station and returns a result code plus the folder
                // whose logs `TestLog2` should upload.
                string[] ReturnValues = db.CallPrc("PRC_ODM_GET_LogPath", new string[] { "c_Result", "c_LogPath" }, ht);
                // A result beginning with "0" is failure and is returned as the message; anything
                // else is taken as success with `c_LogPath` as the folder.
                if (ReturnValues[0].ToString().Substring(0, 1).Equals("0"))
                {
                    oErrMessage = ReturnValues[0].ToString();
                    return false;
                }
                else
                {
                    oLogPath = ReturnValues[1];
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Uploads at most 100 eligible files from `ipath` per call. `Qty1` counts stored files and
        /// `Qty2` counts failed ones. Each handled file is moved into upload_mes, or into
        /// upload_mes\BAK after a failed insert. Returns false when the folder is missing or on any
        /// exception.
        /// </summary>
        public bool TestLog2(string ipath, string iResCode, string iLogIP, out int Qty1, out int Qty2, out string oErrMessage)
        {
            Qty1 = 0;
            Qty2 = 0;
            oErrMessage = "";
            // Reset per call so the 100-file cap counts only this pass.
            this._本循环采集数 = 0;
            FileStream fs = null;
            try
            {
                string sql = "SELECT SYSDATE AS ST FROM DUAL";
                // Records server time minus local time in seconds; a server ten seconds ahead
                // gives 10.
                DateTime dt = Convert.ToDateTime(db.GetColumnObject(sql));
                TimeSpan diff = dt - DateTime.Now;
                _本地与服务器时间差异 = 0;
                this._本地与服务器时间差异 = this._本地与服务器时间差异 + diff.TotalSeconds;
                // Built from `ipath` with a backslash, so the upload folder is always a direct
                // subfolder of the scanned folder.
                string UploadPath = ipath + "\\upload_mes";
                DirectoryInfo mDir = new DirectoryInfo(ipath);
                if (!mDir.Exists)
                {
                    return false;
                }

                // Only top-level files are listed; subfolders, including upload_mes itself, are
                // not scanned.
                string[] files = Directory.GetFiles(ipath);
                if (files.Length > 0)
                {
                    DirectoryInfo updir = new DirectoryInfo(UploadPath);
                    if (!updir.Exists)
                    {
                        updir.Create();
                    }

                }
               
                string PSN = _HGUserInfo.getInfo("CheckRoutePassed", "SN");
                for (int i = 0; i < files.Length; i++)
                {
                    if (i == 0)
                    {
                        // Pauses one second before the first file only, giving writers a moment
                        // before files are opened and moved.
                        Thread.Sleep(1000);
                    }
                    // Skips full paths shorter than five characters, which also guarantees the
                    // four-character suffix below can be taken.
                    if (files[i].Length < 5)
                    {
                        continue;
                    }
                    // Compares the last four characters only. A file is skipped when they contain
                    // a dot but are not .log, .txt, .rec, .zip or .rar, e.g. "a.csv". "data.xlsx"
                    // ends in "xlsx", which has no dot, so it is kept.
                    string endname = files[i].Substring(files[i].Length - 4).ToLower();
                    if (endname != ".log" && endname != ".txt" && endname != ".rec" && endname != ".zip" && endname != ".rar" && endname.Contains("."))
                    {
                        continue;
                    }
                    // Files ending in "_Window1).txt" are always left in place.
                    if (files[i].EndsWith("_Window1).txt"))
                    {
                        continue;
                    }

                    string checkFile = files[i];
                    FileInfo oFile = new FileInfo(checkFile);
                    if (!oFile.Exists)
                    {
                        oErrMessage = oErrMessage + "文件:" + checkFile + "不存在!";
                        return false;
                    }
                    // Integer kilobytes above 5120 are skipped. A 6,000,000-byte file gives 5859
                    // and is skipped; a 5,243,903-byte file gives 5120 and is kept.
                    if (oFile.Length / 1024 > 5 * 1024)
                    {
                        continue;
                    }


                    // Formatting and reparsing drops sub-second precision from the creation time.
                    DateTime dtt = Convert.ToDateTime(oFile.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Recent files are left alone so logs still being written are not moved. Files
                    // naming the current serial wait 5 minutes, PDL resources 10 minutes and NOCQA
                    // resources 5 minutes after creation.
                    if (!string.IsNullOrEmpty(PSN) && files[i].Contains(PSN) && dtt > DateTime.Now.AddMinutes(-5))
                    {
                        continue;
                    }

                    if (iResCode.Contains("PDL") && dtt > DateTime.Now.AddMinutes(-10))
                    {
                        continue;
                    }
                    if (iResCode.Contains("NOCQA") && dtt > DateTime.Now.AddMinutes(-5))
                    {
                        continue;
                    }
  
                    fs = oFile.OpenRead();
                    int len = (int)fs.Length;
                    byte[] fileBytes = new byte[len];
                    fs.Read(fileBytes, 0, len);

                    MES_XM_LOG_FILE c = new MES_XM_LOG_FILE();
                    c.ID = Guid.NewGuid().ToString();
                    c.PSN = "";
                    c.ERRORCODE = "";
                    c.LOGFILE = checkFile;
                    c.FILE_BYTE = fileBytes;
                    c.FILE_NAME = oFile.Name;
                    c.IP = iLogIP;
                    c.RESCODE = iResCode;
                    c.CREATE_BY = dtt.ToString("yyyy-MM-dd HH:mm:ss");
                    // `CREATE_DATE` takes the server clock, while `CREATE_BY` holds the file's
                    // local creation time as text.
                    c.CREATE_DATE = Convert.ToDateTime(db.GetColumnObject("SELECT SYSDATE FROM DUAL"));
                    fs.Close();
                    c.PSN = "";
                    string bakpath = UploadPath;
                    string baktable = "";
                    // `User_ID` selects the target table; with the constructor's value the default
                    // `MES_XM_LOG_FILE` is used.
                    if (User_ID == "TH_SYTAZO_MES")
                    {
                        baktable = "MES_XM_LOG_FILE_SY";
                    }
                    else if (User_ID == "XMHS_MES")
                    {
                        baktable = "MES_XM_LOG_FILE_HS";
                    }
                    else
                    {
                        baktable = "MES_XM_LOG_FILE";
                    }
                    // `AddObject_log` returns false only for a null object and throws on insert
                    // errors. An insert error therefore ends the whole pass through the catch, and
                    // that file stays where it was.
                    if (!AddObject_log(baktable, c))
                    {
                        Qty2++;
                        oErrMessage = "文件:" + checkFile + "上传失败!";
                        bakpath = UploadPath + "\\BAK";

                        DirectoryInfo baudir = new DirectoryInfo(bakpath);
                        if (!baudir.Exists)
                        {
                            baudir.Create();
                        }
                    }
                    else
                    {
                        Qty1++;
                    }

                    // Strips the scanned folder and separator, leaving the bare file name to
                    // rebuild under the target folder.
                    string fileName = files[i].Substring((ipath + "\\").Length);
                    FileInfo uploadFile = new FileInfo(bakpath + "\\" + fileName);
                    if (uploadFile.Exists)
                    {
                        uploadFile.Delete();
                    }
                    // Any same-named file in the target is deleted first, because `MoveTo` fails
                    // when the destination exists.
                    oFile.MoveTo(bakpath + "\\" + fileName);

                    this._本循环采集数++;
                    // Counts every file that reached this point, uploaded or not, so one pass
                    // handles at most 100.
                    if (this._本循环采集数 >= 100)
                    {
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                oErrMessage = "错误信息：" + ex.Message;
                return false;
            }
            finally
            {
                // Closes the last stream if an exception struck between opening and the normal
                // `Close`; closing an already closed stream again has no effect.
                if (fs != null)
                {
                    fs.Close();
                }

            }
            return true;
        }
        #endregion

        #region 
        /// <summary>
        /// Inserts one row into `tablename` with one column per public property of `obj`, named
        /// exactly like the property and bound as :Name. A null object returns false, and any
        /// database error propagates to the caller.
        /// </summary>
        public bool AddObject_log(string tablename, Object obj)
        {
            if (null == obj)
            {
                return false;
            }
            // Reuses the cached log connection and never closes it here; only the command is
            // disposed.
            OracleConnection connection = this.GetConn_log();
            OracleCommand oc = connection.CreateCommand();
            oc.CommandTimeout = 180;
            try
            {
                Type objType = obj.GetType();
                PropertyInfo[] fieldInfos = objType.GetProperties();
                string cfileds = "";
                string cvalues = "";

                // Property order from `GetProperties` fixes the column order; the values are bound
                // by name, so the two lists stay consistent.
                foreach (PropertyInfo field in fieldInfos)
                {

                    string filedName = field.Name;
                    cfileds += "" + filedName + ",";
                    cvalues += ":" + filedName + ",";
                }
                // The trailing comma of each list is cut off. An object with no public properties
                // leaves empty lists, and `Substring(0, -1)` throws.
                string sql = "insert into " + tablename + " ( " + cfileds.Substring(0, cfileds.Length - 1) + " ) values (" + cvalues.Substring(0, cvalues.Length - 1) + " ) ";
                oc.CommandText = sql;
                foreach (PropertyInfo fieldInfo in fieldInfos)
                {
                    // A null property value is passed as-is to `AddWithValue`.
                    oc.Parameters.AddWithValue(":" + fieldInfo.Name, fieldInfo.GetValue(obj, null));
                }


                oc.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oc.Dispose();
            }

            return true;
        }
        /// <summary>
        /// Returns the cached connection unless it is missing or closed, in which case it opens a
        /// new one from `MES_LogConnStr`. A broken connection is not closed and is returned again.
        /// </summary>
        public OracleConnection GetConn_log()
        {
            if (Conn_log != null && Conn_log.State != System.Data.ConnectionState.Closed)
            {

                return Conn_log;
            }
            String constr = Properties.Settings.Default.MES_LogConnStr;
            Conn_log = new OracleConnection(constr);
            Conn_log.Open();

            return Conn_log;
        }
        /// <summary>
        /// Single log connection per `LogClass` instance, created on demand by `GetConn_log`.
        /// </summary>
        private OracleConnection Conn_log = null;
        /// <summary>
        /// Files handled in the current `TestLog2` pass, compared against the 100-file cap.
        /// </summary>
        private int _本循环采集数 = 0;

        /// <summary>
        /// Server-minus-local offset in seconds, overwritten at the start of every `TestLog2` call.
        /// </summary>
        private double _本地与服务器时间差异 = 0;


        #endregion
    }
}
