/*
 * Lets the user pick a counterparty from the non-deleted records loaded over ODBC, then writes the
 * chosen row's first column to GlobalVars.Prodajbi.kontragent and closes. The list is bound to the
 * DefaultView of one DataTable. Typing filters that view in place, so the find button and the
 * Choose button both work on the rows the view currently shows. kontrIndex carries the search
 * position from one find click to the next.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class ProdFindKontrForm : Form
    {
        /// <summary>
        /// Where the next find click starts; it can point past the end after an unmatched search or
        /// after filtering shrinks the list, and buttonFind_Click then resets it to 0.
        /// </summary>
        private int kontrIndex = 0;
        private DataTable DTkontragnenti = new DataTable();

        public ProdFindKontrForm()
        {
            InitializeComponent();
        }

        private void ProdFindKontrForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A value of 1 loads every counterparty whose klient_dost is not '1'; any other
                // value excludes '2' instead. Both queries skip rows with is_del set and return
                // the same two columns.
                if (GlobalVars.Prodajbi.indexProdDost == 1)
                {
                    System.Data.Odbc.OdbcConnection c = new System.Data.Odbc.OdbcConnection(GlobalVars.DataBase.conStr);
                    System.Data.Odbc.OdbcDataAdapter odda = new System.Data.Odbc.OdbcDataAdapter("select k.reg_number||'. '||k.ime||' - '||kv.ime reg_number, k.ime||' - '||kv.ime kontragent from kontragenti k, kontragenti_vid kv " +
                                                                                                 "where k.kontragenti_vid_fk = kv.pk and k.klient_dost <> '1' and k.is_del = 0;", c);
                    odda.Fill(DTkontragnenti);
                    // Binding the DefaultView lets textKontr_TextChanged filter these same rows
                    // instead of a copy.
                    this.listKontr.DataSource = DTkontragnenti.DefaultView;                    
                    listKontr.DisplayMember = "kontragent";
                    listKontr.ValueMember = "reg_number";
                }
                else
                {
                    System.Data.Odbc.OdbcConnection c = new System.Data.Odbc.OdbcConnection(GlobalVars.DataBase.conStr);
                    System.Data.Odbc.OdbcDataAdapter odda = new System.Data.Odbc.OdbcDataAdapter("select k.reg_number||'. '||k.ime||' - '||kv.ime reg_number, k.ime||' - '||kv.ime kontragent from kontragenti k, kontragenti_vid kv " +
                                                                                                 "where k.kontragenti_vid_fk = kv.pk and k.klient_dost <> '2' and k.is_del = 0;", c);
                    odda.Fill(DTkontragnenti);
                    this.listKontr.DataSource = DTkontragnenti.DefaultView;                    
                    listKontr.DisplayMember = "kontragent";
                    listKontr.ValueMember = "reg_number";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            // Wrapping to the top makes repeated clicks cycle through the matches; with 5 items
            // and kontrIndex at 5, the search restarts at item 0.
            if (kontrIndex >= listKontr.Items.Count)
                kontrIndex = 0;

            for (; kontrIndex < listKontr.Items.Count; kontrIndex++)
            {
                // The search matches the whole typed text against the displayed item text;
                // each hit advances kontrIndex so the next click resumes after it.
                if (listKontr.GetItemText(listKontr.Items[kontrIndex]).ToLower().Contains(textKontr.Text.ToLower()))
                {
                    listKontr.SelectedIndex = kontrIndex;                   
                    kontrIndex++;                    
                    break;
                }
            }

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (listKontr.SelectedIndex > -1)
            {
                // Column 0 is reg_number, made of register number, name and kind joined by '. '
                // and ' - ', so this stores more than the displayed text.
                GlobalVars.Prodajbi.kontragent = (listKontr.SelectedItem as DataRowView)[0].ToString();
                this.Close();
            }
        }

        private void textKontr_TextChanged(object sender, EventArgs e)
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = listKontr.DataSource;
            // The BindingSource passes this filter to the bound DataView, and each keystroke
            // replaces the old filter with one built from the full text.
            bs.Filter = string.Format("CONVERT(kontragent, System.String) like '%" + EscapeLikeValue(textKontr.Text) + "%'");
            listKontr.DataSource = bs.DataSource;
        }

        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Wildcard and bracket characters are wrapped in brackets to match literally, and
                // a quote is doubled to stay inside the literal: 50% becomes 50[%], O'Neil becomes
                // O''Neil.
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void listKontr_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts like the Choose button, so it does nothing when no item is
            // selected.
            buttonOK_Click(null,null);
        }

        private void ProdFindKontrForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form is released as soon as it closes.
            this.Dispose();
        }
    }
}
