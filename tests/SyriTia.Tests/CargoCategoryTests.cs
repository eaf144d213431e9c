/*
 * Drives the cargo category screen through its menu item as a user would, and checks both the grid
 * and the stored rows of KPCREFTABLE.dbo.OPR_Cargo. Open seeds the document types and any given
 * codes, then clicks the menu. C, Pick and Click then act on the open form, and Row reads the
 * stored row back, so each assertion sees what was written as well as what the screen shows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using static SyriTia.Tests.Dialogs;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.ContainerCY;
using Xunit;

namespace SyriTia.Tests
{
	/// <summary>
	/// Test classes in the "SqlServer" collection run one at a time rather than in parallel, since
	/// they share one database.
	/// </summary>
	[Collection("SqlServer")]
	public class CargoCategoryTests : ScreenTests
	{
		/// <summary>
		/// Runs the statement on a new LocationSql connection and gives the first column of the
		/// first row, or null when the statement returns no rows.
		/// </summary>
		private static object Sql(string sql)
		{
			return new SqlCommand(sql, new LocationSql().GetConnection).ExecuteScalar();
		}

		// Enters the rows a user would have entered before, then opens the screen as the menu does.
		private frmCargoCategory Open(params string[] codes)
		{
			// Leaves exactly SU and THC as document types, so the type combo has known choices and
			// THC can be picked and seeded.
			Sql("DELETE FROM KPCREFTABLE.dbo.DocId; INSERT INTO KPCREFTABLE.dbo.DocId (DocId) VALUES ('SU'); INSERT INTO KPCREFTABLE.dbo.DocId (DocId) VALUES ('THC')");
			// Each code gets the description "Desc " plus the code, DocId THC and the charge code
			// CH plus the code. For example, ED1 becomes Desc ED1, THC, CHED1, which the edit test
			// expects back.
			foreach (string c in codes)
				Sql("INSERT INTO KPCREFTABLE.dbo.OPR_Cargo (Code, Description, DocId, ChrgCode) VALUES ('" + c + "', 'Desc " + c + "', 'THC', 'CH" + c + "')");
			((ToolStripMenuItem)main.MainMenuStrip.Items["mnuReference"]).DropDownItems["mnuCargoCategory"].PerformClick();
			// The menu click makes the screen the active MDI child of main.
			return (frmCargoCategory)main.ActiveMdiChild;
		}

		private static Control C(Form f, string name)
		{
			return f.Controls.Find(name, true)[0];
		}

		private static void Pick(Form f, string code)
		{
			DataGridView g = (DataGridView)C(f, "ug");
			// Makes current the row whose Code matches; with no match, the selection stays as it
			// was.
			foreach (DataGridViewRow r in g.Rows)
				if (r.Cells["Code"].Value.ToString() == code) g.CurrentCell = r.Cells["Code"];
		}

		private static string Row(string code)
		{
			DataTable t = new DataTable();
			new SqlDataAdapter("SELECT Description, DocId, ChrgCode FROM KPCREFTABLE.dbo.OPR_Cargo WHERE Code = '" + code + "'", new LocationSql().GetConnection).Fill(t);
			// Gives Description|DocId|ChrgCode, or null when no row has the code.
			return t.Rows.Count == 0 ? null : string.Join("|", t.Rows[0].ItemArray);
		}

		[Fact]
		public void ListShowsTheCategories()
		{
			Form f = Open("LA1", "LA2");
			DataTable shown = (DataTable)((DataGridView)C(f, "ug")).DataSource;
			Assert.Equal("Desc LA2", shown.Select("Code = 'LA2'")[0]["Description"]);
			Assert.Equal("ADMIN", ((frmCargoCategory)f).User);
		}

		[Fact]
		public void FilterByCodeShowsOnlyMatchingCodes()
		{
			Form f = Open("FQ1", "ZY1");
			C(f, "cCode").Text = "FQ";
			Click(f, "btnFilter");
			DataTable shown = (DataTable)((DataGridView)C(f, "ug")).DataSource;
			Assert.Equal(1, shown.Select("Code = 'FQ1'").Length);
			// No shown row may lack FQ in its code, so ZY1 must have been filtered out.
			Assert.Empty(shown.Select("Code NOT LIKE '%FQ%'"));
		}

		[Fact]
		public void AddSavesTheNewCategory()
		{
			Form f = Open();
			Click(f, "btnNew_1");
			C(f, "txtCargoCode").Text = "AD1";
			C(f, "txtDesc").Text = "Bulk";
			((ComboBox)C(f, "cmbType")).SelectedValue = "THC";
			C(f, "txtChrgCode").Text = "CH9";
			Assert.Equal(new[] { "Record updated successfully." }, Click(f, "btnSave_1", "OK"));
			Assert.Equal("Bulk|THC|CH9", Row("AD1"));
			Click(f, "btnNew_1");
			C(f, "txtCargoCode").Text = "AD1";
			C(f, "txtDesc").Text = "Other";
			C(f, "txtChrgCode").Text = "CH8";
			// A second save of code AD1 is refused, and the stored row keeps its first values.
			Assert.Equal(new[] { "Cargo Code already exists." }, Click(f, "btnSave_1", "OK"));
			Assert.Equal("Bulk|THC|CH9", Row("AD1"));
		}

		[Fact]
		public void EditKeepsTheRowsDocIdAndThenNewTakesACode()
		{
			Form f = Open("ED1");
			Pick(f, "ED1");
			Click(f, "btnEdit_1");
			C(f, "txtDesc").Text = "Edited";
			Click(f, "btnSave_1", "OK");
			// Only the description changed; DocId and the charge code keep the seeded THC and
			// CHED1.
			Assert.Equal("Edited|THC|CHED1", Row("ED1"));
			Click(f, "btnNew_1");
			// After an edit, New must let a code be typed again.
			Assert.False(((TextBox)C(f, "txtCargoCode")).ReadOnly);
		}

		[Fact]
		public void DeleteRemovesTheCategory()
		{
			Form f = Open("DE1");
			Pick(f, "DE1");
			// Two message boxes appear: the delete question, answered Yes, and the result,
			// answered OK.
			Assert.Equal(2, Click(f, "btnDel_1", "Yes", "OK").Count);
			Assert.Null(Row("DE1"));
		}

		[Fact]
		public void PrintShowsTheCategoryReport()
		{
			Form f = Open("PR1");
			Click(f, "btnPrint");
			// The report opens as another child of the same MDI parent and becomes the active one.
			Form report = f.MdiParent.ActiveMdiChild;
			Assert.Equal("CargoCategory", report.Text);
			TabPage page = ((TabControl)report.Controls[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "OPR_CARGO");
			Assert.Equal(1, ((DataTable)((DataGridView)page.Controls[0]).DataSource).Select("Code = 'PR1'").Length);
		}

		[Fact]
		public void SaveWithEmptyDescriptionSaysSoAndWritesNothing()
		{
			Form f = Open();
			Click(f, "btnNew_1");
			C(f, "txtCargoCode").Text = "EM1";
			C(f, "txtChrgCode").Text = "CH1";
			Assert.Equal(new[] { "Description is mandatory." }, Click(f, "btnSave_1", "OK"));
			Assert.Null(Row("EM1"));
		}
	}
}
