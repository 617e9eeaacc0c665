/*
 * Stores and reads string values by section and key in an INI file through the Windows
 * profile-string functions of kernel32, so it runs only on Windows. Most members use the file
 * named by path; getInfo_C reads a fixed file on drive C instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace MesService
{
    public class HGUserInfo
    {
        /// <summary>
        /// The application base directory ends with a separator, so the file sits next to the
        /// executable. The field is public and can be changed before the other methods are called.
        /// </summary>
        public string path = AppDomain.CurrentDomain.BaseDirectory + @"HGuserInfo.ini";//INI文件名 

        //声明INI文件的写操作函数 WritePrivateProfileString（）
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        //声明INI文件的读操作函数 GetPrivateProfileString（） 
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写操作INI文件方法
        /// </summary>
        /// <param name="Section">ini文件中标记组名</param>
        /// <param name="Key">ini文件中的标记项名</param>
        /// <param name="Value">标记项的值</param>
        public void setInfo(string Section, string Key, string Value)
        {
            // The return value of the write is not checked.
            WritePrivateProfileString(Section, Key, Value, path);
        }

        /// <summary>
        /// 读操作INI文件方法
        /// </summary>
        /// <param name="Section">ini文件中标记组名</param>
        /// <param name="Key">ini文件中的标记项名</param>
        /// <returns>string</returns>
        public string getInfo(string Section, string Key)
        {
            // Reads into a 500-character buffer, so longer values are cut. A missing file, section
            // or key gives the empty default.
            StringBuilder temp = new StringBuilder(500);
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, path);
            return temp.ToString();
        }

        /// <summary>
        /// 判断INI文件是否存在 
        /// </summary>
        /// <returns></returns>
        public bool ExistINIFile()
        {

            return File.Exists(path);
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        public void CreateFile()
        {
            try
            {
                // Creates an empty file only when none exists; an existing file is left untouched.
                if (!ExistINIFile())
                {
                    // Created at path, the file that ExistINIFile checks.
                    FileStream fs = new FileStream(path, FileMode.Create);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string getInfo_C(string Section, string Key)
        {
            // This local path hides the path field, so setInfo never writes the file read here.
            string path = @"C:\HG_MESInfo.ini";//INI文件名 
            StringBuilder temp = new StringBuilder(500);
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, path);
            return temp.ToString();
        }
    }
   
}
