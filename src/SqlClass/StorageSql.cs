/*
 * Builds SQL over container storage records and the tariff, free-storage and trader-profile
 * reference tables, and loads each result as a named table in the shared public DataSet ds. It
 * also writes voucher and print status back through one shared data adapter. Query methods build
 * SQL text by joining strings, splice in configured database names and day thresholds, and pass it
 * to OpenTable on the base class or on StorageSqlObj's gateway and reference objects. Every public
 * method returns true on success and otherwise leaves a message in ErrMsg. The Update... wrappers
 * prepare the shared UpdateCommand just before calling UpdateTable, because the three setters
 * reuse one SqlCommand.
 */
using System;
using System.Data.SqlClient;  
using System.Data.OleDb;
using System.Data;
using System.Configuration;
using ra.port.eGatewayLib;

using SolvoRio.MSSqlConnect;
namespace SolvoRio.SyriTia.SqlClass
{
    /// <summary>
    /// Relies on SqlBaseLib for OpenTable, UpdateTable, GetConnection and GetErrorMsg. All state
    /// below belongs to one instance, so every query run through an instance adds its tables to the
    /// same ds.
    /// </summary>
    public class StorageSql : SqlBaseLib
    {

        /// <summary>
        /// Adapter shared by all Update... methods; its UpdateCommand is whatever the most recent
        /// set...SQLCmd assigned.
        /// </summary>
        SqlDataAdapter ad = new SqlDataAdapter();
        /// <summary>
        /// Target of every Open... call. Each result lands here under the table name passed in or
        /// fixed by the method, so callers read results from here after a true return.
        /// </summary>
        public DataSet ds = new DataSet();
        /// <summary>
        /// Earliest start and latest end found by GetStartAndEndDate; until that runs, both hold
        /// the time the object was built.
        /// </summary>
        DateTime dtStartWorkDateTime = DateTime.Now;
        DateTime dtEndWorkDateTime = DateTime.Now;
        /// <summary>
        /// Source for GetStartAndEndDate, which expects it to hold a Storage table with Start_Time
        /// and End_Time columns.
        /// </summary>
        private DataSet WorkingDataSet_cv = null;

        /// <summary>
        /// updCmd is shared by the Storage-voucher, RunningNo and printed setters. Each setter
        /// clears its parameters and replaces its text, so only the most recently prepared
        /// statement is live.
        /// </summary>
        SqlCommand insCmd = new SqlCommand();
        SqlCommand updCmd = new SqlCommand();
        SqlCommand delCmd = new SqlCommand();
        SqlCommand cmd = new SqlCommand();

        /// <summary>
        /// Written only when a call fails; a later successful call does not reset it, so check the
        /// return value before reading it.
        /// </summary>
        public string ErrMsg = "";


        /// <summary>
        /// Database names read once at construction. They replace the fixed tokens KPCeGateway and
        /// KPCREFTABLE in query text, or are concatenated directly, so they must be bare database
        /// names.
        /// </summary>
        string egwaydb = System.Configuration.ConfigurationSettings.AppSettings["DBFeGateway"];
        string refdb = System.Configuration.ConfigurationSettings.AppSettings["RefDatabase"];

        /// <summary>
        /// Day thresholds for empty, laden-import and laden-export containers. OpenStorageNew2
        /// pastes them unquoted into SQL comparisons, so each setting must hold integer text.
        /// </summary>
        string sEmty = System.Configuration.ConfigurationSettings.AppSettings["MT"];
        string sLadenImport = System.Configuration.ConfigurationSettings.AppSettings["LadenImport"];
        string sLadenExport = System.Configuration.ConfigurationSettings.AppSettings["LadenExport"];

        #region DataSet
        public StorageSql() : base() {}

