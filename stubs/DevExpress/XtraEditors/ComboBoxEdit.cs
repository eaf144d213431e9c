// Stand-in for DevExpress.XtraEditors.ComboBoxEdit: a Windows Forms ComboBox (Items, SelectedItem, Text).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
    }
}
