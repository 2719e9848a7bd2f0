/*
 * Inserts one expense row into razhodi for the delivery whose key is held in
 * GlobalVars.Dostavki.dostPK2, so that key must be set before the form loads. Load titles the form
 * with that key, pre-fills the description and fills the kind and currency lists. Save checks the
 * amount and currency, binds a positional ODBC insert with a new key and closes on success. Kind
 * is optional and is stored as NULL when unselected.
 */
using System;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Records an expense (razhodi) of the delivery GlobalVars.Dostavki.dostPK2: its date, kind,
    /// amount, currency and description.
    /// </summary>
    public class NovRazhod : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private DateTimePicker dateTime;
        private ComboBox comboVid;
        private TextBox textRazmer;
        private ComboBox comboValuta;
        private TextBox textOpisanie;
        private Button buttonSave;
        private Button buttonClose;
        private IContainer components = null;

        public NovRazhod()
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
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            dateTime = new DateTimePicker();
            comboVid = new ComboBox();
            textRazmer = new TextBox();
            comboValuta = new ComboBox();
            textOpisanie = new TextBox();
            buttonSave = new Button();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Дата";
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Вид разход";
            label3.AutoSize = true;
            label3.Location = new Point(12, 68);
            label3.Name = "label3";
            label3.Text = "Сума";
            label4.AutoSize = true;
            label4.Location = new Point(12, 94);
            label4.Name = "label4";
            label4.Text = "Описание";
            // 
            // dateTime
            // 
            dateTime.CustomFormat = "dd.MM.yyyy";
            dateTime.Format = DateTimePickerFormat.Custom;
            dateTime.Location = new Point(90, 12);
            dateTime.Name = "dateTime";
            dateTime.Size = new Size(240, 20);
            dateTime.TabIndex = 0;
            // 
            // comboVid
            // 
            comboVid.DropDownStyle = ComboBoxStyle.DropDownList;
            comboVid.Location = new Point(90, 38);
            comboVid.Name = "comboVid";
            comboVid.Size = new Size(240, 21);
            comboVid.TabIndex = 1;
            // 
            // textRazmer
            // 
            textRazmer.Location = new Point(90, 65);
            textRazmer.MaxLength = 15;
            textRazmer.Name = "textRazmer";
            textRazmer.Size = new Size(150, 20);
            textRazmer.TabIndex = 2;
            // 
            // comboValuta
            // 
            comboValuta.DropDownStyle = ComboBoxStyle.DropDownList;
            comboValuta.Location = new Point(246, 65);
            comboValuta.Name = "comboValuta";
            comboValuta.Size = new Size(84, 21);
            comboValuta.TabIndex = 3;
            // 
            // textOpisanie
            // 
            textOpisanie.Location = new Point(90, 91);
            textOpisanie.MaxLength = 500;
            textOpisanie.Name = "textOpisanie";
            textOpisanie.Size = new Size(240, 20);
            textOpisanie.TabIndex = 4;
            // 
            // buttonSave
            // 
            buttonSave.Image = Properties.Resources.save;
            buttonSave.ImageAlign = ContentAlignment.MiddleLeft;
            buttonSave.Location = new Point(124, 122);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(100, 30);
            buttonSave.TabIndex = 5;
            buttonSave.Text = "Запази";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += new EventHandler(buttonSave_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(230, 122);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 6;
            buttonClose.Text = "Затвори";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // NovRazhod
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(342, 164);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(dateTime);
            Controls.Add(comboVid);
            Controls.Add(textRazmer);
            Controls.Add(comboValuta);
            Controls.Add(textOpisanie);
            Controls.Add(buttonSave);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "NovRazhod";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Нов разход";
            Load += new EventHandler(NovRazhod_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private void NovRazhod_Load(object sender, EventArgs e)
        {
            try
            {
                // The delivery key is read from shared static state; the pre-filled description
                // can still be edited before saving.
                Text = "Нов разход към доставка " + GlobalVars.Dostavki.dostPK2;
                textOpisanie.Text = "Доставка " + GlobalVars.Dostavki.dostPK2;
                // The kinds in key order, as the VAT balance report lists them: the key is the index + 1.
                foreach (string vid in DataManip.arrString("select ime from razhodi_vid where is_del = '0' order by pk"))
                    comboVid.Items.Add(vid);
                // Each currency is shown as its registration number, a dot and its initials; this
                // displayed text is what ConvertPK.StringToPK receives on save.
                foreach (string valuta in DataManip.arrString("select reg_number||'. '||iniciali valuta from valuti where is_del = '0' order by pk"))
                    comboValuta.Items.Add(valuta);
                // Only the currency is preselected; kind is left empty, so an untouched form saves
                // a NULL kind.
                if (comboValuta.Items.Count > 0)
                    comboValuta.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only amount and currency are required; the amount must pass
                // RegExChecks.isStrMoney before stringToDouble converts it.
                if (!RegExChecks.isStrMoney(textRazmer.Text) || comboValuta.SelectedIndex < 0)
                {
                    MessageBox.Show("Въведете сумата и валутата на разхода.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // One generated key feeds both pk and reg_number, via PkToReg.
                long pk = DataManip.pkGen("razhodi");
                // is_del is a literal 0, and the nine ? placeholders are bound by position in the
                // order of the AddWithValue calls below.
                OdbcCommand command = new OdbcCommand("insert into razhodi (pk, is_del, reg_number, data, vreme, razmer, valuti_fk, razhodi_vid_fk, " +
                    "opisanie, dostavki_fk) values (?, 0, ?, ?, ?, ?, ?, ?, ?, ?)", new OdbcConnection(GlobalVars.DataBase.conStr));
                command.Parameters.AddWithValue("@pk", pk);
                command.Parameters.AddWithValue("@reg", DataManip.ConvertPK.PkToReg(pk));
                // The picker's time of day is dropped; vreme is stored separately as text of the
                // current clock, such as 14:05:09.
                command.Parameters.AddWithValue("@data", dateTime.Value.Date);
                command.Parameters.AddWithValue("@vreme", DateTime.Now.ToString("HH:mm:ss"));
                command.Parameters.AddWithValue("@razmer", new Convertirane().stringToDouble(textRazmer.Text));
                command.Parameters.AddWithValue("@valuta", DataManip.ConvertPK.StringToPK(comboValuta.Text));
                // The second kind in the list is saved as 2; with no selection DBNull is stored,
                // and the object cast lets both branches share one type.
                command.Parameters.AddWithValue("@vid", comboVid.SelectedIndex < 0 ? (object)DBNull.Value : (long)comboVid.SelectedIndex + 1);
                command.Parameters.AddWithValue("@opisanie", textOpisanie.Text);
                command.Parameters.AddWithValue("@dostavka", GlobalVars.Dostavki.dostPK2);
                command.Connection.Open();
                command.ExecuteNonQuery();
                // The connection is closed only on success; after an error the form stays open,
                // and each click builds a new command and connection.
                command.Connection.Close();
                MessageBox.Show("Разходът е записан.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
