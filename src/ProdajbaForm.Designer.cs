namespace EvteLin {

    partial class ProdajbaForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.TextBox textNomer;
        private System.Windows.Forms.Label labelNomer;
        private System.Windows.Forms.DateTimePicker dateTime;
        private System.Windows.Forms.ComboBox comboKontragent;
        private System.Windows.Forms.ComboBox comboMagazin;
        private System.Windows.Forms.ComboBox comboSlujitel;
        private System.Windows.Forms.ComboBox comboSklad;
        private System.Windows.Forms.ComboBox comboRabMqsto;
        private System.Windows.Forms.Label labelKontragent;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelMagazin;
        private System.Windows.Forms.Label labelSlujitel;
        private System.Windows.Forms.Label labelSklad;
        private System.Windows.Forms.Label labelRabMqsto;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TextBox textKolichestvo;
        private System.Windows.Forms.ComboBox comboStoki;
        private System.Windows.Forms.ComboBox comboMerniEd;
        private System.Windows.Forms.ComboBox comboValuti;
        private System.Windows.Forms.TextBox textEdCena;
        private System.Windows.Forms.TextBox textDDSprocent;
        private System.Windows.Forms.TextBox textEd_cena_dds;
        private System.Windows.Forms.TextBox textTO;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand Command;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.TextBox textSmetka;
        private System.Windows.Forms.TextBox textStoinostDDS;
        private System.Windows.Forms.TextBox textTyrgOtstypka;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCena;
        private System.Windows.Forms.TextBox textSmetkaDDS;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelDDS;
        private System.Windows.Forms.Label labelTO;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Button buttonPay;
        private System.Windows.Forms.ToolStripMenuItem tekushtaProdajbaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spravkiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fakturiraneToolStripMenuItem;
        private System.Windows.Forms.Label labelValuta;
        private System.Windows.Forms.ComboBox comboObshtoValuta;
        private System.Windows.Forms.Label labelDeadLine;
        private System.Windows.Forms.DateTimePicker dateDeadLinePick;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBarkod;
        private System.Windows.Forms.Label labelDone;
        private System.Windows.Forms.ToolStripMenuItem newSaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem IzdFakturaToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkDobavi;
        private System.Windows.Forms.ToolStripMenuItem FiscOtchetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FiscBonToolStripMenuItem;
        private System.IO.Ports.SerialPort serPort;
        private System.Windows.Forms.ToolStripMenuItem KDizvestieToolStripMenuItem;
        private System.Windows.Forms.TextBox textNalichni;
        private System.Windows.Forms.Button buttonNalichni;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolTip toolTipComboStoki;
        private System.Windows.Forms.Button buttonVezna;
        private System.Windows.Forms.ToolStripMenuItem ekspedicionenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem proformaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FindKontrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GrupiStokiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analizToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FakturaEzikToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stokiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem взаимозаменяемиСтокиToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AddKomentarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PosledniDostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowPricesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StokiPoDostavchikToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolSertifikat;
        private System.Windows.Forms.ToolStripMenuItem ExportToXMLToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.ToolStripMenuItem гаранционнаКартаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem техническоПосещениеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem приемоПредавателенПротоколToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem високоНивоНаДостъпToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem импортОтБаркодЧетецToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ToolStripMenuItem sortiraiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem сортирайСтокиПоИмеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem сортирайСтокиПоКодToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem запазиКатоКонсигнацияToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem консигнационенПротоколToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn stoka;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kolichestvo;
        private System.Windows.Forms.DataGridViewComboBoxColumn merna_edinica;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ed_cena;
        private System.Windows.Forms.DataGridViewTextBoxColumn DDS_procent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed_cena_dds;
        private System.Windows.Forms.DataGridViewComboBoxColumn valuta;
        private System.Windows.Forms.DataGridViewTextBoxColumn TO;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena_dds;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena_TO;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena_dds_to;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kod;
        private System.Windows.Forms.Label label9;
        private string glValuta;
        private bool nov_star;
        private bool zapazena;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
                protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
