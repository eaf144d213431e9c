/*
 * Builds a terminal handling charge (THC) voucher for one ship call and saves it. The voucher has
 * a header and a list of charge and discount lines, and all of it is held in the tables of
 * TerminalSql.ds. On load, Mode "NEW" fetches a new voucher number; any other mode reloads an
 * existing voucher. Choosing a ship call, either from the lookup or by typing and validating it,
 * fills the header labels and calls GetData. GetData turns each non-zero container count into a
 * charge row through GetRate or GetRateTrans and then SaveItem. Discounts are added as "Disc" rows
 * in the same table. Generate saves the header and then the items, and sets Mode to "EDIT"; from
 * then on, each item or discount save writes to the database straight away.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolvoRio.StdRef.InterUtility;
using SolvoRio.SyriTia.SqlClass; 
namespace SolvoRio.SyriTia.Report
{
    /// <summary>
    /// Each row of the THCItem table carries a Status: "THCItem" marks a charge line and any other
    /// value a discount line. Every total and every editor panel on this form depends on that
    /// split.
    /// </summary>
    public class frmTHCEntry : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSCN;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Ship call number typed by the user. It is only checked in txtSCN_Validated while the box
        /// is editable.
        /// </summary>
        private System.Windows.Forms.TextBox txtSCN;
        private System.Windows.Forms.TextBox txtVoucherno;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbSA;
        private System.Windows.Forms.Label lbVessel;
        private System.Windows.Forms.Label lbRefNo;
        private System.Windows.Forms.Label lbETD;
        private System.Windows.Forms.Label lbETA;
        /// <summary>
        /// Filled from column or index 6 of the ship call row, and written to the header's
        /// AccountNo.
        /// </summary>
        private System.Windows.Forms.Label lbCode;
        /// <summary>
        /// Hidden label that holds column or index 8 of the ship call row. It is the key used to
        /// load the customer tariff, transhipment and discount tables, and it is written to
        /// AccountCode.
        /// </summary>
        private System.Windows.Forms.Label lbCode1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUnit3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUnit2;
        /// <summary>
        /// Holds the container count of the selected charge line. It is read-only, while Unit2 and
        /// Unit3 can be edited.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUnit1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unRate;
        private System.Windows.Forms.Button btnSaveItem;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Label lbDesc;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSaveD;
        private System.Windows.Forms.Button btnNewD;
        private System.Windows.Forms.Button btnDeleteD;
        private System.Windows.Forms.Button btnDisc;
        private System.Windows.Forms.Label lbDDesc;
        private System.Windows.Forms.TextBox txtDCode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unDisc;
        private System.Windows.Forms.Label label13;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unDiscAmt;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unTItem;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unTDisc;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unTotal;

        /// <summary>
        /// Owns the DataSet that every handler reads and writes. Its connection is also handed to
        /// refsql when the form loads.
        /// </summary>
        public TerminalSql TerminalSql = new TerminalSql();
        /// <summary>
        /// "NEW" makes Load fetch a new voucher number, and any other value makes it reload VouNo
        /// and sSCN. Generate sets it to "EDIT", and in that mode the item, discount and delete
        /// handlers save to the database at once.
        /// </summary>
        public string Mode="";
        /// <summary>
        /// Voucher number and ship call to reload. Both are read only when Mode is not "NEW".
        /// </summary>
        public string VouNo="";
        public string sSCN = "";
        public string sCode="";
        /// <summary>
        /// Written to VoucheredBy when the voucher is generated.
        /// </summary>
        public string userid="";

        /// <summary>
        /// Used for two things here: sharing the connection and getting the next running voucher
        /// number.
        /// </summary>
        private SolvoRio.SyriTia.Sql.RefTableSql refsql = new SyriTia.Sql.RefTableSql();

        /// <summary>
        /// Sum of Amount over the charge rows, with TotalD the sum over discount rows. The
        /// displayed net is Total - TotalD, so 450 and 45 show as 405.
        /// </summary>
        private double Total=0.00;
        private double TotalD=0.00;

        private System.ComponentModel.Container components = null;

        public frmTHCEntry()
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
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        /// <summary>
        /// Designer layout with two groups: the header (voucher, ship call and its details) and the
        /// item details (charge editor, discount editor, grid and totals). The rate, Unit1,
        /// discount and total editors are read-only and are filled only by code.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.lbCode1 = new System.Windows.Forms.Label();
            this.lbCode = new System.Windows.Forms.Label();
            this.lbSA = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbVessel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbRefNo = new System.Windows.Forms.Label();
            this.lbETD = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lbETA = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSCN = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSCN = new System.Windows.Forms.TextBox();
            this.txtVoucherno = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.unTotal = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.unTDisc = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.unTItem = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label13 = new System.Windows.Forms.Label();
            this.unDiscAmt = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.unDisc = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label12 = new System.Windows.Forms.Label();
            this.btnDeleteD = new System.Windows.Forms.Button();
            this.btnNewD = new System.Windows.Forms.Button();
            this.btnSaveD = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnDisc = new System.Windows.Forms.Button();
            this.lbDDesc = new System.Windows.Forms.Label();
            this.txtDCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.unUnit3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.unUnit2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.unUnit1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.unRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lbDesc = new System.Windows.Forms.Label();
            this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnSaveItem = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unTDisc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unTItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unDiscAmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unDisc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unUnit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unUnit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unUnit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Honeydew;
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.btnGenerate);
            this.groupBox1.Controls.Add(this.lbCode1);
            this.groupBox1.Controls.Add(this.lbCode);
            this.groupBox1.Controls.Add(this.lbSA);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.lbVessel);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lbRefNo);
            this.groupBox1.Controls.Add(this.lbETD);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.lbETA);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnSCN);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtSCN);
            this.groupBox1.Controls.Add(this.txtVoucherno);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Navy;
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(534, 192);
            this.groupBox1.TabIndex = 101;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "THC Header";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Maroon;
            this.button1.Location = new System.Drawing.Point(438, 56);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 23);
            this.button1.TabIndex = 239;
            this.button1.Text = "EXIT";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.BackColor = System.Drawing.Color.White;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerate.ForeColor = System.Drawing.Color.Maroon;
            this.btnGenerate.Location = new System.Drawing.Point(438, 28);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(76, 23);
            this.btnGenerate.TabIndex = 238;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // lbCode1
            // 
            this.lbCode1.BackColor = System.Drawing.Color.Ivory;
            this.lbCode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCode1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbCode1.Location = new System.Drawing.Point(402, 140);
            this.lbCode1.Name = "lbCode1";
            this.lbCode1.Size = new System.Drawing.Size(90, 18);
            this.lbCode1.TabIndex = 234;
            this.lbCode1.Visible = false;
            // 
            // lbCode
            // 
            this.lbCode.BackColor = System.Drawing.Color.Ivory;
            this.lbCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbCode.Location = new System.Drawing.Point(402, 118);
            this.lbCode.Name = "lbCode";
            this.lbCode.Size = new System.Drawing.Size(90, 18);
            this.lbCode.TabIndex = 233;
            // 
            // lbSA
            // 
            this.lbSA.BackColor = System.Drawing.Color.Ivory;
            this.lbSA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbSA.Location = new System.Drawing.Point(118, 118);
            this.lbSA.Name = "lbSA";
            this.lbSA.Size = new System.Drawing.Size(278, 18);
            this.lbSA.TabIndex = 232;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(28, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 18);
            this.label9.TabIndex = 231;
            this.label9.Text = "Shipping Agent";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbVessel
            // 
            this.lbVessel.BackColor = System.Drawing.Color.Ivory;
            this.lbVessel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVessel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbVessel.Location = new System.Drawing.Point(118, 96);
            this.lbVessel.Name = "lbVessel";
            this.lbVessel.Size = new System.Drawing.Size(278, 18);
            this.lbVessel.TabIndex = 230;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(74, 94);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 16);
            this.label6.TabIndex = 229;
            this.label6.Text = "Vessel ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRefNo
            // 
            this.lbRefNo.BackColor = System.Drawing.Color.Ivory;
            this.lbRefNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRefNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbRefNo.Location = new System.Drawing.Point(118, 74);
            this.lbRefNo.Name = "lbRefNo";
            this.lbRefNo.Size = new System.Drawing.Size(126, 18);
            this.lbRefNo.TabIndex = 228;
            // 
            // lbETD
            // 
            this.lbETD.BackColor = System.Drawing.Color.Ivory;
            this.lbETD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbETD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbETD.Location = new System.Drawing.Point(118, 162);
            this.lbETD.Name = "lbETD";
            this.lbETD.Size = new System.Drawing.Size(278, 20);
            this.lbETD.TabIndex = 225;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label22.Location = new System.Drawing.Point(82, 164);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(30, 18);
            this.label22.TabIndex = 227;
            this.label22.Text = "ETD";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbETA
            // 
            this.lbETA.BackColor = System.Drawing.Color.Ivory;
            this.lbETA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbETA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbETA.Location = new System.Drawing.Point(118, 140);
            this.lbETA.Name = "lbETA";
            this.lbETA.Size = new System.Drawing.Size(278, 18);
            this.lbETA.TabIndex = 224;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label20.Location = new System.Drawing.Point(80, 138);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(32, 18);
            this.label20.TabIndex = 226;
            this.label20.Text = "ETA";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(64, 74);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 16);
            this.label10.TabIndex = 210;
            this.label10.Text = "Ref. No.";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSCN
            // 
            this.btnSCN.BackColor = System.Drawing.Color.SteelBlue;
            this.btnSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSCN.ForeColor = System.Drawing.Color.LightBlue;
            this.btnSCN.Location = new System.Drawing.Point(220, 50);
            this.btnSCN.Name = "btnSCN";
            this.btnSCN.Size = new System.Drawing.Size(26, 20);
            this.btnSCN.TabIndex = 101;
            this.btnSCN.Click += new System.EventHandler(this.btnSCN_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(42, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 16);
            this.label2.TabIndex = 211;
            this.label2.Text = "Ship Call No.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(44, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 16);
            this.label4.TabIndex = 209;
            this.label4.Text = "Voucher No.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSCN
            // 
            this.txtSCN.BackColor = System.Drawing.Color.White;
            this.txtSCN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSCN.Location = new System.Drawing.Point(116, 50);
            this.txtSCN.Name = "txtSCN";
            this.txtSCN.Size = new System.Drawing.Size(98, 20);
            this.txtSCN.TabIndex = 100;
            this.txtSCN.Text = "";
            this.txtSCN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSCN_KeyDown);
            this.txtSCN.Validated += new System.EventHandler(this.txtSCN_Validated);
            // 
            // txtVoucherno
            // 
            this.txtVoucherno.BackColor = System.Drawing.Color.White;
            this.txtVoucherno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVoucherno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVoucherno.Location = new System.Drawing.Point(116, 26);
            this.txtVoucherno.Name = "txtVoucherno";
            this.txtVoucherno.ReadOnly = true;
            this.txtVoucherno.Size = new System.Drawing.Size(98, 20);
            this.txtVoucherno.TabIndex = 99;
            this.txtVoucherno.Text = "";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.unTotal);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.unTDisc);
            this.groupBox4.Controls.Add(this.unTItem);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.unDiscAmt);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.unDisc);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.btnDeleteD);
            this.groupBox4.Controls.Add(this.btnNewD);
            this.groupBox4.Controls.Add(this.btnSaveD);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.btnDisc);
            this.groupBox4.Controls.Add(this.lbDDesc);
            this.groupBox4.Controls.Add(this.txtDCode);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.unUnit3);
            this.groupBox4.Controls.Add(this.unUnit2);
            this.groupBox4.Controls.Add(this.unUnit1);
            this.groupBox4.Controls.Add(this.unRate);
            this.groupBox4.Controls.Add(this.lbDesc);
            this.groupBox4.Controls.Add(this.dbGrid);
            this.groupBox4.Controls.Add(this.txtCode);
            this.groupBox4.Controls.Add(this.btnSaveItem);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.Navy;
            this.groupBox4.Location = new System.Drawing.Point(2, 192);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(534, 366);
            this.groupBox4.TabIndex = 201;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Item Details";
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(350, 340);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(102, 16);
            this.label18.TabIndex = 267;
            this.label18.Text = "Total  Amount";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // unTotal
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unTotal.Appearance = appearance1;
            this.unTotal.FormatString = "##0.#0";
            this.unTotal.Location = new System.Drawing.Point(456, 338);
            this.unTotal.Name = "unTotal";
            this.unTotal.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unTotal.ReadOnly = true;
            this.unTotal.Size = new System.Drawing.Size(70, 21);
            this.unTotal.TabIndex = 266;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(164, 340);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(102, 16);
            this.label17.TabIndex = 265;
            this.label17.Text = "Total Discount Amt";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(8, 340);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 16);
            this.label14.TabIndex = 264;
            this.label14.Text = "Total Item Amt";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // unTDisc
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unTDisc.Appearance = appearance2;
            this.unTDisc.FormatString = "##0.#0";
            this.unTDisc.Location = new System.Drawing.Point(270, 338);
            this.unTDisc.Name = "unTDisc";
            this.unTDisc.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unTDisc.ReadOnly = true;
            this.unTDisc.Size = new System.Drawing.Size(70, 21);
            this.unTDisc.TabIndex = 263;
            // 
            // unTItem
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unTItem.Appearance = appearance3;
            this.unTItem.FormatString = "##0.#0";
            this.unTItem.Location = new System.Drawing.Point(88, 338);
            this.unTItem.Name = "unTItem";
            this.unTItem.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unTItem.ReadOnly = true;
            this.unTItem.Size = new System.Drawing.Size(70, 21);
            this.unTItem.TabIndex = 262;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(16, 192);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(92, 16);
            this.label13.TabIndex = 261;
            this.label13.Text = "Discount Amount";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // unDiscAmt
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unDiscAmt.Appearance = appearance4;
            this.unDiscAmt.FormatString = "##0.#0";
            this.unDiscAmt.Location = new System.Drawing.Point(114, 190);
            this.unDiscAmt.Name = "unDiscAmt";
            this.unDiscAmt.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unDiscAmt.ReadOnly = true;
            this.unDiscAmt.Size = new System.Drawing.Size(70, 21);
            this.unDiscAmt.TabIndex = 260;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(188, 170);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 16);
            this.label1.TabIndex = 259;
            this.label1.Text = "%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // unDisc
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unDisc.Appearance = appearance5;
            this.unDisc.FormatString = "00.#0";
            this.unDisc.Location = new System.Drawing.Point(114, 166);
            this.unDisc.Name = "unDisc";
            this.unDisc.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unDisc.ReadOnly = true;
            this.unDisc.Size = new System.Drawing.Size(70, 21);
            this.unDisc.TabIndex = 258;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(36, 168);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 16);
            this.label12.TabIndex = 257;
            this.label12.Text = "Discount";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDeleteD
            // 
            this.btnDeleteD.BackColor = System.Drawing.Color.White;
            this.btnDeleteD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteD.ForeColor = System.Drawing.Color.Maroon;
            this.btnDeleteD.Location = new System.Drawing.Point(464, 188);
            this.btnDeleteD.Name = "btnDeleteD";
            this.btnDeleteD.Size = new System.Drawing.Size(50, 23);
            this.btnDeleteD.TabIndex = 256;
            this.btnDeleteD.Text = "Delete";
            this.btnDeleteD.Click += new System.EventHandler(this.btnDeleteD_Click);
            // 
            // btnNewD
            // 
            this.btnNewD.BackColor = System.Drawing.Color.White;
            this.btnNewD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewD.ForeColor = System.Drawing.Color.Maroon;
            this.btnNewD.Location = new System.Drawing.Point(348, 188);
            this.btnNewD.Name = "btnNewD";
            this.btnNewD.Size = new System.Drawing.Size(50, 23);
            this.btnNewD.TabIndex = 255;
            this.btnNewD.Text = "New";
            this.btnNewD.Click += new System.EventHandler(this.btnNewD_Click);
            // 
            // btnSaveD
            // 
            this.btnSaveD.BackColor = System.Drawing.Color.White;
            this.btnSaveD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveD.ForeColor = System.Drawing.Color.Maroon;
            this.btnSaveD.Location = new System.Drawing.Point(406, 188);
            this.btnSaveD.Name = "btnSaveD";
            this.btnSaveD.Size = new System.Drawing.Size(50, 23);
            this.btnSaveD.TabIndex = 254;
            this.btnSaveD.Text = "Save";
            this.btnSaveD.Click += new System.EventHandler(this.btnSaveD_Click);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(6, 122);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 16);
            this.label11.TabIndex = 253;
            this.label11.Text = "Discount";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(4, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 252;
            this.label7.Text = "THC Item";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDisc
            // 
            this.btnDisc.BackColor = System.Drawing.Color.SteelBlue;
            this.btnDisc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisc.ForeColor = System.Drawing.Color.LightBlue;
            this.btnDisc.Location = new System.Drawing.Point(188, 142);
            this.btnDisc.Name = "btnDisc";
            this.btnDisc.Size = new System.Drawing.Size(26, 20);
            this.btnDisc.TabIndex = 251;
            this.btnDisc.Click += new System.EventHandler(this.btnDisc_Click);
            // 
            // lbDDesc
            // 
            this.lbDDesc.BackColor = System.Drawing.Color.Honeydew;
            this.lbDDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDDesc.Location = new System.Drawing.Point(216, 142);
            this.lbDDesc.Name = "lbDDesc";
            this.lbDDesc.Size = new System.Drawing.Size(226, 20);
            this.lbDDesc.TabIndex = 250;
            // 
            // txtDCode
            // 
            this.txtDCode.BackColor = System.Drawing.Color.LavenderBlush;
            this.txtDCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDCode.Location = new System.Drawing.Point(114, 142);
            this.txtDCode.Name = "txtDCode";
            this.txtDCode.ReadOnly = true;
            this.txtDCode.Size = new System.Drawing.Size(70, 20);
            this.txtDCode.TabIndex = 248;
            this.txtDCode.Text = "";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(34, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 16);
            this.label5.TabIndex = 249;
            this.label5.Text = "Charge Code";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(8, 112);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(510, 8);
            this.groupBox2.TabIndex = 247;
            this.groupBox2.TabStop = false;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(328, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 16);
            this.label8.TabIndex = 246;
            this.label8.Text = "Unit 3";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(198, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 245;
            this.label3.Text = "Unit 2";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // unUnit3
            // 
            appearance6.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unUnit3.Appearance = appearance6;
            this.unUnit3.FormatString = "#.#0";
            this.unUnit3.Location = new System.Drawing.Point(372, 86);
            this.unUnit3.Name = "unUnit3";
            this.unUnit3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unUnit3.Size = new System.Drawing.Size(72, 21);
            this.unUnit3.TabIndex = 244;
            // 
            // unUnit2
            // 
            appearance7.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unUnit2.Appearance = appearance7;
            this.unUnit2.FormatString = "#.#0";
            this.unUnit2.Location = new System.Drawing.Point(240, 86);
            this.unUnit2.Name = "unUnit2";
            this.unUnit2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unUnit2.Size = new System.Drawing.Size(72, 21);
            this.unUnit2.TabIndex = 243;
            // 
            // unUnit1
            // 
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unUnit1.Appearance = appearance8;
            this.unUnit1.FormatString = "#.#0";
            this.unUnit1.Location = new System.Drawing.Point(116, 86);
            this.unUnit1.Name = "unUnit1";
            this.unUnit1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unUnit1.ReadOnly = true;
            this.unUnit1.Size = new System.Drawing.Size(70, 21);
            this.unUnit1.TabIndex = 242;
            // 
            // unRate
            // 
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.unRate.Appearance = appearance9;
            this.unRate.FormatString = "#.#0";
            this.unRate.Location = new System.Drawing.Point(116, 62);
            this.unRate.Name = "unRate";
            this.unRate.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unRate.ReadOnly = true;
            this.unRate.Size = new System.Drawing.Size(70, 21);
            this.unRate.TabIndex = 241;
            // 
            // lbDesc
            // 
            this.lbDesc.BackColor = System.Drawing.Color.Honeydew;
            this.lbDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDesc.Location = new System.Drawing.Point(190, 38);
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Size = new System.Drawing.Size(254, 20);
            this.lbDesc.TabIndex = 240;
            // 
            // dbGrid
            // 
            this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.dbGrid.DisplayLayout.AutoFitColumns = true;
            this.dbGrid.Layouts.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridLayout[] {
																								  ultraGridLayout1});
            this.dbGrid.Location = new System.Drawing.Point(4, 214);
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.Size = new System.Drawing.Size(526, 120);
            this.dbGrid.TabIndex = 239;
            this.dbGrid.Text = "Listing";
            this.dbGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dbGrid_MouseDown);
            this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.Color.LavenderBlush;
            this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCode.Location = new System.Drawing.Point(116, 38);
            this.txtCode.Name = "txtCode";
            this.txtCode.ReadOnly = true;
            this.txtCode.Size = new System.Drawing.Size(70, 20);
            this.txtCode.TabIndex = 114;
            this.txtCode.Text = "";
            // 
            // btnSaveItem
            // 
            this.btnSaveItem.BackColor = System.Drawing.Color.White;
            this.btnSaveItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveItem.ForeColor = System.Drawing.Color.Maroon;
            this.btnSaveItem.Location = new System.Drawing.Point(464, 84);
            this.btnSaveItem.Name = "btnSaveItem";
            this.btnSaveItem.Size = new System.Drawing.Size(50, 23);
            this.btnSaveItem.TabIndex = 237;
            this.btnSaveItem.Text = "Save";
            this.btnSaveItem.Click += new System.EventHandler(this.btnSaveItem_Click);
            // 
            // label26
            // 
            this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label26.Location = new System.Drawing.Point(70, 88);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 16);
            this.label26.TabIndex = 229;
            this.label26.Text = "Unit 1";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(38, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 16);
            this.label15.TabIndex = 227;
            this.label15.Text = "Tariff Rate";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(36, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 16);
            this.label16.TabIndex = 226;
            this.label16.Text = "Charge Code";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmTHCEntry
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(538, 558);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTHCEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "THC Entry";
            this.Load += new System.EventHandler(this.frmTHCEntry_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.unTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unTDisc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unTItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unDiscAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unDisc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unUnit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unUnit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unUnit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
            this.ResumeLayout(false);

        }

        private void frmTHCEntry_Load(object sender, System.EventArgs e)
        {
            // The connection has to be shared before GetServRunno below can run.
            refsql.SetConnection = TerminalSql.GetConnection ;
            // Runs in both modes, before either branch.
            TerminalSql.OpenWrkBerthPerSCN();
            string sVoucher = "";
            if (Mode == "NEW")
            {
                // On failure the error is shown and the read-only voucher box stays empty.
                if (!refsql.GetServRunno(ref sVoucher)) MessageBox.Show(refsql.GetErrorMsg); else txtVoucherno.Text = sVoucher;
            }
            else
            {
                // An existing voucher cannot be generated again or moved to another ship call.
                btnGenerate.Enabled =false;
                btnSCN.Enabled = false; txtSCN.ReadOnly = true;
                // Apostrophes are doubled so the SCN can sit inside the quoted SQL literal.
                TerminalSql.GetSCN("where w.scn ='" + sSCN.Replace("'", "''") + "'");
                txtVoucherno.Text=VouNo.Trim();
                // If the ship call is not found, the labels, grid and totals stay blank.
                if (TerminalSql.ds.Tables["THCSCNLkp"].Rows.Count > 0)
                {
                    // Columns by position: 0 SCN, 1 ref no, 2 vessel, 4 ETA, 5 ETD, 6 lbCode, 7
                    // lbSA, 8 lbCode1. The lookup and validation handlers map columns the same
                    // way.
                    DataRow row = TerminalSql.ds.Tables["THCSCNLkp"].Rows[0];
                    txtSCN.Text = row[0].ToString().Trim();
                    lbRefNo.Text = row[1].ToString().Trim();
                    lbVessel.Text = row[2].ToString().Trim();
                    lbSA.Text = row[7].ToString().Trim();
                    lbCode.Text = row[6].ToString().Trim();
                    lbCode1.Text = row[8].ToString().Trim();
                    lbETA.Text = row[4].ToString().Trim(); 
                    lbETD.Text = row[5].ToString().Trim();
                    TerminalSql.OpenTHCHdr(" where th.VoucherNo='" + txtVoucherno.Text.Trim().Replace("'", "''") + "'");
                    TerminalSql.OpenTHCItem(" where i.VoucherNo='" + txtVoucherno.Text.Trim().Replace("'", "''") + "'");
                    dbGrid.DataSource = TerminalSql.ds.Tables["THCItem"];
                    dbGrid.DataBind();
                    // Charge rows add to Total and all other rows add to TotalD, starting from the
                    // fields' initial zero. For example, charges of 100 and 50 with a 15 discount
                    // give 150 and 15, shown as a net of 135.
                    foreach (DataRow Row in TerminalSql.ds.Tables["THCItem"].Rows)
                    {
                        if (Row["Status"].ToString() == "THCItem")
                            Total += Convert.ToDouble(Row["Amount"].ToString().Trim());
                        else TotalD += Convert.ToDouble(Row["Amount"].ToString().Trim());
                    }
                    unTItem.Value =Total;
                    unTDisc.Value =TotalD;
                    unTotal.Value =(Total - TotalD);
                }
            }
        }
    
        /// <summary>
        /// Opens the ship call lookup on the "SCN" table and does nothing if that table is not
        /// loaded. Any exception, including one raised inside GetData, ends up in the message box
        /// below.
        /// </summary>
        private void btnSCN_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (TerminalSql.ds.Tables.Contains("SCN"))
                {
                    frmLookup frmSCNSearch = null;
                    frmSCNSearch = new frmLookup();                    
                    // sSelected follows the field list order: 0 SCN, 1 VoucherNo, 2 vsl_name, 3
                    // voy_no, 4 eta, 5 etd, 6 ah_code, 7 trader_name, 8 sa. So lbSA gets
                    // trader_name and lbCode1 gets sa.
                    frmSCNSearch.FillList("Filter",TerminalSql.ds.Tables["SCN"],"","SCN,VoucherNo,vsl_name,voy_no,eta,etd,ah_code,trader_name,sa","SCN,Ref No,Vessel Name,Voyage,ETA, ETD,Account Code,Trader Name, Code","80,50,80,30,30,30,30,30,30,30","");
                    frmSCNSearch.ShowDialog();
                    if (frmSCNSearch.bSelect)
                    {
                        txtSCN.Text = frmSCNSearch.sSelected[0];
                        lbRefNo.Text=frmSCNSearch.sSelected[1];
                        lbVessel.Text =frmSCNSearch.sSelected[2];
                        lbSA.Text=frmSCNSearch.sSelected[7];
                        lbCode.Text=frmSCNSearch.sSelected[6];
                        lbCode1.Text = frmSCNSearch.sSelected[8];
                        lbETA.Text =frmSCNSearch.sSelected[4];
                        lbETD.Text =frmSCNSearch.sSelected[5];
                        // Must come after the labels are set, because GetData reads txtSCN,
                        // lbRefNo and lbCode1.
                        GetData();   
                    }
                    // Reached whether or not a row was picked.
                    frmSCNSearch.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.Source, "Error in LookupFilter");
            }
        }
        /// <summary>
        /// Reloads every table for the chosen ship call and customer, then rebuilds the charge
        /// lines from the berth counts. It loads berth info (by SCN and ref no), customer tariffs
        /// and transhipment rates (by lbCode1), tariff codes, and the header and items for the
        /// current voucher. It then runs one rate step per non-zero count and recomputes both
        /// totals from scratch.
        /// </summary>
        private void GetData()
        {
            TerminalSql.OpenWrkBerthPerInfo(txtSCN.Text.Trim(),lbRefNo.Text.Trim()); 
            TerminalSql.OpenRefCustTariff(lbCode1.Text.Trim());
            TerminalSql.OpenRefTariffCode();
            TerminalSql.OpenTHCHdr(" where th.VoucherNo='" + txtVoucherno.Text.Trim().Replace("'", "''") + "'");
            TerminalSql.OpenTHCItem(" where i.VoucherNo='" +txtVoucherno.Text.Trim().Replace("'", "''")+ "'");
            TerminalSql.OpenCustTrans(lbCode1.Text.Trim());
            dbGrid.DataSource = TerminalSql.ds.Tables["THCItem"];
            dbGrid.DataBind();
            // Without a berth info row, no charges are created and the totals are left unchanged.
            if (TerminalSql.ds.Tables.Contains("WrkBerthInfo") && TerminalSql.ds.Tables["WrkBerthInfo"].Rows.Count > 0)
            {
                DataRow row = TerminalSql.ds.Tables["WrkBerthInfo"].Rows[0];
                // DataRow values turn into "" for DBNull, so this skips DBNull, empty and the
                // exact text "0". Any other text is passed on as the count. The nine MT/FCL/LCL
                // counts are priced from RefCustTariff.
                if (row["MT20"].ToString() != "0" && row["MT20"].ToString() != "" && row["MT20"].ToString() != null) GetRate("20", "MT", row["MT20"].ToString());
                if (row["MT40"].ToString() != "0" && row["MT40"].ToString() != "" && row["MT40"].ToString() != null) GetRate("40", "MT", row["MT40"].ToString());
                if (row["MT45"].ToString() != "0" && row["MT45"].ToString() != "" && row["MT45"].ToString() != null) GetRate("45", "MT", row["MT45"].ToString());
                if (row["FCL20"].ToString() != "0" && row["FCL20"].ToString() != "" && row["FCL20"].ToString() != null) GetRate("20", "FCL", row["FCL20"].ToString());
                if (row["FCL40"].ToString() != "0" && row["FCL40"].ToString() != "" && row["FCL40"].ToString() != null) GetRate("40", "FCL", row["FCL40"].ToString());
                if (row["FCL45"].ToString() != "0" && row["FCL45"].ToString() != "" && row["FCL45"].ToString() != null) GetRate("45", "FCL", row["FCL45"].ToString());
                if (row["LCL20"].ToString() != "0" && row["LCL20"].ToString() != "" && row["LCL20"].ToString() != null) GetRate("20", "LCL", row["LCL20"].ToString());
                if (row["LCL40"].ToString() != "0" && row["LCL40"].ToString() != "" && row["LCL40"].ToString() != null) GetRate("40", "LCL", row["LCL40"].ToString());
                if (row["LCL45"].ToString() != "0" && row["LCL45"].ToString() != "" && row["LCL45"].ToString() != null) GetRate("45", "LCL", row["LCL45"].ToString());
                // The six transhipment counts are priced from CustTrans instead. Laden boxes use
                // the status text "FCL Or LCL", which must match the Status values in that table
                // exactly.
                if (row["TransMT20"].ToString() != "0" && row["TransMT20"].ToString() != "" && row["TransMT20"].ToString() != null) GetRateTrans("20", "MT", row["TransMT20"].ToString());
                if (row["TransMT40"].ToString() != "0" && row["TransMT40"].ToString() != "" && row["TransMT40"].ToString() != null) GetRateTrans("40", "MT", row["TransMT40"].ToString());
                if (row["TransMT45"].ToString() != "0" && row["TransMT45"].ToString() != "" && row["TransMT45"].ToString() != null) GetRateTrans("45", "MT", row["TransMT45"].ToString());
                if (row["TransLaden20"].ToString() != "0" && row["TransLaden20"].ToString() != "" && row["TransLaden20"].ToString() != null) GetRateTrans("20", "FCL Or LCL", row["TransLaden20"].ToString());
                if (row["TransLaden40"].ToString() != "0" && row["TransLaden40"].ToString() != "" && row["TransLaden40"].ToString() != null) GetRateTrans("40", "FCL Or LCL", row["TransLaden40"].ToString());
                if (row["TransLaden45"].ToString() != "0" && row["TransLaden45"].ToString() != "" && row["TransLaden45"].ToString() != null) GetRateTrans("45", "FCL Or LCL", row["TransLaden45"].ToString());
                // The sums restart at zero because SaveItem may have overwritten amounts of rows
                // that already existed.
                Total = 0;
                TotalD = 0;
                foreach (DataRow Row in TerminalSql.ds.Tables["THCItem"].Rows)
                {
                    if (Row["Status"].ToString().Trim() == "THCItem")
                    {
                        Total += Convert.ToDouble(Row["Amount"].ToString());
                    }
                    else TotalD += Convert.ToDouble(Row["Amount"].ToString());
                }
                unTItem.Value = Total;
                unTDisc.Value = TotalD;
                unTotal.Value = Total - TotalD;
            }
          }

        /// <summary>
        /// Prices one container size and status from the customer tariff. Here the parameter Total
        /// is the container count as text, and it hides the field of the same name. If no tariff
        /// row matches, nothing is added.
        /// </summary>
        private void GetRate(string Size, string Status, string Total)
        {
            if (TerminalSql.ds.Tables.Contains("RefCustTariff"))
            {
                DataTable dtTariff = TerminalSql.ds.Tables["RefCustTariff"];
                // Only the first row matching both size and status is used.
                DataRow[] OneRow = dtTariff.Select("Size='" + Size + "' and Status='" + Status + "'");
                string sCode="", sDesc ="",sRate="", sTariff="";
                double dAmount=0; 
                if (OneRow.Length > 0)
                {
                    DataRow One = OneRow[0];
                    sCode = One["Code"].ToString().Trim();
                    sDesc = One["Description"].ToString().Trim();
                    sRate = One["Rate"].ToString().Trim();
                    sTariff = One["Tariff"].ToString().Trim();
                    // Amount = count × rate. For example, a count of "3" at a rate of "150" gives
                    // 450.
                    dAmount = Convert.ToDouble(Total) * Convert.ToDouble(sRate);
                    // The line is keyed by the Tariff column, which SaveItem stores as ChrgCode.
                    SaveItem(sCode, sDesc, sRate, Convert.ToString(dAmount), Total,sTariff);
                }
            }
        }
        /// <summary>
        /// Same as GetRate, except that rates come from the CustTrans table used for transhipment
        /// counts.
        /// </summary>
        private void GetRateTrans(string Size, string Status, string Total)
        {
            if (TerminalSql.ds.Tables.Contains("CustTrans"))
            {
                DataTable dtTariff = TerminalSql.ds.Tables["CustTrans"];
                DataRow[] OneRow = dtTariff.Select("Size='" + Size + "' and Status='" + Status + "'");
                string sCode = "", sDesc = "", sRate = "", sTariff = "";
                double dAmount = 0;
                if (OneRow.Length > 0)
                {
                    DataRow One = OneRow[0];
                    sCode = One["Code"].ToString().Trim();
                    sDesc = One["Description"].ToString().Trim();
                    sRate = One["Rate"].ToString().Trim();
                    sTariff = One["Tariff"].ToString().Trim();
                    dAmount = Convert.ToDouble(Total) * Convert.ToDouble(sRate);
                    SaveItem(sCode, sDesc, sRate, Convert.ToString(dAmount), Total,sTariff);
                }
            }
        }

        /// <summary>
        /// Inserts a charge row into THCItem, or updates the row if one already exists with the
        /// same ChrgCode (taken from Tariff). Running GetData again therefore updates lines in
        /// place instead of adding duplicates. The change stays in memory until UpdateDB is called.
        /// </summary>
        private void SaveItem(string Code, string Desc, string Rate, string Amount, string Total,string Tariff)
        {
            DataRow[] OneRow = TerminalSql.ds.Tables["THCItem"].Select("ChrgCode='" + Tariff.Trim() + "'");
            DataRow OneR = null;
            if (OneRow.Length > 0) OneR = OneRow[0]; else OneR = TerminalSql.ds.Tables["THCItem"].NewRow();
            OneR["VoucherNo"] = txtVoucherno.Text.Trim() ;
            OneR["ChrgCode"] = Tariff.Trim() ;
            OneR["ChrgDesc"] = Desc.Trim();
            OneR["DocRefNo"] = lbRefNo.Text.Trim();
            // Unit1 stores the container count. Unit2 and Unit3 take whatever the editors hold,
            // which is 0 after setItem.
            OneR["Unit1"] = Convert.ToDouble(Total.Trim());
            OneR["Unit2"] = unUnit2.Value;
            OneR["Unit3"] = unUnit3.Value;
            OneR["TariffRate"] = Convert.ToDouble(Rate.Trim());
            OneR["Amount"] = Convert.ToDouble(Amount.Trim());
            // This Status puts the row into Total and opens it in the charge editor when
            // double-clicked.
            OneR["Status"] = "THCItem";
            if (OneRow.Length == 0) TerminalSql.ds.Tables["THCItem"].Rows.Add(OneR);
          }
        
            

        /// <summary>
        /// Inserts or updates the header row for this voucher, stamps it as vouchered by userid at
        /// the current time, and stores the displayed net total.
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {
            DataRow[] HdrRow = TerminalSql.ds.Tables["THCHdr"].Select("VoucherNo='" + txtVoucherno.Text.Trim().Replace("'", "''") + "'");
            DataRow OneRow = HdrRow.Length > 0 ? HdrRow[0] : TerminalSql.ds.Tables["THCHdr"].NewRow();
            OneRow["VoucherNo"] = txtVoucherno.Text.Trim();
            OneRow["SCN"] = txtSCN.Text.Trim();
            OneRow["RefNo"] = lbRefNo.Text.Trim();
            OneRow["AccountNo"] = lbCode.Text.Trim();
            OneRow["AccountCode"] = lbCode1.Text.Trim();
            OneRow["Vouchered"] = true;
            OneRow["VoucheredOn"] = DateTime.Now;
            OneRow["VoucheredBy"] = userid;
            OneRow["THC"] = true;
            OneRow["TtlAmount"] = unTotal.Value;
            if (HdrRow.Length == 0) TerminalSql.ds.Tables["THCHdr"].Rows.Add(OneRow);
                    // The header is saved first, and the items are saved only if the header save
                    // succeeded. After a full success, Mode becomes "EDIT" and the button is
                    // disabled, so later changes save straight away.
                    if (!TerminalSql.UpdateDB("THCHdr")) MessageBox.Show(TerminalSql.GetErrorMsg); else
                {
                    if (!TerminalSql.UpdateDB("THCItem")) MessageBox.Show(TerminalSql.GetErrorMsg); else
                    {   MessageBox.Show("Voucher No " + txtVoucherno.Text + " Successfully Generated");
                        btnGenerate.Enabled = false; Mode = "EDIT"; }
    
                } 
        }

        /// <summary>
        /// Clears both editor panels, then loads the grid row into the charge panel or the discount
        /// panel according to its Status.
        /// </summary>
        private void ShowItemEntry(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
        {
            setItem();
            setDisc();
            if (aRow.Cells["Status"].Value.ToString() == "THCItem")
            {
                txtCode.Text = aRow.Cells["ChrgCode"].Value.ToString();
                lbDesc.Text = aRow.Cells["ChrgDesc"].Value.ToString();
                unRate.Value = aRow.Cells["TariffRate"].Value.ToString();
                unUnit1.Value = aRow.Cells["Unit1"].Value.ToString();
                unUnit2.Value = aRow.Cells["Unit2"].Value.ToString();
                unUnit3.Value = aRow.Cells["Unit3"].Value.ToString();
              }
            else
            {
                txtDCode.Text = aRow.Cells["ChrgCode"].Value.ToString();
                lbDDesc.Text = aRow.Cells["ChrgDesc"].Value.ToString();
                // For discount rows, TariffRate holds the discount as a fraction, for example 0.1.
                unDisc.Value = aRow.Cells["TariffRate"].Value.ToString();
                unDiscAmt.Value = aRow.Cells["Amount"].Value.ToString();
            }

        }
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On a double-click, finds the grid row under the mouse pointer. Clicks on the header or
        /// on empty space give no row and are ignored.
        /// </summary>
        private void dbGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Clicks == 2)
            {
                Infragistics.Win.UIElement aUIElement = dbGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));

                Infragistics.Win.UltraWinGrid.UltraGridRow aRow = (Infragistics.Win.UltraWinGrid.UltraGridRow)aUIElement.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));

                if (aRow != null)
                    ShowItemEntry(aRow);
            }
        }

        /// <summary>
        /// Columns are set by position, so this depends on the column order of the THCItem query.
        /// Columns 0, 3 and 9 are hidden, and 4 to 8 are formatted as right-aligned numbers.
        /// </summary>
        private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            dbGrid.DisplayLayout.Bands[0].Columns[1].Header.Caption = "Charge Code"; 
            dbGrid.DisplayLayout.Bands[0].Columns[2].Header.Caption = "Description"; 
            dbGrid.DisplayLayout.Bands[0].Columns[7].Header.Caption = "Tariff Rate"; 
            dbGrid.DisplayLayout.Bands[0].Columns[8].Header.Caption = "Amount";
            dbGrid.DisplayLayout.Bands[0].Columns[4].Format = "##,##0.00";
            dbGrid.DisplayLayout.Bands[0].Columns[5].Format = "##,##0.00";
            dbGrid.DisplayLayout.Bands[0].Columns[6].Format = "##,##0.00";
            dbGrid.DisplayLayout.Bands[0].Columns[7].Format = "##,##0.00";
            dbGrid.DisplayLayout.Bands[0].Columns[8].Format = "##,##0.00";
            dbGrid.DisplayLayout.Bands[0].Columns[4].CellAppearance.TextHAlign = 
                Infragistics.Win.HAlign.Right;
            dbGrid.DisplayLayout.Bands[0].Columns[5].CellAppearance.TextHAlign =
                Infragistics.Win.HAlign.Right;
            dbGrid.DisplayLayout.Bands[0].Columns[6].CellAppearance.TextHAlign =
                Infragistics.Win.HAlign.Right;
            dbGrid.DisplayLayout.Bands[0].Columns[7].CellAppearance.TextHAlign =
                Infragistics.Win.HAlign.Right;
            dbGrid.DisplayLayout.Bands[0].Columns[8].CellAppearance.TextHAlign =
                Infragistics.Win.HAlign.Right;
            dbGrid.DisplayLayout.Bands[0].Columns[0].Hidden = true;
            dbGrid.DisplayLayout.Bands[0].Columns[3].Hidden = true;
            dbGrid.DisplayLayout.Bands[0].Columns[9].Hidden = true;
        }

        /// <summary>
        /// Saves only the edited Unit2 and Unit3 into the charge row whose ChrgCode matches
        /// txtCode. Amount, TariffRate and the totals are not changed. If no row matches, nothing
        /// happens and the panels are not cleared.
        /// </summary>
        private void btnSaveItem_Click(object sender, System.EventArgs e)
        {
            DataRow[] OneRow = TerminalSql.ds.Tables["THCItem"].Select("ChrgCode='" + txtCode.Text.Trim ()+ "'");
            DataRow OneR = null;
            if (OneRow.Length > 0)
            {
                OneR = OneRow[0];
                OneR["Unit2"] = unUnit2.Value;
                OneR["Unit3"] = unUnit3.Value;
                // Outside "EDIT", the change is saved with everything else when Generate is
                // clicked.
                if (Mode == "EDIT")
                {
                    if (!TerminalSql.UpdateDB("THCItem")) MessageBox.Show(TerminalSql.GetErrorMsg); else MessageBox.Show("Record Updated");
                }
               setItem();
               setDisc();
            }
        }

        /// <summary>
        /// Loads the discounts for the customer in lbCode1 and lets the user pick one. The
        /// percentage is stored as a fraction and applied to the current charge total. For example,
        /// 10 becomes 0.1, and with Total 450 the discount amount is 45.
        /// </summary>
        private void btnDisc_Click(object sender, System.EventArgs e)
        {
            TerminalSql.OpenCustDisc(lbCode1.Text.Trim());
            if (TerminalSql.ds.Tables.Contains("CustDisc"))
            {
                frmLookup frmDiscSearch = null;
                frmDiscSearch = new frmLookup();
                frmDiscSearch.FillList("Filter", TerminalSql.ds.Tables["CustDisc"], "", "DiscCode,DiscDescription,Discount", "Code,Description,Discount(%)", "50,100,20", "");
                frmDiscSearch.ShowDialog();
                if (frmDiscSearch.bSelect)
                {
                    txtDCode.Text = frmDiscSearch.sSelected[0];
                    lbDDesc.Text = frmDiscSearch.sSelected[1];
                    // The fraction is set through Text and then read back through Value on the
                    // next line.
                    unDisc.Text = Convert.ToString((Convert.ToDouble(frmDiscSearch.sSelected[2].ToString()))/100);
                    unDiscAmt.Value = (Convert.ToDouble(unDisc.Value) * Total);
                }
                frmDiscSearch.Dispose();
            }
        }

        private void btnNewD_Click(object sender, System.EventArgs e)
        {
            // Clears the discount panel so a new discount can be picked.
            setDisc();
        }

        private void setDisc()
        {
            txtDCode.Text = "";
            lbDDesc.Text = "";
            unDisc.Value = 0.00;
            unDiscAmt.Value = 0.00;
        }
        private void setItem()
        {
            txtCode.Text = "";
            lbDesc.Text = "";
            unRate.Value = 0.00;
            unUnit1.Value = 0.00;
            unUnit2.Value = 0.00;
            unUnit3.Value = 0.00;
            
          
        }
        /// <summary>
        /// Inserts or updates a discount row keyed by the chosen discount code. It zeroes the
        /// units, sets Status to "Disc", and then recomputes both totals from every row in THCItem.
        /// </summary>
        private void btnSaveD_Click(object sender, System.EventArgs e)
        {
            Total = 0;
            TotalD = 0;
            DataRow[] OneRow = TerminalSql.ds.Tables["THCItem"].Select("ChrgCode='" + txtDCode.Text.Trim() + "'");
            DataRow OneR = null;
            if (OneRow.Length > 0)
                OneR = OneRow[0]; else OneR = TerminalSql.ds.Tables["THCItem"].NewRow();
            OneR["VoucherNo"] = txtVoucherno.Text.Trim();
            OneR["ChrgCode"] = txtDCode.Text.Trim();
            OneR["ChrgDesc"] = lbDDesc.Text.Trim();
            OneR["DocRefNo"] = lbRefNo.Text.Trim();
            OneR["Unit1"] = 0.00;
            OneR["Unit2"] = 0.00;
            OneR["Unit3"] = 0.00;
            OneR["TariffRate"] = unDisc.Value;
            OneR["Amount"] = unDiscAmt.Value;
            OneR["Status"] = "Disc";
            if (OneRow.Length == 0) TerminalSql.ds.Tables["THCItem"].Rows.Add(OneR);
            foreach (DataRow Row in TerminalSql.ds.Tables["THCItem"].Rows)
               {
                   if (Row["Status"].ToString() == "THCItem")
                       Total += Convert.ToDouble(Row["Amount"].ToString().Trim());
                   else TotalD += Convert.ToDouble(Row["Amount"].ToString().Trim());
               }
                unTItem.Value =Total;
                unTDisc.Value =TotalD;
                unTotal.Value =(Total - TotalD);
            // In "EDIT" mode, the header total is saved first through EditHdr, and the item table
            // is written only if that save succeeds.
            if (Mode == "EDIT")
            {
                if (EditHdr())
                {
                    if (!TerminalSql.UpdateDB("THCItem")) MessageBox.Show(TerminalSql.GetErrorMsg); else MessageBox.Show("Record Updated");
                }
            }
            setItem();
            setDisc();
        }

        /// <summary>
        /// Removes the discount row whose ChrgCode matches txtDCode and subtracts its amount from
        /// the totals. For example, with TotalD 45, removing a 45 discount brings the net back to
        /// Total. The save below runs whether or not a row was found.
        /// </summary>
        private void btnDeleteD_Click(object sender, System.EventArgs e)
        {
            DataRow[] OneRow = TerminalSql.ds.Tables["THCItem"].Select("ChrgCode='" + txtDCode.Text.Trim() + "'");
            DataRow OneR = null;
            if (OneRow.Length > 0)
            {
                OneR = OneRow[0];
                TotalD -= Convert.ToDouble(OneR["Amount"]);
                unTDisc.Value = TotalD;
                unTotal.Value = (Total - TotalD);
                // Delete marks a row loaded from the database for deletion on the next UpdateDB. A
                // row added since the last save is removed outright.
                OneR.Delete();
            }
            else MessageBox.Show("Cannot Find Record");
            if (Mode == "EDIT")
            {
                if (EditHdr())
                {
                    if (!TerminalSql.UpdateDB("THCItem")) MessageBox.Show(TerminalSql.GetErrorMsg); else MessageBox.Show("Record Updated");
                }
            }
            setItem();
            setDisc();
        }
        /// <summary>
        /// Copies the displayed net total into this voucher's header row and saves the header. It
        /// returns false if the row is missing or the save fails, and callers then skip saving the
        /// items.
        /// </summary>
        private bool EditHdr()
        {
            bool bOk=false;
            DataRow[] OneRow = TerminalSql.ds.Tables["THCHdr"].Select("VoucherNo='" + txtVoucherno.Text.Trim()+ "'");
            DataRow OneR = null;
            if (OneRow.Length > 0)
            {
                OneR = OneRow[0];
                OneR["TtlAmount"] = unTotal.Value;
                bOk = true;
            }
            else MessageBox.Show("Cannot Find Record");
            if (bOk)
            {
                if (!TerminalSql.UpdateDB("THCHdr")) { MessageBox.Show(TerminalSql.GetErrorMsg); bOk = false; }
            }
            return bOk;
        }
        /// <summary>
        /// Moves focus forward when Return is pressed. If focus lands on a Button, it calls itself
        /// with that button, so buttons are skipped.
        /// </summary>
        private void CommonKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl((Control)sender, true, true, true, true);
                if (this.ActiveControl.GetType().Name == "Button") CommonKeyDown(this.ActiveControl, e);
            }
        }

        private void txtSCN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CommonKeyDown(sender, e);            
        }

        /// <summary>
        /// Runs only while the box holds text and is editable, so an existing voucher opened
        /// read-only is never checked again.
        /// </summary>
        private void txtSCN_Validated(object sender, System.EventArgs e)
        {
            if (txtSCN.Text != "" && !txtSCN.ReadOnly)
            {
                // The typed SCN must exist in the "SCN" table loaded for the lookup.
                DataRow[] OneRow = TerminalSql.ds.Tables["SCN"].Select("SCN='" + txtSCN.Text.Trim().Replace("'", "''") + "'");                
                if (OneRow.Length <= 0)
                {
                    MessageBox.Show("Invalid SCN No...");
                    txtSCN.Text =""; lbRefNo.Text =""; lbVessel.Text =""; lbSA.Text =""; lbCode.Text =""; 
                    lbCode1.Text = ""; lbETA.Text =""; lbETD.Text =""; txtSCN.Focus();
                    // Clears the grid's rows without marking them deleted, so nothing is removed
                    // from the database.
                    if (TerminalSql.ds.Tables.Contains("THCItem")) TerminalSql.ds.Tables["THCItem"].Rows.Clear();
                }
                else
                {
                    // Fills the labels with the same column mapping as Load, then rebuilds the
                    // charge lines.
                    DataRow OneR = OneRow[0];
                    txtSCN.Text = OneR[0].ToString().Trim();
                    lbRefNo.Text=OneR[1].ToString().Trim();
                    lbVessel.Text =OneR[2].ToString().Trim();
                    lbSA.Text=OneR[7].ToString().Trim();
                    lbCode.Text=OneR[6].ToString().Trim();
                    lbCode1.Text = OneR[8].ToString().Trim();
                    lbETA.Text =OneR[4].ToString().Trim();
                    lbETD.Text =OneR[5].ToString().Trim();
                    GetData();   
                }
            }
        }

        
        

        
    }
}
