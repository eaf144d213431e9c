/*
 * Button handlers for a customer tariff maintenance form with four sections: customer tariff,
 * customer discount, transhipment tariff and free storage. Each section follows the same cycle.
 * New or Edit checks a permission through MainForm.Security_cv.Access_cm, sets that section's
 * add/edit flags and, for edits, records the original key values. Save reads those flags to either
 * reuse a matching row in sql.dsUser or build a new one, rejects duplicate key combinations found
 * with DataTable.Select filter strings, and passes the table name to the section's sql.UpdateRef…
 * method. Delete marks the matching rows deleted and calls the same update method, and each action
 * writes a user log entry before it changes data.
 */
namespace SolvoRio.SyriTia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data;
	
	using ra.StandardUI;
	using SolvoRio.AccessRight;
	using SolvoRio.AccessRight.Access;

    public partial class frmCustTariffRate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal in a
        /// DataTable.Select filter, and turns null into an empty string; for example O'Neil becomes
        /// O''Neil. Only the transhipment and free storage filters pass their values through it.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Opens the form in view mode. It prepares the UI and mandatory fields, loads reference
        /// data and each section's list, then turns off every section's editing controls so nothing
        /// is editable until a New or Edit button is pressed.
        /// </summary>
        private void CustomerTariff_Load(object sender, System.EventArgs e)
        {
            SetUI();
            SetMandatory();
            OpenRefTable();
            GetList("");
            GetListU("");

            GetListD("");

            GetListT("");
            GetListF("");
            GetListU("");

            // Each section's editing controls stay disabled until its New or Edit handler enables
            // them again.
            EnableControl(false);
            EnableControlD(false);
            EnableControlT(false);
            EnableControlF(false);
            EnableControlU(false);

            SetComboBox();

            // Clears the status combo after SetComboBox so no status is preselected for the tariff
            // section.
            this.cmbStatus.SelectedIndex = -1;

            // Save and reset buttons start disabled, so nothing can be written before a New or
            // Edit action enables them.
            btnSave.Enabled = false;
            btnSaveT.Enabled = false;
            btnSaveDD.Enabled = false;
            btnSaveF.Enabled = false;
            btnSaveU.Enabled = false;
            btnResetU.Enabled = false;

            LookUpEditor();
            gcU.Refresh();
            gridView1.RefreshData();
            // Both date pickers default to the current local time when the form opens.
            dtpCreated.DateTime = System.DateTime.Now;
            dtpUdate.DateTime = System.DateTime.Now;

        }
        /// <summary>
        /// Switches the tariff section into add mode; Save reads bAdd to choose the add-mode
        /// lookup.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            bAdd = true;
            if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Add) == false)
            { return; }

            // Clearing the originals makes any existing match look like a changed key in Save. For
            // example, adding size 20 for a customer who already has size 20 finds that row, sees
            // OrgSize "" differ from "20", runs the duplicate query and rejects the add instead of
            // overwriting the row.
            OrgSize = OrgStatus = OrgDGClass = "";

            EnableControl(true);
            iniItm();

            btnNew.Enabled = false;
            btnSave.Enabled = true;
            btnDel.Enabled = false;
            btnEdit.Enabled = false;
            btnExit.Enabled = true;
            btnLookCust.Enabled = true;

            // The charges and customer codes are editable only when adding; Edit locks them
            // because the edit-mode Save finds the row by these two codes.
            txtChargesCode.ReadOnly = false;
            txtCustCode.ReadOnly = false;


        }

        /// <summary>
        /// Switches the tariff section into edit mode and records the current size, status and DG
        /// class. Save compares these against the edited values to decide whether a duplicate check
        /// is needed.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            bAdd = false;
            if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Edit) == false)
            { return; }

            if (txtCustCode.Text == "")
            {
                raMsgBox.GeneralInformation("No record selected.", "Edit Record");
                return;
            }

            //for detecting changes on combobox control
            //record for original data selected
            OrgSize = cmbSize.SelectedItem.ToString();

            // An empty combo is stored as "", which matches what Save builds in s_tmpStatus and
            // s_tmpDGClass when that field is not in use, so an untouched empty field does not
            // count as a change.
            if (cmbStatus.Text != "")
                OrgStatus = cmbStatus.Text;
            else
                OrgStatus = "";

            if (cmbDGClass.Text != "")
                OrgDGClass = cmbDGClass.Text;
            else
                OrgDGClass = "";

            EnableControl(true);
            // Customer, charges code and name are locked, and customer lookup is disabled, because
            // the edit-mode Save locates the row by customer and charges code.
            txtCustCode.ReadOnly = true;
            txtChargesCode.ReadOnly = true;
            txtCustName.ReadOnly = true;
            btnLookCust.Enabled = false;

            btnNew.Enabled = false;
            btnSave.Enabled = true;
            btnDel.Enabled = false;
            btnEdit.Enabled = false;
            btnExit.Enabled = true;

        }

        /// <summary>
        /// Deletes the tariff rows that match the selected charges code, customer and size. It then
        /// narrows the match by DG class or by status, depending on the DG-class checkbox.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
			if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Delete) == false)
			{ return; }

            try
            {
                if (txtCustCode.Text.Trim() == "")
                {
                    raMsgBox.GeneralInformation("No record selected.", "Delete Record");
                    return;
                }
                else
                {
                    // Declining the confirmation returns before the log entry or any change, and
                    // also skips the list reload and button reset at the end.
                    if (raMsgBox.DeleteConfirm() == false)
                        return;

                    //for selected tariff is dgclass or not
                    DataRow[] drSelectRowList = null;

                    // DG-class tariffs are keyed by DGClass and all others by status, the same
                    // split Save uses when it writes the row. The status here comes from the
                    // combo's SelectedValue.
                    if (cbDGClass.Checked == true)
                    {
                        drSelectRowList = sql.dsUser.Tables["CustomerTariff"].Select(
                            "Code = '"
                            + this.txtChargesCode.Text.ToString()
                            + "' AND Customer = '"
                            + txtCustCode.Text.ToString()
                            + "' AND Size='"
                            + this.cmbSize.SelectedItem.ToString()
                            + "' and DGClass='"
                            + this.cmbDGClass.Text
                            + "'"
                            );
                    }
                    else
                    {
                        drSelectRowList = sql.dsUser.Tables["CustomerTariff"].Select(
                            "Code = '"
                            + this.txtChargesCode.Text.ToString()
                            + "' AND Customer = '"
                            + txtCustCode.Text.ToString()
                            + "' AND Size='"
                            + this.cmbSize.SelectedItem.ToString()
                            + "' and Status='"
                            + this.cmbStatus.SelectedValue.ToString()
                            + "'"
                            );
                    }

                    // The log entry is written before the rows are deleted, so it is recorded even
                    // when the later update fails.
                    MainForm.Security_cv.InsertUserLogWithAction_cm(
                        this.Text,
                        "ChargesCode - "+ this.txtChargesCode.Text + ", " + this.txtCustCode.Text
                        );

                    // Delete only marks the rows in the dataset; they reach the database through
                    // UpdateRefCustomerTariff. If nothing matched, the loop does nothing and the
                    // update is still called.
                    foreach (DataRow item in drSelectRowList)
                    {
                        item.Delete();
                    }

                    if (sql.UpdateRefCustomerTariff("CustomerTariff") == false)
                        raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustomerTariff");
                    else
                        MessageBox.Show("Data has been successfully removed!");

                }
            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "btnDelete_Click");
            }


            // Reached after success, update failure or a caught exception. It reloads the list,
            // clears the fields and returns the section to view mode.
            GetList("");

            iniItm();
            EnableControl(false);

            btnNew.Enabled = true;
            btnSave.Enabled = false;
            btnDel.Enabled = true;
            btnEdit.Enabled = true;
            btnExit.Enabled = true;


        }

        /// <summary>
        /// Saves the tariff section. In add mode it looks for an existing row with the same
        /// customer, size and DG class or status; in edit mode it looks up the row by customer and
        /// charges code. It then either updates the first match in place or appends a new row, and
        /// pushes the table through UpdateRefCustomerTariff.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {

            try
            {

                DataRow[] drSelectRowList = null;
                // Returning here leaves the form in add or edit mode with Save still enabled, so
                // the user can fill in the missing fields and try again.
                if (ChkMandatory() == false)
                    return;

                if (bAdd == true)
                {

                    if (cbDGClass.Checked == true)
                    {

                        drSelectRowList = sql.dsUser.Tables["CustomerTariff"].Select("Customer = '" 
                                + this.txtCustCode.Text.ToString() + "' and Size='" 
                                + this.cmbSize.SelectedItem.ToString() 
                                + "' and DGClass='"
                                + this.cmbDGClass.Text
                                + "' ");
                    }
                    else
                    {
                        drSelectRowList = sql.dsUser.Tables["CustomerTariff"].Select("Customer = '"
                                + this.txtCustCode.Text.ToString() + "' and Size='"
                                + this.cmbSize.SelectedItem.ToString()
                                + "' and Status='"
                                + this.cmbStatus.SelectedValue.ToString()
                                + "' ");
                    }


                }
                else
                {
                    // Edit mode ignores size, status and DG class when locating the row; those are
                    // handled by the change check below.
                    drSelectRowList = sql.dsUser.Tables["CustomerTariff"].Select("Customer = '" 
                        + this.txtCustCode.Text.ToString() + "' AND Code = '" + txtChargesCode.Text.ToString() + "'");
                }

                MainForm.Security_cv.InsertUserLogWithAction_cm(
                    this.Text,
                    "ChargesCode - " + this.txtChargesCode.Text + ", " + this.txtCustCode.Text
                    );
                
                //detect if there're changes in container size, status, dgclass
                string s_tmpDGClass = "";
                string s_tmpStatus = "";

                if (cmbDGClass.Text != "" && cbDGClass.Checked == true)
                    s_tmpDGClass = cmbDGClass.SelectedItem.ToString();

                if (cmbStatus.Text != "" && cbDGClass.Checked == false)
                    s_tmpStatus = this.cmbStatus.Text;

                // A match is reused only after checking the key fields. If size, status or DG
                // class differ from the recorded originals, another query looks for a row that
                // already has the new combination and stops the save if one exists.
                if (drSelectRowList.Length > 0)
                {
                    if (OrgSize != cmbSize.SelectedItem.ToString()
                        || OrgStatus != s_tmpStatus
                        || OrgDGClass != s_tmpDGClass)
                    {
                        //to check for duplicate record
                        DataRow[] drSelectRowListDup = null;

                        if (cbDGClass.Checked == true)
                        {
                            drSelectRowListDup = sql.dsUser.Tables["CustomerTariff"].Select("Customer = '"
                                + this.txtCustCode.Text.ToString() + "' and size='" 
                                + this.cmbSize.Text 
                                + "' and DGClass='" 
                                + s_tmpDGClass 
                                + "'");
                        }
                        else
                        {
                            drSelectRowListDup = sql.dsUser.Tables["CustomerTariff"].Select("Customer = '"
                                + this.txtCustCode.Text.ToString()
                                + "' and status='" 
                                + s_tmpStatus
                                + "' and size='"
                                + this.cmbSize.Text
                                + "'");
                        }

                        // Returning here keeps the section in add or edit mode so the user can
                        // change the conflicting values.
                        if (drSelectRowListDup.Length > 0)
                        {
                            MessageBox.Show("This Container size and status has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }

                    // Only the first matching row is updated; any further matches are left as they
                    // are.
                    newRow = drSelectRowList[0];
                }
                else
                {
                    // The new row is detached until Rows.Add below, so its fields can be filled
                    // before it joins the table.
                    newRow = sql.dsUser.Tables["CustomerTariff"].NewRow();
                }

                newRow["Code"] = txtChargesCode.Text.Trim();
                newRow["Description"] = txtDesc.Text.Trim();
                newRow["Customer"] = txtCustCode.Text.Trim();
                // Size is stored as the selected combo item, while the change and duplicate checks
                // compare text.
                newRow["Size"] = cmbSize.SelectedItem;
                newRow["Status"] = s_tmpStatus;
                newRow["Tariff"] = txtTariffCode.Text.Trim();
                newRow["Rate"] = umeRate.Value;
                newRow["DGClass"] = s_tmpDGClass;

                // Only a new row is added; a reused row was changed in place and is already in the
                // table.
                if (drSelectRowList.Length == 0)
                    sql.dsUser.Tables["CustomerTariff"].Rows.Add(newRow);

                if (sql.UpdateRefCustomerTariff("CustomerTariff") == false)
                    raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustomerTariff");
                else
                    raMsgBox.UpdateSuccessful();

            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "Exception Error");
            }

            // Returns the section to view mode after a save attempt, including a caught exception.
            // The earlier returns for missing fields or duplicates do not reach this point.
            btnNew.Enabled = true;
            btnSave.Enabled = false;
            btnDel.Enabled = true;
            btnEdit.Enabled = true;
            btnExit.Enabled = true;
            EnableControl(false);
        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Closing the form is the only action here; nothing unsaved is checked.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #region Discount

        /// <summary>
        /// Puts the discount section into add mode. Both mode flags are set so Save's two lookups
        /// cannot both run.
        /// </summary>
        private void btnNewDD_Click(object sender, System.EventArgs e)
        {
            if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Add) == false)
            { return; }

            bdscntadd = true;
            bdscntedt = false;
            EnableControlD(true);
            iniItmD();
            btnNewDD.Enabled = false;
            btnSaveDD.Enabled = true;
            btnDelDD.Enabled = false;
        }

        /// <summary>
        /// Saves a discount. In add mode any row with the same discount code and customer is a
        /// duplicate. In edit mode the row is found with the customer code captured by Edit
        /// (scustdisc), then overwritten.
        /// </summary>
        private void btnSaveDD_Click(object sender, System.EventArgs e)
        {
            try
            {

                DataRow[] drSelectRowList = null;
                if (ChkMandatoryD() == false)
                    return;

                if (bdscntadd == true)
                {
                    drSelectRowList = sql.dsUser.Tables["CustomerDiscount"].Select("DiscCode = '" 
                        + txtDiscCode.Text.ToString() + "' and code = '"+this.txtCustCodeD.Text + "'"); 
                }

                // Uses scustdisc rather than the text box, so the lookup finds the original row
                // even if the customer code box was changed during the edit.
                if (bdscntedt == true)
                {
                    drSelectRowList = sql.dsUser.Tables["CustomerDiscount"].Select("DiscCode = '" 
                        + txtDiscCode.Text.ToString()+ "' and code = '"+this.scustdisc+"'");
                }

                MainForm.Security_cv.InsertUserLogWithAction_cm(
                    this.Text,
                    "DiscCode - " + this.txtDiscCode.Text + ", " + this.txtDDesc.Text
                    );

                // In add mode any match stops the save; in edit mode the first match is reused.
                if (drSelectRowList.Length > 0)
                {
                    if (bdscntadd == true)
                    {
                        MessageBox.Show("This Discount information has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    newRow = drSelectRowList[0];
                }
                else
                {
                    newRow = sql.dsUser.Tables["CustomerDiscount"].NewRow();
                }

                // Code is written from the current text box, so an edited row takes whatever
                // customer code is shown now, even though it was located by scustdisc.
                newRow["Code"] = txtCustCodeD.Text.Trim();
                newRow["DiscCode"] = txtDiscCode.Text.Trim();
                newRow["DiscDescription"] = txtDDesc.Text.Trim();
                // Discount is assigned as trimmed text; any conversion is left to the DataColumn's
                // type.
                newRow["Discount"] = txtDDiscount.Text.Trim();

                if (drSelectRowList.Length == 0)
                    sql.dsUser.Tables["CustomerDiscount"].Rows.Add(newRow);

                if (sql.UpdateRefCustomerDiscount("CustomerDiscount") == false)
                    raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustomerDiscount");
                else
                    raMsgBox.UpdateSuccessful();

            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "Exception Error");
            }
            // SetBoolVar and the button reset run after success, update failure or a caught
            // exception, but not after the mandatory-field or duplicate returns.
            SetBoolVar();

            btnNewDD.Enabled = true;
            btnSaveDD.Enabled = false;
            btnDelDD.Enabled = true;
            EnableControlD(false);
        }

        /// <summary>
        /// Deletes the discount rows matching the discount code and the customer code in the text
        /// box. After the attempt it reloads the list and resets the section.
        /// </summary>
        private void btnDelDD_Click(object sender, System.EventArgs e)
        {
			if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Delete) == false)
			{ return; }

            try
            {
                if (txtDiscCode.Text.Trim() == "")
                {
                    raMsgBox.GeneralInformation("No record selected.", "Delete Record");
                    return;
                }
                else
                {
                    if (raMsgBox.DeleteConfirm() == false)
                        return;

                    // Discount code and customer code are joined into the filter as typed, without
                    // EscapeSqlValue.
                    DataRow[] drSelectRowList = sql.dsUser.Tables["CustomerDiscount"].Select("DiscCode = '" 
                        + txtDiscCode.Text.ToString() 
                        +"' and code ='"
                        +this.txtCustCodeD.Text
                        +"'"
                        );

                    MainForm.Security_cv.InsertUserLogWithAction_cm(
                        this.Text,
                        "DiscCode - " + this.txtDiscCode.Text + ", " + this.txtDDesc.Text
                        );

                    foreach (DataRow item in drSelectRowList)
                    {
                        item.Delete();
                    }

                    if (sql.UpdateRefCustomerDiscount("CustomerDiscount") == false)
                        raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustomerDiscount");
                    else
                        MessageBox.Show("Data has been successfully removed!");
                }
            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "btnDelDD");
            }
            GetListD("");

            iniItmD();
            SetBoolVar();
            EnableControlD(false);

            btnNewDD.Enabled = true;
            btnSaveDD.Enabled = false;
            btnDelDD.Enabled = true;
        }

        /// <summary>
        /// Switches the discount section into edit mode and records the customer code that Save
        /// will use to find the row.
        /// </summary>
        private void btnEditDD_Click(object sender, System.EventArgs e)
        {
			if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Edit) == false)
			{ return; }

            // The customer code is captured before the selection check, so it is updated even when
            // the edit is refused for having no record selected.
            this.scustdisc = this.txtCustCodeD.Text;
            if (txtDiscCode.Text == "")
            {
                raMsgBox.GeneralInformation("No record selected.", "Edit Record");
                return;
            }
            bdscntedt = true;
            bdscntadd = false;

            EnableControlD(true);
            btnNewDD.Enabled = false;
            btnSaveDD.Enabled = true;
            btnDelDD.Enabled = false;

        }

        #endregion

        #region Transhipment Tariff

        /// <summary>
        /// Puts the transhipment section into add mode, enables the customer lookup and code box
        /// for choosing the customer, clears the item fields and reloads the list.
        /// </summary>
        private void btnNewT_Click(object sender, System.EventArgs e)
        {
			if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Add) == false)
			{ return; }

            btransadd = true;
            btransedt = false;
            EnableControlT(true);
            iniItmT();
            btnNewT.Enabled = false;
            btnSaveT.Enabled = true;
            btnDelT.Enabled = false;
            btnEditT.Enabled = false;

            btnLookCustT.Enabled = true;
            txtCustCodeT.Enabled = true;
            GetListT("");
        }

        /// <summary>
        /// Saves a transhipment tariff. In add mode it rejects any row that already has the same
        /// customer, crane type, shipment, status and size. In edit mode it finds the row by
        /// customer and item number, repeats the duplicate check only when a key field changed, and
        /// then overwrites the row or appends a new one.
        /// </summary>
        private void btnSaveT_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSQL = "";
                DataRow[] drSelectRowList = null;
                DataRow[] drSelectRowListDup = null;

                if (this.ChkMandatoryT() == false)
                    return;

                // Builds the comparison part of the filter. A chosen value becomes ='value'; an
                // empty combo becomes "is null", so it matches rows whose THCType is null rather
                // than rows holding an empty string.
                string s_CraneFor = "";
                if (cmbCraneFor.Text != "")
                    s_CraneFor = "='" + EscapeSqlValue(cmbCraneFor.Text) + "'";
                else
                    s_CraneFor = "is null";

                string s_Shipment = "";
                // Shipment is matched on the first character of the combo text only; for example
                // "Loading" gives Shipment ='L'.
                if (cmbShipment.Text != "")
                    s_Shipment = "='" + EscapeSqlValue(cmbShipment.Text.Substring(0,1)) + "'";
                else
                    s_Shipment = "is null";

                // Add mode calls OpenCustTrans for the customer before searching, and any row
                // found is reported as a duplicate. Otherwise the same filter is run again, giving
                // the empty array that leads to the new-row branch.
                if (btransadd == true)
                {
                    strSQL = "Code = '" + EscapeSqlValue(this.txtCustCodeT.Text.ToString()) 
                        +"' and THCType " + s_CraneFor 
                        + " and Shipment " + s_Shipment 
                        +" and status='" + EscapeSqlValue(this.cmbTransStatus.Text) 
                        + "' and size='" + EscapeSqlValue(this.cmbTransSize.Text) + "'";

                    if (sql.OpenCustTrans(this.txtCustCodeT.Text) == true)
                    {
                        if (sql.dsUser.Tables["Transhipment"].Select(strSQL).Length > 0)
                        {
                            MessageBox.Show("This Container size and status has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        else
                        {
                            drSelectRowList = sql.dsUser.Tables["Transhipment"].Select(strSQL);
                        }
                    }
                }
                // Edit mode locates the row by customer code and item number only, and the
                // key-change check below handles the other fields.
                if (btransedt == true) 
                {
                    strSQL = "Code = '" + EscapeSqlValue(this.txtCustCodeT.Text.ToString()) 
                        + "' and ItemNo='" + EscapeSqlValue(this.txtTransItem.Text) + "'";

                    if (sql.OpenCustTrans(this.txtCustCodeT.Text) == true)
                    {
                        drSelectRowList = sql.dsUser.Tables["Transhipment"].Select(strSQL);
                    }
                }

                MainForm.Security_cv.InsertUserLogWithAction_cm(
                    this.Text,
                    "Code - " + this.txtCustCodeT.Text + ", " + this.txtTransDesc.Text
                    );

                if (drSelectRowList.Length > 0)
                {
                    if (btransadd == true)
                    {
                        MessageBox.Show("This Container size and status has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    //to Update new update element detection flag
                    if (btransedt == true)
                    {
                        // Current combo values are turned into strings the same way btnEditT_Click
                        // built the originals ("" when empty), so unchanged fields compare equal.
                        string strStatus = "";
                        if (cmbTransStatus.Text != "")
                            strStatus = this.cmbTransStatus.SelectedItem.ToString();

                        string strSize = "";
                        if (cmbTransSize.Text != "")
                            strSize = this.cmbTransSize.SelectedItem.ToString();

                        string strCrane = "";
                        if (cmbCraneFor.Text != "")
                            strCrane = this.cmbCraneFor.SelectedItem.ToString();

                        string strShipmt = "";
                        if (cmbShipment.Text != "")
                            strShipmt = this.cmbShipment.SelectedItem.ToString();

                        // Only a change in size, status, crane type or shipment triggers the
                        // duplicate query, which uses the same filter form as add mode.
                        if(this.OrgSizeT != strSize ||
                                this.OrgStatusT != strStatus ||
                                this.OrgCraneT != strCrane ||
                                this.OrgShipmtT != strShipmt )
                        {
                            strSQL = "Code = '" + EscapeSqlValue(this.txtCustCodeT.Text.ToString()) 
                                + "' and THCType " + s_CraneFor 
                                + " and Shipment " + s_Shipment 
                                +" and status='" + EscapeSqlValue(this.cmbTransStatus.Text) 
                                + "' and size='" + EscapeSqlValue(this.cmbTransSize.Text) + "'";

                            if (sql.OpenCustTrans(this.txtCustCodeT.Text) == true)
                            {
                                drSelectRowListDup = sql.dsUser.Tables["Transhipment"].Select(strSQL);
                            }

                            if(drSelectRowListDup.Length > 0)
                            {
                                MessageBox.Show("This Container size and status has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }

                            // The row is selected again after the duplicate check's OpenCustTrans
                            // call, so newRow is taken from the table as it stands after that
                            // call.
                            strSQL = "Code = '" + EscapeSqlValue(this.txtCustCodeT.Text.ToString()) 
                                        + "' and ItemNo='" + EscapeSqlValue(this.txtTransItem.Text) + "'";

                            if (sql.OpenCustTrans(this.txtCustCodeT.Text) == true)
                            {
                                drSelectRowList = sql.dsUser.Tables["Transhipment"].Select(strSQL);
                            }
                        }
                    }

                    newRow = drSelectRowList[0];

                }
                else
                {
                    // Only a new row takes the item number from the text box; a reused row keeps
                    // its own.
                    newRow = sql.dsUser.Tables["Transhipment"].NewRow();
                    newRow["ItemNo"] = txtTransItem.Text;
                }

                newRow["Code"] = txtCustCodeT.Text.Trim();
                newRow["Description"] = txtTransDesc.Text.Trim();
                newRow["Size"] = cmbTransSize.SelectedItem;

                // An empty status combo stores "" instead of the selected item.
                if (cmbTransStatus.Text != "")
                    newRow["Status"] = cmbTransStatus.SelectedItem;
                else
                    newRow["Status"] = "";

                newRow["Tariff"] = txtTransCode.Text.Trim();
                newRow["Rate"] = umeTransRate.Value;
                newRow["THCType"] = cmbCraneFor.SelectedItem;
                newRow["Shipment"] = cmbShipment.SelectedItem;

                if (drSelectRowList.Length == 0)
                    sql.dsUser.Tables["Transhipment"].Rows.Add(newRow);

                if (sql.UpdateRefCustTrans("Transhipment") == false)
                    raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustTrans");
                else
                    raMsgBox.UpdateSuccessful();

            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "Exception Error");
            }
            // Runs after any save attempt that was not stopped by an early return. It resets the
            // flags through SetBoolVar, returns to view mode, clears the item fields and reloads
            // the list.
            SetBoolVar();
            btnNewT.Enabled = true;
            btnSaveT.Enabled = false;
            btnEditT.Enabled = true;
            btnDelT.Enabled = true;
            EnableControlT(false);

            iniItmT();
            GetListT("");

        }

        /// <summary>
        /// Switches the transhipment section into edit mode and records the size, status, crane
        /// type and shipment as strings ("" when a combo is empty). Save compares these to decide
        /// whether to run its duplicate check.
        /// </summary>
        private void btnEditT_Click(object sender, System.EventArgs e)
        {
			if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Edit) == false)
			{ return; }

            btransedt = true;
            btransadd = false;

            this.scusttrns = txtCustCodeT.Text;

            if (cmbTransSize.Text != "")
                this.OrgSizeT = this.cmbTransSize.SelectedItem.ToString();
            else
                this.OrgSizeT = "";

            if (cmbTransStatus.Text != "")
                this.OrgStatusT = this.cmbTransStatus.SelectedItem.ToString();
            else
                this.OrgStatusT = "";

            if (cmbCraneFor.Text != "")
                this.OrgCraneT = this.cmbCraneFor.SelectedItem.ToString();
            else
                this.OrgCraneT = "";

            if (cmbShipment.Text != "")
                this.OrgShipmtT = this.cmbShipment.SelectedItem.ToString();
            else
                this.OrgShipmtT = "";

            // The originals are recorded before this check, so they are overwritten even when the
            // edit is refused for having no item selected.
            if (txtTransItem.Text == "")
            {
                raMsgBox.GeneralInformation("No record selected.", "Edit Record");
                return;
            }

            EnableControlT(true);

            btnNewT.Enabled = false;
            btnSaveT.Enabled = true;
            btnDelT.Enabled = false;

            // The customer is locked because Save finds the row by customer code and item number.
            btnLookCustT.Enabled = false;
            txtCustCodeT.Enabled = false;
        }

        /// <summary>
        /// Deletes the transhipment rows matching the customer code and item number, then reloads
        /// the list and resets the section.
        /// </summary>
        private void btnDelT_Click(object sender, System.EventArgs e)
        {
			if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Delete) == false)
			{ return; }

            btransdel = true;

            try
            {
                if (txtTransItem.Text.Trim() == "")
                {
                    raMsgBox.GeneralInformation("No record selected.", "Delete Record");
                    return;
                }
                else
                {
                    if (raMsgBox.DeleteConfirm() == false)
                        return;

                    // Customer code and item number are joined into the filter as typed, without
                    // EscapeSqlValue.
                    DataRow[] drSelectRowList = sql.dsUser.Tables["Transhipment"].Select("Code = '" 
                        + txtCustCodeT.Text.ToString() 
                        + "' and ItemNo='" + txtTransItem.Text.ToString()
                        +"'");

                    MainForm.Security_cv.InsertUserLogWithAction_cm(
                        this.Text,
                        "Code - " + this.txtCustCodeT.Text + ", " + this.txtTransDesc.Text
                        );

                    foreach (DataRow item in drSelectRowList)
                    {
                        item.Delete();
                    }

                    if (sql.UpdateRefCustTrans("Transhipment") == false)
                        raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustTrans");
                    else
                        MessageBox.Show("Data has been successfully removed!");
                }
            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "btnDelT");
            }
            GetListT("");

            iniItmT();
            SetBoolVar();
            EnableControlT(false);

            btnNewT.Enabled = true;
            btnSaveT.Enabled = false;
            btnDelT.Enabled = true;
        }
        #endregion

        #region Free Storage
        /// <summary>
        /// Puts the free storage section into add mode and reloads its list. Any exception shows
        /// its message followed by its source.
        /// </summary>
        private void btnNewF_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Add) == false)
                {
                    return;
                }

                bfstoradd = true;
                bfstoredt = false;
                EnableControlF(true);
                iniItmF();

                btnNewF.Enabled = false;
                btnSaveF.Enabled = true;
                btnDelF.Enabled = false;
                btnEditF.Enabled = false;

                GetListF("");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.Source);
            }
        }

        /// <summary>
        /// Saves a free storage entry. It first asks the user to confirm the day-one charge
        /// setting. Add mode rejects an existing customer, status, size and shipment combination.
        /// Edit mode finds the row by customer and item number and rechecks for duplicates only
        /// when size or status changed.
        /// </summary>
        private void btnSaveF_Click(object sender, System.EventArgs e)
        {
            try
            {

                string strselect = "";
                DataRow[] drSelectRowList = null;
                DataRow[] drSelectRowListDup = null;

                if (this.ChkMandatoryF() == false)
                    return;

                bool bstolcalc = false;
                // The prompt shows the checkbox state as True or False, for example "Set True the
                // storage calculation from day 1?". Answering No returns and leaves the section in
                // its current mode.
                if (DialogResult.Yes == MessageBox.Show("Set " + this.cbStartCalc.Checked + " the storage calculation from day 1?", "Confirmation",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    bstolcalc = this.cbStartCalc.Checked;
                }
                else
                    return;

                // Add mode searches FreeStorage as currently loaded, without calling
                // OpenFreeStorage first. Shipment is matched on the first character of the combo
                // text.
                if (bfstoradd == true)
                {
                    drSelectRowList = sql.dsUser.Tables["FreeStorage"].Select("Code = '"
                        + this.txtCustCodeF.Text.ToString() + "' and status='"
                        + this.cmbFreeStatus.Text + "' and size='"
                        + this.cmbFreeSize.Text + "' and shipment ='"
                        + this.cmbFreeShipment.Text.Substring(0, 1) + "'");
                }

                // Edit mode reloads the customer's free storage through OpenFreeStorage and finds
                // the row by item number.
                if (bfstoredt == true)
                {
                    strselect = "Code = '" + EscapeSqlValue(this.txtCustCodeF.Text.ToString())
                        + "' and ItemNo='" + EscapeSqlValue(this.txtFreeItemNo.Text) + "'";

                    if (sql.OpenFreeStorage(this.txtCustCodeF.Text) == true)
                    {
                        drSelectRowList = sql.dsUser.Tables["FreeStorage"].Select(strselect);
                    }
                }

                MainForm.Security_cv.InsertUserLogWithAction_cm(
                    this.Text,
                    "Code - " + this.txtCustCodeF.Text + ", " + this.txtFreeDesc.Text
                    );

                if (drSelectRowList.Length > 0)
                {
                    if (bfstoradd == true)
                    {
                        MessageBox.Show("This Container size, status and shipment has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (bfstoredt == true)
                    {
                        string strStatus = "";
                        if (cmbFreeStatus.Text != "")
                            strStatus = this.cmbFreeStatus.SelectedItem.ToString();

                        // Only size and status are compared here; a change of shipment alone does
                        // not trigger the duplicate query.
                        if (this.OrgSizeF != this.cmbFreeSize.SelectedItem.ToString() || this.OrgStatusF != strStatus)
                        {
                            strselect = "Code = '" + EscapeSqlValue(this.txtCustCodeF.Text.ToString())
                                    + "' and status='"
                                    + EscapeSqlValue(this.cmbFreeStatus.Text) + "' and size='"
                                    + EscapeSqlValue(this.cmbFreeSize.Text) + "' and shipment ='"
                                    + EscapeSqlValue(this.cmbFreeShipment.Text.Substring(0, 1)) + "'";

                            if (sql.OpenFreeStorage(this.txtCustCodeF.Text) == true)
                            {
                                drSelectRowListDup = sql.dsUser.Tables["FreeStorage"].Select(strselect);
                            }

                            // drSelectRowListDup stays null when OpenFreeStorage returns false,
                            // and in that case the duplicate check is skipped.
                            if (drSelectRowListDup != null)
                            {
                                if (drSelectRowListDup.Length > 0)
                                {
                                    MessageBox.Show("This Container size, status and shipment has been added before for this customer code. \n Please change again your information. Thanks.", "Duplicated Informatioin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }

                            // The row is selected again after the duplicate check's
                            // OpenFreeStorage call, so newRow comes from the table as it stands
                            // after that call.
                            strselect = "Code = '" + EscapeSqlValue(this.txtCustCodeF.Text.ToString())
                                + "' and ItemNo='" + EscapeSqlValue(this.txtFreeItemNo.Text) + "'";

                            if (sql.OpenFreeStorage(this.txtCustCodeF.Text) == true)
                            {
                                drSelectRowList = sql.dsUser.Tables["FreeStorage"].Select(strselect);
                            }
                        }

                        newRow = drSelectRowList[0];
                    }

                }
                else
                {
                    // Only a new row takes the item number from the text box; a reused row keeps
                    // its own.
                    newRow = sql.dsUser.Tables["FreeStorage"].NewRow();
                    newRow["ItemNo"] = txtFreeItemNo.Text;
                }

                newRow["Code"] = txtCustCodeF.Text.Trim();
                newRow["Description"] = txtFreeDesc.Text.Trim();
                newRow["Size"] = cmbFreeSize.SelectedItem;
                newRow["Status"] = cmbFreeStatus.SelectedItem;
                newRow["Shipment"] = cmbFreeShipment.SelectedItem;
                newRow["Period"] = umePeriodF.Value;
                newRow["Tariff"] = txtTariffCF.Text.Trim();
                newRow["Rate"] = umeTariffRF.Value;
                // DayOneChrg stores the checkbox state that the user confirmed in the prompt
                // above.
                newRow["DayOneChrg"] = bstolcalc;

                if (drSelectRowList.Length == 0)
                    sql.dsUser.Tables["FreeStorage"].Rows.Add(newRow);

                if (sql.UpdateRefCustFreeStorage("FreeStorage") == false)
                    raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustFreeStorage");
                else
                    raMsgBox.UpdateSuccessful();

                GetListF("");

            }
            catch (Exception ex)
            {
                raMsgBox.GeneralError(ex.Message, "Exception Error");
            }
            // The list is reloaded again here, so it is refreshed even after a caught exception.
            SetBoolVar();
            GetListF("");
            btnNewF.Enabled = true;
            btnSaveF.Enabled = false;
            btnDelF.Enabled = true;
            btnEditF.Enabled = true;
            EnableControlF(false);

        }

        /// <summary>
        /// Switches the free storage section into edit mode, records the customer code, and records
        /// the original size, status and shipment. Save compares size and status against these
        /// originals.
        /// </summary>
        private void btnEditF_Click(object sender, System.EventArgs e)
        {
            if (MainForm.Security_cv.Access_cm(AuthorisedUserAction_Enum.Edit) == false)
            { return; }

            if (txtFreeItemNo.Text == "")
            {
                raMsgBox.GeneralInformation("No record selected.", "Edit Record");
                return;
            }

            bfstoredt = true;
            scustfstr = this.txtCustCodeF.Text;

            this.OrgSizeF = this.cmbFreeSize.SelectedItem.ToString();
            if (this.cmbFreeStatus.Text != "")
                this.OrgStatusF = this.cmbFreeStatus.SelectedItem.ToString();
            else
                this.OrgStatusF = "";
            // Shipment is recorded from the combo text, unlike size and status, which come from
            // the selected item.
            this.OrgShipmtF = this.cmbFreeShipment.Text;

            EnableControlF(true);

            btnNewF.Enabled = false;
            btnSaveF.Enabled = true;
            btnDelF.Enabled = false;
        }
        #endregion
    }
}
