/*
 * Lets an operator pick a supplier, browse that supplier's stock items and build a sale in the
 * dataProd grid, which is then written to the database over ODBC. Choosing a list entry loads the
 * stock rows. Clicking a stock row loads its units into comboME, and choosing a unit fills in the
 * unit price. The on-screen keypad types into either the quantity box or the price box, depending
 * on kol_cena. Add appends sale rows, splits the quantity across the batches returned by
 * GET_SER_PRAVILA, and mirrors the grid to a CSV backup that Recover can reload. Save inserts
 * smetki, prodajbi and prodajbi_list records from the grid rows, then checks the remaining stock
 * of every row tied to a batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvteLin
{
  public class StokiDostavchikForm : Form
  {
    private ListBox listDostavchichi;
    private Label label1;
    private DataGridView dataStoki;
    private Label label2;
    private DataGridView dataProd;
    private GroupBox groupBox1;
    private Button buttonSave;
    private Label label3;
    private TextBox textKol;
    private Label label4;
    private TextBox textEdCena;
    private Label label5;
    private ComboBox comboME;
    private Button buttonAdd;
    private Button buttonRemove;
    private Button buttonRecover;
    private Button buttonZero;
    private Button buttonNine;
    private Button buttonEight;
    private Button buttonSeven;
    private Button buttonSix;
    private Button buttonFive;
    private Button buttonFour;
    private Button buttonThree;
    private Button buttonTwo;
    private Button buttonOne;
    private Button buttonSwitch;
    private Button buttonComma;
    private Button buttonUp;
    private Button buttonDown;
    private Button buttonStokiUp;
    private Button buttonStokiDown;
    /// <summary>
    /// The designer adds these seven columns to dataProd in this order, so the handlers address
    /// them by index 0 to 6: code, name, unit price, quantity, unit, line total and batch serial.
    /// </summary>
    private DataGridViewTextBoxColumn PK;
    private DataGridViewTextBoxColumn Stoka;
    private DataGridViewTextBoxColumn ed_cena;
    private DataGridViewTextBoxColumn kolich;
    private DataGridViewTextBoxColumn me;
    private DataGridViewTextBoxColumn cena;
    private DataGridViewTextBoxColumn partida;
    /// <summary>
    /// Keypad target: 1 sends digits to textKol and any other value sends them to textEdCena.
    /// ButtonSwitchClick toggles it between 1 and 2, and ButtonAddClick resets it to 1.
    /// </summary>
    short kol_cena = 1;
    /// <summary>
    /// Imported from user32 so that the supplier list's Up and Down buttons can post a scroll
    /// message straight to the ListBox handle.
    /// </summary>
    [DllImport("user32")]
    static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
    /// <summary>
    /// Index of the first dataStoki row shown by the paging buttons. It moves in steps of 10 and is
    /// reset to 0 whenever a new supplier's stock is loaded.
    /// </summary>
    int scrollingindex = 0;
    /// <summary>
    /// Batch state shared between ButtonAddClick and its recursive calls: the batch number passed
    /// to GET_SER_PRAVILA, the quantity still to place, and the quantity available in the current
    /// batch.
    /// </summary>
    double broiPartida = 0, ostavashtiPartida = 0, nalichniPoPartida = 0;
    private System.ComponentModel.IContainer components = null;

    public StokiDostavchikForm()
    {
      //
      // The InitializeComponent() call is required for Windows Forms designer support.
      //
      InitializeComponent();
    }

    /// <summary>
    /// Fills the supplier list with entries of the form "reg_number. name", taken from kontragenti
    /// rows with klient_dost above '1' that are not deleted, sorted by name.
    /// </summary>
    void StokiDostavchikForm_Load(object sender, EventArgs e)
    {
      try
      {
        string[] list = DataManip.arrString("select k.reg_number||'. '||k.ime kontragent from kontragenti k where k.klient_dost > '1' and k.is_del = '0' order by k.ime asc");

        foreach (string element in list)
        {
          listDostavchichi.Items.Add(element);
        }
        //Set window state of the form
        this.WindowState = FormWindowState.Maximized;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Writes a batch serial into column 6 of the row at GlobalVars.Prodajbi.serialSkladIndex and
    /// sets the form enabled. ButtonAddClick sets that index to the last grid row just before
    /// calling this.
    /// </summary>
    public void serialClose(string serialNumber, long merna_ed_FK)
    {
      int index = -1;
      for (int i = 0; i < dataProd.Rows.Count; i++)
      {
        if (dataProd.Rows[i].Cells[0].Value.Equals(GlobalVars.Prodajbi.serialSkladIndex))
        {
          index = i;
          break;
        }
      }
      dataProd.Rows[GlobalVars.Prodajbi.serialSkladIndex].Cells[6].Value = serialNumber;
      this.Enabled = true;
    }

    private static object ExecuteScalarWithParams(string sql, params object[] values)
    {
      using (OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr))
      using (OdbcCommand cmd = new OdbcCommand(sql, conn))
      {
        foreach (object value in values)
        {
          cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, value);
        }
        conn.Open();
        return cmd.ExecuteScalar();
      }
    }

    /// <summary>
    /// Loads the stock of the selected supplier. The list item text is converted back to a key and
    /// passed to stoki_po_kontragent.
    /// </summary>
    void ListDostavchichiSelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (listDostavchichi.SelectedIndex > -1)
        {
          OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
          OdbcDataAdapter adapter = new OdbcDataAdapter("select * from stoki_po_kontragent(?)", conn);
          adapter.SelectCommand.Parameters.AddWithValue("@kontragent", Convert.ToString(DataManip.ConvertPK.StringToPK(listDostavchichi.Items[listDostavchichi.SelectedIndex].ToString())));

          DataSet ds = new DataSet();
          adapter.Fill(ds);
          //fill the DataGridView
          dataStoki.DataSource = ds.Tables[0].DefaultView;

          //set columns
          dataStoki.Columns[0].HeaderText = "Номер";
          dataStoki.Columns[0].Width = 60;
          dataStoki.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
          dataStoki.Columns[1].HeaderText = "Стока";
          // Column 1 takes the width the two 60-pixel columns leave. DataStokiSizeChanged applies
          // the same formula when the grid is resized.
          dataStoki.Columns[1].Width = dataStoki.Size.Width - 191;
          dataStoki.Columns[2].HeaderText = "Налич.";
          dataStoki.Columns[2].Width = 60;
          dataStoki.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

          dataStoki.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 14);
          // A new stock list starts at the top, so the paging counter goes back to 0.
          scrollingindex = 0;
          foreach (DataGridViewRow row in dataStoki.Rows)
          {
            row.Height = 31;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    void DataStokiCellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
    }

    void DataStokiCellContentClick(object sender, DataGridViewCellEventArgs e)
    {

    }

    /// <summary>
    /// Adds the current dataStoki row to the sale using the quantity and price boxes. When the
    /// quantity is larger than the current batch holds, the method fills that batch and calls
    /// itself with "self" to place the rest on the next batch. Example: quantity 10, batch 0 holds
    /// 4 and batch 1 holds 10. The first row gets 4 and serial A, remaining becomes 6, and the
    /// recursive call adds a second row with 6 and serial B.
    /// </summary>
    void ButtonAddClick(object sender, EventArgs e)
    {
      try
      {
        Convertirane convert = new Convertirane();
        // An empty quantity defaults to 1.
        if (textKol.Text == "") textKol.Text = "1";
        // Only a user click resets the batch counters. The recursive call passes the literal
        // "self", so the batch number and the remaining quantity carry over.
        if (sender != "self")
        {
          broiPartida = 0;
          ostavashtiPartida = convert.stringToDouble(textKol.Text);
        }

        string stokaCode = dataStoki.Rows[dataStoki.CurrentRow.Index].Cells[0].Value.ToString();
        double stokaCena = convert.stringToDouble(textEdCena.Text);
        double stokaKol = convert.stringToDouble(textKol.Text);

        // The row is appended first with the full typed quantity and no serial. The code below
        // then adjusts its quantity and column 6 according to the batch found.
        dataProd.Rows.Add(dataStoki.Rows[dataStoki.CurrentRow.Index].Cells[0].Value.ToString(),
                          dataStoki.Rows[dataStoki.CurrentRow.Index].Cells[1].Value.ToString(),
                          stokaCena,
                          stokaKol,
                          comboME.Text,
                          stokaCena * stokaKol);

        DataSet ds = new DataSet();
        // Skips batches whose available quantity (column 2) is zero or less, increasing
        // broiPartida until the query returns a batch with stock or no serial at all.
        do
        {
          ds = DataManip.SelectDataSet("Select * from GET_SER_PRAVILA("
                                       + dataStoki.Rows[dataStoki.CurrentRow.Index].Cells[0].Value
                                       + ", " + broiPartida + ", " + GlobalVars.Prodajbi.skladoveFK + ")");
          if (ds.Tables[0].Rows[0][0] != DBNull.Value && (double)ds.Tables[0].Rows[0][2] <= 0)
          {
            string serial = ds.Tables[0].Rows[0][0].ToString();
            long merna_ed_FK = (long)ds.Tables[0].Rows[0][1];

            long sn_fk = Convert.ToInt64(ExecuteScalarWithParams("select sn.pk from serial_nums sn where  sn.ser_pravila = ? and sn.stoki_fk = ?", serial, stokaCode));

            broiPartida++;
          }
        } while (ds.Tables[0].Rows[0][0] != DBNull.Value && (double)ds.Tables[0].Rows[0][2] <= 0);

        // Column 0 of the result is the serial, column 1 is the unit key and column 2 is the
        // available quantity.
        if (ds.Tables[0].Rows.Count == 1)
        {
          GlobalVars.Prodajbi.serialSkladIndex = dataProd.Rows.Count - 1;

          // The remaining quantity exceeds this batch. The row takes the whole batch, the rest is
          // carried forward, and the method recurses. textKol is not cleared until after the
          // recursion returns.
          if (ds.Tables[0].Rows[0][0] != DBNull.Value && ostavashtiPartida > (double)ds.Tables[0].Rows[0][2])
          {
            serialClose(ds.Tables[0].Rows[0][0].ToString(), (long)ds.Tables[0].Rows[0][1]);
            broiPartida++;
            nalichniPoPartida = (double)ds.Tables[0].Rows[0][2];
            ostavashtiPartida -= nalichniPoPartida;
            if (nalichniPoPartida <= 0) nalichniPoPartida = ostavashtiPartida;
            dataProd.Rows[dataProd.Rows.Count - 1].Cells[3].Value = nalichniPoPartida;
            ButtonAddClick("self", null);
          }
          else if (ds.Tables[0].Rows[0][0] != DBNull.Value)
          {
            if ((double)ds.Tables[0].Rows[0][2] > 0)
            {
              dataProd.Rows[dataProd.Rows.Count - 1].Cells[3].Value = ostavashtiPartida;
              serialClose(ds.Tables[0].Rows[0][0].ToString(), (long)ds.Tables[0].Rows[0][1]);
            }
          }
          else
          {
            dataProd.Rows[dataProd.Rows.Count - 1].Cells[3].Value = ostavashtiPartida;
            if (sender == "self")
            {
              MessageBox.Show(dataProd.Rows[dataProd.Rows.Count - 1].Cells[3].Value.ToString() + dataProd.Rows[dataProd.Rows.Count - 1].Cells[4].Value.ToString() + " нямат наличност по никоя партида.",
                            "Екстрийм ERP",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
          }
        }

        // The backup is recreated on every add and always holds the whole grid: seven
        // semicolon-separated fields per row, followed by a trailing semicolon. Each nested call
        // of a recursive add rewrites it again.
        StreamWriter writeFile = File.CreateText(AppDomain.CurrentDomain.BaseDirectory + @"backup\stokiDost.csv");
        for (int i = 0; i < dataProd.Rows.Count; i++)
        {
          writeFile.WriteLine(dataProd.Rows[i].Cells[0].Value.ToString() + ";"
                              + dataProd.Rows[i].Cells[1].Value.ToString() + ";"
                              + dataProd.Rows[i].Cells[2].Value.ToString() + ";"
                              + dataProd.Rows[i].Cells[3].Value.ToString() + ";"
                              + dataProd.Rows[i].Cells[4].Value.ToString() + ";"
                              + dataProd.Rows[i].Cells[5].Value.ToString() + ";"
                              + Convert.ToString(dataProd.Rows[i].Cells[6].Value) + ";");
        }
        // Clearing both boxes and pointing the keypad back at quantity readies the next entry.
        // With recursion this runs once per level.
        kol_cena = 1;
        textEdCena.Text = "";
        textKol.Text = "";
        writeFile.Close();

        // Line totals are recomputed for every row because the batch split changes quantities
        // after the row was added. Example: unit price 12 and quantity 4 give 48.
        for (int i = 0; i < dataProd.Rows.Count; i++)
        {
          dataProd.Rows[i].Cells[5].Value = Convert.ToDouble(dataProd.Rows[i].Cells[2].Value) * Convert.ToDouble(dataProd.Rows[i].Cells[3].Value);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Saves the grid as one sale. It generates keys for smetki and prodajbi, inserts both headers,
    /// inserts one prodajbi_list row per grid row, and finally checks the stock left in each batch
    /// that was used.
    /// </summary>
    void ButtonSaveClick(object sender, EventArgs e)
    {
      try
      {
        long pk_smetka = DataManip.SelectInt64("execute procedure gen_pk('smetki')");
        long pk_prodajba = DataManip.SelectInt64("execute procedure gen_pk('prodajbi')");
        double stoinostBezDDs = 0, stoinostSDDs = 0;

        Convertirane convert = new Convertirane();
        for (int i = 0; i < dataProd.Rows.Count; i++)
        {
          // The gross total is the sum of the "cena" line-total column.
          stoinostSDDs += convert.stringToDouble(dataProd.Rows[i].Cells["cena"].Value.ToString());
        }
        // The net amount is five sixths of the gross. Example: 120 gives 100 net, and the
        // difference written to prodajbi is 20.
        stoinostBezDDs = stoinostSDDs * 5 / 6;

        //inserting value to the database
        //inserting to the table Smetki
        DataManip.EditRecord("insert into smetki values ('" + pk_smetka + "', '0', '" + DataManip.ConvertPK.PkToReg(pk_smetka) + "', '" + convert.doubleToString(stoinostSDDs) + "', '" + DateTime.Now.ToString("dd.MM.yyyy") + "', '0', '" + DateTime.Now.ToString("dd.MM.yyyy") + "', '1');");

        //inserting to the table Prodajbi
        DataManip.EditRecord("insert into prodajbi values ('" + pk_prodajba + "', '0', '"
                               + DataManip.ConvertPK.PkToReg(pk_prodajba) + "', '"
                               + DateTime.Now.ToString("dd.MM.yyyy") + "', '"
                               + DateTime.Now.ToString("HH:mm:ss") + "', '"
                               + GlobalVars.Prodajbi.kontragentiFK + "', '"
                               + GlobalVars.Prodajbi.magaziniFK + "', '1', '0', '"
                               + convert.doubleToString(stoinostBezDDs) + "', '"
                               + convert.doubleToString(stoinostSDDs) + "', '20', '"
                               + convert.doubleToString(stoinostSDDs - stoinostBezDDs) + "', '1', '"
                               + DateTime.Now.ToString("dd.MM.yyyy") + "', '0', '"
                               + GlobalVars.potrebiteli.UserPK + "', '"
                               + GlobalVars.Prodajbi.slujiteliFK + "', '"
                               + pk_smetka + "', '"
                               + GlobalVars.Prodajbi.rabMqstoNomer
                               + "');");

        for (int i = 0; i < dataProd.Rows.Count; i++)
        {
          // Resolves the stoki_merni_ed key from the row's stock code and the unit initials in
          // column 4.
          long stoki_FK = Convert.ToInt64(ExecuteScalarWithParams("select sm.pk from stoki_merni_ed sm, stoki s, merni_edinici me where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.pk = ? and me.iniciali = ?",
                                                                  dataProd.Rows[i].Cells[0].Value.ToString(),
                                                                  dataProd.Rows[i].Cells[4].Value.ToString()));
          long pk_prod_list = DataManip.SelectInt64("execute procedure gen_pk('prodajbi_list')");
          // The unit price and the line total are rebuilt from columns 2 and 3 instead of being
          // read from column 5. The net figures inserted below subtract one sixth, so a unit price
          // of 12 becomes 10.
          double OprosteneBezDDS = convert.stringToDouble(dataProd.Rows[i].Cells[2].Value.ToString());
          double VsichkoSDDS = OprosteneBezDDS * convert.stringToDouble(dataProd.Rows[i].Cells[3].Value.ToString());
          string partidaSerial = "";
          // Rows without a batch store an empty serial.
          if (dataProd.Rows[i].Cells[6].Value != null) partidaSerial = dataProd.Rows[i].Cells[6].Value.ToString();
          //inserting to the table Prodajbi_list
          ExecuteScalarWithParams("insert into prodajbi_list values ('"
                                 + pk_prod_list + "', '0', '"
                                 + DataManip.ConvertPK.PkToReg(pk_prod_list) + "', '"
                                 + pk_prodajba + "', ?, '"
                                 + GlobalVars.Prodajbi.skladoveFK + "', ?, '"
                                 + stoki_FK + "', '"
                                 + convert.doubleToString(OprosteneBezDDS - (OprosteneBezDDS / 6)) + "', '0', '0', '"
                                 + convert.doubleToString(OprosteneBezDDS) + "', '20', '"
                                 + convert.doubleToString(VsichkoSDDS - (VsichkoSDDS / 6)) + "', '"
                                 + convert.doubleToString(VsichkoSDDS) + "', '', ?, '1', '0', '"
                                 + convert.doubleToString(VsichkoSDDS - (VsichkoSDDS / 6)) + "', '"
                                 + convert.doubleToString(VsichkoSDDS) + "');",
                                 dataProd.Rows[i].Cells[0].Value.ToString(),
                                 dataProd.Rows[i].Cells[3].Value.ToString().Replace(",", "."),
                                 partidaSerial);
        }

        // This message appears before the batch check below, so an exception in that loop surfaces
        // through the catch after the sale has been reported as saved.
        MessageBox.Show("Продажбата е запазена успешно.",
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

        long el_fk;
        double kol;

        // For every row with a serial, asks gen_serial_kol how much remains in that batch for
        // today's date, this warehouse and this unit. Batches at zero or below are recorded in
        // NE_NALICHNI_PRTIDI using the serial_nums key.
        for (int i = 0; i < dataProd.Rows.Count; i++)
        {
          el_fk = System.Convert.ToInt64(dataProd.Rows[i].Cells[0].Value);
          if (dataProd.Rows[i].Cells[6].Value != null && dataProd.Rows[i].Cells[6].Value.ToString() != "")
          {
            long merna_ed_fk = Convert.ToInt64(ExecuteScalarWithParams("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" + el_fk + "' and me.iniciali = ? and sme.merni_edinici_fk = me.pk",
                                                                       dataProd.Rows[i].Cells[4].Value.ToString()));
            kol = Convert.ToDouble(ExecuteScalarWithParams("execute procedure gen_serial_kol('" + DateTime.Now.ToString("dd.MM.yyyy") + "', '" + el_fk + "', '" + GlobalVars.Prodajbi.skladoveFK + "', '" + merna_ed_fk + "', ?);",
                                                           dataProd.Rows[i].Cells[6].Value.ToString()));

            if (kol <= 0)
            {
              DataManip.EditRecord("INSERT INTO NE_NALICHNI_PRTIDI VALUES ("
                                   + DataManip.pkGen("NE_NALICHNI_PRTIDI") + ", '" + 0 + "', '"
                                   + DataManip.regGen("NE_NALICHNI_PRTIDI") + "', '"
                                   + Convert.ToInt64(ExecuteScalarWithParams("select sn.pk from SERIAL_NUMS sn where sn.ser_pravila = ? and sn.stoki_fk = '" + el_fk + "'", dataProd.Rows[i].Cells[6].Value.ToString()))
                                   + "');");
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Deletes the current sale row. The CSV backup keeps the removed row until the next add
    /// rewrites the file.
    /// </summary>
    void ButtonRemoveClick(object sender, EventArgs e)
    {
      try
      {
        if (dataProd.Rows.Count > 0 && dataProd.CurrentRow.Index > -1)
        {
          dataProd.Rows.RemoveAt(dataProd.CurrentRow.Index);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    void ButtonChooseClick(object sender, EventArgs e)
    {
      try
      {

      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Loads the price for the current stock row and the chosen unit from zaredi_cena_to, using the
    /// global kontragent and warehouse keys. The returned price is raised by one fifth, so 10
    /// becomes 12.
    /// </summary>
    void ComboMESelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
        OdbcCommand cmd = new OdbcCommand("select * from zaredi_cena_to(?, ?, ?, ?);", conn);
        cmd.Parameters.AddWithValue("@stoka", dataStoki.Rows[dataStoki.CurrentRow.Index].Cells[0].Value.ToString());
        cmd.Parameters.AddWithValue("@kontragent", Convert.ToString(GlobalVars.Prodajbi.kontragentiFK));
        cmd.Parameters.AddWithValue("@magazin", Convert.ToString(GlobalVars.Prodajbi.magaziniFK));
        cmd.Parameters.AddWithValue("@me", comboME.Text);

        cmd.Connection.Open();
        OdbcDataReader rdr = cmd.ExecuteReader();

        if (rdr.Read())
        {
          textEdCena.Text = Convert.ToString((Double)rdr["cena"] + (Double)rdr["cena"] / 5);
        }
        cmd.Connection.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Appends the rows from the CSV backup to the grid without clearing it first. Each line is
    /// split on ';', and the trailing semicolon leaves an empty eighth part that is ignored. The
    /// cells are restored as strings.
    /// </summary>
    void ButtonRecoverClick(object sender, EventArgs e)
    {
      try
      {
        StreamReader recoverFile = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + @"backup\stokiDost.csv");
        string line;
        while ((line = recoverFile.ReadLine()) != null)
        {
          string[] array = line.Split(';');
          dataProd.Rows.Add(array[0], array[1], array[2], array[3], array[4], array[5], array[6]);
        }
        recoverFile.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    #region Keys

    /// <summary>
    /// Each keypad handler appends its character to textKol when kol_cena is 1 and to textEdCena
    /// otherwise.
    /// </summary>
    void ButtonZeroClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "0";
      }
      else
      {
        textEdCena.Text += "0";
      }
    }

    void ButtonOneClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "1";
      }
      else
      {
        textEdCena.Text += "1";
      }
    }

    void ButtonTwoClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "2";
      }
      else
      {
        textEdCena.Text += "2";
      }
    }

    void ButtonThreeClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "3";
      }
      else
      {
        textEdCena.Text += "3";
      }
    }

    void ButtonFourClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "4";
      }
      else
      {
        textEdCena.Text += "4";
      }
    }

    void ButtonFiveClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "5";
      }
      else
      {
        textEdCena.Text += "5";
      }
    }

    void ButtonSixClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "6";
      }
      else
      {
        textEdCena.Text += "6";
      }
    }

    void ButtonSevenClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "7";
      }
      else
      {
        textEdCena.Text += "7";
      }
    }

    void ButtonEightClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "8";
      }
      else
      {
        textEdCena.Text += "8";
      }
    }

    void ButtonNineClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += "9";
      }
      else
      {
        textEdCena.Text += "9";
      }
    }

    void ButtonCommaClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        textKol.Text += ",";
      }
      else
      {
        textEdCena.Text += ",";
      }
    }

    /// <summary>
    /// Toggles the keypad target between quantity (1) and price (2).
    /// </summary>
    void ButtonSwitchClick(object sender, EventArgs e)
    {
      if (kol_cena == 1)
      {
        kol_cena = 2;
      }
      else
      {
        kol_cena = 1;
      }
    }

    #endregion

    /// <summary>
    /// Fills comboME with the unit initials of the clicked stock row. When the item has only one
    /// unit it is selected automatically, which fires ComboMESelectedIndexChanged and loads the
    /// price. With several units the user has to pick one.
    /// </summary>
    void DataStokiCellClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        comboME.Items.Clear();
        OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
        OdbcCommand cmd = new OdbcCommand("", conn);
        cmd.CommandText = "select me.iniciali merna from stoki_merni_ed sm, merni_edinici me where sm.merni_edinici_fk = me.pk and sm.stoki_fk = ?";
        cmd.Parameters.AddWithValue("@stoka", dataStoki.Rows[dataStoki.CurrentRow.Index].Cells[0].Value.ToString());
        cmd.Connection.Open();

        OdbcDataReader rdr = cmd.ExecuteReader();
        while (rdr.Read())
        {
          comboME.Items.Add((string)rdr["merna"]);
        }
        if (comboME.Items.Count == 1)
        {
          comboME.SelectedIndex = 0;
        }

        textKol.Text = "";
        cmd.Connection.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Handler of buttonDown. It sends a scroll message to the supplier list, with the selected
    /// index in the high word of wParam and 3 in the low word. ButtonUpClick uses 2 in the low
    /// word.
    /// </summary>
    void Button2Click(object sender, EventArgs e)
    {
      uint moveDown = (uint)(listDostavchichi.SelectedIndex << 16) + (uint)3;
      SendMessage(listDostavchichi.Handle, 0x0115, moveDown, 0);
    }

    void ButtonUpClick(object sender, EventArgs e)
    {
      uint moveDown = (uint)(listDostavchichi.SelectedIndex << 16) + (uint)2;
      SendMessage(listDostavchichi.Handle, 0x0115, moveDown, 0);
    }

    /// <summary>
    /// Positions the controls relative to the form size. Example: a width of 1024 puts groupBox1 at
    /// x 643 and makes dataStoki 366 wide, which matches the designer layout.
    /// </summary>
    void StokiDostavchikFormSizeChanged(object sender, EventArgs e)
    {
      try
      {
        groupBox1.Location = new Point(this.Size.Width - 381, 5);
        dataStoki.Size = new Size(this.Size.Width - 618 - 40, this.Size.Height - 78 - 38);
        listDostavchichi.Size = new Size(271, this.Size.Height - 78 - 38);
        buttonUp.Location = new Point(3, this.Size.Height - 92);
        buttonDown.Location = new Point(139, this.Size.Height - 92);
        buttonStokiUp.Location = new Point(298, this.Size.Height - 92);
        buttonStokiDown.Location = new Point(498, this.Size.Height - 92);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    void DataStokiSizeChanged(object sender, EventArgs e)
    {
      try
      {
        if (dataStoki.Columns.Count >= 2)
        {
          dataStoki.Columns[1].Width = dataStoki.Size.Width - 191;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,
                        "Екстрийм ERP",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Moves the paging counter up 10 rows. Any value of 1 or less, or any value past the last row,
    /// shows the top of the grid instead.
    /// </summary>
    void ButtonStokiUpClick(object sender, EventArgs e)
    {
      scrollingindex -= 10;
      if (dataStoki.Rows.Count > scrollingindex && scrollingindex > 1)
      {
        dataStoki.FirstDisplayedScrollingRowIndex = scrollingindex;
      }
      else dataStoki.FirstDisplayedScrollingRowIndex = 0;
    }

    /// <summary>
    /// Moves down 10 rows. When the new index is past the last row the grid does not scroll, but
    /// the counter keeps the higher value.
    /// </summary>
    void ButtonStokiDownClick(object sender, EventArgs e)
    {
      scrollingindex += 10;
      if (dataStoki.Rows.Count > scrollingindex && scrollingindex > 1)
      {
        dataStoki.FirstDisplayedScrollingRowIndex = scrollingindex;
      }
    }

    /// <summary>
    /// Disposes the designer container along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires the event handlers. buttonDown is wired to Button2Click, and
    /// the order of the dataProd columns fixes the cell indices used throughout the form.
    /// </summary>
    void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StokiDostavchikForm));
      this.listDostavchichi = new System.Windows.Forms.ListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.dataStoki = new System.Windows.Forms.DataGridView();
      this.label2 = new System.Windows.Forms.Label();
      this.dataProd = new System.Windows.Forms.DataGridView();
      this.PK = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Stoka = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ed_cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.kolich = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.me = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.partida = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.buttonSwitch = new System.Windows.Forms.Button();
      this.buttonComma = new System.Windows.Forms.Button();
      this.buttonZero = new System.Windows.Forms.Button();
      this.buttonNine = new System.Windows.Forms.Button();
      this.buttonEight = new System.Windows.Forms.Button();
      this.buttonSeven = new System.Windows.Forms.Button();
      this.buttonSix = new System.Windows.Forms.Button();
      this.buttonFive = new System.Windows.Forms.Button();
      this.buttonFour = new System.Windows.Forms.Button();
      this.buttonThree = new System.Windows.Forms.Button();
      this.buttonTwo = new System.Windows.Forms.Button();
      this.buttonOne = new System.Windows.Forms.Button();
      this.buttonRecover = new System.Windows.Forms.Button();
      this.buttonRemove = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      this.comboME = new System.Windows.Forms.ComboBox();
      this.buttonAdd = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.textEdCena = new System.Windows.Forms.TextBox();
      this.buttonSave = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.textKol = new System.Windows.Forms.TextBox();
      this.buttonUp = new System.Windows.Forms.Button();
      this.buttonDown = new System.Windows.Forms.Button();
      this.buttonStokiUp = new System.Windows.Forms.Button();
      this.buttonStokiDown = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.dataStoki)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataProd)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // listDostavchichi
      // 
      this.listDostavchichi.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.listDostavchichi.FormattingEnabled = true;
      this.listDostavchichi.HorizontalScrollbar = true;
      this.listDostavchichi.ItemHeight = 24;
      this.listDostavchichi.Location = new System.Drawing.Point(0, 17);
      this.listDostavchichi.Name = "listDostavchichi";
      this.listDostavchichi.Size = new System.Drawing.Size(271, 460);
      this.listDostavchichi.TabIndex = 0;
      this.listDostavchichi.SelectedIndexChanged += new System.EventHandler(this.ListDostavchichiSelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(0, 1);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(68, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "Доставчици";
      // 
      // dataStoki
      // 
      this.dataStoki.AllowUserToAddRows = false;
      this.dataStoki.AllowUserToDeleteRows = false;
      this.dataStoki.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataStoki.Location = new System.Drawing.Point(277, 17);
      this.dataStoki.Name = "dataStoki";
      this.dataStoki.ReadOnly = true;
      this.dataStoki.Size = new System.Drawing.Size(366, 460);
      this.dataStoki.TabIndex = 2;
      this.dataStoki.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataStokiCellClick);
      this.dataStoki.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataStokiCellContentClick);
      this.dataStoki.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataStokiCellDoubleClick);
      this.dataStoki.SizeChanged += new System.EventHandler(this.DataStokiSizeChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(274, -2);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(37, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "Стоки";
      // 
      // dataProd
      // 
      this.dataProd.AllowUserToAddRows = false;
      this.dataProd.AllowUserToDeleteRows = false;
      this.dataProd.AllowUserToResizeRows = false;
      this.dataProd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataProd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PK,
            this.Stoka,
            this.ed_cena,
            this.kolich,
            this.me,
            this.cena,
            this.partida});
      this.dataProd.Location = new System.Drawing.Point(3, 91);
      this.dataProd.Name = "dataProd";
      this.dataProd.ReadOnly = true;
      this.dataProd.RowHeadersVisible = false;
      this.dataProd.Size = new System.Drawing.Size(344, 211);
      this.dataProd.TabIndex = 4;
      // 
      // PK
      // 
      this.PK.HeaderText = "Номер";
      this.PK.Name = "PK";
      this.PK.ReadOnly = true;
      this.PK.Width = 50;
      // 
      // Stoka
      // 
      this.Stoka.HeaderText = "Стока";
      this.Stoka.Name = "Stoka";
      this.Stoka.ReadOnly = true;
      // 
      // ed_cena
      // 
      this.ed_cena.HeaderText = "Ед. цена";
      this.ed_cena.Name = "ed_cena";
      this.ed_cena.ReadOnly = true;
      this.ed_cena.Width = 50;
      // 
      // kolich
      // 
      this.kolich.HeaderText = "Кол.";
      this.kolich.Name = "kolich";
      this.kolich.ReadOnly = true;
      this.kolich.Width = 50;
      // 
      // me
      // 
      this.me.HeaderText = "МЕ";
      this.me.Name = "me";
      this.me.ReadOnly = true;
      this.me.Width = 40;
      // 
      // cena
      // 
      this.cena.HeaderText = "Цена";
      this.cena.Name = "cena";
      this.cena.ReadOnly = true;
      this.cena.Width = 50;
      // 
      // partida
      // 
      this.partida.HeaderText = "Партида";
      this.partida.Name = "partida";
      this.partida.ReadOnly = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.buttonSwitch);
      this.groupBox1.Controls.Add(this.buttonComma);
      this.groupBox1.Controls.Add(this.buttonZero);
      this.groupBox1.Controls.Add(this.buttonNine);
      this.groupBox1.Controls.Add(this.buttonEight);
      this.groupBox1.Controls.Add(this.buttonSeven);
      this.groupBox1.Controls.Add(this.buttonSix);
      this.groupBox1.Controls.Add(this.buttonFive);
      this.groupBox1.Controls.Add(this.buttonFour);
      this.groupBox1.Controls.Add(this.buttonThree);
      this.groupBox1.Controls.Add(this.buttonTwo);
      this.groupBox1.Controls.Add(this.buttonOne);
      this.groupBox1.Controls.Add(this.buttonRecover);
      this.groupBox1.Controls.Add(this.buttonRemove);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.comboME);
      this.groupBox1.Controls.Add(this.buttonAdd);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.textEdCena);
      this.groupBox1.Controls.Add(this.buttonSave);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.textKol);
      this.groupBox1.Controls.Add(this.dataProd);
      this.groupBox1.Location = new System.Drawing.Point(643, 5);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(353, 534);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Продажба";
      // 
      // buttonSwitch
      // 
      this.buttonSwitch.Location = new System.Drawing.Point(16, 308);
      this.buttonSwitch.Name = "buttonSwitch";
      this.buttonSwitch.Size = new System.Drawing.Size(75, 72);
      this.buttonSwitch.TabIndex = 27;
      this.buttonSwitch.Text = "Кол./Цена";
      this.buttonSwitch.UseVisualStyleBackColor = true;
      this.buttonSwitch.Click += new System.EventHandler(this.ButtonSwitchClick);
      // 
      // buttonComma
      // 
      this.buttonComma.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonComma.Location = new System.Drawing.Point(16, 383);
      this.buttonComma.Name = "buttonComma";
      this.buttonComma.Size = new System.Drawing.Size(75, 72);
      this.buttonComma.TabIndex = 26;
      this.buttonComma.Text = ",";
      this.buttonComma.UseVisualStyleBackColor = true;
      this.buttonComma.Click += new System.EventHandler(this.ButtonCommaClick);
      // 
      // buttonZero
      // 
      this.buttonZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonZero.Location = new System.Drawing.Point(16, 456);
      this.buttonZero.Name = "buttonZero";
      this.buttonZero.Size = new System.Drawing.Size(75, 72);
      this.buttonZero.TabIndex = 25;
      this.buttonZero.Text = "0";
      this.buttonZero.UseVisualStyleBackColor = true;
      this.buttonZero.Click += new System.EventHandler(this.ButtonZeroClick);
      // 
      // buttonNine
      // 
      this.buttonNine.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonNine.Location = new System.Drawing.Point(259, 308);
      this.buttonNine.Name = "buttonNine";
      this.buttonNine.Size = new System.Drawing.Size(75, 72);
      this.buttonNine.TabIndex = 24;
      this.buttonNine.Text = "9";
      this.buttonNine.UseVisualStyleBackColor = true;
      this.buttonNine.Click += new System.EventHandler(this.ButtonNineClick);
      // 
      // buttonEight
      // 
      this.buttonEight.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonEight.Location = new System.Drawing.Point(178, 308);
      this.buttonEight.Name = "buttonEight";
      this.buttonEight.Size = new System.Drawing.Size(75, 72);
      this.buttonEight.TabIndex = 23;
      this.buttonEight.Text = "8";
      this.buttonEight.UseVisualStyleBackColor = true;
      this.buttonEight.Click += new System.EventHandler(this.ButtonEightClick);
      // 
      // buttonSeven
      // 
      this.buttonSeven.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonSeven.Location = new System.Drawing.Point(97, 308);
      this.buttonSeven.Name = "buttonSeven";
      this.buttonSeven.Size = new System.Drawing.Size(75, 72);
      this.buttonSeven.TabIndex = 22;
      this.buttonSeven.Text = "7";
      this.buttonSeven.UseVisualStyleBackColor = true;
      this.buttonSeven.Click += new System.EventHandler(this.ButtonSevenClick);
      // 
      // buttonSix
      // 
      this.buttonSix.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonSix.Location = new System.Drawing.Point(259, 383);
      this.buttonSix.Name = "buttonSix";
      this.buttonSix.Size = new System.Drawing.Size(75, 72);
      this.buttonSix.TabIndex = 21;
      this.buttonSix.Text = "6";
      this.buttonSix.UseVisualStyleBackColor = true;
      this.buttonSix.Click += new System.EventHandler(this.ButtonSixClick);
      // 
      // buttonFive
      // 
      this.buttonFive.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonFive.Location = new System.Drawing.Point(178, 383);
      this.buttonFive.Name = "buttonFive";
      this.buttonFive.Size = new System.Drawing.Size(75, 72);
      this.buttonFive.TabIndex = 20;
      this.buttonFive.Text = "5";
      this.buttonFive.UseVisualStyleBackColor = true;
      this.buttonFive.Click += new System.EventHandler(this.ButtonFiveClick);
      // 
      // buttonFour
      // 
      this.buttonFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonFour.Location = new System.Drawing.Point(97, 383);
      this.buttonFour.Name = "buttonFour";
      this.buttonFour.Size = new System.Drawing.Size(75, 72);
      this.buttonFour.TabIndex = 19;
      this.buttonFour.Text = "4";
      this.buttonFour.UseVisualStyleBackColor = true;
      this.buttonFour.Click += new System.EventHandler(this.ButtonFourClick);
      // 
      // buttonThree
      // 
      this.buttonThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonThree.Location = new System.Drawing.Point(259, 456);
      this.buttonThree.Name = "buttonThree";
      this.buttonThree.Size = new System.Drawing.Size(75, 72);
      this.buttonThree.TabIndex = 18;
      this.buttonThree.Text = "3";
      this.buttonThree.UseVisualStyleBackColor = true;
      this.buttonThree.Click += new System.EventHandler(this.ButtonThreeClick);
      // 
      // buttonTwo
      // 
      this.buttonTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonTwo.Location = new System.Drawing.Point(178, 456);
      this.buttonTwo.Name = "buttonTwo";
      this.buttonTwo.Size = new System.Drawing.Size(75, 72);
      this.buttonTwo.TabIndex = 17;
      this.buttonTwo.Text = "2";
      this.buttonTwo.UseVisualStyleBackColor = true;
      this.buttonTwo.Click += new System.EventHandler(this.ButtonTwoClick);
      // 
      // buttonOne
      // 
      this.buttonOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonOne.Location = new System.Drawing.Point(97, 456);
      this.buttonOne.Name = "buttonOne";
      this.buttonOne.Size = new System.Drawing.Size(75, 72);
      this.buttonOne.TabIndex = 16;
      this.buttonOne.Text = "1";
      this.buttonOne.UseVisualStyleBackColor = true;
      this.buttonOne.Click += new System.EventHandler(this.ButtonOneClick);
      // 
      // buttonRecover
      // 
      this.buttonRecover.Location = new System.Drawing.Point(259, 12);
      this.buttonRecover.Name = "buttonRecover";
      this.buttonRecover.Size = new System.Drawing.Size(88, 34);
      this.buttonRecover.TabIndex = 15;
      this.buttonRecover.Text = "Възстанови";
      this.buttonRecover.UseVisualStyleBackColor = true;
      this.buttonRecover.Click += new System.EventHandler(this.ButtonRecoverClick);
      // 
      // buttonRemove
      // 
      this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
      this.buttonRemove.Location = new System.Drawing.Point(66, 40);
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.Size = new System.Drawing.Size(57, 50);
      this.buttonRemove.TabIndex = 14;
      this.buttonRemove.UseVisualStyleBackColor = true;
      this.buttonRemove.Click += new System.EventHandler(this.ButtonRemoveClick);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(139, 3);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(23, 13);
      this.label5.TabIndex = 13;
      this.label5.Text = "МЕ";
      // 
      // comboME
      // 
      this.comboME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboME.FormattingEnabled = true;
      this.comboME.Location = new System.Drawing.Point(138, 19);
      this.comboME.Name = "comboME";
      this.comboME.Size = new System.Drawing.Size(45, 21);
      this.comboME.TabIndex = 12;
      this.comboME.SelectedIndexChanged += new System.EventHandler(this.ComboMESelectedIndexChanged);
      // 
      // buttonAdd
      // 
      this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
      this.buttonAdd.Location = new System.Drawing.Point(3, 40);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new System.Drawing.Size(57, 50);
      this.buttonAdd.TabIndex = 11;
      this.buttonAdd.UseVisualStyleBackColor = true;
      this.buttonAdd.Click += new System.EventHandler(this.ButtonAddClick);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(186, 4);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 13);
      this.label4.TabIndex = 10;
      this.label4.Text = " Ед. цена";
      // 
      // textEdCena
      // 
      this.textEdCena.Location = new System.Drawing.Point(189, 20);
      this.textEdCena.Name = "textEdCena";
      this.textEdCena.Size = new System.Drawing.Size(64, 20);
      this.textEdCena.TabIndex = 9;
      // 
      // buttonSave
      // 
      this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
      this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonSave.Location = new System.Drawing.Point(232, 49);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(115, 36);
      this.buttonSave.TabIndex = 8;
      this.buttonSave.Text = "Запази     ";
      this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.ButtonSaveClick);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(89, 4);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(29, 13);
      this.label3.TabIndex = 7;
      this.label3.Text = "Кол.";
      // 
      // textKol
      // 
      this.textKol.Location = new System.Drawing.Point(89, 20);
      this.textKol.Name = "textKol";
      this.textKol.Size = new System.Drawing.Size(43, 20);
      this.textKol.TabIndex = 6;
      // 
      // buttonUp
      // 
      this.buttonUp.Location = new System.Drawing.Point(3, 484);
      this.buttonUp.Name = "buttonUp";
      this.buttonUp.Size = new System.Drawing.Size(130, 43);
      this.buttonUp.TabIndex = 6;
      this.buttonUp.Text = "ГОРЕ";
      this.buttonUp.UseVisualStyleBackColor = true;
      this.buttonUp.Click += new System.EventHandler(this.ButtonUpClick);
      // 
      // buttonDown
      // 
      this.buttonDown.Location = new System.Drawing.Point(139, 484);
      this.buttonDown.Name = "buttonDown";
      this.buttonDown.Size = new System.Drawing.Size(132, 43);
      this.buttonDown.TabIndex = 7;
      this.buttonDown.Text = "ДОЛУ";
      this.buttonDown.UseVisualStyleBackColor = true;
      this.buttonDown.Click += new System.EventHandler(this.Button2Click);
      // 
      // buttonStokiUp
      // 
      this.buttonStokiUp.Location = new System.Drawing.Point(298, 483);
      this.buttonStokiUp.Name = "buttonStokiUp";
      this.buttonStokiUp.Size = new System.Drawing.Size(132, 42);
      this.buttonStokiUp.TabIndex = 8;
      this.buttonStokiUp.Text = "ГОРЕ";
      this.buttonStokiUp.UseVisualStyleBackColor = true;
      this.buttonStokiUp.Click += new System.EventHandler(this.ButtonStokiUpClick);
      // 
      // buttonStokiDown
      // 
      this.buttonStokiDown.Location = new System.Drawing.Point(498, 483);
      this.buttonStokiDown.Name = "buttonStokiDown";
      this.buttonStokiDown.Size = new System.Drawing.Size(130, 42);
      this.buttonStokiDown.TabIndex = 9;
      this.buttonStokiDown.Text = "ДОЛУ";
      this.buttonStokiDown.UseVisualStyleBackColor = true;
      this.buttonStokiDown.Click += new System.EventHandler(this.ButtonStokiDownClick);
      // 
      // StokiDostavchikForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1008, 538);
      this.Controls.Add(this.buttonStokiDown);
      this.Controls.Add(this.buttonStokiUp);
      this.Controls.Add(this.buttonDown);
      this.Controls.Add(this.buttonUp);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.dataStoki);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.listDostavchichi);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "StokiDostavchikForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Стоки по доставчик";
      this.Load += new System.EventHandler(this.StokiDostavchikForm_Load);
      this.SizeChanged += new System.EventHandler(this.StokiDostavchikFormSizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.dataStoki)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataProd)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
