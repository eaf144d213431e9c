/*
 * Builds four SqlDataAdapter objects that copy rows between in-memory tables and the SQL Server
 * tables LKK_Hdr, LKK_Hatch_Hdr, LKK_Hatch_Time and LKK_Hatch_Cargo. Each Set method creates its
 * adapter and maps the source table named "Table" onto the matching table name. It then writes
 * parameterized INSERT, UPDATE and DELETE commands whose parameters read their values from row
 * columns. The update and delete commands find their target row through parameters bound to the
 * row's original version, so key edits made in memory still reach the stored row. The insert,
 * update and delete commands take their connection from the inherited GetConnection member at the
 * moment the Set method runs. A caller must run the matching Set method before reading an adapter
 * field, because the fields stay null until then.
 */
using System;
using System.Collections.Generic;
using SolvoRio.MSSqlConnect;
using System.Data.SqlClient;


namespace SolvoRio.SyriTia.SqlClass
{
    /// <summary>
    /// Exposes the adapters as public fields, so callers can hand them straight to Fill or Update.
    /// GetConnection comes from SqlBaseLib and is read once per command while each Set method runs.
    /// </summary>
    public class LKKItem : SqlBaseLib
    {
        /// <summary>
        /// These two fields stay null until SetLKKHdr or SetLKKHatch runs. Calling a Set method
        /// again replaces the earlier adapter object along with its commands and parameters.
        /// </summary>
        public SqlDataAdapter adLKKHdr, adLKKHatch;
        /// <summary>
        /// Like the fields above, these stay null until SetLKKHatchTime or SetLKKHatchCargo runs,
        /// and a second call swaps in a freshly built adapter.
        /// </summary>
        public SqlDataAdapter adLKKHatchTime, adLKKHatchCargo;

        /// <summary>
        /// Builds nothing, so every adapter field is still null right after construction.
        /// </summary>
        public LKKItem()
        {

        }

