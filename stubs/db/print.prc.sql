-- Stand-ins for the MES server's print procedures (PRC_ODM_PrintBarCode2, PRC_ODM_PrintBarCode3,
-- PRC_ODM_SetPrintRecord) and the tables they alone use: an SN's record (ODM_PRINT_SN), the template
-- a product (MODEL) prints with (ODM_PRINT_LABEL), where each of its variables takes its value
-- (ODM_PRINT_LABEL_VAR: a column of the SN's record, or a fixed value), the print count per SN
-- (ODM_PRINT_RECORD) and the caller-template prints (ODM_PRINT_LOG).
CREATE TABLE IF NOT EXISTS ODM_PRINT_SN (SN VARCHAR2(64) PRIMARY KEY, MODEL VARCHAR2(64), MO VARCHAR2(64),
  COLOR VARCHAR2(64), IMEI1 VARCHAR2(64), IMEI2 VARCHAR2(64), MAC VARCHAR2(64));
CREATE TABLE IF NOT EXISTS ODM_PRINT_LABEL (MODEL VARCHAR2(64) PRIMARY KEY, LBL_PATH VARCHAR2(500));
CREATE TABLE IF NOT EXISTS ODM_PRINT_LABEL_VAR (MODEL VARCHAR2(64), SEQ NUMBER, VAR_NAME VARCHAR2(64),
  SRC_COL VARCHAR2(64), FIX_VALUE VARCHAR2(500));
CREATE TABLE IF NOT EXISTS ODM_PRINT_RECORD (SN VARCHAR2(64) PRIMARY KEY, PRINT_COUNT NUMBER,
  OPERATOR VARCHAR2(64), LAST_DATE DATE);
CREATE TABLE IF NOT EXISTS ODM_PRINT_LOG (LBL_PATH VARCHAR2(500), VAR_NAMES VARCHAR2(2000),
  VAR_VALUES VARCHAR2(2000), QTY VARCHAR2(10), PRINT_DATE DATE);
DELIMITER /
-- P_1 SN, P_2 quantity -> '1[-]<template>[-]<name1>[*]<name2>...[-]<value1>[*]<value2>...'
CREATE OR REPLACE PROCEDURE PRC_ODM_PrintBarCode2(P_1 IN VARCHAR2, P_2 IN VARCHAR2, c_Result OUT VARCHAR2) AS
  v_model VARCHAR2(64);
  v_path VARCHAR2(500);
  v_names VARCHAR2(2000) := '';
  v_values VARCHAR2(2000) := '';
  v_value VARCHAR2(500);
  v_n NUMBER := 0;
BEGIN
  SELECT COUNT(*) INTO v_n FROM ODM_PRINT_SN WHERE SN = P_1;
  IF v_n = 0 THEN
    c_Result := '0[SN不存在:' || P_1;
    RETURN;
  END IF;
  SELECT MODEL INTO v_model FROM ODM_PRINT_SN WHERE SN = P_1;
  SELECT COUNT(*) INTO v_n FROM ODM_PRINT_LABEL WHERE MODEL = v_model;
  IF v_n = 0 THEN
    c_Result := '0[产品' || v_model || '未设定标签模板';
    RETURN;
  END IF;
  SELECT LBL_PATH INTO v_path FROM ODM_PRINT_LABEL WHERE MODEL = v_model;
  v_n := 0;
  FOR r IN (SELECT VAR_NAME, SRC_COL, FIX_VALUE FROM ODM_PRINT_LABEL_VAR WHERE MODEL = v_model ORDER BY SEQ) LOOP
    IF r.SRC_COL IS NULL THEN
      v_value := r.FIX_VALUE;
    ELSE
      EXECUTE IMMEDIATE 'SELECT ' || r.SRC_COL || ' INTO @prt_value FROM ODM_PRINT_SN WHERE SN = ?' USING P_1;
      v_value := @prt_value;
    END IF;
    IF v_n > 0 THEN
      v_names := v_names || '[*]';
      v_values := v_values || '[*]';
    END IF;
    v_names := v_names || r.VAR_NAME;
    v_values := v_values || v_value;
    v_n := v_n + 1;
  END LOOP;
  c_Result := '1[-]' || v_path || '[-]' || v_names || '[-]' || v_values;
END;
/
-- P_1 template, P_2 names joined by '[*]', P_3 values joined by '[*]', P_4 quantity: logs the print
-- and hands the caller's label back in PrintBarCode2's layout.
CREATE OR REPLACE PROCEDURE PRC_ODM_PrintBarCode3(P_1 IN VARCHAR2, P_2 IN VARCHAR2, P_3 IN VARCHAR2, P_4 IN VARCHAR2, c_Result OUT VARCHAR2) AS
BEGIN
  IF P_1 IS NULL OR P_2 IS NULL THEN
    c_Result := '0[标签模板或变量为空';
    RETURN;
  END IF;
  INSERT INTO ODM_PRINT_LOG (LBL_PATH, VAR_NAMES, VAR_VALUES, QTY, PRINT_DATE) VALUES (P_1, P_2, P_3, P_4, SYSDATE);
  c_Result := '1[-]' || P_1 || '[-]' || P_2 || '[-]' || P_3;
END;
/
-- P_1 SN, P_2 operator: counts the SN's prints.
CREATE OR REPLACE PROCEDURE PRC_ODM_SetPrintRecord(P_1 IN VARCHAR2, P_2 IN VARCHAR2, c_Result OUT VARCHAR2) AS
  v_n NUMBER := 0;
BEGIN
  SELECT COUNT(*) INTO v_n FROM ODM_PRINT_SN WHERE SN = P_1;
  IF v_n = 0 THEN
    c_Result := '0[SN不存在:' || P_1;
    RETURN;
  END IF;
  UPDATE ODM_PRINT_RECORD SET PRINT_COUNT = PRINT_COUNT + 1, OPERATOR = P_2, LAST_DATE = SYSDATE WHERE SN = P_1;
  IF SQL%ROWCOUNT = 0 THEN
    INSERT INTO ODM_PRINT_RECORD (SN, PRINT_COUNT, OPERATOR, LAST_DATE) VALUES (P_1, 1, P_2, SYSDATE);
  END IF;
  c_Result := '1';
END;
/
DELIMITER ;
