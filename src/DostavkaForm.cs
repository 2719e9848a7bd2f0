/*
 * Declares the state of a partial Windows Forms form: fields for its menu and status bar, labels,
 * text boxes, combo boxes, date pickers, buttons, a picture box, a check box, and a data grid with
 * its typed columns. It also holds an ODBC connection and command, a set of long fields, a string
 * and a bool. None of these fields is assigned here, so each starts at its type's default. The
 * only method, Dispose, releases the components container first and then passes control to the
 * base form.
 */
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
	public partial class DostavkaForm : System.Windows.Forms.Form
	{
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
		/// <summary>
		/// The connection and command are kept as fields, so they can outlive any single method
		/// call and be shared across the form. They have no initializers, so each is null until
		/// something assigns it.
		/// </summary>
		private OdbcConnection con;
		private OdbcCommand Command;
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
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// These are the typed columns of dataGridView. merna_edinica and valuta are combo-box
		/// columns, so their cells take a value from a list. The other columns are text-box
		/// columns, so their cells hold free text.
		/// </summary>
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
		private System.Windows.Forms.GroupBox groupBarkod;
		private System.Windows.Forms.Label labelDone;
		private System.Windows.Forms.ToolStripMenuItem newSaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadSaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem doneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem IzdFakturaToolStripMenuItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn Kod;

		/// <summary>
		/// checkDobavi, textPoDok and comboVid are declared like the controls above, but they have
		/// no matching explicit behaviour in this file.
		/// </summary>
		private System.Windows.Forms.CheckBox checkDobavi;
		private System.Windows.Forms.TextBox textPoDok;		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripMenuItem stokiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem grupiStokiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem цениToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PosledniDostavniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PromeniProdToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ZameniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FindDostavchikToolStripMenuItem;
		private System.Windows.Forms.ComboBox comboVid;
		private System.Windows.Forms.ToolStripMenuItem LoadFromXMLToolStripMenuItem;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ToolStripMenuItem импортНаToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem сортирайToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem сортирайСтокиПоИмеToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem сортирайСтокиПоКодToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem razpredeliRazhodToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AddRazhodToolStripMenuItem;

		/// <summary>
		/// These long fields have no initializers, so each holds 0 until it is assigned. Code that
		/// reads them before assignment gets 0, not an error.
		/// </summary>
		private long pkKontragent;
		private long pkMagazin;
		private long pkSlujitel;
		private long pkSklad;
		private long pkRabMqsto;
		private long pkStoki;
		private long pkMerniEd;
		private long pkValuta;
		private long pkProdValuta;

		/// <summary>
		/// glValuta starts as null and zapazena starts as false, because neither has an
		/// initializer. Any string operation on glValuta before it is assigned would be called on
		/// null.
		/// </summary>
		private string glValuta;
		private bool zapazena;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The disposing argument is true when Dispose() is called directly and false when the
		/// finalizer runs. Managed objects are released only in the true case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null when the container is never created, so this check avoids a
			// NullReferenceException. On a finalizer pass, disposing is false, so managed
			// components are left alone.
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			// This runs in every case, after the container is handled. The base Form therefore
			// still releases its window handle and child controls, even when components is null or
			// disposing is false.
			base.Dispose( disposing );
		}
	
	}
}
