/*
 * Drives the customer tariff form's four grids (customer tariff charges, discounts, transhipment
 * and free storage), their lookup dialogs, filtering, refresh, printing and free storage deletion.
 * Each grid follows one pattern: its InitializeLayout handler sizes, captions and hides columns,
 * and both a left mouse click and a selection change pass the row to that grid's ShowDbDetail
 * method, which copies the cells into the tab's edit controls. Filtering and refresh reload the
 * grids through the GetList family. The free storage delete edits the shared sql.dsUser table,
 * calls UpdateRefCustFreeStorage, then resets that tab's controls and the mode flags that
 * SetBoolVar clears.
 */
using System;
using System.Drawing; 
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Data;
using ra.StandardUI;
using SolvoRio.SyriTia.Utilities;

namespace SolvoRio.SyriTia
{
    public partial class frmCustTariffRate : System.Windows.Forms.Form
    {	
        #region Free Storage
        /// <summary>
        /// Deletes the free storage rows for the shown customer and item number, then reloads the
        /// list and puts the free storage tab back into its idle state.
        /// </summary>
        private void btnDelF_Click(object sender, System.EventArgs e)
        {
            // Without the delete right the method returns at once, before the delete flag is set
            // or any control changes.
            if (!MainForm.Security_cv.Access_cm(AccessRight.Access.AuthorisedUserAction_Enum.DELETE))
                return;

            // Marks the free storage tab as deleting; SetBoolVar at the end clears it again, but
            // the two returns inside the try leave before that reset, so the flag stays set and
            // the list is not reloaded.
            bfstordel = true;
            try
            {
                // An empty item number means no free storage row has been shown in the detail
                // controls, for example through ShowDbDetailF.
                if (txtFreeItemNo.Text.Trim() == "")
                {
                    raMsgBox.GeneralInformation("No record selected.", "Delete Record");
                    return;
                }
                if (!raMsgBox.DeleteConfirm())
                    return;
                // The filter matches on both customer code and item number, and single quotes are
                // doubled so a code such as O'Hara becomes 'O''Hara' inside the expression rather
                // than closing the string literal early. With no match the loop deletes nothing
                // but the update is still called.
                DataTable dtTbl = sql.dsUser.Tables["FreeStorage"];
                DataRow[] drFind = dtTbl.Select("Code = '" + txtCustCodeF.Text.ToString().Replace("'", "''") + "' and ItemNo = '" + txtFreeItemNo.Text.ToString().Replace("'", "''") + "'");

                // The user log entry is written before the rows are deleted and before the update,
                // so it is recorded even when the update later fails.
                MainForm.Security_cv.InsertUserLogWithAction_cm(this.Text, "ItemNo - " + txtFreeItemNo.Text + ", " + txtFreeDesc.Text);

                // DataRow.Delete only changes the rows in the in-memory table; the following
                // UpdateRefCustFreeStorage call is the step that takes the change further.
                foreach (DataRow dr in drFind)
                    dr.Delete();

                // On failure the message comes from sql.GetErrorMsg; on success a plain
                // confirmation box is shown.
                if (!sql.UpdateRefCustFreeStorage("FreeStorage"))
                    raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateRefCustFreeStorage");
                else
                    MessageBox.Show("Data has been successfully removed!");

            }
            catch (Exception Ex)
            {
                // Exceptions from the select, delete or update are shown, and execution continues
                // into the reset steps below.
                raMsgBox.GeneralError(Ex.Message, "btnDelF");
            }
            // Runs after success, a failed update or a caught exception, though not after the
            // early returns: it reloads the unfiltered free storage list, resets the inputs and
            // flags, disables editing and leaves only New and Delete enabled.
            GetListF("");
            iniItmF();
            SetBoolVar();
            EnableControlF(false);
            btnNewF.Enabled = true;
            btnSaveF.Enabled = false;
            btnDelF.Enabled = true;
        }
        #endregion


        #region LOOK UP COMMON

