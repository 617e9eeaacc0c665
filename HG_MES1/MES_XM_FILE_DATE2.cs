/*
 * Holds one record made of string values and one DateTime, each behind a property whose getter and
 * setter pass the value straight through with no checks or conversion. Any value, including null
 * for the strings, is stored and returned exactly as given.
 */
using System;
using System.Windows.Forms;
namespace HG_MES1
{
    /// <summary>
    /// With no access modifier the class is internal, so only code in the same assembly can create
    /// or read these records.
    /// </summary>
    class MES_XM_FILE_DATE2
    {
        string id;
        string procNo;
        string model;
        string fileName;
        /// <summary>
        /// Being a value type, this field holds DateTime.MinValue until it is set, while the string
        /// fields start as null.
        /// </summary>
        DateTime fileLastDate;
        string flag;
        string fileP2;
        string fileP3;
        string ftpUrl;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string PROC_NO
        {
            get { return procNo; }
            set { procNo = value; }
        }
        public string MODEL
        {
            get { return model; }
            set { model = value; }
        }
        public string FILE_NAME
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public DateTime FILE_LASTDATE
        {
            get { return fileLastDate; }
            set { fileLastDate = value; }
        }
        public string FLAG
        {
            get { return flag; }
            set { flag = value; }
        }
        public string FILE_P2
        {
            get { return fileP2; }
            set { fileP2 = value; }
        }
        public string FILE_P3
        {
            get { return fileP3; }
            set { fileP3 = value; }
        }
        public string FTP_URL
        {
            get { return ftpUrl; }
            set { ftpUrl = value; }
        }

    }
}
