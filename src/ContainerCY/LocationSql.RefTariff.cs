/*
 * Builds parameterized insert, update and delete statements for several reference tables and hands
 * them to the shared adapter ad, so that row changes held in dsUser can be written back. For each
 * table a public Set...SqlCommand method writes SQL text into the shared insCmd, updCmd and
 * delCmd, calls a private helper that binds each command to the base connection and to row
 * columns, and assigns the three commands to ad. Each Update... method calls ChangeDatabaseName
 * with sRefTbl, runs one builder, passes the table name, ad and dsUser to UpdateTable, then calls
 * ChangeDatabaseName with sMainDB. It returns true only when UpdateTable reports success. Every
 * table reuses the same three command objects and adapter, so ad holds whichever builder ran last,
 * and a builder must run right before each write.
 */
using System;
using System.Data.Linq;
using System.Data;

namespace SolvoRio.SyriTia.ContainerCY
{
    public partial class LocationSql : SolvoRio.MSSqlConnect.SqlBaseLib
    {
        /*Start BRINENOEquipmentlistItem*/
        public void SetBRINENOEquipmentListItemSqlCommand()
        {
            // Rows of BRINENOEquipmentlistItem are identified by the three columns Class,
            // particulars and ID_Chasis together. The UPDATE and DELETE statements both match on
            // that combination.
            insCmd.CommandText = "INSERT INTO BRINENOEquipmentlistItem(particulars, Class, ID_Chasis, Quantity, GrossWeight, Volume, Length, PowerSource, InsuranceNo, RoadTax, PermitNo, MaxLoad, Operator, SafetyDept, DateInspect, Condition, Remark, tariff_code, ChargesCode) VALUES (@particulars, @Class, @ID_Chasis, @Quantity, @GrossWeight, @Volume, @Length, @PowerSource, @InsuranceNo, @RoadTax, @PermitNo, @MaxLoad, @Operator, @SafetyDept, @DateInspect, @Condition, @Remark, @tariff_code, @ChargesCode)";
            // The same helper is called for all three commands, so they share one parameter list,
            // even though INSERT uses only the current-value parameters and DELETE uses only the
            // Original_ ones.
            SetBRINENOEquipmentListItemSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // The SET list also writes the key columns, so a key can be edited in the grid. For
            // example, a row loaded with Class "A1" and changed to "B2" sends @Class = "B2" and
            // @Original_Class = "A1", which updates the stored "A1" row rather than looking for a
            // "B2" row.
            updCmd.CommandText = "UPDATE BRINENOEquipmentlistItem SET particulars = @particulars, Class = @Class, ID_Chasis = @ID_Chasis, Quantity = @Quantity, GrossWeight = @GrossWeight, Volume = @Volume, Length = @Length, PowerSource = @PowerSource, InsuranceNo = @InsuranceNo, RoadTax = @RoadTax, PermitNo = @PermitNo, MaxLoad = @MaxLoad, Operator = @Operator, SafetyDept = @SafetyDept, DateInspect = @DateInspect, Condition = @Condition, Remark = @Remark, tariff_code = @tariff_code, ChargesCode = @ChargesCode WHERE (Class = @Original_Class) AND (particulars = @Original_particulars) AND (ID_Chasis = @Original_ID_Chasis)";
            SetBRINENOEquipmentListItemSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            // The delete is matched on the same three Original_ key values as the update, so only
            // the row as it was loaded is removed.
            delCmd.CommandText = "DELETE FROM BRINENOEquipmentlistItem WHERE (Class = @Original_Class) AND (particulars = @Original_particulars) AND (ID_Chasis = @Original_ID_Chasis)";
            SetBRINENOEquipmentListItemSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Binds one command to the base connection and maps each SQL parameter to a DataRow column
        /// by its source-column name, so the adapter fills the values from each changed row when it
        /// writes.
        /// </summary>
        private void SetBRINENOEquipmentListItemSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            // The command objects are shared across tables. Clearing first stops parameters left
            // by a previous table's builder from staying bound to columns this table may not have.
            cmd.Parameters.Clear();
            // The fourth argument is the source column the adapter reads from the row. The size
            // caps variable-length values, so a 25-character particulars value would be sent as
            // its first 20 characters.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@particulars", System.Data.SqlDbType.NVarChar, 20, "particulars"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Class", System.Data.SqlDbType.NVarChar, 2, "Class"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID_Chasis", System.Data.SqlDbType.NVarChar, 15, "ID_Chasis"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Quantity", System.Data.SqlDbType.Int, 4, "Quantity"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GrossWeight", System.Data.SqlDbType.Float, 8, "GrossWeight"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Volume", System.Data.SqlDbType.Float, 8, "Volume"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Length", System.Data.SqlDbType.Float, 8, "Length"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PowerSource", System.Data.SqlDbType.Int, 4, "PowerSource"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InsuranceNo", System.Data.SqlDbType.NVarChar, 20, "InsuranceNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoadTax", System.Data.SqlDbType.NVarChar, 20, "RoadTax"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PermitNo", System.Data.SqlDbType.NVarChar, 20, "PermitNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxLoad", System.Data.SqlDbType.Float, 8, "MaxLoad"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operator", System.Data.SqlDbType.Int, 4, "Operator"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SafetyDept", System.Data.SqlDbType.Bit, 1, "SafetyDept"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateInspect", System.Data.SqlDbType.DateTime, 8, "DateInspect"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Condition", System.Data.SqlDbType.NVarChar, 2, "Condition"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Remark", System.Data.SqlDbType.NVarChar, 250, "Remark"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tariff_code", System.Data.SqlDbType.NVarChar, 10, "tariff_code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ChargesCode", System.Data.SqlDbType.NVarChar, 10, "ChargesCode"));

            // These parameters read DataRowVersion.Original, the value the row had when it was
            // loaded or last accepted. This is what lets the WHERE clause find the stored row
            // after its key columns have been edited in memory.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Class", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "Class", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_particulars", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "particulars", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID_Chasis", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "ID_Chasis", System.Data.DataRowVersion.Original, null));
        }
        /*End BRINENOEquipmentlistItem*/