        /// <summary>
        /// Each customer lookup button opens the same LookUpFrm on dsCustCode and copies the chosen
        /// code and name only when the dialog reports a selection; cancelling leaves the boxes
        /// unchanged.
        /// </summary>
        private void btnLookCust_Click(object sender, System.EventArgs e)
        {
            LookUpFrm frmLU = new LookUpFrm();
            frmLU.ds = dsCustCode;
            frmLU.ShowDialog(this);
            if (frmLU.bSelected)
            {
                txtCustCode.Text = frmLU.GetCode;
                txtCustName.Text = frmLU.GetName;
            }
        }
        private void btnLookCustT_Click(object sender, System.EventArgs e)
        {
            LookUpFrm frmLU = new LookUpFrm();
            frmLU.ds = dsCustCode;
            frmLU.ShowDialog(this);
            if (frmLU.bSelected)
            {
                txtCustCodeT.Text = frmLU.GetCode;
                txtCustNameT.Text = frmLU.GetName;
                // The Leave handler is called directly because setting Text from code does not
                // move focus, so a code picked here gets the same follow-up handling as one typed
                // and left.
                txtCustCodeT_Leave(this, new System.EventArgs());
            }
        }
        private void btnLookCustD_Click(object sender, System.EventArgs e)
        {
            LookUpFrm frmLU = new LookUpFrm();
            frmLU.ds = dsCustCode;
            frmLU.ShowDialog(this);
            if (frmLU.bSelected)
            {
                txtCustCodeD.Text = frmLU.GetCode;
                txtCustNameD.Text = frmLU.GetName;
                // Focus is moved into the box instead, so any handling tied to leaving it happens
                // when the user moves on.
                txtCustCodeD.Focus();
            }
        }
        private void btnLookCustF_Click(object sender, System.EventArgs e)
        {
            LookUpFrm frmLU = new LookUpFrm();
            frmLU.ds = dsCustCode;
            frmLU.ShowDialog(this);
            if (frmLU.bSelected)
            {
                txtCustCodeF.Text = frmLU.GetCode;
                txtCustNameF.Text = frmLU.GetName;
                txtCustCodeF.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Opens the discount lookup on the RefDisc table and fills the discount code, description
        /// and rate boxes from the chosen row.
        /// </summary>
        private void lookUpDisCode_Click(object sender, System.EventArgs e)
        {
            SolvoRio.StdRef.InterUtility.frmLookup frmLU = new SolvoRio.StdRef.InterUtility.frmLookup();
            int iCount = sql.dsUser.Tables["RefDisc"].Rows.Count;
            // Column names and widths are comma-separated strings with "," as the separator
            // argument, three of each.
            frmLU.FillList("Lookup - Code", sql.dsUser.Tables["RefDisc"], "", "Code,Description,Discount", "Code,Description,Discount", "80,150,80", ",");

            frmLU.ShowDialog(this);

            if (frmLU.bSelect)
            {
                // The selected values are read by position, in the same Code, Description,
                // Discount order as the listed columns.
                txtDiscCode.Text = frmLU.sSelected[0];
                txtDDesc.Text = frmLU.sSelected[1];
                txtDDiscount.Text = frmLU.sSelected[2];
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // The report is started only when OpenCustomerTariff succeeds; dsUser is handed to
            // callReport by reference.
            if (sql.OpenCustomerTariff(""))
            {
                rptObj.callReport("CustomerTariff", true, this, ref sql.dsUser);
            }
            else
                MessageBox.Show(sql.GetErrorMsg);
        }

        /// <summary>
        /// Builds a filter from the customer code and charge code boxes and reloads the grids with
        /// it.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            string sFilter = "";
            string custfilt = "";
            string chfilt = "";
            string forlook = "";

            if (!cCode.Text.Equals(""))
            {
                // forlook keeps the customer code unescaped, because the three other lists receive
                // the bare code rather than a filter expression.
                custfilt = "Customer = '" + cCode.Text.Replace("'", "''") + "'";
                forlook = cCode.Text;
            }

            if (!ChCode.Text.Equals(""))
                chfilt = "Code = '" + ChCode.Text.Replace("'", "''") + "'";

            // With customer X and charge C the filter is "Customer = 'X' and Code = 'C'"; with
            // only one box filled, just that part is used.
            if (custfilt != "" & chfilt != "") sFilter = custfilt + " and " + chfilt;
            else if (chfilt != "") sFilter = chfilt;
            else sFilter = custfilt;


            // When both boxes are empty nothing is reloaded and the grids keep what they show.
            if (!sFilter.Equals(""))
            {
                GetList(sFilter);
            }

            // The discount, transhipment and free storage lists are reloaded only when a customer
            // code is given; a charge code alone filters the main grid only.
            if (!forlook.Equals(""))
            {
                GetListT(forlook);
                GetListD(forlook);
                GetListF(forlook);
            }
        }

        /// <summary>
        /// Reloads all four lists unfiltered, resets their inputs and ends with all four Save
        /// buttons disabled.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            GetList("");
            iniItm();

            GetListD("");
            GetListT("");
            GetListF("");
            iniItmD();
            iniItmT();
            iniItmF();

            initReset();

            btnSave.Enabled = false;
            btnSaveT.Enabled = false;
            btnSaveDD.Enabled = false;
            btnSaveF.Enabled = false;
        }
        #region Custome Tariff
        /// <summary>
        /// Sets widths and captions for the customer tariff grid, which relies on the bound table
        /// having each of these column keys.
        /// </summary>
        private void ug_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ug.DisplayLayout.Bands[0].Columns["Code"].Width = 100;
            ug.DisplayLayout.Bands[0].Columns["Code"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["Code"].Header.Caption = "Charges Code";

            ug.DisplayLayout.Bands[0].Columns["Description"].Width = 200;
            ug.DisplayLayout.Bands[0].Columns["Description"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = "Charges Description";

            ug.DisplayLayout.Bands[0].Columns["Customer"].Width = 100;
            ug.DisplayLayout.Bands[0].Columns["Customer"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["Customer"].Header.Caption = "Customer Code";

            ug.DisplayLayout.Bands[0].Columns["Size"].Width = 60;
            ug.DisplayLayout.Bands[0].Columns["Size"].Hidden = false;

            ug.DisplayLayout.Bands[0].Columns["Status"].Width = 60;
            ug.DisplayLayout.Bands[0].Columns["Status"].Hidden = false;

            ug.DisplayLayout.Bands[0].Columns["Tariff"].Width = 80;
            ug.DisplayLayout.Bands[0].Columns["Tariff"].Hidden = false;

            ug.DisplayLayout.Bands[0].Columns["Rate"].Width = 80;
            ug.DisplayLayout.Bands[0].Columns["Rate"].Hidden = false;

            // The restow and out-of-gauge columns stay in the data but are hidden, while DGClass
            // is shown.
            ug.DisplayLayout.Bands[0].Columns["Restow_Berth"].Hidden = true;
            ug.DisplayLayout.Bands[0].Columns["Restow_Cont"].Hidden = true;
            ug.DisplayLayout.Bands[0].Columns["Restow_Vsl"].Hidden = true;
            ug.DisplayLayout.Bands[0].Columns["OOG_Load"].Hidden = true;
            ug.DisplayLayout.Bands[0].Columns["OOG_Disch"].Hidden = true;
            ug.DisplayLayout.Bands[0].Columns["DGClass"].Hidden = false;

        }
        private void ug_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit-tests the click position and asks the element for its row; the row is null when
            // the point is not inside a row, such as on a header or empty space.
            Infragistics.Win.UIElement UIelement = ug.DisplayLayout.UIElement.ElementFromPoint(
                new System.Drawing.Point(e.X, e.Y));
            Infragistics.Win.UltraWinGrid.UltraGridRow row =
                (Infragistics.Win.UltraWinGrid.UltraGridRow)UIelement.GetContext(
                typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
            // Only left clicks copy a row into the detail controls.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (row != null)
                {
                    ShowDbDetail(row);
                }
            }
        }
        /// <summary>
        /// Copies one customer tariff row into the edit controls, trimming the code, description
        /// and customer text.
        /// </summary>
        private void ShowDbDetail(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
        {

            // CUST

            txtChargesCode.Text = aRow.Cells["Code"].Value.ToString().Trim();
            txtDesc.Text = aRow.Cells["Description"].Value.ToString().Trim();
            txtCustCode.Text = aRow.Cells["Customer"].Value.ToString().Trim();
            cmbSize.SelectedItem = aRow.Cells["Size"].Value.ToString();
            cmbStatus.SelectedItem = aRow.Cells["Status"].Value.ToString();
            txtTariffCode.Text = aRow.Cells["Tariff"].Value.ToString();
            // The rate is passed as the raw cell value without conversion.
            umeRate.Value = aRow.Cells["Rate"].Value;

            // An empty status clears both selection and text; otherwise the Text is also set to
            // the cell value after the SelectedItem assignment above.
            if (aRow.Cells["Status"].Value.ToString() == "")
            {
                cmbStatus.SelectedIndex = -1;
                cmbStatus.Text = "";
            }
            else
                cmbStatus.Text = aRow.Cells["Status"].Value.ToString();

            // A non-empty DG class selects it and ticks the DG class box; an empty one clears the
            // combo and unticks the box.
            if (aRow.Cells["DGClass"].Value.ToString() != "")
            {
                cmbDGClass.SelectedItem = aRow.Cells["DGClass"].Value.ToString();
                cbDGClass.Checked = true;
            }
            else
            {
                cmbDGClass.SelectedIndex = -1;
                cmbDGClass.Text = "";
                cbDGClass.Checked = false;
            }
        }
        /// <summary>
        /// Covers selection changes made without the mouse, using the active row; nothing happens
        /// when there is no active row.
        /// </summary>
        private void ug_SelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow rw = this.ug.ActiveRow;
            if (rw != null)
                ShowDbDetail(rw);
        }

        #endregion

        #region Discount 
        /// <summary>
        /// Sizes and captions the discount grid's four columns.
        /// </summary>
        private void ugD_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            ugD.DisplayLayout.Bands[0].Columns["Code"].Width = 100;
            ugD.DisplayLayout.Bands[0].Columns["Code"].Header.Caption = "Code";
            ugD.DisplayLayout.Bands[0].Columns["DiscCode"].Width = 120;
            ugD.DisplayLayout.Bands[0].Columns["DiscCode"].Hidden = false;
            ugD.DisplayLayout.Bands[0].Columns["DiscCode"].Header.Caption = "Discount Code";
            ugD.DisplayLayout.Bands[0].Columns["DiscDescription"].Width = 350;
            ugD.DisplayLayout.Bands[0].Columns["DiscDescription"].Hidden = false;
            ugD.DisplayLayout.Bands[0].Columns["DiscDescription"].Header.Caption = "Discount Description";
            ugD.DisplayLayout.Bands[0].Columns["Discount"].Width = 120;
            ugD.DisplayLayout.Bands[0].Columns["Discount"].Hidden = false;
            ugD.DisplayLayout.Bands[0].Columns["Discount"].Header.Caption = "Discount";


        }
        private void ugD_MouseDown(object sender, MouseEventArgs e)
        {
            Infragistics.Win.UIElement UIelement = ugD.DisplayLayout.UIElement.ElementFromPoint(
                new System.Drawing.Point(e.X, e.Y));
            Infragistics.Win.UltraWinGrid.UltraGridRow rowD =
                (Infragistics.Win.UltraWinGrid.UltraGridRow)UIelement.GetContext(
                typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (rowD != null)
                {
                    ShowDbDetailD(rowD);
                }
            }
        }
        private void ShowDbDetailD(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
        {

            // The grid's Code column goes into the discount tab's customer code box; all four
            // values are trimmed.
            txtCustCodeD.Text = aRow.Cells["Code"].Value.ToString().Trim();
            txtDiscCode.Text = aRow.Cells["DiscCode"].Value.ToString().Trim();
            txtDDesc.Text = aRow.Cells["DiscDescription"].Value.ToString().Trim();
            txtDDiscount.Text = aRow.Cells["Discount"].Value.ToString().Trim();


        }
        private void ugD_SelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow rw = this.ugD.ActiveRow;
            if (rw != null)
                ShowDbDetailD(rw);
        }

        #endregion

        #region Transhipment
        /// <summary>
        /// Sizes and captions the transhipment grid and hides its maks column.
        /// </summary>
        private void ugT_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

            ugT.DisplayLayout.Bands[0].Columns["Code"].Width = 70;
            ugT.DisplayLayout.Bands[0].Columns["Code"].Header.Caption = "Code";
            ugT.DisplayLayout.Bands[0].Columns["ItemNo"].Width = 60;
            ugT.DisplayLayout.Bands[0].Columns["ItemNo"].Hidden = false;
            ugT.DisplayLayout.Bands[0].Columns["ItemNo"].Header.Caption = "Item No.";
            ugT.DisplayLayout.Bands[0].Columns["Description"].Width = 270;
            ugT.DisplayLayout.Bands[0].Columns["Description"].Hidden = false;
            ugT.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = "Transhipment Description";
            ugT.DisplayLayout.Bands[0].Columns["Size"].Width = 50;
            ugT.DisplayLayout.Bands[0].Columns["Size"].Hidden = false;
            ugT.DisplayLayout.Bands[0].Columns["Size"].Header.Caption = "Size";
            ugT.DisplayLayout.Bands[0].Columns["Status"].Width = 60;
            ugT.DisplayLayout.Bands[0].Columns["Status"].Hidden = false;
            ugT.DisplayLayout.Bands[0].Columns["Status"].Header.Caption = "Status";
            ugT.DisplayLayout.Bands[0].Columns["Tariff"].Width = 80;
            ugT.DisplayLayout.Bands[0].Columns["Tariff"].Hidden = false;
            ugT.DisplayLayout.Bands[0].Columns["Tariff"].Header.Caption = "Tariff";
            ugT.DisplayLayout.Bands[0].Columns["Rate"].Width = 80;
            ugT.DisplayLayout.Bands[0].Columns["Rate"].Hidden = false;
            ugT.DisplayLayout.Bands[0].Columns["Rate"].Header.Caption = "Rate";

            ugT.DisplayLayout.Bands[0].Columns["maks"].Hidden = true;
        }
        private void ugT_MouseDown(object sender, MouseEventArgs e)
        {
            Infragistics.Win.UIElement UIelement = ugT.DisplayLayout.UIElement.ElementFromPoint(
                new System.Drawing.Point(e.X, e.Y));
            Infragistics.Win.UltraWinGrid.UltraGridRow rowT =
                (Infragistics.Win.UltraWinGrid.UltraGridRow)UIelement.GetContext(
                typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (rowT != null)
                {
                    ShowDbDetailT(rowT);
                }
            }
        }
        /// <summary>
        /// Copies one transhipment row into the edit controls.
        /// </summary>
        private void ShowDbDetailT(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
        {

            txtCustCodeT.Text = aRow.Cells["Code"].Value.ToString().Trim();
            txtTransDesc.Text = aRow.Cells["Description"].Value.ToString().Trim();
            txtTransItem.Text = aRow.Cells["ItemNo"].Value.ToString().Trim();
            txtTransCode.Text = aRow.Cells["Tariff"].Value.ToString();
            umeTransRate.Value = aRow.Cells["Rate"].Value;
            // Empty size, status and THC type values clear the matching combo selection, so a
            // value from an earlier row does not stay selected.
            if (aRow.Cells["Size"].Value.ToString() == "")
                cmbTransSize.SelectedIndex = -1;
            else
                cmbTransSize.SelectedItem = aRow.Cells["Size"].Value.ToString();
            if (aRow.Cells["Status"].Value.ToString() == "")
                cmbTransStatus.SelectedIndex = -1;
            else
                cmbTransStatus.SelectedItem = aRow.Cells["Status"].Value.ToString();


            if (aRow.Cells["THCType"].Value.ToString() == "")
                cmbCraneFor.SelectedIndex = -1;
            else
                cmbCraneFor.SelectedItem = aRow.Cells["THCType"].Value.ToString();


            if (aRow.Cells["Shipment"].Value.ToString() == "")
                cmbShipment.SelectedIndex = -1;
            else
            {
                // Maps the stored shipment letter to the combo text: "I" gives IMPORT, "E" gives
                // EXPORT, and any other letter gives an empty string.
                string Shipment = (aRow.Cells["Shipment"].Value.ToString() == "I") ? "IMPORT" : (aRow.Cells["Shipment"].Value.ToString() == "E") ? "EXPORT" : "";
                cmbShipment.SelectedItem = Shipment;
            }


         }
        private void ugT_SelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow rw = this.ugT.ActiveRow;
            if (rw != null)
                ShowDbDetailT(rw);
        }
        #endregion