        /// <summary>
        /// Prepares adLKKHdr for the header table, which is keyed by LKKNo alone. Update and delete
        /// locate a row only by its original LKKNo, so two stored rows sharing one LKKNo would both
        /// be hit.
        /// </summary>
        public void SetLKKHdr()
        {
            //Adapter
            this.adLKKHdr = new System.Data.SqlClient.SqlDataAdapter();
            // All four command objects are created before any property is set, so the later steps
            // can assign text, connection and parameters without null checks.
            this.adLKKHdr.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHdr.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHdr.SelectCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHdr.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // adLKKHdr
            this.adLKKHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "LKK_Hdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("LKKNo", "LKKNo"),
                        new System.Data.Common.DataColumnMapping("Date", "Date"),
                        new System.Data.Common.DataColumnMapping("SCNno", "SCNno"),
                        new System.Data.Common.DataColumnMapping("VesselID", "VesselID"),
                        new System.Data.Common.DataColumnMapping("VesselName", "VesselName"),
                        new System.Data.Common.DataColumnMapping("VoyageCode", "VoyageCode"),
                        new System.Data.Common.DataColumnMapping("Berthed", "Berthed"),
                        new System.Data.Common.DataColumnMapping("Sailed", "Sailed"),
                        new System.Data.Common.DataColumnMapping("TallyClerk", "TallyClerk"),
                        new System.Data.Common.DataColumnMapping("TallyCo", "TallyCo"),
                        new System.Data.Common.DataColumnMapping("Agent", "Agent"),
                        new System.Data.Common.DataColumnMapping("Stevedore", "Stevedore"),
                        new System.Data.Common.DataColumnMapping("TurnNo", "TurnNo"),
                        new System.Data.Common.DataColumnMapping("StartWork", "StartWork"),
                        new System.Data.Common.DataColumnMapping("EndWork", "EndWork"),
                        new System.Data.Common.DataColumnMapping("Equipment", "Equipment")})});
            // adLKKHdr
            this.adLKKHdr.InsertCommand.CommandText = "INSERT INTO [LKK_Hdr] ([LKKNo], [Date], [SCNno], [VesselID], [VesselName], [VoyageC" +
                "ode], [Berthed], [Sailed], [TallyClerk], [TallyCo], [Agent], [Stevedore], [TurnN" +
                "o], [StartWork], [EndWork], [Equipment]) VALUES (@LKKNo, @Date, @SCNno, @VesselID" +
                ", @VesselName, @VoyageCode, @Berthed, @Sailed, @TallyClerk, @TallyCo, @Agent, @St" +
                "evedore, @TurnNo, @StartWork, @EndWork, @Equipment)";
            // Reads GetConnection now. Whatever connection it returns at this point is the one the
            // insert runs on when the adapter later calls Update.
            this.adLKKHdr.InsertCommand.Connection = this.GetConnection;
            // Each insert parameter binds to a source column and uses the row's current version by
            // default, so an added row sends the values it holds now. For NVarChar parameters the
            // size caps the text sent. An 11-character LKKNo, for example, would go out cut to its
            // first 10 characters.
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            // Date, Berthed, Sailed, StartWork and EndWork all travel as DateTime values. Size 8
            // matches the storage size of a SQL datetime.
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Date", System.Data.SqlDbType.DateTime, 8, "Date"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SCNno", System.Data.SqlDbType.NVarChar, 10, "SCNno"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VesselID", System.Data.SqlDbType.NVarChar, 10, "VesselID"));
            // VesselName allows 50 characters, while the ID and code fields beside it allow 10.
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VesselName", System.Data.SqlDbType.NVarChar, 50, "VesselName"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VoyageCode", System.Data.SqlDbType.NVarChar, 10, "VoyageCode"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Berthed", System.Data.SqlDbType.DateTime, 8, "Berthed"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sailed", System.Data.SqlDbType.DateTime, 8, "Sailed"));
            // TallyClerk and Agent allow 35 characters, and TallyCo and Equipment allow 50. Any
            // longer value is shortened to these sizes.
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TallyClerk", System.Data.SqlDbType.NVarChar, 35, "TallyClerk"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TallyCo", System.Data.SqlDbType.NVarChar, 50, "TallyCo"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Agent", System.Data.SqlDbType.NVarChar, 35, "Agent"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Stevedore", System.Data.SqlDbType.NVarChar, 10, "Stevedore"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TurnNo", System.Data.SqlDbType.NVarChar, 10, "TurnNo"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartWork", System.Data.SqlDbType.DateTime, 8, "StartWork"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndWork", System.Data.SqlDbType.DateTime, 8, "EndWork"));
            this.adLKKHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Equipment", System.Data.SqlDbType.NVarChar, 50, "Equipment"));
            // adLKKHdr
            this.adLKKHdr.UpdateCommand.CommandText = "UPDATE [LKK_Hdr] SET [LKKNo] = @LKKNo, [Date] = @Date, [SCNno] = @SCNno, [VesselID" +
                "] = @VesselID, [VesselName] = @VesselName, [VoyageCode] = @VoyageCode, [Berthed]" +
                " = @Berthed, [Sailed] = @Sailed, [TallyClerk] = @TallyClerk, [TallyCo] = @TallyC" +
                "o, [Agent] = @Agent, [Stevedore] = @Stevedore, [TurnNo] = @TurnNo, [StartWork] =" +
                " @StartWork, [EndWork] = @EndWork, [Equipment] = @Equipment WHERE ([LKKNo] = @Original" +
                "_LKKNo)";
            // The update command shares the same GetConnection value read at setup time.
            this.adLKKHdr.UpdateCommand.Connection = this.GetConnection;
            // The SET parameters take the current row values, LKKNo among them. A row whose LKKNo
            // was edited in memory therefore writes its new number into the stored row.
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Date", System.Data.SqlDbType.DateTime, 8, "Date"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SCNno", System.Data.SqlDbType.NVarChar, 10, "SCNno"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VesselID", System.Data.SqlDbType.NVarChar, 10, "VesselID"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VesselName", System.Data.SqlDbType.NVarChar, 50, "VesselName"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VoyageCode", System.Data.SqlDbType.NVarChar, 10, "VoyageCode"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Berthed", System.Data.SqlDbType.DateTime, 8, "Berthed"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sailed", System.Data.SqlDbType.DateTime, 8, "Sailed"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TallyClerk", System.Data.SqlDbType.NVarChar, 35, "TallyClerk"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TallyCo", System.Data.SqlDbType.NVarChar, 50, "TallyCo"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Agent", System.Data.SqlDbType.NVarChar, 35, "Agent"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Stevedore", System.Data.SqlDbType.NVarChar, 10, "Stevedore"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TurnNo", System.Data.SqlDbType.NVarChar, 10, "TurnNo"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartWork", System.Data.SqlDbType.DateTime, 8, "StartWork"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndWork", System.Data.SqlDbType.DateTime, 8, "EndWork"));
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Equipment", System.Data.SqlDbType.NVarChar, 50, "Equipment"));
            // This parameter reads the original version of LKKNo, which is the value loaded from
            // the database. If a row was filled as "A1" and edited to "A2", the update runs SET
            // LKKNo = 'A2' WHERE LKKNo = 'A1'. If no row matches because another user already
            // changed or removed it, DataAdapter.Update reports a concurrency error.
            this.adLKKHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));
            // adLKKHdr
            this.adLKKHdr.DeleteCommand.CommandText = "DELETE FROM [LKK_Hdr] WHERE ([LKKNo] = @Original_LKKNo)";
            // The delete command shares the same connection read during setup.
            this.adLKKHdr.DeleteCommand.Connection = this.GetConnection;
            // A deleted DataRow no longer has a current version, so the key must come from the
            // original version. A delete that affects zero rows raises the same concurrency error
            // as a failed update.
            this.adLKKHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));

        }

        /// <summary>
        /// Prepares adLKKHatch for LKK_Hatch_Hdr. Rows there are identified by the pair of LKKNo
        /// and HatchNo, so one LKK number can hold many hatch rows with different HatchNo values.
        /// </summary>
        public void SetLKKHatch()
        {
            //Adapter
            this.adLKKHatch = new System.Data.SqlClient.SqlDataAdapter();
            this.adLKKHatch.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatch.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatch.SelectCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatch.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // adLKKHatch
            this.adLKKHatch.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "LKK_Hatch_Hdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("LKKNo", "LKKNo"),
                        new System.Data.Common.DataColumnMapping("HatchNo", "HatchNo"),
                        new System.Data.Common.DataColumnMapping("NoGang", "NoGang"),
                        new System.Data.Common.DataColumnMapping("Tonnage", "Tonnage"),
                        new System.Data.Common.DataColumnMapping("Nett", "Nett"),
                        new System.Data.Common.DataColumnMapping("Gross", "Gross"),
                        new System.Data.Common.DataColumnMapping("Delay", "Delay")})});
            // adLKKHatch
            this.adLKKHatch.InsertCommand.CommandText = "INSERT INTO [LKK_Hatch_Hdr] ([LKKNo], [HatchNo], [NoGang], [Tonnage], [Nett], [G" +
                "ross], [Delay]) VALUES (@LKKNo, @HatchNo, @NoGang, @Tonnage, @Nett, @Gross, @Dela" +
                "y)";
            // Insert runs on the connection GetConnection returns at this point in setup.
            this.adLKKHatch.InsertCommand.Connection = this.GetConnection;
            // All seven hatch parameters read the current row version and are sent as NVarChar of
            // up to 10 characters.
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HatchNo", System.Data.SqlDbType.NVarChar, 10, "HatchNo"));
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NoGang", System.Data.SqlDbType.NVarChar, 10, "NoGang"));
            // Tonnage, Nett, Gross and Delay are passed as text, not as numbers. A value like
            // 12345.678 fits in 10 characters, but a longer one is cut at 10.
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tonnage", System.Data.SqlDbType.NVarChar, 10, "Tonnage"));
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nett", System.Data.SqlDbType.NVarChar, 10, "Nett"));
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Gross", System.Data.SqlDbType.NVarChar, 10, "Gross"));
            this.adLKKHatch.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Delay", System.Data.SqlDbType.NVarChar, 10, "Delay"));
            // adLKKHatch
            this.adLKKHatch.UpdateCommand.CommandText = "UPDATE [LKK_Hatch_Hdr] SET [LKKNo] = @LKKNo, [HatchNo] = @HatchNo, [NoGang] = @N" +
                "oGang, [Tonnage] = @Tonnage, [Nett] = @Nett, [Gross] = @Gross, [Delay] = @Delay " +
                "WHERE ([HatchNo] = @Original_HatchNo) AND ([LKKNo] = @Original_LKKNo)";
            // The WHERE clause needs both original HatchNo and original LKKNo, while SET rewrites
            // every column, both keys included.
            this.adLKKHatch.UpdateCommand.Connection = this.GetConnection;
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HatchNo", System.Data.SqlDbType.NVarChar, 10, "HatchNo"));
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NoGang", System.Data.SqlDbType.NVarChar, 10, "NoGang"));
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tonnage", System.Data.SqlDbType.NVarChar, 10, "Tonnage"));
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nett", System.Data.SqlDbType.NVarChar, 10, "Nett"));
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Gross", System.Data.SqlDbType.NVarChar, 10, "Gross"));
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Delay", System.Data.SqlDbType.NVarChar, 10, "Delay"));
            // Both key parameters read the original version. Moving a hatch from HatchNo "1" to
            // "2" in memory therefore updates the stored row that still holds "1".
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_HatchNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "HatchNo", System.Data.DataRowVersion.Original, null));
            // The parameters appear in the order @Original_HatchNo, then @Original_LKKNo, the same
            // order as in the command text.
            this.adLKKHatch.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));
            // adLKKHatch
            this.adLKKHatch.DeleteCommand.CommandText = "DELETE FROM [LKK_Hatch_Hdr] WHERE ([HatchNo] = @Original_HatchNo) AND ([LKKNo] = @Original_" +
                "LKKNo)";
            // Delete runs on the connection read during this setup.
            this.adLKKHatch.DeleteCommand.Connection = this.GetConnection;
            // A delete matches one hatch row only when both original key values agree. A zero-row
            // result makes Update raise a concurrency error.
            this.adLKKHatch.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_HatchNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "HatchNo", System.Data.DataRowVersion.Original, null));
            this.adLKKHatch.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));


        }

        /// <summary>
        /// Prepares adLKKHatchTime for LKK_Hatch_Time, whose three columns LKKNo, Petak and Time
        /// all serve together as the row identity.
        /// </summary>
        public void SetLKKHatchTime()
        {
            //Adapter
            this.adLKKHatchTime = new System.Data.SqlClient.SqlDataAdapter();
            this.adLKKHatchTime.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatchTime.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatchTime.SelectCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatchTime.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // adLKKHatchTime
            this.adLKKHatchTime.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "LKK_Hatch_Time", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("LKKNo", "LKKNo"),
                        new System.Data.Common.DataColumnMapping("Petak", "Petak"),
                        new System.Data.Common.DataColumnMapping("Time", "Time")})});
            // adLKKHatchTime
            this.adLKKHatchTime.InsertCommand.CommandText = "INSERT INTO [LKK_Hatch_Time] ([LKKNo], [Petak], [Time]) VALUES (@LKKNo, @Petak, @" +
                "Time)";
            // Insert uses the connection returned by GetConnection at this moment.
            this.adLKKHatchTime.InsertCommand.Connection = this.GetConnection;
            this.adLKKHatchTime.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHatchTime.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Petak", System.Data.SqlDbType.NVarChar, 10, "Petak"));
            // Time allows only 5 characters. A value such as "08:30" fits exactly, while
            // "08:30:00" would be cut to "08:30".
            this.adLKKHatchTime.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Time", System.Data.SqlDbType.NVarChar, 5, "Time"));
            // adLKKHatchTime
            this.adLKKHatchTime.UpdateCommand.CommandText = "UPDATE [LKK_Hatch_Time] SET [LKKNo] = @LKKNo, [Petak] = @Petak, [Time] = @Time W" +
                "HERE ([LKKNo] = @Original_LKKNo) AND ([Petak] = @Original_Petak) AND ([Time] = @Original_Time)";
            // Update runs on the same setup-time connection.
            this.adLKKHatchTime.UpdateCommand.Connection = this.GetConnection;
            // Because the WHERE clause uses every column, any edit changes part of the identity. A
            // row loaded as ("L1","P1","08:00") and edited to ("L1","P1","09:00") sets Time =
            // '09:00' WHERE the original three values match.
            this.adLKKHatchTime.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHatchTime.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Petak", System.Data.SqlDbType.NVarChar, 10, "Petak"));
            this.adLKKHatchTime.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Time", System.Data.SqlDbType.NVarChar, 5, "Time"));
            // The original-version parameters follow the WHERE clause order of LKKNo, Petak, Time.
            this.adLKKHatchTime.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchTime.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Petak", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Petak", System.Data.DataRowVersion.Original, null));
            // Original_Time keeps the same 5-character size as Time, so a stored value compares
            // against a key cut the same way.
            this.adLKKHatchTime.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Time", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Time", System.Data.DataRowVersion.Original, null));
            // adLKKHatchTime
            this.adLKKHatchTime.DeleteCommand.CommandText = "DELETE FROM [LKK_Hatch_Time] WHERE ([LKKNo] = @Original_LKKNo) AND ([Petak] = @Original_Peta" +
                "k) AND ([Time] = @Original_Time)";
            // Delete shares the connection read during setup.
            this.adLKKHatchTime.DeleteCommand.Connection = this.GetConnection;
            // All three original values must match a stored row for the delete to count. If two
            // stored rows hold identical values, both are removed by one delete.
            this.adLKKHatchTime.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchTime.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Petak", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Petak", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchTime.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Time", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Time", System.Data.DataRowVersion.Original, null));

        }

        /// <summary>
        /// Prepares adLKKHatchCargo for LKK_Hatch_Cargo, where a row is located by Hatch, LKKNo,
        /// Time and TimeDesc together. Cargo, Delaycode, Operation and ActivityCode are written but
        /// never used to find the row.
        /// </summary>
        public void SetLKKHatchCargo()
        {
            //Adapter
            this.adLKKHatchCargo = new System.Data.SqlClient.SqlDataAdapter();
            this.adLKKHatchCargo.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatchCargo.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatchCargo.SelectCommand = new System.Data.SqlClient.SqlCommand();
            this.adLKKHatchCargo.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // adLKKHatchCargo
            this.adLKKHatchCargo.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "LKK_Hatch_Cargo", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("LKKNo", "LKKNo"),
                        new System.Data.Common.DataColumnMapping("Hatch", "Hatch"),
                        new System.Data.Common.DataColumnMapping("Time", "Time"),
                        new System.Data.Common.DataColumnMapping("TimeDesc", "TimeDesc"),
                        new System.Data.Common.DataColumnMapping("Cargo", "Cargo"),
                        new System.Data.Common.DataColumnMapping("Operation", "Operation"),
                        new System.Data.Common.DataColumnMapping("ActivityCode", "ActivityCode")})});
            // adLKKHatchCargo
            this.adLKKHatchCargo.InsertCommand.CommandText = "INSERT INTO [LKK_Hatch_Cargo] ([LKKNo], [Hatch], [Time], [TimeDesc], [Cargo], [Del" +
                "aycode], [Operation], [ActivityCode]) VALUES (@LKKNo, @Hatch, @Time, @TimeDesc, @" +
                "Cargo, @Delaycode, @Operation, @ActivityCode)";
            // Insert runs on the connection GetConnection returns during this call.
            this.adLKKHatchCargo.InsertCommand.Connection = this.GetConnection;
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Hatch", System.Data.SqlDbType.NVarChar, 10, "Hatch"));
            // Time and TimeDesc each allow 5 characters, the same size as Time in LKK_Hatch_Time.
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Time", System.Data.SqlDbType.NVarChar, 5, "Time"));
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TimeDesc", System.Data.SqlDbType.NVarChar, 5, "TimeDesc"));
            // Cargo allows 35 characters.
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cargo", System.Data.SqlDbType.NVarChar, 35, "Cargo"));
            // Delaycode is written from the row column named Delaycode, up to 20 characters, like
            // Operation and ActivityCode below.
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Delaycode", System.Data.SqlDbType.NVarChar, 20, "Delaycode"));
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operation", System.Data.SqlDbType.NVarChar, 20, "Operation"));
            this.adLKKHatchCargo.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ActivityCode", System.Data.SqlDbType.NVarChar, 20, "ActivityCode"));
            // adLKKHatchCargo
            this.adLKKHatchCargo.UpdateCommand.CommandText = "UPDATE [LKK_Hatch_Cargo] SET [LKKNo] = @LKKNo, [Hatch] = @Hatch, [Time] = @Time," +
                " [TimeDesc] = @TimeDesc, [Cargo] = @Cargo, [Delaycode] = @Delaycode, [Operation]" +
                " = @Operation, [ActivityCode] = @ActivityCode WHERE ([Hatch] = @Original_Hatch) AND (" +
                "[LKKNo] = @Original_LKKNo) AND ([Time] = @Original_Time) AND ([TimeDesc] = @Original_TimeDesc)";
            // Update uses the setup-time connection. Its WHERE clause ignores Cargo, Delaycode,
            // Operation and ActivityCode, so an edit to those alone still finds the row through
            // its unchanged original key values.
            this.adLKKHatchCargo.UpdateCommand.Connection = this.GetConnection;
            // The SET parameters read current values for all eight columns, so the four key
            // columns can be changed as well.
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LKKNo", System.Data.SqlDbType.NVarChar, 10, "LKKNo"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Hatch", System.Data.SqlDbType.NVarChar, 10, "Hatch"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Time", System.Data.SqlDbType.NVarChar, 5, "Time"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TimeDesc", System.Data.SqlDbType.NVarChar, 5, "TimeDesc"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cargo", System.Data.SqlDbType.NVarChar, 35, "Cargo"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Delaycode", System.Data.SqlDbType.NVarChar, 20, "Delaycode"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operation", System.Data.SqlDbType.NVarChar, 20, "Operation"));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ActivityCode", System.Data.SqlDbType.NVarChar, 20, "ActivityCode"));
            // The four original-version parameters appear in WHERE clause order: Hatch, LKKNo,
            // Time, TimeDesc.
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Hatch", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Hatch", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Time", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Time", System.Data.DataRowVersion.Original, null));
            // Original_TimeDesc reads the TimeDesc value as it was loaded. A row whose TimeDesc
            // was edited in memory is still found by its old value.
            this.adLKKHatchCargo.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_TimeDesc", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "TimeDesc", System.Data.DataRowVersion.Original, null));

            // adLKKHatchCargo
            this.adLKKHatchCargo.DeleteCommand.CommandText = "DELETE FROM [LKK_Hatch_Cargo] WHERE ([Hatch] = @Original_Hatch) AND ([LKKNo] = @Original_LK" +
                "KNo) AND ([Time] = @Original_Time) AND ([TimeDesc] = @Original_TimeDesc)";
            // Delete shares the connection read during setup.
            this.adLKKHatchCargo.DeleteCommand.Connection = this.GetConnection;
            // A delete removes only the cargo row whose four original key values all match. When
            // none match, DataAdapter.Update raises a concurrency error for that row.
            this.adLKKHatchCargo.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Hatch", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Hatch", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchCargo.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LKKNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LKKNo", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchCargo.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Time", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Time", System.Data.DataRowVersion.Original, null));
            this.adLKKHatchCargo.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_TimeDesc", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "TimeDesc", System.Data.DataRowVersion.Original, null));

        }



    }
}
