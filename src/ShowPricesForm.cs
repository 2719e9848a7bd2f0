/*
 * Shows the prices of one good without allowing edits. On Load it sets the title from the good's
 * registration number and name, then fills a DataTable from zaqvka with the good's key as its only
 * parameter. It binds the table to the grid and renames the columns by position from koloni. A
 * subclass lists other rows by changing only the three protected fields, keeping koloni in
 * zaqvka's column order. Any error while loading is shown in a message box instead of being
 * thrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The prices (ceni) of the good in GlobalVars.zamenki.stoka: each with its kind, unit, shop,
    /// counterparty and quantity range, read only. PosDostCeniForm is this form with another query.
    /// </summary>
    public class ShowPricesForm : Form
    {
        private DataGridView dataGridView;
        private Button buttonClose;
        private IContainer components = null;

        /// <summary>The query of the list; its one "?" is the good's key.</summary>
        protected string zaqvka = "select c.ime, iif(c.ceni_vid_fk = 2, 'Доставна', 'Продажна') vid, me.iniciali, coalesce(m.ime, 'Всички') magazin, " +
            "coalesce(k.ime, 'Всички') kontragent, c.kolichestvo_ot, c.kolichestvo_do, c.cena, v.iniciali valuta " +
            "from ceni c join stoki_merni_ed sm on sm.pk = c.stoki_merni_ed_fk join merni_edinici me on me.pk = sm.merni_edinici_fk " +
            "left join magazini m on m.pk = c.magazini_fk left join kontragenti k on k.pk = c.kontragenti_fk " +
            "left join valuti v on v.pk = c.valuti_fk where sm.stoki_fk = ? and c.is_del = 0 order by c.ceni_vid_fk, c.pk";
        /// <summary>The headers of the query's columns, in its order.</summary>
        protected string[] koloni = { "Цена", "Вид", "Мерна ед.", "Магазин", "Контрагент", "От кол.", "До кол.", "Стойност", "Валута" };
        /// <summary>
        /// Prefix of the window title: Load appends "reg_number. name", so a good numbered 12 gets
        /// the title "Цени на 12. " followed by its name.
        /// </summary>
        protected string zaglavie = "Цени на ";

        public ShowPricesForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridView = new DataGridView();
            buttonClose = new Button();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView.Location = new Point(12, 12);
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.Size = new Size(660, 300);
            dataGridView.TabIndex = 0;
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(572, 320);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 1;
            buttonClose.Text = "Затвори";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // ShowPricesForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 362);
            Controls.Add(dataGridView);
            Controls.Add(buttonClose);
            Name = "ShowPricesForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Цени";
            Load += new EventHandler(ShowPricesForm_Load);
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }

        private void ShowPricesForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The SQL joins the registration number and the name with a dot and a space,
                // giving a single string for the title.
                Text = zaglavie + DataManip.SelectString("select reg_number||'. '||ime from stoki where pk = '" + GlobalVars.zamenki.stoka + "'");
                OdbcDataAdapter adapter = new OdbcDataAdapter(zaqvka, GlobalVars.DataBase.conStr);
                // The parameter's name is only a label; it is matched to the single "?" in zaqvka
                // by position.
                adapter.SelectCommand.Parameters.AddWithValue("@stoka", GlobalVars.zamenki.stoka);
                DataTable table = new DataTable();
                adapter.Fill(table);
                dataGridView.DataSource = table;
                // Headers are set by index over koloni, so koloni must not be longer than the
                // query's column list, or Columns[i] throws and the catch reports it.
                for (int i = 0; i < koloni.Length; i++)
                    dataGridView.Columns[i].HeaderText = koloni[i];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
