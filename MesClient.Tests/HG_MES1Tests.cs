/*
 * Drives HG_MES1's Form1 in-process through reflection: private fields are read and set by name,
 * and private click handlers and methods are invoked directly, while StaWindows hosts the form and
 * passes every dialog it opens to Answer. The static constructor seeds HGT-prefixed users, nodes
 * and role powers once for the class. Each test seeds its own tables, calls Run to get a shown
 * form at station HGT-RES1, and then checks what Answer recorded in Seen together with control
 * texts, database rows and files. User, PW and Pick must be set before the click that opens the
 * dialog which reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HG_MES1;
using MesService;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace MesClient.Tests
{
    /// <summary>
    /// HG_MES1's window jobs through Form1's own handlers (StaWindows); their dialogs are answered: unlock_form
    /// (User/PW), choose_form (row whose first column is Pick) and message boxes (Yes), noted in Seen.
    /// </summary>
    public class HG_MES1Tests
    {
        /// <summary>
        /// Key passed with every LogClass call in this class: Sql, GetColumnObject and
        /// SelectDataBase.
        /// </summary>
        const string K = "DB_KEY_PLACEHOLDER";
        /// <summary>
        /// Flags for Form1's private instance members, used by Get and Call.
        /// </summary>
        const BindingFlags NP = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Replies for the next unlock_form (User, PW) and choose_form (Pick); a test sets them
        /// before the click that opens that dialog.
        /// </summary>
        string User, PW, Pick;
        /// <summary>
        /// Texts of answered message boxes and the row lists shown by choose_form, in the order the
        /// dialogs appeared; tests compare its first or last entries, so they depend on that order.
        /// </summary>
        readonly List<string> Seen = new List<string>();
        /// <summary>
        /// Shared by every test and created only after TestSettings.Apply has run.
        /// </summary>
        static readonly LogClass Log;

        /// <summary>
        /// Windows Forms needs an X display, so ":99" is used only when DISPLAY is unset. The seed
        /// gives HGT001 audit without browse on all three nodes, gives HGT002 and HGT004 role
        /// HGT-R2 with no sys_power rows, gives HGT003 browse without audit on HGT-N1, and gives
        /// HGT004 a per-user audit grant on HGT-N1.
        /// </summary>
        static HG_MES1Tests()
        {
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            TestSettings.Apply();
            Log = new LogClass();
            Sql("DELETE FROM SYS_USER WHERE FCODE LIKE 'HGT%'", "DELETE FROM sys_node WHERE FID LIKE 'HGT%'",
                "DELETE FROM sys_power WHERE ROLEID LIKE 'HGT%'", "DELETE FROM sys_power_user WHERE FID LIKE 'HGT%'",
                "INSERT INTO sys_node (FID, FCAPTION, FALIAS) VALUES ('HGT-N1', '参数设置', 'ADMI22_02'), ('HGT-N2', '辅材防错', 'XM_fix'), ('HGT-N3', '老化外观', 'LaoHuaWaiGuan_XM')",
                "INSERT INTO SYS_USER (FID, FCODE, FPASSWORD, ROLEID) VALUES ('HGT-U1', 'HGT001', 'pw1', 'HGT-R1'), ('HGT-U2', 'HGT002', 'pw2', 'HGT-R2'), ('HGT-U3', 'HGT003', 'pw3', 'HGT-R3'), ('HGT-U4', 'HGT004', 'pw4', 'HGT-R2')",
                "INSERT INTO sys_power (ROLEID, FID, FBROWSE, FAUDIT) VALUES ('HGT-R1', 'HGT-N1', 0, 1), ('HGT-R1', 'HGT-N2', 0, 1), ('HGT-R1', 'HGT-N3', 0, 1), ('HGT-R3', 'HGT-N1', 1, 0)",
                "INSERT INTO sys_power_user (USERID, FID, FAUDIT) VALUES ('HGT-U4', 'HGT-N1', 1)");
            // 900001 is the user that Form1 names; reuse it when present and give it XM_fix
            if (Log.GetColumnObject("SELECT FID FROM SYS_USER WHERE FCODE='900001'", K) == null)
                Sql("INSERT INTO SYS_USER (FID, FCODE, FPASSWORD) VALUES ('HGT-U900001', '900001', '900001')");
            // The FID comes from the SELECT, so an existing 900001 keeps its own id; the earlier
            // DELETE on sys_power_user FID LIKE 'HGT%' removes this row on each run, so it is not
            // duplicated.
            Sql("INSERT INTO sys_power_user (USERID, FID, FAUDIT) SELECT FID, 'HGT-N2', 1 FROM SYS_USER WHERE FCODE='900001'");
        }

        static void Sql(params string[] sqls)
        {
            // Statements run one by one in the given order, so each seed's deletes come before its
            // inserts.
            foreach (string s in sqls) Log.ExcuteSQL(s, K);
        }

        /// <summary>
        /// A wrong name makes GetField return null, and GetValue then throws
        /// NullReferenceException.
        /// </summary>
        static T Get<T>(Form1 f, string name)
        {
            return (T)typeof(Form1).GetField(name, NP).GetValue(f);
        }

        static string Text(Form1 f, string name) { return Get<Control>(f, name).Text; }

        static void SetText(Form1 f, string name, string text) { Get<Control>(f, name).Text = text; }

        /// <summary>
        /// Unwraps TargetInvocationException so that a test sees the exception the handler itself
        /// threw.
        /// </summary>
        static object Call(Form1 f, string method, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(method, NP).Invoke(f, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Handlers follow the "&lt;name&gt;_Click" pattern with a (sender, EventArgs) signature,
        /// and the form itself is passed as the sender.
        /// </summary>
        static void Click(Form1 f, string button) { Call(f, button + "_Click", f, EventArgs.Empty); }

        /// <summary>
        /// StaWindows calls this for each dialog the form opens; a form that is not one of the
        /// three kinds is left unanswered.
        /// </summary>
        void Answer(Form d)
        {
            if (d is unlock_form u)
            {
                u.textBox_UserID.Text = User;
                u.textBox_PW.Text = PW;
                // Yes closes the dialog, and UNLOCK then checks the filled User and PW.
                u.DialogResult = DialogResult.Yes;
            }
            else if (d is choose_form)
            {
                DataGridView g = (DataGridView)d.Controls["dataGridView1"];
                // The keys are the first column of the bound DataTable; a DBNull or null cell
                // becomes "" through the concatenation.
                List<string> keys = ((DataTable)g.DataSource).Rows.Cast<DataRow>().Select(r => r[0] + "").ToList();
                Seen.Add("rows:" + string.Join(",", keys));
                // When Pick is listed, its row is made current and the dialog's own button1
                // confirms it; otherwise Cancel closes it without a choice.
                if (keys.Contains(Pick))
                {
                    g.CurrentCell = g.Rows[keys.IndexOf(Pick)].Cells[0];
                    ((Button)d.Controls["button1"]).PerformClick();
                }
                else d.DialogResult = DialogResult.Cancel;
            }
            else if (StaWindows.BoxText(d) != null)
            {
                // Every message box is answered Yes, so confirmations go ahead and a box with only
                // an OK button still closes.
                Seen.Add(StaWindows.BoxText(d));
                d.DialogResult = DialogResult.Yes;
            }
        }

        /// <summary>
        /// Runs body with a shown Form1, station HGT-RES1; its timers and its listener are stopped so that station calls
        /// of other tests reach the HG_MES1 they started.
        /// </summary>
        void Run(Action<Form1> body)
        {
            // The station code is saved here and restored in finally, even when the body fails.
            HGUserInfo ini = new HGUserInfo();
            string res = ini.getInfo("CheckRoutePassed", "ResCode");
            ini.setInfo("CheckRoutePassed", "ResCode", "HGT-RES1");
            try
            {
                StaWindows.Run(() =>
                {
                    Form1 f = new Form1();
                    // its listener binds the port unless a running HG_MES1 holds it
                    System.Net.Sockets.TcpListener l = Get<System.Net.Sockets.TcpListener>(f, "_TcpListener");
                    // The listener may stay unbound when the fixture's HG_MES1 already holds the
                    // port; if neither condition holds before WaitUntil gives up, the test fails
                    // with this message.
                    Assert.True(StaWindows.WaitUntil(() => l.Server.IsBound || HgMes1Fixture.Listening()), "Form1 did not listen");
                    l.Stop();
                    // With both timers off, only handlers the test calls run;
                    // LogFilesMoveToUploadFolderAndBackup calls timer_Log_Tick by hand.
                    Get<Timer>(f, "timer_Log").Enabled = false;
                    Get<Timer>(f, "timer3").Enabled = false;
                    f.Show();
                    return f;
                }, f => body((Form1)f), Answer);
            }
            finally { ini.setInfo("CheckRoutePassed", "ResCode", res); }
        }

        /// <summary>
        /// UNLOCK's fourth parameter is an out or ref string; reflection writes it back into a, so
        /// a[3] holds the message, and null becomes "".
        /// </summary>
        static bool Unlock(Form1 f, string user, string pw, string module, out string msg)
        {
            object[] a = { user, pw, module, null };
            bool ok = (bool)Call(f, "UNLOCK", a);
            msg = a[3] + "";
            return ok;
        }

        [Fact]
        public void UploadFirstArticlePackage()
        {
            // The trailing "/" is needed because the directory and file names are joined by plain
            // concatenation below.
            string dir = Path.Combine(Path.GetTempPath(), "hgt_pkg") + "/";
            string ftpFile = (Environment.GetEnvironmentVariable("MES_FTP_DIR") ?? "/var/tmp/mes-ftp") + "/HG_MES1/BrateLix/CL0015/HGT-PROC/HGT-ITEM/HGT_a.bin";
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "HGT_a.bin", "A1");
            File.WriteAllText(dir + "HGT_b.bin", "B1");
            // The old upload is removed so that the read after Run proves this run's copy.
            File.Delete(ftpFile);
            // Seeds an unrelated old.bin row and an HGT_b.bin row that already has an FTP_URL.
            Sql("DELETE FROM MES_XM_FILE_DATE2 WHERE PROC_NO='HGT-PROC'",
                "INSERT INTO MES_XM_FILE_DATE2 (ID, PROC_NO, MODEL, FLAG, FILE_NAME, FTP_URL) VALUES ('HGT-OLD', 'HGT-PROC', 'HGT-MODEL', 'HGT-ITEM', 'old.bin', NULL), ('HGT-B', 'HGT-PROC', 'HGT-MODEL', 'HGT-ITEM', 'HGT_b.bin', 'ftp://old/HGT_b.bin')");
            Run(f =>
            {
                DataGridView g = Get<DataGridView>(f, "dataGridView2");
                // Only HGT_a.bin has differing times in its two time columns; the checks after Run
                // show that only it is uploaded, while HGT_b.bin keeps its URL.
                g.Rows.Add("HGT_a.bin", "2026-12-01 10:00:00", "2026-11-01 10:00:00", "", "");
                g.Rows.Add("HGT_b.bin", "2026-12-02 10:00:00", "2026-12-02 10:00:00", "", "");
                SetText(f, "textBox_path3", dir); SetText(f, "textBox4", "HGT-MODEL"); SetText(f, "textBox5", "HGT-ITEM");
                // Without a process number, the confirmation is answered Yes and the refusal
                // follows.
                Click(f, "button_UpdateToMes");
                Assert.Equal(new[] { "确定要上传吗？", "工序号不能为空！" }, Seen);
                SetText(f, "textBox3", "HGT-PROC");
                Click(f, "button_UpdateToMes");
                Assert.Equal("上传完成!", Seen.Last());
            });
            Assert.Equal("A1", File.ReadAllText(ftpFile));
            DataTable t = Log.SelectDataBase("SELECT FILE_NAME, FTP_URL FROM MES_XM_FILE_DATE2 WHERE PROC_NO='HGT-PROC' ORDER BY FILE_NAME", K);
            // old.bin's row is gone, HGT_a.bin has gained a URL under the station path, and
            // HGT_b.bin's URL is unchanged.
            Assert.Equal("HGT_a.bin ftp://127.0.0.1:2121/HG_MES1/BrateLix/CL0015/HGT-PROC/HGT-ITEM/HGT_a.bin,HGT_b.bin ftp://old/HGT_b.bin", string.Join(",", t.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1])));
        }

        [Fact]
        public void BindWorkOrderWithD5XMColourCheck()
        {
            // HGT-MO1 is in production while HGT-MO2 is finished; HGT-MO1 has three work records,
            // and two of them are enabled.
            Sql("DELETE FROM MES_DEP_TASK_INFO WHERE ID IN ('HGT-ID1', 'HGT-ID2')", "DELETE FROM MES_PROC_TASK_INFO WHERE TASK_ID IN ('HGT-ID1', 'HGT-ID2')",
                "DELETE FROM mes_board_work_rec WHERE TASK_NO='HGT-MO1'", "DELETE FROM MES_ITEMS WHERE ITEM_NO LIKE '88HGT%' OR CUSTOMER_ITEM_NO LIKE 'HGT%'",
                "DELETE FROM if_tbl_items_list WHERE LS003 LIKE 'HGT%'", "DELETE FROM MES_VALIDATION WHERE VA001 LIKE '88HGT%'",
                "INSERT INTO MES_DEP_TASK_INFO (ID, TASK_NO, TASK_TYPE, BOARD_ITEM, BOARD_NAME, SPEC, PLAN_QTY, WORKCENTER_NO, PRODUCE_STATE, DEP006, CREATE_DATE) VALUES "
                + "('HGT-ID1', 'HGT-MO1', '量产', '88HGT-ITEM1', '整机', '黑色', 10, '10010512', '生产中', 'D5XM', SYSDATE), ('HGT-ID2', 'HGT-MO2', '量产', '88HGT-ITEM1', '整机', '黑色', 10, '10010512', '完工', 'D5XM', SYSDATE)",
                "INSERT INTO MES_PROC_TASK_INFO (TASK_ID, PROC_NO, PRODUCE_STATE) VALUES ('HGT-ID1', 'D5XM-P-TR', '生产中'), ('HGT-ID2', 'D5XM-P-TR', '生产中')",
                "INSERT INTO mes_board_work_rec (TASK_NO, PROC_NO, IS_ENABLE) VALUES ('HGT-MO1', 'D5XM-P-TR', 1), ('HGT-MO1', 'D5XM-P-TR', 1), ('HGT-MO1', 'D5XM-P-TR', 0)",
                "INSERT INTO MES_ITEMS (ITEM_NO, CUSTOMER_ITEM_NO, CUSTOMER_NO, COLOR) VALUES ('88HGT-ITEM1', NULL, NULL, '黑'), ('HGT-BP', 'HGT-BP1', 'CL0015', '黑')",
                "INSERT INTO if_tbl_items_list (LS001, LS003) VALUES ('HGT-BP1', 'HGT-ITEM1')", "INSERT INTO MES_VALIDATION (VA001, VA009) VALUES ('88HGT-ITEM1', 'HGT????')");
            Run(f =>
            {
                SetText(f, "textBox3", "D5XM-P-PAI");
                Pick = "HGT-MO1";
                // Seen[0] is the choose_form row list, which shows only the unfinished order.
                Click(f, "BTN_TV005");
                Assert.True(Seen[0].Contains("HGT-MO1") && !Seen[0].Contains("HGT-MO2"));
                Assert.Equal("当前颜色为:黑！", Seen[1]);
                // The finished count of 2 matches the two enabled work records, and the feed
                // process D5XM-P-TR comes from MES_PROC_TASK_INFO.
                Assert.Equal("D5XM-P-TR,HGT-MO1,88HGT-ITEM1,整机,黑色,D5XM,量产,10,2,HGT????", string.Join(",", new[] { "textBox_投入位工序", "TV005", "TV005_NO",
                    "TV005_NAME", "TV005_SPC", "textBox_JiXing", "TASK_TYPE", "textBox9", "TV005_FINQTY", "textBox_JYGZ" }.Select(n => Text(f, n))));
                // 2 finished out of a plan of 10 gives 20.00.
                Assert.StartsWith("20.00", Text(f, "textBox11"));
                // 包装段料号颜色与组装段不一致: 工单被清除
                Sql("UPDATE MES_ITEMS SET COLOR='白' WHERE CUSTOMER_ITEM_NO='HGT-BP1'");
                // Pick is still HGT-MO1, so the same order is chosen again, this time with
                // mismatched colours.
                Click(f, "BTN_TV005");
                Assert.Contains("颜色维护不一致", Seen.Last());
                Assert.Equal("", Text(f, "TV005"));
            });
        }

        [Fact]
        public void UnlockAndLockSettingsPanel()
        {
            Run(f =>
            {
                // HGT001 holds audit on every node, so unlocking enables panel4.
                Panel p = Get<Panel>(f, "panel4");
                SetText(f, "textBox3", "HGT-PROC");
                User = "HGT001"; PW = "pw1";
                Click(f, "button_UNLOCK");
                Assert.True(p.Enabled);
                Click(f, "button_LOCK1");
                // Without a work order, LOCK1 refuses and the panel stays enabled.
                Assert.Equal("工单未选择!请先选择工单。", Seen.Last());
                Assert.True(p.Enabled);
                SetText(f, "TV005", "HGT-MO1");
                // With TV005 holding an order, LOCK1 disables the panel.
                Click(f, "button_LOCK1");
                Assert.False(p.Enabled);
            });
        }

        [Fact]
        public void UnlockPermissionRules()
        {
            Run(f =>
            {
                string msg;
                Assert.False(Unlock(f, "", "x", "ADMI22_02", out msg));
                Assert.Equal("请先输入用户名及密码！", msg);
                Assert.False(Unlock(f, "HGT999", "x", "ADMI22_02", out msg));
                Assert.Equal("用户不存在！", msg);
                Assert.False(Unlock(f, "HGT001", "bad", "ADMI22_02", out msg));
                Assert.Equal("用户或密码不正确！", msg);
                // Module "0" passes for HGT002 even though its role has no power rows.
                Assert.True(Unlock(f, "HGT002", "pw2", "0", out msg));
                // Role HGT-R2 has no sys_power row for HGT-N1, and the message names the alias.
                Assert.False(Unlock(f, "HGT002", "pw2", "ADMI22_02", out msg));
                Assert.Equal("没有运行权限! (模块:ADMI22_02)", msg);
                // HGT003 can browse but cannot audit; this message names the caption, not the
                // alias.
                Assert.False(Unlock(f, "HGT003", "pw3", "ADMI22_02", out msg));
                Assert.Equal("无审核权限! (模块:参数设置)", msg);
                // HGT004 shares HGT-R2 with HGT002 but passes through its sys_power_user grant.
                Assert.True(Unlock(f, "HGT004", "pw4", "ADMI22_02", out msg));
                // HGT001's row has FBROWSE 0 and FAUDIT 1, so audit alone is enough.
                Assert.True(Unlock(f, "HGT001", "pw1", "ADMI22_02", out msg));
            });
        }

        [Fact]
        public void LogFilesMoveToUploadFolderAndBackup()
        {
            // The code joins paths with "\\" (under Mono part of one name): files to move sit in real folders.
            string src = @"D:\HGT_LOG", up = src + @"\upload_mes", bak = @"D:\tool_bak\HGT_LOG\upload_mes";
            // Leftovers are removed, including the folder named with the drive's colon that the
            // last assertion checks is never created.
            foreach (string d in new[] { src, up, bak, @"D:\tool_bak\D:" }) if (Directory.Exists(d)) Directory.Delete(d, true);
            // The file named by joining with a backslash lies outside the deleted folders, so it
            // is deleted on its own.
            File.Delete(up + @"\HGT_a.log");
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(up);
            File.WriteAllText(Path.Combine(src, "HGT_a.log"), "new");
            File.WriteAllText(Path.Combine(src, "HGT_b.log"), "same");
            // A copy of HGT_b.log with equal content under the joined name makes HGT_b count as
            // already processed.
            File.WriteAllText(up + @"\HGT_b.log", "same");
            File.WriteAllText(Path.Combine(up, "HGT_c.log"), "recent");
            File.WriteAllText(Path.Combine(up, "HGT_old.log"), "old");
            // 61 days back, HGT_old.log counts as expired, while HGT_c.log, being recent, is moved
            // to the backup.
            File.SetLastWriteTime(Path.Combine(up, "HGT_old.log"), DateTime.Now.AddDays(-61));
            // CHR(92) is a backslash, so LOG_PATH is stored as D:\HGT_LOG.
            Sql("DELETE FROM MES_ODM_LOGPATH WHERE RESCODE='HGT-RES1'", "DELETE FROM MES_LINE_INFO WHERE LINE_NO='HGT-RES1'",
                "INSERT INTO MES_ODM_LOGPATH (RESCODE, LOG_PATH) VALUES ('HGT-RES1', 'D:' || CHR(92) || 'HGT_LOG')",
                "INSERT INTO MES_LINE_INFO (LINE_NO, PROC_NO) VALUES ('HGT-RES1', 'HGT-LINEPROC')");
            Run(f =>
            {
                // The timer is off, so its tick is called directly, and log_ing stays true until
                // the transfer ends.
                Call(f, "timer_Log_Tick", f, EventArgs.Empty);
                Assert.True(StaWindows.WaitUntil(() => !Get<bool>(f, "log_ing")), "log transfer did not end");
                // textBox3 is filled from MES_LINE_INFO for the station.
                Assert.Equal("HGT-LINEPROC", Text(f, "textBox3"));
                Assert.Equal(up, Text(f, "textBox_文件转移路径"));
                string log = Text(f, "textBox6");
                Assert.Contains("已备份到 " + up + @"\HGT_a.log", log);
                Assert.Contains("已处理过且内容相同，删除该文件-" + up + @"\HGT_b.log", log);
                Assert.Contains("数据过期", log);
            });
            Sql("DELETE FROM MES_ODM_LOGPATH WHERE RESCODE='HGT-RES1'");
            Assert.Empty(Directory.GetFiles(src));
            Assert.Equal("new", File.ReadAllText(up + @"\HGT_a.log"));
            Assert.False(File.Exists(Path.Combine(up, "HGT_old.log")));
            Assert.Equal("recent", File.ReadAllText(Path.Combine(bak, "HGT_c.log")));
            Assert.False(Directory.Exists(@"D:\tool_bak\D:")); // no folder named with the drive's colon
        }

        [Fact]
        public void FixtureSnSavedToBothIniFiles()
        {
            // 900001 may predate the seed, so its stored password is read rather than assumed.
            string pw = Log.GetColumnObject("SELECT FPASSWORD FROM SYS_USER WHERE FCODE='900001'", K) + "";
            Run(f =>
            {
                Panel p = Get<Panel>(f, "panel5");
                User = "HGT001"; PW = "pw1";
                // Unlocking as HGT001 enables panel5 but leaves button4 hidden even on tab 3; only
                // 900001, which holds XM_fix, shows button4 and button5.
                Click(f, "button6");
                Assert.True(p.Enabled);
                Get<TabControl>(f, "tabControl1").SelectedIndex = 3;
                Assert.False(Get<Button>(f, "button4").Visible);
                User = "900001"; PW = pw;
                Click(f, "button6");
                Assert.True(Get<Button>(f, "button4").Visible && Get<Button>(f, "button5").Visible);
                // The padding shows the value is trimmed before it is saved to both ini files.
                SetText(f, "textBox_FixtureSN", " HGT-FIX-01 ");
                Click(f, "button7");
                // button7 saves the value and locks the panel again.
                Assert.False(p.Enabled);
            });
            Assert.Equal("HGT-FIX-01", new HG_MESInfo_In().getInfo("HG_MES1", "FixtureSN"));
            Assert.Equal("HGT-FIX-01", new UserInfo_tool().getInfo("StationInfo", "FixtureSN"));
        }

        [Fact]
        public void PackagingInputBatch()
        {
            // HGT-QC1 is open at HGT-RES1 with three of its four detail rows at '1'; HGT-QC2 is
            // flagged Y and HGT-QC3 belongs to another station, so the later check of "HGT-QC1/3"
            // shows which batch is taken and how it is counted.
            Sql("DELETE FROM MES_DEP_TASK_INFO WHERE ID='HGT-ID3'", "DELETE FROM MES_PROC_TASK_INFO WHERE TASK_ID='HGT-ID3'",
                "DELETE FROM mes_board_work_rec WHERE TASK_NO='HGT-MO3'", "DELETE FROM MES_QM_PROCCHECKMF WHERE QC_NO LIKE 'HGT%'",
                "DELETE FROM MES_QM_PROCCHECKtF WHERE QC_NO LIKE 'HGT%'",
                "INSERT INTO MES_DEP_TASK_INFO (ID, TASK_NO, BOARD_ITEM, SPEC, PLAN_QTY, PRODUCE_STATE, CREATE_DATE) VALUES ('HGT-ID3', 'HGT-MO3', 'HGT-ITEM3', '白色', 100, '生产中', SYSDATE)",
                "INSERT INTO MES_PROC_TASK_INFO (TASK_ID, TASK_NO, PROC_NO, PRODUCE_STATE) VALUES ('HGT-ID3', 'HGT-MO3', 'D5-A-LHWG', '生产中')",
                "INSERT INTO mes_board_work_rec (TASK_NO, PROC_NO, IS_ENABLE) VALUES ('HGT-MO3', 'D5-A-LHWG', 1), ('HGT-MO3', 'D5-A-LHWG', 1)",
                "INSERT INTO MES_QM_PROCCHECKMF (QC_NO, QC_TASK_NO, QC_DATE, QM001, QM006, QM007) VALUES ('HGT-QC1', 'HGT-MO3', SYSDATE, 'N', '组装老化外观', 'HGT-RES1'), "
                + "('HGT-QC2', 'HGT-MO3', SYSDATE, 'Y', '组装老化外观', 'HGT-RES1'), ('HGT-QC3', 'HGT-MO3', SYSDATE, 'N', '组装老化外观', 'HGT-RES2')",
                "INSERT INTO MES_QM_PROCCHECKtF (QC_NO, QF007) VALUES ('HGT-QC1', '1'), ('HGT-QC1', '1'), ('HGT-QC1', '1'), ('HGT-QC1', '0')");
            // This non-empty batch number is cleared by the final button_JS2, which the last
            // assertion checks.
            new HG_MESInfo_In().setInfo("HG_MES1", "WG_PC_NO", "HGT-QC0");
            Run(f =>
            {
                Pick = "HGT-MO3";
                Click(f, "button8");
                Assert.Equal("HGT-MO3,HGT-ITEM3,白色,100,2", string.Join(",", new[] { "textBox_PC_TV005", "textBox_PC_TV005_NO", "textBox_TV005_SPC", "textBox_PC_GDQTY", "textBox_PC_TV005_FINQTY" }.Select(n => Text(f, n))));
                // 2 finished out of 100 planned gives 2.00.
                Assert.StartsWith("2.00", Text(f, "textBox20"));
                User = "HGT001"; PW = "pw1";
                // button_JS unlocks as HGT001 and enables panel6 and button_QHPC.
                Click(f, "button_JS");
                Panel p = Get<Panel>(f, "panel6");
                Assert.True(p.Enabled && Get<Button>(f, "button_QHPC").Enabled);
                // QHPC's choose_form lists only HGT-MO3, and Pick selects it.
                Click(f, "button_QHPC");
                Assert.Equal("rows:HGT-MO3", Seen.Last());
                Assert.Equal("HGT-QC1/3", Text(f, "textBox_PC_NO") + "/" + Text(f, "textBox_PC_QTY2"));
                Click(f, "button9");
                // button9 says 设置OK! from a thread of its own
                Assert.True(StaWindows.WaitUntil(() => Seen.Contains("设置OK!")), "设置OK! was not shown");
                // Because the batch is unfinished, button9 asks before creating a new one; both
                // answers are Yes.
                Assert.Equal(new[] { "当前采集批次未完成！确定要创建新批吗？", "设置OK!" }, Seen.Skip(Seen.Count - 2));
                Assert.Equal("/0", Text(f, "textBox_PC_NO") + "/" + Text(f, "textBox_PC_QTY2"));
                // The letter O in "5O" makes the number invalid.
                SetText(f, "textBox_PC_PL", "5O");
                Click(f, "button_JS2");
                Assert.Equal("输入的批量数不是合法数字!", Seen.Last());
                SetText(f, "textBox_PC_PL", "50");
                Click(f, "button_JS2");
                Assert.Equal("作业员未填写!", Seen.Last());
                SetText(f, "TV007", "张三");
                Click(f, "button_JS2");
                // Once the operator is filled in, button_JS2 locks the panel and both batch
                // buttons.
                Assert.False(p.Enabled || Get<Button>(f, "button_QHPC").Enabled || Get<Button>(f, "button9").Enabled);
            });
            Assert.Equal("", new HG_MESInfo_In().getInfo("HG_MES1", "WG_PC_NO"));
        }
    }
}