        /*Start Ref_Tariff_Code*/
        public bool UpdateDBRefTariffCode(string TBName)
        {
            // The method stays false unless UpdateTable succeeds. It reports failure through
            // SetErrorMsg rather than by throwing.
            bool bRet = false;
            try
            {
                // This switch to the reference database has to happen before the write, because
                // the Ref_Tariff_Code statements name the table without a database prefix.
                this.ChangeDatabaseName(sRefTbl);
                // The commands must be rebuilt here, since the shared ad may still hold another
                // table's statements from an earlier call.
                SetRefTariffCodeSqlCommand();
                // On a false result the base class's own error text is copied into SetErrorMsg, so
                // callers read a single message property whichever way the call failed.
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                // This line is inside the try block, so it runs only when nothing before it threw.
                // An exception skips straight to the catch.
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                // Exceptions are caught and turned into the message text with an "UpdateDBase - "
                // prefix, and the method returns false.
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }

        public void SetRefTariffCodeSqlCommand()
        {
            // The INSERT lists 23 columns, and each has a matching parameter added by
            // SetRefTariffCodeSqlCmdParameter. The table name is unqualified, so it resolves
            // against the database the connection is using when the statement runs.
            insCmd.CommandText = "INSERT INTO Ref_Tariff_Code(code, tariff_code, descr, rate, sc_only, amt, remark, is_stv, is_marine, is_lcb, is_cont, updated_by, add_date, update_date, type, Size, Status, Hatch, Restow, OOG, THCType, DGClass, Transhipment) " +
                                " VALUES (@code, @tariff_code, @descr, @rate, @sc_only, @amt, @remark, @is_stv, @is_marine, @is_lcb, @is_cont, @updated_by, @add_date, @update_date, @type, @Size, @Status, @Hatch, @Restow, @OOG, @THCType, @DGClass, @Transhipment)";
            
            SetRefTariffCodeSqlCmdParameter(ref insCmd);
            
            ad.InsertCommand = insCmd;
            // A row is identified by code and tariff_code together. Both are also in the SET list,
            // so either can change, and the old pair is taken from the Original_ parameters.
            updCmd.CommandText = "UPDATE Ref_Tariff_Code SET code = @code, tariff_code = @tariff_code, descr = @descr, rate = @rate, sc_only = @sc_only, amt = @amt, remark = @remark, is_stv = @is_stv, is_marine = @is_marine, is_lcb = @is_lcb, " +
                " is_cont = @is_cont, updated_by = @updated_by, add_date = @add_date, update_date = @update_date, Size = @Size, Status = @Status , type = @type, Hatch=@Hatch, Restow=@Restow, OOG=@OOG, THCType=@THCType, DGClass=@DGClass , Transhipment=@Transhipment WHERE (code = @Original_code) AND (tariff_code = @Original_tariff_code)";
            
            SetRefTariffCodeSqlCmdParameter(ref updCmd);
            
            ad.UpdateCommand = updCmd;
            // The delete uses the same two-column original key as the update.
            delCmd.CommandText = "DELETE FROM Ref_Tariff_Code WHERE (code = @Original_code) AND (tariff_code = @Original_tariff_code)";
            SetRefTariffCodeSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Sets up the tariff-code parameters the same way as the equipment helper: bind the
        /// connection, clear, map current values, then add the two original-key parameters.
        /// </summary>
        private void SetRefTariffCodeSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@code", System.Data.SqlDbType.NVarChar, 15, "code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tariff_code", System.Data.SqlDbType.NVarChar, 15, "tariff_code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@descr", System.Data.SqlDbType.NVarChar, 100, "descr"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate", System.Data.SqlDbType.Float, 8, "rate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sc_only", System.Data.SqlDbType.Bit, 1, "sc_only"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@amt", System.Data.SqlDbType.Float, 8, "amt"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@is_stv", System.Data.SqlDbType.Bit, 1, "is_stv"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@is_marine", System.Data.SqlDbType.Bit, 1, "is_marine"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@is_lcb", System.Data.SqlDbType.Bit, 1, "is_lcb"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@is_cont", System.Data.SqlDbType.Bit, 1, "is_cont"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@updated_by", System.Data.SqlDbType.NVarChar, 15, "updated_by"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@add_date", System.Data.SqlDbType.DateTime, 4, "add_date"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@update_date", System.Data.SqlDbType.DateTime, 4, "update_date"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Size", System.Data.SqlDbType.NVarChar, 2, "Size"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.NVarChar, 3, "Status"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type", System.Data.SqlDbType.NVarChar, 10, "type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Hatch", System.Data.SqlDbType.Bit, 1, "Hatch"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Restow", System.Data.SqlDbType.NVarChar, 10, "Restow"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OOG", System.Data.SqlDbType.NVarChar, 10, "OOG"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@THCType", System.Data.SqlDbType.NVarChar, 10, "THCType"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DGClass", System.Data.SqlDbType.NVarChar, 2, "DGClass"));  
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Transhipment", System.Data.SqlDbType.Bit, 1, "Transhipment")); 

