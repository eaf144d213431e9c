// Stand-in for DevExpress.XtraEditors.DateEdit: a Windows Forms DateTimePicker whose value is DateTime.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
        public System.DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
