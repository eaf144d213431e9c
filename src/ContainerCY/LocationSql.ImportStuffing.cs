/*
 * Sends container yard changes to SQL Server stored procedures: import booking details, container
 * activity history, stuffing records (start, finish, edit, delete) and shifting. Each public
 * method builds a new SqlCommand and passes it to a private helper, which declares typed, sized
 * parameters and then fills them from the arguments. The method then names the procedure, attaches
 * the shared connection from GetConnection and runs ExecuteNonQuery. Success is returned as a bool
 * that is true only when the procedure reports more than zero affected rows. A database exception
 * is not rethrown; its message goes to SetErrorMsg.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using SolvoRio.MSSqlConnect;
namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SqlBaseLib
    {
        #region SKI
        /// <summary>
        /// Writes one container's import booking details through brineno_UpdateSKI. It returns true
        /// when at least one row was reported changed, and false when none were or when execution
        /// threw. Callers must read the error message set on the base class to tell those two false
        /// cases apart.
        /// </summary>
        public bool UpdateImportBooking(string vesselID, string brinenoVslID, string shipAgent, string containerno, string contStatus,
            string contAgent, string importer, double tonnage, bool transhipment, bool restow, bool custom, string dgclass, string imo, string unno, double temperature)
        {
            SqlCommand myCommand = new SqlCommand();
            // Parameters are attached before the command type and text are set. The order does not
            // matter to SqlCommand, but the helper must run before ExecuteNonQuery or the
            // procedure receives no arguments.
            SetSKIParameter(ref myCommand, vesselID, brinenoVslID, shipAgent, containerno, contStatus, contAgent, importer, tonnage,
                 transhipment, restow, custom, dgclass, imo, unno, temperature);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "brineno_UpdateSKI";
            // ExecuteNonQuery requires an open connection. The connection state is whatever
            // GetConnection hands back, and this method neither opens nor closes it.
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                // For a stored procedure, ExecuteNonQuery returns the count of rows touched by its
                // statements. If the procedure switches row counting off, the count comes back as
                // -1.
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Only failures during execution land here, such as a missing procedure, a type
                // mismatch or an out-of-range date. Exceptions thrown while building parameters or
                // getting the connection propagate to the caller.
                SetErrorMsg = e.Message;
            }

            // Worked cases: a procedure that updates two rows gives af = 2 and returns true. No
            // matching row gives 0 and returns false. An exception leaves af at its initial 0 and
            // returns false. A reported -1 also returns false.
            return af > 0;
        }
        /// <summary>
        /// Declares the fifteen parameters expected by brineno_UpdateSKI, then assigns each
        /// argument to the one of the same meaning. The command is passed by ref, but only its
        /// Parameters collection is changed. Calling this twice on one command would add duplicate
        /// names.
        /// </summary>
        private void SetSKIParameter(ref SqlCommand cmd, string vesselID, string brinenoVslID, string shipAgent,
                string containerno, string contStatus, string contAgent, string importer, double tonnage, bool transhipment,
                bool restow, bool custom, string dgclass, string imo, string unno, double temperature)
        {
            // The third constructor argument is the size in characters for NVarChar. An input
            // string longer than this is cut to that length when sent, so a 12-character vessel ID
            // would arrive as its first 10 characters. The last argument is a source column name,
            // which is used only when a DataAdapter maps rows; here values are assigned directly.
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 10, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", System.Data.SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
            // Seventeen characters is the widest container number this procedure receives. A
            // longer value is truncated on send rather than rejected.
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
            cmd.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
            // Float maps to a .NET double. The size of 8 is the byte width and does not limit
            // precision.
            cmd.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            // Bit receives the C# bool as 1 for true and 0 for false.
            cmd.Parameters.Add(new SqlParameter("@transhipment", System.Data.SqlDbType.Bit, 1, "transhipment"));
            cmd.Parameters.Add(new SqlParameter("@restow", System.Data.SqlDbType.Bit, 1, "restow"));
            cmd.Parameters.Add(new SqlParameter("@custom", System.Data.SqlDbType.Bit, 1, "custom"));
            cmd.Parameters.Add(new SqlParameter("@dgclass", System.Data.SqlDbType.NVarChar, 2, "dgclass"));
            cmd.Parameters.Add(new SqlParameter("@imo", System.Data.SqlDbType.NVarChar, 20, "imo"));
            cmd.Parameters.Add(new SqlParameter("@unno", System.Data.SqlDbType.NVarChar, 20, "unno"));
            cmd.Parameters.Add(new SqlParameter("@temperature", System.Data.SqlDbType.Float, 8, "temperature"));
    

            // Values are assigned by looking up the name added above. A name that was never added
            // makes the indexer throw before any database call. A null string is passed as a .NET
            // null, not DBNull.Value, and ADO.NET treats that as no value supplied.
            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@brinenoVslID"].Value = brinenoVslID;
            cmd.Parameters["@shipAgent"].Value = shipAgent;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@contStatus"].Value = contStatus;
            cmd.Parameters["@contAgent"].Value = contAgent;
            cmd.Parameters["@importer"].Value = importer;
            // Double and bool arguments are boxed into Value and can never be null, so these
            // parameters always carry a value.
            cmd.Parameters["@tonnage"].Value = tonnage;
            cmd.Parameters["@transhipment"].Value = transhipment;
            cmd.Parameters["@restow"].Value = restow;
            cmd.Parameters["@custom"].Value = custom;
            cmd.Parameters["@dgclass"].Value = dgclass;
            cmd.Parameters["@imo"].Value = imo;
            cmd.Parameters["@unno"].Value = unno;
            cmd.Parameters["@temperature"].Value = temperature;
        }


        #endregion SKI
        #region Container History
        /// <summary>
        /// Records a container activity in history through BRINENO_UpdateContActivitySKI. Size and
        /// tonnage are sent as floats. ActivityCode selects the activity and is limited to two
        /// characters. The success and error rules match UpdateImportBooking.
        /// </summary>
        public bool UpdateContainerHisSKI(string locationcy, string cylocationNext, double Size, string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
          string contAgent, double tonnage, bool transhipment, bool restow, bool custom, string dgclass, string imo, string unno, double temperature, string sealno,
          string ActivityCode, string shipAgent, string importer)
        {
            SqlCommand myCommand = new SqlCommand();
            // The helper's argument order mirrors this method's signature exactly. Swapping two
            // adjacent strings, such as contStatus and contAgent, would compile silently and store
            // the values in the wrong columns.
            SetContHistoryParameter(ref myCommand,  locationcy, cylocationNext,Size, vesselID, brinenoVslID, Operator, containerno, contStatus,
                contAgent, tonnage, transhipment, restow, custom, dgclass, imo, unno, temperature, sealno, ActivityCode, shipAgent, importer);
            myCommand.CommandType = CommandType.StoredProcedure;
            // The procedure name is set as plain text. CommandType.StoredProcedure makes SqlClient
            // call it by name with the parameters as named arguments.
            myCommand.CommandText = "BRINENO_UpdateContActivitySKI";
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }

            return af > 0;
        }

        /// <summary>
        /// Builds the twenty-one parameters for the history procedure. This is a superset of the
        /// booking set: it adds the activity, operator, current and next yard location, size and
        /// seal number.
        /// </summary>
        private void SetContHistoryParameter(ref SqlCommand cmd, string locationcy, string cylocationNext, double Size, string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
                string contAgent, double tonnage, bool transhipment, bool restow, bool custom, string dgclass, string imo, string unno, double temperature, string sealno, string ActivityCode, string shipAgent, string importer)
        {
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 10, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", System.Data.SqlDbType.NVarChar, 10, "brinenoVslID"));
            // Two characters is the whole width of an activity code. A longer code is truncated on
            // send.
            cmd.Parameters.Add(new SqlParameter("@activity", System.Data.SqlDbType.NVarChar, 2, "activity"));
            cmd.Parameters.Add(new SqlParameter("@operator", System.Data.SqlDbType.NVarChar, 10, "operator"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
            cmd.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            cmd.Parameters.Add(new SqlParameter("@cylocationNext", System.Data.SqlDbType.NVarChar, 10, "cylocationNext"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            // Size is sent as a float, so fractional values pass through unchanged.
            cmd.Parameters.Add(new SqlParameter("@Size", System.Data.SqlDbType.Float, 8, "Size"));
            cmd.Parameters.Add(new SqlParameter("@transhipment", System.Data.SqlDbType.Bit, 1, "transhipment"));
            cmd.Parameters.Add(new SqlParameter("@restow", System.Data.SqlDbType.Bit, 1, "restow"));
            cmd.Parameters.Add(new SqlParameter("@custom", System.Data.SqlDbType.Bit, 1, "custom"));
            cmd.Parameters.Add(new SqlParameter("@dgclass", System.Data.SqlDbType.NVarChar, 2, "dgclass"));
            cmd.Parameters.Add(new SqlParameter("@imo", System.Data.SqlDbType.NVarChar, 20, "imo"));
            cmd.Parameters.Add(new SqlParameter("@unno", System.Data.SqlDbType.NVarChar, 20, "unno"));
            cmd.Parameters.Add(new SqlParameter("@temperature", System.Data.SqlDbType.Float, 8, "temperature"));
            cmd.Parameters.Add(new SqlParameter("@sealno", System.Data.SqlDbType.NVarChar, 20, "sealno"));
            cmd.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
            cmd.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
            


            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@brinenoVslID"].Value = brinenoVslID;
            // The C# argument name and the SQL name differ here: ActivityCode fills @activity.
            cmd.Parameters["@activity"].Value = ActivityCode;
            cmd.Parameters["@operator"].Value = Operator;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@contStatus"].Value = contStatus;
            cmd.Parameters["@contAgent"].Value = contAgent;
            // The argument locationcy fills @cylocation. In the stuffing-start helper, the same
            // argument name fills @oldlocation instead.
            cmd.Parameters["@cylocation"].Value = locationcy;
            cmd.Parameters["@cylocationNext"].Value = cylocationNext;
            cmd.Parameters["@tonnage"].Value = tonnage;
            cmd.Parameters["@Size"].Value = Size;
            cmd.Parameters["@transhipment"].Value = transhipment;
            cmd.Parameters["@restow"].Value = restow;
            cmd.Parameters["@custom"].Value = custom;
            cmd.Parameters["@dgclass"].Value = dgclass;
            cmd.Parameters["@imo"].Value = imo;
            cmd.Parameters["@unno"].Value = unno;
            cmd.Parameters["@temperature"].Value = temperature;
            cmd.Parameters["@sealno"].Value = sealno;
            cmd.Parameters["@shipAgent"].Value = shipAgent;
            cmd.Parameters["@importer"].Value = importer;
        }
        #endregion Container History
        #region stuff data
        /// <summary>
        /// Starts a stuffing record through BRINENO_UpdateStuffingBefore. The caller's Action
        /// string is sent as the record type, and DateApply as the entry date. Returns true only
        /// when at least one row is reported affected.
        /// </summary>
        public bool UpdateStuffBefore(string locationcy, string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
            string contAgent, double tonnage, double size, string cargotype, string refno, string contractor,
            string note, DateTime DateApply,string Action)
        {
            SqlCommand myCommand = new SqlCommand();
            SetStuffingParameter(ref myCommand, locationcy, vesselID, brinenoVslID, Operator, containerno, contStatus,
                contAgent, tonnage, size, cargotype, refno, contractor, note, DateApply,Action);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "BRINENO_UpdateStuffingBefore";
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }

            return af > 0;
        }
        /// <summary>
        /// Declares and fills sixteen parameters for the stuffing-start procedure. Fifteen come
        /// from arguments and one, the activity, is fixed in code.
        /// </summary>
        private void SetStuffingParameter(ref SqlCommand cmd, string locationcy, string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
                string contAgent, double tonnage, double size, string cargotype, string refno, string contractor,
            string note, DateTime DateApply, string Action)
        {
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 10, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", System.Data.SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@activity", System.Data.SqlDbType.NVarChar, 2, "activity"));
            cmd.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new SqlParameter("@operator", System.Data.SqlDbType.NVarChar, 10, "operator"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
            // This procedure receives the current yard location under the name @oldlocation,
            // filled from locationcy.
            cmd.Parameters.Add(new SqlParameter("@oldlocation", System.Data.SqlDbType.NVarChar, 10, "oldlocation"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Float, 8, "size"));
            cmd.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 50, "refno"));
            cmd.Parameters.Add(new SqlParameter("@contractor", System.Data.SqlDbType.NVarChar, 50, "contractor"));
            cmd.Parameters.Add(new SqlParameter("@note", System.Data.SqlDbType.NVarChar, 50, "note"));
            // @Type holds up to fifty characters and is filled from the Action argument.
            cmd.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 50, "Type"));
            // SQL datetime covers a narrower range than .NET DateTime. An unset DateTime (default
            // value) is rejected at execution, which is caught and makes the method return false.
            cmd.Parameters.Add(new SqlParameter("@dateIn", System.Data.SqlDbType.DateTime, 8, "dateIn"));
            

            

            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@brinenoVslID"].Value = brinenoVslID;
            // The activity is always the literal "02", whatever the caller passes. This method has
            // no activity argument, so every stuffing-start record carries the same code.
            cmd.Parameters["@activity"].Value = "02";
            // The Action argument is stored under @Type, not under @activity.
            cmd.Parameters["@Type"].Value = Action;
            cmd.Parameters["@operator"].Value = Operator;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@contStatus"].Value = contStatus;
            cmd.Parameters["@contAgent"].Value = contAgent;
            cmd.Parameters["@oldlocation"].Value = locationcy;
            cmd.Parameters["@tonnage"].Value = tonnage;
            cmd.Parameters["@size"].Value = size;
            cmd.Parameters["@cargotype"].Value = cargotype;
            cmd.Parameters["@contractor"].Value = contractor;
            cmd.Parameters["@refno"].Value = refno;
            cmd.Parameters["@note"].Value = note;
            // DateApply is sent as @dateIn, the same SQL name that UpdateStuffData uses.
            cmd.Parameters["@dateIn"].Value = DateApply;
        }
        /// <summary>
        /// Finishes a stuffing record through BRINENO_UpdateStuffingDone. It passes both the
        /// current and the next yard location, the caller's activity code, and the exit date.
        /// </summary>
        public bool UpdateStuffDone(string locationcy,string nextlocationcy, string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
            string contAgent, double tonnage, double size, string Activity, DateTime dateOut)
        {
            SqlCommand myCommand = new SqlCommand();
            // locationcy and nextlocationcy are positional, so the current location must come
            // before the next one.
            SetStuffingDoneParameter(ref myCommand, locationcy, nextlocationcy, vesselID, brinenoVslID, Operator, containerno, contStatus,
                contAgent, tonnage, size,Activity,  dateOut);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "BRINENO_UpdateStuffingDone";
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }

            return af > 0;
        }
        /// <summary>
        /// Declares and fills the twelve parameters for the stuffing-finish procedure. Unlike the
        /// start helper, this one takes the activity from its caller.
        /// </summary>
        private void SetStuffingDoneParameter(ref SqlCommand cmd,string locationcy,string nextlocationcy, string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
                string contAgent, double tonnage, double size, string Activity, DateTime dateOut)
        {
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 10, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", System.Data.SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@activity", System.Data.SqlDbType.NVarChar, 2, "activity"));
            cmd.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            // This set spells the parameter @Size, while the start and delete helpers use @size.
            // The value lookup below uses the same spelling as the add.
            cmd.Parameters.Add(new SqlParameter("@Size", System.Data.SqlDbType.Float, 8, "Size"));
            cmd.Parameters.Add(new SqlParameter("@operator", System.Data.SqlDbType.NVarChar, 10, "operator"));
            cmd.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
            cmd.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            cmd.Parameters.Add(new SqlParameter("@cylocationNext", System.Data.SqlDbType.NVarChar, 10, "cylocationNext"));
            // The exit date is sent under @dateout. It has the same datetime range limits as
            // @dateIn.
            cmd.Parameters.Add(new SqlParameter("@dateout", System.Data.SqlDbType.DateTime, 8, "dateout"));

            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@brinenoVslID"].Value = brinenoVslID;
            cmd.Parameters["@activity"].Value = Activity;
            cmd.Parameters["@operator"].Value = Operator;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@contStatus"].Value = contStatus;
            cmd.Parameters["@contAgent"].Value = contAgent;
            cmd.Parameters["@cylocation"].Value = locationcy;
            cmd.Parameters["@cylocationNext"].Value = nextlocationcy;
            cmd.Parameters["@tonnage"].Value = tonnage;
            cmd.Parameters["@Size"].Value = size;
            // dateOut is boxed as a DateTime value and is never null.
            cmd.Parameters["@dateout"].Value = dateOut;
            
        }
        /// <summary>
        /// Edits the descriptive fields of an existing stuffing record, selected by vessel IDs and
        /// container number, through BRINENO_UpdateStuffingData. Location, tonnage and activity are
        /// not sent, so only cargo type, reference, contractor, note and date can change.
        /// </summary>
        public bool UpdateStuffData(string vesselID, string brinenoVslID, string containerno, string cargotype, string refno, string contractor,
            string note, DateTime DateApply)
        {
            SqlCommand myCommand = new SqlCommand();
            // All eight arguments are forwarded in signature order.
            SetStuffingUpdDataParameter(ref myCommand,  vesselID, brinenoVslID, containerno, cargotype, refno, contractor, note, DateApply);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "BRINENO_UpdateStuffingData";
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }

            return af > 0;
        }
        /// <summary>
        /// Declares and fills only the eight parameters the edit procedure takes. The column widths
        /// match the stuffing-start set, so a value that fits one also fits the other.
        /// </summary>
        private void SetStuffingUpdDataParameter(ref SqlCommand cmd, string vesselID, string brinenoVslID, string containerno, string cargotype, string refno, string contractor,
            string note, DateTime DateApply)
        {
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 10, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", System.Data.SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 50, "refno"));
            cmd.Parameters.Add(new SqlParameter("@contractor", System.Data.SqlDbType.NVarChar, 50, "contractor"));
            cmd.Parameters.Add(new SqlParameter("@note", System.Data.SqlDbType.NVarChar, 50, "note"));
            cmd.Parameters.Add(new SqlParameter("@dateIn", System.Data.SqlDbType.DateTime, 8, "dateIn"));




            // The values are assigned in a different order from the adds above. That is harmless,
            // because each assignment is found by name.
            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@brinenoVslID"].Value = brinenoVslID;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@cargotype"].Value = cargotype;
            cmd.Parameters["@contractor"].Value = contractor;
            cmd.Parameters["@refno"].Value = refno;
            cmd.Parameters["@note"].Value = note;
            cmd.Parameters["@dateIn"].Value = DateApply;
        }
        /// <summary>
        /// Removes a stuffing record through BRINENO_DeleteStuffingData. The identifying keys are
        /// sent together with the type, the current and next locations, the activity and the size.
        /// A false result means no row was reported deleted, or the call threw.
        /// </summary>
        public bool DeleteStuffData(string vesselID, string brinenoVslID, string containerno, string Actiontype,
            string cylocation, string cylocationNext, string Activity, double Size)
        {
            SqlCommand myCommand = new SqlCommand();
            // Actiontype is forwarded into the helper's fourth position and becomes @Type.
            SetStuffingDeleteParameter(ref myCommand, vesselID, brinenoVslID, containerno, 
            Actiontype, cylocation, cylocationNext, Activity, Size);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "BRINENO_DeleteStuffingData";
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }

            return af > 0;
        }
        /// <summary>
        /// Declares and fills the eight parameters for the delete procedure.
        /// </summary>
        private void SetStuffingDeleteParameter(ref SqlCommand cmd, string vesselID, string brinenoVslID, string containerno,
            string Actiontype, string cylocation, string cylocationNext, string Activity, double Size)
        {
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 10, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@brinenoVslID", System.Data.SqlDbType.NVarChar, 10, "brinenoVslID"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            // @Type is added here with a capital T.
            cmd.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 50, "Type"));
            cmd.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            cmd.Parameters.Add(new SqlParameter("@cylocationNext", System.Data.SqlDbType.NVarChar, 10, "cylocationNext"));
            cmd.Parameters.Add(new SqlParameter("@activity", System.Data.SqlDbType.NVarChar, 2, "activity"));
            cmd.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Float, 8, "size"));
            
            

            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@brinenoVslID"].Value = brinenoVslID;
            cmd.Parameters["@containerno"].Value = containerno;
            // SqlParameterCollection looks up a name with an exact match first, then with a
            // case-insensitive match. That fallback is what lets "@type" reach the "@Type"
            // parameter added above.
            cmd.Parameters["@type"].Value = Actiontype;
            cmd.Parameters["@cylocation"].Value = cylocation;
            cmd.Parameters["@cylocationNext"].Value = cylocationNext;
            cmd.Parameters["@activity"].Value = Activity;
            // Size is boxed as a double into @size, using the lowercase spelling from the add
            // above.
            cmd.Parameters["@size"].Value = Size;
            
            
        }
        #endregion stuff data
        #region shift
        /// <summary>
        /// Moves a container between yard locations through BRINENO_UpdateShifting. It sends the
        /// old and new location pairs together with the container details, seal, chargeable flag,
        /// remark, shift date and action type. It returns true only when the procedure reports at
        /// least one affected row.
        /// </summary>
        public bool UpdateShifting(string oldlocationcy,string newlocationcy,string oldlocationcyNext,string newlocationcyNext,double size,
            string vesselID, string brinenoVslID, string Operator, string containerno, string contStatus,
            string contAgent, double tonnage, bool transhipment, bool restow, bool custom, string dgclass, 
            string imo, string unno, double temperature, string sealno,bool chargeable,string remark,DateTime dateShift,string actionType)
        {
            SqlCommand myCommand = new SqlCommand();
            // The twenty-four arguments are forwarded in signature order. Old and new locations,
            // and their next-location counterparts, are all strings, so their order is checked
            // only by position.
            SetShiftingParameter(ref myCommand, oldlocationcy, newlocationcy, oldlocationcyNext, newlocationcyNext, size, vesselID, brinenoVslID, Operator, containerno, contStatus,
                contAgent, tonnage, transhipment, restow, custom, dgclass, imo, unno, temperature, sealno, chargeable, remark,dateShift,actionType);
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "BRINENO_UpdateShifting";
            myCommand.Connection = GetConnection;
            int af = 0;
            try
            {
                af = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }

            // As in the other methods, false covers both zero or -1 affected rows and a caught
            // exception whose message was stored through SetErrorMsg.
            return af > 0;
        }
        #endregion shift
    }
}