            // Only code and tariff_code get original-version parameters, because they are the only
            // columns the WHERE clauses test.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_code", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "code", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_tariff_code", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "tariff_code", System.Data.DataRowVersion.Original, null));
        }
        /*End Ref_Tariff_Code*/

        /*START Ref_TPGH_Code*/
        public bool UpdateDBRefTPGHCode(string TBName)
        {
            // Follows the same switch, build, write and switch-back sequence as
            // UpdateDBRefTariffCode, but for Ref_TPGH_Code.
            bool bRet = false;
            try
            {
                this.ChangeDatabaseName(sRefTbl);
                SetRefTPGHCodeSqlCommand();
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                // As in the other Update methods, this runs only when no exception was thrown
                // earlier in the try block.
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }

        public void SetRefTPGHCodeSqlCommand()
        {
            // The INSERT takes 17 values: the code, its description, payment method, two Float
            // values, and six numbered tpgh/rate pairs, each bound as Float.
            insCmd.CommandText = "INSERT INTO Ref_TPGH_Code(tpgh_code, tpgh_descr, pay_method, tpgh_sc, convertionRate, tpgh1, rate1, tpgh2, rate2, tpgh3, rate3, tpgh4, rate4, tpgh5, rate5, tpgh6, rate6) VALUES (@tpgh_code, @tpgh_descr, @pay_method, @tpgh_sc, @convertionRate, @tpgh1, @rate1, @tpgh2, @rate2, @tpgh3, @rate3, @tpgh4, @rate4, @tpgh5, @rate5, @tpgh6, @rate6)";
            SetRefTPGHCodeSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
            // This table's key is tpgh_code alone. An edit that changes it from "A" to "B" runs
            // SET tpgh_code = "B" WHERE tpgh_code = "A".
            updCmd.CommandText = "UPDATE Ref_TPGH_Code SET tpgh_code = @tpgh_code, tpgh_descr = @tpgh_descr, pay_method = @pay_method, tpgh_sc = @tpgh_sc, convertionRate = @convertionRate, tpgh1 = @tpgh1, rate1 = @rate1, tpgh2 = @tpgh2, rate2 = @rate2, tpgh3 = @tpgh3, rate3 = @rate3, tpgh4 = @tpgh4, rate4 = @rate4, tpgh5 = @tpgh5, rate5 = @rate5, tpgh6 = @tpgh6, rate6 = @rate6 WHERE (tpgh_code = @Original_tpgh_code)";
            SetRefTPGHCodeSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;
            // The delete matches on the single original key, so it removes one row at most when
            // tpgh_code is unique in the table.
            delCmd.CommandText = "DELETE FROM Ref_TPGH_Code WHERE (tpgh_code = @Original_tpgh_code)";
            SetRefTPGHCodeSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Binds the Ref_TPGH_Code parameters. Apart from the two text fields, every mapped column
        /// is sent as an 8-byte Float.
        /// </summary>
        private void SetRefTPGHCodeSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh_code", System.Data.SqlDbType.NVarChar, 6, "tpgh_code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh_descr", System.Data.SqlDbType.NVarChar, 50, "tpgh_descr"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pay_method", System.Data.SqlDbType.NVarChar, 5, "pay_method"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh_sc", System.Data.SqlDbType.Float, 8, "tpgh_sc"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@convertionRate", System.Data.SqlDbType.Float, 8, "convertionRate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh1", System.Data.SqlDbType.Float, 8, "tpgh1"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate1", System.Data.SqlDbType.Float, 8, "rate1"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh2", System.Data.SqlDbType.Float, 8, "tpgh2"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate2", System.Data.SqlDbType.Float, 8, "rate2"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh3", System.Data.SqlDbType.Float, 8, "tpgh3"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate3", System.Data.SqlDbType.Float, 8, "rate3"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh4", System.Data.SqlDbType.Float, 8, "tpgh4"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate4", System.Data.SqlDbType.Float, 8, "rate4"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh5", System.Data.SqlDbType.Float, 8, "tpgh5"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate5", System.Data.SqlDbType.Float, 8, "rate5"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tpgh6", System.Data.SqlDbType.Float, 8, "tpgh6"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@rate6", System.Data.SqlDbType.Float, 8, "rate6"));
            // This is the only original-version parameter here, matching the single-column WHERE
            // clauses above.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_tpgh_code", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "tpgh_code", System.Data.DataRowVersion.Original, null));
        }
        /*END Ref_TPGH_Code*/

        /*START Ref_CustomerTariff Code*/
        public bool UpdateRefCustomerTariff(string TBName)
        {
            // Same write sequence as the other Update methods, using the commands built by
            // SetRefCustomerTariffSqlCommand.
            bool bRet = false;
            try
            {
                this.ChangeDatabaseName(sRefTbl);
                SetRefCustomerTariffSqlCommand();
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }

        /// <summary>
        /// Identical to UpdateRefCustomerTariff except that the commands come from
        /// SetRefCustomerTariffSqlCommand1.
        /// </summary>
        public bool UpdateRefCustomerTariff1(string TBName)
        {
            bool bRet = false;
            try
            {
                this.ChangeDatabaseName(sRefTbl);
                SetRefCustomerTariffSqlCommand1();
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }
        /*END Ref_CustomerTariff Code*/

        /*Start Ref_CustFreeStorage*/
        public bool UpdateRefCustFreeStorage(string TBName)
        {
            // Writes the free-storage table using the shared switch, build, write and switch-back
            // sequence.
            bool bRet = false;
            try
            {
                this.ChangeDatabaseName(sRefTbl);
                SetCustFreeStorageSqlCommand();
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }

        public void SetCustFreeStorageSqlCommand()
        {
            // The table name is prefixed with sRefTbl and ".dbo.", so this statement targets the
            // reference database by name rather than relying on which database the connection has
            // selected.
            insCmd.CommandText = "INSERT INTO " + sRefTbl + ".dbo.Ref_CustFreeStorage (Code, ItemNo, Description, Size, Status, Period, Shipment, Tariff, Rate, DayOneChrg) VALUES (@Code, @ItemNo, @Description, @Size, @Status, @Period, @Shipment, @Tariff, @Rate, @DayOneChrg)";
            SetCust_FreeStorageSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // Rows are keyed by Code and ItemNo together. Both can be changed, because the WHERE
            // clause uses the original values.
            updCmd.CommandText = "UPDATE " + sRefTbl + ".dbo.Ref_CustFreeStorage SET Code = @Code, ItemNo = @ItemNo, Description = @Description, Size = @Size, Status = @Status, Period = @Period, Shipment = @Shipment, Tariff=@Tariff, Rate=@Rate, DayOneChrg=@DayOneChrg WHERE (Code = @Original_Code) AND (ItemNo = @Original_ItemNo)";
            SetCust_FreeStorageSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            // The delete uses the same qualified table name and two-column original key as the
            // update.
            delCmd.CommandText = "DELETE FROM " + sRefTbl + ".dbo.Ref_CustFreeStorage WHERE (Code = @Original_Code) AND (ItemNo = @Original_ItemNo)";
            SetCust_FreeStorageSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Binds the free-storage parameters. Period is an Int, Rate is a Float and DayOneChrg is a
        /// Bit, and the rest are text of the sizes shown.
        /// </summary>
        private void SetCust_FreeStorageSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 10, "Code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 100, "Description"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ItemNo", System.Data.SqlDbType.NVarChar, 10, "ItemNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Size", System.Data.SqlDbType.NVarChar, 2, "Size"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.NVarChar, 3, "Status"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Period", System.Data.SqlDbType.Int, 4, "Period"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Shipment", System.Data.SqlDbType.NVarChar, 1, "Shipment"));
            // The original-key parameters sit in the middle of the list. This is harmless because
            // SqlClient matches parameters to the SQL text by name, not by position.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Code", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "Code", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ItemNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "ItemNo", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tariff", System.Data.SqlDbType.NVarChar, 15, "Tariff"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rate", System.Data.SqlDbType.Float, 8, "Rate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOneChrg", System.Data.SqlDbType.Bit, 1, "DayOneChrg"));
        }
        /*End Ref_CustFreeStorage*/

        /*Start Ref_CustTrans*/
        public bool UpdateRefCustTrans(string TBName)
        {
            // Writes Ref_CustTrans using the same sequence as the other Update methods.
            bool bRet = false;
            try
            {
                this.ChangeDatabaseName(sRefTbl);
                SetCustTransSqlCommand();
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }

        public void SetCustTransSqlCommand()
        {
            // As with free storage, the table is named through sRefTbl, so the statement does not
            // depend on the connection's current database.
            insCmd.CommandText = "INSERT INTO " + sRefTbl + ".dbo.Ref_CustTrans (Code, ItemNo, Description, Size, Status, Tariff, Rate, THCType, Shipment) VALUES (@Code, @ItemNo, @Description, @Size, @Status, @Tariff, @Rate, @THCType, @Shipment)";
            SetCust_TransSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;

            // The key is Code plus ItemNo, taken from the rows' original values so that edited
            // keys still find the stored row.
            updCmd.CommandText = "UPDATE " + sRefTbl + ".dbo.Ref_CustTrans SET Code = @Code, ItemNo = @ItemNo, Description = @Description, Size = @Size, Status = @Status, Tariff = @Tariff, Rate = @Rate, THCType=@THCType, Shipment=@Shipment WHERE (Code = @Original_Code) AND (ItemNo = @Original_ItemNo)";
            SetCust_TransSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            // The delete matches the same original Code and ItemNo pair.
            delCmd.CommandText = "DELETE FROM " + sRefTbl + ".dbo.Ref_CustTrans WHERE (Code = @Original_Code) AND (ItemNo = @Original_ItemNo)";
            SetCust_TransSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Binds the Ref_CustTrans parameters, then the two original-key parameters used by the
        /// UPDATE and DELETE WHERE clauses.
        /// </summary>
        private void SetCust_TransSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 10, "Code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 100, "Description"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ItemNo", System.Data.SqlDbType.NVarChar, 10, "ItemNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@maks", System.Data.SqlDbType.NVarChar, 10, "maks"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Size", System.Data.SqlDbType.NVarChar, 2, "Size"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.NVarChar, 3, "Status"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tariff", System.Data.SqlDbType.NVarChar, 15, "Tariff"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rate", System.Data.SqlDbType.Float, 8, "Rate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@THCType", System.Data.SqlDbType.NVarChar, 10, "THCType"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Shipment", System.Data.SqlDbType.NVarChar, 1, "Shipment"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Code", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "Code", System.Data.DataRowVersion.Original, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ItemNo", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "ItemNo", System.Data.DataRowVersion.Original, null));     
         }
        /*End Ref_CustTrans*/
        /*Start Ref_UrgentStuffing*/
        public bool UpdateRefUrgentStuffing(string TBName)
        {
            // Writes Ref_UrgentStuffing using the same switch, build, write and switch-back
            // sequence.
            bool bRet = false;
            try
            {
                this.ChangeDatabaseName(sRefTbl);
                SetUrgentStuffingSqlCommand();
                if (this.UpdateTable(TBName, ref ad, ref dsUser))
                    bRet = true;
                else
                    SetErrorMsg = GetErrorMsg;
                this.ChangeDatabaseName(sMainDB);
            }
            catch (Exception e)
            {
                SetErrorMsg = "UpdateDBase - " + e.Message;
            }
            return bRet;
        }

        public void SetUrgentStuffingSqlCommand()
        {
            // CreatedDate and UpdateDate are taken from the row as-is. Nothing here sets them, so
            // the row's values are what get stored.
            insCmd.CommandText = "INSERT INTO " + sRefTbl + ".dbo.Ref_UrgentStuffing (Customer, Code, Description,  Tariff, Size, Rate,Type, CreatedDate, UpdateDate ) VALUES (@Customer, @Code, @Description,  @Tariff, @Size, @Rate, @Type, @CreatedDate, @UpdateDate)";
            SetUrgent_StuffingSqlCmdParameter(ref insCmd);
            ad.InsertCommand = insCmd;
                
            // Only Code identifies a row here, and Customer is not part of the key. Two rows with
            // the same Code but different customers would both be changed by one update.
            updCmd.CommandText = "UPDATE " + sRefTbl + ".dbo.Ref_UrgentStuffing SET Customer = @Customer ,Code = @Code, Description = @Description, Size = @Size, Tariff = @Tariff, Rate = @Rate, Type=@Type, CreatedDate=@CreatedDate, UpdateDate=@UpdateDate WHERE (Code = @Original_Code)";
            SetUrgent_StuffingSqlCmdParameter(ref updCmd);
            ad.UpdateCommand = updCmd;

            // The delete likewise matches on Code alone, so it removes every stored row that has
            // the original Code.
            delCmd.CommandText = "DELETE FROM " + sRefTbl + ".dbo.Ref_UrgentStuffing WHERE (Code = @Original_Code)";
            SetUrgent_StuffingSqlCmdParameter(ref delCmd);
            ad.DeleteCommand = delCmd;
        }

        /// <summary>
        /// Binds the urgent-stuffing parameters. Code is 15 characters here, unlike the
        /// 10-character Code in the free-storage and transport tables.
        /// </summary>
        private void SetUrgent_StuffingSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Code", System.Data.SqlDbType.NVarChar, 15, "Code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 100, "Description"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Customer", System.Data.SqlDbType.NVarChar, 10, "Customer"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Size", System.Data.SqlDbType.NVarChar, 2, "Size"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tariff", System.Data.SqlDbType.NVarChar, 15, "Tariff"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rate", System.Data.SqlDbType.Float, 8, "Rate"));         
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedDate", System.Data.SqlDbType.DateTime, 8, "CreatedDate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UpdateDate", System.Data.SqlDbType.DateTime, 8, "UpdateDate")); 
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 10, "Type"));

            // This single original-version parameter supplies the old Code to both the UPDATE and
            // DELETE WHERE clauses.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Code", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "Code", System.Data.DataRowVersion.Original, null));
        }
        /*End Ref_UrgentStuffing*/
    }
}
