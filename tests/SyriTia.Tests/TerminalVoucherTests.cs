/*
 * Drives the terminal handling charge voucher screens end to end against SQL Server. Each test
 * seeds vessel calls, berth work and tariffs with raw SQL and opens a screen from the main menu.
 * It then presses buttons through Dialogs.Run so that message boxes and lookups get answered, and
 * checks totals, flags and report output. The captions list gathers dialog captions across a whole
 * test, and entryScript holds what to do when the entry form opens, so a test sets it before any
 * click that opens that form. The xUnit collection keeps these tests from running in parallel with
 * others in it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.ContainerCY;
using SolvoRio.SyriTia.Report;
using SolvoRio.SyriTia.Voucher;
using Xunit;

namespace SyriTia.Tests
{
	[Collection("SqlServer")]
	public class TerminalVoucherTests : ScreenTests
	{
		/// <summary>
		/// Filled in order over the whole test, so asserts read its first entries with Take or its
		/// newest with Last.
		/// </summary>
		private readonly List<string> captions = new List<string>();
		/// <summary>
		/// Null until a test sets it, so a click that opened the entry form before then would
		/// throw.
		/// </summary>
		private Action<Form> entryScript;

		/// <summary>
		/// ExecuteScalar gives the first column of the first row, or null when there is none, as
		/// with an INSERT.
		/// </summary>
		private static object Sql(string sql)
		{
			return new SqlCommand(sql, new LocationSql().GetConnection).ExecuteScalar();
		}

		// A vessel call of customer cust with its berth work (2 x fcl20 FCL 20 discharged, no loading count, MT 20 transhipped).
		private static void Enter(string scn, string cust, int fcl20)
		{
			// The scn value doubles as internal and public SCN, and cust goes into sa so the call
			// links to the trader profile inserted next.
			Sql("INSERT INTO KPCeGateway.dbo.master_scn (internal_scn, scn_no, vsl_name, voy_no, sa) VALUES ('" + scn + "', '" + scn + "', 'MV " + scn + "', 'V1', '" + cust + "')");
			Sql("INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, ah_code) VALUES ('" + cust + "', 'Agent " + cust + "', 'AH" + cust + "')");
			// The discharge count is doubled, so fcl20 = 2 stores 4. The voucher number is "R"
			// plus the SCN, the RefNo that Ttl later reads, such as "RG1".
			Sql("INSERT INTO SYRITIAV2.dbo.WrkBerthPerf (SCN, VoucherNo, DischargeFCL20, TransMT20) VALUES ('" + scn + "', 'R" + scn + "', " + 2 * fcl20 + ", 1)");
		}

		// Customer tariff FCL 20 at 100, transhipment MT 20 at 40 and a discount of disc percent.
		private static void Tariff(string cust, string disc)
		{
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Description, Size, Status, Tariff, Rate) VALUES ('" + cust + "', '" + cust + "', 'THC FCL 20', '20', 'FCL', 'F20', 100)");
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_CustTrans (Code, ItemNo, Description, Size, Status, Tariff, Rate, THCType, Shipment) VALUES ('" + cust + "', '1', 'Tranship MT 20', '20', 'MT', 'TM20', 40, 'BRINENO', 'E')");
			// The same disc text makes the lookup code ("D5" for "5") and the percentage stored.
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_CustDiscount (Code, DiscCode, DiscDescription, Discount) VALUES ('" + cust + "', 'D" + disc + "', 'Discount', '" + disc + "')");
		}

		private static T Ctl<T>(Control form, string name) where T : Control
		{
			// Find searches all nested controls, and indexing its empty result throws when no
			// control has that name.
			return (T)form.Controls.Find(name, true)[0];
		}

		// Clicks the button answering the dialogs it opens as a user would: message boxes are read and closed,
		// lookups pick the row whose first column is the next of picks, the THC entry runs entryScript.
		private void Click(Control form, string name, params string[] picks)
		{
			// The lambda reads entryScript only when the entry form appears, so the script set at
			// that moment is the one that runs.
			Dialogs.Run(() => Dialogs.Press(form, name), null, picks, f => entryScript(f), captions);
		}

		private static T OpenFromMenu<T>(MainForm main, string item) where T : Form
		{
			ToolStripMenuItem voucher = (ToolStripMenuItem)main.MainMenuStrip.Items["mnuVoucher"];
			voucher.DropDownItems[item].PerformClick();
			// Last takes the newest child of that type, the one the menu click just opened.
			return main.MdiChildren.OfType<T>().Last();
		}

		private static void Tick(UltraGrid grid, string scn, string column)
		{
			foreach (UltraGridRow row in grid.Rows)
				if (row.Cells["SCN"].Text == scn)
				{
					// "Select" ticks the row's checkbox cell, while any other column name selects
					// the row instead.
					if (column == "Select") row.Cells["Select"].Value = true; else row.Selected = true;
					grid.ActiveRow = row;
				}
		}

		// A new folder that printed reports go to.
		private static string NewReportsFolder()
		{
			// A fresh GUID folder per call keeps files from earlier prints out of the count. The
			// variable is set for the whole process.
			string reports = Path.Combine(Path.GetTempPath(), "syritia-thc-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("SYRITIA_REPORTS", reports);
			return reports;
		}

		private static double Ttl(string refNo)
		{
			return Convert.ToDouble(Sql("SELECT TtlAmount FROM SYRITIAV2.dbo.THCHdr WHERE RefNo = '" + refNo + "'"));
		}

		[Fact]
		public void GenerateListsPricesMarksAndPrintsVouchers()
		{
			// G1 and G3 get customer tariffs, while G2 has none and falls back to the general
			// tariff codes.
			Enter("G1", "GC1", 1);
			Enter("G2", "GC2", 2);
			Tariff("GC1", "10");
			// G3 has hatch moves while a 45-foot OOG loading tariff exists: the hatch is charged all the same.
			Enter("G3", "GC3", 1);
			Tariff("GC3", "10");
			Sql("UPDATE SYRITIAV2.dbo.WrkBerthPerf SET Hatch = 3 WHERE SCN = 'G3'");
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Tariff_Code (code, tariff_code, descr, rate, type, is_cont, THCType, Size, OOG) VALUES ('OOGL45', 'L45', 'OOG loading 45', 50, 'THC', 1, 'BRINENO', '45', 'Loading')");
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Tariff_Code (code, tariff_code, descr, rate, type, is_cont, THCType, Hatch) VALUES ('HATCH', 'H1', 'Hatch', 10, 'THC', 1, 'BRINENO', 1)");
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Tariff_Code (code, tariff_code, descr, rate, type, is_cont, THCType, Size, Status) VALUES ('THC20', 'G20', 'THC FCL 20', 80, 'THC', 1, 'BRINENO', '20', 'FCL')");
			// Adds one loaded MT 20 transhipment container for G1, worked from crane QC1.
			Sql("INSERT INTO SYRITIA.dbo.WIC (WicRefno, refno, scn, size, status, transhipment, loaded) VALUES ('W1', 'W1', 'G1', '20', 'MT', 1, 1)");
			Sql("INSERT INTO SYRITIA.dbo.wicdishdr (scn, refno, craneno) VALUES ('G1', 'W1', 'QC1')");
			string reports = NewReportsFolder();
			frmTerminalVoucherNew form = OpenFromMenu<frmTerminalVoucherNew>(main, "mnuTerminalVoucherNew");
			UltraGrid grid = Ctl<UltraGrid>(form, "ugTerminalList");
			// Nothing is ticked here or after the filter is cleared, which accounts for the two
			// "No Record" captions asserted later.
			Click(form, "btnGenerate");
			Click(form, "btnLookUpSCN", "G1");
			Assert.Equal("G1", Ctl<TextBox>(form, "txtSCN").Text);
			Click(form, "btnFilter");
			Assert.Equal(new[] { "G1" }, grid.Rows.Select(r => r.Cells["SCN"].Text));
			Ctl<TextBox>(form, "txtSCN").Text = "";
			Click(form, "btnFilter");
			Click(form, "btnGenerate");
			Tick(grid, "G1", "Select");
			Tick(grid, "G2", "Select");
			Tick(grid, "G3", "Select");
			Click(form, "btnGenerate");
			Assert.Equal(new[] { "No Record", "No Record" }, captions.Take(2));
			// G1 has 2 FCL 20 at 100 plus 1 MT 20 at 40, all at 10% off: 180 + 36 = 216.
			Assert.Equal(2 * 100 * 0.9 + 40 * 0.9, Ttl("RG1"), 6);
			// G2 has no customer tariff, so 4 containers at the general FCL 20 rate of 80 give 320
			// with no discount.
			Assert.Equal(4 * 80, Ttl("RG2"), 6);
			// G3 has 2 FCL 20 at 100 plus 3 hatch moves at 10, all less 10%: 180 + 27 = 207. The
			// 45-foot OOG rate adds nothing.
			Assert.Equal(2 * 100 * 0.9 + 3 * 10 * 0.9, Ttl("RG3"), 6);
			// Only G1 and G2 are counted here, since G3's flag is not part of this check.
			Assert.Equal(2L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM SYRITIAV2.dbo.WrkBerthPerf WHERE SCN IN ('G1', 'G2') AND THC = 1")));
			Assert.DoesNotContain(grid.Rows, r => r.Cells["SCN"].Text == "G1");

			// Filtering on generated vouchers lists G1 again. Switching back to pending without
			// refiltering keeps that list, and generating on it brings "Some Record(s) Generated".
			Ctl<RadioButton>(form, "rbGenerated").Checked = true;
			Ctl<CheckBox>(form, "chkDate").Checked = true;
			Click(form, "btnFilter");
			Ctl<RadioButton>(form, "rbPending").Checked = true;
			Tick(grid, "G1", "Select");
			Click(form, "btnGenerate");
			Assert.Equal("Some Record(s) Generated", captions.Last());
			Click(form, "btnPreview");
			frmReportViewer view = main.MdiChildren.OfType<frmReportViewer>().Single();
			Assert.Equal("G1", view.dsRpt.Tables["THCSCN"].Rows.Cast<DataRow>().Single()["SCN"]);
			// The two rows are G1's FCL 20 line and its transhipment line.
			Assert.Equal(2, view.dsRpt.Tables["THCItem"].Rows.Count);
			view.Close();
			Click(form, "btnPrint");
			Assert.Single(Directory.GetFiles(reports));
			// Only the ticked G1 voucher gets marked printed, so the count is 1, not 2.
			Assert.Equal(1L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM SYRITIAV2.dbo.THCHdr WHERE RefNo IN ('RG1', 'RG2') AND VouPrinted = 1")));
		}

		[Fact]
		public void EntryMakesAndEditsVoucherWithDiscount()
		{
			// E1 has 4 FCL 20 at 100, 1 MT 20 at 40 and a 5% discount.
			Enter("E1", "EC1", 2);
			Tariff("EC1", "5");
			double total = 0, disc = 0, again = 0;
			List<string> invalid = null;
			frmTerminalVoucher form = OpenFromMenu<frmTerminalVoucher>(main, "mnuTerminalVoucher");
			UltraGrid grid = Ctl<UltraGrid>(form, "ugTerminalList");
			// Edit on an empty list opens nothing.
			Ctl<TextBox>(form, "txtSCN").Text = "E0";
			Click(form, "btnFilter");
			Click(form, "btnEdit");
			entryScript = f =>
			{
				// A discount saved on E1, then another SCN is typed: the discount goes with E1's items.
				Click(f, "btnSCN", "E1");
				Click(f, "btnDisc", "D5");
				Click(f, "btnSaveD");
				TextBox scn = Ctl<TextBox>(f, "txtSCN");
				scn.Text = "S999";
				// Raises the protected OnValidated through reflection as if focus had left the
				// box. The captions that Dialogs.Run returns are kept for the assert below.
				invalid = Dialogs.Run(() => typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scn, new object[] { EventArgs.Empty }));
				Click(f, "btnSCN", "E1");
				total = (double)Ctl<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(f, "unTotal").Value;
				Click(f, "btnDisc", "D5");
				Click(f, "btnSaveD");
				// The discount shown is 5% of 440, which is 22.
				disc = (double)Ctl<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(f, "unTDisc").Value;
				Click(f, "btnDisc", "D5");
				Click(f, "btnDeleteD");
				// The discount was deleted just before, so the voucher is stored at the full 440.
				Click(f, "btnGenerate");
				Click(f, "btnSCN", "E1");
				again = (double)Ctl<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(f, "unTotal").Value;
			};
			Click(form, "btnNew");
			Assert.Equal(new[] { "Invalid SCN No..." }, invalid);
			Assert.Equal(4 * 100 + 40, total, 6);
			Assert.Equal(22, disc, 6);
			Assert.Equal(440, Ttl("RE1"), 6);
			Assert.Equal(440, again, 6);
			Assert.Equal(1L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM SYRITIAV2.dbo.WrkBerthPerf WHERE SCN = 'E1' AND THC = 1")));

			Click(form, "btnLookUpSCN", "E1");
			Ctl<RadioButton>(form, "rbUnPrinted").Checked = true;
			Click(form, "btnFilter");
			// "Selected" selects the row rather than ticking it, which is the row Edit works on.
			Tick(grid, "E1", "Selected");
			entryScript = f =>
			{
				Click(f, "btnDisc", "D5");
				Click(f, "btnSaveD");
				// The database total while the saved discount is on is read into disc: 440 - 22 =
				// 418.
				disc = Ttl("RE1");
				Click(f, "btnDisc", "D5");
				Click(f, "btnDeleteD");
			};
			Click(form, "btnEdit");
			Assert.Equal(418, disc, 6);
			Assert.Equal(440, Ttl("RE1"), 6);
			Assert.Equal(2L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM SYRITIAV2.dbo.THCItem i INNER JOIN SYRITIAV2.dbo.THCHdr h ON i.VoucherNo = h.VoucherNo WHERE h.RefNo = 'RE1'")));

			Click(form, "btnPreview");
			frmReportViewer view = main.MdiChildren.OfType<frmReportViewer>().Single();
			Assert.Equal("E1", view.dsRpt.Tables["THCSCN"].Rows[0]["SCN"]);
			Assert.Equal(2, view.dsRpt.Tables["THCItem"].Rows.Count);
			view.Close();
			// The folder is made just before printing, so its single file is this voucher's
			// report.
			string reports = NewReportsFolder();
			Click(form, "btnPrint");
			Assert.Contains("RE1", File.ReadAllText(Directory.GetFiles(reports).Single()));
		}
	}
}
