/*
 * Builds SELECT statements over berth performance, vessel call (master_scn), trader profile,
 * tariff and THC header/item tables spread across databases named in the app settings. Results are
 * loaded by the inherited OpenTable into named tables of the public DataSet ds. THCHdr and THCItem
 * changes go back through one SqlDataAdapter whose insert, update and delete commands are rebuilt
 * for the requested table. A table must be opened into ds before UpdateDB is called with the same
 * table name, because the adapter writes from that table. Most methods return a bool and leave
 * error text either in errMsg or in the base class error message.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using SolvoRio.MSSqlConnect;
using System.Data;

namespace SolvoRio.SyriTia.SqlClass
{
    /// <summary>
    /// Shared instances for the program: MainSQLObj keeps the database it was constructed with,
    /// while RefSQLObj and GateWaySQLObj are pointed at the databases named by the RefDatabase and
    /// DBFeGateway settings.
    /// </summary>
    public class TerminalSqlObj
    {
        public static TerminalSql MainSQLObj = new TerminalSql();
        public static TerminalSql RefSQLObj = new TerminalSql();
        public static TerminalSql GateWaySQLObj = new TerminalSql();

        /// <summary>
        /// The static field initializers run before this body, and the whole type initializer runs
        /// once before any static member is first used, so callers always get the retargeted
        /// instances.
        /// </summary>
        static TerminalSqlObj()
        {
            RefSQLObj.ChangeDatabaseName(System.Configuration.ConfigurationSettings.AppSettings["RefDatabase"]);
            GateWaySQLObj.ChangeDatabaseName(System.Configuration.ConfigurationSettings.AppSettings["DBFeGateway"]);
        }
    }

    /// <summary>
    /// Summary description for TerminalSql.
    /// </summary>
    public class TerminalSql : SqlBaseLib
    {
        /// <summary>
        /// One adapter serves every write-back; UpdateDB replaces its commands before each update,
        /// so they always match the last table prepared.
        /// </summary>
        private SqlDataAdapter ad = new SqlDataAdapter();
        /// <summary>
        /// Each Open method fills this under a fixed or caller-given table name, and UpdateDB
        /// writes changes from the same named table.
        /// </summary>
        public DataSet ds = new DataSet();
        /// <summary>
        /// These three command objects are reused: SetTHCHdrSqlCommand and SetTHCItemSqlCommand
        /// overwrite their text and parameters each time.
        /// </summary>
        private SqlCommand insertCmd = new SqlCommand();
        private SqlCommand deleteCmd = new SqlCommand();
        private SqlCommand updateCmd = new SqlCommand();
        private SqlCommand cmd = new SqlCommand();
        /// <summary>
        /// Last error text for the methods that set it; the query wrappers below report through the
        /// base class error message instead.
        /// </summary>
        public String errMsg = "";

        /// <summary>
        /// Database names are read once per instance and used as db.dbo.table prefixes so one query
        /// can join tables in different databases.
        /// </summary>
        private string voucherdb = System.Configuration.ConfigurationSettings.AppSettings["VoucherSqlDatabase"];
        private string egwaydb = System.Configuration.ConfigurationSettings.AppSettings["DBFeGateway"];
        private string reftbldb = System.Configuration.ConfigurationSettings.AppSettings["RefDatabase"];

        public TerminalSql()
        {
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// OPEN MASTER SCN
        /// </summary>
        /// <param name="TBName"></param>
        /// <returns></returns>
        public bool OpenMasterSCN(string TBName)
        {
            // The query runs on the shared GateWaySQLObj, but the rows land in this instance's ds
            // under TBName.
            bool bResult = false;

            try
            {
                string sql = "Select scn_no, internal_scn, vsl_name, voy_no, along_site, ata, atd from master_scn";
                //Get Database
                if (TerminalSqlObj.GateWaySQLObj.OpenTable(TBName, sql, ref ds) != true) errMsg = TerminalSqlObj.GateWaySQLObj.GetErrorMsg;
                else bResult = true;
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user and returned early, so errMsg keeps that
                // text.
                errMsg = ex.Message + ex.Source;
                MessageBox.Show(errMsg);
                return bResult;
            }

            // On the normal path errMsg is replaced by the gateway object's current error message,
            // whether or not the open succeeded.
            errMsg = TerminalSqlObj.GateWaySQLObj.GetErrorMsg;
            return bResult;
        }

        /// <summary>
        /// Loads tariff code, customer, status, tariff, rate and size through the shared RefSQLObj
        /// into this instance's ds under TBName.
        /// </summary>
        public bool openRefCusTarrif(string TBName)
        {
            bool bResult = false;

            try
            {
                string sql = "Select code, customer, status, tariff, rate, size from Ref_Customer_Tariff";
                //Get Database
                if (TerminalSqlObj.RefSQLObj.OpenTable(TBName, sql, ref ds) != true) errMsg = TerminalSqlObj.RefSQLObj.GetErrorMsg;
                else bResult = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message + ex.Source;
                MessageBox.Show(errMsg);
            }

            // Any failure is shown here; after an exception this is the second message box for the
            // same text.
            if (!bResult) MessageBox.Show(errMsg);
            return bResult;
        }

        /// <summary>
        /// Loads work instruction rows on this instance's own connection; the table name WIC is
        /// unqualified, so it resolves in this instance's default database.
        /// </summary>
        public bool OpenWIC(string TBName, string filter, bool filterDate)
        {
            string wheredate = "";
            bool bResult = false;
            DateTime newDate = new DateTime();

            try
            {
                // When filterDate is false, filter is ignored and only rows with dateIn on or
                // after today are taken; invariant culture keeps the month abbreviation
                // independent of the client's culture. When true, filter is placed right after
                // "where", so it must be a bare condition without that keyword.
                if (!filterDate)
                {
                    newDate = DateTime.Today;
                    wheredate = "where dateIn >= '" + newDate.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'";
                }
                else wheredate = "where " + filter;

                //WIC select
                string TheSQL = "Select WicRefno, refno, scn, shift, mode, restowB, restowV, restowY, voucherPrinted from WIC " + wheredate;
                if (!OpenTable(TBName, TheSQL, ref ds)) errMsg = GetErrorMsg;
                else bResult = true;
            }
            catch (Exception ex)
            {
                // The exception text is kept in errMsg with no message box, unlike the two open
                // methods above.
                errMsg = ex.Message + "\n" + ex.Source;
            }

            return bResult;

        }

        public bool OpenWrkBerthPerSCN()
        {
            string sql;
            bool bResult;

            // Joins berth performance rows to their vessel call and to the ship agent's trader
            // profile, keeping only SCNs with no THCHdr row yet. Inner joins drop any row whose
            // SCN or agent code has no match. Results go to table SCN.
            sql = "SELECT w.SCN,VoucherNo,s.vsl_name, s.voy_no, s.eta, s.etd,t.ah_code,t.trader_name,s.sa  From " + voucherdb + ".dbo.WrkBerthPerf w inner join " + egwaydb + ".dbo.master_scn s on (w.scn=s.scn_no)  Inner Join " + reftbldb + ".dbo.REF_TRADER_PROFILE t on (s.sa = t.trader_code)  Where w.SCN Not In (Select distinct SCN from " + voucherdb + ".dbo.THCHdr)";

            bResult = OpenTable("SCN", sql, ref ds);

            return bResult;
        }
        public bool GetSCN(string Filter)
        {
            string sql;
            bool bResult;

            // Uses the same joins without the THCHdr exclusion. Filter is appended verbatim, so it
            // must be empty or begin with WHERE.
            sql = "SELECT w.SCN,VoucherNo,s.vsl_name, s.voy_no, s.eta, s.etd,t.ah_code,t.trader_name,s.sa  From " + voucherdb + ".dbo.wrkberthperf w inner join " + egwaydb + ".dbo.master_scn s on (w.scn=s.scn_no)  Inner Join " + reftbldb + ".dbo.REF_TRADER_PROFILE t on (s.sa = t.trader_code) " + Filter;
            
            bResult = OpenTable("THCSCNLkp", sql, ref ds);

            return bResult;
        }

        public bool GetSCNPrint(string Filter)
        {
            string sql;
            bool bResult;

            // Starts from THCHdr and joins the trader profile twice: t1 by the header's account
            // code gives the contract agent's name and code, and t by master_scn.sa gives the ship
            // agent. Actual arrival, departure and alongside times are added. A header whose
            // account code or sa has no profile is dropped by the inner joins.
            sql = "SELECT w.SCN,VoucherNo,s.vsl_name, s.voy_no, s.eta, s.etd,t.ah_code,t.trader_name,s.sa, s.ata, s.atd, s.along_site  ,t1.trader_name as contagent,t1.ah_code as contcode  From " + voucherdb + ".dbo.THCHdr w inner join " + egwaydb + ".dbo.master_scn s on (w.scn=s.scn_no)  Inner Join " + reftbldb + ".dbo.REF_TRADER_PROFILE t1 on (w.accountcode = t1.trader_code)  Inner Join " + reftbldb + ".dbo.REF_TRADER_PROFILE t on (s.sa = t.trader_code) " + Filter;

            bResult = OpenTable("THCSCN", sql, ref ds);

            return bResult;
        }

        public bool OpenMaster_SCN(string Filter)
        {
            string sql;
            bool bResult;

            // The left outer join keeps SCNs whose sa has no trader profile, with ah_code null.
            sql = "select m.internal_scn, m.sa, t.ah_code from " + egwaydb + ".dbo.master_scn m left outer join " + reftbldb + ".dbo.REF_TRADER_PROFILE t on (m.sa = t.trader_code) " + Filter;

            bResult = OpenTable("master_scn", sql, ref ds);

            return bResult;
        }

        public bool OpenContAgen_SCN(string Filter)
        {
            string sql;
            bool bResult;

            // Same pattern keyed on the berth record's contagent column instead of the vessel's
            // sa.
            sql = "select m.scn,m.voucherno, m.contagent, t.ah_code from " + voucherdb + ".dbo.wrkberthperf m left outer join " + reftbldb + ".dbo.REF_TRADER_PROFILE t on (m.contagent = t.trader_code) " + Filter;

            bResult = OpenTable("contagent_scn", sql, ref ds);

            return bResult;
        }

        public bool OpenWrkBerthPerfBySCN(string Filter)
        {
            // Filter is appended verbatim after the table name, so it must be empty or start with
            // a WHERE clause.
            string sql = "select * from "+ voucherdb + ".dbo.wrkberthperf " + Filter;
            bool bResult = OpenTable("WrkBerthPerf_SCN", sql, ref ds);

            return bResult;
        }

        public bool OpenWrkBerthPerInfo(string Filter1, string Filter2)
        {
            string sql;
            bool bResult;

            // Adds discharge and loading counts for each size (20, 40, 45) of empty (MT), FCL and
            // LCL boxes, sums the three restow counts per size, and adds OOG discharge and loading
            // for 20 and 40 only. Transhipment columns are returned unchanged. Each term is cast
            // to int first, e.g. DischargeMT20 3 plus LoadingMT20 5 gives MT20 8. A null in any
            // term makes that sum null. Filter1 matches scn and Filter2 matches VoucherNo, both
            // quoted.
            sql = "SELECT VoucherNo, CAST(DischargeMT20 AS int) + CAST(LoadingMT20 AS int) AS MT20,CAST(DischargeMT40 AS int) + CAST(LoadingMT40 AS int) AS MT40,CAST(DischargeMT45 AS int) + CAST(LoadingMT45 AS int) AS MT45,CAST(DischargeFCL20 AS int) + CAST(LoadingFCL20 AS int) AS FCL20,CAST(DischargeFCL40 AS int) + CAST(LoadingFCL40 AS int) AS FCL40,CAST(DischargeFCL45 AS int) + CAST(LoadingFCL45 AS int) AS FCL45,CAST(DischargeLCL20 AS int) + CAST(LoadingLCL20 AS int) AS LCL20,CAST(DischargeLCL40 AS int) + CAST(LoadingLCL40 AS int) AS LCL40,CAST(DischargeLCL45 AS int) + CAST(LoadingLCL45 AS int) AS LCL45,CAST(RestowBerth20 AS int) + CAST(RestowVsl20 AS int) + CAST(RestowCY20 AS int) AS Restow20,CAST(RestowBerth40 AS int) + CAST(RestowVsl40 AS int) + CAST(RestowCY40 AS int) AS Restow40,CAST(RestowBerth45 AS int) + CAST(RestowVsl45 AS int) + CAST(RestowCY45 AS int) AS Restow45,CAST(OOGDischarge20 AS int) + CAST(OOGLoading20 AS int) AS OOG20,CAST(OOGDischarge40 AS int) + CAST(OOGLoading40 AS int) AS OOG40, TransMT20, TransMT40,TransMT45, TransLaden20, TransLaden40, TransLaden45 FROM " + voucherdb + ".dbo.WrkBerthPerf w where scn='" + SqlQuote(Filter1) + "' and VoucherNo='" + SqlQuote(Filter2) + "'";

            bResult = OpenTable("WrkBerthInfo", sql, ref ds);

            return bResult;
        }

        /// <summary>
        /// OPEN REF_CUSTOMER_TARIFF
        /// </summary>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public bool OpenRefCustTariff(string Filter)
        {
            string sql;
            bool bResult;

            // The argument is a customer value, matched exactly after quoting.
            sql = "SELECT  * FROM " + reftbldb + ".dbo.Ref_Customer_Tariff where Customer='" + SqlQuote(Filter) + "'";

            bResult = OpenTable("RefCustTariff", sql, ref ds);

            return bResult;
        }

        public bool OpenRefCustDiscount(string Filter)
        {
            string sql;
            bool bResult;

            // Filter follows the table name with no space, so a non-empty filter must begin with a
            // space.
            sql = "SELECT  * FROM " + reftbldb + ".dbo.Ref_CustDiscount" + Filter;

            bResult = OpenTable("RefCustDiscount", sql, ref ds);

            return bResult;
        }

        public bool OpenRefTariffCode()
        {
            string sql;
            bool bResult;

            // Only OOG and RTW tariff codes are loaded into RefTariffCode.
            sql = "SELECT  * FROM " + reftbldb + ".dbo.Ref_Tariff_Code where Type='OOG' Or Type='RTW' ";

            bResult = OpenTable("RefTariffCode", sql, ref ds);

            return bResult;
        }

        public bool OpenRefTariffCodeByType(string sdsName, string sFilter)
        {
            string sql;
            bool bResult;

            // Restricted to THC container codes. sFilter is appended after the AND terms, so it
            // must itself start with AND or be empty. The caller chooses the ds table name.
            sql = "SELECT  * FROM " + reftbldb + ".dbo.Ref_Tariff_Code where Type='THC' and is_cont=1 " + sFilter;

            bResult = OpenTable(sdsName, sql, ref ds);

            return bResult;
        }

        public bool OpenTHCItem(string Filter)
        {
            string sql;
            bool bResult;

            // The alias i lets Filter refer to item columns as i.column.
            sql = "SELECT  i.* FROM " + voucherdb + ".dbo.THCItem i " + Filter;

            bResult = OpenTable("THCItem", sql, ref ds);

            return bResult;
        }

        public bool OpenTHCHdr(string Filter)
        {
            string sql;
            bool bResult;
            // The left join from wrkberthperf matches on both SCN and voucher number (w.voucherno
            // to th.RefNo), so every berth row appears once per matching header. Rows with no
            // header show null header columns. w.voucherno is exposed as RefNo.
            sql = "select th.voucherno, w.SCN, w.voucherno as RefNo, th.AccountNo, th.AccountCode, th.TtlAmount, th.Vouchered, th.VoucheredOn, th.VoucheredBy, th.VouPrinted, th.VouPrintedOn, th.VouPrintedBy, w.THC  from " + voucherdb + ".dbo.wrkberthperf w left outer join " + voucherdb + ".dbo.THCHdr th on w.scn=th.scn  and w.voucherno=th.RefNo " + Filter;

            bResult = OpenTable("THCHdr", sql, ref ds);

            return bResult;
        }

        public bool OpenTHCHdrSave(string Filter)
        {
            string sql;
            bool bResult;

            // Joins on SCN only and takes RefNo from the header, so a berth row repeats for each
            // header of its SCN. Rows with no header have a null RefNo.
            sql = "select th.voucherno, w.SCN, th.RefNo, th.AccountNo, th.AccountCode, th.TtlAmount, th.Vouchered, th.VoucheredOn, th.VoucheredBy, th.VouPrinted, th.VouPrintedOn, th.VouPrintedBy, w.THC from " + voucherdb + ".dbo.wrkberthperf w left outer join " + voucherdb + ".dbo.THCHdr th on w.scn=th.scn " + Filter;

            bResult = OpenTable("THCHdrSave", sql, ref ds);

            return bResult;
        }

        public bool OpenCustTrans(string Filter)
        {
            string sql;
            bool bResult;
            // Links one customer's tariff entries to transhipment rates by tariff Code. Codes with
            // no transhipment row are dropped.
            sql = "SELECT r.Customer, t.Code, t.Description, t.[Size], t.Status, t.Tariff, t.Rate, t.THCType, t.Shipment  FROM " + reftbldb + ".dbo.Ref_Customer_Tariff r INNER JOIN " + reftbldb + ".dbo.Ref_CustTrans t ON r.Code = t.Code  where r.Customer='" + SqlQuote(Filter) + "'";

            bResult = OpenTable("CustTrans", sql, ref ds);

            return bResult;
        }

        public bool OpenCustDisc(string Filter)
        {
            string sql;
            bool bResult;
            // Returns the discount rows of every tariff code linked to the given customer.
            sql = "SELECT t.* FROM " + reftbldb + ".dbo.Ref_Customer_Tariff r INNER JOIN " + reftbldb + ".dbo.Ref_CustDiscount t ON r.Code = t.Code where r.Customer='" + SqlQuote(Filter) + "'";

            bResult = OpenTable("CustDisc", sql, ref ds);

            return bResult;
        }

        public bool OpenTranshipmentCode(string Filter)
        {
            string sql;
            bool bResult;

            // Filter is appended verbatim after the table name.
            sql = "SELECT  * FROM " + reftbldb + ".dbo.Ref_CustTrans " + Filter;

            bResult = OpenTable("RefTransCode", sql, ref ds);

            return bResult;
        }

        public bool UpdateDB(string TableName)
        {
            bool bResult = false;

            // The name is matched after trimming and upper-casing, so "thchdr " selects THCHDR.
            // THCHDR and THCHDRSAVE share the header commands. Any other name throws, and the
            // catch records "<name> Not Exist!".
            try
            {
                //Check is it within existed tables
                switch (TableName.Trim().ToUpper())
                {
                    case "THCHDR":
                        // The commands must be set before UpdateTable runs, or the adapter would
                        // write with the previous table's statements.
                        SetTHCHdrSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref ds))
                            bResult = true;
                        else SetErrorMsg = GetErrorMsg;
                        break;
                    case "THCHDRSAVE":
                        SetTHCHdrSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref ds))
                            bResult = true;
                        else SetErrorMsg = GetErrorMsg;
                        break;
                    case "THCITEM":
                        SetTHCItemSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref ds))
                            bResult = true;
                        else SetErrorMsg = GetErrorMsg;
                        break;
                    default:
                        throw new Exception(TableName + " Not Exist!");
                }
                ad.Update(ds, TableName);
                bResult = true;
            }
            catch (Exception ex)
            {
                // The exception message replaces the base error text; bResult keeps whatever value
                // it had when the exception was thrown.
                SetErrorMsg = ex.Message;
            }
            return bResult;
        }

        public void SetTHCHdrSqlCommand()
        {
            // Insert and update each run a second statement that copies the row's THC flag onto
            // the WrkBerthPerf row whose VoucherNo equals the header's RefNo. This keeps the berth
            // record's THC mark in step with the header.
            insertCmd.CommandText = "INSERT INTO " + voucherdb + ".dbo.THCHdr(VoucherNo, SCN, RefNo, AccountNo, AccountCode, TtlAmount, Vouchered, VoucheredOn, VoucheredBy, VouPrinted, VouPrintedOn, VouPrintedBy) VALUES (@VoucherNo, @SCN, @RefNo, @AccountNo, @AccountCode, @TtlAmount, @Vouchered, @VoucheredOn, @VoucheredBy, @VouPrinted, @VouPrintedOn, @VouPrintedBy); " + "UPDATE " + voucherdb + ".dbo.WrkBerthPerf SET THC = @THC WHERE VoucherNo = @RefNo ";
            SetTHCHdrCmdParameter(ref insertCmd);
            ad.InsertCommand = insertCmd;
            // The header row is found by the current value of its VoucherNo column, since each
            // parameter reads the row being written.
            updateCmd.CommandText = "UPDATE " + voucherdb + ".dbo.THCHdr SET VoucherNo = @VoucherNo, SCN = @SCN, RefNo = @RefNo, AccountNo = @AccountNo, AccountCode = @AccountCode, TtlAmount = @TtlAmount, Vouchered = @Vouchered, VoucheredOn = @VoucheredOn, VoucheredBy = @VoucheredBy, VouPrinted = @VouPrinted, VouPrintedOn = @VouPrintedOn, VouPrintedBy = @VouPrintedBy WHERE (VoucherNo = @VoucherNo); " + "UPDATE " + voucherdb + ".dbo.WrkBerthPerf SET THC = @THC WHERE VoucherNo = @RefNo ";
            SetTHCHdrCmdParameter(ref updateCmd);
            ad.UpdateCommand = updateCmd;
            // Delete matches VoucherNo and SCN and leaves WrkBerthPerf unchanged.
            deleteCmd.CommandText = "DELETE FROM " + voucherdb + ".dbo.THCHdr WHERE (VoucherNo = @VoucherNo) AND (SCN = @SCN)";
            SetTHCHdrCmdParameter(ref deleteCmd);
            ad.DeleteCommand = deleteCmd;
        }

        private void SetTHCHdrCmdParameter(ref SqlCommand cmd)
        {
            // Clearing is needed because the command objects are reused; without it, parameters
            // from the previously prepared table would remain.
            cmd.Parameters.Clear();
            // Each command uses this instance's connection from the base class, not a shared
            // instance's.
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;
            // Each parameter names its source column, so the adapter fills it from the row being
            // written. The sizes cap lengths, e.g. VoucherNo at 15 characters.
            cmd.Parameters.Add(new SqlParameter("@VoucherNo", SqlDbType.NVarChar, 15, "VoucherNo"));
            cmd.Parameters.Add(new SqlParameter("@SCN", SqlDbType.NVarChar, 10, "SCN"));
            cmd.Parameters.Add(new SqlParameter("@RefNo", SqlDbType.NVarChar, 30, "RefNo"));
            cmd.Parameters.Add(new SqlParameter("@AccountNo", SqlDbType.NVarChar, 10, "AccountNo"));
            cmd.Parameters.Add(new SqlParameter("@AccountCode", SqlDbType.NVarChar, 10, "AccountCode"));
            cmd.Parameters.Add(new SqlParameter("@TtlAmount", SqlDbType.Float, 8, "TtlAmount"));
            cmd.Parameters.Add(new SqlParameter("@Vouchered", SqlDbType.Bit, 1, "Vouchered"));
            cmd.Parameters.Add(new SqlParameter("@VoucheredOn", SqlDbType.DateTime, 8, "VoucheredOn"));
            cmd.Parameters.Add(new SqlParameter("@VoucheredBy", SqlDbType.NVarChar, 10, "VoucheredBy"));
            cmd.Parameters.Add(new SqlParameter("@VouPrinted", SqlDbType.Bit, 1, "VouPrinted"));
            cmd.Parameters.Add(new SqlParameter("@VouPrintedOn", SqlDbType.DateTime, 8, "VouPrintedOn"));
            cmd.Parameters.Add(new SqlParameter("@VouPrintedBy", SqlDbType.NVarChar, 10, "VouPrintedBy"));
            // @THC is read only by the WrkBerthPerf statement; the delete text does not reference
            // it.
            cmd.Parameters.Add(new SqlParameter("@THC", SqlDbType.Bit, 1, "THC"));
        }

        public void SetTHCItemSqlCommand()
        {
            // Update and delete identify an item by the pair VoucherNo and ChrgCode. No
            // WrkBerthPerf statement is attached for items.
            insertCmd.CommandText = "INSERT INTO " + voucherdb + ".dbo.THCItem(VoucherNo, ChrgCode, ChrgDesc, DocRefNo, Unit1, Unit2, Unit3, TariffRate, Amount,Status) VALUES (@VoucherNo, @ChrgCode, @ChrgDesc, @DocRefNo, @Unit1, @Unit2, @Unit3, @TariffRate, @Amount, @Status)";
            SetTHCItemCmdParameter(ref insertCmd);
            ad.InsertCommand = insertCmd;
            updateCmd.CommandText = "UPDATE " + voucherdb + ".dbo.THCItem SET VoucherNo = @VoucherNo, ChrgCode = @ChrgCode, ChrgDesc = @ChrgDesc, DocRefNo = @DocRefNo, Unit1 = @Unit1, Unit2 = @Unit2, Unit3 = @Unit3, TariffRate = @TariffRate, Amount = @Amount, Status=@Status WHERE (VoucherNo = @VoucherNo And ChrgCode = @ChrgCode)";
            SetTHCItemCmdParameter(ref updateCmd);
            ad.UpdateCommand = updateCmd;
            deleteCmd.CommandText = "DELETE FROM " + voucherdb + ".dbo.THCItem WHERE (VoucherNo = @VoucherNo And ChrgCode = @ChrgCode)";
            SetTHCItemCmdParameter(ref deleteCmd);
            ad.DeleteCommand = deleteCmd;
        }

        private void SetTHCItemCmdParameter(ref SqlCommand cmd)
        {
            // Cleared for the same reuse reason as the header parameters; this set has no @THC.
            cmd.Parameters.Clear();
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@VoucherNo", SqlDbType.NVarChar, 15, "VoucherNo"));
            cmd.Parameters.Add(new SqlParameter("@ChrgCode", SqlDbType.NVarChar, 15, "ChrgCode"));
            cmd.Parameters.Add(new SqlParameter("@ChrgDesc", SqlDbType.NVarChar, 50, "ChrgDesc"));
            cmd.Parameters.Add(new SqlParameter("@DocRefNo", SqlDbType.NVarChar, 30, "DocRefNo"));
            cmd.Parameters.Add(new SqlParameter("@Unit1", SqlDbType.Float, 8, "Unit1"));
            cmd.Parameters.Add(new SqlParameter("@Unit2", SqlDbType.Float, 8, "Unit2"));
            cmd.Parameters.Add(new SqlParameter("@Unit3", SqlDbType.Float, 8, "Unit3"));
            cmd.Parameters.Add(new SqlParameter("@TariffRate", SqlDbType.Float, 8, "TariffRate"));
            cmd.Parameters.Add(new SqlParameter("@Amount", SqlDbType.Float, 8, "Amount"));
            cmd.Parameters.Add(new SqlParameter("@Status", SqlDbType.NVarChar, 15, "Status"));
        }

        /// <summary>
        /// OPEN WORK INSTRUCTION
        /// </summary>
        /// <param name="sSCN"></param>
        /// <returns></returns>
        public bool OpenWIC(string sSCN)
        {
            string sql;
            bool bResult;

            // Returns SCN rows only for work instructions whose discharge header has crane number
            // 'SC', in table dsWIC. The tables are unqualified, so they resolve in this instance's
            // database.
            sql = "SELECT w.scn FROM WIC w inner join wicdishdr wh on w.scn=wh.scn and w.refno=wh.refno  where wh.craneno='SC' and w.scn='" + SqlQuote(sSCN) + "'";

            bResult = OpenTable("dsWIC", sql, ref ds);

            return bResult;
        }
    }
}
