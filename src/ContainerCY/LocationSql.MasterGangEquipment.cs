/*
 * Saves vessel gang counts and edited rows from several maintenance tables back to SQL Server. The
 * vessel update builds its own SqlCommand, runs a stored procedure once and reports whether any
 * row changed. Each table save follows one pattern: a Set…SqlCommand method writes INSERT, UPDATE
 * and DELETE text into the shared insCmd, updCmd and delCmd and attaches them to the shared
 * adapter ad, then UpdateTable pushes the DataSet's changes through them. Because those command
 * objects are reused for every table, the matching Set… call must run right before each
 * UpdateTable call. Every public save method catches its errors, stores a message through
 * SetErrorMsg and returns false.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using SolvoRio.MSSqlConnect;

using SolvoRio.AccessRight;

namespace SolvoRio.SyriTia.ContainerCY
{
	public partial class LocationSql : SqlBaseLib 	
	{
		#region Command using StoreProcedure, SqlCommand & Parameters
		/// <summary>
		/// Returns true only when the stored procedure reports at least one affected row; any
		/// failure leaves the count at 0 and returns false with the exception message kept in
		/// SetErrorMsg.
		/// </summary>
		public bool UpdateStvVessel(string vslID,string vslName,string voy,int noGang1,int noGang2,int noGang3,int noGang4,
			string jentera,string jenteraDesc,string jenPetak,string jenPetakDesc,string tallyClert,string tallyClertDesc,string stevedor,string stevedorDesc)	
		{
			// Using Stored procedure brineno_UpdateStvVessel
			SqlCommand sqlCom = new SqlCommand();
			// The helper takes vessel ID, voyage, then name, unlike this method's own order, and
			// the arguments here are passed in that helper order.
			SetStvVesselParameter(ref sqlCom, vslID,voy,vslName,noGang1,noGang2,noGang3,noGang4,jentera,jenteraDesc,jenPetak,jenPetakDesc,
							   tallyClert,tallyClertDesc,stevedor,stevedorDesc);
			sqlCom.CommandType = CommandType.StoredProcedure;
			sqlCom.CommandText = "brineno_UpdateStvVessel";	
			// The command borrows the connection from the base class; it is neither opened nor
			// closed here.
			sqlCom.Connection = base.GetConnection;	

			// Starting at 0 makes a thrown exception and a zero-row result both give false.
			// ExecuteNonQuery also returns -1 when the procedure suppresses row counts, which
			// gives false as well.
			int recordEffected = 0;
			try
			{
				// ExecuteNonQuery : for text,insert,update and delete
				recordEffected = sqlCom.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// Only the message is kept; the exception is not rethrown, so callers must check
				// the return value and the error message.
				base.SetErrorMsg = ex.Message;
			}

			// Example: one vessel row updated gives 1 > 0, so true; no matching vessel gives 0, so
			// false.
			return recordEffected > 0;
		}

		/// <summary>
		/// Adds the fifteen stored-procedure parameters first, then fills their values by looking
		/// each one up by name, so every name in the second block must exactly match one added in
		/// the first.
		/// </summary>
		private void SetStvVesselParameter(ref SqlCommand cmd,string vslID,string voy,string vslName,int noGang1,int noGang2,int noGang3,int noGang4,
			string jentera,string jenteraDesc,string jenPetak,string jenPetakDesc,string tallyClert,string tallyClertDesc,string stevedor,string stevedorDesc)
		{
			// The four gang counts go as 4-byte SQL int values.
			cmd.Parameters.Add(new SqlParameter("@noGang1", SqlDbType.Int, 4,"noGang1"));
			cmd.Parameters.Add(new SqlParameter("@noGang2", SqlDbType.Int, 4, "noGang2"));
			cmd.Parameters.Add(new SqlParameter("@noGang3", SqlDbType.Int, 4, "noGang3"));
			cmd.Parameters.Add(new SqlParameter("@noGang4", SqlDbType.Int, 4, "noGang3"));
			// Codes are declared as NVarChar of 10 and their descriptions as 35. For
			// variable-length types, Size caps how much of a longer string is sent.
			cmd.Parameters.Add(new SqlParameter("@jentera",SqlDbType.NVarChar,10,"jentera"));
			cmd.Parameters.Add(new SqlParameter("@jenteraDesc",SqlDbType.NVarChar,35,"jenteraDesc"));
			cmd.Parameters.Add(new SqlParameter("@jenPetak",SqlDbType.NVarChar,10,"jenPetak"));
			cmd.Parameters.Add(new SqlParameter("@jenPetakDesc",SqlDbType.NVarChar,35,"jenPetakDesc"));
			cmd.Parameters.Add(new SqlParameter("@tallyClert",SqlDbType.NVarChar,10,"tallyClert"));
			cmd.Parameters.Add(new SqlParameter("@tallyClertDesc",SqlDbType.NVarChar,35,"tallyClertDesc"));
			cmd.Parameters.Add(new SqlParameter("@stevedor",SqlDbType.NVarChar,10,"stevedor"));
			cmd.Parameters.Add(new SqlParameter("@stevedorDesc",SqlDbType.NVarChar,35,"stevedorDesc"));
			// Vessel ID and voyage code are also sent as NVarChar of 10, and the vessel name as
			// NVarChar of 50.
			cmd.Parameters.Add(new SqlParameter("@vesselID",SqlDbType.NVarChar,10,"vesselID"));
			cmd.Parameters.Add(new SqlParameter("@vesselName",SqlDbType.NVarChar,50,"vesselName"));
			cmd.Parameters.Add(new SqlParameter("@voyageCode",SqlDbType.NVarChar,10,"voyageCode"));

			// Values come straight from the method arguments, so the source-column names given
			// above play no part in this direct call.
			cmd.Parameters["@noGang1"].Value = noGang1;
			cmd.Parameters["@noGang2"].Value = noGang2;
			cmd.Parameters["@noGang3"].Value = noGang3;
			cmd.Parameters["@noGang4"].Value = noGang4;
			cmd.Parameters["@jentera"].Value = jentera;
			cmd.Parameters["@jenteraDesc"].Value = jenteraDesc;
			cmd.Parameters["@jenPetak"].Value = jenPetak;
			cmd.Parameters["@jenPetakDesc"].Value = jenPetakDesc;
			cmd.Parameters["@tallyClert"].Value = tallyClert;
			cmd.Parameters["@tallyClertDesc"].Value = tallyClertDesc;
			cmd.Parameters["@stevedor"].Value = stevedor;
			cmd.Parameters["@stevedorDesc"].Value = stevedorDesc;
			cmd.Parameters["@vesselID"].Value = vslID;
			cmd.Parameters["@vesselName"].Value = vslName;
			cmd.Parameters["@voyageCode"].Value = voy;
		}
		#endregion

		#region Update for MasterGanglistItem Table  	//MasterGanglist Item Maintanence
		/// <summary>
		/// Saves pending changes for the MasterGanglistItem table held in dsUser. It returns false
		/// and records a message if UpdateTable reports failure or anything throws.
		/// </summary>
		public bool UpdateDataMasterItem(string TBName)		// (MasterGanglistItem table)	
		{
			bool isDataSaved=false;
			try
			{	
				// Must run first so the shared adapter carries MasterGanglistItem commands and not
				// those left by an earlier save for another table.
				SetMasterGanglistItemSqlCommand(); 
				if (UpdateTable(TBName, ref ad, ref dsUser) == true)
					isDataSaved = true;
				else
					SetErrorMsg = GetErrorMsg;
			}
			catch(Exception ex)
			{
				SetErrorMsg = "UpdateDBase - " + ex.Message;	
			}	
			return isDataSaved;
		} 	

		/// <summary>
		/// Builds the three adapter commands for MasterGanglistItem. All three get the same full
		/// parameter set, which includes both current-value and original-value parameters.
		/// </summary>
		public void SetMasterGanglistItemSqlCommand()
		{	
			insCmd.CommandText = "INSERT INTO MasterGanglistItem(code, Stevedore, WorkID, name, IC, Passport, Permit, "+
				"PermitExpiry, addr1, addr2, addr3, Category, GreenCard, IssuedDate, Counter, Safety, SafetyDate, BRINENO_passNo) "+
				"VALUES (@code1, @Stevedore1, @WorkID, @name, @IC, @Passport, @Permit, @PermitExpiry, @addr1, @addr2, "+
				"@addr3, @Category, @GreenCard, @IssuedDate, @Counter, @Safety, @SafetyDate, @BRINENO_passNo)";
			SetMasterGanglistItemSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			// The WHERE clause uses the row's original WorkID and code. Example: a row loaded with
			// code "A1" and edited to "A2" sends @code1 = "A2" and @Original_code1 = "A1", so the
			// old row is found and its key is rewritten.
			updCmd.CommandText = "UPDATE MasterGanglistItem SET code = @code1, Stevedore = @Stevedore1, WorkID = @WorkID, " +
				"name = @name, IC = @IC, Passport = @Passport, Permit = @Permit, PermitExpiry = @PermitExpiry, addr1 = @addr1, " +
				"addr2 = @addr2, addr3 = @addr3, Category = @Category, GreenCard = @GreenCard, IssuedDate = @IssuedDate, " +
				"Counter = @Counter, Safety = @Safety, SafetyDate = @SafetyDate, BRINENO_passNo = @BRINENO_passNo WHERE (WorkID = " +
				"@Original_WorkID) AND (code = @Original_code1)";
			SetMasterGanglistItemSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			// Deletes match on the original key pair, because a deleted row only has original
			// values left.
			delCmd.CommandText = "DELETE FROM MasterGanglistItem WHERE (WorkID = @Original_WorkID) AND (code = " +
				"@Original_code1)";
			SetMasterGanglistItemSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		} 	

		/// <summary>
		/// Points the given command at the base connection and replaces its parameters with the
		/// MasterGanglistItem set. Each parameter names the DataTable column it reads from when the
		/// adapter runs.
		/// </summary>
		private void SetMasterGanglistItemSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;
			// Clearing is required because the same command objects are reused across tables.
			// Leftover parameters with the same names would cause duplicate-name errors or bind
			// values from the wrong column.
			cmd.Parameters.Clear();

			// The parameter is called @code1 but reads the "code" column, and the SQL text above
			// uses @code1.
			cmd.Parameters.Add(new SqlParameter("@code1", System.Data.SqlDbType.NVarChar, 15, "code"));	
			cmd.Parameters.Add(new SqlParameter("@Stevedore1", System.Data.SqlDbType.NVarChar, 14, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@WorkID", System.Data.SqlDbType.NVarChar, 15, "WorkID"));
			cmd.Parameters.Add(new SqlParameter("@name", System.Data.SqlDbType.NVarChar, 50, "name"));
			cmd.Parameters.Add(new SqlParameter("@IC", System.Data.SqlDbType.NVarChar, 17, "IC")); 
			cmd.Parameters.Add(new SqlParameter("@Passport", System.Data.SqlDbType.NVarChar, 20, "Passport"));
			cmd.Parameters.Add(new SqlParameter("@Permit", System.Data.SqlDbType.NVarChar, 10, "Permit"));
			cmd.Parameters.Add(new SqlParameter("@PermitExpiry", System.Data.SqlDbType.DateTime, 8, "PermitExpiry"));
			cmd.Parameters.Add(new SqlParameter("@addr1", System.Data.SqlDbType.NVarChar, 50, "addr1"));
			cmd.Parameters.Add(new SqlParameter("@addr2", System.Data.SqlDbType.NVarChar, 50, "addr2"));
			cmd.Parameters.Add(new SqlParameter("@addr3", System.Data.SqlDbType.NVarChar, 50, "addr3"));
			cmd.Parameters.Add(new SqlParameter("@Category", System.Data.SqlDbType.NVarChar, 2, "Category"));
			cmd.Parameters.Add(new SqlParameter("@GreenCard", System.Data.SqlDbType.Bit, 1, "GreenCard"));
			cmd.Parameters.Add(new SqlParameter("@IssuedDate", System.Data.SqlDbType.DateTime, 8, "IssuedDate"));
			cmd.Parameters.Add(new SqlParameter("@Counter", System.Data.SqlDbType.Int, 4, "Counter"));
			cmd.Parameters.Add(new SqlParameter("@Safety", System.Data.SqlDbType.Bit, 1, "Safety"));
			cmd.Parameters.Add(new SqlParameter("@SafetyDate", System.Data.SqlDbType.DateTime, 8, "SafetyDate"));
			cmd.Parameters.Add(new SqlParameter("@BRINENO_passNo", System.Data.SqlDbType.NVarChar, 10, "BRINENO_passNo"));
			// DataRowVersion.Original makes these two parameters read the value the row had when
			// loaded, not its edited value. That is what lets the WHERE clause find a row whose
			// key columns were changed.
			cmd.Parameters.Add(new SqlParameter("@Original_WorkID", System.Data.SqlDbType.NVarChar, 15,ParameterDirection.Input, false,0, 0,"WorkID", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_code1", System.Data.SqlDbType.NVarChar, 16, ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
		}   
		#endregion
						
		#region Update for MasterGanglist Table 
		/// <summary>
		/// Same save pattern as UpdateDataMasterItem, but for MasterGanglist and with the dsMaster
		/// DataSet instead of dsUser.
		/// </summary>
		public bool UpdateDataMaster(string TBName)	// (MasterGanglist table)	
		{
			bool isDataSaved = false;

			try
			{
				// Sets the shared adapter's commands for MasterGanglist before UpdateTable uses
				// them.
				SetMasterGanglistSqlCommand();

				if (UpdateTable(TBName, ref ad, ref dsMaster) == true)
					isDataSaved = true;
				else
					SetErrorMsg = GetErrorMsg;
			}
			catch(Exception ex)
			{
				SetErrorMsg = "UpdateDBase - " + ex.Message;	
			}	

			return isDataSaved;
		} 	

		/// <summary>
		/// Builds MasterGanglist commands whose UPDATE and DELETE compare every column against its
		/// original value, so a row changed by someone else since it was loaded matches nothing.
		/// </summary>
		public void SetMasterGanglistSqlCommand()
		{	
			insCmd.CommandText = "INSERT INTO MasterGanglist(code, Stevedore, license, Submit, expiry, Equipment, EquipmentCode, EquipmentDate) "+
				"VALUES (@code, @Stevedore, @license, @Submit, @expiry, @Equipment, @EquipmentCode, @EquipmentDate)";
			SetMasterGanglistSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			// Each test has the form "X = @orig OR @orig IS NULL AND X IS NULL". AND binds tighter
			// than OR, and NULL = NULL is not true in SQL, so the second half is what lets two
			// NULLs count as equal. If any column differs from what was loaded, zero rows are
			// affected.
			updCmd.CommandText = "UPDATE MasterGanglist SET code = @code, Stevedore = @Stevedore, license = @license, Submit = @Submit, "+
				"expiry = @expiry, Equipment = @Equipment, EquipmentCode = @EquipmentCode, EquipmentDate = @EquipmentDate WHERE (code = @Original_code) "+
				"AND (Equipment = @Original_Equipment OR @Original_Equipment IS NULL AND Equipment IS NULL) AND (EquipmentCode = @Original_EquipmentCode OR "+
				"@Original_EquipmentCode IS NULL AND EquipmentCode IS NULL) AND (EquipmentDate = @Original_EquipmentDate OR @Original_EquipmentDate IS NULL "+
				"AND EquipmentDate IS NULL) AND (Stevedore = @Original_Stevedore OR @Original_Stevedore IS NULL AND Stevedore IS NULL) AND (Submit = @Original_Submit "+
				"OR @Original_Submit IS NULL AND Submit IS NULL) AND (expiry = @Original_expiry OR @Original_expiry IS NULL AND expiry IS NULL) AND (license = @Original_license OR @Original_license IS NULL AND license IS NULL)";
			SetMasterGanglistSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			// Deletes use the same all-column check, so a row edited elsewhere since loading is
			// not removed.
			delCmd.CommandText = "DELETE FROM MasterGanglist WHERE (code = @Original_code) "+
				"AND (Equipment = @Original_Equipment OR @Original_Equipment IS NULL AND Equipment IS NULL) AND (EquipmentCode = @Original_EquipmentCode OR "+
				"@Original_EquipmentCode IS NULL AND EquipmentCode IS NULL) AND (EquipmentDate = @Original_EquipmentDate OR @Original_EquipmentDate IS NULL "+
				"AND EquipmentDate IS NULL) AND (Stevedore = @Original_Stevedore OR @Original_Stevedore IS NULL AND Stevedore IS NULL) AND (Submit = @Original_Submit "+
				"OR @Original_Submit IS NULL AND Submit IS NULL) AND (expiry = @Original_expiry OR @Original_expiry IS NULL AND expiry IS NULL) AND (license = @Original_license OR @Original_license IS NULL AND license IS NULL)";
			SetMasterGanglistSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		} 	

		/// <summary>
		/// Current-value parameters feed the SET and VALUES lists. The eight Original_ parameters
		/// feed the concurrency WHERE clause. Sizes match between each pair, for example 50 for
		/// license.
		/// </summary>
		private void SetMasterGanglistSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@code", System.Data.SqlDbType.NVarChar, 15, "code"));
			cmd.Parameters.Add(new SqlParameter("@Stevedore", System.Data.SqlDbType.NVarChar, 14, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@license", System.Data.SqlDbType.NVarChar, 50, "license"));
			cmd.Parameters.Add(new SqlParameter("@Submit", System.Data.SqlDbType.DateTime, 8, "Submit"));
			cmd.Parameters.Add(new SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));
			cmd.Parameters.Add(new SqlParameter("@Equipment", System.Data.SqlDbType.Bit, 1, "Equipment"));
			cmd.Parameters.Add(new SqlParameter("@EquipmentCode", System.Data.SqlDbType.NVarChar, 10, "EquipmentCode"));
			cmd.Parameters.Add(new SqlParameter("@EquipmentDate", System.Data.SqlDbType.DateTime, 8, "EquipmentDate"));
			// Passing null as the value lets the adapter fill it from the row's Original version
			// at update time.
			cmd.Parameters.Add(new SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_Equipment", System.Data.SqlDbType.Bit, 1, ParameterDirection.Input, false, 0, 0, "Equipment", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_EquipmentCode", System.Data.SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "EquipmentCode", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_EquipmentDate", System.Data.SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "EquipmentDate", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_Stevedore", System.Data.SqlDbType.NVarChar, 14, ParameterDirection.Input, false, 0, 0, "Stevedore", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_Submit", System.Data.SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "Submit", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_expiry", System.Data.SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "expiry", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_license", System.Data.SqlDbType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "license", System.Data.DataRowVersion.Original, null));
		}   
		#endregion
	
		#region Update for Equipment & SystemParam
		/// <summary>
		/// Chooses the command set by table name, then saves that table's pending changes from
		/// dsUser through UpdateTable.
		/// </summary>
		public bool UpdateDBEquipment(string TBName) 
		{
			bool isDataSaved = false;
			try
			{					   
				// Trimming and upper-casing make the match ignore case and surrounding spaces; for
				// example " EquipmentList " selects the EquipmentList commands. A null name throws
				// here and ends up as an error message.
				switch(TBName.Trim().ToUpper())
				{
					case "EQUIPMENTLIST" : 
						SetEquipmentListSqlCommand();
						break;
					case "EQUIPMENTLISTITEM" :  
						SetEquipmentListItemSqlCommand(); 
						break;
					case "BRINENOEQUIPMENTLISTITEM" :  
						SetBRINENOEquipmentListItemSqlCommand(); 
						break;
					case "SYSTEMPARAM" :  
						SetEquipmentPowerSourceItemSqlCommand(); 
						break;
					// An unknown name throws and is caught below, so the caller gets false and
					// "UpdateDBase - <name> Not Exist!" in the error message.
					default	: 
						throw new Exception( TBName + " Not Exist!");
				}

				// Every branch saves from dsUser, so the matching table must be in that DataSet.
				if (UpdateTable(TBName, ref ad, ref dsUser) == true)
					isDataSaved = true;
				else
					SetErrorMsg = GetErrorMsg;
			}
			catch(Exception ex)
			{
				SetErrorMsg = "UpdateDBase - " + ex.Message;	
			}	

			return isDataSaved;
		} 	

		/// <summary>
		/// Builds EquipmentList commands keyed on the original code alone.
		/// </summary>
		public void SetEquipmentListSqlCommand()
		{	
			insCmd.CommandText = "INSERT INTO EquipmentList(code, Stevedore, Submit, expiry, MasterGang, MasterGangCode, MasterGangDate, Counter) "+
				"VALUES (@code, @Stevedore, @Submit, @expiry, @MasterGang, @MasterGangCode, @MasterGangDate, @Counter)";
			SetEquipmentListSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			// Only the original code is checked, so changes to other columns by someone else are
			// overwritten, unlike the MasterGanglist commands.
			updCmd.CommandText = "UPDATE EquipmentList SET code = @code, Stevedore = @Stevedore, Submit = @Submit, expiry = @expiry, "+
				"MasterGang = @MasterGang, MasterGangCode = @MasterGangCode, MasterGangDate = @MasterGangDate, Counter = @Counter WHERE (code = @Original_code)";
			SetEquipmentListSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM EquipmentList WHERE (code = @Original_code)";
			SetEquipmentListSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		} 	

		/// <summary>
		/// One Original_ parameter is enough because both UPDATE and DELETE filter only on code.
		/// </summary>
		private void SetEquipmentListSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@code", System.Data.SqlDbType.NVarChar, 15, "code"));			
			cmd.Parameters.Add(new SqlParameter("@Stevedore", System.Data.SqlDbType.NVarChar, 15, "Stevedore"));			
			cmd.Parameters.Add(new SqlParameter("@Submit", System.Data.SqlDbType.DateTime, 8, "Submit"));			
			cmd.Parameters.Add(new SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));			
			cmd.Parameters.Add(new SqlParameter("@MasterGang", System.Data.SqlDbType.Bit, 1, "MasterGang"));			
			cmd.Parameters.Add(new SqlParameter("@MasterGangCode", System.Data.SqlDbType.NVarChar, 10, "MasterGangCode"));			
			cmd.Parameters.Add(new SqlParameter("@MasterGangDate", System.Data.SqlDbType.DateTime, 8, "MasterGangDate"));			
			cmd.Parameters.Add(new SqlParameter("@Counter", System.Data.SqlDbType.Int, 4, "Counter"));			

			cmd.Parameters.Add(new SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 15, ParameterDirection.Input,false, 0, 0, "code", System.Data.DataRowVersion.Original, null));			
		}

		/// <summary>
		/// Builds EquipmentlistItem commands whose rows are identified by four original columns:
		/// Class, code, particulars and ID_Chasis.
		/// </summary>
		public void SetEquipmentListItemSqlCommand()
		{	
			insCmd.CommandText = "INSERT INTO EquipmentlistItem(code, particulars, Stevedore, Class, ID_Chasis, Quantity, GrossWeight, Volume, Length, "+
				"PowerSource, InsuranceNo, RoadTax, PermitNo, MaxLoad, Operator, SafetyDept, DateInspect, Condition, Remark, tariff_code, chargesCode) VALUES "+
				"(@code, @particulars, @Stevedore, @Class, @ID_Chasis, @Quantity, @GrossWeight, @Volume, @Length, @PowerSource, @InsuranceNo, @RoadTax, "+
				"@PermitNo, @MaxLoad, @Operator, @SafetyDept, @DateInspect, @Condition, @Remark, @tariff_code, @chargesCode)";
			SetEquipmentListItemSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			// Changing any of the four key columns in the DataTable still updates the right
			// database row, because the WHERE clause uses their Original versions.
			updCmd.CommandText = "UPDATE EquipmentlistItem SET code = @code, particulars = @particulars, Stevedore = @Stevedore, "+
				"Class = @Class, ID_Chasis = @ID_Chasis, Quantity = @Quantity, GrossWeight = @GrossWeight, Volume = @Volume, Length = @Length, "+
				"PowerSource = @PowerSource, InsuranceNo = @InsuranceNo, RoadTax = @RoadTax, PermitNo = @PermitNo, MaxLoad = @MaxLoad, "+
				"Operator = @Operator, SafetyDept = @SafetyDept, DateInspect = @DateInspect, Condition = @Condition, Remark = @Remark, tariff_code =@tariff_code, chargesCode= @chargesCode WHERE (Class = @Original_Class) "+
				"AND (code = @Original_code) AND (particulars = @Original_particulars) AND (ID_Chasis = @Original_ID_Chasis)";
			SetEquipmentListItemSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM EquipmentlistItem WHERE (Class = @Original_Class) AND (code = @Original_code) AND (particulars = @Original_particulars) AND (ID_Chasis = @Original_ID_Chasis)";
			SetEquipmentListItemSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		} 	

		/// <summary>
		/// SqlClient binds text-command parameters by name, so the order they are added here need
		/// not follow the column order in the SQL.
		/// </summary>
		private void SetEquipmentListItemSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;								
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@code", System.Data.SqlDbType.NVarChar, 15, "code"));
			cmd.Parameters.Add(new SqlParameter("@particulars", System.Data.SqlDbType.NVarChar, 20, "particulars"));
			cmd.Parameters.Add(new SqlParameter("@Stevedore", System.Data.SqlDbType.NVarChar, 10, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@Class", System.Data.SqlDbType.NVarChar, 2, "Class"));
			cmd.Parameters.Add(new SqlParameter("@ID_Chasis", System.Data.SqlDbType.NVarChar, 15, "ID_Chasis"));
			cmd.Parameters.Add(new SqlParameter("@Quantity", System.Data.SqlDbType.Int, 4, "Quantity"));
			// Measures such as GrossWeight, Volume, Length and MaxLoad go as 8-byte SQL float
			// values.
			cmd.Parameters.Add(new SqlParameter("@GrossWeight", System.Data.SqlDbType.Float, 8, "GrossWeight"));
			cmd.Parameters.Add(new SqlParameter("@Volume", System.Data.SqlDbType.Float, 8, "Volume"));
			cmd.Parameters.Add(new SqlParameter("@Length", System.Data.SqlDbType.Float, 8, "Length"));
			cmd.Parameters.Add(new SqlParameter("@PowerSource", System.Data.SqlDbType.Int, 4, "PowerSource"));
			cmd.Parameters.Add(new SqlParameter("@InsuranceNo", System.Data.SqlDbType.NVarChar, 20, "InsuranceNo"));
			cmd.Parameters.Add(new SqlParameter("@RoadTax", System.Data.SqlDbType.NVarChar, 20, "RoadTax"));
			cmd.Parameters.Add(new SqlParameter("@tariff_code", System.Data.SqlDbType.NVarChar, 10, "tariff_code"));
			cmd.Parameters.Add(new SqlParameter("@ChargesCode", System.Data.SqlDbType.NVarChar, 10, "ChargesCode"));
			cmd.Parameters.Add(new SqlParameter("@PermitNo", System.Data.SqlDbType.NVarChar, 20, "PermitNo"));
			cmd.Parameters.Add(new SqlParameter("@MaxLoad", System.Data.SqlDbType.Float, 8, "MaxLoad"));
			cmd.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.Int, 4, "Operator"));
			cmd.Parameters.Add(new SqlParameter("@SafetyDept", System.Data.SqlDbType.Bit, 1, "SafetyDept"));
			cmd.Parameters.Add(new SqlParameter("@DateInspect", System.Data.SqlDbType.DateTime, 8, "DateInspect"));
			cmd.Parameters.Add(new SqlParameter("@Condition", System.Data.SqlDbType.NVarChar, 2, "Condition"));
			cmd.Parameters.Add(new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar, 250, "Remark"));
			// These four Original_ parameters must stay in step with the four-column WHERE clauses
			// of both UPDATE and DELETE.
			cmd.Parameters.Add(new SqlParameter("@Original_Class", System.Data.SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "Class", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_particulars", System.Data.SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "particulars", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_ID_Chasis", System.Data.SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "ID_Chasis", System.Data.DataRowVersion.Original, null));
		}

		/// <summary>
		/// Builds SystemParam commands, used by the "SYSTEMPARAM" branch, keyed on the original
		/// CODE and TYPE pair.
		/// </summary>
		public void SetEquipmentPowerSourceItemSqlCommand()
		{	
			// DESC is a reserved word in SQL, so the column is bracketed, and its value is passed
			// through a parameter named @Param1.
			insCmd.CommandText = "INSERT INTO SystemParam(TYPE, CODE, [DESC]) VALUES (@TYPE, @CODE, @Param1)";
			SetEquipmentPowerSourceSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			updCmd.CommandText = "UPDATE SystemParam SET TYPE = @TYPE, CODE = @CODE, [DESC] = @Param1 WHERE (CODE = " +
				"@Original_CODE) AND (TYPE = @Original_TYPE)";
			SetEquipmentPowerSourceSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM SystemParam WHERE (CODE = @Original_CODE) AND (TYPE = @Original_TYPE)";
			SetEquipmentPowerSourceSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		} 	

		private void SetEquipmentPowerSourceSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@TYPE", System.Data.SqlDbType.NVarChar, 2, "TYPE"));
			cmd.Parameters.Add(new SqlParameter("@CODE", System.Data.SqlDbType.NVarChar, 5, "CODE"));
			// @Param1 reads the DataTable's "DESC" column, linking the parameter name in the SQL
			// to that column.
			cmd.Parameters.Add(new SqlParameter("@Param1", System.Data.SqlDbType.NVarChar, 35, "DESC"));
			// Original CODE and TYPE drive the WHERE clauses, so renaming either one in the
			// DataTable still finds the stored row.
			cmd.Parameters.Add(new SqlParameter("@Original_CODE", System.Data.SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "CODE", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_TYPE", System.Data.SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "TYPE", System.Data.DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_DESC", System.Data.SqlDbType.NVarChar, 35, ParameterDirection.Input, false, 0, 0, "DESC", System.Data.DataRowVersion.Original, null));
		}  
		#endregion

		#region Container WorkProgress
		/// <summary>
		/// Saves one of four work-progress tables from dsUser after choosing its commands by name,
		/// using the same case-insensitive matching and error handling as UpdateDBEquipment.
		/// </summary>
		public bool UpdateDataWorkProgress(string TBName)		
		{
			bool isDataSaved = false;			
			try
			{	
				// Matching ignores case and surrounding spaces, so "lkk_hdr" selects the LKK_HDR
				// commands.
				switch(TBName.Trim().ToUpper()) 
				{
				case "LKK_HDR" :
					SetLKKHdrSqlCommand(); 
					break; 		
				case "LKK_HATCH_HDR" :
					SetLKKHatchHdrSqlCommand(); 
					break; 
				case "LKK_HATCH_TIME" :
					SetLKKHatchTimeSqlCommand(); 
					break; 
				case "LKK_HATCH_CARGO" :
					SetLKKHatchCargoSqlCommand(); 
					break; 
				default	: 
					// An unrecognised table name becomes a caught exception, so the method returns
					// false with "UpdateDBase - <name> Not Exist!" as the message.
					throw new Exception( TBName + " Not Exist!");	
				}
				// The chosen Set… call must have replaced ad's commands just before this, or
				// changes would run through commands meant for another table.
				if (UpdateTable(TBName, ref ad, ref dsUser) == true)
					isDataSaved = true;
				else
					SetErrorMsg = GetErrorMsg;
			}
			catch(Exception ex)
			{
				SetErrorMsg = "UpdateDBase - " + ex.Message;	
			}	
			// True only when UpdateTable succeeded; every other path has already written an error
			// message.
			return isDataSaved;
		} 	
		#endregion
	} 	
} 	
