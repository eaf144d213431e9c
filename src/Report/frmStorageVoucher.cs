/*
 * Windows form for building storage vouchers from container storage records. Its criteria are
 * trader (box operator or container agent), SCN, checked-in or checked-out date range and voucher
 * status. Filtering loads the Storage table into StorageSql.ds, drops rows with no chargeable
 * days, and binds the table to the grid, where the user ticks a Select checkbox. Generate stamps
 * the ticked rows with voucher numbers, one per agent and SCN pair. Preview and Print rebuild a
 * report DataSet from the database for the ticked cycle numbers, and printing also marks those
 * rows as printed. The form's connections must be set in Load before any query runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Configuration;
using SolvoRio.SyriTia;
using SolvoRio.SyriTia.SqlClass;
using SolvoRio.SyriTia.Sql;
using SolvoRio.SyriTia.Report.Voucher_Management;
using SolvoRio.SyriTia.Stevedore;
using SolvoRio.StdRef.InterUtility;
using Infragistics.Win.UltraWinGrid;

namespace SolvoRio.SyriTia.Report
{
	/// <summary>
	/// Summary description for frmStorageVoucher.
	/// </summary>
	public class frmStorageVoucher : System.Windows.Forms.Form
	{
		#region Variable Declaration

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
        private System.Windows.Forms.Label lblPrint;
        private System.Windows.Forms.RadioButton rbGenerate;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkDate;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbFr;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbTo;
        private System.Windows.Forms.Label lblGenerate;

        /// <summary>
        /// Shared data access object; its DataSet ds holds the tables that most methods here read
        /// and write, such as "Storage", "ImpExpItem", "TraderProfile", "TraderProfile2",
        /// "RunningNo" and "dsMasterSCN".
        /// </summary>
        public SqlClass.StorageSql StorageSql = new SolvoRio.SyriTia.SqlClass.StorageSql();
        public Sql.RefTableSql refsql = new SolvoRio.SyriTia.Sql.RefTableSql();
        public Sql.LocationSql egateway = new SolvoRio.SyriTia.Sql.LocationSql();
        
		/// <summary>
		/// Report data: LoadSqlTable fills its "dsStorage" and "dsTariff" tables, and SetReport
		/// passes the whole DataSet to the report.
		/// </summary>
		private System.Data.DataSet dsStorageVoucher = new DataSet();

		/// <summary>
		/// Database names that LoadSqlTable substitutes for the fixed names written in its SQL
		/// text, so the same query text can point at other databases.
		/// </summary>
		private string egwaydb = ConfigurationSettings.AppSettings["DBFeGateway"];
		private string refdb = ConfigurationSettings.AppSettings["RefDatabase"];
		private DataSet dsStorageAcc = new DataSet();
        private System.Windows.Forms.RadioButton rbUnPrinted;
        private System.Windows.Forms.Label lblTraderType;
        private Infragistics.Win.UltraWinGrid.UltraCombo uCmbTraderType;
		private System.Windows.Forms.RadioButton rbFForwarder;
		private System.Windows.Forms.RadioButton rbBoxOp;
		private System.Windows.Forms.RadioButton rbContAgt;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbToOut;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkDateOut;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uCalCmbFrOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnLookAgent;
        private System.Windows.Forms.TextBox txtAgentCode;
        private System.Windows.Forms.TextBox txtAgent;
        private System.Windows.Forms.Panel gbBtn;
        private System.Windows.Forms.Panel gbSelect;
        private System.Windows.Forms.Panel gbOption;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Free-day allowances read as strings and converted with Convert.ToInt16 during filtering.
        /// An absent key is null, which Convert.ToInt16 turns into 0, so all counted days become
        /// chargeable. A non-numeric value throws, and the filter's catch reports it.
        /// </summary>
        private string sEmty = ConfigurationSettings.AppSettings["MT"];
        private string sLadenImport = ConfigurationSettings.AppSettings["LadenImport"];
        private string sLadenExport = ConfigurationSettings.AppSettings["LadenExport"];
		#endregion

		#region Constructor,Destructor and Dispose

        public frmStorageVoucher()
		{
			//
			// Required for Windows Form Designer support
			//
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
		#endregion

		/// <summary>
		/// Static, so it is shared by every instance of this form. SetReport replaces it on each
		/// call, and after a print it is left disposed.
		/// </summary>
		public static CrystalDecisions.CrystalReports.Engine.ReportDocument oRpt = null;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton3 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton4 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.gbSearch = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbBoxOp = new System.Windows.Forms.RadioButton();
            this.rbFForwarder = new System.Windows.Forms.RadioButton();
            this.rbContAgt = new System.Windows.Forms.RadioButton();
            this.txtAgent = new System.Windows.Forms.TextBox();
            this.btnLookAgent = new System.Windows.Forms.Button();
            this.txtAgentCode = new System.Windows.Forms.TextBox();
            this.lblTraderType = new System.Windows.Forms.Label();
            this.uCalCmbToOut = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.uCalCmbFrOut = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.label5 = new System.Windows.Forms.Label();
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
            this.uCmbTraderType = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.chkDateOut = new System.Windows.Forms.CheckBox();
            this.ugStorageList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.rbPrinted = new System.Windows.Forms.RadioButton();
            this.rbPending = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.rbUnPrinted = new System.Windows.Forms.RadioButton();
            this.rbGenerate = new System.Windows.Forms.RadioButton();
            this.btnUnSelected = new System.Windows.Forms.Button();
            this.btnSelected = new System.Windows.Forms.Button();
            this.lblPrint = new System.Windows.Forms.Label();
            this.lblGenerate = new System.Windows.Forms.Label();
            this.gbBtn = new System.Windows.Forms.Panel();
            this.gbSelect = new System.Windows.Forms.Panel();
            this.gbOption = new System.Windows.Forms.Panel();
            this.gbSearch.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbToOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFrOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbTraderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugStorageList)).BeginInit();
            this.gbBtn.SuspendLayout();
            this.gbSelect.SuspendLayout();
            this.gbOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSearch
            // 
            this.gbSearch.BackColor = System.Drawing.Color.Ivory;
            this.gbSearch.Controls.Add(this.panel1);
            this.gbSearch.Controls.Add(this.uCalCmbToOut);
            this.gbSearch.Controls.Add(this.label1);
            this.gbSearch.Controls.Add(this.uCalCmbFrOut);
            this.gbSearch.Controls.Add(this.label5);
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
            this.gbSearch.Controls.Add(this.uCmbTraderType);
            this.gbSearch.Controls.Add(this.chkDateOut);
            this.gbSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSearch.Location = new System.Drawing.Point(6, 4);
            this.gbSearch.Name = "gbSearch";
            this.gbSearch.Size = new System.Drawing.Size(704, 156);
            this.gbSearch.TabIndex = 0;
            this.gbSearch.TabStop = false;
            this.gbSearch.Text = "Searching Criteria";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rbBoxOp);
            this.panel1.Controls.Add(this.rbFForwarder);
            this.panel1.Controls.Add(this.rbContAgt);
            this.panel1.Controls.Add(this.txtAgent);
            this.panel1.Controls.Add(this.btnLookAgent);
            this.panel1.Controls.Add(this.txtAgentCode);
            this.panel1.Controls.Add(this.lblTraderType);
            this.panel1.Location = new System.Drawing.Point(16, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(422, 74);
            this.panel1.TabIndex = 21;
            // 
            // rbBoxOp
            // 
            this.rbBoxOp.Location = new System.Drawing.Point(100, 12);
            this.rbBoxOp.Name = "rbBoxOp";
            this.rbBoxOp.TabIndex = 10;
            this.rbBoxOp.Text = "Box Operator";
            this.rbBoxOp.CheckedChanged += new System.EventHandler(this.rbBoxOp_CheckedChanged);
            // 
            // rbFForwarder
            // 
            this.rbFForwarder.Location = new System.Drawing.Point(6, 10);
            this.rbFForwarder.Name = "rbFForwarder";
            this.rbFForwarder.Size = new System.Drawing.Size(84, 24);
            this.rbFForwarder.TabIndex = 9;
            this.rbFForwarder.Text = "Freight Forwarder";
            this.rbFForwarder.Visible = false;
            this.rbFForwarder.CheckedChanged += new System.EventHandler(this.rbFForwarder_CheckedChanged);
            // 
            // rbContAgt
            // 
            this.rbContAgt.Location = new System.Drawing.Point(208, 12);
            this.rbContAgt.Name = "rbContAgt";
            this.rbContAgt.TabIndex = 11;
            this.rbContAgt.Text = "Container Agent";
            this.rbContAgt.CheckedChanged += new System.EventHandler(this.rbContAgt_CheckedChanged);
            // 
            // txtAgent
            // 
            this.txtAgent.Location = new System.Drawing.Point(200, 44);
            this.txtAgent.Name = "txtAgent";
            this.txtAgent.Size = new System.Drawing.Size(214, 20);
            this.txtAgent.TabIndex = 14;
            this.txtAgent.Text = "";
            // 
            // btnLookAgent
            // 
            this.btnLookAgent.BackColor = System.Drawing.Color.CadetBlue;
            this.btnLookAgent.Location = new System.Drawing.Point(172, 44);
            this.btnLookAgent.Name = "btnLookAgent";
            this.btnLookAgent.Size = new System.Drawing.Size(24, 20);
            this.btnLookAgent.TabIndex = 13;
            this.btnLookAgent.Click += new System.EventHandler(this.btnLookAgent_Click);
            // 
            // txtAgentCode
            // 
            this.txtAgentCode.Location = new System.Drawing.Point(98, 44);
            this.txtAgentCode.Name = "txtAgentCode";
            this.txtAgentCode.Size = new System.Drawing.Size(70, 20);
            this.txtAgentCode.TabIndex = 12;
            this.txtAgentCode.Text = "";
            // 
            // lblTraderType
            // 
            this.lblTraderType.Location = new System.Drawing.Point(6, 46);
            this.lblTraderType.Name = "lblTraderType";
            this.lblTraderType.Size = new System.Drawing.Size(88, 16);
            this.lblTraderType.TabIndex = 7;
            this.lblTraderType.Text = "Container Agent";
            // 
            // uCalCmbToOut
            // 
            dateButton1.Caption = "Today";
            this.uCalCmbToOut.DateButtons.Add(dateButton1);
            this.uCalCmbToOut.Enabled = false;
            this.uCalCmbToOut.Format = "dd/MMM/yyyy";
            this.uCalCmbToOut.Location = new System.Drawing.Point(246, 42);
            this.uCalCmbToOut.Name = "uCalCmbToOut";
            this.uCalCmbToOut.NonAutoSizeHeight = 23;
            this.uCalCmbToOut.Size = new System.Drawing.Size(112, 21);
            this.uCalCmbToOut.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(196, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "To Date";
            // 
            // uCalCmbFrOut
            // 
            dateButton2.Caption = "Today";
            this.uCalCmbFrOut.DateButtons.Add(dateButton2);
            this.uCalCmbFrOut.Enabled = false;
            this.uCalCmbFrOut.Format = "dd/MMM/yyyy";
            this.uCalCmbFrOut.Location = new System.Drawing.Point(74, 42);
            this.uCalCmbFrOut.Name = "uCalCmbFrOut";
            this.uCalCmbFrOut.NonAutoSizeHeight = 23;
            this.uCalCmbFrOut.Size = new System.Drawing.Size(116, 21);
            this.uCalCmbFrOut.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(14, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 16);
            this.label5.TabIndex = 16;
            this.label5.Text = "From Date";
            // 
            // uCalCmbTo
            // 
            dateButton3.Caption = "Today";
            this.uCalCmbTo.DateButtons.Add(dateButton3);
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
            dateButton4.Caption = "Today";
            this.uCalCmbFr.DateButtons.Add(dateButton4);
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
            this.btnClear.BackColor = System.Drawing.SystemColors.Window;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.ForeColor = System.Drawing.Color.Maroon;
            this.btnClear.Location = new System.Drawing.Point(640, 78);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(52, 30);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "Reset";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnLookUpSCN
            // 
            this.btnLookUpSCN.BackColor = System.Drawing.Color.CadetBlue;
            this.btnLookUpSCN.Location = new System.Drawing.Point(608, 122);
            this.btnLookUpSCN.Name = "btnLookUpSCN";
            this.btnLookUpSCN.Size = new System.Drawing.Size(24, 20);
            this.btnLookUpSCN.TabIndex = 7;
            this.btnLookUpSCN.Click += new System.EventHandler(this.btnLookUpSCN_Click);
            // 
            // txtSCN
            // 
            this.txtSCN.Location = new System.Drawing.Point(474, 122);
            this.txtSCN.Name = "txtSCN";
            this.txtSCN.Size = new System.Drawing.Size(130, 20);
            this.txtSCN.TabIndex = 5;
            this.txtSCN.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(440, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "SCN";
            // 
            // btnFilter
            // 
            this.btnFilter.BackColor = System.Drawing.SystemColors.Window;
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.ForeColor = System.Drawing.Color.Maroon;
            this.btnFilter.Location = new System.Drawing.Point(640, 112);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(52, 30);
            this.btnFilter.TabIndex = 0;
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // uCmbTraderType
            // 
            this.uCmbTraderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.uCmbTraderType.DisplayMember = "";
            this.uCmbTraderType.Location = new System.Drawing.Point(536, 24);
            this.uCmbTraderType.Name = "uCmbTraderType";
            this.uCmbTraderType.Size = new System.Drawing.Size(34, 21);
            this.uCmbTraderType.TabIndex = 8;
            this.uCmbTraderType.ValueMember = "";
            this.uCmbTraderType.Visible = false;
            // 
            // chkDateOut
            // 
            this.chkDateOut.Location = new System.Drawing.Point(362, 44);
            this.chkDateOut.Name = "chkDateOut";
            this.chkDateOut.Size = new System.Drawing.Size(160, 18);
            this.chkDateOut.TabIndex = 18;
            this.chkDateOut.Text = "Filter by Checked Out Date";
            this.chkDateOut.CheckedChanged += new System.EventHandler(this.chkDateOut_CheckedChanged);
            // 
            // ugStorageList
            // 
            this.ugStorageList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugStorageList.DisplayLayout.AutoFitColumns = true;
            this.ugStorageList.DisplayLayout.GroupByBox.Hidden = true;
            this.ugStorageList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.ugStorageList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.ugStorageList.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
            appearance1.BackColor = System.Drawing.Color.Gainsboro;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
            this.ugStorageList.DisplayLayout.Override.HeaderAppearance = appearance1;
            this.ugStorageList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance3.BackColor = System.Drawing.Color.LightGreen;
            this.ugStorageList.DisplayLayout.Override.RowAlternateAppearance = appearance3;
            appearance2.BackColor = System.Drawing.Color.White;
            this.ugStorageList.DisplayLayout.Override.RowAppearance = appearance2;
            this.ugStorageList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugStorageList.Location = new System.Drawing.Point(6, 214);
            this.ugStorageList.Name = "ugStorageList";
            this.ugStorageList.Size = new System.Drawing.Size(812, 338);
            this.ugStorageList.TabIndex = 1;
            this.ugStorageList.Text = "Storage Voucher Listing";
            this.ugStorageList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugStorageList_InitializeLayout);
            // 
            // btnGenerate
            // 
            this.btnGenerate.BackColor = System.Drawing.SystemColors.Window;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerate.ForeColor = System.Drawing.Color.Maroon;
            this.btnGenerate.Location = new System.Drawing.Point(12, 20);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(74, 38);
            this.btnGenerate.TabIndex = 2;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.SystemColors.Window;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.ForeColor = System.Drawing.Color.Maroon;
            this.btnPreview.Location = new System.Drawing.Point(12, 58);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(74, 38);
            this.btnPreview.TabIndex = 3;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // rbPrinted
            // 
            this.rbPrinted.Location = new System.Drawing.Point(178, 12);
            this.rbPrinted.Name = "rbPrinted";
            this.rbPrinted.Size = new System.Drawing.Size(60, 18);
            this.rbPrinted.TabIndex = 1;
            this.rbPrinted.Text = "Printed";
            this.rbPrinted.CheckedChanged += new System.EventHandler(this.rbPrinted_CheckedChanged);
            // 
            // rbPending
            // 
            this.rbPending.Location = new System.Drawing.Point(10, 12);
            this.rbPending.Name = "rbPending";
            this.rbPending.Size = new System.Drawing.Size(70, 18);
            this.rbPending.TabIndex = 0;
            this.rbPending.Text = "Pending";
            this.rbPending.CheckedChanged += new System.EventHandler(this.rbPending_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.SystemColors.Window;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.ForeColor = System.Drawing.Color.Maroon;
            this.btnPrint.Location = new System.Drawing.Point(12, 92);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(74, 38);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Maroon;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(12, 130);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 38);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // rbUnPrinted
            // 
            this.rbUnPrinted.Location = new System.Drawing.Point(258, 12);
            this.rbUnPrinted.Name = "rbUnPrinted";
            this.rbUnPrinted.Size = new System.Drawing.Size(74, 18);
            this.rbUnPrinted.TabIndex = 3;
            this.rbUnPrinted.Text = "UnPrinted";
            this.rbUnPrinted.CheckedChanged += new System.EventHandler(this.rbUnPrinted_CheckedChanged);
            // 
            // rbGenerate
            // 
            this.rbGenerate.Location = new System.Drawing.Point(88, 12);
            this.rbGenerate.Name = "rbGenerate";
            this.rbGenerate.Size = new System.Drawing.Size(78, 18);
            this.rbGenerate.TabIndex = 2;
            this.rbGenerate.Text = "Generated";
            this.rbGenerate.CheckedChanged += new System.EventHandler(this.rbGenerate_CheckedChanged);
            // 
            // btnUnSelected
            // 
            this.btnUnSelected.Location = new System.Drawing.Point(134, 6);
            this.btnUnSelected.Name = "btnUnSelected";
            this.btnUnSelected.Size = new System.Drawing.Size(80, 23);
            this.btnUnSelected.TabIndex = 11;
            this.btnUnSelected.Text = "Un-Select All";
            this.btnUnSelected.Click += new System.EventHandler(this.btnUnSelected_Click);
            // 
            // btnSelected
            // 
            this.btnSelected.Location = new System.Drawing.Point(34, 6);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(80, 23);
            this.btnSelected.TabIndex = 12;
            this.btnSelected.Text = "Select All";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // lblPrint
            // 
            this.lblPrint.BackColor = System.Drawing.Color.SkyBlue;
            this.lblPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPrint.Location = new System.Drawing.Point(12, 168);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(80, 34);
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
            this.lblGenerate.Location = new System.Drawing.Point(12, 168);
            this.lblGenerate.Name = "lblGenerate";
            this.lblGenerate.Size = new System.Drawing.Size(80, 38);
            this.lblGenerate.TabIndex = 15;
            this.lblGenerate.Text = "Generating!! Please Wait!";
            this.lblGenerate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGenerate.Visible = false;
            // 
            // gbBtn
            // 
            this.gbBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbBtn.Controls.Add(this.btnGenerate);
            this.gbBtn.Controls.Add(this.btnPreview);
            this.gbBtn.Controls.Add(this.btnPrint);
            this.gbBtn.Controls.Add(this.btnExit);
            this.gbBtn.Location = new System.Drawing.Point(718, 6);
            this.gbBtn.Name = "gbBtn";
            this.gbBtn.Size = new System.Drawing.Size(98, 200);
            this.gbBtn.TabIndex = 16;
            // 
            // gbSelect
            // 
            this.gbSelect.BackColor = System.Drawing.Color.Ivory;
            this.gbSelect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbSelect.Controls.Add(this.btnSelected);
            this.gbSelect.Controls.Add(this.btnUnSelected);
            this.gbSelect.Location = new System.Drawing.Point(460, 170);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new System.Drawing.Size(248, 36);
            this.gbSelect.TabIndex = 17;
            // 
            // gbOption
            // 
            this.gbOption.BackColor = System.Drawing.Color.Ivory;
            this.gbOption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbOption.Controls.Add(this.rbPrinted);
            this.gbOption.Controls.Add(this.rbPending);
            this.gbOption.Controls.Add(this.rbUnPrinted);
            this.gbOption.Controls.Add(this.rbGenerate);
            this.gbOption.Location = new System.Drawing.Point(106, 170);
            this.gbOption.Name = "gbOption";
            this.gbOption.Size = new System.Drawing.Size(342, 36);
            this.gbOption.TabIndex = 18;
            // 
            // frmStorageVoucher
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Honeydew;
            this.ClientSize = new System.Drawing.Size(824, 555);
            this.Controls.Add(this.gbOption);
            this.Controls.Add(this.gbSelect);
            this.Controls.Add(this.gbBtn);
            this.Controls.Add(this.lblGenerate);
            this.Controls.Add(this.lblPrint);
            this.Controls.Add(this.ugStorageList);
            this.Controls.Add(this.gbSearch);
            this.Name = "frmStorageVoucher";
            this.Text = "Storage Voucher";
            this.Load += new System.EventHandler(this.frmStorageVoucher_Load);
            this.gbSearch.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbToOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFrOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCalCmbFr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbTraderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugStorageList)).EndInit();
            this.gbBtn.ResumeLayout(false);
            this.gbSelect.ResumeLayout(false);
            this.gbOption.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Loading Data Method

        /// <summary>
        /// The three SetConnection assignments must run before any StorageSql query, so they come
        /// first here.
        /// </summary>
        private void frmStorageVoucher_Load(object sender, System.EventArgs e)
        {
            SolvoRio.SyriTia.SqlClass.StorageSqlObj.RefSQLObj.SetConnection = refsql.GetConnection;
            SolvoRio.SyriTia.SqlClass.StorageSqlObj.MainSQLObj.SetConnection = StorageSql.GetConnection;
            SolvoRio.SyriTia.SqlClass.StorageSqlObj.GatewaySQLObj.SetConnection = egateway.GetConnection;

            // Setting these radio buttons raises their CheckedChanged handlers, which clear the
            // grid and the agent text boxes.
            rbPending.Checked = true;
            rbBoxOp.Checked = true;
            // Loads the trader profile tables that btnLookAgent_Click later shows in its lookup:
            // "TraderProfile2" for box operators and "TraderProfile" for container agents.
            StorageSql.OpenRefTraderProfile("TraderProfile", true);
        }

        /// <summary>
        /// Reloads the trader profiles, then binds the hidden combo to the table for the given
        /// code: FF uses TraderProfile1, BO uses TraderProfile2 and CA uses TraderProfile. An
        /// unknown code, a missing table or an empty table leaves the combo's earlier binding in
        /// place.
        /// </summary>
        private void LoaduCmbTraderType(string stradertype)
        {
            StorageSql.OpenRefTraderProfile("TraderProfile", true);

            switch (stradertype)
            {
                case "FF":
                    if (StorageSql.ds.Tables.Contains("TraderProfile1"))
                    {
                        if (StorageSql.ds.Tables["TraderProfile1"].Rows.Count > 0)
                        {
                            DataTable dt1 = StorageSql.ds.Tables["TraderProfile1"];
                            this.uCmbTraderType.DataSource = dt1;
                            this.uCmbTraderType.ValueMember = "Code";
                            this.uCmbTraderType.DisplayMember = "Freight Forwarder";
                        }
                    }
                    break;
                case "BO":
                    if (StorageSql.ds.Tables.Contains("TraderProfile2"))
                    {
                        if (StorageSql.ds.Tables["TraderProfile2"].Rows.Count > 0)
                        {
                            DataTable dt1 = StorageSql.ds.Tables["TraderProfile2"];
                            this.uCmbTraderType.DataSource = dt1;
                            this.uCmbTraderType.ValueMember = "Code";
                            this.uCmbTraderType.DisplayMember = "Box Operator";
                        }
                    }
                    break;
                case "CA":
                    if (StorageSql.ds.Tables.Contains("TraderProfile"))
                    {
                        if (StorageSql.ds.Tables["TraderProfile"].Rows.Count > 0)
                        {
                            DataTable dt1 = StorageSql.ds.Tables["TraderProfile"];
                            this.uCmbTraderType.DataSource = dt1;
                            this.uCmbTraderType.ValueMember = "Code";
                            this.uCmbTraderType.DisplayMember = "Container Agent";
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Loads Storage with an optional not-yet-printed clause. It adds the Select column once,
        /// clears every tick and turns null voucherPrinted values into 0 before binding the grid.
        /// </summary>
        private void LoadUGListing()
        {
            DataColumn dc;
            string strFilter = "";
            if (rbPending.Checked) strFilter = " and (voucherPrinted='0' OR voucherPrinted IS NULL)";
            StorageSql.OpenStorage("Storage", strFilter, false, "");

            if (StorageSql.ds.Tables.Contains("Storage"))
            {
                if (!StorageSql.ds.Tables["Storage"].Columns.Contains("Select"))
                {
                    dc = new DataColumn("Select", Type.GetType("System.Boolean"));
                    StorageSql.ds.Tables["Storage"].Columns.Add(dc);
                }

                foreach (DataRow dr in StorageSql.ds.Tables["Storage"].Rows)
                {
                    dr["Select"] = false;
                    if (dr["voucherPrinted"].Equals(System.DBNull.Value)) dr["voucherPrinted"] = 0;
                }

                this.ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];
                this.ugStorageList.DataBind();
            }
        }

        /// <summary>
        /// Builds a SQL condition from the criteria and loads Storage and the import/export items.
        /// It works out each row's chargeable period, removes rows with none, and binds what
        /// remains to the grid. Any exception is shown in a message box and ends the load.
        /// </summary>
        private void LoadUGFilterListing()
        {
            string strFilter = "";
            string strTrd = "";
            string strSCN = "";
            string straderType = "";
            bool bDate = false;

            DateTime DtFr = new DateTime();
            DateTime DtTo = new DateTime();
            DateTime DtFrout = new DateTime();
            DateTime DtToout = new DateTime();

            try
            {
                int n = 0;

                // The trader clause applies only when an agent code is typed. Single quotes are
                // doubled so a code such as O'B stays inside its SQL string literal.
                if (txtAgentCode.Text.Trim() != "")
                {
                    if (rbContAgt.Checked)
                    {
                        strTrd = "s.contAgent = '" + txtAgentCode.Text.Trim().Replace("'", "''") + "'";
                        straderType = "CA";
                    }
                    if (rbBoxOp.Checked)
                    {
                        strTrd = "s.Operator = '" + txtAgentCode.Text.Trim().Replace("'", "''") + "'";
                        straderType = "BO";
                    }
                }

                // The trader type is set from the radio buttons even when no code is typed, so
                // OpenStorageNew always gets BO or CA while either button is checked.
                if (rbBoxOp.Checked) straderType = "BO";
                if (rbContAgt.Checked) straderType = "CA";

                if (txtSCN.Text.Trim() != "") strSCN = " s.scn ='" + txtSCN.Text.Trim().Replace("'", "''") + "'";

                // Joins the trader and SCN clauses with "and". For example, code X with box
                // operator checked and SCN S1 gives "s.Operator = 'X' and  s.scn ='S1'".
                if (strTrd != "")
                {
                    if (strSCN == "") strFilter = strTrd;
                    else strFilter = strTrd + " and " + strSCN;
                }
                else
                    strFilter = strSCN;

                // Adds the voucher status clause. Pending means vouchered is 0 or null, Generated
                // means vouchered is 1, UnPrinted means vouchered but voucherPrinted is 0 or null,
                // and Printed means voucherPrinted is 1.
                if (rbPending.Checked)
                {
                    if (strFilter != "") strFilter = strFilter + " and (vouchered='0' OR vouchered IS NULL)";
                    else strFilter = " (vouchered='0' OR vouchered IS NULL)";
                }
                else if (rbGenerate.Checked)
                {
                    if (strFilter != "") strFilter = strFilter + " and (vouchered='1' and vouchered IS NOT NULL) ";
                    else strFilter = " (vouchered='1' and vouchered IS NOT NULL) ";
                }
                else if (rbUnPrinted.Checked)
                {
                    if (strFilter != "") strFilter = strFilter + " and (voucherPrinted='0' OR voucherPrinted IS NULL) and (vouchered='1' and vouchered IS NOT NULL) ";
                    else strFilter = " (voucherPrinted='0' OR voucherPrinted IS NULL) and (vouchered='1' and vouchered IS NOT NULL) ";
                }
                else if (rbPrinted.Checked)
                {
                    if (strFilter != "") strFilter = strFilter + " and voucherPrinted='1'";
                    else strFilter = " voucherPrinted='1'";
                }


                // The upper bound is the To date plus one day, so records timed later on the To
                // day still match. An empty calendar gives DateTime's default value through
                // ConvertToDateTime. The dates are written as dd/MMM/yyyy with the invariant
                // culture, so month names stay in English whatever the machine's locale.
                if (chkDate.Checked)
                {
                    DtFr = ConvertToDateTime(this.uCalCmbFr.Value);
                    DtTo = ConvertToDateTime(this.uCalCmbTo.Value);
                    strFilter = strFilter + " and DateIn >= '" + DtFr.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' and DateIn <= '" + DtTo.AddDays(1).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'";
                    bDate = true;
                }

                // Builds the same kind of range on DateOut. The two date checkboxes clear each
                // other, so normally only one of these blocks runs.
                if (chkDateOut.Checked)
                {
                    DtFrout = ConvertToDateTime(this.uCalCmbFrOut.Value);
                    DtToout = ConvertToDateTime(this.uCalCmbToOut.Value);
                    strFilter = strFilter + " and DateOut >= '" + DtFrout.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' and DateOut <= '" + DtToout.AddDays(1).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'";
                    bDate = true;
                }

                StorageSql.OpenStorageNew("Storage", strFilter, bDate, straderType);
                // OpenImportExportItem expects the condition to start with " and ". If it fails,
                // the method returns and leaves the grid as it was.
                if (strFilter != "") strFilter = " and " + strFilter;
                if (!StorageSql.OpenImportExportItem(strFilter)) return;


                if (StorageSql.ds.Tables.Contains("Storage"))
                {
                    // The columns are added only when missing, because StorageSql may return a
                    // Storage table that already has them from an earlier filter.
                    if (!StorageSql.ds.Tables["Storage"].Columns.Contains("Period"))
                    {
                        DataColumn dc = new DataColumn("Period", Type.GetType("System.String"));
                        StorageSql.ds.Tables["Storage"].Columns.Add(dc);
                    }

                    if (!StorageSql.ds.Tables["Storage"].Columns.Contains("Select"))
                    {
                        DataColumn dc = new DataColumn("Select", Type.GetType("System.Boolean"));
                        StorageSql.ds.Tables["Storage"].Columns.Add(dc);
                    }

                    int i = 0;
                    if (StorageSql.ds.Tables["Storage"].Rows.Count > 0)
                    {
                        // Select() takes a snapshot array because rows are removed inside the
                        // loop. Walking Rows directly while removing would skip rows. j is fixed
                        // before the loop for the same reason.
                        DataRow[] Rws = StorageSql.ds.Tables["Storage"].Select();
                        int j = StorageSql.ds.Tables["Storage"].Rows.Count;

                        for (i = 0; i < j; i++)
                        {
                            n = 0;
                            string strSA = Rws[i]["sa"].ToString();
                            string strSize = Rws[i]["size"].ToString();
                            string strStatus = Rws[i]["contStatus"].ToString();
                            // A null CountDay makes Convert.ToInt16 throw. The outer catch then
                            // shows the error and stops the whole listing.
                            int iCountDay = Convert.ToInt16(Rws[i]["CountDay"]);
                            string scycleno = Rws[i]["cycleno"].ToString();
                            string sshiptype = "";
                            string cyscn = Rws[i]["scn"].ToString();
                            string cyno = Rws[i]["containerno"].ToString();

                            // Finds this container's import/export record by SCN and container
                            // number. Its shptype decides which free-day allowance applies.
                            DataRow[] dr1 = StorageSql.ds.Tables["ImpExpItem"].Select("Scn='" + cyscn + "' and containerno='" + cyno + "'");
                            if (dr1.Length > 0) sshiptype = dr1[0]["shptype"].ToString();


                            // n is the number of days beyond the free allowance: MT status uses
                            // sEmty, import uses sLadenImport and export uses sLadenExport. A
                            // laden container with no import/export record keeps n = 0 and is
                            // dropped.
                            if (strStatus == "MT")
                            {
                                n = iCountDay - Convert.ToInt16(sEmty);
                            }
                            else if (dr1.Length > 0)
                            {
                                if (sshiptype == "I") //Import
                                {
                                    n = iCountDay - Convert.ToInt16(sLadenImport);
                                }
                                else if (sshiptype == "E") //Export
                                {
                                    n = iCountDay - Convert.ToInt16(sLadenExport);
                                }
                            }

                            // Only rows with days past the allowance stay in the grid. For
                            // example, CountDay 3 with an allowance of 5 gives n = -2, and the row
                            // is removed.
                            if (n <= 0)
                            {
                                //no chargeable days, remove it from grid...
                                StorageSql.ds.Tables["Storage"].Rows.Remove(Rws[i]);
                            }
                            else
                            {
                                // For rows that are kept, MT and export rows show the full day
                                // count while import rows show the excess. For example, CountDay
                                // 10 with an allowance of 4 shows 10 for export but 6 for import.
                                if (strStatus == "MT")
                                {
                                    n = iCountDay;
                                }
                                else if (dr1.Length > 0)
                                {
                                    if (sshiptype == "E") //Export
                                    {
                                        n = iCountDay;
                                    }
                                }

                                Rws[i]["Period"] = n;
                            }

                        }
                    }

                    // The empty table is still bound below, so the grid clears after this message.
                    if (StorageSql.ds.Tables["Storage"].Rows.Count <= 0) MessageBox.Show("No Record Match", "Result");  

                    // Null voucherPrinted becomes 0 so the later Select filters on voucherPrinted,
                    // such as the one in SetPrintedIntoDS, compare a value rather than a null.
                    foreach (DataRow dr in StorageSql.ds.Tables["Storage"].Rows)
                    {
                        dr["Select"] = false;
                        if (dr["voucherPrinted"].Equals(System.DBNull.Value)) dr["voucherPrinted"] = 0;
                    }

                    this.ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];
                    this.ugStorageList.DataBind();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.Source, "Error ");
            }
        }

        /// <summary>
        /// Sets captions, hidden columns, widths and date formats on the first band. Each named
        /// column must exist in the bound table, or the column indexer throws.
        /// </summary>
        private void ugStorageList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            this.ugStorageList.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            this.ugStorageList.DisplayLayout.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.Layout.Bands[0].Columns["containerno"].Header.Caption = "Container No";
            e.Layout.Bands[0].Columns["Size"].Header.Caption = "Size";
            e.Layout.Bands[0].Columns["contType"].Header.Caption = "Type";
            e.Layout.Bands[0].Columns["contStatus"].Header.Caption = "Status";
            e.Layout.Bands[0].Columns["mode"].Header.Caption = "Mode";
            e.Layout.Bands[0].Columns["DateIn"].Header.Caption = "Date In";
            e.Layout.Bands[0].Columns["DateOut"].Header.Caption = "Date Out";
            e.Layout.Bands[0].Columns["vouchered"].Header.Caption = "Pick";
            e.Layout.Bands[0].Columns["voucherNo"].Header.Caption = "Voucher No";
            e.Layout.Bands[0].Columns["voucherOn"].Header.Caption = "Date";
            e.Layout.Bands[0].Columns["voucherPrinted"].Header.Caption = "Printed";
            e.Layout.Bands[0].Columns["Period"].Header.Caption = "Total Charges";

            e.Layout.Bands[0].Columns["cycleno"].Hidden = true;
            e.Layout.Bands[0].Columns["voucherOn"].Hidden = true;
            e.Layout.Bands[0].Columns["voucherBy"].Hidden = true;
            e.Layout.Bands[0].Columns["vouPrintedOn"].Hidden = true;
            e.Layout.Bands[0].Columns["vouPrintedBy"].Hidden = true;
            e.Layout.Bands[0].Columns["scn"].Hidden = true;
            e.Layout.Bands[0].Columns["sa"].Hidden = true;
            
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

            // Makes every column except the last read-only. The last column is Select when this
            // form appended it, which leaves the checkbox as the only editable cell.
            for (int i = 0; i <= e.Layout.Bands[0].Columns.Count - 2; i++)
                e.Layout.Bands[0].Columns[i].CellActivation = Activation.NoEdit;
        }

        /// <summary>
        /// Loads the master SCN list into "FilterTB" and shows it in a lookup dialog. If the user
        /// picks a row, the first selected value, the SCN, goes into txtSCN.
        /// </summary>
        private void LookupFilter()
        {
            try
            {
                StorageSql.OpenMasterSCN("FilterTB", "");
                if (StorageSql.ds.Tables.Contains("FilterTB"))
                {
                    frmLookup oLookup = null;
                    oLookup = new frmLookup();
                    oLookup.FillList("Filter", StorageSql.ds.Tables["FilterTB"], "", "Internal_Scn,Vsl_Name,ata,along_site,atd", "SCN,Vessel Name,ATA,Along Site,ATD", "80,150,5,5,5", "");
                    oLookup.ShowDialog();
                    if (oLookup.bSelect) this.txtSCN.Text = oLookup.sSelected[0];   
                    oLookup.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.Source, "Error In LookupFilter");
            }
        }

        #endregion

        #region Event Method

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            this.LoadUGFilterListing();
        }

        /// <summary>
        /// Resets the trader, SCN and checked-in date criteria to empty or today. The checked-out
        /// date checkbox and its calendars are left as they are.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            DateTime dtToday = System.DateTime.Today;
            this.uCmbTraderType.Text = "";
            this.txtSCN.Text = "";
            this.uCalCmbFr.Value = dtToday.ToString("dd/MMM/yyyy");
            this.uCalCmbTo.Value = dtToday.ToString("dd/MMM/yyyy");
            this.chkDate.Checked = false;
            txtAgentCode.Text = "";
            txtAgent.Text = "";
        }

        private void btnLookUpSCN_Click(object sender, System.EventArgs e)
        {
            LookupFilter();
        }

        private void btnSelected_Click(object sender, System.EventArgs e)
        {
            this.SelectAll(true);
        }

        private void btnUnSelected_Click(object sender, System.EventArgs e)
        {
            this.SelectAll(false);
        }

        /// <summary>
        /// CheckGenerated is true when at least one ticked row is not yet vouchered. With nothing
        /// ticked it is false, so this message also shows in that case.
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {
            lblGenerate.Visible = true;

            if (CheckGenerated())
                GenerateVoucher();
            else
                MessageBox.Show("Some of the Records already Generated, please re-select again.", "Information");

            lblGenerate.Visible = false;
        }

        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            lblPrint.Visible = true;
            // CheckingSelected reads the grid cells, so a tick is enough to proceed. LoadSqlTable
            // then commits the grid edits before it reads the table.
            if (CheckingSelected())
                CallReport(false, true);
            else
                MessageBox.Show("No Record Selected", "Information");

            lblPrint.Visible = false;
        }

        /// <summary>
        /// Prints the ticked rows, then clears every tick and rebinds the grid. This runs whether
        /// the print succeeded or not.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            lblPrint.Visible = true;
            if (CheckingSelected())
            {
                CallReport(true, false);
            }
            else
                MessageBox.Show("No Record Selected", "Information");

            //refresh
            if (StorageSql.ds.Tables.Contains("Storage"))
            {
                DataRow[] dr = StorageSql.ds.Tables["Storage"].Select("select ='true'");
                if (dr.Length > 0)
                {
                    foreach (DataRow rw in dr)
                        rw["Select"] = false;
                }
            }

            this.ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];
            this.ugStorageList.DataBind();

            lblPrint.Visible = false;
        }

        #endregion

        #region Function

        /// <summary>
        /// Returns true only when txtSCN is not empty, and prompts for an SCN otherwise.
        /// </summary>
        private bool CheckSCN()
        {
            bool bResult = false;

            if (this.txtSCN.Text == "")
                MessageBox.Show("Please Select SCN", "Information");
            else
                bResult = true;

            return bResult;
        }

        /// <summary>
        /// Returns true when at least one ticked row has voucherPrinted false, null or unreadable.
        /// Any exception is swallowed and the result stays at its value so far.
        /// </summary>
        private bool CheckPrinted()
        {
            bool bResult = false;
            try
            {
                if (StorageSql.ds.Tables.Contains("Storage"))
                {
                    DataRow dr;

                    DataRow[] rws = StorageSql.ds.Tables["Storage"].Select("select ='true'");
                    for (int i = 0; i < rws.Length; i++)
                    {
                        dr = rws[i];

                        if (!ConvertToBoolean(dr["voucherPrinted"])) bResult = true;
                    }
                }
            }
            catch { }

            return bResult;
        }

        /// <summary>
        /// Returns true when at least one ticked row is not yet vouchered. With no ticked rows, no
        /// Storage table, or an exception before any match, the result is false.
        /// </summary>
        private bool CheckGenerated()
        {
            bool bResult = false;
            try
            {
                if (StorageSql.ds.Tables.Contains("Storage"))
                {
                    DataRow dr;

                    DataRow[] rws = StorageSql.ds.Tables["Storage"].Select("select ='true'");
                    for (int i = 0; i < rws.Length; i++)
                    {
                        dr = rws[i];

                        if (!ConvertToBoolean(dr["vouchered"])) bResult = true;
                    }
                }
            }
            catch { }

            return bResult;
        }

        /// <summary>
        /// Sets Select on every row of the Storage table, and the bound grid shows the change.
        /// </summary>
        private void SelectAll(bool check)
        {
            if (StorageSql.ds.Tables.Contains("Storage"))
            {
                foreach (DataRow dr in StorageSql.ds.Tables["Storage"].Rows)
                {
                    dr["Select"] = check;
                }
            }
        }

        /// <summary>
        /// Stamps voucher numbers on the ticked rows and saves them. GetChanges passes only the
        /// rows modified since the last accept of the DataSet, so rows this pass did not touch are
        /// not sent.
        /// </summary>
        private void GenerateVoucher()
        {
            try
            {
                if (CheckingSelected())
                {
                    SetVoucherNoIntoDS();

                    if (!StorageSql.UpdateStorageGenerated("Storage", StorageSql.ds.GetChanges()))
                        MessageBox.Show(StorageSql.ErrMsg, "Update Fail!");
                    else
                    {
                        MessageBox.Show("Generate Success", "Information");

                        this.ugStorageList.DataSource = StorageSql.ds.Tables["Storage"];
                        this.ugStorageList.DataBind();
                    }
                }
                else
                    MessageBox.Show("No Record Selected", "Information");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.Source, "Error In GenerateVoucherNo");
            }
        }

        /// <summary>
        /// Picks rows that are ticked and not yet vouchered, so generating again never renumbers a
        /// vouchered row. Exceptions are rethrown to GenerateVoucher's handler.
        /// </summary>
        private void SetVoucherNoIntoDS()
        {
            try
            {
                if (StorageSql.ds.Tables.Contains("Storage"))
                {
                    // Select and vouchered are compared with the string 'True'/'False', which the
                    // DataTable expression converts for a boolean column.
                    DataRow[] Rws = StorageSql.ds.Tables["Storage"].Select("Select = 'True' and (vouchered is null or  vouchered='False') ");

                    GroupContAgent(ref Rws);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Gives one voucher number to each distinct contAgent plus SCN key, taking a fresh number
        /// from GenerateVoucherNo the first time a key appears. For example, rows (A,S1), (A,S1)
        /// and (B,S1) get two numbers, one shared by the first two rows. Each row is also marked
        /// vouchered, dated today and stamped with the current user. Returns the key-to-number map.
        /// </summary>
        private Hashtable GroupContAgent(ref DataRow[] dRows)
        {
            Hashtable hshList = new Hashtable();

            try
            {
                string strVoucherNo = "";
                foreach (DataRow dr in dRows)
                {
                    string Agent = dr["contAgent"].ToString().Trim();
                    string scn = dr["scn"].ToString().Trim();

                    if (hshList.Count == 0)
                    {
                        strVoucherNo = GenerateVoucherNo();
                        hshList.Add(Agent + scn, strVoucherNo);
                    }
                    else
                    {
                        if (!hshList.ContainsKey(Agent + scn))
                        {
                            strVoucherNo = GenerateVoucherNo();
                            hshList.Add(Agent + scn, strVoucherNo);
                        }
                        else
                        {
                            strVoucherNo = hshList[Agent + scn].ToString();
                        }
                    }

                    dr["voucherNo"] = strVoucherNo;
                    dr["vouchered"] = true;
                    dr["voucherOn"] = System.DateTime.Today;
                    dr["voucherBy"] = SolvoRio.SyriTia.Sql.RefTableSql.pub_Userid;
                }
            }
            catch (Exception eX)
            {
                throw;
            }

            return hshList;
        }

        /// <summary>
        /// Advances the running voucher number in the database. It runs after each read so the next
        /// GenerateVoucherNo call gets a new value.
        /// </summary>
        private void IncreaseVoucherNo()
        {
            StorageSql.UpdateVoucherNo();
        }

        /// <summary>
        /// Update Printed Field
        /// </summary>
        /// <returns></returns>
        private bool UpdatePrinted()
        {
            bool bResult = false;
            try
            {
                if (CheckingSelected())
                {
                    SetPrintedIntoDS();

                    if (!StorageSql.UpdateStoragePrinted("Storage", StorageSql.ds))
                        MessageBox.Show(StorageSql.ErrMsg, "Update Fail!");
                    else
                        bResult = true;
                }
                else
                    MessageBox.Show("No Record Seleted", "Information");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.Source, "Error In GenerateVoucherNo");
            }

            return bResult;
        }

        /// <summary>
        /// The voucherPrinted = 'False' condition relies on the listing having replaced nulls with
        /// 0. A row still holding null would not be marked. Errors are shown in a message box, not
        /// thrown.
        /// </summary>
        private void SetPrintedIntoDS()
        {
            DateTime dt = System.DateTime.Today;
            try
            {
                if (StorageSql.ds.Tables.Contains("Storage"))
                {
                    DataRow dr = null;
                    DataRow[] Rws = StorageSql.ds.Tables["Storage"].Select("Select = 'True' and voucherPrinted = 'False'");
                    if (Rws.Length > 0)
                    {
                        for (int i = 0; i < Rws.Length; i++)
                        {
                            dr = Rws[i];
                            dr["voucherPrinted"] = true;
                            dr["vouPrintedOn"] = dt;
                            dr["vouPrintedBy"] = SolvoRio.SyriTia.Sql.RefTableSql.pub_Userid;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.Source, "Error In SetVoucherNoIntoDS");
            }
        }

        /// <summary>
        /// Builds a voucher number from today's date as yyMMdd followed by the current running
        /// number. For a running number of 12 it is the six date digits then "12". If the RunningNo
        /// table is absent it returns an empty string. A failed read throws.
        /// </summary>
        private string GenerateVoucherNo()
        {
            string strVochNo = "";
            DateTime dt = System.DateTime.Today;

            try
            {
                if (!StorageSql.OpenRunningNo("RunningNo"))
                    throw new Exception(StorageSql.ErrMsg);

                if (StorageSql.ds.Tables.Contains("RunningNo"))
                {
                    strVochNo = dt.ToString("yyMMdd") + StorageSql.ds.Tables["RunningNo"].Rows[0]["voucherNo"].ToString();
                    IncreaseVoucherNo();
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return strVochNo;
        }

        /// <summary>
        /// Scans the grid rows and stops at the first Select cell that converts to true.
        /// </summary>
        private bool CheckingSelected()
        {
            bool bResult = false;
            foreach (UltraGridRow ugr in this.ugStorageList.Rows)
            {
                if (ConvertToBoolean(ugr.Cells["Select"].Value))
                {
                    bResult = true;
                    break;
                }
            }


            return bResult;
        }

        /// <summary>
        /// Returns false for DBNull, an empty string, null (the Equals call throws and is caught)
        /// or anything Convert.ToBoolean rejects. For example, the string "True" gives true, but
        /// the string "1" throws a FormatException and gives false, while the integer 1 gives true.
        /// </summary>
        private static bool ConvertToBoolean(object oDBVal)
        {
            bool sVal = false;

            try
            {
                if (!oDBVal.Equals(System.DBNull.Value) && !oDBVal.Equals(""))
                    sVal = System.Convert.ToBoolean(oDBVal);
            }
            catch { }

            return sVal;
        }

        /// <summary>
        /// Returns DateTime's default value for DBNull, an empty string, null or anything that
        /// cannot be parsed.
        /// </summary>
        private static System.DateTime ConvertToDateTime(object oDBVal)
        {
            DateTime sVal = new DateTime();
            try
            {
                if (!oDBVal.Equals(System.DBNull.Value) && !oDBVal.Equals(""))
                    sVal = System.Convert.ToDateTime(oDBVal);
            }
            catch { }

            return sVal;
        }

        /// <summary>
        /// Returns 0 for DBNull, an empty string, null or anything Convert.ToInt32 rejects.
        /// </summary>
        private static int ConvertToInt(object oDBVal)
        {
            int sVal = 0;

            try
            {
                if (!oDBVal.Equals(System.DBNull.Value) && !oDBVal.Equals(""))
                    sVal = System.Convert.ToInt32(oDBVal);
            }
            catch { }

            return sVal;
        }

        #endregion

        #region Reporting

        /// <summary>
        /// Disables the criteria and button panels while the report is built, and re-enables them
        /// after each early return. Print sends the report straight to the printer. Otherwise a
        /// report viewer opens as an MDI child.
        /// </summary>
        private void CallReport(bool Print,bool Preview)
		{
			try
			{
				EnabledMode(false);
				if (!LoadSqlTable(Preview))
				{
					EnabledMode(true);
					return;
				}
				if (!SetReport(Print))
				{
					EnabledMode(true);
					return;
				}
				if (!Print)
				{
                    SolvoRio.SyriTia.frmReportViewer frmC = new SolvoRio.SyriTia.frmReportViewer();
					Form f = frmC;

					SolvoRio.SyriTia.Stevedore.clsStd.OpenMDILayer2(this, ref f);
				}
				EnabledMode(true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Source + "\n" + ex.Message, "CallReport");
			}
		}

		/// <summary>
		/// Rebuilds "dsStorage" from the database for the ticked cycle numbers and adds the derived
		/// type, location and charge-day columns. It then reloads the tariff table. Returns true
		/// only when both tables load and are non-empty. Errors are shown in a message box and give
		/// false.
		/// </summary>
		private bool LoadSqlTable(bool Preview)
		{
			bool bResult = false;
			string strSQLString = "";
			string strFilter = "";
			string strAdd = "";

			try
			{
				System.Data.DataRow[] Rws = null;

				// Commits pending grid cell edits to the bound DataTable, so a box that was just
				// ticked is seen by the Select below.
				this.ugStorageList.UpdateData();
				Rws = StorageSql.ds.Tables["Storage"].Select("Select = 'true'");

				if (Rws.Length > 0)
				{
					// Builds a quoted, comma-separated IN list. For example, cycle numbers 5 and 7
					// give "'5' , '7'".
					for (int j = 0; j < Rws.Length; j++)
					{
						if (strAdd != "")
							strAdd = strAdd + " , '" + Rws[j]["cycleno"].ToString().Replace("'", "''") + "'";
						else
							strAdd = "'" + Rws[j]["cycleno"].ToString().Replace("'", "''") + "'";
					}

					strFilter = " and s.cycleno in (" + strAdd + ")";

					strSQLString = "select s.cycleno,s.scn as scn, s.containerno as containerno, s.contStatus as contStatus, s.operator as contAgent, ";
					// Joins storage with vessel call, trader, tariff and import/export records,
					// and keeps only vouchered rows. Ticked rows that have not been generated
					// therefore come back empty, and the message below reports that.
					strSQLString += "s.size as size, s.contType as contType, s.dateIn as dateIn, s.dateOut as dateOut, s.inMode as mode, s.voucherNo as voucherNo, s.vouchered as vouchered, s.voucherOn as voucherOn, s.voucherBy as voucherBy, s.voucherPrinted as voucherPrinted, s.vouPrintedOn as vouPrintedOn, s.vouprintedBy as vouPrintedBy, k.voy_no as voy_no,k.atd as atd,k.along_site as along_site,k.vsl_id as vsl_id,k.vsl_name as vsl_name,k.ata as ata, r.ah_code as ah_code, DATEDIFF(DAY, s.dateIn, s.dateOut) as DateRange , t.tariff_code as tariff_code, t.rate as rate, r.trader_name as trader_name ,ex.scn as exscn, ex.transhipment as extrans, ex.cylocation as exloc, im.scn as imscn, im.transhipment as imtrans,im.cylocation as imloc from Storage s left outer join KPCeGateway.dbo.master_scn k on k.scn_no=s.scn ";
					strSQLString += "left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE r on r.trader_code = s.operator AND r.box_operator = '1'  ";
					strSQLString += "left outer join KPCREFTABLE.dbo.Ref_Tariff_Code t ON t.type = 'ST' AND t.Size = s.size AND t.Status = s.contStatus and (DGClass='' or DGClass is null)  left outer join importitem im  on s.scn = im.SCN and s.containerno=im.containerno left outer join exportitem ex  on s.scn = ex.SCN and s.containerno=ex.containerno  where s.vouchered = '1'";

					strSQLString = strSQLString + strFilter;

					strSQLString = strSQLString + " order by datein ";
				}

				// Drops the old table so OpenTable builds a fresh one. Without this, the
				// Columns.Add calls below would fail on columns that already exist.
				if (this.dsStorageVoucher.Tables.Contains("dsStorage")) this.dsStorageVoucher.Tables.Remove("dsStorage");

				if (strSQLString != "")
				{
					// Swaps the fixed database names in the query text for the configured ones.
					strSQLString = strSQLString.Replace("KPCeGateway",egwaydb);
					strSQLString = strSQLString.Replace("KPCREFTABLE", refdb);
					if (!StorageSql.OpenTable("dsStorage", strSQLString, ref dsStorageVoucher))
					{
						System.Windows.Forms.MessageBox.Show(StorageSql.GetErrorMsg, "Error in LoadSqlTable()");
						return bResult;
					}
					if (dsStorageVoucher.Tables["dsStorage"].Rows.Count == 0)
					{
						System.Windows.Forms.MessageBox.Show("No record found, the selected record(s) might not generated yet.", "Attention");
						return bResult;
					}
					this.dsStorageVoucher.Tables["dsStorage"].Columns.Add("ChargesDays", typeof(System.Int16));
					this.dsStorageVoucher.Tables["dsStorage"].Columns.Add("type",System.Type.GetType("System.String"));
					this.dsStorageVoucher.Tables["dsStorage"].Columns.Add("location", System.Type.GetType("System.String"));

					foreach (DataRow dr in this.dsStorageVoucher.Tables["dsStorage"].Rows)
					{
						dr["type"] = "";
						dr["location"] = "";

						string strScn = dr["scn"].ToString();

						string strsize = dr["size"].ToString();
						string strstatus = dr["contStatus"].ToString();
						string strshptype = "";

						// Transhipment takes precedence. Otherwise a matching export record makes
						// the row Export, and failing that an import record makes it Import. Only
						// Export and Import set the ship type code passed on below.
						if (dr["extrans"].ToString() == "True" || dr["imtrans"].ToString() == "True") dr["type"] = "Transhipment";
						else if(dr["exscn"].ToString() != "")
						{
							dr["type"] = "Export";
							strshptype = "E";
						}
						else if (dr["imscn"].ToString() != "")
						{
							dr["type"] = "Import";
							strshptype = "I";
						}

						if(dr["exloc"].ToString() != "") dr["location"] = dr["exloc"];
						else if (dr["imloc"].ToString() != "") dr["location"] = dr["imloc"];


						// Reads the vessel call record for each row. If no record exists, Rows[0]
						// throws and the whole load reports an error.
						StorageSql.OpenMasterSCN("dsMasterSCN", " where internal_scn='" + strScn.Replace("'", "''") + "'");
						string strSA = StorageSql.ds.Tables["dsMasterSCN"].Rows[0]["sa"].ToString();

						int irowCount = 0;
						// DateRange is DATEDIFF(DAY, dateIn, dateOut). A null dateOut gives
						// DBNull, which Convert.ToInt16 rejects, ending the load.
						irowCount = Convert.ToInt16(dr["DateRange"]);

						string ssno = dr["containerno"].ToString();
						
						// Passes the row's SCN, size, status, day count, container number and ship
						// type to AutoAssignChargesDay and stores its result as the row's charge
						// days.
						AutoAssignChargesDay Days = new AutoAssignChargesDay(strscn: strScn, size: strsize, status: strstatus, icountDay: irowCount, cyno: ssno, strtype: strshptype);
						dr["ChargesDays"] = Days.AssignDays();
					}

					// Loads every storage ("ST") tariff row for the report. An empty tariff table
					// fails the whole load.
					strSQLString = "select tariff_code, rate, size, status from KPCREFTABLE.dbo.Ref_Tariff_Code t WHERE (type = 'ST') ";
					strSQLString = strSQLString.Replace("KPCREFTABLE", refdb);

					if (this.dsStorageVoucher.Tables.Contains("dsTariff")) this.dsStorageVoucher.Tables.Remove("dsTariff");

					if (strSQLString != "")
					{
						strSQLString = strSQLString.Replace("KPCREFTABLE", refdb);
						if (!StorageSql.OpenTable("dsTariff", strSQLString, ref dsStorageVoucher))
						{
							System.Windows.Forms.MessageBox.Show(StorageSql.GetErrorMsg, "Error in LoadSqlTable()");
							return bResult;
						}

						if (dsStorageVoucher.Tables["dsTariff"].Rows.Count == 0)
						{
							System.Windows.Forms.MessageBox.Show("No record found!", "Attention");
							return bResult;
						}
					}
					bResult = true;
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message, "LoadSqlTable");
				bResult = false;
			}
			return bResult;
		}

        private string CheckShipType(string scn)
        {
            string strShip = "";

            return strShip;
        }

		/// <summary>
		/// Creates the storage voucher report over dsStorageVoucher and sets the CompanyName
		/// formula from configuration. The single quotes make the value a string literal in the
		/// report formula. When Print is true it prints one collated copy of all pages, marks the
		/// rows printed through UpdatePrinted and disposes the report. It returns true even if that
		/// update fails.
		/// </summary>
		private bool SetReport(bool Print)
		{
			string tmpStr="";
			bool bResult = false;
			try
			{
				tmpStr = System.Configuration.ConfigurationSettings.AppSettings["DefaultCompanyName"];
				oRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                oRpt.Dispose();
                oRpt = new SolvoRio.SyriTia.Voucher.Report1.rptStorageVoucher();
                

				oRpt.SetDataSource(this.dsStorageVoucher);
				oRpt.DataDefinition.FormulaFields["CompanyName"].Text = "'" + tmpStr + "'";

				if (Print)
				{
					oRpt.PrintToPrinter(1, true, 0, 0);
                    UpdatePrinted();
                    oRpt.Dispose();
				}

				bResult = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.TargetSite.ToString() + "\n" + ex.Source + "\n" + ex.Message, "SetReport");
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Enables or disables all four input panels together.
		/// </summary>
		private void EnabledMode(bool mode)
		{
			this.gbBtn.Enabled = mode;
			this.gbSearch.Enabled = mode;
            this.gbOption.Enabled = mode;
            this.gbSelect.Enabled = mode;
		}

		#endregion

		/// <summary>
		/// Enables the checked-in calendars to match the checkbox. Checking it unchecks the
		/// checked-out filter, which raises chkDateOut_CheckedChanged and disables those calendars,
		/// so only one date range is active.
		/// </summary>
		private void chkDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.uCalCmbFr.Enabled = chkDate.Checked;
			this.uCalCmbTo.Enabled = chkDate.Checked;
            if (chkDate.Checked)
            {
                this.uCalCmbFrOut.Enabled = !chkDate.Checked;
                this.uCalCmbToOut.Enabled = !chkDate.Checked;
                this.chkDateOut.Checked = !chkDate.Checked;
            }
		}

		/// <summary>
		/// Switches the label and the hidden combo to freight forwarders and clears the grid.
		/// </summary>
		private void rbFForwarder_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lblTraderType.Text = "Freight Forwarder";
			this.uCmbTraderType.Text = "";
			LoaduCmbTraderType("FF");
			this.ugStorageList.DataSource = null;
		}

		/// <summary>
		/// Runs on both checking and unchecking, so a switch between trader types also clears the
		/// agent fields and the grid from this handler.
		/// </summary>
		private void rbBoxOp_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lblTraderType.Text = "Box Operator";
			this.txtAgentCode.Text = "";
			this.txtAgent.Text = "";
			this.ugStorageList.DataSource = null;
		}
		private void rbContAgt_CheckedChanged(object sender, System.EventArgs e)
		{

			this.lblTraderType.Text = "Container Agent";
			this.txtAgentCode.Text = "";
			this.txtAgent.Text = "";
			this.ugStorageList.DataSource = null;
		}

        /// <summary>
        /// Generation is blocked while the Generated list is chosen. Leaving it re-enables the
        /// Generate button.
        /// </summary>
        private void rbGenerate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbGenerate.Checked)
            {
                btnGenerate.Enabled = false;
                this.ugStorageList.DataSource = null;
            }
            else
                btnGenerate.Enabled = true;
        }

        /// <summary>
        /// Changing the status option clears the grid, so the user must filter again before acting
        /// on stale rows.
        /// </summary>
        private void rbPending_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbPending.Checked)
                this.ugStorageList.DataSource = null;
        }

        /// <summary>
        /// Unlike the other status handlers, leaving Printed also re-enables the Print button.
        /// </summary>
        private void rbPrinted_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbPrinted.Checked)
            {
                btnGenerate.Enabled = false;
                this.ugStorageList.DataSource = null;
            }
            else
            {
                btnGenerate.Enabled = true;
                btnPrint.Enabled = true;
            }
        }

        /// <summary>
        /// Generation is blocked while unprinted, already generated rows are listed.
        /// </summary>
        private void rbUnPrinted_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbUnPrinted.Checked)
            {
                this.ugStorageList.DataSource = null;
                btnGenerate.Enabled = false;
            }
            else
                btnGenerate.Enabled = true;
        }

        /// <summary>
        /// Mirror of chkDate_CheckedChanged: checking the checked-out filter turns off the
        /// checked-in one.
        /// </summary>
        private void chkDateOut_CheckedChanged(object sender, EventArgs e)
        {
            this.uCalCmbFrOut.Enabled = chkDateOut.Checked;
            this.uCalCmbToOut.Enabled = chkDateOut.Checked;

            if (chkDateOut.Checked)
            {
                this.uCalCmbFr.Enabled = !chkDateOut.Checked;
                this.uCalCmbTo.Enabled = !chkDateOut.Checked;
                this.chkDate.Checked = !chkDateOut.Checked;
            }
        }

        /// <summary>
        /// Shows the trader profile table that matches the checked trader type, as loaded in Load.
        /// A choice fills the code and name boxes. The grid is cleared in every case, so the user
        /// must filter again.
        /// </summary>
        private void btnLookAgent_Click(object sender, EventArgs e)
        {
            try
            {
                frmLookup olook;
                if (this.rbBoxOp.Checked)
                {
                    if (StorageSql.ds.Tables.Contains("TraderProfile2"))
                    {
                        olook = null;
                        olook = new frmLookup();
                        olook.FillList("Filter", StorageSql.ds.Tables["TraderProfile2"], "", "Code,trader_name", "Code,Name", "100,200", "");
                        olook.ShowDialog();
                        if (olook.bSelect)
                        {
                            this.txtAgentCode.Text = olook.sSelected[0];
                            this.txtAgent.Text = olook.sSelected[1];
                        }
                        olook.Dispose();
                    }

                }
                else if (rbContAgt.Checked)
                {
                    this.lblTraderType.Text = "Container Agent";
                    this.uCmbTraderType.Text = "";
                    if (StorageSql.ds.Tables.Contains("TraderProfile"))
                    {
                        olook = null;
                        olook = new frmLookup();
                        olook.FillList("Filter", StorageSql.ds.Tables["TraderProfile"], "", "Code,trader_name", "Code,Name", "100,200", "");
                        olook.ShowDialog();
                        if (olook.bSelect)
                        {
                            this.txtAgentCode.Text = olook.sSelected[0];
                            this.txtAgent.Text = olook.sSelected[1];
                        }
                        olook.Dispose();
                    }
                }

                this.ugStorageList.DataSource = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.Source, "Error In LookupFilter");
            }
        }
	}
}
