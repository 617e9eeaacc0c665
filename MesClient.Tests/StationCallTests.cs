/*
 * Exercises MesService.Tools end to end against a seeded database, with HG_MES1.exe run under mono
 * as the process Tools talks to. HgMes1Fixture is shared by every class in the HG_MES1 collection.
 * It prepares the working directory and DISPLAY before the first test, and when the collection
 * ends it kills every matching mono process and waits until MESSendMessage.Port is free. Each
 * StationCallTests instance reseeds the ST4 rows, so every test starts from the same data. The
 * tests call Tools in the order a station would (get a code, set it, check it) and read tables
 * back through LogClass where the out values alone don't show the effect.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MesService;
using Xunit;

namespace MesClient.Tests
{
    /// <summary>
    /// Tests that need HG_MES1 share one instance, one test at a time: bin/ is the current directory (Tools starts
    /// HG_MES1.exe there and reads its reply files there), DISPLAY defaults to :99; HG_MES1 is closed at the end.
    /// </summary>
    public class HgMes1Fixture : IDisposable
    {
        /// <summary>
        /// Runs once, before the first test of any class in the collection, so the settings and
        /// environment changes it makes hold for every test and stay in place for the rest of the
        /// run.
        /// </summary>
        public HgMes1Fixture()
        {
            TestSettings.Apply();
            // Set before any test calls Tools, because a test runner does not in general start
            // with the output directory as the current directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
            {
                Environment.SetEnvironmentVariable("DISPLAY", ":99");
            }
        }

        /// <summary>
        /// xUnit calls this once, after the last test of the collection, so an HG_MES1 started by
        /// any test does not outlive the run.
        /// </summary>
        public void Dispose()
        {
            Kill();
        }

        // The mono processes running HG_MES1.exe.
        static int[] Pids()
        {
            // Entries of /proc whose names are all digits are process IDs; one that exits or can't
            // be read between listing and reading throws, and is dropped by returning false.
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit)).Where(n =>
            {
                try
                {
                    // cmdline separates arguments with NUL characters, so args[0] is the program
                    // and HG_MES1.exe appears as a later argument when mono runs it.
                    string[] args = File.ReadAllText("/proc/" + n + "/cmdline").Split('\0');
                    return args[0].Contains("mono") && args.Any(a => a.EndsWith("HG_MES1.exe"));
                }
                catch (Exception) { return false; }
            }).Select(int.Parse).ToArray();
        }

        public static bool Running() { return Pids().Length > 0; }

        // Whether something listens on HG_MES1's port.
        public static bool Listening()
        {
            // /proc/net/tcp writes ports as four upper-case hex digits after a colon, so the port
            // is formatted the same way; port 8080, for example, becomes ":1F90 ".
            string port = ":" + MESSendMessage.Port.ToString("X4") + " ";
            // " 0A " is the kernel's code for the LISTEN state in that file, so connections merely
            // using the port don't count.
            return File.ReadAllLines("/proc/net/tcp").Any(l => l.Contains(port) && l.Contains(" 0A "));
        }

        /// <summary>
        /// Static so the restart test can stop HG_MES1 in the middle of the collection. Each wait
        /// is capped at 50 polls of 100 ms, about five seconds, and the method returns without
        /// error even if a process or listener remains.
        /// </summary>
        public static void Kill()
        {
            foreach (int pid in Pids())
            {
                try
                {
                    // If the process has already exited, GetProcessById throws. Once the process
                    // is reaped, its status file disappears and the read in the loop throws.
                    // Either way the empty catch moves on to the next PID.
                    Process.GetProcessById(pid).Kill();
                    // until it is gone or a zombie: then its listening socket is closed
                    for (int i = 0; i < 50 && !File.ReadAllText("/proc/" + pid + "/status").Contains("State:\tZ"); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                catch (Exception) { }
            }
            // a killed process's other threads may still hold its sockets: wait until nothing listens on the port
            for (int i = 0; i < 50 && Listening(); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// With ICollectionFixture, xUnit builds one HgMes1Fixture for all classes marked
    /// [Collection("HG_MES1")] and runs their tests one after another, not in parallel, which the
    /// shared process and database rows need.
    /// </summary>
    [CollectionDefinition("HG_MES1")]
    public class HgMes1Collection : ICollectionFixture<HgMes1Fixture> { }

    /// <summary>
    /// Station calls: MesService.Tools as station software calls it, through HG_MES1 and the PRC_ODM_ stand-ins
    /// (stubs/db/station.prc.sql), on ST4 data: MO ST4MO1 of model ST4MODEL, route ST4P1-ST4P2-ST4P3 at resources
    /// ST4RES1-3, SNs ST4SN1 and ST4SN2, code pools with two free codes each.
    /// </summary>
    [Collection("HG_MES1")]
    public class StationCallTests
    {
        /// <summary>
        /// Passed as the second argument of every LogClass call in this class.
        /// </summary>
        const string Pw = "DB_KEY_PLACEHOLDER";
        /// <summary>
        /// Each table is cleared of its ST4 rows and then refilled, so the script can run before
        /// every test. ODM_FACTORY is cleared entirely, leaving ST4FAC as getFactroy's only row.
        /// ST4RES1 is the only resource with a password. The second MES_MODEL_IMEI row has only
        /// IMEI1 and a net code, which the one-IMEI case relies on.
        /// </summary>
        const string Seed = @"
DELETE FROM SYS_USER WHERE FCODE LIKE 'ST4%'; DELETE FROM MES_LINE_INFO WHERE LINE_NO LIKE 'ST4%';
DELETE FROM MES_DEP_TASK_INFO WHERE TASK_NO LIKE 'ST4%'; DELETE FROM MES_ITEMS WHERE ITEM_NO LIKE 'ST4%';
DELETE FROM MES_PROC_TASK_INFO WHERE TASK_NO LIKE 'ST4%'; DELETE FROM MES_BARCODE_RECORD WHERE BARCODE LIKE 'ST4%';
DELETE FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE LIKE 'ST4%'; DELETE FROM MO_TSN WHERE TASK_NO LIKE 'ST4%';
DELETE FROM MES_MODEL_OSN WHERE MODEL LIKE 'ST4%'; DELETE FROM MES_MODEL_BT_WIFI WHERE MODEL LIKE 'ST4%';
DELETE FROM MES_MODEL_IMEI WHERE MODEL LIKE 'ST4%'; DELETE FROM ODM_IMEI_LSN WHERE LSN LIKE 'ST4%';
DELETE FROM ODM_TEST_DETAIL WHERE PSN LIKE 'ST4%'; DELETE FROM ODM_KEYPARTS WHERE PSN LIKE 'ST4%';
DELETE FROM MES_XM_LOG_FILE WHERE PSN LIKE 'ST4%'; DELETE FROM ODM_FACTORY;
INSERT INTO SYS_USER (FID, FCODE, FNAME, FPASSWORD) VALUES ('ST4U1', 'ST4U1', '测试员', 'ST4PW');
INSERT INTO MES_LINE_INFO (LINE_NO, PROC_NO, LINE_PASSWORD) VALUES ('ST4RES1', 'ST4P1', 'ST4RPW'), ('ST4RES2', 'ST4P2', NULL), ('ST4RES3', 'ST4P3', NULL);
INSERT INTO MES_DEP_TASK_INFO (ID, TASK_NO, BOARD_ITEM, DEP006) VALUES ('ST4MO1', 'ST4MO1', 'ST4ITEM', 'ST4MODEL');
INSERT INTO MES_ITEMS (ITEM_NO, COLOR, ZZBUILD_NUMBER) VALUES ('ST4ITEM', '黑色', 'V1.0.2');
INSERT INTO MES_PROC_TASK_INFO (TASK_NO, PROC_NO, PROC_ORDER) VALUES ('ST4MO1', 'ST4P1', 1), ('ST4MO1', 'ST4P2', 2), ('ST4MO1', 'ST4P3', 3);
INSERT INTO MES_BARCODE_RECORD (BARCODE, TASK_NO, CREATE_DATE) VALUES ('ST4SN1', 'ST4MO1', SYSDATE), ('ST4SN2', 'ST4MO1', SYSDATE);
INSERT INTO MO_TSN (TASK_NO, TSN) VALUES ('ST4MO1', 'ST4T0001'), ('ST4MO1', 'ST4T0002');
INSERT INTO MES_MODEL_OSN (MODEL, SN_TYPE, OSN) VALUES ('ST4MODEL', 'OSN', 'ST4O0001'), ('ST4MODEL', 'OSN', 'ST4O0002');
INSERT INTO MES_MODEL_BT_WIFI (MODEL, WIFI, BT, CODE1) VALUES ('ST4MODEL', 'ST4W0001', 'ST4B0001', 'ST4C1'), ('ST4MODEL', 'ST4W0002', 'ST4B0002', 'ST4C2');
INSERT INTO MES_MODEL_IMEI (MODEL, IMEI1, IMEI2, MEID, NETCODE, ITEM01) VALUES
  ('ST4MODEL', 'ST4I0001', 'ST4I0002', 'ST4M1', 'ST4N1', 'ST4ID1'), ('ST4MODEL', 'ST4I0003', NULL, NULL, 'ST4N2', NULL);
INSERT INTO ODM_FACTORY (FACTORY_ID) VALUES ('ST4FAC');";
        readonly LogClass log;
        readonly Tools tool = new Tools();
        /// <summary>
        /// Receives each call's error text; passing it as the message of Assert.True makes a
        /// failing call show its reason.
        /// </summary>
        string err;

        /// <summary>
        /// xUnit creates a new instance for every test, so this reseed runs before each one and
        /// undoes the bindings the previous test made.
        /// </summary>
        public StationCallTests()
        {
            TestSettings.Apply();
            log = new LogClass();
            log.ExcuteSQL(Seed, Pw);
        }

        string Rows(string sql)
        {
            // Joins the first column of every row with commas. A null value becomes an empty
            // string through the concatenation, and no rows give an empty string.
            return string.Join(",", log.SelectDataBase(sql, Pw).Rows.Cast<DataRow>().Select(r => r[0] + ""));
        }

        /// <summary>
        /// The right resource password passes. The user's own password given as the resource
        /// password is refused. A resource with no password accepts an empty one, and an unknown
        /// user is refused.
        /// </summary>
        [Fact]
        public void StationLogin_ChecksUserResourceAndTheResourcesPassword()
        {
            Assert.True(tool.CheckUserAndResourcePassed("ST4U1", "ST4RES1", "ST4RPW", out err), err);
            Assert.False(tool.CheckUserAndResourcePassed("ST4U1", "ST4RES1", "ST4PW", out err));
            Assert.Equal("站位ST4RES1密码不正确", err);
            // 工位没有密码: 不检查
            Assert.True(tool.CheckUserAndResourcePassed("ST4U1", "ST4RES2", "", out err), err);
            Assert.False(tool.CheckUserAndResourcePassed("ST4UX", "ST4RES1", "ST4RPW", out err));
            Assert.Equal("用户ST4UX不存在", err);
        }

        [Fact]
        public void RouteCheckAndPassStation_FollowTheMoRoute()
        {
            // ST4RES2 works on ST4P2, the second step of ST4MO1's route, so it is refused until
            // ST4P1 has a pass.
            Assert.False(tool.CheckRoutePassed("ST4SN1", "ST4RES2", out err));
            Assert.Equal("SN:ST4SN1未过上一工序,不能在ST4P2过站", err);
            Assert.True(tool.SetMobileData("ST4SN1", "ST4RES1", "ST4U1", "PASS", "", "首站", out err), err);
            // A FAIL at ST4P2 is recorded with its error code but does not open ST4P3, as the next
            // check shows; only the later PASS does.
            Assert.True(tool.SetMobileData_2("ST4SN1", "ST4RES2", "ST4U1", "FAIL", "E01", out err), err);
            Assert.False(tool.CheckRoutePassed("ST4SN1", "ST4RES3", out err));
            Assert.True(tool.SetMobileData_2("ST4SN1", "ST4RES2", "ST4U1", "PASS", "", out err), err);
            Assert.True(tool.CheckRoutePassed("ST4SN1", "ST4RES3", out err), err);
            // MEMO and ERR_CODE share one field, so the FAIL row ends in E01 and the first row
            // ends in its memo. IS_ENABLE is 1 for passes and 0 for the fail, and sorting by
            // PROC_NO and then IS_ENABLE gives the order: P1 pass, P2 fail, P2 pass.
            Assert.Equal("ST4P1|1|首站,ST4P2|0|E01,ST4P2|1|", Rows("SELECT PROC_NO || '|' || IS_ENABLE || '|' || MEMO || ERR_CODE FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = 'ST4SN1' ORDER BY PROC_NO, IS_ENABLE"));
            string mo;
            Assert.True(tool.GetRcardMOInfo("ST4SN1", "ST4RES3", out mo, out err), err);
            Assert.Equal("ST4MO1", mo);
        }

        [Fact]
        public void Tsn_GetCheckSet()
        {
            string tsn, flag;
            // GetTsn hands out the MO's first TSN with flag N, after which ST4T0001 counts as
            // ST4SN1's. Giving it to ST4SN2 without allowing a move is refused, while setting it
            // for ST4SN1 succeeds and CheckTsn then reports Y.
            Assert.True(tool.GetTsn("ST4SN1", out tsn, out flag, out err), err);
            Assert.Equal("ST4T0001|N", tsn + "|" + flag);
            Assert.False(tool.SetTsnInfo("ST4SN2", "N", "ST4T0001", out err));
            Assert.Equal("TSN:ST4T0001已绑定SN:ST4SN1", err);
            Assert.True(tool.SetTsnInfo("ST4SN1", "N", "ST4T0001", out err), err);
            Assert.True(tool.CheckTsn("ST4SN1", out tsn, out flag, out err), err);
            Assert.Equal("ST4T0001|Y", tsn + "|" + flag);
        }

        [Fact]
        public void Osn_GetCheckSet()
        {
            string osn, flag;
            Assert.True(tool.Get_Osn("OSN", "ST4SN1", out osn, out flag, out err), err);
            Assert.Equal("ST4O0001|N", osn + "|" + flag);
            // After Get_Osn, ST4SN1 holds ST4O0001, so a different OSN is refused even with Y:
            // here Y does not let an SN swap its own code.
            Assert.False(tool.Set_OsnInfo("ST4SN1", "Y", "ST4O0002", out err));
            Assert.Equal("SN:ST4SN1已绑定其他OSN", err);
            Assert.True(tool.Set_OsnInfo("ST4SN1", "N", "ST4O0001", out err), err);
            Assert.True(tool.Check_Osn("OSN", "ST4SN1", out osn, out flag, out err), err);
            Assert.Equal("ST4O0001|Y", osn + "|" + flag);
        }

        [Fact]
        public void WifiBt_GetCheckSet()
        {
            string wifi, bt, c1, c2, c3, flag;
            Assert.True(tool.GetAddressRangeByMO("ST4SN1", out wifi, out bt, out c1, out c2, out c3, out flag, out err), err);
            Assert.Equal("ST4W0001|ST4B0001|ST4C1|||N", string.Join("|", wifi, bt, c1, c2, c3, flag));
            // WIFI and BT must come from the same MES_MODEL_BT_WIFI row, and ST4B0002 belongs to
            // the second row. The sixth argument of the next call comes back from the check as c2.
            Assert.False(tool.SetAddressInfo("ST4SN1", "N", "ST4W0001", "ST4B0002", "", "", "", out err));
            Assert.Equal("BT:ST4B0002与WIFI:ST4W0001不是同一组", err);
            Assert.True(tool.SetAddressInfo("ST4SN1", "N", "ST4W0001", "ST4B0001", "", "W2", "", out err), err);
            Assert.True(tool.CheckAddressRangeByMO("ST4SN1", out wifi, out bt, out c1, out c2, out c3, out flag, out err), err);
            Assert.Equal("ST4W0001|ST4B0001|ST4C1|W2||Y", string.Join("|", wifi, bt, c1, c2, c3, flag));
        }

        [Fact]
        public void ImeiNetCodePsn_GetCheckSet_OneAndTwoImeis()
        {
            string i1, i2, meid, net, psn, id1, f;
            // Empty IMEI and net code ask for no particular row, so ST4SN1 gets the first one,
            // with every column filled; psn echoes the SN.
            Assert.True(tool.GetMEIOrNetCodeRange("ST4SN1", "", "", out i1, out i2, out meid, out net, out psn, out id1, out _, out _, out _, out _, out f, out err), err);
            Assert.Equal("ST4I0001|ST4I0002|ST4M1|ST4N1|ST4SN1|ST4ID1|N", string.Join("|", i1, i2, meid, net, psn, id1, f));
            Assert.True(tool.SetIMEIInfo2("ST4SN1", "N", "ST4I0001", "ST4I0002", out err), err);
            // Net code ST4N2 selects the second row. Its IMEI2 comes back empty, and MEID and
            // ITEM01, also NULL there, are left out of the comparison.
            Assert.True(tool.GetMEIOrNetCodeRange("ST4SN2", "", "ST4N2", out i1, out i2, out meid, out net, out psn, out id1, out _, out _, out _, out _, out f, out err), err);
            Assert.Equal("ST4I0003||ST4N2|ST4SN2|N", string.Join("|", i1, i2, net, psn, f));
            // SetIMEIInfo2 above already bound ST4I0001 to ST4SN1, so without allowing a move it
            // is refused.
            Assert.False(tool.SetIMEIInfo("ST4SN2", "N", "ST4I0001", out err));
            Assert.Equal("IMEI:ST4I0001已绑定SN:ST4SN1", err);
            Assert.True(tool.SetIMEIInfo("ST4SN2", "N", "ST4I0003", out err), err);
            Assert.True(tool.CheckMEIOrNetCodeRange("ST4SN2", "ST4I0003", "ST4N2", out i1, out i2, out meid, out net, out psn, out id1, out _, out _, out _, out _, out f, out err), err);
            Assert.Equal("ST4I0003|Y", i1 + "|" + f);
        }

        [Fact]
        public void WrittenImei_IsReadAsWrittenByLANBETEC()
        {
            bool ok, specified;
            string rework, scrap, msg;
            string[] imeis1, imeis2;
            // GetMEIOrNetCodeRange alone leaves IsRework reporting N. Only after SetIMEIInfo binds
            // ST4I0001 does it report Y and list that IMEI first in imeis1.
            Assert.True(tool.GetMEIOrNetCodeRange("ST4SN1", "", "", out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out err), err);
            LANBETECClass lanbetec = new LANBETECClass();
            lanbetec.IsRework("ST4SN1", "ST4U1", out ok, out specified, out rework, out scrap, out imeis1, out imeis2, out msg);
            Assert.Equal("N", rework);
            Assert.True(tool.SetIMEIInfo("ST4SN1", "N", "ST4I0001", out err), err);
            lanbetec.IsRework("ST4SN1", "ST4U1", out ok, out specified, out rework, out scrap, out imeis1, out imeis2, out msg);
            Assert.Equal("Y|ST4I0001", rework + "|" + imeis1[0]);
        }

        [Fact]
        public void AllowMapping_YMovesACodeThatAnotherSnHolds()
        {
            string tsn, flag;
            // The second argument of the Set calls: with N, a code held by another SN is refused;
            // with Y, it is moved, and the old holder then fails CheckTsn.
            Assert.True(tool.SetTsnInfo("ST4SN1", "N", "ST4T0001", out err), err);
            Assert.False(tool.SetTsnInfo("ST4SN2", "N", "ST4T0001", out err));
            Assert.True(tool.SetTsnInfo("ST4SN2", "Y", "ST4T0001", out err), err);
            Assert.True(tool.CheckTsn("ST4SN2", out tsn, out flag, out err), err);
            Assert.Equal("ST4T0001|Y", tsn + "|" + flag);
            Assert.False(tool.CheckTsn("ST4SN1", out tsn, out flag, out err));
            Assert.True(tool.SetIMEIInfo("ST4SN1", "N", "ST4I0001", out err), err);
            // An empty allow flag is refused just like N.
            Assert.False(tool.SetIMEIInfo2("ST4SN2", "", "ST4I0001", "", out err));
            Assert.True(tool.SetIMEIInfo2("ST4SN2", "Y", "ST4I0001", "", out err), err);
            // The row's single PSN column now names ST4SN2, so Y moved the binding rather than
            // adding a second one.
            Assert.Equal("ST4SN2", Rows("SELECT PSN FROM MES_MODEL_IMEI WHERE IMEI1 = 'ST4I0001'"));
        }

        [Fact]
        public void PhoneCodes_AllInfoSnByImeiLsnByImei()
        {
            // Binds the first WIFI/BT and IMEI rows to ST4SN1 directly, so the read calls below
            // are tested without the Get/Set sequence.
            log.ExcuteSQL("UPDATE MES_MODEL_BT_WIFI SET PSN = 'ST4SN1', FLAG = '1' WHERE WIFI = 'ST4W0001'; UPDATE MES_MODEL_IMEI SET PSN = 'ST4SN1', FLAG = 1 WHERE IMEI1 = 'ST4I0001'", Pw);
            string wifi, bt, c1, i1, i2, meid, net, psn, id1, sn, lsn;
            Assert.True(tool.GetMobileAllInfo("ST4SN1", out wifi, out bt, out c1, out _, out _, out i1, out i2, out meid, out net, out psn, out id1, out _, out _, out _, out _, out err), err);
            Assert.Equal("ST4W0001|ST4B0001|ST4C1|ST4I0001|ST4I0002|ST4M1|ST4N1|ST4SN1|ST4ID1", string.Join("|", wifi, bt, c1, i1, i2, meid, net, psn, id1));
            Assert.True(tool.GetSnByImei("ST4I0002", out sn, out err), err);
            Assert.Equal("ST4SN1", sn);
            Assert.True(tool.SetLSNByIMEI("ST4I0001", "ST4L1", out err), err);
            // An LSN can belong to only one IMEI; the message names the IMEI that already has it.
            Assert.False(tool.SetLSNByIMEI("ST4I0002", "ST4L1", out err));
            Assert.Equal("LSN:ST4L1已绑定IMEI:ST4I0001", err);
            Assert.True(tool.GetLSNByIMEI("ST4I0001", out lsn, out err), err);
            Assert.Equal("ST4L1", lsn);
        }

        [Fact]
        public void TestData_DetailLogKeyPartsProductInfo()
        {
            string data, json;
            // The eighth argument, 5.5, is what GetTestDetail returns for this SN, resource and
            // item. The five-argument overload below replaces it with 6.5.
            Assert.True(tool.SetTestDetail("ST4SN1", "RF", "B1", "", "", "10", "1", "5.5", "", "", "", "PASS", "ST4RES2", out err), err);
            Assert.True(tool.GetTestDetail("ST4SN1", "ST4RES2", "RF", out data, out err), err);
            Assert.Equal("5.5", data);
            Assert.True(tool.SetTestDetail("ST4SN1", "ST4RES2", "RF", "6.5", out err), err);
            Assert.False(tool.SetTestDetail("ST4SNX", "ST4RES2", "RF", "6.5", out err));
            Assert.Equal("SN:ST4SNX不存在", err);
            Assert.True(tool.GetTestDetail("ST4SN1", "ST4RES2", "RF", out data, out err), err);
            Assert.Equal("6.5", data);
            // Only a path and an error code are given. The row stores the file name without its
            // directory, under PSN ST4SN1, which appears in the call only at the start of that
            // name.
            Assert.True(tool.TestLog(@"C:\logs\ST4SN1_20240101.log", "E02", out err), err);
            Assert.Equal("ST4SN1_20240101.log|E02", Rows("SELECT FILE_NAME || '|' || ERRORCODE FROM MES_XM_LOG_FILE WHERE PSN = 'ST4SN1'"));
            Assert.True(tool.SetKeyParts("ST4SN1", "ST4RES2", "{\"BATTERY\":\"ST4BAT1\"}", out err), err);
            Assert.True(tool.GetPrdInfo("ST4SN1", "ST4RES2", out json, out err), err);
            // Only the start and end are compared. The first five fields come from the seeded MO,
            // model, item and colour, and the key parts come back with a space after each colon,
            // though they were given without one.
            Assert.StartsWith("{\"SN\": \"ST4SN1\", \"MO\": \"ST4MO1\", \"MODEL\": \"ST4MODEL\", \"ITEM\": \"ST4ITEM\", \"COLOR\": \"黑色\"", json);
            Assert.EndsWith("\"KEYPARTS\": {\"BATTERY\": \"ST4BAT1\"}}", json);
        }

        [Fact]
        public void ProductConfigAndFactoryCode()
        {
            string color, version, factory;
            Assert.True(tool.GetProductConfigInfo("ST4MO1", out color, out version, out err), err);
            Assert.Equal("黑色|V1.0.2", color + "|" + version);
            Assert.False(tool.GetProductConfigInfo("ST4MOX", out color, out version, out err));
            Assert.Equal("工单ST4MOX不存在", err);
            Assert.True(tool.getFactroy(out factory, out err), err);
            Assert.Equal("ST4FAC", factory);
        }

        [Fact]
        public void Getstr2_CommaSeparatedInput()
        {
            string data;
            // The first comma-separated field names the call and the rest are its arguments; on
            // success, data is Success followed by the out values in order.
            Assert.True(tool.Getstr2("GetTsn,ST4SN1", out err, out data), err);
            Assert.Equal("Success,ST4T0001,N", data);
            // On failure the reason is returned in data as well; ST4SN1 has no passes in this
            // test.
            Assert.False(tool.Getstr2("CheckRoutePassed,ST4SN1,ST4RES3", out err, out data));
            Assert.Equal("SN:ST4SN1未过上一工序,不能在ST4P3过站", data);
        }

        [Fact]
        public void GetSN_From_QR_TakesLastPart()
        {
            string sn;
            // The SN is the part after the last semicolon, with its spaces trimmed; input without
            // a semicolon is refused.
            Assert.True(tool.GetSN_From_QR("M1;ST4;  ST4SN1 ", out sn, out err), err);
            Assert.Equal("ST4SN1", sn);
            Assert.False(tool.GetSN_From_QR("ST4SN1", out sn, out err));
            Assert.Equal("扫入的条码格式不对！", err);
        }

        [Fact]
        public void HgMes1Down_ToolsStartsItAndRetries()
        {
            // MESSendMessage alone fails rather than starting HG_MES1, while Tools starts it and
            // retries. This leaves a process running, which later tests in the collection use and
            // the fixture kills at the end.
            HgMes1Fixture.Kill();
            Assert.False(new MESSendMessage().Send_msg("x[*]getFactroy", out err));
            Assert.Equal("HG_MES1未运行!", err);
            string factory;
            Assert.True(tool.getFactroy(out factory, out err), err);
            Assert.Equal("ST4FAC", factory);
            Assert.True(HgMes1Fixture.Running());
        }

        [Fact]
        public void FailingProcedure_ReasonReachesOErrMessage()
        {
            string i1, f, data;
            // ST4SN2 has no IMEI bound in this test, so the check fails with the reason in err and
            // leaves the IMEI and flag outputs empty.
            Assert.False(tool.CheckMEIOrNetCodeRange("ST4SN2", "", "", out i1, out _, out _, out _, out _, out _, out _, out _, out _, out _, out f, out err));
            Assert.Equal("SN:ST4SN2未分配IMEI||", err + "|" + i1 + "|" + f);
            // The command name is turned into the procedure name mes.PRC_ODM_ plus that name, so
            // an unknown command surfaces as the database's own error text.
            Assert.False(tool.Getstr2("ST4NoSuchCommand,ST4SN1", out err, out data));
            Assert.Equal("PROCEDURE mes.PRC_ODM_ST4NoSuchCommand does not exist", err);
        }
    }
}
