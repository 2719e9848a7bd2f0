/*
 * Main window that fills its menu bar with screen groups, each item opening a new screen from a
 * factory delegate. Opening a screen hides this window and hooks screenClosed to the screen's
 * close; that handler shows the window again, or passes the hook to a newer visible screen when
 * GlobalVars.mainVars.pokajiMain was cleared. Some factories set a GlobalVars "nova" flag just
 * before building their form. Closing this window exits the application.
 */
namespace EvteLin {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // Glavna forma na programata, sled vhoda na potrebitelq
    public class Form1 : Form {
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuProdajbi;
        private ToolStripMenuItem menuDostavki;
        private ToolStripMenuItem menuPorychki;
        private ToolStripMenuItem menuOferti;
        private ToolStripMenuItem menuKasa;
        private ToolStripMenuItem menuStoki;
        private ToolStripMenuItem menuRevizii;
        private ToolStripMenuItem menuSpravki;
        private ToolStripMenuItem menuNastroiki;
        private ToolStripMenuItem menuPotrebiteli;
        private ToolStripMenuItem menuReplikaciq;
        private ToolStripMenuItem menuFiskalen;
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose here only reaches base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens a screen in place of the main one, which comes back when the screen closes.
        /// </summary>
        private void openScreen(Form frm) {
            // Hooked before Show so that every opened screen brings this window back when it
            // closes.
            frm.FormClosed += new FormClosedEventHandler(this.screenClosed);
            frm.Show();
            this.Hide();
        }

        /// <summary>
        /// A screen that replaced itself with a new one cleared pokajiMain before closing: the main
        /// screen then stays hidden and waits for the new one, the last form opened.
        /// </summary>
        private void screenClosed(object sender, FormClosedEventArgs e) {
            if (!GlobalVars.mainVars.pokajiMain) {
                // Reset at once, so a cleared flag affects a single close only.
                GlobalVars.mainVars.pokajiMain = true;
                // The last entry of Application.OpenForms is taken as the newest form; with none
                // open it falls back to this window, which then gets shown.
                Form newest = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : this;
                // Skipping sender keeps the closing screen from being chained to itself; hooking
                // the newer screen repeats this check when that one closes.
                if (newest != this && newest != sender && newest.Visible) {
                    newest.FormClosed += new FormClosedEventHandler(this.screenClosed);
                    return;
                }
            }
            this.Show();
        }

        private void addScreen(ToolStripMenuItem menu, string text, Func<Form> screen) {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            // The factory runs on each click, so every click builds a fresh form and sets any
            // "nova" flag right before that form is constructed.
            item.Click += delegate { this.openScreen(screen()); };
            menu.DropDownItems.Add(item);
        }

