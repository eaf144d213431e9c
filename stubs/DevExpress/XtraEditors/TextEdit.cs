// Stand-in for DevExpress.XtraEditors.TextEdit: a Windows Forms TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
    }
}
