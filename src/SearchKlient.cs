/*
 * Dialog for picking a client. On load it fills six quick buttons with the clients that have the
 * most sales rows, and binds a list of all non-deleted clients that typing in the search box
 * filters by name. A pick from the list writes its pk to GlobalVars.Prodajbi.hipermarket.klientPK
 * and closes the form. A quick button does the same and also stores pk and name in static fields,
 * which GetStokaPK and GetStokaName return after the form is gone. The load handler must run
 * before any selection, because it fills the button keys and the DataView that the search handler
 * casts.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;


namespace EvteLin
{
    public partial class SearchKlient : Form
    {
        public SearchKlient()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so the last quick-button choice can still be read through GetStokaPK and
        /// GetStokaName after the form closes. Choosing from the list does not change these two
        /// fields.
        /// </summary>
        private static long KlientPK = 0;
        private static string KlientIme = "";

        public static long GetStokaPK()
        {
            return KlientPK;
        }

        public static string GetStokaName()
        {
            return KlientIme;
        }

        /// <summary>
        /// Key of the client shown on each quick button, stored as text, where empty means no row
        /// filled that slot. Being static, these are shared by every instance of the form.
        /// </summary>
        private static string btn1 = "";
        private static string btn2 = "";
        private static string btn3 = "";
        private static string btn4 = "";
        private static string btn5 = "";
        private static string btn6 = "";

        private void SearchKlient_Load(object sender, EventArgs e)
        {
            try
            {
                using (OdbcConnection cnn = new OdbcConnection(GlobalVars.DataBase.conStr))
                {
                OdbcCommand cmd = new OdbcCommand("", cnn);
                // Counts sales rows per client through the inner join, so clients with no sales
                // never appear. Results are ranked by that count, descending, and cut to six; a
                // client with 10 sales lands on btnKlient1 ahead of one with 3.
                cmd.CommandText = "select first 6 k.pk, k.ime, count(p.pk) broi_prod from prodajbi p, kontragenti k where p.kontragenti_fk = k.pk group by k.pk, k.ime order by broi_prod desc ";
                cmd.Connection.Open();
                using (OdbcDataReader myReader = cmd.ExecuteReader())
                {
                // Each Read() result is checked and reading stops at the first false, so with
                // fewer than six rows the remaining buttons stay empty.
                bool row = myReader.Read();
                if (row)
                {
                    // The cast needs a non-null ime. Any exception in this block skips the list
                    // binding below and goes straight to the message box.
                    btnKlient1.Text = (string)myReader["ime"];
                    btn1 = myReader["pk"].ToString();
                }
                if (row && (row = myReader.Read()))
                {
                    btnKlient2.Text = (string)myReader["ime"];
                    btn2 = myReader["pk"].ToString();
                }
                if (row && (row = myReader.Read()))
                {
                    btnKlient3.Text = (string)myReader["ime"];
                    btn3 = myReader["pk"].ToString();
                }
                if (row && (row = myReader.Read()))
                {
                    btnKlient4.Text = (string)myReader["ime"];
                    btn4 = myReader["pk"].ToString();
                }
                if (row && (row = myReader.Read()))
                {
                    btnKlient5.Text = (string)myReader["ime"];
                    btn5 = myReader["pk"].ToString();
                }
                if (row && (row = myReader.Read()))
                {
                    btnKlient6.Text = (string)myReader["ime"];
                    btn6 = myReader["pk"].ToString();
                }
                myReader.Close();
                }
                }


                // Binding DefaultView rather than the table lets textSearch_KeyPress cast
                // DataSource back to a DataView and filter it in place.
                DataTable tablecrud = DataManip.SelectDataSet("select pk, ime from kontragenti where is_del = 0 ").Tables[0];
                listKlienti.DataSource = tablecrud.DefaultView;
                listKlienti.ValueMember = "pk";
                listKlienti.DisplayMember = "ime";
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Fires on KeyPress, before the pressed key reaches Text, so the filter uses the text as
        /// it stood one keystroke earlier. Quotes are doubled and wildcards bracketed so a name with
        /// an apostrophe, '[', '*' or '%' stays a valid RowFilter literal.
        /// </summary>
        private void textSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                DataView dataview = (DataView)listKlienti.DataSource;
                // For the typed text O'Br the filter becomes ime like '%O''Br%', a substring match
                // anywhere in the name.
                dataview.RowFilter = "ime like '%" + textSearch.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]") + "%'";
                listKlienti.DataSource = dataview;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void listKlienti_DoubleClick(object sender, EventArgs e)
        {
            // SelectedValue is null when nothing is selected, and then nothing is picked.
            // The cast also requires the ODBC driver to return pk as Int64.
            if (listKlienti.SelectedValue == null) return;
            // Writes the choice into the shared sale state; KlientPK and KlientIme keep their
            // previous values.
            GlobalVars.Prodajbi.hipermarket.klientPK = (long)listKlienti.SelectedValue;
            this.Close();
        }

        private void select_Click(object sender, EventArgs e)
        {
            if (listKlienti.SelectedValue == null) return;
            // Same path as the double click, for the button beside the search box.
            GlobalVars.Prodajbi.hipermarket.klientPK = (long)listKlienti.SelectedValue;
            this.Close();
        }

        private void btnKlient1_Click(object sender, EventArgs e)
        {
            // An empty key means no ranked client was loaded into this slot, so the click does
            // nothing.
            if (string.IsNullOrEmpty(btn1)) return;
            KlientPK = Convert.ToInt64(btn1);
            // The name is read again by key rather than taken from the button text.
            KlientIme = DataManip.SelectString("select s.ime from kontragenti s where s.pk = '" + KlientPK + "'");
            GlobalVars.Prodajbi.hipermarket.klientPK = KlientPK;

            this.Close();
        }

        private void btnKlient2_Click(object sender, EventArgs e)
        {
            // Same steps as btnKlient1_Click, for the second-ranked slot.
            if (string.IsNullOrEmpty(btn2)) return;
            KlientPK = Convert.ToInt64(btn2);
            KlientIme = DataManip.SelectString("select s.ime from kontragenti s where s.pk = '" + KlientPK + "'");
            GlobalVars.Prodajbi.hipermarket.klientPK = KlientPK;

            this.Close();
        }

        private void btnKlient3_Click(object sender, EventArgs e)
        {
            // Same steps as btnKlient1_Click, for the third-ranked slot.
            if (string.IsNullOrEmpty(btn3)) return;
            KlientPK = Convert.ToInt64(btn3);
            KlientIme = DataManip.SelectString("select s.ime from kontragenti s where s.pk = '" + KlientPK + "'");
            GlobalVars.Prodajbi.hipermarket.klientPK = KlientPK;

            this.Close();
        }

        private void btnKlient4_Click(object sender, EventArgs e)
        {
            // Same steps as btnKlient1_Click, for the fourth-ranked slot.
            if (string.IsNullOrEmpty(btn4)) return;
            KlientPK = Convert.ToInt64(btn4);
            KlientIme = DataManip.SelectString("select s.ime from kontragenti s where s.pk = '" + KlientPK + "'");
            GlobalVars.Prodajbi.hipermarket.klientPK = KlientPK;

            this.Close();
        }

        private void btnKlient5_Click(object sender, EventArgs e)
        {
            // Same steps as btnKlient1_Click, for the fifth-ranked slot.
            if (string.IsNullOrEmpty(btn5)) return;
            KlientPK = Convert.ToInt64(btn5);
            KlientIme = DataManip.SelectString("select s.ime from kontragenti s where s.pk = '" + KlientPK + "'");
            GlobalVars.Prodajbi.hipermarket.klientPK = KlientPK;

            this.Close();
        }

        private void btnKlient6_Click(object sender, EventArgs e)
        {
            // Same steps as btnKlient1_Click, for the sixth-ranked slot.
            if (string.IsNullOrEmpty(btn6)) return;
            KlientPK = Convert.ToInt64(btn6);
            KlientIme = DataManip.SelectString("select s.ime from kontragenti s where s.pk = '" + KlientPK + "'");
            GlobalVars.Prodajbi.hipermarket.klientPK = KlientPK;

            this.Close();
        }
    }
}
