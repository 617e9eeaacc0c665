/*
 * Plain data holder for one log file record. It is internal to the assembly because the class has
 * no access modifier, and each public property wraps a private field with no checks.
 */
using System;

namespace MesService
{
    /// <summary>
    /// MES_XM_LOG_FILE实体类
    /// </summary>
    class MES_XM_LOG_FILE
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _PSN;
        public string PSN
        {
            get { return _PSN; }
            set { _PSN = value; }
        }

        private string _ERRORCODE;
        public string ERRORCODE
        {
            get { return _ERRORCODE; }
            set { _ERRORCODE = value; }
        }
        private string _LOGFILE;
        public string LOGFILE
        {
            get { return _LOGFILE; }
            set { _LOGFILE = value; }
        }
        private string _FILE_NAME;
        public string FILE_NAME
        {
            get { return _FILE_NAME; }
            set { _FILE_NAME = value; }
        }
        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        private byte[] _FILE_BYTE;
        public byte[] FILE_BYTE
        {
            get { return _FILE_BYTE; }
            set { _FILE_BYTE = value; }
        }
        private string _IP;
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }
        private string _RESCODE;
        public string RESCODE
        {
            get { return _RESCODE; }
            set { _RESCODE = value; }
        }
        private string _CREATE_BY;
        public string CREATE_BY
        {
            get { return _CREATE_BY; }
            set { _CREATE_BY = value; }
        }
        /// <summary>
        /// A DateTime, unlike the string fields, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _CREATE_DATE;
        public DateTime CREATE_DATE
        {
            get { return _CREATE_DATE; }
            set { _CREATE_DATE = value; }
        }
    }
}
