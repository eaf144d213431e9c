// Stand-in for DevExpress.XtraEditors.ComboBoxEdit: a Windows Forms ComboBox (Items, SelectedItem, Text).
// As in the editor it stands for, SelectedItem answers the value shown, also when it was typed or picked by keyboard.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
        public new object SelectedItem
        {
            get { return base.SelectedItem ?? (Text == "" ? null : Text); }
            set { base.SelectedItem = value; }
        }
    }
}
