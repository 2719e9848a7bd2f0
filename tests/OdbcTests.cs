/*
 * Tests that write through a raw OdbcConnection and OdbcCommand and read back through DataManip's
 * typed select helpers, checking that text, decimal, date and null values keep their type and
 * value. Also covers a procedure call through DataManip.pkGen and how a failing statement reaches
 * the caller. Every test starts from the state Db.Fresh sets up in the constructor.
 */
using System;
using System.Data.Odbc;
using Xunit;

namespace EvteLin.Tests
{
    // The database reached through System.Data.Odbc and the stand-in driver, as DataManip does.
    public class OdbcTests
    {
        public OdbcTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test and no
            // test sees another's rows.
            Db.Fresh();
        }

        [Fact]
        public void ParameterisedInsertAndSelectKeepTextDecimalDateAndNull()
        {
            DataManip.EditRecord("create table odbc_proba (ime varchar(40), cena numeric(15,2), data date, belejka varchar(20))");
            using (var con = new OdbcConnection(GlobalVars.DataBase.conStr))
            {
                // ODBC text commands take positional "?" markers, so the values bind in the order
                // they are added below; the "@" names do not decide where they go.
                var com = new OdbcCommand("insert into odbc_proba values (?, ?, ?, ?)", con);
                com.Parameters.AddWithValue("@ime", "Сирене „Витоша“");
                com.Parameters.AddWithValue("@cena", 12.35m);
                com.Parameters.AddWithValue("@data", new DateTime(2026, 12, 13));
                // DBNull.Value, not null, is what sends an SQL NULL, which comes back below as
                // DBNull.Value.
                com.Parameters.AddWithValue("@belejka", DBNull.Value);
                con.Open();
                // The insert runs while the connection is open, and the using block closes it
                // before DataManip reads on its own connection.
                Assert.Equal(1, com.ExecuteNonQuery());
            }

            Assert.Equal("Сирене „Витоша“", DataManip.SelectString("select ime from odbc_proba where cena = 12.35"));
            // The boxed result must be a decimal 12.35 for this to pass, so numeric(15,2) has to
            // come back as decimal and not as double.
            Assert.Equal(12.35m, DataManip.SelectObject("select cena from odbc_proba"));
            Assert.Equal(new DateTime(2026, 12, 13), DataManip.SelectDateTime("select data from odbc_proba"));
            Assert.Equal(DBNull.Value, DataManip.SelectObject("select belejka from odbc_proba"));
            Assert.Equal(1, DataManip.SelectInt("select count(*) from odbc_proba"));
        }

        [Fact]
        public void AProcedureReturnsItsOutputValue()
        {
            Assert.Equal(2L, DataManip.pkGen("valuti"));
        }

        [Fact]
        public void AWrongStatementReachesTheCallerWithFirebirdsMessage()
        {
            // SelectObject does not swallow the failure: the OdbcException reaches the test, and
            // its Message carries the server's text.
            var ex = Assert.Throws<OdbcException>(() => DataManip.SelectObject("select nqma_takava from stoki"));
            Assert.Contains("Column unknown", ex.Message);
        }
    }
}
