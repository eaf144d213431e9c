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
		private System.Windows.Forms.CheckBox cbDGClass;
		private System.Windows.Forms.ComboBox cmbDGClass;
		private System.Windows.Forms.TextBox txtChargesCode;
		private System.Windows.Forms.TextBox txtCustName;
		private System.Windows.Forms.Button btnLookCust;
		private System.Windows.Forms.ComboBox cmbStatus;
		private System.Windows.Forms.ComboBox cmbSize;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label8;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor umeRate;
		private System.Windows.Forms.DateTimePicker dUpdateDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker mAddDate;
		private System.Windows.Forms.TextBox txtTariffCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCustCode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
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
		private DevExpress.XtraEditors.LabelControl lblCustCode;
		private System.Windows.Forms.Button btnClear;	
		private DevExpress.XtraGrid.Columns.GridColumn CreatedDate;
		private DevExpress.XtraGrid.Columns.GridColumn UpdateDate;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		ra.StandardUI.frmImage	fImage = new ra.StandardUI.frmImage();
		public SolvoRio.SyriTia.ContainerCY.LocationSql	sql	= new SolvoRio.SyriTia.ContainerCY.LocationSql();
		public DataSet	ds = new DataSet();
		public DataRow	newRow = null;
		
		public SolvoRio.SyriTia.Sql.RefTableSql refsql = new SolvoRio.SyriTia.Sql.RefTableSql();
		internal System.Data.DataSet dsStatus = new System.Data.DataSet();
		internal System.Data.DataSet dsCustCode = new System.Data.DataSet();
		internal System.Data.DataSet dsCustDisc = new System.Data.DataSet();
		internal System.Data.DataSet dsRefDisc = new System.Data.DataSet();
		private int y = 1;	
		private SolvoRio.SyriTia.Report.reportUtil	rptObj	= new SolvoRio.SyriTia.Report.reportUtil();		
		internal bool	_editonly = false;
		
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private bool btransadd = false;
		private bool btransedt = false;
		private bool btransdel = false;

		private bool bdscntadd = false;
		private bool bdscntedt = false;
		private bool bdscntdel = false;

		private bool bfstoradd = false;
		private bool bfstoredt = false;
		private bool bfstordel = false;

		private string scusttrns = "";
		private string scustdisc = "";
		private string scustfstr = "";

		private string OrgSizeF		= "";
		private string OrgStatusF	 = "";
		private string OrgSizeT		 = "";
		private string OrgStatusT	 = "";

		private bool bAdd = false;

		private string OrgSize = "";
		private string OrgType = "";
		private string OrgStatus = "";
		private string OrgDGClass = "";
		private string OrgShipmtF = "";
		private string OrgCraneT = "";
		private string OrgShipmtT = "";
		private System.Windows.Forms.Label lblCustCodeDummy;
	}
}
