/*
 * Loads reference lists, tariff and discount data, vessel and cargo records, shift jobs and
 * cargo-gear requests from up to three databases into the class's DataSets (dsUser, dsMaster, ds,
 * or MainForm.myDs). The simple loaders switch to the reference or gateway database with
 * ChangeDatabaseName, run one SELECT through base.OpenTable and then switch back to sMainDB. Other
 * loaders leave the current database alone and qualify tables with three-part names instead, built
 * by concatenation or by replacing literal prefix tokens in the SQL text. The multi-statement
 * loaders fill a new DataSet with one adapter call, rename its tables and link them with
 * DataRelations for a banded grid. OpenAccessRight, OpenStvDailyCargoGear and
 * OpenStvCargoGearByVslProfile assign a new DataSet to dsUser, so tables that other loaders put
 * into the earlier dsUser are no longer reachable through it afterwards.
 */
using SolvoRio.MSSqlConnect;
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.SyriTia.SqlClass;
using System.Windows.Forms;

namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib
    {
        /// <summary>
        /// Lists equipment items with the name of their stevedore trader, running in whichever
        /// database is current rather than switching to the reference one.
        /// </summary>
        public bool OpenOthersMasterEquip()
        {
            // The trader join is a LEFT OUTER JOIN, so equipment whose stevedore code has no
            // matching trader row flagged with stevedore = 1 is still listed, with trader_name
            // null.
            String sSql = "SELECT e.stevedore, t.trader_name, e.code, e.Class, e.particulars, e.id_chasis, e.Quantity, e.tariff_code " +
                "FROM EquipmentlistItem e " +
                "LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON e.stevedore = t.trader_code AND t.stevedore = 1 ";

            return base.OpenTable("MasterEquip", sSql, ref dsMaster);
        }
        /// <summary>
        /// Every OpenRef loader below follows the same sequence: switch to the reference or gateway
        /// database, open one table into dsUser, then switch back to sMainDB whatever the result,
        /// so later calls on this object run against the main database again.
        /// </summary>
        public bool OpenRefStaffCategory()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select code, descr from port_gen_table where type = 'STV' ";
            bool bReturn = base.OpenTable("StaffCategory", sSql, ref dsUser);
            // Without this reset, the next query that relies on the current database, such as
            // OpenStvVslJob, would run against the reference database.
            base.ChangeDatabaseName(sMainDB);	//Set back to Main DB
            return bReturn;
        }
        public bool OpenRefEquipmentClass()
        {
            base.ChangeDatabaseName(sRefTbl);
            // Unlike OpenRefStaffCategory, this query also returns the type column, so the
            // EquipmentClass table has three columns.
            String sSql = "Select type,code, descr from port_gen_table where type = 'EQP' ";
            bool bReturn = base.OpenTable("EquipmentClass", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefEquipmentCondition()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select code, descr from port_gen_table where type = 'EQD' ";
            bool bReturn = base.OpenTable("EquipmentCondition", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefPowerSource()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select type, code, descr from port_gen_table where type = 'SPS' ";
            bool bReturn = base.OpenTable("PowerSource", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefSAFA()
        {
            base.ChangeDatabaseName(sRefTbl);
            // Keeps traders flagged as shipping agent or forwarding agent that have a non-empty
            // ah_code. A null ah_code is dropped as well, because null <> '' is not true in SQL.
            String sSql = "Select trader_code,trader_name, ah_code from REF_TRADER_PROFILE where (sa = 1 OR fa = 1) and ah_code<>''";
            bool bReturn = base.OpenTable("SAFA", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefShippingAgent()
        {
            base.ChangeDatabaseName(sRefTbl);
            // Unlike OpenRefSAFA and OpenRefForwardingAgent, this query has no ah_code condition,
            // so shipping agents without an ah_code are included.
            String sSql = "Select trader_code,trader_name, ah_code from REF_TRADER_PROFILE where (sa = 1)";
            bool bReturn = base.OpenTable("SA", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefForwardingAgent()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select trader_code,trader_name, ah_code from REF_TRADER_PROFILE where (fa = 1) and ah_code<>''";
            bool bReturn = base.OpenTable("FA", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefTraderName()
        {
            base.ChangeDatabaseName(sRefTbl);
            // This is the same trader set as OpenRefSAFA without the ah_code test, written to a
            // separate table, TRADERNAME.
            String sSql = "Select trader_code,trader_name, ah_code from REF_TRADER_PROFILE where (sa = 1 OR fa = 1)";
            bool bReturn = base.OpenTable("TRADERNAME", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefSCN()
        {
            // Reads from the gateway database rather than the reference one, returning every
            // column of master_scn.
            base.ChangeDatabaseName(sGateWay);
            String sSql = "Select * from master_scn ";
            bool bReturn = base.OpenTable("master_scn", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefVessel()
        {
            base.ChangeDatabaseName(sGateWay);
            String sSql = "Select vsl_id,vsl_name from master_vessel ";
            bool bReturn = base.OpenTable("vessel", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefBoxAgent()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select trader_code, trader_name FROM REF_TRADER_PROFILE WHERE (box_operator = 1)";
            bool bReturn = base.OpenTable("BoxAgent", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefTallyClerk()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select trader_Code,trader_Name from ref_trader_profile where tally_clerk=1 ";
            bool bReturn = base.OpenTable("TallyClerk", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefTallyCo()
        {
            base.ChangeDatabaseName(sRefTbl);
            // Selects the same trader rows as OpenRefTallyClerk but adds contact_name, under a
            // different table name.
            string sSql = "SELECT trader_code, trader_name, contact_name FROM REF_TRADER_PROFILE WHERE (tally_clerk = 1)";
            bool bReturn = base.OpenTable("TallyCo", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefCargoCode()
        {
            base.ChangeDatabaseName(sRefTbl);
            string sSql = "Select * from Cargo_Code";
            bool bReturn = base.OpenTable("CargoCode", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefStvActivity()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select CODE, descr FROM port_gen_table WHERE (type = 'SAT') ORDER BY CODE";
            bool bReturn = base.OpenTable("stvActivity", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefDelayCode()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select code, type, descr, stvPerformance, brinenoPerformance, delayCharge " +
                " from DelayCode ORDER BY CODE";
            bool bReturn = base.OpenTable("DelayCode", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefStvDelay()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select code, descr from port_gen_table WHERE (type = 'SDY') ORDER BY CODE";
            bool bReturn = base.OpenTable("stvDelay", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefMachine()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "Select code, descr FROM port_gen_table WHERE (type = 'MAC') ";
            // The rows are stored under the table name Jentera, so callers must look them up by
            // that name rather than by Machine.
            bool bReturn = base.OpenTable("Jentera", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefShiftCategory()
        {
            base.ChangeDatabaseName(sRefTbl);
            String sSql = "SELECT code, descr FROM REF_SHIFT_CATEGORY ORDER BY code";
            bool bReturn = base.OpenTable("shift_category", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefTariffCode()
        {
            base.ChangeDatabaseName(sRefTbl);
            // This loader and OpenTariffCode both write the table TariffCode into dsUser, but this
            // one returns only four columns while OpenTariffCode returns all of them.
            String sSql = "Select code, tariff_Code, rate, descr from ref_tariff_code";
            bool bReturn = base.OpenTable("TariffCode", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        /// <summary>
        /// Filter is a raw SQL condition without the WHERE keyword. An empty string returns every
        /// tariff code, and any other text is appended after " WHERE " exactly as given.
        /// </summary>
        public bool OpenTariffCode(string Filter) 
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = " WHERE " + Filter;

            string sSql = "Select * from ref_tariff_code " + sWhere;
            bool bReturn = base.OpenTable("TariffCode", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        /// <summary>
        /// Runs through StorageSqlObj.RefSQLObj rather than the base connection, so it does not
        /// touch ChangeDatabaseName, and it fills the field ds under whatever table name the caller
        /// passes.
        /// </summary>
        public bool OpenRefDocId(string TBName)
        {
            bool bReturn = false;

            try
            {
                String sSql = "Select DocId, Description from DocId ";
                // On a false return the error text is copied from RefSQLObj into ErrMsg, so
                // callers read failures from ErrMsg rather than from this object's own error
                // state.
                if (!StorageSqlObj.RefSQLObj.OpenTable(TBName, sSql, ref ds))
                {
                    ErrMsg = StorageSqlObj.RefSQLObj.GetErrorMsg.ToString();
                }
                else bReturn = true;
            }

            catch (Exception exp)
            {
                // An exception leaves bReturn false and records the message followed by the
                // exception source on a new line.
                ErrMsg = exp.Message + "\n" + exp.Source;
            }

            return bReturn;

        }
        /// <summary>
        /// Filter is a raw condition appended after "WHERE ". The closing bracket of [OPR_Cargo]
        /// ends the table name, so the missing space before WHERE does not merge the two words.
        /// </summary>
        public bool OpenCargoCategory(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = "WHERE " + Filter;
            string sSql = "SELECT * FROM [dbo].[OPR_Cargo]" + sWhere;
            bool bReturn = base.OpenTable("OPRCARGO", sSql, ref ds);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        /// <summary>
        /// Runs the same query as OpenCargoCategory but stores it in ds as OPR_CARGO instead of
        /// OPRCARGO, so each caller finds the rows under the name it expects.
        /// </summary>
        public bool OpenCargoCategory1(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = "WHERE " + Filter;
            string sSql = "SELECT * FROM [dbo].[OPR_Cargo]" + sWhere;
            bool bReturn = base.OpenTable("OPR_CARGO", sSql, ref ds);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenCustomerTariff(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = " WHERE " + Filter;

            string sSql = "Select * from Ref_Customer_Tariff " + sWhere;
            bool bReturn = base.OpenTable("CustomerTariff", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        /// <summary>
        /// Unlike the other filtered loaders, Filter here is a customer code value and not a SQL
        /// condition. The loader wraps it in quotes and doubles any embedded quote, so O'NEIL
        /// becomes Where rcd.code = 'O''NEIL'.
        /// </summary>
        public bool OpenCustomerDiscount(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = "Where rcd.code = '" + (Filter ?? "").Replace("'", "''") + "'";

            string sSql = "Select DISTINCT rcd.Code, rcd.DiscCode, rcd.DiscDescription, rcd.Discount " +
                          "from Ref_CustDiscount rcd " +
                          "Left outer Join KPCREFTABLE.dbo.Ref_Customer_Tariff rcf ON (rcf.customer = rcd.code) "
                          + sWhere;
            // The fixed database name in the join text is swapped for sRefTbl, so the query
            // follows whichever reference database this object is set to.
            sSql = sSql.Replace("KPCREFTABLE", sRefTbl);
            bool bReturn = base.OpenTable("CustomerDiscount", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenCustTrans(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = "Where rct.code = @Code ";

            // The correlated subquery gives every row the highest ItemNo for its code, as maks.
            // For a code with items 1, 2 and 5, each of its rows carries maks = 5.
            string sSql = "SELECT rct.Code, rct.ItemNo, rct.Description, rct.Status, rct.[Size], rct.Tariff, rct.Rate, rct.THCType, rct.Shipment, "
                            + "(SELECT MAX(ItemNo) itemno1 FROM [dbo].[Ref_CustTrans] AS r "
                            + " WHERE r.code = rct.code) AS maks "
                            + " FROM Ref_CustTrans rct "
                            + " LEFT OUTER JOIN Ref_Customer_Tariff rcf ON rcf.customer = rct.Code "
                            + sWhere + "Group By rct.Code, rct.Description, rct.Status, rct.[Size], rct.Tariff, rct.ItemNo, rct.Rate, rct.THCType, rct.Shipment";

            // The @Code parameter is attached on every call. When Filter is empty the SQL text has
            // no @Code, and the parameter goes unused.
            bool bReturn = base.OpenTable("Transhipment", sSql, ref dsUser, new SqlParameter("@Code", Filter));
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenFreeStorage(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = "Where rcs.code = @Code";

            // The CASE maps shipment 'I' to IMPORT and any other value, null included, to EXPORT,
            // so a row with shipment 'E' or null shows EXPORT.
            string sSql = " Select rcs.Code, rcs.ItemNo, rcs.Description, rcs.Status, rcs.Size, rcs.Shipment, rcs.Period, rcs.Tariff, rcs.Rate,  rcs.DayOneChrg,  " +
                            "(Select MAX(ItemNo) itemno1 from [dbo].[Ref_CustFreeStorage] AS r  WHERE r.code = rcs.code) AS maks,  CASE rcs.shipment when 'I' then 'IMPORT' else 'EXPORT' END AS newshipment " +
                " from Ref_CustFreeStorage rcs " +
                " Left outer Join " + sRefTbl + ".dbo.Ref_Customer_Tariff rcf ON (rcf.customer = rcs.code) " + sWhere +
                " group by rcs.Code, rcs.ItemNo, rcs.Description, rcs.Status, rcs.Size, rcs.Shipment, rcs.Period, rcs.tariff, rcs.rate  ,rcs.DayOneChrg ";

            bool bReturn = base.OpenTable("FreeStorage", sSql, ref dsUser, new SqlParameter("@Code", Filter));
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenUrgentStuffing(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            if (Filter != "")
                sWhere = "Where rcp.code = @Code";

            // rcp.Customer is selected twice, so when the adapter fills the table the second copy
            // gets a numbered name such as Customer1.
            string sSql = "SELECT rcp.UpdateDate, rcp.CreatedDate, rcp.Customer, rcp.Code, rcp.Description, rcp.Customer, rcp.[Size], rcp.Tariff, "
                            + " rcp.Rate, rcp.Type "
                            + " FROM Ref_UrgentStuffing rcp " + sWhere;

            bool bReturn = base.OpenTable("Urgentstuffing", sSql, ref dsUser, new SqlParameter("@Code", Filter));
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenTPGHCode()
        {
            base.ChangeDatabaseName(sRefTbl);
            string sSql = "Select tpgh_code, tpgh_descr from ref_tpgh_code";
            bool bReturn = base.OpenTable("TPGHCode", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefDiscount()
        {
            base.ChangeDatabaseName(sRefTbl);
            // The table name is fully qualified with sRefTbl, so the query would reach
            // Ref_Discount even without the database switch above it.
            string sSql = "Select * from " + sRefTbl + ".dbo.Ref_Discount";
            bool bReturn = base.OpenTable("RefDisc", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenRefTPGHCode(string Filter)
        {
            String sWhere = "";
            base.ChangeDatabaseName(sRefTbl);
            // As with OpenTariffCode, an empty Filter returns all TPGH rows, and any other text
            // becomes the WHERE condition as given.
            if (Filter != "")
                sWhere = " WHERE " + Filter;

            string sSql = "Select *  from ref_tpgh_code " +
                " " + sWhere;

            bool bReturn = base.OpenTable("RefTPGHCode", sSql, ref dsUser);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        /// <summary>
        /// Filter is appended after the table name and a space without any keyword being added, so
        /// the caller must pass the whole clause, for example starting with WHERE, or an empty
        /// string.
        /// </summary>
        public bool OpenMasterSCNCargo(string Filter)
        {            
            base.ChangeDatabaseName(sGateWay);
            string sSql = "SELECT * FROM master_scn_cargo1 " + Filter;
            bool bReturn = base.OpenTable("MasterCargo", sSql, ref dsMaster);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenMasterSCNRGOCargoTypeDesc(string Filter)
        {            
            // Uses three-part names instead of ChangeDatabaseName, so it runs correctly whatever
            // the current database is. Filter is joined directly after d.rgo_type_code, so it must
            // begin with a space and its own WHERE.
            String sSql = "SELECT m.*, d.cargo_type_desc " +
                "FROM BrinenoEGateway?.dbo.master_scn_cargo1 m  " +
                "Left Join BrinenoRefTable?.dbo.ref_cargo_detail d on m.rgo_type_code = d.rgo_type_code" + Filter;

            // The gateway token and the reference-table token in the SQL text are replaced with
            // sGateWay and sRefTbl before the query runs.
            sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
            sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);

            bool bReturn = base.OpenTable("MasterCargoTypeDesc", sSql, ref dsMaster);
            return bReturn;
        }
        public bool OpenMasterSCNCargoDtls(string Filter)
        {
            string sWhere = "";

            // Adds " Where " with its leading space only when Filter is non-empty, which keeps the
            // clause separate from the table name. With no filter the query returns every cargo
            // detail row.
            if (Filter != "")
                sWhere = " Where " + Filter;
            
            string sSql = "SELECT scn_no, rgo_type_code, cargo_code, cargo_type, cargo_desc, cargo_remark, decl_disc_dwt, decl_disc_mwt, decl_load_dwt, decl_load_mwt " +
                "From BrinenoEGateway?.dbo.master_scn_cargo_dtls" + sWhere;
            sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
            bool bReturn = base.OpenTable("MasterSCNCargoDtls", sSql, ref dsMaster);
            return bReturn;
        }                
        /// <summary>
        /// Filter must be a complete clause such as WHERE scn_no = ..., because the method adds no
        /// keyword. When no rows match, SUM yields a single row whose ttl_disc and ttl_load are
        /// DBNull, not zero.
        /// </summary>
        public bool SumMasterSCNCargo(String Filter)
        {
            base.ChangeDatabaseName(sGateWay);
            String sSql = "SELECT SUM(decl_disc_dwt) AS ttl_disc, SUM(decl_load_dwt) AS ttl_load FROM master_scn_cargo1 " + Filter;
            bool bReturn = base.OpenTable("ttl_ton", sSql, ref dsMaster);
            base.ChangeDatabaseName(sMainDB);
            return bReturn;
        }
        public bool OpenCargoDetail(string Filter)
        {
            // Each cargo detail row picks up its cargo type description and TPGH code from
            // ref_cargo_detail and then tpgh1 from ref_tpgh_code. With left joins the detail row
            // stays even when either lookup has no match.
            string sSql = "Select mscd.scn_no, mscd.cargo_desc as description, mscd.cargo_type, mscd.cargo_code, mscd.cargo_remark, mscd.decl_disc_dwt, mscd.decl_disc_mwt, mscd.decl_load_dwt, mscd.decl_load_mwt, mscd.rgo_type_code, d.cargo_type_desc, d.tpgh_code , tp.tpgh1 " +
                "From BrinenoEGateway?.dbo.master_scn_cargo_dtls mscd " +
                "Left Join BrinenoRefTable?.dbo.ref_cargo_detail d on mscd.rgo_type_code=d.rgo_type_code " +
                "Left Join BrinenoRefTable?.dbo.ref_tpgh_code tp on d.tpgh_code=tp.tpgh_code" + 
                Filter + " order by mscd.scn_no";

            sSql = sSql.Replace("BrinenoEGateway?", sGateWay);
            sSql = sSql.Replace("BrinenoRefTable?", sRefTbl);
            bool bReturn = base.OpenTable("CargoDetail", sSql, ref dsMaster);
            return bReturn;
        }
        public bool OpenStvVslJob(string Filter)
        {
            // Runs in the current database, which the other loaders leave set to sMainDB, and
            // Filter must carry its own WHERE.
            String sSql = "SELECT scn_no, internal_scn, vsl_id, vsl_name, berth_no, start_date, end_date, closed FROM Stv_vsl_job_profile " + Filter;
            bool bReturn = base.OpenTable("VslJob", sSql, ref dsMaster);
            return bReturn;
        }
        public bool OpenStvConventionalVslJob(string Filter)
        {
            // The inner join to MASTER_VESSEL keeps only jobs whose vessel has vsl_type 'V'.
            // Filter follows the join, so it must start with WHERE or be empty.
            String sSql = "SELECT v.* " +
                "FROM Stv_vsl_job_profile v " +
                "INNER JOIN " + sGateWay + ".DBO.MASTER_VESSEL m ON v.vsl_id = m.vsl_id AND m.vsl_type = 'V' " + Filter;

            // This uses the same table name, VslJob, as OpenStvVslJob, so both loaders write to
            // one name in dsMaster.
            bool bReturn = base.OpenTable("VslJob", sSql, ref dsMaster);
            return bReturn;
        }
        public bool OpenStvShiftJob(string Filter)
        {
            // WHERE is added only for non-empty, non-null input. A null Filter then concatenates
            // as an empty string, so every shift row is returned.
            if (Filter != "" && Filter != null)
            {
                Filter = " Where " + Filter;
            }
            String sSql = "SELECT * FROM Stv_daily_job_shift " + Filter;
            bool bReturn = base.OpenTable("ShiftJob", sSql, ref dsMaster);
            return bReturn;
        }
        public bool OpenSecurityChkLst(string Filter)
        {
            try
            {
                // Filter is appended to all three statements after g.Closed=0, so it must start
                // with AND and may only refer to the alias g, which all three share.
                string sSql =
                "Select distinct g.scn_no, g.internal_scn, g.to_date, g.vsl_id, g.vsl_name from stv_daily_job_shift g Where g.Closed=0 " + Filter;

                // Band1 selects g and h columns with the same names. The adapter keeps the first
                // as scn_no and renames the second, for example to scn_no1, so the relations below
                // bind to the g columns.
                sSql += " ; Select distinct  g.scn_no, g.internal_scn, g.to_date, g.vsl_id, g.shift, h.scn_no, h.internal_scn, h.to_date, h.vsl_id, h.shift from stv_daily_job_shift g " +
                " LEFT OUTER JOIN stv_daily_job_shift h ON h.internal_scn = g.internal_scn and h.to_date = g.to_date and h.vsl_id = g.vsl_id and h.shift = g.shift and h.closed = g.closed " +
                "Where g.Closed=0 " + Filter;

                sSql += " ; Select g.scn_no, g.internal_scn, g.to_date, g.vsl_id, g.shift, g.work_id, h.workID, h.name, h.brineno_passno, g.start_time, g.end_time, g.closed from stv_daily_job_shift g" +
                " LEFT OUTER JOIN WorkersInformation h ON h.workID = g.work_id Where g.Closed=0 " + Filter;

                // Sends the three SELECTs in one batch, so Fill returns three tables in order,
                // named Table, Table1 and Table2, which are renamed to the band names the grid
                // expects.
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sSql, GetConnection);
                // This local ds is a new DataSet, separate from the field ds used by OpenRefDocId
                // and the OpenCargoCategory methods.
                DataSet ds = new DataSet();
                sqlAdapter.Fill(ds);

                ds.Tables[0].TableName = "Band0";
                ds.Tables[1].TableName = "Band1";
                ds.Tables[2].TableName = "Band2";
                ds.Relations.Clear();
                // Relations.Add creates a unique constraint on the parent columns and a foreign
                // key on the child. If a Band0 key combination repeats, or a Band1 row has no
                // parent, it throws and the catch returns false.
                ds.Relations.Add("Rel1", new DataColumn[] { ds.Tables["Band0"].Columns["scn_no"], ds.Tables["Band0"].Columns["internal_scn"], ds.Tables["Band0"].Columns["vsl_id"], ds.Tables["Band0"].Columns["to_date"] },
                                         new DataColumn[] { ds.Tables["Band1"].Columns["scn_no"], ds.Tables["Band1"].Columns["internal_scn"], ds.Tables["Band1"].Columns["vsl_id"], ds.Tables["Band1"].Columns["to_date"] });
                ds.Relations.Add("Rel2", new DataColumn[] { ds.Tables["Band1"].Columns["scn_no"], ds.Tables["Band1"].Columns["internal_scn"], ds.Tables["Band1"].Columns["vsl_id"], ds.Tables["Band1"].Columns["shift"], ds.Tables["Band1"].Columns["to_date"] },
                                         new DataColumn[] { ds.Tables["Band2"].Columns["scn_no"], ds.Tables["Band2"].Columns["internal_scn"], ds.Tables["Band2"].Columns["vsl_id"], ds.Tables["Band2"].Columns["shift"], ds.Tables["Band2"].Columns["to_date"] });

                // The result goes to MainForm.myDs rather than to dsUser or dsMaster, so dsUser
                // and dsMaster are not changed by this call.
                MainForm.myDs = ds;

                return true;
            }
            catch (Exception exp)
            {
                // The error text is the stack trace followed by the message, and it replaces any
                // earlier message.
                this.SetErrorMsg = exp.StackTrace + ":" + exp.Message;
                return false;
            }
        }
        public bool OpenStvDailyCargoGearHdr(string Filter)
        {
            // Filter must include its own WHERE. The rows go into dsUser as CargoGearHdr, the same
            // name that OpenStvDailyCargoGear gives to its header table.
            string sSql = "SELECT dg_no, request_no, internal_scn, scn_no, is_load, cargo_code, cargo_type, shift, sa, stevedore, EquipmentCode, no_labour, required_on, create_date, start_time, end_time, charge_to " +
                "FROM Stv_Daily_Cargo_Gear_hdr " + Filter;

            bool bReturn = base.OpenTable("CargoGearHdr", sSql, ref dsUser);
            return bReturn;
        }
        public bool OpenDailyCargoGearHdrWithRequestNoExisted(string sFilter)
        {
            // Here the WHERE keyword is added for the caller, unlike OpenStvDailyCargoGearHdr, and
            // the main database is named explicitly, so no database switch is needed.
            if (sFilter != "")
                sFilter = "Where " + sFilter;

            string sSql = "SELECT * FROM " + sMainDB + ".dbo.stv_daily_cargo_gear_hdr " + sFilter;
            bool bReturn = base.OpenTable("DailyCargoGearHdrWithRequestNoExisted", sSql, ref dsUser);
            return bReturn;
        }
        public bool OpenAccessRight()
        {
            // Reads three levels of access rights, each joined to AccessRight for its name,
            // ordered by IndexNo. Level 2 and level 3 rows point to their parent through
            // ParentAccessRights.
            string sqlCmd =
                "Select acrlv1.IndexNo, acr.Name " +
                " from BRINENOStevedore.dbo.AccessRightsLv1 as acrlv1" +
                " Inner Join BRINENOStevedore.dbo.AccessRight as acr on acr.IndexNo = acrlv1.ChildAccessRight " +
                " Order by acrlv1.IndexNo ";

            sqlCmd += " ; Select acrlv2.IndexNo, acrlv2.ParentAccessRights, acr.Name as ChildAccessRightName2 " +
                " from BRINENOStevedore.dbo.AccessRightsLv2 as acrlv2 " +
                " Inner Join BRINENOStevedore.dbo.AccessRight as acr on acr.IndexNo = acrlv2.ChildAccessRight " +
                " Order by acrlv2.IndexNo ";

            sqlCmd += " ; Select acrlv3.IndexNo, acrlv3.ParentAccessRights, acr.Name as ChildAccessRightName3 " +
                " from BRINENOStevedore.dbo.AccessRightsLv3 as acrlv3" +
                " Inner Join BRINENOStevedore.dbo.AccessRight as acr on acr.IndexNo = acrlv3.ChildAccessRight " +
                " Order by acrlv3.IndexNo";

            // Every occurrence of the fixed main-database prefix is replaced with sMainDB before
            // the batch runs.
            sqlCmd = sqlCmd.Replace("BRINENOStevedore", sMainDB);

            // There is no try block here, so errors from Fill or from adding a relation reach the
            // caller instead of producing a false return.
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd, GetConnection);

            DataSet ds = new DataSet();
            sqlAdapter.Fill(ds);

            ds.Tables[0].TableName = "Band0";
            ds.Tables[1].TableName = "Band1";
            ds.Tables[2].TableName = "Band2";
            ds.Relations.Clear();
            // Rel1 links each level 1 IndexNo to level 2 rows with that ParentAccessRights value,
            // and Rel2 does the same from level 2 to level 3, which gives the three-band tree.
            ds.Relations.Add("Rel1", new DataColumn[] { ds.Tables["Band0"].Columns["IndexNo"] },
                                         new DataColumn[] { ds.Tables["Band1"].Columns["ParentAccessRights"] });
            ds.Relations.Add("Rel2", new DataColumn[] { ds.Tables["Band1"].Columns["IndexNo"] },
                                         new DataColumn[] { ds.Tables["Band2"].Columns["ParentAccessRights"] });

            // Replaces dsUser entirely, so reference tables that were loaded into it earlier must
            // be loaded again if they are needed.
            dsUser = ds;

            return true;

        }
        public bool OpenStvDailyCargoGearItm(string Filter)
        {
            // Filter is appended after the table name and a space, so it must contain its own
            // WHERE.
            string sSql = "SELECT * FROM Stv_Daily_Cargo_Gear_itm "  + Filter;
            bool bReturn = base.OpenTable("CargoGearItm", sSql, ref dsUser);
            return bReturn;
        }
        public bool OpenStvDailyCargoGear(string Filter1, string Filter2)
        {
            string sWhere = "";
            string sWhere1 = "";

            try
            {
                
                // Filter1 limits the header statement and Filter2 limits the item statement.
                // Either may be empty, and the method adds WHERE to each itself.
                if (Filter1 != "")
                    sWhere = " WHERE " + Filter1;

                // Headers get the stevedore's trader name as S_Name, and a header whose stevedore
                // has no trader row keeps S_Name null.
                string sqlCmd1 = "SELECT C.*, t.trader_name AS S_Name FROM Stv_Daily_Cargo_Gear_hdr C " +
                    "LEFT OUTER JOIN " + sRefTbl + ".DBO.REF_TRADER_PROFILE t ON C.stevedore = t.trader_code AND t.stevedore = 1 " + sWhere;

                if (Filter2 != "")
                    sWhere1 = " WHERE " + Filter2;
               
                // Items get the equipment class description as e_Name, placed before their own
                // columns. Both statements run in one round trip.
                string sqlCmd = sqlCmd1 + "; " +

                            "SELECT t.descr AS e_Name, C.* FROM Stv_Daily_Cargo_Gear_Itm C " +
                            "LEFT OUTER JOIN " + sRefTbl + ".DBO.port_gen_table t ON C.equipment_class = t.code AND t.type = 'EQP' " + sWhere1;

                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd, GetConnection);

                DataSet ds = new DataSet();
                sqlAdapter.Fill(ds);

                ds.Tables[0].TableName = "CargoGearHdr";
                ds.Tables[1].TableName = "CargoGearItm";
                ds.Relations.Clear();
                // Relates headers to items on dg_no. Adding the relation requires unique dg_no
                // values in the header rows and a matching header for every item, so Filter1 and
                // Filter2 must select consistent sets or the catch returns false.
                ds.Relations.Add("Rel1", ds.Tables["CargoGearHdr"].Columns["dg_no"],
                                         ds.Tables["CargoGearItm"].Columns["dg_no"]);

                // Like OpenAccessRight, this swaps in a new DataSet for dsUser, so earlier tables
                // in dsUser are not kept.
                dsUser = ds;

                return true;
            }

            catch (Exception exp)
            {
                // The new error text is appended to the existing message instead of replacing it.
                this.SetErrorMsg = this.GetErrorMsg + exp.StackTrace + ": " + exp.Message;
                return false;
            }
        }
        public bool OpenStvCargoGearByVslProfile(string Filter, string sqlSCN, string sqlCode)
        {
          
            try
            {
                string sWhere = "";
                                
                // sqlSCN is inserted with a leading AND into all three statements: in the outer
                // WHERE of the first two and inside the book_gang_itm subquery of the third. It
                // must name columns that resolve in each of those places.
                if (sqlSCN != "")
                    sWhere = " AND " + sqlSCN;
                
                // The first result lists the open jobs (closed = 0) on vessels of type 'V',
                // together with arrival and departure times from master_scn when a matching SCN
                // exists.
                string sqlCmd0 = "SELECT C.*, v.vsl_id, v.vsl_name, m.eta, m.ata, m.along_site, m.atd " +
                             "FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C  " +
                             "INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V'  " +
                             "LEFT OUTER JOIN BrinenoEGateway?.DBO.master_scn m ON c.vsl_id = m.vsl_id AND c.internal_scn = m.internal_scn  " +
                             "WHERE (c.closed = 0) " + sWhere;
                              
                string sqlCmd = sqlCmd0 +

                            "; " +

                            "Select c.vsl_id" +
                            "  ,g.request_no, g.internal_scn, g.scn_no, g.oprt_type, g.gang_co, g.shift, g.required_on, g.no_of_gang" +
                            "  ,t.trader_name AS gang_name, t.short_name, z.dg_no , g.required_on as ReqDate " +
                            "From BrinenoStevedore?.dbo.book_gang_itm g " +
                            "INNER JOIN BrinenoStevedore?.DBO.STV_VSL_JOB_PROFILE c on g.scn_no=c.scn_no and (c.closed=0) " + 
                            "LEFT OUTER JOIN BrinenoRefTable?.DBO.REF_TRADER_PROFILE t ON g.gang_co = t.trader_code AND t.stevedore = 1 " +
                            "LEFT OUTER JOIN BrinenoStevedore?.DBO.Stv_Daily_Cargo_Gear_hdr z ON g.request_no=z.request_no " +
                            " Where c.internal_scn in " +
                            " ( " +
                            "SELECT C.internal_scn FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C  " +
                            "INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V'  " +
                            "WHERE (c.closed = 0) " +
                            " )" + sWhere +
                            " Order by g.oprt_type, ReqDate, g.shift" +

                            "; " +

                            "SELECT i.*, c.cargo_code, p.descr AS e_Name " +
                            "  , t.cargo_type, t.cargo_desc, t.cargo_remark " +
                            "FROM BrinenoStevedore?.dbo.Stv_Daily_Cargo_Gear_Itm i " +
                            " Inner Join BrinenoStevedore?.dbo.Stv_Daily_Cargo_Gear_hdr c on i.dg_no=c.dg_no" +
                            " LEFT OUTER JOIN BrinenoRefTable?.DBO.port_gen_table p ON i.equipment_class = p.code AND p.type = 'EQP' " +
                            "LEFT JOIN BrinenoEGateway?.DBO.master_scn_cargo_dtls t ON (c.cargo_code = t.rgo_type_code) AND (t.scn_no=c.scn_no) " +
                            "Where c.internal_scn in" +
                            "( " +
                            " Select distinct g.internal_scn" +
                            " From BrinenoStevedore?.dbo.book_gang_itm g" +
                            " Where g.internal_scn in " +
                            " ( " +
                            " SELECT C.internal_scn FROM BrinenoStevedore?.dbo.Stv_vsl_job_profile C " +
                            " INNER JOIN BrinenoEGateway?.DBO.MASTER_VESSEL v ON C.vsl_id = v.vsl_id AND v.vsl_type = 'V' " +
                            " WHERE (c.closed = 0) " +
                            " ) " + sWhere +
                            " )";

                      
                 // All three database tokens are replaced before the text is sent. The stevedore
                 // token becomes sMainDB, so the main tables are addressed by name too.
                 sqlCmd = sqlCmd.Replace("BrinenoEGateway?", sGateWay);            
                 sqlCmd = sqlCmd.Replace("BrinenoRefTable?", sRefTbl);
              

                 sqlCmd = sqlCmd.Replace("BrinenoStevedore?", sMainDB);

                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd, GetConnection);

                DataSet ds = new DataSet();
                sqlAdapter.Fill(ds);

                ds.Tables[0].TableName = "VslProfile";
                ds.Tables[1].TableName = "RequestListing";
                ds.Tables[2].TableName = "CargoGearItm";
                ds.Relations.Clear();
                // Rel1 needs every internal_scn in VslProfile to be unique and every
                // RequestListing internal_scn to appear in VslProfile. Otherwise Add throws and
                // the method returns false.
                ds.Relations.Add("Rel1", new DataColumn[] { ds.Tables["VslProfile"].Columns["internal_scn"] },
                                         new DataColumn[] { ds.Tables["RequestListing"].Columns["internal_scn"] });
                // Rel2 links bookings to items by request_no, so the columns produced by i.* must
                // include request_no for the item table to accept the relation.
                ds.Relations.Add("Rel2", ds.Tables["RequestListing"].Columns["request_no"],
                                         ds.Tables["CargoGearItm"].Columns["request_no"]);

                // dsUser is replaced by this three-table DataSet, whose table and relation names
                // are the ones the banded view binds to.
                dsUser = ds;

                return true;
            }

            catch (Exception exp)
            {
                this.SetErrorMsg = this.GetErrorMsg + exp.StackTrace + ": " + exp.Message;
                return false;
            }
        }
    }//Class LocationSql
}//Namespace
