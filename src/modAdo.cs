/*
 * Writes one test result per call into one of four external databases: a stored procedure and two
 * table UPDATEs on SQL Server, and one table UPDATE on Oracle. Each class keeps its connection
 * settings in static fields that callers fill before calling. Each call opens a fresh connection,
 * reuses one static command whose parameters are cleared first, and returns the affected or
 * reported row count. Exceptions are turned into negative return codes, and only the
 * stored-procedure path also tries to write a log row describing the failed call.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace OCSResultSend
{
    /// <summary>
    /// Passes a result to a stored procedure and returns the count the procedure reports. On
    /// failure it records the attempted call in a log table over the same connection.
    /// </summary>
    class clsOCS_FILL
    {
        /// <summary>
        /// Shared by every call, and mssqlUpdate reconfigures its connection, type, text and
        /// parameters each time, so it only reflects the latest call.
        /// </summary>
        public static OleDbCommand oleDbCmd = new OleDbCommand();

        /// <summary>
        /// These four fields are concatenated into the OLE DB connection string on every call, so
        /// they must be set before mssqlUpdate runs, and changes take effect on the next call.
        /// </summary>
        public static string msServer = ""; //Server
        public static string msServerID = "";    //Server Login ID
        public static string msServerPwd = "";  //Server Login PWD
        public static string msCatalog = "";    //Server Catalog Name

        //public status
        public static OleDbConnection oleDbCn;

        static public int mssqlUpdate(string rsREDT,string rsCHRT, string rsRIMG, string rsRMKK, string rsLOHI,
                                          string rsCHAM,string rsKSEQ,string rsHGCD)
        {
            int iret = -1;

            string logQ = "";
            string exec_sp = "dbo.sp_외주검사값저장";

            // A reference value longer than 500 characters is sent as an empty string: a
            // 501-character rsCHAM becomes "", while exactly 500 characters goes through. A null
            // rsCHAM throws here, before the try, so that exception reaches the caller instead of
            // becoming -99.
            if (rsCHAM.Length > 500) rsCHAM = "";
            OleDbParameter dataParam = null;

            try
            {
                oleDbCn = new System.Data.OleDb.OleDbConnection();
                oleDbCn.ConnectionString = "Provider=SQLOLEDB;Data Source=" + msServer + ";User ID=" + msServerID + ";Password=" + msServerPwd + ";Initial Catalog=" + msCatalog + ";OLEDB.NET=true";
                oleDbCn.Open();

                // Removes the parameters left on the shared command by the previous call, since
                // the new ones would otherwise be appended after them.
                oleDbCmd.Parameters.Clear();

                #region SQL문
                // With a stored-procedure command OLE DB binds parameters by position, so this
                // order must match the procedure's argument order and the names only matter for
                // the later @updatecount lookup.
                dataParam = new OleDbParameter("@receiptdate", OleDbType.VarChar);
                // rsKSEQ is split on '-': "A-12" sends "A" here and "12" as @receiptnum below. A
                // key without a hyphen makes index 1 below throw, which ends in the catch
                // returning -99.
                dataParam.Value = rsKSEQ.Split('-')[0];
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@receiptnum", OleDbType.VarChar,30);
                dataParam.Value = rsKSEQ.Split('-')[1];
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@labcode", OleDbType.VarChar,30);
                dataParam.Value = rsHGCD;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@resultvalue", OleDbType.VarChar,8000);
                dataParam.Value = rsCHRT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@resultvalue2", OleDbType.VarChar,8000);
                dataParam.Value = rsRMKK;
                oleDbCmd.Parameters.Add(dataParam);

                // Parameters given an empty string still hold their place in the positional list,
                // so removing one would shift every later value onto the wrong argument.
                dataParam = new OleDbParameter("@resultvalue3", OleDbType.VarChar,50);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@abnormal", OleDbType.VarChar,30);
                dataParam.Value = rsLOHI;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@panic", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@critical", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@amr", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@crr", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@referencevalue", OleDbType.VarChar,2000);
                dataParam.Value = rsCHAM;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@machinecode", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@employeecode", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@computerid", OleDbType.VarChar,30);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("@overwrite", OleDbType.VarChar,1);
                dataParam.Value = "";
                oleDbCmd.Parameters.Add(dataParam);


                // Added last as an output parameter, so it is the final argument, and its value is
                // read back after execution.
                dataParam = new OleDbParameter("@updatecount", OleDbType.Integer);
                dataParam.Direction=ParameterDirection.Output;

                oleDbCmd.Parameters.Add(dataParam);

                // CommandText 구성
                oleDbCmd.Connection = oleDbCn;
                // StoredProcedure makes OLE DB call exec_sp by name with the parameters above
                // rather than running it as SQL text.
                oleDbCmd.CommandType = CommandType.StoredProcedure;
                oleDbCmd.CommandText = exec_sp;
               
                #endregion

                oleDbCmd.ExecuteNonQuery();

                // If the procedure leaves @updatecount unset, its value is DBNull and
                // Convert.ToInt32 throws, so the call ends in the catch with -99.
                iret = Convert.ToInt32(oleDbCmd.Parameters["@updatecount"].Value);

                oleDbCn.Close();
                return iret;

            }
            catch (Exception e1)
            {
                // -99 marks an exception, distinct from the -1 the method starts with.
                iret = -99;

               
                // Rebuilds a readable call from the parameters currently on the command, for
                // example "exec proc A,12,...", with values joined by commas. An output parameter
                // with no value adds nothing after its comma.
                logQ = "exec " + exec_sp + " ";
                for (int i = 0; i < oleDbCmd.Parameters.Count; i++)
                {
                    if (i > 0)
                    {
                        logQ += ",";
                    }
                    logQ += oleDbCmd.Parameters[i].Value;
                }
                // exec_sp is reused to hold the log INSERT, whose three ? placeholders take the
                // parameters below in the order they are added.
                exec_sp = "";
                exec_sp += " INSERT INTO LabSpearITG.dbo.FENBETO_LOG(execlog,returnval,execdate) VALUES(?,?,?)";

                // 연결이 안 되었으면 로그를 남길 수 없다
                if (oleDbCn.State != ConnectionState.Open) return iret;

                // SQL문 구성 
                oleDbCmd.Connection = oleDbCn;
                // Switches the shared command from stored procedure to plain text so the INSERT
                // runs as written.
                oleDbCmd.CommandType = CommandType.Text;
                oleDbCmd.Parameters.Clear();   //Parameter를 전부 지우고 다시 시작

                // The log text puts the rebuilt call and the exception message on separate lines.
                dataParam = new OleDbParameter("param1", OleDbType.VarChar, 4000);
                dataParam.Value = logQ + Environment.NewLine + e1.Message;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param2", OleDbType.VarChar, 1);
                dataParam.Value = iret.ToString();
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param3", OleDbType.VarChar, 8);
                // Stamps the local date as yyyyMMdd, eight characters to match the parameter size.
                dataParam.Value = DateTime.Now.ToString("yyyyMMdd");
                oleDbCmd.Parameters.Add(dataParam);

                oleDbCmd.CommandText = exec_sp;
                // An exception from this logging INSERT is not caught and propagates to the caller
                // once the finally block has run.
                oleDbCmd.ExecuteNonQuery();

                oleDbCn.Close();

                return iret;
            }
            finally
            {
                // Runs on every exit path, including the early return when the connection never
                // opened.
                oleDbCmd.Dispose();
            }
        }
    }
    /// <summary>
    /// Marks one ACK_OCS row as answered with the given result inside a transaction, and commits
    /// only when the UPDATE touched a row.
    /// </summary>
    class clsOCS_ACKDB
    {
        public static OleDbCommand oleDbCmd = new OleDbCommand();

        public static string msServer = ""; //Server
        public static string msServerID = "";    //Server Login ID
        public static string msServerPwd = "";  //Server Login PWD
        public static string msCatalog = "";    //Server Catalog Name

        //public status
        public static OleDbConnection oleDbCn;



        /// <summary>
        /// Returns the number of rows updated, 0 when no row matched rsKSEQ and rsHGCD, or -1 when
        /// anything throws.
        /// </summary>
        static public int mssqlUpdate(string rsREDT,string rsCHRT, string rsRIMG, string rsRMKK, string rsLOHI,
                                          string rsCHAM,string rsKSEQ,string rsHGCD)
        {
            int iret = -1;
            OleDbTransaction myTrans;
            OleDbParameter dataParam = null;

            try
            {
                oleDbCn = new System.Data.OleDb.OleDbConnection();
                oleDbCn.ConnectionString = "Provider=SQLOLEDB;Data Source=" + msServer + ";User ID=" + msServerID + ";Password=" + msServerPwd + ";Initial Catalog=" + msCatalog + ";OLEDB.NET=true";
                oleDbCn.Open();

               
                // SQL문 구성 
                oleDbCmd.Connection = oleDbCn;
                oleDbCmd.CommandType = CommandType.Text;
                oleDbCmd.Parameters.Clear();
                
                

                myTrans = oleDbCn.BeginTransaction();

                #region SQL문
                // The eight ? placeholders bind by position, so the parameters below must keep the
                // order in which their columns appear in the SET and WHERE clauses.
                string query = "";
                query = query + " UPDATE ACK_OCS " + Environment.NewLine;
                query = query + "    SET REDT       = ? ," + Environment.NewLine;
                query = query + "        CHRT       = ? ," + Environment.NewLine;
                query = query + "        RIMG       = ? ," + Environment.NewLine;
                query = query + "        RMKK       = ? ," + Environment.NewLine;
                query = query + "        LOHI       = ? ," + Environment.NewLine;
                query = query + "        CHAM       = ? ," + Environment.NewLine;
                query = query + "        ISOK       = 'Y' ," + Environment.NewLine;
                // Style 112 writes the server date as yyyymmdd.
                query = query + "        UDAT       = convert(varchar,getdate(),112) ," + Environment.NewLine;
                // Style 120 gives "yyyy-mm-dd hh:mi:ss". Taking six characters from position 12
                // and dropping the colons leaves hhmi, so a time of 14:05:33 is stored as 1405.
                query = query + "        UTIM       = replace(substring(convert(varchar,getdate(),120),12,6),':','') ," + Environment.NewLine;
                query = query + "        USAB       = 'FENBETO'" + Environment.NewLine;
                // WHERE 1=1 lets every real condition start with AND.
                query = query + "  WHERE 1=1 " + Environment.NewLine;
                query = query + "    AND KSEQ       = ?" + Environment.NewLine;
                query = query + "    AND HGCD       = ?" + Environment.NewLine;
               

                dataParam = new OleDbParameter("param1", OleDbType.VarChar, 8);
                dataParam.Value = rsREDT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param2", OleDbType.VarChar, 20);
                dataParam.Value = rsCHRT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param3", OleDbType.VarChar, 1000);
                dataParam.Value = rsRIMG;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param4", OleDbType.VarChar, 8000);
                dataParam.Value = rsRMKK;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param5", OleDbType.VarChar, 1);
                dataParam.Value = rsLOHI;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param6", OleDbType.VarChar, 2000);
                dataParam.Value = rsCHAM;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param7", OleDbType.VarChar, 40);
                dataParam.Value = rsKSEQ;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param8", OleDbType.VarChar, 20);
                dataParam.Value = rsHGCD;
                oleDbCmd.Parameters.Add(dataParam);


                // A command on a connection with a pending local transaction must carry that
                // transaction, or OLE DB refuses to execute it.
                oleDbCmd.Transaction = myTrans;
                oleDbCmd.CommandText = query;
               
                #endregion

                // The affected row count decides both the commit and the return value.
                iret = oleDbCmd.ExecuteNonQuery();

                // Zero rows means nothing matched, so the transaction is rolled back and 0 is
                // returned.
                if (iret > 0)
                {
                    myTrans.Commit();
                }
                else
                {
                    myTrans.Rollback();
                }

                oleDbCn.Close();
                return iret;
            }
            catch (Exception)
            {
                // Any failure, from opening the connection to committing, is reported as -1.
                iret = -1;
                return iret;
            }
            finally
            {
                oleDbCmd.Dispose();
            }
        }
    }
    /// <summary>
    /// Writes a result into an Oracle OUTNUM table selected by suffix, using the Oracle data
    /// provider.
    /// </summary>
    class clsOCS_JALMENEX
    {
        public static Oracle.DataAccess.Client.OracleCommand oleDbCmd = new Oracle.DataAccess.Client.OracleCommand();

        public static string msServer = ""; //Server
        public static string msServerPort = ""; //Server Port
        public static string msServerID = "";    //Server Login ID
        public static string msServerPwd = "";  //Server Login PWD
        public static string msCatalog = "";    //Server Catalog Name
        /// <summary>
        /// Appended directly to OUTNUM, so a suffix of _A makes the statement target OUTNUM_A.
        /// </summary>
        public static string msTableSpace = "";    //Table name suffix

        //public status
        public static Oracle.DataAccess.Client.OracleConnection oleDbCn;



        /// <summary>
        /// rsCHDT and rsKSEQ select the row by RESULTDATE and RESULTNO. Returns the rows updated, 0
        /// if none matched, or -1 on any exception.
        /// </summary>
        static public int Update(string rsCHDT, string rsKSEQ, string rsCHRT, string rsLOHI)
        {
            int iret = -1;
            Oracle.DataAccess.Client.OracleParameter dataParam = null;

            try
            {
                oleDbCn = new Oracle.DataAccess.Client.OracleConnection();
                // The connect descriptor is built inline from host, port and service name, so no
                // named alias is needed to reach the server.
                oleDbCn.ConnectionString = "Data Source=(DESCRIPTION =(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST = " + msServer + ")(PORT = " + msServerPort + ")))(CONNECT_DATA =(SERVICE_NAME = " + msCatalog + ")));User ID=" + msServerID + ";Password=" + msServerPwd;
                oleDbCn.Open();


                // SQL문 구성 
                oleDbCmd.Connection = oleDbCn;
                oleDbCmd.CommandType = CommandType.Text;
                
                
                #region SQL문
                string query = "";
                // A result that Common.Fn.IsNumeric accepts goes to NUMRESULTVAL. Anything else
                // goes to TEXTRESULTVAL, and that branch also raises a REFVALFLAG of 0 to 1 while
                // leaving other values unchanged.
                if (Common.Fn.IsNumeric(rsCHRT))
                {
                    query = query + " UPDATE OUTNUM" + msTableSpace + Environment.NewLine;
                    query = query + "    SET NUMRESULTVAL      = :param1 " + Environment.NewLine;
                    query = query + "      , HIGHLOWFLAG       = :param2 " + Environment.NewLine;
                    query = query + "      , RESULTRECEIVEDATE = TO_CHAR(SYSDATE,'YYYYMMDD')" + Environment.NewLine;
                    // HH24MI keeps hours and minutes only, so 14:05 is stored as 1405.
                    query = query + "      , RESULTRECEIVETIME = TO_CHAR(SYSDATE,'HH24MI')" + Environment.NewLine;
                    query = query + "      , RESULTRECEIVEID   = 'dorrilia'" + Environment.NewLine;
                    query = query + "      , RESULTFLAG        = 3 " + Environment.NewLine;
                    query = query + "  WHERE 1=1 " + Environment.NewLine;
                    query = query + "    AND RESULTDATE   = :param3 " + Environment.NewLine;
                    query = query + "    AND RESULTNO     = :param4 " + Environment.NewLine;
                    // Only rows still at RESULTFLAG 2 are updated and moved to 3, so repeating the
                    // call for the same row updates nothing and returns 0.
                    query = query + "    AND RESULTFLAG   = '2'" + Environment.NewLine;
                    // Cleared in either branch before the four parameters below are added, so no
                    // values from an earlier call remain.
                    oleDbCmd.Parameters.Clear();
                }
                else
                {
                    query = query + " UPDATE OUTNUM" + msTableSpace + Environment.NewLine;
                    query = query + "    SET TEXTRESULTVAL     = :param1 " + Environment.NewLine;
                    query = query + "      , HIGHLOWFLAG       = :param2 " + Environment.NewLine;
                    query = query + "      , RESULTRECEIVEDATE = TO_CHAR(SYSDATE,'YYYYMMDD')" + Environment.NewLine;
                    query = query + "      , RESULTRECEIVETIME = TO_CHAR(SYSDATE,'HH24MI')" + Environment.NewLine;
                    query = query + "      , RESULTRECEIVEID   = 'dorrilia'" + Environment.NewLine;
                    query = query + "      , RESULTFLAG        = 3 " + Environment.NewLine;
                    query = query + "      , REFVALFLAG        = case when REFVALFLAG = 0 then 1 else REFVALFLAG end" + Environment.NewLine;
                    query = query + "  WHERE 1=1 " + Environment.NewLine;
                    query = query + "    AND RESULTDATE   = :param3 " + Environment.NewLine;
                    query = query + "    AND RESULTNO     = :param4 " + Environment.NewLine;
                    query = query + "    AND RESULTFLAG   = '2'" + Environment.NewLine;
                    oleDbCmd.Parameters.Clear();
                }
                // The :paramN names are added in order 1 to 4. The Oracle provider binds by
                // position unless told otherwise, so this order must match the placeholders' order
                // in the text.
                dataParam = new Oracle.DataAccess.Client.OracleParameter("param1", Oracle.DataAccess.Client.OracleDbType.Varchar2);
                dataParam.Value = rsCHRT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new Oracle.DataAccess.Client.OracleParameter("param2", Oracle.DataAccess.Client.OracleDbType.Varchar2);
                dataParam.Value = rsLOHI;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new Oracle.DataAccess.Client.OracleParameter("param3", Oracle.DataAccess.Client.OracleDbType.Varchar2);
                dataParam.Value = rsCHDT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new Oracle.DataAccess.Client.OracleParameter("param4", Oracle.DataAccess.Client.OracleDbType.Varchar2);
                dataParam.Value = rsKSEQ;
                oleDbCmd.Parameters.Add(dataParam);

                oleDbCmd.CommandText = query;
               
                #endregion

                // No transaction is opened here, unlike the SQL Server updates, and the affected
                // row count is returned as is.
                iret = oleDbCmd.ExecuteNonQuery();

                oleDbCn.Close();
                return iret;
            }
            catch (Exception)
            {
                iret = -1;
                return iret;
            }
            finally
            {
                oleDbCmd.Dispose();
            }
        }
    }
    /// <summary>
    /// Moves one FENBETO_RESULT row from waiting to updated status with the given result, inside a
    /// transaction.
    /// </summary>
    class clsOCS_OCSDB
    {
        public static OleDbCommand oleDbCmd = new OleDbCommand();

        public static string msServer = ""; //Server
        public static string msServerID = "";    //Server Login ID
        public static string msServerPwd = "";  //Server Login PWD
        public static string msCatalog = "";    //Server Catalog Name

        //public status
        public static OleDbConnection oleDbCn;


        /// <summary>
        /// rsCUCD, rsWDAT, rsKSEQ and rsHGCD together pick the row, and rsRIMG is written to the
        /// LIMG column. Returns the rows updated, 0 if none matched, or -1 on exception.
        /// </summary>
        static public int mssqlUpdate(string rsREDT,string rsCHRT, string rsRIMG, string rsRMKK, string rsLOHI, string rsCHAM,
                                          string rsKSEQ,string rsHGCD,string rsCUCD, string rsWDAT)
        {
            int iret = -1;
            OleDbTransaction myTrans;
            OleDbParameter dataParam = null;
            try
            {
                oleDbCn = new System.Data.OleDb.OleDbConnection();
                oleDbCn.ConnectionString = "Provider=SQLOLEDB;Data Source=" + msServer + ";User ID=" + msServerID + ";Password=" + msServerPwd + ";Initial Catalog=" + msCatalog + ";OLEDB.NET=true";
                oleDbCn.Open();


                // SQL문 구성 
                oleDbCmd.Connection = oleDbCn;
                oleDbCmd.CommandType = CommandType.Text;
                oleDbCmd.Parameters.Clear();
                
                

                myTrans = oleDbCn.BeginTransaction();

                #region SQL문
                string query = "";
                query = query + " UPDATE FENBETO_RESULT " + Environment.NewLine;
                query = query + "    SET REDT       = ? ," + Environment.NewLine;
                query = query + "        CHRT       = ? ," + Environment.NewLine;
                query = query + "        LIMG       = ? ," + Environment.NewLine;
                query = query + "        RMKK       = ? ," + Environment.NewLine;
                query = query + "        LOHI       = ? ," + Environment.NewLine;
                query = query + "        CHAM       = ? ," + Environment.NewLine;
                query = query + "        STAT       = 'U' ," + Environment.NewLine;
                query = query + "        UDAT       = convert(varchar,getdate(),112) ," + Environment.NewLine;
                // Stores the server time as hhmi, e.g. 14:05:33 becomes 1405, by the same
                // substring-and-replace as in the acknowledgement update.
                query = query + "        UTIM       = replace(substring(convert(varchar,getdate(),120),12,6),':','') " + Environment.NewLine;
                query = query + "  WHERE 1=1 " + Environment.NewLine;
                query = query + "    AND CUCD       = ?" + Environment.NewLine;
                query = query + "    AND WDAT       = ?" + Environment.NewLine;
                query = query + "    AND SBNO       = ?" + Environment.NewLine;
                query = query + "    AND HGCD       = ?" + Environment.NewLine;
                // Because STAT 'W' is required and STAT is set to 'U', a row is updated at most
                // once. A second call with the same keys matches nothing, rolls back and returns
                // 0.
                query = query + "    AND STAT       = 'W'" + Environment.NewLine;
                #region 파라미터
                // The ten ? placeholders bind by position: six SET values first, then CUCD, WDAT,
                // SBNO (taken from rsKSEQ) and HGCD, matching the WHERE clause order.
                dataParam = new OleDbParameter("param1", OleDbType.VarChar, 8);
                dataParam.Value = rsREDT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param2", OleDbType.VarChar, 20);
                dataParam.Value = rsCHRT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param3", OleDbType.VarChar, 1000);
                dataParam.Value = rsRIMG;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param4", OleDbType.VarChar, 8000);
                dataParam.Value = rsRMKK;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param5", OleDbType.VarChar, 1);
                dataParam.Value = rsLOHI;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param6", OleDbType.VarChar, 2000);
                dataParam.Value = rsCHAM;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param7", OleDbType.VarChar, 7);
                dataParam.Value = rsCUCD;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param8", OleDbType.VarChar, 8);
                dataParam.Value = rsWDAT;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param9", OleDbType.VarChar, 50);
                dataParam.Value = rsKSEQ;
                oleDbCmd.Parameters.Add(dataParam);

                dataParam = new OleDbParameter("param10", OleDbType.VarChar, 20);
                dataParam.Value = rsHGCD;
                oleDbCmd.Parameters.Add(dataParam);
                #endregion

                // The command must carry the open transaction before executing, or OLE DB refuses
                // to run it on this connection.
                oleDbCmd.Transaction = myTrans;
                oleDbCmd.CommandText = query;
               
                #endregion

                iret = oleDbCmd.ExecuteNonQuery();

                // Commits only when at least one row changed, and otherwise rolls back the empty
                // transaction.
                if (iret > 0)
                {
                    myTrans.Commit();
                }
                else
                {
                    myTrans.Rollback();
                }

                oleDbCn.Close();
                return iret;
            }
            catch (Exception)
            {
                iret = -1;
                return iret;
            }
            finally
            {
                // Disposes the shared static command after each call. The next call reassigns its
                // connection, text and parameters before using it.
                oleDbCmd.Dispose();
            }
        }
    }
}
