/*
 * Exports three database lists (goods with their prices, counterparties with their firm data, and
 * sales line items) to Excel files, one tab each. On each tab a browse handler copies a
 * save-dialog path into the tab's text box, and the save handler runs a fixed ODBC query and
 * passes the resulting DataSet, the text box path and a column header array to
 * DataManip.TableToExcel. Save reads the text box directly, so a typed path works without
 * browsing. Any exception is shown in an error message box instead of propagating.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace EvteLin
{
    public partial class ExportNomenForm : Form
    {
        public ExportNomenForm()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOpenStoki_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a confirmed dialog changes the path; cancelling leaves the text box as it
                // was.
                if (saveFileStoki.ShowDialog() == DialogResult.OK)
                {
                    textStoki.Text = saveFileStoki.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSaveStoki_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                // The adapter is created with empty SQL and the query is assigned on the next
                // statement; the connection is never opened here because Fill opens and closes a
                // closed connection itself.
                OdbcDataAdapter da = new OdbcDataAdapter("", conn);

                // Inner joins through stoki_merni_ed yield one row per price, so a good with two
                // units or currencies appears twice and a good with no price row is left out.
                da.SelectCommand.CommandText =
                        "select s.pk, s.ime, s.kod, s.proizvoditel, me.iniciali merna_edinica, c.cena, v.iniciali valuta " +
                        "from stoki s, ceni c, merni_edinici me, stoki_merni_ed sm, valuti v " +
                        "where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.stoki_merni_ed_fk = sm.pk and c.valuti_fk = v.pk ";

                DataSet ds = new DataSet();
                // One header per selected column in select order (seven each), so changing the
                // query needs a matching header change.
                string[] header = { "Nomer", "Ime", "Kod", "Proizvoditel", "Merna_ed", "Cena", "Valuta" };
                // Fill loads the result into a new table in ds, which TableToExcel then receives
                // together with the header.
                da.Fill(ds);
                DataManip.TableToExcel(textStoki.Text, ds, header);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonSaveKontr_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter da = new OdbcDataAdapter("", conn);

                // Only counterparties that have a firm row of a known type are returned, and rows
                // marked deleted on either the counterparty or the firm ('0' means kept) are
                // excluded.
                da.SelectCommand.CommandText =
                        "select k.pk, k.ime, k.email, f.ime, vf.init, f.bulstat, f.nomer_dds, " +
                                "f.sobstvenik, f.sedalishte_adres, f.sedalishte_grad " +
                          "from kontragenti k, firmi f, vidove_firmi vf where f.kontragenti_fk = k.pk and f.vidove_firmi_fk = vf.pk " +
                                "and k.is_del = '0' and f.is_del = '0' ";
                DataSet ds = new DataSet();
                // Ten headers for the ten selected columns; the two selected ime columns are
                // labelled Ime and Firma by position.
                string[] header = { "Nomer", "Ime", "E-Mail", "Firma", "Vid", "Bulstat", "DDS Nomer", "Sobstvenik", "Adres", "Grad" };
                da.Fill(ds);
                DataManip.TableToExcel(textKontr.Text, ds, header);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonKontr_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileStoki.ShowDialog() == DialogResult.OK)
                {
                    textKontr.Text = saveFileStoki.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonProdajbi_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileProd.ShowDialog() == DialogResult.OK)
                {
                    textProdajbi.Text = saveFileProd.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonSave3_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter da = new OdbcDataAdapter("", conn);

                // Each row is one sales line item joined to its sale, counterparty, store, good,
                // currency and employee. TIME is quoted as an identifier, and the employee name is
                // built from two name columns joined by a space.
                da.SelectCommand.CommandText =
                    "select s.ime stoka, pl.kolichestvo, p.pk prodajba, p.data data, p.\"TIME\", k.ime kontragent, m.ime magazin, "+
                        "sl.mime || ' ' || sl.fime, pl.ed_cena, pl.ed_cena_dds, pl.dds_procent, pl.cena, pl.cena_dds, "+
                        "v.iniciali, pl.otstypka_procent otst_procent, pl.cena_otstypka, pl.cena_dds_otstypka "+
                    "from prodajbi p, prodajbi_list pl, kontragenti k, magazini m, stoki s, valuti v, slujiteli sl " +
                    "where pl.prodajbi_fk = p.pk and p.kontragenti_fk = k.pk and p.magazini_fk = m.pk " +
                    "and pl.stoki_fk = s.pk and pl.valuti_fk = v.pk and p.slujiteli_fk = sl.pk " +
                    "and p.is_del = '0' and pl.is_del = '0' ";
                DataSet ds = new DataSet();
                // Seventeen headers match the seventeen selected columns in order, including the
                // concatenated employee name.
                string[] header = {   "Име", "Количество", "Продажба №", "Дата", "Час", "Контрагент", "Магазин", 
                        "Служител", "Ед. цена", "Ед. цена с ДДС", "ДДС Процент" , "Цена", "Цена с ДДС", "Валута", "ТО%", "Цена ТО", "Цена с ТО и ДДС" };
                da.Fill(ds);
                DataManip.TableToExcel(textProdajbi.Text, ds, header);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
