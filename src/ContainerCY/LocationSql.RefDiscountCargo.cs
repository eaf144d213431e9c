/*
 * Writes edits from a dataset back to reference tables. It loads the shared insert, update and
 * delete commands with SQL text and column-bound parameters, then hands the shared adapter and a
 * dataset to the base class's UpdateTable. Each Update method switches the base database to the
 * reference name, runs its matching Set...SqlCommand, updates, and switches back to the main name.
 * The setters are public and can also be called alone. Because the command objects and adapter are
 * shared fields, each setter overwrites what the previous one built. The class also runs one SQL
 * statement inside a transaction and returns the three database names.
 */
namespace SolvoRio.SyriTia.ContainerCY
{
	//ติดต่อกับฐานข้อมูล Server

	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	using SolvoRio.MSSqlConnect;


	/// <summary>
	/// Summary description for Location.
	/// </summary>
	public partial class LocationSql: SolvoRio.MSSqlConnect.SqlBaseLib
	{
		// INSERT,UPDATE,DELETE SQL STATEMENTS
	



		#region CustomerDiscount


		public bool UpdateRefCustomerDiscount(string TBName)
		{
			// Stays false unless UpdateTable succeeds; a failed update copies the base error
			// message, and an exception sets a message prefixed with the operation name.
			bool bRet = false;
			try
			{
				// The update must run while the base is switched to the reference database; the
				// main name is restored only after the update returns.
				base.ChangeDatabaseName(sRefTbl);
				SetCustDiscSqlCommand();
				// Reads from dsUser, the same dataset the cargo detail update uses, while the
				// cargo update reads from ds; TBName is passed through unchanged.
				if (base.UpdateTable(TBName,ref ad,ref dsUser))
					bRet = true;
				else
					base.SetErrorMsg = base.GetErrorMsg;
				base.ChangeDatabaseName(sMainDB);
			}
			catch(Exception ex)
			{
				base.SetErrorMsg = "UpdateDBase - " + ex.Message;
			}
			return bRet;
		}

		/// <summary>
		/// Ref_CustDiscount rows are keyed by Code plus DiscCode, so update matches only those two
		/// original values. Delete also requires the original description and discount to match, so
		/// if either changed in the database since loading, the delete finds no row.
		/// </summary>
		public void SetCustDiscSqlCommand()
		{
			insCmd.CommandText = "INSERT INTO " + sRefTbl + ".dbo.Ref_CustDiscount(Code, DiscCode, DiscDescription, Discount) VALUES (@Code, @DiscCode, @DiscDescription, @Discount)";
			SetCust_DiscSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			updCmd.CommandText = "UPDATE " + sRefTbl +
				".dbo.Ref_CustDiscount SET  Code = @Code, DiscCode = @DiscCode, DiscDescription = @DiscDescription, Discount = @Discount WHERE (Code = @Original_Code) AND (DiscCode = @Original_DiscCode)";
			SetCust_DiscSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM " + sRefTbl +
				".dbo.Ref_CustDiscount WHERE (Code = @Original_Code) AND (DiscCode = @Original_DiscCode) AND (DiscDescription = @Original_DiscDescription) AND (Discount = @Original_Discount)";
			SetCust_DiscSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		}
		private void SetCust_DiscSqlCmdParameter(ref SqlCommand cmd)
		{
			// Every command runs on the base class connection, whichever database it currently has
			// selected.
			cmd.Connection = base.GetConnection;

			// INSERT
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.NVarChar, 10, "Code"));
			cmd.Parameters.Add(new SqlParameter("@DiscCode", SqlDbType.NVarChar, 10, "DiscCode"));
			cmd.Parameters.Add(new SqlParameter("@DiscDescription", SqlDbType.NVarChar, 50, "DiscDescription"));
			// Discount is sent as text of up to 15 characters, not as a number.
			cmd.Parameters.Add(new SqlParameter("@Discount", SqlDbType.NVarChar, 15, "Discount"));

