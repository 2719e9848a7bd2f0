/*
 * Checks the database's stored procedures and key generators directly through DataManip, with no
 * forms involved. Each test inserts a few rows with literal SQL, then compares a generator's or
 * procedure's result with a value worked out by hand. The constructor calls Db.Fresh before every
 * test.
 */
using Xunit;

namespace EvteLin.Tests
{
    // The procedures of db/02-procedures.sql on rows that each test writes.
    public class SchemaTests
    {
        public SchemaTests()
        {
            Db.Fresh();
        }

        [Fact]
        public void TheNextKeyAndTheRegistrationNumberAgreeUntilTheRowIsWritten()
        {
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (10, 0, '0R10', 'Евро', 'EUR')");
            // With key 10 the highest, pkGen gives 11, and regGen gives a registration number that
            // RegToPK turns back into 11. After row 11 is written, pkGen gives 12.
            long pk = DataManip.pkGen("valuti");
            string reg = DataManip.regGen("valuti");
            Assert.Equal(11, pk);
            Assert.Equal(pk, DataManip.ConvertPK.RegToPK(reg));
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number) values (" + pk + ", 0, '" + reg + "')");
            Assert.Equal(12, DataManip.pkGen("valuti"));

            // With replication on and client number 3, regGen gives '3R1' and pkGen 3000000000001,
            // which is 3 × 10^12 + 1. The client number becomes the prefix and the count starts
            // again at 1, so the existing key 11 does not carry over.
            DataManip.EditRecord("update rep$system_info set replicated = 1, client_number = 3 where pk = 1");
            Assert.Equal("3R1", DataManip.regGen("valuti"));
            Assert.Equal(3000000000001L, DataManip.pkGen("valuti"));
        }

        [Fact]
        public void StockIsDeliveriesLessSalesUpToTheDate()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Брашно')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (1, 0, 1, 1, 1)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, data) values (1, 0, '01.12.2026')");
            DataManip.EditRecord("insert into dostavki_list (pk, is_del, dostavki_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (1, 0, 1, 1, 1, 10, 1)");
            DataManip.EditRecord("insert into prodajbi (pk, is_del, data) values (1, 0, '05.12.2026')");
            DataManip.EditRecord("insert into prodajbi (pk, is_del, data) values (2, 0, '20.12.2026')");
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (1, 0, 1, 1, 1, 3, 1)");
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (2, 1, 1, 1, 1, 100, 1)");
            DataManip.EditRecord("insert into prodajbi_list (pk, is_del, prodajbi_fk, stoki_fk, skladove_fk, kolichestvo, stoki_merni_ed_fk) values (3, 0, 2, 1, 1, 4, 1)");

            // The result is 10 delivered less 3 sold, which is 7. The deleted line of 100 is
            // ignored, and the sale of 4 falls after the cut-off date. With 2 as the third
            // argument no row matches, and the result is 0.
            Assert.Equal(7.0, DataManip.SelectDouble("execute procedure gen_nalichnosti('13.12.2026', 1, 1, 1)"));
            Assert.Equal(0.0, DataManip.SelectDouble("execute procedure gen_nalichnosti('13.12.2026', 1, 2, 1)"));
        }

        [Fact]
        public void PaymentsAgainstABillGiveThePaidSumAndTheRest()
        {
            DataManip.EditRecord("insert into smetki (pk, is_del, smetki_za_plashtane, data, valuti_fk) values (1, 0, 45, '01.12.2026', 1)");
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, data, suma, valuti_fk) values (1, 0, 1, '01.12.2026', 20, 1)");
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, data, suma, valuti_fk) values (2, 0, 1, '02.12.2026', 5, 1)");
            DataManip.EditRecord("insert into plashtaniq (pk, is_del, smetki_fk, data, suma, valuti_fk) values (3, 1, 1, '02.12.2026', 40, 1)");

            // Against a bill of 45, the live payments 20 and 5 make 25 paid, and 45 − 25 leaves
            // 20; the deleted payment of 40 is ignored.
            using (var r = DataManip.SelectReader("execute procedure sel_sum_plashtaniq(1, 1, '13.12.2026')"))
            {
                Assert.True(r.Read());
                Assert.Equal(25.0, r["sum_plashtaniq"]);
                Assert.Equal(20.0, r["ostatyk"]);
            }
        }
    }
}
