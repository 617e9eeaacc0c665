-- Stand-ins for the MES server's procedures that MesService's directly-called classes use:
-- OP_GET_SN_PROCESS2 and PRC_GET_IPQC_COLL (LogClass: PO_RESULT starting with 1 is the failure, the
-- reason in PO_MSG), PRC_ODM_VersionUpgrade (LogClass: '1' upgrade with the download query, '2' no
-- upgrade, '0[reason'), PRC_LANBETEC_StepCheckForTestIMEI, PRC_LANBETEC_StepPassForTest,
-- PRC_LANBETEC_StepPassForIMEITest and PRC_ODM_SetMobileData_LX (LANBETECClass: '1' passes,
-- '0[reason' fails). They check an SN's route against the pass records in MES_BOARD_WORK_REC (the
-- steps of a work order in MES_PROC_TASK_INFO by PROC_ORDER) and store what passes.
-- Tables only these stand-ins use: IPQC samples, upgrade packages and their downloads, defect records.
CREATE TABLE IF NOT EXISTS MES_IPQC_COLL (ID VARCHAR2(50) PRIMARY KEY, TASK_NO VARCHAR2(100), LINE_NO VARCHAR2(100),
  CLASS_NO VARCHAR2(100), PROC_NO VARCHAR2(100), BOARD_BARCODE VARCHAR2(100), GET_QTY NUMBER,
  CREATE_BY VARCHAR2(100), CREATE_DATE DATE);
CREATE TABLE IF NOT EXISTS MES_ODM_VERSION (ID VARCHAR2(50) PRIMARY KEY, PROGRAM VARCHAR2(100), VERSION_NO VARCHAR2(100),
  FILE_NAME VARCHAR2(400), FILE_BYTE LONGBLOB, CREATE_DATE DATE);
CREATE TABLE IF NOT EXISTS MES_ODM_VERSION_LOG (PROGRAM VARCHAR2(100), IP VARCHAR2(100), OLD_VERSION_NO VARCHAR2(100),
  NEW_VERSION_NO VARCHAR2(100), CREATE_DATE DATE);
CREATE TABLE IF NOT EXISTS MES_ODM_MOBILE_DATA (ID VARCHAR2(50) PRIMARY KEY, SN VARCHAR2(100), RESCODE VARCHAR2(100),
  PROC_NO VARCHAR2(100), RESULT VARCHAR2(20), ERRCODE VARCHAR2(100), TSMEMO VARCHAR2(400), OPERATOR VARCHAR2(100),
  CREATE_DATE DATE);
DELIMITER /
-- Input / scan of an SN at a step of a work order: not twice, and only after the step before it on
-- the order's route; records the pass (IS_ENABLE=1, counted as the step's input). P_WORDID: the
-- step's input count.
CREATE OR REPLACE PROCEDURE OP_GET_SN_PROCESS2(P_TASK_NO IN VARCHAR2, P_LINE_NO IN VARCHAR2, P_CLASS_NO IN VARCHAR2,
  P_PROCESS IN VARCHAR2, P_PROC_ORDER IN NUMBER, P_BOARD_BARCODE IN VARCHAR2, P_GET_QTY IN NUMBER, P_USER IN VARCHAR2,
  P_SSN IN VARCHAR2, P_IMEI IN VARCHAR2, P_IMEI2 IN VARCHAR2, P_NETCODE IN VARCHAR2, P_UPN IN VARCHAR2,
  P_CODE1 IN VARCHAR2, P_CODE2 IN VARCHAR2, P_CODE3 IN VARCHAR2, P_CODE4 IN VARCHAR2, P_ASSCARTON IN VARCHAR2,
  P_FLAG IN NUMBER, PO_RESULT OUT VARCHAR2, PO_MSG OUT VARCHAR2, P_ISDEF OUT VARCHAR2, P_DEFCODE OUT VARCHAR2,
  P_WORDID OUT VARCHAR2) AS
  v_n NUMBER := 0;
  v_prev VARCHAR2(100);
  v_item VARCHAR2(100);
