/*
 * Reads and writes stevedoring records for vessels, namely cargo shifts, machinery leasing,
 * outturn, drivers and berths, across a main, a reference and a gateway database whose names sit
 * in sMainDB, sRefTbl and sGateWay. Most reader methods append caller-supplied filter text to a
 * fixed SELECT and hand it to the base OpenTable, which fills a named table in one of the shared
 * datasets. The Open*ByVslProfile readers instead send three SELECTs in one batch and link the
 * results by internal_scn and request_no into a three-level DataSet that replaces dsUser. Writers
 * either run a stored procedure through a SqlCommand or push dataset edits back through the
 * adapter ad.
 */
using SolvoRio.MSSqlConnect;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib
    {	
        
        /// <summary>
        /// Runs BRINENO_UpdateExpOutByShip and reports success as "at least one row affected". If
        /// the procedure turns row counting off, ExecuteNonQuery returns -1 and this still yields
        /// false.
        /// </summary>
        public bool UpdateExpOutByShip(string vesselID, string brinenoVslID, string location, string containerno, DateTime datePrepare, string isdnNo, string ShipBayNo)
        {
            SqlCommand cmd =new SqlCommand();
            // The arguments are passed in the helper's own order, with vesselID first and
            // ShipBayNo last, which here matches this method's signature.
            this.SetExpOutByShipParameterUpdate(ref cmd,vesselID,brinenoVslID,location,containerno,datePrepare,isdnNo,ShipBayNo);

            cmd.CommandType=System.Data.CommandType.StoredProcedure;
            cmd.CommandText="BRINENO_UpdateExpOutByShip";
            cmd.Connection=GetConnection;
            int i=0;
            try
            {
                i=cmd.ExecuteNonQuery();		    
            }
            catch(Exception ex)
            {
                SetErrorMsg=ex.Message;
            }
            // i stays 0 when ExecuteNonQuery throws, so a failed call returns false and leaves the
            // reason in SetErrorMsg.
            return (i>0);		
        }
        
        /// <summary>
        /// Fills cmd with the seven input parameters that BRINENO_UpdateExpOutByShip expects.
        /// Declaring the parameters first and assigning values by name afterwards means the order
        /// of the value lines does not matter.
        /// </summary>
        private void SetExpOutByShipParameterUpdate(ref SqlCommand cmd, string vesselID, string brinenoVslID, string location, string containerno, DateTime datePrepare, string isdnNo, string ShipBayNo)
        {
            // For NVarChar parameters the declared size caps what is sent, so a 20-character
            // container number would reach the procedure as its first 17 characters. The last
            // argument is only a DataAdapter source-column name and plays no part when values are
            // set directly.
            cmd.Parameters.Add(new SqlParameter("@containerno",SqlDbType.NVarChar,17,"containerno"));                        
            cmd.Parameters.Add(new SqlParameter("@vesselID",SqlDbType.NVarChar,10,"vesselID"));            
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID",SqlDbType.NVarChar,10,"brinenoVslID"));            
            cmd.Parameters.Add(new SqlParameter("@datePrepare",SqlDbType.DateTime,8,"datePrepare"));            
            cmd.Parameters.Add(new SqlParameter("@isdnno",SqlDbType.NVarChar,20,"isdnno"));            
            cmd.Parameters.Add(new SqlParameter("@shipbayNo",SqlDbType.NVarChar,20,"shipbayNo"));            
            // The procedure parameter is @cylocation but it carries the location argument.
            cmd.Parameters.Add(new SqlParameter("@cylocation",SqlDbType.NVarChar,10,"location"));            

            cmd.Parameters["@vesselID"].Value=vesselID;
            cmd.Parameters["@brinenoVslID"].Value=brinenoVslID;
            cmd.Parameters["@containerno"].Value=containerno;
            cmd.Parameters["@cylocation"].Value=location;
            cmd.Parameters["@datePrepare"].Value=datePrepare;
            cmd.Parameters["@isdnno"].Value=isdnNo;
            cmd.Parameters["@shipbayNo"].Value=ShipBayNo;
        }
        
        /// <summary>
        /// Runs BRINENO_DeleteExpOutByShip and returns true only when the procedure reports at
        /// least one affected row. Any exception is stored in SetErrorMsg and gives false.
        /// </summary>
        public bool DeleteExpOutByShip(string location, string vesselID, string brinenoVslID, string containerno, string activity)
        {
            SqlCommand cmd =new SqlCommand();
            // The helper takes vesselID before location, unlike this method, so the call reorders
            // the arguments. Keep the two in step if either signature changes.
            this.SetExpOutByShipParameterDelete(ref cmd, vesselID,brinenoVslID,location,containerno, activity);

            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "BRINENO_DeleteExpOutByShip";
            cmd.Connection = GetConnection;
            
            int i = 0;
            try
            {
                i = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                SetErrorMsg = ex.Message;
            }
            return (i>0);
        }
        
        private void SetExpOutByShipParameterDelete(ref SqlCommand cmd, string vesselID, string brinenoVslID, string location, string containerno, string activity)
        {
            cmd.Parameters.Add(new SqlParameter("@containerno" ,SqlDbType.NVarChar,17,"containerno"));                        
            cmd.Parameters.Add(new SqlParameter("@vesselID",SqlDbType.NVarChar,10,"vesselID"));            
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID",SqlDbType.NVarChar,10,"brinenoVslID"));                        
            cmd.Parameters.Add(new SqlParameter("@cylocation",SqlDbType.NVarChar,10,"location"));                                                
            cmd.Parameters.Add(new SqlParameter("@activity",SqlDbType.NVarChar,2,"activity"));                                                            

            cmd.Parameters["@vesselID"].Value=vesselID;
            cmd.Parameters["@brinenoVslID"].Value=brinenoVslID;
            cmd.Parameters["@containerno"].Value=containerno;
            cmd.Parameters["@cylocation"].Value=location;            
            cmd.Parameters["@activity"].Value=activity;
        }
        
        
        /// <summary>
        /// Writes the pending changes of dsUser's LocationCY table back through ad. True means
        /// ad.Update threw nothing, not that any row changed.
        /// </summary>
        public Boolean UpdateCY()
        {
            bool bRet = false;

            try
            {
                // ad must already hold the commands needed for each kind of change in LocationCY.
                // dsUser must still contain that table, which a later Open* call that replaces
                // dsUser would remove.
                ad.Update(dsUser, "LocationCY");
                bRet = true;
            }
            catch (Exception ex)
            {
                SetErrorMsg = ex.Message;
            }
            return bRet;
        }

		/// <summary>
		/// Loads every row of SystemParam into dsUser under the table name SystemParam and returns
		/// OpenTable's result.
		/// </summary>
		public bool OpenParam()
		{
			string sql = "Select * " +
                           "  from SystemParam ";

			bool bRes = OpenTable("SystemParam",sql,ref dsUser);
			return bRes;
		}

		/// <summary>
        /// This function is used to read reftable from stevedoring into memory.
		/// use dsRef to refer to the results.
		/// </summary>
		public void openAllRefStvVesselTB(string sRefDB, string sMainDB, ref DataSet dsRef)		
		{
			// Lookups are read from the reference database, so the connection is pointed there
			// first and pointed back to sMainDB at the end.
			ChangeDatabaseName(sRefDB);

            // Each table is stored under its own key in dsRef, such as stevedor or tallyClert.
            // Code that reads dsRef must use these names exactly.
            OpenTable("jentera","select code,name from stvJentera",ref dsRef);
            OpenTable("jenPetak", "select code,name from jenteraPetak", ref dsRef);
            // The same trader profile table feeds two lists. Traders flagged stevedore = 1 go to
            // stevedor and those flagged tally_Clerk = 1 go to tallyClert.
            OpenTable("stevedor", "select trader_code,trader_name from ref_trader_profile where stevedore = 1", ref dsRef);
            OpenTable("tallyClert", "select trader_code,trader_name from ref_trader_profile where tally_Clerk = 1", ref dsRef);
		
            // Setting a primary key lets callers look rows up by code with Rows.Find. It needs
            // each of the four tables present in dsRef, and it throws if a key column holds
            // duplicate codes.
            dsRef.Tables["jentera"].PrimaryKey = new DataColumn[] {dsRef.Tables["jentera"].Columns["code"]}; 
            dsRef.Tables["jenPetak"].PrimaryKey = new DataColumn[] {dsRef.Tables["jenPetak"].Columns["code"]}; 
            dsRef.Tables["stevedor"].PrimaryKey = new DataColumn[] {dsRef.Tables["stevedor"].Columns["trader_code"]}; 
            dsRef.Tables["tallyClert"].PrimaryKey = new DataColumn[] {dsRef.Tables["tallyClert"].Columns["trader_code"]}; 

            // Runs last so that later queries on this connection go to the main database again.
            ChangeDatabaseName(sMainDB);
        }
        
        /// <summary>
        /// Loads the stvVessel grid into dsUser as StvVsl and renames some columns, for example
        /// VoyageCode as Voyage and ATA as Arrival. Filter is appended as is, so it must carry its
        /// own WHERE or ORDER BY keywords.
        /// </summary>
        public bool OpenStvVesselFilter(string Filter)
        {
            string sql = "Select VesselID,VoyageCode as Voyage,SCNNo as SCN,VesselName as Name,shipAgent as Agent,BerthNo as Berth," +
                "ATA as Arrival,ATD as Departure,noGang1,noGang2,noGang3,noGang4,jentera,jenteraDesc,jenPetak,jenPetakDesc,tallyClert,tallyClertDesc,stevedor,stevedorDesc from stvVessel "
                + Filter;
            bool bRes = OpenTable("StvVsl", sql, ref dsUser);
            return bRes;
        }
        
        /// <summary>
        /// Lists berthed vessels from StvVesselBerth into DRIVER_LIST with the same display aliases
        /// as OpenStvVesselFilter. OpenDriverShiftItem loads the driver rows into DRIVER_LIST_ITEM.
        /// </summary>
        public bool OpenDriverShiftList(string Filter)
        {
            string sql = "Select VesselID,VoyageCode as Voyage,SCNNo as SCN,VesselName as Name,shipAgent as Agent,BerthNo as Berth,ATA as Arrival,ATD as Departure from StvVesselBerth " + Filter;
            bool bRes = OpenTable("DRIVER_LIST", sql, ref dsUser);
            return bRes;
        }
        
        public bool OpenDriverShiftItem(string Filter)
        {
            string sql = "Select * from StvVesselDriver " + Filter;
            bool bRes = OpenTable("DRIVER_LIST_ITEM", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Loads StvVesselBerth into dsVessel and adds the stevedore's trader name as s_name.
        /// </summary>
        public bool OpenStvVesselBerth(string Filter)
        {
            string sql;
            // Filter follows the join condition directly. Text that starts with WHERE filters
            // rows, while text that starts with AND only narrows the match and leaves s_name null
            // for excluded berths.
            sql = "Select s.*, t.trader_name as s_name from StvVesselBerth s LEFT OUTER JOIN "+
                sRefTbl + ".DBO.REF_TRADER_PROFILE t ON  s.stevedore = t.trader_code " +
                "AND t.stevedore = 1 " +
                Filter;

            bool bRes = OpenTable("stvVesselBerth", sql, ref dsVessel);
            return bRes;
        }

        public bool OpenStvVesselDriver(string Filter)
        { 
            string sql = "Select stvVesselDriver.*  from StvVesselDriver  " + Filter;

            bool bRes = OpenTable("stvVesselDriver", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Loads outturn headers with the shift description and two trader names. The same trader
        /// table is joined twice, as stevedore (stevedore = 1, alias stv_name) and as tally company
        /// (tally_clerk = 1, alias tally_name).
        /// </summary>
        public bool OpenOuturnHeader(string Filter)
        {
            string sql;
            sql = "Select o.*, r.descr, t.trader_name AS stv_name, t1.trader_name AS tally_name from outurn_hdr o LEFT OUTER JOIN " +
                                    sRefTbl + ".DBO.REF_SHIFT_CATEGORY r ON o.shift = r.code " +
                                      " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON o.stevedore = t.trader_code AND t.stevedore= 1 " + 
                                      " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t1 ON o.TallyCo = t1.trader_code AND t1.tally_clerk = 1 " + Filter;

            bool bRes = OpenTable("outurn_hdr", sql, ref dsUser);
            return bRes;
        }

        public bool OpenOuturnItem(string Filter)
        {
            string sql = "Select * from outurn_item  " + Filter; 
            
            bool bRes = OpenTable("outurn_item", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Joins each outturn header to its items into dOuturn as outurn_report, giving one row per
        /// item.
        /// </summary>
        public bool OpenOuturnReport(string Filter)
        {
            // * already returns the item columns that are then listed again. When a DataAdapter
            // fills a table with duplicate column names it numbers the repeats, for example date1,
            // so readers must pick the copy they want.
            string sql = "Select * , a.date, a.hatch_no, a.tonne, a.tonne_complete, a.type, a.cargo_type, a.no_of_package from outurn_hdr " +
                        " INNER JOIN outurn_item a ON outurn_hdr.outurn_no = a.outurn_no " + Filter;
            
            bool bRes = OpenTable("outurn_report", sql, ref dOuturn);
            return bRes;
        }

        /// <summary>
        /// Builds the open-job tree in dsUser. VslProfile holds unclosed job profiles for vessels
        /// of type 'V', RequestNoList holds their gang requests with any shift cargo booking, and
        /// ShiftCargoItem holds the booked cargo items.
        /// </summary>
        public bool OpenShiftCargoHdrByVslProfile(string Filter1, string Filter2)
        {
            string sqlWhereVslClause = "";
            string sqlWhereSCNClause = "";
            string SQL = "";
            try
            {
                // Filter1 must be a bare condition. It gets an AND prefix and is then pasted into
                // all three statements, each with its own aliases in scope.
                if (Filter1 != "") sqlWhereVslClause = " AND "+ Filter1;

                // In this statement the condition follows WHERE (c.closed = 0), with C, v and m as
                // the aliases. ETA, ATA, alongside and ATD come from master_scn only when one
                // matches vsl_id and internal_scn, and stay null otherwise.
                SQL ="SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd "+
                        "FROM "+sMainDB+".dbo.Stv_vsl_job_profile C "+
                        " INNER JOIN "+sGateWay+".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        " LEFT OUTER JOIN "+sGateWay+".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                        " WHERE (c.closed = 0) "+sqlWhereVslClause;

                // In this statement the filter applies to the outer query, after the subquery's
                // closing bracket, where g, c, t and z are the aliases. Requests are joined to job
                // profiles by scn_no, and book_no and book_date stay null until a shift_cargo_hdr
                // exists for the request. Rows are sorted by operation type, required date and
                // shift.
                SQL += "; Select c.vsl_id "+
                        "	,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang "+
                        "	,t.trader_name AS gang_name, t.short_name, z.book_no, z.book_date "+
                        "	, g.required_on as ReqDate "+
                        "From "+sMainDB+".dbo.book_gang_itm g "+
                        "INNER JOIN "+sMainDB+".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=0) " +
                        "LEFT OUTER JOIN "+sRefTbl+".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                        "LEFT OUTER JOIN "+sMainDB+".DBO.shift_cargo_hdr z ON g.request_no=z.request_no " +
                        "Where c.internal_scn in " +
                        " ( SELECT C.internal_scn "+
                        "FROM "+sMainDB+".dbo.Stv_vsl_job_profile C "+
                        " INNER JOIN "+sGateWay+".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        " WHERE (c.closed = 0) " +
                        " )"+ sqlWhereVslClause+" Order by g.oprt_type, ReqDate, g.shift";
                
                // In this statement the filter lands inside the distinct-g subquery, where c now
                // means shift_cargo_hdr from the outer query. Cargo code and description come from
                // master_scn_cargo_dtls matched on both cargo type and scn_no.
                SQL += "; SELECT i.*, t.cargo_code, t.cargo_type, t.cargo_desc "+
                    " , t.cargo_remark " +    
                    " FROM "+sMainDB+".dbo.shift_cargo_item i "+
                    "Inner Join "+sMainDB+".dbo.shift_cargo_hdr c on i.book_no=c.book_no " +
                    "LEFT JOIN "+sGateWay+".DBO.master_scn_cargo_dtls t ON (i.type_of_cargo = t.rgo_type_code) "+
                    "AND (t.scn_no=c.scn_no) " +
                    "Where c.internal_scn in (" +
                    " Select distinct g.internal_scn "+
                    "From "+sMainDB+".dbo.book_gang_itm g  "+
                    "Where g.internal_scn in " +
                    " ( SELECT C.internal_scn "+
                    "FROM "+sMainDB+".dbo.Stv_vsl_job_profile C "+
                    "INNER JOIN "+sGateWay+".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                    "WHERE (c.closed = 0) " +
                    ")"+ sqlWhereVslClause+" )";

                // Swaps placeholder tokens for the configured database names wherever they occur
                // in the finished text, including any that come in through Filter1.
                SQL = SQL.Replace("BrinenoEGateway?", sGateWay);
                SQL = SQL.Replace("BrinenoRefTable?", sRefTbl);
                SQL = SQL.Replace("BrinenoStevedore?", sMainDB);
                
                // The three statements run as one batch on the shared connection.
                SqlDataAdapter da = new SqlDataAdapter(SQL, GetConnection);
                DataSet ds = new DataSet();
                // Fill makes one table per result set, in statement order, so the indexes below
                // depend on the order in which SQL was built.
                da.Fill(ds);
                ds.Tables[0].TableName = "VslProfile";
                ds.Tables[1].TableName = "RequestNoList";
                ds.Tables[2].TableName = "ShiftCargoItem";

                // Clearing the relations first guards against the new set being rejected by a
                // relation name that is already taken.
                ds.Relations.Clear();
                // Adding a relation also puts a unique constraint on the parent column and a
                // foreign key on the child. A repeated internal_scn in VslProfile, or a request
                // row whose internal_scn has no profile, throws here. The same holds for
                // request_no in Rel2.
                ds.Relations.Add("Rel1",
                    ds.Tables["VslProfile"].Columns["internal_scn"],
                    ds.Tables["RequestNoList"].Columns["internal_scn"]
                    );

                //Add Rel2 level
                ds.Relations.Add("Rel2",
                    ds.Tables["RequestNoList"].Columns["request_no"],
                    ds.Tables["ShiftCargoItem"].Columns["request_no"]
                    );
                
                // dsUser is replaced only after every step has worked, so on any failure callers
                // keep the previous dataset.
                dsUser = ds;
            }
            catch (Exception ex)
            {
                // The stored message has the stack trace first and the exception text after the
                // colon.
                SetErrorMsg = ex.StackTrace + ":" + ex.Message;
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Same three-level load as OpenShiftCargoHdrByVslProfile but only for closed job profiles
        /// (closed = 1), with the same tables, relations and filter placement.
        /// </summary>
        public bool OpenShiftCargoHdrByVslProfileClosed(string Filter1, string Filter2)
        {
            string sqlWhereVslClause = "";
            string sqlWhereSCNClause = "";
            string SQL = "";
            try
            {
                if (Filter1 != "") sqlWhereVslClause = " AND " + Filter1;

                SQL = "SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd " +
                        "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                        " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                        " WHERE (c.closed = 1) " + sqlWhereVslClause;

                SQL += "; Select c.vsl_id " +
                        "	,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                        "	,t.trader_name AS gang_name, t.short_name, z.book_no, z.book_date " +
                        "	, g.required_on as ReqDate " +
                        "From " + sMainDB + ".dbo.book_gang_itm g " +
                        "INNER JOIN " + sMainDB + ".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=1) " +
                        "LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                        "LEFT OUTER JOIN " + sMainDB + ".DBO.shift_cargo_hdr z ON g.request_no=z.request_no " +
                        "Where c.internal_scn in " +
                        " ( SELECT C.internal_scn " +
                        "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                        " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        " WHERE (c.closed = 1) " +
                        " )" + sqlWhereVslClause + " Order by g.oprt_type, ReqDate, g.shift";

                SQL += "; SELECT i.*, t.cargo_code, t.cargo_type, t.cargo_desc " +
                    " , t.cargo_remark " +
                    " FROM " + sMainDB + ".dbo.shift_cargo_item i " +
                    "Inner Join " + sMainDB + ".dbo.shift_cargo_hdr c on i.book_no=c.book_no " +
                    "LEFT JOIN " + sGateWay + ".DBO.master_scn_cargo_dtls t ON (i.type_of_cargo = t.rgo_type_code) " +
                    "AND (t.scn_no=c.scn_no) " +
                    "Where c.internal_scn in (" +
                    " Select distinct g.internal_scn " +
                    "From " + sMainDB + ".dbo.book_gang_itm g  " +
                    "Where g.internal_scn in " +
                    " ( SELECT C.internal_scn " +
                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                    "INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                    "WHERE (c.closed = 1) " +
                    ")" + sqlWhereVslClause + " )";

                SQL = SQL.Replace("BrinenoEGateway?", sGateWay);
                SQL = SQL.Replace("BrinenoRefTable?", sRefTbl);
                SQL = SQL.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter da = new SqlDataAdapter(SQL, GetConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                ds.Tables[0].TableName = "VslProfile";
                ds.Tables[1].TableName = "RequestNoList";
                ds.Tables[2].TableName = "ShiftCargoItem";

                ds.Relations.Clear();
                ds.Relations.Add("Rel1",
                    ds.Tables["VslProfile"].Columns["internal_scn"],
                    ds.Tables["RequestNoList"].Columns["internal_scn"]
                    );

                //Add Rel2 level
                ds.Relations.Add("Rel2",
                    ds.Tables["RequestNoList"].Columns["request_no"],
                    ds.Tables["ShiftCargoItem"].Columns["request_no"]
                    );

                dsUser = ds;
            }
            catch (Exception ex)
            {
                SetErrorMsg = ex.StackTrace + ":" + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a two-level tree into dsUser. Unclosed job profiles go into VslProfile, and shift
        /// cargo headers go into ShiftCargoHdr, linked by internal_scn. Here Filter1 applies only
        /// to the profile query.
        /// </summary>
        public bool OpenShiftCargoHdrByVslProfileBak(string Filter1, string Filter2)
        {
            string SQLVSL = "";
            string SQLSCN = "";
            try
            {
                if (Filter1 != "") SQLVSL = " AND "+ Filter1;
                
                string SQL ="SELECT v.* FROM Stv_vsl_job_profile v "+
                        "INNER JOIN "+sGateWay+".DBO.MASTER_VESSEL m ON v.vsl_id = m.vsl_id AND m.vsl_type = 'V' " +
                        "WHERE (closed = 0) "+SQLVSL;
                
                // Filter2 gets its own WHERE, so it must be a bare condition on shift_cargo_hdr
                // (alias v). Empty text loads every header.
                if (Filter2 != "") SQLSCN = " Where " + Filter2;
                SQL += "; SELECT v.* FROM shift_cargo_hdr v " + SQLSCN;
                
                SqlDataAdapter da = new SqlDataAdapter(SQL, GetConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                ds.Tables[0].TableName = "VslProfile";
                ds.Tables[1].TableName = "ShiftCargoHdr";

                ds.Relations.Clear();
                // Every ShiftCargoHdr row needs a matching profile. A header for a closed or
                // filtered-out profile breaks the foreign key and the method returns false.
                ds.Relations.Add("Rel1",
                    ds.Tables["VslProfile"].Columns["internal_scn"],
                    ds.Tables["ShiftCargoHdr"].Columns["internal_scn"]
                    );

                dsUser = ds;
            }
            catch (Exception ex)
            {
                SetErrorMsg = ex.StackTrace + ":" + ex.Message;
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Loads shift_cargo_hdr rows into dsUser. Filter is appended verbatim and so carries its
        /// own WHERE.
        /// </summary>
        public bool OpenShiftCargoHeader(string Filter)
        {
            string sql = "Select * from shift_cargo_hdr "+Filter;
            bool bRes = OpenTable("shift_cargo_hdr", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Unlike OpenShiftCargoHeader, this method adds the WHERE itself, so sFilter is a bare
        /// condition. An empty string returns the whole table from the main database.
        /// </summary>
        public bool OpenShiftCargoHdrWithRequestNoExisted(string sFilter)
        {
            if (sFilter != "") sFilter = "Where " + sFilter;
            string sql = "SELECT * FROM " + sMainDB + ".dbo.Shift_cargo_hdr " + 
                sFilter;            
            bool bRes = OpenTable("ShiftCargoHdrWithRequestNoExisted", sql, ref dsUser);
            return bRes;
        }
        
        public bool OpenShiftCargoItem(string Filter)
        {
            string sql = "Select * from shift_cargo_item  " + Filter;
            bool bRes = OpenTable("shift_cargo_item", sql, ref dsUser);
            return bRes;
        }
        
        /// <summary>
        /// Machinery-leasing version of the open-job tree. It gives VslProfile, then RequestListing
        /// (gang requests with any Machinery_Hdr booking), then MLeasingItem, with Filter1 placed
        /// in each statement as in OpenShiftCargoHdrByVslProfile.
        /// </summary>
        public bool OpenMLeasingHdrByVslProfile(string Filter1, string Filter2)
        {
            string sqlWhereVslClause = "";
            string sqlWhereSCNClause = "";
            string SQL = "";
            try
            {
                if (Filter1 != "") sqlWhereVslClause = " AND " + Filter1;

                SQL = "SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd " +
                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                    " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                    " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                    " WHERE (c.closed = 0) " + sqlWhereVslClause;

                SQL += "; Select c.vsl_id " +
                    		"	,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                    		"	,t.trader_name AS gang_name, t.short_name, z.book_no " +
                    		"	, g.required_on as ReqDate " +
                    	"From " + sMainDB + ".dbo.book_gang_itm g " +
	                    "INNER JOIN " + sMainDB + ".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=0) "+
                    	"LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                        "LEFT OUTER JOIN " + sMainDB + ".DBO.Machinery_Hdr z ON g.request_no=z.request_no " +
                    	"Where c.internal_scn in " +
	                    " ( SELECT C.internal_scn "+
	                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
	                    " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        " WHERE (c.closed = 0) " +
                        " )" + sqlWhereVslClause + " Order by g.oprt_type, ReqDate, g.shift";


                // Equipment names come from port_gen_table rows of type 'EQP', and short_name
                // comes from the trader charged. request_no is selected explicitly because Rel2
                // links on it.
                SQL += "; SELECT  i.request_no, i.book_no, i.type, i.equipment, i.particulars, i.id_chasis "+
                    ", p.descr AS e_Name , i.required_no, i.rentalby "+
                    ",rtp.short_name FROM " + sMainDB + ".dbo.machinery_item i " +
                    "Inner Join " + sMainDB + ".dbo.Machinery_Hdr c on i.book_no=c.book_no  "+
                    "LEFT OUTER JOIN " + sRefTbl + ".DBO.port_gen_table p ON i.equipment = p.code "+
                    "AND p.type = 'EQP' LEFT JOIN " + sRefTbl + ".dbo.ref_trader_profile rtp on i.charge_to=rtp.trader_code " +
                    "Where c.internal_scn in (" +
                    " Select distinct g.internal_scn " +
                    "From " + sMainDB + ".dbo.book_gang_itm g  " +
                    "Where g.internal_scn in " +
                    " ( SELECT C.internal_scn " +
                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                    "INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                    "WHERE (c.closed = 0) " +
                    ")" + sqlWhereVslClause + " )";

                SQL = SQL.Replace("BrinenoEGateway?", sGateWay);
                SQL = SQL.Replace("BrinenoRefTable?", sRefTbl);
                SQL = SQL.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter da = new SqlDataAdapter(SQL, GetConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                ds.Tables[0].TableName = "VslProfile";
                ds.Tables[1].TableName = "RequestListing";
                ds.Tables[2].TableName = "MLeasingItem";

                ds.Relations.Clear();
                ds.Relations.Add("Rel1",
                    ds.Tables["VslProfile"].Columns["internal_scn"],
                    ds.Tables["RequestListing"].Columns["internal_scn"]
                    );
                
                // Each MLeasingItem row must carry a request_no present in RequestListing, and
                // those request numbers must be unique there, or Add throws and the method returns
                // false.
                ds.Relations.Add("Rel2",
                    ds.Tables["RequestListing"].Columns["request_no"],
                    ds.Tables["MLeasingItem"].Columns["request_no"]
                    );

                dsUser = ds;
            }
            catch (Exception ex)
            {
                SetErrorMsg = ex.StackTrace + ":" + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closed-job version of OpenMLeasingHdrByVslProfile. It differs only in using closed = 1
        /// in every statement.
        /// </summary>
        public bool OpenMLeasingHdrByVslProfileClosed(string Filter1, string Filter2)
        {
            string sqlWhereVslClause = "";
            string sqlWhereSCNClause = "";
            string SQL = "";
            try
            {
                if (Filter1 != "") sqlWhereVslClause = " AND " + Filter1;

                SQL = "SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd " +
                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                    " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                    " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                    " WHERE (c.closed = 1) " + sqlWhereVslClause;

                SQL += "; Select c.vsl_id " +
                    		"	,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                    		"	,t.trader_name AS gang_name, t.short_name, z.book_no " +
                    		"	, g.required_on as ReqDate " +
                    	"From " + sMainDB + ".dbo.book_gang_itm g " +
	                    "INNER JOIN " + sMainDB + ".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=1) "+
                    	"LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                        "LEFT OUTER JOIN " + sMainDB + ".DBO.Machinery_Hdr z ON g.request_no=z.request_no " +
                    	"Where c.internal_scn in " +
	                    " ( SELECT C.internal_scn "+
	                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
	                    " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        " WHERE (c.closed = 1) " +
                        " )" + sqlWhereVslClause + " Order by g.oprt_type, ReqDate, g.shift";


                SQL += "; SELECT  i.request_no, i.book_no, i.type, i.equipment, i.particulars, i.id_chasis "+
                    ", p.descr AS e_Name , i.required_no, i.rentalby "+
                    ",rtp.short_name FROM " + sMainDB + ".dbo.machinery_item i " +
                    "Inner Join " + sMainDB + ".dbo.Machinery_Hdr c on i.book_no=c.book_no  "+
                    "LEFT OUTER JOIN " + sRefTbl + ".DBO.port_gen_table p ON i.equipment = p.code "+
                    "AND p.type = 'EQP' LEFT JOIN " + sRefTbl + ".dbo.ref_trader_profile rtp on i.charge_to=rtp.trader_code " +
                    "Where c.internal_scn in (" +
                    " Select distinct g.internal_scn " +
                    "From " + sMainDB + ".dbo.book_gang_itm g  " +
                    "Where g.internal_scn in " +
                    " ( SELECT C.internal_scn " +
                    "FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                    "INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                    "WHERE (c.closed = 1) " +
                    ")" + sqlWhereVslClause + " )";

                SQL = SQL.Replace("BrinenoEGateway?", sGateWay);
                SQL = SQL.Replace("BrinenoRefTable?", sRefTbl);
                SQL = SQL.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter da = new SqlDataAdapter(SQL, GetConnection);
                DataSet ds = new DataSet();
                da.Fill(ds);
                ds.Tables[0].TableName = "VslProfile";
                ds.Tables[1].TableName = "RequestListing";
                ds.Tables[2].TableName = "MLeasingItem";

                ds.Relations.Clear();
                ds.Relations.Add("Rel1",
                    ds.Tables["VslProfile"].Columns["internal_scn"],
                    ds.Tables["RequestListing"].Columns["internal_scn"]
                    );

                ds.Relations.Add("Rel2",
                    ds.Tables["RequestListing"].Columns["request_no"],
                    ds.Tables["MLeasingItem"].Columns["request_no"]
                    );

                dsUser = ds;
            }
            catch (Exception ex)
            {
                SetErrorMsg = ex.StackTrace + ":" + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads machinery_hdr rows with the ship agent's name as sa_name, taken only from traders
        /// flagged sa = 1. As with the other joins, Filter must start with WHERE to filter the
        /// headers themselves.
        /// </summary>
        public bool OpenMachineLeasingHeader(string Filter)
        {
            string sql = "Select m.*, t.trader_name AS sa_name from machinery_hdr m " +
                " LEFT OUTER JOIN " +
                sRefTbl + ".DBO.REF_TRADER_PROFILE t ON  m.ship_agent = t.trader_code " +
                "AND t.sa= 1 " +
                Filter;

            bool bRes = OpenTable("machinery_hdr", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Adds WHERE itself, like OpenShiftCargoHdrWithRequestNoExisted, and loads the main
        /// database's machinery_hdr into MachineryHdrWithRequestNoExisted.
        /// </summary>
        public bool OpenMachineryHdrWithRequestNoExisted(string sFilter)
        {
            if (sFilter != "") sFilter = "Where " + sFilter;
            string sql = "SELECT * FROM " + sMainDB + ".dbo.machinery_hdr " +
                sFilter;
            bool bRes = OpenTable("MachineryHdrWithRequestNoExisted", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Loads machinery items with a tariff code and rate, sorted by usage date and shift.
        /// </summary>
        public bool OpenMachineLeasingItem(string Filter)
        {
            // The rate is found in two steps. The item is matched to an equipment list row on
            // class, particulars and id_chasis, and that row's tariff_code picks the rate.
            // Unmatched items keep null code and rate, and an item with several matching list rows
            // appears once for each. Filter sits before ORDER BY, so it may hold a WHERE clause
            // but no ORDER BY of its own.
            string sql = "Select m.*, rtc.code, rtc.rate from "+sMainDB+".dbo.machinery_item m " +
                        "Left Join "+sMainDB+".dbo.BRINENOEquipmentListItem k on m.equipment=k.class and "+
                        "m.particulars=k.particulars and m.id_chasis=k.id_chasis "+
                        "Left Join "+sRefTbl+".dbo.ref_tariff_code rtc on k.tariff_code = rtc.code "+Filter + 
                        " Order by m.used_on, m.shift";

            sql = sql.Replace("BrinenoEGateway?", sGateWay);
            sql = sql.Replace("BrinenoRefTable?", sRefTbl);
            sql = sql.Replace("BrinenoStevedore?", sMainDB);
            
            bool bRes = OpenTable("machinery_item", sql, ref dsUser);
            return bRes;
        }

        /// <summary>
        /// Loads VesselBerth rows into dsMaster as StvLKK with the same display aliases as the
        /// stevedoring vessel lists. Filter is appended verbatim.
        /// </summary>
        public bool OpenLKKList(string Filter)
        {
            string sql = "Select VesselID,VoyageCode as Voyage,SCNNo as SCN,VesselName as Name,shipAgent as Agent,BerthNo as Berth," +
                "ATA as Arrival,ATD as Departure from VesselBerth " + Filter;

            bool bRes = OpenTable("StvLKK", sql, ref dsMaster);
            return bRes;
        }

        /// <summary>
        /// Loads StvLKK rows into dsMaster under the table name LKK_LISTING, which is a different
        /// name from the StvLKK table filled by OpenLKKList.
        /// </summary>
        public bool OpenLKK(string Filter)
        {
            string sql = "Select * from StvLKK  " + Filter;

            bool bRes = OpenTable("LKK_LISTING", sql, ref dsMaster);
            return bRes;
        }
    }
}
