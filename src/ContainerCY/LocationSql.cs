/*
 * Gives the container-yard screens their database access: reference lookups (traders, box
 * operators, agents, container status, type and size), yard location and container queries,
 * existence checks, a trader save path and a booking insert. Most list methods build a SELECT and
 * hand it to base.OpenTable, which receives the shared dsUser DataSet and a table name; several
 * methods reuse a name such as TRADER, ACTIVITIES or CYLOCATIONLIST. Single-record methods instead
 * leave an open SqlDataReader in dr, which the caller must read and close. Trader saving needs
 * SetTraderSqlCommand to wire the shared adapter ad before dsUser changes are pushed through it.
 * Reference queries name their tables as sRefTbl.dbo.X, and some methods also switch the base
 * connection's database to SqlNewRefDB and then back to SqlDatabase.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.ContainerCY
{
	public partial class LocationSql : SqlBaseLib
	{
        private SqlDataAdapter adVH = new SqlDataAdapter();
        SqlConnection sqlConnection1 = new SqlConnection();
        private SqlDataAdapter ad = new SqlDataAdapter();
		/// <summary>
		/// Receives the results of every OpenTable call in this class and is the source of rows
		/// that updateDBase and cubaDelete write back through ad.
		/// </summary>
		public DataSet dsUser = new DataSet();
		public DataSet dOuturn = new DataSet();
		public DataSet dsMaster = new DataSet();
        public DataSet dsVessel = new DataSet();
		public DataSet dsTrd = new DataSet();
        public DataSet ds = new DataSet();
		/// <summary>
		/// Holds the message from the CheckExist and CheckPrimaryExist family only; the other
		/// methods report failures through base.SetErrorMsg instead.
		/// </summary>
		public string ErrMsg = "";
		
        /// <summary>
        /// selCmd is never used below; insCmd, updCmd and delCmd are reused and rebuilt by every
        /// call to SetTraderSqlCommand.
        /// </summary>
        private SqlCommand selCmd = new SqlCommand();
		private SqlCommand insCmd = new SqlCommand();
		private SqlCommand updCmd = new SqlCommand();
		private SqlCommand delCmd = new SqlCommand();
        public SqlCommand cmdCommon = new SqlCommand();

        /// <summary>
        /// These settings are read when the object is constructed, so a missing key makes Trim
        /// throw before any method can run. sRefTbl is the database-name prefix placed in front of
        /// every .dbo reference table in the queries below.
        /// </summary>
        private String sRefTbl = ConfigurationSettings.AppSettings["RefDatabase"].Trim();
        private String sMainDB = ConfigurationSettings.AppSettings["SqlDatabase"].Trim();
        private String SteveDoreDB = ConfigurationSettings.AppSettings["StevedoreDatabase"].Trim();
        private string sGateWay = ConfigurationSettings.AppSettings["DBFeGateway"].Trim();
        public SqlDataAdapter adUser = new SqlDataAdapter();
        public System.Data.DataRow rowData;
        /// <summary>
        /// Replaced by each reader-based method, so only the command behind the most recent dr is
        /// still referenced here.
        /// </summary>
        SqlCommand cmdSelect;
        /// <summary>
        /// Left open by OpenLocation and, on a hit, by OpenContainer, OpenCurrentContainer and
        /// OpenCurrentContainerByLocation; the caller must close it before the connection can run
        /// another command.
        /// </summary>
        public SqlDataReader dr;

        /// <summary>
        /// Returns true when at least one row of TableName matches Condition, which is raw SQL
        /// pasted after WHERE. The count runs against the SqlNewRefDB database, and the connection
        /// is then pointed back at SqlDatabase. A failed count leaves Res at 0, so the method
        /// returns false with ErrMsg set. For that reason callers should check ErrMsg as well as
        /// the result to tell "not found" from "query failed".
        /// </summary>
        public bool CheckExist(string TableName, string Condition)
        {
            bool bDone = false;
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            try
            {
                base.ChangeDatabaseName(sqlDB);
                string Cmd = "Select count(*) from " + TableName + " Where " + Condition;
                int Res = 0;
                if (!base.ExecuteScalarNumRec(Cmd, ref Res))
                    ErrMsg = base.GetErrorMsg;
                if (Res > 0)
                {
                    bDone = true;
                    ErrMsg = "This record already exist in database.\nPlease input new data.";
                }

                base.ChangeDatabaseName(sqlMainDB);
            }
            catch (Exception err)
            {
                ErrMsg = "Error CheckExist:" + err.Message;
            }
            return bDone;
        }
        /// <summary>
        /// Same count test as CheckExist, but with no database switch, so TableName resolves
        /// against whatever database the base connection currently uses.
        /// </summary>
        public bool CheckPrimaryExist(string TableName, string Condition)
        {
            bool bDone = false;
            try
            {
                string Cmd = "Select count(*) from " + TableName + " Where " + Condition;
                int Res = 0;
                if (!base.ExecuteScalarNumRec(Cmd, ref Res))
                    ErrMsg = base.GetErrorMsg;
                if (Res > 0)
                {
                    bDone = true;
                    ErrMsg = "This record already exist in database.\nPlease input new data.";
                }
            }
            catch (Exception err)
            {
                ErrMsg = "Error CheckExist:" + err.Message;
            }
            return bDone;
        }
        /// <summary>
        /// Separates query success from the answer. The return value says whether the count ran,
        /// and bPass says whether a row exists. For example, a count of 3 gives bPass = true and
        /// returns true, a count of 0 gives bPass = false and returns true, and a failed query
        /// returns false and leaves bPass as the caller passed it in.
        /// </summary>
        public bool CheckPrimaryExist(string TableName, string Condition, ref bool bPass)
        {
            try
            {
                string Cmd = "Select count(*) from " + TableName + " Where " + Condition;
                int Res = 0;
                if (!base.ExecuteScalarNumRec(Cmd, ref Res))
                {
                    ErrMsg = base.GetErrorMsg;
                    return false;
                }
                if (Res > 0)
                {
                    bPass = true;
                    ErrMsg = "This record already exist in database.\nPlease input new data.";
                }
                else
                    bPass = false;
            }
            catch (Exception err)
            {
                ErrMsg = "Error CheckExist:" + err.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Loads every trader row under the table name TRADER. The query names the reference
        /// database explicitly, so the database switch around it only changes which database the
        /// connection is left on afterwards.
        /// </summary>
        public bool OpenAgent()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"].Trim();
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"].Trim();
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.Trader";
            base.ChangeDatabaseName(sqlDB);
            bool result = base.OpenTable("TRADER", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        /// <summary>
        /// Filter is appended directly after the table name, so it must carry its own keyword, for
        /// example "WHERE TRADER = 'X'" or "ORDER BY NAME". An empty string returns every row. This
        /// variant does not switch databases.
        /// </summary>
        public bool OpenAgentFilter(string Filter)
        {
            string sqlCmd = "Select *  from " + sRefTbl + ".dbo.Trader " + Filter;
            bool result = base.OpenTable("TRADER", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenOpr()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.BoxOperator";
            bool result = base.OpenTable("BoxOperator", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public bool OpenOprFilter(string Filter)
        {
            string sqlCmd = "Select *  from " + sRefTbl + ".dbo.BoxOperator " + Filter;
            bool result = base.OpenTable("BoxOperator", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Unlike the other unfiltered openers, this one takes a Filter, which is appended after
        /// BoxAgent in the same way as in OpenBoxAgentFilter.
        /// </summary>
        public bool OpenBoxAgent(string Filter)
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.BoxAgent " + Filter;
            bool result = base.OpenTable("BoxAgent", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public bool OpenBoxAgentFilter(string Filter)
        {
            string sqlCmd = "Select *  from " + sRefTbl + ".dbo.BoxAgent " + Filter;
            bool result = base.OpenTable("BoxAgent", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenContStt()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.ContainerStatus";
            bool result = base.OpenTable("ContainerStatus", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public bool OpenContSttFilter(string Filter)
        {
            string sqlCmd = "Select *  from " + sRefTbl + ".dbo.ContainerStatus " + Filter;
            bool result = base.OpenTable("ContainerStatus", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenContType()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.ContainerType";
            bool result = base.OpenTable("ContainerType", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public bool OpenContTypeFilter(string Filter)
        {
            string sqlCmd = "Select *  from " + sRefTbl + ".dbo.ContainerType " + Filter;
            bool result = base.OpenTable("ContainerType", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Loads sizes into the table name BasicSizeE; no filtered variant exists for this table.
        /// </summary>
        public bool OpenContSize()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.BasicSizeE";
            bool result = base.OpenTable("BasicSizeE", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        /// <summary>
        /// OpenConsignor, OpenConsignee and OpenShippingAgent all fill the same TRADER table name
        /// as OpenAgent and differ only in the category values they select. Callers therefore read
        /// the result under TRADER whichever of them ran.
        /// </summary>
        public bool OpenConsignor()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.Trader WHERE category = 1";
            bool result = base.OpenTable("TRADER", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public bool OpenConsignee()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.Trader WHERE category = 2";
            bool result = base.OpenTable("TRADER", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public bool OpenShippingAgent()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            string sqlCmd = "SELECT * from " + sRefTbl + ".dbo.Trader  WHERE category = 3 or category = 4";
            bool result = base.OpenTable("TRADER", sqlCmd, ref dsUser);
            base.ChangeDatabaseName(sqlMainDB);
            return result;
        }
        public void SetTraderSqlCommand()
        {
            string sqlDB = ConfigurationSettings.AppSettings["SqlNewRefDB"];
            string sqlMainDB = ConfigurationSettings.AppSettings["SqlDatabase"];
            base.ChangeDatabaseName(sqlDB);
            insCmd.CommandText = "INSERT INTO " + sRefTbl + ".dbo.TRADER " +
                "(TRADER, CATEGORY, NAME, ADDRESS1, ADDRESS2, ADDRESS3, ADDRESS4, TEL_NO, FAX_NO, ROC_NO, AUTH_CODE, " +
                "ORG_TYPE, PERSON_IN_CHARGE, NRIC) VALUES (@TRADER, @CATEGORY, @NAME, @ADDRESS1, @ADDRESS2, @ADDRESS3, " +
                "@ADDRESS4, @TEL_NO, @FAX_NO, @ROC_NO, @AUTH_CODE, @ORG_TYPE, @PERSON_IN_CHARGE, @NRIC)";
            // Each command gets the full parameter set. The UPDATE sets every column from the
            // row's current values, while its WHERE uses the original key.
            SetTraderSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            updCmd.CommandText = "UPDATE " + sRefTbl + ".dbo.TRADER SET TRADER = @TRADER, CATEGORY = @CATEGORY, " +
                "NAME = @NAME, ADDRESS1 = @ADDRESS1, ADDRESS2 = @ADDRESS2, ADDRESS3 = @ADDRESS3, ADDRESS4 = @ADDRESS4, " +
                "TEL_NO = @TEL_NO, FAX_NO = @FAX_NO, ROC_NO = @ROC_NO, AUTH_CODE = @AUTH_CODE, ORG_TYPE = @ORG_TYPE, " +
                "PERSON_IN_CHARGE = @PERSON_IN_CHARGE, NRIC = @NRIC WHERE " +
                "(TRADER = @Original_TRADER)";
            SetTraderSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            delCmd.CommandText = "DELETE FROM " + sRefTbl + ".dbo.TRADER WHERE (TRADER = @Original_TRADER)";
            SetTraderSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
            base.ChangeDatabaseName(sqlMainDB);
        }
        /// <summary>
        /// Pushes pending dsUser changes for TBName through ad without rebuilding its commands. It
        /// therefore relies on SetTraderSqlCommand, directly or through updateDBase, having set
        /// ad's insert, update and delete commands earlier. Failures go to the base error message
        /// and return false.
        /// </summary>
        public bool cubaDelete(string TBName)
        {
            bool result = false;
            try
            {
                if (base.UpdateTable(TBName, ref this.ad, ref this.dsUser))
                {
                    result = true;
                }
                else
                {
                    base.SetErrorMsg = base.GetErrorMsg;
                }
            }
            catch (Exception E)
            {
                base.SetErrorMsg = "UpdateDBase - " + E.Message;
            }
            return result;
        }
        /// <summary>
        /// Clearing first lets the same SqlCommand be prepared again on every SetTraderSqlCommand
        /// call without piling up duplicate parameters. Each parameter's source column tells the
        /// adapter which DataRow column supplies its value. The connection is taken from the base
        /// so the adapter runs on the same connection as the queries.
        /// </summary>
        public void SetTraderSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = this.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@TRADER", SqlDbType.NVarChar, 6, "TRADER"));
            cmd.Parameters.Add(new SqlParameter("@CATEGORY", SqlDbType.NVarChar, 2, "CATEGORY"));
            cmd.Parameters.Add(new SqlParameter("@NAME", SqlDbType.NVarChar, 35, "NAME"));
            cmd.Parameters.Add(new SqlParameter("@ADDRESS1", SqlDbType.NVarChar, 35, "ADDRESS1"));
            cmd.Parameters.Add(new SqlParameter("@ADDRESS2", SqlDbType.NVarChar, 35, "ADDRESS2"));
            cmd.Parameters.Add(new SqlParameter("@ADDRESS3", SqlDbType.NVarChar, 35, "ADDRESS3"));
            cmd.Parameters.Add(new SqlParameter("@ADDRESS4", SqlDbType.NVarChar, 35, "ADDRESS4"));
            cmd.Parameters.Add(new SqlParameter("@TEL_NO", SqlDbType.NVarChar, 14, "TEL_NO"));
            cmd.Parameters.Add(new SqlParameter("@FAX_NO", SqlDbType.NVarChar, 14, "FAX_NO"));
            cmd.Parameters.Add(new SqlParameter("@ROC_NO", SqlDbType.NVarChar, 17, "ROC_NO"));
            cmd.Parameters.Add(new SqlParameter("@AUTH_CODE", SqlDbType.NVarChar, 14, "AUTH_CODE"));
            cmd.Parameters.Add(new SqlParameter("@ORG_TYPE", SqlDbType.NVarChar, 1, "ORG_TYPE"));
            cmd.Parameters.Add(new SqlParameter("@PERSON_IN_CHARGE", SqlDbType.NVarChar, 35, "PERSON_IN_CHARGE"));
            cmd.Parameters.Add(new SqlParameter("@NRIC", SqlDbType.NVarChar, 14, "NRIC"));
            // Bound to the TRADER column's Original row version, so an update or delete targets
            // the key the row had when loaded rather than any edited value.
            cmd.Parameters.Add(new SqlParameter("@Original_TRADER", SqlDbType.NVarChar, 6, ParameterDirection.Input, false, 0, 0, "TRADER", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Rebuilds the trader commands on every call, so a new connection or a previous cubaDelete
        /// setup is replaced before UpdateTable writes dsUser's TBName table back. Exceptions are
        /// caught and reported through the base error message with an "UpdateDBase - " prefix.
        /// </summary>
        public bool updateDBase(string TBName)
        {
            bool result = false;
            try
            {
                this.SetTraderSqlCommand();
                if (base.UpdateTable(TBName, ref this.ad, ref this.dsUser))
                {
                    result = true;
                }
                else
                {
                    base.SetErrorMsg = base.GetErrorMsg;
                }
            }
            catch (Exception E)
            {
                base.SetErrorMsg = "UpdateDBase - " + E.Message;
            }
            return result;
        }
        /// <summary>
        /// Opens a reader over every location in one block. The left join keeps empty slots, whose
        /// status, tonnage, operator and agent come back as DBNull. A null block is sent as an
        /// empty string. The reader is left open in dr for the caller to walk and close.
        /// </summary>
        public void OpenLocation(string block)
        {
            string sql = "SELECT l.*, c.status AS Status, c.tonnage AS tonnage, c.operator AS operator, c.contAgent AS Agent  FROM   locationCY l  LEFT OUTER JOIN          contCurrentCY c ON l.containerno = c.containerno  WHERE  (l.block = @block)";
            cmdSelect = new SqlCommand(sql);
            cmdSelect.Parameters.AddWithValue("@block", block ?? "");
            cmdSelect.Connection = base.GetConnection;
            dr = cmdSelect.ExecuteReader();      
        }
        /// <summary>
        /// Returns true with dr already positioned on the first matching contCurrentCY row and
        /// still open, so the caller reads fields directly and then closes it. On no match the
        /// reader is closed here and false is returned.
        /// </summary>
        public bool OpenContainer(string containerno)
        {
            string sql = "Select * from contCurrentCY where containerno=@containerno";
            cmdSelect = new SqlCommand(sql);
            cmdSelect.Parameters.AddWithValue("@containerno", containerno ?? "");
            cmdSelect.Connection = base.GetConnection;
            dr = cmdSelect.ExecuteReader();
            bool result = dr.Read();
            if (!result)
                dr.Close();
            return result;
        }
        /// <summary>
        /// Filter follows the table name and must start with WHERE or ORDER BY. It can refer to the
        /// underlying column names, because the aliases exist only in the select list.
        /// </summary>
        public bool OpenVesselBerthFilter(string Filter)
        {
            string sqlCmd = "Select VesselID,VoyageCode as Voyage,SCNNo as SCN,VesselName as Name,shipAgent as Agent," +
                "BerthNo as Berth,ATA as Arrival,ATD as Departure from VesselBerth " + Filter;
            bool result = base.OpenTable("VESSEL", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenContActivitiesFilter(string Filter)
        {
            string sqlCmd = "Select ContainerNo, VesselID,BrinenoVslId, Date, Activity,ContStatus,Tonnage,Operator,ContAgent,CyLocation,Remark from ContActivities " + Filter;
            bool result = base.OpenTable("ACTIVITIES", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Shares the CYLOCATIONLIST table name with OpenLocationList, but returns only the listed
        /// columns and includes empty slots unless Filter excludes them.
        /// </summary>
        public bool OpenLocationCYFilter(string Filter)
        {
            string sqlCmd = "Select Block, Row,Bay, Tier, Location,ContainerNo,NextLoc,Size from LocationCY " + Filter;
            bool result = base.OpenTable("CYLOCATIONLIST", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenContCurrentCYFilter(string Filter)
        {
            string sqlCmd = "Select ContainerNo, VesselID,BRINENOVslID, Status, Tonnage,Operator,ContAgent,CYLocation,DGClass,IMO,UNNO,Temperatures,Transhipment,Custom,Restow,SealNo from ContCurrentCY " + Filter;
            bool result = base.OpenTable("CONTINYARD", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Loads four views of the container master into ContListing1 to ContListing4: the plain
        /// table, and the table left-joined to current yard state, activities and import bookings.
        /// The &amp;= operator runs all four even after a failure, and the method returns true only
        /// if every one succeeded. Containers with an empty number are skipped in each.
        /// </summary>
        public bool OpenContListing()
        {
            string sqlCmd  = "";
            bool res = false;

            sqlCmd = " SELECT * from Container where containerno <>''";
            res = base.OpenTable("ContListing1", sqlCmd, ref dsUser);

            sqlCmd = " SELECT * from Container Left Outer Join ContCurrentCY On Container.ContainerNo= ContCurrentCY.ContainerNo where Container.containerno <>''";
            res &= base.OpenTable("ContListing2", sqlCmd, ref dsUser);

            sqlCmd = " SELECT * from Container  Left Outer Join ContActivities On Container.ContainerNo= ContActivities.ContainerNo where Container.containerno <>''";
            res &= base.OpenTable("ContListing3", sqlCmd, ref dsUser);

            sqlCmd = " SELECT * from Container  Left Outer Join ContImpBooking On Container.ContainerNo= ContImpBooking.ContainerNo where Container.containerno <>''";
            res &= base.OpenTable("ContListing4", sqlCmd, ref dsUser);
            return res;
        }
        /// <summary>
        /// Filter replaces the non-empty number condition in all four queries and must start with
        /// WHERE. Because ContainerNo exists on both sides of each join, a condition on it must be
        /// qualified, for example Container.ContainerNo, or the joined queries cannot resolve it.
        /// </summary>
        public bool OpenContListingFilter(string Filter)
        {
            string sqlCmd  = "";
            bool res = false;

            sqlCmd = " SELECT * from Container " + Filter;
            res = base.OpenTable("ContListing1", sqlCmd, ref dsUser);

            sqlCmd = " SELECT * from Container Left Outer Join ContCurrentCY On Container.ContainerNo= ContCurrentCY.ContainerNo " + Filter;
            res &= base.OpenTable("ContListing2", sqlCmd, ref dsUser);

            sqlCmd = " SELECT * from Container  Left Outer Join ContActivities On Container.ContainerNo= ContActivities.ContainerNo " + Filter;
            res &= base.OpenTable("ContListing3", sqlCmd, ref dsUser);

            sqlCmd = " SELECT * from Container  Left Outer Join ContImpBooking On Container.ContainerNo= ContImpBooking.ContainerNo " + Filter;
            res &= base.OpenTable("ContListing4", sqlCmd, ref dsUser);
            return res;
        }
        /// <summary>
        /// Lists import bookings with their container details, operator, vessel and dangerous-goods
        /// flags. All joins are inner, so a booking appears only if its container row exists, the
        /// container's operator code matches a BoxOperator, and its vesselID matches VesselBerth.
        /// sqlFilter comes after the last join, starts with WHERE, and can use the aliases c, d and
        /// v.
        /// </summary>
        public bool OpenSKIContainerFilter(string sqlFilter)
        {
            string sqlCmd;
            bool res;
            sqlCmd = "SELECT c.cylocation AS Location,c.DateInCY,c.Containerno,v.SCNNo as SCN,c.VesselID,v.VesselName as Vessel,  " +
                "c.ShipAgent,d.Operator,c.ContAgent,c.Importer,  c.Tonnage,c.contStatus AS Status,d.Type, d.[Size], d.Height, d.Width,  " +
                "c.brinenoVslID,c.dgclass,c.unno,c.imo,c.temperature,c.custom,c.restow,c.transhipment   FROM contImpBooking c INNER JOIN " +
                "(SELECT container.*, " + sRefTbl +
                ".dbo.BoxOperator.BoxOperator AS BoxOperator    FROM container INNER JOIN    " + sRefTbl +
                ".dbo.BoxOperator ON container.operator = " + sRefTbl +
                ".dbo.BoxOperator.Code) d ON c.containerno = d.containerno  " +
                "INNER JOIN   VesselBerth v ON c.vesselID = v.vesselID " +sqlFilter;
            res = base.OpenTable("IMPCONTAINER", sqlCmd, ref dsUser);
            return res;
        }
        /// <summary>
        /// Uses the same inner joins as OpenSKIContainerFilter, so the VesselBerth join still drops
        /// bookings without a known vessel even though no vessel column is selected.
        /// </summary>
        public bool OpenSKIContainerCheckListFilter(string sqlFilter)
        {
            string sqlCmd;
            bool res;
            sqlCmd = "SELECT c.Unloaded,c.UnloadOn,c.cancellation,c.Reason,c.Containerno,d.Operator,c.Importer,  c.Tonnage,c.contStatus AS Status,d.Type, d.[Size], d.Height, d.Width  " +
                "FROM contImpBooking c INNER JOIN " +
                "(SELECT container.*, " + sRefTbl +
                ".dbo.BoxOperator.BoxOperator AS BoxOperator    FROM container INNER JOIN    " + sRefTbl +
                ".dbo.BoxOperator ON container.operator = " + sRefTbl +
                ".dbo.BoxOperator.Code) d ON c.containerno = d.containerno  " +
                "INNER JOIN   VesselBerth v ON c.vesselID = v.vesselID " + sqlFilter;
            res = base.OpenTable("IMPCONTAINERCHK", sqlCmd, ref dsUser);
            return res;
        }
        /// <summary>
        /// All joins are left outer, so the yard record is returned even when its operator,
        /// container master or vessel has no match; those columns then read as DBNull. On true, dr
        /// stays open on the first row and the caller must close it.
        /// </summary>
        public bool OpenCurrentContainer(string containerNo)
        {
            string sql = "SELECT     c.*, " + sRefTbl +
                ".dbo.BoxOperator.BoxOperator AS BoxOperator, container.[size] AS [Size], container.height AS Height, container.width AS Width,  " +
                                "      container.type AS Type, V.VesselName AS Vessel, V.ATA AS ATA, V.ATD AS ATD, V.shipAgent AS ShipAgent,v.Berthno as berthno FROM         contCurrentCY c LEFT OUTER JOIN                       " +
                                sRefTbl + ".dbo.BoxOperator ON c.operator = " + sRefTbl + 
                                ".dbo.BoxOperator.Code LEFT OUTER JOIN                       container ON c.containerno = container.containerno LEFT OUTER JOIN                        VesselBerth V ON c.vesselID = V.vesselID WHERE   (c.containerno = @containerNo)";
            cmdSelect = new SqlCommand(sql);
            cmdSelect.Parameters.AddWithValue("@containerNo", containerNo ?? "");
            cmdSelect.Connection = base.GetConnection;
            dr = cmdSelect.ExecuteReader();
            bool result = dr.Read();
            if (!result)
                dr.Close();
            return result;
        }
        /// <summary>
        /// Same shape as OpenCurrentContainer but keyed on cylocation. If several rows share one
        /// location, only the first is positioned; the rest remain unread in dr.
        /// </summary>
        public bool OpenCurrentContainerByLocation(string location)
        {
            string sql = "SELECT     c.*, " + sRefTbl +
                ".dbo.BoxOperator.BoxOperator AS BoxOperator, container.[size] AS [Size], container.height AS Height, container.width AS Width,  " +
                                "      container.type AS Type, V.VesselName AS Vessel, V.ATA AS ATA, V.ATD AS ATD, V.shipAgent AS ShipAgent,v.Berthno as berthno FROM         contCurrentCY c LEFT OUTER JOIN                       " +
                                sRefTbl + ".dbo.BoxOperator ON c.operator = " + sRefTbl +
                                ".dbo.BoxOperator.Code LEFT OUTER JOIN                       container ON c.containerno = container.containerno LEFT OUTER JOIN                        VesselBerth V ON c.vesselID = V.vesselID WHERE   (c.cylocation = @location)";
            cmdSelect = new SqlCommand(sql);
            cmdSelect.Parameters.AddWithValue("@location", location ?? "");
            cmdSelect.Connection = base.GetConnection;
            dr = cmdSelect.ExecuteReader();
            bool result = dr.Read();
            if (!result)
                dr.Close();
            return result;
        }
        /// <summary>
        /// The vessel ID is inlined as a quoted literal after doubling its quotes, so an ID such as
        /// A'B becomes 'A''B'. The inner join to BoxOperator drops bookings whose operator code has
        /// no reference row.
        /// </summary>
        public bool OpenSKIContainerFilterByvesselID(string vesselID)
        {
            string sqlCmd;
            bool res;
            sqlCmd = "SELECT c.Containerno,o.BoxOperator,c.ContAgent,c.ContStatus,c.Importer,  "+
                "c.tonnage,d.[Size], d.Height, d.Width, d.Type ,c.CYLocation,c.DateInCY as [Date In], "+
                "c.transhipment,c.restow,c.custom,c.dgclass,c.imo,c.unno, "+
                "c.temperature,c.cancellation,c.reason,c.Operator   FROM contImpBooking c "+
                "       INNER JOIN container d ON c.containerno = d.containerno " +
                "       INNER JOIN " + sRefTbl + ".dbo.BoxOperator o ON c.operator = o.Code   where c.vesselID = '"+EscapeSql(vesselID)+"'";

            res = base.OpenTable("IMPCONTAINER_BYVESSELID", sqlCmd, ref dsUser);
            return res;
        }
        /// <summary>
        /// Returns only stuffing rows of the given ActionType whose newlocation is still empty.
        /// Filter is appended after these conditions, so it must begin with AND or ORDER BY rather
        /// than WHERE.
        /// </summary>
        public bool OpenUnOrStuffingList(string ActionType, string Filter)
        {
            string sqlCmd = "SELECT ContainerNo,vesselID,BRINENOVslID,DateOut,DateIn,Type,OldLocation,NewLocation,CargoType,Refno,Contractor,Note,Size from contStuff where ( newlocation='') AND (Type='"+EscapeSql(ActionType)+"') "+Filter;
            bool result = base.OpenTable("STUFFING", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Filter is appended after the empty-newlocation condition, so it must begin with AND or
        /// ORDER BY.
        /// </summary>
        public bool OpenCustomCheckList(string Filter)
        {
            string sqlCmd = "SELECT * from contCustomChk where ( newlocation='') " + Filter;
            bool result = base.OpenTable("CUSTOMCHK", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Differs from OpenUnOrStuffingList only by dropping the empty-newlocation condition, so
        /// completed moves are included. Filter again continues the WHERE with AND.
        /// </summary>
        public bool OpenUnOrStuffingListFilter(string ActionType, string Filter)
        {
            string sqlCmd = "SELECT ContainerNo,vesselID,BRINENOVslID,DateOut,DateIn,Type,OldLocation,NewLocation,CargoType,Refno,Contractor,Note,Size from contStuff where (Type='" + EscapeSql(ActionType) + "') " +Filter;
            bool result = base.OpenTable("STUFFING", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenShiftingList()
        {
            string sqlCmd = "SELECT ContainerNo,Size,vesselID,BRINENOVslID,dateShift,OldLocation,NewLocation,Chargeable,ActionType,Remark from contShifting ";
            bool result = base.OpenTable("SHIFTING", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenActivityList()
        {
            string sqlCmd = "SELECT * from contActivities";
            bool result = base.OpenTable("ACTIVITIES", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Shares the CYLOCATIONLIST table name with OpenLocationCYFilter, but returns every column
        /// and only occupied slots.
        /// </summary>
        public bool OpenLocationList()
        {
            string sqlCmd = "SELECT * from locationcy where containerno <>''";
            bool result = base.OpenTable("CYLOCATIONLIST", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenContainerInYard()
        {
            string sqlCmd = "SELECT * from contCurrentCY";
            bool result = base.OpenTable("CONTINYARD", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenImpOutByGate()
        {
            string sqlCmd = "SELECT * from impOutGate";
            bool result = base.OpenTable("IMPGATEOUT", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenExpOutByGate()
        {
            string sqlCmd = "SELECT * from expOutGate";
            bool result = base.OpenTable("EXPGATEOUT", sqlCmd, ref dsUser);
            return result;
        }
        public bool OpenExpOutByShip()
        {
            string sqlCmd = "SELECT * from expOutbyShip";
            bool result = base.OpenTable("EXPSHIPOUT", sqlCmd, ref dsUser);
            return result;
        }
        /// <summary>
        /// Asks the stored procedure whether location is valid given locationBefore. Only its
        /// output parameter is read, and any value above 0 counts as valid. If execution or the int
        /// cast fails, including a DBNull output, Res stays 0, the error goes to the base message,
        /// and false is returned.
        /// </summary>
        public bool CheckProperLocation(string location,string locationBefore)
        {
            SqlCommand cmdSP = new SqlCommand();
            cmdSP.Parameters.Add(new SqlParameter("@cylocation", SqlDbType.NVarChar, 10, "cylocation"));
            cmdSP.Parameters.Add(new SqlParameter("@cylocationBefore", SqlDbType.NVarChar, 10, "cylocationBefore"));
            // Direction is set to Output further down, so the procedure writes its verdict here.
            // The size argument has no effect on an Int parameter.
            cmdSP.Parameters.Add(new SqlParameter("@validlocation", SqlDbType.Int, 10, "validlocation"));
            cmdSP.Parameters["@cylocation"].Value = location;
            cmdSP.Parameters["@cylocationBefore"].Value = locationBefore;
            cmdSP.Parameters["@validlocation"].Value = 0;
            cmdSP.Parameters["@validlocation"].Direction = ParameterDirection.Output;

            cmdSP.CommandType = CommandType.StoredProcedure;
            cmdSP.CommandText = "BRINENO_CheckYardProfile";
            cmdSP.Connection = base.GetConnection;
            int Res = 0;
            try
            {
                cmdSP.ExecuteScalar();
                Res = (int)cmdSP.Parameters["@validlocation"].Value;
            }
            catch(Exception err)
            {
                base.SetErrorMsg = err.Message;
            }
            return Res > 0;
        }
        /// <summary>
        /// Mirror of CheckProperLocation that checks location against locationAfter through a
        /// different procedure. It uses the same rule: true only for a positive output, and false
        /// with a base error message on any failure.
        /// </summary>
        public bool CheckProperAfterLocation(string location, string locationAfter)
        {
            SqlCommand cmdSP = new SqlCommand();
            cmdSP.Parameters.Add(new SqlParameter("@cylocation", SqlDbType.NVarChar, 10, "cylocation"));
            cmdSP.Parameters.Add(new SqlParameter("@cylocationAfter", SqlDbType.NVarChar, 10, "cylocationAfter"));
            cmdSP.Parameters.Add(new SqlParameter("@validlocation", SqlDbType.Int, 10, "validlocation"));
            cmdSP.Parameters["@cylocation"].Value = location;
            cmdSP.Parameters["@cylocationAfter"].Value = locationAfter;
            cmdSP.Parameters["@validlocation"].Value = 0;
            cmdSP.Parameters["@validlocation"].Direction = ParameterDirection.Output;

            cmdSP.CommandType = CommandType.StoredProcedure;
            cmdSP.CommandText = "BRINENO_CheckYardProfileAfter";
            cmdSP.Connection = base.GetConnection;
            int Res = 0;
            try
            {
                cmdSP.ExecuteScalar();
                Res = (int)cmdSP.Parameters["@validlocation"].Value;
            }
            catch (Exception err)
            {
                base.SetErrorMsg = err.Message;
            }
            return Res > 0;
        }
        /// <summary>
        /// Returns false both when the count fails and when no LocationCy row carries that exact
        /// location text, so callers should consult the base error message to tell the two apart.
        /// The quote-doubling in EscapeSql keeps a location containing an apostrophe inside the
        /// literal.
        /// </summary>
        public bool CheckValidLocation(string location)
        {
            string sqlCmd = "Select count(*) from LocationCy where location='" + EscapeSql(location) + "'";
            int count = 0;
            bool result = base.ExecuteScalarNumRec(sqlCmd, ref count);
            if (result)
                result = count > 0;
            return result;
        }
        /// <summary>
        /// Runs the insert procedure with parameters filled by SetSKIParameter from the arguments.
        /// Success is judged by ExecuteNonQuery's affected-row count being above 0. A procedure
        /// that suppresses row counts reports -1, which reads here as failure, and an exception
        /// also yields false with the message in the base error.
        /// </summary>
        public bool InsertImportBooking( string vesselID, string brinenoVslID, string shipAgent, 
                                        string containerno, string contStatus, string contAgent, 
                                        string importer, double tonnage, bool transhipment, 
                                        bool restow, bool custom, string dgclass, 
                                        string imo, string unno, double temperature)
        {
            SqlCommand cmdSKI = new SqlCommand();
            SetSKIParameter(ref cmdSKI, vesselID, brinenoVslID, shipAgent, containerno, contStatus, contAgent,
                                        importer, tonnage, transhipment,
                                        restow, custom, dgclass,
                                        imo, unno, temperature);

            cmdSKI.CommandType = CommandType.StoredProcedure;
            cmdSKI.CommandText = "brineno_InsertSKI";
            cmdSKI.Connection = base.GetConnection;
            int Res = 0;
            try
            {
                Res = cmdSKI.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                base.SetErrorMsg = err.Message;
            }
            return Res > 0;
        }
        /// <summary>
        /// Doubles every single quote so a value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null becomes an empty string, so a null ID searches for ''
        /// rather than NULL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
	}
}
