/*
 * Calls clsOCS_JALMENEX.Update on seeded OUTNUM rows and reads the columns back. It checks that a
 * row with RESULTFLAG 2 takes the value and flag 3, and that other rows are left alone.
 */
using Xunit;

namespace OCSResultSend.Tests
{
    public class JalmenexTests
    {
        const string Columns = "SELECT NUMRESULTVAL, TEXTRESULTVAL, HIGHLOWFLAG, RESULTFLAG, RESULTRECEIVEDATE, REFVALFLAG FROM OUTNUM WHERE RESULTNO = ";

        /// <summary>
        /// xUnit builds a new instance per test, so this resets the static connection fields that
        /// UnreachableServerGivesMinusOne changes to port 1.
        /// </summary>
        public JalmenexTests()
        {
            clsOCS_JALMENEX.msServer = Db.Server;
            clsOCS_JALMENEX.msServerPort = "3306";
            clsOCS_JALMENEX.msServerID = "ocs";
            clsOCS_JALMENEX.msServerPwd = "ocs";
            clsOCS_JALMENEX.msCatalog = "ORCL";
            clsOCS_JALMENEX.msTableSpace = "";
        }

        static string InsertRow(string flag)
        {
            string key = Db.Key();
            Db.Execute("ORCL", "INSERT INTO OUTNUM (RESULTDATE, RESULTNO, RESULTFLAG) VALUES ('20260801', '" + key + "', '" + flag + "')");
            return key;
        }

        [Fact]
        public void NumericResultLandsInNumResultVal()
        {
            string key = InsertRow("2");

            Assert.Equal(1, clsOCS_JALMENEX.Update("20260801", key, "12.5", "H"));
            // The expected columns, in order, are the numeric value as stored with four decimals,
            // empty text, the flag argument, RESULTFLAG 3, today's date and REFVALFLAG 0.
            Assert.Equal("12.5000||H|3|" + Db.Today + "|0", Db.Row("ORCL", Columns + "'" + key + "'"));
        }

        [Fact]
        public void TextResultLandsInTextResultValAndSetsRefValFlag()
        {
            string key = InsertRow("2");

            Assert.Equal(1, clsOCS_JALMENEX.Update("20260801", key, "positive", "N"));
            // A non-numeric value goes to TEXTRESULTVAL instead, NUMRESULTVAL stays NULL and
            // REFVALFLAG becomes 1.
            Assert.Equal("|positive|N|3|" + Db.Today + "|1", Db.Row("ORCL", Columns + "'" + key + "'"));
        }

        [Fact]
        public void RowNotWaitingStaysAsItWas()
        {
            string key = InsertRow("3");

            Assert.Equal(0, clsOCS_JALMENEX.Update("20260801", key, "12.5", "H"));
            // The row already has RESULTFLAG 3, so Update reports 0 rows and the result columns
            // keep their NULL and 0 values.
            Assert.Equal("|||3||0", Db.Row("ORCL", Columns + "'" + key + "'"));
        }

        [Fact]
        public void UnreachableServerGivesMinusOne()
        {
            clsOCS_JALMENEX.msServerPort = "1";

            Assert.Equal(-1, clsOCS_JALMENEX.Update("20260801", Db.Key(), "12.5", "H"));
        }
    }
}
