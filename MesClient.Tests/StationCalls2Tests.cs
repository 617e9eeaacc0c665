/*
 * Covers the rest of MesService.Tools on ST6 data: key handout, component IDs, laser engraving,
 * flashing checks, weighing, MAC and reel updates, RF line loss, material lookups and boot QR
 * checks. It belongs to the same HG_MES1 collection as StationCallTests, so it shares that process
 * and never runs alongside those tests. Each instance reruns Seed first. The tests call Tools in
 * the order a station would: register parameters before asking for keys, and bind before checking.
 * They read tables back through LogClass to see which rows a call changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MesService;
using Xunit;

namespace MesClient.Tests
{
    /// <summary>
    /// The remaining station calls: MesService.Tools as station software calls it, through HG_MES1 and the PRC_ODM_
    /// stand-ins of stubs/db/station2.prc.sql, on ST6 data: MO ST6MO1 of model ST6MODEL with SNs ST6SN1 (IMEI bound),
    /// ST6SN2 and ST6SN3 (Mi-Boot data), key pools, a laser task with four SNs and two free IMEIs, a reel on a PCBA.
    /// </summary>
    [Collection("HG_MES1")]
    public class StationCalls2Tests
    {
        /// <summary>
        /// Passed as the second argument of every LogClass call in this class.
        /// </summary>
        const string Pw = "DB_KEY_PLACEHOLDER";
        /// <summary>
        /// Clears every ST6 row and inserts fresh ones, so the script can run before each test.
        /// ST6SN1 and ST6SN3 start with an IMEI and ST6SN2 with none. ST6SN3 also has BT/WIFI, an
        /// OSN, CPUID/EMMCID and a pass at D5XM-P-TR. The pools hold two IMEI signatures and one
        /// key of each other type. The big-board rows are inserted in reverse order of their third
        /// column, and MES_ITEMS lists two versions separated by a comma.
        /// </summary>
        const string Seed = @"
DELETE FROM MES_DEP_TASK_INFO WHERE TASK_NO LIKE 'ST6%'; DELETE FROM MES_BARCODE_RECORD WHERE BARCODE LIKE 'ST6%';
DELETE FROM MES_MODEL_IMEI WHERE MODEL LIKE 'ST6%'; DELETE FROM MES_MODEL_BT_WIFI WHERE MODEL LIKE 'ST6%';
DELETE FROM MES_MODEL_OSN WHERE PSN LIKE 'ST6%'; DELETE FROM MES_XM_IMEISIGNATURE_PARM WHERE PSN LIKE 'ST6%';
DELETE FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE LIKE 'ST6%'; DELETE FROM MES_ITEMS WHERE ITEM_NO LIKE 'ST6%';
DELETE FROM MES_SYS_LOOKUP_TYPES WHERE LOOKUP_TYPE_ID LIKE 'ST6%'; DELETE FROM MES_SYS_LOOKUPS WHERE LOOKUP_TYPE_ID LIKE 'ST6%';
DELETE FROM SYS_USER WHERE FCODE LIKE 'ST6%'; DELETE FROM MES_ASTTV WHERE TV006 LIKE 'ST6%';
DELETE FROM ODM_KEY_POOL WHERE KEY_VALUE LIKE 'ST6%'; DELETE FROM ODM_SN_PARM WHERE PSN LIKE 'ST6%';
DELETE FROM ODM_MAP_SOURCE WHERE PSN LIKE 'ST6%'; DELETE FROM ODM_LEIDIAO_TASK WHERE TASK_NO LIKE 'ST6%';
DELETE FROM ODM_LEIDIAO_SN WHERE TASK_NO LIKE 'ST6%'; DELETE FROM ODM_MODEL_FILE WHERE MODEL LIKE 'ST6%';
DELETE FROM ODM_STANDARD_WEIGHT WHERE MODEL LIKE 'ST6%'; DELETE FROM ODM_PRODUCT_WEIGHT WHERE PSN LIKE 'ST6%';
DELETE FROM ODM_MAC_BIND WHERE CREATE_BY LIKE 'ST6%'; DELETE FROM ODM_REEL WHERE PPID LIKE 'ST6%';
DELETE FROM ODM_SMT_MTL WHERE PCBA_SN LIKE 'ST6%'; DELETE FROM ODM_BIGBOARD_SN WHERE BIG_BOARD_SN LIKE 'ST6%';
DELETE FROM ODM_LINELOSS WHERE FIXTURE LIKE 'ST6%';
INSERT INTO SYS_USER (FID, FCODE, FPASSWORD) VALUES ('ST6U1', 'ST6U1', 'ST6PW');
INSERT INTO MES_DEP_TASK_INFO (ID, TASK_NO, BOARD_ITEM, DEP006) VALUES ('ST6MO1', 'ST6MO1', 'ST6ITEM', 'ST6MODEL');
INSERT INTO MES_BARCODE_RECORD (BARCODE, TASK_NO, CREATE_DATE) VALUES ('ST6SN1', 'ST6MO1', SYSDATE), ('ST6SN2', 'ST6MO1', SYSDATE), ('ST6SN3', 'ST6MO1', SYSDATE);
INSERT INTO MES_MODEL_IMEI (MODEL, IMEI1, PSN) VALUES ('ST6MODEL', '860600000000001', 'ST6SN1'), ('ST6MODEL', '860600000000003', 'ST6SN3'),
  ('ST6MODEL', '860600000000011', NULL), ('ST6MODEL', '860600000000012', NULL);
INSERT INTO ODM_KEY_POOL (KEY_TYPE, KEY_VALUE) VALUES ('IMEI_SIGNATURE', 'ST6SIG1'), ('IMEI_SIGNATURE', 'ST6SIG2'), ('GOOGLE', 'ST6<xml>G1</xml>'),
  ('IFAA', 'ST6/ifaa/1.key'), ('FIDO', 'ST6/fido/1.key'), ('WIDEVINE', 'ST6/wv/1.key'), ('IMEI_PROTECTION1', 'ST6PROT1'),
  ('IMEI_PROTECTION2', 'ST6PROT2'), ('IMEI_PROTECTION10', 'ST6PROT10'), ('ATTESTATION', 'ST6/att/1.key'), ('SLA_ST6C', 'ST6ENC1'), ('SLA_ST6CLONG', 'ST6ENC2');
INSERT INTO ODM_LEIDIAO_TASK VALUES ('ST6T1', 'ST6MODEL', 'ST6B1', 'ST6L', 'ST6L##', 'ST6MB##', 'Y', SYSDATE);
INSERT INTO ODM_LEIDIAO_SN (TASK_NO, BATCH_NO, MODEL, MOTHER_SN, SN, STATUS) VALUES ('ST6T1', 'ST6B1', 'ST6MODEL', 'ST6MB01', 'ST6L01', 0),
  ('ST6T1', 'ST6B1', 'ST6MODEL', 'ST6MB01', 'ST6L02', 0), ('ST6T1', 'ST6B1', 'ST6MODEL', 'ST6MB02', 'ST6L03', 0), ('ST6T1', 'ST6B1', 'ST6MODEL', 'ST6MB02', 'ST6L04', 0);
INSERT INTO ODM_MODEL_FILE VALUES ('ST6MODEL', 'PDL', 'ST6_V1.pdl'), ('ST6MODEL', 'CHECKSUM', 'checksum_ST6.xml'), ('ST6MODEL', 'XM', 'ST6/XM.txt');
INSERT INTO ODM_REEL VALUES ('ST6R1', 'P100', 'V01', 'LOT01', '2425', 1000, 'C100', 'PO01', SYSDATE);
INSERT INTO ODM_SMT_MTL VALUES ('ST6PCBA1', 'F01', 'ST6R1');
INSERT INTO MES_BOARD_WORK_REC (TASK_NO, PROC_NO, BOARD_BARCODE, BOARD_ITEM, IS_ENABLE, RES_CODE, CREATE_DATE) VALUES
  ('ST6MO1', 'SMT', 'ST6PCBA1', 'ST6ITEM', 1, 'ST6SMT1', TO_DATE('2024-05-06 07:08:09', 'YYYY-MM-DD HH24:MI:SS')),
  ('ST6MO1', 'AOI', 'ST6PCBA1', 'ST6ITEM', 1, 'ST6AOI1', SYSDATE), ('ST6MO1', 'D5XM-P-TR', 'ST6SN3', 'ST6ITEM', 1, 'ST6PK1', SYSDATE);
INSERT INTO ODM_BIGBOARD_SN VALUES ('ST6BB1', 'ST6S2', 2), ('ST6BB1', 'ST6S1', 1);
INSERT INTO MES_MODEL_BT_WIFI (PSN, MODEL, BT, WIFI) VALUES ('ST6SN3', 'ST6MODEL', 'ST6BT3', 'AABBCC0000F3');
INSERT INTO MES_MODEL_OSN (PSN, OSN) VALUES ('ST6SN3', 'ST6SSN3');
INSERT INTO MES_XM_IMEISIGNATURE_PARM (PSN, ENABLED, CPUID, EMMCID) VALUES ('ST6SN3', 'Y', 'ST6CPU3', '00A1B2C3');
INSERT INTO MES_ITEMS (ITEM_NO, ZZBUILD_NUMBER) VALUES ('ST6ITEM', 'V14.0.1,V14.0.2');
INSERT INTO MES_SYS_LOOKUP_TYPES VALUES ('ST6LT', 'Shipments_battery_power_Range');
INSERT INTO MES_SYS_LOOKUPS VALUES ('ST6LT', '最大值', '80%', '1', 1), ('ST6LT', '最小值', '30%', '1', 2);";
        /// <summary>
        /// Matches ST6SN3's seeded data in other forms: k is the CPUID in lower case, l is EMMCID
        /// 00A1B2C3 written as 0xa1b2c3, i is WIFI AABBCC0000F3 with colons and in lower case, and
        /// b is one of ST6ITEM's two versions. c, h and d are the SN, BT and OSN as seeded.
        /// </summary>
        const string QR1 = "{\"c\":\"ST6SN3\",\"k\":\"st6cpu3\",\"l\":\"0xa1b2c3\",\"h\":\"ST6BT3\",\"i\":\"aa:bb:cc:00:00:f3\",\"d\":\"ST6SSN3\",\"b\":\"v14.0.2\"}";
        const string QR2 = "{\"r\":\"0\",\"status\":\"S\"}";
        /// <summary>
        /// Keys are unquoted. e is ST6SN3's IMEI, and n is 60%, which lies between the 30% and 80%
        /// seeded in MES_SYS_LOOKUPS.
        /// </summary>
        const string QR3 = "{x:1,e:860600000000003,f:,g:,n:60%,o:0,p:0,z:}";
        readonly LogClass log;
        readonly Tools tool = new Tools();
        string err;

        /// <summary>
        /// xUnit creates a new instance per test, so Seed runs before each test and any key
        /// bindings or weights left by another test are gone.
        /// </summary>
        public StationCalls2Tests()
        {
            TestSettings.Apply();
            log = new LogClass();
            log.ExcuteSQL(Seed, Pw);
        }

        string Rows(string sql)
        {
            // Joins the first column of every row with commas; a null value becomes an empty
            // string.
            return string.Join(",", log.SelectDataBase(sql, Pw).Rows.Cast<DataRow>().Select(r => r[0] + ""));
        }

        [Fact]
        public void ImeiSignatureAndKeyFiles_HandedOutOncePerSn()
        {
            string sig, xml, ifaa, fido, prot, fidoPath, ifaaPath, att, enc, wv;
            // Registers CPUID and EMMCID first. The second GetIMEISignature returns the same key
            // instead of taking ST6SIG2, and the final query shows ST6SIG2 still free.
            Assert.True(tool.SetIMEISignature_Parm("ST6SN1", "ST6CPU1", "1F2E", "ST6MODEL", out err), err);
            Assert.True(tool.GetIMEISignature("ST6SN1", "860600000000001", "ST6CPU1", "1F2E", out sig, out err), err);
            Assert.True(tool.GetIMEISignature("ST6SN1", "860600000000001", "ST6CPU1", "1F2E", out string again, out err), err);
            Assert.Equal("ST6SIG1|ST6SIG1", sig + "|" + again);
            // The CARDAPP, IFAA and FIDO parameters are set before the keys are requested; without
            // CARDAPP, GetGoogleKey is refused, as the next test shows.
            Assert.True(tool.SetCardapp_Parm("ST6SN1", "860600000000001", "card", out err), err);
            Assert.True(tool.SetIFAA_Parm("ST6SN1", "860600000000001", "fid1", "ifaa", out err), err);
            Assert.True(tool.SetFIDO_Parm("ST6SN1", "860600000000001", "fid1", "fido", "aaid", out err), err);
            Assert.True(tool.GetGoogleKey("ST6SN1", "860600000000001", out xml, out err), err);
            Assert.True(tool.GetIFAA_Key("ST6SN1", "860600000000001", out ifaa, out err), err);
            Assert.True(tool.GetFIDO_Key("ST6SN1", "860600000000001", out fido, out err), err);
            Assert.Equal("ST6<xml>G1</xml>|ST6/ifaa/1.key|ST6/fido/1.key", string.Join("|", xml, ifaa, fido));
            Assert.True(tool.UpdateMapSource("ST6SN1", "os13", "hw1", "tz", "ST6CPU1", "1F2E", "ufs", "fpu", "fd", "id", out err), err);
            Assert.True(tool.GetInfo("ST6SN1", out prot, out fidoPath, out ifaaPath, out att, out err), err);
            Assert.Equal("ST6PROT1|ST6/fido/1.key|ST6/ifaa/1.key|ST6/att/1.key", string.Join("|", prot, fidoPath, ifaaPath, att));
            // The first argument picks the protection pool: "2" gives the IMEI_PROTECTION2 value,
            // while the FIDO path is the one already bound to ST6SN1.
            Assert.True(tool.GetInfo_2("2", "ST6SN1", out prot, out fidoPath, out _, out _, out err), err);
            Assert.Equal("ST6PROT2|ST6/fido/1.key", prot + "|" + fidoPath);
            // The client name selects pool SLA_ plus that name, so ST6C draws from SLA_ST6C.
            Assert.True(tool.SLA_Challenge("ST6C", "ST6TOKEN", out enc, out err), err);
            Assert.Equal("ST6ENC1", enc);
            Assert.True(tool.SetWidevinePram("ST6SN1", "wvparm", out err), err);
            Assert.True(tool.GetWidevineKey("ST6SN1", out wv, out err), err);
            Assert.Equal("ST6/wv/1.key", wv);
            // NVL shows an unbound key as '-'. After two GetIMEISignature calls, only ST6SIG1 is
            // bound, to ST6SN1.
            Assert.Equal("ST6SIG1|ST6SN1,ST6SIG2|-", Rows("SELECT KEY_VALUE || '|' || NVL(PSN, '-') FROM ODM_KEY_POOL WHERE KEY_TYPE = 'IMEI_SIGNATURE' AND KEY_VALUE LIKE 'ST6%' ORDER BY KEY_VALUE"));
        }

        [Fact]
        public void KeyPoolNames_LongerThanThePreviousCallsOnOneSession()
        {
            string prot, enc;
            // Each pair passes a name that is longer than the previous one and starts with it: 1
            // then 10, ST6C then ST6CLONG. The expected values show that the second call draws
            // from its own pool, not from the shorter name's.
            Assert.True(tool.UpdateMapSource("ST6SN1", "os13", "hw1", "tz", "ST6CPU1", "1F2E", "ufs", "fpu", "fd", "id", out err), err);
            Assert.True(tool.GetInfo_2("1", "ST6SN1", out prot, out _, out _, out _, out err), err);
            Assert.True(tool.GetInfo_2("10", "ST6SN1", out string prot10, out _, out _, out _, out err), err);
            Assert.Equal("ST6PROT1|ST6PROT10", prot + "|" + prot10);
            Assert.True(tool.SLA_Challenge("ST6C", "ST6TOKEN1", out enc, out err), err);
            Assert.True(tool.SLA_Challenge("ST6CLONG", "ST6TOKEN2", out string enc2, out err), err);
            Assert.Equal("ST6ENC1|ST6ENC2", enc + "|" + enc2);
        }

        [Fact]
        public void Keys_NeedRegisteredParametersAndAFreeKey()
        {
            Assert.False(tool.GetGoogleKey("ST6SN1", "860600000000001", out _, out err));
            Assert.Equal("SN:ST6SN1未上传CARDAPP参数", err);
            Assert.True(tool.SetIMEISignature_Parm("ST6SN1", "ST6CPU1", "1F2E", "ST6MODEL", out err), err);
            // ST6CPU9 differs from the ST6CPU1 just registered, so no signature is handed out.
            Assert.False(tool.GetIMEISignature("ST6SN1", "860600000000001", "ST6CPU9", "1F2E", out _, out err));
            Assert.Equal("CPUID/EMMCID与SN:ST6SN1登记的签名参数不一致", err);
            // ST6SN2 has no MES_MODEL_IMEI row, so even its CARDAPP parameters are refused.
            Assert.False(tool.SetCardapp_Parm("ST6SN2", "860600000000001", "card", out err));
            Assert.Equal("SN:ST6SN2未分配IMEI", err);
            Assert.True(tool.SLA_Challenge("ST6C", "ST6TOKEN1", out _, out err), err);
            // SLA_ST6C holds one key and the first challenge used it, so a second token gets none.
            Assert.False(tool.SLA_Challenge("ST6C", "ST6TOKEN2", out _, out err));
            Assert.Equal("客户端ST6C没有可用的SLA数据", err);
        }

        [Fact]
        public void ComponentIds_SetAndReadBack()
        {
            string bat, chip;
            // The ICCID is stored in ODM_SN_PARM under PARM_TYPE ICCID, as the last assertion
            // reads back.
            Assert.True(tool.Set_ICCID("ST6SN1", "8986011361127882100", out err), err);
            Assert.False(tool.Set_ICCID("ST6SNX", "8986011361127882101", out err));
            Assert.Equal("SN:ST6SNX不存在", err);
            Assert.True(tool.SetBatteryID("ST6SN1", "ST6BAT1", out err), err);
            // A battery ID can belong to only one SN; the refusal names the SN that holds it.
            Assert.False(tool.SetBatteryID("ST6SN2", "ST6BAT1", out err));
            Assert.Equal("电池条码:ST6BAT1已经存在,绑定SN:ST6SN1", err);
            Assert.True(tool.GetBatteryID("ST6SN1", out bat, out err), err);
            Assert.True(tool.SetChipid("ST6SN1", "ST6CHIP1", out err), err);
            Assert.True(tool.GetChipid("ST6SN1", out chip, out err), err);
            Assert.Equal("ST6BAT1|ST6CHIP1", bat + "|" + chip);
            Assert.Equal("8986011361127882100", Rows("SELECT PARM1 FROM ODM_SN_PARM WHERE PSN = 'ST6SN1' AND PARM_TYPE = 'ICCID'"));
        }

        [Fact]
        public void LaserEngraving_RulesSnsImeisBindingTaskAndData()
        {
            string model, pre, snRule, mbRule, mothers, sns, task, batch, info, imeis, json;
            Assert.True(tool.GetModel_LeiDiao(out model, out pre, out snRule, out mbRule, out err), err);
            Assert.Equal("ST6MODEL|ST6L|ST6L##|ST6MB##", string.Join("|", model, pre, snRule, mbRule));
            Assert.True(tool.Get_LeiDiao_TaskInfo(out task, out model, out batch, out info, out err), err);
            Assert.Equal("ST6T1|ST6MODEL|ST6B1", string.Join("|", task, model, batch));
            // FREE_QTY counts the task's four SNs with status 0.
            Assert.Contains("\"FREE_QTY\": 4", info);
            // Asks for two SNs. ST6L01 and ST6L02, both on ST6MB01, come back with their mother
            // SNs in the same order.
            Assert.True(tool.GetSN_LeiDiao("MC1", "ST6MODEL", "ST6L", 2, "LINE1", out mothers, out sns, out err), err);
            Assert.Equal("ST6MB01,ST6MB01|ST6L01,ST6L02", mothers + "|" + sns);
            Assert.True(tool.SetLeiDiao_SN("ST6MB01", new[] { "ST6L01", "ST6L02" }, "MC1", "LINE1", "p1", "p2", out err), err);
            // After the first binding, ST6L01 no longer waits to be bound to ST6MB01, so binding
            // it again is refused.
            Assert.False(tool.SetLeiDiao_SN("ST6MB01", new[] { "ST6L01" }, "MC1", "LINE1", "p1", "p2", out err));
            Assert.Equal("SN:ST6L01不全是主板ST6MB01已发出未绑定的SN", err);
            // Each of the next two calls takes the next free SN together with the next free IMEI:
            // ST6L03 gets the first unbound IMEI and ST6L04 the second.
            Assert.True(tool.Get_LeiDiao_SN_IMEI("ST6T1", "ST6MODEL", "ST6B1", "LINE1", 1, out sns, out imeis, out err), err);
            Assert.Equal("ST6L03|860600000000011", sns + "|" + imeis);
            Assert.True(tool.GetLaserData("ST6T1", "ST6MODEL", "ST6B1", "LINE1", 1, out json, out err), err);
            Assert.Equal("[{\"SN\": \"ST6L04\", \"IMEI1\": \"860600000000012\", \"MOTHER_SN\": \"ST6MB02\"}]", json);
            // With all four SNs used, a request for one more is refused with a free count of 0.
            Assert.False(tool.GetLaserData("ST6T1", "ST6MODEL", "ST6B1", "LINE1", 1, out json, out err));
            Assert.Equal("任务ST6T1可用SN数量0不足1", err);
            // SNs bound by SetLeiDiao_SN end at status 2, and those handed out with an IMEI end at
            // status 1.
            Assert.Equal("ST6L01|2,ST6L02|2,ST6L03|1,ST6L04|1", Rows("SELECT SN || '|' || STATUS FROM ODM_LEIDIAO_SN WHERE TASK_NO = 'ST6T1' ORDER BY SN"));
        }

        [Fact]
        public void FlashingChecks_SnFromCpuidPdlChecksumXm()
        {
            string sn;
            // ST6CPU3 is ST6SN3's registered CPUID.
            Assert.True(tool.GetSn_From_Cpuid("ST6CPU3", @"D:\img\ST6_V1.pdl", out sn, out err), err);
            Assert.Equal("ST6SN3", sn);
            // The path passes because it ends in ST6MODEL's registered PDL name ST6_V1.pdl; the
            // refusal quotes the whole path given.
            Assert.True(tool.CheckPDL_FileName("ST6SN3", @"D:\img\ST6_V1.pdl", out err), err);
            Assert.False(tool.CheckPDL_FileName("ST6SN3", @"D:\img\ST6_V0.pdl", out err));
            Assert.Equal(@"PDL文件D:\img\ST6_V0.pdl与机种ST6MODEL登记的ST6_V1.pdl不一致", err);
            Assert.True(tool.CheckChecksumfile("ST6SN3", "/img/checksum_ST6.xml", out err), err);
            // readXMtxt takes no SN. A path ending in the registered ST6/XM.txt passes despite its
            // backslashes, while a path without the ST6 directory is refused.
            Assert.True(tool.readXMtxt(@"D:\PDL\ST6\XM.txt", out err), err);
            Assert.False(tool.readXMtxt(@"D:\PDL\XM.txt", out err));
        }

        [Fact]
        public void Weighing_StandardWithLoginThenProductWithinIt()
        {
            // After the SN come the upper and lower limits, then user, password and resource. A
            // wrong password stores nothing, as the next refusal shows.
            Assert.False(tool.SetStandardWeight("ST6SN1", 152.5, 148, "ST6U1", "wrong", "ST6RES", out err));
            Assert.Equal("用户ST6U1密码不正确", err);
            Assert.False(tool.SetProductWeight("ST6SN1", 150.5, out err));
            Assert.Equal("机种ST6MODEL未设定标准重量", err);
            Assert.True(tool.SetStandardWeight("ST6SN1", 152.5, 148, "ST6U1", "ST6PW", "ST6RES", out err), err);
            Assert.True(tool.SetProductWeight("ST6SN1", 150.5, out err), err);
            // 160.25 lies above the upper limit of 152.5; the message writes the range lower limit
            // first.
            Assert.False(tool.SetProductWeight("ST6SN2", 160.25, out err));
            Assert.Equal("重量160.25超出标准重量范围[148-152.5]", err);
            Assert.Equal("150.5", Rows("SELECT WEIGHT FROM ODM_PRODUCT_WEIGHT WHERE PSN LIKE 'ST6%'"));
        }

        [Fact]
        public void MacReelAndRfLineLoss()
        {
            string state, path;
            // The same address written as twelve upper-case hex digits is refused, so both forms
            // are compared as one MAC.
            Assert.True(tool.Set_NordeVex_Mac("aa:bb:cc:00:00:06", "OP1", "PASS", "ST6U1", out err), err);
            Assert.False(tool.Set_NordeVex_Mac("AABBCC000006", "OP1", "PASS", "ST6U1", out err));
            Assert.Equal("MAC地址AABBCC000006已经绑定", err);
            // The quantity is set to the value given (1000 becomes 880), and an unknown reel is
            // refused.
            Assert.True(tool.ReelUpdateQty("ST6R1", 880, out err), err);
            Assert.False(tool.ReelUpdateQty("ST6R9", 880, out err));
            Assert.Equal("880", Rows("SELECT QTY FROM ODM_REEL WHERE PPID = 'ST6R1'"));
            // A fixture without a line-loss record reports an empty state and fails the equipment
            // check.
            Assert.True(tool.GetLineLossState("ST6FX", out state, out err), err);
            Assert.Equal("", state);
            Assert.False(tool.CheckEquipmentUseQty("ST6U1", "ST6FX", out err));
            Assert.Equal("班组ST6FX未做线损检验", err);
            Assert.True(tool.AddLineLossCheck("ST6FX", "PC1", "RF1", "INS1", "/lineloss/ST6FX.csv", out err), err);
            Assert.True(tool.GetLineLossState("ST6FX", out state, out err), err);
            // A passing check adds one to USE_QTY, which reads 1 after this single call; a fresh
            // record's state is N.
            Assert.True(tool.CheckEquipmentUseQty("ST6U1", "ST6FX", out err), err);
            Assert.True(tool.GetLineLossFile("ST6FX", out path, out err), err);
            Assert.Equal("N|/lineloss/ST6FX.csv|1", state + "|" + path + "|" + Rows("SELECT USE_QTY FROM ODM_LINELOSS WHERE FIXTURE = 'ST6FX'"));
            // 线损记录超过一天: 锁定, 射频线不能再用
            log.ExcuteSQL("UPDATE ODM_LINELOSS SET UPDATE_DATE = SYSDATE - 2 WHERE FIXTURE = 'ST6FX'", Pw);
            Assert.True(tool.GetLineLossState("ST6FX", out state, out err), err);
            Assert.Equal("Y", state);
            Assert.False(tool.CheckEquipmentUseQty("ST6U1", "ST6FX", out err));
        }

        [Fact]
        public void MaterialAndMoLookups()
        {
            string part, vendor, lot, dc, qty, cust, po, ppid, line, time, mo, model;
            string[] sns;
            Assert.True(tool.GetMtlInfoByPPID("ST6R1", out part, out vendor, out lot, out dc, out qty, out cust, out po, out err), err);
            Assert.Equal("P100|V01|LOT01|2425|1000|C100|PO01", string.Join("|", part, vendor, lot, dc, qty, cust, po));
            // The PCBA SN and location F01 lead through ODM_SMT_MTL to reel ST6R1; F02 has no row
            // and is refused.
            Assert.True(tool.GetMtlInfoByPrdSNAndLocation("ST6PCBA1", "F01", out ppid, out part, out _, out _, out _, out qty, out _, out _, out err), err);
            Assert.Equal("ST6R1|P100|1000", string.Join("|", ppid, part, qty));
            Assert.False(tool.GetMtlInfoByPrdSNAndLocation("ST6PCBA1", "F02", out ppid, out _, out _, out _, out _, out _, out _, out _, out err));
            // Of ST6PCBA1's two records, the SMT one is reported: its resource and fixed time,
            // formatted year first on a 24-hour clock.
            Assert.True(tool.GetPassMoM("ST6PCBA1", out line, out time, out err), err);
            Assert.True(tool.GetPassMoModel("ST6PCBA1", out mo, out model, out err), err);
            Assert.Equal("ST6SMT1|2024-05-06 07:08:09|ST6MO1|ST6MODEL", string.Join("|", line, time, mo, model));
            // The SNs come back ordered by the third column of ODM_BIGBOARD_SN, not in insertion
            // order.
            Assert.True(tool.GetSnArrayByBigBoardSN("ST6BB1", out sns, out err), err);
            Assert.Equal(new[] { "ST6S1", "ST6S2" }, sns);
        }

        [Fact]
        public void MiBootQR_PassesOnTheSnsData()
        {
            // Each string is one scanned QR, and all three agree with ST6SN3's data.
            Assert.True(tool.Check_MiBootQR(new[] { QR1, QR2, QR3 }, "ST6SN3", out err), err);
        }

        [Fact]
        public void MiBootQR_RefusesAQrThatDoesNotMatch()
        {
            // Only the first QR's CPUID is changed; the message shows the scanned value
            // upper-cased beside the registered one.
            Assert.False(tool.Check_MiBootQR(new[] { QR1.Replace("st6cpu3", "st6cpu4") }, "ST6SN3", out err));
            Assert.Equal("二维码内容[CPUID:ST6CPU4]与系统信息[ST6CPU3]不匹配，请检查扫描正确二维码!", err);
        }

        [Fact]
        public void ShowMessage_AnswersWithoutHgMes1()
        {
            // Only the returned text is checked; nothing seeded is involved.
            Assert.Equal("MesService组件运行正常!", tool.ShowMessage());
        }
    }
}
