/*
 * Manages client cards tied to counterparties. loadData fills the grid with non-deleted cards and
 * the combo box with non-deleted counterparties, and the Load handler calls it once at start.
 * Adding a card inserts a row at once through executeRecord and then reloads. Removing marks the
 * selected card deleted by setting is_del to '1'. The save button replays queued updates, then
 * queued inserts. Each executeRecord call opens its own ODBC connection, while loadData runs both
 * of its queries on one connection.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class KlientskiKartiForm : Form
    {
        public KlientskiKartiForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A queued new card: the counterparty key and the card number, which buttonOK_Click writes
        /// as the last two insert values.
        /// </summary>
        private struct inserted
        {
            public long kontr_fk;
            public string nomer;
        }

        /// <summary>
        /// A queued change to an existing card, identified by pk.
        /// </summary>
        private struct updated
        {
            public long pk;
            public long kontr_fk;
            public string nomer;
        }

        private short nov_star = 1;
        /// <summary>
        /// Count of used entries in the fixed arrays below; buttonOK_Click only walks indexes below
        /// these counts.
        /// </summary>
        private int insertedCount = 0, deletedCount = 0, updatedCount = 0;
        private long kartaPK = 0;
        /// <summary>
        /// Each queue holds at most 100 entries.
        /// </summary>
        updated[] kartiUpdated = new updated[100];
        inserted[] kartiInserted = new inserted[100];

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        static string sqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs one non-query statement on a fresh connection that is disposed on exit. ODBC binds
        /// '?' placeholders by position, so values must be passed in the order their placeholders
        /// appear.
        /// </summary>
        private static void executeRecord(string sql, params object[] values)
        {
            using (var connection = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (var command = new OdbcCommand(sql, connection))
            {
                foreach (object value in values)
                {
                    command.Parameters.AddWithValue("?", value);
                }
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// With ClearAll false, new rows are appended after the existing ones, while the combo box
        /// is always cleared and refilled.
        /// </summary>
        void loadData(bool ClearAll)
        {
            if (ClearAll)
            {
                dataKarti.Rows.Clear();
            }

            var connection = new OdbcConnection(GlobalVars.DataBase.conStr);
            var command = new OdbcCommand("", connection);
            command.CommandText = "select kk.pk, k.pk klient_nomer, k.ime kontragent," +
                " kk.nomer from kontragenti k, klientski_karti kk" +
                " where kk.kontragenti_fk = k.pk" +
                " and kk.is_del = '0'" +
                " and k.is_del = '0'";
            command.Connection.Open();
            OdbcDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // Values go in grid column order: card pk, counterparty pk, counterparty name,
                // card number. The casts throw if a column comes back as another type or as
                // DBNull.
                dataKarti.Rows.Add((long)reader["pk"], (long)reader["klient_nomer"], (string)reader["kontragent"], (string)reader["nomer"]);
            }
            reader.Close();

            // Items are built as 'reg_number. name' strings; buttonAdd_Click later splits on the
            // first '. ' to recover the registration number.
            comboKontragenti.Items.Clear();
            command.CommandText = "select reg_number||'. '||ime kontragent from kontragenti where is_del = '0'";
            reader = command.ExecuteReader();
            while (reader.Read())
            {
                comboKontragenti.Items.Add((string)reader["kontragent"]);
            }
            command.Connection.Close();
        }

        void KlientskiKartiForm_Load(object sender, EventArgs e)
        {
            try
            {
                loadData(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields must be filled, otherwise the click does nothing.
                if (comboKontragenti.Text != "" && textNomer.Text != "")
                {
                    // The counterparty comes from the combo text before the first '. ', e.g. '17.
                    // Name' gives Substring(0, 2) = '17', which RegToPK turns into a key.
                    executeRecord("insert into klientski_karti values(?, '0', ?, ?, ?)",
                        DataManip.pkGen("klientski_karti"), DataManip.regGen("klientski_karti"),
                        DataManip.ConvertPK.RegToPK(comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". "))), textNomer.Text);
                    loadData(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // Cells[0] is the ID column, the card pk, used both in the prompt and in the
                // update.
                if (dataKarti.CurrentRow.Index > -1 && MessageBox.Show("Сигурни ли сте, че искате да изтриете клиентска карта номер " +
                    dataKarti.Rows[dataKarti.CurrentRow.Index].Cells[0].Value.ToString() + "?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Soft delete: the row stays in the table, and loadData hides it by filtering
                    // on is_del = '0'.
                    DataManip.EditRecord("update klientski_karti set is_del = '1' where pk = '" + dataKarti.Rows[dataKarti.CurrentRow.Index].Cells[0].Value.ToString() + "'");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Сигурни ли сте, че искате да запазите промените?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Updates run before inserts, each statement on its own connection, so an
                    // exception midway leaves the earlier statements already written.
                    for (int i = 0; i < updatedCount; i++)
                    {
                        executeRecord("update klientski_karti set kontragenti_fk = ?, nomer = ? where pk = ?",
                            kartiUpdated[i].kontr_fk, kartiUpdated[i].nomer, kartiUpdated[i].pk);
                    }
                    // Inserted
                    for (int i = 0; i < insertedCount; i++)
                    {
                        // A fresh pk and reg value are generated for each queued row at save time.
                        executeRecord("insert into klientski_karti values (?, '0', ?, ?, ?)",
                            DataManip.pkGen("klientski_karti"), DataManip.regGen("klientski_karti"),
                            kartiInserted[i].kontr_fk, kartiInserted[i].nomer);
                    }
                    MessageBox.Show("Промените са запазени успешно.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    loadData(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
