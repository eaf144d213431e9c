using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace SolvoRio.SyriTia.Report {
	public class reportUtil {
		private string sUserName = "";

		public string sUserName_p {
			set { sUserName = value; }
		}

		// Shows the report sReportName on ds in a viewer, an MDI child beside frmOwner where it has an MDI parent.
		// The callers' flag (true for "CustomerTariff", false for "CargoCategory") says nothing readable; it is not used.
		public void callReport(string sReportName, bool bFlag, Form frmOwner, ref DataSet ds) {
			ReportDocument oRpt = new ReportDocument();
			oRpt.Load(AppDomain.CurrentDomain.BaseDirectory + "Reports\\" + sReportName + ".rpt", OpenReportMethod.OpenReportByTempCopy);
			oRpt.SetDataSource(ds);
			// Formula text is Crystal syntax, so the name is wrapped in single quotes to become a
			// string literal.
			oRpt.DataDefinition.FormulaFields["UserName"].Text = "'" + sUserName + "'";

			CrystalReportViewer crv = new CrystalReportViewer();
			crv.Dock = DockStyle.Fill;
			crv.ReportSource = oRpt;
			Form frmView = new Form();
			frmView.Text = sReportName;
			frmView.Size = new System.Drawing.Size(800, 600);
			frmView.Controls.Add(crv);
			// frmOwner must not be null. Without an MDI parent the viewer opens as its own
			// top-level window.
			if (frmOwner.MdiParent != null) frmView.MdiParent = frmOwner.MdiParent;
			// The viewer reads from oRpt until its form closes, so the report is disposed only
			// then.
			frmView.FormClosed += delegate { oRpt.Dispose(); };
			frmView.Show();
		}
	}
}