			// WHERE CONDITIONS
			cmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_DiscCode", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DiscCode", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_DiscDescription", SqlDbType.NVarChar, 50, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DiscDescription", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_Discount", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Discount", DataRowVersion.Original, null));
		}
		#endregion

		// OPR Cargo
		public bool UpdateOprCargo(string TBName)
		{
			// Follows the same switch, build, update and switch-back sequence as the customer
			// discount update, but against OPR_Cargo.
			bool bRet = false;
			try
			{
				base.ChangeDatabaseName(sRefTbl);
				SetOprCargoSqlCommand();
				// Reads from ds rather than dsUser.
				if (base.UpdateTable(TBName,ref ad,ref ds))
					bRet = true;
				else
					base.SetErrorMsg = base.GetErrorMsg;
				base.ChangeDatabaseName(sMainDB);
			}
			catch(Exception ex)
			{
				base.SetErrorMsg = "UpdateDBase - " + ex.Message;
			}
			return bRet;
		}

		public void SetOprCargoSqlCommand()
		{
			insCmd.CommandText = "INSERT INTO " + sRefTbl + 
				".dbo.OPR_Cargo(Code, Description, DocId, ChrgCode) VALUES (@Code, @Description, @DocId, @ChrgCode)"; 
			SetOpr_CargoSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			updCmd.CommandText = "UPDATE " + sRefTbl +
				".dbo.OPR_Cargo SET Code = @Code, Description = @Description, DocId = @DocId, ChrgCode = @ChrgCode WHERE (Code = @Original_Code)"; 
			SetOpr_CargoSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM " + sRefTbl + ".dbo.OPR_Cargo WHERE (Code = @Original_Code)"; 
			SetOpr_CargoSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		}
		private void SetOpr_CargoSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;

			// INSERT
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.NVarChar, 5, "Code"));
			cmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
			cmd.Parameters.Add(new SqlParameter("@DocId", SqlDbType.NVarChar, 5, "DocId"));
			cmd.Parameters.Add(new SqlParameter("@ChrgCode", SqlDbType.NVarChar, 15, "ChrgCode"));

			// WHERE CONDITIONS
			cmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", DataRowVersion.Original, null));
		}

		#region CustomerTariff

		/// <summary>
		/// These statements name the table without the reference database prefix. They therefore
		/// act on whatever database the connection has selected when the adapter runs, and no
		/// method here switches databases for them.
		/// </summary>
		public void SetRefCustomerTariffSqlCommand()
		{
			insCmd.CommandText = "INSERT INTO Ref_Customer_Tariff(Code, Description, Customer, Size, Status, Tariff, Rate, DGClass) VALUES (@Code, @Description, @Customer, @Size, @Status, @Tariff, @Rate, @DGClass)";
			SetRefCust_TariffSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			updCmd.CommandText = "UPDATE Ref_Customer_Tariff SET Code = @Code, Description = @Description, Customer = @Customer, Size = @Size, Status = @Status, Tariff = @Tariff, Rate = @Rate, DGClass = @DGClass WHERE (Code = @Original_Code) AND (Customer = @Original_Customer)";
			SetRefCust_TariffSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM Ref_Customer_Tariff WHERE (Code = @Original_Code) AND (Customer = @Original_Customer)";
			SetRefCust_TariffSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		}
		/// <summary>
		/// Rate is the only non-text column, sent as Float. Rows are keyed by Code and Customer
		/// through their original values.
		/// </summary>
		private void SetRefCust_TariffSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;

			// INSERT
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.NVarChar, 15, "Code"));
			cmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 100, "Description"));
			cmd.Parameters.Add(new SqlParameter("@Customer", SqlDbType.NVarChar, 10, "Customer"));
			cmd.Parameters.Add(new SqlParameter("@Size", SqlDbType.NVarChar, 2, "Size"));
			cmd.Parameters.Add(new SqlParameter("@Status", SqlDbType.NVarChar, 3, "Status"));
			cmd.Parameters.Add(new SqlParameter("@Tariff", SqlDbType.NVarChar, 15, "Tariff"));
			cmd.Parameters.Add(new SqlParameter("@Rate", SqlDbType.Float, 8, "Rate"));
			cmd.Parameters.Add(new SqlParameter("@DGClass", SqlDbType.NVarChar, 2, "DGClass"));

			// WHERE CONDITIONS
			cmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_Customer", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Customer", DataRowVersion.Original, null));
		}
		public void SetRefCustomerTariffSqlCommand1()
		{
			insCmd.CommandText = "INSERT INTO Ref_Customer_Tariff(FreeDays) VALUES (@Period)";
			SetRefCust_TariffSqlCmdParameter1(ref insCmd);
			ad.InsertCommand = insCmd;

			updCmd.CommandText = "UPDATE Ref_Customer_Tariff SET FreeDays = @Period WHERE (Code = @Original_Code) AND (Customer = @Original_Customer)";
			SetRefCust_TariffSqlCmdParameter1(ref updCmd);
			ad.UpdateCommand = updCmd;
		}
		private void SetRefCust_TariffSqlCmdParameter1(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;

			// INSERT
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@Period", SqlDbType.NVarChar, 15, "FreeDays"));			
			cmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_Customer", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Customer", DataRowVersion.Original, null));
		}
		#endregion


		#region CargoDetail
		/// <summary>
		/// Same sequence as the other Update methods, reading from dsUser. Because the
		/// Ref_Cargo_Detail statements carry no database prefix, the switch to the reference name
		/// is what points them at that database.
		/// </summary>
		public bool UpdateDBRefCargoDetail(string TBName)
		{
			bool bRet = false;
			try
			{
				base.ChangeDatabaseName(sRefTbl);
				SetRefCargoDetailSqlCommand();
				if (base.UpdateTable(TBName,ref ad,ref dsUser))
					bRet = true;
				else
					base.SetErrorMsg = base.GetErrorMsg;
				base.ChangeDatabaseName(sMainDB);
			}
			catch(Exception ex)
			{
				base.SetErrorMsg = "UpdateDBase - " + ex.Message;
			}
			return bRet;
		}

		public void SetRefCargoDetailSqlCommand()
		{
			insCmd.CommandText = "INSERT INTO Ref_Cargo_Detail(rgo_type_code, cargo_type_desc, tpgh_code, user_id, update_date) VALUES (@rgo_type_code, @cargo_type_desc, @tpgh_code, @user_id, @update_date)";
			SetRefCargoDetailSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			updCmd.CommandText = "UPDATE Ref_Cargo_Detail SET rgo_type_code = @rgo_type_code, cargo_type_desc = @cargo_type_desc, tpgh_code = @tpgh_code, user_id = @user_id, update_date = @update_date WHERE (rgo_type_code = @Original_rgo_type_code)";
			SetRefCargoDetailSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			delCmd.CommandText = "DELETE FROM Ref_Cargo_Detail WHERE (rgo_type_code = @Original_rgo_type_code)";
			SetRefCargoDetailSqlCmdParameter(ref delCmd);
			ad.DeleteCommand = delCmd;
		}
		/// <summary>
		/// rgo_type_code is the key, bound at length 4. update_date is bound as DateTime, and every
		/// other column is bound as text.
		/// </summary>
		private void SetRefCargoDetailSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;

			// INSERT
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@rgo_type_code", SqlDbType.NVarChar, 4, "rgo_type_code"));
			cmd.Parameters.Add(new SqlParameter("@cargo_type_desc", SqlDbType.NVarChar, 50, "cargo_type_desc"));
			cmd.Parameters.Add(new SqlParameter("@tpgh_code", SqlDbType.NVarChar, 6, "tpgh_code"));
			cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 20, "user_id"));
			cmd.Parameters.Add(new SqlParameter("@update_date", SqlDbType.DateTime, 4, "update_date"));

			// WHERE CONDITIONS
			cmd.Parameters.Add(new SqlParameter("@Original_rgo_type_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "rgo_type_code", DataRowVersion.Original, null));
		}
		#endregion


		#region Operation

		//	++ General SQL Command ++
//		==========================================================================
		/// <summary> execute sql statement using transaction </summary> 
//		--------------------------------------------------------------------------
		public bool ExecuteWithTransaction(string SQLStatement)
		{
			bool bRet = false;
			// Starts null so the catch can tell whether a transaction was ever opened.
			SqlTransaction sqlTran=null;
			
			try
			{
				// BeginTransaction needs an open connection. If it throws, sqlTran stays null and
				// the catch skips the rollback.
				sqlTran = base.GetConnection.BeginTransaction();

				// cmdCommon is shared, so its text, connection and transaction are all reset on
				// each call.
				cmdCommon.CommandText = SQLStatement;
				cmdCommon.Connection  = base.GetConnection;
				cmdCommon.Transaction = sqlTran;
				cmdCommon.ExecuteNonQuery();

				// Commits only after ExecuteNonQuery returns. A failing statement is rolled back
				// as a whole and the method returns false.
				sqlTran.Commit();
				bRet = true;
			}
			catch(Exception ex)
			{
				if (sqlTran != null ) sqlTran.Rollback();
				
				// The message goes to ErrMsg, not to SetErrorMsg as in the update methods.
				ErrMsg = "ExecuteWithTransaction :" + ex.Message;
			}
			finally
			{
				sqlTran = null;
			}
			return  bRet;
		}
		#endregion

		#region Connection in PortOperation

		public string GetE_GatewayDatabaseName_cm()
		{
			return sGateWay;
		}

		/// <summary>
		/// sRefTbl and sMainDB are the two names the update methods switch between.
		/// </summary>
		public string GetReferenceDatabaseName_cm()
		{
			return sRefTbl;
		}

		public string GetStevedoreDatabaseName_cm()
		{
			return sMainDB;
		}

		#endregion
	}
}
