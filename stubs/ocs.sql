-- The stand-in databases, recreated from scratch by stubs/start-db.sh.

-- Oracle service ORCL: clsOCS_JALMENEX
DROP DATABASE IF EXISTS ORCL;
CREATE DATABASE ORCL;
CREATE TABLE ORCL.OUTNUM (
    RESULTDATE VARCHAR(8),
    RESULTNO VARCHAR(40),
    NUMRESULTVAL DECIMAL(18,4),
    TEXTRESULTVAL VARCHAR(2000),
    HIGHLOWFLAG VARCHAR(1),
    RESULTRECEIVEDATE VARCHAR(8),
    RESULTRECEIVETIME VARCHAR(4),
    RESULTRECEIVEID VARCHAR(20),
    RESULTFLAG VARCHAR(1),
    REFVALFLAG INT DEFAULT 0
);
INSERT INTO ORCL.OUTNUM (RESULTDATE, RESULTNO, RESULTFLAG) VALUES
    ('20261211', '1001', '2'),
    ('20261211', '1002', '2');

-- SQL Server catalog OCS: clsOCS_ACKDB, clsOCS_OCSDB
DROP DATABASE IF EXISTS OCS;
CREATE DATABASE OCS;
CREATE TABLE OCS.ACK_OCS (
    KSEQ VARCHAR(40),
    HGCD VARCHAR(20),
    REDT VARCHAR(8),
    CHRT VARCHAR(20),
    RIMG VARCHAR(1000),
    RMKK TEXT,
    LOHI VARCHAR(1),
    CHAM VARCHAR(2000),
    ISOK VARCHAR(1) DEFAULT 'N',
    UDAT VARCHAR(8),
    UTIM VARCHAR(4),
    USAB VARCHAR(20)
);
INSERT INTO OCS.ACK_OCS (KSEQ, HGCD) VALUES
    ('20261211-0001', 'C001'),
    ('20261211-0002', 'C001');
CREATE TABLE OCS.FENBETO_RESULT (
    CUCD VARCHAR(7),
    WDAT VARCHAR(8),
    SBNO VARCHAR(50),
    HGCD VARCHAR(20),
    REDT VARCHAR(8),
    CHRT VARCHAR(20),
    LIMG VARCHAR(1000),
    RMKK TEXT,
    LOHI VARCHAR(1),
    CHAM VARCHAR(2000),
    STAT VARCHAR(1) DEFAULT 'W',
    UDAT VARCHAR(8),
    UTIM VARCHAR(4)
);
INSERT INTO OCS.FENBETO_RESULT (CUCD, WDAT, SBNO, HGCD) VALUES
    ('H001', '20261211', '0001', 'C001'),
    ('H001', '20261211', '0002', 'C001');

-- SQL Server catalog LabSpearITG: clsOCS_FILL and its log
DROP DATABASE IF EXISTS LabSpearITG;
CREATE DATABASE LabSpearITG;
CREATE TABLE LabSpearITG.FENBETO_LOG (
    execlog VARCHAR(4000),
    returnval VARCHAR(10),
    execdate VARCHAR(8)
);
CREATE TABLE LabSpearITG.LAB_RESULT (
    receiptdate VARCHAR(8),
    receiptnum VARCHAR(30),
    labcode VARCHAR(30),
    resultvalue TEXT,
    resultvalue2 TEXT,
    abnormal VARCHAR(30),
    referencevalue VARCHAR(2000)
);
INSERT INTO LabSpearITG.LAB_RESULT (receiptdate, receiptnum, labcode) VALUES
    ('20261211', '0001', 'C001'),
    ('20261211', '0002', 'C001');
DELIMITER //
CREATE PROCEDURE LabSpearITG.sp_외주검사값저장 (
    IN receiptdate VARCHAR(8), IN receiptnum VARCHAR(30), IN labcode VARCHAR(30),
    IN resultvalue TEXT, IN resultvalue2 TEXT, IN resultvalue3 VARCHAR(50),
    IN abnormal VARCHAR(30), IN panic VARCHAR(30), IN critical VARCHAR(30),
    IN amr VARCHAR(30), IN crr VARCHAR(30), IN referencevalue VARCHAR(2000),
    IN machinecode VARCHAR(30), IN employeecode VARCHAR(30), IN computerid VARCHAR(30),
    IN overwrite VARCHAR(1), OUT updatecount INT)
BEGIN
    UPDATE LabSpearITG.LAB_RESULT r
       SET r.resultvalue = resultvalue,
           r.resultvalue2 = resultvalue2,
           r.abnormal = abnormal,
           r.referencevalue = referencevalue
     WHERE r.receiptdate = receiptdate
       AND r.receiptnum = receiptnum
       AND r.labcode = labcode;
    SET updatecount = ROW_COUNT();
END //
DELIMITER ;
