/*
 * Sends container, vessel and yard-location data to SQL Server stored procedures that remove a
 * shift record and insert, update or delete gate-out, land gate-out and out-by-ship records. Each
 * public method builds a fresh SqlCommand, passes it to a private helper that first adds typed,
 * sized parameters and then sets their values by name, names the stored procedure, attaches the
 * connection from GetConnection and calls ExecuteNonQuery. The bool result is true only when the
 * procedure reports at least one affected row. Any exception is caught and its message handed to
 * SetErrorMsg, so a false return alone does not tell a failure from a call that changed nothing.
 * Inside each helper the Add calls must come before the value assignments, and the whole helper
 * must run before the command executes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;
namespace SolvoRio.SyriTia.ContainerCY
{
	public partial class LocationSql : SqlBaseLib
	{
		// parameter for cyshifts
		private void SetShiftingParameter(ref SqlCommand cmd , string oldlocationcy1 , string newlocationcy1 , string oldlocationcy2 , string newlocationcy2 , double size , string vesselID , string brinenoVslID , string Operator, 
			string containerno , string contStatus , string contAgent , double tonnage , bool transhipment , bool restow , bool custom , string dgclass , string imo , string unno , double temperature , string sealno , bool chargeable , string remark , DateTime dateShift , string actionType )
		{
			// Adds the 25 parameters of a full shift record: vessel and container identity, two
			// old/new yard location pairs, weight, size, three flag bits, hazard codes,
			// temperature, seal, chargeable flag, remark, shift date and action type. Each
			// NVarChar size caps how many characters are sent, so an 18-character container number
			// reaches the procedure as its first 17.
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			cmd.Parameters.Add(new SqlParameter("@operator" , SqlDbType.NVarChar , 10 , "operator" ));
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@contStatus" , SqlDbType.NVarChar , 3 , "contStatus" ));
			cmd.Parameters.Add(new SqlParameter("@contAgent" , SqlDbType.NVarChar , 10 , "contAgent" ));
			// The fourth constructor argument is a DataRow source column name, which SqlClient
			// reads only when a data adapter fills values from rows. This command gets each Value
			// set directly below, and that Value is what ExecuteNonQuery sends.
			cmd.Parameters.Add(new SqlParameter("@oldcylocation1" , SqlDbType.NVarChar , 10 , "oldcylocation1" ));
			cmd.Parameters.Add(new SqlParameter("@newcylocation1" , SqlDbType.NVarChar , 10 , "newcylocation2" ));
			cmd.Parameters.Add(new SqlParameter("@oldcylocation2" , SqlDbType.NVarChar , 10 , "oldcylocation1" ));
			cmd.Parameters.Add(new SqlParameter("@newcylocation2" , SqlDbType.NVarChar , 10 , "newcylocation2" ));
			// Float with size 8 matches the 8-byte C# double, so tonnage, size and temperature
			// reach the procedure without rounding.
			cmd.Parameters.Add(new SqlParameter("@tonnage" , SqlDbType.Float , 8 , "tonnage" ));
			cmd.Parameters.Add(new SqlParameter("@size" , SqlDbType.Float , 8 , "size" ));
			// Bit parameters take the bool arguments as they are, sending true as 1 and false as
			// 0.
			cmd.Parameters.Add(new SqlParameter("@transhipment" , SqlDbType.Bit , 1 , "transhipment" ));
			cmd.Parameters.Add(new SqlParameter("@restow" , SqlDbType.Bit , 1 , "restow" ));
			cmd.Parameters.Add(new SqlParameter("@custom" , SqlDbType.Bit , 1 , "custom" ));
			cmd.Parameters.Add(new SqlParameter("@dgclass" , SqlDbType.NVarChar , 2 , "dgclass" ));
			cmd.Parameters.Add(new SqlParameter("@imo" , SqlDbType.NVarChar , 20 , "imo" ));
			cmd.Parameters.Add(new SqlParameter("@unno" , SqlDbType.NVarChar , 20 , "unno" ));
			cmd.Parameters.Add(new SqlParameter("@temperature" , SqlDbType.Float , 8 , "temperature" ));
			cmd.Parameters.Add(new SqlParameter("@sealno" , SqlDbType.NVarChar , 20 , "sealno" ));
			cmd.Parameters.Add(new SqlParameter("@chargeable" , SqlDbType.Bit , 1 , "chargeable" ));
			cmd.Parameters.Add(new SqlParameter("@remark" , SqlDbType.NVarChar , 100 , "remark" ));
			// SQL datetime has a narrower range than DateTime, so a value like DateTime.MinValue
			// fails only at execution, where the calling method's catch would turn it into a false
			// return.
			cmd.Parameters.Add(new SqlParameter("@dateShift" , SqlDbType.DateTime , 8 , "dateShift" ));
			cmd.Parameters.Add(new SqlParameter("@actionType" , SqlDbType.NVarChar , 1 , "actionType" ));
			
			// Values are set by parameter name, and looking up a name that was never added throws
			// IndexOutOfRangeException. The Add block therefore has to stay ahead of these
			// assignments, with identical spelling.
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			// The activity value is fixed here rather than taken from an argument, so every
			// command built by this helper carries the same two-character code whatever the caller
			// passes.
			cmd.Parameters[ "@activity" ].Value = "03";
			cmd.Parameters[ "@operator" ].Value = Operator;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@contStatus" ].Value = contStatus;
			cmd.Parameters[ "@contAgent" ].Value = contAgent;
			// The four location arguments go positionally: the first old/new pair feeds the
			// 1-suffixed parameters and the second pair feeds the 2-suffixed ones.
			cmd.Parameters[ "@oldcylocation1" ].Value = oldlocationcy1;
			cmd.Parameters[ "@newcylocation1" ].Value = newlocationcy1;
			cmd.Parameters[ "@oldcylocation2" ].Value = oldlocationcy2;
			cmd.Parameters[ "@newcylocation2" ].Value = newlocationcy2;
			// Numbers and flags are boxed into Value unchecked, so a negative tonnage or an
			// out-of-range temperature reaches the procedure unchanged.
			cmd.Parameters[ "@tonnage" ].Value = tonnage;
			cmd.Parameters[ "@size" ].Value = size;
			cmd.Parameters[ "@transhipment" ].Value = transhipment;
			cmd.Parameters[ "@restow" ].Value = restow;
			cmd.Parameters[ "@custom" ].Value = custom;
			cmd.Parameters[ "@dgclass" ].Value = dgclass;
			cmd.Parameters[ "@imo" ].Value = imo;
			cmd.Parameters[ "@unno" ].Value = unno;
			cmd.Parameters[ "@temperature" ].Value = temperature;
			cmd.Parameters[ "@sealno" ].Value = sealno;
			cmd.Parameters[ "@chargeable" ].Value = chargeable;
			// Null strings are stored as C# null, not converted to DBNull.Value. A remark longer
			// than 100 characters is cut to 100 when sent.
			cmd.Parameters[ "@remark" ].Value = remark;
			cmd.Parameters[ "@dateShift" ].Value = dateShift;
			// The action type is capped at one character, so passing "AB" sends only "A".
			cmd.Parameters[ "@actionType" ].Value = actionType;
		}
		/// <summary>
		/// delete container shifting of Any Container
		/// </summary>
		/// <param name="oldlocationcy"></param>
		/// <param name="newlocationcy"></param>
		/// <param name="containerno"></param>
		/// <returns></returns>
		public bool DeleteShifting(
			string oldlocationcy , 
			string newlocationcy , 
			string oldlocationcyNext , 
			string newlocationcyNext , 
			double size , 
			string vesselID , string brinenoVslID , string containerno )
		{
			// A new command is created on every call, so parameters from earlier calls never carry
			// over. The helper then adds nine parameters to it.
			SqlCommand myCommand = new SqlCommand();	
			SetDeleteShiftingParameter(ref myCommand  , 
				 oldlocationcy , 
				 newlocationcy , 
				 oldlocationcyNext , 
				 newlocationcyNext , 
				 size , 
				 vesselID ,
				 brinenoVslID , 
				 containerno);
			// As a stored-procedure call, SqlClient matches parameters to the procedure by name,
			// so the Add order in the helper does not need to follow the procedure's declaration
			// order.
			myCommand.CommandType = CommandType.StoredProcedure;
			myCommand.CommandText = "BRINENO_DeleteShifting";
			// This method neither opens nor closes the connection it attaches, so the connection
			// has to already be usable. ExecuteNonQuery on a closed connection throws
			// InvalidOperationException, which the catch below turns into false.
			myCommand.Connection = this.GetConnection;
			// Starting at 0 guarantees a false result when ExecuteNonQuery throws before it can
			// assign a count.
			int af = 0;
			try
			{
				// ExecuteNonQuery returns the rows changed by the procedure's INSERT, UPDATE and
				// DELETE statements. It returns -1 when none ran or when row counts are suppressed
				// with SET NOCOUNT ON, and -1 also gives false here.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				// Only the message text is kept: the exception type and stack are dropped, and
				// nothing is rethrown to the caller.
				SetErrorMsg = exp.Message;
			}
			// Worked cases: 2 rows deleted gives af 2 and true, no matching rows gives 0 and
			// false, and an exception leaves af at 0 and gives false.
			return (af > 0);	
		}
		
			// parameter for delete container shifting
		private void SetDeleteShiftingParameter(
			ref SqlCommand cmd , 
			string oldlocationcy , 
			string newlocationcy , 
			string oldlocationcyNext , 
			string newlocationcyNext , 
			double size , 
			string vesselID , string brinenoVslID , string containerno )
		{
			// Adds nine parameters: vessel and container identity, the activity code, both old/new
			// location pairs and the size. These are a subset of the shift record, without weight,
			// flags or remark.
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@oldcylocation1" , SqlDbType.NVarChar , 10 , "oldcylocation1" ));
			cmd.Parameters.Add(new SqlParameter("@newcylocation1" , SqlDbType.NVarChar , 10 , "newcylocation2" ));
			cmd.Parameters.Add(new SqlParameter("@oldcylocation2" , SqlDbType.NVarChar , 10 , "oldcylocation1" ));
			cmd.Parameters.Add(new SqlParameter("@newcylocation2" , SqlDbType.NVarChar , 10 , "newcylocation2" ));
			cmd.Parameters.Add(new SqlParameter("@size" , SqlDbType.Float , 8 , "size" ));
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			// This is the same fixed activity value SetShiftingParameter uses, so both helpers
			// pass an identical code to their procedures.
			cmd.Parameters[ "@activity" ].Value = "03";
			cmd.Parameters[ "@containerno" ].Value = containerno;
			// The plain location arguments feed the 1-suffixed parameters and the Next arguments
			// feed the 2-suffixed ones.
			cmd.Parameters[ "@oldcylocation1" ].Value = oldlocationcy;
			cmd.Parameters[ "@newcylocation1" ].Value = newlocationcy;
			cmd.Parameters[ "@oldcylocation2" ].Value = oldlocationcyNext;
			cmd.Parameters[ "@newcylocation2" ].Value = newlocationcyNext;
			// Size is sent as an 8-byte float, so a fractional value passes through without
			// rounding.
			cmd.Parameters[ "@size" ].Value = size;
		}
		/// <summary>
		/// Function save import container out by gate.
		/// </summary>
		/// <param name="vesselID">vessel ID for container out</param>
		/// <param name="brinenoVslID">vesselid</param>
		/// <param name="containerno">container number : do not empty</param>
		/// <param name="contStatus">status of container : do not empty</param>
		/// <param name="contAgent">container agent : do not empty</param>
		/// <param name="Operator">line operator : do not empty</param>
		/// <param name="tonnage">weight of container</param>
		/// <param name="datePrepare">date prepare</param>
		/// <param name="refnoIID">reference No for import co.</param>
		/// <param name="custRegNo">custom register No</param> <param name="gatePassNo">gate pass No</param>
		/// <param name="activity">activity of container</param>
		/// <param name="location">location of container in yard</param>
		/// <returns></returns>
		public bool InsertImpOutByGate(
			string vesselID , string brinenoVslID, string containerno , 
			string contStatus , string contAgent , string Operator, 
            double tonnage, DateTime datePrepare , string refnoIID , 
            string custRegNo , string gatePassNo , string activity , string location)
		{
			// This follows the same build, execute and row-count pattern as DeleteShifting. Here
			// the activity code and yard location come from the caller instead of being fixed.
			SqlCommand myCommand = new SqlCommand();	
			SetImpOutGateParameterInsert(ref myCommand  , vesselID , brinenoVslID , 
				containerno , contStatus , contAgent , Operator, tonnage , 
				datePrepare , refnoIID , custRegNo , gatePassNo , activity , location);
			myCommand.CommandType = CommandType.StoredProcedure;
			// The procedure name must match a procedure on the connected database exactly, or
			// execution throws and the method returns false.
			myCommand.CommandText = "BRINENO_InsertImpGateOut";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// The procedure decides how many rows it touches. Only a positive count here makes
				// the insert report success.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				// A constraint violation, such as a duplicate key in the procedure's insert,
				// arrives here as a SqlException and is reduced to its message.
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
			// parameter for Insert Import out by gate
		private void SetImpOutGateParameterInsert(
			ref SqlCommand cmd , 
			string vesselID , 
			string brinenoVslID,
			string containerno , 
			string contStatus , 
			string contAgent , 
			string Operator, 
			double tonnage , 
			DateTime datePrepare,
			string refnoIID , 
			string custRegNo , 
			string gatePassNo , 
			string activity , 
			string location)
		{
			// Adds 13 parameters covering container identity, status, agent, operator, weight,
			// preparation date, three reference numbers, activity and yard location. The location
			// argument is sent under the @cylocation name.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@contStatus" , SqlDbType.NVarChar , 3 , "contStatus" ));
			cmd.Parameters.Add(new SqlParameter("@contAgent" , SqlDbType.NVarChar , 10 , "contAgent" ));
			cmd.Parameters.Add(new SqlParameter("@operator" , SqlDbType.NVarChar , 10 , "operator" ));
			cmd.Parameters.Add(new SqlParameter("@tonnage" , SqlDbType.Float , 8 , "tonnage" ));
			// The preparation date is sent as SQL datetime, so its range limit applies at
			// execution.
			cmd.Parameters.Add(new SqlParameter("@datePrepare" , SqlDbType.DateTime , 8 , "datePrepare" ));
			cmd.Parameters.Add(new SqlParameter("@refnoIID" , SqlDbType.NVarChar , 20 , "refnoIID" ));
			cmd.Parameters.Add(new SqlParameter("@custRegNo" , SqlDbType.NVarChar , 20 , "custRegNo" ));
			cmd.Parameters.Add(new SqlParameter("@gatePassNo" , SqlDbType.NVarChar , 20 , "gatePassNo" ));
			// The activity code holds at most two characters, so passing "ABC" sends "AB".
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "cylocation" ));
			
			// The values are assigned in a different order from the Adds; this works because each
			// lookup is by name.
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@contStatus" ].Value = contStatus;
			cmd.Parameters[ "@contAgent" ].Value = contAgent;
			cmd.Parameters[ "@operator" ].Value = Operator;
			cmd.Parameters[ "@tonnage" ].Value = tonnage;
			cmd.Parameters[ "@datePrepare" ].Value = datePrepare;
			cmd.Parameters[ "@refnoIID" ].Value = refnoIID;
			cmd.Parameters[ "@custRegNo" ].Value = custRegNo;
			cmd.Parameters[ "@gatePassNo" ].Value = gatePassNo;
			cmd.Parameters[ "@cylocation" ].Value = location;
			cmd.Parameters[ "@activity" ].Value = activity;
		}
		/// <summary>
		/// Update container import out by gate
		/// </summary>
		/// <param name="vesselID">vessel ID for container out</param>
		/// <param name="brinenoVslID">vesselid</param>
		/// <param name="location">location of container in yard</param>
		/// <param name="containerno">container number : do not empty</param>
		/// <param name="datePrepare">date prepare</param>
		/// <param name="refnoIID">reference No for import co.</param>
		/// <param name="custRegNo">custom register No</param> <param name="gatePassNo">gate pass No</param>
		/// <returns></returns>
		public bool UpdateImpOutByGate(
			string vesselID , string brinenoVslID, string location , string containerno , DateTime datePrepare , 
			string refnoIID , string custRegNo , string gatePassNo)
		{
			// This update sends no status, agent, operator, weight or activity. Only identity,
			// location, preparation date and the three reference numbers reach the procedure.
			SqlCommand myCommand = new SqlCommand();	
			SetImpOutGateParameterUpdate(ref myCommand  , vesselID , brinenoVslID ,
				location , containerno , datePrepare , refnoIID , custRegNo , gatePassNo);
			myCommand.CommandType = CommandType.StoredProcedure;
			// The procedure receives eight parameters. Any column it changes beyond those comes
			// from its own logic.
			myCommand.CommandText = "BRINENO_UpdateImpGateOut";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// A positive count means the procedure changed at least one row. When nothing
				// matches the container, vessel and location, the result is 0 and the method
				// returns false.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
			// parameter for Update Import out by gate
		private void SetImpOutGateParameterUpdate(
			ref SqlCommand cmd , 
			string vesselID , 
			string brinenoVslID,
			string location , 
			string containerno , 
			DateTime datePrepare , string refnoIID , string custRegNo , string gatePassNo)
		{
			// Adds eight parameters. Container, vessel and location identify the record, and the
			// date and reference numbers carry the new values.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@datePrepare" , SqlDbType.DateTime , 8 , "datePrepare" ));
			cmd.Parameters.Add(new SqlParameter("@refnoIID" , SqlDbType.NVarChar , 20 , "refnoIID" ));
			cmd.Parameters.Add(new SqlParameter("@custRegNo" , SqlDbType.NVarChar , 20 , "custRegNo" ));
			cmd.Parameters.Add(new SqlParameter("@gatePassNo" , SqlDbType.NVarChar , 20 , "gatePassNo" ));
			// The location travels as @cylocation, the same parameter name the insert helper uses,
			// with the same ten-character cap.
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "location" ));
			
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@cylocation" ].Value = location;
			cmd.Parameters[ "@datePrepare" ].Value = datePrepare;
			cmd.Parameters[ "@refnoIID" ].Value = refnoIID;
			cmd.Parameters[ "@custRegNo" ].Value = custRegNo;
			cmd.Parameters[ "@gatePassNo" ].Value = gatePassNo;
		}
		/// <summary>
		/// Detete container out by gate
		/// </summary>
		/// <param name="vesselID"></param>
		/// <param name="brinenoVslID"></param>
		/// <param name="location"></param>
		/// <param name="containerno"></param>
		/// <param name="activity"></param>
		/// <returns></returns>
		public bool DeleteImpOutByGate(string location , string vesselID , 
              string brinenoVslID, string containerno , string activity)
		{
			// The location comes first in this method's signature but third in the helper's. The
			// arguments are reordered at the call below, so callers must follow this method's own
			// order.
			SqlCommand myCommand = new SqlCommand();	
			SetImpOutGateParameterDelete(ref myCommand  , vesselID , brinenoVslID , 
				location , containerno , activity);
			myCommand.CommandType = CommandType.StoredProcedure;
			// The procedure receives five parameters: container, both vessel identifiers, location
			// and activity.
			myCommand.CommandText = "BRINENO_DeleteImpGateOut";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// Deleting one matching row returns 1 and true. Repeating the same call then finds
				// nothing and returns false, without setting an error message.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
		// parameter for delete Import out by gate
		private void SetImpOutGateParameterDelete(ref SqlCommand cmd , string vesselID , string brinenoVslID , 
			string location , string containerno , string activity)
		{
			// Adds five parameters. Each of them narrows which record the procedure deletes.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "location" ));
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@cylocation" ].Value = location;
			// The activity is sent as the caller gives it, up to two characters.
			cmd.Parameters[ "@activity" ].Value = activity;
		}
		/// <summary>
		/// Function save import container land out by gate.
		/// </summary>
		/// <param name="vesselID"></param>
		/// <param name="brinenoVslID"></param>
		/// <param name="containerno"></param>
		/// <param name="contStatus"></param>
		/// <param name="contAgent"></param>
		/// <param name="Operator"></param>
		/// <param name="tonnage"></param>
		/// <param name="datePrepare"></param>
		/// <param name="refnoIID"></param>
		/// <param name="custRegNo"></param>
		/// <param name="gatePassNo"></param>
		/// <param name="activity"></param>
		/// <param name="location"></param>
		/// <returns></returns>
		public bool InsertImpLandOutByGate(
			string vesselID , string brinenoVslID, string containerno , 
			string contStatus , string contAgent , string Operator, 
			double tonnage, DateTime datePrepare , string refnoIID , 
			string custRegNo , string gatePassNo , string activity , string location)
		{
			// The parameter set is the same as InsertImpOutByGate's; only the stored procedure
			// name differs. Behaviour on zero rows or on exceptions is also the same.
			SqlCommand myCommand = new SqlCommand();	
			SetImpLandOutGateParameterInsert(ref myCommand  , vesselID , brinenoVslID , 
				containerno , contStatus , contAgent , Operator, tonnage , 
				datePrepare , refnoIID , custRegNo , gatePassNo , activity , location);
			myCommand.CommandType = CommandType.StoredProcedure;
			// The procedure name is the only point where this land gate-out insert differs from
			// the plain gate-out insert.
			myCommand.CommandText = "BRINENO_InsertImpLandGateOut";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// The result is the count reported by the procedure. It is compared with zero on
				// return, exactly as in the other methods.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
			// parameter for Insert Import Land out by gate
		private void SetImpLandOutGateParameterInsert(
			ref SqlCommand cmd , 
			string vesselID , 
			string brinenoVslID,
			string containerno , 
			string contStatus , 
			string contAgent , 
			string Operator, 
			double tonnage , 
			DateTime datePrepare,
			string refnoIID , 
			string custRegNo , 
			string gatePassNo , 
			string activity , 
			string location)
		{
			// Adds 13 parameters, line for line the same as SetImpOutGateParameterInsert, so a
			// change to one parameter list usually needs the matching change in the other.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@contStatus" , SqlDbType.NVarChar , 3 , "contStatus" ));
			cmd.Parameters.Add(new SqlParameter("@contAgent" , SqlDbType.NVarChar , 10 , "contAgent" ));
			cmd.Parameters.Add(new SqlParameter("@operator" , SqlDbType.NVarChar , 10 , "operator" ));
			cmd.Parameters.Add(new SqlParameter("@tonnage" , SqlDbType.Float , 8 , "tonnage" ));
			cmd.Parameters.Add(new SqlParameter("@datePrepare" , SqlDbType.DateTime , 8 , "datePrepare" ));
			cmd.Parameters.Add(new SqlParameter("@refnoIID" , SqlDbType.NVarChar , 20 , "refnoIID" ));
			cmd.Parameters.Add(new SqlParameter("@custRegNo" , SqlDbType.NVarChar , 20 , "custRegNo" ));
			cmd.Parameters.Add(new SqlParameter("@gatePassNo" , SqlDbType.NVarChar , 20 , "gatePassNo" ));
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "cylocation" ));
			
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@contStatus" ].Value = contStatus;
			cmd.Parameters[ "@contAgent" ].Value = contAgent;
			cmd.Parameters[ "@operator" ].Value = Operator;
			cmd.Parameters[ "@tonnage" ].Value = tonnage;
			cmd.Parameters[ "@datePrepare" ].Value = datePrepare;
			cmd.Parameters[ "@refnoIID" ].Value = refnoIID;
			cmd.Parameters[ "@custRegNo" ].Value = custRegNo;
			cmd.Parameters[ "@gatePassNo" ].Value = gatePassNo;
			// Yard location goes out under @cylocation, capped at ten characters.
			cmd.Parameters[ "@cylocation" ].Value = location;
			cmd.Parameters[ "@activity" ].Value = activity;
		}
		/// <summary>
		/// Update container import land out by gate
		/// </summary>
		/// <param name="vesselID"></param>
		/// <param name="brinenoVslID"></param>
		/// <param name="location"></param>
		/// <param name="containerno"></param>
		/// <param name="datePrepare"></param>
		/// <param name="refnoIID"></param>
		/// <param name="custRegNo"></param>
		/// <param name="gatePassNo"></param>
		/// <returns></returns>
		public bool UpdateImpLandOutByGate(
			string vesselID , string brinenoVslID, string location , 
			string containerno , DateTime datePrepare , 
			string refnoIID , string custRegNo , string gatePassNo)
		{
			// This mirrors UpdateImpOutByGate, with the same eight values and a different
			// procedure.
			SqlCommand myCommand = new SqlCommand();	
			SetImpLandOutGateParameterUpdate(ref myCommand  , vesselID , brinenoVslID ,
				location , containerno , datePrepare , refnoIID , custRegNo , gatePassNo);
			myCommand.CommandType = CommandType.StoredProcedure;
			// The stored procedure named here receives exactly the eight parameters added by the
			// helper.
			myCommand.CommandText = "BRINENO_UpdateImpLandGateOut";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// A count of 0 and an exception both end in false. Only an exception also assigns
				// SetErrorMsg.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
			// parameter for Update Import land out by gate
		private void SetImpLandOutGateParameterUpdate(
			ref SqlCommand cmd , 
			string vesselID , 
			string brinenoVslID,
			string location , 
			string containerno , 
			DateTime datePrepare , string refnoIID , string custRegNo , string gatePassNo)
		{
			// Adds eight parameters, in the same names, types and sizes as
			// SetImpOutGateParameterUpdate.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@datePrepare" , SqlDbType.DateTime , 8 , "datePrepare" ));
			cmd.Parameters.Add(new SqlParameter("@refnoIID" , SqlDbType.NVarChar , 20 , "refnoIID" ));
			cmd.Parameters.Add(new SqlParameter("@custRegNo" , SqlDbType.NVarChar , 20 , "custRegNo" ));
			cmd.Parameters.Add(new SqlParameter("@gatePassNo" , SqlDbType.NVarChar , 20 , "gatePassNo" ));
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "location" ));
			
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@cylocation" ].Value = location;
			cmd.Parameters[ "@datePrepare" ].Value = datePrepare;
			cmd.Parameters[ "@refnoIID" ].Value = refnoIID;
			cmd.Parameters[ "@custRegNo" ].Value = custRegNo;
			// The gate pass number is capped at 20 characters, like the other two reference
			// numbers.
			cmd.Parameters[ "@gatePassNo" ].Value = gatePassNo;
		}
		/// <summary>
		/// Detete container land out by gate
		/// </summary>
		/// <param name="vesselID"></param>
		/// <param name="brinenoVslID"></param>
		/// <param name="location"></param>
		/// <param name="containerno"></param>
		/// <param name="activity"></param>
		/// <returns></returns>
		public bool DeleteImpLandOutByGate(string location , string vesselID , 
			string brinenoVslID, string containerno , string activity)
		{
			// Location is again the first argument here and is reordered into the helper's third
			// slot.
			SqlCommand myCommand = new SqlCommand();	
			SetImpLandOutGateParameterDelete(ref myCommand  , vesselID , brinenoVslID , 
				location , containerno , activity);
			myCommand.CommandType = CommandType.StoredProcedure;
			// The procedure receives the same five parameters that DeleteImpOutByGate sends.
			myCommand.CommandText = "BRINENO_DeleteImpLandGateOut";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// The procedure runs on whatever connection GetConnection returned. A failure
				// there is reported only through the false return and SetErrorMsg.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
		// parameter for delete Import Land out by gate
		private void SetImpLandOutGateParameterDelete(ref SqlCommand cmd , string vesselID , string brinenoVslID , 
			string location , string containerno , string activity)
		{
			// Adds the same five parameters as SetImpOutGateParameterDelete.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "location" ));
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@cylocation" ].Value = location;
			cmd.Parameters[ "@activity" ].Value = activity;
		}
		/// <summary>
		/// Function save export container out by ship.
		/// </summary>
		/// <param name="vesselID"></param>
		/// <param name="brinenoVslID"></param>
		/// <param name="containerno"></param>
		/// <param name="contStatus"></param>
		/// <param name="contAgent"></param>
		/// <param name="Operator"></param>
		/// <param name="tonnage"></param>
		/// <param name="datePrepare"></param>
		/// <param name="isdnNo"></param>
		/// <param name="ShipBayNo"></param>
		/// <param name="activity"></param>
		/// <param name="location"></param>
		/// <returns></returns>
		public bool InsertExpOutByShip(
			string vesselID , string brinenoVslID, string containerno , string contStatus , string contAgent , 
			string Operator, double tonnage, DateTime datePrepare , 
			string isdnNo , string ShipBayNo , string activity , string location)
		{
			// The document fields here are two numbers, isdnNo and ShipBayNo, instead of the
			// gate-out reference numbers. The status, agent, operator, weight, date, activity and
			// location fields are the same.
			SqlCommand myCommand = new SqlCommand();	
			SetExpOutByShipParameterInsert(ref myCommand  , vesselID , brinenoVslID , 
				containerno , contStatus , contAgent , Operator, tonnage , 
				datePrepare , isdnNo , ShipBayNo , activity , location);
			myCommand.CommandType = CommandType.StoredProcedure;
			// Success again means at least one affected row, reported by the procedure named here.
			myCommand.CommandText = "BRINENO_InsertExpOutByShip";
			myCommand.Connection = this.GetConnection;
			int af = 0;
			try
			{
				// Nothing checks the arguments before this call, so empty strings reach the
				// procedure unchanged.
				af = myCommand.ExecuteNonQuery();
			}
			catch(Exception exp)
			{
				SetErrorMsg = exp.Message;
			}
			return (af > 0);	
		}
		
		// parameter for Insert Export out by ship
		private void SetExpOutByShipParameterInsert(
			ref SqlCommand cmd , 
			string vesselID , 
			string brinenoVslID,
			string containerno , 
			string contStatus , 
			string contAgent , 
			string Operator, 
			double tonnage , 
			DateTime datePrepare,
			string isdnNo , 
			string ShipBayNo , 
			string activity , 
			string location)
		{
			// Adds 12 parameters. The isdnNo and ShipBayNo arguments are sent as @isdnno and
			// @shipbayNo, each capped at 20 characters.
			cmd.Parameters.Add(new SqlParameter("@containerno" , SqlDbType.NVarChar , 17 , "containerno" ));
			cmd.Parameters.Add(new SqlParameter("@vesselID" , SqlDbType.NVarChar , 10 , "vesselID" ));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID" , SqlDbType.NVarChar , 10 , "brinenoVslID" ));
			cmd.Parameters.Add(new SqlParameter("@contStatus" , SqlDbType.NVarChar , 3 , "contStatus" ));
			cmd.Parameters.Add(new SqlParameter("@contAgent" , SqlDbType.NVarChar , 10 , "contAgent" ));
			cmd.Parameters.Add(new SqlParameter("@operator" , SqlDbType.NVarChar , 10 , "operator" ));
			cmd.Parameters.Add(new SqlParameter("@tonnage" , SqlDbType.Float , 8 , "tonnage" ));
			cmd.Parameters.Add(new SqlParameter("@datePrepare" , SqlDbType.DateTime , 8 , "datePrepare" ));
			cmd.Parameters.Add(new SqlParameter("@isdnno" , SqlDbType.NVarChar , 20 , "isdnno" ));
			cmd.Parameters.Add(new SqlParameter("@shipbayNo" , SqlDbType.NVarChar , 20 , "shipbayNo" ));
			cmd.Parameters.Add(new SqlParameter("@activity" , SqlDbType.NVarChar , 2 , "activity" ));
			cmd.Parameters.Add(new SqlParameter("@cylocation" , SqlDbType.NVarChar , 10 , "cylocation" ));
			
			cmd.Parameters[ "@vesselID" ].Value = vesselID;
			cmd.Parameters[ "@brinenoVslID" ].Value = brinenoVslID;
			cmd.Parameters[ "@containerno" ].Value = containerno;
			cmd.Parameters[ "@contStatus" ].Value = contStatus;
			cmd.Parameters[ "@contAgent" ].Value = contAgent;
			cmd.Parameters[ "@operator" ].Value = Operator;
			cmd.Parameters[ "@tonnage" ].Value = tonnage;
			cmd.Parameters[ "@datePrepare" ].Value = datePrepare;
			// Assignment looks up the parameter by the exact name used in the Add above, so these
			// lines must change together.
			cmd.Parameters[ "@isdnno" ].Value = isdnNo;
			cmd.Parameters[ "@shipbayNo" ].Value = ShipBayNo;
			cmd.Parameters[ "@cylocation" ].Value = location;
			// The activity is the last value set. Every Add has already run, so each lookup finds
			// its parameter.
			cmd.Parameters[ "@activity" ].Value = activity;
		}
	}
}
