-- Stand-in for Oracle's TO_DATE on the MariaDB replacement of the MES server: converts the
-- Oracle date format elements that the project's SQL uses into MariaDB's and parses the text.
DELIMITER /
CREATE OR REPLACE FUNCTION TO_DATE(p_text IN VARCHAR2, p_format IN VARCHAR2) RETURN DATETIME AS
BEGIN
  RETURN STR_TO_DATE(p_text,
    REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(p_format),
      'YYYY', '%Y'), 'MM', '%m'), 'DD', '%d'), 'HH24', '%H'), 'MI', '%i'), 'SS', '%s'));
END;
/
DELIMITER ;
