/*
 * A Windows Forms screen that lists voucher header rows from the "THCHdr" table, lets the user
 * filter them, opens frmTHCEntry to add or edit one, and previews or prints the selected vouchers.
 * All data goes through the TerminalSql field. Load and btnFilter_Click refill its DataSet ds and
 * rebind the grid. Print gathers the selected voucher numbers into sVoucher, loads the report
 * tables into the same ds, and then calls CallReport. CallReport reads sVoucher again, so Print
 * must run first. When printing, CallReport marks the matching rows as printed and saves them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using SolvoRio.SyriTia.Report;
using SolvoRio.StdRef.InterUtility;
using SolvoRio.SyriTia.SqlClass;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.Stevedore;

namespace SolvoRio.SyriTia.Voucher
{
    /// <summary>
    /// Summary description for frmTerminalVoucher.
    /// </summary>
    public class frmTerminalVoucher : System.Windows.Forms.Form
    {
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkDate;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbFr;
        private System.Windows.Forms.Button btnLookUpSCN;
        private System.Windows.Forms.TextBox txtSCN;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnUnSelected;
        private System.Windows.Forms.Button btnSelected;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblPrint;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugTerminalList;
        private System.Windows.Forms.GroupBox groupBoxSearch;
        private System.Windows.Forms.GroupBox groupBoxButton;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.RadioButton rbUnPrinted;
        private System.Windows.Forms.RadioButton rbPrinted;
        /// <summary>
        /// Its DataSet ds is shared by every method here: the grid binds to ds.Tables["THCHdr"],
        /// and the report viewer is given the whole ds after Print loads more tables into it.
        /// </summary>
        public TerminalSql TerminalSql = new TerminalSql();

        /// <summary>
        /// Passed on to the entry form and the report viewer, and written into VouPrintedBy when
        /// vouchers are printed.
        /// </summary>
        public string userid = "";

        // Container cleans up any resources we use
        private System.ComponentModel.Container components = null;

        public frmTerminalVoucher()
        {
            
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            this.uCalCmbTo = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.uCalCmbFr = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.btnLookUpSCN = new System.Windows.Forms.Button();
            this.txtSCN = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnUnSelected = new System.Windows.Forms.Button();
            this.btnSelected = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBoxSearch = new System.Windows.Forms.GroupBox();
            this.rbPrinted = new System.Windows.Forms.RadioButton();
            this.rbUnPrinted = new System.Windows.Forms.RadioButton();
            this.groupBoxButton = new System.Windows.Forms.GroupBox();
            this.lblPrint = new System.Windows.Forms.Label();
            this.ugTerminalList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFr)).BeginInit();
            this.groupBoxSearch.SuspendLayout();
            this.groupBoxButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugTerminalList)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCalCmbTo
            // 
            dateButton1.Caption = "Today";
            this.uCalCmbTo.DateButtons.Add(dateButton1);
            this.uCalCmbTo.Enabled = false;
            this.uCalCmbTo.Format = "dd/MMM/yyyy";
            this.uCalCmbTo.Location = new System.Drawing.Point(262, 56);
            this.uCalCmbTo.Name = "uCalCmbTo";
            this.uCalCmbTo.NonAutoSizeHeight = 23;
            this.uCalCmbTo.Size = new System.Drawing.Size(104, 21);
            this.uCalCmbTo.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(210, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "To Date";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkDate
            // 
            this.chkDate.Location = new System.Drawing.Point(16, 56);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(78, 18);
            this.chkDate.TabIndex = 17;
            this.chkDate.Text = "Date From";
            this.chkDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDate.CheckedChanged += new System.EventHandler(this.chkDate_CheckedChanged);
            // 
            // uCalCmbFr
            // 
            dateButton2.Caption = "Today";
            this.uCalCmbFr.DateButtons.Add(dateButton2);
            this.uCalCmbFr.Enabled = false;
            this.uCalCmbFr.Format = "dd/MMM/yyyy";
            this.uCalCmbFr.Location = new System.Drawing.Point(100, 54);
            this.uCalCmbFr.Name = "uCalCmbFr";
            this.uCalCmbFr.NonAutoSizeHeight = 23;
            this.uCalCmbFr.Size = new System.Drawing.Size(104, 21);
            this.uCalCmbFr.TabIndex = 16;
            // 
            // btnLookUpSCN
            // 
            this.btnLookUpSCN.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnLookUpSCN.Location = new System.Drawing.Point(208, 28);
            this.btnLookUpSCN.Name = "btnLookUpSCN";
            this.btnLookUpSCN.Size = new System.Drawing.Size(24, 20);
            this.btnLookUpSCN.TabIndex = 22;
            this.btnLookUpSCN.Click += new System.EventHandler(this.btnLookUpSCN_Click);
            // 
            // txtSCN
            // 
            this.txtSCN.Location = new System.Drawing.Point(100, 28);
            this.txtSCN.Name = "txtSCN";
            this.txtSCN.Size = new System.Drawing.Size(104, 20);
            this.txtSCN.TabIndex = 1;
            this.txtSCN.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(56, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "SCN";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnFilter.Location = new System.Drawing.Point(380, 22);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(86, 26);
            this.btnFilter.TabIndex = 23;
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnUnSelected
            // 
            this.btnUnSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnSelected.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnUnSelected.Location = new System.Drawing.Point(380, 90);
            this.btnUnSelected.Name = "btnUnSelected";
            this.btnUnSelected.Size = new System.Drawing.Size(86, 26);
            this.btnUnSelected.TabIndex = 25;
            this.btnUnSelected.Text = "Un-Select All";
            this.btnUnSelected.Click += new System.EventHandler(this.btnUnSelected_Click);
            // 
            // btnSelected
            // 
            this.btnSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelected.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSelected.Location = new System.Drawing.Point(380, 56);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(86, 26);
            this.btnSelected.TabIndex = 26;
            this.btnSelected.Text = "Select All";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnPreview.Location = new System.Drawing.Point(14, 36);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(86, 26);
            this.btnPreview.TabIndex = 27;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnPrint.Location = new System.Drawing.Point(14, 70);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(86, 26);
            this.btnPrint.TabIndex = 28;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // groupBoxSearch
            // 
            this.groupBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSearch.BackColor = System.Drawing.Color.LightGray;
            this.groupBoxSearch.Controls.Add(this.rbPrinted);
            this.groupBoxSearch.Controls.Add(this.rbUnPrinted);
            this.groupBoxSearch.Controls.Add(this.label4);
            this.groupBoxSearch.Controls.Add(this.chkDate);
            this.groupBoxSearch.Controls.Add(this.uCalCmbFr);
            this.groupBoxSearch.Controls.Add(this.uCalCmbTo);
            this.groupBoxSearch.Controls.Add(this.label2);
            this.groupBoxSearch.Controls.Add(this.txtSCN);
            this.groupBoxSearch.Controls.Add(this.btnLookUpSCN);
            this.groupBoxSearch.Controls.Add(this.btnFilter);
            this.groupBoxSearch.Controls.Add(this.btnSelected);
            this.groupBoxSearch.Controls.Add(this.btnUnSelected);
            this.groupBoxSearch.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBoxSearch.Location = new System.Drawing.Point(0, 28);
            this.groupBoxSearch.Name = "groupBoxSearch";
            this.groupBoxSearch.Size = new System.Drawing.Size(480, 132);
            this.groupBoxSearch.TabIndex = 30;
            this.groupBoxSearch.TabStop = false;
            this.groupBoxSearch.Text = "Search for Info";
            // 
            // rbPrinted
            // 
            this.rbPrinted.BackColor = System.Drawing.Color.Transparent;
            this.rbPrinted.Checked = true;
            this.rbPrinted.Location = new System.Drawing.Point(102, 88);
            this.rbPrinted.Name = "rbPrinted";
            this.rbPrinted.Size = new System.Drawing.Size(80, 16);
            this.rbPrinted.TabIndex = 126;
            this.rbPrinted.TabStop = true;
            this.rbPrinted.Text = "Printed";
            // 
            // rbUnPrinted
            // 
            this.rbUnPrinted.BackColor = System.Drawing.Color.Transparent;
            this.rbUnPrinted.Location = new System.Drawing.Point(188, 88);
            this.rbUnPrinted.Name = "rbUnPrinted";
            this.rbUnPrinted.Size = new System.Drawing.Size(80, 16);
            this.rbUnPrinted.TabIndex = 125;
            this.rbUnPrinted.Text = "Un-Printed";
            // 
            // groupBoxButton
            // 
            this.groupBoxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxButton.BackColor = System.Drawing.Color.LightGray;
            this.groupBoxButton.Controls.Add(this.btnPrint);
            this.groupBoxButton.Controls.Add(this.btnPreview);
            this.groupBoxButton.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBoxButton.Location = new System.Drawing.Point(596, 28);
            this.groupBoxButton.Name = "groupBoxButton";
            this.groupBoxButton.Size = new System.Drawing.Size(112, 132);
            this.groupBoxButton.TabIndex = 31;
            this.groupBoxButton.TabStop = false;
            // 
            // lblPrint
            // 
            this.lblPrint.Location = new System.Drawing.Point(0, 0);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.TabIndex = 0;
            // 
            // ugTerminalList
            // 
            this.ugTerminalList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ugTerminalList.DisplayLayout.AutoFitColumns = true;
            this.ugTerminalList.Location = new System.Drawing.Point(6, 16);
            this.ugTerminalList.Name = "ugTerminalList";
            this.ugTerminalList.Size = new System.Drawing.Size(698, 418);
            this.ugTerminalList.TabIndex = 32;
            this.ugTerminalList.Text = "Listing";
            this.ugTerminalList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugTerminalList_MouseDown);
            this.ugTerminalList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugTerminalList_InitializeLayout);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.ugTerminalList);
            this.groupBox3.Location = new System.Drawing.Point(2, 162);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(708, 442);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.CadetBlue;
            this.label39.Dock = System.Windows.Forms.DockStyle.Top;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label39.ForeColor = System.Drawing.Color.White;
            this.label39.Location = new System.Drawing.Point(0, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(712, 26);
            this.label39.TabIndex = 39;
            this.label39.Text = "Terminal Handling Charges";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnExit);
            this.groupBox1.Controls.Add(this.btnEdit);
            this.groupBox1.Controls.Add(this.btnNew);
            this.groupBox1.Location = new System.Drawing.Point(482, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(112, 132);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            // 
            // btnExit
            // 
            this.btnExit.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnExit.Location = new System.Drawing.Point(12, 90);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(86, 26);
            this.btnExit.TabIndex = 36;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnEdit.Location = new System.Drawing.Point(12, 56);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(86, 26);
            this.btnEdit.TabIndex = 34;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnNew.Location = new System.Drawing.Point(12, 24);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(86, 26);
            this.btnNew.TabIndex = 33;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // frmTerminalVoucher
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(712, 608);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxButton);
            this.Controls.Add(this.groupBoxSearch);
            this.Name = "frmTerminalVoucher";
            this.Text = "Terminal Voucher";
            this.Load += new System.EventHandler(this.frmTerminalVoucher_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFr)).EndInit();
            this.groupBoxSearch.ResumeLayout(false);
            this.groupBoxButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugTerminalList)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        //---------------
        #region Member Declaration
        //								VARIABLE(FIELD)
        //----------------------------------------------------------------------

		private string SCNF="";
        /// <summary>
        /// A comma-separated list of quoted voucher numbers, for example 'V1','V2', that Print
        /// builds for both SQL IN clauses and CallReport reuses in a DataTable.Select.
        /// </summary>
        private string sVoucher = "";

		#endregion

		
		#region Form Events
		//						FORM EVENTS		: Initialize Setting
		//----------------------------------------------------------------------

        private void frmTerminalVoucher_Load(object sender, System.EventArgs e)
        {
            // On opening, the grid shows only vouchers whose VoucheredOn falls on the current day,
            // from 00:00:00 to 23:59:59.
            TerminalSql.OpenTHCHdr(" where VoucheredOn >='" + Convert.ToDateTime(DateTime.Now).ToString("dd/MMM/yyyy 00:00:00") + "' and VoucheredOn <='" + Convert.ToDateTime(DateTime.Now).ToString("dd/MMM/yyyy 23:59:59")+"'");
            this.ugTerminalList.DataSource = TerminalSql.ds.Tables["THCHdr"];
            this.ugTerminalList.DataBind();			
        }

		//						FORM EVENTS		: Ultra Grid BuiltIn Functions
		//----------------------------------------------------------------------

		private void ugTerminalList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Columns are addressed by position, so these captions depend on the column order
			// OpenTHCHdr returns. Column 1 keeps its default header.
			ugTerminalList.DisplayLayout.Bands[0].Columns[0].Header.Caption="Voucher No";

			ugTerminalList.DisplayLayout.Bands[0].Columns[2].Header.Caption="Ref. No";

			ugTerminalList.DisplayLayout.Bands[0].Columns[3].Header.Caption="Account No";
			ugTerminalList.DisplayLayout.Bands[0].Columns[4].Header.Caption="Account Code";
			ugTerminalList.DisplayLayout.Bands[0].Columns[7].Header.Caption="Voucher On";

			ugTerminalList.DisplayLayout.Bands[0].Columns[5].Header.Caption="Total Amount";

			ugTerminalList.DisplayLayout.Bands[0].Columns[9].Header.Caption="Printed";
			ugTerminalList.DisplayLayout.Bands[0].Columns[10].Header.Caption="Printed On";

			// This format displays a Total Amount of 1234.5 as 1,234.50, right-aligned.
			ugTerminalList.DisplayLayout.Bands[0].Columns[5].Format="##,##0.00";
			ugTerminalList.DisplayLayout.Bands[0].Columns[5].CellAppearance.TextHAlign=Infragistics.Win.HAlign.Right;

			// These columns are only hidden, so their cells can still be read by key.
			ugTerminalList.DisplayLayout.Bands[0].Columns[6].Hidden=true;
			ugTerminalList.DisplayLayout.Bands[0].Columns[8].Hidden=true;
			ugTerminalList.DisplayLayout.Bands[0].Columns[11].Hidden=true;
        }
        #endregion

        #region Button Click

        private void btnLookUpSCN_Click(object sender, System.EventArgs e)
        {	
            try
            {
                // The empty argument asks for the lookup with no filter. The dialog opens only if
                // the call produced a "THCSCNLkp" table.
                TerminalSql.GetSCN("");

                if (TerminalSql.ds.Tables.Contains("THCSCNLkp"))
                {
                    frmLookup LU = null;
                    LU = new frmLookup();
                    LU.FillList("Filter", TerminalSql.ds.Tables["THCSCNLkp"], "", "SCN,VoucherNo,vsl_name,voy_no", "SCN,Ref No,Vessel Name,Voyage", "80,50,80,50", "");;
                    LU.ShowDialog();

                    // sSelected[0] is the first listed column, SCN. If the dialog is closed
                    // without a choice, txtSCN keeps its text.
                    if (LU.bSelect) txtSCN.Text = LU.sSelected[0];
                    LU.Dispose();
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message + x.Source, "Error in LookupFilter");
            }	
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void chkDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// btnFilter_Click uses the two dates only while this box is checked, so the pickers
			// are enabled to match.
			uCalCmbFr.Enabled = chkDate.Checked;
			uCalCmbTo.Enabled = chkDate.Checked;
		}

		private void btnSelected_Click(object sender, System.EventArgs e)
		{
			// This uses grid row selection, which is what Print reads.
			for(int i=0;i<ugTerminalList.Rows.Count;++i)
			{
				ugTerminalList.Rows[i].Selected=true;
			}
		}

		private void btnUnSelected_Click(object sender, System.EventArgs e)
		{
			ugTerminalList.Selected.Rows.Clear();
		}

		/// <summary>
		/// Writes tick into the cell keyed "Select" on each top-level row, so the bound table must
		/// have a column with that key.
		/// </summary>
		private void SelectAll(bool tick)
		{
			foreach (UltraGridRow row in ugTerminalList.Rows)
			{
				row.Cells["Select"].Value=tick;
			}
		}

		private void ShowEntry(string Mode)
		{
			// EDIT needs an active row and otherwise does nothing. NEW always opens the form.
			if (Mode == "EDIT" && ugTerminalList.ActiveRow == null) return;
			frmTHCEntry TE = new frmTHCEntry();
            // The entry form reuses this form's connection instead of opening its own.
            TE.TerminalSql.SetConnection = TerminalSql.GetConnection;
			TE.Mode=Mode;
            TE.userid = this.userid;

			if(Mode=="EDIT")
			{
				UltraGridRow row = ugTerminalList.ActiveRow;
				// The entry form receives the keys of the active row, trimmed of padding.
				TE.VouNo=row.Cells["VoucherNo"].Text.Trim();
				TE.sSCN=row.Cells["SCN"].Text.Trim();
				TE.sCode=row.Cells["AccountCode"].Text.Trim();
			}

			// ShowDialog is modal, so the form is disposed only after the user closes it.
			TE.ShowDialog();
			TE.Dispose();
		}


		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			Print(true);
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			Print(false);
		}

		private void Print(bool Printing)
		{
			if (ugTerminalList.Selected.Rows.Count>0)
			{
				SCNF="";
                sVoucher = "";

				for(int i=0;i<ugTerminalList.Selected.Rows.Count;i++)
				{
                    // Embedded single quotes are doubled so that each number stays a valid SQL
                    // string literal. Every item ends with a comma.
                    sVoucher = sVoucher + "'" + ugTerminalList.Selected.Rows[i].Cells["VoucherNo"].Text.Trim().Replace("'", "''") + "',";
				}
				
                if (sVoucher != "")
				{
                    // Removes the trailing comma, so 'V1','V2', becomes 'V1','V2'.
                    sVoucher = sVoucher.Substring(0, sVoucher.Length - 1);
                    // Header data and then item data are loaded for the same list. If either call
                    // fails, its error message is shown and no report opens.
                    if (TerminalSql.GetSCNPrint(" where VoucherNo IN(" + sVoucher + ")"))
                    {
                        if (TerminalSql.OpenTHCItem(" where i.VoucherNo IN (" + sVoucher + ")"))
                            CallReport(Printing);
                        else
                            MessageBox.Show(TerminalSql.GetErrorMsg);

                    }
                    else
                        MessageBox.Show(TerminalSql.GetErrorMsg);
				}
			}
			else
			{
				MessageBox.Show("No Record Selected!","Information");
			}
		}

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
            string sFilter = "";

            // Every clause ends in " AND " so that the clauses can be chained. The last one is
            // trimmed below.
            if (txtSCN.Text != "") sFilter = "w.SCN='" + txtSCN.Text.Trim().Replace("'", "''") + "' AND ";

            if (chkDate.Checked)
            {
                sFilter = sFilter + "VoucheredOn >='" + Convert.ToDateTime(uCalCmbFr.Value).ToString("dd/MMM/yyyy 00:00:00") + "' and VoucheredOn <='" + Convert.ToDateTime(uCalCmbTo.Value).ToString("dd/MMM/yyyy 23:59:59") + "' AND ";
            }

            // rbPrinted starts out checked, so the filter normally includes one of these two
            // printed-state clauses.
            if (rbPrinted.Checked)
                sFilter = sFilter + "VouPrinted='1' AND ";

            // NULL is matched separately because VouPrinted<>'1' is not true for NULL rows.
            if (rbUnPrinted.Checked)
                sFilter = sFilter + "(VouPrinted<>'1' OR VouPrinted IS NULL) AND ";

            if (sFilter != "")
            {
                // Removing four characters drops "AND " and leaves a trailing space. For example,
                // "VouPrinted='1' AND " becomes " where VouPrinted='1' ". If no clause was added,
                // an empty filter is passed.
                sFilter = " where " + sFilter.Substring(0, sFilter.Length - 4);
            }

            TerminalSql.OpenTHCHdr(sFilter);

            this.ugTerminalList.DataSource = TerminalSql.ds.Tables["THCHdr"];
            this.ugTerminalList.DataBind();
		}

		//						EVENT LISTINGS		: Call Reports
		//----------------------------------------------------------------------
	
		private void CallReport(bool print)
		{
			try
			{
				frmReportViewer FR=new frmReportViewer();
				// The viewer receives the whole DataSet that Print has just filled, plus the print
				// flag and the user.
				FR.sRptType="THC"; 

				FR.dsRpt=TerminalSql.ds;
				FR.Print=print;
                FR.sUserId = userid;


				if(!print)
				{
					Form FRM = FR;
				
					// Preview and print both open the viewer through clsStd.OpenMDILayer2. Only
					// the print branch then marks rows.
					clsStd.OpenMDILayer2(this ,ref FRM);
	

				}
				else
				{
					Form FRM = FR;
					clsStd.OpenMDILayer2(this ,ref FRM);

					// The same quoted list is used as a DataTable filter, so only selected
					// vouchers that are present in the loaded THCHdr table are updated.
					DataRow[] dtRowSEL = TerminalSql.ds.Tables["THCHdr"].Select("VoucherNo IN (" + sVoucher + ")");

					foreach(DataRow dtRow in dtRowSEL)
					{
						dtRow["VouPrinted"] = true;
						dtRow["VouPrintedOn"] = DateTime.Now;
						dtRow["VouPrintedBy"] = userid;
					}
					// This writes the changed THCHdr rows back to the database. A failure shows
					// the SQL class's error message.
					if(!TerminalSql.UpdateDB("THCHdr"))
						MessageBox.Show(TerminalSql.GetErrorMsg);

				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message + e.Source, "CallReport");
			}
		}

		private bool loadSqlTable(bool preview)
		{
			return false;
		}

		private bool SetReport(bool print)
		{
			return false;
		}

        private void btnNew_Click(object sender, EventArgs e)
        {
            ShowEntry("NEW");
        }

        private void ugTerminalList_MouseDown(object sender, MouseEventArgs e)
        {
            // The hit test only checks that the double-click landed on a row. ShowEntry then edits
            // the grid's ActiveRow.
            if (e.Clicks == 2)
            {
                UIElement elem = ugTerminalList.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));

                UltraGridRow row = (UltraGridRow)elem.GetContext(typeof(UltraGridRow));
                if (row != null)
                    ShowEntry("EDIT");
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ShowEntry("EDIT");
        }
        #endregion
    }
}
