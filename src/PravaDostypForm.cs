/*
 * Edits which access rights each user group has, through an ODBC database. On load it fills the
 * group list from potrebiteli_grupi and builds a fixed module tree. Picking a group and a
 * second-level tree node lists the matching vidove_prava rows in the grid, each checked when the
 * group has a live link row in potr_grupi_prava. Ticking or clearing a check then inserts a link
 * row or marks the group's link rows for that right as deleted, and the two buttons grant or
 * revoke in bulk. Two flags, allowChange and loadingPrava, keep tree selection and grid edits from
 * acting while the form fills itself.
 */
using System;
using System.Windows.Forms;

namespace EvteLin
{
    public partial class PravaDostypForm : Form
    {
        /// <summary>
        /// Cleared while the form loads its lists so treeModuli_AfterSelect does nothing; if
        /// loading throws, it stays false and selecting tree nodes never fills the grid.
        /// </summary>
        bool allowChange = true;
        /// <summary>
        /// Set while treeModuli_AfterSelect fills the grid, so dataPrava_CellValueChanged skips the
        /// check values written there; reset in that method's finally block even when filling
        /// fails.
        /// </summary>
        bool loadingPrava = false;

        public PravaDostypForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only when a tree node is already selected; otherwise the grid keeps the rows of
            // the previous group until a node is picked.
            if (treeModuli.SelectedNode != null && treeModuli.SelectedNode.Index > -1)
            {
                // Reload the selected node's rights so the grid shows the newly chosen group.
                treeModuli_AfterSelect(null, new TreeViewEventArgs(treeModuli.SelectedNode));
            }
        }

