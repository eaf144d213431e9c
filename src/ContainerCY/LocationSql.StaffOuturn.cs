/// System Library


/// Data Library
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;


/// Menus Library
using DevExpress.XtraEditors;

/// Third Party Components Library.
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

/// User's Libraries
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib
    {
        #region "Container Control Remote Access Function"

        /// <summary>
        /// Picks the insert, update and delete SQL for DAILYGANG_LIST or DAILYGANGLIST_ITEM and
        /// then calls UpdateTable with the shared adapter ad and dataset dsUser. It returns true
        /// only when UpdateTable returns true. Any exception, including an unknown table name, is
        /// caught here, so callers see false plus a message in SetErrorMsg rather than an
        /// exception.
        /// </summary>
        public bool UpdateDBDailyGang(string TBName)
        {
            // Stays false unless UpdateTable succeeds, so every failure path below returns false
            // without setting it.
            bool bResult = false;
            try
            {
                // Matching ignores case and surrounding spaces, so " dailygang_list " selects the
                // first case. A null TBName throws here and ends in the catch block. UpdateTable
                // is still handed TBName exactly as passed, not this normalised copy.
                string sName = TBName.Trim().ToUpper();
                switch (sName)
                {
                    case "DAILYGANG_LIST":
                        SetDailyGangListSqlCommand();
                        break;
                    case "DAILYGANGLIST_ITEM":
                        SetDailyGangListItemSqlCommand();
                     break;
                    default:
                        // This exception is caught a few lines below. For TBName "Gang" the caller
                        // gets false and SetErrorMsg becomes "UpdateDBase - Gang Not Exist!".
                        throw new Exception(TBName + " Not Exist!");
                }
                // The Set...SqlCommand call in the switch must run first, because it rewrites the
                // InsertCommand, UpdateCommand and DeleteCommand that UpdateTable receives through
                // ad. When UpdateTable returns false, its own GetErrorMsg text is copied into
                // SetErrorMsg.
                if (UpdateTable(TBName, ref ad, ref dsUser) == true)
                    bResult = true;
                else 
                    SetErrorMsg = GetErrorMsg;
            }
            catch (Exception er)
            {
                // The same "UpdateDBase - " prefix is used by UpdateDBDailyGang, UpdateDBStaff and
                // UpdateDBOuturn, so the message does not say which of them failed.
                SetErrorMsg = "UpdateDBase - " + er.Message;
            }
            
            return bResult;

        }

        #endregion

        #region "Staff Access Function"


        /// <summary>
        /// Works like UpdateDBDailyGang, but it also switches the database with ChangeDatabaseName
        /// around the update. Both the success path and the catch path end by calling
        /// ChangeDatabaseName(sMainDB).
        /// </summary>
        public bool UpdateDBStaff(string TBName)
        {
            bool bResult = false;
            try
            {
                // This runs before any command is built. PORTGENTABLE and DELAYCODE therefore
                // build their commands, and read GetConnection, after sRefTbl has been passed to
                // ChangeDatabaseName.
                ChangeDatabaseName(sRefTbl);
                string sName = TBName.Trim().ToUpper();
                switch (sName)
                {
                    case "PORTGENTABLE":
                        SetPortGenTableSqlCommand();
                        break;
                    case "WORKERSINFORMATION":
                        // WORKERSINFORMATION is the one case that switches to sMainDB before its
                        // commands take GetConnection and before UpdateTable runs.
                        ChangeDatabaseName(sMainDB);
                        SetWorkersInformationSqlCommand();
                        break;
                    case "DELAYCODE":
                       SetDelayCodeSqlCommand();
                        break;
                    default:
                        throw new Exception(TBName + " Not Exist!");
                }
                if (UpdateTable(TBName, ref ad, ref dsUser) == true)
                    bResult = true;
                else
                    SetErrorMsg = GetErrorMsg;
                
                // Reached when UpdateTable returns false as well as true, so the sMainDB switch
                // happens whether or not the update succeeded.
                ChangeDatabaseName(sMainDB);
            }
            catch (Exception er)
            {
                SetErrorMsg = "UpdateDBase - " + er.Message;
                // The exception path repeats the switch. An unknown name or a null TBName still
                // ends with ChangeDatabaseName(sMainDB), even though the first ChangeDatabaseName
                // call may already have run.
                ChangeDatabaseName(sMainDB);
            }
            return bResult;
        }


        /// <summary>
        /// Rebuilds the shared insCmd, updCmd and delCmd for the DelayCode table and attaches them
        /// to ad. Whichever Set...SqlCommand ran last decides which table UpdateTable writes to.
        /// </summary>
        public void SetDelayCodeSqlCommand()
        {
            // The INSERT takes its values from the row's current column values through the
            // parameters that SetDelayCodeSqlCmdParameter binds.
            insCmd.CommandText = "INSERT INTO DelayCode(code, type, descr, stvPerformance, brinenoPerformance, delayCharge) " +
                                                    "VALUES (@code, @type, @descr, @stvPerformance, @brinenoPerformance, @delayCharge)";
            SetDelayCodeSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // The key itself can be changed. If a row's code is edited from "D1" to "D2", @code is
            // "D2" and @Original_code is "D1", so the statement finds the stored row by its old
            // key and writes the new one.
            updCmd.CommandText = "UPDATE DelayCode SET code = @code, type = @type, descr = @descr, stvPerformance = @stvPerformance, brinenoPerformance = @brinenoPerformance, " +
                                        "delayCharge = @delayCharge  WHERE (code = @Original_code) ";

            SetDelayCodeSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            // The DELETE needs only the key as the row was loaded. The extra value parameters
            // bound by the shared helper are not referenced by this text.
            delCmd.CommandText = "DELETE FROM DelayCode WHERE (code = @Original_code) ";
            SetDelayCodeSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// One parameter set serves all three commands, so INSERT, UPDATE and DELETE see the same
        /// names. Each command gets its connection from GetConnection at the time of the call.
        /// </summary>
        private void SetDelayCodeSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            // Clearing is needed because the same command objects are reused for every table.
            // Without it, parameters from an earlier table's setup would stay on the command next
            // to these.
            cmd.Parameters.Clear();

            // The last argument is the source column. The adapter fills @code from each changed
            // row's "code" value, so these names must match the DataTable's columns, not only the
            // SQL.
            cmd.Parameters.Add(new SqlParameter("@code", System.Data.SqlDbType.NVarChar, 10, "code"));
            cmd.Parameters.Add(new SqlParameter("@type", System.Data.SqlDbType.NVarChar, 10, "type"));
            cmd.Parameters.Add(new SqlParameter("@descr", System.Data.SqlDbType.NVarChar, 50, "descr"));
            // The three flag columns travel as Bit, so the DataTable's values for them must
            // convert to a boolean.
            cmd.Parameters.Add(new SqlParameter("@stvPerformance", System.Data.SqlDbType.Bit, 1, "stvPerformance"));
            cmd.Parameters.Add(new SqlParameter("@brinenoPerformance", System.Data.SqlDbType.Bit, 1, "brinenoPerformance"));
            cmd.Parameters.Add(new SqlParameter("@delayCharge", System.Data.SqlDbType.Bit, 1, "delayCharge"));

            // DataRowVersion.Original makes this parameter read the value "code" had before the
            // pending edit. This is what lets the UPDATE and DELETE find a row whose key was
            // changed in memory.
            cmd.Parameters.Add(new SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 10,
                        System.Data.ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
 
        }
        /// <summary>
        /// Sets the shared commands for port_gen_table. Unlike DelayCode, a row here is identified
        /// by two columns, code and type.
        /// </summary>
        public void SetPortGenTableSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO port_gen_table(company_code, type, code, descr, entry_id, date_add, date_update) " +
                                                    "VALUES (@company_code, @type, @code, @descr, @entry_id, @date_add, @date_update)";
            SetPortGenTableSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // Both the original code and the original type must match. Two rows with code "X"
            // under types "A" and "B" are separate, and editing one leaves the other untouched.
            updCmd.CommandText = "UPDATE port_gen_table SET company_code = @company_code, type = @type, code = @code, descr = @descr, entry_id = @entry_id, " +
                                        "date_add = @date_add, date_update = @date_update WHERE (code = @Original_code) AND (type = @Original_type)";

            SetPortGenTableSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            delCmd.CommandText = "DELETE FROM port_gen_table WHERE (code = @Original_code) AND (type = @Original_type)";
            SetPortGenTableSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the port_gen_table parameters, including two original-version key parameters.
        /// </summary>
        private void SetPortGenTableSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            // For these NVarChar parameters the size gives the most characters sent: 2 for
            // company_code, 3 for type and 5 for code.
            cmd.Parameters.Add(new SqlParameter("@company_code", System.Data.SqlDbType.NVarChar, 2, "company_code"));
            cmd.Parameters.Add(new SqlParameter("@type", System.Data.SqlDbType.NVarChar, 3, "type"));
            cmd.Parameters.Add(new SqlParameter("@code", System.Data.SqlDbType.NVarChar, 5, "code"));
            cmd.Parameters.Add(new SqlParameter("@descr", System.Data.SqlDbType.NVarChar, 35, "descr"));
            cmd.Parameters.Add(new SqlParameter("@entry_id", System.Data.SqlDbType.NVarChar, 10, "entry_id"));
            // date_add and date_update are written from the row like any other column. Nothing in
            // this code stamps them, so the DataTable must already hold the values wanted.
            cmd.Parameters.Add(new SqlParameter("@date_add", System.Data.SqlDbType.DateTime, 8, "date_add"));
            cmd.Parameters.Add(new SqlParameter("@date_update", System.Data.SqlDbType.DateTime, 8, "date_update"));

            // The original-key parameters keep the same widths as their current-value
            // counterparts, code 5 and type 3, so a stored key of full width can still be matched.
            cmd.Parameters.Add(new SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 5,
                        System.Data.ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_type", System.Data.SqlDbType.NVarChar, 3,
                        System.Data.ParameterDirection.Input, false, 0, 0, "type", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Sets the shared commands for WorkersInformation, which is keyed on workID alone.
        /// UpdateDBStaff builds these after switching to sMainDB, unlike its other two tables.
        /// </summary>
        public void SetWorkersInformationSqlCommand()
        {

            insCmd.CommandText = "INSERT INTO WorkersInformation(workID, name, NRIC, Passport, Permit, PermitExpiry, addr1, addr2, addr3, Category, GreenCard, " +
                                                                "IssuedDate, Safety, SafetyDate, BRINENO_passNo, pass_type, isBanned, banned_remark) " +
                                                        "VALUES (@workID, @name, @NRIC, @Passport, @Permit, @PermitExpiry, @addr1, @addr2, @addr3, @Category, " +
                                                                "@GreenCard, @IssuedDate, @Safety, @SafetyDate, @BRINENO_passNo, @pass_type, @isBanned, @banned_remark)";
            SetWorkersInformationSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // Every column, workID included, is rewritten from the row. The WHERE clause uses the
            // pre-edit workID, so a worker whose ID was changed is still found.
            updCmd.CommandText = "UPDATE WorkersInformation SET workID = @workID, name = @name, NRIC = @NRIC, Passport = @Passport, " +
                                            "Permit = @Permit, PermitExpiry = @PermitExpiry, addr1 = @addr1, addr2 = @addr2, addr3 = @addr3, Category = @Category, " +
                                            "GreenCard = @GreenCard, IssuedDate = @IssuedDate, Safety = @Safety, SafetyDate = @SafetyDate,  BRINENO_passNo = @BRINENO_passNo, " +
                                            "pass_type = @pass_type, isBanned = @isBanned, banned_remark = @banned_remark WHERE (workID = @Original_workID)";

            SetWorkersInformationSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            delCmd.CommandText = "DELETE FROM WorkersInformation WHERE (workID = @Original_workID)";
            SetWorkersInformationSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the WorkersInformation columns: text IDs and address lines, three DateTime columns
        /// and three Bit flags.
        /// </summary>
        private void SetWorkersInformationSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            // workID is 15 characters here, the same width as @Original_workID below. That width
            // has to hold for the key lookup to match.
            cmd.Parameters.Add(new SqlParameter("@workID", System.Data.SqlDbType.NVarChar, 15, "workID"));
            cmd.Parameters.Add(new SqlParameter("@name", System.Data.SqlDbType.NVarChar, 50, "name"));
            cmd.Parameters.Add(new SqlParameter("@NRIC", System.Data.SqlDbType.NVarChar, 17, "NRIC"));
            cmd.Parameters.Add(new SqlParameter("@Passport", System.Data.SqlDbType.NVarChar, 20, "Passport"));
            cmd.Parameters.Add(new SqlParameter("@Permit", System.Data.SqlDbType.NVarChar, 10, "Permit"));
            // PermitExpiry, IssuedDate and SafetyDate are DateTime parameters, so the matching
            // DataTable values must be dates or DBNull.
            cmd.Parameters.Add(new SqlParameter("@PermitExpiry", System.Data.SqlDbType.DateTime, 8, "PermitExpiry"));
            cmd.Parameters.Add(new SqlParameter("@addr1", System.Data.SqlDbType.NVarChar, 50, "addr1"));
            cmd.Parameters.Add(new SqlParameter("@addr2", System.Data.SqlDbType.NVarChar, 50, "addr2"));
            cmd.Parameters.Add(new SqlParameter("@addr3", System.Data.SqlDbType.NVarChar, 50, "addr3"));
            cmd.Parameters.Add(new SqlParameter("@Category", System.Data.SqlDbType.NVarChar, 2, "Category"));
            cmd.Parameters.Add(new SqlParameter("@GreenCard", System.Data.SqlDbType.Bit, 1, "GreenCard"));
            cmd.Parameters.Add(new SqlParameter("@IssuedDate", System.Data.SqlDbType.DateTime, 8, "IssuedDate"));
            cmd.Parameters.Add(new SqlParameter("@Safety", System.Data.SqlDbType.Bit, 1, "Safety"));
            cmd.Parameters.Add(new SqlParameter("@SafetyDate", System.Data.SqlDbType.DateTime, 8, "SafetyDate"));
            cmd.Parameters.Add(new SqlParameter("@BRINENO_passNo", System.Data.SqlDbType.NVarChar, 10, "BRINENO_passNo"));
            cmd.Parameters.Add(new SqlParameter("@pass_type", System.Data.SqlDbType.NVarChar, 1, "pass_type"));
            cmd.Parameters.Add(new SqlParameter("@isBanned", System.Data.SqlDbType.Bit, 1, "isBanned"));
            // banned_remark is the widest text parameter in this helper, at 250 characters.
            cmd.Parameters.Add(new SqlParameter("@banned_remark", System.Data.SqlDbType.NVarChar, 250, "banned_remark"));

            // Only the original workID is bound, matching the single-column key used by the UPDATE
            // and DELETE.
            cmd.Parameters.Add(new SqlParameter("@Original_workID", System.Data.SqlDbType.NVarChar, 15,
                        System.Data.ParameterDirection.Input, false, 0, 0, "workID", System.Data.DataRowVersion.Original, null));
        }
        /// <summary>
        /// Sets the shared commands for the Stevedor table, keyed on code. It follows the same
        /// pattern as the other Set...SqlCommand methods, so it must run just before UpdateTable,
        /// which reads these commands through ad.
        /// </summary>
        public void SetStevedorInfoSqlCommand()
        {

            insCmd.CommandText = "INSERT INTO Stevedor(code, name, addr1, addr2, addr3, addr4, license, expiry, regDate, PIC, picNRIC, tel, fax, rocNo) " +
                                                        "VALUES (@code, @name, @addr1, @addr2, @addr3, @addr4, @license, @expiry, @regDate, @PIC, @picNRIC, @tel, @fax, @rocNo)";
            SetStevedorInfoSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // The WHERE clause uses the original code, so changing a stevedore's code updates the
            // existing row instead of missing it.
            updCmd.CommandText = "UPDATE Stevedor SET code = @code, name = @name, addr1 = @addr1, addr2 = @addr2, addr3 = @addr3, " +
                                        "addr4 = @addr4, license = @license, expiry = @expiry, regDate = @regDate, PIC = @PIC, picNRIC = @picNRIC, tel = @tel, fax = @fax, " +
                                        "rocNo = @rocNo WHERE (code = @Original_code)";

            SetStevedorInfoSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            delCmd.CommandText = "DELETE FROM Stevedor WHERE (code = @Original_code)";
            SetStevedorInfoSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the fourteen Stevedor columns plus the original code.
        /// </summary>
        private void SetStevedorInfoSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@code", System.Data.SqlDbType.NVarChar, 10, "code"));
            cmd.Parameters.Add(new SqlParameter("@name", System.Data.SqlDbType.NVarChar, 50, "name"));
            cmd.Parameters.Add(new SqlParameter("@addr1", System.Data.SqlDbType.NVarChar, 50, "addr1"));
            cmd.Parameters.Add(new SqlParameter("@addr2", System.Data.SqlDbType.NVarChar, 50, "addr2"));
            cmd.Parameters.Add(new SqlParameter("@addr3", System.Data.SqlDbType.NVarChar, 50, "addr3"));
            // addr4 is sent as non-Unicode VarChar of 10, while the other text parameters in this
            // helper are NVarChar.
            cmd.Parameters.Add(new SqlParameter("@addr4", System.Data.SqlDbType.VarChar, 10, "addr4"));
            cmd.Parameters.Add(new SqlParameter("@license", System.Data.SqlDbType.NVarChar, 50, "license"));
            cmd.Parameters.Add(new SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));
            cmd.Parameters.Add(new SqlParameter("@regDate", System.Data.SqlDbType.DateTime, 8, "regDate"));
            cmd.Parameters.Add(new SqlParameter("@PIC", System.Data.SqlDbType.NVarChar, 35, "PIC"));
            // The contact person's NRIC is 14 characters here, where WorkersInformation uses 17
            // for its NRIC.
            cmd.Parameters.Add(new SqlParameter("@picNRIC", System.Data.SqlDbType.NVarChar, 14, "picNRIC"));
            cmd.Parameters.Add(new SqlParameter("@tel", System.Data.SqlDbType.NVarChar, 12, "tel"));
            cmd.Parameters.Add(new SqlParameter("@fax", System.Data.SqlDbType.NVarChar, 12, "fax"));
            cmd.Parameters.Add(new SqlParameter("@rocNo", System.Data.SqlDbType.NVarChar, 10, "rocNo"));

            // The original code is 10 characters, the same as @code, so any stored code fits the
            // lookup.
            cmd.Parameters.Add(new SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 10,
                        System.Data.ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
        }

        #endregion

        #region "Equipment Code Function"

        /// <summary>
        /// Sets the shared commands for EquipmentCondition, a two-column code table keyed on Code.
        /// </summary>
        public void SetEquipmentConditionSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO EquipmentCondition(Code, Description) VALUES (@Code, @Description)";
            SetEquipmentConditionSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // An edited Code is found by @Original_Code. For example, renaming "OK" to "GD"
            // updates the row that still holds "OK".
            updCmd.CommandText = "UPDATE EquipmentCondition SET Code = @Code, Description = @Description WHERE " +
                            "(Code = @Original_Code)";

            SetEquipmentConditionSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            delCmd.CommandText = "DELETE FROM EquipmentCondition WHERE (Code = @Original_Code)";
            SetEquipmentConditionSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the two EquipmentCondition columns and the original Code, with Code up to 10
        /// characters.
        /// </summary>
        private void SetEquipmentConditionSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 10, "Code"));
            cmd.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 30, "Description"));

            cmd.Parameters.Add(new SqlParameter("@Original_Code", System.Data.SqlDbType.NVarChar, 10,
                        System.Data.ParameterDirection.Input, false, 0, 0, "Code", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Sets the shared commands for EquipmentClass. The SQL matches EquipmentCondition, but the
        /// table and the parameter widths differ.
        /// </summary>
        public void SetEquipmentClassSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO EquipmentClass(Code, Description) VALUES (@Code, @Description)";
            SetEquipmentClassSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            updCmd.CommandText = "UPDATE EquipmentClass SET Code = @Code, Description = @Description WHERE " +
                            "(Code = @Original_Code)";

            SetEquipmentClassSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            delCmd.CommandText = "DELETE FROM EquipmentClass WHERE (Code = @Original_Code)";
            SetEquipmentClassSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Same layout as SetEquipmentConditionSqlCmdParameter, but Code is limited to 2 characters
        /// and Description to 35.
        /// </summary>
        private void SetEquipmentClassSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 2, "Code"));
            cmd.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 35, "Description"));

            // The original Code is also 2 characters wide, matching the current-value @Code.
            cmd.Parameters.Add(new SqlParameter("@Original_Code", System.Data.SqlDbType.NVarChar, 2,
                        System.Data.ParameterDirection.Input, false, 0, 0, "Code", System.Data.DataRowVersion.Original, null));
        }
        #endregion

        #region "Outurn"

        /// <summary>
        /// Sets the shared commands for outurn_hdr, one row per outurn_no. UpdateDBOuturn calls
        /// this when TBName normalises to OUTURN_HDR.
        /// </summary>
        public void SetOuturnHdrSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO outurn_hdr(outurn_no, scn_no, vsl_ID, vsl_name, berth_no, berthed, sailed, stevedore, agent, TallyCo, outurn_date, " + 
                "shift, time_from, time_to, no_of_gang, delay_remark) " +
                "VALUES (@outurn_no, @scn_no, @vsl_ID, @vsl_name, @berth_no, @berthed, @sailed, @stevedore, @agent, @TallyCo, @outurn_date, @shift, @time_from, @time_to, " +
                "@no_of_gang, @delay_remark)";
            SetOuturnHdrSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // The whole header is rewritten from the row, and the row is located by the outurn_no
            // it had before editing.
            updCmd.CommandText = "UPDATE outurn_hdr SET outurn_no = @outurn_no, scn_no = @scn_no, vsl_ID = @vsl_ID, vsl_name = @vsl_name, " +
                "berth_no = @berth_no, berthed = @berthed, sailed = @sailed, stevedore = @stevedore, agent = @agent, TallyCo = @TallyCo, outurn_date = @outurn_date, " +
                "shift = @shift, time_from = @time_from, time_to = @time_to, no_of_gang = @no_of_gang, delay_remark = @delay_remark WHERE (outurn_no = @Original_outurn_no)";

            SetOuturnHdrSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            delCmd.CommandText = "DELETE FROM outurn_hdr WHERE (outurn_no = @Original_outurn_no)";
            SetOuturnHdrSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the sixteen outurn_hdr columns plus the original outurn_no.
        /// </summary>
        private void SetOuturnHdrSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            // outurn_no is 15 characters, the same as in outurn_item's parameters, where it is
            // part of the item key.
            cmd.Parameters.Add(new SqlParameter("@outurn_no", System.Data.SqlDbType.NVarChar, 15, "outurn_no"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@vsl_ID", System.Data.SqlDbType.NVarChar, 15, "vsl_ID"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", System.Data.SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@berth_no", System.Data.SqlDbType.NVarChar, 3, "berth_no"));
            cmd.Parameters.Add(new SqlParameter("@berthed", System.Data.SqlDbType.DateTime, 8, "berthed"));
            cmd.Parameters.Add(new SqlParameter("@sailed", System.Data.SqlDbType.DateTime, 8, "sailed"));
            cmd.Parameters.Add(new SqlParameter("@stevedore", System.Data.SqlDbType.NVarChar, 14, "stevedore"));
            cmd.Parameters.Add(new SqlParameter("@agent", System.Data.SqlDbType.NVarChar, 14, "agent"));
            cmd.Parameters.Add(new SqlParameter("@TallyCo", System.Data.SqlDbType.NVarChar, 14, "TallyCo"));
            cmd.Parameters.Add(new SqlParameter("@outurn_date", System.Data.SqlDbType.DateTime, 8, "outurn_date"));
            cmd.Parameters.Add(new SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 5, "shift"));
            cmd.Parameters.Add(new SqlParameter("@time_from", System.Data.SqlDbType.DateTime, 8, "time_from"));
            cmd.Parameters.Add(new SqlParameter("@time_to", System.Data.SqlDbType.DateTime, 8, "time_to"));
            // no_of_gang is sent as Int, so the DataTable value must convert to a 32-bit integer.
            cmd.Parameters.Add(new SqlParameter("@no_of_gang", System.Data.SqlDbType.Int, 4, "no_of_gang"));
            // delay_remark allows up to 350 characters, the widest parameter in this document.
            cmd.Parameters.Add(new SqlParameter("@delay_remark", System.Data.SqlDbType.NVarChar, 350, "delay_remark"));

            cmd.Parameters.Add(new SqlParameter("@Original_outurn_no", System.Data.SqlDbType.NVarChar, 15,
                        System.Data.ParameterDirection.Input, false, 0, 0, "outurn_no", System.Data.DataRowVersion.Original, null));
        }
        /// <summary>
        /// Sets the shared commands for outurn_item, whose rows are identified by four columns
        /// together: date, hatch_no, outurn_no and shift.
        /// </summary>
        public void SetOuturnItemSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO outurn_item(outurn_no, shift, date, hatch_no, tonne, tonne_complete, tonne_balance, type, cargo_type, no_of_package) " +
                "VALUES (@outurn_no, @shift, @date, @hatch_no, @tonne, @tonne_complete, @tonne_balance, @type, @cargo_type, @no_of_package)";
            SetOuturnItemSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // All four original values must match. A row with outurn_no "O1", shift "AM", hatch
            // "H2" is distinct from the same outurn and hatch on shift "PM", even on the same
            // date.
            updCmd.CommandText = "UPDATE outurn_item SET outurn_no = @outurn_no, shift = @shift, date = @date, hatch_no = @hatch_no, tonne = @tonne, tonne_complete = @tonne_complete, " +
                    "tonne_balance = @tonne_balance, type = @type, cargo_type = @cargo_type, no_of_package = @no_of_package WHERE (date = @Original_date) " +
                    "AND (hatch_no = @Original_hatch_no) AND (outurn_no = @Original_outurn_no) AND (shift = @Original_shift)";

            SetOuturnItemSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            // DELETE uses the same four-column key as the UPDATE, so removing one item row leaves
            // its siblings under the same outurn_no alone.
            delCmd.CommandText = "DELETE FROM outurn_item WHERE (date = @Original_date) AND (hatch_no = @Original_hatch_no) AND (outurn_no = @Original_outurn_no) " +
                        "AND (shift = @Original_shift)";
            SetOuturnItemSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the ten outurn_item columns and four original-version key parameters.
        /// </summary>
        private void SetOuturnItemSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@outurn_no", System.Data.SqlDbType.NVarChar, 15, "outurn_no"));
            cmd.Parameters.Add(new SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 5, "shift"));
            // date is a DateTime and also part of the key. The original value, time part included,
            // must equal the stored one for UPDATE or DELETE to find the row.
            cmd.Parameters.Add(new SqlParameter("@date", System.Data.SqlDbType.DateTime, 8, "date"));
            cmd.Parameters.Add(new SqlParameter("@hatch_no", System.Data.SqlDbType.NVarChar, 10, "hatch_no"));
            // The three tonnage values are sent as Float. Nothing here checks that tonne_complete
            // and tonne_balance add up to tonne; they are written as they stand in the row.
            cmd.Parameters.Add(new SqlParameter("@tonne", System.Data.SqlDbType.Float, 8, "tonne"));
            cmd.Parameters.Add(new SqlParameter("@tonne_complete", System.Data.SqlDbType.Float, 8, "tonne_complete"));
            cmd.Parameters.Add(new SqlParameter("@tonne_balance", System.Data.SqlDbType.Float, 8, "tonne_balance"));
            cmd.Parameters.Add(new SqlParameter("@type", System.Data.SqlDbType.NVarChar, 10, "type"));
            cmd.Parameters.Add(new SqlParameter("@cargo_type", System.Data.SqlDbType.NVarChar, 5, "cargo_type"));
            cmd.Parameters.Add(new SqlParameter("@no_of_package", System.Data.SqlDbType.Int, 4, "no_of_package"));

            // Each original-key parameter has the same type and width as its current-value
            // counterpart above, so a full-width stored key can be matched.
            cmd.Parameters.Add(new SqlParameter("@Original_date", System.Data.SqlDbType.DateTime, 8,
                        System.Data.ParameterDirection.Input, false, 0, 0, "date", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_hatch_no", System.Data.SqlDbType.NVarChar, 10,
                        System.Data.ParameterDirection.Input, false, 0, 0, "hatch_no", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_outurn_no", System.Data.SqlDbType.NVarChar, 15,
                        System.Data.ParameterDirection.Input, false, 0, 0, "outurn_no", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 5,
                        System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Dispatcher for the outurn tables, built like UpdateDBDailyGang and without any database
        /// switch.
        /// </summary>
        public bool UpdateDBOuturn(string TBName)
        {
            bool bResult = false;
            try
            {
                // Case and surrounding spaces are ignored, so "Outurn_Item" selects OUTURN_ITEM. A
                // null TBName throws here and is handled by the catch below.
                string sName = TBName.Trim().ToUpper();
                switch (sName)
                {
                    case "OUTURN_HDR":
                        SetOuturnHdrSqlCommand();
                        break;
                    case "OUTURN_ITEM":
                        SetOuturnItemSqlCommand();
                        break;
                    default:
                        // Caught below, so an unknown name returns false with SetErrorMsg set to
                        // "UpdateDBase - " followed by the name and " Not Exist!".
                        throw new Exception(TBName + " Not Exist!");
                }
                // The commands set in the switch are what UpdateTable receives through ad, so the
                // switch must complete before this call.
                if (UpdateTable(TBName, ref ad, ref dsUser) == true)
                    bResult = true;
                else
                    SetErrorMsg = GetErrorMsg;
            }
            catch (Exception er)
            {
                // The exception text is kept, with the shared prefix, for the caller to read after
                // getting false.
                SetErrorMsg = "UpdateDBase - " + er.Message;
            }

            return bResult;
        }


        #endregion

        #region "Shifting Cargo"

        /// <summary>
        /// Sets the shared commands for shift_cargo_hdr, keyed on book_no, scn_no and internal_scn
        /// together. SetShiftCargoHdrSqlCmdParameter is called for each command to attach its
        /// connection and parameters.
        /// </summary>
        public void SetShiftCargoHdrSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO shift_cargo_hdr(book_no, scn_no, internal_scn, request_no, vsl_id, vsl_name, book_date, shift, ship_agent, roc_no, user_id, applicant_co, " +
                                                        "applicant_name, applicant_phone, remarks) " +
                                "VALUES (@book_no, @scn_no, @internal_scn, @request_no, @vsl_id, @vsl_name, @book_date, @shift, @ship_agent, @roc_no, @user_id, @applicant_co, " +
                                                        "@applicant_name, @applicant_phone, @remarks)";
            SetShiftCargoHdrSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // All three original key values must match. A booking number reused under another
            // scn_no or internal_scn is a different row and is left unchanged.
            updCmd.CommandText = "UPDATE shift_cargo_hdr SET book_no = @book_no, scn_no = @scn_no, internal_scn = @internal_scn, request_no = @request_no, vsl_id = @vsl_id, " +
                            "vsl_name = @vsl_name, book_date = @book_date, shift = @shift, ship_agent = @ship_agent, roc_no = @roc_no, user_id = @user_id, applicant_co = @applicant_co, " +
                            "applicant_name = @applicant_name, applicant_phone = @applicant_phone, remarks = @remarks " +
                            "WHERE (book_no = @Original_book_no) AND  (scn_no = @Original_scn_no) AND (internal_scn = @Original_internal_scn)";

            SetShiftCargoHdrSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;


            // Deletion uses the same three-column original key as the UPDATE, so a row whose key
            // fields were edited in memory is still removed by its stored key.
            delCmd.CommandText = "DELETE FROM shift_cargo_hdr WHERE (book_no = @Original_book_no) AND (scn_no = @Original_scn_no) AND (internal_scn = @Original_internal_scn)";
            SetShiftCargoHdrSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        #endregion
    }
}
