/*
 * Tests for LocationSql against a live SQL Server database, covering yard slots, container moves
 * and reference-table lookups. Each test seeds rows with raw SQL through Exec or the Yard helper,
 * then calls LocationSql methods. It checks the results either in the DataSets those methods fill
 * (dsUser, dsMaster, ds) or by reading the database back through Cell and InSlot. The tests share
 * one database, so each one uses its own codes (for example YL9, SK9, R7) to keep its rows apart
 * from the others. Tests that change reference tables other tests read delete those rows at the
 * end.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SolvoRio.SyriTia.ContainerCY;
using SolvoRio.SyriTia.SqlClass;
using Xunit;

namespace SyriTia.Tests
{
	// LocationSql's container-yard and reference data groups (issue 13)
	[Collection("SqlServer")]
	public class LocationSqlYardTests
	{
		/// <summary>
		/// Runs a statement on the connection of a fresh LocationSql and ignores the affected-row
		/// count, so seeding shares the connection settings of the code under test.
		/// </summary>
		private static void Exec(string sql)
		{
			new SqlCommand(sql, new LocationSql().GetConnection).ExecuteNonQuery();
		}

		/// <summary>
		/// Reads one scalar through LocationSql.OpenTable into its own DataSet under the name "T"
		/// and fails the test with the class's error message if the query cannot run.
		/// </summary>
		private static object Cell(string sql)
		{
			LocationSql s = new LocationSql();
			Assert.True(s.OpenTable("T", sql, ref s.ds), s.GetErrorMsg);
			// Returns null when no row matches, so Assert.Null means the row is gone. A row whose
			// column is empty still returns a value, for example "".
			return s.ds.Tables["T"].Rows.Count == 0 ? null : s.ds.Tables["T"].Rows[0][0];
		}

		// a yard slot, and the container standing in it (vessel V9, operator OP6)
		private static void Yard(string loc, string cont, string next = "")
		{
			// The block is the first three characters of the location, so "YL9A" gets Block "YL9"
			// and a location shorter than three characters throws. Row, bay and tier are always
			// '1' and the size is always 20.
			Exec("INSERT INTO LocationCY (Block, Row, Bay, Tier, Location, ContainerNo, NextLoc, Size) VALUES ('" + loc.Substring(0, 3) + "', '1', '1', '1', '" + loc + "', '" + cont + "', '" + next + "', 20)");
			// An empty container number leaves the slot free and adds no ContCurrentCY row, which
			// the move tests use as a destination.
			if (cont != "")
				Exec("INSERT INTO ContCurrentCY (containerno, status, operator, contAgent, cylocation, vesselID, BRINENOVslID) VALUES ('" + cont + "', 'F', 'OP6', 'AG', '" + loc + "', 'V9', 'B9')");
		}

		/// <summary>
		/// Returns null when the slot row does not exist and "" when it exists but is empty, so
		/// tests can tell a vacated slot from a missing one.
		/// </summary>
		private static object InSlot(string loc)
		{
			return Cell("SELECT ContainerNo FROM LocationCY WHERE Location = '" + loc + "'");
		}

		/// <summary>
		/// Takes alternating column names and values, so AddRow(t, "code", "TS6", "rate", 7.5) sets
		/// two columns. An odd-length list throws at pairs[i + 1].
		/// </summary>
		private static void AddRow(DataTable t, params object[] pairs)
		{
			DataRow r = t.NewRow();
			// The string cast requires every even-indexed argument to be a column name.
			for (int i = 0; i < pairs.Length; i += 2) r[(string)pairs[i]] = pairs[i + 1];
			t.Rows.Add(r);
		}

		/// <summary>
		/// Lists only the rows whose code ends in R7, sorted ascending by that column and joined
		/// with commas, which gives "FAR7,SAR7" for the SAFA table. Rows from other tests with
		/// other codes do not affect the result.
		/// </summary>
		private static string Codes(DataTable t, string col)
		{
			return string.Join(",", t.Select(col + " LIKE '%R7'", col).Select(r => r[col]));
		}

		[Fact]
		public void TraderMaintenanceSavesAndListsByCategory()
		{
			LocationSql sql = new LocationSql();
			// The filter limits the TRADER table to this test's TR9 codes, so the rows are added
			// to a schema-bearing table without pulling in other traders.
			Assert.True(sql.OpenAgentFilter("WHERE TRADER LIKE 'TR9%'"));
			DataTable t = sql.dsUser.Tables["TRADER"];
			AddRow(t, "TRADER", "TR91", "CATEGORY", "1", "NAME", "Consignor");
			AddRow(t, "TRADER", "TR92", "CATEGORY", "2", "NAME", "Consignee");
			AddRow(t, "TRADER", "TR93", "CATEGORY", "3", "NAME", "Agent");
			// First save inserts all three rows; the second save after the edit and delete sends
			// one update and one delete from the same DataTable.
			Assert.True(sql.updateDBase("TRADER"), sql.GetErrorMsg);
			t.Select("TRADER = 'TR93'")[0]["NAME"] = "Shipping Agent";
			t.Select("TRADER = 'TR91'")[0].Delete();
			Assert.True(sql.updateDBase("TRADER"), sql.GetErrorMsg);
			// The assertions below expect category 2 to be the consignee list, 3 the shipping
			// agent list, and 1 the consignor list, which is empty because TR91 was deleted.
			// OpenAgent then returns the remaining two rows.
			Assert.True(sql.OpenConsignee());
			Assert.Equal("TR92", sql.dsUser.Tables["TRADER"].Select("TRADER LIKE 'TR9%'").Single()["TRADER"]);
			Assert.True(sql.OpenShippingAgent());
			Assert.Equal("Shipping Agent", sql.dsUser.Tables["TRADER"].Select("TRADER LIKE 'TR9%'").Single()["NAME"]);
			Assert.True(sql.OpenConsignor());
			Assert.Empty(sql.dsUser.Tables["TRADER"].Select("TRADER LIKE 'TR9%'"));
			Assert.True(sql.OpenAgent());
			Assert.Equal(2, sql.dsUser.Tables["TRADER"].Select("TRADER LIKE 'TR9%'").Length);
		}

		[Fact]
		public void BoxAndContainerReferenceTablesAreRead()
		{
			// Seeds one row in each reference table with codes unlikely to clash, so Select on the
			// code finds exactly the seeded row.
			Exec("INSERT INTO KPCREFTABLE.dbo.BoxOperator (Code, BoxOperator) VALUES ('OP9', 'Line Nine')");
			Exec("INSERT INTO KPCREFTABLE.dbo.BoxAgent (Code, BoxAgent) VALUES ('AG9', 'Agent Nine')");
			Exec("INSERT INTO KPCREFTABLE.dbo.ContainerStatus (Code, Description) VALUES ('S9', 'Full')");
			Exec("INSERT INTO KPCREFTABLE.dbo.ContainerType (Code, Description) VALUES ('T9', 'Reefer')");
			Exec("INSERT INTO KPCREFTABLE.dbo.BasicSizeE (Code, Description) VALUES ('49', 'Forty-nine')");
			LocationSql sql = new LocationSql();
			// The unfiltered opens load whole tables, so the checks use Single on the seeded code
			// rather than row counts.
			Assert.True(sql.OpenOpr() && sql.OpenContType() && sql.OpenContSize());
			Assert.Single(sql.dsUser.Tables["BoxOperator"].Select("Code = 'OP9'"));
			Assert.Single(sql.dsUser.Tables["ContainerType"].Select("Code = 'T9'"));
			Assert.Single(sql.dsUser.Tables["BasicSizeE"].Select("Code = '49'"));
			// The filtered variants take a full WHERE clause, including the keyword, and here the
			// whole table must be that one row.
			Assert.True(sql.OpenBoxAgent("WHERE Code = 'AG9'"), sql.GetErrorMsg);
			Assert.Equal("Agent Nine", sql.dsUser.Tables["BoxAgent"].Rows.Cast<DataRow>().Single()["BoxAgent"]);
			Assert.True(sql.OpenContSttFilter("WHERE Code = 'S9'"));
			Assert.Equal("Full", sql.dsUser.Tables["ContainerStatus"].Rows.Cast<DataRow>().Single()["Description"]);
			// Reading from the reference database leaves the connection's current database at
			// SYRITIA.
			Assert.Equal("SYRITIA", sql.GetConnection.Database);
		}

		[Fact]
		public void YardLocationsAndYardProfileChecks()
		{
			// YL9A names YL9B as its next location, YL9B is free with no successor, and YL9C holds
			// container YL91.
			Yard("YL9A", "", "YL9B");
			Yard("YL9B", "");
			Yard("YL9C", "YL91");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenLocationCYFilter("WHERE Block = 'YL9'"));
			// The filter returns all three slots of block YL9, whether occupied or not.
			Assert.Equal(3, sql.dsUser.Tables["CYLOCATIONLIST"].Rows.Count);
			Assert.True(sql.OpenLocationList());
			// The assertion expects the unfiltered list to hold only the occupied slot of this
			// block.
			Assert.Equal("YL9C", sql.dsUser.Tables["CYLOCATIONLIST"].Select("Block = 'YL9'").Single()["Location"]);
			// OpenLocation leaves its result in the data reader dr instead of a DataSet, so the
			// reader is read here and closed before the next lookup on the same object.
			sql.OpenLocation("YL9");
			Assert.True(sql.dr.Read());
			sql.dr.Close();
			// YL9Z was never inserted, so it is not a valid location.
			Assert.True(sql.CheckValidLocation("YL9A"));
			Assert.False(sql.CheckValidLocation("YL9Z"));
			// The expectations are as follows. A free slot passes with or without a previous
			// location, and YL9C fails because YL91 stands in it. YL9A to YL9B passes because
			// YL9A's NextLoc is YL9B, while YL9B to YL9C fails because YL9B has no next location.
			Assert.True(sql.CheckProperLocation("YL9A", ""));
			Assert.True(sql.CheckProperLocation("YL9B", "YL9A"));
			Assert.False(sql.CheckProperLocation("YL9C", ""));
			Assert.True(sql.CheckProperAfterLocation("YL9A", "YL9B"));
			Assert.False(sql.CheckProperAfterLocation("YL9B", "YL9C"));
		}

		[Fact]
		public void ContainersInYardAreReadByNumberAndLocation()
		{
			Exec("INSERT INTO KPCREFTABLE.dbo.BoxOperator (Code, BoxOperator) VALUES ('OP6', 'Line Six')");
			// The Container row, the operator name and the berth supply the joined columns that
			// OpenCurrentContainer returns.
			Exec("INSERT INTO Container (ContainerNo, operator, size, type) VALUES ('CY91', 'OP6', '20', 'GP')");
			Exec("INSERT INTO VesselBerth (VesselID, VesselName, BerthNo) VALUES ('V9', 'Vessel Nine', 'W1')");
			Yard("CY9A", "CY91");
			LocationSql sql = new LocationSql();
			// Each container lookup fills dr, and each reader is closed before the next call on
			// the same object.
			Assert.True(sql.OpenContainer("CY91"));
			Assert.Equal("CY9A", sql.dr["cylocation"]);
			sql.dr.Close();
			Assert.True(sql.OpenCurrentContainer("CY91"));
			// BoxOperator and Vessel come through the joins from operator OP6 and vessel V9 set by
			// Yard, not from ContCurrentCY itself.
			Assert.Equal("Line Six", sql.dr["BoxOperator"]);
			Assert.Equal("Vessel Nine", sql.dr["Vessel"]);
			sql.dr.Close();
			Assert.True(sql.OpenCurrentContainerByLocation("CY9A"));
			Assert.Equal("20", sql.dr["Size"]);
			sql.dr.Close();
			// An unknown container returns false rather than an empty reader.
			Assert.False(sql.OpenContainer("NONE9"));
			Assert.True(sql.OpenContCurrentCYFilter("WHERE ContainerNo = 'CY91'"));
			Assert.Equal("CY9A", sql.dsUser.Tables["CONTINYARD"].Rows[0]["CYLocation"]);
			Assert.True(sql.OpenContainerInYard());
			Assert.Single(sql.dsUser.Tables["CONTINYARD"].Select("containerno = 'CY91'"));
		}

		[Fact]
		public void VesselBerthActivitiesAndContainerListings()
		{
			// The berth row carries VesselName, which OpenVesselBerthFilter returns under the
			// column Name.
			Exec("INSERT INTO VesselBerth (VesselID, VoyageCode, SCNNo, VesselName) VALUES ('VL9', 'VOY9', 'SCNL9', 'Vessel L')");
			Exec("INSERT INTO Container (ContainerNo, operator, size) VALUES ('CL91', 'OP6', '40')");
			Exec("INSERT INTO ContActivities (ContainerNo, VesselID, Activity) VALUES ('CL91', 'VL9', '01')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenVesselBerthFilter("WHERE VesselID = 'VL9'"));
			Assert.Equal("Vessel L", sql.dsUser.Tables["VESSEL"].Rows[0]["Name"]);
			Assert.True(sql.OpenContActivitiesFilter("WHERE ContainerNo = 'CL91'"));
			Assert.Equal("01", sql.dsUser.Tables["ACTIVITIES"].Rows.Cast<DataRow>().Single()["Activity"]);
			Assert.True(sql.OpenActivityList());
			Assert.Single(sql.dsUser.Tables["ACTIVITIES"].Select("ContainerNo = 'CL91'"));
			// The listing filter qualifies ContainerNo with the Container table name, and one call
			// fills four tables, ContListing1 to ContListing4, each expected to hold exactly one
			// row for CL91.
			Assert.True(sql.OpenContListingFilter("WHERE Container.ContainerNo = 'CL91'"), sql.GetErrorMsg);
			for (int i = 1; i <= 4; i++)
				Assert.Single(sql.dsUser.Tables["ContListing" + i].Rows.Cast<DataRow>());
			Assert.True(sql.OpenContListing());
			Assert.Single(sql.dsUser.Tables["ContListing3"].Select("Activity = '01' AND VesselID = 'VL9'"));
		}

		[Fact]
		public void ImportBookingIsBookedUpdatedAndUnloadedIntoYard()
		{
			Exec("INSERT INTO KPCREFTABLE.dbo.BoxOperator (Code, BoxOperator) VALUES ('OP7', 'Line Seven')");
			Exec("INSERT INTO Container (ContainerNo, operator, size, type) VALUES ('SK91', 'OP7', '20', 'GP')");
			Exec("INSERT INTO VesselBerth (VesselID, SCNNo, VesselName) VALUES ('VK9', 'SCNK9', 'Vessel K')");
			Yard("SK9A", "");
			LocationSql sql = new LocationSql();
			// The arguments run from vessel, booking, agent and container through the flags and
			// strings that follow. The update then changes the importer to "Importer Two" and the
			// numeric value from 10 to 12.
			Assert.True(sql.InsertImportBooking("VK9", "BK9", "SA", "SK91", "F", "AG", "Importer", 10, false, false, false, "", "", "", 0), sql.GetErrorMsg);
			Assert.True(sql.UpdateImportBooking("VK9", "BK9", "SA", "SK91", "F", "AG", "Importer Two", 12, false, true, false, "3", "", "", 0), sql.GetErrorMsg);
			// This call puts SK91 into slot SK9A, which InSlot confirms, and records the seal and
			// activity 01.
			Assert.True(sql.UpdateContainerHisSKI("SK9A", "", 20, "VK9", "BK9", "OP7", "SK91", "F", "AG", 12, false, true, false, "3", "", "", 0, "SEAL9", "01", "SA", "Importer Two"), sql.GetErrorMsg);
			Assert.Equal("SK91", InSlot("SK9A"));
			// The SKI filters refer to the container table by the alias c, so the clause has to
			// use c.Containerno.
			Assert.True(sql.OpenSKIContainerFilter("WHERE c.Containerno = 'SK91'"), sql.GetErrorMsg);
			DataRow r = sql.dsUser.Tables["IMPCONTAINER"].Rows.Cast<DataRow>().Single();
			Assert.Equal("SK9A", r["Location"]);
			Assert.Equal("Importer Two", r["Importer"]);
			// SCN comes from the vessel row VK9 seeded above, not from the booking.
			Assert.Equal("SCNK9", r["SCN"]);
			Assert.True(sql.OpenSKIContainerCheckListFilter("WHERE c.Containerno = 'SK91'"), sql.GetErrorMsg);
			// The check list reports the container as unloaded after UpdateContainerHisSKI.
			Assert.Equal(true, sql.dsUser.Tables["IMPCONTAINERCHK"].Rows[0]["Unloaded"]);
			Assert.True(sql.OpenSKIContainerFilterByvesselID("VK9"), sql.GetErrorMsg);
			Assert.Equal("Line Seven", sql.dsUser.Tables["IMPCONTAINER_BYVESSELID"].Rows[0]["BoxOperator"]);
		}

		[Fact]
		public void StuffingIsRecordedDoneAndDeleted()
		{
			Yard("SF9A", "SF91");
			Yard("SF9B", "");
			LocationSql sql = new LocationSql();
			// This records stuffing for SF91 while it still stands at SF9A. The "STUFF" argument
			// matches the type passed to the listing calls below.
			Assert.True(sql.UpdateStuffBefore("SF9A", "V9", "B9", "OP6", "SF91", "E", "AG", 0, 20, "GEN", "R1", "Con", "Note", DateTime.Today, "STUFF"), sql.GetErrorMsg);
			Assert.True(sql.OpenUnOrStuffingList("STUFF", "AND ContainerNo = 'SF91'"));
			Assert.Single(sql.dsUser.Tables["STUFFING"].Rows.Cast<DataRow>());
			// This changes the reference number from R1 to R2, which the filtered listing later
			// shows.
			Assert.True(sql.UpdateStuffData("V9", "B9", "SF91", "GEN", "R2", "Con", "Note", DateTime.Today), sql.GetErrorMsg);
			// Finishing the stuffing moves SF91 from SF9A to the free slot SF9B with status F.
			Assert.True(sql.UpdateStuffDone("SF9B", "", "V9", "B9", "OP6", "SF91", "F", "AG", 15, 20, "04", DateTime.Today), sql.GetErrorMsg);
			Assert.True(sql.OpenUnOrStuffingList("STUFF", "AND ContainerNo = 'SF91'"));
			// Once done, the record leaves the pending list but stays visible through the Filter
			// variant, which shows the new location and the updated reference.
			Assert.Empty(sql.dsUser.Tables["STUFFING"].Rows.Cast<DataRow>());
			Assert.True(sql.OpenUnOrStuffingListFilter("STUFF", "AND ContainerNo = 'SF91'"));
			Assert.Equal("SF9B", sql.dsUser.Tables["STUFFING"].Rows[0]["NewLocation"]);
			Assert.Equal("R2", sql.dsUser.Tables["STUFFING"].Rows[0]["Refno"]);
			Assert.Equal("SF91", InSlot("SF9B"));
			Assert.Equal("", InSlot("SF9A"));
			// Deleting the stuffing record uses the same vessel, booking, container and type keys.
			// Afterwards the filtered list is empty too.
			Assert.True(sql.DeleteStuffData("V9", "B9", "SF91", "STUFF", "SF9B", "", "02", 20), sql.GetErrorMsg);
			Assert.True(sql.OpenUnOrStuffingListFilter("STUFF", "AND ContainerNo = 'SF91'"));
			Assert.Empty(sql.dsUser.Tables["STUFFING"].Rows.Cast<DataRow>());
		}

		[Fact]
		public void ShiftingMovesContainerAndDeleteMovesItBack()
		{
			Yard("SH9A", "SH91");
			Yard("SH9B", "");
			LocationSql sql = new LocationSql();
			// This moves SH91 from SH9A to SH9B and updates both the slot table and the
			// container's cylocation, which the next two assertions check.
			Assert.True(sql.UpdateShifting("SH9A", "SH9B", "", "", 20, "V9", "B9", "OP6", "SH91", "F", "AG", 10, false, false, false, "", "", "", 0, "", true, "Move", DateTime.Today, "S"), sql.GetErrorMsg);
			Assert.Equal("SH91", InSlot("SH9B"));
			Assert.Equal("SH9B", Cell("SELECT cylocation FROM ContCurrentCY WHERE containerno = 'SH91'"));
			Assert.True(sql.OpenShiftingList());
			Assert.Equal("SH9B", sql.dsUser.Tables["SHIFTING"].Select("ContainerNo = 'SH91'").Single()["NewLocation"]);
			// The delete takes the same old and new locations and puts the container back in SH9A.
			// It also removes the record from the shifting list.
			Assert.True(sql.DeleteShifting("SH9A", "SH9B", "", "", 20, "V9", "B9", "SH91"), sql.GetErrorMsg);
			Assert.Equal("SH91", InSlot("SH9A"));
			Assert.True(sql.OpenShiftingList());
			Assert.Empty(sql.dsUser.Tables["SHIFTING"].Select("ContainerNo = 'SH91'"));
		}

		[Fact]
		public void ImportsGoOutByGateAndLandOut()
		{
			Yard("GO9A", "GO91");
			Yard("GO9B", "GO92");
			LocationSql sql = new LocationSql();
			// Gate-out and land-out each take the container's current slot as the last argument
			// and empty it, which the two InSlot checks show.
			Assert.True(sql.InsertImpOutByGate("V9", "B9", "GO91", "F", "AG", "OP6", 10, DateTime.Today, "R1", "C1", "G1", "05", "GO9A"), sql.GetErrorMsg);
			Assert.True(sql.InsertImpLandOutByGate("V9", "B9", "GO92", "F", "AG", "OP6", 10, DateTime.Today, "R1", "C1", "L1", "07", "GO9B"), sql.GetErrorMsg);
			Assert.Equal("", InSlot("GO9A"));
			Assert.Equal("", InSlot("GO9B"));
			// The updates change only the pass numbers and references, G1 to G2 and L1 to L2,
			// keyed by vessel, booking, slot and container.
			Assert.True(sql.UpdateImpOutByGate("V9", "B9", "GO9A", "GO91", DateTime.Today, "R2", "C2", "G2"), sql.GetErrorMsg);
			Assert.True(sql.UpdateImpLandOutByGate("V9", "B9", "GO9B", "GO92", DateTime.Today, "R2", "C2", "L2"), sql.GetErrorMsg);
			Assert.True(sql.OpenImpOutByGate());
			Assert.Equal("G2", sql.dsUser.Tables["IMPGATEOUT"].Select("containerno = 'GO91'").Single()["gatePassNo"]);
			Assert.Equal("L2", Cell("SELECT gatePassNo FROM impLandOutGate WHERE containerno = 'GO92'"));
			// Deleting the gate-out with its activity code puts GO91 back in GO9A, while deleting
			// the land-out removes the impLandOutGate row.
			Assert.True(sql.DeleteImpOutByGate("GO9A", "V9", "B9", "GO91", "05"), sql.GetErrorMsg);
			Assert.True(sql.DeleteImpLandOutByGate("GO9B", "V9", "B9", "GO92", "07"), sql.GetErrorMsg);
			Assert.Equal("GO91", InSlot("GO9A"));
			Assert.Null(Cell("SELECT containerno FROM impLandOutGate WHERE containerno = 'GO92'"));
		}

		[Fact]
		public void ExportsGoOutByShipAndByGate()
		{
			Yard("EX9A", "EX91");
			// The gate export row is inserted directly, because only its listing is tested here.
			Exec("INSERT INTO expOutGate (containerno, vesselID) VALUES ('EG91', 'V9')");
			LocationSql sql = new LocationSql();
			// Ship-out empties EX9A, the update changes the ISDN and ship bay values, and the
			// delete with activity 06 returns EX91 to its slot.
			Assert.True(sql.InsertExpOutByShip("V9", "B9", "EX91", "F", "AG", "OP6", 10, DateTime.Today, "ISDN1", "BAY1", "06", "EX9A"), sql.GetErrorMsg);
			Assert.Equal("", InSlot("EX9A"));
			Assert.True(sql.UpdateExpOutByShip("V9", "B9", "EX9A", "EX91", DateTime.Today, "ISDN2", "BAY2"), sql.GetErrorMsg);
			Assert.True(sql.OpenExpOutByShip());
			Assert.Equal("BAY2", sql.dsUser.Tables["EXPSHIPOUT"].Select("containerno = 'EX91'").Single()["shipbayNo"]);
			Assert.True(sql.DeleteExpOutByShip("EX9A", "V9", "B9", "EX91", "06"), sql.GetErrorMsg);
			Assert.Equal("EX91", InSlot("EX9A"));
			Assert.True(sql.OpenExpOutByGate());
			Assert.Single(sql.dsUser.Tables["EXPGATEOUT"].Select("containerno = 'EG91'"));
		}

		[Fact]
		public void CustomCheckListHoldsContainersNotYetPlaced()
		{
			// The assertion expects only the row with an empty NewLocation, CC91, to be listed.
			// The extra clause starts with AND because it is appended to the method's own
			// condition.
			Exec("INSERT INTO contCustomChk (ContainerNo, NewLocation) VALUES ('CC91', '')");
			Exec("INSERT INTO contCustomChk (ContainerNo, NewLocation) VALUES ('CC92', 'CC9A')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenCustomCheckList("AND ContainerNo LIKE 'CC9%'"));
			Assert.Equal("CC91", sql.dsUser.Tables["CUSTOMCHK"].Rows.Cast<DataRow>().Single()["ContainerNo"]);
		}

		[Fact]
		public void PortCodesAreListedByType()
		{
			// These are parallel arrays in which index i pairs a port_gen_table type with the
			// DataTable its lookup fills, for example STV with StaffCategory. Each row's descr is
			// set to its type, so the loop at the end proves each table read only its own type.
			string[] types = { "STV", "EQP", "EQD", "SPS", "SAT", "SDY", "MAC" };
			string[] tables = { "StaffCategory", "EquipmentClass", "EquipmentCondition", "PowerSource", "stvActivity", "stvDelay", "Jentera" };
			foreach (string t in types)
				Exec("INSERT INTO KPCREFTABLE.dbo.port_gen_table (type, code, descr) VALUES ('" + t + "', 'P9', '" + t + "')");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenRefStaffCategory() && sql.OpenRefEquipmentClass() && sql.OpenRefEquipmentCondition() && sql.OpenRefPowerSource()
				&& sql.OpenRefStvActivity() && sql.OpenRefStvDelay() && sql.OpenRefMachine(), sql.GetErrorMsg);
			for (int i = 0; i < types.Length; i++)
				Assert.Equal(types[i], sql.dsUser.Tables[tables[i]].Select("code = 'P9'").Single()["descr"]);
		}

		[Fact]
		public void TraderProfilesAreListedByRole()
		{
			// The flags mark the roles sa, fa, box_operator and tally_clerk. FNR7 has fa set but
			// an empty ah_code, and TCR7 is the only row with a contact name.
			Exec("INSERT INTO KPCREFTABLE.dbo.REF_TRADER_PROFILE (trader_code, trader_name, contact_name, ah_code, sa, fa, box_operator, tally_clerk) VALUES " +
				"('SAR7', 'Ship', NULL, 'AH1', 1, 0, 0, 0), ('FAR7', 'Forward', NULL, 'AH2', 0, 1, 0, 0), ('FNR7', 'No Account', NULL, '', 0, 1, 0, 0), " +
				"('BXR7', 'Box', NULL, '', 0, 0, 1, 0), ('TCR7', 'Tally', 'Kim', '', 0, 0, 0, 1)");
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenRefSAFA() && sql.OpenRefShippingAgent() && sql.OpenRefForwardingAgent() && sql.OpenRefTraderName()
				&& sql.OpenRefBoxAgent() && sql.OpenRefTallyClerk() && sql.OpenRefTallyCo(), sql.GetErrorMsg);
			// The expected lists show the role filters. SAFA and FA leave out FNR7, whose ah_code
			// is empty, while TRADERNAME includes it. BXR7 and TCR7 appear only in their own role
			// tables.
			Assert.Equal("FAR7,SAR7", Codes(sql.dsUser.Tables["SAFA"], "trader_code"));
			Assert.Equal("SAR7", Codes(sql.dsUser.Tables["SA"], "trader_code"));
			Assert.Equal("FAR7", Codes(sql.dsUser.Tables["FA"], "trader_code"));
			Assert.Equal("FAR7,FNR7,SAR7", Codes(sql.dsUser.Tables["TRADERNAME"], "trader_code"));
			Assert.Equal("BXR7", Codes(sql.dsUser.Tables["BoxAgent"], "trader_code"));
			Assert.Equal("TCR7", Codes(sql.dsUser.Tables["TallyClerk"], "trader_code"));
			Assert.Equal("Kim", sql.dsUser.Tables["TallyCo"].Select("trader_code = 'TCR7'").Single()["contact_name"]);
			Exec("DELETE FROM KPCREFTABLE.dbo.REF_TRADER_PROFILE WHERE trader_code LIKE '%R7'"); // DataLayerTests counts box operators
		}

		[Fact]
		public void CargoDelayShiftTariffTpghAndDocumentCodesAreListed()
		{
			Exec("INSERT INTO KPCREFTABLE.dbo.Cargo_Code (code, descr) VALUES ('CG7', 'Cargo')");
			Exec("INSERT INTO KPCREFTABLE.dbo.DelayCode (code, type, descr, stvPerformance, brinenoPerformance, delayCharge) VALUES ('DL7', 'S', 'Rain', 1, 0, 1)");
			Exec("INSERT INTO KPCREFTABLE.dbo.REF_SHIFT_CATEGORY (code, descr) VALUES ('SH7', 'Night')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Tariff_Code (code, tariff_code, rate, descr) VALUES ('TF7', 'T1', 5, 'Tariff')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_TPGH_Code (tpgh_code, tpgh_descr) VALUES ('TG7', 'Tpgh')");
			Exec("INSERT INTO KPCREFTABLE.dbo.DocId (DocId, Description) VALUES ('DC7', 'Doc')");
			// The assignment is made on a static object before any lookup runs, so it affects
			// every later user of StorageSqlObj.RefSQLObj in the test process.
			StorageSqlObj.RefSQLObj.SetConnection = new SolvoRio.SyriTia.Sql.RefTableSql().GetConnection;
			LocationSql sql = new LocationSql();
			Assert.True(sql.OpenRefCargoCode() && sql.OpenRefDelayCode() && sql.OpenRefShiftCategory() && sql.OpenRefTariffCode()
				&& sql.OpenTPGHCode() && sql.OpenRefDocId("DocIds"), sql.GetErrorMsg + sql.ErrMsg);
			Assert.Equal("Cargo", sql.dsUser.Tables["CargoCode"].Select("code = 'CG7'").Single()["descr"]);
			Assert.Equal(true, sql.dsUser.Tables["DelayCode"].Select("code = 'DL7'").Single()["delayCharge"]);
			Assert.Equal("Night", sql.dsUser.Tables["shift_category"].Select("code = 'SH7'").Single()["descr"]);
			Assert.Equal(5.0, sql.dsUser.Tables["TariffCode"].Select("code = 'TF7'").Single()["rate"]);
			Assert.Equal("Tpgh", sql.dsUser.Tables["TPGHCode"].Select("tpgh_code = 'TG7'").Single()["tpgh_descr"]);
			// OpenRefDocId fills the table name passed to it in ds, not in dsUser.
			Assert.Equal("Doc", sql.ds.Tables["DocIds"].Select("DocId = 'DC7'").Single()["Description"]);
			// These two take a bare condition without WHERE and replace the earlier TariffCode
			// contents with just the filtered row.
			Assert.True(sql.OpenTariffCode("code = 'TF7'") && sql.OpenRefTPGHCode("tpgh_code = 'TG7'"));
			Assert.Single(sql.dsUser.Tables["TariffCode"].Rows.Cast<DataRow>());
			Assert.Single(sql.dsUser.Tables["RefTPGHCode"].Rows.Cast<DataRow>());
			// Two codes share customer CU7, and the lookup by code US7 must return only the rate-1
			// row.
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_UrgentStuffing (Customer, Code, Rate) VALUES ('CU7', 'US7', 1), ('CU7', 'US8', 2)");
			Assert.True(sql.OpenUrgentStuffing("US7"), sql.GetErrorMsg);
			Assert.Equal(1.0, sql.dsUser.Tables["Urgentstuffing"].Rows.Cast<DataRow>().Single()["Rate"]);
			// The doubled quote stores the code O'B7, and the lookups are given the raw
			// apostrophe, so they must pass it through to SQL correctly.
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustTrans (Code, ItemNo, Rate) VALUES ('O''B7', '1', 3)");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_CustFreeStorage (Code, ItemNo, Period) VALUES ('O''B7', '1', 4)");
			Assert.True(sql.OpenCustTrans("O'B7") && sql.OpenFreeStorage("O'B7"), sql.GetErrorMsg);
			Assert.Equal(3.0, sql.dsUser.Tables["Transhipment"].Rows.Cast<DataRow>().Single()["Rate"]);
			// Period is compared as an int and Rate as a double, which matches the column types
			// the lookups return.
			Assert.Equal(4, sql.dsUser.Tables["FreeStorage"].Rows.Cast<DataRow>().Single()["Period"]);
			Exec("DELETE FROM KPCREFTABLE.dbo.Ref_CustTrans WHERE Code = 'O''B7'; DELETE FROM KPCREFTABLE.dbo.Ref_CustFreeStorage WHERE Code = 'O''B7'");
		}

		[Fact]
		public void GatewayScnVesselAndCargoLookups()
		{
			LocationSql sql = new LocationSql();
			// Gateway tables live in another database whose name comes from LocationSql, so every
			// seed statement is prefixed with it.
			string gw = sql.GetE_GatewayDatabaseName_cm() + ".dbo.";
			Exec("INSERT INTO " + gw + "master_scn (internal_scn, scn_no, vsl_id, vsl_name) VALUES ('I7', 'S7', 'VS7', 'Vessel Seven')");
			Exec("INSERT INTO " + gw + "MASTER_VESSEL (vsl_id, vsl_name, vsl_type) VALUES ('VS7', 'Vessel Seven', 'V')");
			// Two cargo rows for S7 give the sum below 100 + 20 = 120 for ttl_disc. The load
			// values 50 and 0 are seeded but not checked.
			Exec("INSERT INTO " + gw + "master_scn_cargo1 (scn_no, rgo_type_code, decl_disc_dwt, decl_load_dwt) VALUES ('S7', 'RG7', 100, 50), ('S7', 'RG7', 20, 0)");
			Exec("INSERT INTO " + gw + "master_scn_cargo_dtls (scn_no, rgo_type_code, cargo_code, cargo_desc) VALUES ('S7', 'RG7', 'C7', 'Steel')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Cargo_Detail (rgo_type_code, cargo_type_desc, tpgh_code) VALUES ('RG7', 'Steel coils', 'TG6')");
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_TPGH_Code (tpgh_code, tpgh1) VALUES ('TG6', 3.5)");
			// The SCN and vessel lookups fill dsUser, while the cargo lookups that follow fill
			// dsMaster.
			Assert.True(sql.OpenRefSCN() && sql.OpenRefVessel(), sql.GetErrorMsg);
			Assert.Single(sql.dsUser.Tables["master_scn"].Select("scn_no = 'S7'"));
			Assert.Equal("Vessel Seven", sql.dsUser.Tables["vessel"].Select("vsl_id = 'VS7'").Single()["vsl_name"]);
			Assert.True(sql.OpenMasterSCNCargo("WHERE scn_no = 'S7'") && sql.SumMasterSCNCargo("WHERE scn_no = 'S7'"), sql.GetErrorMsg);
			Assert.Equal(2, sql.dsMaster.Tables["MasterCargo"].Rows.Count);
			Assert.Equal(120.0, sql.dsMaster.Tables["ttl_ton"].Rows[0]["ttl_disc"]);
			// The condition uses the alias m and is passed with a leading space. The cargo
			// description comes through rgo_type_code RG7 from Ref_Cargo_Detail.
			Assert.True(sql.OpenMasterSCNRGOCargoTypeDesc(" WHERE m.scn_no = 'S7'"), sql.GetErrorMsg);
			Assert.Equal("Steel coils", sql.dsMaster.Tables["MasterCargoTypeDesc"].Rows[0]["cargo_type_desc"]);
			Assert.True(sql.OpenMasterSCNCargoDtls("scn_no = 'S7'"), sql.GetErrorMsg);
			Assert.Equal("C7", sql.dsMaster.Tables["MasterSCNCargoDtls"].Rows.Cast<DataRow>().Single()["cargo_code"]);
			// The tpgh1 value 3.5 is reached through two joins, from scn cargo details through
			// Ref_Cargo_Detail to Ref_TPGH_Code via TG6.
			Assert.True(sql.OpenCargoDetail(" WHERE mscd.scn_no = 'S7'"), sql.GetErrorMsg);
			Assert.Equal(3.5, sql.dsMaster.Tables["CargoDetail"].Rows.Cast<DataRow>().Single()["tpgh1"]);
		}

		[Fact]
		public void TariffTpghAndCargoDetailAreSavedToRefDatabase()
		{
			LocationSql sql = new LocationSql();
			// The filters match no stored rows, so each open yields an empty table with the right
			// columns for AddRow to fill.
			Assert.True(sql.OpenTariffCode("code = 'TS6'") && sql.OpenRefTPGHCode("tpgh_code = 'TP6'") && sql.OpenRefCargoDetail("WHERE rgo_type_code = 'RG6'"));
			AddRow(sql.dsUser.Tables["TariffCode"], "code", "TS6", "tariff_code", "T1", "rate", 7.5);
			AddRow(sql.dsUser.Tables["RefTPGHCode"], "tpgh_code", "TP6", "tpgh1", 2.0);
			AddRow(sql.dsUser.Tables["RefCargoDetail"], "rgo_type_code", "RG6", "tpgh_code", "TP6", "update_date", DateTime.Today);
			// The first save inserts the three rows. The second sends an update for the rate, a
			// delete for the TPGH row and an update for the cargo detail, and the Cell reads
			// confirm each one in the reference database.
			Assert.True(sql.UpdateDBRefTariffCode("TariffCode") && sql.UpdateDBRefTPGHCode("RefTPGHCode") && sql.UpdateDBRefCargoDetail("RefCargoDetail"), sql.GetErrorMsg);
			sql.dsUser.Tables["TariffCode"].Rows[0]["rate"] = 8.5;
			sql.dsUser.Tables["RefTPGHCode"].Rows[0].Delete();
			sql.dsUser.Tables["RefCargoDetail"].Rows[0]["tpgh_code"] = "TP5";
			Assert.True(sql.UpdateDBRefTariffCode("TariffCode") && sql.UpdateDBRefTPGHCode("RefTPGHCode") && sql.UpdateDBRefCargoDetail("RefCargoDetail"), sql.GetErrorMsg);
			Assert.Equal(8.5, Cell("SELECT rate FROM KPCREFTABLE.dbo.Ref_Tariff_Code WHERE code = 'TS6'"));
			Assert.Null(Cell("SELECT tpgh_code FROM KPCREFTABLE.dbo.Ref_TPGH_Code WHERE tpgh_code = 'TP6'"));
			Assert.Equal("TP5", Cell("SELECT tpgh_code FROM KPCREFTABLE.dbo.Ref_Cargo_Detail WHERE rgo_type_code = 'RG6'"));
			// Both tariff rows share customer CU6, but only FD6 is edited, so saving must leave
			// FD5's FreeDays at 3.
			Exec("INSERT INTO KPCREFTABLE.dbo.Ref_Customer_Tariff (Code, Customer, FreeDays) VALUES ('FD6', 'CU6', 3), ('FD5', 'CU6', 3)");
			Assert.True(sql.OpenCustomerTariff("Customer = 'CU6'"));
			sql.dsUser.Tables["CustomerTariff"].Select("Code = 'FD6'")[0]["FreeDays"] = 9;
			Assert.True(sql.UpdateRefCustomerTariff1("CustomerTariff"), sql.GetErrorMsg);
			// Convert is used because the stored column type is not fixed by this test.
			Assert.Equal(3, Convert.ToInt32(Cell("SELECT FreeDays FROM KPCREFTABLE.dbo.Ref_Customer_Tariff WHERE Code = 'FD5'")));
			Assert.Equal("SYRITIA", sql.GetConnection.Database);
		}

		[Fact]
		public void ExecuteWithTransactionCommitsOrRollsBack()
		{
			LocationSql sql = new LocationSql();
			// The reference database name comes from LocationSql rather than a hard-coded
			// KPCREFTABLE.
			string table = sql.GetReferenceDatabaseName_cm() + ".dbo.Cargo_Code";
			Exec("INSERT INTO " + table + " (code, descr) VALUES ('CX6', 'Old')");
			Assert.True(sql.ExecuteWithTransaction("UPDATE " + table + " SET descr = 'New' WHERE code = 'CX6'"), sql.ErrMsg);
			// The UPDATE runs first in this batch, but the INSERT reuses code CX6 and the test
			// expects the call to fail. The whole batch must roll back, so descr stays 'New' and
			// not 'Lost'.
			Assert.False(sql.ExecuteWithTransaction("UPDATE " + table + " SET descr = 'Lost' WHERE code = 'CX6'; INSERT INTO " + table + " (code) VALUES ('CX6')"));
			Assert.Equal("New", Cell("SELECT descr FROM " + table + " WHERE code = 'CX6'"));
		}
	}
}
