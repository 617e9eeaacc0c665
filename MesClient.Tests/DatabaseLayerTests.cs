/*
 * Checks that LogClass's key-taking calls read and write through to the database with the right
 * key, and give their failure value with a wrong one. Each test first deletes the rows under its
 * own PROC_NO, so reruns start clean and the tests never see each other's rows. Records are built
 * as HG_MES1's type by reflection, so the HG_MES1 assembly must be loadable.
 */
using System;
using System.Collections;
using System.Data;
using MesService;
using Xunit;

namespace MesClient.Tests
{
    /// <summary>LogClass's passworded calls over DBOracleOperater, on the MariaDB stand-in in Oracle mode.</summary>
    public class DatabaseLayerTests
    {
        const string Pw = "DB_KEY_PLACEHOLDER";
        readonly LogClass log;

        public DatabaseLayerTests()
        {
            // xUnit builds a new instance for each test, so the settings are applied, and a
            // LogClass made, before every test.
            TestSettings.Apply();
            log = new LogClass();
        }

        // HG_MES1's own record class, as its upload job hands it to LogClass.AddObject.
        static object FileDate(string proc, string name, DateTime lastDate)
        {
            // Passing true makes a missing type or assembly throw here rather than return null.
            Type t = Type.GetType("HG_MES1.MES_XM_FILE_DATE2, HG_MES1", true);
            // true allows a non-public parameterless constructor.
            object o = Activator.CreateInstance(t, true);
            t.GetProperty("ID").SetValue(o, Guid.NewGuid().ToString());
            t.GetProperty("PROC_NO").SetValue(o, proc);
            t.GetProperty("MODEL").SetValue(o, "DB2-M");
            t.GetProperty("FILE_NAME").SetValue(o, name);
            t.GetProperty("FILE_LASTDATE").SetValue(o, lastDate);
            t.GetProperty("FLAG").SetValue(o, "DB2-F");
            return o;
        }

        [Fact]
        public void PasswordedCallsReadAndWrite()
        {
            log.ExcuteSQL("DELETE FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-RW'", Pw);
            // A time with no fraction of a second lets the read-back compare exactly.
            DateTime when = new DateTime(2024, 1, 2, 3, 4, 5);
            Assert.True(log.AddObject(FileDate("DB2-RW", "a.bin", when), Pw));
            // ExcuteSQL returns the affected row count, so 1 shows the update hit only the row
            // just added.
            Assert.Equal(1, log.ExcuteSQL("UPDATE MES_XM_FILE_DATE2 SET FTP_URL='ftp/a.bin' WHERE PROC_NO='DB2-RW'", Pw));
            DataTable dt = log.SelectDataBase("SELECT FILE_NAME, FILE_LASTDATE, FTP_URL FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-RW'", Pw);
            Assert.Single(dt.Rows);
            Assert.Equal("a.bin", dt.Rows[0]["FILE_NAME"]);
            Assert.Equal(when, dt.Rows[0]["FILE_LASTDATE"]);
            Assert.Equal("ftp/a.bin", log.GetColumnObject("SELECT FTP_URL FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-RW'", Pw));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            log.ExcuteSQL("DELETE FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-PW'", Pw);
            Assert.True(log.AddObject(FileDate("DB2-PW", "b.bin", DateTime.Now), Pw));
            // A wrong key gives each call's failure value: null from the reads and CallPrc, false
            // from AddObject and -1 from ExcuteSQL.
            Assert.Null(log.GetColumnObject("SELECT 1 FROM DUAL", "<api-password>"));
            Assert.Null(log.SelectDataBase("SELECT 1 FROM DUAL", "wrong"));
            Assert.False(log.AddObject(FileDate("DB2-PW", "c.bin", DateTime.Now), "wrong"));
            Assert.Equal(-1, log.ExcuteSQL("DELETE FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-PW'", "wrong"));
            Assert.Null(log.CallPrc("PRC_GET_IPQC_COLL", new string[] { "PO_RESULT" }, new Hashtable(), "wrong"));
            // A count of 1 shows the refused insert and delete changed nothing. Appending an empty
            // string keeps the check independent of the numeric type returned.
            Assert.Equal("1", log.GetColumnObject("SELECT COUNT(1) FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-PW'", Pw) + "");
        }

        [Fact]
        public void OracleFormsThatTheCodeUsesWork()
        {
            // Concatenation with ||, TO_CHAR over SYSDATE, DUAL and ROWNUM must all behave as in
            // Oracle.
            Assert.Equal("A-" + DateTime.Now.ToString("yyyy"), log.GetColumnObject("SELECT 'A-' || TO_CHAR(SYSDATE,'YYYY') FROM DUAL WHERE ROWNUM = 1", Pw));
            Assert.Equal(new DateTime(2015, 10, 20, 8, 30, 0), log.GetColumnObject("SELECT TO_DATE('2015-10-20 08:30:00','YYYY-MM-DD HH24:MI:SS') FROM DUAL", Pw));
            log.ExcuteSQL("DELETE FROM MES_XM_FILE_DATE2 WHERE PROC_NO='DB2-OF'", Pw);
            // Ages of 90 and 1 days straddle the 60-day cut-off below, because SYSDATE-60
            // subtracts days, so only new.bin qualifies.
            log.AddObject(FileDate("DB2-OF", "old.bin", DateTime.Now.AddDays(-90)), Pw);
            log.AddObject(FileDate("DB2-OF", "new.bin", DateTime.Now.AddDays(-1)), Pw);
            Assert.Equal("new.bin", log.GetColumnObject("SELECT T.FILE_NAME FROM MES_XM_FILE_DATE2 T WHERE T.PROC_NO='DB2-OF' AND T.FILE_LASTDATE>SYSDATE-60", Pw));
            // The aliased DELETE form must work. The count of 2 also shows both rows are gone
            // afterwards.
            Assert.Equal(2, log.ExcuteSQL("DELETE FROM MES_XM_FILE_DATE2 T WHERE T.PROC_NO='DB2-OF' AND T.MODEL='DB2-M'", Pw));
        }
    }
}
