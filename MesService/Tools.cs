/*
 * Exposes a COM interface for test stations by packing each call's arguments into a
 * "[-]"-separated command. Getstr prefixes the command with a fresh GUID, sends it through
 * MESSendMessage, then reads and deletes the matching "<guid>_out" reply file. The reply's first
 * field must start with "Success", and the remaining fields are copied by position into out
 * parameters. If the helper is not listening, it is launched from the host's base folder and the
 * send is retried once after five seconds. Print commands also fill a label through CodeSoftPrint,
 * and a few methods answer locally without the helper.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using EG_Common;
using System.Collections;
using System.Collections.Generic;
using LabelManager2;


//作用: 这是一个可以通过COM访问的MES接口类


namespace MesService
{
    /// <summary>
    /// COM-visible class that forwards each call to the HG_MES1 helper process as a "[-]"-separated
    /// command string and reads the reply from a file named after a fresh GUID;
    /// ClassInterfaceType.None means callers reach it only through ICSharpinterface and ICSharpinterface2.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FCBBC9DD-7C27-496F-8FB9-12D8F14E6424")]
    public class Tools : ICSharpinterface2, ICSharpinterface
    {
        /// <summary>
        /// Entry point that takes a raw command string, where fields may be separated by "," or
        /// "[-]". It returns true only when the helper's reply starts with "Success". DataOut2
        /// always carries either the reply (with "[-]" turned back into ",") or the error text.
        /// </summary>
        public bool Getstr2(string _instr, out string oErrMessage, out string DataOut2)
        {
            // Crude single-caller gate: the loop always sleeps at least one second, even when
            // nothing is running, and then waits while another call holds the flag. The check and
            // the set are one atomic step, so only one thread takes the flag.
            // Cleared in the finally block, so every return path below releases the gate,
            // including the early returns and exceptions.
            do
            {
                Thread.Sleep(1000);
            }
            while (Interlocked.CompareExchange(ref _是否正在执行, 1, 0) > 0);
            // All outputs start empty, so a caller that reads them after an early failure sees
            // empty text rather than leftovers from an earlier call.
            oErrMessage = "";
            DataOut2 = "";
            // DataOut keeps the raw "[-]"-separated reply for the status test and the print
            // parsing. DataOut2 is what the caller and the closing log line see.
            string DataOut = "";
            try
            {
                //写操作日志
                WriteLogTools.WriteMessage("开始调用,参数:\"" + LogText(_instr) + "\"");

                // The GUID ties this request to its reply file, named "<guid>_out". Each call gets
                // its own GUID, so replies from different calls never overwrite each other.
                string guid_id = Guid.NewGuid().ToString();
                //发消息给服务器
                if (_SendMessage.Send_msg(guid_id + "[*]" + (_instr.Contains("[-]") ? _instr : _instr.Replace(",", "[-]")), out oErrMessage) == false)
                {
                    // Only this exact error text counts as "helper not running" and triggers a
                    // start-and-retry. Any other send failure returns at once with the helper
                    // untouched. If the send code ever changes this wording, the automatic start
                    // stops happening.
                    if (oErrMessage == "HG_MES1未运行!")
                    {
                        // The retry below reuses the same GUID, so the reply file name chosen
                        // above stays valid after the helper starts.
                        Open_HG_MES1();
                        // A fixed five-second wait gives the freshly started helper time to come
                        // up before the single retry. The code never checks whether the process is
                        // actually ready; if start-up takes longer, the retry fails.
                        Thread.Sleep(5000);
                        // The command is rebuilt with the same conversion as the first attempt. If
                        // only one copy is edited, the retry would send a different command than
                        // the first try.
                        if (_SendMessage.Send_msg(guid_id + "[*]" + (_instr.Contains("[-]") ? _instr : _instr.Replace(",", "[-]")), out oErrMessage) == false)
                        {
                            // On retry failure, both out strings hold the second send's error,
                            // which replaces the first one.
                            DataOut2 = oErrMessage;
                            return false;
                        }
                    }
                    else
                    {
                        // The send failure text is already in oErrMessage; DataOut2 carries it
                        // too, as on the retry failure above.
                        DataOut2 = oErrMessage;
                        return false;
                    }
                }
                //等待服务器运行完，读取服务器传回来的文件
                if (fileToString(guid_id + "_out", out DataOut, out oErrMessage) == false)
                {
                    // A missing reply file, a read error and a delete error all end here. The file
                    // error text becomes both the message and the returned data.
                    DataOut2 = oErrMessage;
                    return false;
                }
                // The helper replies with "[-]"-separated fields; COM callers of this method get
                // them back separated by commas instead.
                DataOut2 = DataOut.Replace("[-]", ",");
                // The status test runs on the raw reply. The "Success" prefix is the same in the
                // comma form, since only "[-]" was replaced.
                if (DataOut.StartsWith("Success") == false)
                {
                    // On a failure reply, the helper's own text, now with commas, is returned as
                    // the error message as well as the data.
                    oErrMessage = DataOut2;
                    return false;
                }
                // For the two print commands, a successful reply is not the end of the call. The
                // reply fields are turned into a label and printed here, and only the print result
                // decides the outcome.
                if ((_instr.StartsWith("PrintBarCode2") == true) || (_instr.StartsWith("PrintBarCode3") == true))
                {
                    //(Success,lbl,COLOR*SN*COMPANY,TABLET-AVH001*912B01180G8580001*1448将结果解析放到out2当中
                    #region"PrintBarCode2"
                    try
                    {
                        DataOut2 = "";
                        // Expected reply layout: [0]="Success", [1]=label path, [2]=variable names
                        // joined by "[*]", [3]=values joined by "[*]". For example,
                        // "Success[-]x.lbl[-]COLOR[*]SN[-]RED[*]123" gives COLOR=RED and SN=123.
                        string[] strs = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                        // strs[2] and strs[3] must exist. A reply with fewer than four fields
                        // throws here, and the catch below reports it as a failed print.
                        string[] Parm = strs[2].Split(new string[] { "[*]" }, StringSplitOptions.None);
                        string[] Value = strs[3].Split(new string[] { "[*]" }, StringSplitOptions.None);
                        // The default of 1 is always overwritten by one of the branches below,
                        // since the enclosing test admits only these two commands.
                        int PrintQty = 1;
                        // The print quantity is read back from the caller's own input, split on
                        // its own separator ("[-]" or ","), not from the reply.
                        string[] strs2 = _instr.Split(new string[] { _instr.Contains("[-]") ? "[-]" : "," }, StringSplitOptions.None);
                        // A missing or non-numeric quantity field makes the index or
                        // Convert.ToInt32 throw, which ends in the catch as a failed print. For
                        // example, "PrintBarCode2,SN1,3" is split on commas and gives a quantity
                        // of 3.
                        if (_instr.StartsWith("PrintBarCode2"))
                        {
                            // PrintBarCode2,<sn>,<qty>: the quantity is the third field.
                            PrintQty = Convert.ToInt32(strs2[2]);
                        }
                        else if (_instr.StartsWith("PrintBarCode3"))
                        {
                            // PrintBarCode3 input carries the quantity as the fifth field.
                            PrintQty = Convert.ToInt32(strs2[4]);
                        }

                        // Maps label variable names to the text to put in them. It is passed whole
                        // to PrintLabel with the label path and the quantity.
                        Hashtable hableVarts = new Hashtable();
                        // Each name pairs with the value at the same index. If there are fewer
                        // values than names, this throws an index error. A duplicate name makes
                        // Hashtable.Add throw. Both cases end in the catch as a failed print.
                        for (int tI = 0; tI < Parm.Length; tI++)
                        {
                            hableVarts.Add(Parm[tI], Value[tI]);
                        }
                        // A new CodeSoftPrint object is created for each call rather than kept in
                        // a field.
                        CodeSoftPrint mCodeSoftPrint = new CodeSoftPrint();
                        // strs[1] is the label file path from the reply, and only the boolean
                        // result of this call decides the outcome.
                        if (mCodeSoftPrint.PrintLabel(strs[1], hableVarts, PrintQty))
                        {
                            // On success the caller gets just "Success", not the reply fields,
                            // because DataOut2 is replaced here.
                            DataOut2 = "Success";
                            return true;
                        }
                        else
                        {
                            // A false print result carries no detail, so a fixed message is
                            // returned in both out strings.
                            oErrMessage = "标签打印不成功!";
                            DataOut2 = oErrMessage;
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        // The prefix marks errors thrown while parsing the reply or printing, as
                        // opposed to failure text sent back by the helper.
                        oErrMessage ="错误信息："+ e.Message;
                        DataOut2 =oErrMessage;
                        return false;
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                //写操作日志
                oErrMessage = e.Message;
                // This outer catch takes failures outside the print block. For example, a null
                // _instr passes LogText unchanged but makes the Contains call throw.
                DataOut2 = oErrMessage;
                return false;
            }
            finally
            {
                //写操作日志
                WriteLogTools.WriteMessage("调用结束,执行结果:\"" + DataOut2 + "\"\r\n");
                // Reopens the gate for the next waiting caller. Because this runs in finally, the
                // gate is released even when an exception is thrown.
                _是否正在执行 = 0 ;
            }
            // Reached for every successful command except the print commands, which return from
            // inside their own block.
            return true;
        }

        /// <summary>
        /// Core request/reply exchange used by all the typed methods. Unlike Getstr2, it passes
        /// _instr through unchanged (no comma conversion) and does not take the single-caller gate.
        /// It returns true only when the reply starts with "Success". On success, DataOut holds the
        /// raw "[-]"-separated reply, with field 0 being the status.
        /// </summary>
        private bool Getstr(string _instr, out string oErrMessage, out string DataOut)
        {
            // Outputs are cleared first so every return path leaves defined values. DataOut2 here
            // only feeds the closing log line and is never returned.
            oErrMessage = "";
            DataOut = "";
            string DataOut2 = "";
            try
            {
                //写操作日志
                WriteLogTools.WriteMessage("开始调用,参数:\"" + LogText(_instr) + "\"");

                // The GUID is joined to the command by "[*]" and also names the reply file read
                // below. The helper therefore writes to "<guid>_out" for this one request.
                string guid_id = Guid.NewGuid().ToString();
                //发消息给服务器
                if (_SendMessage.Send_msg(guid_id + "[*]" + _instr, out oErrMessage)==false)
                {
                    // Same start-and-retry rule as in Getstr2: an exact match on this message
                    // launches the helper once, waits five seconds, and resends with the same
                    // GUID.
                    if (oErrMessage == "HG_MES1未运行!")
                    {
                        Open_HG_MES1();
                        Thread.Sleep(5000);
                        if (_SendMessage.Send_msg(guid_id + "[*]" + _instr, out oErrMessage) == false)
                        {
                            // When the retry fails, oErrMessage holds the second send's error.
                            // DataOut2 stays empty, so the closing log line shows no result text.
                            return false ;
                        }
                    }
                    else
                    {
                        // Any other send error returns at once, and the closing log line again
                        // records an empty result.
                        return false ;
                    }
                }
                //等待服务器运行完，读取服务器传回来的文件
                if (fileToString(guid_id + "_out", out DataOut, out oErrMessage) == false)
                {
                    // The file error is copied only for the log line; oErrMessage already carries
                    // it back to the caller.
                    DataOut2 = oErrMessage;
                    return false;
                }
                // Any reply not starting with "Success" becomes the error message, so callers see
                // the helper's own failure text.
                if(DataOut.StartsWith("Success")==false )
                {
                    oErrMessage = DataOut;
                    DataOut2 = oErrMessage;
                    return false ;
                }
                // Only a successful call logs the full reply with all its fields.
                DataOut2 = DataOut;
            }
            catch (Exception e)
            {
                //写操作日志
                oErrMessage = e.Message;
                // An exception from any step above, including the start-of-call log write, lands
                // here and becomes the error message.
                DataOut2 = oErrMessage;
                return false;
            }
            finally
            {
                //写操作日志
                WriteLogTools.WriteMessage("调用结束,执行结果:\"" + DataOut2 + "\"\r\n");
            }
            return true;
        }
        //日志中隐藏密码
        private string LogText(string _instr)
        {
            // Null and empty input are returned as they are, so logging a null command does not
            // throw here.
            if (string.IsNullOrEmpty(_instr))
            {
                return _instr;
            }
            // When the input contains "[-]", that separator is used for splitting; otherwise it
            // falls back to commas. This matches both input styles that Getstr2 accepts.
            string sep = _instr.Contains("[-]") ? "[-]" : ",";
            // With StringSplitOptions.None, empty fields keep their positions, so the index below
            // still points at the password field.
            string[] parts = _instr.Split(new string[] { sep }, StringSplitOptions.None);
            // -1 means the command has no known password position, so the text is logged
            // unchanged.
            int idx = -1;
            // "CheckUserAndResourcePassed[-]user[-]res[-]pw" splits into four parts, with the
            // password at index 3.
            if (parts[0] == "CheckUserAndResourcePassed")
            {
                idx = 3;
            }
            else if (parts[0] == "SetStandardWeight")
            {
                // SetStandardWeight carries the password as its sixth part, index 5, after
                // barcode, max, min and user code.
                idx = 5;
            }
            // Indexes past the end leave the text as it is, so a short command is logged unmasked
            // rather than throwing.
            if (idx > 0 && idx < parts.Length)
            {
                // Only that one field is replaced, and the rest is logged as sent. For example,
                // "CheckUserAndResourcePassed,u,r,secret" is logged as
                // "CheckUserAndResourcePassed,u,r,******".
                parts[idx] = "******";
                // The text is rejoined with the separator it was split on, so the log keeps the
                // caller's own style.
                return string.Join(sep, parts);
            }
            return _instr;
        }
        /// <summary>
        /// Reads the helper's reply file and then deletes it. The file on D: is tried first. The C:
        /// copy is read only when the D: file is empty. If the D: file is missing, StreamReader
        /// throws and the call fails without trying C:.
        /// </summary>
        private bool fileToString(string _filename, out string strData, out string oErrMessage)
        {
            //读取服务器返回的文件
            oErrMessage = "";
            // strData starts empty, so a read that throws before any text arrives returns empty
            // data along with the error.
            strData = "";
            try
            {
                // The reply name is the request GUID plus "_out", under a fixed folder on D:.
                string text1_path = @"D:\HG_MesData_Pram\" + _filename;
                using (var sr = new StreamReader(text1_path))
                {
                    strData = sr.ReadToEnd();
                }
                // Only an empty D: file sends the read to the C: folder. In that case it is the C:
                // file that gets deleted, and the empty D: file stays.
                if (string.IsNullOrEmpty(strData) == true)
                {
                    text1_path = @"C:\HG_MesData_Pram\" + _filename;
                    using (var sr = new StreamReader(text1_path))
                    {
                        strData = sr.ReadToEnd();
                    }
                }
                // Deletes whichever path was read last, so a second call with the same name would
                // find no file. This is why each request uses a fresh GUID.
                File.Delete(text1_path);
            }
            catch (Exception e)
            {
                // Errors from either read or from the delete end here. If only the delete failed,
                // strData already holds the text, but false is returned.
                oErrMessage = e.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes text to a file under D:\HG_MesData_Pram as UTF-8 without a BOM, creating the
        /// folder when it does not exist and replacing any existing file. Returns the full path on
        /// success.
        /// </summary>
        private bool _生成文件(string _Text, string _filename, out string out_FilePath, out string oErrMessage)
        {

            // Both outputs start empty so that any failure returns no path.
            oErrMessage = "";
            out_FilePath = "";
            try
            {
                //创建保存的目录路径
                DirectoryInfo di = new DirectoryInfo(@"D:\HG_MesData_Pram");
                // The folder is created on demand. Creating an existing folder does not throw, so
                // the check only spares a call.
                if (di.Exists == false) di.Create();
                string text1_path = @"D:\HG_MesData_Pram\" + _filename;
                FileInfo fi1 = new FileInfo(text1_path);
                // The old file is removed first, and FileMode.Create below then makes a new one,
                // so no earlier content survives.
                if (fi1.Exists)
                    fi1.Delete();
                // 修改编码方式
                UTF8Encoding textEncoding = new UTF8Encoding(false);
                //创建文件
                FileStream fs1 = new FileStream(text1_path, FileMode.Create);
                //写文件
                using (StreamWriter sw = new StreamWriter(fs1, new UTF8Encoding(false)))
                {
                    // The inner catch reports write failures with the file name. The outer catch
                    // covers folder, delete and open errors with a generic prefix.
                    try
                    {
                        // Encoding to bytes and decoding back runs the text through UTF-8. Any
                        // unpaired surrogate is replaced here rather than failing at write time.
                        byte[] fileBytes = textEncoding.GetBytes(_Text);
                        string fileText = textEncoding.GetString(fileBytes);
                        sw.Write(fileText);
                        // The path is set only after the write returns, so a failed write leaves
                        // it empty.
                        out_FilePath = text1_path;
                    }
                    catch (Exception e)
                    {
                        oErrMessage = "生成" + _filename + "文件失败:" + e.Message;
                        return false;
                    }
                    finally
                    {
                        // Flush pushes buffered text to the file before the streams close, on both
                        // the success path and the failure path.
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                        fs1.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Folder, delete and open errors get this generic prefix without the file name.
                oErrMessage = "错误信息：" + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Launches HG_MES1.exe from the folder this library's app domain loaded from, with that
        /// folder as the working directory. It does not wait for the process to start, so callers
        /// add their own delay.
        /// </summary>
        private void Open_HG_MES1()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The executable is looked up relative to this directory. If it is not there,
            // Process.Start throws and the exception reaches the calling method's catch.
            string path = Thread.GetDomain().BaseDirectory;
            startInfo.WorkingDirectory = path;
            startInfo.FileName = "HG_MES1.exe";
            // The returned Process object is discarded; nothing here tracks or waits on the
            // started helper.
            Process.Start(startInfo);
        }
        #region"接口的具体实现"
        //2.1.1检查用户及站位校验密码是否合法
        public bool CheckUserAndResourcePassed(string _iUserCode, string iResCode, string _iPassWord, out string oErrMessage)
        {
            oErrMessage = "";
            // The password goes in as the fourth field, which is where LogText masks it before the
            // command is written to the log.
            string instr = "CheckUserAndResourcePassed[-]" + _iUserCode + "[-]" + iResCode + "[-]" + _iPassWord;
            string DataOut = "";
            // Only the status matters here, and the reply data is dropped; oErrMessage carries the
            // helper's text on failure.
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //2.1.2过站防呆检查
        public bool CheckRoutePassed(string iSN, string iResCode, out string oErrMessage)
        {
            oErrMessage = "";
            // Field order is SN then resource code, as the helper expects them.
            string instr = "CheckRoutePassed[-]" + iSN + "[-]" + iResCode;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        /// <summary>
        /// Pulls the first quoted value for a key out of flat JSON text by position, with no
        /// parser. For example, name "a" in {"a":"1"} gives "1". If the key is missing, IndexOf
        /// returns -1 and the next search runs from the start, so some other value can be returned.
        /// Non-string values are not handled.
        /// </summary>
        private string get_json(string iName, string iJson)
        {
            string a1 = "";
            // Only the first occurrence of the key is used, wherever it sits in the text.
            int idex = iJson.IndexOf("\"" + iName + "\":", 0);
            idex = iJson.IndexOf(":", idex);
            idex++;
            // Moves to the opening quote after the colon. For {"a": "1"}, the space after the
            // colon is skipped over.
            idex = iJson.IndexOf("\"", idex);
            idex++;
            // idex2 is the next quote after the value starts, so a value containing an escaped
            // quote is cut short there.
            int idex2 = iJson.IndexOf("\"", idex);
            // If no closing quote exists, idex2 is -1, the length is negative and Substring throws
            // out of this method.
            a1 = iJson.Substring(idex, idex2 - idex);
            return a1;
        }

        #region Phone
        //2.2.1根据序列码到MO_TSN里面获取T码数据
        public bool GetTsn(string iSN, out string oTSN, out string oFlag, out string oErrMessage)
        {
            // Outputs are reset before the call, so they read empty whenever false is returned.
            oTSN = "";
            oFlag = "";
            string instr = "GetTsn[-]" + iSN;
            string DataOut = "";

            // On success, reply field 1 holds the T code and field 2 the flag. A reply with fewer
            // fields throws IndexOutOfRange, and that exception is not caught here.
            if (Getstr(instr, out oErrMessage, out  DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oTSN = Data_s[1];
                oFlag = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        //2.2.2检查序列码是否存在MO_TSN中
        public bool CheckTsn(string iSN, out string oTSN, out string oFlag, out string oErrMessage)
        {
            oTSN = "";
            oFlag = "";
            string instr = "CheckTsn[-]" + iSN;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Same reply layout as GetTsn: field 1 is the T code and field 2 the flag.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oTSN = Data_s[1];
                oFlag = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        #region"通用OSN"
        //2.1.1.1根据序列码到Mo_Osn表里面获取Osn的值
        public bool Get_Osn(string iSN_TYPE, string iSN, out string oOSN, out string oFlag, out string oErrMessage)
        {
            oOSN = "";
            oFlag = "";
            // The SN type goes before the SN, so the helper reads them in that order.
            string instr = "Get_Osn[-]" + iSN_TYPE + "[-]" + iSN;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Field 1 is the OSN and field 2 the flag. A reply with fewer than three fields
                // throws out of this method uncaught.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oOSN = Data_s[1];
                oFlag = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        //2.1.2.1检查序列码是否存在Mo_Osn表中
        public bool Check_Osn(string iSN_TYPE, string iSN, out string oOSN, out string oFlag, out string oErrMessage)
        {
            oOSN = "";
            oFlag = "";
            string instr = "Check_Osn[-]" + iSN_TYPE + "[-]" + iSN;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Same layout as Get_Osn; only the command name differs.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oOSN = Data_s[1];
                oFlag = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        #region"WIFI"
        //2.3.1根据序列码获取WIFI、 BT、 W码数据
        public bool GetAddressRangeByMO(string iSN, out string oWIFI, out string oBT, out string oCode1, out string oCode2, out string oCode3, out string oFlag, out string oErrMessage)
        {
            oWIFI = "";
            oBT = "";
            oCode1 = "";
            oCode2 = "";
            oCode3 = "";
            oFlag = "";
            // A single argument is sent, so the helper receives
            // "<guid>[*]GetAddressRangeByMO[-]<sn>".
            string instr = "GetAddressRangeByMO[-]" + iSN;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Reply fields 1 to 6 map in order to WIFI, BT, Code1, Code2, Code3 and Flag.
                // Field 0 is the status.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oWIFI = Data_s[1];
                oBT = Data_s[2];
                oCode1 = Data_s[3];
                oCode2 = Data_s[4];
                oCode3 = Data_s[5];
                oFlag = Data_s[6];
            }
            else
            {
                return false;
            }
            return true;
        }
        //2.3.2检查序列码是否存在WIFI、 BT、 W码数据
        public bool CheckAddressRangeByMO(string iSN, out string oWIFI, out string oBT, out string oCode1, out string oCode2, out string oCode3, out string oFlag, out string oErrMessage)
        {
            oWIFI = "";
            oBT = "";
            oCode1 = "";
            oCode2 = "";
            oCode3 = "";
            oFlag = "";
            string instr = "CheckAddressRangeByMO[-]" + iSN;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Needs at least seven reply fields, in the same order as GetAddressRangeByMO.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oWIFI = Data_s[1];
                oBT = Data_s[2];
                oCode1 = Data_s[3];
                oCode2 = Data_s[4];
                oCode3 = Data_s[5];
                oFlag = Data_s[6];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        #region"IMEI/NTC/PSN"
        //2.3.1获取IMEI、 NTC以及PSN
        public bool GetMEIOrNetCodeRange(string iSN, string iIMEI, string iNetCode, out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN, out string oID1, out string oID2, out string oID3, out string oID4, out string oID5, out string oFlag, out string oErrMessage)
        {
            oIMEI1 = "";
            oIMEI2 = "";
            oMEID = "";
            oNetCode = "";
            oPSN = "";
            oID1 = "";
            oID2 = "";
            oID3 = "";
            oID4 = "";
            oID5 = "";
            oFlag = "";

            // Empty IMEI or net code values still keep their positions. An SN of "SN1" with both
            // empty sends "GetMEIOrNetCodeRange[-]SN1[-][-]".
            string instr = "GetMEIOrNetCodeRange[-]" + iSN + "[-]" + iIMEI + "[-]" + iNetCode;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Eleven values follow the status, in this fixed order. The helper's reply must
                // keep exactly this layout.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oIMEI1 = Data_s[1];
                oIMEI2 = Data_s[2];
                oMEID = Data_s[3];
                oNetCode = Data_s[4];
                oPSN = Data_s[5];
                oID1 = Data_s[6];
                oID2 = Data_s[7];
                oID3 = Data_s[8];
                oID4 = Data_s[9];
                oID5 = Data_s[10];
                oFlag = Data_s[11];
            }
            else
            {
                return false;
            }
            return true;

        }
        //2.3.2检查IMEI、 NTC以及PSN
        public bool CheckMEIOrNetCodeRange(string iSN, string iIMEI, string iNetCode, out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN, out string oID1, out string oID2, out string oID3, out string oID4, out string oID5, out string oFlag, out string oErrMessage)
        {
            oIMEI1 = "";
            oIMEI2 = "";
            oMEID = "";
            oNetCode = "";
            oPSN = "";
            oID1 = "";
            oID2 = "";
            oID3 = "";
            oID4 = "";
            oID5 = "";
            oFlag = "";

            string instr = "CheckMEIOrNetCodeRange[-]" + iSN + "[-]" + iIMEI + "[-]" + iNetCode;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Expects twelve fields, in the same order as GetMEIOrNetCodeRange.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oIMEI1 = Data_s[1];
                oIMEI2 = Data_s[2];
                oMEID = Data_s[3];
                oNetCode = Data_s[4];
                oPSN = Data_s[5];
                oID1 = Data_s[6];
                oID2 = Data_s[7];
                oID3 = Data_s[8];
                oID4 = Data_s[9];
                oID5 = Data_s[10];
                oFlag = Data_s[11];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        #region"获取机器所有地址信息"
        //2.3.3获取机器所有地址信息
        public bool GetMobileAllInfo(string iSN, out string oWIFI, out string oBT, out string oCode1, out string oCode2, out string oCode3, out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN, out string oID1, out string oID2, out string oID3, out string oID4, out string oID5, out string oErrMessage)
        {
            // All fifteen outputs are reset before the call, so a failed call returns them all
            // empty.
            oWIFI = "";
            oBT = "";
            oCode1 = "";
            oCode2 = "";
            oCode3 = "";
            oIMEI1 = "";
            oIMEI2 = "";
            oMEID = "";
            oNetCode = "";
            oPSN = "";
            oID1 = "";
            oID2 = "";
            oID3 = "";
            oID4 = "";
            oID5 = "";

            string instr = "GetMobileAllInfo[-]" + iSN;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Fifteen values follow the status; unlike the methods above, no flag field is
                // returned.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oWIFI = Data_s[1];
                oBT = Data_s[2];
                oCode1 = Data_s[3];
                oCode2 = Data_s[4];
                oCode3 = Data_s[5];
                oIMEI1 = Data_s[6];
                oIMEI2 = Data_s[7];
                oMEID = Data_s[8];
                oNetCode = Data_s[9];
                oPSN = Data_s[10];
                oID1 = Data_s[11];
                oID2 = Data_s[12];
                oID3 = Data_s[13];
                oID4 = Data_s[14];
                oID5 = Data_s[15];
            }
            else
            {
                return false;
            }
            return true;
        }

        #region"写入数据到MES"
        //2.4.1 写入TSN
        public bool SetTsnInfo(string iSN, string iFlag, string iTSN, out string oErrMessage)
        {
            // Arguments are inserted as they are. A value that itself contains "[-]" would add
            // fields and shift every field after it on the helper side.
            string instr = "SetTsnInfo[-]" + iSN + "[-]" + iFlag + "[-]" + iTSN;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //写入OSN信息
        public bool Set_OsnInfo(string iSN, string iFlag, string iOSN, out string oErrMessage)
        {
            // The flag comes before the OSN, in the same order as SetTsnInfo.
            string instr = "Set_OsnInfo[-]" + iSN + "[-]" + iFlag + "[-]" + iOSN;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //2.4.2 写入地址信息
        public bool SetAddressInfo(string iSN, string iFlag, string iWIFI, string iBT, string iCode1, string iCode2, string iCode3, out string oErrMessage)
        {
            // Seven fields follow the command name, in the order SN, flag, WIFI, BT and then the
            // three codes.
            string instr = "SetAddressInfo[-]" + iSN + "[-]" + iFlag + "[-]" + iWIFI + "[-]" + iBT + "[-]" + iCode1 + "[-]" + iCode2 + "[-]" + iCode3;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //2.4.3 写入IMEI
        public bool SetIMEIInfo(string iSN, string iFlag, string iIMEI, out string oErrMessage)
        {
            string instr = "SetIMEIInfo[-]" + iSN + "[-]" + iFlag + "[-]" + iIMEI;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //2.4.4 写入两个IMEI
        public bool SetIMEIInfo2(string iSN, string iFlag, string iIMEI, string iSSN, out string oErrMessage)
        {
            // Adds iSSN as a fifth field; the helper tells the two forms apart by command name.
            string instr = "SetIMEIInfo2[-]" + iSN + "[-]" + iFlag + "[-]" + iIMEI + "[-]" + iSSN;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //2.4.5 过站检测
        public bool SetMobileData(string iSN, string iResCode, string iOperator, string iResult, string iErrCode, string iTSMemo, out string oErrMessage)
        {
            oErrMessage = "";
            // Six fields follow the command name, with iTSMemo last.
            string instr = "SetMobileData[-]" + iSN + "[-]" + iResCode + "[-]" + iOperator + "[-]" + iResult + "[-]" + iErrCode + "[-]" + iTSMemo;

            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        public bool SetMobileData_2(string iSN, string iResCode, string iOperator, string iResult, string iErrCode, out string oErrMessage)
        {
            // Same layout as SetMobileData without the memo field, under its own command name.
            string instr = "SetMobileData_2[-]" + iSN + "[-]" + iResCode + "[-]" + iOperator + "[-]" + iResult + "[-]" + iErrCode;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }

        #endregion

        #endregion
        //2.5.1标准项目测试明细数据写入
        public bool SetTestDetail(string iSN, string iClass, string iSubClass1, string iSubClass2, string iSubClass3, string iMaxValue, string iMinValue, string iActualValue, string iValue1, string iValue2, string iValue3, string iTestResult, string iResCode, out string oErrMessage)
        {
            // Thirteen fields follow the command name in this fixed order, ending with the test
            // result and the resource code.
            string instr = "SetTestDetail[-]" + iSN + "[-]" + iClass + "[-]" + iSubClass1 + "[-]" + iSubClass2 + "[-]" + iSubClass3 + "[-]" + iMaxValue + "[-]" + iMinValue + "[-]" + iActualValue + "[-]" + iValue1 + "[-]" + iValue2 + "[-]" + iValue3 + "[-]" + iTestResult + "[-]" + iResCode;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //2.7.1获取RCard对应工单信息
        public bool GetRcardMOInfo(string iSN, string iResCode, out string oMoCode, out string oErrMessage)
        {
            oMoCode = "";
            string instr = "GetRcardMOInfo[-]" + iSN + "[-]" + iResCode;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Only field 1, the order code, is read; any later fields are ignored.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oMoCode = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        //2.7.2打印
        //打印
        public bool PrintBarCode(string _CustNo, string _Mo, string _Proco, string _BarCode, int _PrintQty, out string oErrMessage)
        {
            // Unlike PrintBarCode2, nothing is printed locally, and the outcome is only the
            // helper's status.
            string instr = "PrintBarCode[-]" + _CustNo + "[-]" + _Mo + "[-]" + _Proco + "[-]" + _BarCode + "[-]" + _PrintQty.ToString();
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        /// <summary>
        /// Prints through the typed path. The reply has the same layout as Getstr2's print block:
        /// label path, then names and values joined by "[*]". The quantity comes from the argument.
        /// </summary>
        public bool PrintBarCode2(string iSN, int _PrintQty, out string oErrMessage)
        {
            // The quantity travels in the command as text and is also passed directly to the local
            // print below.
            string instr = "PrintBarCode2[-]" + iSN + "[-]" + _PrintQty.ToString();
            string DataOut = "";
            // A helper failure returns before any printing, with the helper's message in
            // oErrMessage.
            bool mStatus = Getstr(instr, out oErrMessage, out DataOut);
            if (mStatus == false)
            {
                return false;
            }
            #region
            try
            {
                string[] strs = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // A reply with fewer than four fields makes this index throw, which is caught
                // below as a failed print.
                string[] Parm = strs[2].Split(new string[] { "[*]" }, StringSplitOptions.None);
                string[] Value = strs[3].Split(new string[] { "[*]" }, StringSplitOptions.None);
                Hashtable hableVarts = new Hashtable();
                for (int tI = 0; tI < Parm.Length; tI++)
                {
                    // A mismatch between name and value counts, or a repeated name, throws here
                    // and is reported as a failed print.
                    hableVarts.Add(Parm[tI], Value[tI]);
                }
                CodeSoftPrint mCodeSoftPrint = new CodeSoftPrint();
                if (mCodeSoftPrint.PrintLabel(strs[1], hableVarts, _PrintQty))
                {
                    return true;
                }
                // A false result from PrintLabel carries no detail, so a fixed message is
                // returned.
                oErrMessage = "标签打印不成功!";
                return false;
            }
            catch (Exception e)
            {
                oErrMessage = "错误信息："+e.Message;
                return false;
            }
            #endregion
        }
        //打印3
        public bool PrintBarCode3(string iPath, string iParmName, string iParmValue, int _PrintQty, out string oErrMessage)
        {
            // Works entirely locally: nothing is sent to the helper, and the label path, names and
            // values all come from the arguments.
            oErrMessage = "";
            try
            {
                // Names and values are split on "[-]" here, not on "[*]" as in the reply-driven
                // print paths. For example, "SN[-]COLOR" with "123[-]RED" gives SN=123 and
                // COLOR=RED.
                string[] Parm = iParmName.Split(new string[] { "[-]" }, StringSplitOptions.None);
                string[] Value = iParmValue.Split(new string[] { "[-]" }, StringSplitOptions.None);
                Hashtable hableVarts = new Hashtable();
                // Extra values are ignored. Fewer values than names, a repeated name, or a null
                // argument above all throw into the catch.
                for (int tI = 0; tI < Parm.Length; tI++)
                {
                    hableVarts.Add(Parm[tI], Value[tI]);
                }
                CodeSoftPrint mCodeSoftPrint = new CodeSoftPrint();
                if (mCodeSoftPrint.PrintLabel(iPath, hableVarts, _PrintQty))
                {
                    return true;
                }
                oErrMessage = "标签打印不成功!";
                return false;
            }
            catch (Exception e)
            {
                oErrMessage = "错误信息："+e.Message;
                return false;
            }
        }
        public bool SetPrintRecord(string iSN,string iOperator,out string oErrMessage)
        {
            // Only the status comes back; the SN and operator are sent in that order.
            string instr = "SetPrintRecord[-]" + iSN + "[-]" + iOperator;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);

        }
        //2.7.3产品设定信息更新
        public bool GetProductConfigInfo(string _Mo, out string _color, out string _SoftwareVersion, out string oErrMessage)
        {
            _color = "";
            _SoftwareVersion = "";
            string instr = "GetProductConfigInfo[-]" + _Mo;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Field 1 is the colour and field 2 the software version.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                _color = Data_s[1];
                _SoftwareVersion = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }

        #region "印度号码认证"
        //SLA_Parm
        public bool SetIMEISignature_Parm(string iSN, string iCpuId, string iEmmcId, string iProduct, out string oErrMessage)
        {

            string instr = "SetIMEISignature_Parm[-]" + iSN + "[-]" + iCpuId + "[-]" + iEmmcId + "[-]" + iProduct;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        public bool GetIMEISignature(string iSN, string iIMEI1, string cpuId, string emmcId, out string Signature, out string oErrMessage)
        {
            Signature = "";
            string instr = "GetIMEISignature[-]" + iSN + "[-]" + iIMEI1 + "[-]" + cpuId + "[-]" + emmcId;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // The signature is taken whole from field 1, so a signature containing "[-]" would
                // come back cut at that point.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                Signature = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }

        //CARD_CLIENT
        public bool SetCardapp_Parm(string iSN, string iIMEI1, string iClientData, out string oErrMessage)
        {
            // The client data is sent inline as the last field, so its text becomes part of the
            // command string.
            string instr = "SetCardapp_Parm[-]" + iSN + "[-]" + iIMEI1 + "[-]" + iClientData;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //IFAA_Parm
        //IFAA_CLIENT
        public bool SetIFAA_Parm(string iSN, string iIMEI1, string ifid, string iClientData, out string oErrMessage)
        {
            // Field order is SN, IMEI, ifid and then the client data.
            string instr = "SetIFAA_Parm[-]" + iSN + "[-]" + iIMEI1 + "[-]" + ifid + "[-]" + iClientData;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //FIDO_Parm
        //FIDO_CLIENT
        public bool SetFIDO_Parm(string iSN, string iIMEI1, string ifid, string iClientData, string iAaid, out string oErrMessage)
        {
            // The AAID goes last, after the client data, which is the only difference from
            // SetIFAA_Parm.
            string instr = "SetFIDO_Parm[-]" + iSN + "[-]" + iIMEI1 + "[-]" + ifid + "[-]" + iClientData + "[-]" + iAaid;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //Google_Key
        public bool GetGoogleKey(string iSN, string iIMEI1, out string XML, out string oErrMessage)
        {
            XML = "";
            string instr = "GetGoogleKey[-]" + iSN + "[-]" + iIMEI1;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // The XML text comes back inline in field 1 and is returned as a single string.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                XML = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        //IFAA_Key
        public bool GetIFAA_Key(string iSN, string iIMEI1, out string oIFAA, out string oErrMessage)
        {
            oIFAA = "";
            string instr = "GetIFAA_Key[-]" + iSN + "[-]" + iIMEI1;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Field 1 holds the IFAA value; other fields are ignored.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oIFAA = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        //FIDO_Key
        public bool GetFIDO_Key(string iSN, string iIMEI1, out string oFIDO, out string oErrMessage)
        {
            oFIDO = "";
            string instr = "GetFIDO_Key[-]" + iSN + "[-]" + iIMEI1;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Field 1 holds the FIDO value; other fields are ignored.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oFIDO = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion "印度号码认证"

        #region "欧盟Key"
        public bool UpdateMapSource(string iSN, string iOSVersion, string iHW, string iTzKey, string iCPUID, string iEMMC, string iUFSId, string iFPUId, string iFido_Data, string iIFAA_Data, out string oErrMessage)
        {

            // Ten fields follow the command name, in the order of the parameters.
            string instr = "UpdateMapSource[-]" + iSN + "[-]" + iOSVersion + "[-]" + iHW + "[-]" + iTzKey + "[-]" + iCPUID + "[-]" + iEMMC + "[-]" + iUFSId + "[-]" + iFPUId + "[-]" + iFido_Data + "[-]" + iIFAA_Data;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        public bool GetInfo(string iSN, out string oIMEIProtectionKey, out string oFidoKeyPath,
               out string oIFAAKeyPath, out string oAttestationKeyPath, out string oErrMessage)
        {
            oIMEIProtectionKey = "";
            oFidoKeyPath = "";
            oIFAAKeyPath = "";
            oAttestationKeyPath = "";
            string instr = "GetInfo[-]" + iSN;
            string DataOut = "";
            // mStatus holds Getstr's result, so the parse below runs only on a "Success" reply.
            bool mStatus = Getstr(instr, out oErrMessage, out DataOut);
            if (mStatus == true)
            {
                // Needs five fields: the protection key, then the FIDO, IFAA and attestation key
                // paths in fields 1 to 4.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oIMEIProtectionKey = Data_s[1];
                oFidoKeyPath = Data_s[2];
                oIFAAKeyPath = Data_s[3];
                oAttestationKeyPath = Data_s[4];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion "欧盟Key"
        //测试日志
        public bool TestLog(string iLogFile, string iErrorCode, out string oErrMessage)
        {
            // The log file path and error code are sent as plain fields; only the status is
            // returned.
            string instr = "TestLog[-]" + iLogFile + "[-]" + iErrorCode;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //写入ICCID
        public bool Set_ICCID(string iSN, string iICCID, out string oErrMessage)
        {
            string instr = "Set_ICCID[-]" + iSN + "[-]" + iICCID;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        #region"电池BatteryID"
        public bool SetBatteryID(string iSN, string iBatteryID, out string oErrMessage)
        {
            string instr = "SetBatteryID[-]" + iSN + "[-]" + iBatteryID;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        public bool GetBatteryID(string iSN, out string oBatteryID, out string oErrMessage)
        {
            oBatteryID = "";
            string instr = "GetBatteryID[-]" + iSN;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Field 1 is the battery ID; the reply must have at least two fields.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oBatteryID = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion"电池BatteryID"
        #region "CPUID"
        public bool SetChipid(string iSN, string iChipid, out string oErrMessage)
        {
            string instr = "SetChipid[-]" + iSN + "[-]" + iChipid;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        public bool GetChipid(string iSN, out string oChipid, out string oErrMessage)
        {
            oChipid = "";
            string instr = "GetChipid[-]" + iSN;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is the chip ID; the reply must have at least two fields.
                oChipid = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion "CPUID"
        #region "测试工站对应型号查询"
        public bool GetModel_LeiDiao(out string oModel, out string oPRE_STR, out string oSN_GuiZe, out string oMotherSN_GuiZe, out string oErrMessage)
        {
            oModel = "";
            oPRE_STR = "";
            oSN_GuiZe = "";
            oMotherSN_GuiZe = "";
            // A command with no arguments is sent as the bare name, so the helper receives
            // "<guid>[*]GetModel_LeiDiao".
            string instr = "GetModel_LeiDiao";
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Four values follow the status: model, prefix, SN rule and mother-board SN rule.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oModel = Data_s[1];
                oPRE_STR = Data_s[2];
                oSN_GuiZe = Data_s[3];
                oMotherSN_GuiZe = Data_s[4];
            }
            else
            {
                return false;
            }
            return true;
        }
        //生成类电IMEI
        public bool GetSN_LeiDiao(string iMachine_NO, string iModel, string iPRE_STR, int iQty, string iLineNo, out string oMother_SN, out string oSN, out string oErrMessage)
        {
            oMother_SN = "";
            oSN = "";
            // The integer quantity is written as decimal text, so 10 is sent as "10".
            string instr = "GetSN_LeiDiao[-]" + iMachine_NO + "[-]" + iModel + "[-]" + iPRE_STR + "[-]" + iQty.ToString() + "[-]" + iLineNo;
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is the mother SN and field 2 the SN.
                oMother_SN = Data_s[1];
                oSN = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        //雷雕绑定主板SN与整机SN, 整机SN用逗号隔开放在一个字段里
        public bool SetLeiDiao_SN(string iMother_SN, string[] iSN_Array, string iMachine_NO, string iLine_NO, string iPram1, string iPram2, out string oErrMessage)
        {
            // The SN array is joined with commas into one field, so ["A","B"] is sent as "A,B". A
            // null array makes string.Join throw before Getstr runs, and that exception reaches
            // the caller.
            string instr = "SetLeiDiao_SN[-]" + iMother_SN + "[-]" + string.Join(",", iSN_Array) + "[-]" + iMachine_NO + "[-]" + iLine_NO + "[-]" + iPram1 + "[-]" + iPram2;
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        //获取雷雕任务信息
        public bool Get_LeiDiao_TaskInfo(out string oTask_No, out string oModel, out string oBatch_No, out string oTask_Info, out string oErrMessage)
        {
            oTask_No = "";
            oModel = "";
            oBatch_No = "";
            oTask_Info = "";
            string instr = "Get_LeiDiao_TaskInfo";
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Four values follow the status: task number, model, batch number and task
                // information.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oTask_No = Data_s[1];
                oModel = Data_s[2];
                oBatch_No = Data_s[3];
                oTask_Info = Data_s[4];
            }
            else
            {
                return false;
            }
            return true;
        }
        //雷雕取SN及IMEI
        public bool Get_LeiDiao_SN_IMEI(string iTask_No, string iModel, string iBatch_No, string iLineNo, int iQty, out string oSN, out string oIMEI, out string oErrMessage)
        {
            oSN = "";
            oIMEI = "";
            string instr = "Get_LeiDiao_SN_IMEI[-]" + iTask_No + "[-]" + iModel + "[-]" + iBatch_No + "[-]" + iLineNo + "[-]" + iQty.ToString();
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                // Field 1 is the SN and field 2 the IMEI.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oSN = Data_s[1];
                oIMEI = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        //根据参数取雷雕数据
        public bool GetLaserData(string iTask_No, string iModel, string iBatch_No, string iLineNo, int iQty, out string jsonData, out string oErrMessage)
        {
            jsonData = "";
            string instr = "GetLaserData[-]" + iTask_No + "[-]" + iModel + "[-]" + iBatch_No + "[-]" + iLineNo + "[-]" + iQty.ToString();
            string DataOut = "";

            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // The JSON text in field 1 is returned as received, without parsing.
                jsonData = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion "测试工站对应型号查询"
        //根据IMEI查询SN
        public bool GetSnByImei(string iIMEI1, out string oSN, out string oErrMessage)
        {
            oErrMessage = "";
            oSN = "";
            // When hMes is non-zero, the IMEI is echoed back as the SN without contacting the
            // helper. hMes starts at 0 and nothing in this class changes it.
            if (hMes != 0)//走仿真,数据查询直接传回去数据
            {
                oSN = iIMEI1;
                return true;
            }
            string instr = "GetSnByImei[-]" + iIMEI1;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oSN = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }

        ///由于客户端配置文件头部的文件名，和PDL程序中希望的文件名不匹配，故添加这个存在本配置文件头部的接口
        public bool GetInfo_2(string iNO,string iSN, out string oIMEIProtectionKey, out string oFidoKeyPath,
              out string oIFAAKeyPath, out string oAttestationKeyPath, out string oErrMessage)
        {
            oIMEIProtectionKey = "";
            oFidoKeyPath = "";
            oIFAAKeyPath = "";
            oAttestationKeyPath = "";
            // iNO is sent before the SN; apart from that field, the reply is handled as in
            // GetInfo.
            string instr = "GetInfo_2[-]"+iNO+"[-]" + iSN;
            string DataOut = "";
            bool mStatus = Getstr(instr, out oErrMessage, out DataOut);
            if (mStatus == true)
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oIMEIProtectionKey = Data_s[1];
                oFidoKeyPath = Data_s[2];
                oIFAAKeyPath = Data_s[3];
                oAttestationKeyPath = Data_s[4];
            }
            else
            {
                return false;
            }
            return true;
        }

        #region "SLA"
        public bool SLA_Challenge(string clientId, string flashToken, out string encryptData, out string oMsg)
        {
            oMsg = "";
            encryptData = "";
            string instr = "SLA_Challenge[-]" + clientId + "[-]" + flashToken;
            string DataOut = "";

            // Errors come back in oMsg rather than oErrMessage, but Getstr fills it the same way.
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                encryptData = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }

        #endregion "SLA"
        #region"PhoneServer"
        //根据CPUID查询SN
        public bool GetSn_From_Cpuid(string iCpuid, string iImagePath, out string oSN, out string oMsg)
        {
            oMsg = "";
            oSN = "";
            // The image path is sent with the CPU ID, and field 1 of the reply is the SN.
            string instr = "GetSn_From_Cpuid[-]" + iCpuid + "[-]" + iImagePath;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oSN = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        public bool CheckPDL_FileName(string iSN, string iImagePath, out string oMsg)
        {
            oMsg = "";
            // Only the status is returned; a failure reply's text comes back in oMsg.
            string instr = "CheckPDL_FileName[-]" + iSN + "[-]" + iImagePath;
            string DataOut = "";

            return Getstr(instr, out oMsg, out DataOut);
        }
        #endregion "PhoneServer"



        #region"PCBT检查要刷入3个文件"
        public bool CheckChecksumfile(string iBarcode, string iChecksum_path, out string oMsg)
        {
            oMsg = "";
            // The barcode and checksum file path are sent as they are; the helper's status is the
            // whole result.
            string instr = "CheckChecksumfile[-]" + iBarcode + "[-]" + iChecksum_path;
            string DataOut = "";

            return Getstr(instr, out oMsg, out DataOut);
        }



        #endregion



        public bool SetProductWeight(string Barcode, double WeightValue, out string oMsg)
        {
            oMsg = "";
            // The weight is formatted with the current culture. On a system that uses a comma as
            // the decimal separator, this sends "1,5" rather than "1.5".
            string instr = "SetProductWeight[-]" + Barcode + "[-]" + WeightValue.ToString();
            string DataOut = "";
            return Getstr(instr, out oMsg, out DataOut);


        }
        #region"Key化"
        public bool SetWidevinePram(string iSN, string iWidevinePram, out string oMsg)
        {
            oMsg = "";
            // The parameter text is sent inline as the last field.
            string instr = "SetWidevinePram[-]" + iSN + "[-]" + iWidevinePram;
            string DataOut = "";
            return Getstr(instr, out oMsg, out DataOut);
        }

        public bool GetWidevineKey(string iSN, out string oWidevineKey_Path, out string oMsg)
        {
            oMsg = "";
            oWidevineKey_Path = "";
            string instr = "GetWidevineKey[-]" + iSN;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is the key path; other fields are ignored.
                oWidevineKey_Path = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 获取工厂代号、
        public bool getFactroy(out string oFactoryID,out string oMsg)
        {
            oMsg = "";
            oFactoryID = "";
            // No arguments are sent, and field 1 of the reply is the factory ID.
            string instr = "getFactroy";
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oFactoryID = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// 条码的更换部分，读取PDL路径，返回给PDL二次刷新所需的标准路径文件
        /// </summary>
        public bool readXMtxt(string iPath,out string oMsg)
        {
            oMsg = "";
            string instr = "readXMtxt[-]"+iPath;
            string DataOut = "";
            // Only the status is returned; the reply's other fields are not passed back to the
            // caller.
            return Getstr(instr, out oMsg, out DataOut);
        }
        //根据IMEI查询LSN
        public bool GetLSNByIMEI(string iIMEI, out string oLSN, out string oMsg)
        {
            oMsg = "";
            oLSN = "";
            string DataOut = "";
            string instr = "GetLSNByIMEI[-]" + iIMEI;
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is the LSN; other fields are ignored.
                oLSN = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        //插入IMEI与LSN
        public bool SetLSNByIMEI(string iIMEI, string iLSN, out string oMsg)
        {
            oMsg = "";
            string DataOut = "";
            // IMEI goes first and LSN second, in the same order as the parameters.
            string instr = "SetLSNByIMEI[-]" + iIMEI + "[-]" + iLSN;
            return Getstr(instr, out oMsg, out DataOut);
        }







        public bool SetStandardWeight(string Barcode, double MaxValue, double MinValue,string _iUserCode,string _iPassWord,string iResCode, out string oMsg)
        {
            oMsg = "";
            // The max and min values are formatted with the current culture. The password sits at
            // field 5, which LogText masks; if fields are added before it, the mask misses.
            string instr = "SetStandardWeight[-]" + Barcode + "[-]" + MaxValue + "[-]" + MinValue + "[-]" + _iUserCode + "[-]" + _iPassWord + "[-]" + iResCode;
            string DataOut = "";
            return Getstr(instr, out oMsg, out DataOut);


        }
        public bool Set_NordeVex_Mac(string _Mac,string _PROC_ID,string _CheckResult,string _iUserCode, out string oMsg)
        {
            oMsg = "";
            // Four fields follow the command name, with the user code last.
            string instr = "Set_NordeVex_Mac[-]" + _Mac + "[-]" + _PROC_ID + "[-]" + _CheckResult + "[-]" + _iUserCode;
            string DataOut = "";
            return Getstr(instr, out oMsg, out DataOut);


        }
        //上传下载的时候  需要知道JSON明细
        public bool GetPrdInfo(string iSN, string iResCode, out string oJsonData, out string oMsg)
        {

            oMsg = "";
            oJsonData = "";
            string instr = "GetPrdInfo" + "[-]" + iSN + "[-]" + iResCode;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 holds the JSON detail text, returned without parsing.
                oJsonData = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }
        public bool SetTestDetail(string iSN, string iResCode, string iItem, string iData, out string oMsg)
        {
            oMsg = "";
            // The command name SetTestDetail2 distinguishes this overload from the longer
            // SetTestDetail on the helper side.
            string instr = "SetTestDetail2[-]" + iSN + "[-]" + iResCode + "[-]" + iItem + "[-]" + iData;
            string DataOut = "";
            return Getstr(instr, out oMsg, out DataOut);
        }
        public bool GetTestDetail(string iSN, string iResCode, string iItem, out string oData, out string oMsg)
        {
            oMsg = "";
            oData = "";
            string instr = "GetTestDetail" + "[-]" + iSN + "[-]" + iResCode + "[-]" + iItem;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 holds the stored data for the given SN, resource and item.
                oData = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }


        public bool SetKeyParts(string iSN, string iResCode, string iJsondata, out string oMsg)
        {
            oMsg = "";
            // The JSON data is sent inline as the last field.
            string instr = "SetKeyParts" + "[-]" + iSN + "[-]" + iResCode + "[-]" + iJsondata;
            string DataOut = "";
            return Getstr(instr, out oMsg, out DataOut);
        }


        public bool ReelUpdateQty(string ReelID, int CheckQty, out string oMsg)
        {
            oMsg = "";

            // The integer count is concatenated as decimal text, so 25 is sent as "25".
            string instr = "ReelUpdateQty[-]" + ReelID + "[-]" + CheckQty;
            string DataOut = "";

            return Getstr(instr, out oMsg, out DataOut);

        }

        /// <summary>
        /// Parses locally with no helper call. The SN is the last ";"-separated part, trimmed. For
        /// example, "A;B; 123 " gives "123". Input without a ";" is rejected.
        /// </summary>
        public bool GetSN_From_QR(string iQR, out string oSN, out string oMsg)
        {
            oMsg = "";
            oSN = "";

            try
            {
                // Splits on ";". For example, "A;B; 123 " gives the three parts "A", "B" and " 123
                // ".
                string[] buf = iQR.Split(';');
                // Text without ";" gives one part and is rejected. "A;" passes the check but
                // returns an empty SN after Trim.
                if (buf.Length >= 2)
                {
                    oSN = buf[buf.Length - 1].Trim();
                }
                else
                {
                    oMsg = "扫入的条码格式不对！";
                    return false;
                }
            }
            catch (Exception e)
            {
                // Only a null iQR reaches here, because Split throws on null and nothing else in
                // the try can throw.
                oMsg = e.Message;
                return false;
            }

            return true;
        }
        #region"射频线损测试"
        public bool AddLineLossCheck(string parFixture, string parPcID, string RfLine,string  Instrument,string parFilePath, out string retMessage)
        {
            retMessage = "";
            // Five fields follow the command name, ending with the file path.
            string instr = "AddLineLossCheck" + "[-]" + parFixture + "[-]" + parPcID + "[-]" + RfLine + "[-]" + Instrument + "[-]" + parFilePath;
            string DataOut = "";
            return Getstr(instr, out retMessage, out DataOut);



        }
        public bool GetLineLossState(string parFixture, out string retLineLossState,out string retMessage)
        {
            retMessage = "";
            retLineLossState = "";
            // The trailing "[-]" sends an extra empty field, so the helper receives a command with
            // an empty last field.
            string instr = "GetLineLossState" + "[-]" +parFixture+ "[-]" ;
            string DataOut = "";
            if (Getstr(instr, out retMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is the line-loss state.
                retLineLossState = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }


        public bool CheckEquipmentUseQty(string SFC, string parEquipmentNo, out string retMessage)
        {
            retMessage = "";

            // Like GetLineLossState, it ends with "[-]", so the helper receives an empty last
            // field.
            string instr = "CheckEquipmentUseQty" + "[-]" + SFC + "[-]" + parEquipmentNo + "[-]";
            string DataOut = "";
            return Getstr(instr, out retMessage, out DataOut);
        }

        public bool GetLineLossFile(string parFixture,out string retLineLossFilePath, out string retMessage)
        {
            retMessage = "";
            retLineLossFilePath = "";
            string instr = "GetLineLossFile" + "[-]" + parFixture + "[-]";
            string DataOut = "";
            if (Getstr(instr, out retMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is the line-loss file path; the command also carries a trailing empty
                // field.
                retLineLossFilePath = Data_s[1];
            }
            else
            {
                return false;
            }
            return true;
        }

        #endregion
        //组件是否注册可用, 本地直接返回
        public string ShowMessage()
        {
            // Returns fixed text without contacting the helper, so it shows only that the COM
            // object can be created and called.
            return "MesService组件运行正常!";
        }
        #region"物料及工单查询"
        //根据PPID查询物料信息
        public bool GetMtlInfoByPPID(string iPPID, out string opartNo, out string oVendorCode, out string oLotNo, out string oDateCode, out string oQty, out string oCustPartNo, out string oPO, out string oMsg)
        {
            opartNo = "";
            oVendorCode = "";
            oLotNo = "";
            oDateCode = "";
            oQty = "";
            oCustPartNo = "";
            oPO = "";
            string instr = "GetMtlInfoByPPID[-]" + iPPID;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                // Eight fields are needed, with the part number in field 1 and the PO in field 7.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                opartNo = Data_s[1];
                oVendorCode = Data_s[2];
                oLotNo = Data_s[3];
                oDateCode = Data_s[4];
                oQty = Data_s[5];
                oCustPartNo = Data_s[6];
                oPO = Data_s[7];
            }
            else
            {
                return false;
            }
            return true;
        }
        //根据PCBA SN查询过站线体及投入时间
        public bool GetPassMoM(string iPcbaSN, out string oprdLineNo, out string oinDTime, out string oMsg)
        {
            oprdLineNo = "";
            oinDTime = "";
            string instr = "GetPassMoM[-]" + iPcbaSN;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                // Field 1 is the line number and field 2 the input time.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oprdLineNo = Data_s[1];
                oinDTime = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        //根据PCBA、位置查询物料信息
        public bool GetMtlInfoByPrdSNAndLocation(string iPcbaSN, string iLocation, out string oPPID, out string opartNo, out string oVendorCode, out string oLotNo, out string oDateCode, out string oQty, out string oCustPartNo, out string oPO, out string oMsg)
        {
            oPPID = "";
            opartNo = "";
            oVendorCode = "";
            oLotNo = "";
            oDateCode = "";
            oQty = "";
            oCustPartNo = "";
            oPO = "";
            string instr = "GetMtlInfoByPrdSNAndLocation[-]" + iPcbaSN + "[-]" + iLocation;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                // Nine fields are needed: this layout has the PPID in field 1, which shifts the
                // other values up by one compared with GetMtlInfoByPPID.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oPPID = Data_s[1];
                opartNo = Data_s[2];
                oVendorCode = Data_s[3];
                oLotNo = Data_s[4];
                oDateCode = Data_s[5];
                oQty = Data_s[6];
                oCustPartNo = Data_s[7];
                oPO = Data_s[8];
            }
            else
            {
                return false;
            }
            return true;
        }
        //根据PCBA SN返回工单及机种
        public bool GetPassMoModel(string iPcbaSN, out string oMo, out string oModel, out string oMsg)
        {
            oMo = "";
            oModel = "";
            string instr = "GetPassMoModel[-]" + iPcbaSN;
            string DataOut = "";
            if (Getstr(instr, out oMsg, out DataOut))
            {
                // Field 1 is the order and field 2 the model.
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                oMo = Data_s[1];
                oModel = Data_s[2];
            }
            else
            {
                return false;
            }
            return true;
        }
        //根据大板SN取小板SN, 小板SN用逗号隔开
        public bool GetSnArrayByBigBoardSN(string BigBoardSN, out string[] SnArray, out string oErrMessage)
        {
            // Starts as an empty array, not null, so a failed call still returns a usable array.
            SnArray = new string[0];
            string instr = "GetSnArrayByBigBoardSN[-]" + BigBoardSN;
            string DataOut = "";
            if (Getstr(instr, out oErrMessage, out DataOut))
            {
                string[] Data_s = DataOut.Split(new string[] { "[-]" }, StringSplitOptions.None);
                // Field 1 is split on commas, so "A,B" gives two SNs. An empty field gives one
                // empty SN, not an empty array.
                SnArray = Data_s[1].Split(',');
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        //检查MI Boot二维码
        public bool Check_MiBootQR(string[] iQRList, string iSN, out string oErrMessage)
        {
            // Each QR code becomes its own field after the SN, so the field count follows the list
            // length; an empty list sends just the SN.
            string instr = "Check_MiBootQR[-]" + iSN;
            // A null list throws here, outside Getstr, so the exception reaches the caller.
            foreach (string QR in iQRList)
            {
                instr += "[-]" + QR;
            }
            string DataOut = "";
            return Getstr(instr, out oErrMessage, out DataOut);
        }
        #endregion

        private HG_MESInfo_In _HG_MESInfo = new HG_MESInfo_In();
        /// <summary>
        /// One sender is shared by all calls on this instance. MESSendMessage keeps no per-call
        /// fields, so reusing it between calls is fine.
        /// </summary>
        private MESSendMessage _SendMessage = new MESSendMessage();
        /// <summary>
        /// Non-zero while Getstr2 is running. Only Getstr2 reads or sets it; Getstr ignores it.
        /// </summary>
        private int _是否正在执行 = 0;
        /// <summary>
        /// Read only by GetSnByImei.
        /// </summary>
        private int hMes = 0;
        private double HQ_Weight_Max = 0d;
        private double HQ_Weight_Min = 0d;
        private double HQ_WeightValue = 0d;

        /// <summary>
        /// COM creation needs a public parameterless constructor, and the field initializers above
        /// do all the setup.
        /// </summary>
        public Tools()
        {
        }
    }
};
