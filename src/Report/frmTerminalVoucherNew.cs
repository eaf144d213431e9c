/*
 * Builds terminal handling charge vouchers from berth work figures and prints them. The Filter
 * button loads voucher header rows into a shared dataset, binds them to the grid and adds an
 * editable Select checkbox column. Generate walks the ticked rows, reads each one's discharge,
 * loading, restow, out-of-gauge, hatch, dangerous-goods and transhipment counts, and prices them
 * against customer or default tariff tables through SaveItem. It then takes a running voucher
 * number and saves one header plus its items. Preview and Print collect the ticked voucher numbers
 * into a quoted list, load report data into the same dataset and open the report viewer. Print
 * then also stamps the rows as printed. Every step reads and writes tables in TerminalSql.ds, so
 * Filter must run before Select All, Generate or Print can find rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SolvoRio.SyriTia.SqlClass;
using SolvoRio.SyriTia.Report;
using SolvoRio.SyriTia.Inquiry;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using SolvoRio.SyriTia.Sql;
using SolvoRio.MSSqlConnect;
namespace SolvoRio.SyriTia.Report
{
	/// <summary>
	/// Summary description for frmTerminalVoucherNew.
	/// </summary>
	public class frmTerminalVoucherNew: Form
	{
		#region Variables

		/// <summary>
		/// Holds the dataset shared by every handler here (THCHdr, THCItem, WrkBerthPerf_SCN, the
		/// tariff tables and the save tables) and the database connection; it is public, and its
		/// connection is handed on to the entry form and to the other SQL helpers before they are
		/// used.
		/// </summary>
		public TerminalSql TerminalSql = new TerminalSql();
		/// <summary>
		/// Used only to draw the next running voucher number in btnGenerate_Click; its connection
		/// is copied from TerminalSql for every selected row before that call.
		/// </summary>
		RefTableSql refsql=new RefTableSql();
		/// <summary>
		/// Supplies the transhipment and vessel count tables in its own dsUser dataset;
		/// GetTranshipment and OpenVesselCraneValue point it at TerminalSql's connection before
		/// opening anything.
		/// </summary>
		private InquirySql sql = new InquirySql();
		/// <summary>
		/// Stamped into VoucheredBy and VouPrintedBy and passed to the entry form and report
		/// viewer; it starts empty, so the caller sets it after constructing the form.
		/// </summary>
		public string userid="";
		/// <summary>
		/// sVoucher carries the comma-separated, quoted voucher list built in Print to CallReport,
		/// which reuses it to find the rows to mark as printed; both are cleared at the start of
		/// each Print run that has ticked rows.
		/// </summary>
		private string SCNF="",sVoucher="";
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The two date combos start disabled and are switched on only by chkDate; btnFilter_Click
		/// reads them only while that box is ticked.
		/// </summary>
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
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblPrint;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugTerminalList;
		private System.Windows.Forms.GroupBox groupBoxSearch;
		private System.Windows.Forms.GroupBox groupBoxButton;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbUnPrinted;
		private System.Windows.Forms.RadioButton rbPrinted;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.RadioButton rbPending;
		private System.Windows.Forms.RadioButton rbGenerated;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; no data is loaded until the user presses Filter.
		/// </summary>
		public frmTerminalVoucherNew()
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
			// Releases the designer component container only on an explicit Dispose, not when
			// called from a finalizer, then lets the base form free its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and lays out the search panel, status radio buttons, action buttons and result
		/// grid, and wires every click and change event used below; rbPending is checked before its
		/// handler is attached, so that handler does not run at start-up.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
			Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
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
			this.groupBoxSearch = new System.Windows.Forms.GroupBox();
			this.rbPending = new System.Windows.Forms.RadioButton();
			this.rbGenerated = new System.Windows.Forms.RadioButton();
			this.rbPrinted = new System.Windows.Forms.RadioButton();
			this.rbUnPrinted = new System.Windows.Forms.RadioButton();
			this.groupBoxButton = new System.Windows.Forms.GroupBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.lblPrint = new System.Windows.Forms.Label();
			this.ugTerminalList = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label39 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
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
			this.uCalCmbTo.TabIndex = 5;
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
			this.chkDate.Location = new System.Drawing.Point(16, 50);
			this.chkDate.Name = "chkDate";
			this.chkDate.Size = new System.Drawing.Size(78, 30);
			this.chkDate.TabIndex = 3;
			this.chkDate.Text = "Vouchered Date From";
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
			this.uCalCmbFr.TabIndex = 4;
			// 
			// btnLookUpSCN
			// 
			this.btnLookUpSCN.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnLookUpSCN.Location = new System.Drawing.Point(208, 28);
			this.btnLookUpSCN.Name = "btnLookUpSCN";
			this.btnLookUpSCN.Size = new System.Drawing.Size(24, 20);
			this.btnLookUpSCN.TabIndex = 2;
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
			this.btnFilter.TabIndex = 10;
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
			this.btnUnSelected.TabIndex = 12;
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
			this.btnSelected.TabIndex = 11;
			this.btnSelected.Text = "Select All";
			this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
			// 
			// groupBoxSearch
			// 
			this.groupBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSearch.BackColor = System.Drawing.Color.LightGray;
			this.groupBoxSearch.Controls.Add(this.rbPending);
			this.groupBoxSearch.Controls.Add(this.rbGenerated);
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
			// rbPending
			// 
			this.rbPending.BackColor = System.Drawing.Color.Transparent;
			this.rbPending.Checked = true;
			this.rbPending.Location = new System.Drawing.Point(16, 90);
			this.rbPending.Name = "rbPending";
			this.rbPending.Size = new System.Drawing.Size(80, 16);
			this.rbPending.TabIndex = 6;
			this.rbPending.TabStop = true;
			this.rbPending.Text = "Pending";
			this.rbPending.CheckedChanged += new System.EventHandler(this.rbPending_CheckedChanged);
			// 
			// rbGenerated
			// 
			this.rbGenerated.BackColor = System.Drawing.Color.Transparent;
			this.rbGenerated.Location = new System.Drawing.Point(106, 90);
			this.rbGenerated.Name = "rbGenerated";
			this.rbGenerated.Size = new System.Drawing.Size(80, 16);
			this.rbGenerated.TabIndex = 7;
			this.rbGenerated.Text = "Generated";
			this.rbGenerated.CheckedChanged += new System.EventHandler(this.rbGenerated_CheckedChanged);
			// 
			// rbPrinted
			// 
			this.rbPrinted.BackColor = System.Drawing.Color.Transparent;
			this.rbPrinted.Location = new System.Drawing.Point(196, 90);
			this.rbPrinted.Name = "rbPrinted";
			this.rbPrinted.Size = new System.Drawing.Size(80, 16);
			this.rbPrinted.TabIndex = 8;
			this.rbPrinted.Text = "Printed";
			this.rbPrinted.CheckedChanged += new System.EventHandler(this.rbPrinted_CheckedChanged);
			// 
			// rbUnPrinted
			// 
			this.rbUnPrinted.BackColor = System.Drawing.Color.Transparent;
			this.rbUnPrinted.Location = new System.Drawing.Point(286, 90);
			this.rbUnPrinted.Name = "rbUnPrinted";
			this.rbUnPrinted.Size = new System.Drawing.Size(80, 16);
			this.rbUnPrinted.TabIndex = 9;
			this.rbUnPrinted.Text = "Un-Printed";
			this.rbUnPrinted.CheckedChanged += new System.EventHandler(this.rbUnPrinted_CheckedChanged);
			// 
			// groupBoxButton
			// 
			this.groupBoxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxButton.BackColor = System.Drawing.Color.LightGray;
			this.groupBoxButton.Controls.Add(this.btnExit);
			this.groupBoxButton.Controls.Add(this.btnGenerate);
			this.groupBoxButton.ForeColor = System.Drawing.Color.RoyalBlue;
			this.groupBoxButton.Location = new System.Drawing.Point(596, 28);
			this.groupBoxButton.Name = "groupBoxButton";
			this.groupBoxButton.Size = new System.Drawing.Size(112, 132);
			this.groupBoxButton.TabIndex = 31;
			this.groupBoxButton.TabStop = false;
			// 
			// btnExit
			// 
			this.btnExit.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnExit.Location = new System.Drawing.Point(14, 72);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(86, 26);
			this.btnExit.TabIndex = 16;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnGenerate
			// 
			this.btnGenerate.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnGenerate.Location = new System.Drawing.Point(14, 38);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(86, 26);
			this.btnGenerate.TabIndex = 15;
			this.btnGenerate.Text = "Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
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
			this.ugTerminalList.DisplayLayout.GroupByBox.Hidden = true;
			this.ugTerminalList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.ugTerminalList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.ugTerminalList.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
			appearance19.BackColor = System.Drawing.Color.Gainsboro;
			appearance19.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.ugTerminalList.DisplayLayout.Override.HeaderAppearance = appearance19;
			this.ugTerminalList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			appearance20.BackColor = System.Drawing.Color.LightGreen;
			this.ugTerminalList.DisplayLayout.Override.RowAlternateAppearance = appearance20;
			appearance21.BackColor = System.Drawing.Color.White;
			this.ugTerminalList.DisplayLayout.Override.RowAppearance = appearance21;
			this.ugTerminalList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ugTerminalList.Location = new System.Drawing.Point(6, 16);
			this.ugTerminalList.Name = "ugTerminalList";
			this.ugTerminalList.Size = new System.Drawing.Size(698, 418);
			this.ugTerminalList.TabIndex = 32;
			this.ugTerminalList.Text = "Listing";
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
			this.groupBox1.Controls.Add(this.btnPrint);
			this.groupBox1.Controls.Add(this.btnPreview);
			this.groupBox1.Location = new System.Drawing.Point(482, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(112, 132);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			// 
			// btnPrint
			// 
			this.btnPrint.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnPrint.Location = new System.Drawing.Point(13, 72);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(86, 26);
			this.btnPrint.TabIndex = 14;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnPreview.Location = new System.Drawing.Point(13, 38);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(86, 26);
			this.btnPreview.TabIndex = 13;
			this.btnPreview.Text = "Preview";
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// frmTerminalVoucherNew
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(712, 608);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label39);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBoxButton);
			this.Controls.Add(this.groupBoxSearch);
			this.Name = "frmTerminalVoucherNew";
			this.Text = "Terminal Voucher";
			this.Load += new System.EventHandler(this.frmTerminalVoucherNew_Load);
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

		#region Events

		/// <summary>
		/// Does nothing, so the grid stays empty until Filter is pressed.
		/// </summary>
		private void frmTerminalVoucherNew_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Captions and hides THCHdr columns by position, so it depends on the column order
		/// returned by OpenTHCHdr; renaming is done here rather than in the query.
		/// </summary>
		private void ugTerminalList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[0].Header.Caption="Voucher No";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[2].Header.Caption="Ref. No";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[3].Header.Caption="Account No";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[4].Header.Caption="Account Code";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[7].Header.Caption="Voucher On";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[5].Header.Caption="Total Amount";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[9].Header.Caption="Printed";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[10].Header.Caption="Printed On";
			// Shows the total with thousands separators and two decimals, e.g. 1234.5 becomes
			// 1,234.50, right aligned.
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[5].Format="##,##0.00";
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[5].CellAppearance.TextHAlign=Infragistics.Win.HAlign.Right;
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[6].Hidden=true;
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[8].Hidden=true;
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[11].Hidden=true;
			this.ugTerminalList.DisplayLayout.Bands[0].Columns[12].Hidden=true;
			// Disables every column but the last one; the Select column is appended last by
			// btnFilter_Click, so it is the only cell the user can tick, e.g. with 14 columns,
			// indexes 0 to 12 are locked and 13 stays editable.
			for(int k=0;k <= e.Layout.Bands[0].Columns.Count-2;k++)
				e.Layout.Bands[0].Columns[k].CellActivation=Infragistics.Win.UltraWinGrid.Activation.Disabled;
		}

		/// <summary>
		/// Opens a pick list of SCNs to fill the SCN box, narrowed by the Pending or Generated
		/// status when one of those is chosen.
		/// </summary>
		private void btnLookUpSCN_Click(object sender, System.EventArgs e)
		{
			try
			{
				string sqlSCN="";
				// Printed and Un-Printed add no condition here, so with those selected the lookup
				// lists every SCN returned by GetSCN.
				if(rbPending.Checked)
					sqlSCN+="(w.thc is null or w.thc=0) AND ";
				if(rbGenerated.Checked)
					sqlSCN+="w.thc=1 AND ";
				if(sqlSCN!="")
				{
					// Drops the trailing "AND " (four characters) so "w.thc=1 AND " becomes "
					// where w.thc=1 ", leaving the final space in place.
					sqlSCN=" where "+sqlSCN.Substring(0,sqlSCN.Length - 4);
				}
				TerminalSql.GetSCN(sqlSCN);
				// The dialog opens only when GetSCN actually produced the THCSCNLkp table.
				if(TerminalSql.ds.Tables.Contains("THCSCNLkp"))
				{
					SolvoRio.StdRef.InterUtility.frmLookup dlg=null;
					dlg=new SolvoRio.StdRef.InterUtility.frmLookup();
					// Shows four data columns with the captions and widths listed in the matching
					// comma-separated strings, in the same order.
					dlg.FillList("Filter",TerminalSql.ds.Tables["THCSCNLkp"],"","SCN,VoucherNo,vsl_name,voy_no","SCN,Ref No,Vessel Name,Voyage","80,50,80,50","");
					dlg.ShowDialog();
					// Only the first value of the chosen row, the SCN, is copied back into the
					// text box; cancelling leaves the box unchanged.
					if(dlg.bSelect ) 
						txtSCN.Text = dlg.sSelected[0];	
					dlg.Dispose();
				}
			}
			catch(Exception err)
			{
				// Any failure in the lookup is reported in a box with the message and source, and
				// the form stays open.
				MessageBox.Show(err.Message + err.Source,"Error in LookupFilter");
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void chkDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both date boxes follow the checkbox, so a date range is offered only when it will be
			// used in the filter.
			uCalCmbFr.Enabled=chkDate.Checked;
			uCalCmbTo.Enabled=chkDate.Checked;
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
		/// Writes true or false into every grid row's Select cell; it needs the Select column that
		/// btnFilter_Click adds, and before any filter the grid has no rows, so nothing changes.
		/// </summary>
		private void SelectAll(bool tick)
		{
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow row in ugTerminalList.Rows)
					row.Cells["Select"].Value=tick;
		}

		/// <summary>
		/// Opens the THC entry form modally on the same connection; in EDIT mode it reads voucher
		/// number, SCN and account code from the active grid row, so a row must be active then.
		/// </summary>
		private void ShowEntry(string Mode)
		{
			frmTHCEntry fthc=new frmTHCEntry();
			fthc.TerminalSql.SetConnection=TerminalSql.GetConnection;
			fthc.Mode=Mode;
			fthc.userid=userid;
			if(Mode=="EDIT")
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow row=ugTerminalList.ActiveRow;
				fthc.VouNo=row.Cells["VoucherNo"].Text.Trim();
				fthc.sSCN=row.Cells["SCN"].Text.Trim();
				fthc.sCode=row.Cells["AccountCode"].Text.Trim();
			}
			fthc.ShowDialog();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			Print(true);	
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			Print(false);	
		}

		/// <summary>
		/// Shared by Print (true) and Preview (false): gathers ticked header rows, loads their
		/// print data and hands over to CallReport.
		/// </summary>
		private void Print(bool Printing)
		{
			// Without a prior Filter there is no THCHdr table, so nothing can be ticked.
			if(!TerminalSql.ds.Tables.Contains("THCHdr"))
			{
				MessageBox.Show("No Record Selected!","Information");
				return;
			}
			DataRow[] rows=null;
			// Commits pending checkbox edits from the grid into the DataTable, otherwise the last
			// tick made may not be seen by the Select filter below.
			ugTerminalList.UpdateData();
			rows=TerminalSql.ds.Tables["THCHdr"].Select("Select = true");
			if(rows.Length > 0)
			{
				SCNF="";
				sVoucher="";
				foreach(DataRow dr in rows)
				{
					// Each voucher number is trimmed, has single quotes doubled and is wrapped in
					// quotes, e.g. V1 and V2 give "'V1','V2',".
					sVoucher+="'"+dr["VoucherNo"].ToString().Trim().Replace("'","''")+"',";
				}
				if(sVoucher!="")
				{
					// Removes the trailing comma so the example list becomes "'V1','V2'", ready
					// for an IN clause.
					sVoucher=sVoucher.Substring(0,sVoucher.Length-1);
					// Header print data is loaded first and items second; the report opens only
					// when both loads succeed, and the first failure's message is shown instead.
					if(TerminalSql.GetSCNPrint(" where VoucherNo IN("+sVoucher+")"))
					{
						if(TerminalSql.OpenTHCItem(" where i.VoucherNo IN ("+sVoucher+")"))
							CallReport(Printing);
						else
							MessageBox.Show(TerminalSql.GetErrorMsg);
					}
					else
						MessageBox.Show(TerminalSql.GetErrorMsg);
				}
			}
			else
				MessageBox.Show("No Record Selected!","Information");

		}	

		/// <summary>
		/// Rebuilds the header list from the search options, adds the Select column and rebinds the
		/// grid; Generate calls it again to refresh after saving.
		/// </summary>
		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			string sqlSCN="";
			// The SCN is matched exactly after trimming, with single quotes doubled.
			if(txtSCN.Text!="")
				sqlSCN="w.SCN='"+txtSCN.Text.Trim().Replace("'","''")+"' AND ";
			if(chkDate.Checked)
			{
				// Covers whole days: the start is taken at 00:00:00 and the end at 23:59:59, so
				// picking one day in both boxes returns every voucher of that day.
				sqlSCN+="th.VoucheredOn >='"+Convert.ToDateTime(uCalCmbFr.Value).ToString("dd/MMM/yyyy 00:00:00")+"' and th.VoucheredOn <='"+Convert.ToDateTime(uCalCmbTo.Value).ToString("dd/MMM/yyyy 23:59:59")+"' AND ";
			}
			if(rbPending.Checked)
				sqlSCN+="(w.thc is null or w.thc=0) AND ";
			if(rbGenerated.Checked)
				sqlSCN+="w.thc=1 AND ";
			if(rbPrinted.Checked)
				sqlSCN+="th.VouPrinted='1' AND ";
			// Un-Printed needs the voucher to exist (Vouchered=1) and its printed flag to be
			// anything but '1', including NULL.
			if(rbUnPrinted.Checked)
				sqlSCN+="(th.VouPrinted<>'1' OR th.VouPrinted IS NULL) AND th.Vouchered=1 AND ";
			if(sqlSCN!="")
			{
				// Same trimming of the trailing "AND " as in the lookup; with no option chosen,
				// the query runs without a where clause.
				sqlSCN=" where "+sqlSCN.Substring(0,sqlSCN.Length - 4);
			}
			TerminalSql.OpenTHCHdr(sqlSCN);
			if(TerminalSql.ds.Tables.Contains("THCHdr"))
			{
				// The Select column lives only in the local DataTable, is added once per table and
				// is read by Print and Generate through "Select = true".
				if(!TerminalSql.ds.Tables["THCHdr"].Columns.Contains("Select"))
				{
					DataColumn COl = new DataColumn("Select",Type.GetType("System.Boolean"));
					TerminalSql.ds.Tables["THCHdr"].Columns.Add(COl);
				}
				// Every row starts unticked so the Select filters never meet DBNull.
				foreach(DataRow dr in TerminalSql.ds.Tables["THCHdr"].Rows)
				{
					dr["Select"]=false;
				}
			}
			// Binding fires the grid's layout event, which captions columns and locks all but
			// Select; if the table was not created, the grid is bound to null.
			ugTerminalList.DataSource=TerminalSql.ds.Tables["THCHdr"];
			ugTerminalList.DataBind();
		}

		/// <summary>
		/// Opens the report viewer over the whole shared dataset; for a real print it then marks
		/// the printed rows and saves them.
		/// </summary>
		private void CallReport(bool print)
		{
			try
			{
				frmReportViewer fView = new frmReportViewer();
				fView.sRptType="THC";
				// The viewer gets the entire dataset, including the THCHdr and THCItem rows just
				// loaded by Print, not a copy limited to the report.
				fView.dsRpt = TerminalSql.ds; 
				fView.Print = print;
				fView.sUserId = userid;
				Form frm;
				// Preview only shows the report, so no printed flag is written.
				if(!print)
				{
					frm=fView;
					SolvoRio.SyriTia.Stevedore.clsStd.OpenMDILayer2(this, ref frm);
				}
				else
				{
					// The viewer is opened the same way as for preview, with its Print flag set;
					// the printed stamps below are written right after it opens.
					frm=fView;
					SolvoRio.SyriTia.Stevedore.clsStd.OpenMDILayer2(this, ref frm);
					// Reuses the quoted list built in Print, e.g. "VoucherNo IN ('V1','V2')", to
					// find the header rows just sent to the report.
					DataRow[] rows=TerminalSql.ds.Tables["THCHdr"].Select("VoucherNo IN ("+sVoucher+")");
					foreach(DataRow row in rows)
					{
						row["VouPrinted"]=true;
						row["VouPrintedOn"]=DateTime.Now;
						row["VouPrintedBy"]=userid;
					}

					// Pushes the printed flag, time and user for those rows back through
					// TerminalSql; a failure is shown but the viewer stays open.
					if(!TerminalSql.UpdateDB("THCHdr"))
						MessageBox.Show(TerminalSql.GetErrorMsg);
				}


			}
			catch(Exception err)
			{
				// Any error while opening or saving is shown with the title CallReport.
				MessageBox.Show(err.Message + err.Source, "CallReport");
			}
		}

		private bool loadSqlTable(bool preview)
		{
			return false;
		}
			
		private bool  SetReport(bool print)
		{
			return false;
		}

		/// <summary>
		/// Generates one voucher per ticked header row: prices its counts into THCItem rows under a
		/// temporary number, takes a real voucher number, saves header and items, and finally
		/// refreshes the list.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			if(!TerminalSql.ds.Tables.Contains("THCHdr"))
			{
				MessageBox.Show("No Record selected","No Record",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			ugTerminalList.UpdateData();
			// If any ticked row already has THC = 1, nothing is generated at all and the user must
			// change the selection.
			DataRow[] selectrows=TerminalSql.ds.Tables["THCHdr"].Select("Select = true and THC = 1");
			if(selectrows.Length>0)
			{
				MessageBox.Show("Some of the Record(s) was generated, please select again.","Some Record(s) Generated",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			selectrows=TerminalSql.ds.Tables["THCHdr"].Select("Select = true");
			if(selectrows.Length>0)
			{
				// Loads the work figures with an empty filter; each selected row then finds its
				// own figures in WrkBerthPerf_SCN by SCN and reference number.
				TerminalSql.OpenWrkBerthPerfBySCN("");
				string SQLSCN="";
				string sUserCode="";
				string Acc="";
				DataRow[] workrow=null;
				// Temporary per-voucher key written into THCItem.VoucherNo until the real number
				// is known; the first selected row uses 1, the second 2, and so on.
				int ivou=1;
				foreach(DataRow row in selectrows)
				{
					
					SQLSCN=row["SCN"].ToString().Trim();
					// Matches the header row's SCN and RefNo against the work table's scn and
					// VoucherNo; every read below uses workrow[0], so at least one match is
					// required.
					workrow=TerminalSql.ds.Tables["WrkBerthPerf_SCN"].Select("scn='"+SQLSCN.Replace("'","''")+"' and VoucherNo='"+row["RefNo"].ToString().Trim().Replace("'","''")+"'");
					// An empty cell, including DBNull whose text is empty, counts as zero; e.g. a
					// blank DischargeMT20 gives 0 and "3" gives 3.
					double dchM20=workrow[0]["DischargeMT20"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeMT20"]);
					double dchM40=workrow[0]["DischargeMT40"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeMT40"]);
					double dchM45=workrow[0]["DischargeMT45"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeMT45"]);
					double dchF20=workrow[0]["DischargeFCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeFCL20"]);
					double dchF40=workrow[0]["DischargeFCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeFCL40"]);
					double dchF45=workrow[0]["DischargeFCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeFCL45"]);
					double dchL20=workrow[0]["DischargeLCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeLCL20"]);
					double dchL40=workrow[0]["DischargeLCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeLCL40"]);
					double dchL45=workrow[0]["DischargeLCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["DischargeLCL45"]);

					double ldM20=workrow[0]["LoadingMT20"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingMT20"]);
					double ldM40=workrow[0]["LoadingMT40"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingMT40"]);
					double ldM45=workrow[0]["LoadingMT45"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingMT45"]);
					double ldF20=workrow[0]["LoadingFCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingFCL20"]);
					double ldF40=workrow[0]["LoadingFCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingFCL40"]);
					double ldF45=workrow[0]["LoadingFCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingFCL45"]);
					double ldL20=workrow[0]["LoadingLCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingLCL20"]);
					double ldL40=workrow[0]["LoadingLCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingLCL40"]);
					double ldL45=workrow[0]["LoadingLCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["LoadingLCL45"]);

					double tsM20=workrow[0]["TransMT20"].ToString()==""?0:Convert.ToDouble(workrow[0]["TransMT20"]);
					double tsM40=workrow[0]["TransMT40"].ToString()==""?0:Convert.ToDouble(workrow[0]["TransMT40"]);
					double tsM45=workrow[0]["TransMT45"].ToString()==""?0:Convert.ToDouble(workrow[0]["TransMT45"]);
					double tslM20=workrow[0]["TransLaden20"].ToString()==""?0:Convert.ToDouble(workrow[0]["TransLaden20"]);
					double tslM40=workrow[0]["TransLaden40"].ToString()==""?0:Convert.ToDouble(workrow[0]["TransLaden40"]);
					double tslM45=workrow[0]["TransLaden45"].ToString()==""?0:Convert.ToDouble(workrow[0]["TransLaden45"]);

					double rbM20=workrow[0]["RestowBerth20"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowBerth20"]);
					double rbM40=workrow[0]["RestowBerth40"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowBerth40"]);
					double rbM45=workrow[0]["RestowBerth45"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowBerth45"]);

					double rvM20=workrow[0]["RestowVsl20"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowVsl20"]);
					double rvM40=workrow[0]["RestowVsl40"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowVsl40"]);
					double rvM45=workrow[0]["RestowVsl45"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowVsl45"]);

					double ryM20=workrow[0]["RestowCY20"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowCY20"]);
					double ryM40=workrow[0]["RestowCY40"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowCY40"]);
					double ryM45=workrow[0]["RestowCY45"].ToString()==""?0:Convert.ToDouble(workrow[0]["RestowCY45"]);

					double oogd20=workrow[0]["OOGDischarge20"].ToString()==""?0:Convert.ToDouble(workrow[0]["OOGDischarge20"]);
					double oogd40=workrow[0]["OOGDischarge40"].ToString()==""?0:Convert.ToDouble(workrow[0]["OOGDischarge40"]);
					double oogd45=workrow[0]["OOGDischarge45"].ToString()==""?0:Convert.ToDouble(workrow[0]["OOGDischarge45"]);

					double oogl20=workrow[0]["OOGLoading20"].ToString()==""?0:Convert.ToDouble(workrow[0]["OOGLoading20"]);
					double oogl40=workrow[0]["OOGLoading40"].ToString()==""?0:Convert.ToDouble(workrow[0]["OOGLoading40"]);
					double oogl45=workrow[0]["OOGLoading45"].ToString()==""?0:Convert.ToDouble(workrow[0]["OOGLoading45"]);

					double Hatch=workrow[0]["Hatch"].ToString()==""?0:Convert.ToDouble(workrow[0]["Hatch"]);

					double dg1M20=workrow[0]["DG1_20"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG1_20"]);
					double dg1M40=workrow[0]["DG1_40"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG1_40"]);
					double dg1M45=workrow[0]["DG1_45"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG1_45"]);

					double dg2M20=workrow[0]["DG2_20"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG2_20"]);
					double dg2M40=workrow[0]["DG2_40"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG2_40"]);
					double dg2M45=workrow[0]["DG2_45"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG2_45"]);

					double dg3M20=workrow[0]["DG3_20"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG3_20"]);
					double dg3M40=workrow[0]["DG3_40"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG3_40"]);
					double dg3M45=workrow[0]["DG3_45"].ToString()==""?0:Convert.ToDouble(workrow[0]["DG3_45"]);

					// The Vsl_ counts are the vessel-side figures; only the RefTariffVessel loop
					// further down prices them.
					double vdchM20=workrow[0]["Vsl_DischargeMT20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeMT20"]);
					double vdchM40=workrow[0]["Vsl_DischargeMT40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeMT40"]);
					double vdchM45=workrow[0]["Vsl_DischargeMT45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeMT45"]);
					double vdchF20=workrow[0]["Vsl_DischargeFCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeFCL20"]);
					double vdchF40=workrow[0]["Vsl_DischargeFCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeFCL40"]);
					double vdchF45=workrow[0]["Vsl_DischargeFCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeFCL45"]);
					double vdchL20=workrow[0]["Vsl_DischargeLCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeLCL20"]);
					double vdchL40=workrow[0]["Vsl_DischargeLCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeLCL40"]);
					double vdchL45=workrow[0]["Vsl_DischargeLCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_DischargeLCL45"]);

					double vldM20=workrow[0]["Vsl_LoadingMT20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingMT20"]);
					double vldM40=workrow[0]["Vsl_LoadingMT40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingMT40"]);
					double vldM45=workrow[0]["Vsl_LoadingMT45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingMT45"]);
					double vldF20=workrow[0]["Vsl_LoadingFCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingFCL20"]);
					double vldF40=workrow[0]["Vsl_LoadingFCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingFCL40"]);
					double vldF45=workrow[0]["Vsl_LoadingFCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingFCL45"]);
					double vldL20=workrow[0]["Vsl_LoadingLCL20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingLCL20"]);
					double vldL40=workrow[0]["Vsl_LoadingLCL40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingLCL40"]);
					double vldL45=workrow[0]["Vsl_LoadingLCL45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_LoadingLCL45"]);

					double vtsM20=workrow[0]["Vsl_TransMT20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_TransMT20"]);
					double vtsM40=workrow[0]["Vsl_TransMT40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_TransMT40"]);
					double vtsM45=workrow[0]["Vsl_TransMT45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_TransMT45"]);
					double vtslM20=workrow[0]["Vsl_TransLaden20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_TransLaden20"]);
					double vtslM40=workrow[0]["Vsl_TransLaden40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_TransLaden40"]);
					double vtslM45=workrow[0]["Vsl_TransLaden45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_TransLaden45"]);

					double vrbM20=workrow[0]["Vsl_RestowBerth20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowBerth20"]);
					double vrbM40=workrow[0]["Vsl_RestowBerth40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowBerth40"]);
					double vrbM45=workrow[0]["Vsl_RestowBerth45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowBerth45"]);

					double vrvM20=workrow[0]["Vsl_RestowVsl20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowVsl20"]);
					double vrvM40=workrow[0]["Vsl_RestowVsl40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowVsl40"]);
					double vrvM45=workrow[0]["Vsl_RestowVsl45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowVsl45"]);

					double vryM20=workrow[0]["Vsl_RestowCY20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowCY20"]);
					double vryM40=workrow[0]["Vsl_RestowCY40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowCY40"]);
					double vryM45=workrow[0]["Vsl_RestowCY45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_RestowCY45"]);

					double voogd20=workrow[0]["Vsl_OOGDischarge20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_OOGDischarge20"]);
					double voogd40=workrow[0]["Vsl_OOGDischarge40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_OOGDischarge40"]);
					double voogd45=workrow[0]["Vsl_OOGDischarge45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_OOGDischarge45"]);

					double voogl20=workrow[0]["Vsl_OOGLoading20"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_OOGLoading20"]);
					double voogl40=workrow[0]["Vsl_OOGLoading40"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_OOGLoading40"]);
					double voogl45=workrow[0]["Vsl_OOGLoading45"].ToString()==""?0:Convert.ToDouble(workrow[0]["Vsl_OOGLoading45"]);
					// All pricing state is declared inside the loop, so flags and amounts start
					// fresh for each selected voucher.
					string vStatus="";
					string vSize="";
					string vCode="";
					string vTariff="";
					string vDescr="";
					double vRate=0;
					string vDGClass="";
					string vCodeThc="";
					string vTariffThc="";
					string vDescrThc="";
					double vRateThc=0;
					double dDisc=0;
					bool bHatch=false;
					bool bTranship=false;
					bool bBerth=false;
					bool bVessel=false;
					bool bYard=false;
					bool bOOGD=false;
					bool bOOGL=false;
					bool bTransBerth=false;
					bool bDG1=false;
					bool bDG2=false;
					bool bDG3=false;
					// ExpFCL, ImpFCL, BExpFCL and BImpFCL mark sizes whose FCL or LCL transhipment
					// item has already been saved, so each size is charged once; ExpFCL and
					// BExpFCL also decide later whether laden transhipment counts are added to FCL
					// and LCL quantities.
					bool ExpFCL20=false;
					bool ExpFCL40=false;
					bool ExpFCL45=false;
					bool ImpFCL20=false;
					bool ImpFCL40=false;
					bool ImpFCL45=false;
					bool BExpFCL20=false;
					bool BExpFCL40=false;
					bool BExpFCL45=false;
					bool BImpFCL20=false;
					bool BImpFCL40=false;
					bool BImpFCL45=false;
					// Set when vessel export transhipment codes exist; the vessel tariff loop then
					// leaves transhipment counts out of its MT, FCL and LCL quantities.
					bool bTranshipExp=false;
					double dAmount=0;
					double dAmount1=0;
					// Fixed starting value used as the filter when THCItem is opened for this
					// voucher; GetServRunno later replaces it through ref with the real number.
					string sVoucherNo="!@#$%^&*()";
					refsql.SetConnection=TerminalSql.GetConnection;
					// A container agent on the work row takes priority: its code becomes the
					// customer code and the account comes from contagent_scn; otherwise both come
					// from the master record for the SCN, reading Rows[0], so that row must exist.
					if(workrow[0]["ContAgent"].ToString()!="")
					{
						sUserCode=workrow[0]["ContAgent"].ToString().Trim();
						TerminalSql.OpenContAgen_SCN("where scn='"+SQLSCN.Replace("'","''")+"' and VoucherNo='"+row["RefNo"].ToString().Trim().Replace("'","''")+"'");
						Acc=TerminalSql.ds.Tables["contagent_scn"].Rows[0]["ah_code"].ToString().Trim();
					}
					else
					{
						TerminalSql.OpenMaster_SCN(" where m.internal_scn='"+SQLSCN.Replace("'","''")+"'");
						sUserCode=TerminalSql.ds.Tables["master_scn"].Rows[0]["sa"].ToString().Trim();
						Acc=TerminalSql.ds.Tables["master_scn"].Rows[0]["ah_code"].ToString().Trim();
					}
					// Loads the customer's own tariff, the default tariff rows for the two THC
					// types and the transhipment codes for the same customer code; the branch
					// below depends on whether the customer has its own tariff.
					TerminalSql.OpenRefCustTariff(sUserCode);
					TerminalSql.OpenRefTariffCodeByType("RefTariffCodeByType", " and THCType='BRINENO' ");
					TerminalSql.OpenRefTariffCodeByType("RefTariffVessel", " and THCType='Vessel' ");
					TerminalSql.OpenTranshipmentCode(" where code='"+sUserCode.Replace("'","''")+"'");
					// Lets the restow, out-of-gauge and hatch items be saved on the first customer
					// tariff row only; it is cleared after that block.
					bTransBerth=true;
					// With customer tariff rows, prices with customer rates and discounts plus
					// transhipment sections; otherwise falls back to default tariff rows without
					// discount.
					if(TerminalSql.ds.Tables["RefCustTariff"].Rows.Count>0)
					{
						// Opens THCItem for this voucher before items are added, so SaveItem works
						// on a freshly loaded table for each generated voucher.
						TerminalSql.OpenTHCItem(" where i.VoucherNo='"+sVoucherNo+"'");
						foreach(DataRow rowcode in TerminalSql.ds.Tables["RefCustTariff"].Rows)
						{
							vStatus=rowcode["Status"].ToString();
							vSize=rowcode["Size"].ToString();
							vCode=rowcode["Code"].ToString();
							vTariff=rowcode["Tariff"].ToString();
							vDescr=rowcode["Description"].ToString();
							vRate=Convert.ToDouble(rowcode["Rate"]);
							vDGClass=rowcode["DGClass"].ToString();
							// Takes the hatch flag from the first default tariff row; the hatch
							// item in this branch is chosen by the "Hatch=1" filter below.
							if(TerminalSql.ds.Tables["RefTariffCodeByType"].Rows.Count>0)
								bHatch=TerminalSql.ds.Tables["RefTariffCodeByType"].Rows[0]["Hatch"]!=System.DBNull.Value?Convert.ToBoolean(TerminalSql.ds.Tables["RefTariffCodeByType"].Rows[0]["Hatch"]):false;

							//Get Customer Discount
							dDisc=0;
							// Discount is looked up per customer tariff row by that row's Customer
							// code and reset to zero first, so a missing discount row means full
							// price.
							TerminalSql.OpenRefCustDiscount(" where code='"+rowcode["Customer"].ToString().Trim().Replace("'","''")+"' ");
							if(TerminalSql.ds.Tables["RefCustDiscount"].Rows.Count>0)
							{
								dDisc=Convert.ToDouble(TerminalSql.ds.Tables["RefCustDiscount"].Rows[0]["Discount"]);
							}
							vRateThc=0;
							if(TerminalSql.ds.Tables["RefTariffCodeByType"].Rows.Count>0  && bTransBerth)
							{
								vCodeThc="";
								vTariffThc="";
								vDescrThc="";
								// Each restow, out-of-gauge and hatch block prices a count with
								// the first matching default tariff row and the customer discount,
								// e.g. 3 units at rate 50 with 10% discount give 3*50*0.9 = 135;
								// the count is then zeroed, so it cannot be charged again for this
								// voucher.
								DataRow[] rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Berth' and size=20");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=rbM20*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=rbM20*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,rbM20,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									rbM20=0;
								}

								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Berth' and size=40");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=rbM40*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=rbM40*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,rbM40,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									rbM40=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Berth' and size=45");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=rbM45*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=rbM45*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,rbM45,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									rbM45=0;
								}
								// Vessel restow counts, priced the same way per size.
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Vessel' and size=20");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=rvM20*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=rvM20*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,rvM20,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									rvM20=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Vessel' and size=40");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=rvM40*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=rvM40*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,rvM40,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									rvM40=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Vessel' and size=45");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=rvM45*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=rvM45*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,rvM45,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									rvM45=0;
								}
								// Yard restow counts, priced the same way per size.
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Yard' and size=20");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=ryM20*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=ryM20*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,ryM20,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									ryM20=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Yard' and size=40");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=ryM40*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=ryM40*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,ryM40,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									ryM40=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Restow='Yard' and size=45");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=ryM45*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=ryM45*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,ryM45,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									ryM45=0;
								}
								// Out-of-gauge discharge counts per size; SaveItem skips any size
								// whose count is zero.
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("OOG='discharge' and size=20");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=oogd20*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=oogd20*vRateThc;
									}

									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,oogd20,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									oogd20=0;
								}

								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("OOG='discharge' and size=40");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=oogd40*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=oogd40*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,oogd40,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									oogd40=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("OOG='discharge' and size=45");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=oogd45*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=oogd45*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,oogd45,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									oogd45=0;
								}
								// Out-of-gauge loading counts per size, priced the same way.
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("OOG='loading' and size=20");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=oogl20*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=oogl20*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,oogl20,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									oogl20=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("OOG='loading' and size=40");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=oogl40*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=oogl40*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,oogl40,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									oogl40=0;
								}
								rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("OOG='loading' and size=45");
								if(rowsthc.Length>0)
								{
									vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
									vCodeThc=rowsthc[0]["Code"].ToString();
									vDescrThc=rowsthc[0]["Descr"].ToString();
									vTariffThc=rowsthc[0]["Tariff_code"].ToString();
									if(dDisc>0)
									{
										dAmount1=oogl45*vRateThc*((100-dDisc)/100);
									}
									else
									{
										dAmount1=oogl45*vRateThc;
									}
									SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,oogl45,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
									oogl45=0;
								}
								// Hatch is charged only when the work row has a non-zero count and
								// a default row is flagged Hatch=1; zeroing it here also stops the
								// vessel hatch charge further down.
								if(Hatch!=0)
								{
									rowsthc=TerminalSql.ds.Tables["RefTariffCodeByType"].Select("Hatch=1");
									if(rowsthc.Length>0)
									{
										vRateThc=Convert.ToDouble(rowsthc[0]["rate"]);
										vCodeThc=rowsthc[0]["Code"].ToString();
										vDescrThc=rowsthc[0]["Descr"].ToString();
										vTariffThc=rowsthc[0]["Tariff_code"].ToString();
										if(dDisc>0)
										{
											dAmount1=Hatch*vRateThc*((100-dDisc)/100);
										}
										else
										{
											dAmount1=Hatch*vRateThc;
										}
										SaveItem(vCodeThc,vDescrThc,vRateThc,dAmount1,Hatch,vTariffThc,workrow[0]["VoucherNo"].ToString(),ivou);
										Hatch=0;
									}
								}
								// Ensures the block above runs once per voucher even when the
								// customer has many tariff rows.
								bTransBerth=false;
							}

							// Status and size pick which discharge plus loading count is charged,
							// e.g. MT 20 with dchM20=4 and ldM20=2 at rate 10 gives 60 before
							// discount.
							if(vStatus=="MT" && vSize=="20")
							{
								dAmount=(dchM20+ldM20)*vRate;
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchM20+ldM20),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							else if(vStatus=="MT" && vSize=="40")
							{
								// The rate is read again from the row; it is the same value as
								// vRate.
								dAmount=(dchM40+ldM40)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchM40+ldM40),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							else if(vStatus=="MT" && vSize=="45")
							{
								dAmount=(dchM45+ldM45)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchM45+ldM45),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							// FCL rows use the full-container counts per size in the same way;
							// status and size are compared as exact strings.
							if(vStatus=="FCL" && vSize=="20")
							{
								dAmount=(dchF20+ldF20)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchF20+ldF20),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							else if(vStatus=="FCL" && vSize=="40")
							{
								dAmount=(dchF40+ldF40)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchF40+ldF40),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							else if(vStatus=="FCL" && vSize=="45")
							{
								dAmount=(dchF45+ldF45)*vRate;
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchF45+ldF45),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							// LCL rows use the less-than-container counts per size in the same
							// way.
							if(vStatus=="LCL" && vSize=="20")
							{
								dAmount=(dchL20+ldL20)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchL20+ldL20),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							else if(vStatus=="LCL" && vSize=="40")
							{
								dAmount=(dchL40+ldL40)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchL40+ldL40),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							else if(vStatus=="LCL" && vSize=="45")
							{
								dAmount=(dchL45+ldL45)*Convert.ToDouble(rowcode["Rate"]);
								if(dDisc>0)
								{
									dAmount1=dAmount*((100-dDisc)/100);
								}
								else
								{
									dAmount1=dAmount;
								}
								SaveItem(vCode,vDescr,vRate,dAmount1,(dchL45+ldL45),vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
							}
							// A tariff row with empty status and a DG class 1, 2 or 3 charges the
							// matching dangerous-goods count for its size, e.g. class 2, size 40
							// uses dg2M40.
							if(vStatus=="" && vDGClass!="")
							{
								if(vDGClass=="1")
								{
									if(vSize=="20")
									{
										if(dDisc>0)
											dAmount=dg1M20*vRate*((100-dDisc)/100);
										else
											dAmount=dg1M20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg1M20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
									else if(vSize=="40")
									{
										if(dDisc>0)
											dAmount=dg1M40*vRate*((100-dDisc)/100);
										else
											dAmount=dg1M40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg1M40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
									else if(vSize=="45")
									{
										if(dDisc>0)
											dAmount=dg1M45*vRate*((100-dDisc)/100);
										else
											dAmount=dg1M45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg1M45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
								}
								else if(vDGClass=="2")
								{
									if(vSize=="20")
									{
										if(dDisc>0)
											dAmount=dg2M20*vRate*((100-dDisc)/100);
										else
											dAmount=dg2M20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg2M20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
									else if(vSize=="40")
									{
										if(dDisc>0)
											dAmount=dg2M40*vRate*((100-dDisc)/100);
										else
											dAmount=dg2M40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg2M40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
									else if(vSize=="45")
									{
										if(dDisc>0)
											dAmount=dg2M45*vRate*((100-dDisc)/100);
										else
											dAmount=dg2M45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg2M45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
								}
								else if(vDGClass=="3")
								{
									if(vSize=="20")
									{
										if(dDisc>0)
											dAmount=dg3M20*vRate*((100-dDisc)/100);
										else
											dAmount=dg3M20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg3M20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
									else if(vSize=="40")
									{
										if(dDisc>0)
											dAmount=dg3M40*vRate*((100-dDisc)/100);
										else
											dAmount=dg3M40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg3M40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
									else if(vSize=="45")
									{
										if(dDisc>0)
											dAmount=dg3M45*vRate*((100-dDisc)/100);
										else
											dAmount=dg3M45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,dg3M45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									}
								}
							}
						}
						// Fills the four transhipment count tables for this SCN; each is given an
						// all-zero row when empty, so the rowscode[0] reads below find a row.
						GetTranshipment(SQLSCN);
						double dTransDisc=0;
						// Transhipment items use the discount of the voucher's customer code, not
						// the per-row Customer discount used above.
						TerminalSql.OpenRefCustDiscount(" where code='"+sUserCode.Replace("'","''")+"' ");
						if(TerminalSql.ds.Tables["RefCustDiscount"].Rows.Count>0)
						{
							dTransDisc=Convert.ToDouble(TerminalSql.ds.Tables["RefCustDiscount"].Rows[0]["Discount"]);
						}
						// Export transhipment counts, priced with transhipment codes for shipment
						// E of the BRINENO type.
						DataRow[] rowscode=sql.dsUser.Tables["WICTRANSHIPEXP"].Select();
						DataRow[] rowsTrans=TerminalSql.ds.Tables["RefTransCode"].Select("Shipment='E' and THCType='BRINENO'");
						if(rowsTrans.Length > 0)
						{
							double tr20=rowscode[0]["mt20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt20"]);
							double tr40=rowscode[0]["mt40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt40"]);
							double tr45=rowscode[0]["mt45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt45"]);
							double tf20=rowscode[0]["fcl20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl20"]);
							double tf40=rowscode[0]["fcl40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl40"]);
							double tf45=rowscode[0]["fcl45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl45"]);
							// If all six counts are zero, the export codes are skipped entirely,
							// e.g. tr20=2 with the rest 0 gives tT=2 and pricing goes ahead.
							double tT=tr20+tr40+tr45+tf20+tf40+tf45;
							if(tT>0)
							{
								foreach(DataRow rowtrans in rowsTrans)
								{
									vStatus=rowtrans["Status"].ToString();
									vSize=rowtrans["Size"].ToString();
									vCode=rowtrans["Code"].ToString();
									vTariff=rowtrans["Tariff"].ToString();
									vDescr=rowtrans["Description"].ToString();
									vRate=Convert.ToDouble(rowtrans["Rate"]);
									// Empty transhipments are charged per size for every matching
									// MT code row.
									if(vStatus=="MT")
									{
										if(vSize=="20")
										{
											if(dTransDisc>0)
												dAmount=tr20*vRate*((100-dTransDisc)/100);
											else
												dAmount=tr20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tr20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										}
										else if(vSize=="40")
										{
											if(dTransDisc>0)
												dAmount=tr40*vRate*((100-dTransDisc)/100);
											else
												dAmount=tr40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tr40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										}
										else if(vSize=="45")
										{
											if(dTransDisc>0)
												dAmount=tr45*vRate*((100-dTransDisc)/100);
											else
												dAmount=tr45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tr45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										}
									}
									// For each size only the first FCL export code row is charged,
									// thanks to the ExpFCL flags.
									if(vStatus=="FCL")
									{
										if(vSize=="20" && !ExpFCL20)
										{
											if(dTransDisc>0)
												dAmount=tf20*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL20=true;
										}
										else if(vSize=="40" && !ExpFCL40)
										{
											if(dTransDisc>0)
												dAmount=tf40*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL40=true;
										}
										else if(vSize=="45" && !ExpFCL45)
										{
											if(dTransDisc>0)
												dAmount=tf45*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL45=true;
										}
									}
									// LCL codes charge the same FCL counts and share the ExpFCL
									// flags, so per size only the first FCL or LCL export code row
									// produces an item.
									if(vStatus=="LCL")
									{
										if(vSize=="20" && !ExpFCL20)
										{
											if(dTransDisc>0)
												dAmount=tf20*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL20=true;
										}
										else if(vSize=="40" && !ExpFCL40)
										{
											if(dTransDisc>0)
												dAmount=tf40*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL40=true;
										}
										else if(vSize=="45" && !ExpFCL45)
										{
											if(dTransDisc>0)
												dAmount=tf45*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL45=true;
										}
									}
								}
							}
						}
						rowscode=sql.dsUser.Tables["WICTRANSHIPIMP"].Select();
						rowsTrans=TerminalSql.ds.Tables["RefTransCode"].Select("Shipment='I' and THCType='BRINENO'");
						if(rowsTrans.Length > 0)
						{
							double tr20=rowscode[0]["mt20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt20"]);
							double tr40=rowscode[0]["mt40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt40"]);
							double tr45=rowscode[0]["mt45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt45"]);
							double tf20=rowscode[0]["fcl20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl20"]);
							double tf40=rowscode[0]["fcl40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl40"]);
							double tf45=rowscode[0]["fcl45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl45"]);
							double tT=tr20+tr40+tr45+tf20+tf40+tf45;
							if(tT>0)
							{
								foreach(DataRow rowtrans in rowsTrans)
								{
									vStatus=rowtrans["Status"].ToString();
									vSize=rowtrans["Size"].ToString();
									vCode=rowtrans["Code"].ToString();
									vTariff=rowtrans["Tariff"].ToString();
									vDescr=rowtrans["Description"].ToString();
									vRate=Convert.ToDouble(rowtrans["Rate"]);
									if(vStatus=="MT")
									{
										if(vSize=="20")
										{
											if(dTransDisc>0)
												dAmount=tr20*vRate*((100-dTransDisc)/100);
											else
												dAmount=tr20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tr20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										}
										else if(vSize=="40")
										{
											if(dTransDisc>0)
												dAmount=tr40*vRate*((100-dTransDisc)/100);
											else
												dAmount=tr40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tr40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										}
										else if(vSize=="45")
										{
											if(dTransDisc>0)
												dAmount=tr45*vRate*((100-dTransDisc)/100);
											else
												dAmount=tr45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tr45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										}
									}
									// ImpFCL flags keep one FCL or LCL import item per size,
									// shared between FCL and LCL codes.
									if(vStatus=="FCL")
									{
										if(vSize=="20" && !ImpFCL20)
										{
											if(dTransDisc>0)
												dAmount=tf20*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ImpFCL20=true;
										}
										else if(vSize=="40"  && !ImpFCL40)
										{
											if(dTransDisc>0)
												dAmount=tf40*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ImpFCL40=true;
										}
										else if(vSize=="45" && !ImpFCL45)
										{
											if(dTransDisc>0)
												dAmount=tf45*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ImpFCL45=true;
										}
									}
									if(vStatus=="LCL")
									{
										if(vSize=="20" && !ImpFCL20)
										{
											if(dTransDisc>0)
												dAmount=tf20*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ImpFCL20=true;
										}
										else if(vSize=="40"  && !ImpFCL40)
										{
											if(dTransDisc>0)
												dAmount=tf40*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ImpFCL40=true;
										}
										else if(vSize=="45" && !ImpFCL45)
										{
											if(dTransDisc>0)
												dAmount=tf45*vRate*((100-dTransDisc)/100);
											else
												dAmount=tf45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ImpFCL45=true;
										}
									}
								}
							}
						}
						// The vessel-side transhipment counts are priced only when the vessel
						// export table exists, using Vessel-type codes and the BExpFCL flags,
						// which the vessel tariff loop later reads too.
						if(sql.dsUser.Tables.Contains("WICTRANSHIPEXPVESSEL"))
						{
							//BERTH TRANS EXP
							rowscode=sql.dsUser.Tables["WICTRANSHIPEXPVESSEL"].Select();
							rowsTrans=TerminalSql.ds.Tables["RefTransCode"].Select("Shipment='E' and THCType='Vessel'");
							if(rowsTrans.Length > 0)
							{
								double tr20=rowscode[0]["mt20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt20"]);
								double tr40=rowscode[0]["mt40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt40"]);
								double tr45=rowscode[0]["mt45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt45"]);
								double tf20=rowscode[0]["fcl20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl20"]);
								double tf40=rowscode[0]["fcl40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl40"]);
								double tf45=rowscode[0]["fcl45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl45"]);
								double tT=tr20+tr40+tr45+tf20+tf40+tf45;
								if(tT>0)
								{
									foreach(DataRow rowtrans in rowsTrans)
									{
										vStatus=rowtrans["Status"].ToString();
										vSize=rowtrans["Size"].ToString();
										vCode=rowtrans["Code"].ToString();
										vTariff=rowtrans["Tariff"].ToString();
										vDescr=rowtrans["Description"].ToString();
										vRate=Convert.ToDouble(rowtrans["Rate"]);
										if(vStatus=="MT")
										{
											if(vSize=="20")
											{
												if(dTransDisc>0)
													dAmount=tr20*vRate*((100-dTransDisc)/100);
												else
													dAmount=tr20*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tr20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											}
											else if(vSize=="40")
											{
												if(dTransDisc>0)
													dAmount=tr40*vRate*((100-dTransDisc)/100);
												else
													dAmount=tr40*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tr40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											}
											else if(vSize=="45")
											{
												if(dTransDisc>0)
													dAmount=tr45*vRate*((100-dTransDisc)/100);
												else
													dAmount=tr45*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tr45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											}
										}
										if(vStatus=="FCL")
										{
											if(vSize=="20" && !BExpFCL20)
											{
												if(dTransDisc>0)
													dAmount=tf20*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf20*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BExpFCL20=true;
											}
											else if(vSize=="40" && !BExpFCL40)
											{
												if(dTransDisc>0)
													dAmount=tf40*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf40*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BExpFCL40=true;
											}
											else if(vSize=="45" && !BExpFCL45)
											{
												if(dTransDisc>0)
													dAmount=tf45*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf45*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BExpFCL45=true;
											}
										}
										if(vStatus=="LCL")
										{
											if(vSize=="20" && !BExpFCL20)
											{
												if(dTransDisc>0)
													dAmount=tf20*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf20*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BExpFCL20=true;
											}
											else if(vSize=="40" && !BExpFCL40)
											{
												if(dTransDisc>0)
													dAmount=tf40*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf40*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BExpFCL40=true;
											}
											else if(vSize=="45" && !BExpFCL45)
											{
												if(dTransDisc>0)
													dAmount=tf45*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf45*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BExpFCL45=true;
											}
										}
									}
								}
								// Set whenever Vessel export codes exist, even when all counts
								// were zero, so the vessel tariff loop drops transhipment counts
								// from its quantities.
								bTranshipExp=true;
							}
							//BERTH TRANS IMP
							rowscode=sql.dsUser.Tables["WICTRANSHIPIMPVESSEL"].Select();
							// Vessel import transhipment codes use the BImpFCL flags in the same
							// one-item-per-size way.
							rowsTrans=TerminalSql.ds.Tables["RefTransCode"].Select("Shipment='I' and THCType='Vessel'");
							if(rowsTrans.Length > 0)
							{
								double tr20=rowscode[0]["mt20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt20"]);
								double tr40=rowscode[0]["mt40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt40"]);
								double tr45=rowscode[0]["mt45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["mt45"]);
								double tf20=rowscode[0]["fcl20"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl20"]);
								double tf40=rowscode[0]["fcl40"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl40"]);
								double tf45=rowscode[0]["fcl45"].ToString()==""?0:Convert.ToDouble(rowscode[0]["fcl45"]);
								double tT=tr20+tr40+tr45+tf20+tf40+tf45;
								if(tT>0)
								{
									foreach(DataRow rowtrans in rowsTrans)
									{
										vStatus=rowtrans["Status"].ToString();
										vSize=rowtrans["Size"].ToString();
										vCode=rowtrans["Code"].ToString();
										vTariff=rowtrans["Tariff"].ToString();
										vDescr=rowtrans["Description"].ToString();
										vRate=Convert.ToDouble(rowtrans["Rate"]);
										if(vStatus=="MT")
										{
											if(vSize=="20")
											{
												if(dTransDisc>0)
													dAmount=tr20*vRate*((100-dTransDisc)/100);
												else
													dAmount=tr20*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tr20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											}
											else if(vSize=="40")
											{
												if(dTransDisc>0)
													dAmount=tr40*vRate*((100-dTransDisc)/100);
												else
													dAmount=tr40*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tr40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											}
											else if(vSize=="45")
											{
												if(dTransDisc>0)
													dAmount=tr45*vRate*((100-dTransDisc)/100);
												else
													dAmount=tr45*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tr45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											}
										}
										if(vStatus=="FCL")
										{
											if(vSize=="20" && !BImpFCL20)
											{
												if(dTransDisc>0)
													dAmount=tf20*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf20*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BImpFCL20=true;
											}
											else if(vSize=="40" && !BImpFCL40)
											{
												if(dTransDisc>0)
													dAmount=tf40*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf40*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BImpFCL40=true;
											}
											else if(vSize=="45" && !BImpFCL45)
											{
												if(dTransDisc>0)
													dAmount=tf45*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf45*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BImpFCL45=true;
											}
										}
										if(vStatus=="LCL")
										{
											if(vSize=="20" && !BImpFCL20)
											{
												if(dTransDisc>0)
													dAmount=tf20*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf20*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BImpFCL20=true;
											}
											else if(vSize=="40" && !BImpFCL40)
											{
												if(dTransDisc>0)
													dAmount=tf40*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf40*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BImpFCL40=true;
											}
											else if(vSize=="45" && !BImpFCL45)
											{
												if(dTransDisc>0)
													dAmount=tf45*vRate*((100-dTransDisc)/100);
												else
													dAmount=tf45*vRate;
												SaveItem(vCode,vDescr,vRate,dAmount,tf45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
												BImpFCL45=true;
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// Default pricing: each BRINENO tariff row is classified by its restow,
						// out-of-gauge, hatch, transhipment and DG columns and charged once with
						// no discount.
						if(TerminalSql.ds.Tables["RefTariffCodeByType"].Rows.Count>0)
						{
							// THCItem is opened here too, so this branch also starts from a
							// freshly loaded item table.
							TerminalSql.OpenTHCItem(" where i.VoucherNo='"+sVoucherNo+"'");
							foreach(DataRow rowcode in TerminalSql.ds.Tables["RefTariffCodeByType"].Rows)
							{
								vStatus=rowcode["Status"].ToString();
								vSize=rowcode["Size"].ToString();
								vCode=rowcode["Code"].ToString();
								vTariff=rowcode["Tariff_code"].ToString();
								vDescr=rowcode["Descr"].ToString();
								vRate=Convert.ToDouble(rowcode["Rate"]);
								// DBNull in Hatch or Transhipment means false.
								bHatch=rowcode["Hatch"]!=System.DBNull.Value?Convert.ToBoolean(rowcode["Hatch"]):false;
								bTranship=rowcode["Transhipment"]!=System.DBNull.Value?Convert.ToBoolean(rowcode["Transhipment"]):false;
								bBerth=false;
								bVessel=false;
								bYard=false;
								// Only the exact texts Berth, Vessel and Yard set a restow flag;
								// all three are reset for every row.
								if(rowcode["Restow"].ToString()=="Berth")
									bBerth=true;
								else if(rowcode["Restow"].ToString()=="Vessel")
									bVessel=true;
								else if(rowcode["Restow"].ToString()=="Yard")
									bYard=true;

								bOOGD=false;
								bOOGL=false;
								// Only the exact texts Discharge and Loading set an out-of-gauge
								// flag.
								if(rowcode["OOG"].ToString()=="Discharge")
									bOOGD=true;
								else if(rowcode["OOG"].ToString()=="Loading")
									bOOGL=true;

								bDG1=false;
								bDG2=false;
								bDG3=false;
								// Only DG classes "1", "2" and "3" are recognised; any other value
								// leaves all three flags false.
								if(rowcode["DGClass"].ToString()=="1")
									bDG1=true;
								else if(rowcode["DGClass"].ToString()=="2")
									bDG2=true;
								else if(rowcode["DGClass"].ToString()=="3")
									bDG3=true;


								// Checks run in a fixed order, restow then out-of-gauge then
								// hatch, transhipment, DG and status, and each saved size ends the
								// row with continue, so a row is charged once by the first rule
								// that fits its size.
								if(bBerth)
								{
									if(vSize=="20")
									{
										dAmount=rbM20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,rbM20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="40")
									{
										dAmount=rbM40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,rbM40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="45")
									{
										dAmount=rbM45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,rbM45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
								}
								if(bVessel)
								{
									if(vSize=="20")
									{
										dAmount=rvM20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,rvM20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="40")
									{
										dAmount=rvM40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,rvM40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="45")
									{
										dAmount=rvM45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,rvM45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
								}
								if(bYard)
								{
									if(vSize=="20")
									{
										dAmount=ryM20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,ryM20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="40")
									{
										dAmount=ryM40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,ryM40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="45")
									{
										dAmount=ryM45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,ryM45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
								}
								if(bOOGD)
								{
									if(vSize=="20")
									{
										dAmount=oogd20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,oogd20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="40")
									{
										dAmount=oogd40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,oogd40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="45")
									{
										dAmount=oogd45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,oogd45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
								}
								if(bOOGL)
								{
									if(vSize=="20")
									{
										dAmount=oogl20*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,oogl20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="40")
									{
										dAmount=oogl40*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,oogl40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
									else if(vSize=="45")
									{
										dAmount=oogl45*vRate;
										SaveItem(vCode,vDescr,vRate,dAmount,oogl45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
										continue;
									}
								}
								// A hatch row charges the hatch count and stops there; the
								// transhipment, DG and status rules below apply only to rows that
								// are not hatch rows.
								if(bHatch)
								{
									dAmount=Hatch*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,Hatch,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
								}
								else
								{
									// Transhipment rows charge empty plus laden transhipments,
									// e.g. tsM20=2 and tslM20=1 at rate 10 give quantity 3 and
									// amount 30.
									if(bTranship)
									{
										if(vSize=="20")
										{
											dAmount1=tsM20+tslM20;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="40")
										{
											dAmount1=tsM40+tslM40;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="45")
										{
											dAmount1=tsM45+tslM45;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
									}
									if(bDG1)
									{
										if(vSize=="20")
										{
											dAmount=dg1M20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg1M20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="40")
										{
											dAmount=dg1M40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg1M40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="45")
										{
											dAmount=dg1M45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg1M45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
									}
									if(bDG2)
									{
										if(vSize=="20")
										{
											dAmount=dg2M20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg2M20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="40")
										{
											dAmount=dg2M40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg2M40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="45")
										{
											dAmount=dg2M45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg2M45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
									}
									if(bDG3)
									{
										if(vSize=="20")
										{
											dAmount=dg3M20*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg3M20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="40")
										{
											dAmount=dg3M40*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg3M40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="45")
										{
											dAmount=dg3M45*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dg3M45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
									}
									// An empty status is handled here as MT, adding empty
									// transhipments to discharge and loading; with size 20, 40 or
									// 45 it ends the row, so the FCL and LCL blocks below see
									// empty status only for other sizes.
									if(vStatus=="MT" || vStatus=="")
									{
										if(vSize=="20")
										{
											dAmount1=dchM20+ldM20+tsM20;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="40")
										{
											dAmount1=dchM40+ldM40+tsM40;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
										else if(vSize=="45")
										{
											dAmount1=dchM45+ldM45+tsM45;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											continue;
										}
									}
									// FCL rows add the laden transhipment count only the first
									// time each size is charged, tracked by ExpFCL.
									if(vStatus=="FCL" || vStatus=="")
									{
										if(vSize=="20")
										{
											// e.g. dchF20=2, ldF20=1, tslM20=3: the first FCL or
											// LCL 20 row charges 6 and sets ExpFCL20, so a later
											// 20 row charges only its own discharge plus loading.
											if(ExpFCL20)
												dAmount1=dchF20+ldF20;
											else
												dAmount1=dchF20+ldF20+tslM20;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL20=true;
											continue;
										}
										else if(vSize=="40")
										{
											if(ExpFCL40)
												dAmount1=dchF40+ldF40;
											else
												dAmount1=dchF40+ldF40+tslM40;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL40=true;
											continue;
										}
										else if(vSize=="45")
										{
											if(ExpFCL45)
												dAmount1=dchF45+ldF45;
											else
												dAmount1=dchF45+ldF45+tslM45;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL45=true;
											continue;
										}
									}
									// LCL rows share the ExpFCL flags with FCL, so laden
									// transhipments are added to whichever of the two comes first
									// for a size; this block ends the loop body, so no continue is
									// needed.
									if(vStatus=="LCL" || vStatus=="")
									{
										if(vSize=="20")
										{
											if(ExpFCL20)
												dAmount1=dchL20+ldL20;
											else
												dAmount1=dchL20+ldL20+tslM20;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL20=true;
										}
										else if(vSize=="40")
										{
											if(ExpFCL40)
												dAmount1=dchL40+ldL40;
											else
												dAmount1=dchL40+ldL40+tslM40;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL40=true;
										}
										else if(vSize=="45")
										{
											if(ExpFCL45)
												dAmount1=dchL45+ldL45;
											else
												dAmount1=dchL45+ldL45+tslM45;
											dAmount=dAmount1*vRate;
											SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
											ExpFCL45=true;
										}
									}
								}
							}
						}
					}
					// Runs in both branches: vessel-type tariff rows price the Vsl_ counts with
					// the same rule order and no discount.
					if(TerminalSql.ds.Tables["RefTariffVessel"].Rows.Count>0)
					{
						foreach(DataRow rowcode in TerminalSql.ds.Tables["RefTariffVessel"].Rows)
						{
							vStatus=rowcode["Status"].ToString();
							vSize=rowcode["Size"].ToString();
							vCode=rowcode["Code"].ToString();
							vTariff=rowcode["Tariff_code"].ToString();
							vDescr=rowcode["Descr"].ToString();
							vRate=Convert.ToDouble(rowcode["Rate"]);
							bHatch=rowcode["Hatch"]!=System.DBNull.Value?Convert.ToBoolean(rowcode["Hatch"]):false;
							bTranship=rowcode["Transhipment"]!=System.DBNull.Value?Convert.ToBoolean(rowcode["Transhipment"]):false;
							bBerth=false;
							bVessel=false;
							bYard=false;
							if(rowcode["Restow"].ToString()=="Berth")
								bBerth=true;
							else if(rowcode["Restow"].ToString()=="Vessel")
								bVessel=true;
							else if(rowcode["Restow"].ToString()=="Yard")
								bYard=true;

							bOOGD=false;
							bOOGL=false;
							if(rowcode["OOG"].ToString()=="Discharge")
								bOOGD=true;
							else if(rowcode["OOG"].ToString()=="Loading")
								bOOGL=true;

							// Restow charges use the vessel restow counts and end the row once a
							// size matches.
							if(bBerth)
							{
								if(vSize=="20")
								{
									dAmount=vrbM20*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vrbM20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									dAmount=vrbM40*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vrbM40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									dAmount=vrbM45*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vrbM45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							if(bVessel)
							{
								if(vSize=="20")
								{
									dAmount=vrvM20*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vrvM20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									dAmount=vrvM40*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vrvM40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									dAmount=vrvM45*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vrvM45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							if(bYard)
							{
								if(vSize=="20")
								{
									dAmount=vryM20*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vryM20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									dAmount=vryM40*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vryM40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									dAmount=vryM45*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,vryM45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							if(bOOGD)
							{
								if(vSize=="20")
								{
									dAmount=voogd20*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,voogd20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									dAmount=voogd40*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,voogd40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									dAmount=voogd45*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,voogd45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							if(bOOGL)
							{
								if(vSize=="20")
								{
									dAmount=voogl20*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,voogl20,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									dAmount=voogl40*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,voogl40,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									dAmount=voogl45*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,voogl45,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							// Vessel transhipment rows charge empty plus laden vessel
							// transhipments per size.
							if(bTranship)
							{
								if(vSize=="20")
								{
									dAmount1=vtsM20+vtslM20;
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									dAmount1=vtsM40+vtslM40;
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									dAmount1=vtsM45+vtslM45;
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							// With bTranshipExp set, the transhipment count is left out, e.g.
							// vdchM20=4, vldM20=2, vtsM20=1 give 6; without it 7.
							if(vStatus=="MT" || vStatus=="")
							{
								if(vSize=="20")
								{
									if(bTranshipExp)
										dAmount1=vdchM20+vldM20;
									else
										dAmount1=vdchM20+vldM20+vtsM20;
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="40")
								{
									if(bTranshipExp)
										dAmount1=vdchM40+vldM40;
									else
										dAmount1=vdchM40+vldM40+vtsM40;
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
								else if(vSize=="45")
								{
									if(bTranshipExp)
										dAmount1=vdchM45+vldM45;
									else
										dAmount1=vdchM45+vldM45+vtsM45;
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									continue;
								}
							}
							// FCL quantity adds laden vessel transhipments only when bTranshipExp
							// is false and the size was not yet charged, tracked by BExpFCL, which
							// the vessel export transhipment section may already have set.
							if(vStatus=="FCL" || vStatus=="")
							{
								if(vSize=="20")
								{
									if(bTranshipExp)
										dAmount1=vdchF20+vldF20;
									else
									{
										if(BExpFCL20)
											dAmount1=vdchF20+vldF20;
										else
											dAmount1=vdchF20+vldF20+vtslM20;
									}
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									BExpFCL20=true;
									continue;
								}
								else if(vSize=="40")
								{
									if(bTranshipExp)
										dAmount1=vdchF40+vldF40;
									else
									{
										if(BExpFCL40)
											dAmount1=vdchF40+vldF40;
										else
											dAmount1=vdchF40+vldF40+vtslM40;
									}
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									BExpFCL40=true;
									continue;
								}
								else if(vSize=="45")
								{
									if(bTranshipExp)
										dAmount1=vdchF45+vldF45;
									else
									{
										if(BExpFCL45)
											dAmount1=vdchF45+vldF45;
										else
											dAmount1=vdchF45+vldF45+vtslM45;
									}
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									BExpFCL45=true;
									continue;
								}
							}
							// LCL rows share the BExpFCL flags with FCL in the same way.
							if(vStatus=="LCL" || vStatus=="")
							{
								if(vSize=="20")
								{
									if(bTranshipExp)
										dAmount1=vdchL20+vldL20;
									else
									{
										if(BExpFCL20)
											dAmount1=vdchL20+vldL20;
										else
											dAmount1=vdchL20+vldL20+vtslM20;
									}
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									BExpFCL20=true;
								}
								else if(vSize=="40")
								{
									if(bTranshipExp)
										dAmount1=vdchL40+vldL40;
									else
									{
										if(BExpFCL40)
											dAmount1=vdchL40+vldL40;
										else
											dAmount1=vdchL40+vldL40+vtslM40;
									}
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									BExpFCL40=true;
								}
								else if(vSize=="45")
								{
									if(bTranshipExp)
										dAmount1=vdchL45+vldL45;
									else
									{
										if(BExpFCL45)
											dAmount1=vdchL45+vldL45;
										else
											dAmount1=vdchL45+vldL45+vtslM45;
									}
									dAmount=dAmount1*vRate;
									SaveItem(vCode,vDescr,vRate,dAmount,dAmount1,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
									BExpFCL45=true;
								}
							}
						}
						// Charges the vessel hatch rate only when Hatch is still non-zero, i.e. it
						// was not already charged in the customer tariff branch.
						if(Hatch!=0)
						{
							DataRow[] rowsHatch=TerminalSql.ds.Tables["RefTariffVessel"].Select("Hatch=1");
							if(rowsHatch.Length>0)
							{
								vRate=Convert.ToDouble(rowsHatch[0]["rate"]);
								vCode=rowsHatch[0]["Code"].ToString();
								vDescr=rowsHatch[0]["Descr"].ToString();
								vTariff=rowsHatch[0]["Tariff_code"].ToString();
								dAmount=Hatch*vRate;
								SaveItem(vCode,vDescr,vRate,dAmount,Hatch,vTariff,workrow[0]["VoucherNo"].ToString(),ivou);
								Hatch=0;
							}
						}
					}

					// Fetches the real voucher number by ref; on failure the whole handler
					// returns, so later selected rows are not processed, the list is not refreshed
					// and this voucher's items stay in THCItem under the temporary key.
					if(!refsql.GetServRunno(ref sVoucherNo))
					{
						MessageBox.Show(refsql.GetErrorMsg);
						return;
					}

					// Opens THCHdrSave filtered by the new number so a new header row can be
					// appended with the table's layout.
					TerminalSql.OpenTHCHdrSave(" where th.VoucherNo='"+sVoucherNo+"'");
					DataRow rowsav=TerminalSql.ds.Tables["THCHdrSave"].NewRow();
					rowsav["VoucherNo"]=sVoucherNo.Trim();
					rowsav["SCN"]=SQLSCN.Trim();
					rowsav["RefNo"]=workrow[0]["VoucherNo"].ToString().Trim();
					rowsav["AccountNo"]=Acc.Trim();
					rowsav["AccountCode"]=sUserCode.Trim();
					// The header is marked vouchered and THC-generated at the current time by the
					// current user, which is what makes Generate refuse this row next time.
					rowsav["Vouchered"]=true;
					rowsav["VoucheredOn"]=DateTime.Now;
					rowsav["VoucheredBy"]=userid;
					rowsav["THC"]=true;
					double Amt=0;
					// Finds every item saved under this voucher's temporary key, e.g. "2" for the
					// second selected row.
					DataRow[] rowstr=TerminalSql.ds.Tables["THCItem"].Select("VoucherNo='"+ivou.ToString()+"'");
					if(rowstr.Length>0)
					{
						foreach(DataRow tdr in rowstr)
						{
							// Totals the item amounts for the header and re-keys each item to the
							// real number, e.g. items of 60 and 135 give a total of 195.
							Amt+=Convert.ToDouble(tdr["Amount"]);
							tdr["VoucherNo"]=sVoucherNo.Trim();
						}
					}
					rowsav["TtlAmount"]=Amt;
					TerminalSql.ds.Tables["THCHdrSave"].Rows.Add(rowsav);
					// The header is saved before the items, and items are saved only when the
					// header succeeds; either way the loop moves on to the next selected row.
					if(!TerminalSql.UpdateDB("THCHdrSave"))
						MessageBox.Show(TerminalSql.GetErrorMsg);
					else
					{
						if(!TerminalSql.UpdateDB("THCItem"))
							MessageBox.Show(TerminalSql.GetErrorMsg);
						else
						{
							MessageBox.Show("Voucher No "+sVoucherNo+" Successfully Generated");
						}
					}
					// The next selected row gets its own temporary key, so its items do not merge
					// with this voucher's.
					ivou+=1;
				}
				
			}
			else
				MessageBox.Show("No Record selected","No Record",MessageBoxButtons.OK,MessageBoxIcon.Information);
			// Reloads the list with the current search options so new vouchers show as generated.
			btnFilter_Click(this,new EventArgs());
		}

		/// <summary>
		/// Adds or updates one charge line in THCItem for the given temporary voucher key; Total is
		/// the charged quantity and Amount the priced value.
		/// </summary>
		private void SaveItem(string Code, string Desc, double Rate, double Amount, double Total, string Tariff,string srefno,int irunno)
		{
			// Zero or negative quantities produce no line, so tariff rows with no matching work
			// are left out.
			if(Total>0)
			{
				// One line per charge code and voucher: a second call with the same tariff code
				// overwrites the first line's quantity, rate and amount instead of adding a new
				// one.
				DataRow[] rowsd=TerminalSql.ds.Tables["THCItem"].Select("ChrgCode='"+Tariff.Trim()+"' and VoucherNo='"+irunno.ToString()+"'");
				DataRow rowitem=null;
				if(rowsd.Length> 0)
					rowitem=rowsd[0];
				else
					rowitem=TerminalSql.ds.Tables["THCItem"].NewRow();
				// Only Unit1 carries the quantity; Unit2 and Unit3 are always 0 here.
				rowitem["VoucherNo"]=irunno.ToString();
				rowitem["ChrgCode"]=Tariff.Trim();
				rowitem["ChrgDesc"]=Desc.Trim();
				rowitem["DocRefNo"]=srefno.Trim();
				rowitem["Unit1"]=Total;
				rowitem["Unit2"]=0;
				rowitem["Unit3"]=0;
				rowitem["TariffRate"]=Rate;
				rowitem["Amount"]=Amount;
				rowitem["Status"]="THCItem";

				// New rows are added to the table only now, after all fields are set; an existing
				// row was edited in place.
				if(rowsd.Length==0)
					TerminalSql.ds.Tables["THCItem"].Rows.Add(rowitem);
			}
		}

		/// <summary>
		/// The status radio handlers set button states without reading Checked, so each runs both
		/// when its button becomes checked and when it is cleared.
		/// </summary>
		private void rbGenerated_CheckedChanged(object sender, System.EventArgs e)
		{
			// Generated vouchers cannot be generated again but can be printed.
			btnGenerate.Enabled=false;
			btnPrint.Enabled=true;
		}

		private void rbPrinted_CheckedChanged(object sender, System.EventArgs e)
		{
			// Printed vouchers allow neither Generate nor Print; Preview stays available.
			btnGenerate.Enabled=false;
			btnPrint.Enabled=false;
		}

		private void rbUnPrinted_CheckedChanged(object sender, System.EventArgs e)
		{
			// Un-printed vouchers can be printed but not generated.
			btnGenerate.Enabled=false;
			btnPrint.Enabled=true;
		}

		private void rbPending_CheckedChanged(object sender, System.EventArgs e)
		{
			// Pending rows allow both Generate and Print.
			btnGenerate.Enabled=true;
			btnPrint.Enabled=true;
		}

		/// <summary>
		/// Loads export and import transhipment counts, berth and vessel side, for one SCN into
		/// sql.dsUser; each failure is reported and the next table is still tried.
		/// </summary>
		private void GetTranshipment(string sqlSCN)
		{
			// Export counts are limited to loaded containers and import counts to unloaded ones.
			string sExport=" AND loaded='1' ";
			string sImport=" AND unloaded='1' ";
			// Uses TerminalSql's connection so the lookups share the form's database session
			// settings.
			sql.SetConnection=TerminalSql.GetConnection;
			if(!sql.OpenWicTranshipExpNoSplit(sqlSCN,sExport))
				MessageBox.Show(sql.GetErrorMsg,"Transhipment Export");
			else
			{
				// An empty result gets one row of zeros, so callers reading row 0 see zero counts
				// instead of no row.
				if(sql.dsUser.Tables["WICTRANSHIPEXP"].Rows.Count==0)
				{
					DataRow row=sql.dsUser.Tables["WICTRANSHIPEXP"].NewRow();
					row["scn"]=sqlSCN;
					row["mt20"]=0;
					row["mt40"]=0;
					row["mt45"]=0;
					row["fcl20"]=0;
					row["fcl40"]=0;
					row["fcl45"]=0;
					sql.dsUser.Tables["WICTRANSHIPEXP"].Rows.Add(row);
				}
			}
			// Import counts, padded with zeros the same way.
			if(!sql.OpenWicTranshipImpNoSplit(sqlSCN,sImport))
				MessageBox.Show(sql.GetErrorMsg,"Transhipment Import");
			else
			{
				if(sql.dsUser.Tables["WICTRANSHIPIMP"].Rows.Count==0)
				{
					DataRow row=sql.dsUser.Tables["WICTRANSHIPIMP"].NewRow();
					row["scn"]=sqlSCN;
					row["mt20"]=0;
					row["mt40"]=0;
					row["mt45"]=0;
					row["fcl20"]=0;
					row["fcl40"]=0;
					row["fcl45"]=0;
					sql.dsUser.Tables["WICTRANSHIPIMP"].Rows.Add(row);
				}
			}
			// Vessel-side export counts, padded the same way.
			if(!sql.OpenWicTranshipExpVesselNoSplit(sqlSCN,sExport))
				MessageBox.Show("4"+sql.GetErrorMsg);
			else
			{
				if(sql.dsUser.Tables["WICTRANSHIPEXPVESSEL"].Rows.Count==0)
				{
					DataRow row=sql.dsUser.Tables["WICTRANSHIPEXPVESSEL"].NewRow();
					row["scn"]=sqlSCN;
					row["mt20"]=0;
					row["mt40"]=0;
					row["mt45"]=0;
					row["fcl20"]=0;
					row["fcl40"]=0;
					row["fcl45"]=0;
					sql.dsUser.Tables["WICTRANSHIPEXPVESSEL"].Rows.Add(row);
				}
			}
			// Vessel-side import counts, padded the same way.
			if(!sql.OpenWicTranshipImpVesselNoSplit(sqlSCN,sImport))
				MessageBox.Show("3"+sql.GetErrorMsg);
			else
			{
				if(sql.dsUser.Tables["WICTRANSHIPIMPVESSEL"].Rows.Count==0)
				{
					DataRow row=sql.dsUser.Tables["WICTRANSHIPIMPVESSEL"].NewRow();
					row["scn"]=sqlSCN;
					row["mt20"]=0;
					row["mt40"]=0;
					row["mt45"]=0;
					row["fcl20"]=0;
					row["fcl40"]=0;
					row["fcl45"]=0;
					sql.dsUser.Tables["WICTRANSHIPIMPVESSEL"].Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// Loads vessel discharge, loading and restow counts for one SCN into sql.dsUser and
		/// returns false at the first failed open, after showing its message.
		/// </summary>
		private bool OpenVesselCraneValue(string sqlSCN)
		{
			string sExport=" AND loaded='1' ";
			string sImport=" AND unloaded='1' ";
			sql.SetConnection=TerminalSql.GetConnection;
			// Discharge uses the unloaded filter and loading uses the loaded filter.
			if(!sql.OpenWicDischargeVesselNoSplit(sqlSCN,sImport))
			{
				MessageBox.Show("1"+sql.GetErrorMsg);
				return false;
			}
			// After a successful open, one of the vessel tables is given an all-zero row when
			// empty, so readers of row 0 get numbers.
			if(sql.dsUser.Tables["WICLOADINGVESSEL"].Rows.Count==0)
			{
				DataRow row=sql.dsUser.Tables["WICLOADINGVESSEL"].NewRow();
				row["scn"]=sqlSCN;
				row["mt20"]=0;
				row["mt40"]=0;
				row["mt45"]=0;
				row["fcl20"]=0;
				row["fcl40"]=0;
				row["fcl45"]=0;
				row["lcl20"]=0;
				row["lcl40"]=0;
				row["lcl45"]=0;
				sql.dsUser.Tables["WICLOADINGVESSEL"].Rows.Add(row);
			}
			if(!sql.OpenWicLoadingVesselNoSplit(sqlSCN,sExport))
			{
				MessageBox.Show("2"+sql.GetErrorMsg);
				return false;
			}
			if(sql.dsUser.Tables["WICDISCHVESSEL"].Rows.Count==0)
			{
				DataRow row=sql.dsUser.Tables["WICDISCHVESSEL"].NewRow();
				row["scn"]=sqlSCN;
				row["mt20"]=0;
				row["mt40"]=0;
				row["mt45"]=0;
				row["fcl20"]=0;
				row["fcl40"]=0;
				row["fcl45"]=0;
				row["lcl20"]=0;
				row["lcl40"]=0;
				row["lcl45"]=0;
				sql.dsUser.Tables["WICDISCHVESSEL"].Rows.Add(row);
			}
			// Restow counts are opened without an extra filter; an empty result is padded with
			// zeros for all nine size columns.
			if(!sql.OpenWicRestowVessel(sqlSCN,""))
			{
				MessageBox.Show("5"+sql.GetErrorMsg);
				return false;
			}
			if(sql.dsUser.Tables["WICRESTOREVESSEL"].Rows.Count==0)
			{
				DataRow row=sql.dsUser.Tables["WICRESTOREVESSEL"].NewRow();
				row["scn"]=sqlSCN;
				row["k20"]=0;
				row["k40"]=0;
				row["k45"]=0;
				row["d20"]=0;
				row["d40"]=0;
				row["d45"]=0;
				row["y20"]=0;
				row["y40"]=0;
				row["y45"]=0;
				sql.dsUser.Tables["WICRESTOREVESSEL"].Rows.Add(row);
			}
			// True only when all three opens succeeded.
			return true;
		}
		#endregion
	}
}
