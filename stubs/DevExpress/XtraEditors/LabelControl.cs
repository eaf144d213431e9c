// Stand-in for DevExpress.XtraEditors.LabelControl: a Windows Forms Label.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
    }
}
