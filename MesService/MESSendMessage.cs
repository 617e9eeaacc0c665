/*
 * Sends a command string to a process listening on a fixed loopback TCP port, then waits for its
 * one-word answer. Send_msg writes the UTF-8 bytes and half-closes the socket so the peer sees the
 * end of the request. It then reads until the peer closes, and only a reply of exactly "OK" counts
 * as success.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MesService
{
    /// <summary>
    /// 把命令行发给本机运行的 HG_MES1 (回环 TCP 端口), HG_MES1 写好回复文件后才返回。
    /// </summary>
    public class MESSendMessage
    {
        /// <summary>
        /// HG_MES1 监听的本机端口
        /// </summary>
        public const int Port = 18951;

        public bool Send_msg(string msg, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    try
                    {
                        client.Connect(IPAddress.Loopback, Port);
                    }
                    catch (SocketException)
                    {
                        // Tools compares against this exact text to decide whether to launch the
                        // helper and retry, so the two must stay in step.
                        oErrMessage = "HG_MES1未运行!";
                        return false;
                    }
                    NetworkStream ns = client.GetStream();
                    byte[] data = Encoding.UTF8.GetBytes(msg);
                    ns.Write(data, 0, data.Length);
                    client.Client.Shutdown(SocketShutdown.Send);
                    //等待HG_MES1写完回复文件
                    string reply = new StreamReader(ns, Encoding.UTF8).ReadToEnd();
                    if (reply != "OK")
                    {
                        oErrMessage = "HG_MES1处理失败:" + reply;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }
    }
}
