-- Stand-in for the MES server's PRC_ODM_GET_LogPath (LogClass.GetLogInfo): the log folder
-- configured for a station's resource code in MES_ODM_LOGPATH; '0[...' when none is configured.
CREATE TABLE IF NOT EXISTS MES_ODM_LOGPATH (
  RESCODE VARCHAR2(50) NOT NULL PRIMARY KEY,
  LOG_PATH VARCHAR2(500) NOT NULL
);
DELIMITER /
CREATE OR REPLACE PROCEDURE PRC_ODM_GET_LogPath(P_ResCode IN VARCHAR2, P_Log_sn IN VARCHAR2, P_Model IN VARCHAR2,
  P_MainPath IN VARCHAR2, P_DllPath IN VARCHAR2, P_LogIP IN VARCHAR2, c_Result OUT VARCHAR2, c_LogPath OUT VARCHAR2) AS
  v_path VARCHAR2(500);
BEGIN
  SELECT MAX(LOG_PATH) INTO v_path FROM MES_ODM_LOGPATH WHERE RESCODE = P_ResCode;
  IF v_path IS NULL THEN
    c_Result := '0[资源:' || P_ResCode || ' 未配置日志路径!';
    c_LogPath := '';
  ELSE
    c_Result := '1';
    c_LogPath := v_path;
  END IF;
END;
/
DELIMITER ;
