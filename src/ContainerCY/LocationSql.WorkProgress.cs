/*
 * Builds SQL for stevedoring records (LKK headers and hatches, gang bookings, work progress, daily
 * gang lists, cargo gears) and loads the results into DataSets. Single-table readers pass a query,
 * a table name and the shared dsUser to the base OpenTable and return its flag. Multi-table
 * readers send one batch of semicolon-separated SELECTs through a SqlDataAdapter, rename the
 * result tables Band0, Band1, Band2 in statement order, and link them with DataRelations into a
 * master-detail set. The finished DataSet lands in the static MainForm.myDs, in dsUser or in a ref
 * argument, replacing what was there. Most Filter arguments are raw SQL appended after FROM or
 * JOIN, so the caller writes the WHERE keyword.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;
using System.Windows.Forms;

namespace SolvoRio.SyriTia.ContainerCY
{
	public partial class LocationSql:SqlBaseLib
	{
		
		
		/// <summary>
		/// Filter is appended as-is after the table name, so it must start with WHERE or ORDER BY
		/// when not empty; the result comes from the base OpenTable.
		/// </summary>
		public bool OpenLKKItem(string Filter)
		{
			string SqlCommand="Select * from StvLKKItem  "+Filter;
			bool FLAG=base.OpenTable("StvLKKItem",SqlCommand,ref dsUser);
			return FLAG;
		}

        public bool OpenLKK_List(string Filter)
        {
            // The two trader-profile joins are LEFT OUTER, so a header with no matching box
            // operator or stevedore still appears, with a null bo_name or stv_name.
            string SqlCommand = "Select h.*, t.trader_name As bo_name, t1.trader_name AS stv_name from STV_LKK_Hdr h "+
                                " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON " +
                                " h.Agent = t.trader_code AND t.box_operator = 1 "+
                                " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t1 ON " +
                                " h.Stevedore = t1.trader_code AND t1.stevedore = 1 " + Filter;
            // The same Filter is appended to both statements, and the hatch query joins
            // STV_LKK_Hdr under the alias h. A filter written against h therefore narrows the
            // headers and their hatches alike.
            SqlCommand = SqlCommand + "; Select hh.* from STV_LKK_Hatch_Hdr hh "+
                        " LEFT OUTER JOIN STV_LKK_Hdr h ON hh.LKK_No = h.LKK_No " + Filter;
                       

            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            // Fill names the two result sets Table and Table1 in statement order; the next lines
            // rename them to the band names the relations below use.
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";
            MyDsL.Relations.Clear();
            // With constraints enforced by default, Add makes Band0.LKK_No unique and requires
            // each Band1 LKK_No to exist in Band0. Repeated header numbers, or a hatch row whose
            // header was filtered out, make Add throw, and this method has no catch.
            MyDsL.Relations.Add("Rel1",
                MyDsL.Tables["Band0"].Columns["LKK_No"],
                MyDsL.Tables["Band1"].Columns["LKK_No"]);
            // The result goes to the static MainForm.myDs, not to dsUser, so each call replaces
            // the set loaded by any earlier call that writes there.
            MainForm.myDs = MyDsL;
            return true;
        }

        /// <summary>
        /// Same header-and-hatch shape as the overload above, but it reads LKK_Hdr and
        /// LKK_Hatch_Hdr, keys on LKKNo, and hands the DataSet back through ref_ds instead of
        /// MainForm.myDs.
        /// </summary>
        public bool OpenLKK_List(string Filter, ref System.Data.DataSet ref_ds)
        {
            string SqlCommand = "Select *  from LKK_Hdr " + Filter;
                   // The INNER JOIN lets the filter refer to LKK_Hdr columns, so only hatches of
                   // matching headers return. DISTINCT drops the duplicate hatch rows the join
                   // would produce if LKK_Hdr held an LKKNo more than once.
                   SqlCommand = SqlCommand + "; Select DISTINCT LKK_Hatch_Hdr.* from LKK_Hatch_Hdr INNER JOIN LKK_Hdr ON LKK_Hatch_Hdr.LKKNo = LKK_Hdr.LKKNo " + Filter;

            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";
            MyDsL.Relations.Clear();
            MyDsL.Relations.Add("Rel1",
                MyDsL.Tables["Band0"].Columns["LKKNo"],
                MyDsL.Tables["Band1"].Columns["LKKNo"]);
            ref_ds = MyDsL;
            return true;
        }


        public bool OpenLKKHatch_List(string Filter)
        {
            // Filter is appended unchanged to all three statements, so it may only name columns
            // that exist in LKK_Hatch_Hdr, LKK_Hatch_Time and LKK_Hatch_Cargo alike, such as
            // LKKNo.
            string SqlCommand = "Select * from LKK_Hatch_Hdr " + Filter;
            SqlCommand = SqlCommand + " ; Select * from LKK_Hatch_Time " + Filter;
            SqlCommand = SqlCommand + " ; Select * from LKK_Hatch_Cargo " + Filter;

            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";
            MyDsL.Tables[2].TableName = "Band2";
            MyDsL.Relations.Clear();
            // The hatch header is matched to its time rows on a column pair. HatchNo in the header
            // corresponds to Petak in LKK_Hatch_Time, and the paired columns must have matching
            // data types or Add throws.
            MyDsL.Relations.Add("Rel1",
                new DataColumn[] { MyDsL.Tables["Band0"].Columns["LKKNo"], MyDsL.Tables["Band0"].Columns["HatchNo"] },
                new DataColumn[] { MyDsL.Tables["Band1"].Columns["LKKNo"], MyDsL.Tables["Band1"].Columns["Petak"] });
                
            // Each time row keys its cargo rows on three columns. Petak in the time table pairs
            // with Hatch in the cargo table, and Time must agree as well.
            MyDsL.Relations.Add("Rel2",
                new DataColumn[] { MyDsL.Tables["Band1"].Columns["LKKNo"], MyDsL.Tables["Band1"].Columns["Petak"], MyDsL.Tables["Band1"].Columns["Time"] },
            new DataColumn[] { MyDsL.Tables["Band2"].Columns["LKKNo"], MyDsL.Tables["Band2"].Columns["Hatch"], MyDsL.Tables["Band2"].Columns["Time"] });
            MainForm.myDs = MyDsL;
            return true;
        }



        public bool OpenLKKHeader(string Filter)
        {
            string SqlCommand = "Select * from LKK_Hdr  " + Filter;
            bool FLAG = base.OpenTable("LKK_Hdr", SqlCommand, ref dsUser);
            return FLAG;
        }

		public bool OpenLKKHatchHeader(string Filter)
		{
			string SqlCommand="Select * from LKK_Hatch_Hdr  "+Filter;
			bool FLAG=base.OpenTable("LKK_Hatch_Hdr",SqlCommand,ref dsUser);
			return FLAG;
		}

		public bool OpenLKKHatchTime(string Filter)
		{
			string SqlCommand="Select * from LKK_Hatch_Time  "+Filter;
			bool FLAG=base.OpenTable("LKK_Hatch_Time",SqlCommand,ref dsUser);
			return FLAG;
		}

		public bool OpenLKKHatchCargo(string Filter)
		{
			string SqlCommand="Select * from LKK_Hatch_Cargo  "+Filter;
			bool FLAG=base.OpenTable("LKK_Hatch_Cargo",SqlCommand,ref dsUser);
			return FLAG;
		}

		public bool OpenLKKHatchDelay(string Filter)
		{
			string SqlCommand="Select * from LKK_Hatch_Delay  "+Filter;
			bool FLAG=base.OpenTable("LKK_Hatch_Delay",SqlCommand,ref dsUser);
			return FLAG;
		}

		/// <summary>
		/// Hatch headers and cargo rows are both joined to the header on LKKNo only, so they
		/// multiply. For example, one LKKNo with 2 hatch rows and 3 cargo rows yields 2 × 3 = 6
		/// report rows.
		/// </summary>
		public bool OpenLKKReport(string Filter)
		{
			string SqlCommand="Select * ,a.NoGang,a.Tonnage, a.Nett, a.Gross, a.Delay, b.Cargo  from LKK_Hdr " +
                " INNER JOIN LKK_Hatch_Hdr a ON LKK_Hdr.LKKNo=a.LKKNo"+
                " INNER JOIN LKK_Hatch_Cargo b ON LKK_Hdr.LKKNo=b.LKKNo "+Filter;
			bool FLAG=base.OpenTable("LKK_Rpt",SqlCommand,ref dsUser);

			return FLAG;
		}

        public bool OpenLKKReporting(string Filter)
        {
            // Filter is appended to the first two statements and inside the derived table of the
            // third, always against a single table. It must therefore use columns present in both
            // LKK_Hdr and LKK_Hatch_Hdr.
            string SqlCommand = "SELECT * FROM LKK_Hdr   " +
            
                  Filter;
            SqlCommand = SqlCommand + " ; SELECT * FROM LKK_Hatch_Hdr   " +            
                                  Filter;
            
        
       // The totals are grouped by vessel, Type and Shift. The vessel name is not selected, so
       // rows for different vessels with the same Type and Shift appear separately but without a
       // vessel label.
       SqlCommand  = SqlCommand + " ; SELECT SUM(LKK_Hatch_Hdr.NoGang) AS sum_gang, SUM(LKK_Hatch_Hdr.Tonnage) AS sum_tonnage, SUM(LKK_Hatch_Hdr.Nett) "+ 
                      " AS sum_nett, SUM(LKK_Hatch_Hdr.Gross) AS sum_gross, SUM(LKK_Hatch_Hdr.Delay) AS sum_delay,"+
                      "LKK_Hatch_Hdr.Type, LKK_Hatch_Hdr.Shift "+
                      "FROM (SELECT * FROM LKK_Hatch_Hdr " + Filter + ") LKK_Hatch_Hdr INNER JOIN LKK_Hdr a ON LKK_Hatch_Hdr.LKKNo = a.LKKNo"+
	                  "\tGROUP BY a.vsl_name, LKK_Hatch_Hdr.Type, LKK_Hatch_Hdr.Shift "+
                      "ORDER BY a.vsl_name, LKK_Hatch_Hdr.Type, LKK_Hatch_Hdr.Shift";

            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            // The local DataSet is filled and its bands renamed, but the returned flag comes from
            // OpenTable, which runs the same batch again into dsUser under the combined name
            // Band0,Band1,Band2.
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";
            MyDsL.Tables[2].TableName = "Band2";
            bool FLAG=base.OpenTable("Band0,Band1,Band2",SqlCommand,ref dsUser);

            return FLAG;
		}

        public bool OpenDailyReportLKK(string Filter)
        {
            // Filter sits between the join and GROUP BY, so it must be a WHERE clause. It can use
            // a. for LKK_Hdr columns or LKK_Hatch_Hdr. for hatch columns.
            string SqlCommand = " SELECT SUM(LKK_Hatch_Hdr.NoGang) AS sum_gang, SUM(LKK_Hatch_Hdr.Tonnage) AS sum_tonnage, SUM(LKK_Hatch_Hdr.Nett) "+
                      " AS sum_nett, SUM(LKK_Hatch_Hdr.Gross) AS sum_gross, SUM(LKK_Hatch_Hdr.Delay) AS sum_delay, a.vsl_name,"+ 
                      " LKK_Hatch_Hdr.Type, LKK_Hatch_Hdr.Shift "+ 
                      " FROM LKK_Hatch_Hdr INNER JOIN LKK_Hdr a ON LKK_Hatch_Hdr.LKKNo = a.LKKNo "+Filter+ 					
                      " GROUP BY a.vsl_name, LKK_Hatch_Hdr.Type, LKK_Hatch_Hdr.Shift "+
                      "ORDER BY a.vsl_name, LKK_Hatch_Hdr.Type, LKK_Hatch_Hdr.Shift";

            bool FLAG = base.OpenTable("LKK_DailyReport", SqlCommand, ref dsUser);
            return FLAG;
        }

        public bool OpenLKK_Report(string Filter)
        {
            string SqlCommand = " SELECT * FROM LKK_Hdr INNER JOIN  LKK_Hatch_Hdr a ON LKK_Hdr.LKKNo = a.LKKNo " + Filter ;
            bool FLAG = base.OpenTable("LKK_RptDtls", SqlCommand, ref dsUser);
            return FLAG;
        }

        public bool OpenLKK_print(string Filter)
        {
            // The sums add up header (a) columns over every joined hatch row. A header whose
            // Total_Tonnage is 100 and which has 3 hatch rows of one Type adds 300 to
            // sum_tonnage_prev for that vessel and Type.
            string SqlCommand = " SELECT a.vsl_name, LKK_Hatch_Hdr.Type, SUM(a.Total_Tonnage) AS sum_tonnage_prev, SUM(a.Nett) AS " +
                      "sum_nett_prev, SUM(a.Gross) AS sum_gross_prev,  SUM(a.Delay) AS sum_delay_prev, SUM(a.Complete_Tonnage) AS " +
                      "sum_complete_prev, SUM(a.Balance_Tonnage) AS sum_bal_prev " +
                      " FROM LKK_Hatch_Hdr INNER JOIN LKK_Hdr a ON LKK_Hatch_Hdr.LKKNo = a.LKKNo "+Filter+ 
                      " GROUP BY a.vsl_name, LKK_Hatch_Hdr.Type ";

            bool FLAG = base.OpenTable("LKK_Prev", SqlCommand, ref dsUser);
            return FLAG;
        }	
		
		public bool OpenStvBooking(string Filter)
		{
			string SqlCommand="Select * from StvBooking "+Filter;
			bool FLAG=base.OpenTable("stvBooking",SqlCommand,ref dsUser);

			return FLAG;
		}

		public bool OpenStvBookingItem(string Filter)
		{
			string SqlCommand="Select * from StvBookingItem "+Filter;
			bool FLAG=base.OpenTable("stvBookingItem",SqlCommand,ref dsUser);

			return FLAG;
		} 

		#region Stevedore book gang
		
			/// <summary>
			/// Filter2 is not read. Filter is appended to both statements, so it must name columns
			/// that resolve in each, for instance through alias h in the item query.
			/// </summary>
			public bool OpenStvNewBookListing(string Filter, string Filter2)
		{
			try
			{
				string SqlCommand = "Select g.*, t.trader_name AS sa_name, t2.trader_name as tally_name from book_gang_hdr g " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON g.sa = t.trader_code AND t.sa=1 " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t2 ON g.tally_clerk = t2.trader_code AND t2.tally_clerk = 1 " + Filter;
				// The item query joins book_gang_hdr as h only so that the shared filter can reach
				// header columns. Within that query, g names book_gang_itm, not the header.
				SqlCommand =  SqlCommand + " ; Select g.*, t.trader_name AS gang_name from book_gang_itm g " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                    " LEFT OUTER JOIN book_gang_hdr h ON h.book_no = g.book_No " + Filter;
				
				SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
				DataSet MyDsL = new DataSet();
				MyAdapterL.Fill(MyDsL);
				MyDsL.Tables[0].TableName = "Band0";            
				MyDsL.Tables[1].TableName = "Band1";            
				MyDsL.Relations.Clear();
				// Unique book_No values are required in Band0, and each Band1 book_No must appear
				// there. A breach throws, and the catch below turns it into a false return.
				MyDsL.Relations.Add("Rel1", 
					MyDsL.Tables["Band0"].Columns["book_No"], 
					MyDsL.Tables["Band1"].Columns["book_No"] );
				
				MainForm.myDs =  MyDsL;
				return true;
			}
			catch(Exception ex)
			{
				// On failure, the stack trace and message are joined with ':' and stored in
				// ErrMsg; no table is assigned.
				ErrMsg  = ex.StackTrace + ":"+ ex.Message;
				return false;
			}
		}


		
		
		public bool OpenStvNewBook(string Filter)
		{
			string SqlCommand="Select * from book_gang_hdr  "+Filter;
			bool FLAG=base.OpenTable("book_gang_hdr",SqlCommand,ref dsUser);
			return FLAG;
		}
		
		public bool OpenStvNewBookItem(string Filter)
		{
            // Filter comes before ORDER BY, so it may only be a WHERE clause. The master_scn join
            // is LEFT OUTER, so items without a vessel call keep a null along_site.
            string SqlCommand = "";
            SqlCommand = " Select bgi.scn_no, bgi.internal_scn, bgi.book_no, bgi.oprt_type, bgi.gang_co, bgi.shift, bgi.required_on, " +
                    " bgi.no_of_gang, bgi.request_no, bgi.remark, mstscn.along_site FROM book_gang_itm bgi " +
                    " LEFT OUTER JOIN " + sGateWay + ".dbo.master_scn mstscn on mstscn.internal_scn = bgi.internal_scn " + Filter +
                    " Order by bgi.oprt_type, bgi.required_on, bgi.shift";
			bool FLAG=base.OpenTable("book_gang_itm",SqlCommand,ref dsUser);
			return FLAG;
		}

        public bool OpenStvNewBookItemAll(string Filter)
        {
            string SqlCommand = "";
            SqlCommand = " Select * from book_gang_itm " + Filter; 
            bool FLAG = base.OpenTable("bookgangitmAll", SqlCommand, ref dsUser);
            return FLAG;
        }

		#endregion
		
		#region Vessel profile booking
		/// <summary>
		/// Only F_stv shapes the queries; it is a bare condition that gets " AND " prepended. Both
		/// statements keep profiles that are not closed (closed=0), and Band0 is ordered by ETA.
		/// </summary>
		public bool OpenStvBookByVslProfile(string Filter, string F_stv)
		{
			try
			{
                // A null or empty F_stv is left as it is. Concatenating null adds nothing, so both
                // statements then end at the closed test.
                if (F_stv != "" && F_stv != null)
                    F_stv = " AND " + F_stv;
				
				string SqlCommand = "SELECT m.internal_scn, m.scn_no, m.ship_type, m.berth_no, m.vsl_id, m.vsl_name, m.sa, m.eta, m.ata, m.atd, m.along_site " +
					" FROM "+sMainDB+".dbo.stv_vsl_job_profile p LEFT JOIN "+sGateWay+".DBO.master_scn m ON p.internal_scn = m.internal_scn " +
					" WHERE p.closed=0" + F_stv + " ORDER BY m.ETA";
				
				SqlCommand = SqlCommand + "; Select m.*, t.trader_name AS sa_name, t2.trader_name as tally_name from "+sMainDB+".DBO.book_gang_hdr m " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON m.sa = t.trader_code AND t.sa=1 " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t2 ON m.tally_clerk = t2.trader_code AND t2.tally_clerk = 1 " +
					" INNER JOIN "+sMainDB+".DBO.STV_VSL_JOB_PROFILE p on p.internal_scn=m.internal_scn "+
					" Where p.closed=0 " + F_stv;
                
				// F_stv is embedded in the text before these replacements run. A caller's
				// condition can use these placeholder tokens to refer to the gateway, reference or
				// main database by the names held in this class.
				SqlCommand = SqlCommand.Replace("BrinenoEGateway?", sGateWay);
                SqlCommand = SqlCommand.Replace("BrinenoRefTable?", sRefTbl);
                SqlCommand = SqlCommand.Replace("BrinenoStevedore?", sMainDB);


				SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
				DataSet MyDsL = new DataSet();
				MyAdapterL.Fill(MyDsL);
				MyDsL.Tables[0].TableName = "Band0";            
				MyDsL.Tables[1].TableName = "Band1";            
				
				MyDsL.Relations.Clear();
				// Parent and child match on the pair internal_scn and vsl_id. Band1 takes vsl_id
				// from book_gang_hdr.*, so that table must carry the column or Add throws and the
				// method returns false.
				MyDsL.Relations.Add("Rel1", 
					new DataColumn[] { MyDsL.Tables["Band0"].Columns["internal_scn"], MyDsL.Tables["Band0"].Columns["vsl_id"] },
					new DataColumn[] { MyDsL.Tables["Band1"].Columns["internal_scn"], MyDsL.Tables["Band1"].Columns["vsl_id"] });
				
				// The dsUser reference itself is replaced. Tables earlier loaded into dsUser
				// through OpenTable can no longer be reached from it after a successful call.
				dsUser = MyDsL;
			}
			catch(Exception ex)
			{
                // The error goes to base.SetErrorMsg here, whereas OpenStvNewBookListing writes
                // ErrMsg.
                base.SetErrorMsg = ex.StackTrace + ": " + ex.Message;
				return false;
			}
			return true;
		}

        /// <summary>
        /// Same as OpenStvBookByVslProfile, but both statements select profiles with closed=1.
        /// </summary>
        public bool OpenStvBookByVslProfileClosed(string Filter, string F_stv)
        {
            try
            {
                if (F_stv != "" && F_stv != null)
                    F_stv = " AND " + F_stv;

                string SqlCommand = "SELECT m.internal_scn, m.scn_no, m.ship_type, m.berth_no, m.vsl_id, m.vsl_name, m.sa, m.eta, m.ata, m.atd, m.along_site " +
                    " FROM " + sMainDB + ".dbo.stv_vsl_job_profile p LEFT JOIN " + sGateWay + ".DBO.master_scn m ON p.internal_scn = m.internal_scn " +
                    " WHERE p.closed=1" + F_stv + " ORDER BY m.ETA";

                SqlCommand = SqlCommand + "; Select m.*, t.trader_name AS sa_name, t2.trader_name as tally_name from " + sMainDB + ".DBO.book_gang_hdr m " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON m.sa = t.trader_code AND t.sa=1 " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t2 ON m.tally_clerk = t2.trader_code AND t2.tally_clerk = 1 " +
                    " INNER JOIN " + sMainDB + ".DBO.STV_VSL_JOB_PROFILE p on p.internal_scn=m.internal_scn " +
                    " Where p.closed=1 " + F_stv;

                SqlCommand = SqlCommand.Replace("BrinenoEGateway?", sGateWay);
                SqlCommand = SqlCommand.Replace("BrinenoRefTable?", sRefTbl);
                SqlCommand = SqlCommand.Replace("BrinenoStevedore?", sMainDB);


                SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
                DataSet MyDsL = new DataSet();
                MyAdapterL.Fill(MyDsL);
                MyDsL.Tables[0].TableName = "Band0";
                MyDsL.Tables[1].TableName = "Band1";

                MyDsL.Relations.Clear();
                MyDsL.Relations.Add("Rel1",
                    new DataColumn[] { MyDsL.Tables["Band0"].Columns["internal_scn"], MyDsL.Tables["Band0"].Columns["vsl_id"] },
                    new DataColumn[] { MyDsL.Tables["Band1"].Columns["internal_scn"], MyDsL.Tables["Band1"].Columns["vsl_id"] });

                dsUser = MyDsL;
            }
            catch (Exception ex)
            {
                base.SetErrorMsg = ex.StackTrace + ": " + ex.Message;
                return false;
            }
            return true;
        }

		public bool OpenSCNListByATDIsNullOrNotNull(string Filter, string F_stv)
		{
			try
			{
                if (F_stv != "" && F_stv != null)
                    F_stv = " AND " + F_stv;
				
				// Band0 lists vessel calls of ship type 02 or 03 that have no stevedoring job
				// profile yet, joined to master_vessel for vsl_type and ordered by ETA.
				string SqlCommand = "SELECT p.internal_scn, p.scn_no, p.ship_type, p.berth_no, p.vsl_id, p.vsl_name, " +
					"p.sa, p.eta, p.ata, p.atd, p.along_site ,v.vsl_type "+
					"FROM "+sGateWay+".DBO.master_scn p " +
					" INNER JOIN "+sGateWay+".DBO.master_vessel v ON p.vsl_id = v.vsl_id " +
					"WHERE p.ship_type in ('02','03') " +
					" AND p.internal_scn NOT IN (Select internal_scn from "+sMainDB+".dbo.stv_vsl_job_profile)" + F_stv+ " ORDER BY p.ETA";
                
				// Both booking statements are limited to internal_scn equal to the literal
				// 'blank'. These bands therefore hold only rows stored with that key, alongside
				// the Band0 calls.
				SqlCommand = SqlCommand + "; Select m.*, t.trader_name AS sa_name, t2.trader_name as tally_name from " + sMainDB + ".DBO.book_gang_hdr m " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON m.sa = t.trader_code AND t.sa=1 " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t2 ON m.tally_clerk = t2.trader_code AND t2.tally_clerk = 1 " +
					" Where m.internal_scn='blank'";
                SqlCommand = SqlCommand + " ;  Select g.*, t.trader_name AS gang_name from " + sMainDB + ".dbo.book_gang_itm g " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                    " INNER JOIN " + sMainDB + ".DBO.book_gang_hdr m ON m.internal_scn = g.internal_scn " +
					" Where g.internal_scn='blank'";

				SqlCommand = SqlCommand.Replace("BrinenoEGateway?", sGateWay);
                SqlCommand = SqlCommand.Replace("BrinenoRefTable?", sRefTbl);
                SqlCommand = SqlCommand.Replace("BrinenoStevedore?", sMainDB);

				SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
				DataSet MyDsL = new DataSet();
				MyAdapterL.Fill(MyDsL);
				MyDsL.Tables[0].TableName = "Band0";            
				MyDsL.Tables[1].TableName = "Band1";            
				MyDsL.Tables[2].TableName = "Band2";            
				
				MyDsL.Relations.Clear();
				// Rel1 makes Band1.internal_scn unique, so two booking headers sharing the key
				// 'blank' would make Add throw and the method return false.
				MyDsL.Relations.Add("Rel1", 
					MyDsL.Tables["Band0"].Columns["internal_scn"], MyDsL.Tables["Band1"].Columns["internal_scn"] 
					);
				
				// Rel2 chains the gang items under the booking headers on internal_scn, giving the
				// three-level call, booking and item hierarchy.
				MyDsL.Relations.Add("Rel2", 
					MyDsL.Tables["Band1"].Columns["internal_scn"],
					MyDsL.Tables["Band2"].Columns["internal_scn"]
					);
				
				dsUser = MyDsL;
			}
			catch(Exception ex)
			{
                base.SetErrorMsg = ex.StackTrace + ": " + ex.Message;
				return false;
			}
			return true;
		}
		#endregion	


        #region Work Progress
        public bool OpenWorkProgress(string Filter)
        {
            string SqlCommand = "Select * from StvLKK  " + Filter;
            bool FLAG = base.OpenTable("Work_Progress", SqlCommand, ref dsUser);
            return FLAG;
        }
        public bool OpenWorkProgressItem(string Filter)
        {
            string SqlCommand = "Select * from StvLKKItem  " + Filter;
            bool FLAG = base.OpenTable("Work_Progress_Item", SqlCommand, ref dsUser);
            return FLAG;
        }
        public bool OpenWorkProgressDesc(string Filter)
        {
            string SqlCommand = "Select * from StvLKKDesc " + Filter;
            bool FLAG = base.OpenTable("Work_Progress_Desc", SqlCommand, ref dsUser);
            return FLAG;
        }

        /// <summary>
        /// No filter is applied: every StvLKKItem and StvLKKDesc row is read, and each description
        /// row must have its LKKNo in the item rows or the relation add throws.
        /// </summary>
        public bool OpenWorkProgressList()
        {
            string SqlCommand = " Select * from StvLKKItem ";
                   SqlCommand += "; Select * from StvLKKDesc";


            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";

            MyDsL.Relations.Clear();
            MyDsL.Relations.Add("Rel1",
                MyDsL.Tables["Band0"].Columns["LKKNo"],
                MyDsL.Tables["Band1"].Columns["LKKNo"]);
            MainForm.myDs = MyDsL;
            return true;
        }
        #endregion


        #region Daily Gang List
        public bool OpenDailyGangList(string Filter)
        {
            try
            {
                // The stevedore join is LEFT OUTER, so lists without a matching profile keep a
                // null stv_name. Filter is shared with the item statement, which joins
                // DailyGanglist as d.
                string SqlCommand = "SELECT D.*, t.trader_name as stv_name "+
                                    " FROM DailyGanglist D " +
                                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON D.Stevedore = t.trader_code AND t.stevedore = 1 " + Filter;
                // Category descriptions are looked up in port_gen_table rows of type STV. Type is
                // unqualified, so it must resolve to one column among the joined tables.
                SqlCommand = SqlCommand + "; Select l.*, P.DESCR from DailyGanglistItem l " +
                    " LEFT OUTER JOIN " + sRefTbl + ".DBO.port_gen_table p ON l.category = p.code AND type = 'STV' " +
                    " LEFT OUTER JOIN DailyGanglist d ON d.DailyListID = l.DailyListID " + Filter;

                SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
                DataSet MyDsL = new DataSet();
                MyAdapterL.Fill(MyDsL);
                MyDsL.Tables[0].TableName = "Band0";
                MyDsL.Tables[1].TableName = "Band1";
                MyDsL.Relations.Clear();
                MyDsL.Relations.Add("Rel1",
                    MyDsL.Tables["Band0"].Columns["DailyListID"],
                    MyDsL.Tables["Band1"].Columns["DailyListID"]);

                MainForm.myDs = MyDsL;
                return true;
            }
            catch (Exception ex)
            {
                base.SetErrorMsg = ex.StackTrace + ":" + ex.Message;
                return false;
            }
        }
        public bool OpenDailyGangList2(string Filter)
        {
            // Filter is appended to both single-table statements, so it can only use columns
            // present in both DailyGanglist and DailyGanglistItem, such as DailyListID.
            string SqlCommand = "Select DailyGanglist.*  from DailyGanglist " + Filter;
            SqlCommand = SqlCommand + "; Select * from DailyGanglistItem "+Filter ;


            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";
            MyDsL.Relations.Clear();
            MyDsL.Relations.Add("Rel1",
                MyDsL.Tables["Band0"].Columns["DailyListID"],
                MyDsL.Tables["Band1"].Columns["DailyListID"]);
            MainForm.myDs = MyDsL;
            return true;
        }

        public bool OpenDailyGang(string Filter)
        {
            string SqlCommand = "Select * from DailyGanglist  " + Filter;
            bool FLAG = base.OpenTable("DailyGang_LIST", SqlCommand, ref dsUser);
            return FLAG; 
        }
		
        public bool OpenDailyGangListWithRequestNoExisted(string sFilter)
        {
            // Unlike its neighbours, this method adds WHERE itself: pass a bare condition, or an
            // empty string to read every row.
            if(sFilter!="")
                sFilter = "Where " + sFilter;
            
            string SqlCommand = "SELECT * FROM " + sMainDB + ".dbo.DailyGangList " + sFilter;
            bool FLAG = base.OpenTable("DailyGangListWithRequestNoExisted", SqlCommand, ref dsUser);
            return FLAG;
        }

        public bool OpenDailyGangbyRequestNo(string Filter)
        {
            string SqlCommand = "Select * from DailyGanglist " + Filter;
            bool FLAG = base.OpenTable("DailyGangByReqNo", SqlCommand, ref dsUser);
            return FLAG;
        }

        public bool OpenDailyGangItem(string Filter)
        {
            string SqlCommand = "Select * from DailyGanglistItem " + Filter;
            bool FLAG = base.OpenTable("DailyGanglist_ITEM", SqlCommand, ref dsUser);
            return FLAG;
        }
        #endregion


        #region Cargo gear
        public bool OpenDailyCargoGears(string Filter)
        {
            // Filter is appended to all three statements, so it must name columns found in
            // CargoGears, CargoGearsItem and CargoGearsQuantity, such as ListNo.
            string SqlCommand = "Select C.*, t.trader_name AS S_name from CargoGears C "+
                                "LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON C.Stevedore = t.trader_code AND t.stevedore = 1 " +Filter;

            SqlCommand = SqlCommand + " ; Select * from CargoGearsItem " + Filter;
            SqlCommand = SqlCommand + " ; Select * from CargoGearsQuantity " + Filter;

            SqlDataAdapter MyAdapterL = new SqlDataAdapter(SqlCommand, base.GetConnection);
            DataSet MyDsL = new DataSet();
            MyAdapterL.Fill(MyDsL);
            MyDsL.Tables[0].TableName = "Band0";
            MyDsL.Tables[1].TableName = "Band1";
            MyDsL.Tables[2].TableName = "Band2";
            
            MyDsL.Relations.Clear();
            MyDsL.Relations.Add("Rel1",
                MyDsL.Tables["Band0"].Columns["ListNo"],
                MyDsL.Tables["Band1"].Columns["ListNo"]);

            // Each gear item is matched to its quantities by list number plus item number. Item in
            // CargoGearsItem pairs with ListItem in CargoGearsQuantity.
            MyDsL.Relations.Add("Rel2",
            new DataColumn[] { MyDsL.Tables["Band1"].Columns["ListNo"], MyDsL.Tables["Band1"].Columns["Item"] },
            new DataColumn[] { MyDsL.Tables["Band2"].Columns["ListNo"], MyDsL.Tables["Band2"].Columns["ListItem"] });

            // As in the other master-detail readers, Fill or Add errors are not caught here; they
            // reach the caller as exceptions instead of a false return.
            MainForm.myDs = MyDsL;
            return true;
        }

        #endregion
	}
}
