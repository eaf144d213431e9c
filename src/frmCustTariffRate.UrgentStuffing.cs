/*
 * Shows one Urgentstuffing rate row at a time from a grid in the form's editors and handles reset,
 * cancel and delete. Grid focus and click events all go through setField. Its last step sets
 * lblCustCodeDummy, so the customer name follows the code in lblCustCode, and a changed name is
 * looked up back to a code in the ContAgent table. The _editonly flag picks what Reset clears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ra.StandardUI;

#region User Defined Classes

using SolvoRio.SyriTia.ContainerCY;
using SolvoRio.SyriTia.Utilities;


#endregion

namespace SolvoRio.SyriTia
{
	#region General Purpose Code
	public partial class frmCustTariffRate : System.Windows.Forms.Form
	{
		#region Form Display Method

        /// <summary>
        /// Copies a row like setField but leaves dtpUdate alone and has no catch, so a CreatedDate
        /// that cannot be parsed, such as the empty string from a null column, throws to the
        /// caller.
        /// </summary>
        private void DisplayRecord(DataRow dr)
        {				// display the data of a record to the various fields
           
			lblCustCode.Text = dr["Customer"].ToString().Trim();
			txtChargCodeU.Text = dr["Code"].ToString().Trim();
			txtDescription.Text = dr["Description"].ToString().Trim(); 
            lueTarifCode.Text = dr["Tariff"].ToString().Trim(); 
			txtRate.Text = dr["Rate"].ToString().Trim();  
			cmbSizeU.Text =dr["Size"].ToString().Trim();
			cmbType.Text = dr["Type"].ToString().Trim(); 
			dtpCreated.DateTime = Convert.ToDateTime(dr["CreatedDate"].ToString());  
		   // Set after lblCustCode so that this label's TextChanged handler reads the new code
		   // when it looks up the customer name.
		   lblCustCodeDummy.Text = dr["Customer"].ToString().Trim();
        }
		
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			setField();

		}
        private void setField()
        {
			gcU.Refresh();
			gridView1.RefreshData();

			try
			{
				if(gridView1.SelectedRowsCount == 0) return;
				DataRow dr = gridView1.GetFocusedDataRow();
				lblCustCode.Text = dr["Customer"].ToString().Trim();
				txtChargCodeU.Text = dr["Code"].ToString().Trim();
				txtDescription.Text = dr["Description"].ToString().Trim(); 
				lueTarifCode.Text = dr["Tariff"].ToString().Trim(); 
			    txtRate.Text = dr["Rate"].ToString().Trim();  
				cmbSizeU.Text =dr["Size"].ToString().Trim();
				cmbType.Text = dr["Type"].ToString().Trim(); 
				// A failure at any step, such as an unparsable date, is swallowed by the empty
				// catch; editors assigned before it keep their new values and the rest keep their
				// old ones.
				dtpCreated.DateTime = Convert.ToDateTime(dr["CreatedDate"].ToString()); 
				dtpUdate.DateTime = Convert.ToDateTime(dr["UpdateDate"].ToString());
				lblCustCodeDummy.Text = dr["Customer"].ToString().Trim();
			}
			catch(Exception )
			{
			}
		}       

		#endregion

		#region  Main Method

		private void btnResetU_Click(object sender, System.EventArgs e)
		{
			// Editmode keeps the customer and charge code, so an edit still targets the same
			// record, while the other path reinitialises every field through iniItemU.
			if(_editonly)
			{
				Editmode();
				btnSaveU.Enabled=true;
				btnNewU.Enabled = false;
				btnDeleteU.Enabled = false;
				btnEditU.Enabled = false;
			}
			else
			{
				iniItemU();
				btnSaveU.Enabled=true;
				btnNewU.Enabled = false;
				btnDeleteU.Enabled = false;
				btnEditU.Enabled = false;	
			}
		}

		private void btnDeleteU_Click(object sender, System.EventArgs e)
		{
			if (!MainForm.Security_cv.Access_cm(AccessRight.Access.AuthorisedUserAction_Enum.Delete)) return;
			try
            {
				// Only the code has its single quotes doubled: code A'1, size 20 and type GP give
				// Code = 'A''1' AND Size='20' and Type='GP'. An unselected size or type leaves
				// SelectedItem null, and the exception this raises is reported by the catch below.
				DataRow[] row = sql.dsUser.Tables["Urgentstuffing"].Select("Code = '" + txtChargCodeU.Text.ToString().Replace("'", "''") +"'"  + " AND Size='"+cmbSizeU.SelectedItem.ToString()+"' and Type='"+cmbType.SelectedItem.ToString()+"'");
				// This return, like the one after the confirmation, skips the reset steps after
				// the catch, so the form stays as it was.
				if(row.Length==0)
				{
					MessageBox.Show("No record selected!","Delete");
					return;
				} 
                if (!raMsgBox.DeleteConfirm())return;
                MainForm.Security_cv.InsertUserLogWithAction_cm(this.Text, "Code - " + txtChargCodeU.Text + ", " + txtDescription.Text);


                // Delete only marks the rows in the DataTable; the UpdateRefUrgentStuffing call
                // that follows decides whether success or an error is shown.
                foreach (DataRow r in row)

					r.Delete();



                  
				if (!sql.UpdateRefUrgentStuffing("Urgentstuffing"))raMsgBox.GeneralError(sql.GetErrorMsg,"UpdateRefUrgentStuffing");
				else MessageBox.Show("Data has been successfully removed!");
			}
			catch(Exception ex)
			{
				raMsgBox.GeneralError(ex.Message,"btnDelete_Click");
			}
			// Runs after success, failure or an exception alike: it reloads the list,
			// reinitialises the fields and returns the buttons to browsing with _editonly cleared.
			GetListU("");   
			iniItemU();
			gcU.Refresh();
			gridView1.RefreshData();
			EnableControlU(false);
			btnNewU.Enabled = true;
			btnSaveU.Enabled = false;
			btnResetU.Enabled = false;
			btnDeleteU.Enabled = true;
			btnEditU.Enabled = true;
			_editonly = false;
			lblCustCodeDummy.Text = "";
		}
		#endregion
		
		// Customer code and name search:
		// changes the customer code when the customer name in the LookUp combo box changes
		private void lueCustCodeU_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				String CustNm = lueCustNameU.Text;
				// If no agent has this name, dr[0] throws and the empty catch leaves lblCustCode
				// unchanged.
				DataRow[] dr = dsCustCode.Tables["ContAgent"].Select("name='"+CustNm.Replace("'", "''")+"'");
				lblCustCode.Text =  dr[0]["code"].ToString();
			}
			catch(Exception )
			{
			}
		}

		public void LookUpEditor()
		{
			if (dsCustCode != null)
			{
				this.lueCustNameU.Properties.DataSource = dsCustCode.Tables["ContAgent"];
				this.lueCustNameU.Properties.DisplayMember = "name";
				// The name serves as both display and value, so EditValue holds the name string,
				// which is what the code-to-name handler assigns.
				this.lueCustNameU.Properties.ValueMember = "name";
				lueCustNameU.Properties.NullText = "";
			}
		}
        public void Editmode()
        {
			lueTarifCode.Text="";
			txtDescription.Text = "" ;  
		    txtRate.Text ="0.00";
		    cmbSizeU.SelectedItem = 0;
			cmbType.SelectedItem  = 0;
		    dtpUdate.DateTime=System.DateTime.Now ;
        }

		private void button1_Click(object sender, System.EventArgs e)
		{
			iniItemU();
			EnableControlU(false);
			btnNewU.Enabled = true;
			btnSaveU.Enabled = false;
			btnDeleteU.Enabled = true;
			btnEditU.Enabled = true;
			_editonly = false;
			lblCustCodeDummy.Text = "";
		}

		// DoubleClick and Click events for the GridView
		private void gridView1_DoubleClick(object sender, System.EventArgs e)
		{
			setField();
		}

		private void gridView1_Click(object sender, System.EventArgs e)
		{
			setField();
		}

		// Customer code and name search.
		// This is a dummy field here. 
		// only for customer code search you have to select the customer name  
		private void lblCustCodeDummy_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				string CustCod = lblCustCode.Text;
				DataRow[] dr = dsCustCode.Tables["ContAgent"].Select("code='"+CustCod.Replace("'", "''")+"'");
				// A code with no matching agent clears the name editor instead of leaving the old
				// name.
				lueCustNameU.EditValue = dr.Length > 0 ? dr[0]["name"].ToString() : ""; 
			}
			catch(Exception )
			{
			}
		}

		private void gridView1_GotFocus(object sender, EventArgs e)
		{
			setField();
		}
	}
	#endregion
}
