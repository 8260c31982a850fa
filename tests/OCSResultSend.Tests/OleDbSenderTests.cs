/*
 * Tests the three OleDb-based senders against seeded tables, each test using a fresh key from
 * Db.Key. The tests check which columns each sender writes and that only the row matching the keys
 * changes. They also check the return codes: the count of changed rows, 0 for no match, and -99
 * for a failed login or a KSEQ without a dash.
 */
using Xunit;

namespace OCSResultSend.Tests
{
    public class AckdbTests
    {
        public AckdbTests()
        {
            clsOCS_ACKDB.msServer = Db.Server;
            clsOCS_ACKDB.msServerID = "ocs";
            clsOCS_ACKDB.msServerPwd = "ocs";
            clsOCS_ACKDB.msCatalog = "OCS";
        }

        [Fact]
        public void RowOfThatKseqAndHgcdGetsTheValues()
        {
            string key = Db.Key();
            // Two rows share the KSEQ, so the assertions show that HGCD narrows the update to C001
            // alone.
            Db.Execute("OCS", "INSERT INTO ACK_OCS (KSEQ, HGCD) VALUES ('" + key + "', 'C001'), ('" + key + "', 'C002')");

            Assert.Equal(1, clsOCS_ACKDB.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", key, "C001"));
            // Besides the eight arguments, the sender sets ISOK to Y, UDAT to today, USAB to
            // FENBETO and UTIM to four digits; the REGEXP check yields 1 when UTIM matches.
            Assert.Equal("20260801|5.2|img|remark|H|3.5-5.0|Y|" + Db.Today + "|FENBETO|1",
                Db.Row("OCS", "SELECT REDT, CHRT, RIMG, RMKK, LOHI, CHAM, ISOK, UDAT, USAB, UTIM REGEXP '^[0-9]{4}$' FROM ACK_OCS WHERE KSEQ = '" + key + "' AND HGCD = 'C001'"));
            // C002 keeps ISOK N and a NULL REDT.
            Assert.Equal("N|", Db.Row("OCS", "SELECT ISOK, REDT FROM ACK_OCS WHERE KSEQ = '" + key + "' AND HGCD = 'C002'"));
        }

        [Fact]
        public void UnknownKseqGivesZero()
        {
            Assert.Equal(0, clsOCS_ACKDB.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", Db.Key(), "C001"));
        }
    }

    public class OcsdbTests
    {
        [Fact]
        public void WaitingRowGetsTheValuesOnce()
        {
            clsOCS_OCSDB.msServer = Db.Server;
            clsOCS_OCSDB.msServerID = "ocs";
            clsOCS_OCSDB.msServerPwd = "ocs";
            clsOCS_OCSDB.msCatalog = "OCS";
            string key = Db.Key();
            Db.Execute("OCS", "INSERT INTO FENBETO_RESULT (CUCD, WDAT, SBNO, HGCD) VALUES ('H001', '20260801', '" + key + "', 'C001')");

            // LIMG receives the image argument and STAT becomes U.
            Assert.Equal(1, clsOCS_OCSDB.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", key, "C001", "H001", "20260801"));
            Assert.Equal("20260801|5.2|img|remark|H|3.5-5.0|U|" + Db.Today,
                Db.Row("OCS", "SELECT REDT, CHRT, LIMG, RMKK, LOHI, CHAM, STAT, UDAT FROM FENBETO_RESULT WHERE SBNO = '" + key + "'"));
            // A second identical call is expected to match no row once STAT is U.
            Assert.Equal(0, clsOCS_OCSDB.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", key, "C001", "H001", "20260801"));
        }
    }

    public class FillTests
    {
        public FillTests()
        {
            clsOCS_FILL.msServer = Db.Server;
            clsOCS_FILL.msServerID = "ocs";
            clsOCS_FILL.msServerPwd = "ocs";
            clsOCS_FILL.msCatalog = "LabSpearITG";
        }

        static string InsertRow()
        {
            string key = Db.Key();
            Db.Execute("LabSpearITG", "INSERT INTO LAB_RESULT (receiptdate, receiptnum, labcode) VALUES ('20260801', '" + key + "', 'C001')");
            return key;
        }

        [Fact]
        public void KseqIsSplitAtTheDash()
        {
            string key = InsertRow();

            // KSEQ is given as date, dash, receipt number. The row found by the part after the
            // dash gets the result in resultvalue, RMKK in resultvalue2, LOHI in abnormal and CHAM
            // in referencevalue.
            Assert.Equal(1, clsOCS_FILL.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", "20260801-" + key, "C001"));
            Assert.Equal("5.2|remark|H|3.5-5.0", Db.Row("LabSpearITG", "SELECT resultvalue, resultvalue2, abnormal, referencevalue FROM LAB_RESULT WHERE receiptnum = '" + key + "'"));
        }

        [Fact]
        public void ChamOver500CharactersIsSentEmpty()
        {
            string key = InsertRow();

            // A CHAM of 501 characters still updates the row and writes the result value, but
            // referencevalue is left empty.
            Assert.Equal(1, clsOCS_FILL.mssqlUpdate("20260801", "5.2", "img", "remark", "H", new string('x', 501), "20260801-" + key, "C001"));
            Assert.Equal("5.2|", Db.Row("LabSpearITG", "SELECT resultvalue, referencevalue FROM LAB_RESULT WHERE receiptnum = '" + key + "'"));
        }

        [Fact]
        public void UnknownReceiptGivesZero()
        {
            // A fresh key matches no LAB_RESULT row, so no row changes.
            Assert.Equal(0, clsOCS_FILL.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", "20260801-" + Db.Key(), "C001"));
        }

        [Fact]
        public void FailedLoginGivesMinus99()
        {
            // Only the password changes, so the -99 comes from the failed login and not from the
            // key.
            clsOCS_FILL.msServerPwd = "wrong";

            Assert.Equal(-99, clsOCS_FILL.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", "20260801-" + Db.Key(), "C001"));
        }

        [Fact]
        public void KseqWithoutDashIsLogged()
        {
            string key = Db.Key();

            // Without a dash the call returns -99, and FENBETO_LOG gets a row whose execlog holds
            // the exec text starting with the key and whose returnval is -99.
            Assert.Equal(-99, clsOCS_FILL.mssqlUpdate("20260801", "5.2", "img", "remark", "H", "3.5-5.0", key, "C001"));
            Assert.Equal("-99", Db.Row("LabSpearITG", "SELECT returnval FROM FENBETO_LOG WHERE execlog LIKE 'exec dbo.sp_외주검사값저장 " + key + "%'"));
        }
    }
}