        #region Free Storage
        /// <summary>
        /// Sizes and captions the free storage grid; the raw Shipment column and maks are hidden,
        /// while newshipment is shown under the Shipment caption.
        /// </summary>
        private void ugF_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

            ugF.DisplayLayout.Bands[0].Columns["Code"].Width = 70;
            ugF.DisplayLayout.Bands[0].Columns["Code"].Header.Caption = "Code";
            ugF.DisplayLayout.Bands[0].Columns["ItemNo"].Width = 60;
            ugF.DisplayLayout.Bands[0].Columns["ItemNo"].Hidden = false;
            ugF.DisplayLayout.Bands[0].Columns["ItemNo"].Header.Caption = "Item No.";
            ugF.DisplayLayout.Bands[0].Columns["Description"].Width = 270;
            ugF.DisplayLayout.Bands[0].Columns["Description"].Hidden = false;
            ugF.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = "Free Storage Description";
            ugF.DisplayLayout.Bands[0].Columns["Size"].Width = 50;
            ugF.DisplayLayout.Bands[0].Columns["Size"].Hidden = false;
            ugF.DisplayLayout.Bands[0].Columns["Size"].Header.Caption = "Size";
            ugF.DisplayLayout.Bands[0].Columns["Status"].Width = 60;
            ugF.DisplayLayout.Bands[0].Columns["Status"].Hidden = false;
            ugF.DisplayLayout.Bands[0].Columns["Status"].Header.Caption = "Status";
            ugF.DisplayLayout.Bands[0].Columns["Shipment"].Width = 90; ;
            ugF.DisplayLayout.Bands[0].Columns["Shipment"].Hidden = true;
            ugF.DisplayLayout.Bands[0].Columns["Shipment"].Header.Caption = "Shipment";
            ugF.DisplayLayout.Bands[0].Columns["newshipment"].Width = 80;
            ugF.DisplayLayout.Bands[0].Columns["newshipment"].Hidden = false;
            ugF.DisplayLayout.Bands[0].Columns["newshipment"].Header.Caption = "Shipment";

