/*
 * Drives the customer tariff screen tab by tab: tariffs, discounts, transhipment, free storage and
 * urgent stuffing. Each tab is taken through add, edit, refusal of a duplicate and delete, along
 * with filter, print and the lookups from customer code to name. Open seeds the agents once, opens
 * the screen from its menu and switches to the chosen tab. Type, Pick and Leave imitate typing,
 * clicking a grid row and leaving a field, while Click answers the message boxes that follow. Rows
 * reads the stored rows back as text, so each step is checked against the database and not only
 * against the screen.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static SyriTia.Tests.Dialogs;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.ContainerCY;
using Xunit;

namespace SyriTia.Tests
{
	/// <summary>
	/// Shares the "SqlServer" collection, so it never runs in parallel with the other database
	/// tests.
	/// </summary>
	[Collection("SqlServer")]
	public class CustTariffRateTests : ScreenTests
	{
		/// <summary>
		/// Static, so it outlives the new instance xUnit makes for each test; the agents and status
		/// F are inserted only by the first Open of the run.
		/// </summary>
		private static bool bSeeded;

		private static void Sql(string sql)
		{
			new SqlCommand(sql, new LocationSql().GetConnection).ExecuteNonQuery();
		}

		// The rows of a KPCREFTABLE table that match where, each as its columns joined by "|".
		private static string[] Rows(string table, string where)
		{
			DataTable t = new DataTable();
			new SqlDataAdapter("SELECT * FROM KPCREFTABLE.dbo." + table + " WHERE " + where, new LocationSql().GetConnection).Fill(t);
			// DateTime values become empty text, and so does DBNull through Convert.ToString. A
			// row therefore reads like CHA|THC 20|CTA|20|F|TA|150|||||||, and no expected row
			// depends on a stored date or time.
			return t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(o => o is DateTime ? "" : Convert.ToString(o)))).ToArray();
		}

		// Enters the reference rows a user would have entered before (agents, statuses), opens the screen as the menu does
		// and goes to the tab.
		private Form Open(string tab = "tabTariffInfo")
		{
			if (!bSeeded)
			{
				// Six agents, each named Agent plus its code; the lookup tests expect these names
				// back when a code is typed.
				foreach (string a in new[] { "CTA", "CTB", "CTD", "CTT", "CTF", "CTU" })
					Sql("INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, container_agent) VALUES ('" + a + "', 'Agent " + a + "', 1)");
				// Status F is the status the saved tariff rows carry.
				Sql("INSERT INTO KPCREFTABLE.dbo.ContainerStatus (Code) VALUES ('F')");
				bSeeded = true;
			}
			((ToolStripMenuItem)main.MainMenuStrip.Items["mnuReference"]).DropDownItems["mnuCustTariffRate"].PerformClick();
			// The tab is chosen by its control name, tabTariffInfo when none is given.
			Form f = main.ActiveMdiChild;
			((TabControl)C(f, "tabControl1")).SelectedTab = (TabPage)C(f, tab);
			return f;
		}

		private static Control C(Form f, string name)
		{
			return f.Controls.Find(name, true)[0];
		}

		// Types each "control=text" pair into the form.
		private static void Type(Form f, params string[] pairs)
		{
			// The control name is the part before the first '=', and the text is what lies between
			// it and any second '='.
			foreach (string p in pairs)
				C(f, p.Split('=')[0]).Text = p.Split('=')[1];
		}

		// Clicks the grid row whose columns hold the "column=value" pairs (as a click elsewhere first, so it counts as a change of row).
		private static void Pick(Form f, string grid, params string[] pairs)
		{
			DataGridView g = (DataGridView)C(f, grid);
			// Clearing first makes setting the matching row a change of current cell even if that
			// row was already current; with no match, no cell stays current.
			g.CurrentCell = null;
			// Each pair is compared as text with the bound DataRowView, so all pairs must match
			// the same row, and the last matching row wins. The first visible cell is used because
			// a hidden cell cannot be made current.
			foreach (DataGridViewRow r in g.Rows)
				if (pairs.All(p => ((DataRowView)r.DataBoundItem)[p.Split('=')[0]].ToString() == p.Split('=')[1]))
					g.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
			// OnClick is protected, so reflection calls it to raise the grid's Click event once
			// the row has changed.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { EventArgs.Empty });
		}

		// Leaves the field, as a user does by going to the next one.
		private static void Leave(Form f, string name)
		{
			// OnLeave is protected; raising Leave this way is what fills the next item number in
			// the tests below.
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(C(f, name), new object[] { EventArgs.Empty });
		}

		private static readonly string[] Saved = { "Record updated successfully." };
		/// <summary>
		/// A delete shows its question first, answered Yes, then its confirmation.
		/// </summary>
		private static readonly string[] Removed = { "Delete this record?", "Data has been successfully removed!" };

		[Fact]
		public void CustomerTariffAddEditDelete()
		{
			Form f = Open();
			Click(f, "btnNew");
			Type(f, "txtCustCode=CTA", "txtChargesCode=CHA", "txtTariffCode=TA", "txtDesc=THC 20", "umeRate=150");
			Assert.Equal(Saved, Click(f, "btnSave", "OK"));
			// Size 20 and status F were not typed; the screen saves them itself, and the trailing
			// columns are empty or dates.
			Assert.Equal(new[] { "CHA|THC 20|CTA|20|F|TA|150|||||||" }, Rows("Ref_Customer_Tariff", "Customer = 'CTA'"));
			Pick(f, "ug", "Code=CHA");
			Click(f, "btnEdit");
			Type(f, "umeRate=175");
			Assert.Equal(Saved, Click(f, "btnSave", "OK"));
			Assert.Equal(new[] { "CHA|THC 20|CTA|20|F|TA|175|||||||" }, Rows("Ref_Customer_Tariff", "Customer = 'CTA'"));
			Click(f, "btnNew");
			Type(f, "txtCustCode=CTA", "txtChargesCode=CHB", "txtTariffCode=TB", "txtDesc=THC 20 again", "umeRate=160");
			// The customer, size and status are the same as for CHA, so the save is refused even
			// though the charge and tariff codes differ. Only the start of the message is checked.
			Assert.StartsWith("This Container size and status has been added before", Click(f, "btnSave", "OK")[0]);
			Assert.Equal(new[] { "CHA|THC 20|CTA|20|F|TA|175|||||||" }, Rows("Ref_Customer_Tariff", "Customer = 'CTA'"));
			Click(f, "btnReset");
			Pick(f, "ug", "Code=CHA");
			Assert.Equal(Removed, Click(f, "btnDel", "Yes", "OK"));
			Assert.Empty(Rows("Ref_Customer_Tariff", "Customer = 'CTA'"));
		}

		[Fact]
		public void FilterByCustomerAndCodeThenPrintTheList()
		{
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Rate) VALUES ('FB1', 'CTB', 1)");
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Rate) VALUES ('FB2', 'CTB', 2)");
			Form f = Open();
			Type(f, "cCode=CTB", "ChCode=FB2");
			Click(f, "btnFilter");
			DataTable shown = (DataTable)((DataGridView)C(f, "ug")).DataSource;
			// Filtering on customer CTB and code FB2 leaves only FB2 of that customer's two rows.
			Assert.Equal(new[] { "FB2" }, shown.Rows.Cast<DataRow>().Select(r => r["Code"].ToString()).ToArray());
			Click(f, "btnPrint");
			Form report = f.MdiParent.ActiveMdiChild;
			Assert.Equal("CustomerTariff", report.Text);
			TabPage page = ((TabControl)report.Controls[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "CustomerTariff");
			// The report holds both CTB rows, so it is not limited to what the filter left in the
			// grid.
			Assert.Equal(2, ((DataTable)((DataGridView)page.Controls[0]).DataSource).Select("Customer = 'CTB'").Length);
		}

		[Fact]
		public void DiscountAddEditDelete()
		{
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer) VALUES ('DC1', 'CTD')");
			Sql("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer) VALUES ('DC2', 'CTD')");
			Form f = Open("tabDiscEntries");
			Click(f, "btnNewDD");
			Type(f, "txtCustCodeD=CTD", "txtDiscCode=D10", "txtDDesc=Ten", "txtDDiscount=10");
			Assert.Equal(Saved, Click(f, "btnSaveDD", "OK"));
			// The customer code is stored in the Code column, followed by the discount code,
			// description and discount.
			Assert.Equal(new[] { "CTD|D10|Ten|10" }, Rows("Ref_CustDiscount", "Code = 'CTD'"));
			Click(f, "btnResetDD");
			// After Reset no row is selected, so Edit only gives a message.
			Assert.Equal(new[] { "No record selected." }, Click(f, "btnEditDD", "OK"));
			Click(f, "btnNewDD");
			Type(f, "txtCustCodeD=CTD", "txtDiscCode=D10", "txtDDesc=Again", "txtDDiscount=20");
			// Customer CTD with discount code D10 is already stored, so this save is refused.
			Assert.StartsWith("This Discount information has been added before", Click(f, "btnSaveDD", "OK")[0]);
			Click(f, "btnResetDD");
			Pick(f, "ugD", "Code=CTD", "DiscCode=D10");
			Click(f, "btnEditDD");
			Type(f, "txtDDiscount=15");
			Assert.Equal(Saved, Click(f, "btnSaveDD", "OK"));
			// Only the discount changed, from 10 to 15.
			Assert.Equal(new[] { "CTD|D10|Ten|15" }, Rows("Ref_CustDiscount", "Code = 'CTD'"));
			Click(f, "btnRefresh");
			Pick(f, "ugD", "Code=CTD", "DiscCode=D10");
			Assert.Equal(Removed, Click(f, "btnDelDD", "Yes", "OK"));
			Assert.Empty(Rows("Ref_CustDiscount", "Code = 'CTD'"));
		}

		[Fact]
		public void TranshipmentAddEditDelete()
		{
			Form f = Open("tabTranship");
			Click(f, "btnNewT");
			Type(f, "txtCustCodeT=CTT", "txtTransItem=1", "txtTransDesc=Tranship", "txtTransCode=TT", "umeTransRate=80",
				"cmbTransSize=20", "cmbTransStatus=FCL", "cmbCraneFor=Vessel", "cmbShipment=IMPORT");
			Assert.Equal(Saved, Click(f, "btnSaveT", "OK"));
			// The shipment typed as IMPORT is stored as I.
			Assert.Equal(new[] { "CTT|1|Tranship|20|FCL|TT|80|Vessel|I" }, Rows("Ref_CustTrans", "Code = 'CTT'"));
			Pick(f, "ugT", "Code=CTT", "ItemNo=1");
			Click(f, "btnEditT");
			Type(f, "umeTransRate=90");
			Assert.Equal(Saved, Click(f, "btnSaveT", "OK"));
			Assert.Equal(new[] { "CTT|1|Tranship|20|FCL|TT|90|Vessel|I" }, Rows("Ref_CustTrans", "Code = 'CTT'"));
			Pick(f, "ugT", "Code=CTT", "ItemNo=1");
			Assert.Equal(Removed, Click(f, "btnDelT", "Yes", "OK"));
			Assert.Empty(Rows("Ref_CustTrans", "Code = 'CTT'"));
			// Item numbers 9 and 10 are stored as text. The expected 11 is the numeric maximum
			// plus one; a text maximum ("9" gives 10) or a row count (2 gives 3) would not produce
			// it.
			foreach (string n in new[] { "9", "10" })
				Sql("INSERT INTO KPCREFTABLE.dbo.Ref_CustTrans (Code, ItemNo, Description, Size, Status, Tariff, Rate, THCType, Shipment) VALUES ('CTT', '" + n + "', 'Item " + n + "', '20', 'FCL', 'TT', 80, 'Vessel', 'I')");
			Click(f, "btnNewT");
			Type(f, "txtCustCodeT=CTT");
			// Leaving the customer code field is what fills the item number.
			Leave(f, "txtCustCodeT");
			Assert.Equal("11", C(f, "txtTransItem").Text);
		}

		[Fact]
		public void FreeStorageAddEditDelete()
		{
			// Clears every free storage row, so the grid starts empty and Edit has nothing to work
			// on.
			Sql("DELETE FROM KPCREFTABLE.dbo.Ref_CustFreeStorage");
			Form f = Open("tabFreeSto");
			Assert.Equal(new[] { "No record selected." }, Click(f, "btnEditF", "OK"));
			Click(f, "btnNewF");
			Type(f, "txtCustCodeF=CTF", "txtFreeItemNo=1", "txtFreeDesc=Free days", "cmbFreeStatus=FCL", "cmbFreeShipment=EXPORT",
				"umePeriodF=5", "txtTariffCF=TF", "umeTariffRF=12");
			// Saving first asks about charging storage from day 1. Answered Yes, the row ends with
			// DayOneChrg False; EXPORT is stored as E, and size 20 was not typed.
			Assert.Equal("Set False the storage calculation from day 1?", Click(f, "btnSaveF", "Yes", "OK")[0]);
			Assert.Equal(new[] { "CTF|1|Free days|20|FCL|5|E|TF|12|False" }, Rows("Ref_CustFreeStorage", "Code = 'CTF'"));
			Pick(f, "ugF", "Code=CTF", "ItemNo=1");
			Click(f, "btnEditF");
			Type(f, "umePeriodF=7");
			Click(f, "btnSaveF", "Yes", "OK");
			Assert.Equal(new[] { "CTF|1|Free days|20|FCL|7|E|TF|12|False" }, Rows("Ref_CustFreeStorage", "Code = 'CTF'"));
			Click(f, "btnResetF");
			Assert.Equal(new[] { "No record selected." }, Click(f, "btnEditF", "OK"));
			Click(f, "btnNewF");
			Type(f, "txtCustCodeF=CTF", "txtFreeItemNo=2", "txtFreeDesc=Again", "cmbFreeStatus=FCL", "cmbFreeShipment=EXPORT",
				"umePeriodF=5", "txtTariffCF=TF", "umeTariffRF=12");
			// The index is 1 because the day-1 question comes first. Item 2 repeats item 1's size,
			// status and shipment, so it is refused.
			Assert.StartsWith("This Container size, status and shipment has been added before", Click(f, "btnSaveF", "Yes", "OK")[1]);
			Assert.Equal(new[] { "CTF|1|Free days|20|FCL|7|E|TF|12|False" }, Rows("Ref_CustFreeStorage", "Code = 'CTF'"));
			Click(f, "btnResetF");
			Pick(f, "ugF", "Code=CTF", "ItemNo=1");
			Assert.Equal(Removed, Click(f, "btnDelF", "Yes", "OK"));
			Assert.Empty(Rows("Ref_CustFreeStorage", "Code = 'CTF'"));
			foreach (string n in new[] { "9", "10" })
				Sql("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo, Description, Size, Status, Period, Shipment, Tariff, Rate, DayOneChrg) VALUES ('CTF', '" + n + "', 'Item " + n + "', '20', 'FCL', 5, 'E', 'TF', 12, 0)");
			Click(f, "btnNewF");
			Type(f, "txtCustCodeF=CTF");
			Leave(f, "txtCustCodeF");
			// Same numbering as for transhipment: items 9 and 10 give 11.
			Assert.Equal("11", C(f, "txtFreeItemNo").Text);
		}

		[Fact]
		public void UrgentStuffingAddEditDelete()
		{
			Form f = Open("tabPage1");
			Click(f, "btnNewU");
			// Only the agent's name is typed for the customer, not its code.
			Type(f, "lueCustNameU=Agent CTU", "txtChargCodeU=UR1", "lueTarifCode=TU", "txtDescription=Urgent", "txtRate=50",
				"cmbSizeU=40", "cmbType=STUFFING");
			// The label is filled with the code CTU that belongs to the typed name, and the saved
			// row carries that code.
			Assert.Equal("CTU", C(f, "lblCustCode").Text);
			Assert.Equal(Saved, Click(f, "btnSaveU", "OK"));
			Assert.Equal(new[] { "CTU|UR1|Urgent|40|TU|50|STUFFING||" }, Rows("Ref_UrgentStuffing", "Customer = 'CTU'"));
			Pick(f, "gcU", "Code=UR1");
			Click(f, "btnEditU");
			Type(f, "txtRate=60");
			Assert.Equal(Saved, Click(f, "btnSaveU", "OK"));
			Assert.Equal(new[] { "CTU|UR1|Urgent|40|TU|60|STUFFING||" }, Rows("Ref_UrgentStuffing", "Customer = 'CTU'"));
			Pick(f, "gcU", "Code=UR1");
			Assert.Equal(Removed, Click(f, "btnDeleteU", "Yes", "OK"));
			Assert.Empty(Rows("Ref_UrgentStuffing", "Customer = 'CTU'"));
		}

		[Fact]
		public void CustomerCodesFillNamesAndAnEmptyFieldIsNamedAndNothingWritten()
		{
			Form f = Open();
			// Customer codes on the other tabs are typed without switching to those tabs.
			Type(f, "txtCustCodeD=CTD", "txtCustCodeT=CTT", "txtCustCodeF=CTF");
			// Each code is filled out to its seeded name, Agent plus the code.
			Assert.Equal(new[] { "Agent CTD", "Agent CTT", "Agent CTF" }, new[] { "txtCustNameD", "txtCustNameT", "txtCustNameF" }.Select(n => C(f, n).Text));
			Click(f, "btnNew");
			Type(f, "txtCustCode=CTB", "txtChargesCode=EM1", "txtDesc=Empty tariff code");
			Assert.Equal("Agent CTB", C(f, "txtCustName").Text);
			// The tariff code was left empty, so the save names that field and writes no row.
			Assert.Equal(new[] { "Tariff is mandatory." }, Click(f, "btnSave", "OK"));
			Assert.Empty(Rows("Ref_Customer_Tariff", "Code = 'EM1'"));
		}
	}
}
