/*
 * Runs the data-access and helper calls against the shared test database: storage charge queries,
 * terminal lookups, LKK adapters, reader helpers, grid and lookup helpers, running numbers, MDI
 * window placement and stevedoring time arithmetic. Most tests seed rows with raw SQL through
 * Exec, call the code under test, then check the DataSet tables it fills or count rows with Count.
 * The class is in the SqlServer collection, so it shares one server and database with the other
 * classes there, and xUnit does not run those tests in parallel. Most seeded rows are left in
 * place, so each test uses codes of its own and filters on them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.SqlClass;
using SolvoRio.SyriTia.Stevedore;
using SolvoRio.SyriTia.Voucher.Report1;
using Xunit;

namespace SyriTia.Tests
{
	[Collection("SqlServer")]
	public class OtherCallsTests
	{
		private static void Exec(string sql)
		{
			new SqlCommand(sql, new StorageSql().GetConnection).ExecuteNonQuery();
		}

		/// <summary>
		/// n starts at -1, so a scalar that was never read cannot pass for a count of zero; the
		/// assertion also fails the test when ExecuteScalarNumRec returns false.
		/// </summary>
		private static int Count(string sql)
		{
			int n = -1;
			Assert.True(new StorageSql().ExecuteScalarNumRec(sql, ref n));
			return n;
		}

		[Fact]
		public void StorageListsLookupsAndVoucherNo()
		{
			Exec("INSERT INTO Storage (scn, cycleno, containerno, size, contStatus, contAgent, DateIn, DateOut) VALUES ('S15', 'C15', 'CONT15', '20', 'FCL', 'CA15', '01/Jan/2025', '20/Jan/2025')");
			Exec("INSERT INTO ImportHdr (SCN, shipAgent) VALUES ('S15', 'CA15')");
			Exec("INSERT INTO ImportItem (SCN, containerno) VALUES ('S15', 'CONT15')");
			Exec("INSERT INTO Inward (cycleno, transmode) VALUES ('C15', 'SEA')");
			Exec("INSERT INTO KPCeGateway.dbo.master_scn (scn_no, sa) VALUES ('S15', 'CA15')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Size, Status, Tariff, Rate) VALUES ('T15', 'CA15', '20', 'FCL', 'STO', 2.5)");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo, Size, Status, Period, Shipment, Tariff, Rate) VALUES ('CA15', '1', '20', 'FCL', 5, 'I', 'STO', 2.5)");
			StorageSql sql = new StorageSql();
			// The extra condition keeps only rows whose voucher is not printed, and it treats a
			// NULL voucherPrinted as not printed.
			Assert.True(sql.OpenStorage("Storage", " and (voucherPrinted='0' OR voucherPrinted IS NULL)", false, ""), sql.ErrMsg);
			// Indexing [0] throws when no row matches, so a missing CONT15 fails here rather than
			// at the asserts below.
			DataRow r = sql.ds.Tables["Storage"].Select("containerno = 'CONT15'")[0];
			// 20 minus 1 gives 19 days counted, and the charged start moves 5 free days past day
			// 1, to day 6.
			Assert.Equal(19, Convert.ToInt32(r["CountDay"]));
			Assert.Equal(new DateTime(2025, 1, 6), r["newdatein"]);
			// OpenStorageNew2 takes a bare condition on the alias s, whereas OpenStorage and
			// OpenStorageChkShipmentTypeAll take a fragment that starts with and.
			Assert.True(sql.OpenStorageNew2("Storage2", "s.scn = 'S15'", false, ""), sql.ErrMsg);
			Assert.Equal(1, sql.ds.Tables["Storage2"].Rows.Count);
			// a customer with no free days (period 0) is charged from the day in
			Exec("INSERT INTO Storage (scn, cycleno, containerno, size, contStatus, contAgent, DateIn, DateOut) VALUES ('S15Z', 'C15Z', 'CONT15Z', '20', 'FCL', 'CA15Z', '01/Jan/2025', '20/Jan/2025')");
			Exec("INSERT INTO ImportHdr (SCN, shipAgent) VALUES ('S15Z', 'CA15Z'); INSERT INTO ImportItem (SCN, containerno) VALUES ('S15Z', 'CONT15Z')");
			Exec("INSERT INTO KPCeGateway.dbo.master_scn (scn_no, sa) VALUES ('S15Z', 'CA15Z')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Size, Status, Tariff, Rate) VALUES ('T15Z', 'CA15Z', '20', 'FCL', 'STO', 2.5)");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo, Size, Status, Period, Shipment, Tariff, Rate) VALUES ('CA15Z', '1', '20', 'FCL', 0, 'I', 'STO', 2.5)");
			// The same table name is filled again, and row 0 is expected to be the S15Z row, so
			// the earlier S15 row must not stay in front of it; with period 0, newdatein stays on
			// the day in.
			Assert.True(sql.OpenStorageNew2("Storage2", "s.scn = 'S15Z'", false, ""), sql.ErrMsg);
			Assert.Equal(new DateTime(2025, 1, 1), sql.ds.Tables["Storage2"].Rows[0]["newdatein"]);
			Assert.True(sql.OpenStorageChkShipmentTypeAll(" and s.scn = 'S15'"), sql.ErrMsg);
			Assert.Equal("I", sql.ds.Tables["chkshipmenttype"].Rows[0]["shptype"]);
			// S15 has an import header but no export header, so ImportHdr holds one row and
			// ExportHdr none.
			Assert.True(sql.OpenImportHdr("S15") && sql.OpenExportHdr("S15"));
			Assert.Equal(1, sql.ds.Tables["ImportHdr"].Rows.Count);
			Assert.Equal(0, sql.ds.Tables["ExportHdr"].Rows.Count);
			Assert.True(sql.OpenStorageRefCustomerTariff() && sql.OpenStorageRefCustFreeStorage());
			// Single works only because no other test adds a tariff for CA15 or a free-storage row
			// with period 5; the others use periods 0 and 4.
			Assert.Single(sql.ds.Tables["refcustomertariff"].Select("Customer = 'CA15'"));
			Assert.Single(sql.ds.Tables["refcustfreestorage"].Select("period = 5"));

			Assert.True(sql.OpenRunningNo("RunningNo"));
			// The counter is set to 500 and saved; the voucher tests read the current number from
			// RunningNo instead of assuming a starting value.
			sql.ds.Tables["RunningNo"].Rows[0]["voucherno"] = 500;
			Assert.True(sql.UpdateVoucherNo("RunningNo", sql.ds), sql.ErrMsg);
			Assert.Equal(1, Count("SELECT count(*) FROM RunningNo WHERE voucherNo = 500"));
		}

		[Fact]
		public void TerminalMasterScnTariffAndWic()
		{
			Exec("INSERT INTO KPCeGateway.dbo.master_scn (scn_no, vsl_name) VALUES ('W15', 'VESSEL15')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, Size, Status, Rate) VALUES ('T16', 'CA16', '40', 'MT', 3)");
			Exec("INSERT INTO WIC (WicRefno, refno, scn) VALUES ('WR1', 'R1', 'W15')");
			Exec("INSERT INTO WIC (WicRefno, refno, scn) VALUES ('WR2', 'R2', 'W16')");
			Exec("INSERT INTO wicdishdr (scn, refno, craneno) VALUES ('W15', 'R1', 'SC')");
			TerminalSql sql = new TerminalSql();
			Assert.True(sql.OpenMasterSCN("SCN"), sql.errMsg);
			Assert.Single(sql.ds.Tables["SCN"].Select("scn_no = 'W15'"));
			Assert.True(sql.openRefCusTarrif("Tariff"), sql.errMsg);
			Assert.Single(sql.ds.Tables["Tariff"].Select("customer = 'CA16'"));
			// The condition selects the WIC rows of SCN W16, and WR2 is the only one.
			Assert.True(sql.OpenWIC("WIC", "scn = 'W16'", true), sql.errMsg);
			Assert.Equal("WR2", sql.ds.Tables["WIC"].Rows[0]["WicRefno"]);
			Assert.Equal(1, sql.ds.Tables["WIC"].Rows.Count);
			// today's work instructions, on a machine whose dates read 11.12.2026
			Exec("INSERT INTO WIC (WicRefno, refno, scn, dateIn) VALUES ('WR3', 'R3', 'W17', GETDATE())");
			Exec("INSERT INTO WIC (WicRefno, refno, scn, dateIn) VALUES ('WR4', 'R4', 'W17', '01/Jan/2025')");
			// The thread culture is saved here and restored in finally, so later code on this
			// thread still runs in its own culture.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try { Assert.True(sql.OpenWIC("WICToday", "", false), sql.errMsg); }
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
			// Only WR3 was stamped with the current date, so WR4 of the same SCN, dated long
			// before, must not be listed.
			Assert.Equal("WR3", Assert.Single(sql.ds.Tables["WICToday"].Select("scn = 'W17'"))["WicRefno"]);
			// The one-argument overload fills a table named dsWIC; W15 has a single WIC row (WR1)
			// and a single wicdishdr row.
			Assert.True(sql.OpenWIC("W15"));
			Assert.Equal(1, sql.ds.Tables["dsWIC"].Rows.Count);
		}

		// Inserts a row through the adapter, changes col to a new value, then deletes the row; checks the table each time.
		private static void InsertUpdateDelete(LKKItem lkk, SqlDataAdapter ad, string table, string col, params string[] colsValues)
		{
			// The same DataSet and row are kept across the three saves, so the adapter sees the
			// row as Added, then Modified, then Deleted, and sends INSERT, UPDATE and DELETE in
			// turn.
			DataSet ds = new DataSet();
			DataTable t = ds.Tables.Add(table);
			DataRow r = t.NewRow();
			// colsValues holds column and value pairs, so its length must be even, and it must
			// include LKKNo L15 and col, because every check filters on them.
			for (int i = 0; i < colsValues.Length; i += 2)
			{
				// Columns are added untyped, which makes them strings.
				t.Columns.Add(colsValues[i]);
				r[colsValues[i]] = colsValues[i + 1];
			}
			t.Rows.Add(r);
			string where = "SELECT count(*) FROM " + table + " WHERE LKKNo = 'L15' AND " + col + " = ";
			Assert.True(lkk.UpdateTable(table, ref ad, ref ds), lkk.GetErrorMsg);
			// The first count uses col's seeded value, which the adapter has just inserted.
			Assert.Equal(1, Count(where + "'" + r[col] + "'"));
			// 9 differs from every seeded value of the changed columns (1, 2, P1 and RICE), so the
			// second count can only find the updated row.
			r[col] = "9";
			Assert.True(lkk.UpdateTable(table, ref ad, ref ds), lkk.GetErrorMsg);
			Assert.Equal(1, Count(where + "'9'"));
			r.Delete();
			Assert.True(lkk.UpdateTable(table, ref ad, ref ds), lkk.GetErrorMsg);
			// After the delete no L15 row is left, so the next table, or a later run, starts
			// without one.
			Assert.Equal(0, Count("SELECT count(*) FROM " + table + " WHERE LKKNo = 'L15'"));
		}

		[Fact]
		public void LkkAdaptersInsertUpdateAndDelete()
		{
			LKKItem lkk = new LKKItem();
			lkk.SetLKKHdr(); lkk.SetLKKHatch(); lkk.SetLKKHatchTime(); lkk.SetLKKHatchCargo();
			// Each call changes a different column: TurnNo, NoGang, Petak and Cargo.
			InsertUpdateDelete(lkk, lkk.adLKKHdr, "LKK_Hdr", "TurnNo", "LKKNo", "L15", "SCNno", "S15", "VesselName", "VESSEL", "TurnNo", "1");
			InsertUpdateDelete(lkk, lkk.adLKKHatch, "LKK_Hatch_Hdr", "NoGang", "LKKNo", "L15", "HatchNo", "H1", "NoGang", "2", "Tonnage", "120");
			InsertUpdateDelete(lkk, lkk.adLKKHatchTime, "LKK_Hatch_Time", "Petak", "LKKNo", "L15", "Petak", "P1", "Time", "08:30");
			InsertUpdateDelete(lkk, lkk.adLKKHatchCargo, "LKK_Hatch_Cargo", "Cargo", "LKKNo", "L15", "Hatch", "H1", "Time", "08:30", "TimeDesc", "AM", "Cargo", "RICE", "Delaycode", "RAIN");
		}

		[Fact]
		public void SqlUtilReadsValuesAndDefaultsForNull()
		{
			// The Description is stored with spaces around it so that GetTBString's trimming
			// shows; item 2 is left with nulls in every column the reader reads.
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo, Description, Rate, DayOneChrg) VALUES ('U15', '1', ' Free  ', 1.5, 1)");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo) VALUES ('U15', '2')");
			Exec("INSERT INTO Storage (cycleno, containerno, DateIn) VALUES ('C16', 'U15', '02/Feb/2025 10:30:00')");
			// ORDER BY makes item 1 come first, and the join matches Storage only for item 1, so
			// DateIn is NULL on item 2's row.
			SqlDataReader dr = new SqlCommand("SELECT t.Rate, t.DayOneChrg, t.Description, s.DateIn FROM KPCREFTABLE.dbo.Ref_CustFreeStorage t " +
				"LEFT JOIN Storage s ON s.containerno = t.Code AND t.ItemNo = '1' WHERE t.Code = 'U15' ORDER BY t.ItemNo", new StorageSql().GetConnection).ExecuteReader();
			SqlUtil u = new SqlUtil();
			try
			{
				Assert.True(dr.Read());
				Assert.Equal(1.5, u.GetTBDouble(ref dr, "Rate"));
				Assert.True(u.GetTBBool(ref dr, "DayOneChrg"));
				// The padded value comes back trimmed to Free.
				Assert.Equal("Free", u.GetTBString(ref dr, "Description"));
				Assert.Equal(new DateTime(2025, 2, 2, 10, 30, 0), u.GetTBDate(ref dr, "DateIn"));
				Assert.True(dr.Read());
				// On item 2's all-null row each getter returns a default instead of throwing: 0.0,
				// false, an empty string and DateTime.MinValue, which is year 1, month 1, day 1.
				Assert.Equal(0.0, u.GetTBDouble(ref dr, "Rate"));
				Assert.False(u.GetTBBool(ref dr, "DayOneChrg"));
				Assert.Equal("", u.GetTBString(ref dr, "Description"));
				Assert.Equal(new DateTime(1, 1, 1), u.GetTBDate(ref dr, "DateIn"));
			}
			finally { dr.Close(); }
		}

		[Fact]
		public void GridHelpersListHideAndSearch()
		{
			DataTable t = new DataTable();
			// Five columns, so Note is at index 4, the column that HideUGCol(4, ...) is asked to
			// hide.
			t.Columns.Add("Code"); t.Columns.Add("Descr"); t.Columns.Add("Flag", typeof(bool)); t.Columns.Add("Qty", typeof(int)); t.Columns.Add("Note");
			t.Rows.Add("A1", "alpha", true, 1, "x"); t.Rows.Add("B2", "beta", false, 2, "y"); t.Rows.Add("C3", "bravo", false, 3, "z");
			using (Form f = new Form())
			{
				UltraGrid ug = new UltraGrid();
				ComboBox cb = new ComboBox();
				// The handler is attached before DataSource is set, so it runs when the grid first
				// lays out the bound table.
				ug.InitializeLayout += (s, e) => clsStd.HideUGCol(4, e);
				f.Controls.Add(ug); f.Controls.Add(cb);
				f.Show();
				ug.DataSource = t;
				Assert.True(ug.DisplayLayout.Bands[0].Columns["Note"].Hidden);
				clsStd.LoadCbFilter(ref cb, ug);
				// The filter list leaves out the bool Flag column and the hidden Note column.
				Assert.Equal(new object[] { "Code", "Descr", "Qty" }, new System.Collections.ArrayList(cb.Items).ToArray());
				// Index 1 chooses Descr as the column to search.
				cb.SelectedIndex = 1;
				// B matches beta in the Descr column although the case differs, so B2 becomes
				// active; the next call resumes after it and reaches bravo on C3.
				clsStd.SearchGrid(ref ug, cb, "B");
				Assert.Equal("B2", ug.ActiveRow.Cells["Code"].Value);
				clsStd.SearchGrid(ref ug, cb, "B");
				Assert.Equal("C3", ug.ActiveRow.Cells["Code"].Value);
				// With the extra true argument, a1 finds the row whose Code is A1 even though the
				// chosen column is Descr.
				clsStd.SearchGrid(ref ug, cb, "a1", true);
				Assert.Equal("A1", ug.ActiveRow.Cells["Code"].Value);
			}
		}

		[Fact]
		public void LookupDescriptionAndEnableControl()
		{
			DataTable t = new DataTable();
			t.Columns.Add("Code"); t.Columns.Add("Descr");
			t.Rows.Add("A1", "alpha"); t.Rows.Add("B2", "beta");
			Assert.Equal("beta", clsStd.DispDesc(t, "Code = 'B2'", "Descr"));
			// A filter that matches no row gives an empty string, not null.
			Assert.Equal("", clsStd.DispDesc(t, "Code = 'Z9'", "Descr"));
			// Lookup shows a pick list; Dialogs.Run answers it by picking B2, which Lookup then
			// returns.
			Dialogs.Run(() => Assert.Equal("B2", clsStd.Lookup("Code", t, "Code = 'B2'", "Code,Descr", "Code,Description", "60,120", "")), picks: new[] { "B2" });
			Panel p = new Panel();
			p.Controls.Add(new TextBox()); p.Controls.Add(new Button());
			// Every child control of the panel is disabled, the text box and the button alike.
			clsStd.EnableControl(false, ref p);
			Assert.False(p.Controls[0].Enabled || p.Controls[1].Enabled);
		}

		[Fact]
		public void AutoNumberCountsPerPrefixAndDate()
		{
			StorageSql sql = new StorageSql();
			// The number is the prefix, then the date, then a counter padded to 4 digits.
			Assert.Equal("JB202601010001", clsStd.GetAutoNo(sql, "JB", "20260101", "1", 4));
			Assert.Equal("JB202601010002", clsStd.GetAutoNo(sql, "JB", "20260101", "1", 4));
			// Each prefix and date has its own counter, so a new date starts again at 0001, and
			// returning to the first date carries on at 0003.
			Assert.Equal("JB202601020001", clsStd.GetAutoNo(sql, "JB", "20260102", "1", 4));
			Assert.Equal("JB202601010003", clsStd.GetAutoNo(sql, "JB", "20260101", "1", 4));
			// Passing 2 instead of 1 as the fourth argument still continues the counter of that
			// prefix and date, giving 0002.
			Assert.Equal("JB202601020002", clsStd.GetAutoNo(sql, "JB", "20260102", "2", 4));
			object[] rec = new object[0];
			Assert.True(clsStd.GetRowObj("JobNo", "where Prefix = 'JB' and apply_date = '20260102'", sql.GetConnection, ref rec));
			Assert.Equal(1, Convert.ToInt32(rec[2]));
			// A table that does not exist gives false; it runs under Dialogs.Run so any message
			// box raised is answered.
			Dialogs.Run(() => Assert.False(clsStd.GetRowObj("NoSuchTable", "", sql.GetConnection, ref rec)));
			// four users asking at once: a number whose counter is not saved is not given out, so none is given twice
			var nos = new System.Collections.Concurrent.ConcurrentBag<string>();
			// Each thread makes its own StorageSql, so no connection is shared between threads; 4
			// threads ask 40 times each, 160 calls in all.
			var users = Enumerable.Range(0, 4).Select(u => new System.Threading.Thread(() => { StorageSql mine = new StorageSql(); for (int i = 0; i < 40; i++) nos.Add(clsStd.GetAutoNo(mine, "RC", "20260101", "1", 4)); })).ToList();
			users.ForEach(t => t.Start()); users.ForEach(t => t.Join());
			// An empty string means no number was given, so only the non-empty numbers must be
			// unique.
			Assert.Equal(nos.Count(n => n != ""), nos.Where(n => n != "").Distinct().Count());
		}

		[Fact]
		public void OpenMdiLayersShowOnceUnderTheirParent()
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				Form a = new Form { Name = "frmA" }, a2 = new Form { Name = "frmA" }, b = new Form { Name = "frmB" };
				clsStd.OpenMDILayer1(main, ref a);
				// A second form with the same Name is not opened: the reference is set to null and
				// main keeps a single frmA.
				clsStd.OpenMDILayer1(main, ref a2);
				Assert.Same(main, a.MdiParent);
				Assert.Null(a2);
				// OpenMDILayer2 puts b under a's parent, main, not under a, so main ends with two
				// children, a and b.
				clsStd.OpenMDILayer2(a, ref b);
				Assert.Same(main, b.MdiParent);
				Assert.Equal(2, main.MdiChildren.Length);
				Form x = new Form { Name = "frmX", IsMdiContainer = true }, y = new Form { Name = "frmY" }, c = new Form { Name = "frmC" };
				clsStd.OpenMDILayer1(main, ref x);
				clsStd.OpenMDILayer1(x, ref y);
				// As Layer1 places y under x, OpenMDILayer3 goes up two levels from y, past x to
				// main, and puts c there.
				clsStd.OpenMDILayer3(y, ref c);
				Assert.Same(main, c.MdiParent);
			}
		}

		[Fact]
		public void StevedoringHoursAndTonnesPerHour()
		{
			// A 12-hour timestamp becomes 24-hour HH:mm: 12:15 AM gives 00:15 and 1:05 PM gives
			// 13:05.
			Assert.Equal("00:15", clsLCBFunc.ChangeTime("1/1/2026 12:15:00 AM"));
			Assert.Equal("13:05", clsLCBFunc.ChangeTime("1/1/2026 1:05:00 PM"));
			// Durations come back as hours.minutes, not as fractions of an hour: 20 minutes gives
			// 0.20, and 08:00 to 09:30 on the next day gives 25 hours 30 minutes, so 25.30.
			Assert.Equal(0.20, clsLCBFunc.GetDelay("01/Jan/2026", "08:50", "01/Jan/2026", "09:10"), 6);
			Assert.Equal(25.30, clsLCBFunc.GetDelay("01/Jan/2026", "08:00", "02/Jan/2026", "09:30"), 6);
			// 8:00 to 9:30 on the same day gives 1.30 in the same hours.minutes form.
			Assert.Equal(1.30, clsLCBFunc.GetWorkHours("01/Jan/2026", "1/1/2026 8:00:00 AM", "01/Jan/2026", "1/1/2026 9:30:00 AM"), 6);
			// The gross rate divides the tonnage by true hours: 30 over 1.5 gives 20, not 30 over
			// 1.30.
			Assert.Equal(20, clsLCBFunc.GetTPHGross("01/Jan/2026", "1/1/2026 8:00:00 AM", "01/Jan/2026", "1/1/2026 9:30:00 AM", 30), 6);
			// The expected 10 matches 30 divided by the sum of 2.5 and 0.5.
			Assert.Equal(10, clsLCBFunc.GetTPHNet(2.5, 30, 0.5), 6);
		}

		[Fact]
		public void CachedReportsCreateTheirReports()
		{
			// Each cached wrapper's CreateReport returns an instance of its report class.
			Assert.IsType<rptTHC>(new CachedrptTHC().CreateReport());
			Assert.IsType<rptStorageVoucher>(new CachedrptStorageVoucher().CreateReport());
		}
	}
}