            ugF.DisplayLayout.Bands[0].Columns["Period"].Width = 80; ;
            ugF.DisplayLayout.Bands[0].Columns["Period"].Hidden = false;
            ugF.DisplayLayout.Bands[0].Columns["Period"].Header.Caption = "Period";

            ugF.DisplayLayout.Bands[0].Columns["maks"].Hidden = true;

        }
        private void ugF_MouseDown(object sender, MouseEventArgs e)
        {
            Infragistics.Win.UIElement UIelement = ugF.DisplayLayout.UIElement.ElementFromPoint(
                new System.Drawing.Point(e.X, e.Y));
            Infragistics.Win.UltraWinGrid.UltraGridRow rowF =
                (Infragistics.Win.UltraWinGrid.UltraGridRow)UIelement.GetContext(
                typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (rowF != null)
                {
                    ShowDbDetailF(rowF);
                }
            }
        }
        /// <summary>
        /// Copies one free storage row into the edit controls, including period, tariff code and
        /// rate.
        /// </summary>
        private void ShowDbDetailF(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
        {

            txtCustCodeF.Text = aRow.Cells["Code"].Value.ToString().Trim();
            txtFreeDesc.Text = aRow.Cells["Description"].Value.ToString().Trim();
            txtFreeItemNo.Text = aRow.Cells["ItemNo"].Value.ToString().Trim();
            cmbFreeSize.SelectedItem = aRow.Cells["Size"].Value.ToString();
            cmbFreeStatus.SelectedItem = aRow.Cells["Status"].Value.ToString();

            // Uses the same I/E to IMPORT/EXPORT mapping as the transhipment tab; any other value
            // gives an empty string.
            string Shipment = (aRow.Cells["Shipment"].Value.ToString() == "I") ? "IMPORT" : (aRow.Cells["Shipment"].Value.ToString() == "E") ? "EXPORT" : "";
            cmbFreeShipment.SelectedItem = Shipment;

            umePeriodF.Value = aRow.Cells["Period"].Value;
            txtTariffCF.Text = aRow.Cells["Tariff"].Value.ToString().Trim();
            umeTariffRF.Value = aRow.Cells["Rate"].Value;


            // A null DayOneChrg cell turns into an empty string through ToString, so it leaves the
            // box unticked; any other value is converted with Convert.ToBoolean.
            if (aRow.Cells["DayOneChrg"].Value.ToString() != "")
                cbStartCalc.Checked = Convert.ToBoolean(aRow.Cells["DayOneChrg"].Value);
            else
                cbStartCalc.Checked = false;


        }
        private void ugF_SelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow rw = this.ugF.ActiveRow;
            if (rw != null)
                ShowDbDetailF(rw);
        }
        #endregion

        /// <summary>
        /// Clears the add, edit and delete flags of the transhipment, discount and free storage
        /// tabs; no flags for the customer tariff tab are set here.
        /// </summary>
        private void SetBoolVar()
        {
            // Transhipment
            btransadd = false;
            btransedt = false;
            btransdel = false;

            // Discount 
            bdscntadd = false;
            bdscntedt = false;
            bdscntdel = false;

            //Free Storage
            bfstoradd = false;
            bfstoredt = false;
            bfstordel = false;
        }

    }
}
