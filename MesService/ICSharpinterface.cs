using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MesService
{
    /// <summary>
    /// The GUID is the interface identity that COM clients bind to once the assembly is registered.
    /// Changing it, or reusing it on another interface, breaks clients built against the registered
    /// type library. Adding, removing or reordering members also shifts the vtable layout that
    /// early-bound COM callers depend on, so new members belong at the end. This interface declares
    /// two overloads named SetTestDetail. COM has no overloading, so type library export gives the
    /// later one a decorated name, and COM callers must use that name.
    /// </summary>
    [Guid("43D197B6-57B3-4CA5-9FC2-AE66FE551F83")]//COM使用的接口ID，不能一样
    [ComVisible(true)]
    public interface ICSharpinterface
    {
        /// <summary>
        /// This member has no parameters and no out values, so a COM client can call it to confirm
        /// the component is registered and can be created before using the station calls.
        /// </summary>
        string ShowMessage();

        /// <summary>
        /// 检查用户和工位密码是否正确
        /// </summary>
        /// <param name="_iUserCode">用户编码</param>
        /// <param name="iResCode">工位编码</param>
        /// <param name="_iPassWord">工位密码</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过；注:如果没有对应工位密码，则代表该工位无密码</returns>
        bool CheckUserAndResourcePassed(string _iUserCode, string iResCode, string _iPassWord, out string oErrMessage);

        /// <summary>
        /// 检查制程是否正确
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位编码,数据库对应字段是PRD_LINE_NO </param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool CheckRoutePassed(string iSN, string iResCode, out string oErrMessage);

        /// <summary>
        /// AQC测试1:查询定位保护胶编码
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oTSN">容器编码(定位保护胶)</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool GetTsn(string iSN, out string oTSN, out string oFlag, out string oErrMessage);

        /// <summary>
        /// AQC测试2:检查定位保护胶编码
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oTSN">容器编码(定位保护胶)</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool CheckTsn(string iSN, out string oTSN, out string oFlag, out string oErrMessage);

        /// <summary>
        /// AQC测试1:取CGB(型腔板编码)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oOSN">产品的订单编码(型腔板编码)</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool Get_Osn(string iSN_TYPE, string iSN, out string oOSN, out string oFlag, out string oErrMessage);

        /// <summary>
        /// AQC测试2:检查CGB(型腔板编码)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oOSN">产品的订单编码(型腔板编码)</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool Check_Osn(string iSN_TYPE, string iSN, out string oOSN, out string oFlag, out string oErrMessage);


        /// <summary>
        /// 根据工单获取整机碼(WIFI,BT及扩展码)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oWIFI">整机码WIFI</param>
        /// <param name="oBT">整机码BT</param>
        /// <param name="oCode1">扩展1</param>
        /// <param name="oCode2">扩展2</param>
        /// <param name="oCode3">扩展3</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool GetAddressRangeByMO(string iSN,
                                 out string oWIFI,out string oBT,
                                 out string oCode1,out string oCode2,out string oCode3,
                                 out string oFlag, out string oErrMessage);

        /// <summary>
        /// 根据SN校验整机码
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oWIFI">整机码WIFI</param>
        /// <param name="oBT">整机码BT</param>
        /// <param name="oCode1">扩展1</param>
        /// <param name="oCode2">扩展2</param>
        /// <param name="oCode3">扩展3</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns></returns>
        bool CheckAddressRangeByMO(string iSN,
                                   out string oWIFI, out string oBT,
                                   out string oCode1, out string oCode2, out string oCode3,
                                   out string oFlag, out string oErrMessage);

        /// <summary>
        /// 手机IMEI获取
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iIMEI">产品IMEI(後台程序填空字串"")</param>
        /// <param name="iNetCode">制造商符号(後台程序填空字串"")</param>
        /// <param name="oIMEI1">IMEI1</param>
        /// <param name="oIMEI2">IMEI2</param>
        /// <param name="oMEID">MEID</param>
        /// <param name="oNetCode">制造商符号</param>
        /// <param name="oPSN">产品序列码(PSN)</param>
        /// <param name="oID1">弹性扩充栏位1</param>
        /// <param name="oID2">弹性扩充栏位2</param>
        /// <param name="oID3">弹性扩充栏位3</param>
        /// <param name="oID4">弹性扩充栏位4</param>
        /// <param name="oID5">弹性扩充栏位5</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns></returns>
        bool GetMEIOrNetCodeRange(string iSN, string iIMEI, string iNetCode,
                                  out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN,
                                  out string oID1, out string oID2, out string oID3, out string oID4, out string oID5,
                                  out string oFlag, out string oErrMessage);

        /// <summary>
        /// 检查手机的IMEI或制造商符号
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iIMEI">产品IMEI(後台程序填空字串"")</param>
        /// <param name="iNetCode">制造商符号(後台程序填空字串"")</param>
        /// <param name="oIMEI1">IMEI1</param>
        /// <param name="oIMEI2">IMEI2</param>
        /// <param name="oMEID">MEID</param>
        /// <param name="oNetCode">制造商符号</param>
        /// <param name="oPSN">产品序列码(PSN)</param>
        /// <param name="oID1">弹性扩充栏位1</param>
        /// <param name="oID2">弹性扩充栏位2</param>
        /// <param name="oID3">弹性扩充栏位3</param>
        /// <param name="oID4">弹性扩充栏位4</param>
        /// <param name="oID5">弹性扩充栏位5</param>
        /// <param name="oFlag">是否有绑定"Y"有 "N"无</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns></returns>
        bool CheckMEIOrNetCodeRange(string iSN, string iIMEI, string iNetCode,
                                    out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN,
                                    out string oID1, out string oID2, out string oID3, out string oID4, out string oID5,
                                    out string oFlag, out string oErrMessage);

        /// <summary>
        /// 取得手机的所有码信息
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="oWIFI">WIFI</param>
        /// <param name="oBT">BT</param>
        /// <param name="oCode1">整机码扩展1</param>
        /// <param name="oCode2">整机码扩展2</param>
        /// <param name="oCode3">整机码扩展3</param>
        /// <param name="oIMEI1">IMEI1</param>
        /// <param name="oIMEI2">IMEI2</param>
        /// <param name="oMEID">MEID</param>
        /// <param name="oNetCode">制造商符号</param>
        /// <param name="oPSN">产品序列码(PSN)</param>
        /// <param name="oID1">弹性扩充码1</param>
        /// <param name="oID2">弹性扩充码2</param>
        /// <param name="oID3">弹性扩充码3</param>
        /// <param name="oID4">弹性扩充码4</param>
        /// <param name="oID5">弹性扩充码5</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns></returns>
        bool GetMobileAllInfo(string iSN,
                              out string oWIFI, out string oBT,
                              out string oCode1, out string oCode2, out string oCode3,
                              out string oIMEI1, out string oIMEI2, out string oMEID, out string oNetCode, out string oPSN,
                              out string oID1, out string oID2, out string oID3, out string oID4, out string oID5,
                              out string oErrMessage);

        /// <summary>
        /// OQC测试后写TSN信息
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iFlag">"Y":为选择"Allow Mapping to an Existing Container"</param>
        /// <param name="iTSN">容器编码(定位保护胶)</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool SetTsnInfo(string iSN, string iFlag, string iTSN, out string oErrMessage);

        /// <summary>
        /// OQC测试后写CGB信息
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iFlag">"Y":为选择"Allow Mapping to an Existing Container"</param>
        /// <param name="iOSN">PCBA序列号</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns>true:通过；false:不通过</returns>
        bool Set_OsnInfo(string iSN, string iFlag, string iOSN, out string oErrMessage);

        /// <summary>
        /// OQC测试后写码信息(WIFI,BT,及扩展码)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iFlag">"Y":为选择"Allow Mapping to an Existing Resource"</param>
        /// <param name="iWIFI">WIFI位址</param>
        /// <param name="iBT">BT位址</param>
        /// <param name="iCode1">整机码扩展1</param>
        /// <param name="iCode2">整机码扩展2</param>
        /// <param name="iCode3">整机码扩展3</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns></returns>
        bool SetAddressInfo(string iSN, string iFlag,
                            string iWIFI, string iBT, string iCode1, string iCode2, string iCode3,
                            out string oErrMessage);

        /// <summary>
        /// OQC测试后写IMEI信息
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iFlag">"Y":为选择"Allow Mapping to an Existing Resource"</param>
        /// <param name="iIMEI">IMEI</param>
        /// <param name="oErrMessage">错误描述</param>
        /// <returns></returns>
        bool SetIMEIInfo(string iSN, string iFlag, string iIMEI, out string oErrMessage);

        /// <summary>
        /// This has the same shape as SetIMEIInfo plus an extra iSSN input placed before the out
        /// parameter. It is a separate name rather than an overload so COM callers can reach both.
        /// </summary>
        bool SetIMEIInfo2(string iSN, string iFlag, string iIMEI, string iSSN, out string oErrMessage);

        /// <summary>
        /// 设置产品信息 
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位名称</param>
        /// <param name="iOperator">操作人</param>
        /// <param name="iResult">结果(PASS/FAIL) </param>
        /// <param name="iErrCode">不良編码(PASS时給空)</param>
        /// <param name="iTSMemo">失败原因</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool SetMobileData(string iSN, string iResCode, string iOperator, string iResult, string iErrCode, string iTSMemo, out string oErrMessage);
        /// <summary>
        /// 设置产品信息(无不良数据)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位名称</param>
        /// <param name="iOperator">操作人</param>
        /// <param name="iResult">结果(PASS/FAIL) </param>
        /// <param name="iErrCode">失败原因</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool SetMobileData_2(string iSN, string iResCode, string iOperator, string iResult, string iErrCode, out string oErrMessage);

        /// <summary>
        /// 设置产品测试明细
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iClass">项目名称</param>
        /// <param name="iSubClass1">子项目名称1</param>
        /// <param name="iSubClass2">子项目名称2</param>
        /// <param name="iSubClass3">子项目名称3</param>		
        /// <param name="iMaxValue">最大值</param>
        /// <param name="iMinValue">最小值</param>
        /// <param name="iActualValue">实测值</param>
        /// <param name="iValue1">实测扩充1</param>
        /// <param name="iValue2">实测扩充2</param>
        /// <param name="iValue3">实测扩充3</param>
        /// <param name="iTestResult">数值判断结果(PASS/FAIL，没有则给空)</param>
        /// <param name="iResCode">工站名称</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool SetTestDetail(string iSN, string iClass, string iSubClass1, string iSubClass2, string iSubClass3,
                           string iMaxValue, string iMinValue, string iActualValue, string iValue1, string iValue2,
                           string iValue3, string iTestResult, string iResCode, out string oErrMessage);

        /// <summary>
        /// 工艺卡号转工单
        /// </summary>
        /// <param name="iSN">工艺卡号</param>
        /// <param name="iResCode">工位</param>
        /// <param name="oMoCode">工单</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool GetRcardMOInfo(string iSN, string iResCode, out string oMoCode, out string oErrMessage);

        /// <summary>
        /// SN打印
        /// </summary>
        /// <param name="_CustNo">客户代码</param>
        /// <param name="_Mo">工单</param>
        /// <param name="_Proco">Proco</param>
        /// <param name="_BarCode">barcode</param>
        /// <param name="_PrintQty">打印数量</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool PrintBarCode(string _CustNo, string _Mo, string _Proco, string _BarCode, int _PrintQty, out string oErrMessage);


        /// <summary>
        /// SN打印
        /// </summary>
        /// <param name="iSN">SN</param>
        /// <param name="_PrintQty">打印数量</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool PrintBarCode2(string iSN, int _PrintQty, out string oErrMessage);

        /// <summary>
        /// 直接打印BarTender格式化后的文件
        /// </summary>
        /// <param name="iPath">BarTender文件路径</param>
        /// <param name="iParmName">BarTender表单传入参数名称</param>
        /// <param name="iParmValue">BarTender表单传入参数值</param>
        /// <param name="_PrintQty">打印数量</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool PrintBarCode3(string iPath, string iParmName, string iParmValue,int _PrintQty, out string oErrMessage);



        /// <summary>
        /// 打印后写数据库
        /// </summary>
        /// <param name="iSN">SN</param>
        /// <param name="iOperator">作业员ID</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool SetPrintRecord(string iSN, string iOperator, out string oErrMessage);


        /// <summary>
        /// 取得工单内的产品颜色信息1-->黑,2-->银,3-->白,4-->土豪金,5-->灰
        /// </summary>
        /// <param name="_Mo">工单号</param>
        /// <param name="_color"></param>
        /// <param name="_SoftwareVersion"></param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool GetProductConfigInfo(string _Mo, out string _color, out string _SoftwareVersion, out string oErrMessage);




        /// <summary>
        /// 设置SHK_PARM表的值【MDL)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iCpuId">CPU ID</param>
        /// <param name="iEmmcId">EMME ID</param>
        /// <param name="iProduct">产品型号</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool SetIMEISignature_Parm(string iSN, string iCpuId, string iEmmcId, string iProduct, out string oErrMessage);

        /// <summary>
        /// 通过SN取签名
        /// </summary>
        /// <param name="iSN"></param>
        /// <param name="iIMEI1"></param>
        /// <param name="cpuId"></param>
        /// <param name="emmcId"></param>
        /// <param name="Signature"></param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool GetIMEISignature(string iSN, string iIMEI1, string cpuId, string emmcId, out string Signature, out string oErrMessage);


        /// <summary>
        /// 写ClientData的值(CardAPP)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iIMEI1"></param>
        /// <param name="iClientData"></param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns>true:通过，false:不通过</returns>
        bool SetCardapp_Parm(string iSN, string iIMEI1, string iClientData, out string oErrMessage);

        /// <summary>
        /// 码商后台服务器SET_PARM表  写ClientData 和BIOMETRICS_ID的值(IFAA)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iIMEI1"></param>
        /// <param name="ifid"></param>
        /// <param name="iClientData"></param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool SetIFAA_Parm(string iSN, string iIMEI1, string ifid, string iClientData, out string oErrMessage);

        /// <summary>
        /// 码商后台服务器SET_PARM表  写ClientData 和BIOMETRICS_ID的值(FIDO)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iIMEI1"></param>
        /// <param name="ifid"></param>
        /// <param name="iClientData"></param>
        /// <param name="iAaid"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool SetFIDO_Parm(string iSN, string iIMEI1, string ifid, string iClientData, string iAaid, out string oErrMessage);

        /// <summary>
        /// 取google key(cardapp)
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iIMEI1"></param>
        /// <param name="XML"></param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool GetGoogleKey(string iSN, string iIMEI1, out string XML, out string oErrMessage);

        /// <summary>
        /// 通过SN取IFAA路径
        /// </summary>
        /// <param name="iSN"></param>
        /// <param name="iIMEI1"></param>
        /// <param name="oIFAA"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetIFAA_Key(string iSN, string iIMEI1, out string oIFAA, out string oErrMessage);

        /// <summary>
        /// 通过SN取FIDO路径
        /// </summary>
        /// <param name="iSN"></param>
        /// <param name="iIMEI1"></param>
        /// <param name="oFIDO"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetFIDO_Key(string iSN, string iIMEI1, out string oFIDO, out string oErrMessage);


        /// <summary>
        /// 客户网站数据更新
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iOSVersion"></param>
        /// <param name="iHW"></param>
        /// <param name="iTzKey"></param>
        /// <param name="iCPUID"></param>
        /// <param name="iEMMC"></param>
        /// <param name="iUFSId"></param>
        /// <param name="iFPUId"></param>
        /// <param name="iFido_Data"></param>
        /// <param name="iIFAA_Data"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool UpdateMapSource(string iSN, string iOSVersion, string iHW, string iTzKey, string iCPUID, string iEMMC, string iUFSId, string iFPUId, string iFido_Data, string iIFAA_Data, out string oErrMessage);

        /// <summary>
        /// 客户网站取数接口--单卡解锁
        /// </summary>
        /// <param name="iSN"></param>
        /// <param name="oIMEIProtectionKey"></param>
        /// <param name="oFidoKeyPath"></param>
        /// <param name="oIFAAKeyPath"></param>
        /// <param name="oAttestationKeyPath"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetInfo(string iSN, out string oIMEIProtectionKey, out string oFidoKeyPath, out string oIFAAKeyPath, out string oAttestationKeyPath, out string oErrMessage);

        /// <summary>
        /// 客户网站取数接口--多卡解锁
        /// </summary>
        /// <param name="iNO"></param>
        /// <param name="iSN"></param>
        /// <param name="oIMEIProtectionKey"></param>
        /// <param name="oFidoKeyPath"></param>
        /// <param name="oIFAAKeyPath"></param>
        /// <param name="oAttestationKeyPath"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetInfo_2(string iNO, string iSN, out string oIMEIProtectionKey, out string oFidoKeyPath, out string oIFAAKeyPath, out string oAttestationKeyPath, out string oErrMessage);

        /// <summary>
        /// This follows the common contract of this interface: a bool result with the failure text
        /// in oErrMessage. COM callers receive the out string as a by-reference argument, so they
        /// must pass a variable rather than a literal.
        /// </summary>
        bool TestLog(string iLogFile, string iErrorCode, out string oErrMessage);


        /// <summary>
        /// Takes the product SN and an ICCID and returns only pass or fail plus a message. No value
        /// comes back to read, so a caller that needs the stored ICCID has no getter on this
        /// interface.
        /// </summary>
        bool Set_ICCID(string iSN, string iICCID, out string oErrMessage);

        /// <summary>
        /// SetBatteryID and GetBatteryID form a pair keyed by the same iSN. A value written here is
        /// what the getter is declared to return for that SN.
        /// </summary>
        bool SetBatteryID(string iSN, string iBatteryID, out string oErrMessage);

        /// <summary>
        /// The result comes back through oBatteryID. Callers should read it only when the method
        /// returns true, because on false only oErrMessage is described as meaningful.
        /// </summary>
        bool GetBatteryID(string iSN, out string oBatteryID, out string oErrMessage);

        /// <summary>
        /// SetChipid and GetChipid mirror the battery ID pair: one writes a value for an SN and the
        /// other reads it back through an out parameter.
        /// </summary>
        bool SetChipid(string iSN, string iChipid, out string oErrMessage);
        /// <summary>
        /// As with the other getters, read oChipid only after a true return.
        /// </summary>
        bool GetChipid(string iSN, out string oChipid, out string oErrMessage);

        /// <summary>
        /// The return value and encryptData follow the same out-parameter convention as the rest.
        /// clientId and flashToken are passed through as given.
        /// </summary>
        bool SLA_Challenge(string clientId, string flashToken, out string encryptData, out string oMsg);

        /// <summary>
        /// 获取雷雕配置工单信息
        /// </summary>
        /// <param name="oModel">返回机种</param>
        /// <param name="oPRE_STR">整机序列号前缀</param>
        /// <param name="oSN_GuiZe">整机序列号</param>
        /// <param name="oMotherSN_GuiZe">主板序列号</param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetModel_LeiDiao(out string oModel, out string oPRE_STR, out string oSN_GuiZe, out string oMotherSN_GuiZe, out string oErrMessage);

        /// <summary>
        /// 雷雕用用取SN
        /// </summary>
        /// <param name="iMachine_NO">机台编号</param>
        /// <param name="iModel">机种(做SN校验)</param>
        /// <param name="iPRE_STR">前缀(做SN测试)</param>
        /// <param name="iQty">一次获取的数量</param>
        /// <param name="oMother_SN">主板SN  用逗号隔开</param>
        /// <param name="oSN">整机SN 用逗号隔开</param>
        /// <param name="oErrMessage">返回异常信息</param>
        /// <returns></returns>
        bool GetSN_LeiDiao(string iMachine_NO, string iModel, string iPRE_STR, int iQty,string iLineNo, out string oMother_SN, out string oSN, out string oErrMessage);


        /// <summary>
        /// 更新SN信息
        /// </summary>
        /// <param name="iMother_SN">主板SN</param>
        /// <param name="iSN_Array">整机SN List</param>
        /// <param name="iMachine_NO">机台编号</param>
        /// <param name="iLine_NO">线体编号</param>
        /// <param name="iPram1">参数1</param>
        /// <param name="iPram2">参数2</param>
        /// <param name="oErrMessage">返回异常信息</param>
        /// <returns></returns>
        bool SetLeiDiao_SN(string iMother_SN, string[] iSN_Array, string iMachine_NO, string iLine_NO, string iPram1, string iPram2, out string oErrMessage);

        /// <summary>
        /// 用IMEI转SN
        /// </summary>
        /// <param name="iIMEI1">IMEI</param>
        /// <param name="oSN">SN</param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetSnByImei(string iIMEI1, out string oSN, out string oErrMessage);

        /// <summary>
        /// 按照指定目录验证校验文件
        /// </summary>
        /// <param name="iBarcode">产品SN</param>
        /// <param name="iChecksum_path">校验文件路径</param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool CheckChecksumfile(string iBarcode, string iChecksum_path, out string oErrMessage);

        /// <summary>
        /// 称重
        /// </summary>
        /// <param name="Barcode">产品SN</param>
        /// <param name="WeightValue">重量</param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool SetProductWeight(string Barcode, double WeightValue, out string oErrMessage);

        /// <summary>
        /// 绑定 线索配置
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iWidevinePram">线索字符串</param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool SetWidevinePram(string iSN, string iWidevinePram, out string oErrMessage);
        /// <summary>
        /// This returns a path string in oWidevineKey_Path rather than the key content, in the same
        /// way as GetIFAA_Key and GetFIDO_Key. It pairs with SetWidevinePram, which binds the
        /// parameter string to the same SN.
        /// </summary>
        bool GetWidevineKey(string iSN, out string oWidevineKey_Path, out string oErrMessage);
        /// <summary>
        /// This method takes no input and reports its value only through oFactoryID, so callers
        /// should check the bool result before using the ID.
        /// </summary>
        bool getFactroy(out string oFactoryID, out string oErrMessage);
        /// <summary>
        /// Takes a file path and returns only success or failure with a message. Whatever is read
        /// from the file is not handed back to the caller through this signature.
        /// </summary>
        bool readXMtxt(string iPath, out string oErrMessage);

        /// <summary>
        /// GetLSNByIMEI and SetLSNByIMEI are keyed by IMEI rather than by product SN, unlike most
        /// members here. The getter returns through oLSN.
        /// </summary>
        bool GetLSNByIMEI(string iIMEI, out string oLSN, out string oErrMessage);
        /// <summary>
        /// This writes the LSN for the given IMEI. It is the counterpart of GetLSNByIMEI.
        /// </summary>
        bool SetLSNByIMEI(string iIMEI, string iLSN, out string oErrMessage);

        /// <summary>
        /// Unlike SetProductWeight, this call carries a user code, a password and a resource code
        /// together with the max and min limits. These are the same three credentials that
        /// CheckUserAndResourcePassed takes. The limits are doubles, so a COM caller passes them as
        /// numeric values, not strings.
        /// </summary>
        bool SetStandardWeight(string Barcode, double MaxValue, double MinValue, string _iUserCode, string _iPassWord, string iResCode, out string oErrMessage);

        /// <summary>
        /// 检查MI Boot二维码
        /// </summary>
        /// <param name="iQRList">QR list</param>
        /// <param name="iSN">产品SN</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool Check_MiBootQR(string[] iQRList, string iSN, out string oErrMessage);







        /// <summary>
        /// Mac地址绑定
        /// </summary>
        /// <param name="_Mac">Mac地址</param>
        /// <param name="_PROC_ID">作业员ID</param>
        /// <param name="_CheckResult">记录作业情况(PASS/FAIL)</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        bool Set_NordeVex_Mac(string _Mac, string _PROC_ID, string _CheckResult, string _iUserCode, out string oErrMessage);


        /// <summary>
        /// 我们的工单下工位上的设定值
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位</param>
        /// <param name="oJsonData">设定值</param>
        /// <param name="oErrMessage">返回异常信息</param>
        /// <returns></returns>
        bool GetPrdInfo(string iSN, string iResCode, out string oJsonData, out string oErrMessage);




        /// <summary>
        /// 我们的工单P_PRD_TEST
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位号</param>
        /// <param name="iItem">测试项目</param>
        /// <param name="iData">测试资料</param>
        /// <param name="oMsg">返回异常信息</param>
        /// <returns></returns>
        bool SetTestDetail(string iSN, string iResCode, string iItem, string iData, out string oMsg);
        /// <summary>
        /// 我们的工单OBA
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位号</param>
        /// <param name="iItem">测试项目</param>
        /// <param name="oData">测试资料</param>
        /// <param name="oMsg">返回异常信息</param>
        /// <returns></returns>
        bool GetTestDetail(string iSN, string iResCode, string iItem, out string oData, out string oMsg);

        /// <summary>
        /// 我们的工单下工位上的物料绑定
        /// </summary>
        /// <param name="iSN">产品SN</param>
        /// <param name="iResCode">工位号</param>
        /// <param name="iJsondata">物料数据</param>
        /// <param name="oMsg">返回异常信息</param>
        /// <returns></returns>
        bool SetKeyParts(string iSN, string iResCode, string iJsondata, out string oMsg);
        /// <summary>
        /// 根据ppid查询物料信息
        /// </summary>
        /// <param name="iPPID">物料PPID</param>
        /// <param name="opartNo">partno</param>
        /// <param name="oVendorCode">料号</param>
        /// <param name="oLotNo">料批号</param>
        /// <param name="oDateCode">datacode</param>
        /// <param name="oQty">物料数量</param>
        /// <param name="oCustPartNo">客户料号</param>
        /// <param name="oPO">PO</param>
        /// <param name="oMsg">返回异常信息</param>
        /// <returns></returns>
        bool GetMtlInfoByPPID(string iPPID, out string opartNo, out string oVendorCode, out string oLotNo, out string oDateCode, out string oQty, out string oCustPartNo, out string oPO, out string oMsg);

        /// <summary>
        /// Returns the line number and an input time for a PCBA SN as strings. Callers must parse
        /// oinDTime themselves, because no date type crosses this interface.
        /// </summary>
        bool GetPassMoM(string iPcbaSN, out string oprdLineNo, out string oinDTime, out string oMsg);

        /// <summary>
        /// 根据PCBA、位置查询物料信息
        /// </summary>
        /// <param name="iPcbaSN">OP序列号</param>
        /// <param name="iLocation">feeder位置</param>
        /// <param name="oPPID">物料PPID</param>
        /// <param name="opartNo">partno</param>
        /// <param name="oVendorCode">料号</param>
        /// <param name="oLotNo">料批号</param>
        /// <param name="oDateCode">datacode</param>
        /// <param name="oQty">物料数量</param>
        /// <param name="oCustPartNo">客户料号</param>
        /// <param name="oPO">PO</param>
        /// <param name="oMsg">返回异常信息</param>
        /// <returns></returns>
        bool GetMtlInfoByPrdSNAndLocation(string iPcbaSN, string iLocation, out string oPPID, out string opartNo, out string oVendorCode, out string oLotNo, out string oDateCode, out string oQty, out string oCustPartNo, out string oPO, out string oMsg);
        /// <summary>
        /// 根据iPcbaSN返回工单
        /// </summary>
        /// <param name="iPcbaSN">OP序列号</param>
        /// <param name="oMo">工单</param>
        /// <param name="oModel">机种</param>
        /// <returns></returns>
        bool GetPassMoModel(string iPcbaSN, out string oMo, out string oModel, out string oMsg);




        /// <summary>
        /// This is the only getter that returns an array out parameter. A COM caller receives
        /// SnArray as a SAFEARRAY of strings and should read it only after a true return.
        /// </summary>
        bool GetSnArrayByBigBoardSN(string BigBoardSN, out string[] SnArray, out string oErrMessage);



        /// <summary>
        /// 获取雷雕配置工单信息
        /// </summary>
        /// <param name="oTask_No">返回任务编号</param>
        /// <param name="oModel">返回机种</param>
        /// <param name="oBatch_No">返回批次</param>
        /// <param name="oTask_Info">返回该任务所有信息</param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool Get_LeiDiao_TaskInfo(out string oTask_No, out string oModel, out string oBatch_No, out string oTask_Info, out string oErrMessage);

        /// <summary>
        /// 雷雕用用取SN
        /// </summary>
        /// <param name="iTask_No">任务编号</param>
        /// <param name="iModel">机种</param>
        /// <param name="iBatch_No">批次</param>
        /// <param name="iLineNo">线体编号</param>
        /// <param name="iQty">一次获取的数量</param>
        /// <param name="oSN">整机SN 用逗号隔开</param>
        /// <param name="oIMEI">整机IMEI码 用逗号隔开</param>
        /// <param name="oErrMessage">返回异常信息</param>
        /// <returns></returns>
        bool Get_LeiDiao_SN_IMEI(string iTask_No, string iModel, string iBatch_No, string iLineNo, int iQty, out string oSN, out string oIMEI, out string oErrMessage);
        /// <summary>
        /// 根据参数取雷雕数据
        /// </summary>
        /// <param name="iTask_No"></param>
        /// <param name="iModel"></param>
        /// <param name="iBatch_No"></param>
        /// <param name="iLineNo"></param>
        /// <param name="iQty"></param>
        /// <param name="jsonData"></param>
        /// <param name="oErrMessage"></param>
        /// <returns></returns>
        bool GetLaserData(string iTask_No, string iModel, string iBatch_No, string iLineNo, int iQty, out string jsonData, out string oErrMessage);

        /// <summary>
        /// The parameter order here differs from the rest of the interface: oErrMessage comes
        /// before the data output DataOut2, not last. Callers that bind by position must follow
        /// this order.
        /// </summary>
        bool Getstr2(string _instr, out string oErrMessage, out string DataOut2);

        /// <summary>
        /// CheckQty is an int, so COM callers pass a 32-bit integer. The reel is identified by the
        /// ReelID string alone.
        /// </summary>
        bool ReelUpdateQty(string ReelID, int CheckQty, out string oErrMessage);


        //插损测试工作站
        /// <summary>
        /// 添加或更新线损检验记录
        /// </summary>
        /// <param name="parFixture">班组类型(L: Left, R: Right)</param>
        /// <param name="parPcID">macbook pro机器码</param>
        /// <param name="RfLine">射频线</param>
        /// <param name="Instrument">仪器代码</param>
        /// <param name="parFilePath">线损值文件路径</param>
        /// <param name="retMessage">返回异常信息</param>
        /// <returns></returns>
        bool AddLineLossCheck(string parFixture, string parPcID, string RfLine, string Instrument, string parFilePath, out string retMessage);

        /// <summary>
        /// 获取线损锁定及创建文件夹情况，retLineLossState返回Y、N或不返回表示表格中不存在该FIXTURE
        /// </summary>
        /// <param name="parFixture">班组类型(L: Left, R: Right)</param>
        /// <param name="retLineLossState">返回线损锁定情况，Y表示锁定、N表示未锁定、F表示本地创建文件夹失败</param>
        /// <param name="retMessage">返回异常信息</param>
        /// <returns></returns>
        bool GetLineLossState(string parFixture, out string retLineLossState, out string retMessage);

        /// <summary>
        /// 校验跑线机射频线是否更换
        /// </summary>
        /// <param name="SFC">操作人工号</param>
        /// <param name="parEquipmentNo">班组名称</param>
        /// <param name="retMessage">返回异常信息</param>
        /// <returns></returns>
        bool CheckEquipmentUseQty(string SFC, string parEquipmentNo, out string retMessage);

        /// <summary>
        /// 获取线损存储文件夹
        /// </summary>
        /// <param name="parFixture">班组类型(L: Left, R: Right)</param>
        /// <param name="retLineLossFilePath">线损值文件存储路径</param>
        /// <param name="retMessage">返回异常信息</param>
        /// <returns></returns>
        bool GetLineLossFile(string parFixture, out string retLineLossFilePath, out string retMessage);

    }
}
