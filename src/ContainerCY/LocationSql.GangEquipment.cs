/*
 * Loads stevedoring gang, equipment, worker and reference data from SQL Server into DataSets for
 * the LocationSql class. The multi-result loaders join several SELECT statements into one batch
 * separated by semicolons and put the configured database names (sGateWay, sRefTbl, sMainDB) into
 * the text. They fill a new DataSet, name its tables by position and link them with DataRelations
 * into a parent, child and grandchild tree before assigning it to dsUser; on failure they set
 * SetErrorMsg and return false. The single-table loaders build one statement from caller-supplied
 * filter text and pass it, with a table name and a target DataSet (dsUser, dsMaster or ds), to
 * OpenTable. Filter conventions differ from method to method: some expect the caller to include
 * WHERE, and others add it themselves.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib
    {


         /// <summary>
         /// Builds the same three-level tree as OpenDailyGangByVslProfile, but the middle level
         /// holds gang bookings keyed by book_no, and Filter reaches only the booking statement.
         /// </summary>
         public bool OpenDailyGangByVslProfileTest(string Filter)
        {
            try
            {
                // ATD IS NULL sits in the join's ON clause and not in WHERE, so an open profile
                // whose SCN has already departed is still returned, with null eta and ata, instead
                // of being dropped.
                string sqlqry = "SELECT p.*, m.eta, m.ata FROM BrinenoStevedore?.DBO.Stv_vsl_job_profile p  LEFT OUTER JOIN BrinenoEGateway?.DBO.master_scn m ON p.vsl_id = m.vsl_id AND (m.ATD IS NULL) AND p.internal_scn = m.internal_scn  WHERE (p.closed = 0) ";
                // Filter is appended as-is after the joins and before ORDER BY, so the caller must
                // supply the WHERE keyword, and the condition can use the aliases s, g and t.
                sqlqry = sqlqry + ";" +
                "Select s.vsl_id, g.*, t.trader_name AS gang_name  from BrinenoStevedore?.dbo.book_gang_itm g " +
                  "  INNER JOIN BrinenoStevedore?.DBO.STV_VSL_JOB_PROFILE s on g.scn_no=s.scn_no and (s.closed=0) LEFT OUTER JOIN " +
                  "  BrinenoRefTable?.DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                  "  " + Filter + " order by g.internal_scn ";
                // Filter is not applied to this item statement, so it can return items whose
                // booking row was filtered out of BookHdr; the Rel2 relation built below then
                // cannot be created.
                sqlqry = sqlqry + "; " +
                   "Select l2.internal_scn, l2.book_no, l2.vsl_id, l.*, P.DESCR " +
               " from BrinenoStevedore?.DBO.DailyGanglistItem l " +
              " INNER JOIN (select bgi.internal_scn, bgi.book_no, vp.vsl_id from BrinenoStevedore?.DBO.book_gang_itm bgi INNER JOIN BrinenoStevedore?.DBO.Stv_vsl_job_profile vp ON bgi.internal_scn = vp.internal_scn AND VP.CLOSED = 0) l2 on l.book_no=l2.book_no  " +
               " LEFT JOIN BrinenoRefTable?.DBO.port_gen_table p ON l.category = p.code AND type = 'STV' ";


                // The replacements run once on the finished batch because each database marker
                // appears in several statements, and string.Replace swaps every occurrence at
                // once.
                sqlqry = sqlqry.Replace("BrinenoEGateway?", sGateWay);
                sqlqry = sqlqry.Replace("BrinenoRefTable?", sRefTbl);
                sqlqry = sqlqry.Replace("BrinenoStevedore?", sMainDB);

                // Fill runs the whole batch in one round trip, and each result set becomes a table
                // in statement order, so the renaming below depends on the statements keeping
                // their positions.
                SqlDataAdapter da = new SqlDataAdapter(sqlqry, GetConnection);
                DataSet myds = new DataSet();
                da.Fill(myds);
                myds.Tables[0].TableName = "VslProfile";
                myds.Tables[1].TableName = "BookHdr";
                myds.Tables[2].TableName = "GangItm";

                // Relations.Add also creates constraints: the parent key columns must be unique,
                // and every child key value must exist in the parent. For example, two BookHdr
                // rows with the same book_no make Add throw, and the catch below turns that into
                // false.
                myds.Relations.Clear();
                myds.Relations.Add("Rel1",
                    new DataColumn[] { myds.Tables["VslProfile"].Columns["internal_scn"], myds.Tables["VslProfile"].Columns["vsl_id"] },
                    new DataColumn[] { myds.Tables["BookHdr"].Columns["internal_scn"], myds.Tables["BookHdr"].Columns["vsl_id"] });

                myds.Relations.Add("Rel2",
                     new DataColumn[] { myds.Tables["BookHdr"].Columns["book_no"] },
                     new DataColumn[] { myds.Tables["GangItm"].Columns["book_no"] });

                // The newly built DataSet replaces whatever dsUser held before, so callers see
                // either the complete three-table tree or, on failure, the previous value
                // unchanged.
                dsUser = myds;
                return true;
            }
            catch (Exception e)
            {
                // The stack trace goes before the message. Callers learn of the failure only
                // through the false return value and SetErrorMsg.
                SetErrorMsg = e.StackTrace + ":" + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Loads open vessel job profiles, their gang requests and the workers on the matching
        /// daily gang lists into VslProfile, RequestListing and GangItm, linked by Rel1 and Rel2,
        /// and stores the result in dsUser.
        /// </summary>
        public bool OpenDailyGangByVslProfile(string Filter)
        {
            string sqlqry ="";
            try
            {
                // A non-empty Filter is given a leading " and ", so the caller passes a bare
                // condition: for example, "c.internal_scn = 'X'" becomes " and c.internal_scn =
                // 'X'". The same text is placed into three different query scopes, so it must
                // resolve in each of them.
                if (Filter != "")  sqlqry = " and " + Filter;
                // C.* already contains vsl_id, and v.vsl_id adds a second column with the same
                // name. The adapter renames the later one (vsl_id1), so the Columns["vsl_id"] used
                // by Rel1 is the profile's own column.
                string sqlStmt = "SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C  INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V'  LEFT OUTER JOIN BrinenoEGateway?.DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn  WHERE (c.closed = 0) " + sqlqry;
                // Returns one row per gang request on an open vessel profile. Columns from
                // DailyGangList z are null when no daily list exists, and GangListCount, which
                // counts DailyGangListItem rows per request_no, is null when the request has no
                // items. ORDER BY uses the ReqDate alias of g.required_on.
                sqlStmt = sqlStmt + ";" +
                          "Select c.vsl_id " +
                          "  ,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
			              "  ,t.trader_name AS gang_name, t.short_name " +
                          "  ,z.createdate, z.DailyListID, y.GangListCount, z.finalize " +
                          "  , g.required_on as ReqDate "+
               "From BrinenoStevedore?.dbo.book_gang_itm g " +
		       "  INNER JOIN BrinenoStevedore?.DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=0) " +
		       "LEFT OUTER JOIN BrinenoRefTable?.DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
		       "LEFT OUTER JOIN BrinenoStevedore?.DBO.DailyGangList z ON g.request_no=z.request_no " +
		       " Left Join (Select request_no, count (request_no) as GangListCount from BrinenoStevedore?.DBO.DailyGangListItem group by request_no) y " +
		       " on g.request_no=y.request_no " +
            "Where c.internal_scn in " +
		     " ( SELECT C.internal_scn " +
          "  FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C  " +
          "  INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V'  " +
          "  WHERE (c.closed = 0)  " +
          " )" + sqlqry + " Order by g.oprt_type, ReqDate, g.shift";

                // Returns the workers on daily lists whose internal_scn has gang bookings for open
                // vessel profiles. Here Filter narrows the innermost booking subquery and not the
                // worker rows directly, and the result is sorted by worker name.
                sqlStmt = sqlStmt + "; " +
                       " SELECT i.request_no, i.WorkID, i.Name, i.NRIC, P.DESCR " +
                    "FROM BrinenoStevedore?.dbo.DailyGanglistItem i " +

           "Inner Join BrinenoStevedore?.dbo.DailyGanglist c on i.DailyListID=c.DailyListID " +
            "  LEFT JOIN BrinenoRefTable?.DBO.port_gen_table p ON i.category = p.code AND type = 'STV' " +
           "Where c.internal_scn in ( "+
	                "Select distinct g.internal_scn "+
		            "From BrinenoStevedore?.dbo.book_gang_itm g "+
		            "Where g.internal_scn in "+
		             " ( SELECT C.internal_scn " +
	            " FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C "+
	            "INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' "+
	            "WHERE(c.closed = 0) " +
                " )" + sqlqry + " " +
	            ") Order by i.Name";

                sqlStmt = sqlStmt.Replace("BrinenoEGateway?", sGateWay);
                sqlStmt = sqlStmt.Replace("BrinenoRefTable?", sRefTbl);
                sqlStmt = sqlStmt.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter da = new SqlDataAdapter(sqlStmt, GetConnection);
                DataSet myds = new DataSet();
                da.Fill(myds);
                // These positions match the order of the three statements in the batch: profiles,
                // requests, then workers.
                myds.Tables[0].TableName = "VslProfile";
                myds.Tables[1].TableName = "RequestListing";
                myds.Tables[2].TableName = "GangItm";

               // Rel2 requires request_no to be unique in RequestListing. A request joined to more
               // than one DailyGangList row appears twice, which makes Add throw and the method
               // return false.
               myds.Relations.Clear();
                myds.Relations.Add("Rel1",
                    new DataColumn[] { myds.Tables["VslProfile"].Columns["internal_scn"], myds.Tables["VslProfile"].Columns["vsl_id"] },
                    new DataColumn[] { myds.Tables["RequestListing"].Columns["internal_scn"], myds.Tables["RequestListing"].Columns["vsl_id"] });

                myds.Relations.Add("Rel2",
                     new DataColumn[] { myds.Tables["RequestListing"].Columns["request_no"] },
                     new DataColumn[] { myds.Tables["GangItm"].Columns["request_no"] });

                // Swaps in the complete DataSet only after both relations were created
                // successfully.
                dsUser = myds;
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.StackTrace + ":" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Follows the same three-statement and two-relation pattern as OpenDailyGangByVslProfile,
        /// but selects closed profiles (closed = 1) in every statement.
        /// </summary>
        public bool OpenDailyGangByVslProfileClosed(string Filter)
        {
            string sqlqry = "";
            try
            {
                if (Filter != "") sqlqry = " and " + Filter;
                // The closed flag is set separately in the profile filter, in the job-profile join
                // and in both IN subqueries, so any change to it must be made in all of those
                // places.
                string sqlStmt = "SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C  INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V'  LEFT OUTER JOIN BrinenoEGateway?.DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn  WHERE (c.closed = 1) " + sqlqry;
                sqlStmt = sqlStmt + ";" +
                          "Select c.vsl_id " +
                          "  ,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang " +
                          "  ,t.trader_name AS gang_name, t.short_name " +
                          "  ,z.createdate, z.DailyListID, y.GangListCount, z.finalize " +
                          "  , g.required_on as ReqDate " +
               "From BrinenoStevedore?.dbo.book_gang_itm g " +
               "  INNER JOIN BrinenoStevedore?.DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=1) " +
               "LEFT OUTER JOIN BrinenoRefTable?.DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
               "LEFT OUTER JOIN BrinenoStevedore?.DBO.DailyGangList z ON g.request_no=z.request_no " +
               " Left Join (Select request_no, count (request_no) as GangListCount from BrinenoStevedore?.DBO.DailyGangListItem group by request_no) y " +
               " on g.request_no=y.request_no " +
            "Where c.internal_scn in " +
             " ( SELECT C.internal_scn " +
          "  FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C  " +
          "  INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V'  " +
          "  WHERE (c.closed = 1)  " +
          " )" + sqlqry + " Order by g.oprt_type, ReqDate, g.shift";

                sqlStmt = sqlStmt + "; " +
                       " SELECT i.request_no, i.WorkID, i.Name, i.NRIC, P.DESCR " +
                    "FROM BrinenoStevedore?.dbo.DailyGanglistItem i " +

           "Inner Join BrinenoStevedore?.dbo.DailyGanglist c on i.DailyListID=c.DailyListID " +
            "  LEFT JOIN BrinenoRefTable?.DBO.port_gen_table p ON i.category = p.code AND type = 'STV' " +
           "Where c.internal_scn in ( " +
                    "Select distinct g.internal_scn " +
                    "From BrinenoStevedore?.dbo.book_gang_itm g " +
                    "Where g.internal_scn in " +
                     " ( SELECT C.internal_scn " +
                " FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C " +
                "INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                "WHERE(c.closed = 1) " +
                " )" + sqlqry + " " +
                ") Order by i.Name";

                sqlStmt = sqlStmt.Replace("BrinenoEGateway?", sGateWay);
                sqlStmt = sqlStmt.Replace("BrinenoRefTable?", sRefTbl);
                sqlStmt = sqlStmt.Replace("BrinenoStevedore?", sMainDB);


                SqlDataAdapter da = new SqlDataAdapter(sqlStmt, GetConnection);
                DataSet myds = new DataSet();
                da.Fill(myds);
                myds.Tables[0].TableName = "VslProfile";
                myds.Tables[1].TableName = "RequestListing";
                myds.Tables[2].TableName = "GangItm";

                myds.Relations.Clear();
                myds.Relations.Add("Rel1",
                    new DataColumn[] { myds.Tables["VslProfile"].Columns["internal_scn"], myds.Tables["VslProfile"].Columns["vsl_id"] },
                    new DataColumn[] { myds.Tables["RequestListing"].Columns["internal_scn"], myds.Tables["RequestListing"].Columns["vsl_id"] });

                myds.Relations.Add("Rel2",
                     new DataColumn[] { myds.Tables["RequestListing"].Columns["request_no"] },
                     new DataColumn[] { myds.Tables["GangItm"].Columns["request_no"] });

                dsUser = myds;
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.StackTrace + ":" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds a profile, daily-list header and item tree by putting the database names directly
        /// into the text instead of replacing markers. Rel2 here is keyed on DailyListID.
        /// </summary>
        public bool OpenDailyGangByVslProfileBak(string Filter)
        {
            try
            {
                string sqlqry = "SELECT p.*, m.eta, m.ata FROM " + sMainDB + ".DBO.Stv_vsl_job_profile p " +
                         " LEFT OUTER JOIN " + sGateWay + ".DBO.master_scn m ON p.vsl_id = m.vsl_id AND (m.ATD IS NULL) AND p.internal_scn = m.internal_scn " +
                         " WHERE (p.closed = 0) ";

                // Returns daily gang lists with the stevedore's trader name for open profiles
                // only. Filter is appended raw, so it must start with WHERE and can use the
                // aliases D, t and vp.
                sqlqry = sqlqry + " ; " +

                          "SELECT D.*, t.trader_name as stv_name " +
                          " FROM " + sMainDB + ".DBO.DailyGanglist D " +
                          " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON D.Stevedore = t.trader_code AND t.stevedore = 1 " +
                          " INNER JOIN " + sMainDB + ".DBO.Stv_vsl_job_profile vp ON D.internal_scn = vp.internal_scn AND vp.CLOSED = 0 " + Filter;

                // The item statement joins a copy of the header query as the derived table sl, and
                // the same Filter text is appended after it. There it must resolve against l, p, d
                // and sl, and the rows are ordered by NRIC, then name.
                sqlqry = sqlqry + "; " +
                    "Select l.*, P.DESCR from " +
                   " " + sMainDB + ".DBO.DailyGanglistItem l " +
                   " LEFT OUTER JOIN " + sRefTbl + ".DBO.port_gen_table p ON l.category = p.code AND type = 'STV' " +
                   " LEFT OUTER JOIN " + sMainDB + ".DBO.DailyGanglist d ON d.DailyListID = l.DailyListID " +
                   " INNER JOIN " +
                   " (SELECT D.*, t.trader_name as stv_name From " + sMainDB + ".DBO.DailyGanglist D " +
                   " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON D.Stevedore = t.trader_code AND t.stevedore = 1 " +
                   " INNER JOIN " + sMainDB + ".DBO.Stv_vsl_job_profile vp ON D.internal_scn = vp.internal_scn AND vp.CLOSED = 0 " +
                   " ) sl on sl.DailyListID = l.DailyListID " + Filter + " order by l.NRIC, l.Name ";

                SqlDataAdapter da = new SqlDataAdapter(sqlqry, GetConnection);
                DataSet myds = new DataSet();
                da.Fill(myds);
                myds.Tables[0].TableName = "VslProfile";
                myds.Tables[1].TableName = "GangHdr";
                myds.Tables[2].TableName = "GangItm";

                myds.Relations.Clear();
                // Rel1 looks up internal_scn and vsl_id in GangHdr. If the header result lacks
                // either column, the lookup yields null, Add throws, and the catch returns false.
                myds.Relations.Add("Rel1",
                    new DataColumn[] { myds.Tables["VslProfile"].Columns["internal_scn"], myds.Tables["VslProfile"].Columns["vsl_id"] },
                    new DataColumn[] { myds.Tables["GangHdr"].Columns["internal_scn"], myds.Tables["GangHdr"].Columns["vsl_id"] });

                myds.Relations.Add("Rel2",
                    new DataColumn[] { myds.Tables["GangHdr"].Columns["DailyListID"] },
                    new DataColumn[] { myds.Tables["GangItm"].Columns["DailyListID"] });

                dsUser = myds;
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.StackTrace + ":" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Filter narrows the two cargo-gear statements and Filter1 narrows the equipment-item
        /// statement. The batch is built before the try, and only filling and relating are guarded.
        /// </summary>
        public bool OpenDailyCargoGearsInfo(string Filter1, string Filter)
         {
             string sqlqry = "";

             sqlqry = " Select * from CargoGearsItem " + Filter;
             sqlqry = sqlqry + "; Select * from CargoGearsQuantity " + Filter;
             sqlqry = sqlqry + "; Select * from EquipmentlistItem "+ Filter1;


             try
             {
                 SqlDataAdapter da = new SqlDataAdapter(sqlqry, GetConnection);
                 DataSet myds = new DataSet();
                 da.Fill(myds);
                 myds.Tables[0].TableName = "CARGOGEARS_ITEM";
                 myds.Tables[1].TableName = "CARGOGEARS_QUANTITY";
                 myds.Tables[2].TableName = "EquipmentlistItem";

                 myds.Relations.Clear();
                 // Links each gear item (ListNo plus Item) to its quantity rows (ListNo plus
                 // ListItem). The EquipmentlistItem table is loaded alongside without any
                 // relation.
                 myds.Relations.Add("Rel1",
                     new DataColumn[] { myds.Tables["CARGOGEARS_ITEM"].Columns["ListNo"], myds.Tables["CARGOGEARS_ITEM"].Columns["Item"] },
                     new DataColumn[] { myds.Tables["CARGOGEARS_QUANTITY"].Columns["ListNo"], myds.Tables["CARGOGEARS_QUANTITY"].Columns["ListItem"] });
                 dsUser = myds;
                 return true;
             }
             catch (Exception e)
             {
                 SetErrorMsg = e.StackTrace + ":" + e.Message;
                 return false;
             }
         }

         /// <summary>
         /// From here on, most loaders append Filter unchanged, so the caller supplies the WHERE
         /// keyword, and each passes its table name and target DataSet to OpenTable.
         /// </summary>
         public bool OpenDailyCargoGearsList(string Filter)
         {
             string sqlqry = "Select * from CargoGears " + Filter;
             bool ok = OpenTable("CargoGears_LIST", sqlqry, ref dsUser);
             return ok;
         }

         /// <summary>
         /// Fills ds rather than dsUser. DISTINCT returns each ref_no and scn pair once, and
         /// callers see the columns under the aliases "Ref No" and SCN.
         /// </summary>
         public bool OpenExtrahdr(string Filter)
         {
             string sqlqry = "Select distinct ref_no as [Ref No], scn as SCN from Extrahdr " + Filter + " order by ref_no";
             bool ok = OpenTable("EXTRAHDR", sqlqry, ref ds);
             return ok;
         }


         public bool OpenDailyCargoGearsItem(string Filter)
         {
            string sqlqry = "Select * from CargoGearsItem " + Filter;
             bool ok = OpenTable("CargoGears_ITEM", sqlqry, ref dsUser);
             return ok;
         }
         public bool OpenDailyCargoGearsQuantity(string Filter)
         {
             string sqlqry = "Select * from CargoGearsQuantity " + Filter;
             bool ok = OpenTable("CargoGears_QUANTITY", sqlqry, ref dsUser);
             return ok;
         }

        public bool OpenStvVoucher(string Filter)
        {
            // Adds " Where " only when Filter is non-blank after trimming, so callers pass a bare
            // condition; blank text loads every voucher.
            if (Filter.Trim() != "") Filter = " Where " + Filter;

            string sqlqry = "Select *" +
                            "  From BrinenoStevedore?.dbo.StvVoucher" + Filter;

            sqlqry = sqlqry.Replace("BrinenoEGateway?", sGateWay);
            sqlqry = sqlqry.Replace("BrinenoRefTable?", sRefTbl);
            sqlqry = sqlqry.Replace("BrinenoStevedore?", sMainDB);

            bool ok = OpenTable("StvVoucher", sqlqry, ref dsUser);
            return ok;
        }

        public bool OpenMasterGangList(string Filter)
         {
             // Filter is attached directly after the closing quote of '1' with no space, so it
             // must begin with a space. A leading " Where" filters rows, while a leading " and"
             // extends the trader join condition; ORDER BY follows it.
             string sqlqry = "Select MasterGanglist.Code,MasterGanglist.Stevedore, a.trader_name as StevedoreName,MasterGanglist.Expiry,MasterGanglist.Submit,MasterGanglist.Equipment,MasterGanglist.EquipmentCode,MasterGanglist.EquipmentDate " +
             " from MasterGanglist " +
                      " INNER JOIN " + sRefTbl + ".dbo.ref_Trader_profile a ON MasterGanglist.Stevedore=a.trader_Code and a.stevedore = '1'" + Filter +
                       " ORDER BY MasterGanglist.Code";

             bool ok = OpenTable("MasterGang_LIST", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenMasterGangListHdr(string Filter)
         {
             string sqlqry = "Select * from MasterGanglist  " + Filter;

             bool ok = OpenTable("MasterGangListHdr", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenMasterGangListFilter(string Filter)
         {
             // Loads into dsMaster rather than dsUser. The left join keeps master gang lists whose
             // stevedore has no matching trader, and for those rows Stevedore1 is null.
             string sqlqry = "SELECT m.code, g.trader_name as Stevedore1, m.Submit, m.expiry, m.Equipment, m.EquipmentCode, m.license, m.stevedore, m.EquipmentDate, m.Counter " +
                " FROM MasterGanglist m " +
                " LEFT OUTER JOIN " + sRefTbl + ".dbo.REF_TRADER_PROFILE g ON m.Stevedore = g.trader_code and g.stevedore = 1 " + Filter;

             bool ok = OpenTable("MasterGanglist", sqlqry, ref dsMaster);
             return ok;
         }

         public bool OpenMasterGang(string Filter)
         {
             // SELECT * already returns code from both MasterGanglistItem and MasterGanglist, and
             // a.code adds it once more. The adapter suffixes the repeats, so Columns["code"]
             // below is the item table's own code.
             string sqlqry = "Select *, a.code from MasterGanglistItem " +
                          " INNER JOIN MasterGanglist a ON MasterGanglistItem.code=a.Code " +
                          " INNER JOIN " + sRefTbl + ".dbo.port_gen_table b ON MasterGanglistItem.Category=b.Code and b.type = 'STV' " + Filter;
             bool ok = OpenTable("MasterGanglistItem", sqlqry, ref dsUser);
             // The key is set only when the table has none, so later calls keep the existing key.
             // Assigning it requires code and WorkID to be non-null and unique as a pair, and the
             // assignment sits outside any try, so a violation propagates to the caller.
             if (dsUser.Tables["MasterGanglistItem"].PrimaryKey.Length == 0)
             {
                 DataColumn[] pk = new DataColumn[2];
                 pk[0] = dsUser.Tables["MasterGanglistItem"].Columns["code"];
                 pk[1] = dsUser.Tables["MasterGanglistItem"].Columns["WorkID"];
                 dsUser.Tables["MasterGanglistItem"].PrimaryKey = pk;
             }
             return ok;
         }
         /// <summary>
         /// Uses the same table name as OpenMasterGang, but loads only the item table's columns and
         /// sets no primary key.
         /// </summary>
         public bool OpenMasterGangFilter(string Filter)
         {
             string sqlqry = "Select * from MasterGanglistItem " + Filter;
             bool ok = OpenTable("MasterGanglistItem", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenEquipmentList(string Filter)
         {
             // The left join keeps equipment lists whose stevedore code has no matching stevedore
             // trader; Trader is null for those rows.
             string sqlqry = "SELECT e.code,e.Stevedore,t.trader_name as Trader, e.Submit, e.expiry,e.mastergang, e.mastergangcode, e.MasterGangDate, e.counter FROM Equipmentlist e " +
                           " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON e.Stevedore = t.trader_code and t.stevedore= 1 " + Filter;

             bool ok = OpenTable("EquipmentList", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenEquipmentItem(string Filter)
         {
             string sqlqry = "Select *  from EquipmentlistItem  " + Filter;
             bool ok = OpenTable("EquipmentListItem", sqlqry, ref dsUser);
             return ok;
         }

        public bool OpenEquipmentItem2(string Filter)
        {
            // Takes a bare condition like OpenStvVoucher. The tariff and tariffDescr columns are
            // null for items whose tariff_code has no row in ref_tariff_code.
            if (Filter.Trim() != "") Filter = " Where " + Filter;

            string sqlqry = "Select eq.*, t.tariff_code as tariff, t.descr as tariffDescr"+
                            "  From BrinenoStevedore?.dbo.EquipmentlistItem eq" +
                            " Left Join BrinenoRefTable?.dbo.ref_tariff_code t on eq.tariff_code = t.code" + Filter;

            sqlqry = sqlqry.Replace("BrinenoEGateway?", sGateWay);
            sqlqry = sqlqry.Replace("BrinenoRefTable?", sRefTbl);
            sqlqry = sqlqry.Replace("BrinenoStevedore?", sMainDB);

            bool ok = OpenTable("EquipmentListItem", sqlqry, ref dsUser);
            return ok;
        }

        /// <summary>
        /// Loads the whole equipment list table without a filter, under its own table name,
        /// RefEquipmentList.
        /// </summary>
        public bool OpenRefEquipmentList()
         {
             string sqlqry = "Select *  from EquipmentList  ";
             bool ok = OpenTable("RefEquipmentList", sqlqry, ref dsUser);
             return ok;
         }
         public bool OpenRefEquipmentItem()
         {
             string sqlqry = "Select *  from EquipmentlistItem  ";
             bool ok = OpenTable("RefEquipmentListItem", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenBRINENOEquipmentList(string Filter)
         {
             string sqlqry = "SELECT e.code,e.Stevedore,t.trader_name as Trader, e.Submit, e.expiry,e.mastergang, e.mastergangcode, e.MasterGangDate, e.counter FROM BRINENOEquipmentlist e " +
                           " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON e.Stevedore = t.trader_code and t.stevedore= 1 " + Filter;

             bool ok = OpenTable("BRINENOEquipmentList", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenBRINENOEquipmentItem(string Filter)
         {
            // Filter is appended raw after the tariff join, so it must carry WHERE and can use the
            // aliases k and t.
            string sqlqry = "Select k.*, t.tariff_code as tariff, t.descr as tariffDescr" +
                            "  From BrinenoStevedore?.dbo.BRINENOEquipmentlistItem k" +
                            " Left Join BrinenoRefTable?.dbo.ref_tariff_code t on k.tariff_code = t.code "+ Filter;

            sqlqry = sqlqry.Replace("BrinenoEGateway?", sGateWay);
            sqlqry = sqlqry.Replace("BrinenoRefTable?", sRefTbl);
            sqlqry = sqlqry.Replace("BrinenoStevedore?", sMainDB);

            bool ok = OpenTable("BRINENOEquipmentListItem", sqlqry, ref dsUser);
            return ok;
         }

         public bool OpenRefBRINENOEquipmentList()
         {
             string sqlqry = "Select *  from BRINENOEquipmentList  ";
             bool ok = OpenTable("RefBRINENOEquipmentList", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenRefBRINENOEquipmentItem()
         {
            // The rate column comes from ref_tariff_code and is null when an item's tariff_code
            // has no match.
            string sqlqry = "Select v.*, rtc.rate from BRINENOEquipmentlistItem v LEFT OUTER JOIN " + sRefTbl + ".DBO.port_gen_table t ON v.class = t.code AND t.type = 'EQP'" +
                    " Left Join " + sRefTbl + ".dbo.ref_tariff_code rtc on v.tariff_code=rtc.code ";
             bool ok = OpenTable("RefBRINENOEquipmentListItem", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenRefDelayCode2(string Filter)
         {
             // Qualifying the table name with sRefTbl lets this query read the reference database
             // without switching the connection's database.
             string sqlqry = "Select *  from " + sRefTbl + ".dbo.delayCode " + Filter;
             bool ok = OpenTable("DelayCode", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenWorkerInfo(string Filter)
         {
             string sqlqry = "Select *  from WorkersInformation " + Filter;

             bool ok = OpenTable("WorkersInformation", sqlqry, ref dsUser);
             return ok;
         }

         public bool OpenWorkerByStev(string Filter)
         {
             // The inner join leaves out workers who are on no master gang list item. A worker
             // listed under several codes appears once per code, and the result goes into
             // dsMaster.
             string sqlqry = "SELECT w.*, m.stevedore, m.code FROM WorkersInformation w " +
                          " INNER JOIN MasterGangListItem m ON w.workId = m.workid " + Filter;

             bool ok = OpenTable("WorkersInfo", sqlqry, ref dsMaster);
             return ok;
         }

        public bool OpenStevedoreInfo(string Filter)
         {
             string sqlqry = "Select *  from Stevedor  " + Filter;
             bool ok = OpenTable("Stevedor", sqlqry, ref dsUser);
             return ok;
         }

        public bool OpenPortGenTable(string Filter)
         {
             // Switches to sRefTbl so the unqualified port_gen_table name resolves there, then
             // switches back to sMainDB before returning. The other unqualified statements in this
             // class name main-database tables.
             base.ChangeDatabaseName(sRefTbl);
             string sqlqry = "Select *  from port_gen_table  " + Filter;
             bool ok = OpenTable("PortGenTable", sqlqry, ref dsUser);
             base.ChangeDatabaseName(sMainDB);
             return ok;
         }

        public bool OpenEquipmentCondition(string Filter) 
        {
            string sqlqry = "Select *  from EquipmentCondition  " + Filter;
            bool ok = OpenTable("EquipmentCondition", sqlqry, ref dsUser);
            return ok;
        }

        public bool OpenEquipmentClass(string Filter)
        {
            string sqlqry = "Select *  from EquipmentClass  " + Filter;
            bool ok = OpenTable("EquipmentClass", sqlqry, ref dsUser);
            return ok;
        }

        public bool OpenRefCargoDetail(string Filter)
        {
            string sqlqry = null;
            sqlqry = " select  * from BrinenoRefTable?.dbo.Ref_Cargo_detail " + Filter;
            // The replaced text includes the dot, so only the qualified marker is swapped for
            // sRefTbl followed by a dot.
            sqlqry = sqlqry.Replace("BrinenoRefTable?.", sRefTbl + ".");
            bool ok = OpenTable("RefCargoDetail", sqlqry, ref dsUser);
            return ok;
        }

        public bool OpenParameter(string Filter)
        {
            string sqlqry = "Select *  from SystemParam  " + Filter;
            bool ok = OpenTable("SystemParam", sqlqry, ref dsUser);
            return ok;
        }

        public bool OpenUserLog(string Filter)
        {
            string mFltr = "";
            // Only a non-empty Filter is given " Where ", so the caller passes a bare condition
            // over the aliases ul and up.
            if (Filter != "")
                mFltr = " Where " + Filter;
            string sqlqry = "SELECT ul.userid, up.username, up.level, ul.date, ul.module, ul.activity" +
               " From BrinenoStevedore?.dbo.UserLog ul Inner Join BrinenoStevedore?.dbo.userpass up on ul.userid=up.userid" + mFltr;
            sqlqry = sqlqry.Replace("BrinenoStevedore?",sMainDB );
             
            bool ok = OpenTable("UserLog", sqlqry, ref dsUser); 
              return ok;
        }

        #region From Table and Stored ValuesFiles ------------------------
        public bool OpenRefPortGenTable(string Filter)
         {
             // Does the same as OpenPortGenTable: it loads port_gen_table from the reference
             // database into PortGenTable and then restores sMainDB.
             base.ChangeDatabaseName(sRefTbl);
             string sqlqry = "Select *  from port_gen_table " + Filter;
             bool ok = OpenTable("PortGenTable", sqlqry, ref dsUser);
             base.ChangeDatabaseName(sMainDB);
             return ok;
         }

         public bool OpenRefWorkerInfo()
         {
             string sqlqry = "Select * from WorkersInformation ";
             bool ok = OpenTable("WorkersInformation", sqlqry, ref dsUser);
             return ok;
         }

        public bool OpenRefStevedoreInfo()
        {
            // Returns only the code and name of traders flagged as stevedores, read from the
            // reference database while it is selected.
            base.ChangeDatabaseName(sRefTbl);
            string sqlqry = "Select trader_code,trader_name from REF_TRADER_PROFILE where stevedore = 1"; 
            bool ok = OpenTable("Stevedor", sqlqry, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return ok;
        }

        public bool OpenRefStevedoreByMasterGang()
        {
            base.ChangeDatabaseName(sRefTbl);
            // MasterGangList is qualified with sMainDB because the connection currently points at
            // sRefTbl. Stevedores without a master gang list get a null code, and a stevedore with
            // several lists returns one row per list.
            string sqlqry = "Select t.trader_code,t.trader_name, m.code from REF_TRADER_PROFILE t " +
            "LEFT OUTER JOIN " + sMainDB + ".DBO.MasterGangList m ON t.trader_code = m.stevedore WHERE t.stevedore = 1";
           
            bool ok = OpenTable("Stevedor", sqlqry, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return ok;
        }

        public bool OpenStevByMasterGang(string internal_scn)
        {
            // The SCN value is quoted with each single quote doubled, and null is treated as
            // empty. For example, A'B becomes 'A''B', and null gives ''.
            string sqlqry = "SELECT g.internal_scn, t.trader_code, t.trader_name, g.tally_clerk, i.shift, i.required_on, m.code " +
                           " FROM book_gang_hdr g " +
                           " LEFT OUTER JOIN book_gang_itm i ON g.book_no = i.book_no " +
                           " LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON i.gang_co = t.trader_code AND t.stevedore = 1 " +
                           " LEFT OUTER JOIN MasterGangList m ON t.trader_code = m.stevedore " +
                           " WHERE g.internal_scn = '" + (internal_scn ?? "").Replace("'", "''") + "'";

            // Fills the same table name, Stevedor, that OpenRefStevedoreInfo and
            // OpenRefStevedoreByMasterGang use.
            bool ok = OpenTable("Stevedor", sqlqry, ref dsUser);
            return ok;
        }

        public bool OpenStevByMasterEquipment(string internal_scn)
      {
          // DISTINCT collapses rows that repeat the same stevedore, shift, date, equipment-list
          // code and operation type across bookings for the SCN. The SCN is quoted the same way as
          // in OpenStevByMasterGang.
          string sqlqry = "SELECT DISTINCT t.trader_code, t.trader_name, i.shift, i.required_on, m.code, i.oprt_type " +
                          "  FROM BrinenoStevedore?.DBO.book_gang_hdr g" +
                          "  LEFT OUTER JOIN BrinenoStevedore?.DBO.book_gang_itm i ON g.book_no = i.book_no" +
                          "  LEFT OUTER JOIN BrinenoRefTable?.DBO.REF_TRADER_PROFILE t ON i.gang_co = t.trader_code AND t.stevedore = 1" +
                          "  LEFT OUTER JOIN BrinenoStevedore?.DBO.EquipmentList m ON t.trader_code = m.stevedore  WHERE g.internal_scn = '" + (internal_scn ?? "").Replace("'", "''") + "'";

          sqlqry = sqlqry.Replace("BrinenoEGateway?", sGateWay);
          sqlqry = sqlqry.Replace("BrinenoRefTable?", sRefTbl);
          sqlqry = sqlqry.Replace("BrinenoStevedore?", sMainDB);

          bool ok = OpenTable("Stevedor", sqlqry, ref dsUser);
          return ok;
      }
    #endregion
  }
}
