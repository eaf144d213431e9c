/*
 * A Windows Forms screen lists container storage records and takes them through a voucher
 * workflow. The user filters records by trader (forwarding agent, consignee or shipper), SCN,
 * voucher status and check-in date, ticks rows, and generates voucher numbers grouped by container
 * agent. The user can then preview or print a Crystal Reports voucher, and printing marks the rows
 * as printed. The grid, the trader combo, voucher generation and the lookup queries all read and
 * write tables in the one dataset held by StorageSql, and the grid is bound to its "Storage"
 * table. Report data is built separately in dsStorageVoucher. The static report document oRpt is
 * shared by every instance of the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using SolvoRio.SyriTia.SqlClass;

namespace SolvoRio.SyriTia.Voucher
{
	public class frmFAStorageVoucher : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtSCN;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugStorageList;
		private System.Windows.Forms.RadioButton rbPending;
		private System.Windows.Forms.RadioButton rbPrinted;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnUnSelected;
		private System.Windows.Forms.Button btnSelected;
		private System.Windows.Forms.Button btnLookUpSCN;
		private System.Windows.Forms.GroupBox gbSearch;
		private System.Windows.Forms.GroupBox gbBtn;
		private System.Windows.Forms.GroupBox gbOption;
		private System.Windows.Forms.GroupBox gbSelect;
		private System.Windows.Forms.Label lblPrint;
		private System.Windows.Forms.RadioButton rbGenerate;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkDate;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbFr;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbTo;
		private System.Windows.Forms.Label lblGenerate;
		private System.Windows.Forms.RadioButton rbUnPrinted;
		/// <summary>
		/// Holds the shared dataset (ds) whose "Storage" table backs the grid and whose other
		/// tables receive the trader, running-number and tariff lookups, so a later query can
		/// replace a table another method is using.
		/// </summary>
		public SqlClass.StorageSql StorageSql= new SqlClass.StorageSql();
        /// <summary>
        /// Receives the "dsStorage" and "dsTariff" tables built by LoadSqlTable; it is both the
        /// Crystal data source and the dataset handed to the report viewer.
        /// </summary>
        private System.Data.DataSet dsStorageVoucher = new DataSet();
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbTraderType;
		private Label lblTraderType;
		private RadioButton rbConsignee;
		private RadioButton rbFAgent;
		private RadioButton rbShipper;
        private GroupBox groupBox1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Static, so one report document exists for all instances of the form; SetReport disposes
		/// the previous one before loading a new one.
		/// </summary>
		public static CrystalDecisions.CrystalReports.Engine.ReportDocument oRpt = null;

		public frmFAStorageVoucher()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            this.gbSearch = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbConsignee = new System.Windows.Forms.RadioButton();
            this.rbShipper = new System.Windows.Forms.RadioButton();
            this.rbFAgent = new System.Windows.Forms.RadioButton();
            this.uCmbTraderType = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblTraderType = new System.Windows.Forms.Label();
            this.uCalCmbTo = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.uCalCmbFr = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnLookUpSCN = new System.Windows.Forms.Button();
            this.txtSCN = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.ugStorageList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.rbPrinted = new System.Windows.Forms.RadioButton();
            this.rbPending = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.gbBtn = new System.Windows.Forms.GroupBox();
            this.gbOption = new System.Windows.Forms.GroupBox();
            this.rbUnPrinted = new System.Windows.Forms.RadioButton();
            this.rbGenerate = new System.Windows.Forms.RadioButton();
            this.btnUnSelected = new System.Windows.Forms.Button();
            this.btnSelected = new System.Windows.Forms.Button();
            this.gbSelect = new System.Windows.Forms.GroupBox();
            this.lblPrint = new System.Windows.Forms.Label();
            this.lblGenerate = new System.Windows.Forms.Label();
            this.gbSearch.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbTraderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugStorageList)).BeginInit();
            this.gbBtn.SuspendLayout();
            this.gbOption.SuspendLayout();
            this.gbSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSearch
            // 
            this.gbSearch.BackColor = System.Drawing.SystemColors.Control;
            this.gbSearch.Controls.Add(this.groupBox1);
            this.gbSearch.Controls.Add(this.uCalCmbTo);
            this.gbSearch.Controls.Add(this.label4);
            this.gbSearch.Controls.Add(this.chkDate);
            this.gbSearch.Controls.Add(this.uCalCmbFr);
            this.gbSearch.Controls.Add(this.label3);
            this.gbSearch.Controls.Add(this.btnClear);
            this.gbSearch.Controls.Add(this.btnLookUpSCN);
            this.gbSearch.Controls.Add(this.txtSCN);
            this.gbSearch.Controls.Add(this.label2);
            this.gbSearch.Controls.Add(this.btnFilter);
            this.gbSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSearch.Location = new System.Drawing.Point(6, 4);
            this.gbSearch.Name = "gbSearch";
            this.gbSearch.Size = new System.Drawing.Size(548, 156);
            this.gbSearch.TabIndex = 0;
            this.gbSearch.TabStop = false;
            this.gbSearch.Text = "Searching Criteria";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbConsignee);
            this.groupBox1.Controls.Add(this.rbShipper);
            this.groupBox1.Controls.Add(this.rbFAgent);
            this.groupBox1.Controls.Add(this.uCmbTraderType);
            this.groupBox1.Controls.Add(this.lblTraderType);
            this.groupBox1.Location = new System.Drawing.Point(10, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 74);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // rbConsignee
            // 
            this.rbConsignee.Location = new System.Drawing.Point(302, 16);
            this.rbConsignee.Name = "rbConsignee";
            this.rbConsignee.TabIndex = 11;
            this.rbConsignee.Text = "Consignee";
            this.rbConsignee.CheckedChanged += new System.EventHandler(this.rbConsignee_CheckedChanged);
            // 
            // rbShipper
            // 
            this.rbShipper.Location = new System.Drawing.Point(168, 16);
            this.rbShipper.Name = "rbShipper";
            this.rbShipper.TabIndex = 10;
            this.rbShipper.Text = "Shipper";
            this.rbShipper.CheckedChanged += new System.EventHandler(this.rbShipper_CheckedChanged_1);
            // 
            // rbFAgent
            // 
            this.rbFAgent.Location = new System.Drawing.Point(36, 14);
            this.rbFAgent.Name = "rbFAgent";
            this.rbFAgent.Size = new System.Drawing.Size(112, 24);
            this.rbFAgent.TabIndex = 9;
            this.rbFAgent.Text = "Forwarding Agent";
            this.rbFAgent.CheckedChanged += new System.EventHandler(this.rbFAgent_CheckedChanged);
            // 
            // uCmbTraderType
            // 
            this.uCmbTraderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.uCmbTraderType.DisplayMember = "";
            this.uCmbTraderType.Location = new System.Drawing.Point(134, 42);
            this.uCmbTraderType.Name = "uCmbTraderType";
            this.uCmbTraderType.Size = new System.Drawing.Size(274, 21);
            this.uCmbTraderType.TabIndex = 8;
            this.uCmbTraderType.ValueMember = "";
            // 
            // lblTraderType
            // 
            this.lblTraderType.Location = new System.Drawing.Point(36, 44);
            this.lblTraderType.Name = "lblTraderType";
            this.lblTraderType.Size = new System.Drawing.Size(96, 16);
            this.lblTraderType.TabIndex = 7;
            this.lblTraderType.Text = "Container Agent";
            // 
            // uCalCmbTo
            // 
            dateButton1.Caption = "Today";
            this.uCalCmbTo.DateButtons.Add(dateButton1);
            this.uCalCmbTo.Enabled = false;
            this.uCalCmbTo.Format = "dd/MMM/yyyy";
            this.uCalCmbTo.Location = new System.Drawing.Point(246, 18);
            this.uCalCmbTo.Name = "uCalCmbTo";
            this.uCalCmbTo.NonAutoSizeHeight = 23;
            this.uCalCmbTo.Size = new System.Drawing.Size(112, 21);
            this.uCalCmbTo.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(196, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "To Date";
            // 
            // chkDate
            // 
            this.chkDate.Location = new System.Drawing.Point(362, 20);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(152, 18);
            this.chkDate.TabIndex = 12;
            this.chkDate.Text = "Filter by Checked In Date";
            this.chkDate.CheckedChanged += new System.EventHandler(this.chkDate_CheckedChanged);
            // 
            // uCalCmbFr
            // 
            dateButton2.Caption = "Today";
            this.uCalCmbFr.DateButtons.Add(dateButton2);
            this.uCalCmbFr.Enabled = false;
            this.uCalCmbFr.Format = "dd/MMM/yyyy";
            this.uCalCmbFr.Location = new System.Drawing.Point(74, 18);
            this.uCalCmbFr.Name = "uCalCmbFr";
            this.uCalCmbFr.NonAutoSizeHeight = 23;
            this.uCalCmbFr.Size = new System.Drawing.Size(116, 21);
            this.uCalCmbFr.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "From Date";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(472, 96);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(64, 23);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "Reset";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnLookUpSCN
            // 
            this.btnLookUpSCN.Location = new System.Drawing.Point(278, 122);
            this.btnLookUpSCN.Name = "btnLookUpSCN";
            this.btnLookUpSCN.Size = new System.Drawing.Size(24, 20);
            this.btnLookUpSCN.TabIndex = 7;
            this.btnLookUpSCN.Click += new System.EventHandler(this.btnLookUpSCN_Click);
            // 
            // txtSCN
            // 
            this.txtSCN.Location = new System.Drawing.Point(144, 122);
            this.txtSCN.Name = "txtSCN";
            this.txtSCN.Size = new System.Drawing.Size(130, 20);
            this.txtSCN.TabIndex = 5;
            this.txtSCN.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(110, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "SCN";
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(472, 120);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(64, 23);
            this.btnFilter.TabIndex = 0;
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // ugStorageList
            // 
            this.ugStorageList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugStorageList.Location = new System.Drawing.Point(6, 212);
            this.ugStorageList.Name = "ugStorageList";
            this.ugStorageList.Size = new System.Drawing.Size(682, 340);
            this.ugStorageList.TabIndex = 1;
            this.ugStorageList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugStorageList_InitializeLayout);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(24, 72);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(64, 23);
            this.btnGenerate.TabIndex = 2;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(24, 98);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(64, 23);
            this.btnPreview.TabIndex = 3;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // rbPrinted
            // 
            this.rbPrinted.Location = new System.Drawing.Point(152, 16);
            this.rbPrinted.Name = "rbPrinted";
            this.rbPrinted.Size = new System.Drawing.Size(60, 18);
            this.rbPrinted.TabIndex = 1;
            this.rbPrinted.Text = "Printed";
            this.rbPrinted.CheckedChanged += new System.EventHandler(this.rbPrinted_CheckedChanged);
            // 
            // rbPending
            // 
            this.rbPending.Location = new System.Drawing.Point(4, 16);
            this.rbPending.Name = "rbPending";
            this.rbPending.Size = new System.Drawing.Size(70, 18);
            this.rbPending.TabIndex = 0;
            this.rbPending.Text = "Pending";
            this.rbPending.CheckedChanged += new System.EventHandler(this.rbPending_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(24, 124);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(64, 23);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(24, 150);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(64, 23);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // gbBtn
            // 
            this.gbBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBtn.Controls.Add(this.btnPreview);
            this.gbBtn.Controls.Add(this.btnGenerate);
            this.gbBtn.Controls.Add(this.btnPrint);
            this.gbBtn.Controls.Add(this.btnExit);
            this.gbBtn.Location = new System.Drawing.Point(558, 4);
            this.gbBtn.Name = "gbBtn";
            this.gbBtn.Size = new System.Drawing.Size(130, 202);
            this.gbBtn.TabIndex = 9;
            this.gbBtn.TabStop = false;
            // 
            // gbOption
            // 
            this.gbOption.Controls.Add(this.rbUnPrinted);
            this.gbOption.Controls.Add(this.rbGenerate);
            this.gbOption.Controls.Add(this.rbPrinted);
            this.gbOption.Controls.Add(this.rbPending);
            this.gbOption.Location = new System.Drawing.Point(84, 166);
            this.gbOption.Name = "gbOption";
            this.gbOption.Size = new System.Drawing.Size(286, 40);
            this.gbOption.TabIndex = 10;
            this.gbOption.TabStop = false;
            // 
            // rbUnPrinted
            // 
            this.rbUnPrinted.Location = new System.Drawing.Point(210, 16);
            this.rbUnPrinted.Name = "rbUnPrinted";
            this.rbUnPrinted.Size = new System.Drawing.Size(74, 18);
            this.rbUnPrinted.TabIndex = 3;
            this.rbUnPrinted.Text = "UnPrinted";
            this.rbUnPrinted.CheckedChanged += new System.EventHandler(this.rbUnPrinted_CheckedChanged);
            // 
            // rbGenerate
            // 
            this.rbGenerate.Location = new System.Drawing.Point(74, 16);
            this.rbGenerate.Name = "rbGenerate";
            this.rbGenerate.Size = new System.Drawing.Size(78, 18);
            this.rbGenerate.TabIndex = 2;
            this.rbGenerate.Text = "Generated";
            this.rbGenerate.CheckedChanged += new System.EventHandler(this.rbGenerate_CheckedChanged);
            // 
            // btnUnSelected
            // 
            this.btnUnSelected.Location = new System.Drawing.Point(92, 12);
            this.btnUnSelected.Name = "btnUnSelected";
            this.btnUnSelected.Size = new System.Drawing.Size(80, 23);
            this.btnUnSelected.TabIndex = 11;
            this.btnUnSelected.Text = "Un-Select All";
            this.btnUnSelected.Click += new System.EventHandler(this.btnUnSelected_Click);
            // 
            // btnSelected
            // 
            this.btnSelected.Location = new System.Drawing.Point(8, 12);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(80, 23);
            this.btnSelected.TabIndex = 12;
            this.btnSelected.Text = "Select All";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // gbSelect
            // 
            this.gbSelect.Controls.Add(this.btnUnSelected);
            this.gbSelect.Controls.Add(this.btnSelected);
            this.gbSelect.Location = new System.Drawing.Point(372, 166);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new System.Drawing.Size(180, 40);
            this.gbSelect.TabIndex = 13;
            this.gbSelect.TabStop = false;
            // 
            // lblPrint
            // 
            this.lblPrint.BackColor = System.Drawing.Color.SkyBlue;
            this.lblPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPrint.Location = new System.Drawing.Point(12, 170);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(68, 34);
            this.lblPrint.TabIndex = 14;
            this.lblPrint.Text = "Printing!! Please Wait!";
            this.lblPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrint.Visible = false;
            // 
            // lblGenerate
            // 
            this.lblGenerate.BackColor = System.Drawing.Color.SkyBlue;
            this.lblGenerate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblGenerate.Location = new System.Drawing.Point(12, 170);
            this.lblGenerate.Name = "lblGenerate";
            this.lblGenerate.Size = new System.Drawing.Size(70, 34);
            this.lblGenerate.TabIndex = 15;
            this.lblGenerate.Text = "Generating!! Please Wait!";
            this.lblGenerate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGenerate.Visible = false;
            // 
            // frmFAStorageVoucher
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(694, 555);
            this.Controls.Add(this.lblGenerate);
            this.Controls.Add(this.lblPrint);
            this.Controls.Add(this.gbSelect);
            this.Controls.Add(this.gbBtn);
            this.Controls.Add(this.ugStorageList);
            this.Controls.Add(this.gbSearch);
            this.Controls.Add(this.gbOption);
            this.Name = "frmFAStorageVoucher";
            this.Text = "Storage Freight Forwarder Voucher";
            this.Load += new System.EventHandler(this.frmFAStorageVoucher_Load);
            this.gbSearch.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uCmbTraderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugStorageList)).EndInit();
            this.gbBtn.ResumeLayout(false);
            this.gbOption.ResumeLayout(false);
            this.gbSelect.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#region General Method
		
		/// <summary>
		/// Connections must be set before any query runs, which is why they come ahead of the radio
		/// changes that trigger the combo load.
		/// </summary>
		private void frmFAStorageVoucher_Load(object sender, System.EventArgs e)
		{
			StorageSqlObj.RefSQLObj.SetConnection = new Sql.RefTableSql().GetConnection;
			StorageSqlObj.MainSQLObj.SetConnection = StorageSql.GetConnection;
			StorageSqlObj.GatewaySQLObj.SetConnection = new Sql.LocationSql().GetConnection;
			// Setting Checked fires the CheckedChanged handlers, which clear the grid and, for
			// rbFAgent, already fill the trader combo with forwarding agents.
			rbPending.Checked= true;
			rbFAgent.Checked = true;
			LoaduCmbTraderType("FA");
		}
                
		/// <summary>
		/// Fills the trader combo for the code "FA", "CS" or "SP", each into its own table name so
		/// the three lists can sit in the dataset side by side; any other code leaves the combo
		/// unchanged. DisplayMember names a column of the returned table, while ValueMember is
		/// always "Code".
		/// </summary>
		private void LoaduCmbTraderType(string stradertype)
		{           
			DataTable strDT = null;
			switch (stradertype)
			{
				case "FA":
					StorageSql.OpenRefFATraderProfile("TraderProfile", true,stradertype );
					if( StorageSql.ds.Tables.Contains("TraderProfile"))
					{
						strDT = StorageSql.ds.Tables["TraderProfile"];   
						uCmbTraderType.DataSource = strDT;
						uCmbTraderType.ValueMember = "Code";
						uCmbTraderType.DisplayMember = "Forwarding Agent";
					}
					break;
				case "CS":
					StorageSql.OpenRefFATraderProfile("TraderProfile1", true,stradertype );
					if( StorageSql.ds.Tables.Contains("TraderProfile1"))
					{
						strDT = StorageSql.ds.Tables["TraderProfile1"];   
						uCmbTraderType.DataSource = strDT;
						uCmbTraderType.ValueMember = "Code";
						uCmbTraderType.DisplayMember = "Consignee";
					}
					break;
				case "SP":
					StorageSql.OpenRefFATraderProfile("TraderProfile2", true,stradertype );
					if( StorageSql.ds.Tables.Contains("TraderProfile2"))
					{
						strDT = StorageSql.ds.Tables["TraderProfile2"];   
						uCmbTraderType.DataSource = strDT;
						uCmbTraderType.ValueMember = "Code";
						uCmbTraderType.DisplayMember = "Shipper";
					}
					break;
			}
		}
		
		/// <summary>
		/// Loads storage rows, adds the Boolean "Select" tick column once, and resets every tick to
		/// false before binding to the grid.
		/// </summary>
		private void LoadUGListing()
		{
			string strFilter;
			// The clause starts with " and", so it is appended to a condition built elsewhere;
			// with any other option no extra condition is sent.
			if (rbPending.Checked)
				strFilter = " and (voucherPrinted='0' OR voucherPrinted IS NULL)";
			else            
				strFilter = "";

			StorageSql.OpenStorage("Storage", strFilter, false,"");                        
			if( StorageSql.ds.Tables.Contains("Storage"))
			{
				if(!StorageSql.ds.Tables["Storage"].Columns.Contains("Select"))
				{
					DataColumn dCol = new DataColumn("Select", System.Type.GetType("System.Boolean"));
					StorageSql.ds.Tables["Storage"].Columns.Add(dCol);
				}
				foreach(DataRow dRow in StorageSql.ds.Tables["Storage"].Rows)
				{
					dRow["Select"] = false;//initially set false;
					// A null voucherPrinted becomes 0, so the later "voucherPrinted = 'False'"
					// selects and ConvertToBoolean treat it as not printed.
					if(dRow["voucherPrinted"].Equals(DBNull.Value) ) dRow["voucherPrinted"] = 0;
				}
				ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];             
				ugStorageList.DataBind();
			}
		}

		/// <summary>
		/// Builds a filter string from the trader, SCN, status option and optional date range, then
		/// passes it to OpenFAStorage. Afterwards it drops future-dated rows for the chosen SCN,
		/// resets the tick column and rebinds the grid. Any exception ends in a message box, and
		/// the grid keeps its previous binding.
		/// </summary>
		private void LoadUGFilterListing()
		{
			string strFilter = "";
			string strFilter1 = "";
			string strFilter2 = "";
			string TraderType = "";
			string strTrader_code = "";
			bool option = false;
			DateTime dtFrDate = new DateTime();
			DateTime dtToDate = new DateTime();
			try
			{
                // The trader filter is used only when the combo shows text; an empty combo means
                // all traders.
                if (uCmbTraderType.Text.Trim() != "")
                {
                    if (rbFAgent.Checked)
                    {
                        // Forwarding agents match on the combo's Value (the Code column), but
                        // consignee and shipper match on the displayed Text. Single quotes are
                        // doubled to keep the literal intact, so O'Neil becomes O''Neil.
                        strFilter1 = " d.fa = '" + Convert.ToString(uCmbTraderType.Value).Replace("'", "''") + "'";
						strTrader_code = uCmbTraderType.Value.ToString();
						TraderType = "FA";
                    }
                    if (rbConsignee.Checked)
                    {
						strFilter1 = "Consignee = '" + uCmbTraderType.Text.Replace("'", "''") + "'";
						strTrader_code = uCmbTraderType.Text;
						TraderType = "CS";
                    }
                    if (rbShipper.Checked)
                    {
						strFilter1 = "Shipper = '" + uCmbTraderType.Text.Replace("'", "''") + "'";
						strTrader_code = uCmbTraderType.Text;
						TraderType = "SP";
                    }
                }
				if(txtSCN.Text.Trim()!="")
					strFilter2 = "scn ='" + txtSCN.Text.Trim().Replace("'", "''") + "'";
				
				// Joins the trader and SCN parts; for example, agent ABC with SCN S1 gives " d.fa
				// = 'ABC' and scn ='S1'", and either part alone stands by itself.
				if(strFilter1!="") 
					if(strFilter2=="") strFilter = strFilter1;
					else strFilter = strFilter1 + " and " + strFilter2;
				else strFilter = strFilter2;

				// Only one status clause is added, taking the first checked option in the order
				// Pending, Generated, UnPrinted, Printed; Pending tests vouchered while the print
				// options test voucherPrinted.
				if (rbPending.Checked)
				{                    
					if(strFilter!="") strFilter += " and (vouchered='0' OR vouchered IS NULL)";
					else strFilter = " (vouchered='0' OR vouchered IS NULL)";
				}
					
				else if (rbGenerate.Checked)
				{
					if(strFilter!="") strFilter += " and vouchered='1'";
					else strFilter = " vouchered='1'";
				}

				else if (rbUnPrinted.Checked)
				{
					if(strFilter!="") strFilter += " and voucherPrinted='0'";
					else strFilter = " voucherPrinted='0'";
				}

				else if (rbPrinted.Checked)
				{
					if(strFilter!="") strFilter += " and voucherPrinted='1'";
					else strFilter = " voucherPrinted='1'";
				}

				if(chkDate.Checked)
				{
					// ConvertToDateTime returns DateTime.MinValue for an empty or unreadable
					// calendar value, so a blank date does not throw here.
					dtFrDate = ConvertToDateTime(uCalCmbFr.Value);
					dtToDate = ConvertToDateTime(uCalCmbTo.Value);

					// The upper bound is the To date plus one day, so a DateIn with a time late on
					// the To day still passes "<="; with From 1 and To 5 of a month, the range
					// runs to day 6. The invariant culture keeps English month abbreviations in
					// the literal whatever the machine's culture. Only records that already have a
					// date out are kept.
					strFilter += " and DateIn >= '" + dtFrDate.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' and DateIn <= '" + dtToDate.AddDays(1).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' and dateout is not null";
					option = true;
				}
			
				StorageSql.OpenFAStorage("Storage", strFilter,option,TraderType, strTrader_code);
				if( StorageSql.ds.Tables.Contains("Storage"))
				{
					if(!StorageSql.ds.Tables["Storage"].Columns.Contains("Select"))
					{
						DataColumn dCol = new DataColumn("Select", System.Type.GetType("System.Boolean"));
						StorageSql.ds.Tables["Storage"].Columns.Add(dCol);
					}

					// When an SCN was given, rows for it whose newdatein is later than now are
					// taken out of the loaded table before display.
					if(!txtSCN.Text.Equals(""))
					{
						int urgentcounter=0;
						if(StorageSql.ds.Tables["Storage"].Columns.Contains("Select"))
						{
							DataRow[] drNewdatein;
							// Select returns an array snapshot, so removing rows from the table
							// inside the loop does not shift the indexes being walked.
							drNewdatein = StorageSql.ds.Tables["Storage"].Select("scn = '" + txtSCN.Text.Replace("'", "''") + "'");
							for(int count = drNewdatein.Length;urgentcounter < count;urgentcounter++)
							{
								// Convert.ToDateTime throws on an empty or unparsable newdatein;
								// the outer catch then reports it and the grid is not rebound.
								DateTime newdatein = Convert.ToDateTime(drNewdatein[urgentcounter]["newdatein"].ToString().Trim());
								DateTime today  = System.DateTime.Now;
							
								if (newdatein > today)
								{
									StorageSql.ds.Tables["Storage"].Rows.Remove(drNewdatein[urgentcounter]);
								}
							}
						}
					}
					// The message is informational only; the empty table is still bound below.
					if (StorageSql.ds.Tables["Storage"].Rows.Count <= 0)
						MessageBox.Show("No Record Match","Result");
					
					foreach(DataRow dRow in StorageSql.ds.Tables["Storage"].Rows)
					{
						dRow["Select"] = false;//initially set false;
						if(dRow["voucherPrinted"].Equals(DBNull.Value) ) dRow["voucherPrinted"] = 0;
					}
					ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];             
					ugStorageList.DataBind();
				}
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message + '\n' + er.Source, "Error ");
			}
		}
      
		/// <summary>
		/// Sets captions, hidden columns, widths and date formats for the storage grid. Each column
		/// key must exist in the bound table, because indexing a missing key throws while the
		/// layout is being set up.
		/// </summary>
		private void ugStorageList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
			e.Layout.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                 
			e.Layout.Bands[0].Columns["containerno"].Header.Caption ="Container No";
		 	e.Layout.Bands[0].Columns["Size"].Header.Caption = "Size";
			e.Layout.Bands[0].Columns["contType"].Header.Caption = "Type";
			e.Layout.Bands[0].Columns["contStatus"].Header.Caption = "Status";
			e.Layout.Bands[0].Columns["mode"].Header.Caption = "Mode";
			e.Layout.Bands[0].Columns["DateIn"].Header.Caption = "Date In";
			e.Layout.Bands[0].Columns["DateOut"].Header.Caption = "Date Out";
			e.Layout.Bands[0].Columns["vouchered"].Header.Caption = "Pick";
			e.Layout.Bands[0].Columns["voucherNo"].Header.Caption = "Voucher No";
			e.Layout.Bands[0].Columns["voucherOn"].Header.Caption ="Date";
			e.Layout.Bands[0].Columns["voucherPrinted"].Header.Caption ="Printed";
			e.Layout.Bands[0].Columns["countDay"].Header.Caption ="CountDay";
 
			e.Layout.Bands[0].Columns["cycleno"].Hidden = true;
			e.Layout.Bands[0].Columns["voucherOn"].Hidden = true;
			e.Layout.Bands[0].Columns["voucherBy"].Hidden = true;
			e.Layout.Bands[0].Columns["vouPrintedOn"].Hidden = true;
			e.Layout.Bands[0].Columns["vouPrintedBy"].Hidden = true;
			e.Layout.Bands[0].Columns["Period"].Hidden = true;
			e.Layout.Bands[0].Columns["scn"].Hidden = true;
			e.Layout.Bands[0].Columns["newdatein"].Hidden = true;

			e.Layout.Bands[0].Columns["containerno"].Width = 90;
			e.Layout.Bands[0].Columns["contAgent"].Width = 90;
			e.Layout.Bands[0].Columns["Size"].Width = 50;
			e.Layout.Bands[0].Columns["contType"].Width = 50;
			e.Layout.Bands[0].Columns["contStatus"].Width = 50;
			e.Layout.Bands[0].Columns["mode"].Width = 50;
			e.Layout.Bands[0].Columns["DateIn"].Width = 80;
			e.Layout.Bands[0].Columns["DateOut"].Width = 80;
			e.Layout.Bands[0].Columns["vouchered"].Width = 40;
			e.Layout.Bands[0].Columns["voucherNo"].Width = 90;
			e.Layout.Bands[0].Columns["voucherOn"].Width = 80;
			e.Layout.Bands[0].Columns["voucherPrinted"].Width = 50;

			e.Layout.Bands[0].Columns["DateIn"].Format = "dd/MMM/yyyy";
			e.Layout.Bands[0].Columns["DateOut"].Format = "dd/MMM/yyyy";
			e.Layout.Bands[0].Columns["voucherOn"].Format = "dd/MMM/yyyy";
			
			// Stops at Count - 2, so every column except the last is disabled. The Select column
			// is appended after the query columns, which leaves it as the normal editable tick
			// box.
			for (int i = 0; i <= e.Layout.Bands[0].Columns.Count - 2; i++)
            {                				
				e.Layout.Bands[0].Columns[i].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            }
		}
		
		/// <summary>
		/// Shows a modal lookup over the SCN master list, with the Internal_Scn and Vsl_Name
		/// columns titled SCN and Vessel Name. If the user picks a row, its first value is copied
		/// into the SCN box.
		/// </summary>
		private void LookupFilter()
		{
			try
			{
				StorageSql.OpenMasterSCN("FilterTB", "");
				if( StorageSql.ds.Tables.Contains("FilterTB"))
				{
					StdRef.InterUtility.frmLookup frmLook = null;
					frmLook = new StdRef.InterUtility.frmLookup();						
					frmLook.FillList("Filter",StorageSql.ds.Tables["FilterTB"],"","Internal_Scn,Vsl_Name","SCN,Vessel Name","","");
					frmLook.ShowDialog();
					if (frmLook.bSelect == true)
						txtSCN.Text = frmLook.sSelected[0];
					frmLook.Dispose();
				}
			}
			catch(Exception err )
			{
				MessageBox.Show(err.Message + "\n" + err.Source, "Error In LookupFilter");
			}
		}
		#endregion Method
    
		#region Event Procedure
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			LoadUGFilterListing();
		}

		/// <summary>
		/// Clears the search criteria and resets both calendars to today. Unchecking chkDate also
		/// disables the calendars through chkDate_CheckedChanged. The grid contents are left as
		/// they are.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			DateTime dtToday = DateTime.Today;

			uCmbTraderType.Text="";
			txtSCN.Text ="";

			uCalCmbFr.Value = dtToday.ToString("dd/MMM/yyyy");
			uCalCmbTo.Value = dtToday.ToString("dd/MMM/yyyy");
			chkDate.Checked = false;
		}

		private void btnLookUpSCN_Click(object sender, System.EventArgs e)
		{
			LookupFilter();
		}
		
		private void btnSelected_Click(object sender, System.EventArgs e)
		{
			SelectAll(true);
		}

		private void btnUnSelected_Click(object sender, System.EventArgs e)
		{		
			SelectAll(false);
		}
		
		/// <summary>
		/// CheckGenerated passes when at least one ticked row is not yet vouchered; GenerateVoucher
		/// then checks again that something is ticked before assigning numbers.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			lblGenerate.Visible = true;
			if (this.CheckGenerated())
				GenerateVoucher();
			else 
				MessageBox.Show("Some of the Records already Generated, please re-select again.", "Information");
			lblGenerate.Visible = false;
		}
		
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			lblPrint.Visible = true;
			if(this.CheckingSelected())
				CallReport(false, true);
			else
				MessageBox.Show("No Record Selected", "Information");
			lblPrint.Visible = false;
		}
		
		/// <summary>
		/// Print requires a ticked row and at least one ticked row not yet printed. Whatever the
		/// outcome, all ticks are then cleared and the grid is rebound, so the user must reselect
		/// before another action.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			lblPrint.Visible = true;
			if(this.CheckingSelected())
			{
				if (CheckPrinted())
				{
					CallReport(true,false);
				}
				else 
					MessageBox.Show("Records already Printed","Information");
			}
			else
				MessageBox.Show("No Record Selected", "Information");

			// The filter "select ='true'" matches the Select column by name regardless of case;
			// with no Storage table an empty array is used so the loop is skipped.
			DataRow[] drStorage = StorageSql.ds.Tables.Contains("Storage") ? StorageSql.ds.Tables["Storage"].Select("select ='true'") : new DataRow[0];
			if(drStorage.Length >0)
			{
				foreach(DataRow oStorage in drStorage)
				{
					oStorage["Select"] = false;					
				}
			}
			ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];
			ugStorageList.DataBind();
			lblPrint.Visible = false;
		}
	#endregion Event Procedure
		
		#region Specific Method 

		private bool CheckSCN()
		{
			bool oK = false;
			if (txtSCN.Text == "")
				MessageBox.Show("Please Select SCN", "Information");
			else
				oK = true;
			return oK;			
		}


		/// <summary>
		/// Returns true as soon as any ticked row has voucherPrinted not true. It returns false
		/// when nothing is ticked, when all ticked rows are printed, or when an exception (such as
		/// a missing Storage table) is swallowed.
		/// </summary>
		private bool CheckPrinted()
		{
			bool oK = false;
			try
			{
				DataRow oParaD;

				DataRow[] drPrinted = StorageSql.ds.Tables["Storage"].Select("select ='true'");
				for(int i=0; i < drPrinted.Length; i++)
				{
					oParaD = drPrinted[i];
					if (ConvertToBoolean(oParaD["voucherPrinted"]) != true)
						oK = true;
				}
			}
			catch
			{
			}
			return oK;
		}
		
		/// <summary>
		/// Same test as CheckPrinted but on vouchered: true when any ticked row still lacks a
		/// voucher; false when none is ticked or all are vouchered.
		/// </summary>
		private bool CheckGenerated()
		{
			bool oK = false;
			try
			{
				DataRow oParaD;

				DataRow[] drPrinted = StorageSql.ds.Tables["Storage"].Select("select ='true'");
				for(int i=0; i < drPrinted.Length; i++)
				{
					oParaD = drPrinted[i];
					if (ConvertToBoolean(oParaD["vouchered"]) != true)
						oK = true;
				}
			}
			catch
			{
			}
			return oK;
		}
		

		/// <summary>
		/// Ticks or unticks every row of the Storage table; the grid is bound to that table, so the
		/// cells follow.
		/// </summary>
		private void SelectAll(bool check)
		{
			
			if (!StorageSql.ds.Tables.Contains("Storage"))
				return;
			foreach (DataRow dr in StorageSql.ds.Tables["Storage"].Rows)
			{
				dr["Select"] = check;
			}
		}
	
		
		/// <summary>
		/// Assigns voucher numbers to the ticked, unvouchered rows and sends the changes through
		/// UpdateStorageGenerated. On success it rebinds the grid; on failure it shows
		/// StorageSql.ErrMsg. Errors from numbering reach the catch here because the helpers
		/// rethrow.
		/// </summary>
		private void GenerateVoucher()
		{
			try
			{
				if (this.CheckingSelected())
				{
					this.SetVoucherNoIntoDS();
					// GetChanges collects every pending change across all tables of the shared
					// dataset; the rows just stamped with voucher numbers are among them.
					if(StorageSql.UpdateStorageGenerated("Storage", StorageSql.ds.GetChanges() ) == false)
						MessageBox.Show(StorageSql.ErrMsg, "Update Fail!");
					else
					{
						MessageBox.Show("Generate Success", "Information");
						ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];
						ugStorageList.DataBind();
					}
				}
				else
					MessageBox.Show("No Record Selected", "Information");
			}
			catch(Exception Err)
			{
				MessageBox.Show(Err.Message + "\n" + Err.Source, "Error In GenerateVoucherNo");
			}
		}
		
		private void SetVoucherNoIntoDS()
		{
			try
			{
				if(StorageSql.ds.Tables.Contains("Storage"))
				{
					// Only ticked rows with no voucher yet are numbered, so rows vouchered earlier
					// keep their numbers; the string 'False' is compared against the Boolean
					// column.
					DataRow[] dRows = StorageSql.ds.Tables["Storage"].Select("Select = 'True' and (vouchered is null or  vouchered='False') ");
					this.GroupContAgent(ref dRows);
				}
			}
			catch(Exception Err)
			{
				throw;
			}
		}

		/// <summary>
		/// Gives each distinct trimmed contAgent one new voucher number and stamps every row with
		/// it, marking the row vouchered with today's date and the current user id. For rows with
		/// agents A, B, A, GenerateVoucherNo runs twice: A gets the first number, B the second, and
		/// the third row reuses A's. Returns the agent-to-number map.
		/// </summary>
		private System.Collections.Hashtable GroupContAgent(ref DataRow[] dRows)
		{
			System.Collections.Hashtable htRes = new System.Collections.Hashtable();
			try
			{
				string strVouNo = "";
				foreach (DataRow dr in dRows)
				{
					string strContAgent = dr["contAgent"].ToString().Trim();
					// The empty-map branch does the same as the missing-key branch; either way a
					// new number is drawn for an agent not yet seen.
					if (htRes.Count == 0)
					{
						strVouNo = GenerateVoucherNo();
						htRes.Add(strContAgent, strVouNo);
					}
					else
					{
						if (!htRes.ContainsKey(strContAgent))
						{
							strVouNo = GenerateVoucherNo();
							htRes.Add(strContAgent, strVouNo);
						}
						else
						{
							strVouNo = htRes[strContAgent].ToString();
						}
					}
					dr["voucherNo"] = strVouNo;
					dr["vouchered"] = true;
					dr["voucherOn"] = DateTime.Today;
					dr["voucherBy"] = MainForm.Security_cv.UserDetails_cv.userid.ToString();
				}
			}
			catch (Exception er)
			{
				throw;
			}
			return htRes;
		}

		private void IncreaseVoucherNo( )
		{			
			StorageSql.UpdateVoucherNo();
		}
                      
        /// <summary>
        /// Called by SetReport after the report is sent to the printer. It stamps ticked unprinted
        /// rows as printed and saves the whole dataset through UpdateStoragePrinted. It returns
        /// true only when that save succeeds; SetReport does not use the result.
        /// </summary>
        private bool UpdatePrinted()
        {
            bool status = false;
            try
            {                  
                if (this.CheckingSelected())
                {                        
                    this.SetPrintedIntoDS();
                    if (StorageSql.UpdateStoragePrinted("Storage", StorageSql.ds) == false)
                    {
                        MessageBox.Show(StorageSql.ErrMsg, "Update Fail!");
                    }
                    else
						status = true;
                }
                else
                    MessageBox.Show("No Record Seleted", "Information");
            }
            catch(Exception Err)
            {
                MessageBox.Show(Err.Message + "\n" + Err.Source, "Error In GenerateVoucherNo");
            }
            return status;
        }

        /// <summary>
        /// Marks each ticked row whose voucherPrinted is false as printed, with today's date and
        /// the current user id. Rows whose null voucherPrinted was set to 0 at load match 'False'
        /// here.
        /// </summary>
        private void SetPrintedIntoDS()
        {
            DateTime dtCurDateTime = DateTime.Today;
         
            try
            {
                if (StorageSql.ds.Tables.Contains("Storage"))
                {                    
                    DataRow dRow = null; 

                    DataRow[] dRows = StorageSql.ds.Tables["Storage"].Select("Select = 'True' and voucherPrinted = 'False'");                    
                    if (dRows.Length > 0)
                    {
                        for (int x=0; x < dRows.Length; x++)
						{
							dRow = dRows[x];
							dRow["voucherPrinted"] = true;
							dRow["vouPrintedOn"] = dtCurDateTime;
							dRow["vouPrintedBy"] = MainForm.Security_cv.UserDetails_cv.userid.ToString();
						}
                    }
                }
            }
            catch(Exception Err)
            {
                MessageBox.Show(Err.Message + "\n" + Err.Source, "Error In SetVoucherNoIntoDS");
            }
        }

		/// <summary>
		/// Builds a voucher number as the date in yyMMdd followed by the running number read from
		/// the first row of the RunningNo table. For a running number of 0042, that gives six date
		/// digits then 0042. IncreaseVoucherNo runs right after the read, so the next call reopens
		/// RunningNo and picks up whatever value was stored. If the RunningNo table is absent, an
		/// empty string is returned.
		/// </summary>
		private string GenerateVoucherNo()
		{
			string strVoucherNo = "";
			DateTime dtCurDateTime = DateTime.Today;
         
			try
			{
				// A failed open becomes an exception carrying StorageSql.ErrMsg, which is rethrown
				// up to GenerateVoucher.
				if (!StorageSql.OpenRunningNo("RunningNo"))
					throw new Exception(StorageSql.ErrMsg);
				if (StorageSql.ds.Tables.Contains("RunningNo"))
				{                  
					strVoucherNo = dtCurDateTime.ToString("yyMMdd") + StorageSql.ds.Tables["RunningNo"].Rows[0]["voucherNo"].ToString();
					IncreaseVoucherNo();
				}
			}
			catch(Exception Err)
			{
				throw;
			}
			return strVoucherNo;
		}

		/// <summary>
		/// Reads the tick state from the grid cells rather than the table and stops at the first
		/// ticked row.
		/// </summary>
		private bool CheckingSelected()
		{
			bool isSelected = false;

    		foreach (UltraGridRow ugrow in ugStorageList.Rows)
			{            
				if(ConvertToBoolean(ugrow.Cells["Select"].Value) == true)
				{
					isSelected = true;
					break;
				}
			}
			return isSelected;
		}
	
		
		/// <summary>
		/// Turns a database value into a bool, giving false for DBNull, an empty string, null (the
		/// exception is swallowed) or anything Convert.ToBoolean rejects. For example, the number 1
		/// gives true, but the string "1" throws inside and gives false.
		/// </summary>
		private static bool ConvertToBoolean(object oDBVal)
		{
			bool oRes = false;
			try
			{
				if (!oDBVal.Equals(System.DBNull.Value) && !oDBVal.Equals(""))
					oRes = Convert.ToBoolean(oDBVal);
			}
			catch{}
			return oRes;
		}

		/// <summary>
		/// Same pattern for dates: DBNull, empty or unparsable input yields DateTime.MinValue
		/// instead of an exception.
		/// </summary>
		private static DateTime ConvertToDateTime(object oDBVal)
		{
			DateTime dtRes;
			dtRes = new DateTime();
			try
			{
				if (!oDBVal.Equals(System.DBNull.Value) && !oDBVal.Equals(""))
					dtRes = Convert.ToDateTime(oDBVal);
			}
			catch{}
			return dtRes;
		}
	
		/// <summary>
		/// Same pattern for integers, returning 0 for DBNull, empty or unconvertible input.
		/// </summary>
		private static int ConvertToInt(object oDBVal)
		{
			int oRes = 0;
			try
			{
				if (!oDBVal.Equals(System.DBNull.Value) && !oDBVal.Equals(""))
					oRes = Convert.ToInt32(oDBVal);
			}
			catch{}
			return oRes;
		}

		/// <summary>
		/// Print=true prints and marks rows printed without showing a viewer; Print=false opens the
		/// viewer as an MDI child with the report dataset. The search and button group boxes are
		/// disabled while the data loads, and are re-enabled on each early return and at the end.
		/// </summary>
		private void CallReport(bool Print,bool Preview)
		{
			try
			{
				EnabledMode(false);
				if(!LoadSqlTable(Preview))
				{
					EnabledMode(true);
					return;
				}
				if(!SetReport(Print))
				{
					EnabledMode(true);
					return;
				}

				if (!Print)
				{
					frmReportViewer frmReportView = new frmReportViewer();
					frmReportView.sRptType = "FA";
					frmReportView.dsRpt = this.dsStorageVoucher;
					Form oForm = frmReportView;
					Stevedore.clsStd.OpenMDILayer2(this, ref oForm);

				}
				EnabledMode(true);
			}
			catch (Exception e){
				MessageBox.Show(e.Source+"\n" +e.Message,"CallReport");
			}
		}

		/// <summary>
		/// Builds the report query for the ticked rows, loads it into dsStorageVoucher as
		/// "dsStorage" and adds a ChargesDays column worked out per row from the free-storage
		/// rules. It then loads the storage tariff list as "dsTariff". It returns false, usually
		/// after a message, when a query fails or comes back empty, when nothing is ticked
		/// (silently), or on any exception.
		/// </summary>
		private bool LoadSqlTable(bool Preview)
		{
			bool IsLoad = false;
			string sqlText = "";
			string sqlFilter = "";
			string sqlcycle = "";
			try
			{
				DataRow[] drStorage = null;
					// Commits a pending cell edit in the grid so a tick the user just clicked is
					// in the table before the Select filter runs.
					ugStorageList.UpdateData();
					drStorage = StorageSql.ds.Tables["Storage"].Select("Select = 'true'");
					if (drStorage.Length > 0)
					{
						// Joins the cycle numbers into a quoted IN list; ticked cycles 7 and 9
						// give " and cycleno in ('7' , '9')".
						for (int i=0; i < drStorage.Length; i++ )
						{
							if (sqlcycle != "")
								sqlcycle = sqlcycle + " , '" + drStorage[i]["cycleno"].ToString() + "'";
							else
								sqlcycle = "'" + drStorage[i]["cycleno"].ToString() + "'";
						}
						sqlFilter = " and cycleno in (" + sqlcycle + ")";
					
					// Preview shows every vouchered ticked row, already printed or not. The select
					// list is the same for all three trader options; only the trader-profile join
					// condition differs.
					if (Preview)
					{
							if (rbFAgent.Checked)
								sqlText = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.contAgent as contAgent, ";   
							if (rbConsignee.Checked)
								sqlText = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.contAgent as contAgent, ";   
							if (rbShipper.Checked)
								sqlText = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.contAgent as contAgent, ";   
							sqlText = sqlText + "s.size as size, s.contType as contType, s.dateIn as dateIn, s.dateOut as dateOut, s.inMode as mode, s.voucherNo as voucherNo, s.vouchered as vouchered, s.voucherOn as voucherOn, s.voucherBy as voucherBy, s.voucherPrinted as voucherPrinted, s.vouPrintedOn as vouPrintedOn, s.vouprintedBy as vouPrintedBy, k.voy_no as voy_no,k.atd as atd,k.along_site as along_site,k.vsl_id as vsl_id,k.vsl_name as vsl_name,k.ata as ata, r.ah_code as ah_code, DATEDIFF(DAY, s.dateIn, s.dateOut) as DateRange , t.tariff_code as tariff_code, t.rate as rate, r.trader_name as trader_name from Storage s left outer join KPCeGateway.dbo.master_scn k on k.scn_no=s.scn ";
							if (rbFAgent.Checked)
								sqlText = sqlText + "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.contAgent AND r.fa = '1' ";   
							if (rbConsignee.Checked)
								sqlText = sqlText + "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.operator AND r.ff = '1' ";   
							if (rbShipper.Checked)
								sqlText = sqlText + "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.operator AND r.ff = '1' ";   
							sqlText = sqlText + "left outer join KPCREFTABLE.dbo.Ref_Tariff_Code t ON t.type = 'STORAGE' AND t.Size = s.size AND t.Status = s.contStatus where s.vouchered = '1'" + sqlFilter + " order by datein ";
						
					}
					else
					{
							// The print query differs from preview: it skips rows already printed,
							// and for consignees it reports s.operator as contAgent. Its
							// trader-profile join flag also depends on the chosen option.
							if (rbFAgent.Checked)
								sqlText = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.contAgent as contAgent, ";   
							if (rbConsignee.Checked)
								sqlText = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.operator as contAgent, ";   
							if (rbShipper.Checked)
								sqlText = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.contAgent as contAgent, ";   
							sqlText = sqlText + "s.size as size, s.contType as contType, s.dateIn as dateIn, s.dateOut as dateOut, s.inMode as mode, s.voucherNo as voucherNo, s.vouchered as vouchered, s.voucherOn as voucherOn, s.voucherBy as voucherBy, s.voucherPrinted as voucherPrinted, s.vouPrintedOn as vouPrintedOn, s.vouprintedBy as vouPrintedBy, k.voy_no as voy_no,k.atd as atd,k.along_site as along_site,k.vsl_id as vsl_id,k.vsl_name as vsl_name,k.ata as ata, r.ah_code as ah_code, DATEDIFF(DAY, s.dateIn, s.dateOut) as DateRange , t.tariff_code as tariff_code, t.rate as rate, r.trader_name as trader_name from Storage s left outer join KPCeGateway.dbo.master_scn k on k.scn_no=s.scn ";
							if (rbFAgent.Checked)
								sqlText = sqlText + "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.contAgent AND r.container_agent = '1' ";   
							if (rbConsignee.Checked)
								sqlText = sqlText + "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.operator AND r.ff = '1' ";   
							if (rbShipper.Checked)
								sqlText = sqlText + "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.operator AND r.box_operator = '1' ";   
							sqlText = sqlText + "left outer join KPCREFTABLE.dbo.Ref_Tariff_Code t ON t.type = 'STORAGE' AND t.Size = s.size AND t.Status = s.contStatus where s.vouchered = '1' and (s.voucherPrinted ='0' OR s.voucherPrinted IS NULL) " + sqlFilter + " order by datein";
						
					}
				}

				// The old table is removed first so OpenTable builds "dsStorage" afresh from the
				// new query.
				if (dsStorageVoucher.Tables.Contains("dsStorage"))
					dsStorageVoucher.Tables.Remove("dsStorage");
					
				if (sqlText != "")
				{
					if (!StorageSql.OpenTable("dsStorage", sqlText, ref dsStorageVoucher))
					{
						MessageBox.Show(StorageSql.GetErrorMsg,"Error in LoadSqlTable()");
						return IsLoad;
					}

					if (dsStorageVoucher.Tables["dsStorage"].Rows.Count == 0 )
					{
						MessageBox.Show("No record found, the selected record(s) might not generated yet.", "Attention");
						return IsLoad;
					}


					//Add ChargesDays
					dsStorageVoucher.Tables["dsStorage"].Columns.Add("ChargesDays", typeof(System.Int16));

					//Get Free Storage
					foreach (DataRow dr in dsStorageVoucher.Tables["dsStorage"].Rows)
					{
						// The per-row lookups load refcustomertariff, chkshipmenttype and
						// refcustfreestorage into StorageSql.ds, the same dataset that holds the
						// grid's Storage table.
						string vContAgent = dr["contAgent"].ToString();
						string vSizeRef = dr["size"].ToString();
						string vStatusRef = dr["contStatus"].ToString();
						int ChargesDays = 0;

						//Get Customer Tariff
						if (StorageSql.OpenStorageRefCustomerTariff(vContAgent, vSizeRef, vStatusRef))
						{
							if (StorageSql.ds.Tables["refcustomertariff"].Rows.Count > 0)
							{
								string vCycleNo = dr["cycleno"].ToString();

								if (StorageSql.OpenStorageChkShipmentType(vCycleNo))
								{
									if (StorageSql.ds.Tables["chkshipmenttype"].Rows.Count > 0)
									{
										string vShpType = StorageSql.ds.Tables["chkshipmenttype"].Rows[0]["shptype"].ToString();
										string vTariffCode = StorageSql.ds.Tables["refcustomertariff"].Rows[0]["Customer"].ToString();

										if (StorageSql.OpenStorageRefCustFreeStorage(vShpType, vSizeRef, vStatusRef, vTariffCode))
										{
											if (StorageSql.ds.Tables["refcustfreestorage"].Rows.Count > 0)
											{
												DataRow drFreeStorage = StorageSql.ds.Tables["refcustfreestorage"].Rows[0];
						
												// DateRange is DATEDIFF in days from dateIn to
												// dateOut. A DBNull here makes Convert.ToInt16
												// throw, which ends the whole load through the catch
												// below.
												int DateRange = Convert.ToInt16(dr["DateRange"]);
												int dFreePeriod = Convert.ToInt16(drFreeStorage["period"]);

												//Charges Days
												if (DateRange > dFreePeriod)
												{
													ChargesDays = DateRange - dFreePeriod;
													dr["ChargesDays"] = ChargesDays; 
													dr["tariff_code"] = drFreeStorage["tariff"].ToString();
													dr["rate"] = drFreeStorage["rate"].ToString();
												}
												else
												{
													ChargesDays = 0;
													dr["ChargesDays"] = ChargesDays; 
												}

											}
										}
									}
								}
							}
							else
							{
								// When the agent has no customer tariff rows, every stored day is
								// charged. If any other lookup fails or is empty, ChargesDays
								// stays DBNull.
								ChargesDays = Convert.ToInt16(dr["DateRange"]);
								dr["ChargesDays"] = ChargesDays; 
							}
						}
					}
						
                    // The full storage tariff list is loaded as a second report table, independent
                    // of the selected rows.
                    sqlText = "SELECT tariff_code, rate, size, status FROM KPCREFTABLE.dbo.Ref_Tariff_Code WHERE (type = 'STORAGE')";

					if (dsStorageVoucher.Tables.Contains("dsTariff"))
						dsStorageVoucher.Tables.Remove("dsTariff");

                    if (sqlText != "")
                    {
                        if (!StorageSql.OpenTable("dsTariff", sqlText, ref dsStorageVoucher))
                        {
                            MessageBox.Show(StorageSql.GetErrorMsg, "Error in LoadSqlTable()");
                            return IsLoad;
                        }

                        if (dsStorageVoucher.Tables["dsTariff"].Rows.Count == 0)
                        {
                            MessageBox.Show("No record found!", "Attention");
                            return IsLoad;
                        }
                    }

					IsLoad = true;
				}
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Source + "\n" + er.Message, "LoadSqlTable");
				IsLoad = false;
			}
			return IsLoad;
		}
        
		/// <summary>
		/// Loads the voucher report from the Reports folder under the application directory, binds
		/// it to dsStorageVoucher and sets the CompanyName formula from the DefaultCompanyName app
		/// setting. The value is wrapped in single quotes to make it a report string literal. When
		/// Print is set, one collated copy of all pages is sent to the default printer, and only
		/// then are the rows marked printed.
		/// </summary>
		private bool SetReport(bool Print)
		{
			string tmpStr = "";
			bool oK = false;
			try
			{
				tmpStr = System.Configuration.ConfigurationSettings.AppSettings["DefaultCompanyName"];
				
                if (oRpt != null)
                    oRpt.Dispose();
                oRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                String temporaryPath = "";
                temporaryPath = System.AppDomain.CurrentDomain.BaseDirectory + "Reports\\rptStorageVoucher.rpt";
                // OpenReportByTempCopy loads from a temporary copy of the .rpt file rather than
                // the file in place.
                oRpt.Load(temporaryPath, CrystalDecisions.Shared.OpenReportMethod.OpenReportByTempCopy);

                oRpt.SetDataSource(dsStorageVoucher);


                oRpt.DataDefinition.FormulaFields["CompanyName"].Text = "'" + tmpStr + "'";	
                if (Print)
				{
					oRpt.PrintToPrinter(1, true, 0, 0);                    
                    this.UpdatePrinted();
                }
				oK = true;

			}
			catch(Exception er)
			{
				MessageBox.Show(er.TargetSite.ToString() +"\n"+ er.Source + "\n" +er.Message, "SetReport");
				oK = false;
			}
			return oK;
		}

		/// <summary>
		/// Toggles the four group boxes together; the grid itself stays enabled.
		/// </summary>
		private void EnabledMode(bool mode)
		{
			gbBtn.Enabled = mode;
			gbSearch.Enabled = mode;
			gbOption.Enabled = mode;
			gbSelect.Enabled = mode;
		}
		#endregion Specific Method

		private void chkDate_CheckedChanged(object sender, System.EventArgs e)
		{
			uCalCmbFr.Enabled = chkDate.Checked;
			uCalCmbTo.Enabled = chkDate.Checked;
		}

		/// <summary>
		/// Choosing "Generated" disables Generate, since those rows already carry vouchers.
		/// Unbinding the grid forces a fresh Filter under the new status.
		/// </summary>
		private void rbGenerate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbGenerate.Checked)
			{
				btnGenerate.Enabled = false;
				ugStorageList.DataSource = null;
			}
			else
				btnGenerate.Enabled = true;
		}

		private void rbPending_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbPending.Checked)
				ugStorageList.DataSource = null;
		}

		/// <summary>
		/// Printed rows can be neither generated nor printed again, so both buttons are disabled.
		/// Leaving this option turns both back on.
		/// </summary>
		private void rbPrinted_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbPrinted.Checked)
			{
				btnGenerate.Enabled = false;
				btnPrint.Enabled = false;
				ugStorageList.DataSource = null;
			}
			else
			{
				btnGenerate.Enabled = true;
				btnPrint.Enabled = true;
			}
		}

		private void rbUnPrinted_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbUnPrinted.Checked)
				ugStorageList.DataSource = null;
		}

		/// <summary>
		/// The trader handlers do not test Checked, so they also run when their button is being
		/// unchecked. Each run resets the label, clears the combo text, reloads the combo for its
		/// own trader type and unbinds the grid.
		/// </summary>
		private void rbFAgent_CheckedChanged(object sender, System.EventArgs e)
		{
			lblTraderType.Text = "Forwarding Agent";
			uCmbTraderType.Text="";
			this.LoaduCmbTraderType("FA");
			ugStorageList.DataSource = null;
		}

        private void rbShipper_CheckedChanged_1(object sender, EventArgs e)
        {
			lblTraderType.Text = "Shipper";
			uCmbTraderType.Text="";
			this.LoaduCmbTraderType("SP");
			ugStorageList.DataSource = null;
        }

        private void rbConsignee_CheckedChanged(object sender, EventArgs e)
        {
			lblTraderType.Text = "Consignee";
			uCmbTraderType.Text="";
			this.LoaduCmbTraderType("CS");
			ugStorageList.DataSource = null;
        }

	}
}