        private void PravaDostypForm_Load(object sender, EventArgs e)
        {
            try
            {
                allowChange = false;

                System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(GlobalVars.DataBase.conStr);
                // Only groups not marked deleted are listed, and the names shown are later used to
                // look up each group's pk by name.
                System.Data.Odbc.OdbcCommand comm = new System.Data.Odbc.OdbcCommand(@"select ime from potrebiteli_grupi where is_del = '0'", conn);
                comm.Connection.Open();
                System.Data.Odbc.OdbcDataReader dr = comm.ExecuteReader();
                while (dr.Read())
                {
                    listUserGroups.Items.Add((String)dr["ime"]);
                }
                dr.Close();
                comm.Connection.Close();

                #region Moduli
                // The tree is built in code: one root at level 0, seven categories at level 1 and
                // their items at level 2. The positions of categories and items form the
                // right-code prefixes that treeModuli_AfterSelect queries, so reordering or
                // inserting nodes changes which rights each node shows.
                TreeNode t = new TreeNode();
                t.Text = "Главен модул";
                t.Nodes.Add("Операции с контр.");
                t.Nodes[0].Nodes.Add("Продажба");
                t.Nodes[0].Nodes.Add("Доставка");
                t.Nodes[0].Nodes.Add("Оферта");
                t.Nodes[0].Nodes.Add("Поръчка");
                t.Nodes[0].Nodes.Add("Даване на консигнация");
                t.Nodes[0].Nodes.Add("Заем");
                t.Nodes[0].Nodes.Add("Принтиране на касов бон");
                t.Nodes.Add("Вътрешни операции");
                t.Nodes[1].Nodes.Add("Нов разход");
                t.Nodes[1].Nodes.Add("Изпрати стока към друг склад");
                t.Nodes[1].Nodes.Add("Приеми изпратена стока");
                t.Nodes[1].Nodes.Add("Действия с каси");
                t.Nodes[1].Nodes.Add("Направи ревизия");
                t.Nodes.Add("Номенклатури");
                t.Nodes[2].Nodes.Add("Контрагенти");
                t.Nodes[2].Nodes.Add("Стоки");
                t.Nodes[2].Nodes.Add("Преоценка на стока");
                t.Nodes[2].Nodes.Add("Магазини");
                t.Nodes[2].Nodes.Add("Каси и раб. места");
                t.Nodes[2].Nodes.Add("Работници");
                t.Nodes[2].Nodes.Add("Складове");
                t.Nodes[2].Nodes.Add("Банкови сметки");
                t.Nodes[2].Nodes.Add("Банки");
                t.Nodes[2].Nodes.Add("Валути");
                t.Nodes[2].Nodes.Add("Минимални наличности");
                t.Nodes[2].Nodes.Add("МОЛ наши");
                t.Nodes[2].Nodes.Add("Инф. за фирмата ни");
                t.Nodes[2].Nodes.Add("Наши офиси");
                t.Nodes.Add("Справки");
                t.Nodes[3].Nodes.Add("Документи с контрагенти");
                t.Nodes[3].Nodes.Add("Продадени и дост. артикули");
                t.Nodes[3].Nodes.Add("Офери");
                t.Nodes[3].Nodes.Add("Поръчки");
                t.Nodes[3].Nodes.Add("Плащания");
                t.Nodes[3].Nodes.Add("Дългове");
                t.Nodes[3].Nodes.Add("Заеми");
                t.Nodes[3].Nodes.Add("Наличности");
                t.Nodes[3].Nodes.Add("Проследяване по с.н.");
                t.Nodes[3].Nodes.Add("Баланд по ДДС");
                t.Nodes[3].Nodes.Add("Z - отчет");
                t.Nodes[3].Nodes.Add("Принт. фискален отчет");
                t.Nodes[3].Nodes.Add("Печалба по средна цена");
                t.Nodes[3].Nodes.Add("Промяна на документи");
                t.Nodes.Add("Настройки");
                t.Nodes[4].Nodes.Add("Потребители");
                t.Nodes[4].Nodes.Add("Фискални устройства");
                t.Nodes[4].Nodes.Add("Групиране на потребители");
                t.Nodes[4].Nodes.Add("Права на групи потр.");
                t.Nodes.Add("Лични справки");
                t.Nodes[5].Nodes.Add("Лични продажби");
                t.Nodes[5].Nodes.Add("Лични дългове");
                t.Nodes[5].Nodes.Add("Лични продадени и доставени артикули");
                t.Nodes[5].Nodes.Add("Лични плащания");
                t.Nodes.Add("Други");
                t.Nodes[6].Nodes.Add("Изтриване на докумнет");
                t.Nodes[6].Nodes.Add("Достъп до скрити докумнети");
                t.Nodes[6].Nodes.Add("Промяна на фактури");
                t.Nodes[6].Nodes.Add("Промяна на цени в бързи продажби");

                treeModuli.Nodes.Add(t);

                allowChange = true;

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and the form stays open with whatever was
                // loaded before it.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void treeModuli_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Nothing happens until loading has finished and a group is selected.
                if (allowChange)
                {
                    if (listUserGroups.SelectedIndex > -1)
                    {
                        if (e != null)
                        {
                            if (e.Node.Level == 1)
                            {
                                // Selecting a category clears the grid; only item nodes list
                                // rights.
                                dataPrava.Rows.Clear();
                            }
                            else if (e.Node.Level == 2)
                            {
                                dataPrava.Rows.Clear();
                                // i is the category position under the root and j the item
                                // position within that category.
                                int i = e.Node.Parent.Index;
                                int j = e.Node.Index;
                                string str = "";
                                // Codes are category number, R, item number, both counted from 1,
                                // except that items of category index 5 count from 2. E.g.
                                // Номенклатури/Стоки gives i=2, j=1 and prefix 3R2; the first
                                // Лични справки item gives i=5, j=0 and prefix 6R2.
                                if (i != 5)
                                    str = (i + 1) + "R" + (j + 1);
                                else
                                    str = (i + 1) + "R" + (j + 2);

                                System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(GlobalVars.DataBase.conStr);
                                System.Data.Odbc.OdbcCommand comm = new System.Data.Odbc.OdbcCommand("", conn);
                                // LIKE with a trailing % takes every code that begins with the
                                // prefix.
                                comm.CommandText = "select vp.kod, vp.pravo from vidove_prava vp where vp.kod like '" + str + "%';";
                                comm.Connection.Open();
                                System.Data.Odbc.OdbcDataReader dr = comm.ExecuteReader();
                                loadingPrava = true;
                                while (dr.Read())
                                {
                                    // Column order is code, right name, then the check column at
                                    // index 2 that dataPrava_CellValueChanged watches.
                                    dataPrava.Rows.Add((String)dr["kod"], (String)dr["pravo"]);
                                    // A right counts as granted when at least one link row for
                                    // this group name and right code is not marked deleted.
                                    if (DataManip.SelectInt("select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + EscapeSql((String)dr["kod"]) + "' and pg.ime = '" + EscapeSql(listUserGroups.SelectedItem.ToString()) + "' and pgp.is_del = '0'") > 0)
                                    {
                                        // Setting the cell here raises dataPrava_CellValueChanged,
                                        // which ignores it while loadingPrava is set, so filling
                                        // the grid writes nothing.
                                        dataPrava.Rows[dataPrava.Rows.Count - 1].Cells[2].Value = true;
                                    }
                                    else
                                    {
                                        dataPrava.Rows[dataPrava.Rows.Count - 1].Cells[2].Value = false;
                                    }
                                }
                                dr.Close();
                                comm.Connection.Close();
                            }
                            else if (e.Node.Level == 3)
                            {
                                dataPrava.Rows.Clear();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                loadingPrava = false;
            }
        }

        private void dataPrava_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only edits to the check column (index 2) are saved; values written while
                // treeModuli_AfterSelect fills the grid are skipped through loadingPrava.
                if (e.ColumnIndex == 2 && !loadingPrava)
                {
                    // The value is compared through its string form, so only true grants and any
                    // other value revokes.
                    if (dataPrava.Rows[e.RowIndex].Cells[2].Value.ToString() == "True")
                    {
                        // Granting adds a link row with is_del '0', fresh pk and registration
                        // values from DataManip, the group's pk looked up by name and the right's
                        // pk looked up by the code in column 0; the insert names no columns, so
                        // its values must follow the table's column order.
                        DataManip.EditRecord("insert into potr_grupi_prava values ('" + DataManip.pkGen("potr_grupi_prava") + "', '0', '" + DataManip.regGen("potr_grupi_prava") + "', '" + DataManip.SelectInt64("select pk from potrebiteli_grupi where ime = '" + EscapeSql(listUserGroups.SelectedItem.ToString()) + "'") + "', '" + DataManip.SelectInt64("select pk from vidove_prava where kod = '" + EscapeSql(dataPrava.Rows[e.RowIndex].Cells[0].Value.ToString()) + "'") + "');");
                    }
                    else
                    {
                        // Revoking sets is_del to '1' on every link row for this group and right
                        // instead of deleting them, which the is_del = '0' test used when filling
                        // the grid then treats as not granted.
                        DataManip.EditRecord("update potr_grupi_prava set is_del = '1' where potr_grupi_fk = '" + DataManip.SelectInt64("select pk from potrebiteli_grupi where ime = '" + EscapeSql(listUserGroups.SelectedItem.ToString()) + "'") + "' and vidove_prava_fk = '" + DataManip.SelectInt64("select pk from vidove_prava where kod = '" + EscapeSql(dataPrava.Rows[e.RowIndex].Cells[0].Value.ToString()) + "'") + "';");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonGiveAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (listUserGroups.SelectedIndex > -1)
                {
                    System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(GlobalVars.DataBase.conStr);

                    System.Data.Odbc.OdbcCommand comm = new System.Data.Odbc.OdbcCommand("", conn);

                    // The group's pk is fetched once and reused for every insert and update below.
                    Int64 cgrPK = DataManip.SelectInt64("select pk from potrebiteli_grupi pg where pg.ime = '" + EscapeSql(listUserGroups.SelectedItem.ToString()) + "'");

                    // Every right not marked deleted gets a new link row; existing rows for the
                    // group are not looked up first, so each click adds another full set.
                    comm.CommandText = @"select pk from vidove_prava where is_del = '0'";
                    
                    comm.Connection.Open();
                    System.Data.Odbc.OdbcDataReader dr = comm.ExecuteReader();
                    while (dr.Read())
                    {
                            DataManip.EditRecord("insert into potr_grupi_prava values ('" + DataManip.pkGen("potr_grupi_prava") + "', '0', '" + DataManip.regGen("potr_grupi_prava") + "', '" + cgrPK + "', '" + (Int64)dr["pk"] + "');");
                    }
                    comm.Connection.Close();

                    comm.Connection.Open();
                    // After the bulk grant, every link row of this group whose right code starts
                    // with 6R is marked deleted, so the button leaves the rights coded for
                    // category index 5 ungranted.
                    comm.CommandText = @"select vp.pk from vidove_prava vp where vp.kod like '6R%'";
                    System.Data.Odbc.OdbcDataReader dr2 = comm.ExecuteReader();
                    while (dr2.Read())
                    {

                        DataManip.EditRecord("update potr_grupi_prava set is_del = '1' where potr_grupi_fk = '" + cgrPK + "' and vidove_prava_fk = '" + dr2[0] + "'");
                    }
                    comm.Connection.Close();

                    // The grid is not reloaded, so the checks already shown keep their old values
                    // until a tree node is selected again.
                    MessageBox.Show("Всички права на потребителска група " + listUserGroups.SelectedItem.ToString() + " са дадени.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonTakeAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (listUserGroups.SelectedIndex > -1)
                {
                    Int64 cgrPK = DataManip.SelectInt64("select pk from potrebiteli_grupi pg where pg.ime = '" + EscapeSql(listUserGroups.SelectedItem.ToString()) + "'");
                    // Revocation is a soft delete of every link row of the group, whatever right
                    // it points to; as with the bulk grant, the visible grid is not refreshed.
                    DataManip.EditRecord("update potr_grupi_prava set is_del = '1' where potr_grupi_fk = '" + cgrPK + "'");

                    MessageBox.Show("Всички права на потребителска група " + listUserGroups.SelectedItem.ToString() + " са отнети.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
