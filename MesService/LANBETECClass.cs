/*
 * Serves production-line tool calls against the MES Oracle database. These cover login, line, step
 * and station lists, model and project lookups, IMEI binding and status updates, and pass-station
 * checks done by stored procedures. Inputs are concatenated into SQL after EscapeSql and run
 * through the shared DBOracleOperater instance. Results return through out parameters (Result,
 * message) or as a string whose first character is 1 (pass) or 0 (blocked), with the reason after
 * "[". Line, step and station names arrive in the bracketed form the list methods produce and are
 * parsed back into codes before use. The battery-barcode methods keep a lazily built dialog and
 * the current item number in fields, so those calls share state.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MesService
{
    public class LANBETECClass
    {
        /// <summary>
        /// The text box, form and label below are built once by StepPassForTest_dianchi and reused;
        /// they stay null until that method first runs.
        /// </summary>
        TextBox tbox;
        Form _f;
        Label _lb;
        /// <summary>
        /// The shared singleton, so every instance of this class serializes its database calls on
        /// the same lock.
        /// </summary>
        DBOracleOperater db = DBOracleOperater.GetInstance();
        private string _ModelPath = string.Empty;
        Util util = new Util();
        private string _url;

        /// <summary>
        /// Item number looked up from the product's LX55 record; the battery methods set it, and
        /// tbox_KeyDown reads it to find the barcode rule.
        /// </summary>
        private string _item_no = "";

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LANBETECClass()
        {
            // M_ConnStr is a static setting on OracleConnManager, so building any instance
            // rewrites the connection string for every user of that manager.
            OracleConnManager.M_ConnStr = Properties.Settings.Default.LANBETEC_ConnStr;
        }
        #endregion
        #region url

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public void Set_Url(string url)
        {
            // Only displays the value; the Url property is what stores _url.
            MessageBox.Show(url);
        }

        /// <summary>
        /// 将拼入SQL语句的值中的单引号转义。
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Null becomes an empty string, and otherwise every single quote is doubled, e.g.
            // O'Neil becomes O''Neil, so the value stays inside its quoted SQL literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region LineNameToCode-产线名称反解析为产线编码。[ASSY-[Mass1[ATIDM012]]-->ATIDM012]
        /// <summary>
        /// 产线名称反解析为产线编码。[ASSY-[Mass1[ATIDM012]]-->ATIDM012]。
        /// </summary>
        /// <param name="_Linename">传入的产线名称。示例：[ASSY-[Mass1[ATIDM012]]-->ATIDM012]</param>
        /// <param name="oErrMessage">输出的错误信息</param>
        /// <returns></returns>
        private string LineNameToCode(string _Linename, out string oErrMessage)
        {
            oErrMessage = "";
            string oCode = "";

            try
            {
                // Example: "ASSY-[Mass1[ATIDM012]" splits on '[' into "ASSY-", "Mass1",
                // "ATIDM012]", and the third part with trailing ']' removed is the code. This
                // matches the shape LinesGetForTest builds. Fewer than three parts gives an error
                // message and an empty code, and a null name throws inside the try, so the
                // exception text becomes the message.
                string[] arrytemp = _Linename.Split('[');
                if (arrytemp.Length > 2)
                {
                    oCode = arrytemp[2].TrimEnd(']');
                }
                else
                {
                    oErrMessage = "传入的Linename参数：" + _Linename + "值结构不正确！";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
            }
            return oCode;
        }
        #endregion

        #region StepNameToCode-工序名称反解析为工序编码。[ASSY-IMEI[打印ALS二维码[LX10]]-->LX10]
        /// <summary>
        /// 工序名称反解析为工序编码。[ASSY-IMEI[打印ALS二维码[LX10]]-->LX10] 
        /// </summary>
        /// <param name="_StepName">传入的工序名称。示例：ASSY-IMEI[打印ALS二维码[LX10]]</param>
        /// <param name="oErrMessage">输出的错误信息</param>
        /// <returns></returns>
        private string StepNameToCode(string _StepName, out string oErrMessage)
        {
            oErrMessage = "";
            string oCode = "";
            try
            {
                // Same rule as LineNameToCode: "ASSY-IMEI[name[LX70]" yields "LX70". This is the
                // shape StepsGetBySection builds from PROC_NAME and PROC_NO.
                string[] arrytemp = _StepName.Split('[');
                if (arrytemp.Length > 2)
                {
                    oCode = arrytemp[2].TrimEnd(']');
                }
                else
                {
                    oErrMessage = "传入的StepName参数：" + _StepName + "值结构不正确！";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
            }
            return oCode;
        }
        #endregion

        #region StationNameToCode-工站名称反解析为工站编码。[ASSY-IMEI[打印ALS二维码[LX10]]-->LX10]
        /// <summary>
        /// 工站名称反解析为工站编码。[LG01[-->LG01
        /// </summary>
        /// <param name="_StationName">传入的工站名称。示例：LG01]</param>
        /// <param name="oErrMessage">输出的错误信息</param>
        /// <returns></returns>
        private string StationNameToCode(string _StationName, out string oErrMessage)
        {
            oErrMessage = "";
            string oCode = "";
            try
            {
                // The station must also contain at least two '[' characters, and the code is the
                // third part with trailing ']' removed, as in the "ASSY-[name[no]" strings that
                // StationsGetByStepIdAndLineIdForTest builds.
                string[] arrytemp = _StationName.Split('[');
                if (arrytemp.Length > 2)
                {
                    oCode = arrytemp[2].TrimEnd(']');
                }
                else
                {
                    oErrMessage = "传入的StationName参数：" + _StationName + "值结构不正确！";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
            }
            return oCode;
        }
        #endregion
        #endregion

        #region 公共功能-登录验证（可选功能）
        /// <summary>
        /// 公共功能-登录验证（可选功能）
        /// </summary>
        /// <param name="userName">账户名</param>
        /// <param name="passWord">登录密码</param>
        /// <param name="Result">操作结果</param>
        /// <param name="userId">返回的用户ID</param>
        public bool UserLogInForTest(string userName, string passWord, out bool Result, out bool ResultSpecified, out string userId)
        {
            ResultSpecified = true;
            Result = false;
            userId = "";

            try
            {
                // Matches on both account code and password; the account code of the matching row
                // becomes userId.
                string sql = "select s.fcode from sys_user s where s.fcode ='" + EscapeSql(userName) + "' and s.fpassword = '" + EscapeSql(passWord) + "'";
                userId = util.ConvertToString(db.GetColumnObject(sql));

                // Login success depends only on whether a non-empty code came back; the returned
                // bool mirrors Result.
                if (!string.IsNullOrEmpty(userId))
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                Result = false;
                MessageBox.Show(ex.Message);
            }
            return Result;
        }
        #endregion

        #region 线体-获取线体资料（可选功能）
        /// <summary>
        /// 线体-获取线体资料
        /// </summary>
        /// <param name="sys_user_id">用户ID</param>
        /// <param name="oErrMessage">错误信息</param>
        public string[] LinesGetForTest(string sys_user_id, out string oErrMessage)
        {
            oErrMessage = "";
            string[] Lines = null;
            try
            {
                // Only lines whose LINE_NO starts with LXZZJG are listed.
                string SQL = "select C.LINE_NO,C.LINE_NAME from MES_LINE C WHERE C.LINE_NO LIKE 'LXZZJG%'";
                DataTable dt = db.SelectDataBase(SQL);
                Lines = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Builds "ASSY-[name[no]", the exact form that LineNameToCode parses back to
                    // the line number.
                    Lines[i] = "ASSY-[" + dt.Rows[i]["LINE_NAME"] + "[" + dt.Rows[i]["LINE_NO"] + "]";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                MessageBox.Show(oErrMessage);
            }
            // If the query throws, the result is null rather than an empty array, and oErrMessage
            // carries the error.
            return Lines;
        }
        #endregion

        #region 公共功能-获取机型资料（必选功能）
        /// <summary>
        /// 公共功能-获取机型资料
        /// </summary>
        /// <param name="oErrMessage">返回错误信息</param>
        public string[] GetProductTypes(out string oErrMessage)
        {
            string[] Producttype = null;
            oErrMessage = "";
            try
            {
                // DISTINCT keeps one entry per model; null is returned if the query fails.
                string SQL = "SELECT DISTINCT t.MODEL FROM mes_model_info t";
                DataTable MyDataTable = db.SelectDataBase(SQL);
                Producttype = new string[MyDataTable.Rows.Count];
                for (int i = 0; i < MyDataTable.Rows.Count; i++)
                {
                    Producttype[i] = MyDataTable.Rows[i]["MODEL"] + "";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                MessageBox.Show(oErrMessage);
            }
            return Producttype;
        }
        #endregion

        #region 线体-通过线体获取所有工序（可选功能）
        /// <summary>
        /// 线体-通过线体获取所有工序
        /// </summary>
        /// <param name="section"></param>
        /// <param name="oErrMessage"></param>
        public string[] StepsGetBySection(string section, out string oErrMessage)
        {
            string[] Steps = null;
            oErrMessage = "";
            try
            {
                string SQL_Sub = "";
                // ASSY and SUB both select work center 10010402, and any other section applies no
                // work-center filter.
                switch (section)
                {
                    case "ASSY": SQL_Sub = "T.WORKSHOP_CENTER_CODE in ('10010402')"; break;
                    case "SUB": SQL_Sub = "T.WORKSHOP_CENTER_CODE='10010402'"; break;
                    case "TEST": SQL_Sub = "T.WORKSHOP_CENTER_CODE='10010403'"; break;
                    default: SQL_Sub = "1=1"; break;
                }
                // The query is also fixed to PROC_NO LX70, so only that step can be listed
                // whatever section is passed.
                string SQL = "SELECT T.PROC_NO,T.PROC_NAME FROM MES_PROC_INFO T WHERE " + SQL_Sub + " AND T.PROC_NO = 'LX70'";
                DataTable dt = db.SelectDataBase(SQL);
                Steps = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Builds "ASSY-IMEI[name[no]" for StepNameToCode to parse later.
                    Steps[i] = "ASSY-IMEI[" + dt.Rows[i]["PROC_NAME"] + "[" + dt.Rows[i]["PROC_NO"] + "]";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                MessageBox.Show(oErrMessage);
            }
            return Steps;
        }
        #endregion

        #region 公共功能-根据机型获取项目名称（可选功能）
        /// <summary>
        /// 公共功能-根据机型获取项目名称
        /// </summary>
        /// <param name="producttype"></param>
        /// <param name="Result"></param>
        /// <param name="projectnames"></param>
        /// <param name="oErrMessage"></param>
        public void GetPrjNamebyProductType(string producttype, out bool Result, out bool ResultSpecified, out string[] projectnames, out string oErrMessage)
        {
            oErrMessage = "";
            ResultSpecified = true;
            // Result stays true even when no project matches, which gives an empty array; only an
            // exception sets it false.
            Result = true;
            projectnames = null;
            try
            {
                string SQL = "SELECT T.CASE_NO FROM MES_MODEL_INFO T WHERE T.MODEL='" + EscapeSql(producttype) + "'";
                DataTable dt = db.SelectDataBase(SQL);
                projectnames = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    projectnames[i] = dt.Rows[i]["CASE_NO"] + "";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                MessageBox.Show(oErrMessage);
                Result = false;
            }
        }
        #endregion

        #region 线体-根据工站获取所有站位（可选功能）
        /// <summary>
        /// 线体-根据工序，线体ID获取站位
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="lineName"></param>
        /// <param name="userid"></param>
        /// <param name="oErrMessage"></param>
        public string[] StationsGetByStepIdAndLineIdForTest(string stepName, string lineName, string userid, out string oErrMessage)
        {
            string[] Station = null;
            oErrMessage = "";
            try
            {
                // Parse errors here are only shown, and the method carries on with an empty code.
                // The second parse resets oErrMessage, so a step error does not survive into the
                // returned message.
                string stepId = StepNameToCode(stepName, out oErrMessage);
                if (oErrMessage != "")
                {
                    MessageBox.Show(oErrMessage);
                }
                string lineId = LineNameToCode(lineName, out oErrMessage);
                if (oErrMessage != "")
                {
                    MessageBox.Show(oErrMessage);
                }
                // Selects rows from MES_LINE_INFO by the parsed line code and step code.
                string SQL = "SELECT T.LINE_NO,T.LINE_NAME FROM MES_LINE_INFO T WHERE T.LINE_CODE='" + EscapeSql(lineId) + "' AND T.PROC_NO='" + EscapeSql(stepId) + "' ";
                DataTable MyDataTable = db.SelectDataBase(SQL);
                Station = new string[MyDataTable.Rows.Count];
                for (int i = 0; i < MyDataTable.Rows.Count; i++)
                {
                    // Builds the same "ASSY-[name[no]" shape that StationNameToCode accepts.
                    Station[i] = "ASSY-[" + MyDataTable.Rows[i]["LINE_NAME"] + "[" + MyDataTable.Rows[i]["LINE_NO"] + "]";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                MessageBox.Show(oErrMessage);
            }
            return Station;
        }
        #endregion 公共功能-

        #region //公共功能-机型类型（可选功能）
        /// <summary>
        /// 公共功能-机型类型
        /// </summary>
        /// <param name="Result"></param>
        /// <param name="SubPhonetypes"></param>
        /// <param name="PhoneTypes"></param>
        /// <param name="oErrMessage"></param>
        public void GetPhoneTypes(out bool Result, out bool ResultSpecified, out string[] SubPhonetypes, out string[] PhoneTypes, out string oErrMessage)
        {
            Result = false;
            ResultSpecified = true;
            oErrMessage = "";
            // Fixed lists with no database call; Result always ends true.
            SubPhonetypes = new string[] { "内销", "外销", "试产" };
            PhoneTypes = new string[] { "内销", "外销", "试产" };
            Result = true;
        }
        #endregion

        #region 公共功能-根据机型获取派工单号
        /// <summary>
        /// 公共功能-根据机型获取派工单号
        /// </summary>
        /// <param name="producttype"></param>
        /// <param name="oErrMessage"></param>
        public string[] GetschemeNamebyProductType(string producttype, out string oErrMessage)
        {
            string[] schemenames = null;
            oErrMessage = "";
            try
            {
                // DEP006 holds the model, and only tasks with DATA_FROM set are listed; TASK_NO of
                // each row is returned.
                string SQL = "SELECT * FROM MES_DEP_TASK_INFO T WHERE T.DEP006='" + EscapeSql(producttype) + "' AND T.DATA_FROM IS NOT NULL";
                DataTable dt = db.SelectDataBase(SQL);
                schemenames = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    schemenames[i] = dt.Rows[i]["TASK_NO"] + "";
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                MessageBox.Show(oErrMessage);
            }
            return schemenames;
        }
        #endregion

        #region 公共功能-获取MES数据库DateTime
        /// <summary>
        /// 公共功能-获取MES数据库DateTime
        /// </summary>
        public string GetDBDateTime()
        {
            // Returns the database server's clock as text in the form YYYY-MM-DD HH24:MI:SS. There
            // is no catch here, so database errors reach the caller.
            string SQL = "select TO_CHAR(SYSDATE,'YYYY-MM-DD HH24:MI:SS') from dual";
            return util.ConvertToString(db.GetColumnObject(SQL));
        }
        #endregion

        #region 公共功能-将MES机型信息反解析为实际机型
        /// <summary>
        /// 公共功能-将MES机型信息反解析为实际机型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetBim_producttypeRealtype(string type)
        {
            string item = "";
            try
            {
                // ROWNUM=1 limits the lookup to a single task row for the model whose DEP005 is
                // filled.
                string strSql = "SELECT T.DEP005 FROM MES_DEP_TASK_INFO T WHERE T.DEP006='" + EscapeSql(type) + "' AND  T.DEP005 IS NOT NULL AND ROWNUM=1";
                item = util.ConvertToString(db.GetColumnObject(strSql));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return item;
        }
        #endregion

        #region 公共功能-通过专案号获取专案附属信息
        /// <summary>
        /// 公共功能-通过专案号获取专案附属信息
        /// 内容摘要 ： 获取专案附属信息
        /// </summary>
        /// <param name="projectnum">专案号</param>
        /// <param name="Result">操作结果</param>
        /// <param name="message">返回错误信息</param>
        /// <param name="description">产品简称</param>
        /// <param name="status">状态</param>
        /// <param name="wifi">		wifi</param>
        /// <param name="bluetooth">蓝牙</param>
        /// <param name="imei1">imei号</param>
        /// <param name="imei2">第2个IMEI号</param>
        /// <param name="flatroof">平台/方案公司</param>
        /// <param name="samplesize">产品容量（内存/空间）</param>
        /// <param name="bandnumber">支持频率</param>
        /// <param name="executivestandard">执行标准-只做存储，不需要传入工序代码</param>
        /// <param name="productform">产品型态-只做存储，不需要传入工序代码</param>
        /// <param name="col_bandnumber">第2个频段号-只做存储，不需要传入工序代码</param>
        /// <param name="rfmode">射频模式-只做存储，不需要传入工序代码</param>
        /// <param name="producttype">产品类别</param>
        /// <param name="projectdes">产品投产版本描述</param>
        /// <param name="cmiitid">入网编码</param>
        /// <param name="pasteritem">母板编码</param>
        /// <param name="productendtime">量产日期（生命周期）</param>
        /// <param name="sellcountry">销售范围</param>
        /// <param name="encryptedimei">是否加密IMEI</param>
        /// <param name="gps">是否带GPS定位功能</param>
        /// <param name="lightsensor">是否带光传感器</param>
        /// <param name="gsensor">是否带重力感应器</param>
        /// <param name="savewifitestdate">保存WIFI测试数据天数</param>
        /// <param name="hasmmi">是否导入MMI资源–单机软件1.1.6以后支持此接口</param>
        /// <param name="porttype">射频端口类型</param>
        /// <param name="IsSmart">是否为智能机</param>
        public void GetinfosByprojectnum_V2(string projectnum, string userid, out bool Result, out bool ResultSpecified, out string description, out string status, out string wifi, out string bluetooth, out string imei1, out string imei2,
         out string flatroof, out string samplesize, out string bandnumber, out string executivestandard, out string productform, out string col_bandnumber, out string rfmode, out string producttype, out string projectdes, out string cmiitid, out string pasteritem, 
         out string productendtime, out string sellcountry, out string encryptedimei, out string gps, out string lightsensor, out string proximitysensor, out string gsensor, out string msensor, out string savewifitestdate, out string hasmmi, 
         out string porttype, out string IsSmart, out string IsNeedMeid, out string message)
        {
            // Every output is set before the query, so callers get empty strings whenever the
            // method returns early or fails.
            description = "";
            status = "";
            wifi = "";
            bluetooth = "";
            imei1 = "";
            imei2 = "";
            flatroof = "";
            samplesize = "";
            bandnumber = "";
            executivestandard = "";
            productform = "";
            col_bandnumber = "";
            rfmode = "";
            producttype = "";
            projectdes = "";
            cmiitid = "";
            pasteritem = "";
            productendtime = "";
            sellcountry = "";
            encryptedimei = "";
            gps = "";
            lightsensor = "";
            proximitysensor = "";
            gsensor = "";
            msensor = "";
            savewifitestdate = "";
            hasmmi = "";
            porttype = "";
            IsSmart = "";
            IsNeedMeid = "";
            message = "";
            Result = true;
            ResultSpecified = true;
            try
            {
                string sql = "SELECT * FROM MES_MODEL_PROJECTNUM_INFO WHERE projectnum='" + EscapeSql(projectnum) + "'";
                DataTable MyDataTable = db.SelectDataBase(sql);
                // A missing project returns false with the reason in message and no dialog; only
                // exceptions are shown.
                if (MyDataTable.Rows.Count < 1)
                {
                    message = "未能查询到专案号号：" + projectnum + "的附属信息。";
                    Result = false;
                    return;
                }
                else
                {
                    // Column names are upper-cased because Oracle reports unquoted column names in
                    // upper case. Only the first matching row is read, and appending "" turns a
                    // null cell into "".
                    description = MyDataTable.Rows[0]["description".ToUpper()] + "";
                    status = MyDataTable.Rows[0]["status".ToUpper()] + "";
                    wifi = MyDataTable.Rows[0]["wifi".ToUpper()] + "";
                    bluetooth = MyDataTable.Rows[0]["bluetooth".ToUpper()] + "";
                    imei1 = MyDataTable.Rows[0]["imei1".ToUpper()] + "";
                    imei2 = MyDataTable.Rows[0]["imei2".ToUpper()] + "";
                    flatroof = MyDataTable.Rows[0]["flatroof".ToUpper()] + "";
                    samplesize = MyDataTable.Rows[0]["samplesize".ToUpper()] + "";
                    bandnumber = MyDataTable.Rows[0]["bandnumber".ToUpper()] + "";
                    executivestandard = MyDataTable.Rows[0]["executivestandard".ToUpper()] + "";
                    productform = MyDataTable.Rows[0]["productform".ToUpper()] + "";
                    col_bandnumber = MyDataTable.Rows[0]["col_bandnumber".ToUpper()] + "";
                    rfmode = MyDataTable.Rows[0]["rfmode".ToUpper()] + "";
                    producttype = MyDataTable.Rows[0]["producttype".ToUpper()] + "";
                    projectdes = MyDataTable.Rows[0]["projectdes".ToUpper()] + "";
                    cmiitid = MyDataTable.Rows[0]["cmiitid".ToUpper()] + "";
                    pasteritem = MyDataTable.Rows[0]["pasteritem".ToUpper()] + "";
                    productendtime = MyDataTable.Rows[0]["productendtime".ToUpper()] + "";
                    sellcountry = MyDataTable.Rows[0]["sellcountry".ToUpper()] + "";
                    encryptedimei = MyDataTable.Rows[0]["encryptedimei".ToUpper()] + "";
                    gps = MyDataTable.Rows[0]["gps".ToUpper()] + "";
                    lightsensor = MyDataTable.Rows[0]["lightsensor".ToUpper()] + "";
                    proximitysensor = MyDataTable.Rows[0]["proximitysensor".ToUpper()] + "";
                    gsensor = MyDataTable.Rows[0]["gsensor".ToUpper()] + "";
                    msensor = MyDataTable.Rows[0]["msensor".ToUpper()] + "";
                    savewifitestdate = MyDataTable.Rows[0]["savewifitestdate".ToUpper()] + "";
                    hasmmi = MyDataTable.Rows[0]["hasmmi".ToUpper()] + "";
                    porttype = MyDataTable.Rows[0]["porttype".ToUpper()] + "";
                    IsSmart = MyDataTable.Rows[0]["IsSmart".ToUpper()] + "";
                    IsNeedMeid = MyDataTable.Rows[0]["IsNeedMeid".ToUpper()] + "";
                    userid = "";
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 公共功能-通过专案号获取专案附属信息
        /// <summary>
        /// 公共功能-通过专案号获取专案附属信息
        /// 内容摘要 ： 获取专案附属信息
        /// </summary>
        /// <param name="projectnum">专案号</param>
        /// <param name="Result">操作结果</param>
        /// <param name="description">产品简称</param>
        /// <param name="status">状态</param>
        /// <param name="wifi">		wifi</param>
        /// <param name="bluetooth">蓝牙</param>
        /// <param name="imei1">imei号</param>
        /// <param name="imei2">第2个IMEI号</param>
        /// <param name="flatroof">平台/方案公司</param>
        /// <param name="samplesize">产品容量（内存/空间）</param>
        /// <param name="bandnumber">支持频率</param>
        /// <param name="executivestandard">执行标准-只做存储，不需要传入工序代码</param>
        /// <param name="productform">产品型态-只做存储，不需要传入工序代码</param>
        /// <param name="col_bandnumber">第2个频段号-只做存储，不需要传入工序代码</param>
        /// <param name="rfmode">射频模式-只做存储，不需要传入工序代码</param>
        /// <param name="producttype">产品类别</param>
        /// <param name="projectdes">产品投产版本描述</param>
        /// <param name="cmiitid">入网编码</param>
        /// <param name="pasteritem">母板编码</param>
        /// <param name="productendtime">量产日期（生命周期）</param>
        /// <param name="sellcountry">销售范围</param>
        /// <param name="encryptedimei">是否加密IMEI</param>
        /// <param name="gps">是否带GPS定位功能</param>
        /// <param name="lightsensor">是否带光传感器</param>
        /// <param name="gsensor">是否带重力感应器</param>
        /// <param name="savewifitestdate">保存WIFI测试数据天数</param>
        /// <param name="hasmmi">是否导入MMI资源–单机软件1.1.6以后支持此接口</param>
        /// <param name="porttype">射频端口类型</param>
        /// <param name="IsSmart">是否为智能机</param>
        public void GetinfosByprojectnum(string projectnum, string userid, out bool Result, out bool ResultSpecified, out string description, out string status, out string wifi, out string bluetooth, out string imei1, out string imei2,
         out string flatroof, out string samplesize, out string bandnumber, out string executivestandard, out string productform, out string col_bandnumber, out string rfmode, out string producttype, out string projectdes, out string cmiitid, out string pasteritem,
         out string productendtime, out string sellcountry, out string encryptedimei, out string gps, out string lightsensor, out string gsensor, out string savewifitestdate, out string hasmmi, out string porttype, out string IsSmart)
        {
            // Same lookup as GetinfosByprojectnum_V2 but with fewer outputs and no message
            // parameter.
            description = "";
            status = "";
            wifi = "";
            bluetooth = "";
            imei1 = "";
            imei2 = "";
            flatroof = "";
            samplesize = "";
            bandnumber = "";
            executivestandard = "";
            productform = "";
            col_bandnumber = "";
            rfmode = "";
            producttype = "";
            projectdes = "";
            cmiitid = "";
            pasteritem = "";
            productendtime = "";
            sellcountry = "";
            encryptedimei = "";
            gps = "";
            lightsensor = "";
            gsensor = "";
            savewifitestdate = "";
            hasmmi = "";
            porttype = "";
            IsSmart = "";
            Result = true;
            ResultSpecified = true;
            try
            {
                string sql = "SELECT * FROM MES_MODEL_PROJECTNUM_INFO WHERE projectnum='" + EscapeSql(projectnum) + "'";
                DataTable MyDataTable = db.SelectDataBase(sql);
                if (MyDataTable.Rows.Count < 1)
                {
                    // With no message parameter, a missing project is reported only through the
                    // dialog and Result=false.
                    MessageBox.Show("未能查询到专案号号：" + projectnum + "的附属信息。");
                    Result = false;
                    return;
                }
                else
                {
                    description = MyDataTable.Rows[0]["description".ToUpper()] + "";
                    status = MyDataTable.Rows[0]["status".ToUpper()] + "";
                    wifi = MyDataTable.Rows[0]["wifi".ToUpper()] + "";
                    bluetooth = MyDataTable.Rows[0]["bluetooth".ToUpper()] + "";
                    imei1 = MyDataTable.Rows[0]["imei1".ToUpper()] + "";
                    imei2 = MyDataTable.Rows[0]["imei2".ToUpper()] + "";
                    flatroof = MyDataTable.Rows[0]["flatroof".ToUpper()] + "";
                    samplesize = MyDataTable.Rows[0]["samplesize".ToUpper()] + "";
                    bandnumber = MyDataTable.Rows[0]["bandnumber".ToUpper()] + "";
                    executivestandard = MyDataTable.Rows[0]["executivestandard".ToUpper()] + "";
                    productform = MyDataTable.Rows[0]["productform".ToUpper()] + "";
                    col_bandnumber = MyDataTable.Rows[0]["col_bandnumber".ToUpper()] + "";
                    rfmode = MyDataTable.Rows[0]["rfmode".ToUpper()] + "";
                    producttype = MyDataTable.Rows[0]["producttype".ToUpper()] + "";
                    projectdes = MyDataTable.Rows[0]["projectdes".ToUpper()] + "";
                    cmiitid = MyDataTable.Rows[0]["cmiitid".ToUpper()] + "";
                    pasteritem = MyDataTable.Rows[0]["pasteritem".ToUpper()] + "";
                    productendtime = MyDataTable.Rows[0]["productendtime".ToUpper()] + "";
                    sellcountry = MyDataTable.Rows[0]["sellcountry".ToUpper()] + "";
                    encryptedimei = MyDataTable.Rows[0]["encryptedimei".ToUpper()] + "";
                    gps = MyDataTable.Rows[0]["gps".ToUpper()] + "";
                    lightsensor = MyDataTable.Rows[0]["lightsensor".ToUpper()] + "";
                    gsensor = MyDataTable.Rows[0]["gsensor".ToUpper()] + "";
                    savewifitestdate = MyDataTable.Rows[0]["savewifitestdate".ToUpper()] + "";
                    hasmmi = MyDataTable.Rows[0]["hasmmi".ToUpper()] + "";
                    porttype = MyDataTable.Rows[0]["porttype".ToUpper()] + "";
                    IsSmart = MyDataTable.Rows[0]["IsSmart".ToUpper()] + "";
                }
            }
            catch (Exception ex)
            {
                Result = false;
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 基本资料-判断机型是否一号双写
        /// <summary>
        /// 基本资料-判断机型是否一号双写
        /// </summary>
        /// <param name="productType"></param>
        /// <param name="Result"></param>
        public void OneImeiWriteTwice(string productType, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // ITEM04 on the model record holds the one-number-double-write flag.
                string sql = "SELECT T.ITEM04 FROM MES_MODEL_INFO T WHERE T.MODEL='" + EscapeSql(productType) + "'";
                string obj = util.ConvertToString(db.GetColumnObject(sql));
                // Empty means not configured and gives false with a message; "Y" gives true and
                // "N" gives false. Any other value leaves Result at its initial true.
                if (string.IsNullOrEmpty(obj))
                {
                    message = "机型未维护是否一号双写！请到MES的机型附件信息里维护。";
                    MessageBox.Show(message);
                    Result = false;
                }
                else if (obj == "Y")
                {
                    Result = true;
                }
                else if (obj == "N")
                {
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                Result = false;
                message = ex.Message;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 公共功能-通过电信生产通知单编号解析出SDR/软件版本/FTPPath
        /// <summary>
        /// 公共功能-通过电信生产通知单编号解析出SDR/软件版本/FTPPath
        /// </summary>
        /// <param name="schemename"></param>
        /// <param name="ProductVer"></param>
        /// <param name="Softname"></param>
        /// <param name="Ftppath"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void GetProductVerAndSoftnameAndFTPPathBySn(string schemename, string sys_user_id, out bool Result, out bool ResultSpecified, out string ProductVer, out string Softname, out string[] Ftppath, out string Projectnum, out string ProductPn, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            ProductVer = "";
            Softname = "";
            Ftppath = new string[] { };
            Projectnum = "";
            ProductPn = "";

            try
            {
                // The left join keeps the task row even without a matching board item, in which
                // case CUSTOMER_ITEM_NO is null and ProductPn becomes "".
                string sql = " SELECT T.*,T2.CUSTOMER_ITEM_NO FROM MES_DEP_TASK_INFO T LEFT JOIN MES_ITEMS T2 ON T2.ITEM_NO=T.BOARD_ITEM  WHERE T.TASK_NO='" + EscapeSql(schemename) + "'";
                DataTable MyDataTable = db.SelectDataBase(sql);
                if (MyDataTable.Rows.Count < 1)
                {
                    Result = false;
                    message = "未能查询到生产方案号：" + schemename + "的相关信息。";
                    return;
                }
                else
                {
                    // DEP011 and DEP014 of the first task row supply the product version and
                    // software name; Ftppath is always returned empty.
                    ProductVer = MyDataTable.Rows[0]["DEP011"] + "";
                    Softname = MyDataTable.Rows[0]["DEP014"] + "";
                    Ftppath = new string[] { };
                    // A second lookup turns the task's model (DEP006) into the project number
                    // (CASE_NO) from the model table.
                    sql = "SELECT T.CASE_NO FROM MES_MODEL_INFO T WHERE T.MODEL='" + EscapeSql(MyDataTable.Rows[0]["DEP006"]) + "'";
                    Projectnum = util.ConvertToString(db.GetColumnObject(sql));
                    ProductPn = MyDataTable.Rows[0]["CUSTOMER_ITEM_NO"] + "";
                }
            }
            catch (Exception ex)
            {
                Result = false;
                message = ex.Message;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 公共功能-获取FTP信息
        public void GetFTPInfo(string APServer, string sys_user_id, out bool Result, out bool ResultSpecified, out string Ftpserver, out string Ftpport, out string Ftpusername, out string Ftppassword, out string message)
        {
            // Makes no database call: every output is empty and Result is true.
            Result = true;
            ResultSpecified = true;
            message = "";
            Ftpserver = "";
            Ftpport = "";
            Ftpusername = "";
            Ftppassword = "";
        }
        #endregion

        #region //公共功能-根据板件SN判断是否Rework
        /// <summary>
        /// 公共功能-根据板件SN判断是否Rework
        /// </summary>
        /// <param name="pcba"></param>
        /// <param name="Result"></param>
        public void IsRework(string pcba, string userid, out bool Result, out bool ResultSpecified, out string isrework, out string isscrap, out string[] Pimeis1, out string[] Pimeis2, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            isrework = "";
            // isscrap is always returned as "N".
            isscrap = "N";
            Pimeis1 = null;
            Pimeis2 = null;
            try
            {
                // Only rows for this board SN that already have IMEI1 and FLAG=1 count as an
                // earlier write.
                string strSql = "SELECT * FROM MES_MODEL_IMEI WHERE PSN='" + EscapeSql(pcba) + "' AND IMEI1 IS NOT NULL AND FLAG=1";
                DataTable dt = db.SelectDataBase(strSql);
                // Any such row marks the board as rework and returns that row's IMEI1 and IMEI2 as
                // one-element arrays. With no row, the answer is "N" and both arrays stay null.
                if (dt.Rows.Count > 0)
                {
                    isrework = "Y";
                    Pimeis1 = new string[] { dt.Rows[0]["IMEI1"] + "" };
                    Pimeis2 = new string[] { dt.Rows[0]["IMEI2"] + "" };
                }
                else
                {
                    isrework = "N";
                }
            }
            catch (Exception ex)
            {
                Result = false;
                message = ex.Message;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 工站-根据工序获取站位（必选功能）
        /// <summary>
        /// 工站-根据工序获取站位
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="Linename"></param>
        /// <param name="ProuductType"></param>
        /// <param name="Stepname"></param>
        /// <param name="Stationname"></param>
        /// <param name="Pathname"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="schemename"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void StepCheckForTestIMEI_V2(string sn, string Linename, string ProuductType, string Stepname, string Stationname, string Pathname, string sys_user_id, string schemename, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // Step, line and station names are parsed in that order, and the first one that
                // fails stops the check with a dialog and Result=false.
                string stepId = StepNameToCode(Stepname, out message);
                if (message != "")
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                string LineId = LineNameToCode(Linename, out message);
                if (message != "")
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                // The station name is parsed only so a malformed value stops the check.
                string StationId = StationNameToCode(Stationname, out message);
                if (message != "")
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                // The work center comes from MES_LINE for the parsed line code; without it the
                // procedure is not called.
                string WorkCenterId = util.ConvertToString(db.GetColumnObject(" SELECT T.WORKSHOP_CENTER_CODE FROM MES_LINE T WHERE T.LINE_NO='" + EscapeSql(LineId) + "'"));
                if (string.IsNullOrEmpty(WorkCenterId))
                {
                    message = "没能根据线体:" + LineId + "查询到工作中心!请检查MES上是否有维护？";
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                // Each Hashtable key becomes an input parameter name of the stored procedure.
                Hashtable list = new Hashtable();
                list.Add("P_PSN", sn);
                list.Add("P_Line", LineId);
                list.Add("P_Model", ProuductType);
                list.Add("P_WorkCenterNO", WorkCenterId);
                list.Add("P_WorkProcedureNO", stepId);
                list.Add("P_PathName", Pathname);
                list.Add("P_UserID", sys_user_id);
                list.Add("P_fangan", schemename);
                // The procedure reports through its single output c_Result.
                string[] aReturn = db.CallPrc("PRC_LANBETEC_StepCheckForTestIMEI", new string[] { "c_Result" }, list);
                // A leading "1" passes. A leading "0" fails with the text after the first '[' as
                // the message, e.g. "0[no record" gives "no record"; without '[', IndexOf gives -1
                // and the whole string is used. Any other first character leaves Result true with
                // an empty message, and an empty result makes Substring throw into the catch.
                if (aReturn[0].ToString().Substring(0, 1).Equals("1"))
                {
                    Result = true;
                }
                if (aReturn[0].ToString().Substring(0, 1).Equals("0"))
                {
                    message = aReturn[0].ToString().Substring(aReturn[0].ToString().IndexOf('[') + 1);
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 公共功能-通过SN获取相关产品信息以备后用
        /// <summary>
        /// 描述: 将IMEI与产品SN、ShipSN绑定，并返回该IMEI对应的IMEI、MAC等信息。
        /// </summary>
        /// <param name="sn">产品SN，此处是PCBA的编号。也可以传入产品的整机SN</param>
        /// <param name="ssn">产品SHIP-SN</param>
        /// <param name="imei">IMEI号。只有当写号站（IMEI-SSN）调用时，才需要传该参数，其它站调用都不用传。</param>
        /// <param name="producttype">产品机型</param>
        /// <param name="userid">当前登录的账户ID，需要调公共功能接口【UserLogInForTest(用户登录)】来获取的。获取到的是一个用户的ID</param>
        /// <param name="Result">操作结果</param>
        /// <param name="message">错误信息</param>
        /// <param name="Pimeis">产品IMEI1/IMEI2</param>
        /// <param name="Pmacs">MAC地址,第0位：默认MAC地址；第1位：默认WIFI-MAC地址</param>
        public void GetMacBySnForBelmeza(string sn, string ssn, string imei, string producttype, string userid, out bool Result, out bool ResultSpecified, out string message, out string[] Pimeis, out string[] Pmacs)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            Pimeis = null;
            Pmacs = null;
            try
            {
                // Finds the IMEI's own record; the checks below run in order and each failure
                // returns at once with Result=false.
                string Sql = "SELECT MODEL,IMEI1,IMEI2,MAC,WIFI,PSN,SSN,FLAG2 FROM MES_MODEL_IMEI WHERE IMEI1='" + EscapeSql(imei) + "' AND IMEI1 IS NOT NULL";
                DataTable pSN = db.SelectDataBase(Sql);
                if (pSN.Rows.Count < 1)
                {
                    message = "IMEI:" + imei + "不存在。请检查是否已维护。";
                    Result = false;
                    return;
                }

                // The model sent by the tool must equal the model stored for the IMEI.
                if (producttype != pSN.Rows[0]["MODEL"] + "")
                {
                    message = "发现工具传入的机型与当前IMEI:" + imei + "对应的机型不一致。";
                    Result = false;
                    return;
                }

                // FLAG2 must be "1", since the IMEI must already be printed before it can be
                // bound.
                if (pSN.Rows[0]["FLAG2"] + "" != "1")
                {

                    message = "发现当前IMEI:" + imei + "为未打印的IMEI。不能使用！";
                    Result = false;
                    return;
                }

                // An IMEI already bound to a board SN may only be bound again to that same SN.
                if ((pSN.Rows[0]["PSN"] + "") != "")
                {
                    if (sn != pSN.Rows[0]["PSN"] + "")
                    {
                        message = "当前IMEI:" + imei + "已经跟另个产品SN:" + pSN.Rows[0]["PSN"] + "绑定。若要用在当前产品则需要做IMEI解绑。";
                        Result = false;
                        return;
                    }
                }

                // Ship SN is mandatory because it is written in the bind below.
                if (string.IsNullOrEmpty(ssn))
                {

                    message = "工具传入的产品ShipSn号不能为空值。代码位置第812行]";
                    Result = false;
                    return;
                }

                // Looks from the other side: which IMEI records already carry this board SN.
                Sql = "SELECT MODEL,IMEI1,IMEI2,MAC,WIFI,PSN,SSN FROM MES_MODEL_IMEI WHERE PSN='" + EscapeSql(sn) + "' AND IMEI1 IS NOT NULL";
                DataTable dt_psn = db.SelectDataBase(Sql);

                if (dt_psn.Rows.Count > 0)
                {
                    // More than one record for one SN stops the bind instead of picking one.
                    if (dt_psn.Rows.Count > 1)
                    {
                        message = "发现当前产品SN:" + sn + "绑定了多个IMEI。";
                        Result = false;
                        return;
                    }
                    // The SN is bound to a different IMEI, and the old binding must be retired
                    // before this IMEI can take the SN.
                    if (imei != dt_psn.Rows[0]["IMEI1"] + "")
                    {
                        //如果旧IMEI的过站记录仍有效，则不允许覆盖
                        Sql = " SELECT COUNT(1) FROM MES_ASTTV T WHERE T.TV011 = '" + EscapeSql(dt_psn.Rows[0]["IMEI1"]) + "' AND T.TV020 = 16  AND T.TV024 = 1";
                        // A count of zero means the old IMEI has no MES_ASTTV row with TV020=16
                        // and TV024=1, so it can be retired automatically. Otherwise the bind is
                        // refused.
                        if (Convert.ToInt32(db.GetColumnObject(Sql)) == 0)
                        {
                            // Retires the old record by prefixing "D-" to imei1, imei2, netcode
                            // and psn and stamping item05 and item04. The SN then no longer
                            // matches it, so later lookups by PSN find only the new IMEI.
                            Sql = " update mes_model_imei  set imei1='D-'||imei1,imei2='D-'||imei2,netcode='D-'||netcode,psn='D-'||psn,item05='RewriteIMEI',item04=to_char(sysdate,'yyyy-mm-dd hh24:mi:ss') where psn= '" + EscapeSql(sn) + "' and imei1='" + EscapeSql(dt_psn.Rows[0]["IMEI1"]) + "'";
                            db.ExcuteSQL(Sql);
                        }
                        else
                        {
                            message = "发现当前产品SN:" + sn + "已经跟IMEI：" + dt_psn.Rows[0]["IMEI1"] + "绑定，由于此旧IMEI的过站记录未失效,系统无法自动将其报废。";
                            Result = false;
                            return;
                        }
                    }
                }

                // Binds the requested IMEI: sets flag=1, the board SN and ship SN, and who and
                // when updated it.
                Sql = "update MES_MODEL_IMEI set flag=1,PSN='" + EscapeSql(sn) + "',SSN='" + EscapeSql(ssn) + "',update_date=sysdate,update_by='" + EscapeSql(userid) + "' WHERE IMEI1='" + EscapeSql(imei) + "'";

                // Outputs are filled only when the update touched a row, and the values come from
                // the record read before the update.
                if (db.ExcuteSQL(Sql) > 0)
                {
                    string str_imei = pSN.Rows[0]["IMEI1"] + "";
                    string str_imei2 = pSN.Rows[0]["IMEI2"] + "";
                    string Sql_Mac = pSN.Rows[0]["MAC"] + "";
                    string Sql_WIFIMac = pSN.Rows[0]["WIFI"] + "";

                    // When both IMEIs are equal, a single entry is returned instead of two.
                    if (str_imei == str_imei2)
                    {
                        Pimeis = new string[] { str_imei };
                    }
                    else
                    {
                        Pimeis = new string[] { str_imei, str_imei2 };
                    }

                    // Index 0 is the MAC and index 1 is the WIFI MAC.
                    Pmacs = new string[] { Sql_Mac, Sql_WIFIMac };
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region //公共功能-获取meid号(发布版本2.00)
        /// <summary>
        /// 公共功能-获取meid号
        /// </summary>
        /// <param name="producttype">机型</param>
        /// <param name="NetOrImei">IMEI或NETCODE</param>
        /// <param name="Result">操作结果</param>
        /// <param name="NewMeid">MEID</param>
        /// <param name="message">错误信息</param>
        public void GetMEIDbyProducttype_new(string producttype, string NetOrImei, string userid, out bool Result, out bool ResultSpecified, out string NewMeid, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            NewMeid = "";
            try
            {
                //如果NetOrImei是Netcode
                string Sql = "SELECT MODEL,IMEI1,IMEI2,MEID FROM MES_MODEL_IMEI  WHERE (IMEI1='" + EscapeSql(NetOrImei) + "' OR NETCODE='" + EscapeSql(NetOrImei) + "') AND IMEI1 IS NOT NULL";
                DataTable pSN = db.SelectDataBase(Sql);
                if (pSN.Rows.Count < 1)
                {
                    message = "IMEI/NETCODE:" + NetOrImei + "不存在。请检查是否已维护。";
                    Result = false;
                    return;
                }

                if (producttype != pSN.Rows[0]["MODEL"] + "")
                {
                    message = "发现工具传入的机型与当前IMEI/NETCODE:" + NetOrImei + "对应的机型不一致。";
                    Result = false;
                    return;
                }
                NewMeid = pSN.Rows[0]["MEID"] + "";

                // A record without MEID counts as failure, with NewMeid left empty.
                if (string.IsNullOrEmpty(NewMeid))
                {
                    message = "IMEI/NETCODE:" + NetOrImei + "没维护有MEID！。";
                    Result = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 第3位工站-写号更新MODEL_IMEI表的flag为1（可选功能）
        /// <summary>
        /// 写号更新MODEL_IMEI表的flag为1
        /// </summary>
        /// <param name="imei"></param>
        /// <param name="Result"></param>
        public void UpdateIMEIState(string imei, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                string updateSql = "UPDATE MES_MODEL_IMEI SET FLAG=1,update_date=sysdate WHERE IMEI1='" + EscapeSql(imei) + "'";
                // Zero updated rows means no record has this IMEI1, which is reported as failure.
                int iNum = db.ExcuteSQL(updateSql);
                if (iNum < 1)
                {
                    message = "更新IMEI：" + imei + "的打完号后的状态失败！";
                    Result = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 工站-根据工序获取站位（必选功能）
        /// <summary>
        /// 工站-根据工序工站获取站位
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="Linename"></param>
        /// <param name="ProuductType"></param>
        /// <param name="Stepname"></param>
        /// <param name="Stationname"></param>
        /// <param name="Pathname"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="schemename"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void StepCheckForTestIMEI(string sn, string Linename, string ProuductType, string Stepname, string Stationname, string Pathname, string sys_user_id, string schemename, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // Delegates unchanged to StepCheckForTestIMEI_V2, which sets all three outputs.
                StepCheckForTestIMEI_V2(sn, Linename, ProuductType, Stepname, Stationname, Pathname, sys_user_id, schemename, out Result, out ResultSpecified, out message);
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region  更新产品绑定的Productver
        /// <summary>
        /// 更新产品绑定的Productver
        /// </summary>
        /// <param name="IMEI"></param>
        /// <param name="productver"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void SnlinkProductverUpdate(string IMEI, string productver, string sys_user_id, out bool Result, out bool ResultSpecified, out string message)
        {

            // Makes no database change and always reports success.
            Result = true;
            ResultSpecified = true;
            message = "";
        }
        #endregion

        #region  将IMEI和SSN关联
        /// <summary>
        /// 将IMEI和SSN关联
        /// </summary>
        /// <param name="IMEI"></param>
        /// <param name="SSN"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void SSNUpdateByIMEI(string IMEI, string SSN, string sys_user_id, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // Copies the current record into the log table first, so the values before the SSN
                // change are kept.
                string SQLstr = " insert into MES_MODEL_IMEI_LOG (model,imei1,imei2,meid,mac,wifi,  netcode,  flag,  psn,  create_date,  create_by,  update_date,  update_by,  item01,  item02,  item03,  item04,  item05,  ssn)  select model,imei1     ,  imei2,  meid,  mac,wifi,  netcode,  flag,  psn,  create_date,  create_by,  update_date,  update_by,  item01,  item02,  item03,  item04,  item05,  ssn  from MES_MODEL_IMEI  where IMEI1='" + EscapeSql(IMEI) + "' ";

                // A failed log insert sets Result false but does not return; the update still
                // runs, and its success does not turn Result back to true.
                if (db.ExcuteSQL(SQLstr) < 1)
                {
                    message = "往MES_MODEL_IMEI_LOG表插入数据不成功！IMEI:" + IMEI;
                    Result = false;
                }

                SQLstr = "update MES_MODEL_IMEI set SSN='" + EscapeSql(SSN) + "',update_date=sysdate,update_by='" + EscapeSql(sys_user_id) + "'  where IMEI1='" + EscapeSql(IMEI) + "' ";

                if (db.ExcuteSQL(SQLstr) < 1)
                {
                    message = "更新更新IMEI对应的SSN号不成功！IMEI:" + IMEI;
                    Result = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                Result = false;
                message = "错误信息：" + ex.Message;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 将IMEI和SN和MAC相关联
        /// <summary>
        /// 将IMEI和SN和MAC相关联。校验工具上传的MAC、WIFI-MAC、IMEI1与SN的写号记录是否一致。
        /// </summary>
        /// <param name="sn">SN号</param>
        /// <param name="ssn">SHIP-SN号</param>
        /// <param name="Macsn">MAC地址</param>
        /// <param name="SubMacsn">WIFI-MAC地址</param>
        /// <param name="Imeisn">产品IMEI-1号</param>
        /// <param name="SubImeisn">产品IMEI-2号</param>
        /// <param name="NetAccess">入网证书号/客户代码</param>
        /// <param name="MEID">产品的MEID码值</param>
        /// <param name="sys_user_id">当前登录的账户ID，需要调公共功能接口【UserLogInForTest(用户登录)】来获取的。获取到的是一个用户的ID</param>
        /// <param name="Result">操作结果</param>
        /// <param name="message">错误信息</param>
        public void IMEISnlinkUpdateBySn_V2(string sn, string ssn, string Macsn, string SubMacsn, string Imeisn, string SubImeisn, string NetAccess, string MEID, string sys_user_id, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";

            try
            {
                // Only checks, never writes: the uploaded values are compared with the first write
                // record for this SN.
                string Sql = "SELECT MODEL,IMEI1,IMEI2,MAC,WIFI,PSN,SSN FROM MES_MODEL_IMEI WHERE PSN='" + EscapeSql(sn) + "' AND IMEI1 IS NOT NULL";
                DataTable pSN = db.SelectDataBase(Sql);
                if (pSN.Rows.Count < 1)
                {
                    message = "没能根据SN：" + sn + "查询到写号记录。";
                    Result = false;
                    return;
                }

                if (string.IsNullOrEmpty(ssn))
                {
                    message = "工具传入的产品ShipSn号不能为空值。代码位置第1053行]";
                    Result = false;
                    return;
                }

                // The values compared with the record are MAC, WIFI MAC and IMEI1, in that order.
                // Appending "" turns a null cell into "", so an empty upload matches an empty
                // cell.
                if (Macsn != "" + pSN.Rows[0]["MAC"])
                {
                    message = "产品MAC与IMEI绑定上传的MAC不一致。";
                    Result = false;
                    return;
                }

                if (SubMacsn != "" + pSN.Rows[0]["WIFI"])
                {
                    message = "产品SubMacsn与IMEI绑定上传的SubMacsn（wifi）不一致。";
                    Result = false;
                    return;
                }

                if (Imeisn != "" + pSN.Rows[0]["IMEI1"])
                {
                    message = "产品IMEI1与上传的IMEI1不一致。";
                    Result = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 往MODEL_IMEI表里存入CHIPSN
        /// <summary>
        /// 往MODEL_IMEI表里存入CHIPSN
        /// </summary>
        /// <param name="IMEI"></param>
        /// <param name="chipsn"></param>
        /// <param name="Result"></param>
        public void ChipSNInsert(string IMEI, string chipsn, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // The chip SN is stored in ITEM01; StepPassForTest later sends that column as
                // P_ChipID for step LX70.
                string SQLstr = "update MES_MODEL_IMEI set ITEM01='" + EscapeSql(chipsn) + "',UPDATE_DATE=sysdate  where  IMEI1='" + EscapeSql(IMEI) + "' ";
                if (db.ExcuteSQL(SQLstr) < 1)
                {
                    message = "更新更新IMEI对应的chipSN号不成功！IMEI:" + IMEI;
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 工站-根据工序获取站位（必选功能）
        /// <summary>
        /// 工站-根据工序工站获取站位
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="Linename"></param>
        /// <param name="Producttype"></param>
        /// <param name="Stepname"></param>
        /// <param name="Stationname"></param>
        /// <param name="Pathname"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void StepPassForTest(string sn, string Linename, string Producttype, string Stepname, string Stationname, string Pathname, string sys_user_id, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // Parsing, the work-center lookup and the handling of the procedure result follow
                // StepCheckForTestIMEI_V2, except that Pathname is sent as P_TestResult.
                string stepId = StepNameToCode(Stepname, out message);
                if (message != "")
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                string LineId = LineNameToCode(Linename, out message);
                if (message != "")
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                string StationId = StationNameToCode(Stationname, out message);
                if (message != "")
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                string WorkCenterId = util.ConvertToString(db.GetColumnObject(" SELECT T.WORKSHOP_CENTER_CODE FROM MES_LINE T WHERE T.LINE_NO='" + EscapeSql(LineId) + "'"));

                if (string.IsNullOrEmpty(WorkCenterId))
                {
                    message = "没能根据线体:" + LineId + "查询到工作中心!请检查MES上是否有维护？";
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                Hashtable list = new Hashtable();
                list.Add("P_PSN", sn);
                list.Add("P_Line", LineId);
                list.Add("P_Model", Producttype);
                list.Add("P_WorkCenterNO", WorkCenterId);
                list.Add("P_WorkProcedureNO", stepId);
                list.Add("P_TestResult", Pathname);
                list.Add("P_UserID", sys_user_id);
                // Records the pass for the board SN through PRC_LANBETEC_StepPassForTest.
                string[] aReturn = db.CallPrc("PRC_LANBETEC_StepPassForTest", new string[] { "c_Result" }, list);
                if (aReturn[0].ToString().Substring(0, 1).Equals("1"))
                {
                    Result = true;
                }
                if (aReturn[0].ToString().Substring(0, 1).Equals("0"))
                {
                    message = aReturn[0].ToString().Substring(aReturn[0].ToString().IndexOf('[') + 1);
                    Result = false;
                }
                //如果是映像下载站则再转IMEI信息的过站
                if (stepId == "LX70" && Result)
                {
                    // The first IMEI record for this SN and model supplies SSN, IMEI1 and chip SN
                    // (ITEM01) to the second procedure.
                    DataTable dtImei = db.SelectDataBase("SELECT * FROM MES_MODEL_IMEI WHERE PSN='" + EscapeSql(sn) + "' AND MODEL='" + EscapeSql(Producttype) + "'");
                    if (dtImei.Rows.Count > 0)
                    {
                        list = new Hashtable();
                        list.Add("P_PSN", sn);
                        list.Add("P_Line", LineId);
                        list.Add("P_Model", Producttype);
                        list.Add("P_WorkCenterNO", WorkCenterId);
                        list.Add("P_WorkProcedureNO", stepId);
                        list.Add("P_SSN", util.ConvertToString(dtImei.Rows[0]["SSN"]));
                        list.Add("P_IMEI", util.ConvertToString(dtImei.Rows[0]["IMEI1"]));
                        list.Add("P_ChipID", util.ConvertToString(dtImei.Rows[0]["ITEM01"]));
                        list.Add("P_TestResult", Pathname);
                        list.Add("P_UserID", sys_user_id);
                        aReturn = db.CallPrc("PRC_LANBETEC_StepPassForIMEITest", new string[] { "c_Result" }, list);
                        if (aReturn[0].ToString().Substring(0, 1).Equals("1"))
                        {
                            Result = true;
                        }
                        if (aReturn[0].ToString().Substring(0, 1).Equals("0"))
                        {
                            message = aReturn[0].ToString().Substring(aReturn[0].ToString().IndexOf('[') + 1);
                            Result = false;
                        }
                    }
                    else
                    {
                        // With no IMEI record the call fails, even though the first procedure has
                        // already recorded the board pass.
                        message = "没能根据SN：" + sn + "查询到IMEI！";
                        Result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion

        #region 工站,非整机类型-根据工序获取站位（必选功能）
        /// <summary>
        /// 工站-根据工序工站获取站位
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="Linename"></param>
        /// <param name="Producttype"></param>
        /// <param name="Stepname"></param>
        /// <param name="Stationname"></param>
        /// <param name="Pathname"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void StepCheckForTest(string sn, string Linename, string Producttype, string Stepname, string Stationname, string Pathname, string sys_user_id, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // Same check as the IMEI variant, with an empty scheme name.
                StepCheckForTestIMEI_V2(sn, Linename, Producttype, Stepname, Stationname, Pathname, sys_user_id, "", out Result, out ResultSpecified, out message);
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }

        #endregion

        #region 工站,非整机类型-根据工序获取站位（必选功能）
        /// <summary>
        /// 工站-根据线体工序工站获取站位
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="lineName"></param>
        /// <param name="stepName"></param>
        /// <param name="stationName"></param>
        /// <param name="sys_user_id"></param>
        /// <param name="Result"></param>
        /// <param name="message"></param>
        public void StepPassForDefect(string sn, string lineName, string stepName, string stationName, string sys_user_id, out bool Result, out bool ResultSpecified, out string message)
        {
            Result = true;
            ResultSpecified = true;
            message = "";
            try
            {
                // Only the station is parsed; its code is sent as P_ResCode.
                string StationId = StationNameToCode(stationName, out message);
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(message);
                    Result = false;
                    return;
                }

                Hashtable list = new Hashtable();
                list.Add("P_Sn", sn);
                list.Add("P_ResCode", StationId);
                list.Add("P_Operator", sys_user_id);
                // The result is always sent as NG, with empty error code and memo.
                list.Add("P_Result", "NG");
                list.Add("P_ErrCode", "");
                list.Add("P_Tsmemo", "");

                string[] aReturn = db.CallPrc("PRC_ODM_SetMobileData_LX", new string[] { "c_Result" }, list);

                // Only a leading "0" fails, and here the message is the whole returned string
                // including the "0[" prefix.
                if (aReturn[0].ToString().Substring(0, 1).Equals("0"))
                {
                    message = aReturn[0].ToString();
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                message = "错误信息：" + ex.Message;
                Result = false;
                MessageBox.Show(message);
            }
        }
        #endregion
        #region 打包区，电池条码相关
        private void tbox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the Enter key triggers validation; other keys are ignored.
            if (e.KeyData != Keys.Return)
            { }
            else
            {
                if (string.IsNullOrEmpty(tbox.Text))
                    return;

                // The barcode rule is looked up by _item_no, which StepPassForTest_dianchi sets
                // before it shows this dialog.
                string _bcguize = util.ConvertToString(db.GetColumnObject("select VA002 from MES_VALIDATION where VA001='" + EscapeSql(_item_no) + "'"));
                _lb.Text = "电池条码规则:" + _bcguize;

                if (string.IsNullOrEmpty(_bcguize))
                {
                    MessageBox.Show("当前产品编码:" + _item_no + "的电池条码校验规则未维护，请联系相关人员处理。");
                    tbox.SelectAll();
                    tbox.Focus();
                    return;
                }
                // The barcode must be exactly as long as the rule.
                if (tbox.Text.Length != _bcguize.Length)
                {
                    MessageBox.Show("不符合电池条码长度规则，请确认");
                    tbox.SelectAll();
                    tbox.Focus();
                    return;
                }
                else
                {
                    // A '*' in the rule accepts any character; every other position must match
                    // exactly. Example: rule "AB**12" accepts "AB9912" but rejects "AC9912" at
                    // position 2.
                    for (int k = 0; k < _bcguize.Length; k++)
                    {
                        if (_bcguize[k].ToString() != "*")
                        {
                            if (tbox.Text[k].ToString() != _bcguize[k].ToString())
                            {
                                MessageBox.Show("电池条码第" + (k + 1).ToString() + "位字符不正确！，请检查条码校验规则的维护是否正确");
                                tbox.SelectAll();
                                tbox.Focus();
                                return;
                            }
                        }
                    }
                    // A barcode that already has a MES_ASTTV row with TV020=21 and TV024=1 is
                    // rejected as a duplicate.
                    string sql = "SELECT * FROM MES_ASTTV WHERE TV009='" + EscapeSql(tbox.Text) + "'  AND TV020=21 AND TV024=1 ";
                    if (db.CheckSQL(sql))
                    {
                        MessageBox.Show("电池条码：" + tbox.Text.Trim() + "已经存在");
                        tbox.Focus();
                        tbox.SelectAll();
                        return;
                    }
                    else
                        _f.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 取机会清根据工序获取站位（必选功能）
        /// </summary>
        /// <param name="_PSN">SN</param>
        /// <param name="_Line">线体</param>
        /// <param name="_Model">机型</param>
        /// <param name="_WorkCenterNO">工作中心</param>
        /// <param name="_WorkProcedureNO">工序</param>
        /// <param name="_TestResult">工序结果</param>
        /// <param name="_UserID">员工号</param>
        /// <returns></returns>
        public string StepPassForTest_dianchi(string _PSN, string _Line, string _Model, string _WorkCenterNO, string _WorkProcedureNO, string _TestResult, string _UserID)
        {

            bool isPass = false;
            // The dialog is built and the key handler attached only once; later calls reuse the
            // same controls.
            if (tbox == null)
            {

                tbox = new TextBox();
                _lb = new Label();
                _f = new Form() { Text = "请扫入电池条码" };
                tbox.Height = 21;
                tbox.Width = 249;
                _f.Width = 300; _f.Height = 200;
                tbox.KeyDown += new KeyEventHandler(tbox_KeyDown);
                _f.Controls.Add(tbox);
                _f.Controls.Add(_lb);
                _lb.Top = 40;
            }
            string sql_pt, sql_of;
            // The product must have an enabled record for step LX55, and that record's board_item
            // becomes _item_no for the barcode rule.
            string strsql = "select t.board_item from MES_BOARD_WORK_REC t  WHERE T.PROC_NO='LX55'AND T.BOARD_BARCODE='" + EscapeSql(_PSN) + "' AND T.IS_ENABLE=1";
            _item_no = util.ConvertToString(db.GetColumnObject(strsql));
            if (string.IsNullOrEmpty(_item_no))
            {
                MessageBox.Show("产品SN：" + _PSN + "在组装投入工序没有合格有效的过站记录！");
                return "0[产品SN：" + _PSN + "在组装投入工序没有合格有效的过站记录！";
            }
            _f.StartPosition = FormStartPosition.CenterParent;
            tbox.SelectAll();
            tbox.Focus();
            // Blocks until tbox_KeyDown accepts a barcode or the user closes the dialog.
            _f.ShowDialog();

            // Closing without OK clears the text and returns a result in the procedure's
            // "0[reason" format.
            if (_f.DialogResult != DialogResult.OK)
            {
                tbox.Text = "";
                MessageBox.Show("未正确扫描电池条码!");
                return "0[未正确扫描电池条码!";
            }
            else if (tbox.Text.Trim() == "")
            {
                MessageBox.Show("电池条码不能为空!");
                return "0[电池条码不能为空!";
            }
            Hashtable _param = new Hashtable();
            _param.Add("P_PSN", _PSN);
            _param.Add("P_Line", _Line);
            _param.Add("P_Model", _Model);
            _param.Add("P_WorkCenterNO", _WorkCenterNO);
            _param.Add("P_WorkProcedureNO", _WorkProcedureNO);
            _param.Add("P_TestResult", _TestResult);
            _param.Add("P_UserID", _UserID);
            // The pass is recorded through the procedure before the battery row is written.
            string[] aReturn = db.CallPrc("PRC_LANBETEC_StepPassForTest", new string[] { "c_Result" }, _param);
            if (aReturn[0].ToString().Substring(0, 1).Equals("1"))
            {
                isPass = true;
            }
            // The battery row is written only when the procedure passed and the test result is not
            // "FAIL".
            if (isPass && _TestResult != "FAIL")
            {
                // The first enabled record for this SN and step supplies class, task and
                // timestamps. If none exists, Rows[0] throws, and nothing here catches it.
                sql_pt = " select t.* from MES_BOARD_WORK_REC t where t.board_barcode = '" + EscapeSql(_PSN) + "'  and t.proc_no = '" + EscapeSql(_WorkProcedureNO) + "' and t.IS_ENABLE=1 and rownum = 1";
                DataTable dtpt = db.SelectDataBase(sql_pt);
                // WHERE 1=2 returns no rows but gives the MES_ASTTV column schema that NewRow
                // needs.
                sql_of = "SELECT * FROM MES_ASTTV WHERE 1=2";
                DataTable dt_OF = db.SelectDataBase(sql_of);
                DataRow dr_OF = dt_OF.NewRow();
                dr_OF["ID"] = System.Guid.NewGuid().ToString();
                dr_OF["TV001"] = _WorkCenterNO;
                dr_OF["TV002"] = _Line;
                dr_OF["TV003"] = _WorkProcedureNO;
                dr_OF["TV004"] = dtpt.Rows[0]["CLASS_NO"];
                dr_OF["TV005"] = dtpt.Rows[0]["TASK_NO"];
                dr_OF["TV006"] = _PSN;
                dr_OF["TV007"] = _UserID;
                dr_OF["TV009"] = tbox.Text.Trim();
                // TV020=21 and TV024=1 are the same values the duplicate check looks for, so the
                // barcode cannot be bound twice.
                dr_OF["TV020"] = "21";
                dr_OF["TV023"] = 0;
                dr_OF["TV024"] = 1;
                dr_OF["TV025"] = 0;
                dr_OF["CREATE_BY"] = _UserID;
                dr_OF["CREATE_DATE"] = dtpt.Rows[0]["CREATE_DATE"];
                dr_OF["LASTUPDATE_BY"] = _UserID;
                dr_OF["LASTUPDATE_DATE"] = dtpt.Rows[0]["LASTUPDATE_DATE"];
                dt_OF.Rows.Add(dr_OF);
                // The row is rendered as literal INSERT text and executed as a plain statement.
                string strSQL = db._生成SQL插入语句(dt_OF, "MES_ASTTV");
                db.ExcuteSQL(strSQL);
                // Cleared so the next call starts with an empty box.
                tbox.Clear();
            }
            // Returns the procedure's result string as is, whether or not a battery row was
            // written.
            return aReturn[0];
        }

        /// <summary>
        /// 取机会清根据工序获取站位（必选功能）
        /// </summary>
        /// <param name="_PSN">SN</param>
        /// <param name="_DianChi">电池条码</param>
        /// <param name="_Line">线体</param>
        /// <param name="_Model">机型</param>
        /// <param name="_WorkCenterNO">工作中心</param>
        /// <param name="_WorkProcedureNO">工序</param>
        /// <param name="_TestResult">工序结果</param>
        /// <param name="_UserID">员工号</param>
        /// <returns></returns>
        public string StepPassForTest_DianChi2(string _PSN, string _DianChi, string _Line, string _Model, string _WorkCenterNO, string _WorkProcedureNO, string _TestResult, string _UserID)
        {

            #region 判断SN是否过组装投入工序
            // Same flow as StepPassForTest_dianchi, but the barcode is passed in and every failure
            // is returned as "0[reason" without a dialog.
            bool isPass = false;
            string strsql = "select t.board_item from MES_BOARD_WORK_REC t  WHERE T.PROC_NO='LX55'AND T.BOARD_BARCODE='" + EscapeSql(_PSN) + "' AND T.IS_ENABLE=1";
            _item_no = util.ConvertToString(db.GetColumnObject(strsql));
            if (string.IsNullOrEmpty(_item_no))
            {
                return "0[产品SN：" + _PSN + "在组装投入工序没有合格有效的过站记录！";
            }
            #endregion

            #region 扫描电池工序特判。
            // 即，只有模块类型为电池的产品才需要绑定电池。
            bool isFlag = Is_SaoDianChi(_Model, _WorkProcedureNO);
            // A barcode is mandatory only for model and step pairs flagged by Is_SaoDianChi.
            if (isFlag)
            {
                if (string.IsNullOrEmpty(_DianChi))
                    return "0[电池不能为空，机型" + _Model + "的产品需在当前工站绑定电池。";
            }
            #endregion
            // A barcode supplied for an unflagged pair is still validated and stored.
            if (!string.IsNullOrEmpty(_DianChi))
            {
                string _bcguize = util.ConvertToString(db.GetColumnObject("select VA002 from MES_VALIDATION where VA001='" + EscapeSql(_item_no) + "'"));
                if (string.IsNullOrEmpty(_bcguize))
                {
                    return "0[当前产品编码:" + _item_no + "的电池条码校验规则未维护，请联系相关人员处理。";
                }
                if (_DianChi.Length != _bcguize.Length)
                {
                    return "0[扫入的电池条码:" + _DianChi + "不符合电池条码长度规则，请确认。\n\n电池条码校验规则:" + _bcguize;
                }
                // The same '*' wildcard rule as tbox_KeyDown applies, position by position.
                for (int k = 0; k < _bcguize.Length; k++)
                {
                    if (_bcguize[k].ToString() != "*")
                    {
                        if (_DianChi[k].ToString() != _bcguize[k].ToString())
                        {
                            return "0[电池条码:" + _DianChi + "的第" + (k + 1).ToString() + "位字符不正确！，请检查条码校验规则的维护是否正确?\n\n电池条码校验规则:" + _bcguize;
                        }
                    }
                }

                // The duplicate check uses the same TV020=21 and TV024=1 row that is inserted
                // further down.
                strsql = "SELECT * FROM MES_ASTTV WHERE TV009='" + EscapeSql(_DianChi) + "'  AND TV020=21 AND TV024=1 ";
                if (db.CheckSQL(strsql))
                {
                    return "0[电池条码：" + _DianChi + "已经存在";
                }
            }

            #region 往组装SN过站表存放过站信息MES_BOARD_WORK_REC
            Hashtable _param = new Hashtable();
            _param.Add("P_PSN", _PSN);
            _param.Add("P_Line", _Line);
            _param.Add("P_Model", _Model);
            _param.Add("P_WorkCenterNO", _WorkCenterNO);
            _param.Add("P_WorkProcedureNO", _WorkProcedureNO);
            _param.Add("P_TestResult", _TestResult);
            _param.Add("P_UserID", _UserID);
            // Runs even without a barcode, so unflagged products still get the normal pass record.
            string[] aReturn = db.CallPrc("PRC_LANBETEC_StepPassForTest", new string[] { "c_Result" }, _param);
            if (aReturn[0].ToString().Substring(0, 1).Equals("1"))
            {
                isPass = true;
            }
            #endregion
            if (isPass && _TestResult != "FAIL")
            {
                if (!string.IsNullOrEmpty(_DianChi))
                {
                    #region 往电池关联表存放关系
                    string sql_pt, sql_of;
                    sql_pt = " select t.* from MES_BOARD_WORK_REC t where t.board_barcode = '" + EscapeSql(_PSN) + "'  and t.proc_no = '" + EscapeSql(_WorkProcedureNO) + "' and t.IS_ENABLE=1 and rownum = 1";
                    DataTable dtpt = db.SelectDataBase(sql_pt);
                    sql_of = "SELECT * FROM MES_ASTTV WHERE 1=2";
                    DataTable dt_OF = db.SelectDataBase(sql_of);
                    DataRow dr_OF = dt_OF.NewRow();
                    dr_OF["ID"] = System.Guid.NewGuid().ToString();
                    dr_OF["TV001"] = _WorkCenterNO;
                    dr_OF["TV002"] = _Line;
                    dr_OF["TV003"] = _WorkProcedureNO;
                    dr_OF["TV004"] = dtpt.Rows[0]["CLASS_NO"];
                    dr_OF["TV005"] = dtpt.Rows[0]["TASK_NO"];
                    dr_OF["TV006"] = _PSN;
                    dr_OF["TV007"] = _UserID;
                    dr_OF["TV009"] = _DianChi;
                    dr_OF["TV020"] = "21";
                    dr_OF["TV023"] = 0;
                    dr_OF["TV024"] = 1;
                    dr_OF["TV025"] = 0;
                    dr_OF["CREATE_BY"] = _UserID;
                    dr_OF["CREATE_DATE"] = dtpt.Rows[0]["CREATE_DATE"];
                    dr_OF["LASTUPDATE_BY"] = _UserID;
                    dr_OF["LASTUPDATE_DATE"] = dtpt.Rows[0]["LASTUPDATE_DATE"];
                    dt_OF.Rows.Add(dr_OF);
                    string strSQL = db._生成SQL插入语句(dt_OF, "MES_ASTTV");
                    db.ExcuteSQL(strSQL);
                    // tbox is null unless the dialog path has run before.
                    if (tbox != null)
                        tbox.Clear();
                    #endregion 往电池关联表存放关系
                }
            }
            return aReturn[0];
        }
        #endregion
        /// <summary>
        /// 工站-根据工序获取站位，返回批示
        /// </summary>
        /// <param name="_PSN">产品SN号</param>
        /// <param name="_Line">线体</param>
        /// <param name="_Model">机型</param>
        /// <param name="_WorkCenterNO">工作中心</param>
        /// <param name="_WorkProcedureNO">工序</param>
        /// <param name="_TestResult">测试结果</param>
        /// <param name="_UserID">员工ID</param>
        /// <returns>
        /// 存储过程返回的结果，以1开头表示通过，以0开头表示卡控，“[”后为卡控原因
        /// </returns>
        public string StepPassForTest(string _PSN, string _Line, string _Model, string _WorkCenterNO, string _WorkProcedureNO, string _TestResult, string _UserID)
        {
            string strRes = "";
            // Flagged model and step pairs go through the barcode dialog; all others call the
            // procedure directly and return its raw result.
            if (Is_SaoDianChi(_Model, _WorkProcedureNO))
            {
                strRes = StepPassForTest_dianchi(_PSN, _Line, _Model, _WorkCenterNO, _WorkProcedureNO, _TestResult, _UserID);
                return strRes;
            }
            Hashtable _param = new Hashtable();
            _param.Add("P_PSN", _PSN);
            _param.Add("P_Line", _Line);
            _param.Add("P_Model", _Model);
            _param.Add("P_WorkCenterNO", _WorkCenterNO);
            _param.Add("P_WorkProcedureNO", _WorkProcedureNO);
            _param.Add("P_TestResult", _TestResult);
            _param.Add("P_UserID", _UserID);

            string[] aReturn = db.CallPrc("PRC_LANBETEC_StepPassForTest", new string[] { "c_Result" }, _param);
            strRes = aReturn[0];
            return strRes;
        }

        /// <summary>
        /// 机型是否为需要打印电池信息的产品，需要的话则返回真。
        /// </summary>
        /// <param name="_Model"></param>
        /// <param name="_WorkProcedureNO"></param>
        /// <returns></returns>
        public bool Is_SaoDianChi(string _Model, string _WorkProcedureNO)
        {
            bool isFlag = false;
            // The pair is flagged when MES_SYS_LOOKUPS has a row with LOOKUP_NAME equal to the
            // model and INSIDE_CODE equal to the step, under lookup type LANBETEC_Dianliu_DianChi.
            string sql = "select LOOKUP_NAME AS Name FROM MES_SYS_LOOKUPS  WHERE LOOKUP_NAME='" + EscapeSql(_Model) + "' AND INSIDE_CODE='" + EscapeSql(_WorkProcedureNO) + "'" +
                         "  AND LOOKUP_TYPE_ID=(select LOOKUP_TYPE_ID from MES_SYS_LOOKUP_TYPES  where lookup_type_code='LANBETEC_Dianliu_DianChi') ";
            // Only the existence of the row matters; its value is not read.
            if (db.CheckSQL(sql))
            {
                isFlag = true;
            }
            return isFlag;
        }
    }
}