BEGIN
  P_ISDEF := '0';
  P_DEFCODE := '';
  IF P_BOARD_BARCODE IS NULL OR P_BOARD_BARCODE = '' THEN
    PO_RESULT := '1';
    PO_MSG := '条码不能为空!';
    RETURN;
  END IF;
  SELECT COUNT(*) INTO v_n FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_BOARD_BARCODE AND TASK_NO = P_TASK_NO
    AND PROC_NO = P_PROCESS AND IS_ENABLE = 1;
  IF v_n > 0 THEN
    PO_RESULT := '1';
    PO_MSG := '条码:' || P_BOARD_BARCODE || '已在工单:' || P_TASK_NO || '的工序:' || P_PROCESS || '扫描过!';
    RETURN;
  END IF;
  SELECT MAX(PROC_NO) INTO v_prev FROM MES_PROC_TASK_INFO WHERE TASK_NO = P_TASK_NO AND PROC_ORDER =
    (SELECT MAX(PROC_ORDER) FROM MES_PROC_TASK_INFO WHERE TASK_NO = P_TASK_NO AND PROC_ORDER < P_PROC_ORDER);
  IF v_prev IS NOT NULL THEN
    SELECT COUNT(*) INTO v_n FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_BOARD_BARCODE AND PROC_NO = v_prev AND IS_ENABLE = 1;
    IF v_n = 0 THEN
      PO_RESULT := '1';
      PO_MSG := '条码:' || P_BOARD_BARCODE || '未通过上一工序:' || v_prev || '!';
      RETURN;
    END IF;
  END IF;
  SELECT MAX(BOARD_ITEM) INTO v_item FROM MES_DEP_TASK_INFO WHERE TASK_NO = P_TASK_NO;
  INSERT INTO MES_BOARD_WORK_REC (TASK_NO, PROC_NO, CLASS_NO, BOARD_BARCODE, BOARD_ITEM, IS_ENABLE, CREATE_DATE, LASTUPDATE_DATE)
    VALUES (P_TASK_NO, P_PROCESS, P_CLASS_NO, P_BOARD_BARCODE, v_item, 1, SYSDATE, SYSDATE);
  SELECT COUNT(*) INTO v_n FROM MES_BOARD_WORK_REC WHERE TASK_NO = P_TASK_NO AND PROC_NO = P_PROCESS AND IS_ENABLE = 1;
  PO_RESULT := '0';
  PO_MSG := 'OK';
  P_WORDID := v_n;
END;
/
-- IPQC sample of an SN at the step with P_PROC_ORDER of a work order: the SN must have passed that
-- step and be sampled once; P_ISDEF/P_DEFCODE tell an NG defect record of the SN, P_WordId the
-- step's sample count.
CREATE OR REPLACE PROCEDURE PRC_GET_IPQC_COLL(P_TASK_NO IN VARCHAR2, P_LINE_NO IN VARCHAR2, P_CLASS_NO IN VARCHAR2,
  P_PROC_ORDER IN NUMBER, P_BOARD_BARCODE IN VARCHAR2, P_GET_QTY IN NUMBER, P_USER IN VARCHAR2,
  PO_RESULT OUT VARCHAR2, PO_MSG OUT VARCHAR2, P_ISDEF OUT VARCHAR2, P_DEFCODE OUT VARCHAR2, P_WordId OUT VARCHAR2) AS
  v_n NUMBER := 0;
  v_proc VARCHAR2(100);
BEGIN
  P_ISDEF := '0';
  P_DEFCODE := '';
  SELECT MAX(PROC_NO) INTO v_proc FROM MES_PROC_TASK_INFO WHERE TASK_NO = P_TASK_NO AND PROC_ORDER = P_PROC_ORDER;
  IF v_proc IS NULL THEN
    PO_RESULT := '1';
    PO_MSG := '工单:' || P_TASK_NO || '没有顺序号为' || P_PROC_ORDER || '的工序!';
    RETURN;
  END IF;
  SELECT COUNT(*) INTO v_n FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_BOARD_BARCODE AND TASK_NO = P_TASK_NO
    AND PROC_NO = v_proc AND IS_ENABLE = 1;
  IF v_n = 0 THEN
    PO_RESULT := '1';
    PO_MSG := '条码:' || P_BOARD_BARCODE || '没有工序:' || v_proc || '的过站记录,不能IPQC采集!';
    RETURN;
  END IF;
  SELECT COUNT(*) INTO v_n FROM MES_IPQC_COLL WHERE BOARD_BARCODE = P_BOARD_BARCODE AND TASK_NO = P_TASK_NO AND PROC_NO = v_proc;
  IF v_n > 0 THEN
    PO_RESULT := '1';
    PO_MSG := '条码:' || P_BOARD_BARCODE || '已在工序:' || v_proc || '做过IPQC采集!';
    RETURN;
  END IF;
  INSERT INTO MES_IPQC_COLL (ID, TASK_NO, LINE_NO, CLASS_NO, PROC_NO, BOARD_BARCODE, GET_QTY, CREATE_BY, CREATE_DATE)
    VALUES (UUID(), P_TASK_NO, P_LINE_NO, P_CLASS_NO, v_proc, P_BOARD_BARCODE, P_GET_QTY, P_USER, SYSDATE);
  SELECT COUNT(*), MAX(ERRCODE) INTO v_n, P_DEFCODE FROM MES_ODM_MOBILE_DATA WHERE SN = P_BOARD_BARCODE AND RESULT = 'NG';
  IF v_n > 0 THEN
    P_ISDEF := '1';
  END IF;
  SELECT COUNT(*) INTO v_n FROM MES_IPQC_COLL WHERE TASK_NO = P_TASK_NO AND PROC_NO = v_proc;
  PO_RESULT := '0';
  PO_MSG := 'OK';
  P_WordId := v_n;
