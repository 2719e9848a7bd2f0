// A stand-in for the Crystal Reports runtime, which can't be had here. It renders nothing:
// the viewer shows, as plain text, the report file name, each parameter with its value and
// the selection formula, so what the program computed for the report can be read on screen.
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox textBox = new TextBox();
        private object reportSource;
        private ParameterFields parameterFieldInfo;
        private string selectionFormula = "";

        public CrystalReportViewer()
        {
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Dock = DockStyle.Fill;
            textBox.Name = "reportText";
            Controls.Add(textBox);
            Rebuild();
        }

        // Stored only.
        public int ActiveViewIndex { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public TableLogOnInfos LogOnInfo { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; Rebuild(); }
        }

        public ParameterFields ParameterFieldInfo
        {
            get { return parameterFieldInfo; }
            set { parameterFieldInfo = value; Rebuild(); }
        }

        public string SelectionFormula
        {
            get { return selectionFormula; }
            set { selectionFormula = value; Rebuild(); }
        }

        // The text shown; the same text is in Text and in the child TextBox "reportText".
        private void Rebuild()
        {
            ReportDocument doc = reportSource as ReportDocument;
            StringBuilder sb = new StringBuilder();

            string file = doc != null ? doc.FileName : reportSource as string;
            sb.AppendLine("Report: " + file);

            sb.AppendLine("Parameters:");
            if (parameterFieldInfo != null)
            {
                foreach (ParameterField field in parameterFieldInfo)
                {
                    if (field == null)
                        continue;
                    List<string> values = new List<string>();
                    foreach (ParameterDiscreteValue v in field.CurrentValues)
                        values.Add(v == null ? "" : Convert.ToString(v.Value));
                    sb.AppendLine("  " + field.Name + " = " + string.Join(", ", values));
                }
            }

            string formula = selectionFormula;
            if (string.IsNullOrEmpty(formula) && doc != null)
                formula = doc.RecordSelectionFormula;
            sb.AppendLine("Selection formula: " + formula);

            if (doc != null)
            {
                foreach (ReportDocument sub in doc.Subreports.All)
                    sb.AppendLine("Subreport " + sub.FileName + " selection formula: " + sub.RecordSelectionFormula);
            }

            textBox.Text = sb.ToString();
            Text = textBox.Text;
        }
    }
}
