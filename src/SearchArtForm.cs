/*
 * Lets the user pick a goods item from a filterable list and hands the choice back through static
 * fields. Load clears the previous choice and fills a DataTable with one display string per item,
 * and typing in the filter box narrows it through the table's DataView. Click or Enter on the list
 * stores the item's key and name. Double-click does the same and closes the form, while the close
 * button clears both after confirmation. Callers read the result with GetStokaPK and GetStokaName.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EvteLin
{
    public partial class SearchArtForm : Form
    {
        public static string rowString;
        public SearchArtForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// These statics outlive the form instance, so the selection is still readable after Close.
        /// Load resets them.
        /// </summary>
        private static long StokaPK = 0;
        private static string StokaName = "";
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
        public static long GetStokaPK()
        {
            return StokaPK;
        }
        public static string GetStokaName()
        {
            return StokaName;
        }
        private void SearchArtForm_Load(object sender, EventArgs e)
        {
            StokaPK = 0;
            StokaName = "";
            GetData();
            textBox1.Select();
        }

        private DataTable DT_ListBox;

        /// <summary>
        /// Each row is a single string "reg_number. ime - kod" built by the SQL. The default "0"
        /// lists all active items with prod_surovina = 1, ordered by pk.
        /// </summary>
        private void GetData(string Stoki_Vid_fk = "0")
        {
            DT_ListBox = new DataTable();
            DT_ListBox.Clear();

            if (Stoki_Vid_fk == "0")
            {
                DT_ListBox.Columns.Add("Stoka", typeof(string));
                foreach (string padeg in DataManip.arrString("select s.reg_number||'. '||s.ime||' - '||s.kod as Stoka from stoki s where s.is_del = 0 and s.pk>=0 and prod_surovina = 1 order by s.pk")) DT_ListBox.Rows.Add(padeg);
            }
            else
            {
                // For a given kind, the count decides the path. When it is zero the method calls
                // itself with "0" and falls back to the full list, which rebinds the list box with
                // that table.
                Int32 count = DataManip.SelectInt("select count(s.ime) from stoki s where s.is_del = 0 and s.pk>=0 and prod_surovina = 1 and s.stoki_vid_fk = " + Stoki_Vid_fk);
                if(count > 0)
                {
                    DT_ListBox.Columns.Add("Stoka", typeof(string));
                    foreach (string padeg in DataManip.arrString("select s.reg_number||'. '||s.ime||' - '||s.kod as Stoka from stoki s where s.is_del = 0 and s.pk>=0 and s.stoki_vid_fk = '" + Stoki_Vid_fk + "' order by s.pk")) DT_ListBox.Rows.Add(padeg);
                }
                else GetData("0");
            }
            listBox1.DataSource = DT_ListBox;
            listBox1.Refresh();
            // DisplayMember names the only column, "Stoka", so the list shows those strings.
            listBox1.DisplayMember = "Stoka";
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            string Filtrir = textBox1.Text;
            // Input is escaped for DataView.RowFilter LIKE syntax: % becomes a space, a quote is
            // doubled, and [ and * are bracketed to match literally. For example, typing a*b
            // produces the filter Stoka like '%a[*]b%'.
            if (Filtrir.Contains("%"))
            {
                Filtrir = Filtrir.Replace("%", " ");
            }
            Filtrir = Filtrir.Replace("'", "''");
            Filtrir = Filtrir.Replace("[", "[[]").Replace("*", "[*]");
            DataView DV = DT_ListBox.DefaultView;
            DV.RowFilter = "Stoka like '%" + Filtrir + "%'";
        }

        private void buttonChoiseNone_Click(object sender, EventArgs e)
        {
            if ((MessageBox.Show("Найстина ли искате да излезете без да сте избрали стока?", "Garrimex - Ресторант", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)) == DialogResult.Yes)
            {
                StokaName = "";
                StokaPK = 0;
                this.Close();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            const uint WM_VSCROLL = 0x115;
            // WM_VSCROLL with low word 2 (SB_PAGEUP) scrolls the list up one page. The high word
            // carries the selected index, for example 5 gives (5 << 16) | 2 = 327682.
            UInt32 wp = (UInt32)(listBox1.SelectedIndex << 16 | 2);
            SendMessage(listBox1.Handle, WM_VSCROLL, wp, 0);

        }

        private void button2_Click(object sender, EventArgs e)
        {
            const uint WM_VSCROLL = 0x115;
            // Low word 3 is SB_PAGEDOWN, so this scrolls the list down one page.
            UInt32 wp = (UInt32)(listBox1.SelectedIndex << 16 | 3);
            SendMessage(listBox1.Handle, WM_VSCROLL, wp, 0);
        }

        private void listBox1_Click(object sender, EventArgs e)
        {
            // The key comes from the displayed row text through DataManip.ConvertPK.StringToPK,
            // and the name is then read from stoki by that key.
            StokaPK = DataManip.ConvertPK.StringToPK(listBox1.Text);
            StokaName = DataManip.SelectString("select s.ime from stoki s where s.pk = '" + StokaPK + "'");
        }

        private void listBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                StokaPK = DataManip.ConvertPK.StringToPK(listBox1.Text);
                StokaName = DataManip.SelectString("select s.ime from stoki s where s.pk = '" + StokaPK + "'");
            }
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                StokaPK = DataManip.ConvertPK.StringToPK(listBox1.Text);
                StokaName = DataManip.SelectString("select s.ime from stoki s where s.pk = '" + StokaPK + "'");
            }
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            StokaPK = DataManip.ConvertPK.StringToPK(listBox1.Text);
            StokaName = DataManip.SelectString("select s.ime from stoki s where s.pk = '" + StokaPK + "'");
            // Unlike a single click or Enter, a double-click also closes the form, so the caller
            // gets the stored choice immediately.
            this.Close();
        }
    }
}
