/*
 * Builds a Windows Forms screen for customer charge data across five tabs: customer tariff,
 * transhipment, discount, free storage and urgent stuffing. A search strip at the top holds
 * customer and charges code boxes with Filter, Refresh, Print and Exit buttons. Each of the first
 * four tabs pairs an Infragistics grid with an entry group box and a column of New, Edit, Delete,
 * Save and Reset buttons. The last tab uses a DevExpress grid and editors and adds a Cancel
 * button. InitializeComponent creates and places the controls and wires grid, button and text
 * events to handler methods of this class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Win32;

using ra;

using ContainerCY = SolvoRio.SyriTia.ContainerCY;

namespace SolvoRio.SyriTia
{
	public partial class frmCustTariffRate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Placed at y 604, below the 600-pixel client height, and set Visible false; it holds
		/// textBox1 through textBox6, labels 36 to 51, button2, comboBox1, ultraNumericEditor1 and
		/// both dateTimePickers, none of which has an event wired.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.GroupBox groupbox3;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.TextBox ChCode;
		private System.Windows.Forms.TextBox cCode;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label45;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabTariffInfo;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Its CheckedChanged event goes to cbDGClass_CheckedChanged, which pairs it with
		/// cmbDGClass, whose fixed list is 1, 2 and 3.
		/// </summary>
		private System.Windows.Forms.CheckBox cbDGClass;
		private System.Windows.Forms.ComboBox cmbDGClass;
		private System.Windows.Forms.TextBox txtChargesCode;
		private System.Windows.Forms.TextBox txtCustName;
		private System.Windows.Forms.Button btnLookCust;
		/// <summary>
		/// A DropDownList with no items added in InitializeComponent, so it offers nothing to pick
		/// until items are filled in at run time.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbStatus;
		/// <summary>
		/// DropDownList style limits the choice to the fixed items 20, 40 and 45; typed text is not
		/// accepted.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbSize;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// NumericType is Double, as on umeTransRate and umeTariffRF, so fractional rates can be
		/// entered.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor umeRate;
		private System.Windows.Forms.DateTimePicker dUpdateDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker mAddDate;
		private System.Windows.Forms.TextBox txtTariffCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// MaxLength 10, matching cCode in the search strip; both TextChanged and Leave are wired,
		/// and the T, D and F customer code boxes on the other tabs follow the same pattern.
		/// </summary>
		private System.Windows.Forms.TextBox txtCustCode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Its InitializeLayout, MouseDown and AfterSelectChange events are wired; ugT, ugD and ugF
		/// on the other tabs get the same three events with their own handlers.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGrid ug;
		private System.Windows.Forms.TabPage tabTranship;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugT;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btnResetT;
		private System.Windows.Forms.Button btnEditT;
		private System.Windows.Forms.Button btnDelT;
		private System.Windows.Forms.Button btnNewT;
		private System.Windows.Forms.Button btnSaveT;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.ComboBox cmbShipment;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.ComboBox cmbCraneFor;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtCustNameT;
		private System.Windows.Forms.Button btnLookCustT;
		private System.Windows.Forms.TextBox txtCustCodeT;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txtTransItem;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.ComboBox cmbTransStatus;
		private System.Windows.Forms.ComboBox cmbTransSize;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor umeTransRate;
		private System.Windows.Forms.TextBox txtTransCode;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtTransDesc;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TabPage tabDiscEntries;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugD;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtCustNameD;
		private System.Windows.Forms.Button btnLookCustD;
		private System.Windows.Forms.TextBox txtCustCodeD;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button lookUpDisCode;
		/// <summary>
		/// A plain TextBox with MaxLength 15 rather than a numeric editor, so the discount arrives
		/// as text.
		/// </summary>
		private System.Windows.Forms.TextBox txtDDiscount;
		private System.Windows.Forms.TextBox txtDDesc;
		private System.Windows.Forms.TextBox txtDiscCode;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button btnResetDD;
		private System.Windows.Forms.Button btnEditDD;
		private System.Windows.Forms.Button btnDelDD;
		private System.Windows.Forms.Button btnNewDD;
		private System.Windows.Forms.Button btnSaveDD;
		private System.Windows.Forms.TabPage tabFreeSto;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugF;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button btnResetF;
		private System.Windows.Forms.Button btnEditF;
		private System.Windows.Forms.Button btnDelF;
		private System.Windows.Forms.Button btnNewF;
		private System.Windows.Forms.Button btnSaveF;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.CheckBox cbStartCalc;
		private System.Windows.Forms.TextBox txtCustNameF;
		private System.Windows.Forms.Button btnLookCustF;
		private System.Windows.Forms.TextBox txtCustCodeF;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label29;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor umeTariffRF;
		private System.Windows.Forms.TextBox txtTariffCF;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtFreeItemNo;
		private System.Windows.Forms.Label label28;
		/// <summary>
		/// Unlike the three rate editors, no NumericType is set here.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor umePeriodF;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox cmbFreeShipment;
		private System.Windows.Forms.ComboBox cmbFreeStatus;
		private System.Windows.Forms.ComboBox cmbFreeSize;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtFreeDesc;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBoxU;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label52;
		/// <summary>
		/// Its items are STUFFING and UNSTUFFING.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit cmbType;
		private DevExpress.XtraEditors.TextEdit txtRate;
		private DevExpress.XtraEditors.TextEdit txtDescription;
		private DevExpress.XtraEditors.TextEdit txtChargCodeU;
		private DevExpress.XtraEditors.ComboBoxEdit cmbSizeU;
		private DevExpress.XtraEditors.DateEdit dtpCreated;
		private DevExpress.XtraEditors.LookUpEdit lueCustNameU;
		private DevExpress.XtraEditors.DateEdit dtpUdate;
		private DevExpress.XtraGrid.GridControl gcU;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Each GridColumn shows the data column whose name equals its FieldName, so renaming a
		/// source column needs the matching FieldName changed too.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn Code;
		private DevExpress.XtraGrid.Columns.GridColumn Description;
		private DevExpress.XtraGrid.Columns.GridColumn Customer;
		private DevExpress.XtraGrid.Columns.GridColumn Size;
		private DevExpress.XtraGrid.Columns.GridColumn Tariff;
		private DevExpress.XtraGrid.Columns.GridColumn Type;
		private DevExpress.XtraGrid.Columns.GridColumn Rate;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button btnResetU;
		private System.Windows.Forms.Button btnEditU;
		private System.Windows.Forms.Button btnDeleteU;
		private System.Windows.Forms.Button btnNewU;
		private System.Windows.Forms.Button btnSaveU;
		private System.Windows.Forms.GroupBox groupBox11;
		private DevExpress.XtraEditors.TextEdit lueTarifCode;
		/// <summary>
		/// Sits in groupBox11 next to the customer lookup and starts with empty text.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl lblCustCode;
		private System.Windows.Forms.Button btnClear;	
		private DevExpress.XtraGrid.Columns.GridColumn CreatedDate;
		private DevExpress.XtraGrid.Columns.GridColumn UpdateDate;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		ra.StandardUI.frmImage	fImage = new ra.StandardUI.frmImage();
		public SolvoRio.SyriTia.ContainerCY.LocationSql	sql	= new SolvoRio.SyriTia.ContainerCY.LocationSql();
		/// <summary>
		/// Created with the form and empty until something fills it.
		/// </summary>
		public DataSet	ds = new DataSet();
		/// <summary>
		/// Null until a row is assigned to it.
		/// </summary>
		public DataRow	newRow = null;
		
		public SolvoRio.SyriTia.Sql.RefTableSql refsql = new SolvoRio.SyriTia.Sql.RefTableSql();
		/// <summary>
		/// These four data sets are internal, so other classes in the same assembly can read or
		/// fill them directly.
		/// </summary>
		internal System.Data.DataSet dsStatus = new System.Data.DataSet();
		internal System.Data.DataSet dsCustCode = new System.Data.DataSet();
		internal System.Data.DataSet dsCustDisc = new System.Data.DataSet();
		internal System.Data.DataSet dsRefDisc = new System.Data.DataSet();
		private int y = 1;	
		private SolvoRio.SyriTia.Report.reportUtil	rptObj	= new SolvoRio.SyriTia.Report.reportUtil();		
		/// <summary>
		/// Starts false; the write-only EditOnly property is the public way to set it.
		/// </summary>
		internal bool	_editonly = false;
		
		/// <summary>
		/// Has only a setter, so code outside the assembly can set the flag but cannot read it
		/// back.
		/// </summary>
		public bool EditOnly
		{
			set 
			{
				_editonly = value;
			}
		}
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmCustTariffRate()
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
			// Owned components are released only on an explicit Dispose call, not when the
			// finalizer runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the base Form releases its own handle and controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Suspends layout and calls BeginInit on the Infragistics editors and grids before setting
		/// properties, then resumes layout and calls EndInit in matching order. This keeps them
		/// from recomputing after every property. Note the wiring quirks: btnReset goes to
		/// btnReset_Click_1, btnClear shows Cancel but calls button1_Click, and lueCustNameU raises
		/// lueCustCodeU handlers. gridView1 handles FocusedRowChanged, DoubleClick, Click and
		/// GotFocus, and tabControl1 handles Leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.cCode = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.ChCode = new System.Windows.Forms.TextBox();
			this.btnFilter = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabTariffInfo = new System.Windows.Forms.TabPage();
			this.ug = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCustCode = new System.Windows.Forms.TextBox();
			this.btnLookCust = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.txtCustName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtChargesCode = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtTariffCode = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cmbSize = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.umeRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label15 = new System.Windows.Forms.Label();
			this.cmbStatus = new System.Windows.Forms.ComboBox();
			this.cbDGClass = new System.Windows.Forms.CheckBox();
			this.cmbDGClass = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.mAddDate = new System.Windows.Forms.DateTimePicker();
			this.dUpdateDate = new System.Windows.Forms.DateTimePicker();
			this.groupbox3 = new System.Windows.Forms.GroupBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.tabTranship = new System.Windows.Forms.TabPage();
			this.ugT = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtCustCodeT = new System.Windows.Forms.TextBox();
			this.btnLookCustT = new System.Windows.Forms.Button();
			this.txtCustNameT = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtTransItem = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtTransDesc = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtTransCode = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.umeTransRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbTransSize = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cmbTransStatus = new System.Windows.Forms.ComboBox();
			this.label34 = new System.Windows.Forms.Label();
			this.cmbCraneFor = new System.Windows.Forms.ComboBox();
			this.label35 = new System.Windows.Forms.Label();
			this.cmbShipment = new System.Windows.Forms.ComboBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.btnNewT = new System.Windows.Forms.Button();
			this.btnEditT = new System.Windows.Forms.Button();
			this.btnDelT = new System.Windows.Forms.Button();
			this.btnSaveT = new System.Windows.Forms.Button();
			this.btnResetT = new System.Windows.Forms.Button();
			this.tabDiscEntries = new System.Windows.Forms.TabPage();
			this.ugD = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label32 = new System.Windows.Forms.Label();
			this.txtCustCodeD = new System.Windows.Forms.TextBox();
			this.btnLookCustD = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.txtCustNameD = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtDiscCode = new System.Windows.Forms.TextBox();
			this.lookUpDisCode = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.txtDDesc = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtDDiscount = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.btnNewDD = new System.Windows.Forms.Button();
			this.btnEditDD = new System.Windows.Forms.Button();
			this.btnDelDD = new System.Windows.Forms.Button();
			this.btnSaveDD = new System.Windows.Forms.Button();
			this.btnResetDD = new System.Windows.Forms.Button();
			this.tabFreeSto = new System.Windows.Forms.TabPage();
			this.ugF = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label33 = new System.Windows.Forms.Label();
			this.txtCustCodeF = new System.Windows.Forms.TextBox();
			this.btnLookCustF = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.txtCustNameF = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.txtFreeItemNo = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtFreeDesc = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.cmbFreeSize = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.cmbFreeStatus = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.cmbFreeShipment = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.umePeriodF = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label30 = new System.Windows.Forms.Label();
			this.txtTariffCF = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.umeTariffRF = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.cbStartCalc = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.btnNewF = new System.Windows.Forms.Button();
			this.btnEditF = new System.Windows.Forms.Button();
			this.btnDelF = new System.Windows.Forms.Button();
			this.btnSaveF = new System.Windows.Forms.Button();
			this.btnResetF = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.gcU = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.Customer = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Code = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Description = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Size = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Type = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Tariff = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Rate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CreatedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.UpdateDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupBoxU = new System.Windows.Forms.GroupBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.label37 = new System.Windows.Forms.Label();
			this.lueCustNameU = new DevExpress.XtraEditors.LookUpEdit();
			this.label38 = new System.Windows.Forms.Label();
			this.lblCustCode = new DevExpress.XtraEditors.LabelControl();
			this.lblCustCodeDummy = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.txtChargCodeU = new DevExpress.XtraEditors.TextEdit();
			this.label40 = new System.Windows.Forms.Label();
			this.lueTarifCode = new DevExpress.XtraEditors.TextEdit();
			this.label41 = new System.Windows.Forms.Label();
			this.txtDescription = new DevExpress.XtraEditors.TextEdit();
			this.label42 = new System.Windows.Forms.Label();
			this.cmbSizeU = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label43 = new System.Windows.Forms.Label();
			this.txtRate = new DevExpress.XtraEditors.TextEdit();
			this.label44 = new System.Windows.Forms.Label();
			this.cmbType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label52 = new System.Windows.Forms.Label();
			this.dtpCreated = new DevExpress.XtraEditors.DateEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.dtpUdate = new DevExpress.XtraEditors.DateEdit();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.btnNewU = new System.Windows.Forms.Button();
			this.btnEditU = new System.Windows.Forms.Button();
			this.btnDeleteU = new System.Windows.Forms.Button();
			this.btnSaveU = new System.Windows.Forms.Button();
			this.btnResetU = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.groupBox2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabTariffInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ug)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.umeRate)).BeginInit();
			this.groupbox3.SuspendLayout();
			this.tabTranship.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugT)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.umeTransRate)).BeginInit();
			this.groupBox8.SuspendLayout();
			this.tabDiscEntries.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugD)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabFreeSto.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugF)).BeginInit();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.umePeriodF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.umeTariffRF)).BeginInit();
			this.groupBox7.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxU.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel3);
			this.groupBox2.Location = new System.Drawing.Point(8, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(968, 60);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Searching the Information...";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnExit);
			this.panel3.Controls.Add(this.btnPrint);
			this.panel3.Controls.Add(this.btnRefresh);
			this.panel3.Controls.Add(this.btnFilter);
			this.panel3.Controls.Add(this.ChCode);
			this.panel3.Controls.Add(this.label11);
			this.panel3.Controls.Add(this.cCode);
			this.panel3.Controls.Add(this.label9);
			this.panel3.Location = new System.Drawing.Point(8, 18);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(952, 36);
			this.panel3.TabIndex = 0;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 10);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Customer Code";
			// 
			// cCode
			// 
			this.cCode.Location = new System.Drawing.Point(108, 7);
			this.cCode.MaxLength = 10;
			this.cCode.Name = "cCode";
			this.cCode.Size = new System.Drawing.Size(100, 20);
			this.cCode.TabIndex = 1;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(224, 10);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(96, 16);
			this.label11.TabIndex = 2;
			this.label11.Text = "Charges Code";
			// 
			// ChCode
			// 
			this.ChCode.Location = new System.Drawing.Point(324, 7);
			this.ChCode.MaxLength = 15;
			this.ChCode.Name = "ChCode";
			this.ChCode.Size = new System.Drawing.Size(100, 20);
			this.ChCode.TabIndex = 3;
			// 
			// btnFilter
			// 
			this.btnFilter.Location = new System.Drawing.Point(440, 4);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(72, 28);
			this.btnFilter.TabIndex = 4;
			this.btnFilter.Text = "Filter";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(520, 4);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(72, 28);
			this.btnRefresh.TabIndex = 5;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(600, 4);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(72, 28);
			this.btnPrint.TabIndex = 6;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(864, 4);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(80, 28);
			this.btnExit.TabIndex = 7;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabTariffInfo);
			this.tabControl1.Controls.Add(this.tabTranship);
			this.tabControl1.Controls.Add(this.tabDiscEntries);
			this.tabControl1.Controls.Add(this.tabFreeSto);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(8, 68);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(968, 524);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.Leave += new System.EventHandler(this.tabControl1_Leave);
			// 
			// tabTariffInfo
			// 
			this.tabTariffInfo.Controls.Add(this.groupbox3);
			this.tabTariffInfo.Controls.Add(this.groupBox1);
			this.tabTariffInfo.Controls.Add(this.ug);
			this.tabTariffInfo.Name = "tabTariffInfo";
			this.tabTariffInfo.Text = "Customer Tariff";
			// 
			// ug
			// 
			this.ug.Location = new System.Drawing.Point(8, 8);
			this.ug.Name = "ug";
			this.ug.Size = new System.Drawing.Size(944, 228);
			this.ug.TabIndex = 0;
			this.ug.Text = "Customer Tariff";
			this.ug.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ug_InitializeLayout);
			this.ug.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ug_MouseDown);
			this.ug.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ug_SelectChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dUpdateDate);
			this.groupBox1.Controls.Add(this.mAddDate);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cmbDGClass);
			this.groupBox1.Controls.Add(this.cbDGClass);
			this.groupBox1.Controls.Add(this.cmbStatus);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.umeRate);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.cmbSize);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txtDesc);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtTariffCode);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtChargesCode);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtCustName);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.btnLookCust);
			this.groupBox1.Controls.Add(this.txtCustCode);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(8, 244);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(840, 220);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Customer Tariff Entry";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Customer Code";
			// 
			// txtCustCode
			// 
			this.txtCustCode.Location = new System.Drawing.Point(116, 22);
			this.txtCustCode.MaxLength = 10;
			this.txtCustCode.Name = "txtCustCode";
			this.txtCustCode.Size = new System.Drawing.Size(100, 20);
			this.txtCustCode.TabIndex = 1;
			this.txtCustCode.TextChanged += new System.EventHandler(this.txtCustCode_TextChanged);
			this.txtCustCode.Leave += new System.EventHandler(this.txtCustCode_Leave);
			// 
			// btnLookCust
			// 
			this.btnLookCust.Location = new System.Drawing.Point(220, 21);
			this.btnLookCust.Name = "btnLookCust";
			this.btnLookCust.Size = new System.Drawing.Size(28, 22);
			this.btnLookCust.TabIndex = 2;
			this.btnLookCust.Text = "...";
			this.btnLookCust.Click += new System.EventHandler(this.btnLookCust_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(430, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 3;
			this.label7.Text = "Customer Name";
			// 
			// txtCustName
			// 
			this.txtCustName.Location = new System.Drawing.Point(530, 22);
			this.txtCustName.MaxLength = 100;
			this.txtCustName.Name = "txtCustName";
			this.txtCustName.Size = new System.Drawing.Size(280, 20);
			this.txtCustName.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Charges Code";
			// 
			// txtChargesCode
			// 
			this.txtChargesCode.Location = new System.Drawing.Point(116, 54);
			this.txtChargesCode.MaxLength = 15;
			this.txtChargesCode.Name = "txtChargesCode";
			this.txtChargesCode.Size = new System.Drawing.Size(130, 20);
			this.txtChargesCode.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(430, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "Tariff Code";
			// 
			// txtTariffCode
			// 
			this.txtTariffCode.Location = new System.Drawing.Point(530, 54);
			this.txtTariffCode.MaxLength = 15;
			this.txtTariffCode.Name = "txtTariffCode";
			this.txtTariffCode.Size = new System.Drawing.Size(130, 20);
			this.txtTariffCode.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Description";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(116, 86);
			this.txtDesc.MaxLength = 100;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(694, 20);
			this.txtDesc.TabIndex = 10;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(12, 120);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(100, 16);
			this.label14.TabIndex = 11;
			this.label14.Text = "Size";
			// 
			// cmbSize
			// 
			this.cmbSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSize.Items.AddRange(new object[] {
			"20",
			"40",
			"45"});
			this.cmbSize.Location = new System.Drawing.Point(116, 118);
			this.cmbSize.Name = "cmbSize";
			this.cmbSize.Size = new System.Drawing.Size(80, 21);
			this.cmbSize.TabIndex = 12;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(430, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 13;
			this.label8.Text = "Rate";
			// 
			// umeRate
			// 
			this.umeRate.Location = new System.Drawing.Point(530, 118);
			this.umeRate.Name = "umeRate";
			this.umeRate.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.umeRate.Size = new System.Drawing.Size(130, 21);
			this.umeRate.TabIndex = 14;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(12, 152);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(100, 16);
			this.label15.TabIndex = 15;
			this.label15.Text = "Status";
			// 
			// cmbStatus
			// 
			this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStatus.Location = new System.Drawing.Point(116, 150);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(80, 21);
			this.cmbStatus.TabIndex = 16;
			// 
			// cbDGClass
			// 
			this.cbDGClass.Location = new System.Drawing.Point(430, 150);
			this.cbDGClass.Name = "cbDGClass";
			this.cbDGClass.Size = new System.Drawing.Size(90, 20);
			this.cbDGClass.TabIndex = 17;
			this.cbDGClass.Text = "DG Class";
			this.cbDGClass.CheckedChanged += new System.EventHandler(this.cbDGClass_CheckedChanged);
			// 
			// cmbDGClass
			// 
			this.cmbDGClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDGClass.Items.AddRange(new object[] {
			"1",
			"2",
			"3"});
			this.cmbDGClass.Location = new System.Drawing.Point(530, 150);
			this.cmbDGClass.Name = "cmbDGClass";
			this.cmbDGClass.Size = new System.Drawing.Size(80, 21);
			this.cmbDGClass.TabIndex = 18;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 19;
			this.label4.Text = "Added / Updated";
			// 
			// mAddDate
			// 
			this.mAddDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.mAddDate.Location = new System.Drawing.Point(116, 182);
			this.mAddDate.Name = "mAddDate";
			this.mAddDate.Size = new System.Drawing.Size(130, 20);
			this.mAddDate.TabIndex = 20;
			// 
			// dUpdateDate
			// 
			this.dUpdateDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dUpdateDate.Location = new System.Drawing.Point(256, 182);
			this.dUpdateDate.Name = "dUpdateDate";
			this.dUpdateDate.Size = new System.Drawing.Size(130, 20);
			this.dUpdateDate.TabIndex = 21;
			// 
			// groupbox3
			// 
			this.groupbox3.Controls.Add(this.btnReset);
			this.groupbox3.Controls.Add(this.btnSave);
			this.groupbox3.Controls.Add(this.btnDel);
			this.groupbox3.Controls.Add(this.btnEdit);
			this.groupbox3.Controls.Add(this.btnNew);
			this.groupbox3.Location = new System.Drawing.Point(856, 244);
			this.groupbox3.Name = "groupbox3";
			this.groupbox3.Size = new System.Drawing.Size(96, 200);
			this.groupbox3.TabIndex = 2;
			this.groupbox3.TabStop = false;
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(8, 16);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 30);
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(8, 52);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(80, 30);
			this.btnEdit.TabIndex = 1;
			this.btnEdit.Text = "Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(8, 88);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(80, 30);
			this.btnDel.TabIndex = 2;
			this.btnDel.Text = "Delete";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(8, 124);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 30);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(8, 160);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(80, 30);
			this.btnReset.TabIndex = 4;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click_1);
			// 
			// tabTranship
			// 
			this.tabTranship.Controls.Add(this.groupBox8);
			this.tabTranship.Controls.Add(this.groupBox6);
			this.tabTranship.Controls.Add(this.ugT);
			this.tabTranship.Name = "tabTranship";
			this.tabTranship.Text = "Transhipment";
			// 
			// ugT
			// 
			this.ugT.Location = new System.Drawing.Point(8, 8);
			this.ugT.Name = "ugT";
			this.ugT.Size = new System.Drawing.Size(944, 228);
			this.ugT.TabIndex = 0;
			this.ugT.Text = "Transhipment";
			this.ugT.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugT_InitializeLayout);
			this.ugT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugT_MouseDown);
			this.ugT.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugT_SelectChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.cmbShipment);
			this.groupBox6.Controls.Add(this.label35);
			this.groupBox6.Controls.Add(this.cmbCraneFor);
			this.groupBox6.Controls.Add(this.label34);
			this.groupBox6.Controls.Add(this.cmbTransStatus);
			this.groupBox6.Controls.Add(this.label17);
			this.groupBox6.Controls.Add(this.cmbTransSize);
			this.groupBox6.Controls.Add(this.label6);
			this.groupBox6.Controls.Add(this.umeTransRate);
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Controls.Add(this.txtTransCode);
			this.groupBox6.Controls.Add(this.label21);
			this.groupBox6.Controls.Add(this.txtTransDesc);
			this.groupBox6.Controls.Add(this.label22);
			this.groupBox6.Controls.Add(this.txtTransItem);
			this.groupBox6.Controls.Add(this.label27);
			this.groupBox6.Controls.Add(this.txtCustNameT);
			this.groupBox6.Controls.Add(this.btnLookCustT);
			this.groupBox6.Controls.Add(this.txtCustCodeT);
			this.groupBox6.Controls.Add(this.label31);
			this.groupBox6.Location = new System.Drawing.Point(8, 244);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(840, 188);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Transhipment Entry";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(12, 24);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(100, 16);
			this.label31.TabIndex = 0;
			this.label31.Text = "Customer Code";
			// 
			// txtCustCodeT
			// 
			this.txtCustCodeT.Location = new System.Drawing.Point(116, 22);
			this.txtCustCodeT.MaxLength = 10;
			this.txtCustCodeT.Name = "txtCustCodeT";
			this.txtCustCodeT.Size = new System.Drawing.Size(100, 20);
			this.txtCustCodeT.TabIndex = 1;
			this.txtCustCodeT.TextChanged += new System.EventHandler(this.txtCustCodeT_TextChanged);
			this.txtCustCodeT.Leave += new System.EventHandler(this.txtCustCodeT_Leave);
			// 
			// btnLookCustT
			// 
			this.btnLookCustT.Location = new System.Drawing.Point(220, 21);
			this.btnLookCustT.Name = "btnLookCustT";
			this.btnLookCustT.Size = new System.Drawing.Size(28, 22);
			this.btnLookCustT.TabIndex = 2;
			this.btnLookCustT.Text = "...";
			this.btnLookCustT.Click += new System.EventHandler(this.btnLookCustT_Click);
			// 
			// txtCustNameT
			// 
			this.txtCustNameT.Location = new System.Drawing.Point(252, 22);
			this.txtCustNameT.MaxLength = 100;
			this.txtCustNameT.Name = "txtCustNameT";
			this.txtCustNameT.Size = new System.Drawing.Size(164, 20);
			this.txtCustNameT.TabIndex = 3;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(430, 24);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 16);
			this.label27.TabIndex = 4;
			this.label27.Text = "Item No.";
			// 
			// txtTransItem
			// 
			this.txtTransItem.Location = new System.Drawing.Point(530, 22);
			this.txtTransItem.MaxLength = 10;
			this.txtTransItem.Name = "txtTransItem";
			this.txtTransItem.Size = new System.Drawing.Size(60, 20);
			this.txtTransItem.TabIndex = 5;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(12, 56);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(100, 16);
			this.label22.TabIndex = 6;
			this.label22.Text = "Description";
			// 
			// txtTransDesc
			// 
			this.txtTransDesc.Location = new System.Drawing.Point(116, 54);
			this.txtTransDesc.MaxLength = 100;
			this.txtTransDesc.Name = "txtTransDesc";
			this.txtTransDesc.Size = new System.Drawing.Size(694, 20);
			this.txtTransDesc.TabIndex = 7;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(12, 88);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(100, 16);
			this.label21.TabIndex = 8;
			this.label21.Text = "Tariff Code";
			// 
			// txtTransCode
			// 
			this.txtTransCode.Location = new System.Drawing.Point(116, 86);
			this.txtTransCode.MaxLength = 15;
			this.txtTransCode.Name = "txtTransCode";
			this.txtTransCode.Size = new System.Drawing.Size(130, 20);
			this.txtTransCode.TabIndex = 9;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(430, 88);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(100, 16);
			this.label18.TabIndex = 10;
			this.label18.Text = "Rate";
			// 
			// umeTransRate
			// 
			this.umeTransRate.Location = new System.Drawing.Point(530, 86);
			this.umeTransRate.Name = "umeTransRate";
			this.umeTransRate.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.umeTransRate.Size = new System.Drawing.Size(130, 21);
			this.umeTransRate.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "Size";
			// 
			// cmbTransSize
			// 
			this.cmbTransSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTransSize.Items.AddRange(new object[] {
			"20",
			"40",
			"45"});
			this.cmbTransSize.Location = new System.Drawing.Point(116, 118);
			this.cmbTransSize.Name = "cmbTransSize";
			this.cmbTransSize.Size = new System.Drawing.Size(80, 21);
			this.cmbTransSize.TabIndex = 13;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(430, 120);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(100, 16);
			this.label17.TabIndex = 14;
			this.label17.Text = "Status";
			// 
			// cmbTransStatus
			// 
			this.cmbTransStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTransStatus.Items.AddRange(new object[] {
			"FCL",
			"LCL",
			"MT"});
			this.cmbTransStatus.Location = new System.Drawing.Point(530, 118);
			this.cmbTransStatus.Name = "cmbTransStatus";
			this.cmbTransStatus.Size = new System.Drawing.Size(80, 21);
			this.cmbTransStatus.TabIndex = 15;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(12, 152);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(100, 16);
			this.label34.TabIndex = 16;
			this.label34.Text = "Crane For";
			// 
			// cmbCraneFor
			// 
			this.cmbCraneFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCraneFor.Items.AddRange(new object[] {
			"BRINENO",
			"Vessel"});
			this.cmbCraneFor.Location = new System.Drawing.Point(116, 150);
			this.cmbCraneFor.Name = "cmbCraneFor";
			this.cmbCraneFor.Size = new System.Drawing.Size(130, 21);
			this.cmbCraneFor.TabIndex = 17;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(430, 152);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(100, 16);
			this.label35.TabIndex = 18;
			this.label35.Text = "Shipment";
			// 
			// cmbShipment
			// 
			this.cmbShipment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShipment.Items.AddRange(new object[] {
			"IMPORT",
			"EXPORT"});
			this.cmbShipment.Location = new System.Drawing.Point(530, 150);
			this.cmbShipment.Name = "cmbShipment";
			this.cmbShipment.Size = new System.Drawing.Size(130, 21);
			this.cmbShipment.TabIndex = 19;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.btnResetT);
			this.groupBox8.Controls.Add(this.btnSaveT);
			this.groupBox8.Controls.Add(this.btnDelT);
			this.groupBox8.Controls.Add(this.btnEditT);
			this.groupBox8.Controls.Add(this.btnNewT);
			this.groupBox8.Location = new System.Drawing.Point(856, 244);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(96, 200);
			this.groupBox8.TabIndex = 2;
			this.groupBox8.TabStop = false;
			// 
			// btnNewT
			// 
			this.btnNewT.Location = new System.Drawing.Point(8, 16);
			this.btnNewT.Name = "btnNewT";
			this.btnNewT.Size = new System.Drawing.Size(80, 30);
			this.btnNewT.TabIndex = 0;
			this.btnNewT.Text = "New";
			this.btnNewT.Click += new System.EventHandler(this.btnNewT_Click);
			// 
			// btnEditT
			// 
			this.btnEditT.Location = new System.Drawing.Point(8, 52);
			this.btnEditT.Name = "btnEditT";
			this.btnEditT.Size = new System.Drawing.Size(80, 30);
			this.btnEditT.TabIndex = 1;
			this.btnEditT.Text = "Edit";
			this.btnEditT.Click += new System.EventHandler(this.btnEditT_Click);
			// 
			// btnDelT
			// 
			this.btnDelT.Location = new System.Drawing.Point(8, 88);
			this.btnDelT.Name = "btnDelT";
			this.btnDelT.Size = new System.Drawing.Size(80, 30);
			this.btnDelT.TabIndex = 2;
			this.btnDelT.Text = "Delete";
			this.btnDelT.Click += new System.EventHandler(this.btnDelT_Click);
			// 
			// btnSaveT
			// 
			this.btnSaveT.Location = new System.Drawing.Point(8, 124);
			this.btnSaveT.Name = "btnSaveT";
			this.btnSaveT.Size = new System.Drawing.Size(80, 30);
			this.btnSaveT.TabIndex = 3;
			this.btnSaveT.Text = "Save";
			this.btnSaveT.Click += new System.EventHandler(this.btnSaveT_Click);
			// 
			// btnResetT
			// 
			this.btnResetT.Location = new System.Drawing.Point(8, 160);
			this.btnResetT.Name = "btnResetT";
			this.btnResetT.Size = new System.Drawing.Size(80, 30);
			this.btnResetT.TabIndex = 4;
			this.btnResetT.Text = "Reset";
			this.btnResetT.Click += new System.EventHandler(this.btnResetT_Click);
			// 
			// tabDiscEntries
			// 
			this.tabDiscEntries.Controls.Add(this.groupBox5);
			this.tabDiscEntries.Controls.Add(this.groupBox4);
			this.tabDiscEntries.Controls.Add(this.ugD);
			this.tabDiscEntries.Name = "tabDiscEntries";
			this.tabDiscEntries.Text = "Discount";
			// 
			// ugD
			// 
			this.ugD.Location = new System.Drawing.Point(8, 8);
			this.ugD.Name = "ugD";
			this.ugD.Size = new System.Drawing.Size(944, 228);
			this.ugD.TabIndex = 0;
			this.ugD.Text = "Customer Discount";
			this.ugD.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugD_InitializeLayout);
			this.ugD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugD_MouseDown);
			this.ugD.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugD_SelectChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtDDiscount);
			this.groupBox4.Controls.Add(this.label13);
			this.groupBox4.Controls.Add(this.txtDDesc);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.lookUpDisCode);
			this.groupBox4.Controls.Add(this.txtDiscCode);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.txtCustNameD);
			this.groupBox4.Controls.Add(this.label16);
			this.groupBox4.Controls.Add(this.btnLookCustD);
			this.groupBox4.Controls.Add(this.txtCustCodeD);
			this.groupBox4.Controls.Add(this.label32);
			this.groupBox4.Location = new System.Drawing.Point(8, 244);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(840, 156);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Discount Entry";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(12, 24);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(100, 16);
			this.label32.TabIndex = 0;
			this.label32.Text = "Customer Code";
			// 
			// txtCustCodeD
			// 
			this.txtCustCodeD.Location = new System.Drawing.Point(116, 22);
			this.txtCustCodeD.MaxLength = 10;
			this.txtCustCodeD.Name = "txtCustCodeD";
			this.txtCustCodeD.Size = new System.Drawing.Size(100, 20);
			this.txtCustCodeD.TabIndex = 1;
			this.txtCustCodeD.TextChanged += new System.EventHandler(this.txtCustCodeD_TextChanged);
			this.txtCustCodeD.Leave += new System.EventHandler(this.txtCustCodeD_Leave);
			// 
			// btnLookCustD
			// 
			this.btnLookCustD.Location = new System.Drawing.Point(220, 21);
			this.btnLookCustD.Name = "btnLookCustD";
			this.btnLookCustD.Size = new System.Drawing.Size(28, 22);
			this.btnLookCustD.TabIndex = 2;
			this.btnLookCustD.Text = "...";
			this.btnLookCustD.Click += new System.EventHandler(this.btnLookCustD_Click);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(430, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(100, 16);
			this.label16.TabIndex = 3;
			this.label16.Text = "Customer Name";
			// 
			// txtCustNameD
			// 
			this.txtCustNameD.Location = new System.Drawing.Point(530, 22);
			this.txtCustNameD.MaxLength = 100;
			this.txtCustNameD.Name = "txtCustNameD";
			this.txtCustNameD.Size = new System.Drawing.Size(280, 20);
			this.txtCustNameD.TabIndex = 4;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 56);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 16);
			this.label10.TabIndex = 5;
			this.label10.Text = "Discount Code";
			// 
			// txtDiscCode
			// 
			this.txtDiscCode.Location = new System.Drawing.Point(116, 54);
			this.txtDiscCode.MaxLength = 10;
			this.txtDiscCode.Name = "txtDiscCode";
			this.txtDiscCode.Size = new System.Drawing.Size(100, 20);
			this.txtDiscCode.TabIndex = 6;
			// 
			// lookUpDisCode
			// 
			this.lookUpDisCode.Location = new System.Drawing.Point(220, 53);
			this.lookUpDisCode.Name = "lookUpDisCode";
			this.lookUpDisCode.Size = new System.Drawing.Size(28, 22);
			this.lookUpDisCode.TabIndex = 7;
			this.lookUpDisCode.Text = "...";
			this.lookUpDisCode.Click += new System.EventHandler(this.lookUpDisCode_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(12, 88);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 16);
			this.label12.TabIndex = 8;
			this.label12.Text = "Description";
			// 
			// txtDDesc
			// 
			this.txtDDesc.Location = new System.Drawing.Point(116, 86);
			this.txtDDesc.MaxLength = 50;
			this.txtDDesc.Name = "txtDDesc";
			this.txtDDesc.Size = new System.Drawing.Size(694, 20);
			this.txtDDesc.TabIndex = 9;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(12, 120);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(100, 16);
			this.label13.TabIndex = 10;
			this.label13.Text = "Discount";
			// 
			// txtDDiscount
			// 
			this.txtDDiscount.Location = new System.Drawing.Point(116, 118);
			this.txtDDiscount.MaxLength = 15;
			this.txtDDiscount.Name = "txtDDiscount";
			this.txtDDiscount.Size = new System.Drawing.Size(100, 20);
			this.txtDDiscount.TabIndex = 11;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.btnResetDD);
			this.groupBox5.Controls.Add(this.btnSaveDD);
			this.groupBox5.Controls.Add(this.btnDelDD);
			this.groupBox5.Controls.Add(this.btnEditDD);
			this.groupBox5.Controls.Add(this.btnNewDD);
			this.groupBox5.Location = new System.Drawing.Point(856, 244);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(96, 200);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			// 
			// btnNewDD
			// 
			this.btnNewDD.Location = new System.Drawing.Point(8, 16);
			this.btnNewDD.Name = "btnNewDD";
			this.btnNewDD.Size = new System.Drawing.Size(80, 30);
			this.btnNewDD.TabIndex = 0;
			this.btnNewDD.Text = "New";
			this.btnNewDD.Click += new System.EventHandler(this.btnNewDD_Click);
			// 
			// btnEditDD
			// 
			this.btnEditDD.Location = new System.Drawing.Point(8, 52);
			this.btnEditDD.Name = "btnEditDD";
			this.btnEditDD.Size = new System.Drawing.Size(80, 30);
			this.btnEditDD.TabIndex = 1;
			this.btnEditDD.Text = "Edit";
			this.btnEditDD.Click += new System.EventHandler(this.btnEditDD_Click);
			// 
			// btnDelDD
			// 
			this.btnDelDD.Location = new System.Drawing.Point(8, 88);
			this.btnDelDD.Name = "btnDelDD";
			this.btnDelDD.Size = new System.Drawing.Size(80, 30);
			this.btnDelDD.TabIndex = 2;
			this.btnDelDD.Text = "Delete";
			this.btnDelDD.Click += new System.EventHandler(this.btnDelDD_Click);
			// 
			// btnSaveDD
			// 
			this.btnSaveDD.Location = new System.Drawing.Point(8, 124);
			this.btnSaveDD.Name = "btnSaveDD";
			this.btnSaveDD.Size = new System.Drawing.Size(80, 30);
			this.btnSaveDD.TabIndex = 3;
			this.btnSaveDD.Text = "Save";
			this.btnSaveDD.Click += new System.EventHandler(this.btnSaveDD_Click);
			// 
			// btnResetDD
			// 
			this.btnResetDD.Location = new System.Drawing.Point(8, 160);
			this.btnResetDD.Name = "btnResetDD";
			this.btnResetDD.Size = new System.Drawing.Size(80, 30);
			this.btnResetDD.TabIndex = 4;
			this.btnResetDD.Text = "Reset";
			this.btnResetDD.Click += new System.EventHandler(this.btnResetDD_Click);
			// 
			// tabFreeSto
			// 
			this.tabFreeSto.Controls.Add(this.groupBox7);
			this.tabFreeSto.Controls.Add(this.groupBox9);
			this.tabFreeSto.Controls.Add(this.ugF);
			this.tabFreeSto.Name = "tabFreeSto";
			this.tabFreeSto.Text = "Free Storage";
			// 
			// ugF
			// 
			this.ugF.Location = new System.Drawing.Point(8, 8);
			this.ugF.Name = "ugF";
			this.ugF.Size = new System.Drawing.Size(944, 228);
			this.ugF.TabIndex = 0;
			this.ugF.Text = "Free Storage";
			this.ugF.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugF_InitializeLayout);
			this.ugF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugF_MouseDown);
			this.ugF.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugF_SelectChanged);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.cbStartCalc);
			this.groupBox9.Controls.Add(this.umeTariffRF);
			this.groupBox9.Controls.Add(this.label29);
			this.groupBox9.Controls.Add(this.txtTariffCF);
			this.groupBox9.Controls.Add(this.label30);
			this.groupBox9.Controls.Add(this.umePeriodF);
			this.groupBox9.Controls.Add(this.label26);
			this.groupBox9.Controls.Add(this.cmbFreeShipment);
			this.groupBox9.Controls.Add(this.label23);
			this.groupBox9.Controls.Add(this.cmbFreeStatus);
			this.groupBox9.Controls.Add(this.label20);
			this.groupBox9.Controls.Add(this.cmbFreeSize);
			this.groupBox9.Controls.Add(this.label19);
			this.groupBox9.Controls.Add(this.txtFreeDesc);
			this.groupBox9.Controls.Add(this.label25);
			this.groupBox9.Controls.Add(this.txtFreeItemNo);
			this.groupBox9.Controls.Add(this.label28);
			this.groupBox9.Controls.Add(this.txtCustNameF);
			this.groupBox9.Controls.Add(this.label24);
			this.groupBox9.Controls.Add(this.btnLookCustF);
			this.groupBox9.Controls.Add(this.txtCustCodeF);
			this.groupBox9.Controls.Add(this.label33);
			this.groupBox9.Location = new System.Drawing.Point(8, 244);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(840, 244);
			this.groupBox9.TabIndex = 1;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Free Storage Entry";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(12, 24);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(100, 16);
			this.label33.TabIndex = 0;
			this.label33.Text = "Customer Code";
			// 
			// txtCustCodeF
			// 
			this.txtCustCodeF.Location = new System.Drawing.Point(116, 22);
			this.txtCustCodeF.MaxLength = 10;
			this.txtCustCodeF.Name = "txtCustCodeF";
			this.txtCustCodeF.Size = new System.Drawing.Size(100, 20);
			this.txtCustCodeF.TabIndex = 1;
			this.txtCustCodeF.TextChanged += new System.EventHandler(this.txtCustCodeF_TextChanged);
			this.txtCustCodeF.Leave += new System.EventHandler(this.txtCustCodeF_Leave);
			// 
			// btnLookCustF
			// 
			this.btnLookCustF.Location = new System.Drawing.Point(220, 21);
			this.btnLookCustF.Name = "btnLookCustF";
			this.btnLookCustF.Size = new System.Drawing.Size(28, 22);
			this.btnLookCustF.TabIndex = 2;
			this.btnLookCustF.Text = "...";
			this.btnLookCustF.Click += new System.EventHandler(this.btnLookCustF_Click);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(430, 24);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(100, 16);
			this.label24.TabIndex = 3;
			this.label24.Text = "Customer Name";
			// 
			// txtCustNameF
			// 
			this.txtCustNameF.Location = new System.Drawing.Point(530, 22);
			this.txtCustNameF.MaxLength = 100;
			this.txtCustNameF.Name = "txtCustNameF";
			this.txtCustNameF.Size = new System.Drawing.Size(280, 20);
			this.txtCustNameF.TabIndex = 4;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(12, 56);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(100, 16);
			this.label28.TabIndex = 5;
			this.label28.Text = "Item No.";
			// 
			// txtFreeItemNo
			// 
			this.txtFreeItemNo.Location = new System.Drawing.Point(116, 54);
			this.txtFreeItemNo.MaxLength = 10;
			this.txtFreeItemNo.Name = "txtFreeItemNo";
			this.txtFreeItemNo.Size = new System.Drawing.Size(60, 20);
			this.txtFreeItemNo.TabIndex = 6;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(12, 88);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(100, 16);
			this.label25.TabIndex = 7;
			this.label25.Text = "Description";
			// 
			// txtFreeDesc
			// 
			this.txtFreeDesc.Location = new System.Drawing.Point(116, 86);
			this.txtFreeDesc.MaxLength = 100;
			this.txtFreeDesc.Name = "txtFreeDesc";
			this.txtFreeDesc.Size = new System.Drawing.Size(694, 20);
			this.txtFreeDesc.TabIndex = 8;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(12, 120);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(100, 16);
			this.label19.TabIndex = 9;
			this.label19.Text = "Size";
			// 
			// cmbFreeSize
			// 
			this.cmbFreeSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFreeSize.Items.AddRange(new object[] {
			"20",
			"40",
			"45"});
			this.cmbFreeSize.Location = new System.Drawing.Point(116, 118);
			this.cmbFreeSize.Name = "cmbFreeSize";
			this.cmbFreeSize.Size = new System.Drawing.Size(80, 21);
			this.cmbFreeSize.TabIndex = 10;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(430, 120);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(100, 16);
			this.label20.TabIndex = 11;
			this.label20.Text = "Status";
			// 
			// cmbFreeStatus
			// 
			this.cmbFreeStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFreeStatus.Items.AddRange(new object[] {
			"FCL",
			"LCL",
			"MT"});
			this.cmbFreeStatus.Location = new System.Drawing.Point(530, 118);
			this.cmbFreeStatus.Name = "cmbFreeStatus";
			this.cmbFreeStatus.Size = new System.Drawing.Size(80, 21);
			this.cmbFreeStatus.TabIndex = 12;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(12, 152);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 16);
			this.label23.TabIndex = 13;
			this.label23.Text = "Shipment";
			// 
			// cmbFreeShipment
			// 
			this.cmbFreeShipment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFreeShipment.Items.AddRange(new object[] {
			"IMPORT",
			"EXPORT"});
			this.cmbFreeShipment.Location = new System.Drawing.Point(116, 150);
			this.cmbFreeShipment.Name = "cmbFreeShipment";
			this.cmbFreeShipment.Size = new System.Drawing.Size(130, 21);
			this.cmbFreeShipment.TabIndex = 14;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(430, 152);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(100, 16);
			this.label26.TabIndex = 15;
			this.label26.Text = "Period (days)";
			// 
			// umePeriodF
			// 
			this.umePeriodF.Location = new System.Drawing.Point(530, 150);
			this.umePeriodF.Name = "umePeriodF";
			this.umePeriodF.Size = new System.Drawing.Size(80, 21);
			this.umePeriodF.TabIndex = 16;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(12, 184);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(100, 16);
			this.label30.TabIndex = 17;
			this.label30.Text = "Tariff Code";
			// 
			// txtTariffCF
			// 
			this.txtTariffCF.Location = new System.Drawing.Point(116, 182);
			this.txtTariffCF.MaxLength = 15;
			this.txtTariffCF.Name = "txtTariffCF";
			this.txtTariffCF.Size = new System.Drawing.Size(130, 20);
			this.txtTariffCF.TabIndex = 18;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(430, 184);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(100, 16);
			this.label29.TabIndex = 19;
			this.label29.Text = "Rate";
			// 
			// umeTariffRF
			// 
			this.umeTariffRF.Location = new System.Drawing.Point(530, 182);
			this.umeTariffRF.Name = "umeTariffRF";
			this.umeTariffRF.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.umeTariffRF.Size = new System.Drawing.Size(130, 21);
			this.umeTariffRF.TabIndex = 20;
			// 
			// cbStartCalc
			// 
			this.cbStartCalc.Location = new System.Drawing.Point(116, 212);
			this.cbStartCalc.Name = "cbStartCalc";
			this.cbStartCalc.Size = new System.Drawing.Size(300, 20);
			this.cbStartCalc.TabIndex = 21;
			this.cbStartCalc.Text = "Storage calculation from day 1";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.btnResetF);
			this.groupBox7.Controls.Add(this.btnSaveF);
			this.groupBox7.Controls.Add(this.btnDelF);
			this.groupBox7.Controls.Add(this.btnEditF);
			this.groupBox7.Controls.Add(this.btnNewF);
			this.groupBox7.Location = new System.Drawing.Point(856, 244);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(96, 200);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			// 
			// btnNewF
			// 
			this.btnNewF.Location = new System.Drawing.Point(8, 16);
			this.btnNewF.Name = "btnNewF";
			this.btnNewF.Size = new System.Drawing.Size(80, 30);
			this.btnNewF.TabIndex = 0;
			this.btnNewF.Text = "New";
			this.btnNewF.Click += new System.EventHandler(this.btnNewF_Click);
			// 
			// btnEditF
			// 
			this.btnEditF.Location = new System.Drawing.Point(8, 52);
			this.btnEditF.Name = "btnEditF";
			this.btnEditF.Size = new System.Drawing.Size(80, 30);
			this.btnEditF.TabIndex = 1;
			this.btnEditF.Text = "Edit";
			this.btnEditF.Click += new System.EventHandler(this.btnEditF_Click);
			// 
			// btnDelF
			// 
			this.btnDelF.Location = new System.Drawing.Point(8, 88);
			this.btnDelF.Name = "btnDelF";
			this.btnDelF.Size = new System.Drawing.Size(80, 30);
			this.btnDelF.TabIndex = 2;
			this.btnDelF.Text = "Delete";
			this.btnDelF.Click += new System.EventHandler(this.btnDelF_Click);
			// 
			// btnSaveF
			// 
			this.btnSaveF.Location = new System.Drawing.Point(8, 124);
			this.btnSaveF.Name = "btnSaveF";
			this.btnSaveF.Size = new System.Drawing.Size(80, 30);
			this.btnSaveF.TabIndex = 3;
			this.btnSaveF.Text = "Save";
			this.btnSaveF.Click += new System.EventHandler(this.btnSaveF_Click);
			// 
			// btnResetF
			// 
			this.btnResetF.Location = new System.Drawing.Point(8, 160);
			this.btnResetF.Name = "btnResetF";
			this.btnResetF.Size = new System.Drawing.Size(80, 30);
			this.btnResetF.TabIndex = 4;
			this.btnResetF.Text = "Reset";
			this.btnResetF.Click += new System.EventHandler(this.btnResetF_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox10);
			this.tabPage1.Controls.Add(this.groupBoxU);
			this.tabPage1.Controls.Add(this.gcU);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Text = "Urgent Stuffing";
			// 
			// gcU
			// 
			this.gcU.Location = new System.Drawing.Point(8, 8);
			this.gcU.MainView = this.gridView1;
			this.gcU.Name = "gcU";
			this.gcU.Size = new System.Drawing.Size(944, 228);
			this.gcU.TabIndex = 0;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.Customer,
			this.Code,
			this.Description,
			this.Size,
			this.Type,
			this.Tariff,
			this.Rate,
			this.CreatedDate,
			this.UpdateDate});
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			this.gridView1.Click += new System.EventHandler(this.gridView1_Click);
			this.gridView1.GotFocus += new System.EventHandler(this.gridView1_GotFocus);
			// 
			// Customer
			// 
			this.Customer.Caption = "Customer";
			this.Customer.FieldName = "Customer";
			this.Customer.Visible = true;
			// 
			// Code
			// 
			this.Code.Caption = "Charges Code";
			this.Code.FieldName = "Code";
			this.Code.Visible = true;
			// 
			// Description
			// 
			this.Description.Caption = "Description";
			this.Description.FieldName = "Description";
			this.Description.Visible = true;
			// 
			// Size
			// 
			this.Size.Caption = "Size";
			this.Size.FieldName = "Size";
			this.Size.Visible = true;
			// 
			// Type
			// 
			this.Type.Caption = "Type";
			this.Type.FieldName = "Type";
			this.Type.Visible = true;
			// 
			// Tariff
			// 
			this.Tariff.Caption = "Tariff";
			this.Tariff.FieldName = "Tariff";
			this.Tariff.Visible = true;
			// 
			// Rate
			// 
			this.Rate.Caption = "Rate";
			this.Rate.FieldName = "Rate";
			this.Rate.Visible = true;
			// 
			// CreatedDate
			// 
			this.CreatedDate.Caption = "Created";
			this.CreatedDate.FieldName = "CreatedDate";
			this.CreatedDate.Visible = true;
			// 
			// UpdateDate
			// 
			this.UpdateDate.Caption = "Updated";
			this.UpdateDate.FieldName = "UpdateDate";
			this.UpdateDate.Visible = true;
			// 
			// groupBoxU
			// 
			this.groupBoxU.Controls.Add(this.dtpUdate);
			this.groupBoxU.Controls.Add(this.labelControl1);
			this.groupBoxU.Controls.Add(this.dtpCreated);
			this.groupBoxU.Controls.Add(this.label52);
			this.groupBoxU.Controls.Add(this.cmbType);
			this.groupBoxU.Controls.Add(this.label44);
			this.groupBoxU.Controls.Add(this.txtRate);
			this.groupBoxU.Controls.Add(this.label43);
			this.groupBoxU.Controls.Add(this.cmbSizeU);
			this.groupBoxU.Controls.Add(this.label42);
			this.groupBoxU.Controls.Add(this.txtDescription);
			this.groupBoxU.Controls.Add(this.label41);
			this.groupBoxU.Controls.Add(this.lueTarifCode);
			this.groupBoxU.Controls.Add(this.label40);
			this.groupBoxU.Controls.Add(this.txtChargCodeU);
			this.groupBoxU.Controls.Add(this.label39);
			this.groupBoxU.Controls.Add(this.groupBox11);
			this.groupBoxU.Location = new System.Drawing.Point(8, 244);
			this.groupBoxU.Name = "groupBoxU";
			this.groupBoxU.Size = new System.Drawing.Size(840, 240);
			this.groupBoxU.TabIndex = 1;
			this.groupBoxU.TabStop = false;
			this.groupBoxU.Text = "Urgent Stuffing Entry";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.lblCustCodeDummy);
			this.groupBox11.Controls.Add(this.lblCustCode);
			this.groupBox11.Controls.Add(this.label38);
			this.groupBox11.Controls.Add(this.lueCustNameU);
			this.groupBox11.Controls.Add(this.label37);
			this.groupBox11.Location = new System.Drawing.Point(8, 16);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(824, 52);
			this.groupBox11.TabIndex = 0;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Customer";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(8, 22);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(96, 16);
			this.label37.TabIndex = 0;
			this.label37.Text = "Customer Name";
			// 
			// lueCustNameU
			// 
			this.lueCustNameU.Location = new System.Drawing.Point(108, 19);
			this.lueCustNameU.Name = "lueCustNameU";
			this.lueCustNameU.Size = new System.Drawing.Size(300, 20);
			this.lueCustNameU.TabIndex = 1;
			this.lueCustNameU.EditValueChanged += new System.EventHandler(this.lueCustCodeU_EditValueChanged);
			this.lueCustNameU.Click += new System.EventHandler(this.lueCustCodeU_Click);
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(422, 22);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(96, 16);
			this.label38.TabIndex = 2;
			this.label38.Text = "Customer Code";
			// 
			// lblCustCode
			// 
			this.lblCustCode.Location = new System.Drawing.Point(522, 22);
			this.lblCustCode.Name = "lblCustCode";
			this.lblCustCode.Size = new System.Drawing.Size(120, 16);
			this.lblCustCode.TabIndex = 3;
			this.lblCustCode.Text = "";
			// 
			// lblCustCodeDummy
			// 
			this.lblCustCodeDummy.Location = new System.Drawing.Point(700, 22);
			this.lblCustCodeDummy.Name = "lblCustCodeDummy";
			this.lblCustCodeDummy.Size = new System.Drawing.Size(100, 16);
			this.lblCustCodeDummy.TabIndex = 4;
			this.lblCustCodeDummy.Text = "";
			this.lblCustCodeDummy.Visible = false;
			this.lblCustCodeDummy.TextChanged += new System.EventHandler(this.lblCustCodeDummy_TextChanged);
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(12, 80);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(100, 16);
			this.label39.TabIndex = 1;
			this.label39.Text = "Charges Code";
			// 
			// txtChargCodeU
			// 
			this.txtChargCodeU.Location = new System.Drawing.Point(116, 78);
			this.txtChargCodeU.Name = "txtChargCodeU";
			this.txtChargCodeU.Size = new System.Drawing.Size(130, 20);
			this.txtChargCodeU.TabIndex = 2;
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(430, 80);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(100, 16);
			this.label40.TabIndex = 3;
			this.label40.Text = "Tariff Code";
			// 
			// lueTarifCode
			// 
			this.lueTarifCode.Location = new System.Drawing.Point(530, 78);
			this.lueTarifCode.Name = "lueTarifCode";
			this.lueTarifCode.Size = new System.Drawing.Size(130, 20);
			this.lueTarifCode.TabIndex = 4;
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(12, 112);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(100, 16);
			this.label41.TabIndex = 5;
			this.label41.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(116, 110);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(694, 20);
			this.txtDescription.TabIndex = 6;
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(12, 144);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(100, 16);
			this.label42.TabIndex = 7;
			this.label42.Text = "Size";
			// 
			// cmbSizeU
			// 
			this.cmbSizeU.Items.AddRange(new object[] {
			"20",
			"40",
			"45"});
			this.cmbSizeU.Location = new System.Drawing.Point(116, 142);
			this.cmbSizeU.Name = "cmbSizeU";
			this.cmbSizeU.Size = new System.Drawing.Size(80, 20);
			this.cmbSizeU.TabIndex = 8;
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(430, 144);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(100, 16);
			this.label43.TabIndex = 9;
			this.label43.Text = "Rate";
			// 
			// txtRate
			// 
			this.txtRate.Location = new System.Drawing.Point(530, 142);
			this.txtRate.Name = "txtRate";
			this.txtRate.Size = new System.Drawing.Size(130, 20);
			this.txtRate.TabIndex = 10;
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(12, 176);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(100, 16);
			this.label44.TabIndex = 11;
			this.label44.Text = "Type";
			// 
			// cmbType
			// 
			this.cmbType.Items.AddRange(new object[] {
			"STUFFING",
			"UNSTUFFING"});
			this.cmbType.Location = new System.Drawing.Point(116, 174);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(130, 20);
			this.cmbType.TabIndex = 12;
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(12, 208);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(100, 16);
			this.label52.TabIndex = 13;
			this.label52.Text = "Created";
			// 
			// dtpCreated
			// 
			this.dtpCreated.Location = new System.Drawing.Point(116, 206);
			this.dtpCreated.Name = "dtpCreated";
			this.dtpCreated.Size = new System.Drawing.Size(230, 20);
			this.dtpCreated.TabIndex = 14;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(430, 208);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(100, 16);
			this.labelControl1.TabIndex = 15;
			this.labelControl1.Text = "Updated";
			// 
			// dtpUdate
			// 
			this.dtpUdate.Location = new System.Drawing.Point(530, 206);
			this.dtpUdate.Name = "dtpUdate";
			this.dtpUdate.Size = new System.Drawing.Size(230, 20);
			this.dtpUdate.TabIndex = 16;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.btnClear);
			this.groupBox10.Controls.Add(this.btnResetU);
			this.groupBox10.Controls.Add(this.btnSaveU);
			this.groupBox10.Controls.Add(this.btnDeleteU);
			this.groupBox10.Controls.Add(this.btnEditU);
			this.groupBox10.Controls.Add(this.btnNewU);
			this.groupBox10.Location = new System.Drawing.Point(856, 244);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(96, 236);
			this.groupBox10.TabIndex = 2;
			this.groupBox10.TabStop = false;
			// 
			// btnNewU
			// 
			this.btnNewU.Location = new System.Drawing.Point(8, 16);
			this.btnNewU.Name = "btnNewU";
			this.btnNewU.Size = new System.Drawing.Size(80, 30);
			this.btnNewU.TabIndex = 0;
			this.btnNewU.Text = "New";
			this.btnNewU.Click += new System.EventHandler(this.btnNewU_Click);
			// 
			// btnEditU
			// 
			this.btnEditU.Location = new System.Drawing.Point(8, 52);
			this.btnEditU.Name = "btnEditU";
			this.btnEditU.Size = new System.Drawing.Size(80, 30);
			this.btnEditU.TabIndex = 1;
			this.btnEditU.Text = "Edit";
			this.btnEditU.Click += new System.EventHandler(this.btnEditU_Click);
			// 
			// btnDeleteU
			// 
			this.btnDeleteU.Location = new System.Drawing.Point(8, 88);
			this.btnDeleteU.Name = "btnDeleteU";
			this.btnDeleteU.Size = new System.Drawing.Size(80, 30);
			this.btnDeleteU.TabIndex = 2;
			this.btnDeleteU.Text = "Delete";
			this.btnDeleteU.Click += new System.EventHandler(this.btnDeleteU_Click);
			// 
			// btnSaveU
			// 
			this.btnSaveU.Location = new System.Drawing.Point(8, 124);
			this.btnSaveU.Name = "btnSaveU";
			this.btnSaveU.Size = new System.Drawing.Size(80, 30);
			this.btnSaveU.TabIndex = 3;
			this.btnSaveU.Text = "Save";
			this.btnSaveU.Click += new System.EventHandler(this.btnSaveU_Click);
			// 
			// btnResetU
			// 
			this.btnResetU.Location = new System.Drawing.Point(8, 160);
			this.btnResetU.Name = "btnResetU";
			this.btnResetU.Size = new System.Drawing.Size(80, 30);
			this.btnResetU.TabIndex = 4;
			this.btnResetU.Text = "Reset";
			this.btnResetU.Click += new System.EventHandler(this.btnResetU_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(8, 196);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(80, 30);
			this.btnClear.TabIndex = 5;
			this.btnClear.Text = "Cancel";
			this.btnClear.Click += new System.EventHandler(this.button1_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dateTimePicker2);
			this.panel1.Controls.Add(this.dateTimePicker1);
			this.panel1.Controls.Add(this.ultraNumericEditor1);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.label51);
			this.panel1.Controls.Add(this.label50);
			this.panel1.Controls.Add(this.label49);
			this.panel1.Controls.Add(this.label48);
			this.panel1.Controls.Add(this.label47);
			this.panel1.Controls.Add(this.label46);
			this.panel1.Controls.Add(this.label45);
			this.panel1.Controls.Add(this.label36);
			this.panel1.Controls.Add(this.textBox6);
			this.panel1.Controls.Add(this.textBox5);
			this.panel1.Controls.Add(this.textBox4);
			this.panel1.Controls.Add(this.textBox3);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Location = new System.Drawing.Point(8, 604);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 100);
			this.panel1.TabIndex = 2;
			this.panel1.Visible = false;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 20);
			this.textBox1.TabIndex = 0;
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(118, 8);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(100, 20);
			this.textBox3.TabIndex = 1;
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(228, 8);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(100, 20);
			this.textBox4.TabIndex = 2;
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(338, 8);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(100, 20);
			this.textBox5.TabIndex = 3;
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(448, 8);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(100, 20);
			this.textBox6.TabIndex = 4;
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 32);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(64, 16);
			this.label36.TabIndex = 5;
			this.label36.Text = "label36";
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(78, 32);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(64, 16);
			this.label45.TabIndex = 6;
			this.label45.Text = "label45";
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(148, 32);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(64, 16);
			this.label46.TabIndex = 7;
			this.label46.Text = "label46";
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(218, 32);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(64, 16);
			this.label47.TabIndex = 8;
			this.label47.Text = "label47";
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(288, 32);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(64, 16);
			this.label48.TabIndex = 9;
			this.label48.Text = "label48";
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(358, 32);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(64, 16);
			this.label49.TabIndex = 10;
			this.label49.Text = "label49";
			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(428, 32);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(64, 16);
			this.label50.TabIndex = 11;
			this.label50.Text = "label50";
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(498, 32);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(64, 16);
			this.label51.TabIndex = 12;
			this.label51.Text = "label51";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(8, 56);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 24);
			this.button2.TabIndex = 13;
			this.button2.Text = "button2";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(88, 56);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(100, 21);
			this.comboBox1.TabIndex = 14;
			// 
			// ultraNumericEditor1
			// 
			this.ultraNumericEditor1.Location = new System.Drawing.Point(196, 56);
			this.ultraNumericEditor1.Name = "ultraNumericEditor1";
			this.ultraNumericEditor1.Size = new System.Drawing.Size(100, 21);
			this.ultraNumericEditor1.TabIndex = 15;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(304, 56);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(130, 20);
			this.dateTimePicker1.TabIndex = 16;
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(440, 56);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(130, 20);
			this.dateTimePicker2.TabIndex = 17;
			// 
			// frmCustTariffRate
			// 
			this.ClientSize = new System.Drawing.Size(984, 600);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.groupBox2);
			this.Name = "frmCustTariffRate";
			this.Text = "Customer Tariff Rate";
			this.Load += new System.EventHandler(this.CustomerTariff_Load);
			this.groupBox2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabTariffInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ug)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.umeRate)).EndInit();
			this.groupbox3.ResumeLayout(false);
			this.tabTranship.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugT)).EndInit();
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.umeTransRate)).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.tabDiscEntries.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugD)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.tabFreeSto.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugF)).EndInit();
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.umePeriodF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.umeTariffRF)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxU.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Has an empty body, so calling it changes nothing.
		/// </summary>
		private void SetUI()
		{
		}

		/// <summary>
		/// Public but with an empty body, so callers get no effect.
		/// </summary>
		public void SetMandatory()
		{
			//--- nothing
		}


		/// <summary>
		/// The add, edit and delete flags come in three sets of three, one set for each prefix
		/// trns, dscnt and fstor; every flag starts false.
		/// </summary>
		private bool btransadd = false;
		private bool btransedt = false;
		private bool btransdel = false;

		private bool bdscntadd = false;
		private bool bdscntedt = false;
		private bool bdscntdel = false;

		private bool bfstoradd = false;
		private bool bfstoredt = false;
		private bool bfstordel = false;

		/// <summary>
		/// One customer string for each of the same three prefixes, each starting empty.
		/// </summary>
		private string scusttrns = "";
		private string scustdisc = "";
		private string scustfstr = "";

		/// <summary>
		/// The F and T suffixes mirror the free storage and transhipment control names; each string
		/// starts empty.
		/// </summary>
		private string OrgSizeF		= "";
		private string OrgStatusF	 = "";
		private string OrgSizeT		 = "";
		private string OrgStatusT	 = "";

		/// <summary>
		/// Starts false.
		/// </summary>
		private bool bAdd = false;

		/// <summary>
		/// These stored strings all start empty, covering size, type, status, DG class and the
		/// shipment and crane values.
		/// </summary>
		private string OrgSize = "";
		private string OrgType = "";
		private string OrgStatus = "";
		private string OrgDGClass = "";
		private string OrgShipmtF = "";
		private string OrgCraneT = "";
		private string OrgShipmtT = "";
		/// <summary>
		/// Created in InitializeComponent inside groupBox11, hidden, with empty text; its
		/// TextChanged event still fires when code sets its Text.
		/// </summary>
		private System.Windows.Forms.Label lblCustCodeDummy;
	}
}
