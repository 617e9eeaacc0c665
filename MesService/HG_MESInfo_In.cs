/*
 * Reads and writes key values in an INI file at a fixed path on drive C through the Windows
 * kernel32 profile-string functions. CreateFile makes an empty file there when none exists.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace MesService
{
    public class HG_MESInfo_In
    {
        //需要读写的ini文件的路径
        public string path = @"C:\HG_MESInfo.ini";

        #region 操作ini文件

        //声明写INI文件的API函数
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        //声明读INI文件的API函数
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);  

        /// <summary>
        /// 写值
        /// </summary>
        public void setInfo(string Section, string Key, string Value)
        {
            // The Windows API adds the section or key as needed when it writes.
            WritePrivateProfileString(Section, Key, Value, path);
        }

        /// <summary>
        /// 读值
        /// </summary>
        public string getInfo(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(500);
            // A missing key yields the empty default, and values longer than the 500-character
            // buffer are cut off.
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, path);
            return temp.ToString();
        }

        /// <summary>
        /// 检查文件是否存在
        /// </summary>
        public bool ExistINIFile()
        {
            return File.Exists(path);
        }
        #endregion


        #region 创建文件

        /// <summary>
        /// 创建文件
        /// </summary>
        public void CreateFile()
        {
            try
            {
                if (!ExistINIFile())
                {
                    // The file is created empty; closing the writer also closes the stream.
                    FileStream fs = new FileStream(path, FileMode.Create);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Close();
                }

            }
            catch (Exception ex)
            {
                // The exception is rethrown to the caller unchanged in type.
                throw ex;
            }

        }
        #endregion
    }

}
