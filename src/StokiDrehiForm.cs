/*
 * Lets the user pick or type a model, size, colour and composition for a clothing stock item. On
 * load, the size and composition lists start with fixed entries. All four lists then get distinct
 * values from drehi_info rows with is_del = 0. If the form was opened with a nonzero key, the
 * saved values for that row are preselected. OK copies the four typed texts into the shared stoki
 * object. For a nonzero key it also writes them back to drehi_info before closing.
 */
using System;
using static EvteLin.GlobalVars;
using System.Windows.Forms;

namespace EvteLin
{
	public partial class StokiDrehiForm : Form
	{		
		/// <summary>
		/// Zero means there is no saved drehi_info row yet. Any other value is the stoki_fk of an
		/// existing row to load and update.
		/// </summary>
		private long ThisDi_stoki_fk = 0;
		public StokiDrehiForm(long Di_fk=0)
		{
			ThisDi_stoki_fk =  Di_fk;
			InitializeComponent();
		}				
		void StokiDrehiForm_Load(object sender, EventArgs e)
		{
			try {				
				comboRazmer.Items.Add("BG38/EU32");
				comboRazmer.Items.Add("BG40/EU34");
				comboRazmer.Items.Add("BG42/EU36");
				comboRazmer.Items.Add("BG44/EU38");
				comboRazmer.Items.Add("BG46/EU40");
				comboRazmer.Items.Add("BG48/EU42");
				comboRazmer.Items.Add("BG50/EU44");
				comboRazmer.Items.Add("BG52/EU46");
				comboRazmer.Items.Add("BG54/EU48");
				comboRazmer.Items.Add("XS");
				comboRazmer.Items.Add("S");
				comboRazmer.Items.Add("M");
				comboRazmer.Items.Add("L");
				comboRazmer.Items.Add("XL");
				comboRazmer.Items.Add("XXL");								
				//
				comboSystav.Items.Add("100% ВИСКОЗА");
				comboSystav.Items.Add("100% ПОЛИЕСТЕР");
				comboSystav.Items.Add("100% КОПРИНА");
				comboSystav.Items.Add("100% ВЪЛНА");
				comboSystav.Items.Add("100% ПАМУК");
				comboSystav.Items.Add("100% ЛЕН");
				comboSystav.Items.Add("98% ПАМУК, 2% ЕЛАСТАН");
				comboSystav.Items.Add("20% ВЪЛНА, 60% ЛЕН, 20% КОПРИНА");
				comboSystav.Items.Add("80% ЛЕН, 20% ВЪЛНА");
				comboSystav.Items.Add("65% ЛЕН, 35% ВИСКОЗА");
				//
				foreach (string cvqt in DataManip.arrString("select distinct di.cvqt from drehi_info di where di.is_del=0")) comboCvqt.Items.Add(cvqt);
				foreach (string model in DataManip.arrString("select distinct di.Model from drehi_info di where di.is_del=0")) comboModel.Items.Add(model);
				foreach (string razmer in DataManip.arrString("select distinct di.razmer from drehi_info di where di.is_del=0")) 
				{
					// The database may hold sizes already in the fixed list, such as "XS". This
					// check stops them from appearing twice.
					if(!comboRazmer.Items.Contains(razmer))
						comboRazmer.Items.Add(razmer);
				}
				foreach (string systav in DataManip.arrString("select distinct di.Systav from drehi_info di where di.is_del=0")) 
				{
					if(!comboSystav.Items.Contains(systav))
						comboSystav.Items.Add(systav);
				}				
				//
				if (ThisDi_stoki_fk != 0){					
					// Each field is read by its own query using the same stoki_fk.
					comboModel.SelectedItem = DataManip.SelectString("select di.model from drehi_info di where di.is_del = 0 and di.stoki_fk= '" + ThisDi_stoki_fk + "'");
					comboRazmer.SelectedItem = DataManip.SelectString("select di.razmer from drehi_info di where di.is_del = 0 and di.stoki_fk= '" + ThisDi_stoki_fk + "'");
					comboSystav.SelectedItem = DataManip.SelectString("select di.systav from drehi_info di where di.is_del = 0 and di.stoki_fk= '" + ThisDi_stoki_fk + "'");
					comboCvqt.SelectedItem = DataManip.SelectString("select di.cvqt from drehi_info di where di.is_del = 0 and di.stoki_fk= '" + ThisDi_stoki_fk + "'");
				}				
			}
			catch(Exception ex){
				// Any load failure shows its message, and the form stays open with whatever items
				// were already added.
				MessageBox.Show(ex.Message, "Sample ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}		
		void buttonOK_Click(object sender, EventArgs e)
		{
			// Text is read rather than SelectedItem, so values typed outside the lists are kept
			// too.
			stoki.systav = comboSystav.Text;
			stoki.razmer = comboRazmer.Text;
			stoki.cvqt = comboCvqt.Text;
			stoki.model = comboModel.Text;			
			if (ThisDi_stoki_fk != 0){
				using (var con = new System.Data.Odbc.OdbcConnection(DataBase.conStr))
				using (var com = new System.Data.Odbc.OdbcCommand("update drehi_info di set di.systav = ?, di.razmer = ?, di.model = ?, di.cvqt = ? where di.stoki_fk = ?", con))
				{
					// ODBC binds the ? placeholders by position, not by name. The Add calls must
					// stay in the order systav, razmer, model, cvqt, stoki_fk.
					com.Parameters.AddWithValue("@systav", stoki.systav ?? "");
					com.Parameters.AddWithValue("@razmer", stoki.razmer ?? "");
					com.Parameters.AddWithValue("@model", stoki.model ?? "");
					com.Parameters.AddWithValue("@cvqt", stoki.cvqt ?? "");
					com.Parameters.AddWithValue("@stoki_fk", ThisDi_stoki_fk.ToString());
					con.Open();
					com.ExecuteNonQuery();
				}
				MessageBox.Show("Промените са запазени успешно", "Sample ERP", MessageBoxButtons.OK);
			}
			else
				MessageBox.Show("Информацията е запазена успешно!", "Sample ERP", MessageBoxButtons.OK);						
			// The form closes after both the update path and the new-item path.
			this.Close();
		}
	}
}
