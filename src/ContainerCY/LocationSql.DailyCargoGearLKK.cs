/*
 * Builds the parameterized INSERT, UPDATE and DELETE statements for the daily cargo gear and LKK
 * tables, then asks the base class to write the changes for one named table. It also runs two
 * single stored procedures keyed by an SCN number. The Set...SqlCommand methods shown here put SQL
 * text into the shared insCmd, updCmd and delCmd. A matching helper then binds every parameter to
 * a DataRow column, and the three commands are assigned to ad. UpdateDailyCargoGear and UpdateLKK
 * choose the setup from a table name string and then call base.UpdateTable with ad and dsUser, so
 * whichever setup ran last decides which table is written. Failures are reported through
 * base.SetErrorMsg and a false return instead of being thrown.
 */
#region Custom based class
using System;
using System.Data.SqlClient;
using System.Data;
using SolvoRio.MSSqlConnect;
#endregion
namespace SolvoRio.SyriTia.ContainerCY
{
    #region LocationSql class
    public partial class LocationSql : SqlBaseLib
    {
        private void SetStvDailyCargoGearHdrParameter(ref SqlCommand cmd)
        {
            // The connection is set again on each setup, so a command reused from another table
            // still runs against the connection GetConnection returns now.
            cmd.Connection = GetConnection;

            // insCmd, updCmd and delCmd are shared by every table setup in this class. Clearing
            // first keeps parameters from an earlier table's setup from being sent along with this
            // table's.
            cmd.Parameters.Clear();
            // For NVarChar parameters the size is the most characters sent, so a dg_no longer than
            // 15 characters is not passed whole.
            cmd.Parameters.Add(new SqlParameter("@dg_no", SqlDbType.NVarChar, 15, "dg_no"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@cargo_code", SqlDbType.NVarChar, 4, "cargo_code"));
            cmd.Parameters.Add(new SqlParameter("@cargo_type", SqlDbType.NVarChar, 50, "cargo_type"));
            cmd.Parameters.Add(new SqlParameter("@is_load", SqlDbType.Bit, 1, "is_load"));
            // For fixed-width types such as DateTime, Bit and Int, SqlClient ignores the size
            // argument, so the differing 4 and 8 here have no effect.
            cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.DateTime, 4, "required_on"));
            cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 2, "shift"));
            cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 14, "sa"));
            cmd.Parameters.Add(new SqlParameter("@stevedore", SqlDbType.NVarChar, 14, "stevedore"));
            cmd.Parameters.Add(new SqlParameter("@EquipmentCode", SqlDbType.NVarChar, 15, "EquipmentCode"));
            cmd.Parameters.Add(new SqlParameter("@no_labour", SqlDbType.Int, 4, "no_labour"));
            cmd.Parameters.Add(new SqlParameter("@create_date", SqlDbType.DateTime, 4, "create_date"));
            cmd.Parameters.Add(new SqlParameter("@start_time", SqlDbType.DateTime, 8, "start_time"));
            cmd.Parameters.Add(new SqlParameter("@end_time", SqlDbType.DateTime, 8, "end_time"));
            cmd.Parameters.Add(new SqlParameter("@charge_to", SqlDbType.NVarChar, 14, "charge_to"));
            // The long constructor gives an input parameter with no precision or scale, bound to
            // the Original version of dg_no. Its starting value is null; the value is taken from
            // each row as it is saved.
            cmd.Parameters.Add(new SqlParameter("@Original_dg_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "dg_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "internal_scn", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "scn_no", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Must run before the update call for item rows, because it replaces whatever statements
        /// insCmd, updCmd and delCmd held before. An item row is matched on five original columns:
        /// EquipmentCode, dg_no, equipment_class, particulars and id_chasis.
        /// </summary>
        public void SetStvDailyCargoGearItmSqlCommand()
        {
            // insCmd
            insCmd.CommandText = "INSERT INTO Stv_Daily_Cargo_Gear_itm(dg_no, equipment_class, particulars, " +
                "EquipmentCode, id_chasis, request_no, is_good, Qty, tariff_code, remark) " +
                "VALUES (@dg_no, @equipment_class, @particulars, @EquipmentCode, @id_chasis, @re" +
                "quest_no, @is_good, @Qty, @tariff_code, @remark)";
            // All three commands get the same parameter set. The INSERT text uses only the plain
            // parameters, and the @Original_ ones travel with it unused.
            this.SetStvDailyCargoGearItmParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // updCmd
            updCmd.CommandText = "UPDATE Stv_Daily_Cargo_Gear_itm SET dg_no = @dg_no, equipment_class = @equipment" +
                "_class, particulars = @particulars, EquipmentCode = @EquipmentCode, id_chasis = " +
                "@id_chasis, request_no = @request_no, is_good = @is_good, Qty = @Qty, tariff_cod" +
                "e = @tariff_code, remark = @remark WHERE (EquipmentCode = @Original_EquipmentCode" +
                ") AND (dg_no = @Original_dg_no) AND (equipment_class = @Original_equipment_class" +
                ") AND (particulars = @Original_particulars) AND (id_chasis = @Original_id_chasis" +
                ")";
            // The SET list also writes the key columns, and the WHERE clause compares against the
            // originals. For example, if particulars is edited from A to B, the statement runs SET
            // particulars = B WHERE particulars = A, so the existing row is changed and no new one
            // is added.
            this.SetStvDailyCargoGearItmParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            // delCmd
            delCmd.CommandText = "DELETE FROM Stv_Daily_Cargo_Gear_itm WHERE (EquipmentCode = @Original_Equ" +
                "ipmentCode) AND (dg_no = @Original_dg_no) AND (equipment_class = @Original_equip" +
                "ment_class) AND (particulars = @Original_particulars) AND (id_chasis = @Original" +
                "_id_chasis)";
            // DELETE refers only to @Original_ parameters. A deleted DataRow keeps only its
            // Original version, so binding to Current values would fail here.
            this.SetStvDailyCargoGearItmParameter(ref delCmd);
            ad.DeleteCommand = delCmd;

        }

        private void SetStvDailyCargoGearItmParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@dg_no", SqlDbType.NVarChar, 15, "dg_no"));
            cmd.Parameters.Add(new SqlParameter("@equipment_class", SqlDbType.NVarChar, 2, "equipment_class"));
            cmd.Parameters.Add(new SqlParameter("@particulars", SqlDbType.NVarChar, 20, "particulars"));
            cmd.Parameters.Add(new SqlParameter("@EquipmentCode", SqlDbType.NVarChar, 15, "EquipmentCode"));
            cmd.Parameters.Add(new SqlParameter("@id_chasis", SqlDbType.NVarChar, 15, "id_chasis"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@is_good", SqlDbType.Bit, 1, "is_good"));
            // Float with size 8 maps to SQL float, which holds a double, so fractional quantities
            // such as 2.5 keep their fraction.
            cmd.Parameters.Add(new SqlParameter("@Qty", SqlDbType.Float, 8, "Qty"));
            cmd.Parameters.Add(new SqlParameter("@tariff_code", SqlDbType.NVarChar, 10, "tariff_code"));
            cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            // The WHERE clauses compare these with =, and in SQL that never matches NULL. A row
            // whose original id_chasis, for example, is null cannot be found by the UPDATE or
            // DELETE statements.
            cmd.Parameters.Add(new SqlParameter("@Original_EquipmentCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EquipmentCode", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_dg_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "dg_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_equipment_class", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "equipment_class", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_particulars", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "particulars", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_id_chasis", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id_chasis", DataRowVersion.Original, null));

        }

	/// <summary>
	/// Saves pending changes for one cargo gear table. TBName both chooses which command set is
	/// built and is passed on unchanged to base.UpdateTable. The method returns true only when that
	/// call reports success.
	/// </summary>
	public bool UpdateDailyCargoGear(string TBName)
        {
            bool rtnVal = false;

            try
            {
                #region ********** Stv_Daily_Cargo_Gear_hdr **********
                // The comparison is exact and case-sensitive. "CargoGearItm" selects the item
                // commands, but "cargogearitm" falls through to the WRONG TABLE branch.
                if (TBName == "CargoGearHdr")
                {
                    this.SetStvDailyCargoGearHdrSqlCommand();
                }
                #endregion

                #region ********** Stv_Daily_Cargo_Gear_itm **********
                else if (TBName == "CargoGearItm")
                {

                    this.SetStvDailyCargoGearItmSqlCommand();
                }
                #endregion
                else
                {
                    // Returning here skips base.UpdateTable, so nothing is written for an unknown
                    // name.
                    base.SetErrorMsg = "WRONG TABLE";
                    return false;
                }

                // On failure, the base class's own error text is copied into the message that
                // callers read.
                if (base.UpdateTable(TBName, ref ad, ref dsUser)) rtnVal = true;
                else base.SetErrorMsg = base.GetErrorMsg;

            }
            catch (Exception se)
            {
                // Any exception from setup or from the update is turned into a message and a false
                // return; rtnVal is still false at this point.
                base.SetErrorMsg = "UpdateDailyShiftJob - " + se.Message;
            }
            return rtnVal;
        }

        /// <summary>
        /// Runs the stored procedure sp_UpdateFinalTonnageFlag for one SCN number on a freshly
        /// built command. It returns true if the call does not throw and false with the exception
        /// message otherwise.
        /// </summary>
        public bool UpdateFinalTonnageFlag(string sScnNO)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 14, "scn_no"));
            cmd.Parameters["@scn_no"].Value = sScnNO;
            cmd.CommandText = "sp_UpdateFinalTonnageFlag";
            cmd.Connection = GetConnection;
            bool rtnVal = false;
            try
            {
                // The number of affected rows is not checked, so an SCN that matches nothing still
                // gives true.
                cmd.ExecuteNonQuery();
                rtnVal = true;
            }
            catch (Exception se)
            {
                SetErrorMsg = se.Message;
            }
            return rtnVal;
        }
         /// <summary>
         /// Runs a stored procedure for one SCN number and reads its integer RETURN value as a
         /// yes/no flag.
         /// </summary>
         public bool CheckCompletedSCNFlag(string sScnNO)
        {
            SqlCommand cmd = new SqlCommand();

            cmd.CommandType = CommandType.StoredProcedure;

            // A ReturnValue parameter receives the integer that the procedure gives in its RETURN
            // statement. Its name and size play no part in that.
            SqlParameter rValue = cmd.Parameters.Add( new SqlParameter("returnValue", SqlDbType.Int, 1, "returnValue"));
            rValue.Direction = ParameterDirection.ReturnValue;

            SqlParameter pScn = cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 14, "scn_no"));
            pScn.Direction = ParameterDirection.Input;
            pScn.Value = sScnNO;
            cmd.Parameters["@scn_no"].Value = sScnNO;
            // The procedure name is set separately from the parameters. Calling a different
            // procedure only needs this string to change, as long as it takes @scn_no and returns
            // an integer.
            cmd.CommandText = "ttest";
            cmd.Connection = GetConnection;
            bool rtnVal = false;
            try
            {
                cmd.ExecuteNonQuery();
                // Only an exact 1 counts as true. A procedure that returns 0 or 2 gives false, as
                // does any exception during the call.
                rtnVal = Convert.ToInt32(rValue.Value) == 1;
            }
            catch (Exception se)
            {
                // A caught error also yields false, so callers can tell "not set" from "failed"
                // only by checking the error message.
                SetErrorMsg = se.Message;
            }
            return rtnVal;
        }

        #region UpdateLKK
        /// <summary>
        /// Fills the shared commands for the LKK header table. Its rows are matched on five
        /// original columns: internal_scn, lkk_no, scn_no, shift and vsl_id.
        /// </summary>
        public void SetStvLKKHdrSqlCommand()
        {
            // insCmd
            insCmd.CommandText = "INSERT INTO Stv_LKK_hdr(lkk_no, scn_no, internal_scn, shift, vsl_id, vsl_nam" +
                "e, request_no, create_on, is_load, stevedore, sa, tally_clerk, start_time, end_t" +
                "ime, ttl_tonnage, ttl_complete, balance, ttl_nett, ttl_gross, ttl_working_hrs, t" +
                "tl_delay, remark, ThirdShiftVoucher) VALUES (@lkk_no, @scn_no, @internal_scn, @s" +
                "hift, @vsl_id, @vsl_name, @request_no, @create_on, @is_load, @stevedore, @sa, @" +
                "tally_clerk, @start_time, @end_time, @ttl_tonnage, @ttl_complete, @balance, @ttl" +
                "_nett, @ttl_gross, @ttl_working_hrs, @ttl_delay, @remark, @ThirdShiftVoucher)";
            // Binds the 23 column parameters and 5 @Original_ key parameters that the three
            // statements refer to.
            this.SetStvLKKHdrHdrParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // updCmd
            updCmd.CommandText = "UPDATE Stv_LKK_hdr SET lkk_no = @lkk_no, scn_no = @scn_no, internal_scn = @" +
                "internal_scn, shift = @shift, vsl_id = @vsl_id, vsl_name = @vsl_name, request_no" +
                " = @request_no, create_on = @create_on, is_load = @is_load, stevedore = @stevedo" +
                "re , sa = @sa, tally_clerk = @tally_clerk, start_time = @start_time, end_time = " +
                "@end_time, ttl_tonnage = @ttl_tonnage, ttl_complete = @ttl_complete, balance = @" +
                "balance, ttl_nett = @ttl_nett, ttl_gross = @ttl_gross, ttl_working_hrs = @ttl_wo" +
                "rking_hrs, ttl_delay = @ttl_delay, remark = @remark, ThirdShiftVoucher = @ThirdS" +
                "hiftVoucher WHERE (internal_scn = @Original_internal_scn) AND (lkk_no = @Origina" +
                "l_lkk_no) AND (scn_no = @Original_scn_no) AND (shift = @Original_shift) AND (vsl_" +
                "id = @Original_vsl_id)";
            // Key columns can be changed through this UPDATE. If shift goes from 1 to 2, the
            // statement sets shift to 2 where the original shift was 1.
            this.SetStvLKKHdrHdrParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            // delCmd
            delCmd.CommandText = "DELETE FROM Stv_LKK_hdr WHERE (internal_scn = @Original_internal_scn) AND " +
                "(lkk_no = @Original_lkk_no) AND (scn_no = @Original_scn_no) AND (shift = @Origin" +
                "al_shift) AND (vsl_id = @Original_vsl_id) ";
            // Deleted rows are located purely by their original key values, so edits made before
            // the delete do not affect which row is removed.
            this.SetStvLKKHdrHdrParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }		

        private void SetStvLKKHdrHdrParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@lkk_no", SqlDbType.NVarChar, 15, "lkk_no"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
            cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 2, "shift"));
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@create_on", SqlDbType.DateTime, 4, "create_on"));
            cmd.Parameters.Add(new SqlParameter("@stevedore", SqlDbType.NVarChar, 14, "stevedore"));
            cmd.Parameters.Add(new SqlParameter("@is_load", SqlDbType.Bit, 1, "is_load"));
            cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 14, "sa"));
            cmd.Parameters.Add(new SqlParameter("@tally_clerk", SqlDbType.NVarChar, 14, "tally_clerk"));
            cmd.Parameters.Add(new SqlParameter("@start_time", SqlDbType.DateTime, 4, "start_time"));
            cmd.Parameters.Add(new SqlParameter("@end_time", SqlDbType.DateTime, 4, "end_time"));
            cmd.Parameters.Add(new SqlParameter("@ttl_tonnage", SqlDbType.Float, 8, "ttl_tonnage"));
            cmd.Parameters.Add(new SqlParameter("@ttl_complete", SqlDbType.Float, 8, "ttl_complete"));
            cmd.Parameters.Add(new SqlParameter("@balance", SqlDbType.Float, 8, "balance"));
            cmd.Parameters.Add(new SqlParameter("@ttl_nett", SqlDbType.Float, 8, "ttl_nett"));
            cmd.Parameters.Add(new SqlParameter("@ttl_gross", SqlDbType.Float, 8, "ttl_gross"));
            cmd.Parameters.Add(new SqlParameter("@ttl_working_hrs", SqlDbType.Float, 8, "ttl_working_hrs"));
            cmd.Parameters.Add(new SqlParameter("@ttl_delay", SqlDbType.Float, 8, "ttl_delay"));
            cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            // Bit parameters carry a boolean column. A true value in the row is sent as 1 and
            // false as 0.
            cmd.Parameters.Add(new SqlParameter("@ThirdShiftVoucher", SqlDbType.Bit, 1, "ThirdShiftVoucher"));
            cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "internal_scn", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_lkk_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "lkk_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "scn_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_shift", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "shift", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_vsl_id", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vsl_id", DataRowVersion.Original, null));

        }

        /// <summary>
        /// Fills the shared commands for the LKK hatch header table. Its rows are matched on two
        /// original columns: hatch_no and lkk_no.
        /// </summary>
        public void SetStvLKKHatchHdrSqlCommand()
        {
            // insCmd
            insCmd.CommandText = "INSERT INTO Stv_LKK_Hatch_hdr(lkk_no, hatch_no, request_no, is_load, cargo_" +
                "code, cargo_type, required_on, start_time, end_time, rest_time, hatch_wrkHrs, no" +
                "_gang, tonnage, nett, gross, delay, equipment, tpgh_code, stevedore, ref_shiftin" +
                "g_no) VALUES (@lkk_no, @hatch_no, @request_no, @is_load, @cargo_code, @cargo_typ" +
                "e, @required_on, @start_time, @end_time, @rest_time, @hatch_wrkHrs, @no_gang, @to" +
                "nnage, @nett, @gross, @delay, @equipment, @tpgh_code, @stevedore, @ref_shifting_" +
                "no)";
            this.SetStvLKKHatchHdrParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // updCmd
            updCmd.CommandText = "UPDATE Stv_LKK_Hatch_hdr SET lkk_no = @lkk_no, hatch_no = @hatch_no, reque" +
                "st_no = @request_no, is_load = @is_load, cargo_code = @cargo_code, cargo_type = " +
                "@cargo_type, required_on = @required_on, start_time = @start_time, end_time = @e" +
                "nd_time, rest_time = @rest_time, hatch_wrkHrs = @hatch_wrkHrs, no_gang = @no_gang" +
                ", tonnage = @tonnage, nett = @nett, gross = @gross, delay = @delay, equipment = " +
                "@equipment, tpgh_code = @tpgh_code, stevedore = @stevedore, ref_shifting_no = @re" +
                "f_shifting_no WHERE (hatch_no = @Original_hatch_no) AND (lkk_no = @Original_lkk_" +
                "no)";
            // Both hatch_no and lkk_no may be rewritten by the SET list. The original pair in the
            // WHERE clause keeps the statement aimed at the row as it was loaded.
            this.SetStvLKKHatchHdrParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            // delCmd
            delCmd.CommandText = "DELETE FROM Stv_LKK_Hatch_hdr WHERE (hatch_no = @Original_hatch_no) AND (l" +
                "kk_no = @Original_lkk_no)";
            // The same parameter helper serves DELETE, which uses only @Original_hatch_no and
            // @Original_lkk_no.
            this.SetStvLKKHatchHdrParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Replaces cmd's parameters with the hatch header set. hatch_no is limited to 2
        /// characters, both in the values written and in the original key used for matching.
        /// </summary>
        private void SetStvLKKHatchHdrParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@lkk_no", SqlDbType.NVarChar, 15, "lkk_no"));
            cmd.Parameters.Add(new SqlParameter("@hatch_no", SqlDbType.NVarChar, 2, "hatch_no"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@is_load", SqlDbType.Bit, 1, "is_load"));
            cmd.Parameters.Add(new SqlParameter("@cargo_code", SqlDbType.NVarChar, 4, "cargo_code"));
            cmd.Parameters.Add(new SqlParameter("@cargo_type", SqlDbType.NVarChar, 50, "cargo_type"));
            cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.DateTime, 4, "required_on"));
            cmd.Parameters.Add(new SqlParameter("@start_time", SqlDbType.DateTime, 4, "start_time"));
            cmd.Parameters.Add(new SqlParameter("@end_time", SqlDbType.DateTime, 4, "end_time"));
            // SmallDateTime keeps only whole minutes, so seconds in rest_time are rounded away
            // when saved.
            cmd.Parameters.Add(new SqlParameter("@rest_time", SqlDbType.SmallDateTime, 4, "rest_time"));
            cmd.Parameters.Add(new SqlParameter("@hatch_wrkHrs", SqlDbType.Float, 8, "hatch_wrkHrs"));
            cmd.Parameters.Add(new SqlParameter("@no_gang", SqlDbType.Int, 4, "no_gang"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new SqlParameter("@nett", SqlDbType.Float, 8, "nett"));
            cmd.Parameters.Add(new SqlParameter("@gross", SqlDbType.Float, 8, "gross"));
            cmd.Parameters.Add(new SqlParameter("@delay", SqlDbType.Float, 8, "delay"));
            cmd.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 250, "equipment"));
            cmd.Parameters.Add(new SqlParameter("@tpgh_code", SqlDbType.NVarChar, 5, "tpgh_code"));
            cmd.Parameters.Add(new SqlParameter("@stevedore", SqlDbType.NVarChar, 14, "stevedore"));
            cmd.Parameters.Add(new SqlParameter("@ref_shifting_no", SqlDbType.NVarChar, 15, "ref_shifting_no"));
            cmd.Parameters.Add(new SqlParameter("@Original_hatch_no", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "hatch_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_lkk_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "lkk_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_is_load", SqlDbType.Bit, 1, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "is_load", DataRowVersion.Original, null));

        }

        /// <summary>
        /// Fills the shared commands for the hatch item table, which the SQL names Stv_Hatch_itm.
        /// Its rows are matched on hatch_no, lkk_no, delay_code and start_time.
        /// </summary>
        public void SetStvLKKHatchItmSqlCommand()
        {
            // insCmd
            insCmd.CommandText = "INSERT INTO Stv_Hatch_itm(lkk_no, hatch_no, start_time, request_no, activit" +
                "y_code, delay_code, delay_start, delay_end, delay_hours, fa_code, updated_by, ad" +
                "d_date, update_date) VALUES (@lkk_no, @hatch_no, @start_time, @request_no, @acti" +
                "vity_code, @delay_code, @delay_start, @delay_end, @delay_hours, @fa_code, @updat" +
                "ed_by, @add_date, @update_date)";
            this.SetStvLKKHatchItmParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // updCmd
            updCmd.CommandText = "UPDATE Stv_Hatch_itm SET lkk_no = @lkk_no, hatch_no = @hatch_no, start_time" +
                " = @start_time, request_no = @request_no, activity_code = @activity_code, delay_" +
                "code = @delay_code, delay_start = @delay_start, delay_end = @delay_end, delay_hou" +
                "rs = @delay_hours, fa_code = @fa_code, updated_by = @updated_by, add_date = @add" +
                "_date, update_date = @update_date WHERE (hatch_no = @Original_hatch_no) AND (lkk_" +
                "no = @Original_lkk_no) AND (delay_code = @Original_delay_code) AND (start_time =" +
                " @Original_start_time)";
            // start_time is part of the match, so the original time must equal the stored value
            // exactly. A row loaded at 08:00 and edited to 09:00 is found by 08:00 and then
            // updated to 09:00.
            this.SetStvLKKHatchItmParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            // delCmd
            delCmd.CommandText = "DELETE FROM Stv_Hatch_itm WHERE (hatch_no = @Original_hatch_no) AND (lkk_n" +
                "o = @Original_lkk_no) AND (delay_code = @Original_delay_code) AND (start_time = @" +
                "Original_start_time) ";
            // The DELETE takes the same four original values, so rows sharing hatch_no and lkk_no
            // but differing in delay_code or start_time are left in place.
            this.SetStvLKKHatchItmParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        private void SetStvLKKHatchItmParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@lkk_no", SqlDbType.NVarChar, 15, "lkk_no"));
            cmd.Parameters.Add(new SqlParameter("@hatch_no", SqlDbType.NVarChar, 2, "hatch_no"));
            cmd.Parameters.Add(new SqlParameter("@start_time", SqlDbType.DateTime, 4, "start_time"));
            cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
            cmd.Parameters.Add(new SqlParameter("@activity_code", SqlDbType.NVarChar, 5, "activity_code"));
            cmd.Parameters.Add(new SqlParameter("@delay_code", SqlDbType.NVarChar, 5, "delay_code"));
            cmd.Parameters.Add(new SqlParameter("@delay_start", SqlDbType.DateTime, 4, "delay_start"));
            cmd.Parameters.Add(new SqlParameter("@delay_end", SqlDbType.DateTime, 4, "delay_end"));
            cmd.Parameters.Add(new SqlParameter("@delay_hours", SqlDbType.Float, 8, "delay_hours"));
            cmd.Parameters.Add(new SqlParameter("@fa_code", SqlDbType.NVarChar, 14, "fa_code"));
            cmd.Parameters.Add(new SqlParameter("@updated_by", SqlDbType.NVarChar, 15, "updated_by"));
            cmd.Parameters.Add(new SqlParameter("@add_date", SqlDbType.DateTime, 4, "add_date"));
            cmd.Parameters.Add(new SqlParameter("@update_date", SqlDbType.DateTime, 4, "update_date"));
            cmd.Parameters.Add(new SqlParameter("@Original_hatch_no", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "hatch_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_lkk_no", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "lkk_no", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_delay_code", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "delay_code", DataRowVersion.Original, null));
            // Bound to the Original start_time, so a row whose start_time was edited is still
            // found by the time it had when loaded.
            cmd.Parameters.Add(new SqlParameter("@Original_start_time", SqlDbType.DateTime, 4, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "start_time", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Saves pending changes for one LKK table, following the same pattern as
        /// UpdateDailyCargoGear: choose the commands by name, then call base.UpdateTable.
        /// </summary>
        public bool UpdateLKK(string TBName)
        {
            bool rtnVal = false;

            try
            {
                // Only the exact strings LKKHdr, LKKHatchHdr and LKKHatchItm are accepted. Any
                // other value, including a different letter case, returns false with WRONG TABLE.
                if (TBName == "LKKHdr")
                    this.SetStvLKKHdrSqlCommand();
                else if (TBName == "LKKHatchHdr")
                    this.SetStvLKKHatchHdrSqlCommand();
                else if (TBName == "LKKHatchItm")
                    this.SetStvLKKHatchItmSqlCommand();
                else
                {
                    base.SetErrorMsg = "WRONG TABLE";
                    return false;
                }

                // TBName is passed on along with ad and dsUser. The commands built just above are
                // the ones in place for this call.
                if (base.UpdateTable(TBName, ref ad, ref dsUser)) rtnVal = true;
                else base.SetErrorMsg = base.GetErrorMsg;

            }
            catch (Exception se)
            {
                // Errors from command setup or from the update end up here with the method name
                // prefixed, and false is returned.
                base.SetErrorMsg = "UpdateLKK - " + se.Message;
            }
            return rtnVal;
        }
        #endregion
    }
    #endregion

}
