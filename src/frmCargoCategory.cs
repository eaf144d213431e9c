/*
 * Maintains cargo category records in a Windows form: a grid lists the OPRCARGO table held by the
 * LocationSql object, the top panel filters or prints it, and a lower entry box edits one record.
 * Load fills the grid with no filter, disables the entry box and fills the Doc ID combo from
 * RefTableSql. Clicking or moving to a grid row copies its cells into the entry fields. New and
 * Edit unlock the box, and Save or Delete change rows of sql.ds in memory before pushing them with
 * UpdateOprCargo. Each of the three actions first checks MainForm.Security_cv.Access_cm, and Save
 * and Delete write a user log.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ra.StandardUI;
using SolvoRio.SyriTia.ContainerCY;

using SolvoRio.AccessRight.Access;
using SolvoRio.SyriTia.Report; 
using SolvoRio.SyriTia.Sql;
using LocationSql = SolvoRio.SyriTia.ContainerCY.LocationSql;

namespace SolvoRio.SyriTia {
	public class frmCargoCategory : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDocId;
        /// <summary>
        /// dDesc and cCode are the search criteria in the top panel; the txt fields and cmbType in
        /// the lower box hold the record being entered.
        /// </summary>
        private System.Windows.Forms.TextBox dDesc;
		private System.Windows.Forms.TextBox cCode;
		private System.Windows.Forms.TextBox txtCargoCode;
		private System.Windows.Forms.TextBox txtChrgCode;
		private Infragistics.Win.UltraWinGrid.UltraGrid ug;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox cmbType;
		private Button btnExit_1;
        private Button btnEdit_1;
		private Button btnNew_1;
		private Button btnSave_1;
		private Button btnDel_1;

		/// <summary>
		/// Copied into the report object on Load, so it must be set before the form is shown.
		/// </summary>
		public string User = "";
        /// <summary>
        /// Its ds holds the OPRCARGO table that the grid is bound to; Save and Delete look up and
        /// change rows of that same table.
        /// </summary>
        public LocationSql sql = new LocationSql();
        /// <summary>
        /// Receives the DocId table from refsql and serves as the combo's data source.
        /// </summary>
        public DataSet ds = new DataSet();
        /// <summary>
        /// The row last written by Save, either an existing matching row or a newly created one.
        /// </summary>
        public DataRow newRow = null;
        public RefTableSql refsql = new RefTableSql();

        internal System.Data.DataSet dsCargo = new DataSet();
        internal System.Data.DataSet dsDesc = new DataSet();

        //Variable

        private reportUtil rptObj = new reportUtil();
      

		private System.ComponentModel.Container components = null;

		public frmCargoCategory()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCargoCategory));
            groupBox1 = new System.Windows.Forms.GroupBox();
            panel1 = new System.Windows.Forms.Panel();
            btnRefresh = new System.Windows.Forms.Button();
            dDesc = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            btnFilter = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            cCode = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            cmbType = new System.Windows.Forms.ComboBox();
            txtChrgCode = new System.Windows.Forms.TextBox();
            txtDocId = new System.Windows.Forms.TextBox();
            txtDesc = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            txtCargoCode = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            ug = new Infragistics.Win.UltraWinGrid.UltraGrid();
            groupBox4 = new System.Windows.Forms.GroupBox();
            btnExit_1 = new System.Windows.Forms.Button();
            btnEdit_1 = new System.Windows.Forms.Button();
            btnNew_1 = new System.Windows.Forms.Button();
            btnSave_1 = new System.Windows.Forms.Button();
            btnDel_1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ug)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(panel1);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            groupBox1.Location = new System.Drawing.Point(16, 16);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(736, 112);
            groupBox1.TabIndex = 143;
            groupBox1.TabStop = false;
            groupBox1.Text = "Searching the Information...";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            panel1.Controls.Add(btnRefresh);
            panel1.Controls.Add(dDesc);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(btnFilter);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(cCode);
            panel1.Location = new System.Drawing.Point(8, 24);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(720, 80);
            panel1.TabIndex = 0;
            // 
            // btnRefresh
            // 
            btnRefresh.BackColor = System.Drawing.Color.WhiteSmoke;
            btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnRefresh.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            btnRefresh.Location = new System.Drawing.Point(440, 16);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(72, 24);
            btnRefresh.TabIndex = 88;
            btnRefresh.Text = "Refresh";
            btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dDesc
            // 
            dDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            dDesc.Location = new System.Drawing.Point(120, 48);
            dDesc.MaxLength = 15;
            dDesc.Name = "dDesc";
            dDesc.Size = new System.Drawing.Size(312, 21);
            dDesc.TabIndex = 1;
            dDesc.Text = "";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(14, 50);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 16);
            label1.TabIndex = 87;
            label1.Text = "Description";
            // 
            // btnFilter
            // 
            btnFilter.BackColor = System.Drawing.Color.WhiteSmoke;
            btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnFilter.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            btnFilter.Location = new System.Drawing.Point(520, 16);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(72, 24);
            btnFilter.TabIndex = 2;
            btnFilter.Text = "Filter";
            btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnPrint
            // 
            btnPrint.BackColor = System.Drawing.Color.WhiteSmoke;
            btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnPrint.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            btnPrint.Location = new System.Drawing.Point(600, 16);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(72, 24);
            btnPrint.TabIndex = 3;
            btnPrint.Text = "Print";
            btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(12, 16);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(96, 16);
            label2.TabIndex = 7;
            label2.Text = "Cargo Code";
            // 
            // cCode
            // 
            cCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cCode.ForeColor = System.Drawing.SystemColors.ControlText;
            cCode.Location = new System.Drawing.Point(120, 16);
            cCode.MaxLength = 15;
            cCode.Name = "cCode";
            cCode.Size = new System.Drawing.Size(96, 21);
            cCode.TabIndex = 0;
            cCode.Text = "";
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.Color.LightSteelBlue;
            groupBox2.Controls.Add(cmbType);
            groupBox2.Controls.Add(txtChrgCode);
            groupBox2.Controls.Add(txtDocId);
            groupBox2.Controls.Add(txtDesc);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(txtCargoCode);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(label8);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            groupBox2.Location = new System.Drawing.Point(16, 432);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(664, 152);
            groupBox2.TabIndex = 145;
            groupBox2.TabStop = false;
            groupBox2.Text = "Cargo Category--New Entry";
            // 
            // cmbType
            // 
            System.Windows.Forms.ComboBox.ObjectCollection cmbType_Items = cmbType.Items;
            object[] cmbType_Items_Items = new object[]{
            "SU",
            "ST",
            "THC",
            "CHST"};
            cmbType_Items.AddRange(cmbType_Items_Items);
            cmbType.Location = new System.Drawing.Point(120, 88);
            cmbType.Name = "cmbType";
            cmbType.Size = new System.Drawing.Size(104, 21);
            cmbType.TabIndex = 115;
            // 
            // txtChrgCode
            // 
            txtChrgCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtChrgCode.ForeColor = System.Drawing.Color.Black;
            txtChrgCode.Location = new System.Drawing.Point(120, 120);
            txtChrgCode.MaxLength = 15;
            txtChrgCode.Name = "txtChrgCode";
            txtChrgCode.Size = new System.Drawing.Size(104, 21);
            txtChrgCode.TabIndex = 105;
            txtChrgCode.Text = "";
            // 
            // txtDocId
            // 
            txtDocId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtDocId.ForeColor = System.Drawing.Color.Black;
            txtDocId.Location = new System.Drawing.Point(520, 120);
            txtDocId.MaxLength = 250;
            txtDocId.Name = "txtDocId";
            txtDocId.Size = new System.Drawing.Size(104, 21);
            txtDocId.TabIndex = 5;
            txtDocId.Text = "";
            txtDocId.Visible = false;
            // 
            // txtDesc
            // 
            txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtDesc.ForeColor = System.Drawing.Color.Black;
            txtDesc.Location = new System.Drawing.Point(120, 56);
            txtDesc.MaxLength = 15;
            txtDesc.Name = "txtDesc";
            txtDesc.Size = new System.Drawing.Size(336, 21);
            txtDesc.TabIndex = 2;
            txtDesc.Text = "";
            // 
            // label6
            // 
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(24, 56);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(72, 16);
            label6.TabIndex = 44;
            label6.Text = "Description";
            // 
            // txtCargoCode
            // 
            txtCargoCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtCargoCode.ForeColor = System.Drawing.Color.Black;
            txtCargoCode.Location = new System.Drawing.Point(120, 26);
            txtCargoCode.MaxLength = 15;
            txtCargoCode.Name = "txtCargoCode";
            txtCargoCode.Size = new System.Drawing.Size(104, 21);
            txtCargoCode.TabIndex = 0;
            txtCargoCode.Text = "";
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(24, 26);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(92, 16);
            label7.TabIndex = 40;
            label7.Text = "Cargo Code";
            // 
            // label5
            // 
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(24, 88);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(72, 16);
            label5.TabIndex = 51;
            label5.Text = "Doc ID";
            // 
            // label8
            // 
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Location = new System.Drawing.Point(24, 120);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(96, 16);
            label8.TabIndex = 104;
            label8.Text = "Charges Code";
            // 
            // ug
            // 
            ug.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            ug.Location = new System.Drawing.Point(16, 136);
            ug.Name = "ug";
            ug.Size = new System.Drawing.Size(664, 278);
            ug.TabIndex = 146;
            ug.Text = "Listing";
            ug.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ug_MouseDown);
            ug.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ug_SelectChanged);
            ug.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ug_InitializeLayout);
            // 
            // groupBox4
            // 
            groupBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            groupBox4.Controls.Add(this.btnExit_1);
            groupBox4.Controls.Add(this.btnEdit_1);
            groupBox4.Controls.Add(this.btnNew_1);
            groupBox4.Controls.Add(this.btnSave_1);
            groupBox4.Controls.Add(this.btnDel_1);
            groupBox4.Location = new System.Drawing.Point(688, 136);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(64, 208);
            groupBox4.TabIndex = 159;
            groupBox4.TabStop = false;
            // 
            // btnExit_1
            // 
            this.btnExit_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit_1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExit_1.Image = ((System.Drawing.Image)(resources.GetObject("btnExit_1.Image")));
            this.btnExit_1.Location = new System.Drawing.Point(10, 164);
            this.btnExit_1.Name = "btnExit_1";
            this.btnExit_1.Size = new System.Drawing.Size(40, 36);
            this.btnExit_1.TabIndex = 5;
            this.btnExit_1.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnEdit_1
            // 
            this.btnEdit_1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnEdit_1.Location = new System.Drawing.Point(10, 54);
            this.btnEdit_1.Name = "btnEdit_1";
            this.btnEdit_1.Size = new System.Drawing.Size(40, 32);
            this.btnEdit_1.TabIndex = 1;
            this.btnEdit_1.Text = "&Edit";
            this.btnEdit_1.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew_1
            // 
            this.btnNew_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew_1.BackColor = System.Drawing.Color.White;
            this.btnNew_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew_1.Image = ((System.Drawing.Image)(resources.GetObject("btnNew_1.Image")));
            this.btnNew_1.Location = new System.Drawing.Point(10, 18);
            this.btnNew_1.Name = "btnNew_1";
            this.btnNew_1.Size = new System.Drawing.Size(40, 34);
            this.btnNew_1.TabIndex = 0;
            this.btnNew_1.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave_1
            // 
            this.btnSave_1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave_1.Image = ((System.Drawing.Image)(resources.GetObject("btnSave_1.Image")));
            this.btnSave_1.Location = new System.Drawing.Point(10, 126);
            this.btnSave_1.Name = "btnSave_1";
            this.btnSave_1.Size = new System.Drawing.Size(40, 34);
            this.btnSave_1.TabIndex = 3;
            this.btnSave_1.Text = "`";
            this.btnSave_1.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel_1
            // 
            this.btnDel_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel_1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDel_1.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_1.Image")));
            this.btnDel_1.Location = new System.Drawing.Point(10, 88);
            this.btnDel_1.Name = "btnDel_1";
            this.btnDel_1.Size = new System.Drawing.Size(40, 34);
            this.btnDel_1.TabIndex = 2;
            this.btnDel_1.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // frmCargoCategory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(800, 645);
            this.Controls.Add(groupBox4);
            this.Controls.Add(ug);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Name = "frmCargoCategory";
            this.Text = "Cargo Category";
            this.Load += new System.EventHandler(this.frmCargoCategory_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ug)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// The user name goes to the report object first. The grid is loaded before the entry box
		/// is disabled and before the combo gets its data source.
		/// </summary>
		private void frmCargoCategory_Load(object sender, System.EventArgs e) {

            rptObj.sUserName_p = this.User;
            SetUI();
            SetMandatory();
            GetList("");
            EnableControl(false);
            SetComboBox();

		}

        private void ug_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e) {

            // Each column key must match a column of the OPRCARGO table bound in GetList.
            ug.DisplayLayout.Bands[0].Columns["Code"].Width = 80;
            ug.DisplayLayout.Bands[0].Columns["Code"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["Code"].Header.Caption = "Cargo Code";

            ug.DisplayLayout.Bands[0].Columns["Description"].Width = 200;
            ug.DisplayLayout.Bands[0].Columns["Description"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = "Description";

            ug.DisplayLayout.Bands[0].Columns["DocId"].Width = 80;
            ug.DisplayLayout.Bands[0].Columns["DocId"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["DocId"].Header.Caption = "Doc ID";

            ug.DisplayLayout.Bands[0].Columns["ChrgCode"].Width = 120;
            ug.DisplayLayout.Bands[0].Columns["ChrgCode"].Hidden = false;
            ug.DisplayLayout.Bands[0].Columns["ChrgCode"].Header.Caption = "Charges Code";

        }
        //--- to retrieve the selected rec into the edit fields ---//
        private void ug_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            Infragistics.Win.UIElement aUIElement;
            Infragistics.Win.UltraWinGrid.UltraGridRow aRow;
            // Hit-tests the grid: finds the UI element under the pointer, then asks it for its
            // enclosing row, which is null over headers or empty space.
            aUIElement = ug.DisplayLayout.UIElement.ElementFromPoint(new System.Drawing.Point(e.X, e.Y));
            aRow = (Infragistics.Win.UltraWinGrid.UltraGridRow)aUIElement.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));

            // Only a left click on a row loads it; other buttons do nothing here.
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                if (aRow != null) {
                    ShowDbDetail(aRow);
                }
            }
        } 
        /// <summary>
        /// to show detail in edit box given selected row
        /// </summary>
        /// <param name="aRow"></param>
        private void ShowDbDetail(Infragistics.Win.UltraWinGrid.UltraGridRow aRow) {

            // A DBNull cell gives an empty string through ToString, so blank cells clear the
            // field.
            txtCargoCode.Text = aRow.Cells["Code"].Value.ToString().Trim();
            txtDesc.Text = aRow.Cells["Description"].Value.ToString().Trim();
            // Selects the combo item by value, which works through the ValueMember set in
            // SetComboBox.
            cmbType.SelectedValue = aRow.Cells["DocId"].Value.ToString().Trim();
            txtChrgCode.Text = aRow.Cells["ChrgCode"].Value.ToString().Trim();
        }

        /// <summary>
        /// Covers keyboard moves as well as clicks, reading the active row rather than the
        /// selection.
        /// </summary>
        private void ug_SelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow aRow;
            aRow = ug.ActiveRow;
            if (aRow != null) ShowDbDetail(aRow);
        }

        #region Functions
        #region SetUI
        private void SetUI() { //Set User interface with User's profile
        
        }
		#endregion
        #region Initial Edit Fields
		/// <summary>
		/// Only three fields are cleared; cmbType keeps whatever Doc ID was last shown.
		/// </summary>
		private void iniItm(){ //Initialize Controls
            try {

                txtCargoCode.Text = "";
                txtDesc.Text = "";
                txtChrgCode.Text = ""; 

			}
			catch(Exception rr){
                MessageBox.Show(rr.Message + rr.Source);    
			}
		}
		#endregion
        #region DB functions
        //-------------------RETRIEVE LIST OF DB DATA----------------------//
        //--- the argument if not blank, is to be used to filter to display  what the user wanted
        private void GetList(string Filter) {
            try {

                // Load, Refresh and Delete pass an empty string; btnFilter_Click passes the
                // expression it builds. On failure the grid keeps its previous data source.
                if (!sql.OpenCargoCategory(Filter)) {
                    ra.StandardUI.raMsgBox.GeneralError(sql.GetErrorMsg, "OpenOPRCargo");
                    return;
                }

                ug.DataSource = sql.ds.Tables["OPRCARGO"];
                ug.DataBind();

                // Clears only the description criterion; cCode keeps its text, so after a filter
                // the code search stays visible.
                this.initReset();

            }
            catch (Exception rr) {
                MessageBox.Show(rr.Message + rr.Source);
            }
        }
        #endregion

        #region Initial Focus
        private void initReset() {
            cCode.Focus();
            dDesc.Text = "";
        }
        #endregion
        #region Button Controls
        private void EnableControl(bool bEnable) {
            // The whole entry box is switched at once, so the fields can only be typed into
            // between New or Edit and the next Save or Delete.
            groupBox2.Enabled = bEnable;
        }
        #endregion
        #region Navigational Buttons
		private void btnNew_Click(object sender, System.EventArgs e)
		{
            /*  Check if user is authorised to create a new record
            * */
            if (!MainForm.Security_cv.Access_cm(SolvoRio.AccessRight.Access.AuthorisedUserAction_Enum.NEW))
                return;

            //can enter new record..user select new button
            //--- with reset the edit fields and exit the fields to be blank
            EnableControl(true);
            // A writable code field is what marks this as a new record when btnSave_Click checks
            // ReadOnly.
            txtCargoCode.ReadOnly = false;
            iniItm();
            //--- reset the navigational buttons...disable the new button and others
            btnNew_1.Enabled = false;
            // New and Edit leave only Save and Exit active until Save or Delete turns the rest
            // back on.
            btnSave_1.Enabled = true;
            btnDel_1.Enabled = false;
            btnEdit_1.Enabled = false;
            btnExit_1.Enabled = true;

		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
            /* Check if user is authorised to edit this record
            * */
            if (!MainForm.Security_cv.Access_cm(SolvoRio.AccessRight.Access.AuthorisedUserAction_Enum.EDIT))
                return;

            // A record counts as selected only once ShowDbDetail has filled the code field.
            if (txtCargoCode.Text == "") {
                ra.StandardUI.raMsgBox.GeneralInformation("No record selected.", "Edit Record");
                return;
            }
            EnableControl(true);
            // Locking the code makes Save update the row with that code instead of rejecting it as
            // a duplicate.
            txtCargoCode.ReadOnly = true;
            //--- reset the navigational buttons...disable the new button and others
            btnNew_1.Enabled = false;
            btnSave_1.Enabled = true;
            btnDel_1.Enabled = false;
            btnEdit_1.Enabled = false;
            btnExit_1.Enabled = true;

		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
            /* Check if user is authorised to Delete this record.
            * */
            if (!MainForm.Security_cv.Access_cm(
                            SolvoRio.AccessRight.Access.AuthorisedUserAction_Enum.DELETE))
                return;

            try {

                if (txtCargoCode.Text.Trim() == "") {
                    ra.StandardUI.raMsgBox.GeneralInformation("No record selected.", "Delete Record");
                    return;
                }
                if (!ra.StandardUI.raMsgBox.DeleteConfirm()) return;

                //-------------------------//
                DataRow[] dr = sql.ds.Tables["OPRCARGO"].Select("Code = '" + txtCargoCode.Text.ToString().Replace("'", "''") + "'");

                // The log entry is written before the rows are removed, so it is kept even when
                // the update fails.
                MainForm.Security_cv.InsertUserLogWithAction_cm(this.Text, "CargoCode - " + txtCargoCode.Text + ", " + txtDesc.Text);

                // DataRow.Delete marks a loaded row as deleted so UpdateOprCargo can send the
                // removal; a row added but never saved is simply dropped.
                foreach (DataRow r in dr) r.Delete();

                if(!sql.UpdateOprCargo("OPRCARGO"))
                    ra.StandardUI.raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateOprCargo");
                else
                    MessageBox.Show("Data has been successfully removed!");
            }
            catch(Exception ex) {
                ra.StandardUI.raMsgBox.GeneralError(ex.Message, "btnDelete_Click");
            }

            // Runs after success, failure or an exception alike, reloading the grid and locking
            // the entry box.
            GetList("");
            iniItm();
            EnableControl(false);
            //--------buttons
            btnNew_1.Enabled = true;
            btnSave_1.Enabled = true;
            btnDel_1.Enabled = true;
            btnEdit_1.Enabled = true;
            btnExit_1.Enabled = true;

		}

        /// <summary>
        /// to check the mandatory fields 
        /// </summary>
        /// <returns>bool</returns>  
        private bool ChkMandatory() {
            // Fields are checked in screen order; the first empty one is reported and focused, and
            // the rest are not checked.
            if (txtCargoCode.Text.Trim() == "") {
                MessageBox.Show("Cargo Code is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCargoCode.Focus();
                return false;
            }
            if (txtDesc.Text.Trim() == "") {
                MessageBox.Show("Description is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDesc.Focus();
                return false;
            }
            // The combo's text is checked rather than its selected value, so typed text also
            // passes.
            if(cmbType.Text.Trim() == "") {
                MessageBox.Show("DocId is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmbType.Focus();
                return false;
            }
            if (txtChrgCode.Text.Trim() == "") {
                MessageBox.Show("ChrgCode is mandatory.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtChrgCode.Focus();
                return false;
            }

            return true;
        }

        // --- Set ComboBox with values from the table
        private void SetComboBox() {
            // Fills the ds field with the DocId table that the combo binds to below.
            refsql.OpenDocId(ds);   // --- open table DocId
            cmbType.DataSource = ds.Tables["DocId"];
            cmbType.DisplayMember = "DocId";
            cmbType.ValueMember = "DocId";
        }

        private void btnSave_Click(object sender, System.EventArgs e) {

            try {

                if (!ChkMandatory()) return;

                // The lookup covers only the rows currently loaded in sql.ds, not the database.
                DataRow[] checkRow = sql.ds.Tables["OPRCARGO"].Select("Code = '" + txtCargoCode.Text.ToString().Replace("'", "''") + "'");

                //--- a new record (code box writable) must not take an existing code
                if (checkRow.Length > 0 && !txtCargoCode.ReadOnly) {
                    MessageBox.Show("Cargo Code already exists.", "Invalid");
                    txtCargoCode.Focus();
                    return;
                }

                MainForm.Security_cv.InsertUserLogWithAction_cm(this.Text, "Code - " + txtCargoCode.Text + ", " + txtDesc.Text);

                // When the code is read-only but no row matches, the else branch still creates and
                // adds a new row.
                if (checkRow.Length > 0) newRow = checkRow[0];
                else newRow = sql.ds.Tables["OPRCARGO"].NewRow();

                newRow["Code"] = txtCargoCode.Text.Trim();
                newRow["Description"] = txtDesc.Text.Trim();
                newRow["DocId"] = cmbType.Text.Trim();
                newRow["ChrgCode"] = txtChrgCode.Text.Trim();

                // Only a new row needs adding; an existing row is already part of the table.
                if (checkRow.Length == 0)
                    sql.ds.Tables["OPRCARGO"].Rows.Add(newRow);
                
                // Because the grid is bound to this same table, the changed row shows without
                // reloading the grid.
                if(!sql.UpdateOprCargo("OPRCARGO"))
                    ra.StandardUI.raMsgBox.GeneralError(sql.GetErrorMsg, "UpdateOprCargo");
                else
                    ra.StandardUI.raMsgBox.UpdateSuccessful();


            }
            catch (Exception ex) {
                ra.StandardUI.raMsgBox.GeneralError(ex.Message, "Exception Error");
            }
            // Reached after an update or an exception, but not after the mandatory or
            // duplicate-code returns above, which leave the entry box open for correction.
            EnableControl(false);
            //-------buttons
            btnNew_1.Enabled = true;
            btnSave_1.Enabled = true;
            btnDel_1.Enabled = true;
            btnEdit_1.Enabled = true;
            btnExit_1.Enabled = true;

		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
        #endregion

        #region Control Buttons for edit fields
        #region Refresh - to refresh the control fields
        private void btnRefresh_Click(object sender, System.EventArgs e) {
            // dDesc needs no clearing here because GetList clears it through initReset.
            cCode.Text = "";
            GetList("");
            iniItm();
        }
        #endregion
        #region Filter to produce the filter data to be display in the grid
        private void btnFilter_Click(object sender, System.EventArgs e) {
            string sfilter = "";
            // For example, code AB and description rice give " (Code like '%AB%') and (Description
            // like '%rice%')". With both fields empty, no query runs and the grid is left as it
            // is.
            if (!cCode.Text.Equals("")) sfilter = " (Code like '%" + cCode.Text.Replace("'", "''") + "%')";
            if (!dDesc.Text.Equals("")) sfilter += (sfilter.Equals("") ? " " : " and ") + "(Description like '%" + dDesc.Text.Replace("'", "''") + "%')";
            if (!sfilter.Equals("")) {
                GetList(sfilter);
            }
        }

        #endregion

        #region Print - To print the cargo categories based on the filter
        private void btnPrint_Click(object sender, System.EventArgs e) {
            // Print uses only cCode, as an exact match rather than the filter's like, and ignores
            // dDesc.
            if(cCode.Text == "") {
                if (sql.OpenCargoCategory1("")) {
                    rptObj.callReport("CargoCategory", false, this, ref sql.ds);
                }
                else
                    MessageBox.Show(sql.GetErrorMsg);
            }
            else {
                if (sql.OpenCargoCategory1("code = '" + cCode.Text.Replace("'", "''") + "'")) {
                    rptObj.callReport("CargoCategory", false, this, ref sql.ds);
                }
                else
                    MessageBox.Show(sql.GetErrorMsg);
            }


        }

        #endregion
        #endregion
        #region Functions - Mandatory
        public void SetMandatory() {
            //--- nothing
        }
        #endregion






        #endregion
	}
}
