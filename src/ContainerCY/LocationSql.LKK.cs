/*
 * Loads stevedoring job data from SQL Server into DataSets that replace dsUser, and returns true
 * on success. Each method builds query text across the databases named by sMainDB, sGateWay and
 * sRefTbl. The single-table loaders pass their SQL to OpenTable. The multi-table loaders send
 * several SELECTs in one batch, rename the result tables by position and link them with
 * DataRelations, so a view can drill from a vessel job profile down to requests or headers and
 * then to items. Callers pass filters as raw SQL condition text, which is concatenated into the
 * statements. On an exception the multi-table loaders write SetErrorMsg, return false and leave
 * dsUser unchanged.
 */
using System;
using System.Linq;
using SolvoRio.MSSqlConnect;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib
    {

        /// <summary>
        /// Loads closed (closed = 1) vessel job profiles, their gang booking requests and the daily
        /// cargo gear items behind those requests as three related tables. Only sqlSCN shapes the
        /// SQL here: it becomes an extra AND condition spliced into every statement.
        /// </summary>
        public bool OpenStvCargoGearByVslProfileCloseActivity(string Filter, string sqlSCN, string sqlCode)
        {
            try
            {
                string sqlStaff = "";
                string sSCN = "";
                string sWhereCode = "";
                // An empty sqlSCN adds no condition. Any other value, for example "c.scn_no =
                // 'X'", becomes " AND c.scn_no = 'X'" after the closed test.
                if (sqlSCN != "") sqlStaff = " AND " + sqlSCN;


                // First statement. The left join to master_scn keeps profiles that have no
                // matching scn row; their eta, ata, along_site and atd come back null.
                string sSql = " SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                              " WHERE (c.closed = 1) " + sqlStaff;

                // Second statement: one row per gang booking whose scn_no matches a closed
                // profile, with dg_no from any cargo gear header sharing the request_no (null when
                // none). sqlStaff follows the subquery's closing parenthesis, so it filters the
                // outer query, where c is the job profile and g, t, z are in scope.
                sSql += @"; Select c.vsl_id  ,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                        @" ,t.trader_name AS gang_name, t.short_name, z.dg_no , g.required_on as ReqDate From " + sMainDB + @".dbo.book_gang_itm g " +
                        @" INNER JOIN " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=1) " +
                        @" LEFT OUTER JOIN " + sRefTbl + @".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                        @" LEFT OUTER JOIN " + sMainDB + @".DBO.Stv_Daily_Cargo_Gear_hdr z ON g.request_no=z.request_no " +
                        @" Where c.internal_scn in " +
                        @" ( SELECT C.internal_scn FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                        @" INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        @" WHERE (c.closed = 1) " +
                        " )" + sqlStaff + @" Order by g.oprt_type, ReqDate, g.shift";

                // Third statement: cargo gear items whose header's internal_scn has a gang booking
                // under a closed vessel profile. Here sqlStaff lands inside the middle subquery,
                // after the innermost one closes. It sees g and, by correlation, the outer i, c, p
                // and t, where c is the cargo gear header rather than the job profile. The same
                // condition text must therefore make sense in all three places.
                sSql += @"; SELECT i.*, c.cargo_code, p.descr AS e_Name " +
                        @" , t.cargo_type, t.cargo_desc, t.cargo_remark " +
                        @" FROM " + sMainDB + @".dbo.Stv_Daily_Cargo_Gear_Itm i " +
                        @" Inner Join " + sMainDB + @".dbo.Stv_Daily_Cargo_Gear_hdr c on i.dg_no=c.dg_no " +
                        @" LEFT OUTER JOIN " + sRefTbl + @".DBO.port_gen_table p ON i.equipment_class = p.code AND p.type = 'EQP' " +
                        @" LEFT JOIN " + sGateWay + @".DBO.master_scn_cargo_dtls t ON (c.cargo_code = t.rgo_type_code) AND (t.scn_no=c.scn_no) " +
                        @" Where c.internal_scn in " +
                        @" ( " +
                        @" Select distinct g.internal_scn From " + sMainDB + @".dbo.book_gang_itm g Where g.internal_scn in " +
                        @" ( SELECT C.internal_scn FROM " + sMainDB + @".dbo.Stv_vsl_job_profile C " +
                        @" INNER JOIN " + sGateWay + @".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        @" WHERE (c.closed = 1) " +
                        " )" + sqlStaff + @" " +
                        " )";
                
                // Swaps each placeholder token left in the text, including any carried in by
                // sqlSCN, for the configured database name.
                sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
                sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
                sSql = sSql.Replace("BrinenoStevedore?", sMainDB);

                // The adapter sends the whole semicolon-separated batch at once. Fill adds one
                // table per result set in statement order, which is why the renames below use
                // indexes 0 to 2.
                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                // These indexes follow the order of the SELECTs above; adding or reordering a
                // statement shifts them.
                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "RequestListing";
                objDs.Tables[2].TableName = "CargoGearItm";

                objDs.Relations.Clear();
                // By default Relations.Add also puts a unique constraint on the parent columns and
                // a foreign-key constraint on the child. A duplicate internal_scn in VslProfile,
                // or a request whose internal_scn has no profile row, makes Add throw, and the
                // catch turns that into false.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"] },
                                     new DataColumn[] { objDs.Tables["RequestListing"].Columns["internal_scn"] });
                // Links each request to its cargo gear items by request_no, so request_no must be
                // unique within RequestListing for the constraint to be created.
                objDs.Relations.Add("Rel2", 
                                     objDs.Tables["RequestListing"].Columns["request_no"],
                                     objDs.Tables["CargoGearItm"].Columns["request_no"]);

                // dsUser is only replaced after the fill, the renames and both relations have
                // succeeded.
                dsUser = objDs;

            }
            catch (Exception exp)
            {
                // The new text is appended after the current GetErrorMsg value, followed by the
                // stack trace and message. The LKK loaders below overwrite the message instead.
                SetErrorMsg = this.GetErrorMsg + exp.StackTrace + ": " + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads open (closed = 0) vessel job profiles with their daily cargo gear headers and
        /// items. Each argument feeds its own statement: sqlSCN is an AND on the profiles, Filter a
        /// WHERE on the headers, and sqlCode a WHERE on the items.
        /// </summary>
        public bool OpenStvCargoGearByVslProfileBak(string Filter, string sqlSCN, string sqlCode)
        {
            try
            {
                string sqlStaff = "";
                string sSCN = "";
                string sWhereCode = "";
                if (sqlSCN != "") sqlStaff = " AND " + sqlSCN;


                // m.ATD IS NULL is part of the left join's ON clause, not the WHERE. A profile
                // whose scn already has an ATD is still returned, only with eta and ata null.
                string sSql = " SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata " +
                              " FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C" +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND (m.ATD IS NULL) AND c.internal_scn = m.internal_scn " +
                              " WHERE (c.closed = 0) " + sqlStaff;

                // Filter is placed after the derived table j, so it may refer to C (the header), t
                // and j.
                if (Filter != "") sSCN = " WHERE " + Filter;

                // The inner join to derived table j keeps only headers whose internal_scn belongs
                // to an open profile with a null master_scn ATD. A profile row can therefore
                // appear here with no headers under it.
                sSql += @"; " +
                            @" SELECT C.*, t.trader_name AS S_Name " +
                        @" FROM " + sMainDB + @".dbo.Stv_Daily_Cargo_Gear_hdr C " +
                        @" LEFT OUTER JOIN " + sRefTbl + @".DBO.REF_TRADER_PROFILE t ON C.stevedore = t.trader_code AND t.stevedore = 1 " +
                        @" INNER JOIN (select s.internal_scn, s.scn_no from " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE s " +
                        @" inner join " + sGateWay + @".dbo.master_scn m on s.internal_scn=m.internal_scn and (m.atd is null) where (s.closed=0)) j on c.internal_scn=j.internal_scn" +
                        sSCN;

                // An empty sqlCode leaves the item statement unfiltered.
                if (sqlCode != "") sWhereCode = " WHERE " + sqlCode;
                // In this statement m names the cargo gear header in the outer query, while the m
                // inside j is master_scn and is visible only within those parentheses. A sqlCode
                // condition on m therefore refers to the header.
                sSql += @"; " +
                        @"  SELECT t.descr AS e_Name, C.* FROM " + sMainDB + @".dbo.Stv_Daily_Cargo_Gear_Itm C " +
                        @" LEFT OUTER JOIN " + sRefTbl + @".DBO.port_gen_table t ON C.equipment_class = t.code AND t.type = 'EQP' " +
                        @" LEFT OUTER JOIN " + sMainDB + @".DBO.Stv_Daily_Cargo_Gear_hdr m ON m.dg_no = c.dg_no " +
                        @" INNER join (select s.internal_scn, s.scn_no from " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE s " +
                        @" inner join " + sGateWay + @".dbo.master_scn m on s.internal_scn=m.internal_scn and (m.atd is null) where (s.closed=0)) j on m.internal_scn=j.internal_scn" +
                        sWhereCode;

                sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
                sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
                sSql = sSql.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "CargoGearHdr";
                objDs.Tables[2].TableName = "CargoGearItm";

                objDs.Relations.Clear();
                // Hangs headers under profiles by internal_scn, and items under headers by dg_no.
                // The default constraints apply, so a header with no matching profile, or an item
                // with no matching header, makes Add throw.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"] },
                                     new DataColumn[] { objDs.Tables["CargoGearHdr"].Columns["internal_scn"] });
                objDs.Relations.Add("Rel2", 
                                     objDs.Tables["CargoGearHdr"].Columns["dg_no"],
                                     objDs.Tables["CargoGearItm"].Columns["dg_no"]);

                dsUser = objDs;

            }
            catch (Exception exp)
            {
                // Appends to the existing GetErrorMsg text, as the first loader does.
                SetErrorMsg = this.GetErrorMsg + exp.StackTrace + ": " + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The table name is unqualified, so it resolves in the connection's default database. A
        /// null or empty Filter loads every row. OpenTable stores the result in dsUser under the
        /// name StaffProfile.
        /// </summary>
        public bool OpenStvStaffProfile(string Filter)
        {
            string whr = "";
            if ((Filter != "") && (Filter != null)) whr = " where " + Filter;
            string SQL = @"SELECT * FROM Stv_staff_profile" + whr;
            return OpenTable("StaffProfile", SQL, ref dsUser);

        }

        /// <summary>
        /// Same pattern as OpenStvStaffProfile against UserPass: a null or empty Filter returns all
        /// rows, otherwise it becomes a WHERE clause.
        /// </summary>
        public bool OpenStvStaff(string Filter)
        {            
            string whr = "";
            if ((Filter != "") && (Filter != null)) whr = " where " + Filter;
            string sSQL = "SELECT * FROM UserPass" + whr;
            return OpenTable("StvStaff", sSQL, ref dsUser);

        }

        /// <summary>
        /// Filter is appended verbatim, so the caller must include the WHERE keyword; an empty
        /// string loads every header.
        /// </summary>
        public bool OpenLKKHdr(string Filter)
        {
            string sSQL = @"SELECT * FROM " + sMainDB + ".dbo.Stv_LKK_hdr " + Filter;
            return OpenTable("LKKHdr", sSQL, ref dsUser);

        }

        /// <summary>
        /// Unlike OpenLKKHdr, this takes a bare condition and adds "Where " itself; an empty string
        /// loads every header.
        /// </summary>
        public bool OpenLKKHdrWithRequestNoExisted(string sFilter)
        {
            if (sFilter != "") sFilter = "Where " + sFilter;
            string sSQL = @"SELECT * FROM " + sMainDB + ".dbo.Stv_LKK_hdr " + sFilter;
            return OpenTable("LKKHdrWithRequestNoExisted", sSQL, ref dsUser);

        }

        /// <summary>
        /// One row per hatch header, with the scn_no of its LKK header taken through the inner
        /// join. Filter is appended verbatim after the join, so it must supply its own WHERE.
        /// </summary>
        public bool OpenLKKTonnage(string Filter)
        {

            string sSQL = @"SELECT " +
                          @"Lkkhdr.scn_no, Hatchhdr.lkk_no, Hatchhdr.tonnage " +
                          @"from " + sMainDB + @".dbo.stv_lkk_hatch_hdr Hatchhdr " +
                          @"inner join " + sMainDB + @".dbo.stv_lkk_hdr Lkkhdr on Hatchhdr.lkk_no = Lkkhdr.lkk_no " +
                          Filter;
            return OpenTable("LKKHatchTonnage", sSQL, ref dsUser);

        }

        /// <summary>
        /// Filter must not be null because Trim is called on it. A whitespace-only value counts as
        /// empty and adds no WHERE.
        /// </summary>
        public bool OpenLKKHatchHdr(string Filter)
        {

            if (Filter.Trim() != "") Filter = " Where " + Filter;
            string sSQL = @"SELECT * FROM " + sMainDB + ".dbo.Stv_LKK_Hatch_hdr " + Filter;
            return OpenTable("LKKHatchHdr", sSQL, ref dsUser);
        }

        /// <summary>
        /// Returns one row per hatch header, with its LKK header's scn_no and shift, the
        /// stevedore's trader name and the declared discharge and load dwt, newest end_time first.
        /// sFilter is a bare condition that gets its own Where.
        /// </summary>
        public bool OpenFinalTonnage(string sFilter)
        {
            if (sFilter.ToString().Trim() != "") sFilter = " Where " + sFilter;
            // The text is written with placeholder tokens instead of the database fields, so the
            // Replace calls below must run before OpenTable. The left joins keep hatch rows that
            // have no trader or cargo-detail match, with those columns null. ORDER BY is appended
            // after sFilter, so the filter must not carry its own.
            string sSQL = String.Concat("select ",
                                        "h.scn_no, ",
                                        "h.shift, ",
                                        "hh.lkk_no, ",
                                        "hh.hatch_no, ",
                                        "hh.is_load, ",
                                        "hh.cargo_code, ",
                                        "hh.cargo_type, ",
                                        "hh.required_on, ",
                                        "hh.end_time, ",
                                        "hh.tonnage, ",
                                        "hh.stevedore , ",
                                        "p.trader_name, ",
                                        "d.decl_disc_dwt, ",
                                        "d.decl_load_dwt ",
                                        "From BrinenoStevedore?.dbo.stv_lkk_hatch_hdr hh ",
                                        "Inner join BrinenoStevedore?.dbo.stv_lkk_hdr h on hh.lkk_no=h.lkk_no ",
                                        "Left join BrinenoRefTable?.dbo.ref_trader_profile p on hh.stevedore=p.trader_code ",
                                        "Left join BrinenoEGateway?.dbo.master_scn_cargo_dtls d on h.scn_no=d.scn_no and hh.cargo_code=d.rgo_type_code",
                                        sFilter,
                                        " Order by hh.end_time desc");

            // Replaces every occurrence of each token, including any inside sFilter.
            sSQL = sSQL.Replace("BrinenoEGateway?", sGateWay);
            sSQL = sSQL.Replace("BrinenoRefTable?", sRefTbl);
            sSQL = sSQL.Replace("BrinenoStevedore?", sMainDB);

            return OpenTable("FinalTonnage", sSQL, ref dsUser);
        }

        /// <summary>
        /// Filter is appended verbatim, so it must include its own WHERE when one is needed.
        /// </summary>
        public bool OpenLKKHatchItm(string Filter)
        {
            string sSQL = @"SELECT * FROM " + sMainDB + ".dbo.Stv_Hatch_itm " + Filter;
            return OpenTable("LKKHatchItm", sSQL, ref dsUser);
        }

        /// <summary>
        /// Loads hatch headers and hatch items as a related pair. The same Filter, with its WHERE
        /// keyword, is appended to both SELECTs, so it must only name columns that both tables
        /// have.
        /// </summary>
        public bool OpenLKKitm(string Filter)
        {
            try
            {
                string sSQL = @"SELECT * FROM " + sMainDB + ".dbo.Stv_LKK_Hatch_hdr " + Filter;
                sSQL += "; SELECT * FROM " + sMainDB + ".dbo.Stv_Hatch_itm " + Filter;

                SqlDataAdapter adapter = new SqlDataAdapter(sSQL, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                objDs.Tables[0].TableName = "LKKHatchHdr";
                objDs.Tables[1].TableName = "LKKHatchItm";

                objDs.Relations.Clear();
                // The relation uses a composite key, so each (lkk_no, hatch_no) pair must be
                // unique among headers. Every item's pair must match a header, or Add throws and
                // the method returns false.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["LKKHatchHdr"].Columns["lkk_no"],
                                                        objDs.Tables["LKKHatchHdr"].Columns["hatch_no"] },
                                     new DataColumn[] { objDs.Tables["LKKHatchItm"].Columns["lkk_no"],
                                                        objDs.Tables["LKKHatchItm"].Columns["hatch_no"] });

                dsUser = objDs;
            }
            catch (Exception exp)
            {
                // Overwrites SetErrorMsg with the stack trace and message, without the prior
                // GetErrorMsg text.
                SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads open (closed = 0) vessel job profiles, their gang requests with any matching LKK
        /// number, and the LKK hatch headers behind those requests. Filter is a bare condition
        /// added with AND in all three statements.
        /// </summary>
        public bool OpenLKKByVslProfile(string Filter)
        {
            string sqlStaff = "";
            string sSCN = "";
            string sWhereCode = "";
            try
            {

                // As in the cargo gear loader, the condition lands in three scopes. In the third
                // statement c is Stv_LKK_Hdr, not the job profile.
                if (Filter != "") sqlStaff = " AND " + Filter;

                // C.* already contains vsl_id, so the result carries two vsl_id columns and the
                // adapter names the second one vsl_id1. Columns["vsl_id"] below therefore reads
                // C's value, which the inner join makes equal to v's.
                string sSql = " SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                              " WHERE (c.closed = 0) " + sqlStaff;

                // z.lkk_no is null when a request has no LKK header. A request with several
                // headers appears once per header.
                sSql += @"; Select c.vsl_id  ,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                      @" ,t.trader_name AS gang_name, t.short_name, z.lkk_no , g.required_on as ReqDate From " + sMainDB + @".dbo.book_gang_itm g " +
                      @" INNER JOIN " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=0) " + 
                      @" LEFT OUTER JOIN " + sRefTbl + @".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                      @" LEFT OUTER JOIN " + sMainDB + @".DBO.Stv_LKK_Hdr z ON g.request_no=z.request_no " +
                      @" Where c.internal_scn in " +
                      @" ( SELECT C.internal_scn FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                      @" INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                      @" WHERE (c.closed = 0) " +
                      " )" + sqlStaff + @" Order by g.oprt_type, ReqDate, g.shift";

                // Hatch headers whose LKK header's internal_scn has a gang booking under an open
                // profile. The left join adds cargo details matched on cargo code and scn_no, null
                // when absent.
                sSql += @"; SELECT i.*, t.cargo_code, t.cargo_type, t.cargo_desc " +
                        @", t.cargo_remark " +
                        @" FROM " + sMainDB + @".dbo.Stv_LKK_Hatch_Hdr i " +
                        @" Inner Join " + sMainDB + @".dbo.Stv_LKK_Hdr c on i.lkk_no=c.lkk_no " +
                        @" LEFT JOIN " + sGateWay + @".DBO.master_scn_cargo_dtls t ON (i.cargo_code = t.rgo_type_code) AND (t.scn_no=c.scn_no) " +
                        @" Where c.internal_scn in " +
                        @" ( " +
                        @" Select distinct g.internal_scn From " + sMainDB + @".dbo.book_gang_itm g Where g.internal_scn in " +
                        @" ( SELECT C.internal_scn FROM " + sMainDB + @".dbo.Stv_vsl_job_profile C " +
                        @" INNER JOIN " + sGateWay + @".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        @" WHERE (c.closed = 0) " +
                        " )" + sqlStaff + @" " +
                        " )";

                sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
                sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
                sSql = sSql.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                // Names depend on statement order, as in the other batch loaders.
                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "RequestNoList";
                objDs.Tables[2].TableName = "LKKHatchHdr";

                objDs.Relations.Clear();
                // Rel1 joins on the pair (internal_scn, vsl_id), which must be unique in
                // VslProfile. Rel2 makes request_no a unique key of RequestNoList, so each request
                // must match at most one LKK header in the z join for Add to succeed.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"],
                                                        objDs.Tables["VslProfile"].Columns["vsl_id"] },
                                     new DataColumn[] { objDs.Tables["RequestNoList"].Columns["internal_scn"],
                                                        objDs.Tables["RequestNoList"].Columns["vsl_id"] });
                objDs.Relations.Add("Rel2",
                                     new DataColumn[] { objDs.Tables["RequestNoList"].Columns["request_no"] },
                                     new DataColumn[] { objDs.Tables["LKKHatchHdr"].Columns["request_no"] });

                dsUser = objDs;
            }
            catch (Exception exp)
            {
                SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same three statements, names and relations as OpenLKKByVslProfile, but every closed test
        /// is 1, so only closed profiles and their requests and hatch headers load.
        /// </summary>
        public bool OpenLKKByVslProfileClosed(string Filter)
        {
            string sqlStaff = "";
            string sSCN = "";
            string sWhereCode = "";
            try
            {

                if (Filter != "") sqlStaff = " AND " + Filter;

                string sSql = " SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                              " WHERE (c.closed = 1) " + sqlStaff;

                // Filter again follows the subquery, filtering the outer request rows where c is
                // the job profile.
                sSql += @"; Select c.vsl_id  ,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                      @" ,t.trader_name AS gang_name, t.short_name, z.lkk_no , g.required_on as ReqDate From " + sMainDB + @".dbo.book_gang_itm g " +
                      @" INNER JOIN " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=1) " +
                      @" LEFT OUTER JOIN " + sRefTbl + @".DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                      @" LEFT OUTER JOIN " + sMainDB + @".DBO.Stv_LKK_Hdr z ON g.request_no=z.request_no " +
                      @" Where c.internal_scn in " +
                      @" ( SELECT C.internal_scn FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                      @" INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                      @" WHERE (c.closed = 1) " +
                      " )" + sqlStaff + @" Order by g.oprt_type, ReqDate, g.shift";

                sSql += @"; SELECT i.*, t.cargo_code, t.cargo_type, t.cargo_desc " +
                        @", t.cargo_remark " +
                        @" FROM " + sMainDB + @".dbo.Stv_LKK_Hatch_Hdr i " +
                        @" Inner Join " + sMainDB + @".dbo.Stv_LKK_Hdr c on i.lkk_no=c.lkk_no " +
                        @" LEFT JOIN " + sGateWay + @".DBO.master_scn_cargo_dtls t ON (i.cargo_code = t.rgo_type_code) AND (t.scn_no=c.scn_no) " +
                        @" Where c.internal_scn in " +
                        @" ( " +
                        @" Select distinct g.internal_scn From " + sMainDB + @".dbo.book_gang_itm g Where g.internal_scn in " +
                        @" ( SELECT C.internal_scn FROM " + sMainDB + @".dbo.Stv_vsl_job_profile C " +
                        @" INNER JOIN " + sGateWay + @".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        @" WHERE (c.closed = 1) " +
                        " )" + sqlStaff + @" " +
                        " )";

                sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
                sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
                sSql = sSql.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "RequestNoList";
                objDs.Tables[2].TableName = "LKKHatchHdr";

                objDs.Relations.Clear();
                // The composite relations and uniqueness rules match the open variant.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"],
                                                        objDs.Tables["VslProfile"].Columns["vsl_id"] },
                                     new DataColumn[] { objDs.Tables["RequestNoList"].Columns["internal_scn"],
                                                        objDs.Tables["RequestNoList"].Columns["vsl_id"] });
                objDs.Relations.Add("Rel2",
                                     new DataColumn[] { objDs.Tables["RequestNoList"].Columns["request_no"] },
                                     new DataColumn[] { objDs.Tables["LKKHatchHdr"].Columns["request_no"] });

                dsUser = objDs;
            }
            catch (Exception exp)
            {
                // Overwrites SetErrorMsg, as the other LKK loaders do.
                SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads open profiles and, under each, the distinct combinations of load flag, operation
        /// type, cargo and stevedore found on their LKK hatch headers, for final tonnage entry.
        /// </summary>
        public bool OpenLKKByVslProfileForFinalTonnage(string Filter)
        {
            string sqlStaff = "";

            try
            {

                if (Filter != "") sqlStaff = " AND " + Filter;

                string sSql = " SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                              " WHERE (c.closed = 0) " + sqlStaff;

                // DISTINCT collapses hatch headers that share every listed column. For example,
                // three hatches loading the same cargo with the same stevedore under one request
                // give one row. oprt_type and vsl_id come from left joins and are null when no
                // booking or profile matches. Filter follows the subquery, so it sees hh, c (the
                // LKK header), rtp, i and p.
                sSql += @"; Select distinct c.internal_scn, hh.is_load, i.oprt_type, p.vsl_id " +
                        @", hh.cargo_code, hh.cargo_type, hh.stevedore as gang_co, rtp.short_name, rtp.trader_name as gang_name " +
                        @"From " + sMainDB + @".dbo.stv_lkk_hatch_hdr hh " +
                        @"INNER JOIN " + sMainDB + @".DBO.stv_lkk_hdr c on hh.lkk_no=c.lkk_no " +
                        @"LEFT OUTER JOIN " + sRefTbl + @".DBO.REF_TRADER_PROFILE rtp ON hh.stevedore=rtp.trader_code " +
                        @"Left OUTER Join " + sMainDB + @".dbo.book_gang_itm i on c.request_no=i.request_no " +
                        @"Left OUTER JOIN " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE p on p.scn_no=c.scn_no " +
                        @"Where c.internal_scn in " +
                        @" ( SELECT C.internal_scn FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                        @" INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        @" WHERE (c.closed = 0) " +
                        " )" + sqlStaff + @" Order by hh.is_load, hh.cargo_type, hh.stevedore";

                sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
                sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
                sSql = sSql.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                // Two result sets here, so only indexes 0 and 1 exist.
                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "LKKFinalTonnageList";

                objDs.Relations.Clear();
                // The child key pairs internal_scn with the vsl_id taken from p, so a combination
                // is listed under the profile whose scn_no its LKK header carries.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"],
                                                        objDs.Tables["VslProfile"].Columns["vsl_id"] },
                                     new DataColumn[] { objDs.Tables["LKKFinalTonnageList"].Columns["internal_scn"],
                                                        objDs.Tables["LKKFinalTonnageList"].Columns["vsl_id"] });
                dsUser = objDs;
            }
            catch (Exception exp)
            {
                SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Identical to OpenLKKByVslProfileForFinalTonnage except that both closed tests are 1.
        /// </summary>
        public bool OpenLKKByVslProfileForFinalTonnageClosed(string Filter)
        {
            string sqlStaff = "";

            try
            {

                if (Filter != "") sqlStaff = " AND " + Filter;

                string sSql = " SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn " +
                              " WHERE (c.closed = 1) " + sqlStaff;

                // The same DISTINCT grouping as the open variant, limited to closed profiles.
                sSql += @"; Select distinct c.internal_scn, hh.is_load, i.oprt_type, p.vsl_id " +
                        @", hh.cargo_code, hh.cargo_type, hh.stevedore as gang_co, rtp.short_name, rtp.trader_name as gang_name " +
                        @"From " + sMainDB + @".dbo.stv_lkk_hatch_hdr hh " +
                        @"INNER JOIN " + sMainDB + @".DBO.stv_lkk_hdr c on hh.lkk_no=c.lkk_no " +
                        @"LEFT OUTER JOIN " + sRefTbl + @".DBO.REF_TRADER_PROFILE rtp ON hh.stevedore=rtp.trader_code " +
                        @"Left OUTER Join " + sMainDB + @".dbo.book_gang_itm i on c.request_no=i.request_no " +
                        @"Left OUTER JOIN " + sMainDB + @".DBO.STV_VSL_JOB_PROFILE p on p.scn_no=c.scn_no " +
                        @"Where c.internal_scn in " +
                        @" ( SELECT C.internal_scn FROM " + sMainDB + ".dbo.Stv_vsl_job_profile C " +
                        @" INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                        @" WHERE (c.closed = 1) " +
                        " )" + sqlStaff + @" Order by hh.is_load, hh.cargo_type, hh.stevedore";

                sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
                sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
                sSql = sSql.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "LKKFinalTonnageList";

                objDs.Relations.Clear();
                // Relates the two tables on (internal_scn, vsl_id), with the default uniqueness
                // and foreign-key checks.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"],
                                                        objDs.Tables["VslProfile"].Columns["vsl_id"] },
                                     new DataColumn[] { objDs.Tables["LKKFinalTonnageList"].Columns["internal_scn"],
                                                        objDs.Tables["LKKFinalTonnageList"].Columns["vsl_id"] });
                dsUser = objDs;
            }
            catch (Exception exp)
            {
                SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads open profiles and their LKK headers as two related tables. The same Filter is used
        /// twice: as an AND after the profile test, where the profile alias is p, and as a WHERE on
        /// the header query, where v is the LKK header and svjpf the profile. No placeholder
        /// replacement is done here.
        /// </summary>
        public bool OpenLKKByVslProfileBak(string Filter)
        {
            string sqlStaff = "";
            string sSCN = "";
            try
            {

                if (Filter != "") sqlStaff = " AND " + Filter;

                // The ATD test sits in the ON clause, so profiles whose scn has departed still
                // load, with eta and ata null. Only p.* supplies vsl_id, so this table has a
                // single vsl_id column.
                string sSql = "SELECT p.*, m.eta, m.ata FROM " + sMainDB + ".dbo.Stv_vsl_job_profile p " +
                              " INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL v ON p.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                              " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON p.vsl_id = m.vsl_id AND (m.ATD IS NULL) AND p.internal_scn = m.internal_scn " +
                              " WHERE (p.closed = 0) " + sqlStaff;

                if (Filter != "") sSCN = " WHERE " + Filter;

                // The inner join on svjpf keeps only headers whose internal_scn belongs to an open
                // job profile.
                sSql += @"; " +
                            @" SELECT v.* FROM " + sMainDB + @".dbo.Stv_LKK_hdr v " +
                            @" inner join " + sMainDB  + @".dbo.Stv_Vsl_Job_Profile svjpf " +
                            @" on  svjpf.Closed = 0 " + 
                            @" and svjpf.Internal_Scn = v.Internal_Scn" + sSCN;

                SqlDataAdapter adapter = new SqlDataAdapter(sSql, GetConnection);

                DataSet objDs = new DataSet();
                adapter.Fill(objDs);

                objDs.Tables[0].TableName = "VslProfile";
                objDs.Tables[1].TableName = "LKKHdr";
                
                objDs.Relations.Clear();
                // Each LKK header must match a profile on both internal_scn and vsl_id, and that
                // pair must be unique among profiles, or Add throws.
                objDs.Relations.Add("Rel1",
                                     new DataColumn[] { objDs.Tables["VslProfile"].Columns["internal_scn"],
                                                        objDs.Tables["VslProfile"].Columns["vsl_id"]},
                                     new DataColumn[] { objDs.Tables["LKKHdr"].Columns["internal_scn"],
                                                        objDs.Tables["LKKHdr"].Columns["vsl_id"]});
                dsUser = objDs;
            }
            catch (Exception exp)
            {
                // Overwrites SetErrorMsg and returns false, leaving dsUser untouched.
                SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
            return true;
        }
    }
}
