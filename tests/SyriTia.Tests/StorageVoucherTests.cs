/*
 * Drives the two storage voucher screens from the main menu as a user would, against the shared
 * database: lookups, filtering, generating voucher numbers, previewing and printing. Helpers seed
 * vessel calls, traders and stored containers with parameterised SQL. Buttons are pressed through
 * Dialogs, which records each message box text in msgs and answers lookups with a chosen value.
 * Results are read back from the grid, the report viewer's tabs, the Storage table and the files
 * in the folder named by SYRITIA_REPORTS, which is a new temporary folder for each instance.
 * Dispose removes the SV and FA trader profiles that the tests add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.SqlClass;
using Xunit;

namespace SyriTia.Tests
{
	[Collection("SqlServer")]
	public class StorageVoucherTests : ScreenTests
	{
		private List<string> msgs = new List<string>();
		private string reports = Path.Combine(Path.GetTempPath(), "syritia-reports-" + Guid.NewGuid().ToString("N"));

		public StorageVoucherTests()
		{
			Environment.SetEnvironmentVariable("SYRITIA_REPORTS", reports);
		}

		public override void Dispose()
		{
			base.Dispose();
			// Only the trader profiles are deleted here; the seeded Storage, vessel and tariff
			// rows stay in the shared database.
			Exec("DELETE FROM KPCREFTABLE.dbo.REF_TRADER_PROFILE WHERE trader_code LIKE 'SV%' OR trader_code LIKE 'FA%'");
		}

		private static object Exec(string sql, params object[] args)
		{
			SqlCommand cmd = new SqlCommand(sql, new StorageSql().GetConnection);
			for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
			return cmd.ExecuteScalar();
		}

		// A vessel call, a trader of a kind, and a container stored 20 days ago for `stay` days.
		private static void Enter(string scn, string trader, string kind, string name)
		{
			// @p0 fills the internal SCN, the SCN number and the vessel name alike.
			Exec("INSERT INTO KPCeGateway.dbo.master_scn (internal_scn, scn_no, vsl_name, sa) VALUES (@p0, @p0, @p0, 'SA1')", scn);
			// kind is placed into the SQL as a column name, and setting it to 1 marks the trader
			// as that kind.
			Exec("INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, " + kind + ") VALUES (@p0, @p1, 1)", trader, name);
		}

		private static void Box(string no, string scn, string status, string op, string agent, int stay, object vouchered)
		{
			// The container number doubles as the cycle number; DateIn is 20 days ago and DateOut
			// is stay days after it, so a stay of 10 left 10 days ago, and vouchered may be null.
			Exec("INSERT INTO Storage (cycleno, containerno, scn, size, contType, contStatus, Operator, contAgent, inMode, DateIn, DateOut, Vouchered) " +
				"VALUES (@p0, @p0, @p1, '20', 'GP', @p2, @p3, @p4, 'TRUCK', @p5, @p6, @p7)",
				no, scn, status, op, agent, DateTime.Today.AddDays(-20), DateTime.Today.AddDays(stay - 20), vouchered);
		}

		private static T Find<T>(Control f, string name) where T : Control
		{
			// The search includes nested controls, and [0] throws if the name is absent.
			return (T)f.Controls.Find(name, true)[0];
		}

		// Clicks the button, keeping the texts of the message boxes it brings and picking value in its lookup.
		private void Click(Control f, string name, string value = null)
		{
			// value stays null when the click opens no lookup.
			msgs.AddRange(Dialogs.Run(() => Dialogs.Press(f, name), picks: new[] { value }));
		}

		private Form Open(string menu)
		{
			// After the menu item runs, the screen it opens is the active MDI child.
			ToolStripMenuItem voucher = (ToolStripMenuItem)main.MainMenuStrip.Items["mnuVoucher"];
			voucher.DropDownItems[menu].PerformClick();
			return main.ActiveMdiChild;
		}

		private Form Pick(Form f, string button, string value)
		{
			Click(f, button, value);
			return f;
		}

		private static string Listed(Form f, string column)
		{
			// The entries are sorted so that the grid's row order does not matter.
			return string.Join(" ", Find<UltraGrid>(f, "ugStorageList").Rows.Select(r => r.Cells["containerno"].Value + ":" + r.Cells[column].Value).OrderBy(x => x));
		}

		private static void Tick(Form f, string no)
		{
			Find<UltraGrid>(f, "ugStorageList").Rows.First(r => r.Cells["containerno"].Value.ToString() == no).Cells["Select"].Value = true;
		}

		private static string Stored(string no, string columns)
		{
			return Exec("SELECT " + columns + " FROM Storage WHERE containerno = @p0", no).ToString();
		}

		// The rows of a table of the report the viewer (the active window) shows.
		private string Shown(string table, string column)
		{
			// The viewer's first control is a TabControl with one page per table of the report,
			// each page holding a grid.
			TabControl viewer = (TabControl)main.ActiveMdiChild.Controls[0];
			TabPage page = viewer.TabPages.Cast<TabPage>().First(p => p.Text == table);
			return string.Join(" ", ((DataTable)((DataGridView)page.Controls[0]).DataSource).Rows.Cast<DataRow>().Select(r => r["containerno"] + ":" + r[column]).OrderBy(x => x));
		}

		private string Report()
		{
			return string.Join("\n", Directory.GetFiles(reports).Select(File.ReadAllText));
		}

		[Fact]
		public void StorageVoucherListsGeneratesPreviewsAndPrints()
		{
			Enter("SVSCN1", "SVBO1", "box_operator", "Box One");
			Enter("SVSCN2", "SVCA2", "container_agent", "Agent Two");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Tariff_Code (code, tariff_code, type, Size, Status, rate) VALUES ('SV20MT', 'SV20MT', 'ST', '20', 'MT', 12)");
			Box("SVC1", "SVSCN1", "MT", "SVBO1", "SVCA1", 10, false);
			Box("SVC2", "SVSCN1", "F", "SVBO1", "SVCA1", 10, null);
			Exec("INSERT INTO ImportItem (SCN, containerno) VALUES ('SVSCN1', 'SVC2')");
			Box("SVC3", "SVSCN2", "MT", "SVBO1", "SVCA2", 8, false);
			Box("SVC4", "SVSCN2", "F", "SVBO1", "SVCA2", 10, false);
			Box("SVC5", "SVSCN2", "MT", "SVBO1", "SVCA2", 2, false);
			// The starting counter is read from RunningNo, since other tests in the collection
			// change it.
			int no = Convert.ToInt32(Exec("SELECT voucherNo FROM RunningNo"));
			// A voucher number is the date as yyMMdd followed by the running number.
			string today = DateTime.Today.ToString("yyMMdd");

			// pending rows of the box operator looked up: empty boxes pay every day, import laden past 5 free days
			Form f = Pick(Open("mnuStorageVoucher"), "btnLookAgent", "SVBO1");
			Click(f, "btnFilter");
			// SVC1 is empty and pays all 10 days, SVC2 is listed as import laden and pays 10 minus
			// 5, SVC3 pays its 8 days; SVC4 and SVC5 are not listed.
			Assert.Equal("SVC1:10 SVC2:5 SVC3:8", Listed(f, "Period"));
			Click(f, "btnPrint");
			// Printing with no row ticked only shows this message.
			Assert.Equal("No Record Selected", msgs.Last());

			Click(f, "btnSelected");
			// With RunningNo emptied, generating must fail and write no voucher; the row is put
			// back before the next attempt.
			Exec("DELETE FROM RunningNo");
			Click(f, "btnGenerate");
			Exec("INSERT INTO RunningNo (voucherNo) VALUES (@p0)", no);
			Assert.NotEqual("Generate Success", msgs.Last());
			Assert.Equal("False", Stored("SVC1", "Vouchered"));
			Click(f, "btnGenerate");
			Assert.Equal("Generate Success", msgs.Last());
			// SVC1 and SVC2 share SVSCN1 and get one number, SVC3 on SVSCN2 gets the next, so the
			// counter moves on by 2.
			Assert.Equal(today + no + " " + today + no + " " + today + (no + 1),
				Stored("SVC1", "VoucherNo") + " " + Stored("SVC2", "VoucherNo") + " " + Stored("SVC3", "VoucherNo"));
			Assert.Equal("ADMIN", Stored("SVC2", "VoucherBy"));
			Assert.Equal(no + 2, Convert.ToInt32(Exec("SELECT voucherNo FROM RunningNo")));

			// the container agent's unprinted vouchers of an SCN looked up, by check-in date
			Find<RadioButton>(f, "rbContAgt").Checked = true;
			Pick(f, "btnLookAgent", "SVCA2");
			Pick(f, "btnLookUpSCN", "SVSCN2");
			Find<RadioButton>(f, "rbUnPrinted").Checked = true;
			Find<CheckBox>(f, "chkDate").Checked = true;
			Find<UltraCalendarCombo>(f, "uCalCmbFr").Value = DateTime.Today.AddDays(-21);
			Click(f, "btnFilter");
			// Only SVC3 is generated but unprinted for this agent and SCN, and its check-in 20
			// days ago falls after the From date 21 days ago.
			Assert.Equal("SVC3:8", Listed(f, "Period"));

			Tick(f, "SVC3");
			Click(f, "btnPreview");
			Assert.Equal("frmReportViewer", main.ActiveMdiChild.Name);
			Assert.Equal("SVC3:8", Shown("dsStorage", "ChargesDays"));
			Click(f, "btnPrint");
			// Printing marks the voucher as printed and records who printed it and on what date.
			Assert.Equal("True ADMIN", Stored("SVC3", "VoucherPrinted") + " " + Stored("SVC3", "VouPrintedBy"));
			Assert.Equal(DateTime.Today, Convert.ToDateTime(Stored("SVC3", "VouPrintedOn")));
			Assert.Contains("SVC3", Report());

			Find<RadioButton>(f, "rbPending").Checked = true;
			// Going back to the pending view enables Generate again.
			Assert.True(Find<Button>(f, "btnGenerate").Enabled);
			Find<RadioButton>(f, "rbPrinted").Checked = true;
			Click(f, "btnFilter");
			Assert.Equal("SVC3:True", Listed(f, "voucherPrinted"));
		}

		[Fact]
		public void FreightForwarderVoucherChargesPastTheCustomersFreeDays()
		{
			Enter("FASCN1", "FAFA1", "fa", "Forwarder One");
			Enter("FASCN2", "FACS1", "ff", "Consignee One");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Tariff_Code (code, tariff_code, type, Size, Status, rate) VALUES ('FA20F', 'STF20', 'STORAGE', '20', 'F', 10)");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Size, Status, Tariff, Rate) VALUES ('FACT1', 'FACU1', '20', 'F', 'STF20', 10)");
			// Customer FACU1 gets 4 free days for 20 F import boxes, charged at FST20.
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo, Size, Status, Period, Shipment, Tariff, Rate) VALUES ('FACU1', '1', '20', 'F', 4, 'I', 'FST20', 15)");
			// FAC1 belongs to FACU1 and stays 10 days, FAC2 belongs to FACU2, which has no
			// free-storage row, and stays 6, and FAC3 belongs to FACU1 and stays 3.
			Box("FAC1", "FASCN1", "F", "FACU1", "FACU1", 10, null);
			Box("FAC2", "FASCN1", "F", "FACU2", "FACU2", 6, false);
			Box("FAC3", "FASCN1", "F", "FACU1", "FACU1", 3, false);
			Exec("INSERT INTO Inward (cycleno, transmode) VALUES ('FAC1', 'SEA')");
			Exec("INSERT INTO Inward (cycleno, transmode) VALUES ('FAC3', 'SEA')");
			foreach (string c in new[] { "FAC1", "FAC2", "FAC3" })
			{
				// Every container is linked to forwarder FAFA1 and to consignee Consignee One.
				Exec("INSERT INTO SYRITIAV2.dbo.isddoc (containerno, fa) VALUES (@p0, 'FAFA1')", c);
				Exec("INSERT INTO SYRITIAV2.dbo.manifest (containerno, Consignee, Shipper) VALUES (@p0, 'Consignee One', 'Shipper One')", c);
			}

			// the forwarding agent's pending rows of an SCN looked up: one voucher per customer
			Form f = Open("mnuFAStorageVoucher");
			Click(f, "btnSelected");
			Click(f, "btnPrint");
			// Pressing btnSelected before any filter leaves nothing to print.
			Assert.Equal("No Record Selected", msgs.Last());
			Find<UltraCombo>(f, "uCmbTraderType").Value = "FAFA1";
			Pick(f, "btnLookUpSCN", "FASCN1");
			Click(f, "btnFilter");
			// CountDay is the whole stay, before any free days are taken off.
			Assert.Equal("FAC1:10 FAC2:6 FAC3:3", Listed(f, "CountDay"));
			Click(f, "btnSelected");
			Click(f, "btnGenerate");
			Assert.Equal("Generate Success", msgs.Last());
			// FAC1 and FAC2 belong to different customers, so each gets its own voucher number.
			Assert.NotEqual(Stored("FAC1", "VoucherNo"), Stored("FAC2", "VoucherNo"));
			Assert.Equal("True True", Stored("FAC1", "Vouchered") + " " + Stored("FAC2", "Vouchered"));

			// charge days past the customer's free-storage period at its rate, none within it, all days with no tariff
			Click(f, "btnPreview");
			// FAC1 pays 10 minus 4 days, FAC2 pays all 6 with no free days, and FAC3's 3 days fall
			// within the 4 free ones.
			Assert.Equal("FAC1:6 FAC2:6 FAC3:0", Shown("dsStorage", "ChargesDays"));
			Assert.Equal("FAC1:FST20 FAC2:STF20 FAC3:STF20", Shown("dsStorage", "tariff_code"));

			// the consignee's generated vouchers: print one
			Find<RadioButton>(f, "rbConsignee").Checked = true;
			// The consignee is chosen by its name, where the forwarder was chosen by its code.
			Find<UltraCombo>(f, "uCmbTraderType").Text = "Consignee One";
			Find<RadioButton>(f, "rbGenerate").Checked = true;
			Click(f, "btnFilter");
			Assert.Equal("FAC1:False FAC2:False FAC3:False", Listed(f, "voucherPrinted"));
			Tick(f, "FAC1");
			Click(f, "btnPrint");
			Assert.Equal("True ADMIN", Stored("FAC1", "VoucherPrinted") + " " + Stored("FAC1", "VouPrintedBy"));
			// Only the ticked row is printed.
			Assert.Equal("False", Stored("FAC2", "VoucherPrinted"));
			Assert.Contains("FST20", Report());
		}
	}
}
