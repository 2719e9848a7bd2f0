/*
 * Looks up stock items by a typed filter through the nested FindStoka class: each method doubles
 * single quotes in the filter, splices it into SQL that keeps only rows with is_del '0', and
 * passes the text to DataManip for either every matching label or just one. A label is reg_number,
 * a dot and a space, then the name.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EvteLin
{
    public class FindInData
    {

        public class FindStoka
        {

            public string[] byAll(string filter)
            {
                // Doubled quotes keep the value inside its SQL literal, so O'Neil becomes O''Neil.
                if (filter != null) filter = filter.Replace("'", "''");
                // UNION merges exact-code, barcode and name-substring matches and drops duplicate
                // labels, so an item found by several branches appears once.
                string query = "select s.reg_number||'. '||s.ime stoka from stoki s where s.kod = '" + filter + "' and s.is_del = '0' " +
                                "union select s.reg_number||'. '||s.ime stoka from stoki s, barkod b, stoki_merni_ed sm " +
                                "where b.stoki_merni_ed_fk = sm.pk and sm.stoki_fk = s.pk and s.is_del = '0' and b.barkod = '" + filter + "'" +
                                "union select s.reg_number||'. '||s.ime stoka from stoki s where s.ime like '%" + filter + "%' and s.is_del = '0'";

                return DataManip.arrString(query);
            }

            public string byKod(string filter)
            {
                if (filter != null) filter = filter.Replace("'", "''");
                string query = "select first 1 s.reg_number||'. '||s.ime from stoki s where s.kod = '" + filter + "' and s.is_del = '0'";

                return DataManip.SelectString(query);
            }

            public string byKodBarkod(string filter)
            {
                if (filter != null) filter = filter.Replace("'", "''");
                // Unlike byAll, the barcode branch also requires the barkod row's is_del to be
                // '0', and first 1 returns a single label.
                string query = "select first 1 stoka from (select s.reg_number||'. '||s.ime stoka from stoki s where s.kod = '" + filter + "' and s.is_del = '0' " +
                                "union select s.reg_number||'. '||s.ime stoka from stoki s, barkod b, stoki_merni_ed sm " +
                                "where b.stoki_merni_ed_fk = sm.pk and sm.stoki_fk = s.pk and s.is_del = '0' and b.is_del = '0' and b.barkod = '" + filter + "')";

                return DataManip.SelectString(query);
            }



        }
    }
}
