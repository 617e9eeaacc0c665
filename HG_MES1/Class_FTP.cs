using System;
using System.IO;
using System.Net;
using HG_MES1.Properties;

namespace HG_MES1
{
    /// <summary>
    /// FTP上传: 服务器、端口、用户、密码、根目录取自HG_MES1的设置
    /// </summary>
    class Class_FTP
    {
        /// <summary>
        /// 上传程序包: 存放在 根目录/客户/客户编号/工序号/料号/文件名, 目录不存在时创建
        /// </summary>
        /// <param name="_本地文件">本地文件全路径</param>
        /// <param name="_FTP路径">上传后的FTP路径</param>
        public bool _上传程序包(string _客户, string _客户编号, string _工序号, string _料号, string _本地文件, string _文件名, out string _FTP路径, out string oErrMessage)
        {
            _FTP路径 = "";
            oErrMessage = "";
            try
            {
                string url = "ftp://" + Settings.Default.FTP_Host + ":" + Settings.Default.FTP_Port;
                foreach (string dir in new string[] { Settings.Default.FTP_Root, _客户, _客户编号, _工序号, _料号 })
                {
                    url = url + "/" + dir;
                    try
                    {
                        _FTP请求(url, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
                    }
                    catch (WebException)
                    {
                        //目录已存在
                    }
                }
                url = url + "/" + _文件名;
                byte[] data = File.ReadAllBytes(_本地文件);
                FtpWebRequest req = _FTP请求(url, WebRequestMethods.Ftp.UploadFile);
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(data, 0, data.Length);
                }
                req.GetResponse().Close();
                _FTP路径 = url;
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }

        private FtpWebRequest _FTP请求(string url, string method)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(url);
            req.Credentials = new NetworkCredential(Settings.Default.FTP_User, Settings.Default.FTP_PassWord);
            req.Method = method;
            req.UseBinary = true;
            return req;
        }
    }
}
