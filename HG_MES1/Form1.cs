/*
 * Drives an operator screen against the MES database through LogClass queries. It uploads
 * program-package file records, and lets the operator pick work orders, which checks part colours
 * and barcode rules and shows input progress. Edit panels are unlocked only after a credential and
 * permission check, and on timers it moves and archives log files and prints queued labels. It
 * also picks QC batches for the ageing/appearance station and moves the current work order to
 * follow a scanned SN. Handlers share state through form controls and fields: TV005 and its Tag,
 * textBox_投入位工序, log_ing, lpflag and _BD_Print.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using MesService;
using System.IO;

namespace HG_MES1
{
    public partial class Form1 : Form
    {
        #region 首检判定程序包功能
        /// <summary>
        /// Rebuilds the MES_XM_FILE_DATE2 rows for the current process (textBox3), model (textBox4)
        /// and flag (textBox5) from the rows of dataGridView2. Old rows are read first so unchanged
        /// files can keep their FTP_URL. All rows for that key are then deleted, and each named
        /// grid row is inserted again, uploading its file first only when its date has changed.
        /// </summary>
        private void button_UpdateToMes_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(this, "确定要上传吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // All three key fields are checked before anything is deleted, because the same
                // three values form the WHERE clause of both the lookup and the DELETE.
                if (string.IsNullOrEmpty(textBox3.Text.Trim()))
                {
                    MessageBox.Show("工序号不能为空！");
                    return;
                }
                if (string.IsNullOrEmpty(textBox5.Text.Trim()))
                {
                    MessageBox.Show("产品料号未选择！");
                    return;
                }
                if (string.IsNullOrEmpty(textBox4.Text.Trim()))
                {
                    MessageBox.Show("机型不能为空！");
                    return;
                }
                FileStream _FileStream = null;
                try
                {
                    //未变更的文件沿用原来的FTP地址
                    Hashtable _FileKeys = new Hashtable();
                    _FileKeys.Add(":PROC_NO", textBox3.Text);
                    _FileKeys.Add(":MODEL", textBox4.Text);
                    _FileKeys.Add(":FLAG", textBox5.Text);
                    // The old FILE_NAME/FTP_URL pairs are captured before the DELETE below,
                    // because after it they cannot be read back for unchanged files.
                    DataTable _OldFiles = LogClass.SelectDataBase("SELECT T.FILE_NAME, T.FTP_URL FROM MES_XM_FILE_DATE2 T WHERE T.PROC_NO=:PROC_NO AND T.MODEL=:MODEL AND T.Flag=:FLAG", _FileKeys, "DB_KEY_PLACEHOLDER");
                    string sql = "DELETE FROM MES_XM_FILE_DATE2 T WHERE T.PROC_NO=:PROC_NO AND T.MODEL=:MODEL AND T.Flag=:FLAG";
                    int result2 = LogClass.ExcuteSQL(sql, _FileKeys, "DB_KEY_PLACEHOLDER");

                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        // Appending "" turns a null cell value into an empty string, so both null
                        // and blank names skip the row instead of throwing on ToString.
                        if (dataGridView2["Check_Name", i].Value + "" == "")
                        {
                            continue;
                        }
                        string file_name = dataGridView2["Check_Name", i].Value.ToString();

                        // By default the local file is textBox_path3 plus the file name. For
                        // unchanged files this stays the path later opened, even when Check_P2 is
                        // set.
                        string p_url1 = this.textBox_path3.Text + file_name;

                        string fpath = "";
                        string smsg = "";
                        bool result3 = true;
                        // A file is uploaded only when Check_LastDate differs from
                        // Check_LastDate2, compared as strings. Otherwise the else branch reuses
                        // the old FTP_URL; fpath stays empty if no old row has the same name.
                        if (dataGridView2["Check_LastDate", i].Value + "" != dataGridView2["Check_LastDate2", i].Value + "")
                        {
                            string localPath = this.textBox_path3.Text;

                            if (dataGridView2["Check_P2", i].Value + "" != "")
                            {
                                // Every occurrence of the Check_P3 text is removed from
                                // textBox_path3 and Check_P2 is appended. For example "D:\pkg\v1\"
                                // with P3 "v1\" and P2 "v2\" gives "D:\pkg\v2\".
                                localPath = this.textBox_path3.Text.Replace(dataGridView2["Check_P3", i].Value + "", "") + dataGridView2["Check_P2", i].Value;
                                p_url1 = localPath + file_name;
                            }


                            // Returns false with smsg on failure, which ends the whole loop at
                            // this row. The out fpath becomes the FTP_URL stored for the row.
                            result3 = _Class_FTP._上传程序包("BrateLix", "CL0015", textBox3.Text, textBox5.Text, p_url1, file_name, out fpath, out smsg);
                            if (!result3)
                            {
                                MessageBox.Show("上传失败:" + smsg);
                                return;
                            }
                        }
                        else
                        {
                            foreach (DataRow _OldFile in _OldFiles.Rows)
                            {
                                if (_OldFile["FILE_NAME"] + "" == file_name) fpath = _OldFile["FTP_URL"] + "";
                            }
                        }

                        // result3 is still true here for unchanged rows, so every named grid row
                        // reaches the insert.
                        if (result3)
                        {
                            // Only one stream is held at a time. The previous one is closed before
                            // the next opens, and the finally block closes the last one. Opening
                            // throws if the local file is missing, and the catch then reports it.
                            if (_FileStream != null) _FileStream.Close();
                            _FileStream = new FileStream(p_url1, FileMode.Open, FileAccess.Read);
                            MES_XM_FILE_DATE2 _MES_XM_FILE_DATE = new MES_XM_FILE_DATE2();
                            _MES_XM_FILE_DATE.ID = System.Guid.NewGuid().ToString(); //主键 
                            _MES_XM_FILE_DATE.PROC_NO = textBox3.Text;
                            _MES_XM_FILE_DATE.MODEL = textBox4.Text;
                            _MES_XM_FILE_DATE.FILE_NAME = dataGridView2["Check_Name", i].Value.ToString();
                            // Convert.ToDateTime throws on an empty or unparsable date cell, which
                            // also ends the loop through the catch below.
                            _MES_XM_FILE_DATE.FILE_LASTDATE = Convert.ToDateTime(dataGridView2["Check_LastDate", i].Value.ToString());
                            _MES_XM_FILE_DATE.FLAG = textBox5.Text;
                            _MES_XM_FILE_DATE.FILE_P2 = dataGridView2["Check_P2", i].Value + "";
                            _MES_XM_FILE_DATE.FILE_P3 = dataGridView2["Check_P3", i].Value + "";
                            _MES_XM_FILE_DATE.FTP_URL = fpath;

                            if (!LogClass.AddObject(_MES_XM_FILE_DATE, "DB_KEY_PLACEHOLDER"))
                            {
                                MessageBox.Show("上传失败!");
                                return;
                            }
                        }
                    }
                    MessageBox.Show("上传完成!");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                finally
                {
                    if (_FileStream != null)
                    {
                        _FileStream.Close();
                    }
                }
            }
        }
        #endregion
        #region  绑定工单
        /// <summary>
        /// Maps the station process in textBox3 to its input process; if no mapping matches, the
        /// previous value of textBox_投入位工序 is kept. It then lists unfinished work orders that have
        /// an unfinished task at that input process, newest first, and fills the work order fields
        /// from the row picked in choose_form.
        /// </summary>
        private void BTN_TV005_Click(object sender, EventArgs e)
        {
            if (textBox3.Text == "DL")
            {
                textBox_投入位工序.Text = "CS-TR";
            }
            else if (textBox3.Text == "D5XM-P-PAI")
            {
                textBox_投入位工序.Text = "D5XM-P-TR";
            }
            else if (textBox3.Text == "D5-SN" || textBox3.Text == "D5-AMP")
            {
                textBox_投入位工序.Text = "D5-CSTR";
            }
            else if (textBox3.Text == "D3-SH-CAL")
            {
                textBox_投入位工序.Text = "D3-SH-TR";
            }
            else if (textBox3.Text == "TEST")//SMT非量产机(生产D5平板)
            {
                textBox_投入位工序.Text = "SMT-INPUT";
            }
            else if (textBox3.Text == "HC-SY-SNCHECK" || textBox3.Text == "HC-SY-SN")
            {
                textBox_投入位工序.Text = "HC-SY-CSTR";
            }
  


            string sql = " SELECT  A.TASK_NO 工单单号,  A.DEP006 机型数据库, A.TASK_TYPE 工单性质, A.BOARD_ITEM 产品编号,   "
+ " A.BOARD_NAME 产品名称,  A.SPEC 产品规格,   A.PLAN_QTY 计划数量,  A.CUSTOMER_NO 客户编号,   A.DEP011 整机版本, A.WORKCENTER_NO 工作中心, A.CUSTOMER_PO 客户PO, B.NAME1 客户名称,   A.CREATE_DATE 工单创建时间 "
+ "FROM MES_DEP_TASK_INFO A   LEFT JOIN MES_KUNNR B ON B.KUNNR=A.CUSTOMER_NO    "
+ "WHERE  A.PRODUCE_STATE<>'完工'  ";
            // Single quotes are doubled so the process text stays inside the SQL string literal.
            sql = sql + " AND A.ID IN (SELECT TASK_ID FROM MES_PROC_TASK_INFO  WHERE PROC_NO='" + textBox_投入位工序.Text.Replace("'", "''") + "'  AND PRODUCE_STATE<>'完工' ) ORDER BY A.CREATE_DATE DESC";
            DataTable _dataTable = LogClass.SelectDataBase(sql, "DB_KEY_PLACEHOLDER");
            choose_form _choose_form = new choose_form(_dataTable);
            if (_choose_form.ShowDialog() == DialogResult.OK)
            {
                TV005.Text = _choose_form.dr["工单单号"] + "";
                // Tag keeps the work order that was picked by hand. _自动归属工单 restores TV005 from it
                // when a scanned SN has no work order of its own.
                TV005.Tag = TV005.Text;
                TV005_SPC.Text = _choose_form.dr["产品规格"] + "";
                TV005_NO.Text = _choose_form.dr["产品编号"] + "";
                TV005_NAME.Text = _choose_form.dr["产品名称"] + "";
                textBox_JiXing.Text = _choose_form.dr["机型数据库"] + "";
                TASK_TYPE.Text = _choose_form.dr["工单性质"] + "";
                textBox9.Text = _choose_form.dr["计划数量"] + "";
                // For this work centre the input process is forced, and the work order is accepted
                // only if the item colour matches the colour of the linked packaging-side item.
                // Each failure clears only TV005 and returns, so the other fields keep the picked
                // row's values.
                if (_choose_form.dr["工作中心"]+"" == "10010512")//D5XM11机型
                {
                    textBox_投入位工序.Text = "D5XM-P-TR";
                    sql = "SELECT COLOR FROM MES_ITEMS WHERE ITEM_NO='"+TV005_NO.Text.Trim().Replace("'", "''")+"'";
                    string 组装段颜色 = LogClass.GetColumnObject(sql, "DB_KEY_PLACEHOLDER") + "";
                    textBox_Color.Text = 组装段颜色;
                    // The first two characters of the item number are dropped before the lookup in
                    // if_tbl_items_list. An item number shorter than two characters makes
                    // Substring throw.
                    string sql2 = "SELECT LS001 FROM if_tbl_items_list WHERE LS003='" + TV005_NO.Text.Substring(2).Trim().Replace("'", "''") + "'";
                    string 包装段BPNO = LogClass.GetColumnObject(sql2, "DB_KEY_PLACEHOLDER") + "";
                    // The packaging-side colour is looked up by customer item number, limited to
                    // CUSTOMER_NO 'CL0015'.
                    string sql3 = "SELECT COLOR FROM MES_ITEMS WHERE CUSTOMER_ITEM_NO='" + 包装段BPNO.Replace("'", "''") + "' AND CUSTOMER_NO='CL0015'";
                    string 包装段颜色 = LogClass.GetColumnObject(sql3, "DB_KEY_PLACEHOLDER") + "";
                    if (string.IsNullOrEmpty(textBox_Color.Text))
                    {
                        MessageBox.Show("发现当前工单料号："+TV005_NO.Text+" 颜色未维护！请联系相关人员维护！");
                        TV005.Clear();
                        return;
                    }
                    else if (string.IsNullOrEmpty(包装段颜色))
                    {
                        MessageBox.Show("发现当前工单的组装段料号：" + 包装段BPNO + " 颜色未维护！请联系相关人员维护！");
                        TV005.Clear();
                        return;
                    }
                    else if (组装段颜色 != 包装段颜色)
                    {
                        MessageBox.Show("发现当前工单包装段料号：" + TV005_NO.Text + " 与组装段料号" + 包装段BPNO + "颜色维护不一致！请联系相关人员确认！");
                        TV005.Clear();
                        return;
                    }
                    else
                    {
                        MessageBox.Show("当前颜色为:" + textBox_Color.Text+"！");
                    }
                }
                // Runs after any change to textBox_投入位工序 above, because the count is keyed on that
                // process.
                this.GetTaskCommitNum();
                // ROWNUM=1 takes at most one non-null VA009 rule for the item, and the result is
                // shown in textBox_JYGZ.
                sql = "select A.VA009 from MES_VALIDATION A where A.VA001 = '" + TV005_NO.Text.Replace("'", "''") + "' AND A.VA009 IS NOT NULL AND ROWNUM=1";
                //显示产品条码规则到页面
                string 规则 = LogClass.GetColumnObject(sql, "DB_KEY_PLACEHOLDER") + "";
                this.textBox_JYGZ.Text = 规则;
                // A missing rule only produces a warning, and only for the listed input processes.
                // The work order stays selected either way.
                if (string.IsNullOrEmpty(规则))
                {
                    if (textBox_投入位工序.Text == "D5-CSTR" || textBox_投入位工序.Text == "D3-SH-TR" || textBox_投入位工序.Text == "CS-TR" ||textBox_投入位工序.Text == "SMT-INPUT")
                    {
                        sql = "SELECT I.BOARD_ITEM  FROM MES_DEP_TASK_INFO I WHERE I.TASK_NO='" + TV005.Text.Replace("'", "''") + "'";
                        string 产品编码 = LogClass.GetColumnObject(sql, "DB_KEY_PLACEHOLDER") + "";
                        MessageBox.Show("当前产品未维护主板SN条码规则!,产品编码:" + 产品编码 + ",工单:" + TV005.Text);
                    }
                }
            }
        }
        #region 投入数绑定
        //投入数获取
        private void GetTaskCommitNum()
        {
            // Counts enabled work records of the current work order at the input process and shows
            // that count against the planned quantity in textBox9. For example 45 of 300 gives
            // 0.15, formatted by "P2" as 15.00% in the current culture.
            if (TV005.Text == "" )
            {
                TV005_FINQTY.Text = 0 + "";
            }
            else
            {
                string sql2 = " select count(1)  from mes_board_work_rec t   where t.task_no='" + TV005.Text.Replace("'", "''") + "' AND t.proc_no='" + textBox_投入位工序.Text.Replace("'", "''") + "' and t.IS_ENABLE = 1 ";
                TV005_FINQTY.Text = LogClass.GetColumnObject(sql2, "DB_KEY_PLACEHOLDER") + "";


                // The && stops at a zero count, so textBox9 is parsed only when the count is above
                // zero. Either value at zero or below shows "0.00%".
                if (Convert.ToDouble(TV005_FINQTY.Text.Trim()) > 0 && Convert.ToDouble(textBox9.Text.Trim()) > 0)
                {
                    textBox11.Text = (Convert.ToDouble(TV005_FINQTY.Text.Trim()) / Convert.ToDouble(textBox9.Text.Trim())).ToString("P2");
                }
                else
                {
                    textBox11.Text = "0.00%";
                }
            }
        }
        #endregion
        #endregion

        #region 屏蔽区域
        /// <summary>
        /// Checks a user against SYS_USER and, unless _ProgramID is "0", against the module
        /// permissions. Returns true only when the password matches and the first permission row
        /// has FAUDIT 1. msg carries the reason on every false return.
        /// </summary>
        private bool UNLOCK(string _UserID, string _PW, string _ProgramID, out string msg)
        {
            msg = "";
            try
            {
                if (string.IsNullOrEmpty(_UserID) || string.IsNullOrEmpty(_PW))
                {
                    msg = "请先输入用户名及密码！";
                    return false;
                }

                string sql = "SELECT T.FPASSWORD FROM SYS_USER T WHERE T.FCODE='" + _UserID.Replace("'", "''") + "'";
                string _CFPASSWORD = LogClass.GetColumnObject(sql, "DB_KEY_PLACEHOLDER") + "";

                // An empty password column is treated the same as a missing user.
                if (string.IsNullOrEmpty(_CFPASSWORD))
                {
                    msg = "用户不存在！";
                    return false;
                }

                if (_CFPASSWORD != _PW)
                {
                    msg = "用户或密码不正确！";
                    return false;
                }
             
                // "0" skips the module check, so any user with a matching password passes.
                if (_ProgramID == "0")
                {
                    return true;
                }

                // The union merges role permissions (sys_power by roleid) with per-user
                // permissions (sys_power_user by user fid). A row counts only if at least one of
                // the six permission flags is 1.
                string str = " select t2.fcaption,t1.fcode,t1.FNAME,t.fid,t1.LEVER,t.*  from SYS_USER t1  "
                            + " left join sys_power t on t.roleid=t1.roleid  "
                            + " left join sys_node t2 on t.fid=t2.fid  where t1.fcode='" + _UserID.Replace("'", "''") + "' and t2.falias='" + _ProgramID + "' "
                            + " and (t.Fadd=1 or t.FEDIT=1 or t.FDELETE=1 or t.FBROWSE=1 or t.FAUDIT=1 or t.REAUDIT=1) "
                            + " union  "
                            + " select t2.fcaption,t1.fcode,t1.FNAME,t.fid,t1.LEVER,t.*  from SYS_USER t1  "
                            + " left join sys_power_user t on t.USERID=t1.fid  "
                            + " left join sys_node t2 on t.fid=t2.fid  where t1.fcode='" + _UserID.Replace("'", "''") + "' and t2.falias='" + _ProgramID + "'"
                            + " and (t.Fadd=1 or t.FEDIT=1 or t.FDELETE=1 or t.FBROWSE=1 or t.FAUDIT=1 or t.REAUDIT=1) ";

                DataTable dt = LogClass.SelectDataBase(str, "DB_KEY_PLACEHOLDER");
                if (dt.Rows.Count == 0)
                {
                    msg = "没有运行权限! (模块:" + _ProgramID + ")";
                    return false;
                }
                else if ((dt.Rows[0]["FAUDIT"]) + "" != "1")
                {
                    msg = "无审核权限! (模块:" + dt.Rows[0]["fcaption"] + ")";
                    return false;
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a database error reaches the caller rather than becoming
                // a false return.
                throw;
            }

            return true;
        }
        /// <summary>
        /// The module checked depends on the station: "BaoZhuangTouRu" when textBox3 is D5XM-P-TR,
        /// otherwise "ADMI22_02". Only a Yes result from unlock_form triggers the check, and panel4
        /// is enabled only on success.
        /// </summary>
        private void button_UNLOCK_Click(object sender, EventArgs e)
        {
            string _msg = "";
            var _ProgramID = "BaoZhuangTouRu";
            if (textBox3.Text != "D5XM-P-TR")
            {
                _ProgramID = "ADMI22_02";
            }

            unlock_form _forms = new unlock_form();
            DialogResult result = _forms.ShowDialog();
            if (result == DialogResult.Yes)
            {
                if (UNLOCK(_forms.textBox_UserID.Text, _forms.textBox_PW.Text, _ProgramID, out _msg))
                {
                    this.panel4.Enabled = true;
                }
                else
                {
                    MessageBox.Show(_msg);
                    return;
                }
            }
        }

        /// <summary>
        /// Relocking panel4 is refused until a work order has been chosen, so the panel cannot be
        /// closed with TV005 empty.
        /// </summary>
        private void button_LOCK1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TV005.Text))
            {
                MessageBox.Show("工单未选择!请先选择工单。");
                return;
            }
            this.panel4.Enabled = false;
        }
        #endregion

        #region log区域

        #region 上传小结果
        /// <summary>
        /// log_ing guards against overlap. A tick returns at once while an earlier transfer is
        /// still running, and the flag is cleared either in the worker's finally block or in the
        /// else branch when no source path is set.
        /// </summary>
        private void timer_Log_Tick(object sender, EventArgs e)
        {
            if (log_ing)
            {
                return;
            }
            else
            {
                log_ing = true;
            }


            // textBox6 is emptied once it holds more than 10000 characters, so the log view does
            // not grow without limit.
            if (textBox6.TextLength > 10000)
            {
                textBox6.Clear();
            }

            string oErrMessage = "";
            string oResCode = "";
            string oHtml, oUser, oTimeOut, oDld, oLogIP, oPath;
            oErrMessage = "";
            oResCode = "";
            oHtml = "";
            oUser = "";
            oTimeOut = "";
            oDld = "";
            oLogIP = "";
            oPath = "";
            if (LogClass.GetLogInfo(out oResCode, out oHtml, out oUser, out oTimeOut, out oDld, out oPath, out oLogIP, out oErrMessage))
            {
                textBox_文件提取路径.Text = oPath;
                textBox_文件转移路径.Text = oPath + "\\upload_mes";
                textBox3.Text = LogClass.GetColumnObject("SELECT T.PROC_NO FROM MES_LINE_INFO T WHERE T.LINE_NO='" + oResCode + "'", "DB_KEY_PLACEHOLDER") + "";
            }


            if (!string.IsNullOrEmpty(textBox_文件提取路径.Text.Trim()))
            {
                //线程中不访问界面控件: 路径在这里取出, 日志交回界面线程显示
                string 文件提取路径 = textBox_文件提取路径.Text, 文件转移路径 = textBox_文件转移路径.Text;
                // The worker thread calls this delegate, which marshals the text onto the UI
                // thread with Invoke and skips it once textBox6 has been disposed.
                Action<string> 显示日志 = s => { if (!textBox6.IsDisposed) textBox6.Invoke(new Action(() => textBox6.AppendText(s))); };
                ThreadStart threadStart = () =>
                {
                    try
                    {
                        if (!Directory.Exists(文件转移路径))
                        {
                            Directory.CreateDirectory(文件转移路径);
                        }

                        DirectoryInfo source2 = new DirectoryInfo(文件提取路径);
                        if (source2 != null)
                        {
                            // Only files directly in the source folder are handled. Subfolders are
                            // not walked.
                            FileInfo[] allFile = source2.GetFiles();
                            foreach (FileInfo fi in allFile)
                            {
                                DateTime dateTime = DateTime.Now;
                                string filename = 文件转移路径 + "\\" + fi.Name;
                                // A file with a new name is moved as it is. If the name already
                                // exists, a size difference of more than 2 bytes keeps the new
                                // file under a timestamp prefix, otherwise the source is deleted.
                                // For example 1000 against 1002 bytes deletes it, while 1000
                                // against 1003 keeps it.
                                if (!File.Exists(filename))
                                {
                                    File.Move(fi.FullName, filename);

                                    dateTime = DateTime.Now;
                                    显示日志("数据" + dateTime.ToString() + " 已备份到 " + filename + "\r\n");
                                }
                                else
                                {
                                    FileInfo file1 = new FileInfo(filename);
                                    if (Math.Abs(file1.Length - fi.Length) > 2)
                                    {
                                        string filename2 = 文件转移路径 + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + fi.Name;
                                        File.Move(fi.FullName, filename2);

                                        dateTime = DateTime.Now;
                                        显示日志("数据" + dateTime.ToString() + " 已备份到 " + filename2 + "\r\n");
                                    }
                                    else
                                    {
                                        fi.Delete();

                                        dateTime = DateTime.Now;
                                        显示日志("数据" + dateTime.ToString() + " 已处理过且内容相同，删除该文件-" + filename + "\r\n");
                                    }
                                }
                            }
                        }

                        if (文件转移路径.Trim().Length > 10 || 文件转移路径.Trim().Substring(0, 2) != Application.StartupPath.Substring(0, 2))
                        {
                            DirectoryInfo source = new DirectoryInfo(文件转移路径);
                            FileInfo[] currfileinfos = source.GetFiles();
                            for (int i = 0; i < currfileinfos.Length; i++)
                            {
                                // Files last written more than 60 days ago are deleted outright
                                // instead of being archived.
                                if (currfileinfos[i].LastWriteTime < DateTime.Now.AddDays(-60))
                                {
                                    currfileinfos[i].Delete();

                                    DateTime dateTime = DateTime.Now;
                                    显示日志("数据过期" + dateTime.ToString() + "-" + currfileinfos[i].Name + "\r\n");
                                }
                                else
                                {
                                    // The text before the first backslash, such as "E:", becomes a
                                    // folder under D:\tool_bak with the colon removed, for example
                                    // D:\tool_bak\E.
                                    string bak_path = @"D:\tool_bak\" + 文件转移路径.Substring(0, 文件转移路径.IndexOf("\\")).Replace(":", "");
                                    if (!Directory.Exists(bak_path))//判断目标文件夹是否存在
                                    {
                                        Directory.CreateDirectory(bak_path);//创建目标文件夹
                                    }

                                    string tmp_path = 文件转移路径.Replace(文件转移路径.Substring(0, 文件转移路径.IndexOf("\\")), @"D:\tool_bak");
                                    if (!Directory.Exists(tmp_path))//判断目标文件夹是否存在
                                    {
                                        Directory.CreateDirectory(tmp_path);//创建目标文件夹
                                    }

                                    string temppath = Path.Combine(tmp_path, currfileinfos[i].Name);
                                    if (!File.Exists(temppath))
                                    {
                                        File.Move(currfileinfos[i].FullName, temppath);
                                    }
                                    else
                                    {
                                        FileInfo fi = new FileInfo(temppath);

                                        //对比文件大小
                                        if (Math.Abs(fi.Length - currfileinfos[i].Length) > 2)
                                        {
                                            string filename2 = 文件转移路径 + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + currfileinfos[i].Name;
                                            File.Move(currfileinfos[i].FullName, filename2);

                                            DateTime dateTime = DateTime.Now;
                                            显示日志("数据" + dateTime.ToString() + " 已备份到 " + filename2 + "\r\n");
                                        }
                                        else
                                        {
                                            currfileinfos[i].Delete();

                                            DateTime dateTime = DateTime.Now;
                                            显示日志("数据" + dateTime.ToString() + " 已移动到该路径，删除该文件-" + temppath + "\r\n");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            DirectoryInfo dir = new DirectoryInfo(文件转移路径);
                            dir.Delete(true);

                            DateTime dateTime = DateTime.Now;
                            显示日志("文件夹过期" + dateTime.ToString() + "-" + dir.Name + "\r\n");
                        }
                    }
                    catch (Exception ex)
                    {
                        DateTime dateTime = DateTime.Now;
                        显示日志("文件数据转移" + dateTime.ToString() + "-出现异常问题:" + ex.Message + "\r\n");
                    }
                    finally
                    {
                        log_ing = false;
                    }
                    return;
                };
                new System.Threading.Thread(threadStart).Start();
            }
            else
            {
                log_ing = false;
            }
        }
        #endregion

        #endregion

        #region 辅材防错跟新
        #region 屏蔽区域
        /// <summary>
        /// Unlocks panel5 for the module "XM_fix". For user ID "900001" it also shows button4 and
        /// button5.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            unlock_form _forms = new unlock_form();
            DialogResult result = _forms.ShowDialog();
            if (result == DialogResult.Yes)
            {
                string _msg = "";
                if (UNLOCK(_forms.textBox_UserID.Text, _forms.textBox_PW.Text, "XM_fix", out _msg))
                {
                    this.panel5.Enabled = true;

                    if (_forms.textBox_UserID.Text == "900001")
                    {
                        button5.Visible = true;
                        button4.Visible = true;
                    }
                }
                else
                {
                    MessageBox.Show(_msg);
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores the trimmed fixture SN under HG_MES1/FixtureSN via _HG_MESInfo and under
        /// StationInfo/FixtureSN via UserInfo_tool, then locks panel5 again. panel5 stays enabled
        /// if either store throws.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                _HG_MESInfo.setInfo("HG_MES1", "FixtureSN", textBox_FixtureSN.Text.Trim());
                UserInfo_tool _UserInfo_tool = new UserInfo_tool();
                _UserInfo_tool.setInfo("StationInfo", "FixtureSN", textBox_FixtureSN.Text.Trim());

                this.panel5.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("异常:" + ex.Message);
            }
        }
        #endregion

        #region 条码打印
        /// <summary>
        /// Sends one print request through RunCommand and then prints the same SN once more
        /// directly through tool.PrintBarCode2. Only that second call's message is shown; errmsg is
        /// not used.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            string oErrMessage = "";
            string[] parts = {  "PrintBarCode2",
                                            "DP833H575342",
                                            "1"   
                                    };

            string errmsg = "";
            RunCommand(parts, out errmsg);

            bool result = tool.PrintBarCode2("DP833H575342", 1, out oErrMessage);
            MessageBox.Show(oErrMessage);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            BD_Print("1");
        }

        /// <summary>
        /// Does not print. It stores the SN and quantity in lpsn/lpqty and raises lpflag so that
        /// timer3_Tick prints on the UI timer, and it always returns true with an empty message.
        /// </summary>
        private bool PrintBarCode2(string iSN, int _PrintQty, out string oErrMessage)
        {
            lpsn = iSN;
            lpqty = _PrintQty;
            oErrMessage = "";

            lpflag = true;
            return true;
        }

        /// <summary>
        /// Carries out the queued prints. A PrintBarCode2 request waits while Def_flag is true and
        /// is taken on a later tick once Def_flag is false. Each flag is cleared before printing,
        /// so a failed print is reported but not retried.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            if (lpflag)
            {
                if (!Def_flag)
                {
                    lpflag = false;
                    lp_oErrMessage = "";
                    if (!tool.PrintBarCode2(lpsn, lpqty, out lp_oErrMessage))
                    {
                        ThreadStart threadStart = () =>
                        {
                            // The message box runs on its own thread so that it does not block the
                            // timer tick.
                            MessageBox.Show("打印异常:" + lp_oErrMessage, "打印异常");
                        };
                        new System.Threading.Thread(threadStart).Start();
                    }
                }
            }


            if (_BD_Print)
            {
                _BD_Print = false;
                // The _BD_Print request prints one copy of the GHT_BianDai.Lab template from the
                // application base folder, passing _BD_Print_Value for "PCH[-]QTY".
                string labelPath = System.AppDomain.CurrentDomain.BaseDirectory + "GHT_BianDai.Lab";
                if (!tool.PrintBarCode3(labelPath, "PCH[-]QTY", _BD_Print_Value, 1, out lp_oErrMessage))
                {
                    ThreadStart threadStart = () =>
                    {
                        MessageBox.Show("打印异常:" + lp_oErrMessage, "打印异常");
                    };
                    new System.Threading.Thread(threadStart).Start();
                }
            }
        }
        #endregion

        #region 包装投入
        /// <summary>
        /// Lists unfinished work orders that have an unfinished task at the fixed process
        /// D5-A-LHWG, with no ordering, and fills the packaging-input fields from the chosen row
        /// before refreshing its counters.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            string sql = " SELECT  A.TASK_NO 工单单号,  A.DEP006 机型数据库, A.TASK_TYPE 工单性质, A.BOARD_ITEM 产品编号,   "
+ " A.BOARD_NAME 产品名称,  A.SPEC 产品规格,   A.PLAN_QTY 计划数量,  A.CUSTOMER_NO 客户编号,   A.DEP011 整机版本, B.NAME1 客户名称,   A.CREATE_DATE 工单创建时间 "
+ "FROM MES_DEP_TASK_INFO A   LEFT JOIN MES_KUNNR B ON B.KUNNR=A.CUSTOMER_NO    "
+ "WHERE  A.PRODUCE_STATE<>'完工'   AND A.ID IN (SELECT TASK_ID FROM MES_PROC_TASK_INFO  WHERE  PROC_NO='D5-A-LHWG'  AND PRODUCE_STATE<>'完工' ) ";
            DataTable _dataTable = LogClass.SelectDataBase(sql, "DB_KEY_PLACEHOLDER");
            choose_form _choose_form = new choose_form(_dataTable);
            if (_choose_form.ShowDialog() == DialogResult.OK)
            {
                textBox_PC_TV005.Text = _choose_form.dr["工单单号"] + "";
                textBox_TV005_SPC.Text = _choose_form.dr["产品规格"] + "";
                textBox_PC_TV005_NO.Text = _choose_form.dr["产品编号"] + "";
                textBox_PC_TV005_NAME.Text = _choose_form.dr["产品名称"] + "";
                textBox_PC_JX.Text = _choose_form.dr["机型数据库"] + "";
                textBox_PC_TASK_TYPE.Text = _choose_form.dr["工单性质"] + "";
                textBox_PC_GDQTY.Text = _choose_form.dr["计划数量"] + "";

                this.GetTaskCommitNum_WG();
            }
        }
        //投入数获取
        private void GetTaskCommitNum_WG()
        {
            // Works like GetTaskCommitNum but for process D5-A-LHWG, taking the planned quantity
            // from textBox_PC_GDQTY and writing the ratio to textBox20.
            if (textBox_PC_TV005.Text == "")
            {
                textBox_PC_TV005_FINQTY.Text = 0 + "";
            }
            else
            {
                string sql2 = " select count(1)  from mes_board_work_rec t   where t.task_no='" + textBox_PC_TV005.Text.Replace("'", "''") + "' AND t.proc_no='D5-A-LHWG' and t.IS_ENABLE = 1 ";
                textBox_PC_TV005_FINQTY.Text = LogClass.GetColumnObject(sql2, "DB_KEY_PLACEHOLDER") + "";


                if (Convert.ToDouble(textBox_PC_TV005_FINQTY.Text.Trim()) > 0 && Convert.ToDouble(textBox_PC_GDQTY.Text.Trim()) > 0)
                {
                    textBox20.Text = (Convert.ToDouble(textBox_PC_TV005_FINQTY.Text.Trim()) / Convert.ToDouble(textBox_PC_GDQTY.Text.Trim())).ToString("P2");
                }
                else
                {
                    textBox20.Text = "0.00%";
                }
            }
        }

        /// <summary>
        /// Unlocks panel6 and the batch buttons (button_QHPC, button9) for the module
        /// "LaoHuaWaiGuan_XM".
        /// </summary>
        private void button_JS_Click(object sender, EventArgs e)
        {

            unlock_form _forms = new unlock_form();
            DialogResult result = _forms.ShowDialog();
            if (result == DialogResult.Yes)
            {
                string _msg = "";
                if (UNLOCK(_forms.textBox_UserID.Text, _forms.textBox_PW.Text, "LaoHuaWaiGuan_XM", out _msg))
                {
                    this.panel6.Enabled = true;
                    this.button_QHPC.Enabled = true;
                    this.button9.Enabled = true;
                }
                else
                {
                    MessageBox.Show(_msg);
                    return;
                }
            }
        }

        /// <summary>
        /// Relocks the panel only when the batch size parses as an int and an operator is entered
        /// in TV007. TryParse also accepts a negative or zero value, and the parsed number is not
        /// stored here.
        /// </summary>
        private void button_JS2_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox_PC_PL.Text))
            {
                MessageBox.Show("请先设置批量!");
                return;
            }

            int qty = 0;
            if (!int.TryParse(textBox_PC_PL.Text, out qty))
            {
                MessageBox.Show("输入的批量数不是合法数字!");
                return;
            }

            if (string.IsNullOrEmpty(TV007.Text.Trim()))
            {
                MessageBox.Show("作业员未填写!");
                return;
            }

            this.panel6.Enabled = false;
            this.button_QHPC.Enabled = false;
            this.button9.Enabled = false;
        }

        /// <summary>
        /// Lists uninspected QC batches (QM001 'N') of type 组装老化外观 created in the last 60 days for
        /// the chosen work order and station ResCode_WGSM, newest first. The chosen batch number
        /// and its completed count are copied into the form.
        /// </summary>
        private void button_QHPC_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox_PC_TV005.Text))
            {
                MessageBox.Show("请先选择工单!");
                return;
            }

            if (string.IsNullOrEmpty(textBox_PC_TV005.Text))
            {
                MessageBox.Show("输入的批量数不是合法数字!");
                return;
            }

            string sql = " SELECT  t.qc_task_no 工单,t.qc_no QC批次,\r\n "
                        + " (SELECT COUNT(1) FROM MES_QM_PROCCHECKtF m WHERE m.qc_no=T.QC_NO and qf007='1') AS 已完成数,\r\n "
                        + " CASE T.QM001 WHEN 'N' THEN '未检' ELSE '已检' END 检验状态 ,\r\n "
                        + "                                  t.qc_checker 作业员,t.qc_date 创建时间,T.QM007 站点资源代码\r\n "
                        + "                                  FROM MES_QM_PROCCHECKMF T  \r\n "
                        + "                                  LEFT JOIN MES_QM_CHECKIN T1 ON T1.CH001=T.QC_NO \r\n "
                        + "                                  WHERE   T.QM006='组装老化外观' \r\n "
                        + "                                  AND T.QC_DATE>SYSDATE-60\r\n "
                        + "                                  AND T.QM001='N'\r\n "
                        + "                                AND T.QC_TASK_NO='" + textBox_PC_TV005.Text.Replace("'", "''") + "' AND T.QM007='" + (ResCode_WGSM + "").Replace("'", "''") + "' ORDER BY T.QC_NO DESC";
            DataTable _dataTable = LogClass.SelectDataBase(sql, "DB_KEY_PLACEHOLDER");
            choose_form _choose_form = new choose_form(_dataTable);
            if (_choose_form.ShowDialog() == DialogResult.OK)
            {
                textBox_PC_NO.Text = _choose_form.dr["QC批次"] + "";
                textBox_PC_QTY2.Text = _choose_form.dr["已完成数"] + "";
            }
        }
        //创建新批
        private void button9_Click(object sender, EventArgs e)
        {
            // Clears the current batch on screen and the stored WG_PC_NO so that a new batch is
            // used. button9 stays disabled until it is unlocked again through button_JS_Click.
            DialogResult result = MessageBox.Show(this, "当前采集批次未完成！确定要创建新批吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                this.textBox_PC_NO.Clear();
                this.textBox_PC_QTY2.Text = "0";
                _HG_MESInfo.setInfo("HG_MES1", "WG_PC_NO", "");
                button9.Enabled = false;
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    MessageBox.Show("设置OK!");
                })).Start();
            }
        }
        #endregion

        #region 自动归属工单
        /// <summary>
        /// 投入自动归属工单
        /// </summary>
        /// <param name="_CENTER_CODE">工作中心代码，用于限定当前投入工单属于该工作中心</param>
        private bool _自动归属工单(string sn, string _CENTER_CODE, out string oErrMessage)
        {
            oErrMessage = "";
            string sql = "SELECT T.TASK_NO FROM MES_BARCODE_RECORD T LEFT JOIN MES_DEP_TASK_INFO I ON I.TASK_NO=T.TASK_NO LEFT JOIN MES_WORKSHOP_CENTERS S ON S.WORKSHOP_CENTER_CODE=I.WORKCENTER_NO "
                       +" WHERE T.BARCODE='"+(sn + "").Replace("'", "''")+"' AND S.WORKSHOP_CENTER_CODE='"+_CENTER_CODE+"'  ORDER BY T.CREATE_DATE DESC";
            string _task_no = LogClass.GetColumnObject(sql, "DB_KEY_PLACEHOLDER") + "";
            if (!string.IsNullOrEmpty(_task_no))
            {
                if (TV005.Text != _task_no)
                {
                    // The item check stops the current work order from switching to an order for a
                    // different product. An error is returned and TV005 is left unchanged.
                    sql = "SELECT T.BOARD_ITEM FROM MES_DEP_TASK_INFO T WHERE T.TASK_NO='" + _task_no + "'";
                    string _task_no_boardItem = LogClass.GetColumnObject(sql, "DB_KEY_PLACEHOLDER") + "";
                    if (TV005_NO.Text != _task_no_boardItem)
                    {
                        oErrMessage = "当前产品料号:" + _task_no_boardItem + "与选择的不一致!";
                        return false;
                    }
                    this.TV005.Text = _task_no;
                    sql = "SELECT T.TASK_NO,T.BOARD_ITEM,T.SPEC,T.PLAN_QTY 计划数量,T.TASK_TYPE 工单性质,T.TASK_QTY 工单数量  FROM MES_DEP_TASK_INFO T WHERE T.TASK_NO='" + TV005.Text + "'";
                    DataTable _dataTable = LogClass.SelectDataBase(sql, "DB_KEY_PLACEHOLDER");
                    if (_dataTable.Rows.Count > 0)
                    {
                        this.TASK_TYPE.Text = _dataTable.Rows[0]["工单性质"] + "";
                        // textBox9 is filled with TASK_QTY here, while BTN_TV005_Click fills it
                        // with PLAN_QTY. The ratio in GetTaskCommitNum therefore uses whichever
                        // value was set last.
                        this.textBox9.Text = _dataTable.Rows[0]["工单数量"] + "";
                    }
                }
            }
            else
            {
                // An SN with no work order in this work centre falls back to the hand-picked
                // order. An empty TV005 is refused because nothing has been picked yet.
                if (string.IsNullOrEmpty(TV005.Text))
                {
                    oErrMessage = "本工序：" + PROC_NO_C + "为自动投入工位,自动做投入需先在小工具上选择工单。";
                    return false;
                }
                else
                {
                    // Switches back to the order saved in Tag when an earlier SN had moved TV005
                    // to another order, and reloads its type and quantity.
                    if (TV005.Text != TV005.Tag.ToString())
                    {
                        this.TV005.Text = TV005.Tag.ToString();
                        sql = "SELECT T.TASK_NO,T.BOARD_ITEM,T.SPEC,T.PLAN_QTY 计划数量,T.TASK_TYPE 工单性质,T.TASK_QTY 工单数量  FROM MES_DEP_TASK_INFO T WHERE T.TASK_NO='" + TV005.Text + "'";
                        DataTable _dataTable = LogClass.SelectDataBase(sql, "DB_KEY_PLACEHOLDER");
                        if (_dataTable.Rows.Count > 0)
                        {
                            this.TASK_TYPE.Text = _dataTable.Rows[0]["工单性质"] + "";
                            this.textBox9.Text = _dataTable.Rows[0]["工单数量"] + "";
                        }
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
