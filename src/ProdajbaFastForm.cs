/*
 * Runs a point-of-sale screen for one sale. On Load it fills the header combos from the database
 * and from conf\*.fennerel files. Items then arrive by barcode, serial number, name search or
 * manual entry, and buttonAdd_Click adds them. Each grid row is mirrored by the same index in the
 * prodStoki array: dataGridView_CellValueChanged keeps the two in step after an edit, and
 * izchisliCeni turns them into account totals in the chosen currency. buttonSave_Click writes the
 * account, sale and line rows, sets zapazena and hands off to buttonPay_Click, whose payment form
 * can start a fresh sale when it closes. A serial port serves a weighing scale, and the print menu
 * uses the same port to send a command to a fiscal printer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Odbc;
using System.IO;
using static EvteLin.FiscalPrinters;
using System.Xml;

namespace EvteLin
{
 /// <summary>
 /// Most handlers share the single Command/con pair. comboStoki_SelectedIndexChanged and
 /// comboMerniEd_SelectedIndexChanged replace Command with a new OdbcCommand on con, so code that
 /// runs after them must not rely on earlier command text or parameters still being set.
 /// </summary>
 public class ProdajbaFastForm : Form
 {
  MenuStrip menuStrip;
  StatusStrip statusStrip;
  TextBox textNomer;
  Label labelNomer;
  DateTimePicker dateTime;
  ComboBox comboKontragent,comboMagazin,comboSlujitel,comboSklad,comboRabMqsto;
  Label labelDate,labelMagazin,labelSlujitel,labelSklad,labelRabMqsto;
  DataGridView dataGridView;
  Panel panel;
  TextBox textKolichestvo;
  ComboBox comboStoki, comboMerniEd, comboValuti;
  TextBox textEdCena, textDDSprocent, textEd_cena_dds,textTO;
  /// <summary>
  /// con has no connection string until ProdajbaFastForm_Load sets it. Command is bound to con in
  /// InitializeComponent and is later reassigned to fresh command objects on the same connection.
  /// </summary>
  OdbcConnection con;
  OdbcCommand Command;
  Button buttonAdd;
  Button buttonRemove;
  TextBox textSmetka,textStoinostDDS,textTyrgOtstypka;
  Label label2,labelCena;
  TextBox  textSmetkaDDS; 
  Button buttonSave;
  Label labelDDS, labelTO, labelTotal;
  Button buttonPay;
  
  //For Faktura
  private ToolStripMenuItem tekushtaProdajbaToolStripMenuItem;
  private ToolStripMenuItem spravkiToolStripMenuItem;

  private ToolStripMenuItem fakturiraneToolStripMenuItem;
  
  //Valuta
  Label labelValuta;
  ComboBox comboObshtoValuta;
  
  //Deadline
  Label labelDeadLine;
  DateTimePicker dateDeadLinePick;
  
  string glValuta = null;
  
  private TextBox textBox1;  
  
  private GroupBox groupBarkod;
  
  /// <summary>
  /// Running totals that izchisliCeni rebuilds. buttonSave_Click stores smetkaTO, obshto and dds,
  /// so they must be recomputed after every row change and before a save.
  /// </summary>
  double smetka = 0,smetka_dds=0,smetkaTO = 0;
  double tyrgOtstypka = 0,obshto=0,dds=0;
  
  /// <summary>
  /// Gate for dataGridView_CellValueChanged: while it is false, cell writes are not treated as user
  /// edits. Load and buttonAdd_Click clear it while they fill rows. The handler clears it while it
  /// rewrites the other cells of the edited row, since each of those writes raises the event again.
  /// </summary>
  bool allowDGVchange = true;
  private PictureBox pictureBox1;
  
  Label labelDone;
  
  
  
  /// <summary>
  /// True once the sale exists in the database, either saved here or loaded in Load.
  /// buttonPay_Click and doneToolStripMenuItem_Click require it, and the ** , F2 and F3 shortcuts
  /// save only while it is false.
  /// </summary>
  bool zapazena = false;
  
  private ToolStripMenuItem newSaleToolStripMenuItem;
  private ToolStripMenuItem loadSaleToolStripMenuItem;
  private ToolStripMenuItem doneToolStripMenuItem;
  private ToolStripMenuItem undoneToolStripMenuItem;
  private ToolStripMenuItem closeToolStripMenuItem;
  private ToolStripMenuItem IzdFakturaToolStripMenuItem;
  private CheckBox checkDobavi;
  private ToolStripMenuItem FiscOtchetToolStripMenuItem;
  private ToolStripMenuItem FiscBonToolStripMenuItem;
  private System.IO.Ports.SerialPort serPort;

  
  /// <summary>
  /// Suffix holding the selected product; comboStoki_SelectedIndexChanged appends it to the window
  /// title.
  /// </summary>
  private string currentOne = "";
  
  
  
  private DataGridViewTextBoxColumn stoka;
  private DataGridViewTextBoxColumn Kolichestvo;
  private DataGridViewComboBoxColumn merna_edinica;
  private DataGridViewTextBoxColumn Ed_cena;
  private DataGridViewTextBoxColumn DDS_procent;
  private DataGridViewTextBoxColumn ed_cena_dds;
  private DataGridViewComboBoxColumn valuta;
  private DataGridViewTextBoxColumn TO;
  private DataGridViewTextBoxColumn cena;
  private DataGridViewTextBoxColumn cena_dds;
  private DataGridViewTextBoxColumn cena_TO;
  private DataGridViewTextBoxColumn cena_dds_to;
  DataGridViewTextBoxColumn SerialNumber;
  
  /// <summary>
  /// All money shown in the grid and the total boxes passes through doubleToMoney with 2 decimals,
  /// while prodStoki keeps the unrounded doubles used for saving.
  /// </summary>
  Convertirane convertirane = new Convertirane();
  
  /// <summary>
  /// Unit initials from a matched barcode. They are set just before comboStoki gets a selection, so
  /// comboStoki_SelectedIndexChanged can pick that unit; the handler then clears the value so the
  /// next product does not inherit it.
  /// </summary>
  string barkodMerna = "";
    
  /// <summary>
  /// Set from the '-Zabrani Promqna Nomenkl' tag in NomenclaturesHipermarket.fennerel, true only
  /// for the value 1. When true, Load cuts the shop, warehouse and workplace lists down to their
  /// preselected entries.
  /// </summary>
  Boolean zabraniSmqnaMagazin = false;   
  
  private ToolStripMenuItem KDizvestieToolStripMenuItem;
  private TextBox textNalichni;
  private Button buttonNalichni;
  private ToolStripMenuItem toolStripMenuItem1;
  private ToolTip toolTipComboStoki;   
  private Button buttonVezna;
  private ToolStripMenuItem KlientskaKartaToolStripMenuItem;
  private ToolStripMenuItem grupiStokiToolStripMenuItem;
  private Button btnKlient;
  
  //Vezna
  string model = "";
  /// <summary>
  /// Scale settings read from conf\Libra.fennerel in Load. speed and port configure serPort there,
  /// and model chooses the request protocol in buttonVezna_Click.
  /// </summary>
  string speed = "";
  string port = "";
  
  // Hipermarket: the sale is paid in cash with change through HipermarketPlashtaForm
  public bool hipermarket = false;

  /// <summary>
  /// Only builds the controls. All data loading happens in ProdajbaFastForm_Load, driven by
  /// GlobalVars.Prodajbi.nova and staraProdPK, which the caller sets before Show.
  /// </summary>
  public ProdajbaFastForm()
  {
   InitializeComponent();
  }
  
  
  /// <summary>
  /// FormClosed handler for prodKlientskiForm. It selects the first client whose reg number matches
  /// GlobalVars.Prodajbi.klienti.kliendReg and keeps the current selection when that value is null
  /// or not found. Focus then goes back to the barcode box so scanning can continue.
  /// </summary>
  void klientLoadKarta(Object sender, FormClosedEventArgs e)
  {
   for(int i = 0; i < comboKontragent.Items.Count; i++)
   {
    // prodKlientskiForm hands on "reg. name - group", this list holds "reg. name": compared by reg
    if(GlobalVars.Prodajbi.klienti.kliendReg != null && DataManip.ConvertPK.StringToReg(comboKontragent.Items[i].ToString())==DataManip.ConvertPK.StringToReg(GlobalVars.Prodajbi.klienti.kliendReg))
    {
     comboKontragent.SelectedIndex = i;
     break;
    }
   }
   textBox1.Focus();
  }

  
  
  /// <summary>
  /// Closing handler of the currency-rate form opened from the grid's currency cell. It re-enables
  /// this form and recomputes totals, so a newly entered rate is applied right away.
  /// </summary>
  void formEnable(Object sender, FormClosedEventArgs e)
  {
   this.Enabled=true;	
   izchisliCeni(comboObshtoValuta.Text);
  }

  /// <summary>
  /// Only re-enables this form after a child form closes.
  /// </summary>
  void formEnable2(Object sender, FormClosedEventArgs e)
  {
   this.Enabled=true;	
  }
  
  /// <summary>
  /// Closing handler of the payment form. When GlobalVars.Prodajbi.autoPlati is true, as the F2 and
  /// F3 shortcuts leave it, it opens a fresh fast sale with the same hipermarket flag and maximized
  /// state and closes this one, so the cashier goes straight on to the next sale.
  /// </summary>
  void formEnable3(Object sender, FormClosedEventArgs e)
  {
   this.Enabled=true;
   if(GlobalVars.Prodajbi.autoPlati)
   {
    GlobalVars.Prodajbi.nova = true;
    ProdajbaFastForm pForm = new ProdajbaFastForm { hipermarket = hipermarket };
    pForm.Show();
    if(this.WindowState==FormWindowState.Maximized)
     pForm.WindowState = FormWindowState.Maximized;
    GlobalVars.mainVars.pokajiMain = false;
    Close();
   }
  }

  /// <summary>
  /// Releases the designer container, which owns serPort and the combo tooltip because both were
  /// created with this.components.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if( disposing && ( components != null ) )
   {
    components.Dispose();
   }
   base.Dispose( disposing );
  }

  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// true disables every editing control plus the grid, save, pay, done and print menus; false
  /// enables the same set. undoneToolStripMenuItem is left untouched in both cases, so a closed
  /// sale can still be reopened.
  /// </summary>
  void unLockProdajba(bool TrueLock_FalseUnlock)
  {
   if(TrueLock_FalseUnlock)
   {
    dateTime.Enabled = false;
    comboKontragent.Enabled = false;
    comboMagazin.Enabled = false;
    comboSlujitel.Enabled = false;
    comboSklad.Enabled = false;
    comboRabMqsto.Enabled = false;
    textBox1.Enabled = false;
    comboStoki.Enabled = false;
    textKolichestvo.Enabled = false;
    comboMerniEd.Enabled = false;
    textEdCena.Enabled = false;
    textEd_cena_dds.Enabled =false;
    textDDSprocent.Enabled = false;
    textTO.Enabled = false;
    comboValuti.Enabled = false;
    textTO.Enabled = false;
    buttonAdd.Enabled = false;
    buttonRemove.Enabled = false;
    buttonSave.Enabled = false;
    buttonPay.Enabled = false;
    doneToolStripMenuItem.Enabled = false;
    fakturiraneToolStripMenuItem.Enabled = false;
    comboObshtoValuta.Enabled = false;
    dataGridView.Enabled = false;
    checkDobavi.Enabled = false;
    buttonNalichni.Enabled = false;
    dateDeadLinePick.Enabled = false;
   }
   else
   {
    dateTime.Enabled = true;
    comboKontragent.Enabled = true;
    comboMagazin.Enabled = true;
    comboSlujitel.Enabled = true;
    comboSklad.Enabled = true;
    comboRabMqsto.Enabled = true;
    textBox1.Enabled = true;
    comboStoki.Enabled = true;
    textKolichestvo.Enabled = true;
    comboMerniEd.Enabled = true;
    textEdCena.Enabled = true;
    textEd_cena_dds.Enabled =true;
    textDDSprocent.Enabled = true;
    textTO.Enabled = true;
    comboValuti.Enabled = true;
    textTO.Enabled = true;
    buttonAdd.Enabled = true;
    buttonRemove.Enabled = true;
    buttonSave.Enabled = true;
    buttonPay.Enabled = true;
    doneToolStripMenuItem.Enabled = true;
    fakturiraneToolStripMenuItem.Enabled = true;
    comboObshtoValuta.Enabled = true;
    dataGridView.Enabled = true;
    checkDobavi.Enabled = true;
    buttonNalichni.Enabled = true;
    dateDeadLinePick.Enabled = true;
   }
  }

  /// <summary>
  /// Rebuilds every total from prodStoki in the currency Valuta. It walks grid rows by index, so
  /// row i must correspond to prodStoki[i]. Rows already in Valuta add their amounts unchanged.
  /// Other rows need a rate for the sale date: first as row currency to Valuta (multiply), then as
  /// the reverse pair (divide). A row with neither rate is left out of the totals and no message is
  /// shown.
  /// </summary>
  public void izchisliCeni(String Valuta)
  {
   try
   {
    // Zeroing first makes each call a full recount rather than an increment, so it can be called
    // after any change.
    smetka = 0; smetka_dds = 0;tyrgOtstypka = 0;
    obshto = 0;dds = 0; smetkaTO = 0;
    for(int i=0;i<dataGridView.Rows.Count;i++)
    {
     if(dataGridView.Rows[i].Cells["valuta"].Value.ToString()==Valuta)
     {
      smetka+=prodStoki[i].cena;
      smetkaTO+=prodStoki[i].cena_to;
      smetka_dds+=prodStoki[i].cena_dds;
      // Discount is measured on the amounts with VAT, and dds is the VAT that remains after the
      // discount. Example: cena 30, cena_dds 36, cena_to 27 and cena_dds_to 32.4 add 3.6 to the
      // discount and 5.4 to the VAT.
      tyrgOtstypka+=prodStoki[i].cena_dds- prodStoki[i].cena_dds_to;
      dds+=prodStoki[i].cena_dds_to- prodStoki[i].cena_to;
     }
     else
     {
      // Direct pair found: a row with cena 10 and a stored kurs_prodava of 2 adds 20 to smetka.
      if(DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '"+dataGridView.Rows[i].Cells["valuta"].Value.ToString()+"' and c.iniciali ='"+Valuta+"'and a.data = '"+dateTime.Text+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'")>0)
      {
       double Value = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '"+dataGridView.Rows[i].Cells["valuta"].Value.ToString()+"' and c.iniciali ='"+Valuta+"'and a.data = '"+dateTime.Text+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
       smetka+= prodStoki[i].cena * Value;
       smetkaTO+=prodStoki[i].cena_to * Value;
       smetka_dds+= prodStoki[i].cena_dds * Value;
       tyrgOtstypka+= (prodStoki[i].cena_dds - prodStoki[i].cena_dds_to) * Value; 
       dds+= (prodStoki[i].cena_dds_to- prodStoki[i].cena_to) * Value;         
      }
      else if(DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '"+dataGridView.Rows[i].Cells["valuta"].Value.ToString()+"' and b.iniciali ='"+Valuta+"'and a.data = '"+dateTime.Text+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'")>0)
      {
       double Value = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '"+dataGridView.Rows[i].Cells["valuta"].Value.ToString()+"' and b.iniciali ='"+Valuta+"'and a.data = '"+dateTime.Text+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'");
       smetka+= prodStoki[i].cena / Value;
       smetkaTO+=prodStoki[i].cena_to / Value;
       smetka_dds+= prodStoki[i].cena_dds / Value;
       tyrgOtstypka+= (prodStoki[i].cena_dds - prodStoki[i].cena_dds_to) / Value; 
       dds+= (prodStoki[i].cena_dds_to- prodStoki[i].cena_to) / Value;
      }
     }
    }
    // Rounding happens only for display; the fields keep full precision for buttonSave_Click.
    textSmetka.Text = convertirane.doubleToMoney(smetka, 2);
    textSmetkaDDS.Text = convertirane.doubleToMoney(smetka_dds, 2);
    textStoinostDDS.Text = convertirane.doubleToMoney(dds, 2);
    textTyrgOtstypka.Text = convertirane.doubleToMoney(tyrgOtstypka, 2);

    // Moves the total currency combo to Valuta. When this changes the index,
    // comboObshtoValuta_SelectedIndexChanged runs this method once more for the same currency.
    for(int i=0; i < comboObshtoValuta.Items.Count; i++)
    {
     if(comboObshtoValuta.Items[i].ToString() == Valuta)
      comboObshtoValuta.SelectedIndex = i;
    }
    // obshto works out to the sum of cena_dds_to: all amounts with VAT minus the discount taken
    // from them. With the row above, 36 - 3.6 = 32.4.
    obshto = smetka_dds - tyrgOtstypka;
    labelTotal.Text = "Общо " + convertirane.doubleToMoney(obshto,2) + comboObshtoValuta.Text;
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// One sale line, holding unit prices and line totals before (cena, cena_dds) and after (cena_to,
  /// cena_dds_to) the discount percentage to_procent. dds_procent is a float, to_procent a double.
  /// merna_ed_fk holds a stoki_merni_ed key, because both Load and buttonAdd_Click fill it from
  /// sm.pk.
  /// </summary>
  private struct StrucProdStoki
  {
   public long stoka_fk;
   public string stoka_ime;
   public long sklad_fk;
   public double kolichestvo;
   public string merna_ed;
   public long merna_ed_fk;
   public double ed_cena;
   public double ed_cena_dds;
   public float dds_procent;
   public double cena;
   public double cena_dds;
   public double to_procent;
   public string valuta;
   public double cena_to;
   public double cena_dds_to;
   public string serialNumber;
  }

  /// <summary>
  /// Fixed store of 100 lines kept parallel to the grid; prodStokiCount is the next free slot.
  /// Adding a 101st line throws on the array index inside buttonAdd_Click, and that method's catch
  /// reports it.
  /// </summary>
  private StrucProdStoki[] prodStoki = new StrucProdStoki [100];
  private int prodStokiCount = 0;

  /// <summary>
  /// Removes slot Index by shifting later slots one place left. Example: with three lines and Index
  /// 0, slots 1 and 2 move to 0 and 1 and the count drops to 2; the old last slot keeps its copy
  /// until the next add overwrites it. Must be paired with removing the grid row at the same index.
  /// </summary>
  private void deleteRow(int Index)
  {
   if(Index >= 0) //If Index is legit
   {  
    for(int i = Index; i < (prodStokiCount - 1); i ++)
    {
     prodStoki[i] = prodStoki[i + 1];
    }
   
    prodStokiCount--; 
   }
  }

  /// <summary>
  /// Restores the column width and visibility that setColumnParameters saved. The file must exist
  /// and every name in it must match a grid column, otherwise the call throws.
  /// </summary>
  private void getColumnParameters()
  {
   XmlTextReader reader = new XmlTextReader(AppDomain.CurrentDomain.BaseDirectory + "\\conf\\ProdFastDataGridCols.xml");
   // With no resolver, no DTD or external resource is fetched while the file is read.
   reader.XmlResolver = null;
   reader.ReadToFollowing("DataGridView");
   while (reader.Read())
   {
    // Only Column start elements carry a name; end elements and whitespace nodes return null and
    // are skipped. A column is visible only for the exact lowercase text true, which is what
    // setColumnParameters writes.
    if (reader.GetAttribute("name") != null)
    {
     dataGridView.Columns[reader.GetAttribute("name")].Width = Convert.ToInt32(reader.GetAttribute("size"));
     dataGridView.Columns[reader.GetAttribute("name")].Visible = ((reader.GetAttribute("visible") == "true") ? true : false);
    }

   }
   reader.Close();
  }

  /// <summary>
  /// Overwrites the layout file with the width and visibility of every column in grid order.
  /// buttonSave_Click calls it after each successful save, so layout changes made by the user
  /// persist.
  /// </summary>
  private void setColumnParameters()
  {
   XmlWriterSettings setting = new XmlWriterSettings();
   setting.Indent = true;
   setting.IndentChars = "\t";

   XmlWriter writer = XmlWriter.Create(AppDomain.CurrentDomain.BaseDirectory + "\\conf\\ProdFastDataGridCols.xml", setting);
   writer.WriteStartDocument();
   writer.WriteStartElement("DataGridView");
   for (int i = 0; i < dataGridView.Columns.Count; i++)
   {
    writer.WriteStartElement("Column");
    writer.WriteAttributeString("name", dataGridView.Columns[i].Name);
    writer.WriteAttributeString("size", dataGridView.Columns[i].Width.ToString());
    writer.WriteAttributeString("visible", dataGridView.Columns[i].Visible.ToString().ToLower());
    writer.WriteAttributeString("position", i.ToString());
    writer.WriteEndElement();
   }
   writer.WriteEndElement();
   writer.WriteEndDocument();
   writer.Close();
  }

  /// <summary>
  /// Returns an empty string when a non-deleted right with code kod is linked to the current user's
  /// group, and a denial message otherwise. Callers therefore treat a non-empty result as no
  /// access.
  /// </summary>
  private string checkPrava(string kod)
  {
   if(DataManip.SelectInt("select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp, potrebiteli p where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '" + kod + "' and p.potr_grupi_fk = pg.pk and p.pk = '"+GlobalVars.potrebiteli.UserPK+"' and pgp.is_del = '0'")>0)
   {
    return "";
   }
   else
   {
    return "Вашите права на достъп не позволяват да работите с този модул.";
   }
  }

  /// <summary>
  /// Prepares the form in a fixed order: price-editing rights, scale settings, header lists from
  /// the database, preset selections from the hipermarket file, and finally the stored sale
  /// staraProdPK with its lines when GlobalVars.Prodajbi.nova is false. allowDGVchange stays false
  /// throughout, so filling the grid is not taken for user edits.
  /// </summary>
  private void ProdajbaFastForm_Load(object sender, EventArgs e)
  {

   // Without right 7R4P1 the user may not type prices: both unit price boxes and every price
   // column of the grid become read-only.
   if(checkPrava("7R4P1") != "")
   {    
    textEdCena.ReadOnly = true;
    textEd_cena_dds.ReadOnly = true;
    dataGridView.Columns["Ed_cena"].ReadOnly = true;
    dataGridView.Columns["ed_cena_dds"].ReadOnly = true;
    dataGridView.Columns["cena"].ReadOnly = true;
    dataGridView.Columns["cena_dds"].ReadOnly = true;
    dataGridView.Columns["cena_TO"].ReadOnly = true;
    dataGridView.Columns["cena_dds_to"].ReadOnly = true;
   }

   if(this.WindowState!=FormWindowState.Maximized)
   {
    this.WindowState=FormWindowState.Maximized;
   }
   // Libra.fennerel is a sequence of tag lines, each followed by its value line. A line that is
   // not a known tag is skipped one line at a time.
   StreamReader sReader = File.OpenText("conf\\Libra.fennerel");  
   getColumnParameters();
	
   string line = sReader.ReadLine();
   while (line != null)
   {
    switch (line)
    {
     case "-Model" : 
      model = sReader.ReadLine();       
      line = sReader.ReadLine();          
      break;
     case "-Speed":
      speed =  sReader.ReadLine();     
      line = sReader.ReadLine();      
      break;
     case "-Port" :
      port =  sReader.ReadLine(); 
      line = sReader.ReadLine();         
      break;
     default:
      line = sReader.ReadLine();
      break;
    }
   }   
   sReader.Close();

   // The -Speed value must be present and numeric. Convert.ToInt32 on the empty default throws
   // here, before the try below, and aborts the rest of Load.
   serPort.BaudRate = Convert.ToInt32(speed);
   serPort.PortName = port;

   toolTipComboStoki.SetToolTip(comboStoki, comboStoki.Text);

   // Grid edit handling stays off until the last line of Load sets it back.
   allowDGVchange = false;
   dateTime.CustomFormat = "dd.MM.yyyy";
   dateTime.Format = DateTimePickerFormat.Custom;
   dateDeadLinePick.CustomFormat = "dd.MM.yyyy";
   dateDeadLinePick.Format = DateTimePickerFormat.Custom;
   labelDone.Text = "Неприключена";
   labelDone.ForeColor = Color.DarkGreen;
   dataGridView.Rows.Clear();
   
   
   // The connection string has to be set before the first Open below.
   con.ConnectionString = GlobalVars.DataBase.conStr;   
   
   zapazena = false;

   Command.Connection.Open();

   try
   {
    //Zaredi Noviq nomer na prodajba

    textNomer.Text = Convert.ToString(DataManip.pkGen("prodajbi"));        

    // The number shown here comes from DataManip.pkGen and is display only. buttonSave_Click
    // generates the key that is actually stored and writes it back into this box.
    textNomer.Enabled = false;

    this.Text = "Нова продажба: " + textNomer.Text;

    // Clients whose klient_dost is not '2' are listed as 'reg. name'. Every later lookup splits
    // this text at the dot to get the reg number.
    Command.CommandText = "select ime, reg_number from kontragenti where klient_dost <> '2' and is_del = '0' order by pk asc"; //Zaredi Klientite
    
    OdbcDataReader reader = Command.ExecuteReader();
    
    while (reader.Read())
     comboKontragent.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
    // Throws when no client comes back. That jumps to the catch, so the remaining lists and the
    // preset file are not processed.
    comboKontragent.SelectedIndex = 0;

    Command.CommandText = "Select ime, reg_number from magazini where is_del = '0' order by ime asc"; //Zaredi magazinite
    reader.Close();

    reader = Command.ExecuteReader();
    
    while (reader.Read())
     comboMagazin.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);   
  
    // Only employees linked to the logged-in user's row are offered.
    Command.CommandText = "Select s.mime||' '||s.fime ime, s.reg_number from slujiteli s, potrebiteli p where s.is_del = '0' and p.rabotnici_fk = s.pk and p.\"USER\" = ? order by ime asc"; //Zaredi slujitelite
     reader.Close();    
    
    // ODBC binds parameters by position, so the single ? takes this value whatever its name.
    // Clearing the parameters afterwards stops it from binding to later queries on the shared
    // Command.
    Command.Parameters.AddWithValue("user", GlobalVars.potrebiteli.UserName);
    reader = Command.ExecuteReader();
    
    while (reader.Read())
     comboSlujitel.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
    Command.Parameters.Clear();
       
    Command.CommandText = "Select ime, reg_number from skaldove where is_del = '0' order by ime asc"; //Zaredi sklah
    reader.Close(); 

    reader = Command.ExecuteReader();
    
    while (reader.Read())
     comboSklad.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);                   
     

    // Both currency combos get the same list in the same order, so an index in comboValuti names
    // the same currency in comboObshtoValuta; buttonAdd_Click relies on this.
    Command.CommandText = "Select iniciali from valuti where is_del = '0'"; //Zaredi Valutite
    reader.Close();

    reader = Command.ExecuteReader();
    
    while (reader.Read())
    {
     comboValuti.Items.Add((string)reader["iniciali"]);
     comboObshtoValuta.Items.Add((string)reader["iniciali"]);
    }
    reader.Close();
    
        
    // Each tag selects a header entry by its reg number, which is the text before the dot in the
    // item.
    sReader = File.OpenText("conf\\NomenclaturesHipermarket.fennerel");
    line = sReader.ReadLine();
    while (line != null)
    {
     switch (line)
     {
      case "-Kontragent" : 
       line = sReader.ReadLine();
       for (int i = 0; i < comboKontragent.Items.Count; i++)
       {
        if (comboKontragent.Items[i].ToString().Substring(0, comboKontragent.Items[i].ToString().IndexOf(". ")) == line)
        {
         comboKontragent.SelectedIndex = i;
         break;
        }
       }       
       line = sReader.ReadLine();
       break;
      case "-Magazin" : 
       line = sReader.ReadLine();
       for (int i = 0; i < comboMagazin.Items.Count; i++)
       {
        if (comboMagazin.Items[i].ToString().Substring(0, comboMagazin.Items[i].ToString().IndexOf(". ")) == line)
        {
         comboMagazin.SelectedIndex = i;
         break;
        }
       }       
       line = sReader.ReadLine();
       break;
      case "-Slujitel":
       line = sReader.ReadLine();
       for (int i = 0; i < comboSlujitel.Items.Count; i++)
       {
        if (comboSlujitel.Items[i].ToString().Substring(0, comboSlujitel.Items[i].ToString().IndexOf(". ")) == line)
        {
         comboSlujitel.SelectedIndex = i;
         break;
        }
       }       
       line = sReader.ReadLine();
       break;
      case "-Sklad":
       line = sReader.ReadLine();
       for (int i = 0; i < comboSklad.Items.Count; i++)
       {
        if (comboSklad.Items[i].ToString().Substring(0, comboSklad.Items[i].ToString().IndexOf(". ")) == line)
        {
         comboSklad.SelectedIndex = i;
         break;
        }
       }       
       line = sReader.ReadLine();
       break;
      // comboRabMqsto is filled only when a shop selection change runs
      // comboMagazin_SelectedIndexChanged, so -Magazin has to appear before this tag in the file
      // for the workplace to be found.
      case "-Rab. Mqsto" :
       line = sReader.ReadLine();
       for (int i = 0; i < comboRabMqsto.Items.Count; i++)
       {
        if (comboRabMqsto.Items[i].ToString().Substring(0, comboRabMqsto.Items[i].ToString().IndexOf(". ")) == line)
        {
         comboRabMqsto.SelectedIndex = i;
         break;
        }
       }      
       line = sReader.ReadLine();
       break;          
      case "-Zaredi Stoki" :
       line = sReader.ReadLine();
       GlobalVars.Nomenclaturi.ZarediStoki = line;
       line = sReader.ReadLine();
       break;
      case "-Auto Add" :
       line = sReader.ReadLine();
       GlobalVars.Nomenclaturi.AutoAdd = line;
       line = sReader.ReadLine();
       break;
      case "-Drehi Info" :
       line = sReader.ReadLine();
       GlobalVars.Nomenclaturi.DrehiInfo = line;
       line = sReader.ReadLine();
       break;
      case "-Vid Prodajba" :
       line = sReader.ReadLine();
       GlobalVars.Nomenclaturi.VidProdajba = line;
       line = sReader.ReadLine();
       break;
      case "-Zabrani Promqna Nomenkl" :
       line = sReader.ReadLine();
       zabraniSmqnaMagazin = line == "1" ? true : false;       
       line = sReader.ReadLine();
       break;
      default:
       line = sReader.ReadLine();
       break;
     }
    }
    
    
    if(GlobalVars.Nomenclaturi.AutoAdd == "1") // AKo Avtomatichno Dobavqne e 1 toest e actived
     checkDobavi.CheckState = CheckState.Checked;
    else 
     checkDobavi.CheckState = CheckState.Unchecked;     
    
    if(comboSlujitel.Items.Count == 1) // Ako ima samo edin Slujitel da se pogrine
    {
     comboSlujitel.SelectedIndex = 0; 
    }

    if(zabraniSmqnaMagazin) // Ako ne mojesh da promenqsh magazinite
    {    
     // Loops from the last index down, so a removal does not shift items not yet visited. When
     // nothing is selected (-1), every item is removed.
     for(int i=comboMagazin.Items.Count - 1; i >= 0; i--)
     {
      if( comboMagazin.SelectedIndex != i)
      {
       comboMagazin.Items.RemoveAt(i);
      }
     }
     
     for(int i=comboSklad.Items.Count - 1; i >= 0; i--)
     {
      if( comboSklad.SelectedIndex != i)
      {
       comboSklad.Items.RemoveAt(i);
      }
     }
     
     for(int i=comboRabMqsto.Items.Count - 1; i >= 0; i--)
     {
      if( comboRabMqsto.SelectedIndex != i)
      {
       comboRabMqsto.Items.RemoveAt(i);
      }
     }     
     
    }    
    
    sReader.Close();

    textBox1.Focus(); // Shte se fokusira napravo v barkod poleto 
    // This overrides the state just taken from -Auto Add, and checkDobavi_CheckedChanged then
    // writes AutoAdd back as 1.
    checkDobavi.Checked = true; // Autodobavi defaultno vinagi e true
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "FENNEREL Soft Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Stop);    
   }


   // Closed before the stored-sale branch, which opens it again when it needs Command.
   Command.Connection.Close();

   // A stored sale is loaded only when the caller cleared nova. A new sale ends here with an empty
   // grid and only the header presets.
   if(!GlobalVars.Prodajbi.nova)
   {
    try
    {
     //If the data is prikliuchena
     if(DataManip.SelectInt16("select prikliuchena from prodajbi where pk = '"+GlobalVars.Prodajbi.staraProdPK+"'") == 0)
     {
      labelDone.Text = "Неприключена";
      labelDone.ForeColor = Color.DarkGreen;
     }
     else
     {
      labelDone.Text = "Приключена";
      labelDone.ForeColor = Color.DarkRed;      
      // A closed sale opens locked; undoneToolStripMenuItem reopens it.
      unLockProdajba(true);
     }
     
     // This first query supplies the number, the date and the client and shop reg numbers. Once
     // the shop is matched, a wider query replaces it.
     Command.CommandText = "select p.pk nomer, p.data p_data, p.kontragenti_fk, p.magazini_fk, p.platena, p.smetka, p.smetka_dds, p.dds_procent, p.\"DANYCHNA OSNOVA\", p.valuti_fk, p.prikliuchena, p.slujiteli_fk, p.rab_mesta_fk, k.reg_number kreg, m.reg_number mreg from prodajbi p, kontragenti k, magazini m where p.magazini_fk = m.pk and p.kontragenti_fk = k.pk and p.pk = '"+GlobalVars.Prodajbi.staraProdPK+"'";
     Command.Connection.Open();

     OdbcDataReader reader = Command.ExecuteReader();
     
     reader.Read();
     this.Text = "Преглед на продажба номер: " + Convert.ToString((long)reader["nomer"]);
     
     
     textNomer.Text = Convert.ToString((long)reader["nomer"]);
     dateTime.Value = (DateTime)reader["p_data"];

     for(int i = 0; i < comboKontragent.Items.Count; i++)
     {
      // Client match by reg number, which is the text before the first dot of each item.
      if(Convert.ToString((string)reader["kreg"])==comboKontragent.Items[i].ToString().Substring(0,comboKontragent.Items[i].ToString().IndexOf('.')))
      {
       comboKontragent.SelectedIndex = i;
       break;
      }
     }


     for(int i = 0; i < comboMagazin.Items.Count; i++)
     {
      if( Convert.ToString((string)reader["mreg"]) == comboMagazin.Items[i].ToString().Substring(0,comboMagazin.Items[i].ToString().IndexOf('.')))
      {
       // The reader is closed and the shop selected before the requery, because selecting runs
       // comboMagazin_SelectedIndexChanged. That handler reuses Command, refills comboRabMqsto and
       // closes the connection, hence the reopen check below.
       reader.Close();
       comboMagazin.SelectedIndex = i;
       // The joined query brings the employee and workplace reg numbers that the next loops match
       // against.
       Command.CommandText = "select p.pk, p.data, p.kontragenti_fk, p.magazini_fk, p.platena, p.smetka, p.smetka_dds, p.dds_procent, p.\"DANYCHNA OSNOVA\" danychna_osnova, p.valuti_fk, v.iniciali, p.prikliuchena, p.slujiteli_fk, s.reg_number sreg, r.reg_number rreg, m.reg_number mreg, p.rab_mesta_fk from prodajbi p, valuti v, slujiteli s, rabotni_mesta r, magazini m where p.pk = '"+GlobalVars.Prodajbi.staraProdPK+"' and p.valuti_fk = v.pk and p.magazini_fk = m.pk and p.slujiteli_fk = s.pk and p.rab_mesta_fk = r.pk";
       if(Command.Connection.State==ConnectionState.Closed)
        Command.Connection.Open();
       reader = Command.ExecuteReader();
       reader.Read();
       break;
      }
     }
     
     for(int i = 0; i < comboSlujitel.Items.Count; i++)
     {
      if( Convert.ToString((string)reader["sreg"]) == comboSlujitel.Items[i].ToString().Substring(0,comboSlujitel.Items[i].ToString().IndexOf('.')))
      {
       comboSlujitel.SelectedIndex = i;
       break;
      }
     }
     
     for(int i = 0; i < comboSklad.Items.Count; i++)
     {
      // The warehouse is not stored on the sale header, so it is taken from the first of its
      // lines.
      if(DataManip.SelectString("select first 1 sk.reg_number from prodajbi_list pl, skaldove sk where prodajbi_fk = '"+(long)reader["pk"]+"' and pl.skladove_fk = sk.pk") == comboSklad.Items[i].ToString().Substring(0,comboSklad.Items[i].ToString().IndexOf('.')))
      {
       comboSklad.SelectedIndex = i;
       break;
      }
     }

     for(int i = 0; i < comboRabMqsto.Items.Count; i++)
     {
      if( Convert.ToString((string)reader["rreg"])==comboRabMqsto.Items[i].ToString().Substring(0,comboRabMqsto.Items[i].ToString().IndexOf('.')))
      {
       comboRabMqsto.SelectedIndex = i;
       break;
      }
     }             

     // The total currency is looked up by sale key, now that textNomer holds the loaded number.
     string Valuta_sm = DataManip.SelectString("select v.iniciali from valuti v, prodajbi p where p.valuti_fk = v.pk and p.pk = '"+textNomer.Text+"'");    
     
     for(int i = 0; i < comboObshtoValuta.Items.Count; i++)
     {
      if( comboObshtoValuta.Items[i].ToString() == Valuta_sm)
      {
       comboObshtoValuta.SelectedIndex = i;
       break;
      }
     }       

     reader.Close();
     
     // Lines are read through a second command on the same connection, while Command is reused
     // inside the loop to build the combo lists.
     OdbcCommand cmd = new OdbcCommand("", con);
 
     cmd.CommandText = "select pl.pk prod_list, s.reg_number, s.pk stoka, s.ime stoka_ime, pl.kolichestvo, sm.pk merna_ed, m.iniciali merna_iniciali, pl.ed_cena, pl.otstypka_procent , pl.dds_procent, pl.ed_cena_dds, pl.cena, pl.cena_dds, pl.cena_otstypka, pl.cena_dds_otstypka, v.pk valuta, v.iniciali valuta_iniciali from prodajbi_list pl, kontragenti k, prodajbi p, stoki s, stoki_merni_ed sm, merni_edinici m, valuti v where prodajbi_fk = '"+GlobalVars.Prodajbi.staraProdPK+"' and p.kontragenti_fk = k.pk and pl.prodajbi_fk = p.pk and pl.stoki_merni_ed_fk = sm.pk and pl.valuti_fk = v.pk and sm.merni_edinici_fk = m.pk and pl.stoki_fk = s.pk and pl.is_del = '0'";

     
     OdbcDataReader listReader = cmd.ExecuteReader();
     
     while(listReader.Read())
     {
      
      // Each stored line fills the next prodStoki slot and one grid row in column order. Columns
      // 0, 2 and 6 are replaced with combo cells below.
      prodStoki[prodStokiCount].stoka_fk = (long)listReader["stoka"];
      prodStoki[prodStokiCount].stoka_ime =(string)listReader["stoka_ime"];
      
      prodStoki[prodStokiCount].merna_ed_fk = (long)listReader["merna_ed"];
      prodStoki[prodStokiCount].merna_ed = (string)listReader["merna_iniciali"];
      
      prodStoki[prodStokiCount].ed_cena = (double) listReader["ed_cena"];
      prodStoki[prodStokiCount].ed_cena_dds =  (double)listReader["ed_cena_dds"];
      prodStoki[prodStokiCount].to_procent = (float)listReader["otstypka_procent"];
      prodStoki[prodStokiCount].cena_to = (double)listReader["cena_otstypka"];
      prodStoki[prodStokiCount].cena_dds_to =  (double)listReader["cena_dds_otstypka"];
      prodStoki[prodStokiCount].kolichestvo = (double)listReader["kolichestvo"];
      // dds_procent comes from the database as a double and is narrowed to float to fit the
      // struct.
      prodStoki[prodStokiCount].dds_procent = (float)(double)listReader["dds_procent"];
      prodStoki[prodStokiCount].valuta = (string)listReader["valuta_iniciali"];
      prodStoki[prodStokiCount].cena = (double)listReader["cena"];
      prodStoki[prodStokiCount].cena_dds =  (double)listReader["cena_dds"];      
      
      // Columns 0, 2 and 6 are left null here and get combo cells in the following steps.
      dataGridView.Rows.Add(null,prodStoki[prodStokiCount].kolichestvo,null, convertirane.doubleToMoney(prodStoki[prodStokiCount].ed_cena,2),prodStoki[prodStokiCount].dds_procent + "%",convertirane.doubleToMoney(prodStoki[prodStokiCount].ed_cena_dds,2),null,prodStoki[prodStokiCount].to_procent,convertirane.doubleToMoney(prodStoki[prodStokiCount].cena,2),convertirane.doubleToMoney(prodStoki[prodStokiCount].cena_dds,2),convertirane.doubleToMoney(prodStoki[prodStokiCount].cena_to,2),convertirane.doubleToMoney(prodStoki[prodStokiCount].cena_dds_to,2));
      
      reader.Close();
      DataGridViewComboBoxCell stoka = new DataGridViewComboBoxCell();   

      Command.CommandText = "select reg_number, ime from stoki where is_del = '0'";                                               
     
      reader = Command.ExecuteReader();
     
      while(reader.Read())
      {
       stoka.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
      }
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells[0] = stoka;
 
      // The matching item index starts at 0, so a product name not found in the list shows the
      // first product.
      int bgcolorgen = 0, gen = 0;
      for(int i=0; i < stoka.Items.Count; i++)
       if(stoka.Items[i].ToString()==(string)listReader["reg_number"]+ ". " + (string)listReader["stoka_ime"])
       {
        bgcolorgen = i;
        break;
       }
      
      stoka.Value = stoka.Items[bgcolorgen];      
    
      reader.Close();           

     
      DataGridViewComboBoxCell valuta = new DataGridViewComboBoxCell();
           
      Command.CommandText = "select iniciali from valuti where is_del = '0'";
     
      reader = Command.ExecuteReader();
     
      while(reader.Read())
      {
       valuta.Items.Add((string)reader["iniciali"]);
      }
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells[6] = valuta;
 
      bgcolorgen = 0;
      for(int i=0; i < valuta.Items.Count; i++)
       if(valuta.Items[i].ToString()==prodStoki[prodStokiCount].valuta)
       {
        bgcolorgen = i;
        break;
       }
      
      valuta.Value = valuta.Items[bgcolorgen];      
    
      reader.Close();      

      DataGridViewComboBoxCell merna_edinica = new DataGridViewComboBoxCell();


      // Unit choices are limited to the live units linked to this line's product.
      Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and b.stoki_fk = c.pk and c.pk ='"+prodStoki[prodStokiCount].stoka_fk+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";                                               
     
      reader = Command.ExecuteReader();
     
      while(reader.Read())
      {
       merna_edinica.Items.Add((string)reader["ini"]);
      }
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells[2] = merna_edinica;


      for(int i=0; i < merna_edinica.Items.Count; i++)
       if(merna_edinica.Items[i].ToString()==prodStoki[prodStokiCount].merna_ed)
       {
        gen = i;
        break;
       }
      
      merna_edinica.Value = merna_edinica.Items[gen];

     
      reader.Close();

      
      // The count advances only after all three cells are set, so prodStoki[prodStokiCount] refers
      // to the current line for the whole loop body.
      prodStokiCount++;
     }
     
     Command.Connection.Close();
          
     
     // A loaded sale counts as saved, which lets buttonPay_Click and the done menu act on it.
     zapazena = true;
     
     izchisliCeni(Valuta_sm);
    
    }
    catch(Exception ex)
    {	   
     MessageBox.Show(ex.Message, "Търговска система грешка!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
    }
   }
   allowDGVchange = true;
  }

  /// <summary>
  /// Attached to comboRabMqsto in InitializeComponent. comboStoki starts disabled and is enabled
  /// once client, shop, employee, warehouse and workplace all have a selection. The same check runs
  /// in the other header handlers, and none of them disables comboStoki again.
  /// </summary>
  private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
  {
   if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
    comboStoki.Enabled = true;
  }

  /// <summary>
  /// Validates the entry row, derives every price of the new line, appends it to prodStoki and the
  /// grid, then recomputes totals and returns focus to the barcode box with quantity 1. The
  /// barcode, serial and product-group paths also call it with null arguments when auto-add is on.
  /// </summary>
  private void buttonAdd_Click(object sender, EventArgs e)
  {
   try
   {
    // The first line sets the total currency to the entry currency. comboObshtoValuta holds the
    // same items in the same order, and its change handler does nothing while the grid is empty.
    if(dataGridView.Rows.Count == 0)
    {
     glValuta = comboValuti.Text;
     comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
    }
    // Either unit price may be given. The VAT percentage and the currency are required; TO is
    // optional.
    if(comboStoki.Text!="" && textKolichestvo.Text!="" && comboMerniEd.Text!="" && (textEdCena.Text != "" || textEd_cena_dds.Text != "") &&textDDSprocent.Text!="" && comboValuti.Text!="")
    {
     if(RegExChecks.isStrNumber(textKolichestvo.Text)&&
        (RegExChecks.isStrNumber(textEdCena.Text)||RegExChecks.isStrNumber(textEd_cena_dds.Text))&&
        (RegExChecks.isStrNumber(textDDSprocent.Text)|| textDDSprocent.Text == "") &&
        (RegExChecks.isStrNumber(textTO.Text)|| textTO.Text == ""))
     {   
      double edCena;
      double edCenaDDS;
      //Zakruglqne na double
         
      if(textEdCena.Text!="")
      {
       // The net price wins when both price boxes are filled. Example: 10 at 20 % gives 12 with
       // VAT.
       edCena=Math.Round(convertirane.stringToDouble(textEdCena.Text),13);
       edCenaDDS=Math.Round(edCena+edCena*convertirane.stringToDouble(textDDSprocent.Text)/100,13);
      }
      else
      {
       // Only the price with VAT was given, so the net price is backed out of it: 12 at 20 % gives
       // 100*12/120 = 10.
       edCenaDDS=Math.Round(convertirane.stringToDouble(textEd_cena_dds.Text),13);	
       edCena=Math.Round(100 * edCenaDDS / (100 + convertirane.stringToDouble(textDDSprocent.Text)),13);
      }	    
      // Line totals: with 10 and 12 per unit and quantity 3, cena is 30 and cenaDDS is 36.
      double cena=Math.Round(edCena*convertirane.stringToDouble(textKolichestvo.Text),13);

      double cenaDDS=Math.Round(edCenaDDS*convertirane.stringToDouble(textKolichestvo.Text),13);
	    
      double cenaTO;
      double cenaDDSTO;      
      double TOprocent;

      // Without TO, both discounted totals equal the undiscounted ones and 0 % is stored.
      if(textTO.Text=="")
      {
       TOprocent=0;
       cenaTO = Math.Round(cena,13);
       cenaDDSTO = Math.Round(cenaDDS,13);
      }
      else
      {  
       TOprocent = convertirane.stringToDouble(textTO.Text);
       // A TO of 10 % turns 30 and 36 into 27 and 32.4.
       cenaTO= cena - cena*convertirane.stringToDouble(textTO.Text)/100;
       cenaDDSTO= cenaDDS - cenaDDS*convertirane.stringToDouble(textTO.Text)/100;
      }

      prodStoki[prodStokiCount].stoka_ime = comboStoki.Text.Substring(comboStoki.Text.IndexOf(". "));
      prodStoki[prodStokiCount].stoka_fk = DataManip.ConvertPK.StringToPK(comboStoki.Text);
      prodStoki[prodStokiCount].sklad_fk = DataManip.ConvertPK.StringToPK(comboSklad.Text);
      prodStoki[prodStokiCount].kolichestvo = convertirane.stringToDouble(textKolichestvo.Text);
      prodStoki[prodStokiCount].merna_ed=(comboMerniEd.Text);
      prodStoki[prodStokiCount].merna_ed_fk = DataManip.SelectInt64("select sm.pk from merni_edinici m, stoki_merni_ed sm where sm.merni_edinici_fk = m.pk and m.iniciali = '"+comboMerniEd.Text+"' and sm.is_del = '0'");
      prodStoki[prodStokiCount].ed_cena= edCena;
      prodStoki[prodStokiCount].ed_cena_dds=edCenaDDS;
      prodStoki[prodStokiCount].dds_procent=(float)convertirane.stringToDouble(textDDSprocent.Text);
      prodStoki[prodStokiCount].cena=cena;
      prodStoki[prodStokiCount].cena_dds=cenaDDS;
      prodStoki[prodStokiCount].cena_to = cenaTO;
      prodStoki[prodStokiCount].cena_dds_to = cenaDDSTO;
      prodStoki[prodStokiCount].to_procent = TOprocent;
      // The count advances before the grid row is added, so the new row index Rows.Count-1 equals
      // prodStokiCount-1.
      prodStokiCount++;
     
      // Under Mono Rows.Add raises CellValueChanged for each value of the row, not complete until the combo cells below are set
      allowDGVchange = false;
      dataGridView.Rows.Add(null,textKolichestvo.Text,null,convertirane.doubleToMoney(edCena,2),textDDSprocent.Text + "%",convertirane.doubleToMoney(edCenaDDS,2),null,textTO.Text,convertirane.doubleToMoney(cena,2),convertirane.doubleToMoney(cenaDDS,2),convertirane.doubleToMoney(cenaTO,2),convertirane.doubleToMoney(cenaDDSTO,2));

      if(glValuta == null)
       glValuta = comboValuti.SelectedItem.ToString();

      // The currency, unit and product cells become combo cells that carry the current entry
      // lists, so the row can later be switched to another listed value.
      DataGridViewComboBoxCell valuta = new DataGridViewComboBoxCell();
          
      for( int i = 0; i < comboValuti.Items.Count; i++)
      {
       valuta.Items.Add(comboValuti.Items[i].ToString());
      }
      // Mono inserts an assigned cell, so the old one is removed first.
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells.RemoveAt(dataGridView.Columns["valuta"].Index);
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells["valuta"] = valuta;
      // The value is set after the cell is in the row. The CellValueChanged this raises is ignored
      // because allowDGVchange is still false.
      valuta.Value = comboValuti.Items[comboValuti.SelectedIndex];
     
      DataGridViewComboBoxCell merna_edinica = new DataGridViewComboBoxCell();
    
      for( int i = 0; i < comboMerniEd.Items.Count; i++)
      {
       merna_edinica.Items.Add(comboMerniEd.Items[i].ToString());
      }
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells.RemoveAt(dataGridView.Columns["merna_edinica"].Index);
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells["merna_edinica"] = merna_edinica;
      merna_edinica.Value = comboMerniEd.Items[comboMerniEd.SelectedIndex];

      DataGridViewComboBoxCell stoka = new DataGridViewComboBoxCell();
    
      for( int i = 0; i < comboStoki.Items.Count; i++)
      {
       stoka.Items.Add(comboStoki.Items[i].ToString());
      }
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells.RemoveAt(0);
      dataGridView.Rows[dataGridView.Rows.Count-1].Cells[0] = stoka;
      stoka.Value = comboStoki.Items[comboStoki.SelectedIndex];
      allowDGVchange = true;
      
      // comboMerniEd_SelectedIndexChanged can leave the shared connection open; it is closed here.
      Command.Connection.Close();	 
      // Every second row gets a light grey background.
      if(dataGridView.Rows.Count%2==0)
      {
       dataGridView.Rows[dataGridView.Rows.Count-1].DefaultCellStyle.BackColor= Color.LightGray;
      }
      dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.RowCount - 1;
      // Totals follow the total currency combo, not the currency of the new row.
      izchisliCeni(comboObshtoValuta.Text);
      // Quantity goes back to 1 for the next scan, dropping any quantity set by x, *, /, the scale
      // or find_barkod_kol.
      textKolichestvo.Text ="1";
      textBox1.Focus(); 
      textBox1.SelectAll();
     }
     else
      if(!RegExChecks.isStrNumber(textKolichestvo.Text))
      {
       // Only one message appears for an invalid number, checked in this order.
       MessageBox.Show("Стойността за количеството е неправилна");
      } 
      else
      if(!RegExChecks.isStrNumber(textEdCena.Text) && textEdCena.Text!="")
      {
       MessageBox.Show("Стойността за единичната цена без ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
      } 
      else	
      if(!RegExChecks.isStrNumber(textEd_cena_dds.Text) && textEd_cena_dds.Text!="")
      {
       MessageBox.Show("Стойността за единичната цена с ДДС Ви е грешна. Моля въведете цяло или дробно число.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
      } 
      else
      if(!RegExChecks.isStrNumber(textDDSprocent.Text))
      {
       MessageBox.Show("Стойността за ДДС, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
      } 
      else
      if(!RegExChecks.isStrNumber(textTO.Text) && textTO.Text != "")
      {
       MessageBox.Show("Стойността за търговстка отстъпка, която сте въвели е грешна. Моля въведете цяло или дробно число.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    else
    {
     // Each missing field gets its own message box, one after another.
     if(comboStoki.Text=="")
      MessageBox.Show("Моля въведете стока.");
     if(textKolichestvo.Text=="")
      MessageBox.Show("Моля въведете количеството на стоката.");
     if(comboMerniEd.Text=="")
      MessageBox.Show("Моля въведете мерни единици.");
     if(textEdCena.Text=="" && textEd_cena_dds.Text == "")
      MessageBox.Show("Моля задайте цена на стоката.");
     if(textDDSprocent.Text=="")
      MessageBox.Show("Въведете стойността на ДДСто.");
     if(comboValuti.Text=="")
      MessageBox.Show("Моля въведете количеството на стоката.");
    }
   } 
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  
  
  /// <summary>
  /// Runs whenever a product is selected, including the SelectedIndex = 0 set by the barcode,
  /// serial, search and group paths. It fills the entry row for that product: units, price and
  /// currency, trade discount and default VAT. The price may instead come from
  /// comboMerniEd_SelectedIndexChanged, which fires as soon as a unit is picked here.
  /// </summary>
  private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
  {
   try
   {    
    
    Command.Connection.Open();
    // TO is cleared so the previous product's discount is not carried over when none applies to
    // this one.
    textTO.Text = "";
    long CenaPK = 0;
    Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number ='"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' order by c.ime";// Zarejda mernite edonici, {ime, reg_number}, (strojat se stoki_merni_ed sas stoki)
    
    OdbcDataReader reader = Command.ExecuteReader();

    comboMerniEd.Items.Clear();
    
    while (reader.Read())
     comboMerniEd.Items.Add((string)reader["ini"]);
    reader.Close();  
    // A single unit or currency is chosen automatically. Choosing the unit runs
    // comboMerniEd_SelectedIndexChanged at once, which loads the price through zaredi_cena.
    if(comboMerniEd.Items.Count==1)
     comboMerniEd.SelectedIndex=0;
    if(comboValuti.Items.Count==1)
     comboValuti.SelectedIndex=0;
     
    // A barcode names a specific unit, which is selected here when the product has it.
    if(barkodMerna !="")
    {
     for(int i=0;i<comboMerniEd.Items.Count;i++)
     {
      if(comboMerniEd.Items[i].ToString()==barkodMerna)
      {
       comboMerniEd.SelectedIndex=i;
       break;
      }
     }
    }
     
    barkodMerna="";
     
    if(Command.Connection.State == ConnectionState.Closed)
     Command.Connection.Open();
    if(comboMerniEd.SelectedIndex>-1)
    {
     // zaredena_cena is set only by comboMerniEd_SelectedIndexChanged and is not cleared in this
     // form, so this fallback query runs only until a unit has been selected once.
     if(!zaredena_cena)
     {
      // Four price sources are combined: for this shop and client, for the shop with no client,
      // for the client with no shop, and for neither. Rows with ceni_vid_fk '2' are excluded. The
      // first row returned sets the price, its key and the currency.
      Command.CommandText ="select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, valuti v where c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '"+comboMagazin.Text.Substring(0,comboMagazin.Text.IndexOf(". "))+"' and d.reg_number = '"+comboKontragent.Text.Substring(0,comboKontragent.SelectedItem.ToString().IndexOf('.'))+"' and a.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' union all select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, magazini m, valuti v where c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '"+comboMagazin.Text.Substring(0,comboMagazin.Text.IndexOf(". "))+"' and a.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0' union all select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, valuti v where c.magazini_fk is null and c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '"+comboKontragent.Text.Substring(0,comboKontragent.SelectedItem.ToString().IndexOf('.'))+"' and a.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' union all select c.pk, c.cena, v.iniciali from stoki a, stoki_merni_ed b, ceni c, valuti v where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and c.valuti_fk = v.pk and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
      reader = Command.ExecuteReader();
      if(reader.Read())
      {
       textEdCena.Text = Convert.ToString((double)reader["cena"]);
       CenaPK = (long)reader["pk"];
       for(int i = 0; i < comboValuti.Items.Count; i++)
       {
        if( comboValuti.Items[i].ToString() == (string)reader["iniciali"])
        {
         comboValuti.SelectedIndex = i;
         break;
        }
       }
      }
     }
     // A general client discount from obshti_otstypki fills TO. The select_to result below
     // replaces it when a generic price exists.
     if(DataManip.SelectInt("select count(*) from obshti_otstypki o, kontragenti k where o.kontragenti_fk = k.pk and k.reg_number = '"+comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))+"' and o.is_del = '0'")>0)
     {
      textTO.Text = convertirane.doubleToString(DataManip.SelectDouble("select o.to_procent from obshti_otstypki o, kontragenti k where o.kontragenti_fk = k.pk and k.reg_number = '"+comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))+"' and o.is_del = '0'"));
     }
      
     // A new command object on con replaces the shared one, dropping its text and parameters;
     // later handlers use this new instance.
     Command = new OdbcCommand("", con);
      
     // CenaPK is overwritten with the price that has neither shop nor client, if one exists, and
     // that key goes to select_to together with the shop and client reg numbers.
     Command.CommandText = "select c.pk from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
     if(Command.Connection.State == ConnectionState.Closed)
      Command.Connection.Open();
     OdbcDataReader cenaReader = Command.ExecuteReader();
     if(cenaReader.Read())
      CenaPK = (long)cenaReader["pk"];
     cenaReader.Close();

     if(CenaPK!=0)
     {
      textTO.Text = DataManip.SelectDouble("select * from select_to('" + CenaPK + "', '" + DataManip.ConvertPK.StringToReg(comboMagazin.Text) + "', '" + DataManip.ConvertPK.StringToReg(comboKontragent.Text) + "')").ToString();
      Command.Connection.Close();
     }
    }

    if(Command.Connection.State == ConnectionState.Closed)
     Command.Connection.Open();
    reader.Close();

    // VAT defaults to 20 when the company record has a VAT number that is neither empty nor the
    // 'няма' marker, and to 0 otherwise.
    Command.CommandText = "select first 1 dds_nomer from nasha_firma_info where is_del=0"; // DDS po podrazbirane
    reader = Command.ExecuteReader();
    if (reader.Read() && (string)reader["dds_nomer"] != "няма" && (string)reader["dds_nomer"] != "")
     textDDSprocent.Text = "20";
    else textDDSprocent.Text = "0";
    Command.Connection.Close();
    currentOne = " - " + comboStoki.Text;
    this.Text = "Нова продажба номер: "+textNomer.Text + currentOne;
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }  
  }

  /// <summary>
  /// Keeps the grid, the bottom panel and the save and pay buttons at fixed offsets from the window
  /// size. Example: a 1000x700 window gives a 984x409 grid and puts the panel at y 551.
  /// </summary>
  private void ProdajbaFastForm_SizeChanged(object sender, EventArgs e)
  {   
   dataGridView.Size = new Size(this.Size.Width - 16 , this.Size.Height - 291);
   buttonSave.Location = new Point(this.Size.Width - 154, 6);
   buttonPay.Location = new Point(this.Size.Width - 154, 48);
   panel.Size = new Size(this.Size.Width-16, 91);
   panel.Location = new Point(0 , this.Size.Height - 149); 
 
  }

  /// <summary>
  /// Same five-selection check as comboBox5_SelectedIndexChanged.
  /// </summary>
  private void comboKontragent_SelectedIndexChanged(object sender, EventArgs e)
  {
   if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
    comboStoki.Enabled = true;
  }

  /// <summary>
  /// Removes the current row from prodStoki and from the grid at the same index, keeping the two
  /// aligned, then recomputes totals. With no rows it only resets the total fields to 0.00. The -N
  /// and --N barcode commands move CurrentCell first and then call it.
  /// </summary>
  private void buttonRemove_Click(object sender, EventArgs e)
  {
   try
   {
    // Nothing between the two removal calls moves CurrentRow, so both use the same index.
    if(dataGridView.Rows.Count>0 && dataGridView.CurrentRow.Index > -1)
    {
     deleteRow(dataGridView.CurrentRow.Index);
     dataGridView.Rows.RemoveAt(dataGridView.CurrentRow.Index);
     izchisliCeni(comboObshtoValuta.Text);
    }
    else
    {
     textSmetka.Text = "0.00";
     textSmetkaDDS.Text = "0.00";
     textTyrgOtstypka.Text = "0.00";
     textStoinostDDS.Text = "0.00";
     labelTotal.Text = "Общо 0.00" + comboObshtoValuta.Text;
    }
    textBox1.Focus(); 
    textBox1.SelectAll();
   }  
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }


  /// <summary>
  /// Writes the sale as new rows in a fixed order: an account in smetki, a sale header in prodajbi
  /// pointing to it, then one prodajbi_list row per grid line with its unit and currency keys
  /// looked up. Nothing is written, and no message is shown, unless all five header combos have
  /// text and the grid has rows. Each run inserts a fresh set of rows rather than updating earlier
  /// ones.
  /// </summary>
  private void buttonSave_Click(object sender, EventArgs e)
  {
   try
   { 
     if(comboKontragent.Text!="" && comboMagazin.Text!="" && comboSlujitel.Text!="" && comboSklad.Text!="" && comboRabMqsto.Text!="" && dataGridView.Rows.Count > 0) //Ako gornite 4ek boksove sa zapalneni i v dgv ima stoki
     {
      // Keys come from the gen_pk procedure, and PkToReg derives each reg number from its key.
      long SmPK = DataManip.SelectInt64("execute procedure gen_pk('smetki')");
      string SmReg = DataManip.ConvertPK.PkToReg(SmPK);
      GlobalVars.Prodajbi.smetki_fk = SmPK;
      
      // The account amount is obshto, the total with VAT after discount, so izchisliCeni must have
      // run after the last change.
      DataManip.EditRecord("insert into smetki values ('"+SmPK+"', '0', '"+SmReg+"', '"+convertirane.doubleToString(obshto)+"', '"+dateTime.Text+"', '0', '"+dateDeadLinePick.Text+"', '"+DataManip.SelectInt64("select pk from valuti where iniciali = '"+comboObshtoValuta.Text+"'")+"')");

      string hour = System.DateTime.Now.ToString("HH:mm:ss");

      long ProdPK = DataManip.SelectInt64("execute procedure gen_pk('prodajbi')");
      
      // The stored sale key replaces the number shown since Load. buttonPay_Click, the invoice
      // menus and the lines below read it back from textNomer.
      textNomer.Text=Convert.ToString(ProdPK);

      string ProdReg = DataManip.ConvertPK.PkToReg(ProdPK);

      long potrebiteliFK = GlobalVars.potrebiteli.UserPK;

      // The insert lists no columns, so its values must follow the column order of prodajbi
      // exactly.
      Command.CommandText = "insert into prodajbi values ('"+ProdPK+"', '0', '"+ProdReg+"', '"+dateTime.Text+"', '"+hour+"', '"+DataManip.ConvertPK.RegToPK(comboKontragent.Text.Substring(0,comboKontragent.Text.IndexOf(". ")))+"', '"+DataManip.ConvertPK.RegToPK(comboMagazin.Text.Substring(0,comboMagazin.Text.IndexOf(". ")))+"', null, '0', '"+convertirane.doubleToString(smetkaTO)+"', '"+convertirane.doubleToString(obshto)+"', '20', '"+convertirane.doubleToString(dds)+"', '"+DataManip.SelectInt64("select pk from valuti where iniciali = '"+comboObshtoValuta.Text+"'")+"', '"+dateDeadLinePick.Text+"', '0', '"+Convert.ToString(potrebiteliFK)+"', '"+DataManip.ConvertPK.RegToPK(comboSlujitel.Text.Substring(0,comboSlujitel.Text.IndexOf(". ")))+"', '"+SmPK+"', '"+DataManip.ConvertPK.RegToPK(comboRabMqsto.Text.Substring(0,comboRabMqsto.Text.IndexOf(". ")))+"')";

      Command.Connection.Open();

      Command.ExecuteScalar();     
      
      // Rows are walked by grid index. prodStoki[i] supplies the numbers, while the unit, currency
      // and TO text come from that row's cells.
      for(int i=0; i < dataGridView.Rows.Count; i++)
      {
       long ProdList = DataManip.SelectInt64("execute procedure gen_pk('prodajbi_list')");
       string RegProdList = DataManip.ConvertPK.PkToReg(ProdList);
       
       Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"+prodStoki[i].stoka_fk+"' and me.iniciali = '"+dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()+"' and sme.merni_edinici_fk = me.pk";
       long meri = Convert.ToInt64(Command.ExecuteScalar().ToString());

       Command.CommandText = "select pk from valuti where iniciali = '"+dataGridView.Rows[i].Cells["valuta"].Value.ToString()+"'";
       long valuta = Convert.ToInt64(Command.ExecuteScalar().ToString());

       string to;
       
       // An empty TO cell is stored as 0.
       if(dataGridView.Rows[i].Cells["TO"].Value.ToString()=="")
        to = "0";
       else 
        to = dataGridView.Rows[i].Cells["TO"].Value.ToString();       
       
       // The serial number is the only bound parameter (the ?). prodajbi_fk is taken from
       // textNomer, which now holds the new sale key.
       Command.CommandText = "insert into prodajbi_list values ('"+ProdList+"', '0', '"+RegProdList+"', '"+textNomer.Text+"', '"+prodStoki[i].stoka_fk+"', '"+DataManip.ConvertPK.RegToPK(comboSklad.Text.Substring(0,comboSklad.Text.IndexOf(". ")))+"', '"+convertirane.doubleToString(prodStoki[i].kolichestvo)+"', '"+meri+"', '"+convertirane.doubleToString(prodStoki[i].ed_cena)+"', '0', '0', '"+convertirane.doubleToString(prodStoki[i].ed_cena_dds)+"', '"+convertirane.doubleToString(prodStoki[i].dds_procent)+"', '"+convertirane.doubleToString(prodStoki[i].cena)+"', '"+convertirane.doubleToString(prodStoki[i].cena_dds)+"', 'Няма забележка', ?, '"+valuta+"', '"+convertirane.doubleToString(prodStoki[i].to_procent)+"', '"+convertirane.doubleToString(prodStoki[i].cena_to)+"', '"+convertirane.doubleToString(prodStoki[i].cena_dds_to)+"')";
       
       Command.Parameters.Clear();
       Command.Parameters.AddWithValue("serial", prodStoki[i].serialNumber ?? "");

       Command.ExecuteScalar();
       Command.Parameters.Clear();
      }
      
      Command.Connection.Close();

      zapazena = true;
      
      GlobalVars.Prodajbi.prodPK = Convert.ToInt64(textNomer.Text);

      // The column layout is saved with every successful save.
      setColumnParameters();

      GlobalVars.prodPlasht.karta = false;
      
      // A null sender marks a call from a keyboard shortcut. It goes straight to payment and
      // leaves autoPlati as it is, which is true after F2 or F3. The button path clears autoPlati,
      // so closing the payment form does not open a new sale.
      if(sender==null)
      {
       buttonPay_Click(null,null);
      }
      else
      {
       GlobalVars.Prodajbi.autoPlati = false;
       MessageBox.Show("Продажбата е запазена успешно");
       buttonPay_Click(null,null);
      }
     }
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Barcode box commands, run on Enter and only once a client is chosen. A leading x, * or / sets
  /// the quantity; --N or -N removes row N counted from 1; ++ saves; ** saves if unsaved; &amp;text
  /// adds the product with that serial. Any other text is looked up as a barcode, then as a product
  /// code, then through find_barkod_kol.
  /// </summary>
  private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
  {
   try
   {
    if(e.KeyChar == '\r' && comboKontragent.SelectedIndex>-1) // Kogato se natisne Enter v barkod poleto
    {
     // The box is disabled while the lookup and add run, so further Enter presses or scanner input
     // cannot start a second pass. The normal exit and the catch both enable it again.
     textBox1.Enabled = false;
     // Example: '*3' or 'x3' sets quantity 3 for the next product. '**' is excluded here so it
     // reaches its own branch.
     if(textBox1.Text!="" && (textBox1.Text.Substring(0,1)=="x" ||(textBox1.Text.Substring(0,1)=="*" && textBox1.Text.Substring(0,2)!="**")) || (textBox1.Text!="" && textBox1.Text.Substring(0,1)=="/"))
     {
      textKolichestvo.Text=textBox1.Text.Substring(1); //Kolichestto e stoinostta sled znaka *
      textBox1.Text = ""; // Pisane v barkod poleto 
     }
     else
     if(textBox1.Text.StartsWith("--", StringComparison.Ordinal) && RegExChecks.isStrInteger(textBox1.Text.Substring(2)) && Convert.ToInt32(textBox1.Text.Substring(2))<= dataGridView.Rows.Count) // Ako e natisnato -- i ne e poveche ot broq redove v dgvStoki izvajda Delete(koeto izpolzva comboBox i izqstva stokata ot dgvStoki
     {
      // Example: '--2' with three rows makes row index 1 current and removes it.
      dataGridView.CurrentCell = dataGridView.Rows[Convert.ToInt32(textBox1.Text.Substring(2)) - 1].Cells[0];
      buttonRemove_Click(null,null);
     }
     else
     if(textBox1.Text.StartsWith("++", StringComparison.Ordinal)) //Zapazva natiskaneto na ++
     {
      buttonSave_Click(null,null);
     }  
     else
     if(textBox1.Text.StartsWith("**", StringComparison.Ordinal))//Zapazva pechatene natiskaneto na ** i natiska F2-dvajki
     {
      if(!zapazena)buttonSave_Click(null,null);
     }
     else
     if(textBox1.Text != "" && textBox1.Text.Substring(0,1)=="-") // Barkod poleto e -nomer
     {
      if(RegExChecks.isStrInteger(textBox1.Text.Substring(1)) && Convert.ToInt32(textBox1.Text.Substring(1)) <= dataGridView.Rows.Count)
      {
          // Example: '-1' removes the first row.
          int tempe = Convert.ToInt32(textBox1.Text.Substring(1)) - 1;
          dataGridView.CurrentCell = dataGridView.Rows[tempe].Cells[0];
          buttonRemove_Click(null, null);
          textBox1.Text = "";
      }
     }
     else
     if(textBox1.Text.StartsWith("&", StringComparison.Ordinal)) // Barkoda e serien nomer (v samite prodajbi)
     {
      // Finds the product whose serial_nums entry matches the text after &, doubling quotes for
      // the SQL literal.
      string stokaStr = DataManip.SelectString("select s.reg_number||'. '||s.ime stoka from stoki s, serial_nums sn where sn.stoki_fk = s.pk and sn.ser_pravila = '"+textBox1.Text.Substring(1).Replace("'", "''")+"'");
      
      // Replacing the list and selecting index 0 runs comboStoki_SelectedIndexChanged, which fills
      // unit, price and TO before the auto-add check.
      comboStoki.Items.Clear();
      comboStoki.Items.Add(stokaStr);
      comboStoki.SelectedIndex = 0;
       
      if(comboStoki.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1 && checkDobavi.Checked) //Avtomatichno dobavqne 
      {
       buttonAdd_Click(null,null);
      }
      // The serial goes to the last grid row, which is the one just added when auto-add ran.
      // Writing the cell also reaches case 12 of dataGridView_CellValueChanged.
      dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[12].Value = textBox1.Text.Substring(1);
      prodStoki[dataGridView.Rows.Count - 1].serialNumber = textBox1.Text.Substring(1);
      textBox1.Text ="";
     }
     else if(textBox1.Text!="") // Barkoda ne e s * ili - v nachaloto
     {
      OdbcDataReader reader;
      OdbcCommand cmd = new OdbcCommand();
      // The barcode lookups use a separate connection and command. cmd keeps its one parameter
      // when CommandText changes, so the entered text binds to the ? of each of the three queries.
      OdbcConnection conObj = new OdbcConnection(GlobalVars.DataBase.conStr);
      cmd.Connection = conObj;
      cmd.CommandText = "select distinct a.reg_number nomer, b.kolichestvo, b.mnojitel, b.barkod, me.iniciali, a.ime from stoki a, barkod b, stoki_merni_ed c, merni_edinici me where b.stoki_merni_ed_fk = c.pk and c.stoki_fk = a.pk and c.merni_edinici_fk = me.pk and b.barkod = ? and a.is_del = '0' and b.formula = '0' and b.is_del = '0'";
      cmd.Parameters.AddWithValue("barkod", textBox1.Text);


      if(cmd.Connection.State == ConnectionState.Closed)
       cmd.Connection.Open();
      
      reader = cmd.ExecuteReader();

      if(reader.Read())
      {
       comboStoki.Items.Clear();
       comboStoki.Items.Add((string)reader["nomer"] + ". " + (string)reader["ime"]);
       // The barcode's unit is stored before the product is selected, so
       // comboStoki_SelectedIndexChanged can choose it.
       barkodMerna = (string)reader["iniciali"];
       comboStoki.SelectedIndex = 0;
       if(comboStoki.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1 && checkDobavi.Checked) //Avtomatichno dobavqne 
       {
        buttonAdd_Click(null,null);
       }
      }
      else
      {
       reader.Close();
       // Second try: the entered text as a product code.
       cmd.CommandText = "select s.reg_number nomer, s.ime from stoki s where s.kod = ? and s.is_del = '0'";
       reader = cmd.ExecuteReader();
       if (reader.Read())
       {
         comboStoki.Items.Clear();

         comboStoki.Items.Add((string)reader["nomer"] + ". " + (string)reader["ime"]);

         comboStoki.SelectedIndex = 0;

         if (comboStoki.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1 && checkDobavi.Checked) //Avtomatichno dobavqne 
         {
           buttonAdd_Click(null, null);
         }
       }
       else
       {
         reader.Close();
         // Third try: a stored procedure that returns both a product string and a quantity. The
         // quantity is set before the selection, so buttonAdd_Click uses it.
         cmd.CommandText = "select * from find_barkod_kol(?);";


         reader = cmd.ExecuteReader();
         if (reader.Read())
         {
           comboStoki.Items.Clear();
           textKolichestvo.Text = convertirane.doubleToString((double)reader["kolichestvo"]);

           comboStoki.Items.Add((string)reader["stoka"]);

           comboStoki.SelectedIndex = 0;

           if (comboStoki.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1 && checkDobavi.Checked) //Avtomatichno dobavqne 
           {
             buttonAdd_Click(null, null);
           }
         }
       }
      }
      // After any of the lookups, buttonNalichni_Click shows the stock of the selected product, or
      // a message when warehouse, product or unit is not selected.
      Command.Connection.Close();
      buttonNalichni_Click(null,null);
      textBox1.Text = "";
     }
     textBox1.Enabled = true;
     textBox1.Focus(); 
     textBox1.SelectAll();
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
    textBox1.Enabled = true;
    textBox1.Focus(); 
    textBox1.SelectAll();
   }
  }
  
  /// <summary>
  /// Recomputes totals in the newly chosen currency; nothing runs while the grid is empty.
  /// </summary>
  private void comboObshtoValuta_SelectedIndexChanged(object sender, EventArgs e)
  {
   if(dataGridView.Rows.Count > 0) 
    izchisliCeni(comboObshtoValuta.Text);
  }

  /// <summary>
  /// Opens the payment form for a saved sale that is not yet paid, and disables this form until
  /// formEnable3 runs on the payment form's close. The hipermarket flag chooses
  /// HipermarketPlashtaForm over ProdajbaPlashtaFastForm, and both receive this form.
  /// </summary>
  private void buttonPay_Click(object sender, EventArgs e)
  {
   try
   {
    if( zapazena && DataManip.SelectInt16("select platena from prodajbi where pk = '"+textNomer.Text+"'")==0)
    {
     // Closes the serial port, which buttonVezna_Click may have left open.
     if(serPort.IsOpen)
      serPort.Close();
     
     Form pFForm = hipermarket ? (Form)new HipermarketPlashtaForm(this) : new ProdajbaPlashtaFastForm(this);
     pFForm.FormClosed+=new FormClosedEventHandler(formEnable3);     
     // The payment context goes through GlobalVars: sale key, shop, total currency, and the stored
     // total with VAT and account key. The last two are read from the saved sale rather than from
     // the screen totals. All are assigned after the form object is built and before Show.
     GlobalVars.Prodajbi.prodPK =Convert.ToInt64(textNomer.Text);
     GlobalVars.Prodajbi.magaziniFK = DataManip.ConvertPK.StringToPK(comboMagazin.Text);
     GlobalVars.Prodajbi.valuta = DataManip.SelectInt64("select pk from valuti where iniciali ='"+comboObshtoValuta.Text+"'");
     GlobalVars.Prodajbi.smetka = DataManip.SelectDouble("select smetka_dds from prodajbi where pk = '"+textNomer.Text+"'");
     GlobalVars.Prodajbi.smetki_fk = DataManip.SelectInt64("select smetki_fk from prodajbi where pk = '"+textNomer.Text+"'");
     
     pFForm.Show();
     this.Enabled=false;        
    }
    else
     if(!zapazena)
      MessageBox.Show("Нужно е да запазите продажбата преди да направите плащане.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
     else
      MessageBox.Show("Цялата сума по продажбата вече е платена.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
    
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }
    
  /// <summary>
  /// Set by comboMerniEd_SelectedIndexChanged when it looks up a price.
  /// comboStoki_SelectedIndexChanged skips its own price query while it is true.
  /// </summary>
  bool zaredena_cena = false;  
  
  /// <summary>
  /// Scale protocol, 1 or 2, chosen in buttonVezna_Click and used by serPort_DataReceived to parse
  /// the reply. Any other value ignores incoming data.
  /// </summary>
  int veznaModel = 0;
  
  /// <summary>
  /// Besides the five-selection check, refills comboRabMqsto with the workplaces of the selected
  /// shop as 'reg. number'. It uses and then closes the shared connection, so callers inside Load
  /// must reopen it.
  /// </summary>
  private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
  {
   try
   {
   
    if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
    {
     comboStoki.Enabled = true;
    }

    if( comboMagazin.SelectedIndex > -1)
    {                
     comboRabMqsto.Items.Clear();
     if(Command.Connection.State == ConnectionState.Closed)
      Command.Connection.Open(); 
     Command.CommandText = "select reg_number||'. '||rab_mqsto_nomer ime from rabotni_mesta where magazini_fk = (select pk from magazini where reg_number = '"+comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf('.'))+"')";
     OdbcDataReader reader = Command.ExecuteReader();
     while(reader.Read())
     {
      comboRabMqsto.Items.Add((string)reader["ime"]);
     }
     if(Command.Connection.State == ConnectionState.Open)
      Command.Connection.Close();
     reader.Close();
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Same five-selection check as comboBox5_SelectedIndexChanged.
  /// </summary>
  private void comboSlujitel_SelectedIndexChanged(object sender, EventArgs e)
  {
   if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
    comboStoki.Enabled = true;
  }

  private void comboSklad_SelectedIndexChanged(object sender, EventArgs e)
  {
   if (comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
    comboStoki.Enabled = true;
  }
  /// <summary>
  /// Yes keeps this sale open and opens a regular ProdajbaForm beside it. No asks again and, if
  /// confirmed, replaces this form with a new fast sale that keeps the hipermarket flag. nova is
  /// set true before the new form is shown, which makes a fast form's Load skip loading a stored
  /// sale.
  /// </summary>
  private void newSaleToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    if(MessageBox.Show("Искате ли текущата продажба да остане отворена?", "Търговска система", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
    {
     GlobalVars.Prodajbi.nova = true;
     ProdajbaForm pForm = new ProdajbaForm();
     pForm.Show();
     if(this.WindowState==FormWindowState.Maximized)
      pForm.WindowState = FormWindowState.Maximized;
     GlobalVars.mainVars.pokajiMain = false;
    }
    else
    {
     if(MessageBox.Show("Сигурни ли сте, че искате да заредите нова продажба? Всяка незаписана информация по текущата ще се изтрие!", "Търговска система", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
     {
      GlobalVars.Prodajbi.nova = true;
      ProdajbaFastForm pForm = new ProdajbaFastForm { hipermarket = hipermarket };
      pForm.Show();
      if (this.WindowState == FormWindowState.Maximized)
       pForm.WindowState = FormWindowState.Maximized;
      GlobalVars.mainVars.pokajiMain = false;
      Close();
     }
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// After confirmation, sets nova and opens SpravkaProdajbi; this form stays as it is.
  /// </summary>
  private void loadSaleToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    if(MessageBox.Show("Сигурни ли сте, че искате да заредите нова продажба? Всяка незаписана информация по текущата ще се изтрие!", "Търговска система", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
    {
     GlobalVars.Prodajbi.nova = true;
     SpravkaProdajbi prodajbaForm = new SpravkaProdajbi();
     prodajbaForm.Show();
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Opens invoice handling only for a paid sale (platena 1). When the sale's account has no
  /// invoice that is also joined to an offer, any live invoice counts; otherwise only invoices with
  /// fakturi_vid_fk '1' count. With no invoice, a new one is started in ProdFaktInfForm; with one,
  /// the first is shown in ProdFaktTotalForm.
  /// </summary>
  private void IzdFakturaToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    if(DataManip.SelectInt("select count(*) from fakturi f, oferti o, prodajbi p, smetki s where o.smetki_fk = s.pk and p.smetki_fk = s.pk and f.smetki_fk = s.pk and p.pk = '"+textNomer.Text+"'")==0)
    {
     if(DataManip.SelectInt("select count(*) from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '"+textNomer.Text+"' and f.is_del = '0'")==0)
     {
      if ((DataManip.SelectInt16("select platena from prodajbi where pk = '"+textNomer.Text+"'")== 1))
      {
       GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
       GlobalVars.ProdFaktura.staraFakt = false;
       ProdFaktInfForm fakturaForm = new ProdFaktInfForm();
       fakturaForm.Show();
      }
      else{MessageBox.Show("Не е платена цялата сума по продажбата. Не може да се издаде фактура.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);}
     }
     else
     {
      if ((DataManip.SelectInt16("select platena from prodajbi where pk = '"+textNomer.Text+"'")== 1))
      {
       GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
       GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and f.is_del = '0' and p.pk = '"+textNomer.Text+"'");
       ProdFaktTotalForm fakturaForm = new ProdFaktTotalForm();
       fakturaForm.Show();
      }
      else{MessageBox.Show("Не е платена цялата сума по продажбата. Не може да се издаде фактура.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);}
     }
    }
    else
    {
     if(DataManip.SelectInt("select count(*) from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '"+textNomer.Text+"' and f.is_del = '0' and f.fakturi_vid_fk = '1'")==0)
     {
      if ((DataManip.SelectInt16("select platena from prodajbi where pk = '"+textNomer.Text+"'")== 1))
      {
       GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
       GlobalVars.ProdFaktura.staraFakt = false;
       ProdFaktInfForm fakturaForm = new ProdFaktInfForm();
       fakturaForm.Show();
      }
      else{MessageBox.Show("Не е платена цялата сума по продажбата. Не може да се издаде фактура.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);}
     }
     else
     {
      if ((DataManip.SelectInt16("select platena from prodajbi where pk = '"+textNomer.Text+"'")== 1))
      {
       GlobalVars.ProdFaktura.prodPK = Convert.ToInt64(textNomer.Text);
       GlobalVars.ProdFaktura.faktPK = DataManip.SelectInt64("select first 1 f.pk from fakturi f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '"+textNomer.Text+"' and f.is_del = '0' and f.fakturi_vid_fk = '1'");
       ProdFaktTotalForm fakturaForm = new ProdFaktTotalForm();
       fakturaForm.Show();
      }
      else{MessageBox.Show("Не е платена цялата сума по продажбата. Не може да се издаде фактура.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);}
     }
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }
  
  private void closeToolStripMenuItem_Click(object sender, EventArgs e)
  {
   this.Close();
  }

  /// <summary>
  /// Closing a sale needs confirmation, zapazena and full payment. It sets prikliuchena to 1 and
  /// locks the form. An unsaved sale is left as it is, with no message.
  /// </summary>
  private void doneToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    if(MessageBox.Show("Сигурни ли сте, че искате да приключите продажбата?", "Търговска система", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
    {
     if (zapazena == true)
     {
       if (DataManip.SelectInt16("select platena from prodajbi where pk = '" + textNomer.Text + "'") == 1)
       {
         DataManip.EditRecord("update prodajbi set prikliuchena = '1' where pk = '" + textNomer.Text + "'");
         unLockProdajba(true);
         labelDone.Text = "Приключена";
         labelDone.ForeColor = System.Drawing.Color.DarkRed;
       }
       else MessageBox.Show("Продажбата не е платена. Не можете да приключите неплатена продажба.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
     }
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Reopens without checking payment or save state: prikliuchena goes to 0 and the controls
  /// unlock.
  /// </summary>
  private void undoneToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    if(MessageBox.Show("Желаете ли да отключите продажбата?","Търговска система",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
    {
     DataManip.EditRecord("update prodajbi set prikliuchena = '0' where pk = '"+textNomer.Text+"'");
     unLockProdajba(false);
     labelDone.Text = "Неприключена";
     labelDone.ForeColor = Color.DarkGreen;
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Turns a user edit in one cell into new values for the whole line, with column indexes as set
  /// in InitializeComponent (0 product to 12 serial). The edited value goes into prodStoki, the
  /// dependent fields are recomputed from it, the row's cells are rewritten and totals are
  /// recalculated. An empty or non-numeric entry puts the previous value back.
  /// </summary>
  private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
  {
   try
   {   
    // Header cells raise the event with RowIndex -1; these are skipped.
    if(dataGridView.Rows.Count > e.RowIndex && e.RowIndex!=-1)
    {
     if (allowDGVchange)
     {
      // Cleared while this handler writes the row's other cells, each of which raises this event
      // again, and restored after the switch.
      allowDGVchange = false;
      
      switch (e.ColumnIndex)
      {
       case 0: //stoka - Combobox
         break;
       case 1: //Kolichestvo
  
        // A quantity change keeps the unit prices and rescales the line. Example: 10 and 12 per
        // unit at quantity 4 with TO 10 % give 40, 48, 36 and 43.2.
        if(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString()))
        {
         prodStoki[e.RowIndex].kolichestvo = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString());
         prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds* prodStoki[e.RowIndex].kolichestvo;

         prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena * prodStoki[e.RowIndex].to_procent / 100);
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);
                   
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
         
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         // Totals are recomputed in the edited row's currency, and izchisliCeni also moves the
         // total currency combo to that currency.
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());  
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[1].Value = prodStoki[e.RowIndex].kolichestvo;         
        }
        break;
      
       case 2: //Merna edinica
         break;
  
       case 3: //Edinichna cena
        // A new net unit price recomputes the VAT unit price and all line totals: 10 at 20 % and
        // quantity 3 give 12, 30 and 36.
        if(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString()))
        {
         prodStoki[e.RowIndex].ed_cena = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[3].Value.ToString());

         prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena*prodStoki[e.RowIndex].dds_procent/100);
         prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;

         prodStoki[e.RowIndex].cena_to= prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena*prodStoki[e.RowIndex].to_procent/100);
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);
                   
         dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2);
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds,2);
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena,2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds,2);
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to,2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to,2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[3].Value = (convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena,2));
        }
        break;
       case 4: //DDS procent
        if(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString()))
        {
         // The percent sign is stripped before parsing and added back when the cell is rewritten.
         // Changing VAT leaves the net amounts unchanged.
         prodStoki[e.RowIndex].dds_procent =(float)convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[4].Value.ToString().Replace('%', ' ').Trim());
                  
         prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].ed_cena/100);
         prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);                   
         dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent + "%";
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
                
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[4].Value = prodStoki[e.RowIndex].dds_procent;
        }
        break;
       case 5: //EdCenaDDS
        if(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString()))
        {
         prodStoki[e.RowIndex].ed_cena_dds = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[5].Value.ToString());                  
         // The net unit price is backed out of the VAT one: 24 at 20 % gives 20.
         prodStoki[e.RowIndex].ed_cena = (100 * prodStoki[e.RowIndex].ed_cena_dds/(100 + prodStoki[e.RowIndex].dds_procent));

         prodStoki[e.RowIndex].cena = prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].kolichestvo;

         prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;         
         prodStoki[e.RowIndex].cena_to= prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena*prodStoki[e.RowIndex].to_procent/100);
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);
         
         dataGridView.Rows[e.RowIndex].Cells[3].Value = prodStoki[e.RowIndex].ed_cena;
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);         
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
        }
        break;
       case 6: //valuta
        if (dataGridView.Rows.Count == 0)
        {
          glValuta = comboValuti.Text;
          comboObshtoValuta.SelectedIndex = comboValuti.SelectedIndex;
        }
        else
        {
          // celiaVal ends true only when comboValuti differs from comboObshtoValuta and neither
          // rate direction exists for the sale date. In that case a rate entry form opens and this
          // form stays disabled until formEnable runs.
          bool celiaVal = comboObshtoValuta.SelectedIndex != comboValuti.SelectedIndex;
          if (celiaVal)
          {
            celiaVal = DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + comboValuti.Text + "' and c.iniciali ='" + comboObshtoValuta.Text + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0;

            if (celiaVal)
              celiaVal = DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + comboValuti.Text + "' and b.iniciali ='" + comboObshtoValuta.Text + "'and a.data = '" + dateTime.Text + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") == 0;
          }

          if (celiaVal)
          {
            GlobalVars.Dostavki.val1 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'");
            GlobalVars.Dostavki.val2 = DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboValuti.Text + "'");
            // The workplace number is the text after the dot: '12. 3' gives ' 3', which
            // Convert.ToInt64 reads as 3.
            GlobalVars.Dostavki.rabMqstoNomer = Convert.ToInt64(comboRabMqsto.Text.Substring(comboRabMqsto.Text.IndexOf(". ") + 1));
            GlobalVars.Dostavki.valIzchisli = comboObshtoValuta.Text;
            DostValKursoveZadai valZadai = new DostValKursoveZadai();
            valZadai.Show();
            this.Enabled = false;
            valZadai.FormClosed += new FormClosedEventHandler(formEnable);
          }
        }
        
        izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
       break;

       case 7: //TO
        if(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString()))
        {
         // A new TO percentage changes only the discounted totals.
         prodStoki[e.RowIndex].to_procent =  convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[7].Value.ToString().Replace('%', ' ').Trim());

         prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena*prodStoki[e.RowIndex].to_procent/100);
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         double tempProcent = prodStoki[e.RowIndex].ed_cena / 100;
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToString(tempProcent) + "%";
        }
        break;
       case 8: //CenaBezDDS
        if(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString()))
        {
         // A net line total is spread back over the quantity: 30 for quantity 3 gives 10 per unit,
         // then 12 with 20 % VAT.
         prodStoki[e.RowIndex].cena = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[8].Value.ToString());
         prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent/100);
         prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].cena_to= prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena*prodStoki[e.RowIndex].to_procent/100);         
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);
        
         dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);

         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
        }
        break;
       case 9: //CenaSDDS
        if(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString()))
        {
         prodStoki[e.RowIndex].cena_dds = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[9].Value.ToString());
         // A VAT line total gives the net total by removing VAT: 36 at 20 % gives 30, then 10 and
         // 12 per unit for quantity 3.
         prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds/(100 + prodStoki[e.RowIndex].dds_procent));
         prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].cena_to= prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena*prodStoki[e.RowIndex].to_procent/100);         
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_dds - (prodStoki[e.RowIndex].cena_dds * prodStoki[e.RowIndex].to_procent / 100);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
        }
        break;
       case 10: //CenaTO
        if(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString()))
        {
         // A discounted net total is worked back through TO: 27 with TO 10 % gives 27*100/90 = 30,
         // which then sets the unit prices.
         prodStoki[e.RowIndex].cena_to= convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[10].Value.ToString());
         prodStoki[e.RowIndex].cena_dds_to = prodStoki[e.RowIndex].cena_to  + (prodStoki[e.RowIndex].dds_procent * prodStoki[e.RowIndex].cena_to/100);

         prodStoki[e.RowIndex].cena = (100*prodStoki[e.RowIndex].cena_to)/(100- prodStoki[e.RowIndex].to_procent);
         prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;

         prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].ed_cena + (prodStoki[e.RowIndex].ed_cena * prodStoki[e.RowIndex].dds_procent/100);
         prodStoki[e.RowIndex].cena_dds = prodStoki[e.RowIndex].ed_cena_dds * prodStoki[e.RowIndex].kolichestvo;
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
        }
        break;
       case 11: //CenaDDSTO
        if(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString()!="" && RegExChecks.isStrNumber(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString()))
        {
         // A discounted VAT total is worked back through TO first, then VAT: 32.4 with TO 10 % and
         // VAT 20 % gives 36, then 30 and 27.
         prodStoki[e.RowIndex].cena_dds_to = convertirane.stringToDouble(dataGridView.Rows[e.RowIndex].Cells[11].Value.ToString());
         prodStoki[e.RowIndex].cena_dds = (100*prodStoki[e.RowIndex].cena_dds_to)/(100- prodStoki[e.RowIndex].to_procent);
         prodStoki[e.RowIndex].cena = (100 * prodStoki[e.RowIndex].cena_dds / (100 + (float)prodStoki[e.RowIndex].dds_procent));
         prodStoki[e.RowIndex].cena_to = prodStoki[e.RowIndex].cena - (prodStoki[e.RowIndex].cena  * prodStoki[e.RowIndex].to_procent/100);
         prodStoki[e.RowIndex].ed_cena = prodStoki[e.RowIndex].cena / prodStoki[e.RowIndex].kolichestvo;
         prodStoki[e.RowIndex].ed_cena_dds = prodStoki[e.RowIndex].cena_dds / prodStoki[e.RowIndex].kolichestvo;
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[9].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds, 2);
         dataGridView.Rows[e.RowIndex].Cells[8].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[10].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_to, 2);
         dataGridView.Rows[e.RowIndex].Cells[3].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena, 2);
         dataGridView.Rows[e.RowIndex].Cells[5].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].ed_cena_dds, 2);
         izchisliCeni(dataGridView.Rows[e.RowIndex].Cells[6].Value.ToString());
        }
        else
        {
         dataGridView.Rows[e.RowIndex].Cells[11].Value = convertirane.doubleToMoney(prodStoki[e.RowIndex].cena_dds_to, 2);
        }
        break;
       case 12: //SerialNumber
        // The serial is stored only in prodStoki; buttonSave_Click binds it as the list row's
        // parameter.
        prodStoki[e.RowIndex].serialNumber = dataGridView.Rows[e.RowIndex].Cells[12].Value.ToString(); 
                
       break;
      } 
        allowDGVchange = true;
     }
    }
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// When a unit is chosen, the zaredi_cena procedure returns the price, its key and its currency
  /// for product, client, shop and unit; with no row, both price boxes are cleared. TO is then set
  /// through select_to for the generic price, replacing the shared Command the same way
  /// comboStoki_SelectedIndexChanged does.
  /// </summary>
  private void comboMerniEd_SelectedIndexChanged(object sender, EventArgs e)
  {
   try
   {
    if(comboMerniEd.SelectedIndex>-1 && comboMerniEd.Items.Count>0)
    {
     // Set before the lookup, so comboStoki_SelectedIndexChanged knows its own price query is not
     // needed.
     zaredena_cena = true;
     long CenaPK = 0;
     Command.CommandText = "select * from zaredi_cena('"+ DataManip.ConvertPK.StringToPK(comboStoki.Text) + "', '" + DataManip.ConvertPK.StringToPK(comboKontragent.Text) + "', '" + DataManip.ConvertPK.StringToPK(comboMagazin.Text) + "', '" + comboMerniEd.Text + "', null);";
     if(Command.Connection.State == ConnectionState.Closed)
      Command.Connection.Open();
     OdbcDataReader reader = Command.ExecuteReader();
     if(reader.Read())
     {
      textEdCena.Text = Convert.ToString((double)reader["cena"]);
      CenaPK = (long)reader["cena_pk"];
      for(int i = 0; i < comboValuti.Items.Count; i++)
      {
       if( comboValuti.Items[i].ToString() == (string)reader["valuta"])
       {
        comboValuti.SelectedIndex = i;
        break;
       }
      }
     }
     else
     {
      textEd_cena_dds.Text = "";
      textEdCena.Text = "";
     }

     Command = new OdbcCommand("", con);
      
     Command.CommandText = "select c.pk, c.cena from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
     if(Command.Connection.State == ConnectionState.Closed)
      Command.Connection.Open();
     OdbcDataReader cenaReader = Command.ExecuteReader();
     if(cenaReader.Read())
      CenaPK = (long)cenaReader["pk"];
     cenaReader.Close();

     // With no generic price, the TO box keeps its value and the connection stays open until a
     // later Close.
     if(CenaPK!=0)
     {
      textTO.Text = DataManip.SelectDouble("select * from select_to('" + CenaPK + "','" + DataManip.ConvertPK.StringToReg(comboKontragent.Text) + "','" + DataManip.ConvertPK.StringToReg(comboMagazin.Text) + "')").ToString();
      Command.Connection.Close();
     }
    }
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  private void FiscOtchetToolStripMenuItem_Click(object sender, EventArgs e)
  {
   IzdaiFiscOtchetForm fiscOtchetForm = new IzdaiFiscOtchetForm();
   fiscOtchetForm.Show();
  }

  /// <summary>
  /// For a paid sale, reads the printer settings from FiscalPrinter.fennerel by fixed line position
  /// and opens serPort with the port and speed from its 4th and 6th lines. It then writes one
  /// command built by izpratiKomanda(62, 32) for the two model names it recognises; any other name
  /// sends nothing.
  /// </summary>
  private void FiscBonToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    if ((DataManip.SelectInt16("select platena from prodajbi where pk = '"+textNomer.Text+"'")== 1))
    {
     string mod, per, Model, Port;
     int Speed;
     StreamReader iReader = File.OpenText("conf\\FiscalPrinter.fennerel");
     iReader.ReadLine();
     mod = iReader.ReadLine();
     iReader.ReadLine();
     per = iReader.ReadLine();
     iReader.ReadLine();
     Speed = Convert.ToInt32(iReader.ReadLine());
     iReader.ReadLine();
     Model = iReader.ReadLine();
     iReader.ReadLine();
     Port = iReader.ReadLine();
     iReader.ReadLine();
     iReader.ReadLine();
	    
     serPort.PortName = per;
     serPort.BaudRate = Speed;
     serPort.Open();

     if (mod == "Datecs FP-1000") // Komanda za rasechka
     {
      DatecsFP1000 datecsFP1000 = new DatecsFP1000();
      serPort.Write(datecsFP1000.izpratiKomanda(62, 32), 0, datecsFP1000.izpratiKomanda(62, 32).Length);
     }
     else if (mod == "Datecs FP-60")
     {
      DatecsFP60 datecsFP60 = new DatecsFP60();
      serPort.Write(datecsFP60.izpratiKomanda(62, 32), 0, datecsFP60.izpratiKomanda(62, 32).Length);
     }                 
    
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Runs on the serial port's own thread when the scale answers. veznaModel, set in
  /// buttonVezna_Click, selects how the bytes are read.
  /// </summary>
  private void serPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
  {
   try
   { 
    if(veznaModel == 1) //Ako e moxran231 i Jasin TCS
    {
     byte[] Bty = new byte[17];
     double kolich = 0.0;

     // Protocol 1 reads 17 bytes and weights byte i by 10 to the power i-3, so byte 3 counts units
     // and byte 4 tens: values 2 and 1 there give 12.
     for (int i=0; i<17; i++)       
     {
      Bty[i] = (byte) serPort.ReadByte();
      kolich += Bty[i] * Math.Pow(10, -3+i);
     }
     textKolichestvo.Text = convertirane.doubleToString(kolich);
    }
    else if(veznaModel == 2) // Ako e Mavi
    {
     MethodInvoker myInvoker = null;
     byte[] Bty = new byte[3];
     double kolich = 0.0;

     for (int i=0; i<3; i++)       
     {
      Bty[i] = (byte) serPort.ReadByte();
     }
     serPort.ReadByte(); // tazi komanda se chete s cel purpose i ne shte se zapazi //inache nomera e 180 tuk ravno!!! ako e po ferist (tezi s 4 cifri)) 
     // Protocol 2 packs two decimal digits per byte, high half first, from hundreds down to
     // thousandths: bytes 0x01, 0x25, 0x00 give 10 + 2 + 0.5 = 12.5.
     kolich += Convert.ToDouble(Bty[0]/16)*100;
     kolich += Convert.ToDouble(Bty[0]%16)*10;
     kolich += Convert.ToDouble(Bty[1]/16);
     kolich += Convert.ToDouble(Bty[1]%16)/10;
     kolich += Convert.ToDouble(Bty[2]/16)/100;
     kolich += Convert.ToDouble(Bty[2]%16)/1000;

     // The text box is written through Invoke, which runs the update on the UI thread.
     if(this.InvokeRequired)
     {
      if(myInvoker == null)
       myInvoker = delegate{  textKolichestvo.Text = convertirane.doubleToString(kolich);};
      this.Invoke(myInvoker);
     }
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Shows the stock from the gen_nalichnosti procedure for today, the selected product, the
  /// warehouse and the product's unit key. When a selection is missing, a message names the first
  /// missing one in the order warehouse, product, unit. F7 and every barcode lookup also call it.
  /// </summary>
  private void buttonNalichni_Click(object sender, EventArgs e)
  {
   try
   {
    if(comboSklad.SelectedIndex > -1 && comboStoki.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1)
    {
     double Nalichnost = DataManip.SelectDouble("execute procedure gen_nalichnosti('"+System.DateTime.Now.ToString("dd.MM.yyyy")+"', '"+DataManip.ConvertPK.StringToPK(comboStoki.Text)+"', '"+DataManip.ConvertPK.StringToPK(comboSklad.Text)+"', '"+DataManip.SelectInt64("select sm.pk from stoki s, stoki_merni_ed sm, merni_edinici me where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.reg_number = '"+comboStoki.Text.Substring(0,comboStoki.Text.IndexOf(". "))+"' and me.iniciali = '"+comboMerniEd.Text+"' and me.is_del = '0'")+"')");

     textNalichni.Text = Convert.ToString(Nalichnost);

    }
    else if(comboSklad.SelectedIndex == -1)
    {
     MessageBox.Show("Не сте избрали към кой склад искате да направите справката.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
    else if(comboStoki.SelectedIndex == -1)
    {
     MessageBox.Show("Не сте избрали стоката, на която желаете да проверите скалдовата наличност.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
    else if(comboMerniEd.SelectedIndex == -1)
    {
     MessageBox.Show("Не сте избрали, в какви мерни единици, да направите справка за скалдовата наличност на стоката.", "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// KeyDown runs before textBox1_KeyPress and does not mark keys handled, so an Enter seen here
  /// also reaches textBox1_KeyPress with the same text.
  /// </summary>
  private void textBox1_KeyDown(object sender, KeyEventArgs e)
  {
   if(e.KeyCode == Keys.F7)
   {
    this.buttonNalichni_Click(null, null);
   }
   // '=text' searches for products whose name contains text, on Enter or Page Up. It fills
   // comboStoki without selecting anything, so the user picks from the list.
   if(textBox1.Text.Length > 1 && textBox1.Text.Substring(0,1) == "=")
   {
    if(e.KeyCode == Keys.Return)
    {
     Command.CommandText = "select reg_number||'. '||ime stoka from stoki where (ime like '%"+textBox1.Text.Substring(1).Replace("'", "''")+"%' or reg_number = '%"+textBox1.Text.Replace("'", "''")+"%') and is_del = '0'";
     if(Command.Connection.State == ConnectionState.Closed)
      Command.Connection.Open();
     OdbcDataReader reader = Command.ExecuteReader();
     comboStoki.Items.Clear();
     while(reader.Read())
     {
      comboStoki.Items.Add((string)reader["stoka"]);
     }
     Command.Connection.Close();
    }
    else if(e.KeyCode == Keys.Prior)
    {
     Command.CommandText = "select reg_number||'. '||ime stoka from stoki where (ime like '%"+textBox1.Text.Substring(1).Replace("'", "''")+"%' or reg_number = '%"+textBox1.Text.Replace("'", "''")+"%') and is_del = '0'";
     if(Command.Connection.State == ConnectionState.Closed)
      Command.Connection.Open();
     OdbcDataReader reader = Command.ExecuteReader();
     comboStoki.Items.Clear();
     while(reader.Read())
     {
      comboStoki.Items.Add((string)reader["stoka"]);
     }
     Command.Connection.Close();
    }
     
   }
   else
   {
    // F3 and F2 both set autoPlati and rewrite Plashtane.fennerel, keeping only its -Magazin and
    // -Kasa values and adding -Avtomat (1 for F3, 0 for F2). They then save an unsaved sale, which
    // goes on to payment because the sender is null.
    if(e.KeyCode == Keys.F3)
    {
     string magazin="",kasa="";
     GlobalVars.Prodajbi.autoPlati = true;
     StreamReader reader = new StreamReader("conf\\Plashtane.fennerel");
     string lineP = reader.ReadLine();
     while(lineP != null)
     {
      switch(lineP)
      {
       case "-Magazin" :
        lineP = reader.ReadLine();
        magazin=lineP;
        lineP = reader.ReadLine();
       break;
       case "-Kasa" :
        lineP = reader.ReadLine();
        kasa =lineP;
        lineP = reader.ReadLine();
       break;
       default:
        lineP = reader.ReadLine();
       break; 
      }
     }
      
     reader.Close();

     // The file is rewritten from scratch, so any other lines it had are dropped and missing tags
     // are written with empty values.
     StreamWriter writer = new StreamWriter("conf\\Plashtane.fennerel");
     writer.WriteLine("-Magazin");
     writer.WriteLine(magazin);
     writer.WriteLine("-Kasa");
     writer.WriteLine(kasa);
     writer.WriteLine("-Avtomat");
     writer.WriteLine("1");
      
     writer.Close();
     
     if(!zapazena)
      buttonSave_Click(null, null);
    }
    else
    if(e.KeyCode == Keys.F2)
    {
     GlobalVars.Prodajbi.autoPlati = true;
     string magazin="",kasa="";
     StreamReader reader = new StreamReader("conf\\Plashtane.fennerel");
     string lineP = reader.ReadLine();
     while(lineP != null)
     {
      switch(lineP)
      {
       case "-Magazin" :
        lineP = reader.ReadLine();
        magazin=lineP;
        lineP = reader.ReadLine();
       break;
       case "-Kasa" :
        lineP = reader.ReadLine();
        kasa =lineP;
        lineP = reader.ReadLine();
       break;       
       default:
        lineP = reader.ReadLine();
       break; 
      }
     }

     reader.Close();

     StreamWriter writer = new StreamWriter("conf\\Plashtane.fennerel");
     writer.WriteLine("-Magazin");
     writer.WriteLine(magazin);
     writer.WriteLine("-Kasa");
     writer.WriteLine(kasa);
     writer.WriteLine("-Avtomat");
     writer.WriteLine("0");
      
     writer.Close();
      
     if(!zapazena)
      buttonSave_Click(null, null);
    }
    else if(e.KeyCode == Keys.F5)
    {
     buttonVezna_Click(null, null);
    }
    else if(e.KeyCode == Keys.F6)
    {
     KlientskaKartaToolStripMenuItem_Click(null, null);
    }
   }
  }

  /// <summary>
  /// Opens the goods receipt for this sale: SertifikatStokiInfForm when its account has no live
  /// receipt yet, SertifikatStokiForm otherwise.
  /// </summary>
  private void toolStripMenuItem1_Click(object sender, EventArgs e)
  {
   try
   {
    if(DataManip.SelectInt("select count(*) from stokovi_razpiski f, smetki s, prodajbi p where f.smetki_fk = s.pk and p.smetki_fk = s.pk and p.pk = '"+textNomer.Text+"' and f.is_del = '0'")==0)
    {
     GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);
     GlobalVars.stokovaRazpiska.stokova = 0;
     SertifikatStokiInfForm skladForm = new SertifikatStokiInfForm();
     skladForm.Show();
    }
    else
    {
     GlobalVars.Skladova.prodPK = Convert.ToInt64(textNomer.Text);
     GlobalVars.stokovaRazpiska.stokova = 0;
     SertifikatStokiForm skladForm = new SertifikatStokiForm();
     skladForm.Show();
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Shows the full product text for 5000 ms on hover.
  /// </summary>
  private void comboStoki_MouseEnter(object sender, EventArgs e)
  {
    toolTipComboStoki.Show(comboStoki.Text, comboStoki, 5000);
  }

  /// <summary>
  /// Sends a weight request to the scale. model from Libra.fennerel chooses protocol 1 or 2 and the
  /// request bytes, the port is opened if needed, and serPort_DataReceived parses the answer. Any
  /// other model sends nothing. F5 in the barcode box also runs it.
  /// </summary>
  private void buttonVezna_Click(object sender, EventArgs e)
  {
   try
   {
    if(model == "Втора цифра")
    {
     veznaModel = 1;
     byte[] Btx;
     if (!serPort.IsOpen)
     {
       serPort.Open();
     }
     Btx = new byte[8];

     Btx[0] = 0x00;
     Btx[1] = 0x00;
     Btx[2] = 0x02;
     Btx[3] = 0x00;
     Btx[4] = 0x00;
     Btx[5] = 0x00;
     Btx[6] = 0x00;
     Btx[7] = 0x00;

     serPort.Write(Btx, 0, (Btx.Length));
    }
    else if(model == "Трета цифра")
    {
     veznaModel = 2;
     byte[] Btx;
     if (!serPort.IsOpen)
     {
       serPort.Open();
     }
     Btx = new byte[1];
     Btx[0] = 0xaa;
     serPort.Write(Btx, 0, (Btx.Length));
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }
  
  private void KlientskaKartaToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    prodKlientskiForm kForm = new prodKlientskiForm();
    kForm.FormClosed += new FormClosedEventHandler(klientLoadKarta);
    kForm.Show();
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Releases the serial port when the form closes, whichever path opened it.
  /// </summary>
  private void ProdajbaFastForm_FormClosing(object sender, FormClosingEventArgs e)
  {
   if(serPort.IsOpen)
    serPort.Close();
  }
  
  /// <summary>
  /// Closing handler of ProdajbaStokiGroup. The chosen product text becomes the only comboStoki
  /// item and is selected, which loads its unit and price. It is added at once when auto-add is on
  /// and a unit got selected.
  /// </summary>
  private void treeFormClosed(object sender, EventArgs e)
  {
   try
   {
    comboStoki.Items.Clear();
    comboStoki.Items.Add( GlobalVars.Prodajbi.stokaTree);
    comboStoki.SelectedIndex = 0;

    if (comboStoki.SelectedIndex > -1 && comboMerniEd.SelectedIndex > -1 && checkDobavi.Checked) //Avtomatichno dobavqne 
    {
     buttonAdd_Click(null, null);
    }
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  private void grupiStokiToolStripMenuItem_Click(object sender, EventArgs e)
  {
   try
   {
    ProdajbaStokiGroup mForm = new ProdajbaStokiGroup();
    mForm.Show();
    mForm.FormClosed += new FormClosedEventHandler(treeFormClosed);
   }
   catch(Exception ex)
   {
    MessageBox.Show(ex.Message, "Търговска система", MessageBoxButtons.OK, MessageBoxIcon.Stop);
   }
  }

  /// <summary>
  /// Mirrors the checkbox into GlobalVars.Nomenclaturi.AutoAdd as '1' or '0'.
  /// </summary>
  private void checkDobavi_CheckedChanged(object sender, EventArgs e)
  {
   if(checkDobavi.CheckState == CheckState.Checked) GlobalVars.Nomenclaturi.AutoAdd = "1";
   else  GlobalVars.Nomenclaturi.AutoAdd = "0";
  }

  /// <summary>
  /// Selects the client whose key equals GlobalVars.Prodajbi.hipermarket.klientPK; without a match,
  /// the selection stays as it was.
  /// </summary>
  private void search_FormClosed(object sender, EventArgs e)
  {
   for(int i = 0; i < comboKontragent.Items.Count; i++)
   {
    if(DataManip.ConvertPK.StringToPK(comboKontragent.Items[i].ToString()) == GlobalVars.Prodajbi.hipermarket.klientPK)
    {
     comboKontragent.SelectedIndex = i;
     break;
    }
   }
  }

  private void btnKlient_Click(object sender, EventArgs e)
  {
   SearchKlient searchForm = new SearchKlient();
   searchForm.FormClosed += new FormClosedEventHandler(search_FormClosed);
   searchForm.ShowDialog(); // search_FormClosed selects the client picked in any way
  }

  private void textBox1_TextChanged(object sender, EventArgs e)
  {


  }

  #region Windows Form Designer generated code
  
  /// <summary>
  /// The column order here fixes the cell indexes used throughout: 0 product, 1 quantity, 2 unit, 3
  /// net unit price, 4 VAT %, 5 unit price with VAT, 6 currency, 7 TO %, 8 net total, 9 total with
  /// VAT, 10 net after TO, 11 with VAT after TO, 12 serial. comboStoki starts disabled, and serPort
  /// and the tooltip belong to components.
  /// </summary>
  void InitializeComponent()
  {
   this.components = new System.ComponentModel.Container();
   DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
   DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
   DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdajbaFastForm));
   this.menuStrip = new System.Windows.Forms.MenuStrip();
   this.tekushtaProdajbaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.newSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.loadSaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.doneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.undoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.spravkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.KlientskaKartaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.grupiStokiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.fakturiraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.IzdFakturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.FiscBonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.FiscOtchetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.KDizvestieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
   this.statusStrip = new System.Windows.Forms.StatusStrip();
   this.textNomer = new System.Windows.Forms.TextBox();
   this.labelNomer = new System.Windows.Forms.Label();
   this.dateTime = new System.Windows.Forms.DateTimePicker();
   this.comboKontragent = new System.Windows.Forms.ComboBox();
   this.comboMagazin = new System.Windows.Forms.ComboBox();
   this.comboSlujitel = new System.Windows.Forms.ComboBox();
   this.comboSklad = new System.Windows.Forms.ComboBox();
   this.comboRabMqsto = new System.Windows.Forms.ComboBox();
   this.labelDate = new System.Windows.Forms.Label();
   this.labelMagazin = new System.Windows.Forms.Label();
   this.labelSlujitel = new System.Windows.Forms.Label();
   this.labelSklad = new System.Windows.Forms.Label();
   this.labelRabMqsto = new System.Windows.Forms.Label();
   this.dataGridView = new System.Windows.Forms.DataGridView();
   this.stoka = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.Kolichestvo = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.merna_edinica = new System.Windows.Forms.DataGridViewComboBoxColumn();
   this.Ed_cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.DDS_procent = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.ed_cena_dds = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.valuta = new System.Windows.Forms.DataGridViewComboBoxColumn();
   this.TO = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.cena_dds = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.cena_TO = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.cena_dds_to = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
   this.panel = new System.Windows.Forms.Panel();
   this.labelDone = new System.Windows.Forms.Label();
   this.dateDeadLinePick = new System.Windows.Forms.DateTimePicker();
   this.labelDeadLine = new System.Windows.Forms.Label();
   this.labelValuta = new System.Windows.Forms.Label();
   this.comboObshtoValuta = new System.Windows.Forms.ComboBox();
   this.labelTotal = new System.Windows.Forms.Label();
   this.buttonPay = new System.Windows.Forms.Button();
   this.buttonSave = new System.Windows.Forms.Button();
   this.labelDDS = new System.Windows.Forms.Label();
   this.labelTO = new System.Windows.Forms.Label();
   this.textStoinostDDS = new System.Windows.Forms.TextBox();
   this.textTyrgOtstypka = new System.Windows.Forms.TextBox();
   this.label2 = new System.Windows.Forms.Label();
   this.labelCena = new System.Windows.Forms.Label();
   this.textSmetkaDDS = new System.Windows.Forms.TextBox();
   this.textSmetka = new System.Windows.Forms.TextBox();
   this.textKolichestvo = new System.Windows.Forms.TextBox();
   this.comboStoki = new System.Windows.Forms.ComboBox();
   this.comboMerniEd = new System.Windows.Forms.ComboBox();
   this.comboValuti = new System.Windows.Forms.ComboBox();
   this.textEdCena = new System.Windows.Forms.TextBox();
   this.textDDSprocent = new System.Windows.Forms.TextBox();
   this.textEd_cena_dds = new System.Windows.Forms.TextBox();
   this.textTO = new System.Windows.Forms.TextBox();
   this.con = new System.Data.Odbc.OdbcConnection();
   this.Command = new System.Data.Odbc.OdbcCommand();
   this.buttonAdd = new System.Windows.Forms.Button();
   this.buttonRemove = new System.Windows.Forms.Button();
   this.textBox1 = new System.Windows.Forms.TextBox();
   this.pictureBox1 = new System.Windows.Forms.PictureBox();
   this.groupBarkod = new System.Windows.Forms.GroupBox();
   this.checkDobavi = new System.Windows.Forms.CheckBox();
   this.serPort = new System.IO.Ports.SerialPort(this.components);
   this.textNalichni = new System.Windows.Forms.TextBox();
   this.buttonNalichni = new System.Windows.Forms.Button();
   this.toolTipComboStoki = new System.Windows.Forms.ToolTip(this.components);
   this.buttonVezna = new System.Windows.Forms.Button();
   this.btnKlient = new System.Windows.Forms.Button();
   this.menuStrip.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
   this.panel.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
   this.groupBarkod.SuspendLayout();
   this.SuspendLayout();
   // 
   // menuStrip
   // 
   this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.tekushtaProdajbaToolStripMenuItem,
    this.spravkiToolStripMenuItem,
    this.fakturiraneToolStripMenuItem});
   this.menuStrip.Location = new System.Drawing.Point(0, 0);
   this.menuStrip.Name = "menuStrip";
   this.menuStrip.Size = new System.Drawing.Size(784, 24);
   this.menuStrip.TabIndex = 0;
   this.menuStrip.Text = "menuStrip1";
   // 
   // tekushtaProdajbaToolStripMenuItem
   // 
   this.tekushtaProdajbaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.newSaleToolStripMenuItem,
    this.loadSaleToolStripMenuItem,
    this.doneToolStripMenuItem,
    this.undoneToolStripMenuItem,
    this.closeToolStripMenuItem});
   this.tekushtaProdajbaToolStripMenuItem.Name = "tekushtaProdajbaToolStripMenuItem";
   this.tekushtaProdajbaToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
   this.tekushtaProdajbaToolStripMenuItem.Text = "Продажба";
   // 
   // newSaleToolStripMenuItem
   // 
   this.newSaleToolStripMenuItem.Name = "newSaleToolStripMenuItem";
   this.newSaleToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
   this.newSaleToolStripMenuItem.Text = "Нова продажба";
   this.newSaleToolStripMenuItem.Click += new System.EventHandler(this.newSaleToolStripMenuItem_Click);
   // 
   // loadSaleToolStripMenuItem
   // 
   this.loadSaleToolStripMenuItem.Name = "loadSaleToolStripMenuItem";
   this.loadSaleToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
   this.loadSaleToolStripMenuItem.Text = "Зареди стара";
   this.loadSaleToolStripMenuItem.Click += new System.EventHandler(this.loadSaleToolStripMenuItem_Click);
   // 
   // doneToolStripMenuItem
   // 
   this.doneToolStripMenuItem.Name = "doneToolStripMenuItem";
   this.doneToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
   this.doneToolStripMenuItem.Text = "Приключи";
   this.doneToolStripMenuItem.Click += new System.EventHandler(this.doneToolStripMenuItem_Click);
   // 
   // undoneToolStripMenuItem
   // 
   this.undoneToolStripMenuItem.Name = "undoneToolStripMenuItem";
   this.undoneToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
   this.undoneToolStripMenuItem.Text = "Отключи";
   this.undoneToolStripMenuItem.Click += new System.EventHandler(this.undoneToolStripMenuItem_Click);
   // 
   // closeToolStripMenuItem
   // 
   this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
   this.closeToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
   this.closeToolStripMenuItem.Text = "Затвори";
   this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
   // 
   // spravkiToolStripMenuItem
   // 
   this.spravkiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.KlientskaKartaToolStripMenuItem,
    this.grupiStokiToolStripMenuItem});
   this.spravkiToolStripMenuItem.Name = "spravkiToolStripMenuItem";
   this.spravkiToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
   this.spravkiToolStripMenuItem.Text = "Справки";
   // 
   // KlientskaKartaToolStripMenuItem
   // 
   this.KlientskaKartaToolStripMenuItem.Name = "KlientskaKartaToolStripMenuItem";
   this.KlientskaKartaToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
   this.KlientskaKartaToolStripMenuItem.Text = "Клиентска карта";
   this.KlientskaKartaToolStripMenuItem.Click += new System.EventHandler(this.KlientskaKartaToolStripMenuItem_Click);
   // 
   // grupiStokiToolStripMenuItem
   // 
   this.grupiStokiToolStripMenuItem.Name = "grupiStokiToolStripMenuItem";
   this.grupiStokiToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
   this.grupiStokiToolStripMenuItem.Text = "Групи стоки";
   this.grupiStokiToolStripMenuItem.Click += new System.EventHandler(this.grupiStokiToolStripMenuItem_Click);
   // 
   // fakturiraneToolStripMenuItem
   // 
   this.fakturiraneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.IzdFakturaToolStripMenuItem,
    this.FiscBonToolStripMenuItem,
    this.FiscOtchetToolStripMenuItem,
    this.KDizvestieToolStripMenuItem,
    this.toolStripMenuItem1});
   this.fakturiraneToolStripMenuItem.Name = "fakturiraneToolStripMenuItem";
   this.fakturiraneToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
   this.fakturiraneToolStripMenuItem.Text = "Отпечатай";
   this.fakturiraneToolStripMenuItem.Visible = false;
   // 
   // IzdFakturaToolStripMenuItem
   // 
   this.IzdFakturaToolStripMenuItem.Name = "IzdFakturaToolStripMenuItem";
   this.IzdFakturaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
   this.IzdFakturaToolStripMenuItem.Text = "Данъчна фактура";
   this.IzdFakturaToolStripMenuItem.Click += new System.EventHandler(this.IzdFakturaToolStripMenuItem_Click);
   // 
   // FiscBonToolStripMenuItem
   // 
   this.FiscBonToolStripMenuItem.Name = "FiscBonToolStripMenuItem";
   this.FiscBonToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
   this.FiscBonToolStripMenuItem.Text = "Фискален бон по текущ. прод.";
   this.FiscBonToolStripMenuItem.Visible = false;
   this.FiscBonToolStripMenuItem.Click += new System.EventHandler(this.FiscBonToolStripMenuItem_Click);
   // 
   // FiscOtchetToolStripMenuItem
   // 
   this.FiscOtchetToolStripMenuItem.Name = "FiscOtchetToolStripMenuItem";
   this.FiscOtchetToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
   this.FiscOtchetToolStripMenuItem.Text = "Фискален отчет";
   this.FiscOtchetToolStripMenuItem.Click += new System.EventHandler(this.FiscOtchetToolStripMenuItem_Click);
   // 
   // KDizvestieToolStripMenuItem
   // 
   this.KDizvestieToolStripMenuItem.Name = "KDizvestieToolStripMenuItem";
   this.KDizvestieToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
   this.KDizvestieToolStripMenuItem.Text = "Кредитно/Дебитно известие";
   // 
   // toolStripMenuItem1
   // 
   this.toolStripMenuItem1.Name = "toolStripMenuItem1";
   this.toolStripMenuItem1.Size = new System.Drawing.Size(242, 22);
   this.toolStripMenuItem1.Text = "Стокова разписка";
   this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
   // 
   // statusStrip
   // 
   this.statusStrip.Location = new System.Drawing.Point(0, 542);
   this.statusStrip.Name = "statusStrip";
   this.statusStrip.Size = new System.Drawing.Size(784, 22);
   this.statusStrip.TabIndex = 1;
   this.statusStrip.Text = "statusStrip1";
   // 
   // textNomer
   // 
   this.textNomer.Location = new System.Drawing.Point(12, 41);
   this.textNomer.Name = "textNomer";
   this.textNomer.ReadOnly = true;
   this.textNomer.Size = new System.Drawing.Size(45, 20);
   this.textNomer.TabIndex = 1;
   // 
   // labelNomer
   // 
   this.labelNomer.AutoSize = true;
   this.labelNomer.Location = new System.Drawing.Point(9, 25);
   this.labelNomer.Name = "labelNomer";
   this.labelNomer.Size = new System.Drawing.Size(41, 13);
   this.labelNomer.TabIndex = 16;
   this.labelNomer.Text = "Номер";
   // 
   // dateTime
   // 
   this.dateTime.Location = new System.Drawing.Point(78, 40);
   this.dateTime.Name = "dateTime";
   this.dateTime.Size = new System.Drawing.Size(147, 20);
   this.dateTime.TabIndex = 1;
   // 
   // comboKontragent
   // 
   this.comboKontragent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboKontragent.FormattingEnabled = true;
   this.comboKontragent.Location = new System.Drawing.Point(78, 67);
   this.comboKontragent.Name = "comboKontragent";
   this.comboKontragent.Size = new System.Drawing.Size(147, 21);
   this.comboKontragent.TabIndex = 2;
   this.comboKontragent.SelectedIndexChanged += new System.EventHandler(this.comboKontragent_SelectedIndexChanged);
   // 
   // comboMagazin
   // 
   this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboMagazin.FormattingEnabled = true;
   this.comboMagazin.Location = new System.Drawing.Point(300, 39);
   this.comboMagazin.Name = "comboMagazin";
   this.comboMagazin.Size = new System.Drawing.Size(142, 21);
   this.comboMagazin.TabIndex = 3;
   this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
   // 
   // comboSlujitel
   // 
   this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboSlujitel.FormattingEnabled = true;
   this.comboSlujitel.Location = new System.Drawing.Point(300, 67);
   this.comboSlujitel.Name = "comboSlujitel";
   this.comboSlujitel.Size = new System.Drawing.Size(142, 21);
   this.comboSlujitel.TabIndex = 4;
   this.comboSlujitel.SelectedIndexChanged += new System.EventHandler(this.comboSlujitel_SelectedIndexChanged);
   // 
   // comboSklad
   // 
   this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboSklad.FormattingEnabled = true;
   this.comboSklad.Location = new System.Drawing.Point(539, 39);
   this.comboSklad.Name = "comboSklad";
   this.comboSklad.Size = new System.Drawing.Size(121, 21);
   this.comboSklad.TabIndex = 5;
   this.comboSklad.SelectedIndexChanged += new System.EventHandler(this.comboSklad_SelectedIndexChanged);
   // 
   // comboRabMqsto
   // 
   this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboRabMqsto.FormattingEnabled = true;
   this.comboRabMqsto.Location = new System.Drawing.Point(539, 67);
   this.comboRabMqsto.Name = "comboRabMqsto";
   this.comboRabMqsto.Size = new System.Drawing.Size(121, 21);
   this.comboRabMqsto.TabIndex = 6;
   this.comboRabMqsto.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
   // 
   // labelDate
   // 
   this.labelDate.AutoSize = true;
   this.labelDate.Location = new System.Drawing.Point(75, 25);
   this.labelDate.Name = "labelDate";
   this.labelDate.Size = new System.Drawing.Size(33, 13);
   this.labelDate.TabIndex = 11;
   this.labelDate.Text = "Дата";
   // 
   // labelMagazin
   // 
   this.labelMagazin.AutoSize = true;
   this.labelMagazin.Location = new System.Drawing.Point(243, 44);
   this.labelMagazin.Name = "labelMagazin";
   this.labelMagazin.Size = new System.Drawing.Size(51, 13);
   this.labelMagazin.TabIndex = 12;
   this.labelMagazin.Text = "Магазин";
   // 
   // labelSlujitel
   // 
   this.labelSlujitel.AutoSize = true;
   this.labelSlujitel.Location = new System.Drawing.Point(238, 70);
   this.labelSlujitel.Name = "labelSlujitel";
   this.labelSlujitel.Size = new System.Drawing.Size(56, 13);
   this.labelSlujitel.TabIndex = 13;
   this.labelSlujitel.Text = "Служител";
   // 
   // labelSklad
   // 
   this.labelSklad.AutoSize = true;
   this.labelSklad.Location = new System.Drawing.Point(495, 44);
   this.labelSklad.Name = "labelSklad";
   this.labelSklad.Size = new System.Drawing.Size(38, 13);
   this.labelSklad.TabIndex = 14;
   this.labelSklad.Text = "Склад";
   // 
   // labelRabMqsto
   // 
   this.labelRabMqsto.AutoSize = true;
   this.labelRabMqsto.Location = new System.Drawing.Point(450, 70);
   this.labelRabMqsto.Name = "labelRabMqsto";
   this.labelRabMqsto.Size = new System.Drawing.Size(83, 13);
   this.labelRabMqsto.TabIndex = 15;
   this.labelRabMqsto.Text = "Работно място";
   // 
   // dataGridView
   // 
   this.dataGridView.AllowUserToAddRows = false;
   this.dataGridView.AllowUserToDeleteRows = false;
   this.dataGridView.AllowUserToResizeRows = false;
   dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
   dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
   dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
   dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
   dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
   dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
   this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
   this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
   this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
    this.stoka,
    this.Kolichestvo,
    this.merna_edinica,
    this.Ed_cena,
    this.DDS_procent,
    this.ed_cena_dds,
    this.valuta,
    this.TO,
    this.cena,
    this.cena_dds,
    this.cena_TO,
    this.cena_dds_to,
    this.SerialNumber});
   dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
   dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
   dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
   dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
   dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
   dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
   this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
   this.dataGridView.Location = new System.Drawing.Point(0, 131);
   this.dataGridView.Name = "dataGridView";
   dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
   dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
   dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
   dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
   dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
   dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
   this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
   this.dataGridView.Size = new System.Drawing.Size(784, 320);
   this.dataGridView.TabIndex = 19;
   this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
   // 
   // stoka
   // 
   this.stoka.HeaderText = "Стоки";
   this.stoka.Name = "stoka";
   // 
   // Kolichestvo
   // 
   this.Kolichestvo.HeaderText = "Кол.";
   this.Kolichestvo.Name = "Kolichestvo";
   this.Kolichestvo.Width = 35;
   // 
   // merna_edinica
   // 
   this.merna_edinica.HeaderText = "Мерна ед.";
   this.merna_edinica.Name = "merna_edinica";
   this.merna_edinica.Resizable = System.Windows.Forms.DataGridViewTriState.True;
   this.merna_edinica.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
   this.merna_edinica.Width = 50;
   // 
   // Ed_cena
   // 
   this.Ed_cena.HeaderText = "Ед. цена без ДДС";
   this.Ed_cena.Name = "Ed_cena";
   // 
   // DDS_procent
   // 
   this.DDS_procent.HeaderText = "ДДС%";
   this.DDS_procent.Name = "DDS_procent";
   this.DDS_procent.Width = 45;
   // 
   // ed_cena_dds
   // 
   this.ed_cena_dds.HeaderText = "Ед. цена с ДДС";
   this.ed_cena_dds.Name = "ed_cena_dds";
   // 
   // valuta
   // 
   this.valuta.HeaderText = "Валута";
   this.valuta.Name = "valuta";
   this.valuta.Resizable = System.Windows.Forms.DataGridViewTriState.True;
   this.valuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
   this.valuta.Width = 50;
   // 
   // TO
   // 
   this.TO.HeaderText = "ТО%";
   this.TO.Name = "TO";
   this.TO.Width = 35;
   // 
   // cena
   // 
   this.cena.HeaderText = "Цена";
   this.cena.Name = "cena";
   // 
   // cena_dds
   // 
   this.cena_dds.HeaderText = "Цена с ДДС";
   this.cena_dds.Name = "cena_dds";
   // 
   // cena_TO
   // 
   this.cena_TO.HeaderText = "Цена с ТО";
   this.cena_TO.Name = "cena_TO";
   // 
   // cena_dds_to
   // 
   this.cena_dds_to.HeaderText = "Цена с ДДС и ТО";
   this.cena_dds_to.Name = "cena_dds_to";
   // 
   // SerialNumber
   // 
   this.SerialNumber.HeaderText = "Сериен номер";
   this.SerialNumber.MaxInputLength = 30;
   this.SerialNumber.Name = "SerialNumber";
   // 
   // panel
   // 
   this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
   this.panel.Controls.Add(this.labelDone);
   this.panel.Controls.Add(this.dateDeadLinePick);
   this.panel.Controls.Add(this.labelDeadLine);
   this.panel.Controls.Add(this.labelValuta);
   this.panel.Controls.Add(this.comboObshtoValuta);
   this.panel.Controls.Add(this.labelTotal);
   this.panel.Controls.Add(this.buttonPay);
   this.panel.Controls.Add(this.buttonSave);
   this.panel.Controls.Add(this.labelDDS);
   this.panel.Controls.Add(this.labelTO);
   this.panel.Controls.Add(this.textStoinostDDS);
   this.panel.Controls.Add(this.textTyrgOtstypka);
   this.panel.Controls.Add(this.label2);
   this.panel.Controls.Add(this.labelCena);
   this.panel.Controls.Add(this.textSmetkaDDS);
   this.panel.Controls.Add(this.textSmetka);
   this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
   this.panel.Location = new System.Drawing.Point(0, 451);
   this.panel.Name = "panel";
   this.panel.Size = new System.Drawing.Size(784, 91);
   this.panel.TabIndex = 17;
   // 
   // labelDone
   // 
   this.labelDone.AutoSize = true;
   this.labelDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   this.labelDone.Location = new System.Drawing.Point(498, 16);
   this.labelDone.Name = "labelDone";
   this.labelDone.Size = new System.Drawing.Size(142, 24);
   this.labelDone.TabIndex = 26;
   this.labelDone.Text = "Неприключена";
   // 
   // dateDeadLinePick
   // 
   this.dateDeadLinePick.Location = new System.Drawing.Point(395, 21);
   this.dateDeadLinePick.Name = "dateDeadLinePick";
   this.dateDeadLinePick.Size = new System.Drawing.Size(91, 20);
   this.dateDeadLinePick.TabIndex = 20;
   // 
   // labelDeadLine
   // 
   this.labelDeadLine.AutoSize = true;
   this.labelDeadLine.Location = new System.Drawing.Point(392, 6);
   this.labelDeadLine.Name = "labelDeadLine";
   this.labelDeadLine.Size = new System.Drawing.Size(95, 13);
   this.labelDeadLine.TabIndex = 13;
   this.labelDeadLine.Text = "Срок за плащане";
   // 
   // labelValuta
   // 
   this.labelValuta.AutoSize = true;
   this.labelValuta.Location = new System.Drawing.Point(322, 6);
   this.labelValuta.Name = "labelValuta";
   this.labelValuta.Size = new System.Drawing.Size(42, 13);
   this.labelValuta.TabIndex = 12;
   this.labelValuta.Text = "Валута";
   // 
   // comboObshtoValuta
   // 
   this.comboObshtoValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboObshtoValuta.FormattingEnabled = true;
   this.comboObshtoValuta.Location = new System.Drawing.Point(325, 21);
   this.comboObshtoValuta.Name = "comboObshtoValuta";
   this.comboObshtoValuta.Size = new System.Drawing.Size(45, 21);
   this.comboObshtoValuta.TabIndex = 19;
   this.comboObshtoValuta.SelectedIndexChanged += new System.EventHandler(this.comboObshtoValuta_SelectedIndexChanged);
   // 
   // labelTotal
   // 
   this.labelTotal.AutoSize = true;
   this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
   this.labelTotal.Location = new System.Drawing.Point(390, 52);
   this.labelTotal.Name = "labelTotal";
   this.labelTotal.Size = new System.Drawing.Size(80, 29);
   this.labelTotal.TabIndex = 10;
   this.labelTotal.Text = "Общо";
   // 
   // buttonPay
   // 
   this.buttonPay.Image = global::EvteLin.Properties.Resources.money4;
   this.buttonPay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
   this.buttonPay.Location = new System.Drawing.Point(646, 48);
   this.buttonPay.Name = "buttonPay";
   this.buttonPay.Size = new System.Drawing.Size(126, 33);
   this.buttonPay.TabIndex = 22;
   this.buttonPay.Text = "Плащане      ";
   this.buttonPay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
   this.buttonPay.UseVisualStyleBackColor = true;
   this.buttonPay.Click += new System.EventHandler(this.buttonPay_Click);
   // 
   // buttonSave
   // 
   this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
   this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
   this.buttonSave.Location = new System.Drawing.Point(646, 9);
   this.buttonSave.Name = "buttonSave";
   this.buttonSave.Size = new System.Drawing.Size(126, 33);
   this.buttonSave.TabIndex = 21;
   this.buttonSave.Text = "Запази         ";
   this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
   this.buttonSave.UseVisualStyleBackColor = true;
   this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
   // 
   // labelDDS
   // 
   this.labelDDS.AutoSize = true;
   this.labelDDS.Location = new System.Drawing.Point(162, 45);
   this.labelDDS.Name = "labelDDS";
   this.labelDDS.Size = new System.Drawing.Size(32, 13);
   this.labelDDS.TabIndex = 7;
   this.labelDDS.Text = "ДДС";
   // 
   // labelTO
   // 
   this.labelTO.AutoSize = true;
   this.labelTO.Location = new System.Drawing.Point(162, 6);
   this.labelTO.Name = "labelTO";
   this.labelTO.Size = new System.Drawing.Size(112, 13);
   this.labelTO.TabIndex = 6;
   this.labelTO.Text = "Търговска отстъпка";
   // 
   // textStoinostDDS
   // 
   this.textStoinostDDS.Location = new System.Drawing.Point(165, 61);
   this.textStoinostDDS.Name = "textStoinostDDS";
   this.textStoinostDDS.ReadOnly = true;
   this.textStoinostDDS.Size = new System.Drawing.Size(138, 20);
   this.textStoinostDDS.TabIndex = 5;
   // 
   // textTyrgOtstypka
   // 
   this.textTyrgOtstypka.Location = new System.Drawing.Point(165, 22);
   this.textTyrgOtstypka.Name = "textTyrgOtstypka";
   this.textTyrgOtstypka.ReadOnly = true;
   this.textTyrgOtstypka.Size = new System.Drawing.Size(138, 20);
   this.textTyrgOtstypka.TabIndex = 4;
   // 
   // label2
   // 
   this.label2.AutoSize = true;
   this.label2.Location = new System.Drawing.Point(6, 45);
   this.label2.Name = "label2";
   this.label2.Size = new System.Drawing.Size(70, 13);
   this.label2.TabIndex = 3;
   this.label2.Text = "Цена с ДДС";
   // 
   // labelCena
   // 
   this.labelCena.AutoSize = true;
   this.labelCena.Location = new System.Drawing.Point(6, 6);
   this.labelCena.Name = "labelCena";
   this.labelCena.Size = new System.Drawing.Size(82, 13);
   this.labelCena.TabIndex = 2;
   this.labelCena.Text = "Цена без ДДС";
   // 
   // textSmetkaDDS
   // 
   this.textSmetkaDDS.Location = new System.Drawing.Point(9, 61);
   this.textSmetkaDDS.Name = "textSmetkaDDS";
   this.textSmetkaDDS.ReadOnly = true;
   this.textSmetkaDDS.Size = new System.Drawing.Size(138, 20);
   this.textSmetkaDDS.TabIndex = 1;
   // 
   // textSmetka
   // 
   this.textSmetka.Location = new System.Drawing.Point(9, 22);
   this.textSmetka.Name = "textSmetka";
   this.textSmetka.ReadOnly = true;
   this.textSmetka.Size = new System.Drawing.Size(138, 20);
   this.textSmetka.TabIndex = 0;
   // 
   // textKolichestvo
   // 
   this.textKolichestvo.Location = new System.Drawing.Point(140, 104);
   this.textKolichestvo.MaxLength = 15;
   this.textKolichestvo.Name = "textKolichestvo";
   this.textKolichestvo.Size = new System.Drawing.Size(35, 20);
   this.textKolichestvo.TabIndex = 10;
   this.textKolichestvo.Text = "1";
   this.textKolichestvo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   // 
   // comboStoki
   // 
   this.comboStoki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboStoki.DropDownWidth = 300;
   this.comboStoki.Enabled = false;
   this.comboStoki.FormattingEnabled = true;
   this.comboStoki.Location = new System.Drawing.Point(10, 104);
   this.comboStoki.Name = "comboStoki";
   this.comboStoki.Size = new System.Drawing.Size(129, 21);
   this.comboStoki.TabIndex = 9;
   this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
   this.comboStoki.MouseEnter += new System.EventHandler(this.comboStoki_MouseEnter);
   // 
   // comboMerniEd
   // 
   this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboMerniEd.FormattingEnabled = true;
   this.comboMerniEd.Location = new System.Drawing.Point(176, 104);
   this.comboMerniEd.Name = "comboMerniEd";
   this.comboMerniEd.Size = new System.Drawing.Size(49, 21);
   this.comboMerniEd.TabIndex = 11;
   this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.comboMerniEd_SelectedIndexChanged);
   // 
   // comboValuti
   // 
   this.comboValuti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.comboValuti.FormattingEnabled = true;
   this.comboValuti.Location = new System.Drawing.Point(472, 104);
   this.comboValuti.Name = "comboValuti";
   this.comboValuti.Size = new System.Drawing.Size(48, 21);
   this.comboValuti.TabIndex = 15;
   // 
   // textEdCena
   // 
   this.textEdCena.Location = new System.Drawing.Point(226, 104);
   this.textEdCena.MaxLength = 15;
   this.textEdCena.Name = "textEdCena";
   this.textEdCena.Size = new System.Drawing.Size(100, 20);
   this.textEdCena.TabIndex = 12;
   this.textEdCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   // 
   // textDDSprocent
   // 
   this.textDDSprocent.Location = new System.Drawing.Point(326, 104);
   this.textDDSprocent.MaxLength = 7;
   this.textDDSprocent.Name = "textDDSprocent";
   this.textDDSprocent.Size = new System.Drawing.Size(45, 20);
   this.textDDSprocent.TabIndex = 13;
   this.textDDSprocent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   // 
   // textEd_cena_dds
   // 
   this.textEd_cena_dds.Location = new System.Drawing.Point(372, 104);
   this.textEd_cena_dds.Name = "textEd_cena_dds";
   this.textEd_cena_dds.Size = new System.Drawing.Size(99, 20);
   this.textEd_cena_dds.TabIndex = 14;
   this.textEd_cena_dds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   // 
   // textTO
   // 
   this.textTO.Location = new System.Drawing.Point(521, 104);
   this.textTO.MaxLength = 7;
   this.textTO.Name = "textTO";
   this.textTO.Size = new System.Drawing.Size(34, 20);
   this.textTO.TabIndex = 16;
   this.textTO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   // 
   // Command
   // 
   this.Command.Connection = this.con;
   // 
   // buttonAdd
   // 
   this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
   this.buttonAdd.Location = new System.Drawing.Point(556, 98);
   this.buttonAdd.Name = "buttonAdd";
   this.buttonAdd.Size = new System.Drawing.Size(27, 27);
   this.buttonAdd.TabIndex = 17;
   this.buttonAdd.UseVisualStyleBackColor = true;
   this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
   // 
   // buttonRemove
   // 
   this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
   this.buttonRemove.Location = new System.Drawing.Point(589, 98);
   this.buttonRemove.Name = "buttonRemove";
   this.buttonRemove.Size = new System.Drawing.Size(27, 27);
   this.buttonRemove.TabIndex = 18;
   this.buttonRemove.UseVisualStyleBackColor = true;
   this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
   // 
   // textBox1
   // 
   this.textBox1.Location = new System.Drawing.Point(6, 16);
   this.textBox1.Name = "textBox1";
   this.textBox1.Size = new System.Drawing.Size(84, 20);
   this.textBox1.TabIndex = 8;
   this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
   this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
   this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
   // 
   // pictureBox1
   // 
   this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
   this.pictureBox1.Location = new System.Drawing.Point(9, 39);
   this.pictureBox1.Name = "pictureBox1";
   this.pictureBox1.Size = new System.Drawing.Size(80, 10);
   this.pictureBox1.TabIndex = 25;
   this.pictureBox1.TabStop = false;
   // 
   // groupBarkod
   // 
   this.groupBarkod.Controls.Add(this.checkDobavi);
   this.groupBarkod.Controls.Add(this.pictureBox1);
   this.groupBarkod.Controls.Add(this.textBox1);
   this.groupBarkod.Location = new System.Drawing.Point(676, 27);
   this.groupBarkod.Name = "groupBarkod";
   this.groupBarkod.Size = new System.Drawing.Size(97, 70);
   this.groupBarkod.TabIndex = 0;
   this.groupBarkod.TabStop = false;
   this.groupBarkod.Text = "Баркод/Име";
   // 
   // checkDobavi
   // 
   this.checkDobavi.AutoSize = true;
   this.checkDobavi.Checked = true;
   this.checkDobavi.CheckState = System.Windows.Forms.CheckState.Checked;
   this.checkDobavi.Location = new System.Drawing.Point(4, 48);
   this.checkDobavi.Name = "checkDobavi";
   this.checkDobavi.Size = new System.Drawing.Size(92, 17);
   this.checkDobavi.TabIndex = 7;
   this.checkDobavi.Text = "Авто. добави";
   this.checkDobavi.UseVisualStyleBackColor = true;
   this.checkDobavi.CheckedChanged += new System.EventHandler(this.checkDobavi_CheckedChanged);
   // 
   // serPort
   // 
   this.serPort.ReadTimeout = 5000;
   this.serPort.WriteTimeout = 5000;
   this.serPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serPort_DataReceived);
   // 
   // textNalichni
   // 
   this.textNalichni.BackColor = System.Drawing.Color.LightCyan;
   this.textNalichni.Location = new System.Drawing.Point(706, 103);
   this.textNalichni.MaxLength = 20;
   this.textNalichni.Name = "textNalichni";
   this.textNalichni.ReadOnly = true;
   this.textNalichni.Size = new System.Drawing.Size(68, 20);
   this.textNalichni.TabIndex = 20;
   this.textNalichni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   // 
   // buttonNalichni
   // 
   this.buttonNalichni.Location = new System.Drawing.Point(642, 102);
   this.buttonNalichni.Name = "buttonNalichni";
   this.buttonNalichni.Size = new System.Drawing.Size(58, 21);
   this.buttonNalichni.TabIndex = 21;
   this.buttonNalichni.Text = "Налични";
   this.buttonNalichni.UseVisualStyleBackColor = true;
   this.buttonNalichni.Click += new System.EventHandler(this.buttonNalichni_Click);
   // 
   // toolTipComboStoki
   // 
   this.toolTipComboStoki.ShowAlways = true;
   this.toolTipComboStoki.UseFading = false;
   // 
   // buttonVezna
   // 
   this.buttonVezna.Location = new System.Drawing.Point(140, 94);
   this.buttonVezna.Name = "buttonVezna";
   this.buttonVezna.Size = new System.Drawing.Size(35, 10);
   this.buttonVezna.TabIndex = 22;
   this.buttonVezna.UseVisualStyleBackColor = true;
   this.buttonVezna.Click += new System.EventHandler(this.buttonVezna_Click);
   // 
   // btnKlient
   // 
   this.btnKlient.Location = new System.Drawing.Point(12, 65);
   this.btnKlient.Name = "btnKlient";
   this.btnKlient.Size = new System.Drawing.Size(60, 23);
   this.btnKlient.TabIndex = 23;
   this.btnKlient.Text = "Клиент";
   this.btnKlient.UseVisualStyleBackColor = true;
   this.btnKlient.Click += new System.EventHandler(this.btnKlient_Click);
   // 
   // ProdajbaFastForm
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.AutoScroll = true;
   this.BackColor = System.Drawing.SystemColors.Control;
   this.ClientSize = new System.Drawing.Size(784, 564);
   this.Controls.Add(this.btnKlient);
   this.Controls.Add(this.buttonVezna);
   this.Controls.Add(this.buttonNalichni);
   this.Controls.Add(this.textNalichni);
   this.Controls.Add(this.groupBarkod);
   this.Controls.Add(this.buttonRemove);
   this.Controls.Add(this.buttonAdd);
   this.Controls.Add(this.textTO);
   this.Controls.Add(this.textEd_cena_dds);
   this.Controls.Add(this.textDDSprocent);
   this.Controls.Add(this.textEdCena);
   this.Controls.Add(this.comboValuti);
   this.Controls.Add(this.comboMerniEd);
   this.Controls.Add(this.comboStoki);
   this.Controls.Add(this.textKolichestvo);
   this.Controls.Add(this.panel);
   this.Controls.Add(this.dataGridView);
   this.Controls.Add(this.labelRabMqsto);
   this.Controls.Add(this.labelSklad);
   this.Controls.Add(this.labelSlujitel);
   this.Controls.Add(this.labelMagazin);
   this.Controls.Add(this.labelDate);
   this.Controls.Add(this.comboRabMqsto);
   this.Controls.Add(this.comboSklad);
   this.Controls.Add(this.comboSlujitel);
   this.Controls.Add(this.comboMagazin);
   this.Controls.Add(this.comboKontragent);
   this.Controls.Add(this.dateTime);
   this.Controls.Add(this.labelNomer);
   this.Controls.Add(this.textNomer);
   this.Controls.Add(this.statusStrip);
   this.Controls.Add(this.menuStrip);
   this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
   this.MainMenuStrip = this.menuStrip;
   this.Name = "ProdajbaFastForm";
   this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProdajbaFastForm_FormClosing);
   this.Load += new System.EventHandler(this.ProdajbaFastForm_Load);
   this.SizeChanged += new System.EventHandler(this.ProdajbaFastForm_SizeChanged);
   this.menuStrip.ResumeLayout(false);
   this.menuStrip.PerformLayout();
   ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
   this.panel.ResumeLayout(false);
   this.panel.PerformLayout();
   ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
   this.groupBarkod.ResumeLayout(false);
   this.groupBarkod.PerformLayout();
   this.ResumeLayout(false);
   this.PerformLayout();

  }
  
  #endregion

 }
}
