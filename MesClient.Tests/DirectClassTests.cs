/*
 * Drives MesService's classes end to end against fixture rows whose keys start with DC7, checking
 * out values and the rows each call leaves behind. The static constructor runs once before any
 * test. It builds the LogClass that Sql and Scalar share, clears every DC7 row and seeds a fresh
 * set. All tests therefore read one fixture, and each uses its own serials where it changes data,
 * since their order is not fixed. Out reaches LANBETECClass's out-parameter methods by reflection,
 * and OnSta runs dialog-raising calls. The database login is shared, so the K3 calls switch it and
 * a new LogClass switches it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MesService;
using MesService.LordeTro;
using Xunit;

namespace MesClient.Tests
{
    /// <summary>
    /// MesService's classes that station software calls directly (LogClass, LANBETECClass, K3_MES_Class, Check_MiBootQR,
    /// the INI helpers, NordeTixService), on DC7 data in MariaDB. LANBETECClass's dialogs run on an STA thread (Xvfb).
    /// </summary>
    public class DirectClassTests
    {
        /// <summary>
        /// The key passed to every LogClass database call made here.
        /// </summary>
        const string K = "DB_KEY_PLACEHOLDER";
        /// <summary>
        /// Names take the form section-[display name[code]; the code in the last bracket is what
        /// gets looked up. For example, S60 yields LX60, a step on DC7-T1's route, and Station
        /// yields DC7ST1, the seeded station.
        /// </summary>
        const string Line = "ASSY-[DC7线[LXZZJGDC7]", S60 = "ASSY-IMEI[电池[LX60]", S70 = "ASSY-IMEI[DC7映像下载[LX70]", Station = "ASSY-[DC7工站1[DC7ST1]";
        /// <summary>
        /// Every value agrees with the DC7QR1 rows seeded below: c is the PSN, h and i are the BT
        /// and WIFI with colons, k and l match the two MES_XM_IMEISIGNATURE_PARM rows, d is the OSN
        /// and b is one of DC7-QITEM's build numbers.
        /// </summary>
        const string QR1 = "{\"c\":\"DC7QR1\",\"k\":\"CPU1\",\"l\":\"0x002051080055ADC64800CDAB33F51100\",\"h\":\"AA:BB:CC:DD:EE:01\",\"i\":\"aa:bb:cc:dd:ee:02\",\"d\":\"DC7OSN1\",\"b\":\"V12.0.2\"}";
        /// <summary>
        /// Built in the static constructor after TestSettings.Apply, and shared by Sql, Scalar and
        /// most tests.
        /// </summary>
        static readonly LogClass Log;

        static DirectClassTests()
        {
            // The LANBETECClass dialogs need a display to open; a DISPLAY that is already set is
            // kept.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            TestSettings.Apply();
            Log = new LogClass();
            // Each entry is TABLE.COLUMN, and replacing the dot builds the delete. The first
            // becomes DELETE FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE LIKE 'DC7%'. Only rows
            // keyed with DC7 are removed, so other rows in these tables are left alone, while
            // everything earlier runs added under DC7 keys goes.
            foreach (string t in new[] { "MES_BOARD_WORK_REC.BOARD_BARCODE", "MES_PROC_TASK_INFO.TASK_NO", "MES_DEP_TASK_INFO.TASK_NO", "MES_IPQC_COLL.BOARD_BARCODE",
                "MES_ODM_VERSION.PROGRAM", "MES_XM_FILE_DATE.PROC_NO", "MES_PRD_BARCODELIST.BACODE", "MES_ODM_LOGPATH.RESCODE", "MES_XM_LOG_FILE.RESCODE",
                "SYS_USER.FCODE", "MES_LINE.LINE_NAME", "MES_LINE_INFO.LINE_NO", "MES_PROC_INFO.PROC_NAME", "MES_MODEL_INFO.MODEL", "MES_MODEL_PROJECTNUM_INFO.PROJECTNUM",
                "MES_ITEMS.ITEM_NO", "MES_MODEL_IMEI.MODEL", "MES_MODEL_IMEI_LOG.MODEL", "MES_ASTTV.TV006", "MES_VALIDATION.VA001", "MES_SYS_LOOKUPS.LOOKUP_NAME",
                "MES_ODM_MOBILE_DATA.SN", "MES_SCHEME_RESULT.TASK_NO", "MES_MODEL_BT_WIFI.PSN", "MES_MODEL_OSN.PSN", "MES_XM_IMEISIGNATURE_PARM.PSN" })
                Sql("DELETE FROM " + t.Replace(".", " WHERE ") + " LIKE 'DC7%'");
            // DC7-T1's route runs DC7-ASM, DC7-LH, DC7-PK, LX55, LX60, LX70. DC7SN1 sits at
            // DC7-ASM and DC7SN3 at DC7-PK. DC7PSN1, 2, 4, 5 and 6 sit at LX55 so they may enter
            // LX60, and DC7PSN7 sits only at LX70. The LX70 step and the lookup type have non-DC7
            // keys the cleanup never deletes, so they are inserted only when missing. The scheme
            // plan falls in March of the current year, for the month-3 K3 query.
            Sql("INSERT INTO MES_DEP_TASK_INFO (ID, TASK_NO, BOARD_ITEM, CUSTOMER_PO, DATA_FROM, DEP005, DEP006, DEP011, DEP014) VALUES ('DC7-T1', 'DC7-T1', 'DC7-ITEM', 'DC7PO', 'K3', 'DC7REAL', 'DC7M', 'V1.0', 'DC7SOFT')",
                "INSERT INTO MES_PROC_TASK_INFO (TASK_NO, PROC_NO, PROC_ORDER) VALUES ('DC7-T1', 'DC7-ASM', 1), ('DC7-T1', 'DC7-LH', 2), ('DC7-T1', 'DC7-PK', 3), ('DC7-T1', 'LX55', 4), ('DC7-T1', 'LX60', 5), ('DC7-T1', 'LX70', 6)",
                "INSERT INTO MES_BOARD_WORK_REC (TASK_NO, PROC_NO, CLASS_NO, BOARD_BARCODE, BOARD_ITEM, IS_ENABLE, CREATE_DATE) VALUES ('DC7-T1', 'DC7-ASM', 'A', 'DC7SN1', 'DC7-ITEM', 1, SYSDATE), ('DC7-T1', 'DC7-PK', 'A', 'DC7SN3', 'DC7-ITEM', 1, SYSDATE), ('DC7-T1', 'D5XM-P-TR', 'A', 'DC7QR1', 'DC7-QITEM', 1, SYSDATE)",
                "INSERT INTO MES_BOARD_WORK_REC (TASK_NO, PROC_NO, CLASS_NO, BOARD_BARCODE, BOARD_ITEM, IS_ENABLE, CREATE_DATE) SELECT 'DC7-T1', 'LX55', 'A', SN, 'DC7-ITEM', 1, SYSDATE FROM (SELECT 'DC7PSN1' SN FROM DUAL UNION SELECT 'DC7PSN2' FROM DUAL UNION SELECT 'DC7PSN4' FROM DUAL UNION SELECT 'DC7PSN5' FROM DUAL UNION SELECT 'DC7PSN6' FROM DUAL) t",
                "INSERT INTO MES_BOARD_WORK_REC (TASK_NO, PROC_NO, CLASS_NO, BOARD_BARCODE, BOARD_ITEM, IS_ENABLE, CREATE_DATE) VALUES ('DC7-T1', 'LX70', 'A', 'DC7PSN7', 'DC7-ITEM', 1, SYSDATE)",
                "INSERT INTO MES_ODM_VERSION (ID, PROGRAM, VERSION_NO, FILE_NAME, FILE_BYTE, CREATE_DATE) VALUES ('DC7V1', 'DC7PROG', '1.1', 'DC7PROG.zip', 'PK-DC7-1.1', SYSDATE)",
                "INSERT INTO MES_XM_FILE_DATE (PROC_NO, MODEL, FILE_NAME, FILE_LASTDATE, FLAG) VALUES ('DC7-LH', 'DC7M', 'SOP-DC7.pdf', '2024-05-06 07:08:09', '1')",
                "INSERT INTO MES_PRD_BARCODELIST (BACODE, L002) VALUES ('DC7SN1', 'DC7M')",
                "INSERT INTO MES_ODM_LOGPATH (RESCODE, LOG_PATH) VALUES ('DC7RES', '/tmp/DC7log')",
                "INSERT INTO SYS_USER (FID, FCODE, FNAME, FPASSWORD) VALUES ('DC7U1', 'DC7U1', 'DC7', 'dc7pw')",
                "INSERT INTO MES_LINE (LINE_NO, LINE_NAME, WORKSHOP_CENTER_CODE) VALUES ('LXZZJGDC7', 'DC7线', '10010402')",
                "INSERT INTO MES_LINE_INFO (LINE_NO, LINE_NAME, LINE_CODE, PROC_NO) VALUES ('DC7ST1', 'DC7工站1', 'LXZZJGDC7', 'LX60')",
                "INSERT INTO MES_PROC_INFO (PROC_NO, PROC_NAME, WORKSHOP_CENTER_CODE) SELECT 'LX70', 'DC7映像下载', '10010402' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM MES_PROC_INFO WHERE PROC_NO = 'LX70')",
                "INSERT INTO MES_MODEL_INFO (MODEL, CASE_NO, ITEM04) VALUES ('DC7M', 'DC7CASE', 'Y'), ('DC7N', 'DC7CASE2', 'N')",
                "INSERT INTO MES_MODEL_PROJECTNUM_INFO (PROJECTNUM, DESCRIPTION, STATUS, WIFI, ISSMART, ISNEEDMEID) VALUES ('DC7CASE', 'DC7手机', '量产', 'Y', 'Y', 'N')",
                "INSERT INTO MES_ITEMS (ITEM_NO, CUSTOMER_ITEM_NO, ZZBUILD_NUMBER) VALUES ('DC7-ITEM', 'DC7-CUST', NULL), ('DC7-QITEM', NULL, 'V12.0.1,V12.0.2')",
                "INSERT INTO MES_MODEL_IMEI (MODEL, IMEI1, IMEI2, MEID, MAC, WIFI, NETCODE, FLAG, FLAG2, PSN) VALUES ('DC7M', 'DC7IMEI01', 'DC7IMEI02', 'DC7MEID1', 'DC7MAC1', 'DC7WIFI1', 'DC7NET1', 0, 1, NULL), ('DC7M', 'DC7IMEI11', 'DC7IMEI12', 'DC7MEID2', 'DC7MAC2', 'DC7WIFI2', 'DC7NET2', 0, 1, NULL), ('DC7M', 'DC7IMEI31', 'DC7IMEI32', NULL, NULL, NULL, NULL, 0, 0, NULL), ('DC7M', 'DC7IMEI41', 'DC7IMEI42', NULL, NULL, NULL, NULL, 1, 1, 'DC7PSN4'), ('DC7M', 'DC7IMEI51', 'DC7IMEI52', NULL, NULL, NULL, NULL, 0, 1, NULL), ('DC7M', 'DC7IMEI71', 'DC7IMEI72', NULL, NULL, NULL, NULL, 1, 1, 'DC7PSN7'), ('DC7Q', '867245033120923', '', '', NULL, NULL, NULL, 1, 1, 'DC7QR1')",
                "INSERT INTO MES_VALIDATION (VA001, VA002) VALUES ('DC7-ITEM', 'BAT******')",
                "INSERT INTO MES_SYS_LOOKUP_TYPES (LOOKUP_TYPE_ID, LOOKUP_TYPE_CODE) SELECT 'DC7LT', 'LANBETEC_Dianliu_DianChi' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM MES_SYS_LOOKUP_TYPES WHERE LOOKUP_TYPE_CODE = 'LANBETEC_Dianliu_DianChi')",
                "INSERT INTO MES_SYS_LOOKUPS (LOOKUP_TYPE_ID, LOOKUP_NAME, INSIDE_CODE, ISABLE) SELECT LOOKUP_TYPE_ID, 'DC7M', 'LX60', '1' FROM MES_SYS_LOOKUP_TYPES WHERE LOOKUP_TYPE_CODE = 'LANBETEC_Dianliu_DianChi'",
                "INSERT INTO MES_SCHEME_RESULT (TASK_NO, BOARD_SIDE, SCHEME_QTY, COMPLETE_INFO_QTY, PLAN_BEGIN_TIME, PLAN_FINISH_TIME) VALUES ('DC7-T1', 'T', 100, 60, '" + DateTime.Now.Year + "-03-01', '" + DateTime.Now.Year + "-03-31 08:00:00')",
                "INSERT INTO MES_MODEL_BT_WIFI (PSN, MODEL, BT, WIFI) VALUES ('DC7QR1', 'DC7Q', 'AABBCCDDEE01', 'AABBCCDDEE02')",
                "INSERT INTO MES_MODEL_OSN (PSN, OSN) VALUES ('DC7QR1', 'DC7OSN1')",
                "INSERT INTO MES_XM_IMEISIGNATURE_PARM (PSN, ENABLED, CPUID, EMMCID) VALUES ('DC7QR1', 'Y', 'CPU1', NULL), ('DC7QR1', 'Y', NULL, '002051080055ADC64800CDAB33F51100')");
        }

        static void Sql(params string[] sqls)
        {
            // Return values are not checked, so a statement that affects nothing shows only
            // through later assertions.
            foreach (string s in sqls) Log.ExcuteSQL(s, K);
        }

        /// <summary>
        /// Appending an empty string turns null into empty text and numbers into text, so a count
        /// compares as "2".
        /// </summary>
        static string Scalar(string sql) { return Log.GetColumnObject(sql, K) + ""; }

        /// <summary>Runs f in StaWindows, closing the message boxes it shows (their texts in boxes) and handing any
        /// other dialog to drive.</summary>
        static T OnSta<T>(Func<T> f, List<string> boxes, Action<Form> drive = null)
        {
            T result = default(T);
            // The result is written on the STA thread and read here after Run returns.
            StaWindows.Run(() => null, _ => result = f(), d =>
            {
                // BoxText gives null for any form that is not a message box.
                string text = StaWindows.BoxText(d);
                // Boxes are answered OK at once so the call under test can go on. Other dialogs
                // get drive through BeginInvoke, which runs it from the dialog's own message loop
                // once that loop is running.
                if (text != null) { boxes.Add(text); d.DialogResult = DialogResult.OK; }
                else if (drive != null) d.BeginInvoke(new Action(() => drive(d)));
            });
            return result;
        }

        [Fact]
        public void LogClass_PackagingInputAndAgingScan_RecordTheSnAtTheProcess()
        {
            string msg;
            // DC7SN1 is seeded at DC7-ASM, just before DC7-LH, so its first scan is accepted; msg
            // is only shown if it fails.
            Assert.True(Log._WaiGuanSaoMiao("DC7-T1", "L1", "DC7-LH", "A", "DC7SN1", "u1", "I1", "I2", "C3", out msg), msg);
            // The identical second scan is refused as already scanned.
            Assert.False(Log._WaiGuanSaoMiao("DC7-T1", "L1", "DC7-LH", "A", "DC7SN1", "u1", "I1", "I2", "C3", out msg));
            Assert.Contains("扫描过", msg);
            // An empty task number is refused.
            Assert.False(Log._WaiGuanSaoMiao("", "L1", "DC7-LH", "A", "DC7SN1", "u1", "I1", "I2", "C3", out msg));
            // Packaging at DC7-PK needs the DC7-LH record that the scan above wrote, so these
            // calls must stay in this order.
            Assert.True(Log._BaoZhuangTouRu("DC7-T1", "L1", "DC7-PK", "A", "DC7SN1", "u1", "I1", "I2", out msg), msg);
            // HG_MES1's input count
            Assert.Equal("2", Scalar("select count(1) from mes_board_work_rec t where t.task_no='DC7-T1' AND t.proc_no='DC7-PK' and t.IS_ENABLE = 1")); // DC7SN3 was put there
            // DC7SN2 has no record at DC7-LH, so the message names that step.
            Assert.False(Log._BaoZhuangTouRu("DC7-T1", "L1", "DC7-PK", "A", "DC7SN2", "u1", "I1", "I2", out msg));
            Assert.Contains("未通过上一工序:DC7-LH", msg);
        }

        [Fact]
        public void LogClass_IpqcCollection()
        {
            // The same SN and time are collected twice. The first call gives this array, and the
            // repeat's first element becomes "1".
            Assert.Equal(new[] { "0", "OK", "0", "", "1" }, Log.CallPrc("DC7-T1", "L1", "A", 3, "DC7SN3", "2024-01-01 08:00:00", "u1"));
            Assert.Equal("1", Log.CallPrc("DC7-T1", "L1", "A", 3, "DC7SN3", "2024-01-01 08:00:00", "u1")[0]);
            // DC7SN4 has no record at all, so the message names DC7-PK, the step before.
            Assert.Contains("没有工序:DC7-PK的过站记录", Log.CallPrc("DC7-T1", "L1", "A", 3, "DC7SN4", "", "u1")[1]);
        }

        [Fact]
        public void LogClass_VersionUpgrade_DownloadsThePackageOrAnswersNoUpgrade()
        {
            string ver, path, msg;
            // The stored 1.1 is newer than 1.0, so the call answers 1, names 1.1 and writes the
            // package file.
            Assert.Equal(1, Log.VersionUpgrade("DC7PROG", "127.0.0.1", "1.0", out ver, out path, out msg));
            Assert.Equal("1.1", ver);
            // The package file holds FILE_BYTE's text as seeded.
            Assert.Equal("PK-DC7-1.1", File.ReadAllText(path));
            // Asking again from 1.1 answers 2, and an unknown program answers 0 with a message
            // starting "0[".
            Assert.Equal(2, Log.VersionUpgrade("DC7PROG", "127.0.0.1", "1.1", out ver, out path, out msg));
            Assert.Equal(0, Log.VersionUpgrade("DC7NONE", "127.0.0.1", "1.0", out ver, out path, out msg));
            Assert.StartsWith("0[", msg);
        }

        [Fact]
        public void LogClass_GetFileNewDate()
        {
            string[,] dates;
            string msg;
            // Flag "1" matches the seeded row's FLAG, so one row comes back. Cast flattens the 2D
            // array row by row, giving name then date.
            Assert.True(Log.GetFileNewDate("DC7-LH", "DC7M", "1", out dates, out msg));
            // The date is formatted through DateTime's own text form, so the expected value
            // follows the same culture as the code.
            Assert.Equal(new[] { "SOP-DC7.pdf", new DateTime(2024, 5, 6, 7, 8, 9) + "" }, dates.Cast<string>());
            // No row has flag "2", so the array is empty but the call still succeeds.
            Assert.True(Log.GetFileNewDate("DC7-LH", "DC7M", "2", out dates, out msg));
            Assert.Empty(dates);
        }

        [Fact]
        public void LogClass_TestLog2_UploadsLogAndTextFiles()
        {
            // A fresh directory per run keeps file counts and the LIKE below free of earlier runs.
            string dir = Path.Combine(Path.GetTempPath(), "DC7log" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "DC7a.log"), "a");
            File.WriteAllText(Path.Combine(dir, "DC7b.txt"), "b");
            File.WriteAllText(Path.Combine(dir, "DC7c.dat"), "c");
            int ok, failed;
            string msg;
            // The .log and .txt files are uploaded and removed, while the .dat file is left in
            // place.
            Assert.True(Log.TestLog2(dir, "DC7RES", "127.0.0.1", out ok, out failed, out msg), msg);
            Assert.Equal(2, ok);
            Assert.Equal(new[] { "DC7c.dat" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            // LOGFILE starts with this run's directory, so only this run's two rows are counted.
            Assert.Equal("2", Scalar("SELECT COUNT(*) FROM MES_XM_LOG_FILE WHERE RESCODE='DC7RES' AND LOGFILE LIKE '" + dir + "%'"));
            // A directory that does not exist makes the call fail.
            Assert.False(Log.TestLog2(dir + "-none", "DC7RES", "127.0.0.1", out ok, out failed, out msg));
        }

        [Fact]
        public void LogClass_GetLogInfo()
        {
            // Writes go to the INI at HGUserInfo's default path and persist after the test.
            HGUserInfo ini = new HGUserInfo();
            ini.setInfo("CheckRoutePassed", "SN", "DC7SN1");
            ini.setInfo("CheckRoutePassed", "ResCode", "DC7RES");
            string res, sn, model, main, dll, path, ip, msg;
            // GetLogInfo reads SN and ResCode from the CheckRoutePassed section of that INI.
            Assert.True(Log.GetLogInfo(out res, out sn, out model, out main, out dll, out path, out ip, out msg), msg);
            // The model DC7M comes from MES_PRD_BARCODELIST for DC7SN1, and the path comes from
            // MES_ODM_LOGPATH for DC7RES.
            Assert.Equal(new[] { "DC7RES", "DC7SN1", "DC7M", "/tmp/DC7log" }, new[] { res, sn, model, path });
            ini.setInfo("CheckRoutePassed", "ResCode", "DC7NONE");
            // An unknown ResCode fails, and the message names it.
            Assert.False(Log.GetLogInfo(out res, out sn, out model, out main, out dll, out path, out ip, out msg));
            Assert.Contains("DC7NONE", msg);
        }

        /// <summary>Calls a LANBETECClass method as the example does: ins in order, every out value back as text (arrays joined by ",").</summary>
        static string[] Out(LANBETECClass c, string name, params object[] ins)
        {
            // Takes the first public method with this name whose count of non-out parameters
            // equals ins.Length. This assumes the ins come before every out parameter.
            MethodInfo m = typeof(LANBETECClass).GetMethods().First(x => x.Name == name && x.GetParameters().Count(p => !p.IsOut) == ins.Length);
            // The out slots start as null; Invoke writes the out values back into args.
            object[] args = ins.Concat(new object[m.GetParameters().Length - ins.Length]).ToArray();
            m.Invoke(c, args);
            // The method's own return value is dropped, and index 0 is the first out. Null becomes
            // empty and a bool becomes "True" or "False". For example, GetPrjNamebyProductType
            // with DC7M gives DC7CASE at index 2.
            return args.Skip(ins.Length).Select(a => a is string[] ? string.Join(",", (string[])a) : a + "").ToArray();
        }

        [Fact]
        public void LANBETEC_LoginAndMasterData()
        {
            LANBETECClass c = new LANBETECClass();
            string msg;
            // The outs end with the user code that logged in.
            Assert.Equal(new[] { "True", "True", "DC7U1" }, Out(c, "UserLogInForTest", "DC7U1", "dc7pw"));
            Assert.Equal("False", Out(c, "UserLogInForTest", "DC7U1", "bad")[0]);
            // Line is built from MES_LINE's name DC7线 and code LXZZJGDC7.
            Assert.Contains(Line, c.LinesGetForTest("DC7U1", out msg));
            Assert.Contains("DC7M", c.GetProductTypes(out msg));
            // The LX70 step comes from the MES_PROC_INFO row inserted only when missing.
            Assert.Contains(c.StepsGetBySection("ASSY", out msg), s => s.EndsWith("[LX70]"));
            Assert.Equal("DC7CASE", Out(c, "GetPrjNamebyProductType", "DC7M")[2]);
            // DC7ST1 is the only station seeded for LX60 on LXZZJGDC7.
            Assert.Equal(new[] { Station }, c.StationsGetByStepIdAndLineIdForTest(S60, Line, "DC7U1", out msg));
            Assert.Equal("内销,外销,试产", Out(c, "GetPhoneTypes")[3]);
            // The scheme is found through DEP006 = DC7M on task DC7-T1.
            Assert.Equal(new[] { "DC7-T1" }, c.GetschemeNamebyProductType("DC7M", out msg));
            // The database clock must be within five minutes of the local clock.
            Assert.True(Math.Abs((DateTime.Parse(c.GetDBDateTime()) - DateTime.Now).TotalMinutes) < 5);
            // The real type is DEP005 of the task seeded for DC7M.
            Assert.Equal("DC7REAL", c.GetBim_producttypeRealtype("DC7M"));
        }

        [Fact]
        public void LANBETEC_ProjectInfoAndProductVersion()
        {
            LANBETECClass c = new LANBETECClass();
            // V2 and V1 place the same fields at different out positions, as indexed below.
            string[] v2 = Out(c, "GetinfosByprojectnum_V2", "DC7CASE", "DC7U1"), v1 = Out(c, "GetinfosByprojectnum", "DC7CASE", "DC7U1");
            Assert.Equal(new[] { "True", "DC7手机", "量产", "Y", "Y", "N" }, new[] { v2[0], v2[2], v2[3], v2[4], v2[30], v2[31] });
            Assert.Equal(new[] { "True", "DC7手机", "Y" }, new[] { v1[0], v1[2], v1[28] });
            // For an unknown project the message at index 32 names it.
            Assert.Contains("DC7NONE", Out(c, "GetinfosByprojectnum_V2", "DC7NONE", "DC7U1")[32]);
            // ITEM04 is Y for DC7M and N for DC7N.
            Assert.Equal("True", Out(c, "OneImeiWriteTwice", "DC7M")[0]);
            Assert.Equal(new[] { "False", "True", "" }, Out(c, "OneImeiWriteTwice", "DC7N"));
            // The version, soft name, project and customer item come from DC7-T1's
            // MES_DEP_TASK_INFO row and DC7-ITEM's MES_ITEMS row.
            Assert.Equal(new[] { "True", "True", "V1.0", "DC7SOFT", "", "DC7CASE", "DC7-CUST", "" }, Out(c, "GetProductVerAndSoftnameAndFTPPathBySn", "DC7-T1", "DC7U1"));
            Assert.Contains("DC7-NONE", Out(c, "GetProductVerAndSoftnameAndFTPPathBySn", "DC7-NONE", "DC7U1")[7]);
            Assert.Equal(new[] { "True", "True", "", "", "", "", "" }, Out(c, "GetFTPInfo", "srv", "DC7U1"));
            Assert.Equal(new[] { "True", "True", "" }, Out(c, "SnlinkProductverUpdate", "DC7IMEI01", "V1", "DC7U1"));
        }

        [Fact]
        public void LANBETEC_ImeiBindingAndImeiData()
        {
            LANBETECClass c = new LANBETECClass();
            // DC7IMEI31 has FLAG2 0, so binding is refused with 未打印.
            Assert.Contains("未打印", Out(c, "GetMacBySnForBelmeza", "DC7PSN1", "DC7SSN1", "DC7IMEI31", "DC7M", "DC7U1")[2]);
            // DC7IMEI01 has FLAG 0 and FLAG2 1, so binding returns its IMEI pair and its MAC and
            // WIFI.
            Assert.Equal(new[] { "True", "True", "", "DC7IMEI01,DC7IMEI02", "DC7MAC1,DC7WIFI1" }, Out(c, "GetMacBySnForBelmeza", "DC7PSN1", "DC7SSN1", "DC7IMEI01", "DC7M", "DC7U1"));
            // rebinding: the old IMEI has no valid pass record, so it is marked D-
            Assert.Equal("True", Out(c, "GetMacBySnForBelmeza", "DC7PSN1", "DC7SSN1", "DC7IMEI11", "DC7M", "DC7U1")[0]);
            // The replaced binding keeps its row with D- in front of both IMEI1 and PSN.
            Assert.Equal("D-DC7PSN1", Scalar("SELECT PSN FROM MES_MODEL_IMEI WHERE IMEI1='D-DC7IMEI01'"));
            // IsRework now reports the new pair bound to DC7PSN1.
            Assert.Equal(new[] { "True", "True", "Y", "N", "DC7IMEI11", "DC7IMEI12", "" }, Out(c, "IsRework", "DC7PSN1", "DC7U1"));
            // The MEID is found by net code: DC7NET2 belongs to the DC7MEID2 row.
            Assert.Equal("DC7MEID2", Out(c, "GetMEIDbyProducttype_new", "DC7M", "DC7NET2", "DC7U1")[2]);
            // DC7IMEI11 is bound under DC7M, so asking as DC7N is refused.
            Assert.Contains("机型不一致", Out(c, "GetMEIDbyProducttype_new", "DC7N", "DC7IMEI11", "DC7U1")[3]);
            Out(c, "UpdateIMEIState", "DC7IMEI51");
            // FLAG goes from 0 to 1, and an unknown IMEI returns False.
            Assert.Equal("1", Scalar("SELECT FLAG FROM MES_MODEL_IMEI WHERE IMEI1='DC7IMEI51'"));
            Assert.Equal("False", Out(c, "UpdateIMEIState", "DC7IMEI99")[0]);
            // Uses DC7IMEI11, which is now bound to DC7PSN1.
            Out(c, "SSNUpdateByIMEI", "DC7IMEI11", "DC7SSN2", "DC7U1");
            Assert.Equal("DC7SSN2", Scalar("SELECT SSN FROM MES_MODEL_IMEI WHERE IMEI1='DC7IMEI11'"));
            // The values match the bound DC7IMEI11 row, so the update is accepted.
            Assert.Equal("True", Out(c, "IMEISnlinkUpdateBySn_V2", "DC7PSN1", "DC7SSN2", "DC7MAC2", "DC7WIFI2", "DC7IMEI11", "DC7IMEI12", "DC7NET2", "DC7MEID2", "DC7U1")[0]);
            // DC7MAC9 differs from the row's DC7MAC2, so the update is refused.
            Assert.Equal("产品MAC与IMEI绑定上传的MAC不一致。", Out(c, "IMEISnlinkUpdateBySn_V2", "DC7PSN1", "DC7SSN2", "DC7MAC9", "DC7WIFI2", "DC7IMEI11", "DC7IMEI12", "DC7NET2", "DC7MEID2", "DC7U1")[2]);
            Out(c, "ChipSNInsert", "DC7IMEI11", "DC7CHIP1");
            // The chip SN is stored in ITEM01.
            Assert.Equal("DC7CHIP1", Scalar("SELECT ITEM01 FROM MES_MODEL_IMEI WHERE IMEI1='DC7IMEI11'"));
        }

        [Fact]
        public void LANBETEC_StepCheckAndPass()
        {
            LANBETECClass c = new LANBETECClass();
            // DC7PSN4 sits at LX55, so it may enter LX60.
            Assert.Equal("True", Out(c, "StepCheckForTestIMEI", "DC7PSN4", Line, "DC7M", S60, Station, "p", "DC7U1", "DC7-T1")[0]);
            // LX70 is refused because DC7PSN4 has no LX60 record yet.
            Assert.Equal("产品SN:DC7PSN4未通过上一工序:LX60!", Out(c, "StepCheckForTestIMEI_V2", "DC7PSN4", Line, "DC7M", S70, Station, "p", "DC7U1", "DC7-T1")[2]);
            // The seeded model is DC7M, so DC7N is refused.
            Assert.Contains("不一致", Out(c, "StepCheckForTest", "DC7PSN4", Line, "DC7N", S60, Station, "p", "DC7U1")[2]);
            // Passing LX60 first is what lets the LX70 pass below succeed.
            Out(c, "StepPassForTest", "DC7PSN4", Line, "DC7M", S60, Station, "PASS", "DC7U1");
            // LX70 also passes the SN's IMEI
            Assert.Equal(new[] { "True", "True", "" }, Out(c, "StepPassForTest", "DC7PSN4", Line, "DC7M", S70, Station, "PASS", "DC7U1"));
            // The LX70 pass wrote this row for DC7PSN4's bound IMEI DC7IMEI41.
            Assert.Equal("1", Scalar("SELECT TV024 FROM MES_ASTTV WHERE TV006='DC7PSN4' AND TV011='DC7IMEI41' AND TV020=16"));
            // DC7PSN4 now has a live pass record, so binding it to another IMEI is refused.
            Assert.Contains("过站记录未失效", Out(c, "GetMacBySnForBelmeza", "DC7PSN4", "DC7SSN4", "DC7IMEI51", "DC7M", "DC7U1")[2]);
            // The overload taking raw codes instead of bracketed names returns "1" on success.
            Assert.Equal("1", c.StepPassForTest("DC7PSN4", "LXZZJGDC7", "DC7M", "10010402", "LX70", "PASS", "DC7U1"));
            // LX99 is not on DC7-T1's route, so the overload returns "0[" and a message.
            Assert.Equal("0[工序:LX99不在工单:DC7-T1的工艺路线上!", c.StepPassForTest("DC7PSN4", "LXZZJGDC7", "DC7M", "10010402", "LX99", "PASS", "DC7U1"));
            // a refused LX70 pass stays refused, and its IMEI is not passed
            Assert.Equal(new[] { "False", "True", "产品SN:DC7PSN7未通过上一工序:LX60!" }, Out(c, "StepPassForTest", "DC7PSN7", Line, "DC7M", S70, Station, "PASS", "DC7U1"));
            // No MES_ASTTV row exists for DC7PSN7, so the refused pass wrote nothing.
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM MES_ASTTV WHERE TV006='DC7PSN7'"));
        }

        [Fact]
        public void LANBETEC_DefectPass()
        {
            LANBETECClass c = new LANBETECClass();
            // The defect pass is stored as NG under the station code DC7ST1 taken from Station's
            // last bracket.
            Assert.Equal(new[] { "True", "True", "" }, Out(c, "StepPassForDefect", "DC7PSN2", Line, S60, Station, "DC7U1"));
            Assert.Equal("NG", Scalar("SELECT RESULT FROM MES_ODM_MOBILE_DATA WHERE SN='DC7PSN2' AND RESCODE='DC7ST1'"));
            // DC7ST9 is not a seeded station, so the pass is refused.
            Assert.Equal("0[工站:DC7ST9未维护!", Out(c, "StepPassForDefect", "DC7PSN2", Line, S60, "ASSY-[无[DC7ST9]", "DC7U1")[2]);
        }

        [Fact]
        public void LANBETEC_BatteryBinding()
        {
            LANBETECClass c = new LANBETECClass();
            // The lookup seeded for DC7M names only LX60.
            Assert.True(c.Is_SaoDianChi("DC7M", "LX60"));
            Assert.False(c.Is_SaoDianChi("DC7M", "LX70"));
            // Only the SN and battery code vary between these calls.
            Func<string, string, string> pass = (sn, battery) => c.StepPassForTest_DianChi2(sn, battery, "LXZZJGDC7", "DC7M", "10010402", "LX60", "PASS", "DC7U1");
            // An empty battery code is refused.
            Assert.StartsWith("0[电池不能为空", pass("DC7PSN5", ""));
            // The mask BAT****** must match letter by letter, so X at position 2 is refused.
            Assert.Contains("第2位字符不正确", pass("DC7PSN5", "BXT000005"));
            // BAT000005 fits the mask and is stored.
            Assert.Equal("1", pass("DC7PSN5", "BAT000005"));
            // A battery code already stored for DC7PSN5 is refused for DC7PSN6.
            Assert.Equal("0[电池条码：BAT000005已经存在", pass("DC7PSN6", "BAT000005"));
            var boxes = new List<string>();
            // the scan dialog: a battery code of the wrong length first, then a good one, each with Enter
            string r = OnSta(() => c.StepPassForTest("DC7PSN6", "LXZZJGDC7", "DC7M", "10010402", "LX60", "PASS", "DC7U1"), boxes, d =>
            {
                // The scan dialog's first text box takes the battery code.
                TextBox tb = d.Controls.OfType<TextBox>().First();
                foreach (string typed in new[] { "BAT05", "BAT000006" })
                {
                    tb.Text = typed;
                    // OnKeyDown is protected, so it is called by reflection; it raises KeyDown as
                    // if Enter were pressed. BAT05 has five characters against the mask's nine and
                    // brings up one message box, then BAT000006 is accepted.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new KeyEventArgs(Keys.Return) });
                }
            });
            // The pass succeeds once the scanned code is accepted.
            Assert.Equal("1", r);
            // Only the wrong-length code produced a box.
            Assert.Equal(new[] { "不符合电池条码长度规则，请确认" }, boxes);
            // The battery row is written for DC7PSN6 with the code typed second.
            Assert.Equal("DC7PSN6", Scalar("SELECT TV006 FROM MES_ASTTV WHERE TV009='BAT000006' AND TV020=21 AND TV024=1"));
        }

        [Fact]
        public void LANBETEC_NameParsers_RefuseNamesWithoutTheirCode()
        {
            LANBETECClass c = new LANBETECClass();
            var boxes = new List<string>();
            // A bare code without the section-[name[code] wrapper is refused, and each refusal
            // also shows a message box.
            Assert.Equal(new[] { "False", "True", "传入的StepName参数：LX60值结构不正确！" }, OnSta(() => Out(c, "StepCheckForTestIMEI_V2", "DC7PSN3", Line, "DC7M", "LX60", Station, "p", "DC7U1", "DC7-T1"), boxes));
            Assert.Equal("传入的Linename参数：LXZZJGDC7值结构不正确！", OnSta(() => Out(c, "StepPassForTest", "DC7PSN3", "LXZZJGDC7", "DC7M", S60, Station, "PASS", "DC7U1"), boxes)[2]);
            Assert.Equal("传入的StationName参数：DC7ST1值结构不正确！", OnSta(() => Out(c, "StepPassForDefect", "DC7PSN3", Line, S60, "DC7ST1", "DC7U1"), boxes)[2]);
            // One box for each of the three refused calls.
            Assert.Equal(3, boxes.Count);
        }

        [Fact]
        public void K3_AmountOutputAndCompleteQty()
        {
            K3_MES_Class k3 = new K3_MES_Class();
            DataTable dt;
            string msg;
            int qty;
            // Month 3 matches the seeded March plan of this year, so DC7-T1 is listed with plan
            // 100 and complete 60.
            Assert.True(k3.Get_MES_Amount_Output("100003", 3, out dt, out msg), msg);
            Assert.Contains("DC7PO|DC7-T1|DC7-ITEM|T||100|60", dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            // The shared connection now reports a user tied to the ID passed.
            Assert.StartsWith("<user_100003>@", Scalar("SELECT CURRENT_USER FROM DUAL"));
            Assert.True(k3.Get_MES_Amount_Output("100004", 4, out dt, out msg), msg);
            // Month 4 lies outside the March plan, so DC7-T1 is absent.
            Assert.DoesNotContain(dt.Rows.Cast<DataRow>(), r => r["TASK_NO"] + "" == "DC7-T1");
            Assert.StartsWith("<user_100004>@", Scalar("SELECT CURRENT_USER FROM DUAL"));
            // An ID with no configuration fails with this message.
            Assert.False(k3.Get_MES_Amount_Output("999", 3, out dt, out msg));
            Assert.Equal("当前事业部ID：999未配置！", msg);
            // 60 is COMPLETE_INFO_QTY of the plan under PO DC7PO.
            Assert.True(k3.Get_Mes_Complete_Qty("1701596", "DC7PO", out qty, out msg), msg);
            Assert.Equal(60, qty);
            // An unknown PO still succeeds, with 0.
            Assert.True(k3.Get_Mes_Complete_Qty("1701596", "DC7PO-NONE", out qty, out msg), msg);
            Assert.Equal(0, qty);
            // An ID with no configuration fails here too.
            Assert.False(k3.Get_Mes_Complete_Qty("999", "DC7PO", out qty, out msg));
            new LogClass(); // the MES login again for the tests after this one
        }

        [Fact]
        public void K3_MonthMustBe1To12()
        {
            DataTable dt;
            string msg;
            // Months outside 1 to 12 are refused: both 13 and 0 fail.
            Assert.False(new K3_MES_Class().Get_MES_Amount_Output("100003", 13, out dt, out msg));
            Assert.Equal("传入的月份数字:13非法。", msg);
            Assert.False(new K3_MES_Class().Get_MES_Amount_Output("100003", 0, out dt, out msg));
        }

        [Fact]
        public void Check_MiBootQR_CalledAloneReadsTheMesDatabase()
        {
            // a fresh process that made no LogClass, LANBETECClass or K3_MES_Class, as station software calls it
            ProcessStartInfo start = new ProcessStartInfo("mono", "MesServiceExample.exe Check_MiBootQR SetValue DC7QR1")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Runs under mono in the test output directory, with standard output captured.
            using (Process p = Process.Start(start))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // The printed lines end in \n.
                Assert.Equal("Return: True\noErrMessage: \n", output);
            }
        }

        [Fact]
        public void Check_MiBootQR_ChecksTheThreeCodes()
        {
            Check_MiBootQR c = new Check_MiBootQR();
            string msg;
            // A separate instance is used for an SN with no BT/WIFI row.
            Assert.False(new Check_MiBootQR().SetValue("DC7QR9", out msg));
            Assert.Equal("SN：DC7QR9未查询到BT/WIFI!", msg);
            // As in every check test here, SetValue runs on the same instance before the Check
            // calls.
            Assert.True(c.SetValue("DC7QR1", out msg), msg);
            Assert.True(c.Check_QR1("DC7QR1", QR1, out msg), msg);
            Assert.True(c.Check_QR2("DC7QR1", "{\"m\":\"19\",\"status\":\"S\"}", out msg), msg);
            // A leading QR2: prefix is accepted.
            Assert.True(c.Check_QR2("DC7QR1", "QR2:{\"m\":\"19\",\"status\":\"S\"}", out msg), msg);
            // A status of F is reported as failed.
            Assert.False(c.Check_QR2("DC7QR1", "{\"m\":\"19\",\"status\":\"F\"}", out msg));
            Assert.Equal("当前扫码产品为不合格!", msg);
            // Field e carries DC7Q's seeded IMEI1, and a charge of 55.0% lies inside the allowed
            // range.
            Assert.True(c.Check_QR3("DC7QR1", "{\"a\":\"x\",e:867245033120923,n:55.0%,o:0,p:0,z}", out msg), msg);
        }

        [Fact]
        public void Check_QR1_KeyChecks()
        {
            Check_MiBootQR c = new Check_MiBootQR();
            string msg;
            Assert.True(c.SetValue("DC7QR1", out msg), msg);
            // Empty text and text that is not JSON are both refused.
            Assert.False(c.Check_QR1("DC7QR1", "", out msg));
            Assert.False(c.Check_QR1("DC7QR1", "c:DC7QR1", out msg));
            Assert.False(c.Check_QR1("DC7QR1", QR1.Replace("AA:BB:CC:DD:EE:01", "AA:BB:CC:DD:EE:09"), out msg));
            // The BT is reported with its colons removed.
            Assert.StartsWith("二维码内容[BT:AABBCCDDEE09]", msg);
            Assert.False(c.Check_QR1("DC7QR1", QR1.Replace("0x0020", "0xZZ"), out msg));
            Assert.Contains("不是有效的16进制数据", msg);
            // V13 is not among DC7-QITEM's build numbers V12.0.1 and V12.0.2.
            Assert.False(c.Check_QR1("DC7QR1", QR1.Replace("V12.0.2", "V13"), out msg));
            Assert.StartsWith("二维码内容[MIUI版本:V13]", msg);
            // Dropping field d leaves the content incomplete.
            Assert.False(c.Check_QR1("DC7QR1", QR1.Replace(",\"d\":\"DC7OSN1\"", ""), out msg));
            Assert.StartsWith("二维码内容信息不全", msg);
            // The l value still matches in lower case and without 0x and the leading zeros.
            Assert.True(c.Check_QR1("DC7QR1", QR1.Replace("0x002051080055ADC64800CDAB33F51100", "208f6486ce18e096e1bd328145405f"), out msg), msg);
        }

        [Fact]
        public void Check_QR3_BatteryRange()
        {
            Check_MiBootQR c = new Check_MiBootQR();
            string msg;
            Assert.True(c.SetValue("DC7QR1", out msg), msg);
            // 95.0% fails and 5% fails below, while 55.0% passed earlier, so the range lies
            // between them.
            Assert.False(c.Check_QR3("DC7QR1", "{\"a\":\"x\",e:867245033120923,n:95.0%,o:0,p:0,z}", out msg));
            Assert.StartsWith("二维码内容[电池电量:95.0%]超出系统登记的范围", msg);
            Assert.False(c.Check_QR3("DC7QR1", "{\"a\":\"x\",e:867245033120923,n:5%,o:0,p:0,z}", out msg));
            // Without fields o and p the content is incomplete.
            Assert.False(c.Check_QR3("DC7QR1", "{\"a\":\"x\",e:867245033120923,n:55%,z}", out msg));
            Assert.Equal("二维码内容信息不全,与MES信息不一致!", msg);
        }

        [Fact]
        public void IniHelpers_WriteReadAndCreateAtTheirPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DC7ini" + Guid.NewGuid().ToString("N"));
            string cwd = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(dir);
            HGUserInfo hg = new HGUserInfo { path = Path.Combine(dir, "HGuserInfo.ini") };
            UserInfo_tool tool = new UserInfo_tool { path = Path.Combine(dir, "ULP_Config.ini") };
            HG_MESInfo_In mes = new HG_MESInfo_In { path = Path.Combine(dir, "HG_MESInfo.ini") };
            // In a fresh directory none of the three files exists yet.
            Assert.False(hg.ExistINIFile() || tool.ExistINIFile() || mes.ExistINIFile());
            string other = Directory.CreateDirectory(dir + "cwd").FullName;
            // CreateFile runs from a different current directory, to show the files follow path
            // and not the current directory.
            Directory.SetCurrentDirectory(other);
            try
            {
                hg.CreateFile();
                tool.CreateFile();
            }
            finally { Directory.SetCurrentDirectory(cwd); }
            // The finally block above restored the directory even if CreateFile threw.
            Assert.True(hg.ExistINIFile() && tool.ExistINIFile());
            // Nothing was created in the other directory.
            Assert.Empty(Directory.GetFiles(other));
            hg.setInfo("CheckRoutePassed", "SN", "DC7SN1");
            tool.setInfo("DC7", "Key", "V1");
            mes.setInfo("DC7", "Key", "V2");
            // Section and key names match regardless of case, and a missing key reads as empty
            // text.
            Assert.Equal(new[] { "DC7SN1", "V1", "V2", "" }, new[] { hg.getInfo("checkroutepassed", "sn"), tool.getInfo("DC7", "KEY"), mes.getInfo("DC7", "Key"), mes.getInfo("DC7", "None") });
            // setInfo created HG_MESInfo.ini without a CreateFile call.
            Assert.True(mes.ExistINIFile());
        }

        [Fact]
        public async Task NordeTixService_HelloWorldAndCallPrcOracle()
        {
            // Runs the start script under bash and waits for it to exit before the first call.
            Process.Start("bash", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../stubs/nordetix/start-nordetix.sh")).WaitForExit();
            string[] ins = { "P_Program", "P_IP", "P_OldVersionNo" }, outs = { "c_Result", "c_NewVersionNo", "c_DownloadSql", "c_FileName" };
            NordeTixService ws = new NordeTixService();
            Assert.Equal("Hello World", ws.HelloWorld());
            // The arguments are the key, the procedure, the in names, the in values and the out
            // names. Here 1.0 upgrades to 1.1.
            string[] r = ws.CallPrc_Oracle(K, "PRC_ODM_VersionUpgrade", ins, new[] { "DC7PROG", "127.0.0.1", "1.0" }, outs);
            Assert.Equal(new[] { "1", "1.1", "DC7PROG.zip" }, new[] { r[0], r[1], r[3] });
            // A wrong key returns null.
            Assert.Null(ws.CallPrc_Oracle("wrong", "PRC_ODM_VersionUpgrade", ins, new[] { "DC7PROG", "127.0.0.1", "1.0" }, outs));
            var hello = new TaskCompletionSource<string>();
            // The handler is attached before the async call starts, so the completion cannot be
            // missed; TaskCompletionSource makes the event awaitable.
            ws.HelloWorldCompleted += (s, e) => hello.SetResult(e.Result);
            ws.HelloWorldAsync();
            Assert.Equal("Hello World", await hello.Task);
            var call = new TaskCompletionSource<string[]>();
            ws.CallPrc_OracleCompleted += (s, e) => call.SetResult(e.Result);
            ws.CallPrc_OracleAsync(K, "PRC_ODM_VersionUpgrade", ins, new[] { "DC7PROG", "127.0.0.1", "1.1" }, outs);
            // Asking from 1.1 answers 2, as VersionUpgrade does above.
            Assert.StartsWith("2", (await call.Task)[0]);
        }
    }
}
