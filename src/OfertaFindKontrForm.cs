/*
 * Loads the counterparties that are not deleted and whose klient_dost is '1' or '3' into a list,
 * each as "reg_number. ime". Repeated Find clicks step through the case-insensitive substring
 * matches. Choosing a row hands its text to the owning OfertaForm through findKontr and closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
	public class OfertaFindKontrForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the chosen counterparty text when the OK click runs.
		/// </summary>
		private OfertaForm parent;
		private ListBox listKontr;
		private TextBox textKontr;
		private Button buttonFind;
		private Button buttonOK;
		/// <summary>
		/// Position where the next Find click resumes scanning. It persists between clicks so each
		/// click moves on to the following match.
		/// </summary>
		private int kontrIndex = 0;
		private IContainer components = null;
		public OfertaFindKontrForm(OfertaForm frm1)
		{
			this.InitializeComponent();
			this.parent = frm1;
		}
		private void OfertaFindKontrForm_Load(object sender, EventArgs e)
		{
			try
			{
				OdbcConnection odbcConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
				OdbcCommand odbcCommand = new OdbcCommand("", odbcConnection);
				odbcCommand.CommandText = "select reg_number||'. '||ime kontragent from kontragenti where is_del = '0' and (klient_dost = '1' or klient_dost = '3')";
				odbcCommand.Connection.Open();
				OdbcDataReader odbcDataReader = odbcCommand.ExecuteReader();
				while (odbcDataReader.Read())
				{
					this.listKontr.Items.Add((string)odbcDataReader["kontragent"]);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Бета ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Example with items A (match), B, C (match): the first click selects A, the second
		/// selects C, and the third wraps to 0 and selects A again. A click that finds no match in
		/// the rest of the list changes nothing, and the next click starts over from 0. Empty
		/// search text matches every item.
		/// </summary>
		private void buttonFind_Click(object sender, EventArgs e)
		{
			if (this.kontrIndex >= this.listKontr.Items.Count)
			{
				this.kontrIndex = 0;
			}
			while (this.kontrIndex < this.listKontr.Items.Count)
			{
				if (this.listKontr.Items[this.kontrIndex].ToString().ToLower().Contains(this.textKontr.Text.ToLower()))
				{
					this.listKontr.SelectedIndex = this.kontrIndex;
					this.kontrIndex++;
					break;
				}
				this.kontrIndex++;
			}
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Nothing happens while no row is selected. listKontr.Text is the selected
			// "reg_number. ime" string.
			if (this.listKontr.SelectedIndex > -1)
			{
				this.parent.findKontr(this.listKontr.Text);
				base.Close();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfertaFindKontrForm));
			this.listKontr = new System.Windows.Forms.ListBox();
			this.textKontr = new System.Windows.Forms.TextBox();
			this.buttonFind = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.listKontr.FormattingEnabled = true;
			this.listKontr.Location = new System.Drawing.Point(3, 64);
			this.listKontr.Name = "listKontr";
			this.listKontr.Size = new System.Drawing.Size(253, 212);
			this.listKontr.TabIndex = 0;
			this.textKontr.Location = new System.Drawing.Point(3, 23);
			this.textKontr.Name = "textKontr";
			this.textKontr.Size = new System.Drawing.Size(179, 20);
			this.textKontr.TabIndex = 1;
			this.buttonFind.Location = new System.Drawing.Point(188, 21);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(58, 22);
			this.buttonFind.TabIndex = 2;
			this.buttonFind.Text = "Търси";
			this.buttonFind.UseVisualStyleBackColor = true;
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			this.buttonOK.Location = new System.Drawing.Point(58, 282);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(144, 29);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "Избери";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(258, 320);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.buttonFind);
			base.Controls.Add(this.textKontr);
			base.Controls.Add(this.listKontr);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "OfertaFindKontrForm";
			this.Text = "Намери контрагент";
			base.Load += new System.EventHandler(this.OfertaFindKontrForm_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
