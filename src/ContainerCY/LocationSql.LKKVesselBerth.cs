/*
 * Builds parameterised INSERT, UPDATE and DELETE statements for six tables: LKK_Hdr,
 * LKK_Hatch_Hdr, LKK_Hatch_Time, LKK_Hatch_Cargo, StvVesselBerth and StvVesselDriver. Each public
 * setup method writes SQL text into the shared insCmd, updCmd and delCmd, has its private helper
 * attach the connection and a fresh parameter list bound to DataRow columns, then assigns the
 * three commands to ad. Since every table reuses the same three command objects, only the most
 * recent setup is in effect, so a save has to follow its matching setup call. UpdateDBVesselBerth
 * and UpdateDBVesselDriver make that pairing for the two vessel tables, passing dsVessel or dsUser
 * to UpdateTable and turning failures into an error message and a false result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib 
	{
        /// <summary>
        /// Prepares the LKK_Hdr commands. Insert writes all 25 columns. Update rewrites the same 25
        /// columns, LKKNo included, on the row whose stored LKKNo equals the row's original value.
        /// Delete removes the row by that original LKKNo. Each CommandText is set before its helper
        /// runs, and the command is handed to ad only after its parameters are in place.
        /// </summary>
        public void SetLKKHdrSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO LKK_Hdr(LKKNo, Date, scn_no, vsl_id, vsl_name, VoyageCode, berth_no, " +
                "Berthed, Sailed, TallyClerk, TallyCo, Agent, Stevedore, TurnNo, StartWork, EndWork, Equipment, " +
                "Total_Tonnage, Complete_Tonnage, Balance_Tonnage, Nett, Gross, Total_Working_Hours, Delay, Remark) " +
                "VALUES (@LKKNo, @Date, @scn_no, @vsl_id, @vsl_name, @VoyageCode, @berth_no, @Berthed, @Sailed, " +
                "@TallyClerk, @TallyCo, @Agent, @Stevedore, @TurnNo, @StartWork, @EndWork, @Equipment, " +
                "@Total_Tonnage, @Complete_Tonnage, @Balance_Tonnage, @Nett, @Gross, @Total_Working_Hours, @Delay, " +
                "@Remark)";
            SetLKKHdrSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // Because SET includes LKKNo, a header whose key is edited from "L001" to "L002" is
            // still found. @Original_LKKNo carries "L001" into the WHERE clause and @LKKNo carries
            // "L002" as the new value.
            updCmd.CommandText = "UPDATE LKK_Hdr SET LKKNo = @LKKNo, Date = @Date, scn_no = @scn_no, vsl_id = @vsl_id, " +
                "vsl_name = @vsl_name, VoyageCode = @VoyageCode, berth_no = @berth_no, Berthed = @Berthed, " +
                "Sailed = @Sailed, TallyClerk = @TallyClerk, TallyCo = @TallyCo, Agent = @Agent, Stevedore = @Stevedore, " +
                "TurnNo = @TurnNo, StartWork = @StartWork, EndWork = @EndWork, Equipment = @Equipment, " +
                "Total_Tonnage = @Total_Tonnage, Complete_Tonnage = @Complete_Tonnage, " +
                "Balance_Tonnage = @Balance_Tonnage, Nett = @Nett, Gross = @Gross, " +
                "Total_Working_Hours = @Total_Working_Hours, Delay = @Delay, Remark = @Remark WHERE (LKKNo = @Original_LKKNo)";
            SetLKKHdrSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            // The delete text references only @Original_LKKNo, yet the helper still gives delCmd
            // the full parameter set, the same as the other two commands.
            delCmd.CommandText = "DELETE FROM LKK_Hdr WHERE (LKKNo = @Original_LKKNo)";
            SetLKKHdrSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Attaches the connection and rebuilds the parameter list from scratch. Clear runs first
        /// because insCmd, updCmd and delCmd are shared with every other setup in this class;
        /// without it, parameters left by the previously configured table would stay in the
        /// collection next to these. Each four-argument SqlParameter names the DataRow column it
        /// reads, so the value comes from the row being saved. The parameter names must match the
        /// placeholders in the SQL text, since SQL Server rejects a statement that uses an
        /// undeclared variable.
        /// </summary>
        private void SetLKKHdrSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@LKKNo", SqlDbType.NVarChar, 15, "LKKNo"));
            cmd.Parameters.Add(new SqlParameter("@Date", SqlDbType.DateTime, 8, "Date"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 5, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@VoyageCode", SqlDbType.NVarChar, 10, "VoyageCode"));
            cmd.Parameters.Add(new SqlParameter("@berth_no", SqlDbType.NVarChar, 4, "berth_no"));
            cmd.Parameters.Add(new SqlParameter("@Berthed", SqlDbType.DateTime, 8, "Berthed"));
            cmd.Parameters.Add(new SqlParameter("@Sailed", SqlDbType.DateTime, 8, "Sailed"));
            cmd.Parameters.Add(new SqlParameter("@TallyClerk", SqlDbType.NVarChar, 35, "TallyClerk"));
            cmd.Parameters.Add(new SqlParameter("@TallyCo", SqlDbType.NVarChar, 14, "TallyCo"));
            cmd.Parameters.Add(new SqlParameter("@Agent", SqlDbType.NVarChar, 14, "Agent"));
            cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 14, "Stevedore"));
            cmd.Parameters.Add(new SqlParameter("@TurnNo", SqlDbType.NVarChar, 10, "TurnNo"));
            cmd.Parameters.Add(new SqlParameter("@StartWork", SqlDbType.DateTime, 8, "StartWork"));
            cmd.Parameters.Add(new SqlParameter("@EndWork", SqlDbType.DateTime, 8, "EndWork"));
            cmd.Parameters.Add(new SqlParameter("@Equipment", SqlDbType.NVarChar, 50, "Equipment"));
            cmd.Parameters.Add(new SqlParameter("@Total_Tonnage", SqlDbType.Float, 8, "Total_Tonnage"));
            cmd.Parameters.Add(new SqlParameter("@Complete_Tonnage", SqlDbType.Float, 8, "Complete_Tonnage"));
            cmd.Parameters.Add(new SqlParameter("@Balance_Tonnage", SqlDbType.Float, 8, "Balance_Tonnage"));
            cmd.Parameters.Add(new SqlParameter("@Nett", SqlDbType.Float, 8, "Nett"));
            cmd.Parameters.Add(new SqlParameter("@Gross", SqlDbType.Float, 8, "Gross"));
            // Total_Working_Hours is bound as Real, the single-precision type, while the tonnage
            // and weight figures above are bound as Float.
            cmd.Parameters.Add(new SqlParameter("@Total_Working_Hours", SqlDbType.Real, 8, "Total_Working_Hours"));
            // Delay is bound as Int for this table. The LKK_Hatch_Hdr helper binds a column of the
            // same name as Float, so each table keeps its own type.
            cmd.Parameters.Add(new SqlParameter("@Delay", SqlDbType.Int, 8, "Delay"));
            cmd.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 250, "Remark"));
            // Reads the Original version of LKKNo, meaning the value as loaded or last accepted
            // rather than the pending edit, which is what lets UPDATE and DELETE locate the stored
            // row. The remaining arguments make it a non-nullable input with precision and scale
            // unused, and with no fixed value.
            cmd.Parameters.Add(new SqlParameter("@Original_LKKNo", SqlDbType.NVarChar, 15, ParameterDirection.Input,
                false, 0, 0, "LKKNo", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Prepares the LKK_Hatch_Hdr commands. A hatch header row is identified by the pair
        /// HatchNo and LKKNo, so UPDATE and DELETE match on both original values together.
        /// </summary>
        public void SetLKKHatchHdrSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO LKK_Hatch_Hdr(LKKNo, HatchNo, Type, Shift, NoGang, Tonnage, Nett, Gross, " +
                "Delay) VALUES (@LKKNo, @HatchNo, @Type, @Shift, @NoGang, @Tonnage, @Nett, @Gross, @Delay)";
            SetLKKHatchHdrSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // SET rewrites both key columns as well. Moving hatch "H1" of LKKNo "L001" to "H2"
            // matches on the originals "H1" and "L001" and then stores "H2".
            updCmd.CommandText = "UPDATE LKK_Hatch_Hdr SET LKKNo = @LKKNo, HatchNo = @HatchNo, Type = @Type, Shift = @Shift, " +
                "NoGang = @NoGang, Tonnage = @Tonnage, Nett = @Nett, Gross = @Gross, Delay = @Delay WHERE " +
                "(HatchNo = @Original_HatchNo) AND (LKKNo = @Original_LKKNo)";
            SetLKKHatchHdrSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            delCmd.CommandText = "DELETE FROM LKK_Hatch_Hdr WHERE (HatchNo = @Original_HatchNo) AND (LKKNo = @Original_LKKNo)";
            SetLKKHatchHdrSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Same pattern as the LKK_Hdr helper. It clears the shared command's parameters first,
        /// binds every column by its DataRow name, and then adds one Original-version parameter per
        /// key column used in the WHERE clause.
        /// </summary>
        private void SetLKKHatchHdrSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@LKKNo", SqlDbType.NVarChar, 15, "LKKNo"));
            cmd.Parameters.Add(new SqlParameter("@HatchNo", SqlDbType.NVarChar, 15, "HatchNo"));
            cmd.Parameters.Add(new SqlParameter("@Type", SqlDbType.NVarChar, 10, "Type"));
            cmd.Parameters.Add(new SqlParameter("@Shift", SqlDbType.NVarChar, 5, "Shift"));
            // NoGang is the only integer column in this table. Tonnage, Nett, Gross and Delay are
            // all bound as Float.
            cmd.Parameters.Add(new SqlParameter("@NoGang", SqlDbType.Int, 4, "NoGang"));
            cmd.Parameters.Add(new SqlParameter("@Tonnage", SqlDbType.Float, 8, "Tonnage"));
            cmd.Parameters.Add(new SqlParameter("@Nett", SqlDbType.Float, 8, "Nett"));
            cmd.Parameters.Add(new SqlParameter("@Gross", SqlDbType.Float, 8, "Gross"));
            cmd.Parameters.Add(new SqlParameter("@Delay", SqlDbType.Float, 8, "Delay"));
            // The two Original parameters read HatchNo and LKKNo as they were before the edit.
            // Their order in the collection has no effect, because SqlClient binds parameters by
            // name.
            cmd.Parameters.Add(new SqlParameter("@Original_HatchNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "HatchNo", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_LKKNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "LKKNo", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Prepares the LKK_Hatch_Time commands. A row is keyed on three columns, LKKNo, Petak and
        /// Time, and UPDATE and DELETE match all three original values. SET rewrites every column,
        /// so any part of that key can be changed by an update.
        /// </summary>
        public void SetLKKHatchTimeSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO LKK_Hatch_Time(LKKNo, Petak, Time, Shift) VALUES (@LKKNo, @Petak, @Time, @Shift)";
            SetLKKHatchTimeSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            updCmd.CommandText = "UPDATE LKK_Hatch_Time SET LKKNo = @LKKNo, Petak = @Petak, Time = @Time, Shift = @Shift WHERE (LKKNo = @Original_LKKNo) AND (Petak = @Original_Petak) AND (Time = @Original_Time)";
            SetLKKHatchTimeSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            delCmd.CommandText = "DELETE FROM LKK_Hatch_Time WHERE (LKKNo = @Original_LKKNo) AND (Petak = @Original_Petak) AND (Time = @Original_Time)";
            SetLKKHatchTimeSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the four LKK_Hatch_Time columns and then the three Original-version key parameters
        /// that the UPDATE and DELETE WHERE clauses need.
        /// </summary>
        private void SetLKKHatchTimeSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@LKKNo", SqlDbType.NVarChar, 15, "LKKNo"));
            cmd.Parameters.Add(new SqlParameter("@Petak", SqlDbType.NVarChar, 15, "Petak"));
            // Time is sent as SmallDateTime with size 4. @Original_Time below uses the same type,
            // so the key comparison in the WHERE clause works on matching types.
            cmd.Parameters.Add(new SqlParameter("@Time", SqlDbType.SmallDateTime, 4, "Time"));
            cmd.Parameters.Add(new SqlParameter("@Shift", SqlDbType.NVarChar, 5, "Shift"));
            // @Original_LKKNo, @Original_Petak and @Original_Time together supply the three-part
            // key, each read from the row's Original version.
            cmd.Parameters.Add(new SqlParameter("@Original_LKKNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "LKKNo", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_Petak", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "Petak", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_Time", SqlDbType.SmallDateTime, 4, ParameterDirection.Input, false,
                0, 0, "Time", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Prepares the LKK_Hatch_Cargo commands. A cargo row is identified by four columns: Hatch,
        /// LKKNo, Time and TimeDesc. All four original values must match for UPDATE or DELETE to
        /// touch the row, while the non-key columns are only rewritten.
        /// </summary>
        public void SetLKKHatchCargoSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO LKK_Hatch_Cargo(LKKNo, Hatch, Time, TimeDesc, Shift, Cargo, Delaycode, Operation, ActivityCode) VALUES (@LKKNo, @Hatch, @Time, @TimeDesc, @Shift, @Cargo, @Delaycode, @Operation, @ActivityCode)";
            SetLKKHatchCargoSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            updCmd.CommandText = "UPDATE LKK_Hatch_Cargo SET LKKNo = @LKKNo, Hatch = @Hatch, Time = @Time, TimeDesc = @TimeDesc, Shift = @Shift, Cargo = @Cargo, Delaycode = @Delaycode, Operation = @Operation, ActivityCode = @ActivityCode WHERE (Hatch = @Original_Hatch) AND (LKKNo = @Original_LKKNo) AND (Time = @Original_Time) AND (TimeDesc = @Original_TimeDesc)";
            SetLKKHatchCargoSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            delCmd.CommandText = "DELETE FROM LKK_Hatch_Cargo WHERE (Hatch = @Original_Hatch) AND (LKKNo = @Original_LKKNo) AND (Time = @Original_Time) AND (TimeDesc = @Original_TimeDesc)";
            SetLKKHatchCargoSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        /// <summary>
        /// Binds the nine LKK_Hatch_Cargo columns and then the four Original-version parameters for
        /// the composite key. It clears first, for the same shared-command reason as the other
        /// helpers.
        /// </summary>
        private void SetLKKHatchCargoSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@LKKNo", SqlDbType.NVarChar, 15, "LKKNo"));
            cmd.Parameters.Add(new SqlParameter("@Hatch", SqlDbType.NVarChar, 15, "Hatch"));
            // Time is bound as SmallDateTime, while TimeDesc, which is also part of the key, is a
            // separate five-character text column.
            cmd.Parameters.Add(new SqlParameter("@Time", SqlDbType.SmallDateTime, 4, "Time"));
            cmd.Parameters.Add(new SqlParameter("@TimeDesc", SqlDbType.NVarChar, 5, "TimeDesc"));
            cmd.Parameters.Add(new SqlParameter("@Shift", SqlDbType.NVarChar, 5, "Shift"));
            cmd.Parameters.Add(new SqlParameter("@Cargo", SqlDbType.NVarChar, 35, "Cargo"));
            cmd.Parameters.Add(new SqlParameter("@Delaycode", SqlDbType.NVarChar, 20, "Delaycode"));
            cmd.Parameters.Add(new SqlParameter("@Operation", SqlDbType.NVarChar, 20, "Operation"));
            cmd.Parameters.Add(new SqlParameter("@ActivityCode", SqlDbType.NVarChar, 20, "ActivityCode"));
            // These four parameters read Hatch, LKKNo, Time and TimeDesc from the Original row
            // version, so editing any of those columns still finds the stored row.
            cmd.Parameters.Add(new SqlParameter("@Original_Hatch", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "Hatch", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_LKKNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "LKKNo", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_Time", SqlDbType.SmallDateTime, 4, ParameterDirection.Input, false,
                0, 0, "Time", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_TimeDesc", SqlDbType.NVarChar, 5, ParameterDirection.Input, false,
                0, 0, "TimeDesc", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Prepares the StvVesselBerth commands. UPDATE and DELETE match on vsl_id alone, so every
        /// stored row whose vsl_id equals the original value is affected, even rows that differ in
        /// VoyageCode or any other column.
        /// </summary>
        public void SetVesselBerthSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO StvVesselBerth(vsl_id, VoyageCode, brinenoVslID, scn_no, vsl_name, Stevedore, CargoLocation, berth_no, Date, sa, TallyClerk, GangType, CargoType, Operation, jentera, jenPetak, Equipment, noGang1, noGang2, noGang3, Remark) VALUES (@vsl_id, @VoyageCode, @brinenoVslID, @scn_no, @vsl_name, @Stevedore, @CargoLocation, @berth_no, @Date, @sa, @TallyClerk, @GangType, @CargoType, @Operation, @jentera, @jenPetak, @Equipment, @noGang1, @noGang2, @noGang3, @Remark)";
            SetVesselBerthSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            updCmd.CommandText = "UPDATE StvVesselBerth SET vsl_id = @vsl_id, VoyageCode = @VoyageCode, brinenoVslID = @brinenoVslID, scn_no = @scn_no, vsl_name = @vsl_name, Stevedore = @Stevedore, CargoLocation = @CargoLocation, berth_no = @berth_no, Date = @Date, sa = @sa, TallyClerk = @TallyClerk, GangType = @GangType, CargoType = @CargoType, Operation = @Operation, jentera = @jentera, jenPetak = @jenPetak, Equipment = @Equipment, noGang1 = @noGang1, noGang2 = @noGang2, noGang3 = @noGang3, Remark = @Remark WHERE (vsl_id = @Original_vsl_id)";
            SetVesselBerthSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            delCmd.CommandText = "DELETE FROM StvVesselBerth WHERE (vsl_id = @Original_vsl_id)";
            SetVesselBerthSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        private void SetVesselBerthSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@VoyageCode", SqlDbType.NVarChar, 10, "VoyageCode"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 10, "Stevedore"));
            cmd.Parameters.Add(new SqlParameter("@CargoLocation", SqlDbType.NVarChar, 50, "CargoLocation"));
            cmd.Parameters.Add(new SqlParameter("@berth_no", SqlDbType.NVarChar, 5, "berth_no"));
            cmd.Parameters.Add(new SqlParameter("@Date", SqlDbType.DateTime, 8, "Date"));
            cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 14, "sa"));
            cmd.Parameters.Add(new SqlParameter("@TallyClerk", SqlDbType.NVarChar, 14, "TallyClerk"));
            cmd.Parameters.Add(new SqlParameter("@GangType", SqlDbType.NVarChar, 10, "GangType"));
            cmd.Parameters.Add(new SqlParameter("@CargoType", SqlDbType.NVarChar, 10, "CargoType"));
            cmd.Parameters.Add(new SqlParameter("@Operation", SqlDbType.NVarChar, 10, "Operation"));
            cmd.Parameters.Add(new SqlParameter("@jentera", SqlDbType.NVarChar, 35, "jentera"));
            cmd.Parameters.Add(new SqlParameter("@jenPetak", SqlDbType.NVarChar, 35, "jenPetak"));
            cmd.Parameters.Add(new SqlParameter("@Equipment", SqlDbType.NVarChar, 50, "Equipment"));
            // The three gang counts are the only integer columns in this table, one per numbered
            // slot.
            cmd.Parameters.Add(new SqlParameter("@noGang1", SqlDbType.Int, 4, "noGang1"));
            cmd.Parameters.Add(new SqlParameter("@noGang2", SqlDbType.Int, 4, "noGang2"));
            cmd.Parameters.Add(new SqlParameter("@noGang3", SqlDbType.Int, 4, "noGang3"));
            cmd.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 250, "Remark"));
            // Reads vsl_id from the Original row version. If vsl_id is edited, the WHERE clause
            // still targets the value the row was loaded with.
            cmd.Parameters.Add(new SqlParameter("@Original_vsl_id", SqlDbType.NVarChar, 15, ParameterDirection.Input,
                false, 0, 0, "vsl_id", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Prepares the StvVesselDriver commands, keyed on WorkID alone. The three shift groups are
        /// listed in the order 2, 3, 1 in both the column list and the VALUES list. Only that
        /// positional pairing has to stay aligned, since parameters themselves bind by name.
        /// </summary>
        public void SetVesselDriverSqlCommand()
        {
            insCmd.CommandText = "INSERT INTO StvVesselDriver(vsl_id, voyagecode, brinenoVslID, scn_no, vsl_name, Stevedore, DateGang, WorkID, Category, DateShift2, Machine2, WorkPlace2, WorkTime2, DateShift3, Machine3, WorkPlace3, WorkTime3, DateShift1, Machine1, WorkPlace1, WorkTime1, GangID, COUNTER) VALUES (@vsl_id, @voyagecode, @brinenoVslID, @scn_no, @vsl_name, @Stevedore, @DateGang, @WorkID, @Category, @DateShift2, @Machine2, @WorkPlace2, @WorkTime2, @DateShift3, @Machine3, @WorkPlace3, @WorkTime3, @DateShift1, @Machine1, @WorkPlace1, @WorkTime1, @GangID, @COUNTER)";
            SetVesselDriverSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            updCmd.CommandText = "UPDATE StvVesselDriver SET vsl_id = @vsl_id, voyagecode = @voyagecode, brinenoVslID = @brinenoVslID, scn_no = @scn_no, vsl_name = @vsl_name, Stevedore = @Stevedore, DateGang = @DateGang, WorkID = @WorkID, Category = @Category, DateShift2 = @DateShift2, Machine2 = @Machine2, WorkPlace2 = @WorkPlace2, WorkTime2 = @WorkTime2, DateShift3 = @DateShift3, Machine3 = @Machine3, WorkPlace3 = @WorkPlace3, WorkTime3 = @WorkTime3, DateShift1 = @DateShift1, Machine1 = @Machine1, WorkPlace1 = @WorkPlace1, WorkTime1 = @WorkTime1, GangID = @GangID, COUNTER = @COUNTER WHERE (WorkID = @Original_WorkID)";
            SetVesselDriverSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            delCmd.CommandText = "DELETE FROM StvVesselDriver WHERE (WorkID = @Original_WorkID)";
            SetVesselDriverSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }
        private void SetVesselDriverSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@voyagecode", SqlDbType.NVarChar, 10, "voyagecode"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 10, "Stevedore"));
            cmd.Parameters.Add(new SqlParameter("@DateGang", SqlDbType.DateTime, 8, "DateGang"));
            cmd.Parameters.Add(new SqlParameter("@WorkID", SqlDbType.NVarChar, 15, "WorkID"));
            cmd.Parameters.Add(new SqlParameter("@Category", SqlDbType.NVarChar, 2, "Category"));
            cmd.Parameters.Add(new SqlParameter("@DateShift2", SqlDbType.DateTime, 8, "DateShift2"));
            cmd.Parameters.Add(new SqlParameter("@Machine2", SqlDbType.NVarChar, 10, "Machine2"));
            cmd.Parameters.Add(new SqlParameter("@WorkPlace2", SqlDbType.NVarChar, 35, "WorkPlace2"));
            cmd.Parameters.Add(new SqlParameter("@WorkTime2", SqlDbType.NVarChar, 5, "WorkTime2"));
            cmd.Parameters.Add(new SqlParameter("@DateShift3", SqlDbType.DateTime, 8, "DateShift3"));
            cmd.Parameters.Add(new SqlParameter("@Machine3", SqlDbType.NVarChar, 10, "Machine3"));
            cmd.Parameters.Add(new SqlParameter("@WorkPlace3", SqlDbType.NVarChar, 35, "WorkPlace3"));
            cmd.Parameters.Add(new SqlParameter("@WorkTime3", SqlDbType.NVarChar, 5, "WorkTime3"));
            cmd.Parameters.Add(new SqlParameter("@DateShift1", SqlDbType.DateTime, 8, "DateShift1"));
            cmd.Parameters.Add(new SqlParameter("@Machine1", SqlDbType.NVarChar, 10, "Machine1"));
            cmd.Parameters.Add(new SqlParameter("@WorkPlace1", SqlDbType.NVarChar, 35, "WorkPlace1"));
            cmd.Parameters.Add(new SqlParameter("@WorkTime1", SqlDbType.NVarChar, 5, "WorkTime1"));
            // GangID and COUNTER are written like ordinary columns on both insert and update, so
            // the row supplies their values.
            cmd.Parameters.Add(new SqlParameter("@GangID", SqlDbType.Int, 4, "GangID"));
            cmd.Parameters.Add(new SqlParameter("@COUNTER", SqlDbType.Int, 4, "COUNTER"));
            // WorkID's Original version drives the WHERE clause for UPDATE and DELETE.
            cmd.Parameters.Add(new SqlParameter("@Original_WorkID", SqlDbType.NVarChar, 15, ParameterDirection.Input, false,
                0, 0, "WorkID", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Configures the StvVesselBerth commands and then calls UpdateTable with the given table
        /// name, ad and dsVessel. The setup has to come first, because another setup may have left
        /// the shared commands pointing at a different table. The method returns true only when
        /// UpdateTable reports success.
        /// </summary>
        public bool UpdateDBVesselBerth(string TBName)
        {
            // rs starts false and is set to true only on the success branch. Both failure paths
            // therefore return false without further checks.
            bool rs = false;
            try
            {
                SetVesselBerthSqlCommand();
                // When UpdateTable reports failure, GetErrorMsg is copied into SetErrorMsg, so the
                // caller can read why the save failed.
                if (UpdateTable(TBName, ref ad, ref dsVessel))
                    rs = true;
                else
                    SetErrorMsg = GetErrorMsg;
            }
            catch (Exception ex)
            {
                // Any exception from the setup or from UpdateTable is caught here. Its message is
                // stored with the prefix "UpdateDBase - ", and false is returned instead of the
                // exception propagating.
                SetErrorMsg = "UpdateDBase - " + ex.Message;
            }
            return rs;
        }
        /// <summary>
        /// Same sequence as UpdateDBVesselBerth, but it configures the StvVesselDriver commands and
        /// passes dsUser rather than dsVessel to UpdateTable.
        /// </summary>
        public bool UpdateDBVesselDriver(string TBName)
        {
            bool rs = false;
            try
            {
                SetVesselDriverSqlCommand();
                // A false result from UpdateTable copies GetErrorMsg into SetErrorMsg. Exceptions
                // take the catch path below, which uses the same "UpdateDBase - " prefix.
                if (UpdateTable(TBName, ref ad, ref dsUser))
                    rs = true;
                else
                    SetErrorMsg = GetErrorMsg;
            }
            catch (Exception ex)
            {
                SetErrorMsg = "UpdateDBase - " + ex.Message;
            }
            return rs;
        }
    }
}
