/*
 * Builds the SyriTia MDI shell. The constructor creates the shared Security for the configured
 * user before the menu exists. Each menu click then creates a new child screen, parents it to this
 * form and shows it. Several screens are given the user id from that shared Security. A click
 * never reuses an open screen, so repeated clicks open more copies.
 */
using System;
using System.Windows.Forms;

namespace SolvoRio.SyriTia
{
	/// <summary>
	/// The start of SyriTia: an MDI container whose menu opens each screen as an MDI child.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnuVoucher;
		private System.Windows.Forms.ToolStripMenuItem mnuStorageVoucher;
		private System.Windows.Forms.ToolStripMenuItem mnuFAStorageVoucher;
		private System.Windows.Forms.ToolStripMenuItem mnuTerminalVoucherNew;
		private System.Windows.Forms.ToolStripMenuItem mnuTerminalVoucher;
		private System.Windows.Forms.ToolStripMenuItem mnuReference;
		private System.Windows.Forms.ToolStripMenuItem mnuCargoCategory;
		private System.Windows.Forms.ToolStripMenuItem mnuCustTariffRate;

		public static SolvoRio.AccessRight.Security Security_cv;
		public static System.Data.DataSet myDs;

		public MainForm()
		{
			// Static so any screen can reach the user through MainForm.Security_cv. A missing
			// UserId setting yields null here, and the Security constructor then throws.
			Security_cv = new SolvoRio.AccessRight.Security(System.Configuration.ConfigurationSettings.AppSettings["UserId"]);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVoucher = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStorageVoucher = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFAStorageVoucher = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTerminalVoucherNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTerminalVoucher = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReference = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCargoCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCustTariffRate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip1
			//
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuFile,
				this.mnuVoucher,
				this.mnuReference});
			this.menuStrip1.Name = "menuStrip1";
			//
			// mnuFile
			//
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuExit});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Text = "&File";
			//
			// mnuExit
			//
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			//
			// mnuVoucher
			//
			this.mnuVoucher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuStorageVoucher,
				this.mnuFAStorageVoucher,
				this.mnuTerminalVoucherNew,
				this.mnuTerminalVoucher});
			this.mnuVoucher.Name = "mnuVoucher";
			this.mnuVoucher.Text = "&Voucher";
			//
			// mnuStorageVoucher
			//
			this.mnuStorageVoucher.Name = "mnuStorageVoucher";
			this.mnuStorageVoucher.Text = "&Storage Voucher";
			this.mnuStorageVoucher.Click += new System.EventHandler(this.mnuStorageVoucher_Click);
			//
			// mnuFAStorageVoucher
			//
			this.mnuFAStorageVoucher.Name = "mnuFAStorageVoucher";
			this.mnuFAStorageVoucher.Text = "Storage &Freight Forwarder Voucher";
			this.mnuFAStorageVoucher.Click += new System.EventHandler(this.mnuFAStorageVoucher_Click);
			//
			// mnuTerminalVoucherNew
			//
			this.mnuTerminalVoucherNew.Name = "mnuTerminalVoucherNew";
			this.mnuTerminalVoucherNew.Text = "Terminal Voucher (&Generate)";
			this.mnuTerminalVoucherNew.Click += new System.EventHandler(this.mnuTerminalVoucherNew_Click);
			//
			// mnuTerminalVoucher
			//
			this.mnuTerminalVoucher.Name = "mnuTerminalVoucher";
			this.mnuTerminalVoucher.Text = "Terminal Voucher (&Entry)";
			this.mnuTerminalVoucher.Click += new System.EventHandler(this.mnuTerminalVoucher_Click);
			//
			// mnuReference
			//
			this.mnuReference.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCargoCategory,
				this.mnuCustTariffRate});
			this.mnuReference.Name = "mnuReference";
			this.mnuReference.Text = "&Reference";
			//
			// mnuCargoCategory
			//
			this.mnuCargoCategory.Name = "mnuCargoCategory";
			this.mnuCargoCategory.Text = "&Cargo Category";
			this.mnuCargoCategory.Click += new System.EventHandler(this.mnuCargoCategory_Click);
			//
			// mnuCustTariffRate
			//
			this.mnuCustTariffRate.Name = "mnuCustTariffRate";
			this.mnuCustTariffRate.Text = "Customer &Tariff Rate";
			this.mnuCustTariffRate.Click += new System.EventHandler(this.mnuCustTariffRate_Click);
			//
			// MainForm
			//
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "SyriTia";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			// Closing the main form closes its MDI children and ends Application.Run, which exits
			// the program.
			this.Close();
		}

		private void mnuStorageVoucher_Click(object sender, System.EventArgs e)
		{
			SolvoRio.SyriTia.Report.frmStorageVoucher frm = new SolvoRio.SyriTia.Report.frmStorageVoucher();
			// MdiParent must be set before Show so the screen opens inside this window rather than
			// as a separate top-level form.
			frm.MdiParent = this;
			frm.Show();
		}

		private void mnuFAStorageVoucher_Click(object sender, System.EventArgs e)
		{
			SolvoRio.SyriTia.Voucher.frmFAStorageVoucher frm = new SolvoRio.SyriTia.Voucher.frmFAStorageVoucher();
			frm.MdiParent = this;
			frm.Show();
		}

		private void mnuCargoCategory_Click(object sender, System.EventArgs e)
		{
			frmCargoCategory frm = new frmCargoCategory();
			// This screen takes the user id through User, and the terminal voucher screens through
			// userid. The storage voucher and tariff rate screens are given none.
			frm.User = Security_cv.UserDetails_cv.userid;
			frm.MdiParent = this;
			frm.Show();
		}

		private void mnuTerminalVoucherNew_Click(object sender, System.EventArgs e)
		{
			SolvoRio.SyriTia.Report.frmTerminalVoucherNew frm = new SolvoRio.SyriTia.Report.frmTerminalVoucherNew();
			frm.userid = Security_cv.UserDetails_cv.userid;
			frm.MdiParent = this;
			frm.Show();
		}

		private void mnuTerminalVoucher_Click(object sender, System.EventArgs e)
		{
			SolvoRio.SyriTia.Voucher.frmTerminalVoucher frm = new SolvoRio.SyriTia.Voucher.frmTerminalVoucher();
			frm.userid = Security_cv.UserDetails_cv.userid;
			frm.MdiParent = this;
			frm.Show();
		}

		private void mnuCustTariffRate_Click(object sender, System.EventArgs e)
		{
			frmCustTariffRate frm = new frmCustTariffRate();
			frm.MdiParent = this;
			frm.Show();
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
