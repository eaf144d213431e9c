/*
 * Works as a modal pick list: the caller fills the grid with FillList, shows the form, then reads
 * bSelect and sSelected. OK, a double-click on a row, or Enter copies the current row's listed
 * fields into sSelected in list order and closes with DialogResult OK. Cancel or Escape close with
 * bSelect and sSelected unchanged.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoRio.StdRef.InterUtility
{
	public class frmLookup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView dgList;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public bool bSelect = false;
		public string[] sSelected = new string[0];
		private string[] sFields = new string[0];

		public frmLookup()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dgList = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgList
			// 
			this.dgList.AllowUserToAddRows = false;
			this.dgList.AllowUserToDeleteRows = false;
			this.dgList.AutoGenerateColumns = false;
			this.dgList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgList.MultiSelect = false;
			this.dgList.Name = "dgList";
			this.dgList.ReadOnly = true;
			this.dgList.RowHeadersVisible = false;
			this.dgList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgList.TabIndex = 0;
			this.dgList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgList_CellDoubleClick);
			this.dgList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgList_KeyDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 36);
			this.panel1.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(232, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(315, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// frmLookup
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 320);
			this.Controls.Add(this.dgList);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLookup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lookup";
			((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The three comma lists match by position: a missing header falls back to the field name,
		/// and a missing or unreadable width keeps the default. sFilter is a DataView RowFilter, so
		/// an empty one shows all rows.
		/// </summary>
		public void FillList(string sTitle, DataTable dt, string sFilter, string sFld, string sFldName, string sFldWidth, string sFormat)
		{
			this.Text = sTitle;
			sFields = sFld.Split(',');
			string[] sNames = sFldName.Split(',');
			string[] sWidths = sFldWidth.Split(',');
			int iWidth;

			dgList.Columns.Clear();
			for (int i = 0; i < sFields.Length; i++)
			{
				sFields[i] = sFields[i].Trim();
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.Name = sFields[i];
				col.DataPropertyName = sFields[i];
				col.HeaderText = i < sNames.Length ? sNames[i].Trim() : sFields[i];
				if (i < sWidths.Length && int.TryParse(sWidths[i].Trim(), out iWidth)) col.Width = iWidth;
				dgList.Columns.Add(col);
			}

			DataView dv = new DataView(dt);
			dv.RowFilter = sFilter;
			dgList.DataSource = dv;
		}

		/// <summary>
		/// An empty list has no current row, and then nothing happens; with fields "code,name",
		/// sSelected[0] is the code and sSelected[1] the name.
		/// </summary>
		private void SelectRow()
		{
			if (dgList.CurrentRow == null) return;
			DataRowView drv = (DataRowView) dgList.CurrentRow.DataBoundItem;
			sSelected = new string[sFields.Length];
			for (int i = 0; i < sFields.Length; i++)
				sSelected[i] = drv[sFields[i]].ToString();
			bSelect = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			SelectRow();
		}

		private void dgList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0) SelectRow();
		}

		private void dgList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				SelectRow();
			}
		}
	}
}