        /// <summary>
        /// Scans the live rows, keeping the smallest Start_Time and the largest End_Time. Example:
        /// rows 08:00–10:00 and 07:00–09:00 leave start 07:00 and end 10:00. With no live rows,
        /// both fields stay unchanged.
        /// </summary>
        private void GetStartAndEndDate()
        {
            bool IsFirstLineDT = true;
            DateTime dtStartTime_local = DateTime.Now;
            DateTime dtEndTime_local = DateTime.Now;

            foreach (DataRow testRow in WorkingDataSet_cv.Tables["Storage"].Rows)
            {
                // Deleted rows must be skipped before any field is read, because ADO.NET throws
                // when the current values of a deleted row are accessed.
                if (testRow.RowState == DataRowState.Deleted)
                {
                    // ignore this data record, it is previously deleted
                    continue;
                }

                dtStartTime_local = Utility.ConvertStrToDateTime(testRow["Start_Time"].ToString());
                dtEndTime_local = Utility.ConvertStrToDateTime(testRow["End_Time"].ToString());

                // The first live row seeds both bounds, so the comparisons below never measure
                // against the construction-time defaults.
                if (IsFirstLineDT)
                {
                    this.dtStartWorkDateTime = dtStartTime_local;
                    this.dtEndWorkDateTime = dtEndTime_local;
                    IsFirstLineDT = false;
                }

                if (this.dtStartWorkDateTime > dtStartTime_local)
                    this.dtStartWorkDateTime = dtStartTime_local;
                if (this.dtEndWorkDateTime < dtEndTime_local)
                    this.dtEndWorkDateTime = dtEndTime_local;

            }//for
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal; for example, it's
        /// becomes it''s. Null passes through and concatenates as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads departed containers whose stay runs past the free-storage period into ds under
        /// TBName. With filterDate false, filter goes after where 1=1, so it must be empty or start
        /// with and, and dateIn is limited to the fixed starting literal up to today. With
        /// filterDate true, filter is the whole condition.
        /// </summary>
        public bool OpenStorage(string TBName, string filter, bool filterDate, string sagttype)
        {
            string cMyStr2, cMyStrpara = "";
            string seldateout = " and dateout is not null";

            bool bResult = false;
            DateTime dtNowDate;

            try
            {
                if (filterDate != true)
                {
                    dtNowDate = DateTime.Today;
                    string fromdate = "01/Jan/2005";
                    cMyStr2 = "where 1=1" + filter + seldateout;


                    // Today is formatted dd/MMM/yyyy with the invariant culture, so the month
                    // abbreviation is English whatever the machine locale.
                    cMyStrpara = " and dateIn >= '" + fromdate + "' and dateIn <= '" + dtNowDate.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'" + seldateout;
                    cMyStrpara = cMyStr2 + cMyStrpara;
                }
                else
                    cMyStrpara = "where " + filter;

                // The derived table computes newdatein: DateIn moved forward by the customer's
                // free period when that period is positive. Example: period 3 moves day 1 to day
                // 4, and the outer dateout > newdatein then drops a day-4 departure but keeps a
                // day-5 one. CountDay is the whole-day gap from DateIn to DateOut.
                cMyStr2 = "select * from (" +
                    "Select t.period,s.scn, s.cycleno, s.containerno, s.size, s.contType, s.contStatus, s.Operator, s.contAgent, s.inMode as Mode, " +
                    "s.DateIn , s.DateOut, s.Vouchered, s.VoucherNo, s.VoucherBy, s.VoucherOn, DATEDIFF(DAY,s.DateIn,s.DateOut) as CountDay , s.VoucherPrinted, s.VouPrintedOn, " +
                    "s.VouPrintedBy,   CASE WHEN t.period > 0 THEN DATEADD(day, t.Period, s.DateIn) ELSE s.DateIn END AS newdatein   " +
                    "from Storage s   " +
                    "left outer join KPCREFTABLE.dbo.Ref_Customer_Tariff ct ";
                // sagttype chooses whose tariff applies: CA and the empty string match the
                // customer on contAgent, and BO matches on operator.
                if (sagttype == "CA")
                    cMyStr2 = cMyStr2 + "  on (ct.customer = s.contAgent and ct.status = s.contStatus " +
                                        "and ct.size = s.size) ";
                if (sagttype == "BO")
                    cMyStr2 = cMyStr2 + "  on (ct.customer = s.operator and ct.status = s.contStatus " +
                    "and ct.size = s.size) ";
                if (sagttype == "")
                    cMyStr2 = cMyStr2 + "  on (ct.customer = s.contAgent and ct.status = s.contStatus " +
                    "and ct.size = s.size) ";
                // Free-storage periods hang off the matched tariff customer. With no tariff or
                // free-storage row, t.period is null and newdatein falls back to DateIn.
                cMyStr2 = cMyStr2 + "  left outer join KPCREFTABLE.dbo.Ref_CustFreeStorage t " +
                "  on (t.code = ct.customer) " +
                "  left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE rtp ";
                // No rtp column is selected, so this left join only changes the row count when
                // more than one profile matches; storage rows without a match are kept.
                if (sagttype == "CA")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                if (sagttype == "BO")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.operator AND rtp.box_operator = '1' ";
                if (sagttype == "")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                cMyStr2 = cMyStr2 + cMyStrpara +
                    " ) derivedtbl " +
                    "where (dateout>newdatein) order by newdatein, containerno";

                // Swaps the KPCREFTABLE token for the configured reference database name before
                // the query runs.
                cMyStr2 = cMyStr2.Replace("KPCREFTABLE", refdb);

                // OpenTable reports failure through its return value, and its message is then
                // copied from the base class into ErrMsg.
                if (!OpenTable(TBName, cMyStr2, ref ds))
                    ErrMsg = base.GetErrorMsg;
                else
                    bResult = true;
            }

            catch (Exception excp)
            {
                // Exceptions thrown while building or running the query become ErrMsg and a false
                // return.
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;

        }

        /// <summary>
        /// Same result shape as OpenStorage, but as a UNION of an import half and an export half.
        /// Each half takes the tariff customer from its header's shipAgent and keeps only rows over
        /// their configured day threshold.
        /// </summary>
        public bool OpenStorageNew2(string TBName, string filter, bool filterDate,string sagttype)
        {

            string cMyStr2, cMyStr3, cMyStrpara = "";
            string seldateout = " and dateout is not null";

            bool bResult = false;
            DateTime dtNowDate;

            try
            {
                if (filterDate != true)
                {
                    dtNowDate = DateTime.Today;
                    string fromdate = "01/Jan/2005";
                    // filter follows where directly here, unlike OpenStorage, so it must be a
                    // complete condition and cannot start with and.
                    cMyStr2 = "where " + filter + seldateout;


                    cMyStrpara = " and dateIn >= '" + fromdate + "' and dateIn <= '" + dtNowDate.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' " + seldateout;
                    cMyStrpara = cMyStr2 + cMyStrpara;
                }
                else
                    cMyStrpara = "where " + filter;

                // inward
                cMyStr2 = "select * from (" +
                    "Select t.period,s.scn, s.cycleno, s.containerno, s.size, s.contType, s.contStatus, s.Operator, s.contAgent, s.inMode as Mode, " +
                    "s.DateIn , s.DateOut, s.Vouchered, s.VoucherNo, s.VoucherBy, s.VoucherOn, DATEDIFF(DAY,s.DateIn,s.DateOut) as CountDay , s.VoucherPrinted, s.VouPrintedOn, " +
                    "s.VouPrintedBy,  CASE WHEN t.period > 0 THEN DATEADD(day, t.Period, s.DateIn) ELSE s.DateIn END AS newdatein  " +
                    "from Storage s inner join  KPCeGateway.dbo.master_scn m on m.scn_no=s.scn " +
                    "left outer join  importhdr h  on (s.scn = h.SCN) " +
                    "left outer join  KPCREFTABLE.dbo.Ref_Customer_Tariff ct on (ct.customer = h.shipAgent and ct.status = s.contStatus and ct.size = s.size) " +
                    "left outer join  KPCREFTABLE.dbo.Ref_CustFreeStorage t on (t.code = ct.customer) " +
                    "left outer join  KPCREFTABLE.dbo.REF_TRADER_PROFILE rtp ";
                if (sagttype == "CA")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                if (sagttype == "BO")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.operator AND rtp.box_operator = '1' ";
                if (sagttype == "")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                cMyStr2 = cMyStr2 + "  inner join importitem im " +
                    " on s.scn = im.SCN and s.containerno=im.containerno ";

                // Charge test for the import half. With no free period, an empty (mt) container
                // qualifies when its stay exceeds MT days and a laden one when it exceeds
                // LadenImport days; with a period, the period is subtracted first except in the
                // last branch. Example: MT = 7 and a 10-day stay passes with no period (10 > 7)
                // but fails with period 5 (10 - 5 = 5).
                cMyStr3 = " and (((t.period is null or t.period=0) and  (  (s.contStatus='mt' and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sEmty +
                    " ))  or (s.contStatus<>'mt' and (im.scn is not null or im.scn<>'') and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sLadenImport +
                    " )) or (s.contStatus<>'mt' and (im.scn is null or im.scn='')  and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sLadenImport +
                    " )) )) or  ((t.period is not null or t.period<>0) and  (  (s.contStatus='mt' and (DATEDIFF(DAY, s.dateIn, s.dateOut)- t.period >  " + sEmty +
                    " ))  or (s.contStatus<>'mt' and (im.scn is not null or im.scn<>'') and (DATEDIFF(DAY, s.dateIn, s.dateOut)-t.period >  " + sLadenImport +
                    " ))  or (s.contStatus<>'mt' and (im.scn is null or im.scn='')  and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sLadenImport +
                    " ))  )))";

                // cMyStr3 begins with and, relying on cMyStrpara to have opened the where clause.
                // The same cMyStrpara is reused in the export half, so filter must use column
                // names valid in both halves.
                cMyStr2 = cMyStr2 + cMyStrpara + cMyStr3 + " ) derivedtbl " +
                    "where (dateout>newdatein) ";

                // UNION also drops any row that comes out identical from both halves.
                cMyStr2 = cMyStr2 + " UNION ";
 

                // outward
                cMyStr2 = cMyStr2 + "select * from (" +
                    "Select t.period,s.scn, s.cycleno, s.containerno, s.size, s.contType, s.contStatus, s.Operator, s.contAgent, s.inMode as Mode, " +
                    "s.DateIn , s.DateOut, s.Vouchered, s.VoucherNo, s.VoucherBy, s.VoucherOn, DATEDIFF(DAY,s.DateIn,s.DateOut) as CountDay , s.VoucherPrinted, s.VouPrintedOn, " +
                    "s.VouPrintedBy,  CASE WHEN t.period > 0 THEN DATEADD(day, t.Period, s.DateIn) ELSE s.DateIn END AS newdatein  " +
                    "from Storage s inner join  KPCeGateway.dbo.master_scn m on m.scn_no=s.scn " +
                    "left outer join  exporthdr  h  on (s.scn = h.SCN) " +
                    "left outer join  KPCREFTABLE.dbo.Ref_Customer_Tariff ct on (ct.customer = h.shipAgent and ct.status = s.contStatus and ct.size = s.size) " +
                    "left outer join  KPCREFTABLE.dbo.Ref_CustFreeStorage t on (t.code = ct.customer) " +
                    "left outer join  KPCREFTABLE.dbo.REF_TRADER_PROFILE rtp ";
                if (sagttype == "CA")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                if (sagttype == "BO")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.operator AND rtp.box_operator = '1' ";
                if (sagttype == "")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                cMyStr2 = cMyStr2 + "  inner join exportitem ex " +
                    " on s.scn = ex.SCN and s.containerno=ex.containerno ";

                // Same test as the import half, with LadenExport instead of LadenImport and the ex
                // alias for the export item table.
                cMyStr3 = " and (((t.period is null or t.period=0) and  (  (s.contStatus='mt' and (DATEDIFF(DAY, s.dateIn, s.dateOut) >  " + sEmty +
                    " ))  or (s.contStatus<>'mt' and (ex.scn is not null or ex.scn<>'') and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sLadenExport +
                    " ))  or (s.contStatus<>'mt' and (ex.scn is null or ex.scn='')  and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sLadenExport +
                    " )) )) or  ((t.period is not null or t.period<>0) and  ( (s.contStatus='mt' and (DATEDIFF(DAY, s.dateIn, s.dateOut)- t.period >  " + sEmty +
                    " ))  or (s.contStatus<>'mt' and (ex.scn is not null or ex.scn<>'') and (DATEDIFF(DAY, s.dateIn, s.dateOut)-t.period >  " + sLadenExport +
                    " ))  or (s.contStatus<>'mt' and (ex.scn is null or ex.scn='')  and (DATEDIFF(DAY, s.dateIn, s.dateOut) > " + sLadenExport +
                    " ))  )))";

                // This final order by sorts the whole union result, not just the export half.
                cMyStr2 = cMyStr2 + cMyStrpara + cMyStr3 + " ) derivedtbl " +
                    "where (dateout>newdatein) " +
                    "order by newdatein, containerno";

                cMyStr2 = cMyStr2.Replace("KPCREFTABLE", refdb);
                // KPCeGateway is swapped for the configured gateway database name, which the
                // master_scn joins in both halves depend on.
                cMyStr2 = cMyStr2.Replace("KPCeGateway", egwaydb);

                string FinalSql = cMyStr2;

                if (!OpenTable(TBName, FinalSql, ref ds))
                    ErrMsg = base.GetErrorMsg;
                else
                    bResult = true;
            }

            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;

        }

        /// <summary>
        /// Lists departed containers with the vessel's sa from master_scn, with no tariff or
        /// free-period adjustment: the outer filter compares dateout with datein directly, and rows
        /// sort by containerno alone. With filterDate true, a DateOut-not-null check is placed
        /// before filter, so filter must be a complete condition in both branches.
        /// </summary>
        public bool OpenStorageNew(string TBName, string filter, bool filterDate,string sagttype)
        {

            string cMyStr2, cMyStrpara = "";
            string seldateout = " and dateout is not null";

            bool bResult = false;
            DateTime dtNowDate;

            try
            {
                if (filterDate != true)
                {
                    dtNowDate = DateTime.Today;
                    string fromdate = "01/Jan/2005";
                    cMyStr2 = "where " + filter + seldateout;


                    cMyStrpara = " and dateIn >= '" + fromdate + "' and dateIn <= '" + dtNowDate.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' " + seldateout;
                    cMyStrpara = cMyStr2 + cMyStrpara;
                }
                else cMyStrpara = "where s.DateOut is not null and " + filter;

                cMyStr2 = "select * from (" +
                            "Select s.scn, m.sa, s.cycleno, s.containerno, s.size, s.contType, s.contStatus, s.Operator, s.contAgent, s.inMode as Mode, " +
                            "s.DateIn , s.DateOut, s.Vouchered, s.VoucherNo, s.VoucherBy, s.VoucherOn, DATEDIFF(DAY,s.DateIn,s.DateOut) as CountDay , s.VoucherPrinted, s.VouPrintedOn, " +
                            "s.VouPrintedBy  from Storage s inner join  KPCeGateway.dbo.master_scn m on m.scn_no=s.scn " +
                            "left outer join  KPCREFTABLE.dbo.REF_TRADER_PROFILE rtp ";
                // Only the trader-profile join varies with sagttype here: CA and the empty string
                // key on contAgent, BO on operator.
                if (sagttype == "CA")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                if (sagttype == "BO")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.operator AND rtp.box_operator = '1' ";
                if (sagttype == "")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code = s.contAgent AND rtp.container_agent = '1' ";
                // The where clause built above sits inside the derived table, so filter may use
                // the s and m aliases, while the outer filter sees only the selected column names.
                cMyStr2 = cMyStr2 + cMyStrpara + " ) derivedtbl " +
                    "where (dateout>datein) order by containerno";

                cMyStr2 = cMyStr2.Replace("KPCREFTABLE", refdb);
                cMyStr2 = cMyStr2.Replace("KPCeGateway", egwaydb);

                string FinalSql = cMyStr2;
  
                if (!OpenTable(TBName, FinalSql, ref ds))
                    ErrMsg = base.GetErrorMsg;
                else
                    bResult = true;
            }

            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;

        }

        /// <summary>
        /// Loads the tariff rows for one customer, size and status into refcustomertariff,
        /// quote-escaping each value before it goes into its literal.
        /// </summary>
        public bool OpenStorageRefCustomerTariff(string scustcode, string ssize, string sstatus)
        {
            bool bResult = false;

            string sMyStr;
            sMyStr = "SELECT Customer, Code, Tariff, Rate " +
                    "from " + refdb + ".dbo.Ref_Customer_Tariff " +
                    "where Customer='" + SqlEscape(scustcode) + "' " +
                    "and Size='" + SqlEscape(ssize) + "' " +
                    "and Status='" + SqlEscape(sstatus) + "'";
            sMyStr = sMyStr.Replace("KPCREFTABLE", refdb);

            OpenTable("refcustomertariff", sMyStr, ref ds);

            if (!OpenTable("refcustomertariff", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }

        /// <summary>
        /// Loads the whole customer tariff table, including Size and Status, into the same
        /// refcustomertariff name the filtered overload uses.
        /// </summary>
        public bool OpenStorageRefCustomerTariff()
        {
            bool bResult = false;

            string sMyStr;
            sMyStr = "SELECT Customer, Code, Size, Status, Tariff, Rate " +
                    "from " + refdb + ".dbo.Ref_Customer_Tariff ";

            if (!OpenTable("refcustomertariff", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }
        


        /// <summary>
        /// Labels a cycle as import (I, from inward) or export (E, from outward) with its transport
        /// mode; a cycleno present in both tables gives two rows in chkshipmenttype.
        /// </summary>
        public bool OpenStorageChkShipmentType(string scycleno)
        {
            
            bool bResult = false;

            string sMyStr;


            sMyStr = "select cycleno, shptype, transmode " +
            "from (select cycleno, 'I' as shptype, transmode " +
            " from inward " +
            " union " +
            " select cycleno, 'E' as shptype, transmode  from outward) derivedtbl " +
            "where cycleno='" + SqlEscape(scycleno) + "' ";


            if (!OpenTable("chkshipmenttype", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }

        /// <summary>
        /// Same labelling for every cycle that still needs a voucher: not vouchered, departed, and
        /// with a tariff matching the vessel's sa, status and size. Only SEA rows are kept. sFilter
        /// follows a condition, so it must be empty or begin with and.
        /// </summary>
        public bool OpenStorageChkShipmentTypeAll(string sFilter)
        {
            
            bool bResult = false;

            string sMyStr;


            sMyStr = " select cycleno, shptype, transmode " +
            " from (select cycleno, 'I' as shptype, transmode  " +
            " from inward " +
            " union " +
            " select cycleno, 'E' as shptype, transmode " +
            " from outward) derivedtbl " +
            " where cycleno in (select s.cycleno from storage s inner join " +
            egwaydb + ".dbo.master_scn m on m.scn_no=s.scn " +
            " inner join " + refdb + ".dbo.Ref_Customer_Tariff ct " +
            " on  ct.customer = m.sa and ct.status = s.contStatus and ct.size = s.size " +
            " where (vouchered='0' OR vouchered IS NULL) and dateout is not null " + sFilter + ") " +
            " and transmode='SEA' ";


            sMyStr = sMyStr.Replace("KPCREFTABLE", refdb);

            if (!OpenTable("chkshipmenttype", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }


        /// <summary>
        /// Looks up the free-storage terms for one shipment type, size, status and code into
        /// refcustfreestorage, escaping each value.
        /// </summary>
        public bool OpenStorageRefCustFreeStorage(string sshptype, string ssize, string sstatus, string scode)
        {
            bool bResult = false;

            string sMyStr;

            sMyStr = "select rate, tariff, period, DayOneChrg " +
                "from " + refdb + ".dbo.ref_custfreestorage " +
                "where shipment='" + SqlEscape(sshptype) + "' and size='" + SqlEscape(ssize) + "' " +
                "and status='" + SqlEscape(sstatus) + "' and code='" + SqlEscape(scode) + "'";

            sMyStr = sMyStr.Replace("KPCREFTABLE", refdb);

            if (!OpenTable("refcustfreestorage", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }

        /// <summary>
        /// Loads rate, tariff, period and DayOneChrg for every free-storage row into
        /// refcustfreestorage, without the key columns.
        /// </summary>
        public bool OpenStorageRefCustFreeStorage()
        {
            
            bool bResult = false;

            string sMyStr;

        

            sMyStr = "select rate, tariff, period, DayOneChrg " +
                "from " + refdb + ".dbo.ref_custfreestorage ";

            sMyStr = sMyStr.Replace("KPCREFTABLE", refdb);

            if (!OpenTable("refcustfreestorage", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }


        /// <summary>
        /// Loads storage rows for the party named by FFAg, with sagttype choosing how that party is
        /// matched. DISTINCT collapses duplicates that the extra joins can produce. Unlike
        /// OpenStorage, there is no dateout &gt; newdatein filter and no ordering, and the tariff
        /// is matched on its Code column instead of Customer.
        /// </summary>
        public bool OpenFAStorage(string TBName, string filter, bool filterDate, string sagttype, string FFAg)
        {
            string cMyStr2, cMyStrpara = "";

            bool bResult = false;
            DateTime dtNowDate;

            try
            {
                if (filterDate != true)
                {
                    dtNowDate = DateTime.Today;
                    string fromdate = "01/Jan/2005";
                    // filter follows where directly, so it must be a full condition; the date
                    // range and the departure check are then appended.
                    cMyStr2 = "where " + filter;

                    cMyStrpara = " and dateIn >= '" + fromdate + "' and dateIn <= '" + dtNowDate.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' " + "and dateout is not null";
                    cMyStrpara = cMyStr2 + cMyStrpara;
                }
                else
                    cMyStrpara = "where " + filter;

                cMyStr2 = "Select DISTINCT t.period,s.scn, s.cycleno, s.containerno, s.size, s.contType, s.contStatus, s.Operator, s.contAgent, s.inMode as Mode, " +
                    "s.DateIn , s.DateOut, s.Vouchered, s.VoucherNo, s.VoucherBy, s.VoucherOn, DATEDIFF(DAY,s.DateIn,s.DateOut) as CountDay , s.VoucherPrinted, s.VouPrintedOn,  " +
                    "s.VouPrintedBy,  CASE WHEN t.period > 0 THEN DATEADD(day, t.Period, s.DateIn) ELSE s.DateIn END AS newdatein  " +
                    "from Storage s  " +
                    "left outer join KPCREFTABLE.dbo.Ref_Customer_Tariff ct " +
                    "  on (ct.Code = s.contAgent and ct.status = s.contStatus " +
                    "and ct.size = s.size) " +
                    "  left outer join KPCREFTABLE.dbo.Ref_CustFreeStorage t " +
                    "  on (t.code = ct.customer) " +
                    "  left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE rtp ";
                // FA matches the profile by trader_code and the fa flag and joins isddoc. CS and
                // SP match by trader_name and the ff flag and join manifest. The SYRITIAV2
                // database name is written literally, not taken from configuration.
                if (sagttype == "FA")
                    cMyStr2 = cMyStr2 + "  on rtp.trader_code ='" + SqlEscape(FFAg) + "' AND rtp.fa = '1' " +
                    " left outer join SYRITIAV2.dbo.isddoc d " +
                    " on (d.containerno = s.containerno) ";
                if (sagttype == "CS")
                {
                    cMyStr2 = cMyStr2 + "  on rtp.trader_name = '" + SqlEscape(FFAg) + "' AND rtp.ff = '1' " +
                    " left outer join SYRITIAV2.dbo.manifest d " +
                    " on (d.containerno = s.containerno) ";
                }
                if (sagttype == "SP")
                {
                    cMyStr2 = cMyStr2 + "  on rtp.trader_name = '" + SqlEscape(FFAg) + "' AND rtp.ff = '1' " +
                    " left outer join SYRITIAV2.dbo.manifest d " +
                    " on (d.containerno = s.containerno) ";
                }
                // With an empty sagttype, the profile join matches only a blank trader_code, and
                // no document table is joined.
                if (sagttype == "")
                {
                    cMyStr2 = cMyStr2 + " on rtp.trader_code ='' ";
                }
                    cMyStr2 = cMyStr2 + cMyStrpara;

                if (!OpenTable(TBName, cMyStr2, ref ds))
                    ErrMsg = base.GetErrorMsg;
                else
                    bResult = true;
            }

            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;

        }

        /// <summary>
        /// Reads trader lists through StorageSqlObj.RefSQLObj. REF_TRADER_PROFILE is not
        /// database-qualified, so it resolves against that object's connection. With filterOperator
        /// true, one batch of three selects returns container agents, ff traders and box operators,
        /// in that order.
        /// </summary>
        public bool OpenRefTraderProfile(string TBName, bool filterOperator)
        {
            bool bResult = false;

            try
            {
                string sFilter1 = "";
                string sFilter2 = "";
                string sFilter3 = "";
                string cMyStr = "";

                if (filterOperator)
                {
                    sFilter1 = " where container_agent = '1'";
                    sFilter2 = " where ff = '1'";
                    sFilter3 = " where box_operator = '1'";
                    cMyStr = "Select distinct(trader_code) as Code, trader_name from REF_TRADER_PROFILE" + sFilter1 + " ;"
                        + "Select distinct(trader_code) as Code, trader_name from REF_TRADER_PROFILE" + sFilter2 + " ;"
                        + "Select distinct(trader_code) as Code , trader_name from REF_TRADER_PROFILE" + sFilter3 + " ;";
                }
                else
                {
                    // sFilter1 is still empty here, so every profile is listed, with the name
                    // column titled Container_Agent.
                    cMyStr = "Select trader_code as Code, trader_name as Container_Agent from REF_TRADER_PROFILE" + sFilter1;
                }

                // Error text comes from the reference object, not from the base class.
                if (!StorageSqlObj.RefSQLObj.OpenTable(TBName, cMyStr, ref ds))
                    ErrMsg = StorageSqlObj.RefSQLObj.GetErrorMsg.ToString();
                else
                    bResult = true;
            }
            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;
        }

        /// <summary>
        /// Lists traders for one role through the reference connection. FA gives fa-flagged traders
        /// titled Forwarding Agent; CS and SP give ff-flagged traders titled Consignee or Shipper.
        /// With filterOperator false, the forwarding-agent list comes back whatever FCode is.
        /// </summary>
        public bool OpenRefFATraderProfile(string TBName, bool filterOperator, string FCode)
        {
            bool bResult = false;

            try
            {
                string sFilter1 = "";
                string cMyStr = "";


                if (filterOperator)
                {
                    switch (FCode)
                    {
                        case "FA":
                            sFilter1 = " where fa = '1'";
                            cMyStr = "Select trader_code as Code, trader_name as [Forwarding Agent] from REF_TRADER_PROFILE" + sFilter1 + ";";
                            break;

                        case "CS":
                            sFilter1 = " where ff = '1'";
                            cMyStr = "Select trader_code as Code, trader_name as [Consignee] from REF_TRADER_PROFILE" + sFilter1 + ";";
                            break;
                        case "SP":
                            sFilter1 = " where ff = '1'";
                            cMyStr = "Select trader_code as Code, trader_name as [Shipper] from REF_TRADER_PROFILE" + sFilter1 + ";";
                            break;
                    }


                }
                else
                {
                    sFilter1 = " where fa = '1'";
                    cMyStr = "Select trader_code as Code, trader_name as [Forwarding Agent] from REF_TRADER_PROFILE" + sFilter1;
                }




                if (!StorageSqlObj.RefSQLObj.OpenTable(TBName, cMyStr, ref ds))
                    ErrMsg = StorageSqlObj.RefSQLObj.GetErrorMsg.ToString();
                else
                    bResult = true;
            }
            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;

        }

        /// <summary>
        /// Reads vessel call records through StorageSqlObj.GatewaySQLObj. sFilter is appended after
        /// the table name, so it must carry its own where keyword or be empty.
        /// </summary>
        public bool OpenMasterSCN(string TBName, string sFilter)
        {

            bool bResult = false;

            try
            {
                string cMyStr;
                cMyStr = "Select scn_no,internal_scn, vsl_id, vsl_name, ata, along_site, atd  " +
                    ",sa " +
                    "from master_scn " + sFilter;

                if (!StorageSqlObj.GatewaySQLObj.OpenTable(TBName, cMyStr, ref ds))
                    ErrMsg = StorageSqlObj.GatewaySQLObj.GetErrorMsg;
                else
                    bResult = true;
            }
            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;
        }

        /// <summary>
        /// A row in the ImportHdr table of ds after this call means the scn has a matching import
        /// header.
        /// </summary>
        public bool OpenImportHdr(string scn)
        {

            bool bResult = false;

            string sMyStr;

            sMyStr = "select scn from ImportHdr " +
                   "where scn='" + SqlEscape(scn) + "' ";

            if (!OpenTable("ImportHdr", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }

        /// <summary>
        /// Export counterpart of OpenImportHdr; fills the ExportHdr table.
        /// </summary>
        public bool OpenExportHdr(string scn)
        {
            bool bResult = false;

            string sMyStr;

            sMyStr = "select scn from ExportHdr " +
                   "where scn='" + SqlEscape(scn) + "' ";

            if (!OpenTable("ExportHdr", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;
        }

        public bool OpenImportExportItem(string sFilter)
        {
            bool bResult = false;

            string sMyStr;

            sMyStr = "select scn,containerno,cycleno, shptype from " +
                " (select s.scn,s.containerno,s.cycleno, 'I' as shptype " +
                "from storage s inner join " +
                "importitem i on s.scn=i.scn and s.containerno=i.containerno " +
                " where dateout is not null " + sFilter +
                " union " +
                " select s.scn,s.containerno,s.cycleno, 'E' as shptype " +
                "from storage s inner join " +
                "exportitem e on s.scn=e.scn and s.containerno=e.containerno " +
                " where dateout is not null " + sFilter + " ) derivedtbl ";


            if (!OpenTable("ImpExpItem", sMyStr, ref ds))
                ErrMsg = base.GetErrorMsg;
            else
                bResult = true;

            return bResult;

        }

        /// <summary>
        /// Loads the voucher running number for the caller to read; UpdateVoucherNo() with no
        /// arguments advances it on the server.
        /// </summary>
        public bool OpenRunningNo(string TBName)
        {
            bool bResult = false;

            try
            {
                string cMyStr;
                cMyStr = "Select voucherno from RunningNo";

                if (!OpenTable(TBName, cMyStr, ref ds))
                    ErrMsg = base.GetErrorMsg.ToString();
                else
                    bResult = true;
            }
            catch (Exception excp)
            {
                ErrMsg = excp.Message + "\n" + excp.Source;
            }

            return bResult;
        }

        /// <summary>
        /// Writes the voucher fields of modified rows in ds1 back to Storage. The command is
        /// prepared first because the shared adapter and command may still hold the printed or
        /// running-number statement from an earlier call.
        /// </summary>
        public bool UpdateStorageGenerated(string TableName, DataSet ds1)
        {
            bool bResult = false;

            if (setStorageGeneratedSQLCmd())
            {

                if (UpdateTable(TableName, ref ad, ref ds1))
                    bResult = true;
                else ErrMsg = GetErrorMsg;
            }

            return bResult;
        }

        public bool setStorageGeneratedSQLCmd()
        {
            bool bResult = false;

            try
            {
                // Rows are found by the Original versions of container number and cycle, so
                // editing either key in the DataSet still updates the row it was read from.
                updCmd.CommandText =
                    "UPDATE Storage SET " +
                    "VoucherNo =@VoucherNo, " +
                    "Vouchered=@Vouchered, " +
                    "VoucherOn =@VoucherOn, " +
                    "VoucherBy=@VoucherBy " +
                    "WHERE containerno = @OriContainerNo " +
                    "AND Cycleno = @OriCycleno";

                // The adapter gets this command only when parameter setup succeeded; otherwise
                // this returns false and UpdateStorageGenerated skips UpdateTable.
                if (setStorageGeneratedSQLParameter(ref updCmd))
                {
                    ad.UpdateCommand = updCmd;
                    bResult = true;
                }
            }
            catch (Exception e)
            {
                ErrMsg = "setStorageGeneratedSQLCmd : " + e.Message;
            }

            return bResult;
        }




        #region Initialise Cmd Parameter
        /// <summary>
        /// Sets the connection, then the parameters. Each source-column parameter takes the row's
        /// current value, and the two Ori parameters take DataRowVersion.Original.
        /// </summary>
        private bool setStorageGeneratedSQLParameter(ref SqlCommand cmd)
        {
            bool bResult = false;

            try
            {
                cmd.Connection = GetConnection;

                // Clearing first matters because updCmd is reused; without it, parameters from
                // another statement would stay attached.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@Cycleno", SqlDbType.NVarChar, 10, "Cycleno"));
                cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17, "containerno"));
                cmd.Parameters.Add(new SqlParameter("@VoucherNo", SqlDbType.NVarChar, 15, "VoucherNo"));
                cmd.Parameters.Add(new SqlParameter("@VoucherOn", SqlDbType.DateTime, 8, "VoucherOn"));
                cmd.Parameters.Add(new SqlParameter("@Vouchered", SqlDbType.Bit, 1, "Vouchered"));
                cmd.Parameters.Add(new SqlParameter("@VoucherBy", SqlDbType.NVarChar, 10, "VoucherBy"));
                cmd.Parameters.Add(new SqlParameter("@OriCycleno", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "Cycleno", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@OriContainerNo", SqlDbType.NVarChar, 17, ParameterDirection.Input, false, 0, 0, "containerno", DataRowVersion.Original, null));

                bResult = true;

            }
            catch (Exception e)
            {
                ErrMsg = "setStorageGeneratedSQLParameter : " + e.Message;
            }

            return bResult;
        }
        #endregion

        /// <summary>
        /// Writes a new voucher number from the rows of ds through the shared adapter.
        /// </summary>
        public bool UpdateVoucherNo(string TableName, DataSet ds)
        {
            bool bResult = false;

            if (setVoucherNoSQLCmd())
            {

                if (UpdateTable(TableName, ref ad, ref ds))
                    bResult = true;
                else ErrMsg = GetErrorMsg;
            }

            return bResult;
        }

        public bool setVoucherNoSQLCmd()
        {
            bool bResult = false;

            try
            {				
				// The statement has no WHERE clause, so every RunningNo row gets the value. When
				// ds has several modified rows, each execution overwrites the one before.
				updCmd.CommandText =
                    "UPDATE RunningNo SET voucherNo =@VoucherNo";

                if (setVoucherNoSQLParameter(ref updCmd))
                {
                    ad.UpdateCommand = updCmd;
                    bResult = true;
                }
            }
            catch (Exception e)
            {
                ErrMsg = "setVoucherNoSQLCmd : " + e.Message;
            }

            return bResult;
        }

        #region Initialise Cmd Parameter
        private bool setVoucherNoSQLParameter(ref SqlCommand cmd)
        {
            bool bResult = false;

            try
            {
                cmd.Connection = GetConnection;

                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@VoucherNo", SqlDbType.NVarChar, 15, "VoucherNo"));

                bResult = true;

            }
            catch (Exception e)
            {
                ErrMsg = "setVoucherNoSQLParameter : " + e.Message;
            }

            return bResult;
        }
        #endregion

        /// <summary>
        /// Increments the counter on the server in one statement; for example, a stored 41 becomes
        /// 42. It runs on the connection from GetConnection, which must already be open for
        /// ExecuteNonQuery to succeed. Failures carry the setVoucherNoSQLCmd prefix.
        /// </summary>
        public bool UpdateVoucherNo()
        {
            bool bResult = false;

            try
            {
                SqlCommand cmdlocal = new SqlCommand();

                cmdlocal.CommandText =
                "UPDATE RunningNo SET voucherNo = VoucherNo + 1  ";

                cmdlocal.Connection = GetConnection;
                cmdlocal.ExecuteNonQuery();
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = "setVoucherNoSQLCmd : " + e.Message;
            }

            return bResult;
        }

        /// <summary>
        /// Writes the printed flag, time and user of modified rows in ds back to Storage, after
        /// pointing the shared adapter at the printed statement.
        /// </summary>
        public bool UpdateStoragePrinted(string TableName, DataSet ds)
        {
            bool bResult = false;

            if (setStoragePrintedSQLCmd())
            {

                if (UpdateTable(TableName, ref ad, ref ds))
                    bResult = true;
                else ErrMsg = GetErrorMsg;
            }

            return bResult;
        }

        /// <summary>
        /// setStoragePrintedSQLParameter returns nothing and records its own errors only in ErrMsg,
        /// so a false return here comes only from exceptions raised in this method itself.
        /// </summary>
        private bool setStoragePrintedSQLCmd()
        {
            bool bResult = false;

            try
            {
                updCmd.CommandText =
                    "UPDATE Storage SET " +
                    "VoucherPrinted = @VoucherPrinted, VouPrintedOn=@VouPrintedOn, VouPrintedBy =@VouPrintedBy " +
                    "WHERE containerno = @OriContainerNo " +
                    "AND Cycleno = @OriCycleno";

                setStoragePrintedSQLParameter(ref updCmd);

                ad.UpdateCommand = updCmd;
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = "setStoragePrintedSQLCmd : " + e.Message;
            }

            return bResult;
        }

        #region Initialise Cmd Parameter
        /// <summary>
        /// Mirrors setStorageGeneratedSQLParameter for the printed columns, matching rows by the
        /// Original container number and cycle.
        /// </summary>
        private void setStoragePrintedSQLParameter(ref SqlCommand cmd)
        {
            try
            {
                cmd.Connection = GetConnection;

                cmd.Parameters.Clear();

                cmd.Parameters.Add(new SqlParameter("@Cycleno", SqlDbType.NVarChar, 10, "Cycleno"));
                cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17, "containerno"));
                cmd.Parameters.Add(new SqlParameter("@VoucherPrinted", SqlDbType.Bit, 1, "VoucherPrinted"));
                cmd.Parameters.Add(new SqlParameter("@VouPrintedOn", SqlDbType.DateTime, 8, "VouPrintedOn"));
                cmd.Parameters.Add(new SqlParameter("@VouPrintedBy", SqlDbType.NVarChar, 10, "VouPrintedBy"));
                cmd.Parameters.Add(new SqlParameter("@OriCycleno", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "Cycleno", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@OriContainerNo", SqlDbType.NVarChar, 17, ParameterDirection.Input, false, 0, 0, "containerno", DataRowVersion.Original, null));
            }
            catch (Exception e)
            {
                ErrMsg = "setStoragePrintedSQLParameter : " + e.Message;
            }


        }
        #endregion
    }
}
