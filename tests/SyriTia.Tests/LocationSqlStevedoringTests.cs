/*
 * Exercises the stevedoring data calls of LocationSql against SQL Server. Each test seeds rows
 * with Exec or Job, opens a table through an Open method, adds or changes rows with Add, writes
 * them through the matching Update method and reads them back through another Open call. Seeded
 * SQL writes "#" where Exec puts the test's own number, so each test's rows have keys of their
 * own. Open calls fill dsUser, dsMaster, dsVessel, dOuturn or, for listings, the static
 * MainForm.myDs, and child rows are reached through the relations Rel1 and Rel2. The calls report
 * success as a bool, and GetErrorMsg is passed as the assertion message to show the reason when
 * one fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.ContainerCY;
using Xunit;

namespace SyriTia.Tests
{
	// The stevedoring calls of LocationSql (issue 14); each test has its own keys, "#" in the SQL stands for them.
	[Collection("SqlServer")]
	public class LocationSqlStevedoringTests
	{
		/// <summary>
		/// One fixed day for every date column, so stored and expected values do not depend on the
		/// clock.
		/// </summary>
		private static readonly DateTime Day = new DateTime(2026, 1, 2);

		private static void Exec(string id, params string[] sqls)
		{
			// All statements run in the order given on one connection, each "#" replaced by id;
			// with id "" the statements run as written.
			SqlConnection c = new LocationSql().GetConnection;
			foreach (string s in sqls) new SqlCommand(s.Replace("#", id), c).ExecuteNonQuery();
		}

		// An open (or closed) vessel job: profile, vessel, SCN, and a gang booking B# with request R#.
		private static void Job(string id, int closed = 0)
		{
			// Job("11"), for example, seeds SCN S11, internal SCN I11, vessel V11 named Ship 11,
			// and trader T11 named Trader 11, flagged as stevedore, sa and tally clerk. It also
			// seeds booking B11 with request R11 for shift 1. closed goes into the SQL as a
			// number.
			Exec(id, "INSERT INTO Stv_vsl_job_profile (scn_no, internal_scn, vsl_id, vsl_name, closed) VALUES ('S#', 'I#', 'V#', 'Ship #', " + closed + ")",
				"INSERT INTO KPCeGateway.dbo.MASTER_VESSEL (vsl_id, vsl_name, vsl_type) VALUES ('V#', 'Ship #', 'V')",
				"INSERT INTO KPCeGateway.dbo.master_scn (internal_scn, scn_no, vsl_id, ship_type) VALUES ('I#', 'S#', 'V#', '02')",
				"INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, stevedore, sa, tally_clerk) VALUES ('T#', 'Trader #', 1, 1, 1)",
				"INSERT INTO book_gang_hdr (book_No, internal_scn, scn_no, vsl_id) VALUES ('B#', 'I#', 'S#', 'V#')",
				"INSERT INTO book_gang_itm (book_No, request_no, oprt_type, gang_co, shift, required_on, internal_scn, scn_no) VALUES ('B#', 'R#', 'L', 'T#', '1', '2026-01-02', 'I#', 'S#')");
		}

		// Adds a row of column/value pairs to t.
		private static DataRow Add(DataTable t, params object[] cv)
		{
			DataRow r = t.NewRow();
			// Arguments come in column, value pairs, and an odd count throws on the missing value.
			// The row is returned so a test can change or delete it and update again.
			for (int i = 0; i < cv.Length; i += 2) r[(string)cv[i]] = cv[i + 1];
			t.Rows.Add(r);
			return r;
		}

		[Fact]
		public void VesselJobAndShiftJobsSaveAndShowOnSecurityList()
		{
			LocationSql sql = new LocationSql();
			// Vessel V12 and worker W12 exist before the job and shift job refer to them.
			Exec("12", "INSERT INTO KPCeGateway.dbo.MASTER_VESSEL (vsl_id, vsl_type) VALUES ('V#', 'V')", "INSERT INTO WorkersInformation (workID, name) VALUES ('W#', 'Ali')");
			Assert.True(sql.OpenStvVslJob("WHERE scn_no = 'S12'"));
			DataRow j = Add(sql.dsMaster.Tables["VslJob"], "scn_no", "S12", "internal_scn", "I12", "vsl_id", "V12", "closed", false);
			// The error text is the assertion message, so a failure shows the database's reason.
			Assert.True(sql.UpdateVslJob(), sql.GetErrorMsg);
			j["closed"] = true;
			// The row was accepted by the first update, so changing closed makes this update
			// change the stored row; the conventional vessel query reads the change back.
			Assert.True(sql.UpdateVslJob(), sql.GetErrorMsg);
			Assert.True(sql.OpenStvConventionalVslJob("WHERE v.scn_no = 'S12'"));
			Assert.True((bool)sql.dsMaster.Tables["VslJob"].Rows[0]["closed"]);
			Assert.True(sql.OpenStvShiftJob("scn_no = 'S12'"));
			Add(sql.dsMaster.Tables["ShiftJob"], "scn_no", "S12", "internal_scn", "I12", "to_date", Day, "vsl_id", "V12", "shift", "1", "work_id", "W12", "closed", false);
			Assert.True(sql.UpdateDailyShiftJob(), sql.GetErrorMsg);
			// The checklist lands in the static MainForm.myDs as Band0 rows, with children through
			// Rel1 and grandchildren through Rel2; the grandchildren hold the worker's name.
			Assert.True(sql.OpenSecurityChkLst(" AND g.scn_no = 'S12'"), sql.GetErrorMsg);
			Assert.Equal("Ali", MainForm.myDs.Tables["Band0"].Rows[0].GetChildRows("Rel1")[0].GetChildRows("Rel2")[0]["name"]);
		}

		[Fact]
		public void GangBookingSavesAndItsShiftReachesTheRequestTables()
		{
			Job("11");
			// Job's own booking rows for B11 are removed so this test can insert them through the
			// adapters. LKK header K11 is added on request R11 at shift 1.
			Exec("11", "DELETE FROM book_gang_itm WHERE book_No = 'B#'", "DELETE FROM book_gang_hdr WHERE book_No = 'B#'",
				"INSERT INTO Stv_LKK_hdr (lkk_no, scn_no, internal_scn, shift, vsl_id, request_no) VALUES ('K#', 'S#', 'I#', '1', 'V#', 'R#')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenStvNewBook("WHERE book_No = 'B11'"));
			Add(sql.dsUser.Tables["book_gang_hdr"], "book_No", "B11", "internal_scn", "I11", "scn_no", "S11", "vsl_id", "V11", "sa", "T11");
			// The header is saved before its item, which names the same book number.
			Assert.True(sql.UpdateDBBooking("book_gang_hdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenStvNewBookItem("WHERE bgi.book_no = 'B11'"), sql.GetErrorMsg);
			DataRow r = Add(sql.dsUser.Tables["book_gang_itm"], "book_no", "B11", "request_no", "R11", "oprt_type", "L", "gang_co", "T11", "shift", "1", "required_on", Day, "internal_scn", "I11", "scn_no", "S11");
			Assert.True(sql.UpdateDBBooking("book_gang_itm"), sql.GetErrorMsg);
			r["shift"] = "2";
			// Moving the booking item to shift 2 is carried over to LKK header K11 of the same
			// request, as the next assertion shows.
			Assert.True(sql.UpdateDBBooking("book_gang_itm"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKHdr("WHERE lkk_no = 'K11'"));
			Assert.Equal("2", sql.dsUser.Tables["LKKHdr"].Rows[0]["shift"]);
			Assert.True(sql.OpenStvNewBookListing("WHERE g.book_No = 'B11'", ""), sql.ErrMsg);
			// The booking listing goes to MainForm.myDs, while the by-profile view below goes to
			// dsUser.
			Assert.Equal("Trader 11", MainForm.myDs.Tables["Band0"].Rows[0].GetChildRows("Rel1")[0]["gang_name"]);
			Assert.True(sql.OpenStvBookByVslProfile("", "p.internal_scn = 'I11'"), sql.GetErrorMsg);
			// The sa saved on the booking header comes back as T11.
			Assert.Equal("T11", sql.dsUser.Tables["Band0"].Rows[0].GetChildRows("Rel1")[0]["sa"]);
		}

		[Fact]
		public void DailyGangListHangsOnItsRequestAndKeepsFinalizedLists()
		{
			Job("13");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenDailyGang("WHERE DailyListID = 'D13'"));
			DataRow d = Add(sql.dsUser.Tables["DailyGang_LIST"], "DailyListID", "D13", "request_no", "R13", "internal_scn", "I13", "vsl_id", "V13", "finalize", false);
			// The list is saved unfinalized, before its item is added.
			Assert.True(sql.UpdateDBDailyGang("DailyGang_LIST"), sql.GetErrorMsg);
			Assert.True(sql.OpenDailyGangItem("WHERE DailyListID = 'D13'"));
			Add(sql.dsUser.Tables["DailyGanglist_ITEM"], "DailyListID", "D13", "WorkID", "W13", "request_no", "R13", "Name", "Abu");
			Assert.True(sql.UpdateDBDailyGang("DailyGanglist_ITEM"), sql.GetErrorMsg);
			d["finalize"] = true;
			// The saved list is now marked final.
			Assert.True(sql.UpdateDBDailyGang("DailyGang_LIST"), sql.GetErrorMsg);
			d.Delete();
			// Once the list is final, deleting it makes the update return false, and the reads
			// below still find it with its item.
			Assert.False(sql.UpdateDBDailyGang("DailyGang_LIST"));
			Assert.True(sql.OpenDailyGangByVslProfile("c.internal_scn = 'I13'"), sql.GetErrorMsg);
			DataRow req = sql.dsUser.Tables["VslProfile"].Rows[0].GetChildRows("Rel1")[0];
			// Exactly one gang list hangs on request R13 of the job.
			Assert.Equal(1, Convert.ToInt32(req["GangListCount"]));
			Assert.Equal("Abu", req.GetChildRows("Rel2")[0]["Name"]);
			Assert.True(sql.OpenDailyGangList2("WHERE DailyListID = 'D13'"));
			Assert.Single(MainForm.myDs.Tables["Band0"].Rows[0].GetChildRows("Rel1"));
			Assert.True(sql.OpenDailyGangByVslProfileBak("WHERE D.DailyListID = 'D13'"), sql.GetErrorMsg);
			Assert.Single(sql.dsUser.Tables["GangHdr"].Rows[0].GetChildRows("Rel2"));
		}

		[Fact]
		public void MasterGangListAndItemsSave()
		{
			// Seeds stevedore T14 and staff category Q4 of type STV; the item query returns Q4's
			// description.
			Exec("14", "INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, stevedore) VALUES ('T#', 'Stevedore #', 1)",
				"INSERT INTO KPCREFTABLE.dbo.port_gen_table (type, code, descr) VALUES ('STV', 'Q4', 'Crane driver')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenMasterGangListFilter("WHERE m.code = 'MG14'"));
			DataRow m = Add(sql.dsMaster.Tables["MasterGanglist"], "code", "MG14", "Stevedore", "T14", "license", "L1");
			// The second update changes the license of the row the first one inserted.
			Assert.True(sql.UpdateDataMaster("MasterGanglist"), sql.GetErrorMsg);
			m["license"] = "L2";
			Assert.True(sql.UpdateDataMaster("MasterGanglist"), sql.GetErrorMsg);
			Assert.True(sql.OpenMasterGangFilter("WHERE code = 'MG14'"));
			Add(sql.dsUser.Tables["MasterGanglistItem"], "code", "MG14", "Stevedore", "T14", "WorkID", "W14", "name", "Ah Kow", "Category", "Q4");
			Assert.True(sql.UpdateDataMasterItem("MasterGanglistItem"), sql.GetErrorMsg);
			// A second LocationSql reads what the first saved, so the assertions see the database
			// rather than the first object's tables.
			LocationSql other = new LocationSql();
			Assert.True(other.OpenMasterGang("WHERE a.code = 'MG14'"), other.GetErrorMsg);
			Assert.Equal("Crane driver", other.dsUser.Tables["MasterGanglistItem"].Rows[0]["descr"]);
			Assert.True(other.OpenMasterGangList(" WHERE MasterGanglist.Code = 'MG14'"), other.GetErrorMsg);
			Assert.True(other.OpenMasterGangListFilter("WHERE m.code = 'MG14'"));
			Assert.Equal("L2", other.dsMaster.Tables["MasterGanglist"].Rows[0]["license"]);
			// StevedoreName comes from the trader profile seeded above.
			Assert.Equal("Stevedore 14", other.dsUser.Tables["MasterGang_LIST"].Rows[0]["StevedoreName"]);
		}

		[Fact]
		public void CargoGearListItemsAndQuantitiesSaveAsATree()
		{
			LocationSql sql = new LocationSql();
			// Three levels are saved in turn: list CG15, item Sling of that list, and quantity
			// Wire of that item. Each level is saved before the next is opened.
			Assert.True(sql.OpenDailyCargoGearsList("WHERE ListNo = 'CG15'"));
			Add(sql.dsUser.Tables["CargoGears_LIST"], "ListNo", "CG15", "Stevedore", "T15");
			Assert.True(sql.UpdateDBCargoGears("CargoGears_LIST"), sql.GetErrorMsg);
			Assert.True(sql.OpenDailyCargoGearsItem("WHERE ListNo = 'CG15'"));
			Add(sql.dsUser.Tables["CargoGears_ITEM"], "Item", "Sling", "ListNo", "CG15");
			Assert.True(sql.UpdateDBCargoGears("CargoGears_ITEM"), sql.GetErrorMsg);
			Assert.True(sql.OpenDailyCargoGearsQuantity("WHERE ListNo = 'CG15'"));
			Add(sql.dsUser.Tables["CargoGears_QUANTITY"], "ListParticular", "Wire", "ListNo", "CG15", "ListItem", "Sling", "Quantity", "2");
			Assert.True(sql.UpdateDBCargoGears("CargoGears_QUANTITY"), sql.GetErrorMsg);
			// The first condition matches no code and the second picks the list; the quantity
			// hangs on the item through Rel1.
			Assert.True(sql.OpenDailyCargoGearsInfo("WHERE code = 'none'", "WHERE ListNo = 'CG15'"));
			Assert.Equal("2", sql.dsUser.Tables["CARGOGEARS_ITEM"].Rows[0].GetChildRows("Rel1")[0]["Quantity"]);
			Assert.True(sql.OpenDailyCargoGears("WHERE ListNo = 'CG15'"));
			// The whole tree lands in MainForm.myDs: list, then item through Rel1, then quantity
			// through Rel2.
			Assert.Equal("Wire", MainForm.myDs.Tables["Band0"].Rows[0].GetChildRows("Rel1")[0].GetChildRows("Rel2")[0]["ListParticular"]);
		}

		[Fact]
		public void DailyCargoGearHangsOnItsVesselJob()
		{
			Job("16");
			// Equipment class F6 of type EQP supplies the item's e_Name.
			Exec("16", "INSERT INTO KPCREFTABLE.dbo.port_gen_table (type, code, descr) VALUES ('EQP', 'F6', 'Forklift')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenStvDailyCargoGearHdr("WHERE dg_no = 'DG16'"));
			Add(sql.dsUser.Tables["CargoGearHdr"], "dg_no", "DG16", "request_no", "R16", "internal_scn", "I16", "scn_no", "S16", "stevedore", "T16");
			Assert.True(sql.UpdateDailyCargoGear("CargoGearHdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenStvDailyCargoGearItm("WHERE dg_no = 'DG16'"));
			Add(sql.dsUser.Tables["CargoGearItm"], "dg_no", "DG16", "equipment_class", "F6", "particulars", "P", "EquipmentCode", "E", "id_chasis", "X", "request_no", "R16");
			Assert.True(sql.UpdateDailyCargoGear("CargoGearItm"), sql.GetErrorMsg);
			// The header hangs on request R16 of the job's profile, and the item hangs on the
			// header.
			Assert.True(sql.OpenStvCargoGearByVslProfile("", "c.internal_scn = 'I16'", ""), sql.GetErrorMsg);
			DataRow req = sql.dsUser.Tables["VslProfile"].Rows[0].GetChildRows("Rel1")[0];
			Assert.Equal("DG16", req["dg_no"]);
			Assert.Equal("Forklift", req.GetChildRows("Rel2")[0]["e_Name"]);
			Assert.True(sql.OpenStvDailyCargoGear("dg_no = 'DG16'", "C.dg_no = 'DG16'"), sql.GetErrorMsg);
			// S_Name is the trader name of stevedore T16 seeded by Job.
			Assert.Equal("Trader 16", sql.dsUser.Tables["CargoGearHdr"].Rows[0]["S_Name"]);
		}

		[Fact]
		public void EquipmentListsAndItemsSaveOwnAndBrineno()
		{
			// Tariff TC17 stands for tariff code T17 with rate 5. Condition G17 is stored both
			// locally and in port_gen_table as type EQD.
			Exec("17", "INSERT INTO KPCREFTABLE.dbo.ref_tariff_code (code, tariff_code, descr, rate) VALUES ('TC#', 'T#', 'Crane hire', 5)",
				"INSERT INTO EquipmentCondition (Code, Description) VALUES ('G#', 'Good')", "INSERT INTO EquipmentClass (Code, Description) VALUES ('Q7', 'Forklift')",
				"INSERT INTO KPCREFTABLE.dbo.port_gen_table (type, code, descr) VALUES ('EQD', 'G#', 'Good')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenEquipmentList("WHERE e.code = 'EL17'"));
			Add(sql.dsUser.Tables["EquipmentList"], "code", "EL17", "Stevedore", "T17");
			Assert.True(sql.UpdateDBEquipment("EquipmentList"), sql.GetErrorMsg);
			Assert.True(sql.OpenEquipmentItem("WHERE code = 'EL17'"));
			Add(sql.dsUser.Tables["EquipmentListItem"], "code", "EL17", "particulars", "P", "Class", "Q7", "ID_Chasis", "X", "tariff_code", "TC17");
			// A second item without a tariff code is saved and then deleted through the same call.
			DataRow other = Add(sql.dsUser.Tables["EquipmentListItem"], "code", "EL17", "particulars", "P2", "Class", "Q7", "ID_Chasis", "X2");
			Assert.True(sql.UpdateDBEquipment("EquipmentListItem"), sql.GetErrorMsg);
			other.Delete();
			Assert.True(sql.UpdateDBEquipment("EquipmentListItem"), sql.GetErrorMsg);
			Assert.True(sql.OpenEquipmentItem2("eq.code = 'EL17'"));
			Assert.Single(sql.dsUser.Tables["EquipmentListItem"].Rows);
			// tariff shows T17, the tariff code behind TC17, rather than TC17 itself.
			Assert.Equal("T17", sql.dsUser.Tables["EquipmentListItem"].Rows[0]["tariff"]);
			Assert.True(sql.OpenBRINENOEquipmentItem("WHERE k.Class = 'B7'"));
			Add(sql.dsUser.Tables["BRINENOEquipmentListItem"], "particulars", "P", "Class", "B7", "ID_Chasis", "X", "tariff_code", "TC17");
			Assert.True(sql.UpdateDBEquipment("BRINENOEquipmentListItem"), sql.GetErrorMsg);
			Assert.True(sql.OpenRefBRINENOEquipmentItem());
			// The BRINENO item's rate 5 comes through its tariff code TC17.
			Assert.Equal(5.0, Convert.ToDouble(sql.dsUser.Tables["RefBRINENOEquipmentListItem"].Select("Class = 'B7'")[0]["rate"]));
			// The && chain stops at the first call that returns false.
			Assert.True(sql.OpenEquipmentCondition("WHERE Code = 'G17'") && sql.OpenEquipmentClass("WHERE Code = 'Q7'") && sql.OpenRefEquipmentCondition());
			Assert.Equal("Forklift", sql.dsUser.Tables["EquipmentClass"].Rows[0]["Description"]);
			Assert.Single(sql.dsUser.Tables["EquipmentCondition"].Select("code = 'G17'"));
		}

		[Fact]
		public void WorkersPortCodesAndDelayCodesSaveInTheirDatabases()
		{
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenWorkerInfo("WHERE workID = 'W18'"));
			Add(sql.dsUser.Tables["WorkersInformation"], "workID", "W18", "name", "Siti");
			// Workers, port codes and delay codes all save through UpdateDBStaff, each given its
			// own table name.
			Assert.True(sql.UpdateDBStaff("WorkersInformation"), sql.GetErrorMsg);
			Assert.True(sql.OpenPortGenTable("WHERE code = 'X18'"));
			Add(sql.dsUser.Tables["PortGenTable"], "type", "STV", "code", "X18", "descr", "Tallyman");
			Assert.True(sql.UpdateDBStaff("PortGenTable"), sql.GetErrorMsg);
			Assert.True(sql.OpenRefDelayCode2("WHERE code = 'DL18'"));
			Add(sql.dsUser.Tables["DelayCode"], "code", "DL18", "descr", "Rain", "delayCharge", true);
			Assert.True(sql.UpdateDBStaff("DelayCode"), sql.GetErrorMsg);
			// After the three saves, the connection is back on SYRITIA.
			Assert.Equal("SYRITIA", sql.GetConnection.Database);
			Assert.True(sql.OpenRefWorkerInfo() && sql.OpenRefStaffCategory() && sql.OpenRefDelayCode());
			Assert.Single(sql.dsUser.Tables["WorkersInformation"].Select("workID = 'W18'"));
			// The STV port code X18 saved above shows up as a staff category.
			Assert.Single(sql.dsUser.Tables["StaffCategory"].Select("code = 'X18'"));
			Assert.Equal("Rain", sql.dsUser.Tables["DelayCode"].Select("code = 'DL18'")[0]["descr"]);
		}

		[Fact]
		public void StevedoresAndStaffOfAVesselJob()
		{
			Job("19");
			// Master gang list MG19 and equipment list EL19 both belong to stevedore T19, the
			// trader that Job seeded.
			Exec("19", "INSERT INTO MasterGanglist (code, Stevedore) VALUES ('MG#', 'T#')", "INSERT INTO EquipmentList (code, Stevedore) VALUES ('EL#', 'T#')",
				"INSERT INTO Stevedor (code, name) VALUES ('T#', 'Stevedore #')", "INSERT INTO Stv_staff_profile (staff_id, name) VALUES ('ST#', 'Staff')");
			LocationSql sql = new LocationSql();
			// Looked up by internal SCN I19, the master gang list code comes back in the Stevedor
			// table.
			Assert.True(sql.OpenStevByMasterGang("I19"));
			Assert.Equal("MG19", sql.dsUser.Tables["Stevedor"].Rows[0]["code"]);
			Assert.True(sql.OpenStevByMasterEquipment("I19"));
			Assert.Equal("EL19", sql.dsUser.Tables["Stevedor"].Rows[0]["code"]);
			Assert.True(sql.OpenRefStevedoreByMasterGang() && sql.OpenStevedoreInfo("WHERE code = 'T19'"));
			Assert.Equal("Stevedore 19", sql.dsUser.Tables["Stevedor"].Rows[0]["name"]);
			// The staff query is filtered by user id, and the profile query with an empty
			// condition is expected to include ST19.
			Assert.True(sql.OpenStvStaff("userid = 'ADMIN'") && sql.OpenStvStaffProfile(""));
			Assert.Equal("Administrator", sql.dsUser.Tables["StvStaff"].Rows[0]["username"]);
			Assert.Single(sql.dsUser.Tables["StaffProfile"].Select("staff_id = 'ST19'"));
		}

		[Fact]
		public void LkkSheetOfTheFirstSchemaSavesHatchTimesAndCargo()
		{
			LocationSql sql = new LocationSql();
			// The first LKK schema keeps header, hatch header, hatch times and hatch cargo in
			// separate tables, saved one after another.
			Assert.True(sql.OpenLKKHeader("WHERE LKKNo = 'L20'"));
			Add(sql.dsUser.Tables["LKK_Hdr"], "LKKNo", "L20", "vsl_name", "Ship 20", "Total_Tonnage", 100.0);
			Assert.True(sql.UpdateDataWorkProgress("LKK_Hdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKHatchHeader("WHERE LKKNo = 'L20'"));
			Add(sql.dsUser.Tables["LKK_Hatch_Hdr"], "LKKNo", "L20", "HatchNo", "1", "Type", "L", "Shift", "1", "Tonnage", 40.0);
			Assert.True(sql.UpdateDataWorkProgress("LKK_Hatch_Hdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKHatchTime("WHERE LKKNo = 'L20'"));
			Add(sql.dsUser.Tables["LKK_Hatch_Time"], "LKKNo", "L20", "Petak", "1", "Time", Day);
			Assert.True(sql.UpdateDataWorkProgress("LKK_Hatch_Time"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKHatchCargo("WHERE LKKNo = 'L20'"));
			Add(sql.dsUser.Tables["LKK_Hatch_Cargo"], "LKKNo", "L20", "Hatch", "1", "Time", Day, "TimeDesc", "AM", "Cargo", "Rice");
			Assert.True(sql.UpdateDataWorkProgress("LKK_Hatch_Cargo"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKHatch_List("WHERE LKKNo = 'L20'"));
			Assert.Equal("Rice", MainForm.myDs.Tables["Band0"].Rows[0].GetChildRows("Rel1")[0].GetChildRows("Rel2")[0]["Cargo"]);
			DataSet ds = null;
			// ds starts as null and is filled by this overload.
			Assert.True(sql.OpenLKK_List("WHERE LKK_Hdr.LKKNo = 'L20'", ref ds));
			Assert.Single(ds.Tables["Band0"].Rows[0].GetChildRows("Rel1"));
			Assert.True(sql.OpenDailyReportLKK("WHERE a.LKKNo = 'L20'"));
			// sum_tonnage is 40, the hatch tonnage, not the header's Total_Tonnage of 100.
			Assert.Equal(40.0, Convert.ToDouble(sql.dsUser.Tables["LKK_DailyReport"].Rows[0]["sum_tonnage"]));
			// Sheet M20 adds a hatch tonnage of 9, but the report filtered to L20 still sums only
			// 40.
			Exec("20", "INSERT INTO LKK_Hdr (LKKNo, vsl_name) VALUES ('M#', 'Ship #')", "INSERT INTO LKK_Hatch_Hdr (LKKNo, HatchNo, Type, Shift, Tonnage) VALUES ('M#', '1', 'L', '1', 9)");
			Assert.True(sql.OpenLKKReporting("WHERE LKKNo = 'L20'"), sql.GetErrorMsg);
			Assert.Equal(40.0, Convert.ToDouble(sql.dsUser.Tables["Band0,Band1,Band22"].Rows[0]["sum_tonnage"]));
		}

		[Fact]
		public void LkkSheetHangsOnItsVesselJob()
		{
			Job("21");
			LocationSql sql = new LocationSql();
			// The second LKK schema hangs on the vessel job: header K21 on request R21, the hatch
			// on the header and the hatch item on the hatch.
			Assert.True(sql.OpenLKKHdr("WHERE lkk_no = 'K21'"));
			Add(sql.dsUser.Tables["LKKHdr"], "lkk_no", "K21", "scn_no", "S21", "internal_scn", "I21", "shift", "1", "vsl_id", "V21", "request_no", "R21");
			Assert.True(sql.UpdateLKK("LKKHdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKHatchHdr("lkk_no = 'K21'"));
			Add(sql.dsUser.Tables["LKKHatchHdr"], "lkk_no", "K21", "hatch_no", "1", "request_no", "R21", "tonnage", 100.0);
			Assert.True(sql.UpdateLKK("LKKHatchHdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKitm("WHERE lkk_no = 'K21'"), sql.GetErrorMsg);
			Add(sql.dsUser.Tables["LKKHatchItm"], "lkk_no", "K21", "hatch_no", "1", "start_time", Day, "delay_code", "RN");
			Assert.True(sql.UpdateLKK("LKKHatchItm"), sql.GetErrorMsg);
			Assert.True(sql.OpenLKKByVslProfile("c.internal_scn = 'I21'"), sql.GetErrorMsg);
			DataRow req = sql.dsUser.Tables["VslProfile"].Rows[0].GetChildRows("Rel1")[0];
			Assert.Equal("K21", req["lkk_no"]);
			Assert.Equal(100.0, Convert.ToDouble(req.GetChildRows("Rel2")[0]["tonnage"]));
			// Tonnage is read by SCN S21 through the LKK header.
			Assert.True(sql.OpenLKKTonnage("WHERE Lkkhdr.scn_no = 'S21'"));
			Assert.Equal(100.0, Convert.ToDouble(sql.dsUser.Tables["LKKHatchTonnage"].Rows[0]["tonnage"]));
			// The one-argument overload fills MainForm.myDs; the two-argument one used above fills
			// the DataSet passed by ref.
			Assert.True(sql.OpenLKK_List("WHERE h.lkk_no = 'K21'"));
			Assert.Single(MainForm.myDs.Tables["Band0"].Rows[0].GetChildRows("Rel1"));
		}

		[Fact]
		public void FinalTonnageFlagCompletesTheScn()
		{
			Job("22");
			// Seeds a hatch with tonnage 50 and stevedore T22; the trader name of T22 comes back
			// as gang_name.
			Exec("22", "INSERT INTO Stv_LKK_hdr (lkk_no, scn_no, internal_scn, shift, vsl_id, request_no) VALUES ('K#', 'S#', 'I#', '1', 'V#', 'R#')",
				"INSERT INTO Stv_LKK_Hatch_hdr (lkk_no, hatch_no, is_load, cargo_code, tonnage, stevedore) VALUES ('K#', '1', 1, 'RC', 50, 'T#')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenLKKByVslProfileForFinalTonnage("c.internal_scn = 'I22'"), sql.GetErrorMsg);
			Assert.Equal("Trader 22", sql.dsUser.Tables["VslProfile"].Rows[0].GetChildRows("Rel1")[0]["gang_name"]);
			Assert.True(sql.OpenFinalTonnage("h.scn_no = 'S22'"));
			Assert.Equal(50.0, Convert.ToDouble(sql.dsUser.Tables["FinalTonnage"].Rows[0]["tonnage"]));
			// The SCN does not count as complete until the final tonnage flag is set.
			Assert.False(sql.CheckCompletedSCNFlag("S22"));
			Assert.True(sql.UpdateFinalTonnageFlag("S22"), sql.GetErrorMsg);
			Assert.True(sql.CheckCompletedSCNFlag("S22"));
		}

		[Fact]
		public void ShiftCargoHangsOnItsVesselJob()
		{
			Job("23");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenShiftCargoHeader("WHERE book_no = 'SC23'"));
			// Shift cargo header SC23 hangs on request R23, and the item added below hangs on the
			// header.
			Add(sql.dsUser.Tables["shift_cargo_hdr"], "book_no", "SC23", "scn_no", "S23", "internal_scn", "I23", "request_no", "R23", "book_date", Day);
			Assert.True(sql.UpdateDBShiftCargo("shift_cargo_hdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenShiftCargoItem("WHERE book_no = 'SC23'"));
			Add(sql.dsUser.Tables["shift_cargo_item"], "book_no", "SC23", "type_of_cargo", "BG", "shift_date", Day, "request_no", "R23", "shift_qnty", 10.0);
			Assert.True(sql.UpdateDBShiftCargo("shift_cargo_item"), sql.GetErrorMsg);
			Assert.True(sql.OpenShiftCargoHdrByVslProfile("c.internal_scn = 'I23'", ""), sql.GetErrorMsg);
			DataRow req = sql.dsUser.Tables["VslProfile"].Rows[0].GetChildRows("Rel1")[0];
			Assert.Equal("SC23", req["book_no"]);
			Assert.Equal(10.0, Convert.ToDouble(req.GetChildRows("Rel2")[0]["shift_qnty"]));
		}

		[Fact]
		public void MachineryLeasingItemCarriesItsEquipmentRate()
		{
			Job("24");
			// BRINENO equipment M24 carries tariff TC24 with rate 7.
			Exec("24", "INSERT INTO BRINENOEquipmentlistItem (particulars, Class, ID_Chasis, tariff_code) VALUES ('P#', 'M#', 'X#', 'TC#')",
				"INSERT INTO KPCREFTABLE.dbo.ref_tariff_code (code, tariff_code, rate) VALUES ('TC#', 'T#', 7)");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenMachineLeasingHeader("WHERE m.book_no = 'ML24'"));
			Add(sql.dsUser.Tables["machinery_hdr"], "book_no", "ML24", "scn_no", "S24", "internal_scn", "I24", "request_no", "R24");
			Assert.True(sql.UpdateDBMachinery("machinery_hdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenMachineLeasingItem("WHERE m.book_no = 'ML24'"), sql.GetErrorMsg);
			// The item names the same equipment, particulars and chassis as that BRINENO row.
			Add(sql.dsUser.Tables["machinery_item"], "book_no", "ML24", "running_no", "1", "request_no", "R24", "equipment", "M24", "particulars", "P24", "ID_Chasis", "X24");
			Assert.True(sql.UpdateDBMachinery("machinery_item"), sql.GetErrorMsg);
			// Reopening reads the rate through the query, since the added row had none.
			Assert.True(sql.OpenMachineLeasingItem("WHERE m.book_no = 'ML24'"));
			Assert.Equal(7.0, Convert.ToDouble(sql.dsUser.Tables["machinery_item"].Rows[0]["rate"]));
			Assert.True(sql.OpenMLeasingHdrByVslProfile("c.internal_scn = 'I24'", ""), sql.GetErrorMsg);
			// The item is reached under the vessel profile through its header, by Rel1 and then
			// Rel2.
			Assert.Equal("P24", sql.dsUser.Tables["VslProfile"].Rows[0].GetChildRows("Rel1")[0].GetChildRows("Rel2")[0]["particulars"]);
		}

		[Fact]
		public void OuturnReportJoinsHeaderAndItems()
		{
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenOuturnHeader("WHERE o.outurn_no = 'O25'"));
			Add(sql.dsUser.Tables["outurn_hdr"], "outurn_no", "O25", "scn_no", "S25", "shift", "1");
			Assert.True(sql.UpdateDBOuturn("outurn_hdr"), sql.GetErrorMsg);
			Assert.True(sql.OpenOuturnItem("WHERE outurn_no = 'O25'"));
			Add(sql.dsUser.Tables["outurn_item"], "outurn_no", "O25", "shift", "1", "date", Day, "hatch_no", "2", "tonne", 30.0);
			Assert.True(sql.UpdateDBOuturn("outurn_item"), sql.GetErrorMsg);
			Assert.True(sql.OpenOuturnReport("WHERE outurn_hdr.outurn_no = 'O25'"), sql.GetErrorMsg);
			// The outurn report is filled into dOuturn, not dsUser.
			Assert.Equal(30.0, Convert.ToDouble(sql.dOuturn.Tables["outurn_report"].Rows[0]["tonne"]));
		}

		[Fact]
		public void VesselBerthAndDriversSave()
		{
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenStvVesselBerth("WHERE s.vsl_id = 'V26'"));
			// The berth goes into dsVessel and is saved from there.
			Add(sql.dsVessel.Tables["stvVesselBerth"], "vsl_id", "V26", "VoyageCode", "VY", "scn_no", "S26", "Stevedore", "T26");
			Assert.True(sql.UpdateDBVesselBerth("stvVesselBerth"), sql.GetErrorMsg);
			Assert.True(sql.OpenStvVesselDriver("WHERE vsl_id = 'V26'"));
			Add(sql.dsUser.Tables["stvVesselDriver"], "vsl_id", "V26", "WorkID", "W26", "Machine1", "FL");
			Assert.True(sql.UpdateDBVesselDriver("stvVesselDriver"), sql.GetErrorMsg);
			Assert.True(sql.OpenDriverShiftItem("WHERE vsl_id = 'V26'") && sql.OpenDriverShiftList("WHERE vsl_id = 'V26'"));
			Assert.Equal("FL", sql.dsUser.Tables["DRIVER_LIST_ITEM"].Rows[0]["Machine1"]);
			// One driver list row exists for V26.
			Assert.Single(sql.dsUser.Tables["DRIVER_LIST"].Rows);
		}

		[Fact]
		public void WorkProgressListRelatesItemsAndDescriptions()
		{
			// Seeds LKK sheet L27 with one item and one description, plus vessel V27 named Ship 27
			// in VesselBerth.
			Exec("27", "INSERT INTO StvLKK (LKKNo, VesselID) VALUES ('L#', 'V#')", "INSERT INTO StvLKKItem (LKKNo, HatchNo) VALUES ('L#', '1')",
				"INSERT INTO StvLKKDesc (LKKNo, Description) VALUES ('L#', 'Rain stop')", "INSERT INTO VesselBerth (VesselID, VesselName) VALUES ('V#', 'Ship #')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenWorkProgress("WHERE LKKNo = 'L27'") && sql.OpenWorkProgressItem("WHERE LKKNo = 'L27'") && sql.OpenWorkProgressDesc("WHERE LKKNo = 'L27'"));
			Assert.Equal("Rain stop", sql.dsUser.Tables["Work_Progress_Desc"].Rows[0]["Description"]);
			Assert.True(sql.OpenWorkProgressList());
			Assert.Single(MainForm.myDs.Tables["Band0"].Select("LKKNo = 'L27'")[0].GetChildRows("Rel1"));
			Assert.True(sql.OpenLKKList("WHERE VesselID = 'V27'") && sql.OpenLKK("WHERE LKKNo = 'L27'"));
			// Name comes from the VesselName of V27 in VesselBerth.
			Assert.Equal("Ship 27", sql.dsMaster.Tables["StvLKK"].Rows[0]["Name"]);
			Assert.Equal("V27", sql.dsMaster.Tables["LKK_LISTING"].Rows[0]["VesselID"]);
		}

		[Fact]
		public void StvVesselProcedureAddsThenUpdatesTheVessel()
		{
			Exec("28", "INSERT INTO KPCREFTABLE.dbo.stvJentera (code, name) VALUES ('J#', 'Crane')",
				"INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, stevedore) VALUES ('T#', 'Stevedore #', 1)");
			LocationSql sql = new LocationSql();
			// The first call adds vessel V28; the second, with noGang1 set to 5 instead of 1,
			// updates it.
			Assert.True(sql.UpdateStvVessel("V28", "Ship", "VY", 1, 2, 3, 4, "J28", "Crane", "P", "Petak", "TC", "Tally", "T28", "Stev"), sql.GetErrorMsg);
			Assert.True(sql.UpdateStvVessel("V28", "Ship", "VY", 5, 2, 3, 4, "J28", "Crane", "P", "Petak", "TC", "Tally", "T28", "Stev"), sql.GetErrorMsg);
			Assert.True(sql.OpenStvVesselFilter("WHERE VesselID = 'V28'"));
			Assert.Equal(5, Convert.ToInt32(sql.dsUser.Tables["StvVsl"].Rows[0]["noGang1"]));
			DataSet dsRef = null;
			// Given the reference and main database names, the call fills dsRef. Rows.Find needs a
			// primary key, so jentera and stevedor are keyed on their codes.
			sql.openAllRefStvVesselTB("KPCREFTABLE", "SYRITIA", ref dsRef);
			Assert.Equal("Crane", dsRef.Tables["jentera"].Rows.Find("J28")["name"]);
			Assert.Equal("Stevedore 28", dsRef.Tables["stevedor"].Rows.Find("T28")["trader_name"]);
		}

		[Fact]
		public void AccessRightTreeHasThreeLevels()
		{
			// Rights 901 to 903 are linked as levels 1, 2 and 3 through parent indexes 91 and 92;
			// the empty id leaves the SQL as written.
			Exec("", "INSERT INTO AccessRight (IndexNo, Name) VALUES (901, 'Stevedoring'), (902, 'Gang'), (903, 'Book gang')",
				"INSERT INTO AccessRightsLv1 (IndexNo, ChildAccessRight) VALUES (91, 901)", "INSERT INTO AccessRightsLv2 (IndexNo, ChildAccessRight, ParentAccessRights) VALUES (92, 902, 91)",
				"INSERT INTO AccessRightsLv3 (IndexNo, ChildAccessRight, ParentAccessRights) VALUES (93, 903, 92)");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenAccessRight());
			DataRow top = sql.dsUser.Tables["Band0"].Select("IndexNo = 91")[0];
			Assert.Equal("Stevedoring", top["Name"]);
			// Band0 rows are level 1, Rel1 leads to level 2 and Rel2 to level 3.
			Assert.Equal("Book gang", top.GetChildRows("Rel1")[0].GetChildRows("Rel2")[0]["ChildAccessRightName3"]);
		}

		[Fact]
		public void SystemParamSavesThroughTheEquipmentCall()
		{
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenParameter("WHERE TYPE = 'PS'"));
			DataRow r = Add(sql.dsUser.Tables["SystemParam"], "TYPE", "PS", "CODE", "E", "DESC", "Electric");
			// SystemParam saves through UpdateDBEquipment, and the second call updates the DESC of
			// the row the first inserted.
			Assert.True(sql.UpdateDBEquipment("SystemParam"), sql.GetErrorMsg);
			r["DESC"] = "Diesel";
			Assert.True(sql.UpdateDBEquipment("SystemParam"), sql.GetErrorMsg);
			Assert.True(sql.OpenParam());
			Assert.Equal("Diesel", sql.dsUser.Tables["SystemParam"].Select("TYPE = 'PS'")[0]["DESC"]);
		}
	}
}