END;
/
-- Online upgrade: the newest package of P_Program; '2' when P_OldVersionNo is that version, else
-- '1' with its version, a query selecting its bytes as column "0" and its file name (logged per IP).
CREATE OR REPLACE PROCEDURE PRC_ODM_VersionUpgrade(P_Program IN VARCHAR2, P_IP IN VARCHAR2, P_OldVersionNo IN VARCHAR2,
  c_Result OUT VARCHAR2, c_NewVersionNo OUT VARCHAR2, c_DownloadSql OUT VARCHAR2, c_FileName OUT VARCHAR2) AS
  v_n NUMBER := 0;
  v_id VARCHAR2(50);
BEGIN
  SELECT COUNT(*) INTO v_n FROM MES_ODM_VERSION WHERE PROGRAM = P_Program;
  IF v_n = 0 THEN
    c_Result := '0[程序:' || P_Program || '没有登记升级包!';
    RETURN;
  END IF;
  SELECT ID, VERSION_NO, FILE_NAME INTO v_id, c_NewVersionNo, c_FileName FROM MES_ODM_VERSION WHERE PROGRAM = P_Program
    ORDER BY CREATE_DATE DESC, VERSION_NO DESC LIMIT 1;
  IF c_NewVersionNo = P_OldVersionNo THEN
    c_Result := '2[已是最新版本:' || P_OldVersionNo;
    RETURN;
  END IF;
  INSERT INTO MES_ODM_VERSION_LOG (PROGRAM, IP, OLD_VERSION_NO, NEW_VERSION_NO, CREATE_DATE)
    VALUES (P_Program, P_IP, P_OldVersionNo, c_NewVersionNo, SYSDATE);
  c_DownloadSql := 'SELECT FILE_BYTE AS "0" FROM MES_ODM_VERSION WHERE ID = ''' || v_id || '''';
  c_Result := '1';
END;
/
-- Route check of the LANBETEC stand-ins: the work order (P_Task, or that of the SN's latest valid
-- pass), its model, the step on its route and the SN's valid pass at the step before.
CREATE OR REPLACE PROCEDURE PRC_LANBETEC_RouteCheck(P_PSN IN VARCHAR2, P_Model IN VARCHAR2, P_Proc IN VARCHAR2,
  P_Task IN VARCHAR2, c_Task OUT VARCHAR2, c_Result OUT VARCHAR2) AS
  v_n NUMBER := 0;
  v_model VARCHAR2(100);
  v_order NUMBER;
  v_prev VARCHAR2(100);
BEGIN
  c_Task := P_Task;
  IF c_Task IS NULL OR c_Task = '' THEN
    SELECT MAX(TASK_NO) INTO c_Task FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_PSN AND IS_ENABLE = 1 AND CREATE_DATE =
      (SELECT MAX(CREATE_DATE) FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_PSN AND IS_ENABLE = 1);
    IF c_Task IS NULL THEN
      c_Result := '0[产品SN:' || P_PSN || '没有有效的过站记录!';
      RETURN;
    END IF;
  END IF;
  SELECT COUNT(*), MAX(DEP006) INTO v_n, v_model FROM MES_DEP_TASK_INFO WHERE TASK_NO = c_Task;
  IF v_n = 0 THEN
    c_Result := '0[生产方案/工单:' || c_Task || '不存在!';
    RETURN;
  END IF;
  IF v_model <> P_Model THEN
    c_Result := '0[机型:' || P_Model || '与工单:' || c_Task || '的机型:' || v_model || '不一致!';
    RETURN;
  END IF;
  SELECT MAX(PROC_ORDER) INTO v_order FROM MES_PROC_TASK_INFO WHERE TASK_NO = c_Task AND PROC_NO = P_Proc;
  IF v_order IS NULL THEN
    c_Result := '0[工序:' || P_Proc || '不在工单:' || c_Task || '的工艺路线上!';
    RETURN;
  END IF;
  SELECT MAX(PROC_NO) INTO v_prev FROM MES_PROC_TASK_INFO WHERE TASK_NO = c_Task AND PROC_ORDER =
    (SELECT MAX(PROC_ORDER) FROM MES_PROC_TASK_INFO WHERE TASK_NO = c_Task AND PROC_ORDER < v_order);
  IF v_prev IS NOT NULL THEN
    SELECT COUNT(*) INTO v_n FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_PSN AND PROC_NO = v_prev AND IS_ENABLE = 1;
    IF v_n = 0 THEN
      c_Result := '0[产品SN:' || P_PSN || '未通过上一工序:' || v_prev || '!';
      RETURN;
    END IF;
  END IF;
  c_Result := '1';
END;
/
CREATE OR REPLACE PROCEDURE PRC_LANBETEC_StepCheckForTestIMEI(P_PSN IN VARCHAR2, P_Line IN VARCHAR2, P_Model IN VARCHAR2,
  P_WorkCenterNO IN VARCHAR2, P_WorkProcedureNO IN VARCHAR2, P_PathName IN VARCHAR2, P_UserID IN VARCHAR2,
  P_fangan IN VARCHAR2, c_Result OUT VARCHAR2) AS
  v_task VARCHAR2(100);
BEGIN
  PRC_LANBETEC_RouteCheck(P_PSN, P_Model, P_WorkProcedureNO, P_fangan, v_task, c_Result);
END;
/
-- Pass of an SN at a step: after the route check, its earlier record at the step is replaced by the
-- new one, valid unless P_TestResult is FAIL.
CREATE OR REPLACE PROCEDURE PRC_LANBETEC_StepPassForTest(P_PSN IN VARCHAR2, P_Line IN VARCHAR2, P_Model IN VARCHAR2,
  P_WorkCenterNO IN VARCHAR2, P_WorkProcedureNO IN VARCHAR2, P_TestResult IN VARCHAR2, P_UserID IN VARCHAR2,
  c_Result OUT VARCHAR2) AS
  v_task VARCHAR2(100);
  v_class VARCHAR2(100);
  v_item VARCHAR2(100);
BEGIN
  PRC_LANBETEC_RouteCheck(P_PSN, P_Model, P_WorkProcedureNO, '', v_task, c_Result);
  IF c_Result <> '1' THEN
    RETURN;
  END IF;
  SELECT MAX(CLASS_NO), MAX(BOARD_ITEM) INTO v_class, v_item FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_PSN AND TASK_NO = v_task;
  UPDATE MES_BOARD_WORK_REC SET IS_ENABLE = 0, LASTUPDATE_DATE = SYSDATE WHERE BOARD_BARCODE = P_PSN
    AND PROC_NO = P_WorkProcedureNO AND IS_ENABLE = 1;
  INSERT INTO MES_BOARD_WORK_REC (TASK_NO, PROC_NO, CLASS_NO, BOARD_BARCODE, BOARD_ITEM, IS_ENABLE, CREATE_DATE, LASTUPDATE_DATE)
    VALUES (v_task, P_WorkProcedureNO, v_class, P_PSN, v_item, CASE WHEN P_TestResult = 'FAIL' THEN 0 ELSE 1 END, SYSDATE, SYSDATE);
  c_Result := '1';
END;
/
-- IMEI pass (TV020=16) of an SN at a step: the IMEI must be the SN's and of the model; the SN's
-- earlier IMEI pass is made invalid (TV024=0).
CREATE OR REPLACE PROCEDURE PRC_LANBETEC_StepPassForIMEITest(P_PSN IN VARCHAR2, P_Line IN VARCHAR2, P_Model IN VARCHAR2,
  P_WorkCenterNO IN VARCHAR2, P_WorkProcedureNO IN VARCHAR2, P_SSN IN VARCHAR2, P_IMEI IN VARCHAR2, P_ChipID IN VARCHAR2,
  P_TestResult IN VARCHAR2, P_UserID IN VARCHAR2, c_Result OUT VARCHAR2) AS
  v_n NUMBER := 0;
  v_task VARCHAR2(100);
  v_class VARCHAR2(100);
BEGIN
  SELECT COUNT(*) INTO v_n FROM MES_MODEL_IMEI WHERE PSN = P_PSN AND IMEI1 = P_IMEI AND MODEL = P_Model;
  IF v_n = 0 THEN
    c_Result := '0[IMEI:' || P_IMEI || '没有与机型:' || P_Model || '的产品SN:' || P_PSN || '绑定!';
    RETURN;
  END IF;
  SELECT MAX(TASK_NO), MAX(CLASS_NO) INTO v_task, v_class FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_PSN
    AND PROC_NO = P_WorkProcedureNO AND IS_ENABLE = 1;
  IF v_task IS NULL AND NVL(P_TestResult, ' ') <> 'FAIL' THEN
    c_Result := '0[产品SN:' || P_PSN || '没有工序:' || P_WorkProcedureNO || '的有效过站记录!';
    RETURN;
  END IF;
  UPDATE MES_ASTTV SET TV024 = 0, LASTUPDATE_BY = P_UserID, LASTUPDATE_DATE = SYSDATE WHERE TV006 = P_PSN AND TV020 = 16 AND TV024 = 1;
  INSERT INTO MES_ASTTV (ID, TV001, TV002, TV003, TV004, TV005, TV006, TV007, TV009, TV011, TV020, TV023, TV024, TV025,
    CREATE_BY, CREATE_DATE, LASTUPDATE_BY, LASTUPDATE_DATE)
    VALUES (UUID(), P_WorkCenterNO, P_Line, P_WorkProcedureNO, v_class, v_task, P_PSN, P_UserID, P_SSN, P_IMEI, 16, 0,
      CASE WHEN P_TestResult = 'FAIL' THEN 0 ELSE 1 END, 0, P_UserID, SYSDATE, P_UserID, SYSDATE);
  c_Result := '1';
END;
/
-- Test data of an SN at a station (MES_LINE_INFO.LINE_NO): stored; an NG result makes the SN's pass
-- at the station's step invalid.
CREATE OR REPLACE PROCEDURE PRC_ODM_SetMobileData_LX(P_Sn IN VARCHAR2, P_ResCode IN VARCHAR2, P_Operator IN VARCHAR2,
  P_Result IN VARCHAR2, P_ErrCode IN VARCHAR2, P_Tsmemo IN VARCHAR2, c_Result OUT VARCHAR2) AS
  v_n NUMBER := 0;
  v_proc VARCHAR2(100);
BEGIN
  SELECT MAX(PROC_NO) INTO v_proc FROM MES_LINE_INFO WHERE LINE_NO = P_ResCode;
  IF v_proc IS NULL THEN
    c_Result := '0[工站:' || P_ResCode || '未维护!';
    RETURN;
  END IF;
  SELECT COUNT(*) INTO v_n FROM MES_BOARD_WORK_REC WHERE BOARD_BARCODE = P_Sn;
  IF v_n = 0 THEN
    c_Result := '0[产品SN:' || P_Sn || '没有过站记录!';
    RETURN;
  END IF;
  INSERT INTO MES_ODM_MOBILE_DATA (ID, SN, RESCODE, PROC_NO, RESULT, ERRCODE, TSMEMO, OPERATOR, CREATE_DATE)
    VALUES (UUID(), P_Sn, P_ResCode, v_proc, P_Result, P_ErrCode, P_Tsmemo, P_Operator, SYSDATE);
  IF P_Result = 'NG' THEN
    UPDATE MES_BOARD_WORK_REC SET IS_ENABLE = 0, LASTUPDATE_DATE = SYSDATE WHERE BOARD_BARCODE = P_Sn AND PROC_NO = v_proc AND IS_ENABLE = 1;
  END IF;
  c_Result := '1';
END;
/
DELIMITER ;
