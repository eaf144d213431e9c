/*
 * Writes edited DataSet rows back to SQL Server for the shift cargo, machinery, vessel job, daily
 * stevedore shift and cargo gear tables. For each table, a Set…SqlCommand method writes INSERT,
 * UPDATE and DELETE text into the class-wide insCmd, updCmd and delCmd, and a private helper
 * rebinds each command's connection and parameters to DataTable columns. The three commands are
 * then assigned to the shared adapter ad. The UpdateDB… and Update… entry points first build the
 * commands for the chosen table and then pass ad and a DataSet (dsUser or dsMaster) to
 * UpdateTable. All tables share one command set and one adapter, so a table's builder must run
 * right before its UpdateTable call, and any later builder replaces it; failures come back as a
 * false return with the text in SetErrorMsg.
 */
#region NameSpace
using System;
using System.Data;
using System.Data.SqlClient;

using SolvoRio.MSSqlConnect;
using System.CodeDom;
#endregion

namespace SolvoRio.SyriTia.ContainerCY
{
    #region Class :LocationSql
    public partial class LocationSql : SqlBaseLib
    {
        #region ShiftCargo
        /// <summary>
        /// Binds a command to the shift cargo header columns: fifteen parameters that take each
        /// row's current values and three Original_ key parameters that take the values the row
        /// held when it was loaded. The command is passed by ref, but only its members are changed,
        /// so the caller's field keeps the same object.
        /// </summary>
        private void SetShiftCargoHdrSqlCmdParameter(ref SqlCommand cmd)
        {
                // Each rebuild sets the connection returned by GetConnection at that moment, so
                // the command runs on whatever connection the base class supplies when the
                // commands are prepared.
                cmd.Connection = this.GetConnection;
                // Clearing is required because insCmd, updCmd and delCmd are reused for every
                // table in this class; without it, parameters from an earlier table or an earlier
                // build would stay on the command and be sent alongside the new ones.
                cmd.Parameters.Clear();
                // The four-argument form maps the parameter to the source column of the same name,
                // and at update time the adapter copies the row's current value into it. The size
                // caps the string length, so a book_no longer than 15 characters would not be sent
                // whole.
                cmd.Parameters.Add(new SqlParameter("@book_no", SqlDbType.NVarChar, 15, "book_no"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
                cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
                cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
                cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
                cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 2, "shift"));
                cmd.Parameters.Add(new SqlParameter("@ship_agent", SqlDbType.NVarChar, 6, "ship_agent"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 10, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 10, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@applicant_co", SqlDbType.NVarChar, 35, "applicant_co"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@remarks", SqlDbType.NVarChar, 250, "remarks"));
                // The Original_ parameters read DataRowVersion.Original, so the WHERE clause finds
                // the stored row by the key it had when loaded, even if book_no, scn_no or
                // internal_scn was edited. For example, a row loaded with book_no B1 and changed
                // to B2 is written as book_no = B2 WHERE book_no = B1.
                cmd.Parameters.Add(new SqlParameter("@Original_book_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, (byte)(0), (byte)(0), "book_no", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "scn_no", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "internal_scn", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Prepares ad to save the shift_cargo_item table, whose rows are identified by book_no,
        /// shift_date and type_of_cargo together. All three statements share one parameter layout:
        /// INSERT uses only the current-value parameters, DELETE only the three Original_ ones, and
        /// UPDATE uses both.
        /// </summary>
        public void SetShiftCargoItemSqlCommand()
        {
            //------------------insert command
            insCmd.CommandText = "INSERT INTO " +
                                 "shift_cargo_item(book_no, type_of_cargo, shift_date, request_no, is_load, shift_qnty, deck, shift_category, machine_equipment) " +
                                 "VALUES (@book_no, @type_of_cargo, @shift_date, @request_no, @is_load, @shift_qnty, @deck, @shift_category, @machine_equipment)";
            // Filling all three commands from one helper keeps parameter names, types and sizes
            // identical across insert, update and delete for this table.
            SetShiftCargoItemSqlCmdParameter(ref insCmd);
            // Assigning the command to the adapter is what routes the table's new rows through
            // this INSERT when UpdateTable runs.
            this.ad.InsertCommand = insCmd;

            //------------------update command
            updCmd.CommandText = "UPDATE shift_cargo_item " +
                                 "SET book_no = @book_no, type_of_cargo = @type_of_cargo, shift_date = @shift_date, request_no = @request_no, is_load = @is_load, shift_qnty = @shift_qnty, deck = @deck, shift_category = @shift_category, machine_equipment = @machine_equipment "+
                                 "WHERE (book_no = @Original_book_no) AND (shift_date = @Original_shift_date) AND (type_of_cargo = @Original_type_of_cargo)";

            // UPDATE rewrites every column, including the key columns, and takes the old key from
            // the Original_ parameters in the WHERE clause.
            SetShiftCargoItemSqlCmdParameter(ref updCmd);
            this.ad.UpdateCommand = updCmd;

            //------------------delete command
            delCmd.CommandText = "DELETE FROM shift_cargo_item WHERE (book_no = @Original_book_no) AND (shift_date = @Original_shift_date) AND (type_of_cargo = @Original_type_of_cargo)";

            // Deleted rows are matched only by the three original key values; the other parameters
            // are bound but not referenced by this statement.
            SetShiftCargoItemSqlCmdParameter(ref delCmd);
            this.ad.DeleteCommand = delCmd;

        }

        /// <summary>
        /// Same pattern as the header helper, applied to the shift cargo item columns: nine
        /// current-value parameters and three Original_ key parameters that match the WHERE clauses
        /// built above.
        /// </summary>
        private void SetShiftCargoItemSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = this.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@book_no", SqlDbType.NVarChar, 15, "book_no"));
            cmd.Parameters.Add(new SqlParameter("@type_of_cargo", SqlDbType.NVarChar, 6, "type_of_cargo"));
            cmd.Parameters.Add(new SqlParameter("@shift_date", SqlDbType.DateTime, 8, "shift_date"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@is_load", SqlDbType.Bit, 1, "is_load"));
            cmd.Parameters.Add(new SqlParameter("@shift_qnty", SqlDbType.Float, 8, "shift_qnty"));
            cmd.Parameters.Add(new SqlParameter("@deck", SqlDbType.NVarChar, 6, "deck"));
            cmd.Parameters.Add(new SqlParameter("@shift_category", SqlDbType.NVarChar, 2, "shift_category"));
            cmd.Parameters.Add(new SqlParameter("@machine_equipment", SqlDbType.NVarChar, 250, "machine_equipment"));
            // The Original_ parameter names must match the names in the UPDATE and DELETE WHERE
            // clauses; renaming only one side would leave a referenced parameter unsupplied when
            // the statement executes.
            cmd.Parameters.Add(new SqlParameter("@Original_book_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, (byte)(0), (byte)(0), "book_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_shift_date", SqlDbType.DateTime, 8, ParameterDirection.Input, false, (byte)(0), (byte)(0), "shift_date", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_type_of_cargo", SqlDbType.NVarChar, 6, ParameterDirection.Input, false, (byte)(0), (byte)(0), "type_of_cargo", DataRowVersion.Original, null));
        }
        #endregion

        #region UpdateDBShiftCargo
        /// <summary>
        /// Saves pending changes for one user table, shift_cargo_hdr or shift_cargo_item, and
        /// returns true only when UpdateTable reports success. The name is trimmed and upper-cased
        /// before matching, so " Shift_Cargo_Item " selects the item commands; any other name, or a
        /// null name, ends in the catch and returns false.
        /// </summary>
        public bool UpdateDBShiftCargo(string TBName)
        {
            // OK starts false, so every path that does not reach a successful UpdateTable returns
            // false.
            bool OK = false;
            try
            {
                switch (TBName.Trim().ToUpper())
                {
                    case "SHIFT_CARGO_HDR":
                        this.SetShiftCargoHdrSqlCommand();
                        break;
                    case "SHIFT_CARGO_ITEM":
                        this.SetShiftCargoItemSqlCommand();
                        break;
                    default:
                        // An unknown table name is raised as an exception so it is reported
                        // through the same catch; a name xyz produces "UpdateDBase - xyz Not
                        // Exist!".
                        throw new Exception(TBName + " Not Exist!");
                }

                // UpdateTable receives the adapter just configured along with dsUser. When it
                // returns false, its own error text from GetErrorMsg is copied into SetErrorMsg,
                // so callers read failures from one place.
                if (this.UpdateTable(TBName, ref this.ad, ref this.dsUser)) { OK = true; }
                else this.SetErrorMsg = this.GetErrorMsg;
            }
            catch (Exception exp)
            {
                // Exceptions from building the commands or from UpdateTable are caught and
                // prefixed with "UpdateDBase - ", so they do not reach the caller.
                this.SetErrorMsg = "UpdateDBase - " + exp.Message;
            }
            // Only the flag is returned; details of any failure are left in the error property for
            // the caller to read.
            return OK;
        }

        #endregion

        #region Machinery
        /// <summary>
        /// Prepares ad to save machinery_hdr rows keyed by book_no, scn_no and internal_scn; those
        /// three fields form the WHERE key for both UPDATE and DELETE.
        /// </summary>
        public void SetMachineryHdrSqlCommand()
        {
           insCmd.CommandText =  "INSERT INTO " +
                                 "machinery_hdr(book_no, scn_no, internal_scn, request_no, is_load, vsl_id, vsl_name, roc_no, user_id, refNo, note, ship_agent, charge_to_acc, book_date, applicant_name, applicant_phone) " +
                                 "VALUES (@book_no, @scn_no, @internal_scn, @request_no, @is_load, @vsl_id, @vsl_name, @roc_no, @user_id, @refNo, @note, @ship_agent, @charge_to_acc, @book_date, @applicant_name, @applicant_phone)";
           // Rebinding here replaces whatever parameters insCmd carried from the last table that
           // was built.
           SetMachineryHdrSqlCmdParameter(ref insCmd);
           this.ad.InsertCommand = insCmd;

           // The SET list rewrites all sixteen columns, including the key columns, while the WHERE
           // uses the Original_ values, so an edited book_no is saved against its old row.
           updCmd.CommandText = "UPDATE machinery_hdr " +
                                "SET book_no = @book_no, scn_no = @scn_no, internal_scn = @internal_scn, request_no = @request_no, is_load = @is_load, vsl_id = @vsl_id, vsl_name = @vsl_name, roc_no = @roc_no, user_id = @user_id, refNo = @refNo, note = @note, ship_agent = @ship_agent, charge_to_acc = @charge_to_acc, book_date = @book_date, applicant_name = @applicant_name, applicant_phone = @applicant_phone " +
                                "WHERE (book_no = @Original_book_no) AND (scn_no = @Original_scn_no) AND (internal_scn = @Original_internal_scn)";

           SetMachineryHdrSqlCmdParameter(ref updCmd);
           this.ad.UpdateCommand = updCmd;


            // DELETE needs only the original key; none of the row's current values are referenced
            // by this statement.
            delCmd.CommandText = "DELETE FROM machinery_hdr WHERE (book_no = @Original_book_no) AND (scn_no = @Original_scn_no) AND (internal_scn = @Original_internal_scn)";

            SetMachineryHdrSqlCmdParameter(ref delCmd);
            this.ad.DeleteCommand = delCmd;

        }

        /// <summary>
        /// Sixteen current-value parameters plus three Original_ key parameters for machinery_hdr.
        /// Here book_no allows 20 characters against 15 in the shift cargo helpers, and
        /// applicant_name allows 35 against 50 in the shift cargo header, so the same column name
        /// is not sized the same way across tables.
        /// </summary>
        private void SetMachineryHdrSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = this.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@book_no", SqlDbType.NVarChar, 20, "book_no"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@is_load", SqlDbType.Bit, 1, "is_load"));
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 10, "roc_no"));
            cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 10, "user_id"));
            cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
            cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
            cmd.Parameters.Add(new SqlParameter("@ship_agent", SqlDbType.NVarChar, 6, "ship_agent"));
            cmd.Parameters.Add(new SqlParameter("@charge_to_acc", SqlDbType.NVarChar, 15, "charge_to_acc"));
            cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
            cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 35, "applicant_name"));
            cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
            cmd.Parameters.Add(new SqlParameter("@Original_book_no", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, (byte)(0), (byte)(0), "book_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "scn_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "internal_scn", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Prepares ad for machinery_item rows, each identified by book_no and running_no together,
        /// so items under one book_no are told apart by running_no.
        /// </summary>
        public void SetMachineryItemSqlCommand()
        {
            //------------------insert command
            insCmd.CommandText = "INSERT INTO " +
                                 "machinery_item(book_no, running_no, type, request_no, equipment, particulars, ID_Chasis, used_on, used_from, used_to, required_no, location, remark, shift, rentalby, tonnage, charge_to) " +
                                 "VALUES (@book_no, @running_no, @type, @request_no, @equipment, @particulars, @ID_Chasis, @used_on, @used_from, @used_to, @required_no, @location, @remark, @shift, @rentalby, @tonnage, @charge_to)";
            // insCmd is shared with every other table here, so building the item commands discards
            // the header commands set by SetMachineryHdrSqlCommand; saving both header and items
            // takes two separate calls to UpdateDBMachinery.
            SetMachineryItemSqlCmdParameter(ref insCmd);
            this.ad.InsertCommand = insCmd;

            //------------------update command
            updCmd.CommandText = "UPDATE machinery_item " +
                                 "SET book_no = @book_no, running_no = @running_no, type = @type, request_no = @request_no, equipment = @equipment, particulars = @particulars, ID_Chasis = @ID_Chasis, used_on = @used_on, used_from = @used_from, used_to = @used_to, required_no = @required_no, location = @location, remark = @remark, shift = @shift, rentalby = @rentalby, tonnage = @tonnage, charge_to = @charge_to "+
                                 "WHERE (book_no = @Original_book_no) AND (running_no = @Original_running_no)";

            SetMachineryItemSqlCmdParameter(ref updCmd);
            this.ad.UpdateCommand = updCmd;

            //------------------delete command
            delCmd.CommandText = "DELETE FROM machinery_item WHERE (book_no = @Original_book_no) AND (running_no = @Original_running_no)";

            SetMachineryItemSqlCmdParameter(ref delCmd);
            this.ad.DeleteCommand = delCmd;

        }

        /// <summary>
        /// Seventeen current-value parameters and two Original_ key parameters. The type and
        /// rentalby parameters are limited to one character and shift to two.
        /// </summary>
        private void SetMachineryItemSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = this.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@book_no", SqlDbType.NVarChar, 20, "book_no"));
            cmd.Parameters.Add(new SqlParameter("@running_no", SqlDbType.NVarChar, 15, "running_no"));
            cmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 10, "equipment"));
            cmd.Parameters.Add(new SqlParameter("@particulars", SqlDbType.NVarChar, 20, "particulars"));
            cmd.Parameters.Add(new SqlParameter("@ID_Chasis", SqlDbType.NVarChar, 15, "ID_Chasis"));
            cmd.Parameters.Add(new SqlParameter("@used_on", SqlDbType.DateTime, 8, "used_on"));
            cmd.Parameters.Add(new SqlParameter("@used_from", SqlDbType.DateTime, 8, "used_from"));
            cmd.Parameters.Add(new SqlParameter("@used_to", SqlDbType.DateTime, 8, "used_to"));
            cmd.Parameters.Add(new SqlParameter("@required_no", SqlDbType.Int, 4, "required_no"));
            cmd.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 35, "location"));
            cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 2, "shift"));
            cmd.Parameters.Add(new SqlParameter("@rentalby", SqlDbType.NVarChar, 1, "rentalby"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", SqlDbType.Decimal, 9, "tonnage"));
            cmd.Parameters.Add(new SqlParameter("@charge_to", SqlDbType.NVarChar, 14, "charge_to"));
            // The item WHERE clauses use only these two Original_ values, so editing any other
            // column still leaves the stored row findable.
            cmd.Parameters.Add(new SqlParameter("@Original_book_no", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, (byte)(0), (byte)(0), "book_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_running_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, (byte)(0), (byte)(0), "running_no", DataRowVersion.Original, null));
        }
        #endregion

        #region UpdateDBMachinery
        /// <summary>
        /// Machinery counterpart of UpdateDBShiftCargo: it accepts machinery_hdr or machinery_item
        /// in any case and with surrounding spaces, builds that table's commands and saves dsUser
        /// through UpdateTable. Errors carry the same "UpdateDBase - " prefix, so the message alone
        /// does not show which of the two save methods failed.
        /// </summary>
        public bool UpdateDBMachinery(string TBName)
        {
            bool OK = false;
            try
            {
                switch (TBName.Trim().ToUpper())
                {
                    case "MACHINERY_HDR":
                        this.SetMachineryHdrSqlCommand();
                        break;
                    case "MACHINERY_ITEM":
                        this.SetMachineryItemSqlCommand();
                        break;
                    default:
                        // For example, "machinery" alone is not accepted; it yields "UpdateDBase -
                        // machinery Not Exist!" and a false return.
                        throw new Exception(TBName + " Not Exist!");
                }

                // On a false result, the error text from GetErrorMsg is copied into SetErrorMsg
                // before OK is returned unchanged.
                if (this.UpdateTable(TBName, ref this.ad, ref this.dsUser)) { OK = true; }
                else this.SetErrorMsg = this.GetErrorMsg;
            }
            catch (Exception exp)
            {
                this.SetErrorMsg = "UpdateDBase - " + exp.Message;
            }
            return OK;
        }
        #endregion


        #region Master Vessel Job

        /// <summary>
        /// Prepares ad for Stv_vsl_job_profile rows keyed by internal_scn, scn_no and vsl_id.
        /// Unlike the user tables above, this table is saved from dsMaster by UpdateVslJob.
        /// </summary>
        public void SetStvVslJobSqlCommand()
        {
            //------------------insert command
            this.insCmd.CommandText = "INSERT INTO "+
                                      "Stv_vsl_job_profile(scn_no, internal_scn, vsl_id, vsl_name, berth_no, start_date, end_date, closed) " +
                                      "VALUES (@scn_no, @internal_scn, @vsl_id, @vsl_name, @berth_no, @start_date, @end_date,@closed)";
            
            // this.insCmd is passed by ref, and the helper modifies that same object in place.
            this.SetStvVslJobCmdParameter(ref this.insCmd);
            this.ad.InsertCommand = this.insCmd;

            //------------------update command
            this.updCmd.CommandText = "UPDATE Stv_vsl_job_profile " +
                                      "SET scn_no = @scn_no, internal_scn = @internal_scn, vsl_id = @vsl_id, vsl_name = @vsl_name, berth_no = @berth_no, start_date = @start_date, end_date=@end_date ,closed = @closed " +
                                      "WHERE (internal_scn = @Original_internal_scn) AND (scn_no = @Original_scn_no) AND (vsl_id = @Original_vsl_id)";

            this.SetStvVslJobCmdParameter(ref this.updCmd);
            this.ad.UpdateCommand = this.updCmd;

            // Deleted vessel jobs are found by the same three original key values as the UPDATE.
            this.delCmd.CommandText = "DELETE FROM Stv_vsl_job_profile WHERE (internal_scn = @Original_internal_scn) AND (scn_no = @Original_scn_no) AND (vsl_id = @Original_vsl_id)";

            this.SetStvVslJobCmdParameter(ref this.delCmd);
            this.ad.DeleteCommand = this.delCmd;

        }

        /// <summary>
        /// Eight current-value parameters for the profile columns and three Original_ parameters
        /// listed as internal_scn, scn_no, vsl_id. SqlClient binds parameters by name, not
        /// position, so this order need not follow the SQL text.
        /// </summary>
        private void SetStvVslJobCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = this.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@berth_no", SqlDbType.NVarChar, 5, "berth_no"));
            cmd.Parameters.Add(new SqlParameter("@start_date", SqlDbType.DateTime, 4, "start_date"));
            cmd.Parameters.Add(new SqlParameter("@end_date", SqlDbType.DateTime, 4, "end_date"));
            cmd.Parameters.Add(new SqlParameter("@closed", SqlDbType.Bit, 1, "closed"));
            cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "internal_scn", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "scn_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_vsl_id", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, (byte)(0), (byte)(0), "vsl_id", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Passes the name "VslJob" with dsMaster to UpdateTable, a different name from the
        /// Stv_vsl_job_profile table in the SQL; no table name is taken from the caller.
        /// </summary>
        public bool UpdateVslJob()
        {
            bool OK = false;
            try
            {

                // The commands are rebuilt on every call, so this save uses vessel job commands
                // even if another table was configured last.
                SetStvVslJobSqlCommand();
                if (this.UpdateTable("VslJob", ref this.ad, ref this.dsMaster)) { OK = true; }
                else this.SetErrorMsg = this.GetErrorMsg;
            }
            catch (Exception exp)
            {
                // The error text is prefixed with this method's name, unlike the shared
                // "UpdateDBase - " prefix of the user table savers.
                this.SetErrorMsg = "UpdateVslJob - " + exp.Message;
            }
            return OK;
        }

        #endregion

        #region Stevedore Daily Shift
        /// <summary>
        /// Prepares ad for Stv_daily_job_shift rows, whose key spans six columns: internal_scn,
        /// scn_no, shift, to_date, vsl_id and work_id. Changing any of these in the DataTable gives
        /// the row a new key, while the WHERE still finds it by the old one.
        /// </summary>
        public void SetStvShiftJobSqlCommand()
        {
            //------------------insert command
            this.insCmd.CommandText = "INSERT INTO "+
                                      "Stv_daily_job_shift(scn_no, internal_scn, to_date, vsl_id, shift, work_id, request_no, vsl_name, start_time, end_time, ttl_hrs, closed) " +
                                      "VALUES (@scn_no, @internal_scn, @to_date, @vsl_id, @shift, @work_id, @request_no, @vsl_name, @start_time, @end_time, @ttl_hrs, @closed)";
            
            this.SetStvDailyJobParameter(ref this.insCmd);
            this.ad.InsertCommand = this.insCmd;

            //------------------update command
            this.updCmd.CommandText = "UPDATE Stv_daily_job_shift " +
                                      "SET scn_no = @scn_no, internal_scn = @internal_scn, to_date = @to_date, vsl_id = @vsl_id, shift = @shift, work_id = @work_id, request_no = @request_no, vsl_name = @vsl_name, start_time = @start_time, end_time = @end_time, ttl_hrs = @ttl_hrs, closed = @closed " +
                                      "WHERE (internal_scn = @Original_internal_scn) AND (scn_no = @Original_scn_no) AND (shift = @Original_shift) AND (to_date = @Original_to_date) AND (vsl_id = @Original_vsl_id) AND (work_id = @Original_work_id)";

            this.SetStvDailyJobParameter(ref this.updCmd);
            this.ad.UpdateCommand = this.updCmd;


            // A stored row is removed only when all six original key values match; if any one
            // differs, nothing is deleted.
            delCmd.CommandText = "DELETE FROM Stv_daily_job_shift WHERE (internal_scn = @Original_internal_scn) AND (scn_no = @Original_scn_no) AND (shift = @Original_shift) AND (to_date = @Original_to_date) AND (vsl_id = @Original_vsl_id) AND (work_id = @Original_work_id)";

            this.SetStvDailyJobParameter(ref delCmd);
            this.ad.DeleteCommand = delCmd;

        }

        /// <summary>
        /// Twelve current-value parameters and six Original_ key parameters, one for each key
        /// column in the WHERE clauses. ttl_hrs is sent as a Float exactly as held in the row;
        /// nothing here derives it from start_time and end_time.
        /// </summary>
        private void SetStvDailyJobParameter(ref SqlCommand cmd)
        {
            cmd.Connection = this.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
            cmd.Parameters.Add(new SqlParameter("@to_date", SqlDbType.DateTime, 8, "to_date"));
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 2, "shift"));
            cmd.Parameters.Add(new SqlParameter("@work_id", SqlDbType.NVarChar, 15, "work_id"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@start_time", SqlDbType.DateTime, 8, "start_time"));
            cmd.Parameters.Add(new SqlParameter("@end_time", SqlDbType.DateTime, 8, "end_time"));
            cmd.Parameters.Add(new SqlParameter("@ttl_hrs", SqlDbType.Float, 8, "ttl_hrs"));
            cmd.Parameters.Add(new SqlParameter("@closed", SqlDbType.Bit, 1, "closed"));
            cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "internal_scn", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, (byte)(0), (byte)(0), "scn_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_shift", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, (byte)(0), (byte)(0), "shift", DataRowVersion.Original, null));
            // The original to_date is compared as a DateTime, so the full stored value, including
            // any time part, must match.
            cmd.Parameters.Add(new SqlParameter("@Original_to_date", SqlDbType.DateTime, 8, ParameterDirection.Input, false, (byte)(0), (byte)(0), "to_date", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_vsl_id", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, (byte)(0), (byte)(0), "vsl_id", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_work_id", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, (byte)(0), (byte)(0), "work_id", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Saves the "ShiftJob" table of dsMaster with the daily shift commands; it returns true
        /// only on success and records any failure with an "UpdateDailyShiftJob - " prefix.
        /// </summary>
        public bool UpdateDailyShiftJob()
        {
            bool OK = false;
            try
            {

                this.SetStvShiftJobSqlCommand();
                // On a false result, the base error text is copied into SetErrorMsg and false is
                // returned.
                if (this.UpdateTable("ShiftJob", ref this.ad, ref this.dsMaster)) { OK = true; }
                else this.SetErrorMsg = this.GetErrorMsg;
            }
            catch (Exception exp)
            {
                this.SetErrorMsg = "UpdateDailyShiftJob - " + exp.Message;
            }
            return OK;
        }
        #endregion
        #region Stevedore Cargo Gear

        /// <summary>
        /// Writes the INSERT, UPDATE and DELETE text for Stv_Daily_Cargo_Gear_hdr, keyed by dg_no,
        /// internal_scn and scn_no, binds parameters through SetStvDailyCargoGearHdrParameter and
        /// then hands the commands to ad.
        /// </summary>
        public void SetStvDailyCargoGearHdrSqlCommand()
        {
            //------------------insert command
            this.insCmd.CommandText =   "INSERT INTO "+
                                        "Stv_Daily_Cargo_Gear_hdr(dg_no, request_no, internal_scn, scn_no, is_load, cargo_code, cargo_type, required_on, shift, sa, stevedore, EquipmentCode, no_labour, create_date, start_time, end_time, charge_to) " +
                                        "VALUES (@dg_no, @request_no, @internal_scn, @scn_no, @is_load, @cargo_code, @cargo_type, @required_on, @shift, @sa, @stevedore, @EquipmentCode, @no_labour, @create_date, @start_time, @end_time, @charge_to)";

            this.SetStvDailyCargoGearHdrParameter(ref this.insCmd);
            this.ad.InsertCommand = this.insCmd;

            //------------------update command
            this.updCmd.CommandText =   "UPDATE Stv_Daily_Cargo_Gear_hdr " +
                                        "SET dg_no = @dg_no, request_no = @request_no, internal_scn = @internal_scn, scn_no = @scn_no, cargo_code = @cargo_code, cargo_type = @cargo_type, is_load = @is_load, required_on = @required_on, shift = @shift, sa = @sa, stevedore = @stevedore, EquipmentCode = @EquipmentCode, no_labour = @no_labour, create_date = @create_date, start_time = @start_time, end_time = @end_time, charge_to = @charge_to  "+
                                        "WHERE (dg_no = @Original_dg_no) AND (internal_scn = @Original_internal_scn) AND (scn_no = @Original_scn_no)";


            // The SET list names is_load after cargo_type, while the INSERT names it earlier;
            // because parameters are bound by name, the order makes no difference.
            this.SetStvDailyCargoGearHdrParameter(ref this.updCmd);
            this.ad.UpdateCommand = this.updCmd;


            // A gear header is removed only when all three original key values match the stored
            // row.
            delCmd.CommandText = "DELETE FROM Stv_Daily_Cargo_Gear_hdr WHERE (dg_no = @Original_dg_no) AND (internal_scn = @Original_internal_scn) AND (scn_no = @Original_scn_no)";

            this.SetStvDailyCargoGearHdrParameter(ref delCmd);
            this.ad.DeleteCommand = delCmd;

        }
        #endregion
    }
    #endregion
}
