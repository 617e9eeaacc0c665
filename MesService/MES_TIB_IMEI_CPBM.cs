/*
 * Plain data holder: each public property wraps a private field, with no validation, defaults or
 * conversion. Every value except the byte array EI004 is kept as a string.
 */
namespace MesService
{
    /// <summary>
    /// MES_TIB_IMEI_CPBM实体类 
    /// </summary>

    public class MES_TIB_IMEI_CPBM
    {
        /// <summary>
        /// 主键ID
        /// </summary>		
        private string _ID;
        /// <summary>
        /// Held as a string, so no numeric format or uniqueness is enforced here.
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// MDS文件名
        /// </summary>		
        private string _EI001;
        public string EI001
        {
            get { return _EI001; }
            set { _EI001 = value; }
        }
        /// <summary>
        /// DMR文件名
        /// </summary>		
        private string _EI002;
        public string EI002
        {
            get { return _EI002; }
            set { _EI002 = value; }
        }
        /// <summary>
        /// 内容备注
        /// </summary>		
        private string _EI003;
        public string EI003
        {
            get { return _EI003; }
            set { _EI003 = value; }
        }
        /// <summary>
        /// 上传附件
        /// </summary>		
        private byte[] _EI004;
        /// <summary>
        /// The getter returns the stored array itself, not a copy, so changing its contents changes
        /// this object's data.
        /// </summary>
        public byte[] EI004
        {
            get { return _EI004; }
            set { _EI004 = value; }
        }
        /// <summary>
        /// 归档人员
        /// </summary>		
        private string _CREATOR;
        /// <summary>
        /// CREATOR and CREATE_BY are separate properties, and setting one does not change the
        /// other.
        /// </summary>
        public string CREATOR
        {
            get { return _CREATOR; }
            set { _CREATOR = value; }
        }
        /// <summary>
        /// 归档日期
        /// </summary>		
        private string _EI005;
        /// <summary>
        /// Dates are plain strings, so their format is whatever the caller supplies; the same holds
        /// for CREATE_DATE and UPDATE_DATE.
        /// </summary>
        public string EI005
        {
            get { return _EI005; }
            set { _EI005 = value; }
        }

        /// <summary>
        /// MDS文件大小(单位BYTE)
        /// </summary>		
        private string _EI006;
        /// <summary>
        /// File sizes are strings too, so a caller must parse them before doing arithmetic.
        /// </summary>
        public string EI006
        {
            get { return _EI006; }
            set { _EI006 = value; }
        }
        /// <summary>
        /// DMR文件大小(单位BYTE)
        /// </summary>		
        private string _EI007;
        public string EI007
        {
            get { return _EI007; }
            set { _EI007 = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        private string _CREATE_DATE;
        public string CREATE_DATE
        {
            get { return _CREATE_DATE; }
            set { _CREATE_DATE = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>		
        private string _CREATE_BY;
        public string CREATE_BY
        {
            get { return _CREATE_BY; }
            set { _CREATE_BY = value; }
        }
        /// <summary>
        /// 编辑人
        /// </summary>		
        private string _UPDATE_BY;
        public string UPDATE_BY
        {
            get { return _UPDATE_BY; }
            set { _UPDATE_BY = value; }
        }
        /// <summary>
        /// 编辑时间
        /// </summary>		
        private string _UPDATE_DATE;
        public string UPDATE_DATE
        {
            get { return _UPDATE_DATE; }
            set { _UPDATE_DATE = value; }
        }
    }
}
