/*
 * Exercises label printing through Tools and Form1. The constructor reseeds ODM_PRINT_* rows for
 * the PT5 models and SNs, and each test reads the text output written beside the template, "QTY=n"
 * followed by one line per variable. Tools' PrintBarCode leaves the job to a running HG_MES1,
 * whose timer3 prints it within Printed's wait; the other calls print at once. Tests that need
 * Form1 host it through StaWindows, and the collection attribute keeps these tests from running in
 * parallel with others in the "HG_MES1" collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HG_MES1;
using MesService;
using Xunit;

namespace MesClient.Tests
{
    /// <summary>Label printing: MES label data through HG_MES1 (PRC_ODM_PrintBarCode2), the caller's own templates, print records.</summary>
    [Collection("HG_MES1")]
    public class PrintTests
    {
        const string Pw = "DB_KEY_PLACEHOLDER";
        /// <summary>
        /// Both PT5-M1 and PT5-M2 point to this template in the test output's Labels folder.
        /// </summary>
        static readonly string Lab = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Labels", "PT5_SN.Lab");
        readonly LogClass log;
        readonly Tools tool = new Tools();

        public PrintTests()
        {
            TestSettings.Apply();
            log = new LogClass();
            // Each fragment becomes "DELETE FROM <table> WHERE <col> LIKE 'PT5%'"; the first also
            // removes DP833H575342, which has no PT5 prefix.
            foreach (string t in new[] { "ODM_PRINT_SN WHERE SN='DP833H575342' OR SN", "ODM_PRINT_RECORD WHERE SN", "ODM_PRINT_LABEL WHERE MODEL", "ODM_PRINT_LABEL_VAR WHERE MODEL" })
            {
                log.ExcuteSQL("DELETE FROM " + t + " LIKE 'PT5%'", Pw);
            }
            // PT5-M1 prints its SN's columns and a fixed company; PT5-M2 names IMEI1, which the template lacks; PT5-M3 has no template.
            log.ExcuteSQL("INSERT INTO ODM_PRINT_SN (SN, MODEL, MO, COLOR, IMEI1) VALUES ('PT5-0001', 'PT5-M1', 'PT5-MO1', '黑色', ''), ('PT5-0002', 'PT5-M2', 'PT5-MO1', '白色', '8612'), ('PT5-0003', 'PT5-M3', 'PT5-MO1', '红色', ''), ('DP833H575342', 'PT5-M1', 'PT5-MO2', '蓝色', '')", Pw);
            log.ExcuteSQL("INSERT INTO ODM_PRINT_LABEL (MODEL, LBL_PATH) VALUES ('PT5-M1', '" + Lab + "'), ('PT5-M2', '" + Lab + "')", Pw);
            log.ExcuteSQL("INSERT INTO ODM_PRINT_LABEL_VAR (MODEL, SEQ, VAR_NAME, SRC_COL, FIX_VALUE) VALUES ('PT5-M1', 1, 'SN', 'SN', NULL), ('PT5-M1', 2, 'MO', 'MO', NULL), ('PT5-M1', 3, 'COLOR', 'COLOR', NULL), ('PT5-M1', 4, 'COMPANY', NULL, '华冠'), ('PT5-M2', 1, 'SN', 'SN', NULL), ('PT5-M2', 2, 'IMEI1', 'IMEI1', NULL)", Pw);
            // Removing the stale output means that an empty Printed result proves nothing was
            // printed.
            File.Delete(Lab + ".prn");
        }

        // The printed label: "QTY=n" then "NAME=value" lines.
        static string Printed(int waitSeconds = 0)
        {
            // Polls every 500 ms for up to waitSeconds; the default of 0 checks only once.
            for (int i = 0; i < waitSeconds * 2 && !File.Exists(Lab + ".prn"); i++) Thread.Sleep(500);
            // Carriage returns are dropped so that expectations use "\n" alone.
            return File.Exists(Lab + ".prn") ? File.ReadAllText(Lab + ".prn").Replace("\r", "") : "";
        }

        /// <summary>Runs body with a shown Form1 (StaWindows; timer_Log stopped, timer3 running), closing the message
        /// boxes it opens. Returns their texts.</summary>
        static string InForm1(Action<Form1> body)
        {
            string shown = "";
            StaWindows.Run(() =>
            {
                Form1 f = new Form1();
                ((System.Windows.Forms.Timer)Member(f, "timer_Log")).Enabled = false;
                System.Windows.Forms.Timer timer3 = (System.Windows.Forms.Timer)Member(f, "timer3");
                f.Show();
                // Mono ties a timer to its thread's message queue, which this thread has only once a window is shown
                timer3.Enabled = false;
                timer3.Enabled = true;
                return f;
            }, f => body((Form1)f), d =>
            {
                // Every dialog adds one bracketed text, with null showing as empty brackets, and
                // is closed with OK.
                shown += "[" + StaWindows.BoxText(d) + "]";
                d.DialogResult = DialogResult.OK;
            });
            return shown;
        }

        static object Member(Form1 f, string name)
        {
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void Click(Form1 f, string button)
        {
            typeof(Form1).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
        }

        [Fact]
        public void Button4_TestPrintsDP833H575342()
        {
            string shown = InForm1(f => Click(f, "button4"));
            // Exactly one dialog appeared, and it had no box text.
            Assert.Equal("[]", shown);
            Assert.Equal("QTY=1\nSN=DP833H575342\nMO=PT5-MO2\nCOLOR=蓝色\nCOMPANY=华冠\n", Printed());
        }

        [Fact]
        public void Button5_TimerPrintsTapeLabelOfChosenBatch()
        {
            // The tape label goes to its own output file in the base directory.
            string prn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GHT_BianDai.Lab.prn");
            File.Delete(prn);
            InForm1(f =>
            {
                ((TextBox)Member(f, "textBox_PC_NO")).Text = "PT5-PC01";
                ((TextBox)Member(f, "textBox_PC_QTY2")).Text = "3";
                Click(f, "button5");
                // button5 only queues the job; timer3 prints it on a later tick.
                Assert.True(StaWindows.WaitUntil(() => File.Exists(prn)), "timer3 did not print");
            });
            // The first QTY is the print count and the second is the template variable taken from
            // textBox_PC_QTY2.
            Assert.Equal("QTY=1\nPCH=PT5-PC01\nQTY=3\n", File.ReadAllText(prn).Replace("\r", ""));
        }

        [Fact]
        public void PrintBarCode_HGMES1PrintsByTimer3()
        {
            string err;
            // Printing is done by HG_MES1's timer3, hence the 30-second wait.
            Assert.True(tool.PrintBarCode("PT5-C", "PT5-MO1", "PT5-P", "PT5-0001", 2, out err), err);
            Assert.Equal("QTY=2\nSN=PT5-0001\nMO=PT5-MO1\nCOLOR=黑色\nCOMPANY=华冠\n", Printed(30));
        }

        [Fact]
        public void PrintBarCode2_PrintsMesLabel()
        {
            string err;
            Assert.True(tool.PrintBarCode2("PT5-0001", 3, out err), err);
            Assert.Equal("QTY=3\nSN=PT5-0001\nMO=PT5-MO1\nCOLOR=黑色\nCOMPANY=华冠\n", Printed());
        }

        [Fact]
        public void PrintBarCode3_PrintsCallersLabel()
        {
            string err;
            // Names and values are split on "[-]"; MO and COMPANY are not given and come out as
            // empty and GHT, not as the MES values.
            Assert.True(tool.PrintBarCode3(Lab, "SN[-]COLOR", "PT5-9[-]红色", 1, out err), err);
            Assert.Equal("QTY=1\nSN=PT5-9\nMO=\nCOLOR=红色\nCOMPANY=GHT\n", Printed());
        }

        [Theory]
        [InlineData("PrintBarCode2,PT5-0001,2", "QTY=2\nSN=PT5-0001\nMO=PT5-MO1\nCOLOR=黑色\nCOMPANY=华冠\n")]
        [InlineData("PrintBarCode2[-]PT5-0001[-]4", "QTY=4\nSN=PT5-0001\nMO=PT5-MO1\nCOLOR=黑色\nCOMPANY=华冠\n")]
        [InlineData("PrintBarCode3,{lab},SN[*]MO,PT5-8[*]PT5-MO8,5", "QTY=5\nSN=PT5-8\nMO=PT5-MO8\nCOLOR=\nCOMPANY=GHT\n")]
        public void Getstr2_Prints(string input, string label)
        {
            string err, data;
            // Arguments may be split by "," or "[-]", while PrintBarCode3's name and value lists
            // use "[*]"; {lab} is replaced with the template path.
            Assert.True(tool.Getstr2(input.Replace("{lab}", Lab), out err, out data), err);
            Assert.Equal("Success", data);
            Assert.Equal(label, Printed());
        }

        [Fact]
        public void SetPrintRecord_CountsPrintsPerSN()
        {
            string err;
            Assert.True(tool.SetPrintRecord("PT5-0001", "PT5-OP1", out err), err);
            Assert.True(tool.SetPrintRecord("PT5-0001", "PT5-OP2", out err), err);
            // PRINT_COUNT grows with each call, and OPERATOR keeps only the latest one.
            Assert.Equal("2|PT5-OP2", log.GetColumnObject("SELECT PRINT_COUNT || '|' || OPERATOR FROM ODM_PRINT_RECORD WHERE SN='PT5-0001'", Pw) + "");
            Assert.False(tool.SetPrintRecord("PT5-NONE", "PT5-OP1", out err));
            Assert.Equal("SN不存在:PT5-NONE", err);
        }

        [Fact]
        public void TemplateLackingVariable_NamesTheKey()
        {
            string err;
            // PT5-M2 maps IMEI1, which the template lacks, so the call fails before anything is
            // printed.
            Assert.False(tool.PrintBarCode2("PT5-0002", 1, out err));
            Assert.Contains("模板没有此变量:IMEI1", err);
            Assert.Equal("", Printed());
        }

        [Fact]
        public void MoreNamesThanValues_Fails()
        {
            string err;
            // Two names against one value fail.
            Assert.False(tool.PrintBarCode3(Lab, "SN[-]COLOR", "PT5-9", 1, out err));
            Assert.StartsWith("错误信息：", err);
            Assert.Equal("", Printed());
        }

        [Fact]
        public void UnknownSNOrNoTemplate_Refused()
        {
            string err;
            Assert.False(tool.PrintBarCode2("PT5-NONE", 1, out err));
            Assert.Equal("SN不存在:PT5-NONE", err);
            // PT5-M3 has an SN row but no ODM_PRINT_LABEL row.
            Assert.False(tool.PrintBarCode2("PT5-0003", 1, out err));
            Assert.Equal("产品PT5-M3未设定标签模板", err);
        }
    }
}
