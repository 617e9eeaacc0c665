namespace MesService {
    [System.Runtime.InteropServices.GuidAttribute("5998F34A-5AD5-483A-9D73-E54DA12C4D95")]
    public interface ICSharpinterface2 {
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool CheckUserAndResourcePassed(string _iUserCode, string iResCode, string _iPassWord, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool CheckRoutePassed(string iSN, string iResCode, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool GetTsn(string iSN, out string oTSN, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool CheckTsn(string iSN, out string oTSN, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool Get_Osn(string iSN_TYPE, string iSN, out string oOSN, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool Check_Osn(string iSN_TYPE, string iSN, out string oOSN, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool GetAddressRangeByMO(string iSN, out string oWIFI, out string oBT, out string oCode1, out string oCode2, out string oCode3, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool CheckAddressRangeByMO(string iSN, out string oWIFI, out string oBT, out string oCode1, out string oCode2, out string oCode3, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool GetMEIOrNetCodeRange(string iSN, string iIMEI, string iNetCode, out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN, out string oID1, out string oID2, out string oID3, out string oID4, out string oID5, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool CheckMEIOrNetCodeRange(string iSN, string iIMEI, string iNetCode, out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN, out string oID1, out string oID2, out string oID3, out string oID4, out string oID5, out string oFlag, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool GetMobileAllInfo(string iSN, out string oWIFI, out string oBT, out string oCode1, out string oCode2, out string oCode3, out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN, out string oID1, out string oID2, out string oID3, out string oID4, out string oID5, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool SetTsnInfo(string iSN, string iFlag, string iTSN, out string oErrMessage) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool Set_OsnInfo(string iSN, string iFlag, string iOSN, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool SetAddressInfo(string iSN, string iFlag, string iWIFI, string iBT, string iCode1, string iCode2, string iCode3, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool SetIMEIInfo(string iSN, string iFlag, string iIMEI, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool SetIMEIInfo2(string iSN, string iFlag, string iIMEI, string iSSN, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(18)]
        bool SetMobileData(string iSN, string iResCode, string iOperator, string iResult, string iErrCode, string iTSMemo, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool SetMobileData_2(string iSN, string iResCode, string iOperator, string iResult, string iErrCode, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool SetTestDetail(string iSN, string iClass, string iSubClass1, string iSubClass2, string iSubClass3, string iMaxValue, string iMinValue, string iActualValue, string iValue1, string iValue2, string iValue3, string iTestResult, string iResCode, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool GetRcardMOInfo(string iSN, string iResCode, out string oMoCode, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool PrintBarCode(string _CustNo, string _Mo, string _Proco, string _BarCode, int _PrintQty, out string oErrMessage) ;

        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool PrintBarCode2(string iSN, int _PrintQty, out string oErrMessage) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool SetPrintRecord(string iSN, string iOperator, out string oErrMessage) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool GetProductConfigInfo(string _Mo, out string _color, out string _SoftwareVersion, out string oErrMessage) ;
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool  SetIMEISignature_Parm(string iSN, string iCpuId, string iEmmcId, string iProduct, out string oErrMessage);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        bool  GetIMEISignature(string iSN, string iIMEI1, string cpuId, string emmcId, out string Signature, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(28)]
        bool SetCardapp_Parm(string iSN, string iIMEI1, string iClientData, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool SetIFAA_Parm(string iSN, string iIMEI1, string ifid, string iClientData, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(30)]
        bool SetFIDO_Parm(string iSN, string iIMEI1, string ifid, string iClientData, string iAaid, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(31)]
        bool GetGoogleKey(string iSN, string iIMEI1, out string XML, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool GetIFAA_Key(string iSN, string iIMEI1, out string oIFAA, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(33)]
        bool GetFIDO_Key(string iSN, string iIMEI1, out string oFIDO, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(34)]
        bool UpdateMapSource(string iSN, string iOSVersion, string iHW, string iTzKey, string iCPUID, string iEMMC, string iUFSId, string iFPUId, string iFido_Data, string iIFAA_Data, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(35)]
        bool GetInfo(string iSN, out string oIMEIProtectionKey, out string oFidoKeyPath, out string oIFAAKeyPath, out string oAttestationKeyPath, out string oErrMessage);
            
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        bool TestLog(string iLogFile, string iErrorCode, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(37)]
        bool Set_ICCID(string iSN, string iICCID, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(38)]
        bool SetBatteryID(string iSN, string iBatteryID, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(39)]
        bool GetBatteryID(string iSN, out string oBatteryID, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(40)]
        bool SetChipid(string iSN, string iChipid, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(41)]
        bool GetChipid(string iSN, out string oChipid, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(42)]
        bool GetModel_LeiDiao(out string oModel, out string oPRE_STR, out string oSN_GuiZe, out string oMotherSN_GuiZe, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(43)]
        bool GetSN_LeiDiao(string iMachine_NO, string iModel, string iPRE_STR, int iQty, string iLineNo, out string oMother_SN, out string oSN, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(44)]
        bool GetSnByImei(string iIMEI1, out string oSN, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(45)]
        bool PrintBarCode3(string iPath , string iParmName , string iParmValue , int _PrintQty, out string oErrMessage);

        [System.Runtime.InteropServices.DispIdAttribute(46)]
        bool GetInfo_2(string iNO, string iSN, out string oIMEIProtectionKey, out string oFidoKeyPath, out string oIFAAKeyPath, out string oAttestationKeyPath, out string oErrMessage);
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        bool SLA_Challenge(string clientId, string flashToken, out string encryptData ,out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        bool GetSn_From_Cpuid(string iCpuid, string iImagePath, out string oSN, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        bool CheckPDL_FileName(string iSN, string iImagePath, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        bool SetWidevinePram(string iSN, string iWidevinePram, out string oErrMessage);
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        bool GetWidevineKey(string iSN, out string oWidevineKey_Path, out string oErrMessage);
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        bool getFactroy(out string oFactoryID, out string oErrMessage);
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        bool readXMtxt( string iPath, out string oErrMessage);
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        bool CheckChecksumfile(string iBarcode, string iChecksum_path, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        bool SetProductWeight(string Barcode, double WeightValue, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        bool GetLSNByIMEI(string iIMEI, out string oLSN, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        bool SetLSNByIMEI(string iIMEI, string iLSN, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        bool SetStandardWeight(string Barcode, double MaxValue, double MinValue, string _iUserCode, string _iPassWord, string iResCode, out string oErrMessage);
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        bool Set_NordeVex_Mac(string _Mac, string _PROC_ID, string _CheckResult, string _iUserCode, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        bool GetPrdInfo(string iSN, string iResCode, out string oJsonData, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        bool SetTestDetail(string iSN, string iResCode, string iItem, string iData, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        bool GetTestDetail(string iSN, string iResCode, string iItem, out string oData, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        bool SetKeyParts(string iSN, string iResCode, string iJsondata, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        bool ReelUpdateQty(string ReelID, int CheckQty, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        bool GetSN_From_QR(string iQR, out string oSN, out string oMsg);
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        bool AddLineLossCheck(string parFixture, string parPcID, string RfLine,string Instrument, string parFilePath, out string retMessage);

        [System.Runtime.InteropServices.DispIdAttribute(67)]
        bool GetLineLossState(string parFixture, out string retLineLossState, out string retMessage);

        [System.Runtime.InteropServices.DispIdAttribute(68)]
        bool CheckEquipmentUseQty(string SFC, string parEquipmentNo, out string retMessage);

        [System.Runtime.InteropServices.DispIdAttribute(69)]
        bool GetLineLossFile(string parFixture, out string retLineLossFilePath, out string retMessage);
    }
}
