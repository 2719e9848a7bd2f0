/*
 * Loads the selling prices into the DataTable ceni, which is bound to the grid with only the
 * new-price column editable. The markup button overwrites every new price in that table. Save
 * writes to the database only the rows whose new price differs from the old one, then closes. The
 * good, its unit and the delivery price come from GlobalVars.Prodajbi.ceni, which must be set
 * before the form loads.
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
    /// Changes the selling prices (ceni, kind other than 2) of the good GlobalVars.Prodajbi.ceni.stoka
    /// in the unit of GlobalVars.Prodajbi.ceni.merna_ed after a delivery at the unit price
    /// GlobalVars.Prodajbi.ceni.cena: each new price is typed in, or set for all as the delivery
    /// price plus a markup.
    /// </summary>
    public class PromeniProdCenaDostForm : Form
    {
        private Label labelDostCena;
        private Label label1;
        private TextBox textNadcenka;
        private Button buttonNadcenka;
        private DataGridView dataGridView;
        private Button buttonSave;
        private Button buttonClose;
        private IContainer components = null;
        /// <summary>
        /// Shared by the three handlers: filled on load, changed through the grid and by the markup
        /// button, and read by Save.
        /// </summary>
        private DataTable ceni = new DataTable();
        private Convertirane convertirane = new Convertirane();

        public PromeniProdCenaDostForm()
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
            labelDostCena = new Label();
            label1 = new Label();
            textNadcenka = new TextBox();
            buttonNadcenka = new Button();
            dataGridView = new DataGridView();
            buttonSave = new Button();
            buttonClose = new Button();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // labelDostCena
            // 
            labelDostCena.AutoSize = true;
            labelDostCena.Location = new Point(12, 15);
            labelDostCena.Name = "labelDostCena";
            labelDostCena.Text = "Доставна цена:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(250, 15);
            label1.Name = "label1";
            label1.Text = "Надценка %";
            // 
            // textNadcenka
            // 
            textNadcenka.Location = new Point(330, 12);
            textNadcenka.MaxLength = 10;
            textNadcenka.Name = "textNadcenka";
            textNadcenka.Size = new Size(60, 20);
            textNadcenka.TabIndex = 0;
            // 
            // buttonNadcenka
            // 
            buttonNadcenka.Location = new Point(396, 10);
            buttonNadcenka.Name = "buttonNadcenka";
            buttonNadcenka.Size = new Size(90, 23);
            buttonNadcenka.TabIndex = 1;
            buttonNadcenka.Text = "Приложи";
            buttonNadcenka.UseVisualStyleBackColor = true;
            buttonNadcenka.Click += new EventHandler(buttonNadcenka_Click);
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.Location = new Point(12, 40);
            dataGridView.Name = "dataGridView";
            dataGridView.Size = new Size(560, 220);
            dataGridView.TabIndex = 2;
            // 
            // buttonSave
            // 
            buttonSave.Image = Properties.Resources.save;
            buttonSave.ImageAlign = ContentAlignment.MiddleLeft;
            buttonSave.Location = new Point(366, 268);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(100, 30);
            buttonSave.TabIndex = 3;
            buttonSave.Text = "Запази";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += new EventHandler(buttonSave_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(472, 268);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 4;
            buttonClose.Text = "Затвори";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // PromeniProdCenaDostForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 310);
            Controls.Add(labelDostCena);
            Controls.Add(label1);
            Controls.Add(textNadcenka);
            Controls.Add(buttonNadcenka);
            Controls.Add(dataGridView);
            Controls.Add(buttonSave);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "PromeniProdCenaDostForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Промяна на продажните цени";
            Load += new EventHandler(PromeniProdCenaDostForm_Load);
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void PromeniProdCenaDostForm_Load(object sender, EventArgs e)
        {
            try
            {
                Text = "Промяна на продажните цени на " + DataManip.SelectString("select reg_number||'. '||ime from stoki where pk = '" + GlobalVars.Prodajbi.ceni.stoka + "'");
                labelDostCena.Text = "Доставна цена: " + convertirane.doubleToString(GlobalVars.Prodajbi.ceni.cena);
                // The prices of the good in the same unit (merni_edinici) as the delivered one.
                OdbcDataAdapter adapter = new OdbcDataAdapter("select c.pk, c.ime, coalesce(m.ime, 'Всички') magazin, coalesce(k.ime, 'Всички') kontragent, " +
                    "c.cena, c.cena nova_cena, v.iniciali from ceni c join stoki_merni_ed sm on sm.pk = c.stoki_merni_ed_fk " +
                    "left join magazini m on m.pk = c.magazini_fk left join kontragenti k on k.pk = c.kontragenti_fk left join valuti v on v.pk = c.valuti_fk " +
                    "where sm.stoki_fk = ? and sm.merni_edinici_fk = (select merni_edinici_fk from stoki_merni_ed where pk = ?) " +
                    "and c.ceni_vid_fk <> 2 and c.is_del = 0 order by c.pk", GlobalVars.DataBase.conStr);
                adapter.SelectCommand.Parameters.AddWithValue("@stoka", GlobalVars.Prodajbi.ceni.stoka);
                adapter.SelectCommand.Parameters.AddWithValue("@merna_ed", GlobalVars.Prodajbi.ceni.merna_ed);
                adapter.Fill(ceni);
                dataGridView.DataSource = ceni;
                // Headers map by position to the seven selected columns: pk, ime, magazin,
                // kontragent, cena, nova_cena and iniciali. Only index 5, nova_cena, stays
                // editable.
                string[] koloni = { "", "Цена", "Магазин", "Контрагент", "Стара цена", "Нова цена", "Валута" };
                for (int i = 0; i < koloni.Length; i++)
                {
                    dataGridView.Columns[i].HeaderText = koloni[i];
                    dataGridView.Columns[i].ReadOnly = i != 5;
                }
                // The pk column is hidden but kept in the table, because Save updates by it.
                dataGridView.Columns[0].Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Every new price becomes the delivery price plus the markup, to the stotinka.</summary>
        private void buttonNadcenka_Click(object sender, EventArgs e)
        {
            if (!RegExChecks.isStrNumber(textNadcenka.Text))
            {
                MessageBox.Show("Въведете надценката като число.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            double nadcenka = convertirane.stringToDouble(textNadcenka.Text);
            foreach (DataRow red in ceni.Rows)
                red["nova_cena"] = Math.Round(GlobalVars.Prodajbi.ceni.cena * (1 + nadcenka / 100), 2);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a cell still being edited, so that a price typed but not yet left is
                // compared and saved.
                dataGridView.EndEdit();
                OdbcCommand command = new OdbcCommand("update ceni set cena = ? where pk = ?", new OdbcConnection(GlobalVars.DataBase.conStr));
                command.Connection.Open();
                foreach (DataRow red in ceni.Rows)
                {
                    if (Convert.ToDouble(red["nova_cena"]) != Convert.ToDouble(red["cena"]))
                    {
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@cena", Convert.ToDouble(red["nova_cena"]));
                        command.Parameters.AddWithValue("@pk", red["pk"]);
                        command.ExecuteNonQuery();
                    }
                }
                command.Connection.Close();
                MessageBox.Show("Цените са променени.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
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
