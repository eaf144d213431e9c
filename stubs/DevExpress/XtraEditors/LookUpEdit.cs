// Stand-in for DevExpress.XtraEditors.LookUpEdit: a drop-down list ComboBox bound to a table;
// EditValue is the value of the chosen row (none until one is chosen), EditValueChanged fires when the user or EditValue changes it.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox
    {
        private LookUpEditProperties properties;
        internal bool bBinding = false;

        public event EventHandler EditValueChanged;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            properties = new LookUpEditProperties(this);
        }

        public LookUpEditProperties Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return SelectedIndex < 0 ? null : SelectedValue; }
            set
            {
                SelectedValue = value;
                if (SelectedValue == null || !SelectedValue.Equals(value)) SelectedIndex = -1;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!bBinding && EditValueChanged != null) EditValueChanged(this, e);
        }
    }

    // The lookup's settings: the table listed, the column shown, the column that is the value, the text when none is chosen.
    public class LookUpEditProperties
    {
        private LookUpEdit owner;
        private string sNullText = "";

        internal LookUpEditProperties(LookUpEdit edit)
        {
            owner = edit;
        }

        public object DataSource
        {
            get { return owner.DataSource; }
            set { owner.bBinding = true; owner.DataSource = value; owner.SelectedIndex = -1; owner.bBinding = false; }
        }

        public string DisplayMember
        {
            get { return owner.DisplayMember; }
            set { owner.bBinding = true; owner.DisplayMember = value; owner.SelectedIndex = -1; owner.bBinding = false; }
        }

        public string ValueMember
        {
            get { return owner.ValueMember; }
            set { owner.bBinding = true; owner.ValueMember = value; owner.SelectedIndex = -1; owner.bBinding = false; }
        }

        public string NullText
        {
            get { return sNullText; }
            set { sNullText = value; }
        }
    }
}
