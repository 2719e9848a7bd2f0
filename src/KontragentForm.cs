/*
 * Maintains business partners in a Windows Forms screen over ODBC, where each partner is stored as
 * a kontragenti row with a linked FIRMI row and MOL_KONTR row. The report tab builds a filtered
 * query and shows the result in a grid. Load copies the selected partner, its firm, its contacts,
 * its offices and their phones into the entry tab and the 50-slot struct arrays, and sets nov_star
 * to 2 so that Save updates instead of inserting. New clears the fields and arrays and returns to
 * insert mode 1, and Delete marks the selected row's partner as deleted. The partner kind, firm
 * kind and payment method are stored as list position plus one, so the item order filled in Load
 * must match the key order in the database.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace EvteLin
{
    public class KontragentForm : Form
    {
        private StatusStrip statusStrip1;
        private OdbcCommand odbcSelectCommand1;
        private OdbcCommand odbcInsertCommand1;
        private OdbcCommand odbcUpdateCommand1;
        private OdbcCommand odbcDeleteCommand1;
        private OdbcDataAdapter DA;
        private OdbcConnection con;
        private TabPage tabMainInfo;
        private GroupBox groupBox2;
        private Button button2;
        private Label label32;
        private ComboBox comboNachin;
        private TextBox textFirmaSedGrad;
        private Label labelFirmGrad;
        private TextBox txtMol;
        private Label labelFirmaSobstvenik;
        private TextBox textFirmaSedAdres;
        private Label labelFirmaSedalishte;
        private TextBox textDDSnomer;
        private Label labelFirmaDDSnomer;
        private TextBox textFirmaBulstat;
        private Label labelFirmaBulstat;
        private ComboBox comboFirmaVid;
        private Label labelFirmaVid;
        private TextBox textFirmaIme;
        private Label labelFirmaIme;
        private GroupBox groupBox1;
        private Label label31;
        private Label label23;
        private TextBox textKontrKomentar;
        private ComboBox comboVidKontr;
        private ComboBox comboKontrIme;
        private TextBox textKontrPoshta;
        private TextBox textEMail;
        private Label labelMail;
        private Label labelAdres;
        private Label labelVid;
        private Label labelIme;
        private PictureBox pictureBox1;
        private TabPage Spravka;
        private Button buttonDelete;
        private Button buttonNov;
        private Button buttonZaredi;
        private DataGridView dataGridView1;
        private GroupBox groupBox6;
        private Button buttonMake;
        private ComboBox comboFVidFirma;
        private Label label30;
        private Label label29;
        private TextBox textFFirma;
        private Label label28;
        private ComboBox comboFVidKontr;
        private TextBox textFNomerDDS;
        private Label label27;
        private TextBox textFBulstat;
        private Label label26;
        private Label label25;
        private TextBox textFKontrIme;
        private RadioButton radioLica;
        private RadioButton radioKontr;
        private TabControl tabMain;
        private ComboBox comboVid;
        private int loadTelOfisi;
        private int loadTelLica;
        /// <summary>
        /// Save mode read by button2_Click: 1 inserts a new partner and 2 updates the partner in
        /// kontrPK. buttonZaredi_Click sets it to 0 for a moment to find out whether the user
        /// confirmed the reset.
        /// </summary>
        private int nov_star = 1;
        /// <summary>
        /// Primary key of the partner loaded by buttonZaredi_Click. The update path and the
        /// delete-row match in buttonDelete_Click rely on it while nov_star is 2.
        /// </summary>
        private long kontrPK;
        private int lica_za_vryzka = -1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used-entry counters for the four arrays below. Each array has 50 slots, and the counter
        /// tells how many slots from the front hold loaded rows. buttonNov_Click zeroes all four
        /// counters and replaces the arrays at the same time.
        /// </summary>
        private int structLicaIndex=0;
        private int structOfisiIndex=0;
        private int sttuctTelLicaIndex=0;
        private int structTelOfisiIndex=0;

        /// <summary>
        /// In-memory copy of one contact person of the loaded partner, filled from lica_za_vryzka
        /// by buttonZaredi_Click.
        /// </summary>
        private struct LicaZaVryzka
        {
            public long pk;
            public string mime;
            public string bime;
            public string fime;
            public string nickname;
            public string egn;
            public string dlyjnost;
            public string vryzka_S_nas;
            public string adresJivee;
            public string grad;
            public string adresRabota;
            public string obrazovanie;
            public string mail;
            public string email;
            public bool mpsB;
            public bool mpsC;
            public bool mpsD;
            public string komentar; 
            public string dopInfo;
            public void AddLice()
            {
            }
        }
        /// <summary>
        /// Fixed 50-slot buffer. Only the first structLicaIndex entries are meaningful; later slots
        /// hold defaults or leftovers that deletoRowLica shifted past.
        /// </summary>
        private LicaZaVryzka[] Lica = new LicaZaVryzka[50];
        /// <summary>
        /// One office of the loaded partner, read from ofisi_kontragenti. The aktiven field is cast
        /// from the reader as a short.
        /// </summary>
        private struct Ofisi
        {
            public long pk;
            public string adres;
            public string grad;
            public string otgovornici;
            public string prednaznachenie;
            public string otkritNaDate;
            public short aktiven;
        }
        private Ofisi[] StrucOfisi = new Ofisi[50];
        /// <summary>
        /// One phone of a contact person. liceNomer holds that contact's pk from lica_za_vryzka,
        /// which is what ties the phone to its contact.
        /// </summary>
        private struct TelLica
        {
            public long liceNomer;
            public string nomer;
            public string TelOperator;
            public string grad;
            public string dyrjava;
        }
        private TelLica[] TelefoniLica = new TelLica[50];

        /// <summary>
        /// One office phone. buttonZaredi_Click fills only TelOperator of this struct.
        /// </summary>
        private struct StrucTelOfisi
        {
            public int ofisNomer;
            public string nomer;
            public string TelOperator;
            public string otgovornik;
        }
        private StrucTelOfisi[] TelOfisi = new StrucTelOfisi[50];

        public KontragentForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Doubles every single quote so that the text can sit inside a '...' SQL literal, e.g.
        /// it's becomes it''s. A null input stays null, and string concatenation then inserts
        /// nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the designer layout. Spravka is added to tabMain before tabMainInfo, so tab index
        /// 0 is the report and tab index 1 is the entry form. DA is wired to the four ODBC
        /// commands, and buttonMake_Click later sets the select text and connection. comboVid is
        /// left editable, unlike the other combos, so a group name can be typed and added through
        /// comboVid_KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KontragentForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.DA = new System.Data.Odbc.OdbcDataAdapter();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.tabMainInfo = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.comboNachin = new System.Windows.Forms.ComboBox();
            this.textFirmaSedGrad = new System.Windows.Forms.TextBox();
            this.labelFirmGrad = new System.Windows.Forms.Label();
            this.txtMol = new System.Windows.Forms.TextBox();
            this.labelFirmaSobstvenik = new System.Windows.Forms.Label();
            this.textFirmaSedAdres = new System.Windows.Forms.TextBox();
            this.labelFirmaSedalishte = new System.Windows.Forms.Label();
            this.textDDSnomer = new System.Windows.Forms.TextBox();
            this.labelFirmaDDSnomer = new System.Windows.Forms.Label();
            this.textFirmaBulstat = new System.Windows.Forms.TextBox();
            this.labelFirmaBulstat = new System.Windows.Forms.Label();
            this.comboFirmaVid = new System.Windows.Forms.ComboBox();
            this.labelFirmaVid = new System.Windows.Forms.Label();
            this.textFirmaIme = new System.Windows.Forms.TextBox();
            this.labelFirmaIme = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboVid = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textKontrKomentar = new System.Windows.Forms.TextBox();
            this.comboVidKontr = new System.Windows.Forms.ComboBox();
            this.comboKontrIme = new System.Windows.Forms.ComboBox();
            this.textKontrPoshta = new System.Windows.Forms.TextBox();
            this.textEMail = new System.Windows.Forms.TextBox();
            this.labelMail = new System.Windows.Forms.Label();
            this.labelAdres = new System.Windows.Forms.Label();
            this.labelVid = new System.Windows.Forms.Label();
            this.labelIme = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Spravka = new System.Windows.Forms.TabPage();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNov = new System.Windows.Forms.Button();
            this.buttonZaredi = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.buttonMake = new System.Windows.Forms.Button();
            this.comboFVidFirma = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.textFFirma = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.comboFVidKontr = new System.Windows.Forms.ComboBox();
            this.textFNomerDDS = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textFBulstat = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.textFKontrIme = new System.Windows.Forms.TextBox();
            this.radioLica = new System.Windows.Forms.RadioButton();
            this.radioKontr = new System.Windows.Forms.RadioButton();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabMainInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.Spravka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 422);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // DA
            // 
            this.DA.DeleteCommand = this.odbcDeleteCommand1;
            this.DA.InsertCommand = this.odbcInsertCommand1;
            this.DA.SelectCommand = this.odbcSelectCommand1;
            this.DA.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // tabMainInfo
            // 
            this.tabMainInfo.Controls.Add(this.groupBox2);
            this.tabMainInfo.Controls.Add(this.groupBox1);
            this.tabMainInfo.Location = new System.Drawing.Point(4, 22);
            this.tabMainInfo.Name = "tabMainInfo";
            this.tabMainInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabMainInfo.Size = new System.Drawing.Size(616, 393);
            this.tabMainInfo.TabIndex = 3;
            this.tabMainInfo.Text = "Нов контрагент";
            this.tabMainInfo.UseVisualStyleBackColor = true;
            this.tabMainInfo.Click += new System.EventHandler(this.tabGrupi_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.comboNachin);
            this.groupBox2.Controls.Add(this.textFirmaSedGrad);
            this.groupBox2.Controls.Add(this.labelFirmGrad);
            this.groupBox2.Controls.Add(this.txtMol);
            this.groupBox2.Controls.Add(this.labelFirmaSobstvenik);
            this.groupBox2.Controls.Add(this.textFirmaSedAdres);
            this.groupBox2.Controls.Add(this.labelFirmaSedalishte);
            this.groupBox2.Controls.Add(this.textDDSnomer);
            this.groupBox2.Controls.Add(this.labelFirmaDDSnomer);
            this.groupBox2.Controls.Add(this.textFirmaBulstat);
            this.groupBox2.Controls.Add(this.labelFirmaBulstat);
            this.groupBox2.Controls.Add(this.comboFirmaVid);
            this.groupBox2.Controls.Add(this.labelFirmaVid);
            this.groupBox2.Controls.Add(this.textFirmaIme);
            this.groupBox2.Controls.Add(this.labelFirmaIme);
            this.groupBox2.Location = new System.Drawing.Point(8, 192);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(600, 152);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Фирма към контрагента";
            // 
            // button2
            // 
            this.button2.Image = global::EvteLin.Properties.Resources.save_small;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(477, 108);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(109, 34);
            this.button2.TabIndex = 72;
            this.button2.Text = "     Запамети";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(468, 20);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(101, 13);
            this.label32.TabIndex = 26;
            this.label32.Text = "Начин на плащане";
            // 
            // comboNachin
            // 
            this.comboNachin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNachin.FormattingEnabled = true;
            this.comboNachin.Location = new System.Drawing.Point(471, 37);
            this.comboNachin.Name = "comboNachin";
            this.comboNachin.Size = new System.Drawing.Size(115, 21);
            this.comboNachin.TabIndex = 25;
            // 
            // textFirmaSedGrad
            // 
            this.textFirmaSedGrad.Location = new System.Drawing.Point(275, 122);
            this.textFirmaSedGrad.MaxLength = 40;
            this.textFirmaSedGrad.Name = "textFirmaSedGrad";
            this.textFirmaSedGrad.Size = new System.Drawing.Size(167, 20);
            this.textFirmaSedGrad.TabIndex = 24;
            // 
            // labelFirmGrad
            // 
            this.labelFirmGrad.AutoSize = true;
            this.labelFirmGrad.Location = new System.Drawing.Point(272, 105);
            this.labelFirmGrad.Name = "labelFirmGrad";
            this.labelFirmGrad.Size = new System.Drawing.Size(85, 13);
            this.labelFirmGrad.TabIndex = 0;
            this.labelFirmGrad.Text = "Седалище град";
            // 
            // txtMol
            // 
            this.txtMol.Location = new System.Drawing.Point(275, 78);
            this.txtMol.MaxLength = 60;
            this.txtMol.Name = "txtMol";
            this.txtMol.Size = new System.Drawing.Size(299, 20);
            this.txtMol.TabIndex = 22;
            // 
            // labelFirmaSobstvenik
            // 
            this.labelFirmaSobstvenik.AutoSize = true;
            this.labelFirmaSobstvenik.Location = new System.Drawing.Point(272, 61);
            this.labelFirmaSobstvenik.Name = "labelFirmaSobstvenik";
            this.labelFirmaSobstvenik.Size = new System.Drawing.Size(32, 13);
            this.labelFirmaSobstvenik.TabIndex = 0;
            this.labelFirmaSobstvenik.Text = "МОЛ";
            // 
            // textFirmaSedAdres
            // 
            this.textFirmaSedAdres.Location = new System.Drawing.Point(9, 122);
            this.textFirmaSedAdres.MaxLength = 50;
            this.textFirmaSedAdres.Name = "textFirmaSedAdres";
            this.textFirmaSedAdres.Size = new System.Drawing.Size(255, 20);
            this.textFirmaSedAdres.TabIndex = 23;
            // 
            // labelFirmaSedalishte
            // 
            this.labelFirmaSedalishte.AutoSize = true;
            this.labelFirmaSedalishte.Location = new System.Drawing.Point(6, 106);
            this.labelFirmaSedalishte.Name = "labelFirmaSedalishte";
            this.labelFirmaSedalishte.Size = new System.Drawing.Size(92, 13);
            this.labelFirmaSedalishte.TabIndex = 0;
            this.labelFirmaSedalishte.Text = "Седалище адрес";
            // 
            // textDDSnomer
            // 
            this.textDDSnomer.Location = new System.Drawing.Point(134, 78);
            this.textDDSnomer.MaxLength = 20;
            this.textDDSnomer.Name = "textDDSnomer";
            this.textDDSnomer.Size = new System.Drawing.Size(126, 20);
            this.textDDSnomer.TabIndex = 21;
            this.textDDSnomer.Enter += new System.EventHandler(this.textDDSnomer_Enter);
            // 
            // labelFirmaDDSnomer
            // 
            this.labelFirmaDDSnomer.AutoSize = true;
            this.labelFirmaDDSnomer.Location = new System.Drawing.Point(131, 61);
            this.labelFirmaDDSnomer.Name = "labelFirmaDDSnomer";
            this.labelFirmaDDSnomer.Size = new System.Drawing.Size(69, 13);
            this.labelFirmaDDSnomer.TabIndex = 0;
            this.labelFirmaDDSnomer.Text = "ДДС Номер";
            // 
            // textFirmaBulstat
            // 
            this.textFirmaBulstat.Location = new System.Drawing.Point(9, 78);
            this.textFirmaBulstat.MaxLength = 20;
            this.textFirmaBulstat.Name = "textFirmaBulstat";
            this.textFirmaBulstat.Size = new System.Drawing.Size(112, 20);
            this.textFirmaBulstat.TabIndex = 20;
            // 
            // labelFirmaBulstat
            // 
            this.labelFirmaBulstat.AutoSize = true;
            this.labelFirmaBulstat.Location = new System.Drawing.Point(6, 61);
            this.labelFirmaBulstat.Name = "labelFirmaBulstat";
            this.labelFirmaBulstat.Size = new System.Drawing.Size(47, 13);
            this.labelFirmaBulstat.TabIndex = 0;
            this.labelFirmaBulstat.Text = "Булстат";
            // 
            // comboFirmaVid
            // 
            this.comboFirmaVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFirmaVid.FormattingEnabled = true;
            this.comboFirmaVid.Location = new System.Drawing.Point(374, 37);
            this.comboFirmaVid.Name = "comboFirmaVid";
            this.comboFirmaVid.Size = new System.Drawing.Size(82, 21);
            this.comboFirmaVid.TabIndex = 19;
            this.comboFirmaVid.SelectedIndexChanged += new System.EventHandler(this.comboFirmaVid_SelectedIndexChanged);
            // 
            // labelFirmaVid
            // 
            this.labelFirmaVid.AutoSize = true;
            this.labelFirmaVid.Location = new System.Drawing.Point(371, 20);
            this.labelFirmaVid.Name = "labelFirmaVid";
            this.labelFirmaVid.Size = new System.Drawing.Size(63, 13);
            this.labelFirmaVid.TabIndex = 0;
            this.labelFirmaVid.Text = "Вид фирма";
            // 
            // textFirmaIme
            // 
            this.textFirmaIme.Location = new System.Drawing.Point(9, 38);
            this.textFirmaIme.MaxLength = 50;
            this.textFirmaIme.Name = "textFirmaIme";
            this.textFirmaIme.Size = new System.Drawing.Size(350, 20);
            this.textFirmaIme.TabIndex = 18;
            // 
            // labelFirmaIme
            // 
            this.labelFirmaIme.AutoSize = true;
            this.labelFirmaIme.Location = new System.Drawing.Point(6, 21);
            this.labelFirmaIme.Name = "labelFirmaIme";
            this.labelFirmaIme.Size = new System.Drawing.Size(92, 13);
            this.labelFirmaIme.TabIndex = 0;
            this.labelFirmaIme.Text = "Име на фирмата";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboVid);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.textKontrKomentar);
            this.groupBox1.Controls.Add(this.comboVidKontr);
            this.groupBox1.Controls.Add(this.comboKontrIme);
            this.groupBox1.Controls.Add(this.textKontrPoshta);
            this.groupBox1.Controls.Add(this.textEMail);
            this.groupBox1.Controls.Add(this.labelMail);
            this.groupBox1.Controls.Add(this.labelAdres);
            this.groupBox1.Controls.Add(this.labelVid);
            this.groupBox1.Controls.Add(this.labelIme);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Информация за контрагент";
            // 
            // comboVid
            // 
            this.comboVid.FormattingEnabled = true;
            this.comboVid.Location = new System.Drawing.Point(407, 75);
            this.comboVid.Name = "comboVid";
            this.comboVid.Size = new System.Drawing.Size(121, 21);
            this.comboVid.TabIndex = 1;
            this.comboVid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboVid_KeyPress);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(404, 60);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(40, 13);
            this.label31.TabIndex = 18;
            this.label31.Text = "Група*";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(115, 144);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(149, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Допълнителна информация";
            // 
            // textKontrKomentar
            // 
            this.textKontrKomentar.Location = new System.Drawing.Point(118, 160);
            this.textKontrKomentar.MaxLength = 80;
            this.textKontrKomentar.Name = "textKontrKomentar";
            this.textKontrKomentar.Size = new System.Drawing.Size(456, 20);
            this.textKontrKomentar.TabIndex = 17;
            // 
            // comboVidKontr
            // 
            this.comboVidKontr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVidKontr.FormattingEnabled = true;
            this.comboVidKontr.Location = new System.Drawing.Point(407, 36);
            this.comboVidKontr.Name = "comboVidKontr";
            this.comboVidKontr.Size = new System.Drawing.Size(167, 21);
            this.comboVidKontr.TabIndex = 14;
            // 
            // comboKontrIme
            // 
            this.comboKontrIme.FormattingEnabled = true;
            this.comboKontrIme.Location = new System.Drawing.Point(118, 36);
            this.comboKontrIme.MaxLength = 40;
            this.comboKontrIme.Name = "comboKontrIme";
            this.comboKontrIme.Size = new System.Drawing.Size(270, 21);
            this.comboKontrIme.TabIndex = 13;
            this.comboKontrIme.SelectedIndexChanged += new System.EventHandler(this.comboKontrIme_SelectedIndexChanged);
            // 
            // textKontrPoshta
            // 
            this.textKontrPoshta.Location = new System.Drawing.Point(118, 76);
            this.textKontrPoshta.MaxLength = 40;
            this.textKontrPoshta.Name = "textKontrPoshta";
            this.textKontrPoshta.Size = new System.Drawing.Size(270, 20);
            this.textKontrPoshta.TabIndex = 15;
            // 
            // textEMail
            // 
            this.textEMail.Location = new System.Drawing.Point(118, 117);
            this.textEMail.MaxLength = 40;
            this.textEMail.Name = "textEMail";
            this.textEMail.Size = new System.Drawing.Size(456, 20);
            this.textEMail.TabIndex = 16;
            // 
            // labelMail
            // 
            this.labelMail.AutoSize = true;
            this.labelMail.Location = new System.Drawing.Point(115, 101);
            this.labelMail.Name = "labelMail";
            this.labelMail.Size = new System.Drawing.Size(97, 13);
            this.labelMail.TabIndex = 0;
            this.labelMail.Text = "Електронна поща";
            // 
            // labelAdres
            // 
            this.labelAdres.AutoSize = true;
            this.labelAdres.Location = new System.Drawing.Point(115, 60);
            this.labelAdres.Name = "labelAdres";
            this.labelAdres.Size = new System.Drawing.Size(69, 13);
            this.labelAdres.TabIndex = 0;
            this.labelAdres.Text = "Поща адрес";
            // 
            // labelVid
            // 
            this.labelVid.AutoSize = true;
            this.labelVid.Location = new System.Drawing.Point(404, 19);
            this.labelVid.Name = "labelVid";
            this.labelVid.Size = new System.Drawing.Size(147, 13);
            this.labelVid.TabIndex = 0;
            this.labelVid.Text = "Kлиент/доставчик/и двете*";
            // 
            // labelIme
            // 
            this.labelIme.AutoSize = true;
            this.labelIme.Location = new System.Drawing.Point(115, 19);
            this.labelIme.Name = "labelIme";
            this.labelIme.Size = new System.Drawing.Size(108, 13);
            this.labelIme.TabIndex = 0;
            this.labelIme.Text = "Име на контрагент*";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::EvteLin.Properties.Resources.Customer_Icon;
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(96, 96);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Spravka
            // 
            this.Spravka.Controls.Add(this.buttonDelete);
            this.Spravka.Controls.Add(this.buttonNov);
            this.Spravka.Controls.Add(this.buttonZaredi);
            this.Spravka.Controls.Add(this.dataGridView1);
            this.Spravka.Controls.Add(this.groupBox6);
            this.Spravka.Location = new System.Drawing.Point(4, 22);
            this.Spravka.Name = "Spravka";
            this.Spravka.Size = new System.Drawing.Size(616, 393);
            this.Spravka.TabIndex = 6;
            this.Spravka.Text = "Справка";
            this.Spravka.UseVisualStyleBackColor = true;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(521, 342);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(92, 36);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Изтрий  ";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonNov
            // 
            this.buttonNov.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonNov.Image = global::EvteLin.Properties.Resources.invoice;
            this.buttonNov.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNov.Location = new System.Drawing.Point(259, 342);
            this.buttonNov.Name = "buttonNov";
            this.buttonNov.Size = new System.Drawing.Size(92, 36);
            this.buttonNov.TabIndex = 2;
            this.buttonNov.Text = "Нов    ";
            this.buttonNov.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNov.UseVisualStyleBackColor = true;
            this.buttonNov.Click += new System.EventHandler(this.buttonNov_Click);
            // 
            // buttonZaredi
            // 
            this.buttonZaredi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonZaredi.Image = global::EvteLin.Properties.Resources.Load_2;
            this.buttonZaredi.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonZaredi.Location = new System.Drawing.Point(3, 342);
            this.buttonZaredi.Name = "buttonZaredi";
            this.buttonZaredi.Size = new System.Drawing.Size(84, 36);
            this.buttonZaredi.TabIndex = 1;
            this.buttonZaredi.Text = "Зареди ";
            this.buttonZaredi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonZaredi.UseVisualStyleBackColor = true;
            this.buttonZaredi.Click += new System.EventHandler(this.buttonZaredi_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(3, 101);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(610, 240);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.buttonMake);
            this.groupBox6.Controls.Add(this.comboFVidFirma);
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.textFFirma);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.comboFVidKontr);
            this.groupBox6.Controls.Add(this.textFNomerDDS);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.textFBulstat);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.textFKontrIme);
            this.groupBox6.Controls.Add(this.radioLica);
            this.groupBox6.Controls.Add(this.radioKontr);
            this.groupBox6.Location = new System.Drawing.Point(8, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(600, 98);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Филтри";
            // 
            // buttonMake
            // 
            this.buttonMake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMake.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new System.Drawing.Point(495, 23);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new System.Drawing.Size(99, 38);
            this.buttonMake.TabIndex = 9;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // comboFVidFirma
            // 
            this.comboFVidFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFVidFirma.FormattingEnabled = true;
            this.comboFVidFirma.Location = new System.Drawing.Point(249, 72);
            this.comboFVidFirma.Name = "comboFVidFirma";
            this.comboFVidFirma.Size = new System.Drawing.Size(99, 21);
            this.comboFVidFirma.TabIndex = 8;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(246, 56);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(63, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Вид фирма";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(246, 15);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(81, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Име на фирма";
            // 
            // textFFirma
            // 
            this.textFFirma.Location = new System.Drawing.Point(249, 31);
            this.textFFirma.MaxLength = 50;
            this.textFFirma.Name = "textFFirma";
            this.textFFirma.Size = new System.Drawing.Size(99, 20);
            this.textFFirma.TabIndex = 7;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(126, 56);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(86, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Вид контрагент";
            // 
            // comboFVidKontr
            // 
            this.comboFVidKontr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFVidKontr.FormattingEnabled = true;
            this.comboFVidKontr.Location = new System.Drawing.Point(129, 72);
            this.comboFVidKontr.Name = "comboFVidKontr";
            this.comboFVidKontr.Size = new System.Drawing.Size(100, 21);
            this.comboFVidKontr.TabIndex = 6;
            // 
            // textFNomerDDS
            // 
            this.textFNomerDDS.Location = new System.Drawing.Point(129, 31);
            this.textFNomerDDS.MaxLength = 20;
            this.textFNomerDDS.Name = "textFNomerDDS";
            this.textFNomerDDS.Size = new System.Drawing.Size(100, 20);
            this.textFNomerDDS.TabIndex = 5;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(126, 15);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(46, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "№ ДДС";
            // 
            // textFBulstat
            // 
            this.textFBulstat.Location = new System.Drawing.Point(10, 72);
            this.textFBulstat.MaxLength = 20;
            this.textFBulstat.Name = "textFBulstat";
            this.textFBulstat.Size = new System.Drawing.Size(100, 20);
            this.textFBulstat.TabIndex = 4;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 56);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(47, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Булстат";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 15);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(104, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Име на контрагент";
            // 
            // textFKontrIme
            // 
            this.textFKontrIme.Location = new System.Drawing.Point(9, 33);
            this.textFKontrIme.MaxLength = 40;
            this.textFKontrIme.Name = "textFKontrIme";
            this.textFKontrIme.Size = new System.Drawing.Size(100, 20);
            this.textFKontrIme.TabIndex = 3;
            // 
            // radioLica
            // 
            this.radioLica.AutoSize = true;
            this.radioLica.Location = new System.Drawing.Point(376, 52);
            this.radioLica.Name = "radioLica";
            this.radioLica.Size = new System.Drawing.Size(106, 17);
            this.radioLica.TabIndex = 2;
            this.radioLica.Text = "Лица за връзка";
            this.radioLica.UseVisualStyleBackColor = true;
            this.radioLica.Visible = false;
            // 
            // radioKontr
            // 
            this.radioKontr.AutoSize = true;
            this.radioKontr.Checked = true;
            this.radioKontr.Location = new System.Drawing.Point(376, 19);
            this.radioKontr.Name = "radioKontr";
            this.radioKontr.Size = new System.Drawing.Size(89, 17);
            this.radioKontr.TabIndex = 1;
            this.radioKontr.TabStop = true;
            this.radioKontr.Text = "Контрагенти";
            this.radioKontr.UseVisualStyleBackColor = true;
            this.radioKontr.Visible = false;
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.Spravka);
            this.tabMain.Controls.Add(this.tabMainInfo);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(624, 419);
            this.tabMain.TabIndex = 1;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // KontragentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(624, 444);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 482);
            this.Name = "KontragentForm";
            this.Text = "Контрагенти";
            this.Load += new System.EventHandler(this.KontragentForm_Load);
            this.tabMainInfo.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.Spravka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Wired to a click on tabMainInfo; the body is empty.
        /// </summary>
        private void tabGrupi_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Removes one entry by shifting the later entries left and decrementing the count. With a
        /// count of 3 and Index 0, Lica[0]=Lica[1] and Lica[1]=Lica[2], then the count becomes 2,
        /// and slot 2 still holds its old copy. A negative Index changes nothing.
        /// </summary>
        private void deletoRowLica(int Index)
        {
            if (Index >= 0)
            {
                for (int i = Index; i < structLicaIndex - 1; i++)
                {
                    Lica[i] = Lica[i + 1];
                }
                structLicaIndex--;
            }
        }

        
        /// <summary>
        /// Same shift-left-and-shrink as deletoRowLica, applied to StrucOfisi and structOfisiIndex.
        /// </summary>
        private void deletoRowOfisi(int Index)
        {
            if (Index >= 0)
            {
                for (int i = Index; i < structOfisiIndex - 1; i++)
                {
                    StrucOfisi[i] = StrucOfisi[i + 1];
                }
                structOfisiIndex--;
            }
        }

        /// <summary>
        /// Same shift-left-and-shrink as deletoRowLica, applied to TelefoniLica and
        /// sttuctTelLicaIndex.
        /// </summary>
        private void deletoRowTelLica(int Index)
        {
            if (Index >= 0)
            {
                for (int i = Index; i < sttuctTelLicaIndex - 1; i++)
                {
                    TelefoniLica[i] = TelefoniLica[i + 1];
                }
                sttuctTelLicaIndex--;
            }
        }

        /// <summary>
        /// Same shift-left-and-shrink as deletoRowLica, applied to TelOfisi and
        /// structTelOfisiIndex.
        /// </summary>
        private void deletoRowTelOfisi(int Index)
        {
            if (Index >= 0)
            {
                for (int i = Index; i < structTelOfisiIndex - 1; i++)
                {
                    TelOfisi[i] = TelOfisi[i + 1];
                }
                structTelOfisiIndex--;
            }
        }

        /// <summary>
        /// Fills every lookup list once when the form opens. The fixed lists are in key order,
        /// because the save, filter and load paths convert between a list position and a stored key
        /// by adding or subtracting one.
        /// </summary>
        private void KontragentForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            nov_star = 1;
            OdbcDataReader dr;
            // This local connection hides the con field. The field is used only by
            // buttonMake_Click through DA.
            OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
            OdbcCommand cmd = new OdbcCommand("select ime from kontragenti where is_del = '0' order by ime asc", con);
            cmd.Connection.Open();
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // Names of partners that are not deleted, sorted by name. The name combo stays
                // editable, so a new name can also be typed.
                comboKontrIme.Items.Add((string)dr["ime"]);
            }
            cmd.Connection.Close();
            // Position plus one is the stored klient_dost value: Клиент is 1, Доставчик is 2, and
            // both is 3.
            comboVidKontr.Items.Add("Клиент");
            comboVidKontr.Items.Add("Доставчик");
            comboVidKontr.Items.Add("Клиент и доставчик");

            // Position plus one is stored as vidove_firmi_fk, e.g. ООД at index 3 is saved as 4.
            // buttonZaredi_Click subtracts one to select the item again.
            comboFirmaVid.Items.Add("ЕТ");
            comboFirmaVid.Items.Add("СД");
            comboFirmaVid.Items.Add("КД");
            comboFirmaVid.Items.Add("ООД");
            comboFirmaVid.Items.Add("ЕООД");
            comboFirmaVid.Items.Add("АД");
            comboFirmaVid.Items.Add("ЕАД");
            comboFirmaVid.Items.Add("КДА");
            comboFirmaVid.Items.Add("ССК");
            comboFirmaVid.Items.Add("ДЗЗД");

            comboFVidKontr.Items.Add("Клиент");
            comboFVidKontr.Items.Add("Доставчик");
            comboFVidKontr.Items.Add("Клиент и доставчик");

            comboFVidFirma.Items.Add("ЕТ");
            comboFVidFirma.Items.Add("СД");
            comboFVidFirma.Items.Add("КД");
            comboFVidFirma.Items.Add("ООД");
            comboFVidFirma.Items.Add("ЕООД");
            comboFVidFirma.Items.Add("АД");
            comboFVidFirma.Items.Add("ЕАД");
            comboFVidFirma.Items.Add("КДА");
            comboFVidFirma.Items.Add("ССК");
            comboFVidFirma.Items.Add("ДЗЗД");


            //COMBOVID
            string text1;
            // Each group item reads "reg_number. ime". The save and load paths parse the key back
            // out of this text with ConvertPK.StringToPK, so the format must stay the same.
            string[] docArray = DataManip.arrString("select reg_number||'. '||ime kontragent from kontragenti_vid where is_del = '0'");
            foreach (string Doc in docArray)
            {
                text1 = Doc;
                comboVid.Items.Add(text1);
            }
            // Preselects the first group when any groups exist, so the group check in
            // button2_Click passes by default.
            if (comboVid.Items.Count > 0)
                comboVid.SelectedIndex = 0;

            comboNachin.Items.Clear();
            // Payment methods are listed as "pk. nachin" in pk order. Save uses SelectedIndex+1 as
            // the key, which equals the pk only while the pks run 1, 2, 3 with no gaps.
            cmd = new OdbcCommand("select pk pk, nachin nachin from nachini_plashtaniq order by pk ", con);
            cmd.Connection.Open();
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                comboNachin.Items.Add((int)dr["pk"] + ". " + (string)dr["nachin"]);
            }
            dr.Close();
            cmd.Connection.Close();
        }
 
        /// <summary>
        /// Saves the entry tab. In mode 1 it inserts a kontragenti row, a FIRMI row and a MOL_KONTR
        /// row that share one new partner pk. In mode 2 it updates the three rows tied to kontrPK.
        /// Any exception from the data layer is shown in a message box and nothing further runs.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try {
                // A name, a client/supplier kind and a group are all required. Firm fields may be
                // empty and are saved as empty strings.
                if (comboKontrIme.Text != "" && comboVidKontr.SelectedIndex>-1 && comboVid.SelectedIndex>-1)
                {
                    if (nov_star == 1)
                    {
                        //Регистиране на контрагент
                    
                    string regNumber = DataManip.regGen("KONTRAGENTI");
                    long kontragenti_pk = DataManip.pkGen("kontragenti");

                    long mol_kontr_pk = DataManip.pkGen("MOL_KONTR");
                    string mol_kontr_reg = DataManip.regGen("MOL_KONTR");

                    long tipClKon = 0;
                    if (comboVid.SelectedIndex > -1)
                    {
                        tipClKon = DataManip.ConvertPK.StringToPK(comboVid.Text);
                    }
                    // The "null" start value is replaced on both branches. A selected item writes
                    // its position plus one in quotes, and an empty selection writes an unquoted
                    // 1, e.g. with the list cleared after a save or by New, the stored method is
                    // 1.
                    string tipNachinPlashtane = "null";
                    if (comboNachin.SelectedIndex > -1)
                    {
                        tipNachinPlashtane = "'" + Convert.ToString(comboNachin.SelectedIndex + 1) + "'";
                    }else{ tipNachinPlashtane="1"; }
                    // Values are positional, so their order must match the column order of the
                    // kontragenti table. The literal '0' and '' entries fill columns that the form
                    // does not edit.
                    DataManip.EditRecord("insert into kontragenti values ('" + kontragenti_pk + "', '0', '" + regNumber + "', '" + SqlText(comboKontrIme.Text) + "', '" + tipClKon + "', '0', '', '" + SqlText(textKontrKomentar.Text) + "', '', '" + Convert.ToString(comboVidKontr.SelectedIndex + 1) + "', '" + SqlText(textKontrPoshta.Text) + "', '" + SqlText(textEMail.Text) + "', " + tipNachinPlashtane + ")");

                    // The firm row points to the new partner through kontragenti_pk. With no firm
                    // kind selected, -1 + 1 stores '0', which is the value the report's second
                    // query selects for firms without a kind.
                    DataManip.EditRecord("INSERT INTO FIRMI values ('" + DataManip.pkGen("FIRMI") + "', '0', '" + DataManip.regGen("FIRMI") + "', '" + SqlText(textFirmaIme.Text) + "', '" + (comboFirmaVid.SelectedIndex + 1) + "', '" + kontragenti_pk + "', '" + SqlText(textFirmaBulstat.Text) + "', '" + SqlText(textDDSnomer.Text) + "', '" + SqlText(txtMol.Text) + "', '" + SqlText(textFirmaSedAdres.Text) + "', '" + SqlText(textFirmaSedGrad.Text) + "', '0')");

                    //mol_kontr.is_del, mol_kontr.reg_number, mol_kontr.ime, mol_kontr.telefon, mol_kontr.kontragenti_fk
                    DataManip.EditRecord("INSERT INTO MOL_KONTR VALUES('" + mol_kontr_pk + "','0','" + mol_kontr_reg + "','" + SqlText(txtMol.Text) + "',null,'" + kontragenti_pk + "')");

                    // The phone book (telefonenUkazForm) adds its contacts to this partner.
                    GlobalVars.TelUkazatel.kontrPK = kontragenti_pk;
                    MessageBox.Show("Контрагентът е добавен успешно.", "FENNEREL Soft");
                    // Emptying the payment list after a save means that a following insert stores
                    // method 1 until buttonZaredi_Click refills the list. nov_star stays 1 here,
                    // so a second click inserts another partner.
                    comboNachin.Items.Clear();
                    } else if (nov_star == 2)
                    {
                        // Finds the firm by its link to the partner. The update below then targets
                        // that firm's pk.
                        long firma_pk = DataManip.SelectInt64("select pk from firmi where kontragenti_fk = '" + kontrPK + "'");
                        // Payment method and partner kind keys come from a list position plus one,
                        // the same scheme the insert path uses for them. The group key is parsed
                        // from the item text, as on insert.
                        DataManip.EditRecord("update kontragenti set ime = '" + SqlText(comboKontrIme.Text) + "', dopylnitelna_inf = '" + SqlText(textKontrKomentar.Text) + "', klient_dost = '" + Convert.ToString(comboVidKontr.SelectedIndex + 1) + "', mail = '" + SqlText(textKontrPoshta.Text) + "', email = '" + SqlText(textEMail.Text) + "', nachin_plashtane_fk = '" + (comboNachin.SelectedIndex + 1) + "', kontragenti_vid_fk = '" + DataManip.ConvertPK.StringToPK(comboVid.Text) + "' where pk = '" + kontrPK + "'");

                        // The firm kind is stored as position plus one, the same as on insert. The
                        // MOL text goes into firmi.sobstvenik, and the next statement copies it to
                        // MOL_KONTR.
                        DataManip.EditRecord("update firmi set ime = '" + SqlText(textFirmaIme.Text) + "', vidove_firmi_fk = '" + Convert.ToString(comboFirmaVid.SelectedIndex + 1) + "', bulstat = '" + SqlText(textFirmaBulstat.Text) + "', nomer_dds = '" + SqlText(textDDSnomer.Text) + "', sedalishte_adres = '" + SqlText(textFirmaSedAdres.Text) + "', sedalishte_grad = '" + SqlText(textFirmaSedGrad.Text) + "', sobstvenik = '" + SqlText(txtMol.Text) + "' where pk = '" + firma_pk + "'");

                        // Keeps the MOL_KONTR name equal to the firm's sobstvenik, matching by the
                        // partner link rather than by pk.
                        DataManip.EditRecord("UPDATE MOL_KONTR set IME = '" + SqlText(txtMol.Text) + "' where kontragenti_fk = '" + kontrPK + "'");



                        MessageBox.Show("Промените в контрагента са регистрирани успешно.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                   
                }
                else
                {
                    // Checks run in the same order as the condition above, so only the first
                    // missing field is reported.
                    if (comboKontrIme.Text == "")
                    {
                        MessageBox.Show("Моля въведете името на контрагента.", "Екстрийм софт",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboVidKontr.SelectedIndex == -1)
                    {
                        MessageBox.Show("Въведете вида на контрагента (клиент / доставчик / и двете.", "Екстрийм софт",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (comboVid.SelectedIndex == -1)
                    {
                        MessageBox.Show("Въведете вида на контрагента.", "Екстрийм софт",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "FENNEREL Soft грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
        }

        private void comboKontrIme_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the report into dataGridView1, for partners or for contact persons depending on the
        /// hidden radio buttons. Both radios are hidden and radioKontr starts checked, so the
        /// partner branch is the one taken from the screen.
        /// </summary>
        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioKontr.Checked)
                {
                    // Partners whose firm has a kind: fv.init gives the kind's short text through
                    // the join with vidove_firmi. yes_no is joined twice to turn the zabrana and
                    // zakrita flags into text.
                    string q1 = "select k.reg_number, k.ime KIme, kv.ime kon_Vid, cast(k.klient_dost as varchar(20)) klient_dost, yn1.text_bg TEXTBG1, k.dopylnitelna_inf, k.email, f.ime, fv.init, f.bulstat, f.nomer_dds, yn2.text_bg, f.sobstvenik, f.sedalishte_adres, f.sedalishte_grad from kontragenti_vid kv, kontragenti k, firmi f, vidove_firmi fv, yes_no yn1, yes_no yn2 ";
                    string w1 = "where k.kontragenti_vid_fk = kv.pk and f.kontragenti_fk = k.pk and f.vidove_firmi_fk = fv.pk and k.zabrana = yn1.pk and f.zakrita = yn2.pk and k.is_del = '0' ";
                    // Each non-empty filter adds a contains-match, e.g. typing abc adds like
                    // '%abc%'. Empty filters add nothing, so all partners that are not deleted are
                    // listed.
                    if (textFKontrIme.Text != "")
                    {
                        w1 = w1 + "and k.ime like '%" + SqlText(textFKontrIme.Text) + "%' ";
                    }
                    if (textFBulstat.Text != "")
                    {
                        w1 = w1 + "and f.bulstat like '%" + SqlText(textFBulstat.Text) + "%' ";
                    }
                    if (textFNomerDDS.Text != "")
                    {
                        w1 = w1 + "and f.nomer_dds like '%" + SqlText(textFNomerDDS.Text) + "%' ";
                    }
                    if (textFFirma.Text != "")
                    {
                        w1 = w1 + "and f.ime like '%" + SqlText(textFFirma.Text) + "%' ";
                    }
                    // Only a selected kind filters, using the same position plus one as
                    // klient_dost.
                    if (comboFVidKontr.SelectedIndex > -1)
                    {
                        w1 = w1 + "and k.klient_dost = '" + (comboFVidKontr.SelectedIndex + 1) + "' ";
                    }

                    // Partners whose firm has vidove_firmi_fk '0' cannot join vidove_firmi, so
                    // this query supplies '' in the kind column instead. The union of both queries
                    // covers firms with and without a kind.
                    string q2 = "select k.reg_number, k.ime KIme, kv.ime kon_Vid, cast(k.klient_dost as varchar(20)) klient_dost, yn1.text_bg TEXTBG1, k.dopylnitelna_inf, k.email, f.ime, '',f.bulstat, f.nomer_dds, yn2.text_bg, f.sobstvenik, f.sedalishte_adres, f.sedalishte_grad from kontragenti_vid kv, kontragenti k, firmi f, yes_no yn1, yes_no yn2 ";
                    string w2 = "where k.kontragenti_vid_fk = kv.pk and f.kontragenti_fk = k.pk and f.vidove_firmi_fk = '0' and k.zabrana = yn1.pk and f.zakrita = yn2.pk and k.is_del = '0' ";
                    if (textFKontrIme.Text != "")
                    {
                        w2 = w2 + "and k.ime like '%" + SqlText(textFKontrIme.Text) + "%' ";
                    }
                    if (textFBulstat.Text != "")
                    {
                        w2 = w2 + "and f.bulstat like '%" + SqlText(textFBulstat.Text) + "%' ";
                    }
                    if (textFNomerDDS.Text != "")
                    {
                        w2 = w2 + "and f.nomer_dds like '%" + SqlText(textFNomerDDS.Text) + "%' ";
                    }
                    if (textFFirma.Text != "")
                    {
                        w2 = w2 + "and f.ime like '%" + SqlText(textFFirma.Text) + "%' ";
                    }
                    if (comboFVidKontr.SelectedIndex > -1)
                    {
                        w2 = w2 + "and k.klient_dost = '" + (comboFVidKontr.SelectedIndex + 1) + "' ";
                    }
                    con.ConnectionString = GlobalVars.DataBase.conStr;
                    DA.SelectCommand.Connection = con;
                    // UNION also removes duplicate rows. The outer select exists so that the
                    // combined rows can be ordered by the KIme alias.
                    DA.SelectCommand.CommandText = "select * from (" + q1 + w1 + " union " + q2 + w2 + ") order by KIme";
                    DataSet ds1 = new DataSet();
                    ds1.Clear();
                    DA.Fill(ds1);
                    // klient_dost is cast to varchar in SQL so that this column can hold text. 1
                    // becomes Клиент, 2 becomes Доставчик, and any other value, 3 included,
                    // becomes both.
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        if (ds1.Tables[0].Rows[i][3].ToString() == "1")
                            ds1.Tables[0].Rows[i][3] = "Клиент";
                        else if (ds1.Tables[0].Rows[i][3].ToString() == "2")
                            ds1.Tables[0].Rows[i][3] = "Доставчик";
                        else
                            ds1.Tables[0].Rows[i][3] = "Клиент и доставчик";
                    }
                    // Headers and widths are set by column position, so they depend on the exact
                    // order of the select lists above. Columns 0 and 1 are the registration number
                    // and the name that Load, Delete and the double-click handler read.
                    dataGridView1.DataSource = ds1.Tables[0].DefaultView;
                    dataGridView1.Columns[0].HeaderText = "Номер";
                    dataGridView1.Columns[0].Width = 65;
                    dataGridView1.Columns[1].HeaderText = "Контрагент";
                    dataGridView1.Columns[1].Width = 100;
                    dataGridView1.Columns[2].HeaderText = "Група";
                    dataGridView1.Columns[2].Width = 100;
                    dataGridView1.Columns[3].HeaderText = "Клиент/Доставчик";
                    dataGridView1.Columns[3].Width = 130;
                    dataGridView1.Columns[4].HeaderText = "Забрана";
                    dataGridView1.Columns[4].Width = 60;
                    dataGridView1.Columns[5].HeaderText = "Допълнителна информация";
                    dataGridView1.Columns[5].Width = 120;
                    dataGridView1.Columns[6].HeaderText = "e-mail";
                    dataGridView1.Columns[6].Width = 80;
                    dataGridView1.Columns[7].HeaderText = "Фирма";
                    dataGridView1.Columns[7].Width = 90;
                    dataGridView1.Columns[8].HeaderText = "Вид";
                    dataGridView1.Columns[8].Width = 50;
                    dataGridView1.Columns[9].HeaderText = "Булстат";
                    dataGridView1.Columns[9].Width = 75;
                    dataGridView1.Columns[10].HeaderText = "Номер ДДС";
                    dataGridView1.Columns[10].Width = 75;
                    dataGridView1.Columns[11].HeaderText = "Закрита";
                    dataGridView1.Columns[11].Width = 55;
                    dataGridView1.Columns[12].HeaderText = "Собственик";
                    dataGridView1.Columns[12].Width = 80;
                    dataGridView1.Columns[13].HeaderText = "Седалище адрес";
                    dataGridView1.Columns[13].Width = 100;
                    dataGridView1.Columns[14].HeaderText = "Град";
                    dataGridView1.Columns[14].Width = 80;

                }
                else
                {
                    // Contact-person report: the full name is built from the three name parts
                    // joined with spaces. Unlike the partner branch, these filters require an
                    // exact match with =.
                    string q3 = "select k.ime, l.l_ime||' '||l.b_ime||' '||l.f_ime ime, l.egn, l.dlyjnost, l.adres_mestojitelstvo, l.grad, l.adres_rabota, l.dop_inf, l.mail, l.email from kontragenti k, lica_za_vryzka l ";
                    string f3 = "where l.kontragenti_fk = k.pk ";
                    if (textFKontrIme.Text != "")
                    {
                        f3 = f3 + "and k.ime = '" + SqlText(textFKontrIme.Text) + "' ";
                    }
                    if (textFBulstat.Text != "")
                    {
                        f3 = f3 + "and f.bulstat = '" + SqlText(textFBulstat.Text) + "' ";
                    }
                    if (textFNomerDDS.Text != "")
                    {
                        f3 = f3 + "and f.nomer_dds = '" + SqlText(textFNomerDDS.Text) + "' ";
                    }
                    if (textFFirma.Text != "")
                    {
                        f3 = f3 + "and f.ime = '" + SqlText(textFFirma.Text) + "' ";
                    }
                    if (comboFVidKontr.SelectedIndex > -1)
                    {
                        f3 = f3 + "and k.klient_dost = '" + (comboFVidKontr.SelectedIndex + 1) + "' ";
                    }
                    con.ConnectionString = GlobalVars.DataBase.conStr;
                    DA.SelectCommand.Connection = con;
                    DA.SelectCommand.CommandText = q3 + f3;
                    DataSet ds1 = new DataSet();
                    ds1.Clear();
                    DA.Fill(ds1);
                    dataGridView1.DataSource = ds1.Tables[0].DefaultView;
                    dataGridView1.Columns[0].HeaderText = "Контрагент";
                    dataGridView1.Columns[0].Width = 100;
                    dataGridView1.Columns[1].HeaderText = "Лице за връзка";
                    dataGridView1.Columns[1].Width = 100;
                    dataGridView1.Columns[2].HeaderText = "Код";
                    dataGridView1.Columns[2].Width = 70;
                    dataGridView1.Columns[3].HeaderText = "Длъжност";
                    dataGridView1.Columns[3].Width = 90;
                    dataGridView1.Columns[4].HeaderText = "Адрес местож.";
                    dataGridView1.Columns[4].Width = 100;
                    dataGridView1.Columns[5].HeaderText = "Град местож.";
                    dataGridView1.Columns[5].Width = 90;
                    dataGridView1.Columns[6].HeaderText = "Адрес работа";
                    dataGridView1.Columns[6].Width = 100;
                    dataGridView1.Columns[7].HeaderText = "Доп. инфо.";
                    dataGridView1.Columns[7].Width = 100;
                    dataGridView1.Columns[8].HeaderText = "Пощенски адрес";
                    dataGridView1.Columns[8].Width = 100;
                    dataGridView1.Columns[9].HeaderText = "e-mail";
                    dataGridView1.Columns[9].Width = 100;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the entry tab to insert mode after a Yes answer. The four buffers are replaced
        /// and their counters zeroed. comboVid keeps its selection, and the payment list is
        /// emptied. buttonZaredi_Click relies on nov_star becoming 1 only when Yes is chosen.
        /// </summary>
        private void buttonNov_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Сигурни ли сте, че искате да заредите нов контрагент. Всички незапазени промени по текущия, ще бъдат изгубени.", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //Logika za lica za vryzka
                Lica = new LicaZaVryzka[50];
                StrucOfisi = new Ofisi[50];
                TelefoniLica= new TelLica[50];
                TelOfisi= new StrucTelOfisi[50];
                structLicaIndex=0;
                structOfisiIndex=0;
                sttuctTelLicaIndex=0;
                structTelOfisiIndex=0;
                comboKontrIme.Text = "";
                comboVidKontr.SelectedIndex = -1;
                textKontrPoshta.Text = "";
                textEMail.Text = "";
                textKontrKomentar.Text = "";

                textFirmaIme.Text = "";
                comboFirmaVid.SelectedIndex = -1;
                textFirmaBulstat.Text = "";
                textDDSnomer.Text = "";
                txtMol.Text = "";
                textFirmaSedAdres.Text = "";
                textFirmaSedGrad.Text = "";
                comboNachin.Items.Clear();
                nov_star = 1;
            }
        }

        /// <summary>
        /// Soft-deletes the partner in the selected grid row by setting is_del to '1'. Listings
        /// that filter on is_del = '0' no longer show it.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Сигурни ли сте, че искате да изтриете текущия контрагент?", "Естрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // When the row being deleted is the partner open for editing, the entry tab is
                    // reset first, so that a later Save cannot update a deleted partner. nov_star
                    // is forced to 1 even if the reset prompt is declined.
                    if (nov_star == 2 && DataManip.ConvertPK.PkToReg(kontrPK) == dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells[0].Value.ToString())
                    {
                        buttonNov_Click(null,null);
                        nov_star = 1;
                    }
                    DataManip.EditRecord("update kontragenti set is_del = '1' where reg_number = '" + SqlText(dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells[0].Value.ToString()) + "'");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the selected grid row into the entry tab and the struct buffers, then sets edit
        /// mode 2. The data is read in a fixed order: payment list, main row, contacts, offices,
        /// office phones, contact phones. Each reader is closed before the next one runs, because
        /// all of them share one command.
        /// </summary>
        private void buttonZaredi_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow.Index > -1)
                {
                    // nov_star is set to 0 so that the reset's answer can be read afterwards: Yes
                    // sets it to 1, and No leaves it at 0, which restores the old mode and stops
                    // the load.
                    int prevNovStar = nov_star;
                    nov_star = 0;
                    buttonNov_Click(null, null);
                    if (nov_star != 1)
                    {
                        nov_star = prevNovStar;
                        return;
                    }
                    nov_star = 2;

                    using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
                    {
                    OdbcCommand cmd = new OdbcCommand("", con);
                    kontrPK = 1;

                    // In partner mode, column 0 holds reg_number. The contact-person branch reads
                    // column 10.
                    if (radioKontr.Checked)
                    {
                        kontrPK = DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + SqlText(dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells[0].Value.ToString()) + "'");
                    }
                    else
                    {
                        kontrPK = DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + SqlText(dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells[10].Value.ToString()) + "'");
                    }
                    // Points the phone book at this partner, the same as after an insert.
                    GlobalVars.TelUkazatel.kontrPK = kontrPK;
                    cmd = new OdbcCommand("select pk pk, nachin nachin from nachini_plashtaniq order by pk ", con);
                    cmd.Connection.Open();
                    OdbcDataReader dr = cmd.ExecuteReader();
                    // The payment list is refilled here because New and Save empty it. It must be
                    // filled before SelectedIndex is set from the nachin column below.
                    comboNachin.Items.Clear();
                    while (dr.Read())
                    {
                        comboNachin.Items.Add((int)dr["pk"] + ". " + (string)dr["nachin"]);
                    }
                    dr.Close();
                    // Joins the partner with its firm and MOL row, ignoring deleted firm and MOL
                    // rows, and reads only the first row. The direct string casts throw on NULL
                    // columns, and the catch below reports that.
                    cmd.CommandText = "select k.ime kontragent, k.klient_dost, k.mail, k.email, k.dopylnitelna_inf, f.ime firma, f.vidove_firmi_fk, f.bulstat, f.nomer_dds, f.sobstvenik, f.sedalishte_adres, f.sedalishte_grad, k.nachin_plashtane_fk nachin, k.kontragenti_vid_fk k_vid, mk.ime mol from kontragenti k, firmi f, mol_kontr mk where mk.kontragenti_fk = k.pk and f.kontragenti_fk = k.pk and k.pk = '" + kontrPK + "' and f.is_del = 0 and mk.is_del = 0";
                    dr = cmd.ExecuteReader();
                    dr.Read();
                    comboKontrIme.Text = (string)dr["kontragent"];

                    // Firm kind is restored as key minus one, e.g. key 4 selects index 3 (ООД).
                    // This happens only when the firm has a name.
                    if ((string)dr["firma"] != "")
                        comboFirmaVid.SelectedIndex = (int)((long)dr["vidove_firmi_fk"] - 1);

                    // klient_dost comes back as a 16-bit value. Subtracting one maps 1 to 3 onto
                    // list positions 0 to 2.
                    comboVidKontr.SelectedIndex = (System.Int16)dr["klient_dost"] - 1;
                    textKontrPoshta.Text = (string)dr["mail"];
                    textEMail.Text = (string)dr["email"];
                    textKontrKomentar.Text = (string)dr["dopylnitelna_inf"];

                    textFirmaIme.Text = (string)dr["firma"];
                    textFirmaBulstat.Text = (string)dr["bulstat"];
                    textDDSnomer.Text = Convert.ToString(dr["nomer_dds"]);
                    txtMol.Text = (string)dr["sobstvenik"];
                    textFirmaSedAdres.Text = (string)dr["sedalishte_adres"];
                    textFirmaSedGrad.Text = (string)dr["sedalishte_grad"];

                    // Selects the group item whose parsed key equals kontragenti_vid_fk. If
                    // several items match, the last one wins, and with no match the current
                    // selection stays.
                    if (dr["k_vid"] != DBNull.Value)
                    {
                        for (int i = 0; i < comboVid.Items.Count; i++)
                        {
                            if (DataManip.ConvertPK.StringToPK(comboVid.Items[i].ToString()) == (long)dr["k_vid"])
                                comboVid.SelectedIndex = i;
                        }
                    }

                    // Payment method key minus one gives the position in the pk-ordered list, e.g.
                    // pk 2 selects index 1.
                    if (dr["nachin"] != DBNull.Value)
                        comboNachin.SelectedIndex = (int)((long)dr["nachin"] - 1);

                    // Replaces the sobstvenik value set above with the MOL_KONTR name, so the MOL
                    // field shows the MOL_KONTR row.
                    txtMol.Text = (string)dr["mol"];
                    dr.Close();

                    // Copies every contact of the partner into Lica, advancing structLicaIndex for
                    // each row. l.pk is selected, but the struct's pk is not set.
                    cmd.CommandText = "select l.pk, l.l_ime, l.b_ime, l.f_ime, l.egn, l.prqkor, l.adres_mestojitelstvo, l.adres_rabota, l.grad, l.obrazovanie, l.mail, l.email, l.dop_inf, l.komentar from lica_za_vryzka l where l.kontragenti_fk = '" + kontrPK + "'";
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        Lica[structLicaIndex].mime = (string)dr["l_ime"];
                        Lica[structLicaIndex].bime = (string)dr["b_ime"];
                        Lica[structLicaIndex].fime = (string)dr["f_ime"];
                        Lica[structLicaIndex].egn = (string)dr["egn"];
                        Lica[structLicaIndex].nickname = (string)dr["prqkor"];
                        Lica[structLicaIndex].adresJivee = (string)dr["adres_mestojitelstvo"];
                        Lica[structLicaIndex].grad = (string)dr["grad"];
                        Lica[structLicaIndex].adresRabota = (string)dr["adres_rabota"];
                        Lica[structLicaIndex].obrazovanie = (string)dr["obrazovanie"];
                        Lica[structLicaIndex].mail = (string)dr["mail"];
                        Lica[structLicaIndex].email = (string)dr["email"];
                        Lica[structLicaIndex].dopInfo = (string)dr["dop_inf"];
                        Lica[structLicaIndex].komentar = (string)dr["komentar"];

                        structLicaIndex++;
                    }
                    dr.Close();

                    //Load Ofisi

                    cmd.CommandText = "select o.pk, o.adres, o.grad, o.otkrit_na, o.otgovornici, o.prednaznachenie, o.aktiven from ofisi_kontragenti o where o.kontr_fk = '" + kontrPK + "'";
                    // Copies the partner's offices into StrucOfisi. pk and otkrit_na are selected
                    // but not stored.
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        StrucOfisi[structOfisiIndex].adres = (string)dr["adres"];
                        StrucOfisi[structOfisiIndex].grad = (string)dr["grad"];
                        StrucOfisi[structOfisiIndex].otgovornici = (string)dr["otgovornici"];
                        StrucOfisi[structOfisiIndex].prednaznachenie = (string)dr["prednaznachenie"];
                        StrucOfisi[structOfisiIndex].aktiven = (short)dr["aktiven"];

                        structOfisiIndex++;
                    }
                    dr.Close();

                    //Load info za ofisi


                    cmd.CommandText = "select t.pk, t.tel_nomer, t.operator from tel_ofisi_kontr t, ofisi_kontragenti o where t.ofisi_kontr_fk = o.pk and o.kontr_fk = '" + kontrPK + "'";
                    // Office phones are found through their office's kontr_fk, and only the
                    // operator is kept for each phone.
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        TelOfisi[structTelOfisiIndex].TelOperator =(string)dr["operator"];
                        structTelOfisiIndex++;
                    }
                    dr.Close();

                    // Contact phones are found through their contact's kontragenti_fk. liceNomer
                    // receives the contact's l.pk, which links each phone to its person.
                    cmd.CommandText = "select l.pk, t.dyrjava, t.grad, t.tel_nomer, t.operator from telefoni_lica_vryzka t, lica_za_vryzka l where t.lica_za_vryzka_fk = l.pk and l.kontragenti_fk = '" + kontrPK + "'";
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        TelefoniLica[sttuctTelLicaIndex].liceNomer = (long)dr["pk"];
                        TelefoniLica[sttuctTelLicaIndex].nomer = (string)dr["tel_nomer"];
                        TelefoniLica[sttuctTelLicaIndex].grad = (string)dr["grad"];
                        TelefoniLica[sttuctTelLicaIndex].dyrjava = (string)dr["dyrjava"];
                        TelefoniLica[sttuctTelLicaIndex].TelOperator = (string)dr["operator"];
                        sttuctTelLicaIndex++;
                    }
                    dr.Close();
                    }

                    // Index 1 is tabMainInfo, because Spravka was added to tabMain first.
                    tabMain.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to tabMain's tab change; the body is empty.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboFirmaVid_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each time the VAT field gets focus, its text is replaced with "BG" followed by the
        /// Bulstat, e.g. 123456789 becomes BG123456789, and anything typed there before is lost.
        /// </summary>
        private void textDDSnomer_Enter(object sender, EventArgs e)
        {
            textDDSnomer.Text = "BG" + textFirmaBulstat.Text;
        }

        /// <summary>
        /// Pressing Enter (char 13) in the editable group combo adds the typed name as a new group
        /// under node 1 through TreeOperations. A non-null result of the name lookup counts as an
        /// existing group, and then nothing is inserted.
        /// </summary>
        private void comboVid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (DataManip.SelectObject("select reg_number from kontragenti_vid where ime = '" + SqlText(comboVid.Text) + "'") == null)
                {
                    TreeOperations.TreeOperations newTree = new TreeOperations.TreeOperations();
                    newTree.insertNode("kontragenti_vid", comboVid.Text, 1);
                    MessageBox.Show("Групата е добавена успешно");
                }
                else
                {
                    MessageBox.Show("Вече съществува такава група контрагенти");
                }
            }
        }

        /// <summary>
        /// Acts only when the form was opened to pick a partner for sales, i.e. when
        /// GlobalVars.Prodajbi.kontragentCall is set. It returns "reg_number. name" from columns 0
        /// and 1, the same shape as the combo items, and closes the form.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (GlobalVars.Prodajbi.kontragentCall)
            {
                try
                {
                    if (dataGridView1.Rows.Count > 0 && dataGridView1.CurrentRow.Index > -1)
                    {
                        GlobalVars.Prodajbi.kontragent = dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells[0].Value.ToString() + ". " + dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells[1].Value.ToString();
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
