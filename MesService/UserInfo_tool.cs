/*
 * Reads and writes settings in ULP_Config.ini through the Win32 profile-string functions of
 * kernel32. Every write goes to the copy beside the executable (path), while reads try that copy
 * first and fall back to the fixed System32 copy (path2). ExistINIFile and CreateFile act on path
 * alone, so a missing file there can be created empty before settings are written.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Data.SqlClient;

namespace MesService
{
    public class UserInfo_tool
    {

        /// <summary>
        /// Only getInfo reads this file, and only after path gives nothing for the key.
        /// </summary>
        public string path2 = @"C:\Windows\System32\ULP_Config.ini";
        
        //初始化,设置ULP_Config配置文件在exe同目录下    
        public string path = System.AppDomain.CurrentDomain.BaseDirectory + "ULP_Config.ini";

        //声明INI文件的写操作函数 WritePrivateProfileString()   
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        //声明INI文件的读操作函数 GetPrivateProfileString()   
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        //写ini文件   
        public void setInfo(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        public void setInfo_ULP_Config(string Section, string Key, string Value)
        {
            // Writes to the same file as setInfo; path2 is never written.
            WritePrivateProfileString(Section, Key, Value, path);
        }

        //读ini文件   
        public string getInfo(string Section, string Key)
        {
            // Values longer than 499 characters come back cut short, since the 500-character
            // buffer also holds the terminating null.
            StringBuilder temp = new StringBuilder(500);
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, path);
            // A key missing in the executable's directory file, or present with an empty value,
            // falls back to the second path.
            if (string.IsNullOrEmpty(temp.ToString()))
            {
                //如果在当前目录下找不到 则去指定系统目录下 查找
                i = GetPrivateProfileString(Section, Key, "", temp, 500, path2);
            }

            // Empty when neither file has the key, because both reads pass an empty default.
            return temp.ToString();
        }

        public bool ExistINIFile()
        {
            return File.Exists(path);
        }

        public void CreateFile()
        {
            try
            {
                if (!(this.ExistINIFile()))
                {
                    // Created at path, the file that ExistINIFile checks.
                    FileStream fs = new FileStream(path, FileMode.Create);
                    // Closing the writer also closes the stream, leaving a zero-byte file.
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Close();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

    }
}
