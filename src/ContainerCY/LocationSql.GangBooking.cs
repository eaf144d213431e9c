/*
 * Prepares the shared data adapter `ad` with insert, update and delete commands for one table at a
 * time, then passes that adapter and the dataset `dsUser` to base.UpdateTable so changed rows are
 * written to SQL Server. Each Set...SqlCommand method writes SQL text into the shared insCmd,
 * updCmd and delCmd objects and calls a matching parameter method. That method binds the command
 * to base.GetConnection and rebuilds its parameters from DataTable column names. The UpdateDB...
 * methods choose a builder from a table name before calling UpdateTable. Because every builder
 * reuses the same three command objects, the builder called last decides what the adapter runs.
 * Failures are not thrown to callers; the methods set base.SetErrorMsg and return false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.ContainerCY
{
	/// <summary>
	/// Summary description for LocationSql.
	/// </summary>
	public partial class LocationSql:SqlBaseLib
	{
		/// <summary>
		/// Builds the commands for the booking header, which is keyed on book_No alone. Update and
		/// delete find the database row by the row's original book_No, so a key edited in the
		/// DataSet still reaches its old row, and the update writes the new key.
		/// </summary>
		public void SetBookingHdrSqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO book_gang_hdr(book_No, vsl_id, vsl_name, ref_no, scn_no, internal_scn, sa, lsa, dsa, lfa, dfa, charge_to_acc, split_charge, book_date, roc_no, user_id, tally_clerk, applicant_name, applicant_phone) VALUES (@book_No, @vsl_id, @vsl_name,@ref_no, @scn_no, @internal_scn, @sa, @lsa, @dsa, @lfa, @dfa, @charge_to_acc, @split_charge, @book_date, @roc_no, @user_id, @tally_clerk, @applicant_name, @applicant_phone)";
			// The same parameter set is attached to all three commands, so insert, update and
			// delete each carry every column parameter plus @Original_book_No.
			SetBookingHdrSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE book_gang_hdr SET book_No = @book_No, vsl_id= @vsl_id, vsl_name= @vsl_name, ref_no = @ref_no, scn_no = @scn_no, internal_scn = @internal_scn, sa = @sa, lsa = @lsa, dsa = @dsa, lfa = @lfa, dfa = @dfa, charge_to_acc = @charge_to_acc, split_charge = @split_charge, book_date = @book_date, roc_no = @roc_no, user_id = @user_id, tally_clerk = @tally_clerk, applicant_name = @applicant_name, applicant_phone = @applicant_phone WHERE (book_No = @Original_book_No)";
			SetBookingHdrSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			//SetDeleteCommand
			delCmd.CommandText="DELETE FROM book_gang_hdr WHERE (book_No = @Original_book_No)";
			SetBookingHdrSqlCmdParameter(ref delCmd );
			ad.DeleteCommand= delCmd;
		}


		private void SetBookingHdrSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			// The connection is set again on every rebuild, so a command always uses whatever
			// base.GetConnection returns at the time the builder runs.
			cmd.Connection =base.GetConnection;
			// Clearing is required because the same command objects are reused by every builder in
			// this class; without it, parameters left by a previous table's builder would stay on
			// the command.
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@book_No", SqlDbType.NVarChar, 20, "book_No"));
			cmd.Parameters.Add(new SqlParameter("@ref_no", SqlDbType.NVarChar, 20, "ref_no"));
			cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
			cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
			cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
			cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
			cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 14, "sa"));
			cmd.Parameters.Add(new SqlParameter("@lsa", SqlDbType.NVarChar, 14, "lsa"));
			cmd.Parameters.Add(new SqlParameter("@dsa", SqlDbType.NVarChar, 14, "dsa"));
			cmd.Parameters.Add(new SqlParameter("@lfa", SqlDbType.NVarChar, 14, "lfa"));
			cmd.Parameters.Add(new SqlParameter("@dfa", SqlDbType.NVarChar, 14, "dfa"));
			cmd.Parameters.Add(new SqlParameter("@charge_to_acc", SqlDbType.NVarChar, 35, "charge_to_acc"));
			// split_charge is sent as a SQL bit, so the DataTable column should hold boolean
			// values.
			cmd.Parameters.Add(new SqlParameter("@split_charge", SqlDbType.Bit, 1, "split_charge"));
			cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
			cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 10, "roc_no"));
			cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 10, "user_id"));
			cmd.Parameters.Add(new SqlParameter("@tally_clerk", SqlDbType.NVarChar, 14, "tally_clerk"));
			cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
			cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
			// This overload sets: input direction, not nullable, precision and scale 0, source
			// column book_No, DataRowVersion.Original, and no fixed value. Example: a row loaded
			// with book_No "B1" and edited to "B2" sends @book_No = "B2" and @Original_book_No =
			// "B1". The UPDATE therefore sets B2 on the row WHERE book_No = B1.
			cmd.Parameters.Add(new SqlParameter("@Original_book_No", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "book_No", DataRowVersion.Original, null));
		}

		/// <summary>
		/// Builds the commands for booking items. An item is identified by the composite of
		/// book_No, gang_co, oprt_type, required_on and shift, all taken from original values.
		/// request_no is not part of that key; it is used only to reach related tables after an
		/// update.
		/// </summary>
		public void SetBookingItemSqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO book_gang_itm(book_No, request_no, oprt_type, gang_co, shift, required_on, no_of_gang, remark, internal_scn, scn_no) VALUES (@book_No, @request_no, @oprt_type, @gang_co, @shift, @required_on, @no_of_gang, @remark, @internal_scn, @scn_no)";
			SetBookingItemSqlCmdParameter(ref insCmd);
			ad.InsertCommand=insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE book_gang_itm SET book_No = @book_No, request_no = @request_no, oprt_type = @oprt_type, gang_co = @gang_co, shift = @shift, required_on = @required_on, no_of_gang = @no_of_gang, remark = @remark, internal_scn = @internal_scn, scn_no = @scn_no WHERE (book_No = @Original_book_No) AND (gang_co = @Original_gang_co) AND (oprt_type = @Original_oprt_type) AND (required_on = @Original_required_on) AND (shift = @Original_shift) ";
			// The checks and follow-up statements are appended to the same batch. @@ROWCOUNT must
			// come directly after the item UPDATE, because any statement placed in between would
			// reset it. The related tables are changed only if the item update matched at least
			// one row.
			updCmd.CommandText = updCmd.CommandText + "IF @@ROWCOUNT > 0 BEGIN ";
			// Every related statement selects rows by the item's original request_no and writes
			// the item's new values. Example: an item with request_no "R1" changes shift from "A"
			// to "B". Rows with request_no R1 in Shift_Cargo_Hdr and Stv_lkk_hdr get shift B.
			// Stv_Daily_Cargo_Gear_Hdr gets both the new shift and the new required_on.
			updCmd.CommandText = updCmd.CommandText + "UPDATE Shift_Cargo_Hdr SET shift = @shift WHERE request_no = @Original_request_no ";
			// Shift_Cargo_Item keeps the date in a column named shift_date, so the new required_on
			// is written there rather than into a shift column.
			updCmd.CommandText = updCmd.CommandText + "UPDATE Shift_Cargo_Item SET shift_date=@required_on WHERE request_no = @Original_request_no ";
			updCmd.CommandText = updCmd.CommandText + "UPDATE Stv_Daily_Cargo_Gear_Hdr SET shift = @shift,required_on = @required_on WHERE request_no=@Original_request_no ";
			updCmd.CommandText = updCmd.CommandText + "UPDATE Stv_lkk_hdr SET shift = @shift WHERE request_no=@Original_request_no ";
			// The statements are joined with single spaces into one batch, so each appended piece
			// must end with a space before the next one is added.
			updCmd.CommandText = updCmd.CommandText + "END";

			// The parameters are attached after the full batch text is built; the batch needs
			// @Original_request_no in addition to the key parameters.
			SetBookingItemSqlCmdParameter(ref updCmd);
			ad.UpdateCommand=updCmd;

			//DeleteCommand
			delCmd.CommandText="DELETE FROM book_gang_itm WHERE (book_No = @Original_book_No) AND (gang_co = @Original_gang_co) AND (oprt_type = @Original_oprt_type) AND (required_on = @Original_required_on) AND (shift = @Original_shift)";
			// Delete uses the same five-column original key as update but touches only
			// book_gang_itm; related tables keyed by request_no are left as they are.
			SetBookingItemSqlCmdParameter(ref delCmd);
			ad.DeleteCommand=delCmd;
		}


		private void SetBookingItemSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@book_No", SqlDbType.NVarChar, 20, "book_No"));
			cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
			cmd.Parameters.Add(new SqlParameter("@oprt_type", SqlDbType.NVarChar, 10, "oprt_type"));
			cmd.Parameters.Add(new SqlParameter("@gang_co", SqlDbType.NVarChar, 14, "gang_co"));
			cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 5, "shift"));
			// SmallDateTime is sent for the new value. That type stores time only to the minute,
			// so seconds in required_on are not kept in the stored value.
			cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.SmallDateTime, 4, "required_on"));
			cmd.Parameters.Add(new SqlParameter("@no_of_gang", SqlDbType.Int, 4, "no_of_gang"));
			cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
			cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
			cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
			cmd.Parameters.Add(new SqlParameter("@Original_book_No", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "book_No", DataRowVersion.Original, null));
			// Only the update batch reads @Original_request_no, which locates rows in the four
			// related tables.
			cmd.Parameters.Add(new SqlParameter("@Original_request_no", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "request_no", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_gang_co", SqlDbType.NVarChar, 35, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "gang_co", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_oprt_type", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "oprt_type", DataRowVersion.Original, null));
			// The original required_on is sent as DateTime. The row therefore matches only if the
			// stored required_on equals the DataRow's original value exactly.
			cmd.Parameters.Add(new SqlParameter("@Original_required_on", SqlDbType.DateTime, 4, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "required_on", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_shift", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "shift", DataRowVersion.Original, null));
		}

		/// <summary>
		/// Chooses the booking builder by comparing a trimmed, upper-cased copy of TBName. The
		/// unchanged TBName is passed to UpdateTable, so " book_gang_itm " selects the item
		/// commands but UpdateTable receives the name with its spaces and case as given. An unknown
		/// name throws inside the try block. A null name fails at Trim inside the same block. In
		/// both cases the catch records an error message and the method returns false.
		/// </summary>
		public bool UpdateDBBooking(string TBName)
		{
			bool flgUpdTable=false;
			try
			{
				switch(TBName.Trim().ToUpper())
				{
					case "BOOK_GANG_HDR":
						SetBookingHdrSqlCommand();
						break;
					case "BOOK_GANG_ITM":
						SetBookingItemSqlCommand();
						break;
					default:
						throw new Exception(TBName + " Not Exist!");
				}

				// The builder must have run before this call, since UpdateTable receives the
				// adapter with the commands just set. A false result leaves flgUpdTable false, and
				// the base error text is stored again through SetErrorMsg.
				if(base.UpdateTable(TBName,ref ad,ref dsUser))
					flgUpdTable=true;
				else
					base.SetErrorMsg = base.GetErrorMsg;
			}
			catch(Exception exc)
			{
				// Any exception from choosing the builder, setting the commands or UpdateTable
				// ends here. The caller sees only false, with the message prefixed by "UpdateDBase
				// - ".
				base.SetErrorMsg="UpdateDBase - "+exc.Message;
			}
			return flgUpdTable;
		}

				
		/// <summary>
		/// Builds commands for CargoGears, which is keyed on ListNo alone; update and delete match
		/// on the original ListNo.
		/// </summary>
		public void SetCargoGearsSqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO CargoGears(ListNo, Stevedore, CreateDate, RequiredDate, EquipmentCode, DailyGang, Counter) VALUES (@ListNo, @Stevedore, @CreateDate, @RequiredDate, @EquipmentCode, @DailyGang, @Counter)";
			SetCargoGearsSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE CargoGears SET ListNo = @ListNo, Stevedore = @Stevedore, CreateDate = @CreateDate, RequiredDate = @RequiredDate, EquipmentCode = @EquipmentCode, DailyGang = @DailyGang, Counter = @Counter WHERE (ListNo = @Original_ListNo)";
			SetCargoGearsSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			//DeleteCommand
			delCmd.CommandText="DELETE FROM CargoGears WHERE (ListNo = @Original_ListNo)";
			SetCargoGearsSqlCmdParameter(ref delCmd );
			ad.DeleteCommand= delCmd;
		}

		/// <summary>
		/// Parameters for CargoGears follow the same scheme: current values for the column
		/// parameters and the Original version for the key.
		/// </summary>
		private void SetCargoGearsSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@ListNo", SqlDbType.NVarChar, 15, "ListNo"));
			cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 14, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@CreateDate", SqlDbType.DateTime, 8, "CreateDate"));
			cmd.Parameters.Add(new SqlParameter("@RequiredDate", SqlDbType.DateTime, 8, "RequiredDate"));
			cmd.Parameters.Add(new SqlParameter("@EquipmentCode", SqlDbType.NVarChar, 15, "EquipmentCode"));
			cmd.Parameters.Add(new SqlParameter("@DailyGang", SqlDbType.NVarChar, 15, "DailyGang"));
			cmd.Parameters.Add(new SqlParameter("@Counter", SqlDbType.Int, 4, "Counter"));
			cmd.Parameters.Add(new SqlParameter("@Original_ListNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ListNo", DataRowVersion.Original, null));
		}

		/// <summary>
		/// CargoGearsItem rows are identified by Item together with ListNo, both matched by their
		/// original values.
		/// </summary>
		public void SetCargoGearsItemSqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO CargoGearsItem(Item, ListNo, Stevedore, RequiredDate, WorkID, DailyListID, Counter) VALUES (@Item, @ListNo, @Stevedore, @RequiredDate, @WorkID, @DailyListID, @Counter)";
			SetCargoGearsItemSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE CargoGearsItem SET Item = @Item, ListNo = @ListNo, Stevedore = @Stevedore, RequiredDate = @RequiredDate, WorkID = @WorkID, DailyListID = @DailyListID, Counter = @Counter WHERE (Item = @Original_Item) AND (ListNo = @Original_ListNo)";
			SetCargoGearsItemSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			//DeleteCommand
			delCmd.CommandText="DELETE FROM CargoGearsItem WHERE (Item = @Original_Item) AND (ListNo = @Original_ListNo)";
			SetCargoGearsItemSqlCmdParameter(ref delCmd);
			ad.DeleteCommand= delCmd;
		}


		private void SetCargoGearsItemSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@Item", SqlDbType.NVarChar, 35, "Item"));
			cmd.Parameters.Add(new SqlParameter("@ListNo", SqlDbType.NVarChar, 15, "ListNo"));
			cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 14, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@RequiredDate", SqlDbType.DateTime, 8, "RequiredDate"));
			cmd.Parameters.Add(new SqlParameter("@WorkID", SqlDbType.NVarChar, 15, "WorkID"));
			cmd.Parameters.Add(new SqlParameter("@DailyListID", SqlDbType.NVarChar, 15, "DailyListID"));
			cmd.Parameters.Add(new SqlParameter("@Counter", SqlDbType.Int, 4, "Counter"));
			cmd.Parameters.Add(new SqlParameter("@Original_Item", SqlDbType.NVarChar, 35, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Item", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_ListNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ListNo", DataRowVersion.Original, null));
		}

		/// <summary>
		/// CargoGearsQuantity rows are identified by the three columns ListItem, ListNo and
		/// ListParticular, all matched by their original values.
		/// </summary>
		public void SetCargoGearsQuantitySqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO CargoGearsQuantity(ListParticular, ListNo, ListItem, Quantity, Description, ChasisNo) VALUES (@ListParticular, @ListNo, @ListItem, @Quantity, @Description, @ChasisNo)";
			SetCargoGearsQuantitySqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE CargoGearsQuantity SET ListParticular = @ListParticular, ListNo = @ListNo, ListItem = @ListItem, Quantity = @Quantity, Description = @Description, ChasisNo = @ChasisNo WHERE (ListItem = @Original_ListItem) AND (ListNo = @Original_ListNo) AND (ListParticular = @Original_ListParticular)";
			SetCargoGearsQuantitySqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			//DeleteCommand
			delCmd.CommandText="DELETE FROM CargoGearsQuantity WHERE (ListItem = @Original_ListItem) AND (ListNo = @Original_ListNo) AND (ListParticular = @Original_ListParticular)";
			SetCargoGearsQuantitySqlCmdParameter(ref delCmd);
			ad.DeleteCommand= delCmd;
		}


		private void SetCargoGearsQuantitySqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@ListParticular", SqlDbType.NVarChar, 25, "ListParticular"));
			cmd.Parameters.Add(new SqlParameter("@ListNo", SqlDbType.NVarChar, 15, "ListNo"));
			cmd.Parameters.Add(new SqlParameter("@ListItem", SqlDbType.NVarChar, 35, "ListItem"));
			// Quantity is bound as NVarChar of length 10, so the DataTable column should hold text
			// rather than a number.
			cmd.Parameters.Add(new SqlParameter("@Quantity", SqlDbType.NVarChar, 10, "Quantity"));
			cmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
			cmd.Parameters.Add(new SqlParameter("@ChasisNo", SqlDbType.NVarChar, 35, "ChasisNo"));
			cmd.Parameters.Add(new SqlParameter("@Original_ListItem", SqlDbType.NVarChar, 35, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ListItem", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_ListNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ListNo", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_ListParticular", SqlDbType.NVarChar, 25, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ListParticular", DataRowVersion.Original, null));
		}

		/// <summary>
		/// The case labels are names chosen by the caller, such as CARGOGEARS_LIST. The SQL fixes
		/// the database tables (CargoGears, CargoGearsItem, CargoGearsQuantity), so the name passed
		/// in only selects a builder and is handed on to UpdateTable. Error handling matches
		/// UpdateDBBooking.
		/// </summary>
		public bool UpdateDBCargoGears(string TBName)
		{
			bool flgUpdTable=false;
			try
			{
				switch(TBName.Trim().ToUpper())
				{
					case "CARGOGEARS_LIST":
						SetCargoGearsSqlCommand();
						break;
					case "CARGOGEARS_ITEM":
						SetCargoGearsItemSqlCommand();
						break;
					case "CARGOGEARS_QUANTITY":
						SetCargoGearsQuantitySqlCommand();
						break;
					default:
						throw new Exception(TBName + " Not Exist!");
				}

				// UpdateTable runs with whichever of the three CargoGears builders ran just above.
				if(base.UpdateTable(TBName,ref ad,ref dsUser))
					flgUpdTable=true;
				else
					base.SetErrorMsg = base.GetErrorMsg;
			}
			catch(Exception exc)
			{
				base.SetErrorMsg="UpdateDBase - "+exc.Message;
			}
			return flgUpdTable;
		}


		/// <summary>
		/// Builds commands for DailyGanglist, keyed on DailyListID; update matches on the original
		/// DailyListID.
		/// </summary>
		public void SetDailyGangListSqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO DailyGanglist(DailyListID, request_no, scn_no, internal_scn, vsl_id, vsl_name, voyagecode, brinenoVslID, Stevedore, CreateDate, RequiredDate, EquipmentCode, MasterGangCode, CargoGearsCode, Counter, shift, pic_1, pic_2, pic_3, pic_4, pic_5, finalize) VALUES (@DailyListID, @request_no, @scn_no, @internal_scn, 		 @vsl_id, @vsl_name, @voyagecode, @brinenoVslID, @Stevedore, @CreateDate, @RequiredDate, @EquipmentCode, @MasterGangCode, @CargoGearsCode, @Counter, @shift, @pic_1, @pic_2, @pic_3, @pic_4, @pic_5, @finalize)";
			SetDailyGangListSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE DailyGanglist SET DailyListID = @DailyListID, request_no = @request_no, scn_no = @scn_no, internal_scn = @internal_scn, vsl_id = @vsl_id, vsl_name = @vsl_name, voyagecode = @voyagecode, brinenoVslID = @brinenoVslID, Stevedore = @Stevedore, CreateDate = @CreateDate, RequiredDate = @RequiredDate, EquipmentCode = @EquipmentCode, MasterGangCode = @MasterGangCode, CargoGearsCode = @CargoGearsCode, Counter = @Counter, shift=@shift, pic_1= @pic_1, pic_2= @pic_2, pic_3= @pic_3, pic_4=@pic_4, pic_5=@pic_5, finalize=@finalize WHERE (DailyListID = @Original_DailyListID)";
			SetDailyGangListSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			//DeleteCommand
			delCmd.CommandText="DELETE FROM DailyGanglist WHERE (DailyListID = @Original_DailyListID) AND (finalize = '0') ";
			SetDailyGangListSqlCmdParameter(ref delCmd );
			ad.DeleteCommand= delCmd;
		}


		private void SetDailyGangListSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@DailyListID", SqlDbType.NVarChar, 15, "DailyListID"));
			cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
			cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
			cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
			cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 14, "vsl_id"));
			// shift is limited to 2 characters here, while book_gang_itm binds shift with length
			// 5. Longer strings are cut to the parameter size when sent.
			cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 2, "shift"));
			cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
			cmd.Parameters.Add(new SqlParameter("@voyagecode", SqlDbType.NVarChar, 10, "voyagecode"));
			cmd.Parameters.Add(new SqlParameter("@brinenoVslID", SqlDbType.NVarChar, 10, "brinenoVslID"));
			cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 14, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@CreateDate", SqlDbType.DateTime, 8, "CreateDate"));
			cmd.Parameters.Add(new SqlParameter("@RequiredDate", SqlDbType.DateTime, 8, "RequiredDate"));
			cmd.Parameters.Add(new SqlParameter("@EquipmentCode", SqlDbType.NVarChar, 15, "EquipmentCode"));
			cmd.Parameters.Add(new SqlParameter("@MasterGangCode", SqlDbType.NVarChar, 15, "MasterGangCode"));
			cmd.Parameters.Add(new SqlParameter("@CargoGearsCode", SqlDbType.NVarChar, 15, "CargoGearsCode"));
			cmd.Parameters.Add(new SqlParameter("@pic_1", SqlDbType.NVarChar, 15, "pic_1"));
			cmd.Parameters.Add(new SqlParameter("@pic_2", SqlDbType.NVarChar, 15, "pic_2"));
			cmd.Parameters.Add(new SqlParameter("@pic_3", SqlDbType.NVarChar, 15, "pic_3"));
			cmd.Parameters.Add(new SqlParameter("@pic_4", SqlDbType.NVarChar, 15, "pic_4"));
			cmd.Parameters.Add(new SqlParameter("@pic_5", SqlDbType.NVarChar, 15, "pic_5"));
			cmd.Parameters.Add(new SqlParameter("@Counter", SqlDbType.Int, 4, "Counter"));
			// finalize is sent as a bit; the delete statement tests the stored value, not this
			// parameter.
			cmd.Parameters.Add(new SqlParameter("@finalize", SqlDbType.Bit, 1, "finalize"));
			cmd.Parameters.Add(new SqlParameter("@Original_DailyListID", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DailyListID", DataRowVersion.Original, null));
		}


		/// <summary>
		/// DailyGanglistItem rows are identified by DailyListID together with WorkID, matched by
		/// their original values in both update and delete.
		/// </summary>
		public void SetDailyGangListItemSqlCommand()
		{
			//InsertCommand
			insCmd.CommandText="INSERT INTO DailyGanglistItem(DailyListID, WorkID, request_no, MasterGangCode, Stevedore, Name, NRIC, Passport, Category, Counter) VALUES (@DailyListID, @WorkID, @request_no, @MasterGangCode, @Stevedore, @Name, @NRIC, @Passport, @Category, @Counter)";
			SetDailyGangListItemSqlCmdParameter(ref insCmd);
			ad.InsertCommand = insCmd;

			//UpdateCommand
			updCmd.CommandText="UPDATE DailyGanglistItem SET DailyListID = @DailyListID, WorkID = @WorkID, request_no = @request_no, MasterGangCode = @MasterGangCode, Stevedore = @Stevedore, Name = @Name, NRIC = @NRIC, Passport = @Passport, Category = @Category, Counter = @Counter WHERE (DailyListID = @Original_DailyListID) AND (WorkID = @Original_WorkID) ";
			SetDailyGangListItemSqlCmdParameter(ref updCmd);
			ad.UpdateCommand = updCmd;

			//DeleteCommand
			delCmd.CommandText="DELETE FROM DailyGanglistItem WHERE (DailyListID = @Original_DailyListID) AND (WorkID = @Original_WorkID)";
			SetDailyGangListItemSqlCmdParameter(ref delCmd);
			ad.DeleteCommand= delCmd;
		}


		private void SetDailyGangListItemSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.Parameters.Clear();

			cmd.Parameters.Add(new SqlParameter("@DailyListID", SqlDbType.NVarChar, 15, "DailyListID"));
			cmd.Parameters.Add(new SqlParameter("@WorkID", SqlDbType.NVarChar, 15, "WorkID"));
			cmd.Parameters.Add(new SqlParameter("@request_no", SqlDbType.NVarChar, 15, "request_no"));
			cmd.Parameters.Add(new SqlParameter("@MasterGangCode", SqlDbType.NVarChar, 15, "MasterGangCode"));
			cmd.Parameters.Add(new SqlParameter("@Stevedore", SqlDbType.NVarChar, 15, "Stevedore"));
			cmd.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			cmd.Parameters.Add(new SqlParameter("@NRIC", SqlDbType.NVarChar, 15, "NRIC"));
			cmd.Parameters.Add(new SqlParameter("@Passport", SqlDbType.NVarChar, 20, "Passport"));
			cmd.Parameters.Add(new SqlParameter("@Category", SqlDbType.NVarChar, 10, "Category"));
			cmd.Parameters.Add(new SqlParameter("@Counter", SqlDbType.Int, 4, "Counter"));
			cmd.Parameters.Add(new SqlParameter("@Original_DailyListID", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DailyListID", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_WorkID", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "WorkID", DataRowVersion.Original, null));
		}


		
	}
}
