/*
 * Calls the data classes directly, without screens, against the SQL Server test database. It
 * covers running numbers, the trader profile batch, the customer tariff adapter, a stored
 * procedure, error reporting, the switch to the reference database and user sign-in. Tests seed
 * rows with Exec where they need them and check the DataSet tables that the Open calls fill.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.AccessRight;
using SolvoRio.AccessRight.Access;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.ContainerCY;
using SolvoRio.SyriTia.SqlClass;
using Xunit;

namespace SyriTia.Tests
{
	[Collection("SqlServer")]
	public class DataLayerTests
	{
		private static void Exec(string sql)
		{
			new SqlCommand(sql, new LocationSql().GetConnection).ExecuteNonQuery();
		}

		[Fact]
		public void ReopenedRunningNoHasFreshRows()
		{
			StorageSql sql = new StorageSql();
			Assert.True(sql.OpenRunningNo("RunningNo"));
			int no = Convert.ToInt32(sql.ds.Tables["RunningNo"].Rows[0]["voucherno"]);
			// The update raises the stored number by one, and reopening refills the table with its
			// single row rather than adding to it.
			Assert.True(sql.UpdateVoucherNo());
			Assert.True(sql.OpenRunningNo("RunningNo"));
			Assert.Equal(1, sql.ds.Tables["RunningNo"].Rows.Count);
			Assert.Equal(no + 1, Convert.ToInt32(sql.ds.Tables["RunningNo"].Rows[0]["voucherno"]));
		}

		[Fact]
		public void TraderProfileBatchGivesThreeNamedTables()
		{
			Exec("INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, container_agent, ff, box_operator) VALUES ('CA9', 'Agent', 1, 0, 0)");
			Exec("INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, container_agent, ff, box_operator) VALUES ('FF9', 'Forwarder', 0, 1, 0)");
			// RefSQLObj is static shared state; it is pointed at the reference table connection
			// before StorageSql reads through it.
			StorageSqlObj.RefSQLObj.SetConnection = new SolvoRio.SyriTia.Sql.RefTableSql().GetConnection;
			StorageSql sql = new StorageSql();
			Assert.True(sql.OpenRefTraderProfile("TraderProfile", true));
			Assert.Equal("CA9", sql.ds.Tables["TraderProfile"].Rows[0]["Code"]);
			// Further result sets of the batch are named TraderProfile1 and TraderProfile2, the
			// way a DataAdapter names them. The agent lands in the first table and the forwarder
			// in the second.
			Assert.Equal("FF9", sql.ds.Tables["TraderProfile1"].Rows[0]["Code"]);
			Assert.Equal(0, sql.ds.Tables["TraderProfile2"].Rows.Count);
		}

		[Fact]
		public void CustomerTariffAdapterWritesAndStaleUpdateFails()
		{
			LocationSql sql = new LocationSql(), other = new LocationSql();
			Assert.True(sql.OpenCustomerTariff("Customer = 'CUST9'"));
			DataTable t = sql.dsUser.Tables["CustomerTariff"];
			DataRow r = t.NewRow();
			r["Code"] = "T9"; r["Customer"] = "CUST9"; r["Rate"] = 10.0;
			t.Rows.Add(r);
			Assert.True(sql.UpdateRefCustomerTariff("CustomerTariff"));
			r["Rate"] = 20.0;
			Assert.True(sql.UpdateRefCustomerTariff("CustomerTariff"));
			// other reads the row at rate 20 and keeps it; sql then deletes that row below.
			Assert.True(other.OpenCustomerTariff("Customer = 'CUST9'"));
			Assert.Equal(20.0, Convert.ToDouble(other.dsUser.Tables["CustomerTariff"].Rows[0]["Rate"]));
			r.Delete();
			Assert.True(sql.UpdateRefCustomerTariff("CustomerTariff"));
			other.dsUser.Tables["CustomerTariff"].Rows[0]["Rate"] = 30.0;
			// other's update of the deleted row changes nothing and fails with a concurrency
			// message. The text "oncurrency" matches Concurrency whatever the case of its first
			// letter.
			Assert.False(other.UpdateRefCustomerTariff("CustomerTariff"));
			Assert.Contains("oncurrency", other.GetErrorMsg);
			Assert.True(sql.OpenCustomerTariff("Customer = 'CUST9'"));
			Assert.Equal(0, sql.dsUser.Tables["CustomerTariff"].Rows.Count);
		}

		[Fact]
		public void UpdateStuffDataCallsItsStoredProcedure()
		{
			Exec("INSERT INTO contStuff (ContainerNo, vesselID, BRINENOVslID) VALUES ('CONT9', 'V9', 'B9')");
			LocationSql sql = new LocationSql();
			// The stored procedure writes Refno R9, which is read back through OpenTable.
			Assert.True(sql.UpdateStuffData("V9", "B9", "CONT9", "GEN", "R9", "C9", "N9", DateTime.Today));
			Assert.True(sql.OpenTable("Stuff", "SELECT Refno FROM contStuff WHERE ContainerNo = 'CONT9'", ref sql.ds));
			Assert.Equal("R9", sql.ds.Tables["Stuff"].Rows[0]["Refno"]);
		}

		[Fact]
		public void BadSqlReturnsFalseWithServerMessage()
		{
			TerminalSql sql = new TerminalSql();
			Assert.False(sql.GetSCN("where nosuchcolumn = 1"));
			// A failed query returns false and keeps the server's message, which names the bad
			// column.
			Assert.Contains("nosuchcolumn", sql.GetErrorMsg);
		}

		[Fact]
		public void CheckExistLooksInRefDatabaseAndSwitchesBack()
		{
			LocationSql sql = new LocationSql();
			Assert.False(sql.CheckExist("DocId", "DocId = 'D9'"));
			Exec("INSERT INTO KPCREFTABLE.dbo.DocId (DocId, Description) VALUES ('D9', 'Doc')");
			Assert.True(sql.CheckExist("DocId", "DocId = 'D9'"));
			// After looking in the reference database, the connection is back on SYRITIA.
			Assert.Equal("SYRITIA", sql.GetConnection.Database);
		}

		[Fact]
		public void StartSignsInConfiguredUserAndLogsActions()
		{
			// Creating the main window signs the configured user into the static Security_cv, and
			// the sign-in outlives the disposed window.
			using (new MainForm()) { }
			Assert.Equal("ADMIN", MainForm.Security_cv.UserDetails_cv.userid);
			Assert.True(MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.ADD));
			// A user who is not set up gets no ADD right.
			Assert.False(new Security("NOBODY").Access_cm(AuthorisedUserAction_Enum.ADD));
			MainForm.Security_cv.InsertUserLogWithAction_cm("frmTest9", "Code - T9");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenUserLog("ul.module = 'frmTest9'"));
			Assert.Equal("Code - T9", sql.dsUser.Tables["UserLog"].Rows[0]["activity"]);
		}
	}
}
