/*
 * Looks up the identifiers recorded for one PSN and then judges up to three scanned QR payloads
 * against them. SetValue runs the queries through the shared db instance and keeps the results in
 * private fields. Check_QR1 compares a key/value payload with the PSN, CPUID, EMMCID, BT, WIFI,
 * whole-unit SN and a list of allowed versions. Check_QR2 reads pass/fail markers and a code that
 * depends on the stored IMEI1. Check_QR3 compares IMEI1, IMEI2, MEID, battery level and two
 * counts. Every method reports failure by returning false with text in oErrMessage, catches its
 * own exceptions, and leaves the fields as they are.
 */
using System;

using System.Data;

namespace MesService
{
    /// <summary>
    /// Mi8产品下工站(Mi-Boot写号)工站二维码的验证操作类
    /// Checks the QR codes at one station. SetValue must succeed for the barcode on this
    /// instance first, because Check_QR1/2/3 compare against the fields it fills.
    /// </summary>
    public class Check_MiBootQR
    {

        /// <summary>
        /// All queries in this class go through this one instance. Query results are turned into
        /// text by appending "", so a null or DBNull value becomes an empty string.
        /// </summary>
        DBOracleOperater db = DBOracleOperater.GetInstance();
        /// <summary>
        /// MIUI版本
        /// </summary>
        string[] MIUI_EDITION = null;
        /// <summary>
        /// Receives the entry of the version list that matched the scanned b value in Check_QR1.
        /// </summary>
        string actual_MIUI = "";
        /// <summary>
        /// Comma-separated list of allowed versions loaded by SetValue. Check_QR1 splits it on
        /// commas and needs an exact, case-sensitive match with one entry.
        /// </summary>
        string MIUI_Text = "";
        /// <summary>
        /// SetValue copies these from the first result row: SSN from the OSN column, MAC from the
        /// WIFI column, and the rest from columns of the same name. A missing column value becomes
        /// an empty string.
        /// </summary>
        string SSN = "";
        string EMMCID = "";
        string MAC = "";
        string BT = "";
        string CPUID = "";
        string Imei1 = "";
        string IMEI2 = "";
        string MEID = "";
        //==========================
        string CbDataBase = "";
        string MINVF_Text = "";
        string MAXVF_Text = "";
        /// <summary>
        /// Read by Check_QR2. When true, an F marker counts as a passing entry, and the final okNum
        /// check passes even with no counted entry.
        /// </summary>
        bool tempTrue = false;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// AB'1 becomes AB''1. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 工站_Mi-Boot写 验证条码接口方法
        /// <summary>
        /// 根据条码验证工站PSN查询所需的信息
        /// </summary>
        /// <param name="barcode">PSN条码</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        public bool SetValue(string barcode, out string oErrMessage)
        {
            // Cleared first, so a successful call leaves an empty message.
            oErrMessage = "";
            try
            {
                // The escaped copy goes into all three SQL statements below. The raw barcode is
                // kept for error messages.
                string sqlBarcode = EscapeSql(barcode);
                // Left joins keep the PSN row even when the IMEI, OSN or parameter tables have no
                // match. The parameter table is joined twice, once for an enabled row with a CPUID
                // and once for an enabled row with an EMMCID, so the two values may come from
                // different rows. If a join matches several rows, the result has several rows and
                // only the first is read.
                string StrSql = "SELECT T.PSN,T.MODEL,T.BT,T.WIFI,T2.IMEI1,T2.IMEI2,T2.MEID,T3.OSN,T4.CPUID,T5.EMMCID FROM MES_MODEL_BT_WIFI T "
                 +"LEFT JOIN MES_MODEL_IMEI T2 ON T2.PSN=T.PSN "
                 +"LEFT JOIN MES_MODEL_OSN T3 ON T3.PSN=T.PSN "
                 +"LEFT JOIN MES_XM_IMEISIGNATURE_PARM T4 ON T4.PSN=T.PSN AND T4.ENABLED='Y' AND T4.CPUID IS NOT NULL "
                 +"LEFT JOIN MES_XM_IMEISIGNATURE_PARM T5 ON T5.PSN=T.PSN AND T5.ENABLED='Y' AND T5.EMMCID IS NOT NULL "
                 +"WHERE T.PSN='" + sqlBarcode + "'";
                DataTable dt = db.SelectDataBase(StrSql);
                // No row means the PSN is missing from the BT/WIFI table itself, since every other
                // table is left-joined.
                if (dt.Rows.Count > 0)
                {
                    SSN = dt.Rows[0]["OSN"] + "";
                    EMMCID = dt.Rows[0]["EMMCID"] + "";
                    MAC = dt.Rows[0]["WIFI"] + "";
                    BT = dt.Rows[0]["BT"] + "";
                    CPUID = dt.Rows[0]["CPUID"] + "";
                    Imei1 = dt.Rows[0]["IMEI1"] + "";
                    IMEI2 = dt.Rows[0]["IMEI2"] + "";
                    MEID = dt.Rows[0]["MEID"] + "";
                    CbDataBase = dt.Rows[0]["MODEL"] + "";


                }
                else
                {
                    oErrMessage = "SN：" + barcode + "未查询到BT/WIFI!";
                    return false;
                }


                // Only EMMCID, IMEI1 and the whole-unit SN are required here. An empty CPUID, BT,
                // WIFI, IMEI2 or MEID passes this step and is judged later by the QR checks.
                if (string.IsNullOrEmpty(EMMCID))
                {
                    oErrMessage = "未能根据SN：" + barcode + "查找到EMMCID信息";
                    return false;
                }
                if (string.IsNullOrEmpty(Imei1))
                {
                    oErrMessage = "未能根据SN：" + barcode + "查找到IMEI信息";
                    return false;
                }

                if (string.IsNullOrEmpty(SSN))
                {
                    oErrMessage = "未能根据SN：" + barcode + "查找到整机SN信息";
                    return false;
                }

                //获取电池剩余电量值
                StrSql = " SELECT  t2.Lookup_Name,REPLACE( T2.INSIDE_CODE,'%','')LOOKUP_VALUE  from MES_SYS_LOOKUP_TYPES T\r\n                 LEFT JOIN MES_SYS_LOOKUPS T2 ON T.LOOKUP_TYPE_ID = T2.LOOKUP_TYPE_ID  --WHERE T2.LOOKUP_TYPE_ID ='36999472'\r\n                 WHERE T.LOOKUP_TYPE_CODE = 'Shipments_battery_power_Range'\r\n                 AND T2.ISABLE ='1' ORDER BY T2.ORDER_NO";
                // The statement above contains a -- comment that ends at the embedded line break,
                // so the WHERE on the next line still applies; joining those lines would cut off
                // the filter. REPLACE strips % from the stored value so it parses as a number
                // later.
                DataTable dtVal = db.SelectDataBase(StrSql);
                if (dtVal.Rows.Count > 0)
                {
                    // A row named 最大值 sets the upper bound, and a row with any other name sets the
                    // lower bound. With several rows of one kind, the last in ORDER_NO order wins:
                    // rows (最大值, 80) and (another name, 30) give a range of 30 to 80. A bound with
                    // no row keeps its earlier value.
                    foreach (DataRow dr in dtVal.Rows)
                    {
                        if (dr["LOOKUP_NAME"].ToString() == "最大值")
                        {
                            this.MAXVF_Text = dr["LOOKUP_VALUE"].ToString();
                        }
                        else
                        {
                            this.MINVF_Text = dr["LOOKUP_VALUE"].ToString();
                        }

                    }
                }
                else
                {
                    // With no active lookup rows, the range defaults to 50 to 70.
                    this.MAXVF_Text = "70";
                    this.MINVF_Text = "50";
                }


                //获取MIUI版本号
                StrSql = "SELECT S.ZZBUILD_NUMBER MIUI版本,R.BOARD_ITEM FROM MES_BOARD_WORK_REC R "
                 + "LEFT JOIN MES_ITEMS S ON S.ITEM_NO=R.BOARD_ITEM "
                 + "WHERE R.BOARD_BARCODE='" + sqlBarcode + "' AND R.PROC_NO='D5XM-P-TR' AND R.IS_ENABLE=1";

                // Reads the version text for the board's enabled record at process D5XM-P-TR. A
                // null result becomes empty through the + "" concatenation.
                MIUI_Text = db.GetColumnObject(StrSql) + "";
                if (string.IsNullOrEmpty(MIUI_Text))
                {
                    // Runs only when no version text was found. It reads the item number from the
                    // same rows to tell a missing work record apart from an item with no version.
                    StrSql = "SELECT R.BOARD_ITEM FROM MES_BOARD_WORK_REC R "
               + "LEFT JOIN MES_ITEMS S ON S.ITEM_NO=R.BOARD_ITEM "
                 + "WHERE R.BOARD_BARCODE='" + sqlBarcode + "' AND R.PROC_NO='D5XM-P-TR' AND R.IS_ENABLE=1";

                    string item = db.GetColumnObject(StrSql) + "";

                    // An empty item means no enabled record exists for this barcode at that
                    // process.
                    if (string.IsNullOrEmpty(item))
                    {
                        oErrMessage = "SN：" + barcode + "未做包装投入!";
                        return false;
                    }

                    else

                    {
                        // The record exists but its item yields no version text, so the message
                        // names the item.
                        oErrMessage = "产品料号：" + item + "未维护MIUI版本!";
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                oErrMessage = "错误信息：" + ex.Message;
                return false;
            }
            // Reached only when the row, the three required identifiers and a version text were
            // all found.
            return true;
        }
        #endregion
        #region 工站_Mi-Boot写 验证二维码1的方法
        /// <summary>
        /// 验证二维码1的是否真确
        /// </summary>
        /// <param name="iQR1">二维码内容</param>
        /// <param name="oErrMessage">错误信息</param>
        /// <returns></returns>
        public bool Check_QR1(string barcode, string iQR1, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                // Null or empty input is rejected before any parsing.
                if (string.IsNullOrEmpty(iQR1))
                {
                    oErrMessage = "二维码1不能为空!";
                    return false;
                }
                else
                {
                    // Only the presence of both braces is checked; the text is not parsed as JSON.
                    if (!iQR1.Contains("{") || !iQR1.Contains("}"))
                    {
                        oErrMessage = "扫描的二维码内容格式错误(检测到不是Josn格式)！";
                        return false;
                    }
                    // Counts entries whose value matched; seven are needed at the end.
                    int okNum = 0;
                    string barcodeTemp = iQR1.Trim();

                    // Only the text after the last { is examined, so a payload with several
                    // objects is judged by its last one.
                    string str = barcodeTemp.Substring(barcodeTemp.LastIndexOf("{") + 1);

                    //在最后一段查出右括号
                    if (str.Contains("}"))
                    {
                        // Cuts at the first } after that brace, leaving the body, e.g.
                        // "c":"AB12","k":"F0".
                        str = str.Substring(0, str.IndexOf("}"));
                    }


                    // Splitting on commas assumes no value contains a comma; a comma inside a
                    // value splits it into separate entries.
                    string[] barcodeArr = str.Split(',');
                    foreach (string barcodeString in barcodeArr)
                    {
                        // Entries of five characters or fewer cannot hold both a key and a value,
                        // so they are skipped without counting.
                        if (barcodeString.Length <= 5)
                        {
                            continue;
                        }
                        // Drops the first five characters (quote, key, quote, colon, quote) and
                        // the last one (closing quote), so "c":"ab12" gives ab12.
                        string dataString = barcodeString.Substring(5, barcodeString.Length - 6);
                        // Remaining colons and quotes are removed and the value is uppercased, so
                        // "h":"aa:bb:cc" gives AABBCC. The stored values are only uppercased, so
                        // they match only when stored without separators.
                        dataString = dataString.Replace(":", "").Replace("\"", "").ToUpper();

                        // The key is the first three characters with quotes removed, so "c" yields
                        // c. A longer key such as "cc" matches no case, and unknown keys are
                        // ignored without counting.
                        switch (barcodeString.Substring(0, 3).Replace("\"", ""))
                        {
                            case "c":
                                // The PCB SN must equal the barcode passed in; uppercasing both
                                // sides makes the comparison case-insensitive.
                                if (dataString != barcode.ToUpper())
                                {
                                    oErrMessage = "二维码内容[PCB SN:" + dataString + "]与系统信息[" + barcode + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;
                                break;
                            case "k":
                                if (dataString != CPUID.ToUpper())
                                {
                                    oErrMessage = "二维码内容[CPUID:" + dataString + "]与系统信息[" + CPUID + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;
                                break;
                            case "l":
                                #region
                                System.Numerics.BigInteger strnum;
                                try
                                {
                                    // An optional 0X prefix is allowed. The leading "0" keeps a
                                    // 128-bit EMMCID positive; text that is not hex is reported.
                                    dataString = dataString.Replace("0X", "");

                                    strnum = System.Numerics.BigInteger.Parse("0" + dataString, System.Globalization.NumberStyles.AllowHexSpecifier);
                                }
                                catch
                                {
                                    oErrMessage = "二维码内容[EMMCID:" + dataString + "]信息异常,不是有效的16进制数据！";
                                    return false;
                                }

                                // Both sides are parsed as hex numbers, so case and leading zeros
                                // do not matter: scanned 0x00ab and stored AB both give 171. A
                                // stored value that is not hex throws here, and the outer catch
                                // returns the exception message.
                                if (System.Numerics.BigInteger.Parse("0" + EMMCID, System.Globalization.NumberStyles.AllowHexSpecifier) != strnum)
                                {
                                    oErrMessage = "二维码内容[EMMCID:" + dataString + "]与系统信息[" + EMMCID + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;

                                #endregion
                                break;
                            case "h":
                                // BT (h), WIFI (i) and the whole-unit SN (d) use the same exact
                                // comparison against the uppercased stored value.
                                if (dataString != BT.ToUpper())
                                {
                                    oErrMessage = "二维码内容[BT:" + dataString + "]与系统信息[" + BT + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;
                                break;
                            case "i":
                                if (dataString != MAC.ToUpper())
                                {
                                    oErrMessage = "二维码内容[WIFI:" + dataString + "]与系统信息[" + MAC + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;
                                break;
                            case "d":
                                if (dataString != SSN.ToUpper())
                                {
                                    oErrMessage = "二维码内容[整机SN:" + dataString + "]与系统信息[" + SSN + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;
                                break;
                            case "b":
                                // The list is split with no trimming or uppercasing. An entry with
                                // a space or lowercase letters cannot equal the uppercased scanned
                                // value.
                                MIUI_EDITION = this.MIUI_Text.Split(',');
                                bool isOkMIUI = false;
                                for (int k = 0; k < MIUI_EDITION.Length; k++)
                                {
                                    if (MIUI_EDITION[k].Equals(dataString))
                                    {
                                        isOkMIUI = true;
                                        actual_MIUI = dataString;
                                        break;
                                    }
                                }
                                if (!isOkMIUI)
                                {
                                    oErrMessage = "二维码内容[MIUI版本:" + dataString + "]与系统信息[" + MIUI_Text.Trim() + "]不匹配，请检查扫描正确二维码!";
                                    return false;
                                }
                                okNum++;
                                break;
                        }
                    }
                    // Seven keys are checked, so a complete payload gives exactly seven. A missing
                    // key leaves the count short, while a repeated key counts again and can make
                    // up for a missing one.
                    if (okNum < 7)
                    {
                        oErrMessage = "二维码内容信息不全,与MES信息不一致，请检查扫描正确二维码!";
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a null barcode reaching ToUpper or a stored EMMCID that is
                // not hex, are reported with the bare exception message.
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }
        #endregion

        public bool Check_QR2(string barcode, string iQR2, out string oErrMessage)
        {
            oErrMessage = "";
            try
            {
                // A null iQR2 throws here and ends in the catch below.
                if (!iQR2.Contains("{") || !iQR2.Contains("}"))
                {
                    oErrMessage = "扫描的二维码内容格式错误(检测到不是Josn格式)！";
                    return false;
                }

                // Starts as passing and is cleared by an F marker. A later matching code, or the
                // "R":"F" rule below, can set it back.
                bool IMEIRO_Boolean = true;

                int okNum = 0;

                string barcodeTemp = iQR2.Trim();

                //data中容{\"m\":\"SH1230213810000001\",\"p\":\"89860113611278821009,89860113611278831007\",\"t\":\"86482902123456F2\",\"r\":\"F\"}
                string str = barcodeTemp.Substring(barcodeTemp.IndexOf("{"), barcodeTemp.IndexOf('}') - barcodeTemp.IndexOf("{"));

                // The text from the first { up to, but not including, the first } is split on
                // commas, so the first entry keeps the opening brace. A } before the first { gives
                // a negative length and throws into the catch.
                string[] barcodeArr = str.Split(',');
                foreach (string barcodeString in barcodeArr)
                {
                    // Long entries are read as markers from the single character at index 10. For
                    // a quoted one-letter key this is the sixth value character, e.g. 9 in
                    // "t":"86482902123456F2"; in the first entry the brace shifts it by one.
                    if (barcodeString.Length > 10)
                    {
                        string dataString = barcodeString.Substring(10, 1);
                        // F fails the product unless tempTrue is set, in which case it counts and
                        // ends the scan. After a fail, scanning goes on, so a later code entry can
                        // clear it.
                        if (dataString.ToUpper() == "F")
                        {
                            if (this.tempTrue)
                            {
                                okNum++;
                                break;
                            }
                            else
                            {
                                IMEIRO_Boolean = false;
                            }
                           
                        }
                        // S counts as a pass and stops the scan at once, so later entries are not
                        // examined.
                        if (dataString.ToUpper() == "S")
                        {
                            okNum++;
                            break;
                        }
                    }
                    else if (IMEIRO_Boolean == false)
                    {
                        // Short entries are examined only after a fail, and their key is not
                        // checked. A seven-character entry such as "m":"9" gives one value
                        // character; other lengths give two characters from index 5, e.g. "m":"19"
                        // gives 19. An entry shorter than seven characters throws into the catch.
                        string dataString = "";
                        if (barcodeString.Length == 7 )
                        {
                            dataString = barcodeString.Substring(5, 1);
                        }
                        else
                        {
                            dataString = barcodeString.Substring(5, 2);
                        }
                     
                        //需要IMEI1/IMEI2
                        if (Imei1.Contains("/"))
                        {
                            if (dataString.Equals("9"))
                            {
                                okNum++;
                                IMEIRO_Boolean = true;
                            }
                            else
                            {
                                IMEIRO_Boolean = false;
                            }
                        }
                        else
                        {
                            if (dataString.Equals("19"))
                            {
                                okNum++;
                                IMEIRO_Boolean = true;
                            }
                            else
                            {
                                IMEIRO_Boolean = false;
                            }
                        }
                    }

                }

                // Independent of the entry scan, a payload containing "R":"F" together with
                // "M":"9" or "M":"19", in any letter case, clears the fail. This adds nothing to
                // okNum and ignores the slash rule on IMEI1.
                if (barcodeTemp.ToUpper().Contains("\"R\":\"F\""))
                {
                    if (barcodeTemp.ToUpper().Contains("\"M\":\"9\""))
                    {
                        IMEIRO_Boolean = true;
                    }
                    if (barcodeTemp.ToUpper().Contains("\"M\":\"19\""))
                    {
                        IMEIRO_Boolean = true;
                    }
                }



                // A fail that nothing cleared rejects the product before the count is looked at.
                if (!IMEIRO_Boolean)
                {
                    oErrMessage = "当前扫码产品为不合格!";
                    return false;
                }


                // At least one counted entry is needed unless tempTrue is set. A payload with no
                // fail, no S or F marker and no matching code ends here.
                if (okNum > 0 || this.tempTrue)
                {

                }
                else
                {
                    oErrMessage = "请重新扫描二维码!";
                    return false;
                }
            }
            catch (Exception ex)
            {
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }

        public bool Check_QR3(string barcode, string iQR3, out string oErrMessage)
        {
            oErrMessage = "";

            try
            {
                // Counts accepted entries; the minimum is chosen below from the stored model.
                int okNum = 0;
                //DF5:{+"a":"成品测试标准版本:1.4.4","c":"外部器件ID（DF5）:\"0x002051080055ADC64800CDAB33F51100\"","d":"充电接口温度℃:“29”","f":"IMEI2:",
                //DF6:{+"a":"成品测试标准版本:6.10.26F","c":"外部器件ID（DF6）:\"0x009639B3610094B054005DCA4C71DB00\"","d":"充电接口温度℃:\"30\"","f":"IMEI2:",

                //原始字符:{"a":"成品测试标准版本:1.4.4","c":"外部器件ID（DF5）:\"0x002051080055ADC64800CDAB33F51100\"","d":"充电接口温度℃:\"30\"","e":"IMEI1:\"867245033120923\"","f":"IMEI2:","g":"MEID:","n":"电池电量:\"50.0%\"","o":"手机内SIM卡的数量:0","p":"手机存储内照片的数量:0"}
                string barcodeTemp = iQR3.Trim();

                //整理字符集
                string str = barcodeTemp;
                // The whole trimmed text is split on commas with no brace or quote handling, so
                // each entry must start with its key letter. An empty entry, e.g. from a trailing
                // comma, or a one-character entry throws and ends in the catch.
                string[] barcodeArr = str.Split(',');
                int minNum = 0;
                // Model F7A needs six accepted entries; any other model needs four.
                if (this.CbDataBase == "F7A")
                {
                    minNum = 6;
                }
                else
                {
                    minNum = 4;
                }

                foreach (string barcodeString in barcodeArr)
                {
                    // The value starts at index 2, after the key letter and one separator, and is
                    // uppercased: e:867245033120923 gives key e and value 867245033120923.
                    string dataString = barcodeString.Substring(2, barcodeString.Length - 2).ToUpper();
                    // Entries whose first character is not one of the cases below are ignored
                    // without counting.
                    switch (barcodeString.Substring(0, 1))
                    {
                        case "e":
                            {
                                // An IMEI1 value of ten characters or fewer, including an empty
                                // one, is accepted without comparison and still counted.
                                if (dataString.Length > 10)
                                {
                                    if (dataString != this.Imei1.ToUpper())
                                    {
                                        oErrMessage = "二维码内容[IMEI1:" + dataString + "]与系统信息[" + this.Imei1 + "]不匹配!";
                                        return false;
                                    }
                                }
                                okNum++;
                            }
                            break;
                        // IMEI2 is compared only when one is stored. Unlike IMEI1 and MEID, the
                        // stored value is not uppercased, while the scanned one is.
                        case "f":
                            //处理双卡
                            if (this.IMEI2 != "")
                            {
                                if (dataString != this.IMEI2)
                                {
                                    oErrMessage = "二维码内容[IMEI2:" + dataString + "]与系统信息[" + this.IMEI2 + "]不匹配!";
                                    return false;
                                }
                            }
                            okNum++;
                            break;
                        case "g":
                            // With no stored MEID, any value is accepted and counted.
                            if (this.MEID != "")
                            {
                                if (dataString != this.MEID.ToUpper())
                                {
                                    oErrMessage = "二维码内容[MEID:" + dataString + "]与系统信息[" + this.MEID + "]不匹配!";
                                    return false;
                                }
                            }
                            okNum++;
                            break;
                        case "n":
                            string val = dataString;
                            //不超出范围
                            if (Convert.ToDouble(val.Replace("%", "")) >= Convert.ToDouble(this.MINVF_Text) && Convert.ToDouble(val.Replace("%", "")) <= Convert.ToDouble(this.MAXVF_Text))
                            {
                                okNum++;
                            }
                            else
                            {
                                oErrMessage = "二维码内容[电池电量:" + val + "]超出系统登记的范围[" + this.MINVF_Text + "%-" + this.MAXVF_Text + "%]!";
                                return false;
                            }

                            break;

                        case "o":

                            // The SIM card count (o), and the photo count (p) below, must be
                            // exactly the text 0, so 00 fails.
                            if (dataString != "0")
                            {
                                oErrMessage = "二维码内容[o:" + dataString + "]手机内SIM卡的数量大于0!";
                                return false;
                            }
                            else
                            {
                                okNum++;
                            }
                            break;
                        case "p":
                            if (dataString != "0")
                            {
                                oErrMessage = "二维码内容[p:" + dataString + "]手机存储内照片的数量大于0!";
                                return false;
                            }
                            else
                            {
                                okNum++;
                            }
                            break;
                    }
                }
                // Keys can repeat, so this counts accepted entries, not distinct keys.
                if (okNum < minNum)
                {
                    oErrMessage = "二维码内容信息不全,与MES信息不一致!";
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are reported with the bare message.
                oErrMessage = ex.Message;
                return false;
            }
            return true;
        }
    }
}
