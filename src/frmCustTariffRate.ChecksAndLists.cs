/*
 * Validates, resets, enables and loads five entry panels of the customer tariff form: the main
 * tariff panel, discount, transhipment, free storage and urgent stuffing, with the add, edit and
 * save flow for urgent stuffing also here. Each panel has a ChkMandatory variant that checks
 * required fields in a fixed order, shows a message, focuses the first failing control and returns
 * false. Each also has an iniItm variant that clears its inputs and an EnableControl variant that
 * switches between editing the group box and browsing the grid. The GetList variants have the
 * shared sql object fill a named table in sql.dsUser and bind it to the panel's grid, and
 * DataTable.Select is later run on those same loaded tables for duplicate checks and next item
 * numbers. The urgent stuffing flow depends on the _editonly field: New sets it false and Edit
 * sets it true, and ChkMandatoryU and btnSaveU_Click branch on it to choose between inserting a
 * row and updating the matched one.
 */
namespace SolvoRio.SyriTia 
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms ;
    using System.Data;
    using ra.StandardUI;
    using SqlClass;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win;
    using SolvoRio.AccessRight;

    public partial class frmCustTariffRate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks the main tariff panel and stops at the first failure. Empty code, customer,
        /// charges and tariff are tested first, then single quotes in the charges and tariff codes,
        /// then description and rate. It returns true only when every check passes; on false the
        /// message has already been shown and the offending control focused, so callers only need
        /// to stop.
        /// </summary>
        private bool ChkMandatory()
        {
            if(txtCustCode.Text.Trim() == "")
            {
                MessageBox.Show("Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCustCode.Focus();
                return false;
            }
            else if(txtCustName.Text.Trim() == "")
            {
                MessageBox.Show("Customer is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCustName.Focus();
                return false;
            }
            else if(txtChargesCode.Text.Trim() == "")
            {
                MessageBox.Show("Charges is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtChargesCode.Focus();
                return false;
            }
            else if(txtTariffCode.Text.Trim() == "")
            {
                MessageBox.Show("Tariff is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtTariffCode.Focus();
                return false;
            }
            else
            {
                // Codes in this form are placed between single quotes inside DataTable.Select
                // filter strings, where a quote inside the value would end the literal early; the
                // same rule is applied to these two codes.
                int i = txtChargesCode.Text.IndexOf("'");
                if(i >= 0)
                {
                    MessageBox.Show("Cannot put single quote(') on Charges Code.","Invalid");
                    txtChargesCode.Focus();
                    return false;
                }

                int j = txtTariffCode.Text.IndexOf("'");
                if(j >= 0)
                {
                    MessageBox.Show("Cannot put single quote(') on Tariff Code.","Invalid");
                    txtTariffCode.Focus();
                    return false;

                }

                if(txtDesc.Text.Trim() == "")
                {
                    MessageBox.Show("Description is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtDesc.Focus();
                    return false;
                }
                // The rate is tested as text, so the "0.00" that iniItm puts in passes; only text
                // the user has cleared fails.
                if(umeRate.Text.Trim() == "")
                {
                    MessageBox.Show("Rate is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    umeRate.Focus();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Checks the transhipment panel in the order item code, description, rate, customer code,
        /// returning false and focusing the control at the first blank one.
        /// </summary>
        private bool ChkMandatoryT()
        {
            if (txtTransCode.Text.Trim() == "")
            {
                MessageBox.Show("ItemNo is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtTransCode.Focus();
                return false;
            }
            else if (txtTransDesc.Text.Trim() == "")
            {
                MessageBox.Show("Description is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtTransDesc.Focus();
                return false;
            }
            else if (umeTransRate.Text.Trim() == "")
            {
                MessageBox.Show("Rate is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                umeTransRate.Focus();
                return false;
            }
            else if (txtCustCodeT.Text.Trim() == "")
            {
                MessageBox.Show("Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCustCodeT.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the free storage panel in the order description, shipment, period, tariff code,
        /// tariff rate and customer code. Every failing branch returns at once, so the order of the
        /// messages is the same whether a check sits in the else-if chain or in the separate if
        /// that follows it.
        /// </summary>
        private bool ChkMandatoryF()
        {
            if(txtFreeDesc.Text.Trim() == "")
            {
                MessageBox.Show("Description is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtFreeDesc.Focus();
                return false;
            }
            else if(cmbFreeShipment.Text.Trim() == "")
            {
                MessageBox.Show("Shipment is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmbFreeShipment.Focus();
                return false;
            }
            // umePeriodF is reset to "0.00", so this fails only when the user has cleared the
            // field.
            if(umePeriodF.Text.Trim() == "")
            {
                MessageBox.Show("Period is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                umePeriodF.Focus();
                return false;
            }
            else if(txtTariffCF.Text.Trim() == "")
            {
                MessageBox.Show("Tariff code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtTariffCF.Focus();
                return false;
            }
            else if (umeTariffRF.Text.Trim() == "")
            {
                MessageBox.Show("Tariff Rate is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                umeTariffRF.Focus();
                return false;
            }
            else if(txtCustCodeF.Text.Trim() == "")
            {
                MessageBox.Show("Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCustCodeF.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the urgent stuffing panel in three stages: blank fields, then single quotes in
        /// the charge and tariff codes, then duplicates. The duplicate checks search only the
        /// Urgentstuffing rows already loaded into sql.dsUser by GetListU, not the database. The
        /// customer is read from lblCustCode in those filters, while the blank check tests
        /// lueCustNameU.
        /// </summary>
        private bool ChkMandatoryU()
        {

            if (lueCustNameU.Text.Trim() == "")
            {
                    MessageBox.Show("Customer Code/Name is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lueCustNameU.Focus();
                    return false;
            }
            else if (txtChargCodeU.Text.Trim() == "")
            {
                MessageBox.Show("Charges Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtChargCodeU.Focus();
                return false;
            }
            else if (lueTarifCode.Text.Trim() == "")
            {
                    MessageBox.Show("Tariff Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lueTarifCode.Focus();
                    return false;
            }
            
            else if (txtDescription.Text.Trim() == "")
            {
                MessageBox.Show("Description is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDescription.Focus();
                return false;
            }
            else if (txtRate.Text.Trim() == "")
            {
                MessageBox.Show("Rate is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtRate.Focus();
                return false;
            }
            else
            {
                int i = txtChargCodeU.Text.IndexOf("'");
                if (i >= 0)
                {
                    MessageBox.Show("Cannot put single quote(') on Charges Code.", "Invalid");
                    txtChargCodeU.Focus();
                    return false;
                }

                int j = lueTarifCode.Text.IndexOf("'");
                if (j >= 0)
                {
                    MessageBox.Show("Cannot put single quote(') on Tariff Code.", "Invalid");
                    lueTarifCode.Focus();
                    return false;
                }

                //to prevent duplicated infromation kalo add baru
                DataRow[] dRow;

                //Get the unique key..
                if (!_editonly)
                {
                    // For a new entry the charge code must not match any loaded row; with a loaded
                    // row whose Code is "US01", typing "US01" fails here.
                    dRow = sql.dsUser.Tables["Urgentstuffing"].Select("Code='" + txtChargCodeU.Text.ToString().Trim() + "'");
                    if (dRow.Length > 0)
                    {
                        MessageBox.Show("Charges Code Already exist", "Invalid");
                        txtChargCodeU.Focus();
                        return false;
                    }
                } 
                

                //Get the unique key..
                    if (!_editonly)
                    {
                        // Also for a new entry, a customer may have only one row per Type and
                        // Size. The selected combo items are formatted into the filter text, so
                        // the match is on their string form.
                        dRow = sql.dsUser.Tables["Urgentstuffing"].Select("Customer='" + lblCustCode.Text.Trim() +
                        "' AND Type='" + cmbType.SelectedItem +
                        "' AND Size='" + cmbSizeU.SelectedItem + "'"  );
                        
                        if (dRow.Length > 0)
                        {
                            MessageBox.Show("This Container size and status has been added before for this customer code. \n Please change again your information. Thanks.",
                                "Duplicated Informatioin", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            lueCustNameU.Focus();
                            return false;
                        }
                    }

                // When editing, the same customer, Type and Size may appear only on the row being
                // edited, so rows with the edited Code are excluded. For example, editing "US01"
                // passes when only "US01" has that combination, but fails if "US02" for the same
                // customer also has it.
                if (_editonly)
                {
                    dRow = sql.dsUser.Tables["Urgentstuffing"].Select("Customer='" + lblCustCode.Text.Trim() +
                                    "' AND Type='" + cmbType.SelectedItem +
                                    "' AND Size='" + cmbSizeU.SelectedItem +
                                    "' And Code <> '" + txtChargCodeU.Text.Trim() + "'"
                                    );
                    if (dRow.Length > 0)
                    {
                        MessageBox.Show("This Container size and status has been added before for this customer code. \n Please change again your information. Thanks.",
                            "Duplicated Informatioin", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txtDescription.Focus();
                        return false;
                    }
                }
                

                return true;
            }
        }

        /// <summary>
        /// Checks the discount panel in the order code, description, discount value and customer
        /// code, stopping at the first blank field.
        /// </summary>
        private bool ChkMandatoryD()
        {
            if(txtDiscCode.Text.Trim() == "")
            {
                MessageBox.Show("Discount Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDiscCode.Focus();
                return false;
            }
            else if(txtDDesc.Text.Trim() == "")
            {
                MessageBox.Show("Dicsount Description is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDDesc.Focus();
                return false;
            }
            else if(txtDDiscount.Text.Trim() == "")
            {
                MessageBox.Show("Discount is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDDiscount.Focus();
                return false;
            }
            else if(txtCustCodeD.Text.Trim() == "")
            {
                MessageBox.Show("Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCustCodeD.Focus();
                return false;
            }

            return true;
        }
		
        /// <summary>
        /// Returns the main tariff panel to its empty state: rate "0.00", both dates set to now,
        /// and the size, status and DG class combos set to their first items. Unchecking cbDGClass
        /// raises its CheckedChanged handler if it was checked, and that handler re-enables
        /// cmbStatus. The code fields are re-enabled here because EnableControl(true) disables
        /// them.
        /// </summary>
        private void iniItm()
        {
            txtCustCode.Text = "";
            txtCustName.Text = "";
            txtChargesCode.Text = "";
            txtDesc.Text = "";
            txtTariffCode.Text = "";
            umeRate.Value = "0.00";
            mAddDate.Value = System.DateTime.Now;
            dUpdateDate.Value = System.DateTime.Now;
            cmbSize.SelectedIndex = 0;
            cmbStatus.SelectedIndex = 0;
            cmbDGClass.SelectedIndex = 0;
            cbDGClass.Checked = false;
            txtCustCode.Enabled = true;
            txtChargesCode.Enabled = true;
        }

        /// <summary>
        /// Clears the discount panel's text fields, including the customer name shown beside the
        /// code.
        /// </summary>
        private void iniItmD()
        {
            txtDiscCode.Text = "";
            txtDDesc.Text = "";
            txtDDiscount.Text = "";
            txtCustCodeD.Text = "";
            txtCustNameD.Text = "";
        }

        /// <summary>
        /// Clears the transhipment panel. The combos get SelectedIndex -1 and are left with no
        /// selection, while the main and free storage panels select their first item.
        /// </summary>
        private void iniItmT()
        {
            txtTransDesc.Text = "";
            txtTransItem.Text = "";
            txtTransCode.Text = "";
            umeTransRate.Value = "0.00";
            txtCustCodeT.Text = "";
            txtCustNameT.Text = "";
            cmbTransSize.SelectedIndex = -1;
            cmbTransStatus.SelectedIndex = -1;
            cmbCraneFor.SelectedIndex = -1;
            cmbShipment.SelectedIndex = -1;

        }
		
        /// <summary>
        /// Clears the free storage panel. Period and tariff rate go back to "0.00" and the shipment
        /// and size combos to their first items.
        /// </summary>
        private void iniItmF()
        {
            txtFreeDesc.Text = "";
            txtFreeItemNo.Text = "";
            umePeriodF.Value = "0.00";
            cmbFreeShipment.SelectedIndex = 0;
            cmbFreeSize.SelectedIndex = 0;
            txtTariffCF.Text = "";
            umeTariffRF.Value = "0.00";
            txtCustCodeF.Text = "";
            txtCustNameF.Text = "";
            cbStartCalc.Checked = false;
        }

        /// <summary>
        /// Clears the urgent stuffing panel and stamps the created date with now. lblCustCode is
        /// blanked, and ChkMandatoryU and btnSaveU_Click read the customer key from it, so it has
        /// to hold a value again before a save.
        /// </summary>
        private void iniItemU()
        {
            

            lblCustCode.Text = "";
            lueCustNameU.EditValue = "";
            lueTarifCode.Text = "";
            txtChargCodeU.Text = "";
            txtDescription.Text = "";
            txtRate.Text = "0.00";
            cmbSizeU.SelectedItem = 0;
            cmbType.SelectedItem = 0;
            dtpCreated.DateTime = System.DateTime.Now;
        }
		
        /// <summary>
        /// Empties the cCode and ChCode text boxes.
        /// </summary>
        private void initReset()
        {
            cCode.Text = "";
            ChCode.Text = "";
        }

        /// <summary>
        /// True puts the main panel into editing: the group box is enabled while the code fields
        /// and the grid are disabled, so the selected row cannot change mid-edit. False reverses
        /// all of this.
        /// </summary>
        private void EnableControl(bool bEnable)
        {
            groupBox1.Enabled = bEnable;
            txtCustCode.Enabled = !bEnable;
            txtChargesCode.Enabled = !bEnable; 
            ug.Enabled = !bEnable;
        }
        /// <summary>
        /// Unlike the other EnableControl variants, the customer and charge code fields are always
        /// enabled here whatever bEnable is. btnEditU_Click disables them only after calling this,
        /// so that call order must be kept.
        /// </summary>
        private void EnableControlU(bool bEnable)
        {
            groupBoxU.Enabled = bEnable;
            lueCustNameU.Enabled = true;
            txtChargCodeU.Enabled = true;
            gcU.Enabled = !bEnable;
        }

        /// <summary>
        /// True enables the discount group box and locks its grid; false does the reverse.
        /// </summary>
        private void EnableControlD(bool bEnable)
        {
            groupBox4.Enabled = bEnable;
            ugD.Enabled = !bEnable;
        }

        /// <summary>
        /// Same switch for the transhipment group box and its grid.
        /// </summary>
        private void EnableControlT(bool bEnable)
        {
            groupBox6.Enabled = bEnable;
            ugT.Enabled = !bEnable;
        }

        /// <summary>
        /// Same switch for the free storage group box and its grid.
        /// </summary>
        private void EnableControlF(bool bEnable)
        {
            groupBox9.Enabled = bEnable;
            ugF.Enabled = !bEnable;
        }

        /// <summary>
        /// Binds the status combo to the ContStatus table in dsStatus, showing and returning the
        /// Code column. The table is filled by refsql in OpenRefTable, so that has to run first.
        /// </summary>
        private void SetComboBox()
        {
            cmbStatus.DataSource = dsStatus.Tables["ContStatus"];
            cmbStatus.DisplayMember = "Code";
            cmbStatus.ValueMember = "Code";
        }


        /// <summary>
        /// Has sql reload the CustomerTariff table using Filter, then rebinds the main grid to it.
        /// On failure it shows sql's error message and leaves the grid bound as it was.
        /// </summary>
        private void GetList(string Filter)
        {
            if(!sql.OpenCustomerTariff(Filter))
                raMsgBox.GeneralError(sql.GetErrorMsg, "OpenCustomerTariff");
            else
            {
                ug.DataSource = sql.dsUser.Tables["CustomerTariff"];
                ug.DataBind();
            }
        }

        /// <summary>
        /// Reloads CustomerDiscount using Filter and rebinds the discount grid, or shows sql's
        /// error message if the load fails.
        /// </summary>
        private void GetListD(string Filter)
        {
            if(!sql.OpenCustomerDiscount(Filter))
                raMsgBox.GeneralError(sql.GetErrorMsg, "OpenCustomerDiscount");
            else
            {
                ugD.DataSource = sql.dsUser.Tables["CustomerDiscount"];
                ugD.DataBind();
            }
        }

        /// <summary>
        /// Reloads the Transhipment table and rebinds its grid. txtCustCodeT_Leave reads this same
        /// loaded table to number new items.
        /// </summary>
        private void GetListT(string Filter)
        {
            if (!sql.OpenCustTrans(Filter))
                raMsgBox.GeneralError(sql.GetErrorMsg, "OpenCustTrans");
            else
            {
                ugT.DataSource = sql.dsUser.Tables["Transhipment"];
                ugT.DataBind();
            }
        }

        /// <summary>
        /// Reloads the FreeStorage table and rebinds its grid. txtCustCodeF_Leave numbers new items
        /// from this loaded table.
        /// </summary>
        private void GetListF(string Filter)
        {
            if (!sql.OpenFreeStorage(Filter))
                raMsgBox.GeneralError(sql.GetErrorMsg, "OpenFreeStorage");
            else
            {
                ugF.DataSource = sql.dsUser.Tables["FreeStorage"];
                ugF.DataBind();
            }
        }

        /// <summary>
        /// Loads the Urgentstuffing table and sets it as the urgent stuffing grid's source without
        /// calling DataBind. ChkMandatoryU and btnSaveU_Click run their duplicate checks and row
        /// edits against this same table.
        /// </summary>
        private void GetListU(string Filter)
        {
            if(!sql.OpenUrgentStuffing(Filter))
                raMsgBox.GeneralError(sql.GetErrorMsg, "OpenUnstuffing");
            else
            {
                gcU.DataSource = sql.dsUser.Tables["Urgentstuffing"];
            }
        }
		
        /// <summary>
        /// Loads the reference data: container statuses into dsStatus for SetComboBox, customer
        /// codes and names into dsCustCode for the ValidCustCode lookups, and discount references
        /// through sql.
        /// </summary>
        private void OpenRefTable()
        {
            refsql.OpenContainerSts(dsStatus);
            refsql.OpenContAgent(dsCustCode);
            sql.OpenRefDiscount();
        }
		
        /// <summary>
        /// Returns the main panel to browse mode: inputs cleared, grid usable, and Save disabled
        /// until New or Edit turns it back on.
        /// </summary>
        private void btnReset_Click_1(object sender, System.EventArgs e)
        {
            iniItm();
            EnableControl(false);

            btnNew.Enabled = true;
            btnSave.Enabled = false;
            btnDel.Enabled = true;
            btnEdit.Enabled = true;
            btnExit.Enabled = true;
            btnLookCust.Enabled = true;
            txtChargesCode.ReadOnly = false;
            txtCustCode.ReadOnly = false;
        }
		
        /// <summary>
        /// Returns the transhipment panel to browse mode and disables Save again.
        /// </summary>
        private void btnResetT_Click(object sender, System.EventArgs e)
        {
            iniItmT();
            EnableControlT(false);

            btnNewT.Enabled = true;
            btnSaveT.Enabled = false;
            btnDelT.Enabled = true;
            btnEditT.Enabled = true;
            btnLookCustT.Enabled = true;
            txtCustCodeT.Enabled = true;		
        }
		
        /// <summary>
        /// Returns the discount panel to browse mode. It also clears the bdscntadd and bdscntedt
        /// flags so no add or edit mode is left set.
        /// </summary>
        private void btnResetDD_Click(object sender, System.EventArgs e)
        {
            iniItmD();
            EnableControlD(false);

            btnNewDD.Enabled = true;
            btnSaveDD.Enabled = false;
            btnDelDD.Enabled = true;
            btnEditDD.Enabled = true;
            bdscntadd = false;
            bdscntedt = false;
        }
		
        /// <summary>
        /// Returns the free storage panel to browse mode and clears its add and edit flags,
        /// bfstoradd and bfstoredt.
        /// </summary>
        private void btnResetF_Click(object sender, System.EventArgs e)
        {
            iniItmF();
            EnableControlF(false);

            btnNewF.Enabled = true;
            btnSaveF.Enabled = false;
            btnDelF.Enabled = true;
            btnEditF.Enabled = true;
            bfstoradd = false;
            bfstoredt = false;
        }

        /// <summary>
        /// On leaving the transhipment customer code, proposes the next item number: the largest
        /// ItemNo among loaded Transhipment rows with this code, plus one, or 1 if there are none.
        /// For example, rows with ItemNo 1, 3 and 2 give 4. ItemNo is parsed with Convert.ToInt32,
        /// which throws FormatException on text that is not a whole number. A code containing a
        /// quote stops here before any numbering.
        /// </summary>
        private void txtCustCodeT_Leave(object sender, System.EventArgs e)
        {
            int i=0;
			
            if(!ValidCustCodeT())
                return;

            DataRow[] dRow = sql.dsUser.Tables["Transhipment"].Select("Code = '" + txtCustCodeT.Text.ToString() + "'");
            if (dRow.Length > 0)
            {
                for (int intIr = 0; intIr < dRow.Length; intIr++)
                {
                    if (i < Convert.ToInt32(dRow[intIr]["ItemNo"].ToString().Trim()))
                    {
                        i = Convert.ToInt32(dRow[intIr]["ItemNo"].ToString().Trim());
                    }
                }
                i = i + 1;
            }
            else
            {
                i = 1;
            }
            
            txtTransItem.Text = i.ToString();
        }

        private void txtCustCodeT_TextChanged(object sender, System.EventArgs e)
        {
            if(!ValidCustCodeT())
            {
                return;
            }
        }
		
        /// <summary>
        /// Rejects a customer code containing a single quote; otherwise it returns true whether or
        /// not the code exists. A matching code in dsCustCode fills in the name from the first
        /// match, an unknown code blanks the name, and empty text leaves the name as it was.
        /// </summary>
        private bool ValidCustCodeT()
        {
            DataRow xRow=null;
			
            int i = txtCustCodeT.Text.IndexOf("'");
            if(i>=0)
            {
                MessageBox.Show("Cannot put single quote(') on this Code.", "Invalid");
                txtCustCodeT.Focus();
                return false;
            }
			
            if(txtCustCodeT.Text != "")
            {
                DataRow[] xRows = dsCustCode.Tables[0].Select("code = '" + 
                    txtCustCodeT.Text.Trim().ToString() + "'");
                if (xRows.Length>0)
                {
                    xRow = xRows[0];
                    txtCustNameT.Text = xRow["name"].ToString();
                }
                else
                {
                    txtCustNameT.Text = "";
                }
            }
            return true;
        }

        /// <summary>
        /// Runs on every keystroke, so the discount customer name follows what is typed; only the
        /// side effects of the validation matter here.
        /// </summary>
        private void txtCustCodeD_TextChanged(object sender, System.EventArgs e)
        {
            if(!ValidCustCodeD())
            {
                return;
            }
        }
		
        /// <summary>
        /// Same lookup as ValidCustCodeT for the discount panel: a single quote fails, a known code
        /// fills the name, an unknown code blanks it, and empty text leaves it unchanged.
        /// </summary>
        private bool ValidCustCodeD()
        {
            DataRow xRow=null;
			
            int i = txtCustCodeD.Text.IndexOf("'");
            if(i>=0)
            {
                MessageBox.Show("Cannot put single quote(') on this Code.", "Invalid");
                txtCustCodeD.Focus();
                return false;
            }
			
            if(txtCustCodeD.Text != "")
            {
                DataRow[] xRows = dsCustCode.Tables[0].Select("code = '" + 
                    txtCustCodeD.Text.Trim().ToString() + "'");
                if (xRows.Length>0)
                {
                    xRow = xRows[0];
                    txtCustNameD.Text = xRow["name"].ToString();
                }
                else
                {
                    txtCustNameD.Text = "";
                }
            }
            return true;
        }

        /// <summary>
        /// Same numbering as txtCustCodeT_Leave but read from the FreeStorage table; for example,
        /// ItemNo values 2 and 5 for this code give 6, and no rows give 1.
        /// </summary>
        private void txtCustCodeF_Leave(object sender, System.EventArgs e)
        {
            int i=0;
            if(!ValidCustCodeF())
                return;

            DataRow[] dRow = sql.dsUser.Tables["FreeStorage"].Select("Code = '" + txtCustCodeF.Text.ToString() + "'");
            if (dRow.Length > 0)
            {
                for (int intIr = 0; intIr < dRow.Length; intIr++)
                {
                    if (i < Convert.ToInt32(dRow[intIr]["ItemNo"].ToString().Trim()))
                    {
                        i = Convert.ToInt32(dRow[intIr]["ItemNo"].ToString().Trim());
                    }
                }
                i = i + 1;
            }
            else
            {
                i = 1;
            }
			
            txtFreeItemNo.Text = i.ToString();
        }

        private void txtCustCodeF_TextChanged(object sender, System.EventArgs e)
        {
            if(!ValidCustCodeF())
            {
                return;
            }
        }
		
        /// <summary>
        /// Free storage version of the customer code lookup: a single quote fails, otherwise the
        /// name is filled from dsCustCode or blanked.
        /// </summary>
        private bool ValidCustCodeF()
        {
            DataRow xRow=null;
			
            int i = txtCustCodeF.Text.IndexOf("'");
            if(i>=0)
            {
                MessageBox.Show("Cannot put single quote(') on this Code.", "Invalid");
                txtCustCodeF.Focus();
                return false;
            }
			
            if(txtCustCodeF.Text != "")
            {
                DataRow[] xRows = dsCustCode.Tables[0].Select("code = '" + 
                    txtCustCodeF.Text.Trim().ToString() + "'");
                if (xRows.Length>0)
                {
                    xRow = xRows[0];
                    txtCustNameF.Text = xRow["name"].ToString();
                }
                else
                {
                    txtCustNameF.Text = "";
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps DG class and container status mutually exclusive: when the DG box is checked only
        /// the DG class combo can be used, and when it is unchecked only the status combo can.
        /// </summary>
        private void cbDGClass_CheckedChanged(object sender, System.EventArgs e)
        {
            if(cbDGClass.Checked == true)
            {
                cmbDGClass.Enabled = true;
                cmbStatus.Enabled = false;
            }
            else
            {
                cmbDGClass.Enabled = false;
                cmbStatus.Enabled = true;
            }
        }

        private void txtCustCode_TextChanged(object sender, System.EventArgs e)
        {
            if(!ValidCustCode())
            {
                return;
            }
        }
		
        /// <summary>
        /// Main panel version of the customer code lookup. A code containing a quote shows a
        /// message and returns false; otherwise the name is set from the first dsCustCode match or
        /// blanked if there is none.
        /// </summary>
        private bool ValidCustCode()
        {
            DataRow xRow=null;
			
            int i = txtCustCode.Text.IndexOf("'");
            if(i>=0)
            {
                MessageBox.Show("Cannot put single quote(') on this Code.", "Invalid");
                txtCustCode.Focus();
                return false;
            }
			
            if(txtCustCode.Text != "")
            {
                DataRow[] xRows = dsCustCode.Tables[0].Select("code = '" + 
                    txtCustCode.Text.Trim().ToString() + "'");
                if (xRows.Length>0)
                {
                    xRow = xRows[0];
                    txtCustName.Text = xRow["name"].ToString();
                }
                else
                    txtCustName.Text = "";
            }
            return true;
        }

        /// <summary>
        /// Runs the lookup again when the field loses focus, so the name matches the final text
        /// even if it was pasted.
        /// </summary>
        private void txtCustCode_Leave(object sender, System.EventArgs e)
        {
            if(!ValidCustCode())
            {
                return;
            }
        }

        private void txtCustCodeD_Leave(object sender, System.EventArgs e)
        {
            if(!ValidCustCodeD())
            {
                return;
            }
        }
        private void tabControl1_Leave(object sender, System.EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        #region UnstuffRate

        /// <summary>
        /// Starts a new urgent stuffing entry, but only for a user with the ADD right. It opens the
        /// edit group, clears the inputs and sets _editonly false so that ChkMandatoryU and
        /// btnSaveU_Click treat the save as an insert. Save and Reset are enabled, while Delete and
        /// Edit stay off until the entry is saved or reset.
        /// </summary>
        private void btnNewU_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(!MainForm.Security_cv.Access_cm(SolvoRio.AccessRight.Access.AuthorisedUserAction_Enum.ADD))
                {
                    return;
                }
				
                EnableControlU(true);
                iniItemU();

                btnNewU.Enabled = false;
				btnSaveU.Enabled = true;
                btnResetU.Enabled = true;
                btnDeleteU.Enabled = false;
                btnEditU.Enabled = false;
                lueCustNameU.Focus();
                _editonly = false;
                lblCustCodeDummy.Text = "";
            }
            catch(Exception er)
            {
                MessageBox.Show(er.Message + er.Source);
            }
        }

        /// <summary>
        /// Saves the urgent stuffing entry. After validation it looks for a target row: on insert,
        /// any row with the same customer, size and type is a duplicate and the save stops; on
        /// edit, the row with the same customer and Code is updated in place. If no row matches, a
        /// new row is created and added. The table is then written through UpdateRefUrgentStuffing.
        /// On a failed write or an exception, RejectChanges undoes every pending change in the
        /// table, so the grid goes back to the last loaded state.
        /// </summary>
        private void btnSaveU_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataRow[] dRow=null;

                if(!ChkMandatoryU())
                    return;

                if (!_editonly)
                {
                    dRow = sql.dsUser.Tables["Urgentstuffing"].Select("Customer = '" +
                        lblCustCode.Text.ToString() + 
                        "' and Size='" + cmbSizeU.SelectedItem.ToString() + "' and Type='" + 
                        cmbType.SelectedItem.ToString() + "' ");
                }
                else
                {
                    dRow = sql.dsUser.Tables["Urgentstuffing"].Select("Customer = '" + 
                        lblCustCode.Text.ToString() + "' AND Code = '"+
                        txtChargCodeU.Text.ToString()+"'");
                }				

                // The action is logged here, before the duplicate check and the database write, so
                // an entry is written whether or not the save goes on to succeed.
                MainForm.Security_cv.InsertUserLogWithAction_cm(this.Text, "Code - "+txtChargCodeU.Text+","+txtDescription.Text);

                if (dRow.Length>0)
                {
                    if(!_editonly)
                    {
                        MessageBox.Show("This Container size, status and shipment has been added before for this customer code. \n Please change again your information. Thanks.",
                            "Duplicated Informatioin", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return;
                    }
                    else
                        newRow = dRow[0];
                }
                else
                {
                    newRow = sql.dsUser.Tables["Urgentstuffing"].NewRow();
                }

                newRow["Code"] = txtChargCodeU.Text.Trim();
                newRow["Description"] = txtDescription.Text.Trim();
                newRow["Customer"] = lblCustCode.Text.Trim(); ;
                newRow["Size"] = cmbSizeU.SelectedItem;
                newRow["Tariff"] = lueTarifCode.Text.Trim();
                newRow["Type"] = cmbType.SelectedItem;
                newRow["Rate"] = txtRate.Text.ToString();
                newRow["CreatedDate"] = dtpCreated.DateTime;
                newRow["UpdateDate"] = dtpUdate.DateTime;

                // Only a freshly created row needs adding; a matched row is already in the table
                // and was edited in place.
                if (dRow.Length == 0)
                {
                    sql.dsUser.Tables["Urgentstuffing"].Rows.Add(newRow);
                }

                if(sql.UpdateRefUrgentStuffing("Urgentstuffing"))
                    raMsgBox.UpdateSuccessful();
                else
                {
                    raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefUrgentStuffing");
                    sql.dsUser.Tables["Urgentstuffing"].RejectChanges();
                    return;
                }
            }
            catch(Exception er)
            {
                raMsgBox.GeneralError(er.Message, "Exception Error");
                sql.dsUser.Tables["Urgentstuffing"].RejectChanges();
                return;
            }

            // Reached only after a successful write, because every failure path above returns; the
            // panel then goes back to browse mode and insert mode.
            iniItemU();

            btnNewU.Enabled = true;
            btnSaveU.Enabled = false;
            btnResetU.Enabled = false;
            btnDeleteU.Enabled = true;
            btnEditU.Enabled = true;

            lblCustCodeDummy.Text = "";
                

            EnableControlU(false);
            _editonly = false;
        }

        /// <summary>
        /// Opens the focused grid row for editing, but only for a user with the EDIT right. Setting
        /// _editonly true makes ChkMandatoryU allow the row's own customer, type and size
        /// combination, and makes the save update the row matched by customer and Code. The update
        /// date is stamped with now, and lblCustCodeDummy keeps the row's customer.
        /// </summary>
        private void btnEditU_Click(object sender, System.EventArgs e)
        {
            _editonly = true;

            if(!MainForm.Security_cv.Access_cm(SolvoRio.AccessRight.Access.AuthorisedUserAction_Enum.EDIT))
            {
                return;
            }

            DataRow dRow =  gridView1.GetFocusedDataRow( );
            if(dRow==null)
            {
                MessageBox.Show("No record selected!", "Edit");
                return;
            }
            else
            {
                DisplayRecord(dRow);
            }
			
            EnableControlU(true);
            // The customer and charge code identify the row the save will update, so they are
            // locked here, after EnableControlU has re-enabled them.
            lueCustNameU.Enabled = false;
            txtChargCodeU.Enabled = false;
			
            btnNewU.Enabled = false;
            btnSaveU.Enabled = true;
            btnResetU.Enabled = true;
            btnDeleteU.Enabled = false;
            btnEditU.Enabled = false;
            dtpUdate.DateTime = System.DateTime.Now; 

            lblCustCodeDummy.Text = dRow["Customer"].ToString().Trim();

        }

        private void lueCustCodeU_Click(object sender, System.EventArgs e)
        {
        }

        #endregion
    }
}
