using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using SolvoRio.SyriTia.Voucher.Report1;

namespace SolvoRio.SyriTia
{
	/// <summary>
	/// Shows a voucher report: for sRptType "THC" (THC voucher) or "FA" (storage voucher) the report on dsRpt,
	/// printed as well when Print is set; with no type, the report the storage voucher screen left in frmStorageVoucher.oRpt.
	/// The report shown is disposed when the viewer closes.
	/// </summary>
	public class frmReportViewer : Form
	{
		public string sRptType = "";
		public DataSet dsRpt = null;
		public bool Print = false;
		public string sUserId = "";

		private CrystalReportViewer crystalReportViewer1;

		public frmReportViewer()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.crystalReportViewer1 = new CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.Dock = DockStyle.Fill;
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			// 
			// frmReportViewer
			// 
			this.ClientSize = new Size(800, 600);
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "frmReportViewer";
			this.Text = "Report Viewer";
			this.Load += new EventHandler(this.frmReportViewer_Load);
			this.FormClosed += new FormClosedEventHandler(this.frmReportViewer_FormClosed);
			this.ResumeLayout(false);
		}

		private void frmReportViewer_Load(object sender, EventArgs e)
		{
			ReportDocument oRpt;
			if (sRptType == "THC")
				oRpt = new CachedrptTHC().CreateReport();
			else if (sRptType == "FA")
				oRpt = new rptStorageVoucher();
			else
			{
				// With no type, the storage voucher screen's report is shown as it is, and closing
				// this viewer disposes that report too.
				crystalReportViewer1.ReportSource = SolvoRio.SyriTia.Report.frmStorageVoucher.oRpt;
				return;
			}
			oRpt.SetDataSource(dsRpt);
			// Each value is put in single quotes as a formula string, so a missing setting gives
			// ''.
			oRpt.DataDefinition.FormulaFields["CompanyName"].Text = "'" + System.Configuration.ConfigurationSettings.AppSettings["DefaultCompanyName"] + "'";
			oRpt.DataDefinition.FormulaFields["UserId"].Text = "'" + sUserId + "'";
			// Prints one collated copy; start and end page 0 print every page.
			if (Print)
				oRpt.PrintToPrinter(1, true, 0, 0);
			crystalReportViewer1.ReportSource = oRpt;
		}

		private void frmReportViewer_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (crystalReportViewer1.ReportSource != null)
				((ReportDocument)crystalReportViewer1.ReportSource).Dispose();
		}
	}
}