        /// <summary>
        /// The login forms stay hidden behind this one, so closing it ends the program.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e) {
            Application.Exit();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.menuStrip = new MenuStrip();
            this.menuProdajbi = new ToolStripMenuItem("Продажби");
            this.menuDostavki = new ToolStripMenuItem("Доставки");
            this.menuPorychki = new ToolStripMenuItem("Поръчки");
            this.menuOferti = new ToolStripMenuItem("Оферти");
            this.menuKasa = new ToolStripMenuItem("Каса");
            this.menuStoki = new ToolStripMenuItem("Стоки и контрагенти");
            this.menuRevizii = new ToolStripMenuItem("Ревизии");
            this.menuSpravki = new ToolStripMenuItem("Справки");
            this.menuNastroiki = new ToolStripMenuItem("Настройки");
            this.menuPotrebiteli = new ToolStripMenuItem("Потребители и права");
            this.menuReplikaciq = new ToolStripMenuItem("Репликация");
            this.menuFiskalen = new ToolStripMenuItem("Фискален принтер");
            this.menuStrip.SuspendLayout();
            base.SuspendLayout();
            this.addScreen(this.menuProdajbi, "Нова продажба", () => { GlobalVars.Prodajbi.nova = true; return new ProdajbaForm(); });
            this.addScreen(this.menuDostavki, "Нова доставка", () => { GlobalVars.Dostavki.nova = true; return new DostavkaForm(); });
            this.addScreen(this.menuStoki, "Стоки", () => new StokiForm());
            this.addScreen(this.menuStoki, "Контрагенти", () => new KontragentForm());
            this.addScreen(this.menuStoki, "Групи контрагенти", () => new GroupKontr());
            this.addScreen(this.menuStoki, "Банкови сметки", () => new BankSmetkiKontrForm());
            this.addScreen(this.menuProdajbi, "Бърза продажба", () => { GlobalVars.Prodajbi.nova = true; return new ProdajbaFastForm(); });
            this.addScreen(this.menuProdajbi, "Хипермаркет", () => { GlobalVars.Prodajbi.nova = true; return new ProdajbaFastForm { hipermarket = true }; });
            this.addScreen(this.menuStoki, "Складове", () => new SkladoveForm());
            this.addScreen(this.menuStoki, "МОЛ на фирмата", () => new MoloveNashiForm());
            this.addScreen(this.menuStoki, "Телефонен указател", () => new telefonenUkazForm());
            this.addScreen(this.menuStoki, "Промоции и отстъпки", () => new PromOtstForm());
            this.addScreen(this.menuStoki, "Минимални наличности", () => new MinNalichnostiForm());
            this.addScreen(this.menuStoki, "Клиентски карти", () => new KlientskiKartiForm());
            this.addScreen(this.menuRevizii, "Ревизия на склад", () => new ReviziqForm());
            this.addScreen(this.menuRevizii, "Ревизия по баркод", () => new BarkodReviziq());
            this.addScreen(this.menuRevizii, "Ревизия по серийни номера", () => new ReviziqSerialForm());
            this.addScreen(this.menuRevizii, "Брак", () => new Brak());
            this.addScreen(this.menuKasa, "Касови операции", () => new KasoviOperaciiForm());
            this.addScreen(this.menuKasa, "Оборот по каса", () => new SpravkaDeistviqKasi());
            this.addScreen(this.menuKasa, "Заеми", () => new SpravkaZaemi());
            this.addScreen(this.menuSpravki, "Справка продажби", () => new SpravkaProdajbi());
            this.addScreen(this.menuSpravki, "Справка връщания", () => new SpravkaVryshtForm());
            this.addScreen(this.menuSpravki, "Справка плащания", () => new SpravkaPlashtForm());
            this.addScreen(this.menuSpravki, "Справка дългове", () => new SpravkaDylgoveForm());
            this.addScreen(this.menuSpravki, "Справка баланс по ДДС", () => new SpravkaDDSbalansForm());
            this.addScreen(this.menuSpravki, "Справка четири цени", () => new SpravkaChetiriCeni());
            this.addScreen(this.menuSpravki, "Справка продадени/доставени артикули", () => new SpravkaProdArtikuli());
            this.addScreen(this.menuSpravki, "Справка фактури", () => new SpravkaFakturi());
            this.addScreen(this.menuPorychki, "Нова поръчка", () => { GlobalVars.Porychki.nova = true; return new PorychkaForm(); });
            this.addScreen(this.menuOferti, "Нова оферта", () => { GlobalVars.Oferti.nova = true; return new OfertaForm(); });
            this.addScreen(this.menuNastroiki, "Импорт на цени", () => new ImportCeniForm());
            this.addScreen(this.menuNastroiki, "Импорт на контрагенти", () => new ImportKontrForm());
            this.addScreen(this.menuNastroiki, "Импорт на наличности", () => new ImportNalichnosti());
            this.addScreen(this.menuNastroiki, "Експорт на номенклатури", () => new ExportNomenForm());
            this.addScreen(this.menuNastroiki, "Техническо посещение", () => new TehPoseshtenieInfForm());
            this.addScreen(this.menuPotrebiteli, "Потребители", () => new UsersForm());
            this.addScreen(this.menuPotrebiteli, "Групиране на потребители", () => new GroupPotr());
            this.addScreen(this.menuPotrebiteli, "Права на достъп", () => new PravaDostypForm());
            this.addScreen(this.menuReplikaciq, "Репликация на базата", () => new ReplicateForm());
            this.addScreen(this.menuFiskalen, "Отчет от фискалната памет", () => new otchetFiscMemForm());
            this.addScreen(this.menuFiskalen, "Служебно въведени и изведени суми", () => new CashInOutForm());
            foreach (ToolStripMenuItem menu in new ToolStripMenuItem[] { this.menuProdajbi, this.menuDostavki, this.menuPorychki, this.menuOferti,
                this.menuKasa, this.menuStoki, this.menuRevizii, this.menuSpravki, this.menuNastroiki, this.menuPotrebiteli, this.menuReplikaciq, this.menuFiskalen }) {
                // A group shows once a screen of its joins the build.
                menu.Visible = menu.DropDownItems.Count > 0;
                this.menuStrip.Items.Add(menu);
            }
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(800, 24);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(800, 560);
            base.Controls.Add(this.menuStrip);
            base.MainMenuStrip = this.menuStrip;
            base.Name = "Form1";
            this.Text = Program.programName;
            base.WindowState = FormWindowState.Maximized;
            base.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
