// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer: shows the report set as ReportSource,
// one tab per table of its data source, each table in a read-only grid.
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : TabControl
    {
        private object oReportSource;

        public object ReportSource
        {
            get { return oReportSource; }
            set
            {
                oReportSource = value;
                TabPages.Clear();
                ReportDocument oRpt = value as ReportDocument;
                if (oRpt == null) return;
                foreach (DataTable dt in oRpt.dsData.Tables)
                {
                    DataGridView dgv = new DataGridView();
                    dgv.Dock = DockStyle.Fill;
                    dgv.ReadOnly = true;
                    dgv.AllowUserToAddRows = false;
                    dgv.DataSource = dt;
                    TabPage tp = new TabPage(dt.TableName);
                    tp.Controls.Add(dgv);
                    TabPages.Add(tp);
                }
            }
        }
    }
}
