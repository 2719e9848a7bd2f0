/*
 * Event handlers for an order form: choosing a unit of measure looks up a price and currency
 * through a chain of queries, a search box steps through the goods list, and menu items open
 * print, substitute, supplier-search, goods and report forms. Combo entries hold a registration
 * number before ". ", which the handlers cut off with Substring/IndexOf and escape before building
 * SQL text. Values pass to child forms through GlobalVars, and FormClosed handlers reload or
 * reselect combos from GlobalVars after a child form closes.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvteLin
{
	/// <summary>
	/// Description of PorychkaForm.
	/// </summary>
	public partial class PorychkaForm : Form
	{
		/// <summary>
		/// Tries four price lookups, most specific first: store and client, store with no client,
		/// client with no store, then any price for the goods and unit. Every level excludes rows
		/// with ceni_vid_fk '1'. Each level counts matching rows first and reads the price and
		/// currency only when the count is above zero. When no level matches, textEdCena and
		/// comboValuti are left unchanged.
		/// </summary>
		private void comboMerniEd_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// SelectedIndex is -1 when nothing is selected, so no query runs then.
				if (comboMerniEd.SelectedIndex > -1)
				{
					// Registration numbers are the text before the first ". ", e.g. "105. Мляко"
					// gives "105". With no ". ", IndexOf returns -1 and Substring throws, which
					// the catch below shows as a message. The client number is cut at the first
					// '.' of the selected item, and a null SelectedItem throws the same way.
					if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '" + EscapeSqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and d.reg_number = '" + EscapeSqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.'))) + "' and a.reg_number = '"
					                             + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'") > 0)
					{
						// Convert.ToString formats the double with the current culture, so the
						// decimal separator follows the user's settings.
						textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '" + EscapeSqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and d.reg_number = '" + EscapeSqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.'))) + "' and a.reg_number = '"
					                                           + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'"));
						// The currency code read here must equal a comboValuti entry exactly to be
						// selected.
						String ValutaValue = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '" + EscapeSqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and d.reg_number = '" + EscapeSqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.'))) + "' and a.reg_number = '"
					                                            + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'");
						// Linear scan that selects the first exact match. With no match, the
						// currency selection stays as it was.
						for (int i = 0; i < comboValuti.Items.Count; i++)
							if (comboValuti.Items[i].ToString() == ValutaValue)
						{
							comboValuti.SelectedIndex = i;
							break;
						}
					}
					else
					{
						// Second level: prices for this store that have no client (kontragenti_fk
						// is null).
						if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + EscapeSqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and a.reg_number = '"
						                       + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'") > 0)
						{
							textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, magazini m, merni_edinici me where b.merni_edinici_fk = me.pk and c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + EscapeSqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and a.reg_number = '"
							                                           + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'"));
							String ValutaValue = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, magazini m, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.kontragenti_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + EscapeSqlValue(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and a.reg_number = '"
							                                            + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'");
							for (int i = 0; i < comboValuti.Items.Count; i++)
								if (comboValuti.Items[i].ToString() == ValutaValue)
							{
								comboValuti.SelectedIndex = i;
								break;
							}
						}
						else
						{
							// Third level: prices for this client that have no store (magazini_fk
							// is null).
							if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d, merni_edinici me where b.merni_edinici_fk = me.pk and c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '" + EscapeSqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.'))) + "' and a.reg_number = '"
							                       + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'") > 0)
							{
								textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d, merni_edinici me where b.merni_edinici_fk = me.pk and c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '" + EscapeSqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.'))) + "' and a.reg_number = '"
								                                           + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'"));
								String ValutaValue = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.magazini_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '" + EscapeSqlValue(comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.'))) + "' and a.reg_number = '"
								                                            + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'");
								for (int i = 0; i < comboValuti.Items.Count; i++)
									if (comboValuti.Items[i].ToString() == ValutaValue)
								{
									comboValuti.SelectedIndex = i;
									break;
								}
							}
							else
							{
								// Last level: there is no store or client filter, so any price row
								// for the goods and unit counts, including rows that have both
								// set.
								if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, merni_edinici me where b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'") > 0)
								{
									textEdCena.Text = Convert.ToString(DataManip.SelectDouble("select c.cena from stoki a, stoki_merni_ed b, ceni c, merni_edinici me where b.merni_edinici_fk = me.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'"));
									String ValutaValue = DataManip.SelectString("select v.iniciali from stoki a, stoki_merni_ed b, ceni c, valuti v, merni_edinici me where b.merni_edinici_fk = me.pk and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '"
									                                            + EscapeSqlValue(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and me.iniciali = '" + EscapeSqlValue(comboMerniEd.Text) + "'");
									for (int i = 0; i < comboValuti.Items.Count; i++)
										if (comboValuti.Items[i].ToString() == ValutaValue)
									{
										comboValuti.SelectedIndex = i;
										break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex) {MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);	}
		}
		/// <summary>
		/// Printing needs a saved order (zapazena). The order number is stored in
		/// GlobalVars.PorFaktura.PorPK before the print form is created.
		/// </summary>
		void PrintToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (zapazena)
			{
				// Convert.ToInt64 throws FormatException if textNomer is not a number. Nothing in
				// this handler catches it.
				GlobalVars.PorFaktura.PorPK = Convert.ToInt64(textNomer.Text);
				PorychkaPrintInfoForm PrintForm = new PorychkaPrintInfoForm();;
				PrintForm.Show();
			}
			else
			{
				MessageBox.Show("Не можете да създадете форма за принтиране на поръчка, ако тя не е запазена.", "Демо софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// A search term is text that starts with "=" and has at least one character after it.
		/// PageDown (Keys.Next) searches forward and PageUp (Keys.Prior) backward, using a
		/// case-insensitive substring match on goods entries. stokaIndex keeps its value between
		/// key presses, so repeated presses move from match to match.
		/// </summary>
		void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (textBox1.Text.Length > 1)
			{
				if (textBox1.Text.Substring(0, 1) == "=")
				{
					// The search runs only when client, warehouse, employee and workplace are all
					// selected.
					if (comboKontragent.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
					{
						if (e.KeyCode == Keys.Next)
						{
							// An index out of range restarts the forward search at 0, which gives
							// wrap-around. Example: items "1. Ябълка", "2. Круша", "3. Ябълков
							// сок" with "=ябъл". The first press selects 0 and sets stokaIndex to
							// 1. The second selects 2 and sets it to 3. The third resets to 0 and
							// selects item 0 again.
							if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count)
								stokaIndex = 0;
							for (; stokaIndex < comboStoki.Items.Count; stokaIndex++)
							{
								if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
								{
									comboStoki.SelectedIndex = stokaIndex;
									// Stepping past the match keeps the next press from
									// reselecting the same item.
									stokaIndex++;
									break;
								}
							}
						}
						else if (e.KeyCode == Keys.Prior)
						{
							// An out-of-range index restarts the backward search at the last item.
							// After a search with no match the index is -1, so the next press
							// wraps.
							if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count)
								stokaIndex = comboStoki.Items.Count - 1;
							for (; stokaIndex >= 0; stokaIndex--)
							{
								if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBox1.Text.Substring(1).ToLower()))
								{
									comboStoki.SelectedIndex = stokaIndex;
									// Stepping before the match moves the next backward search on
									// to the earlier items.
									stokaIndex--;
									break;
								}
							}
						}
						else if (comboKontragent.SelectedIndex == -1)
							MessageBox.Show("Не сте избрали контрагент.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
						else if (comboSlujitel.SelectedIndex == -1)
							MessageBox.Show("Не сте избрали служител.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
						else if (comboSklad.SelectedIndex == -1)
							MessageBox.Show("Не сте избрали склад.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
						else if (comboRabMqsto.SelectedIndex == -1)
							MessageBox.Show("Не сте избрали работно място.", "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
		}
		/// <summary>
		/// Needs goods, warehouse, client and store to be selected, otherwise nothing happens.
		/// Their keys are placed in GlobalVars.zamenki for the substitutes form.
		/// </summary>
		void ZameniToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (comboStoki.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 && comboKontragent.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1)
				{
					// RegToPK receives only the registration number cut from the entry text.
					GlobalVars.zamenki.stoka = DataManip.ConvertPK.RegToPK(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")));
					GlobalVars.zamenki.sklad = DataManip.ConvertPK.RegToPK(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")));
					// Unlike the price lookup, the client number here is cut at ". " in the text.
					GlobalVars.zamenki.kontragent = DataManip.ConvertPK.RegToPK(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")));
					GlobalVars.zamenki.magazin = DataManip.ConvertPK.RegToPK(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")));
					ProdZamenqemiForm ZamenForm = new ProdZamenqemiForm();
					ZamenForm.Show();
					// The handler is attached after Show, so treeFormClosed runs when the
					// substitutes form closes.
					ZamenForm.FormClosed += new FormClosedEventHandler(treeFormClosed);
				}
			}
			catch (Exception ex) {MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);}
		}
		void FindDostToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Index 1 makes the shared partner search list suppliers, as for a delivery.
			GlobalVars.Prodajbi.indexProdDost = 1;
			ProdFindKontrForm FindForm = new ProdFindKontrForm();
			// The handler is attached before Show, so findKontr runs when the search form closes,
			// whichever way it is closed.
			FindForm.FormClosed += new FormClosedEventHandler(findKontr);
			FindForm.Show();
		}
		/// <summary>
		/// Runs when the supplier search form closes and selects the client whose registration
		/// number begins GlobalVars.Prodajbi.kontragent ("reg. name - group"). With no match the
		/// selection is left as it was.
		/// </summary>
		public void findKontr(object sender, FormClosedEventArgs e)
		{
			for (int i = 0; i < comboKontragent.Items.Count; i++)
			{
				// "" + turns a null kontragent into an empty string, so StartsWith does not throw.
				// Adding ". " to the number stops "1" from matching "12. …", because "1. " is not
				// a prefix of "12. ".
				if (("" + GlobalVars.Prodajbi.kontragent).StartsWith(DataManip.ConvertPK.StringToReg(comboKontragent.Items[i].ToString()) + ". "))
				{
					comboKontragent.SelectedIndex = i;
					return;
				}
			}
		}
		/// <summary>
		/// Rebuilds the goods list after the goods form closes. It loads non-deleted material goods
		/// sorted by name as "reg. name" and reselects GlobalVars.stoki.stoka when
		/// GlobalVars.stoki.zaredi is true.
		/// </summary>
		void stoki_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Clearing first keeps the old entries from being duplicated.
				comboStoki.Items.Clear();
				Command.CommandText = "Select ime, reg_number from stoki where is_del = '0' and materialna = '1' order by ime asc";
				// Command and its connection are shared across the form, so the connection is
				// opened only if it is closed.
				if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();

				OdbcDataReader reader = Command.ExecuteReader();
				while (reader.Read())
				{
					// The string casts throw if a column is DB null. The catch below handles that.
					comboStoki.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
				}
				Command.Connection.Close();
				if (GlobalVars.stoki.zaredi)
				{
					for (int i = 0; i < comboStoki.Items.Count; i++)
					{
						// Reselection needs the whole entry text to match, e.g. "105. Мляко", and
						// not just the number.
						if (comboStoki.Items[i].ToString() == GlobalVars.stoki.stoka)
						{
							comboStoki.SelectedIndex = i;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Closing here lets the next handler open the shared connection again.
				Command.Connection.Close();
				MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		void stokiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				StokiForm stForm = new StokiForm();
				stForm.Show();
				// Resetting the flag means a value left from an earlier use does not cause a
				// reselection. The reload reselects only if zaredi is set again before the form
				// closes.
				GlobalVars.stoki.zaredi = false;
				stForm.FormClosed += new FormClosedEventHandler(stoki_FormClosed);
			}
			catch (Exception ex) {MessageBox.Show(ex.Message, "Демо ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);}
		}
		void checkDobavi_CheckedChanged(object sender, EventArgs e)
		{
			// Only Checked gives "1". Unchecked and Indeterminate both store "0".
			if (checkDobavi.CheckState == CheckState.Checked)
				GlobalVars.Nomenclaturi.AutoAdd = "1";
			else
				GlobalVars.Nomenclaturi.AutoAdd = "0";
		}
		void изпълнениеНаПоръчкаToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SpravkaPorDos SpravkaForm = new SpravkaPorDos();
			SpravkaForm.Show();
		}
		/// <summary>
		/// Doubling single quotes keeps a value inside its '…' literal, e.g. O'Neil becomes
		/// O''Neil. Null is returned as null, and concatenating null adds nothing, so the literal
		/// becomes ''.
		/// </summary>
		static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
