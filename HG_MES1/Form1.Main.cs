/*
 * Runs a loopback TCP command service inside the form so a local tool can ask this station to do
 * work. The constructor binds the listener and starts a background thread that accepts one
 * connection at a time, reads the whole request, passes the split command to RunCommand, writes
 * the reply text to a file named after the request id, then answers "OK". RunCommand handles bar
 * code printing and boot QR checks itself and sends every other command to a stored procedure
 * named after it. Print requests are only stored in fields for a timer to pick up later.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MesService;

namespace HG_MES1
{
    public partial class Form1
    {
        #region 变量
        LogClass LogClass = new LogClass();
        HG_MESInfo_In _HG_MESInfo = new HG_MESInfo_In();
        Tools tool = new Tools();
        Class_FTP _Class_FTP = new Class_FTP();
        //log转移进行中
        bool log_ing = false;
        //Tools请求打印的SN、数量、标志
        string lpsn = "";
        int lpqty = 1;
        bool lpflag = false;
        bool Def_flag = false;
        string lp_oErrMessage = "";
        //编带标签
        bool _BD_Print = false;
        string _BD_Print_Value = "";
        //本站资源代码
        string ResCode_WGSM = new HGUserInfo().getInfo("CheckRoutePassed", "ResCode");
        string PROC_NO_C = "";
        TcpListener _TcpListener = null;
        #endregion

        public Form1()
        {
            InitializeComponent();
            // Bound to loopback, so only processes on this machine can connect.
            _TcpListener = new TcpListener(IPAddress.Loopback, MESSendMessage.Port);
            // Stopping the listener makes the blocked AcceptTcpClient throw, which ends the
            // listening loop.
            this.Disposed += (s, e) => _TcpListener.Stop();
            Thread _Thread = new Thread(_监听);
            // A background thread does not keep the process alive after the form closes.
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        #region 监听Tools的命令
        /// <summary>
        /// 逐个接收Tools发来的命令行 guid[*]命令[-]参数1[-]参数2..., 执行后写回复文件 D:\HG_MesData_Pram\guid_out, 再回"OK"
        /// </summary>
        private void _监听()
        {
            try
            {
                // If binding fails, the thread ends quietly and the form runs without the command
                // service.
                _TcpListener.Start();
            }
            catch (Exception)
            {
                //端口已被占用:另一个HG_MES1在运行
                return;
            }
            while (true)
            {
                TcpClient client = null;
                try
                {
                    // Blocks until a client connects, so requests are handled one after another.
                    client = _TcpListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    NetworkStream ns = client.GetStream();
                    // ReadToEnd returns only when the client shuts down its sending side, so the
                    // client must do that before it waits for the reply on the same stream.
                    string message = new StreamReader(ns, Encoding.UTF8).ReadToEnd();
                    // Example: "ab[*]Check_MiBootQR[-]SN1[-]Q1" gives guid "ab" and parts
                    // {"Check_MiBootQR","SN1","Q1"}. With no "[*]", idx is -1 and Substring
                    // throws, so the error text is sent back.
                    int idx = message.IndexOf("[*]");
                    string guid_id = message.Substring(0, idx);
                    string[] parts = message.Substring(idx + 3).Split(new string[] { "[-]" }, StringSplitOptions.None);
                    string msg = "";
                    // The bool result is ignored, so the tool learns success or failure only from
                    // the text in the reply file.
                    RunCommand(parts, out msg);
                    Directory.CreateDirectory(@"D:\HG_MesData_Pram");
                    File.WriteAllText(@"D:\HG_MesData_Pram\" + guid_id + "_out", msg, new UTF8Encoding(false));
                    // "OK" is sent only after the file is written, so the tool can read the file
                    // once it gets "OK".
                    byte[] ok = Encoding.UTF8.GetBytes("OK");
                    ns.Write(ok, 0, ok.Length);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // On error the exception text replaces "OK", and no reply file is written.
                        byte[] err = Encoding.UTF8.GetBytes(ex.Message);
                        client.GetStream().Write(err, 0, err.Length);
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// 执行命令: parts[0]为命令, 其余为参数; 调用MES存储过程 PRC_ODM_命令 (P_1..P_n, c_Result)
        /// c_Result: 1[-]字段1[-]字段2... 成功, 0[原因 失败
        /// </summary>
        private bool RunCommand(string[] parts, out string msg)
        {
            msg = "";
            try
            {
                // Uses parts[4] as the bar code and parts[5] as the quantity. Any msg from
                // PrintBarCode2 is replaced by "Success".
                if (parts[0] == "PrintBarCode")
                {
                    //CustNo, Mo, Proco, BarCode, PrintQty: 由timer3打印
                    PrintBarCode2(parts[4], Convert.ToInt32(parts[5]), out msg);
                    msg = "Success";
                    return true;
                }
                if (parts[0] == "Check_MiBootQR")
                {
                    //SN, QR1, QR2, QR3
                    Check_MiBootQR _Check_MiBootQR = new Check_MiBootQR();
                    // The SN is set first, then each QR given is checked in order, stopping at the
                    // first failure.
                    if (!_Check_MiBootQR.SetValue(parts[1], out msg))
                    {
                        return false;
                    }
                    if (parts.Length > 2 && !_Check_MiBootQR.Check_QR1(parts[1], parts[2], out msg))
                    {
                        return false;
                    }
                    if (parts.Length > 3 && !_Check_MiBootQR.Check_QR2(parts[1], parts[3], out msg))
                    {
                        return false;
                    }
                    if (parts.Length > 4 && !_Check_MiBootQR.Check_QR3(parts[1], parts[4], out msg))
                    {
                        return false;
                    }
                    msg = "Success";
                    return true;
                }

                Hashtable ht = new Hashtable();
                for (int i = 1; i < parts.Length; i++)
                {
                    // Example: parts {"X","a","b"} pass P_1="a" and P_2="b" to procedure
                    // PRC_ODM_X.
                    ht.Add("P_" + i, parts[i]);
                }
                string r = LogClass.CallPrc("PRC_ODM_" + parts[0], new string[] { "c_Result" }, ht, "DB_KEY_PLACEHOLDER")[0];
                if (r.StartsWith("1"))
                {
                    // Example: "1[-]A" becomes "Success[-]A".
                    msg = "Success" + r.Substring(1);
                    return true;
                }
                // Example: "0[bad" becomes "bad". Any other result is returned whole.
                msg = r.StartsWith("0[") ? r.Substring(2) : r;
                return false;
            }
            catch (Exception ex)
            {
                // Missing parts and database errors also end here as msg.
                msg = ex.Message;
                return false;
            }
        }
        #endregion

        #region 编带标签
        /// <summary>
        /// 编带标签: 打印当前采集批次及其已完成数(PCH[-]QTY), 由timer3打印
        /// </summary>
        /// <param name="_打印">"1":打印</param>
        private void BD_Print(string _打印)
        {
            // Any value other than "1" leaves the last print request as it was.
            if (_打印 == "1")
            {
                _BD_Print_Value = textBox_PC_NO.Text + "[-]" + textBox_PC_QTY2.Text;
                // The value is set before the flag, so the timer never sees the flag with an old
                // value.
                _BD_Print = true;
            }
        }
        #endregion
    }
}
