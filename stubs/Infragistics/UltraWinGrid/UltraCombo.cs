// Stands in for Infragistics.Win.UltraWinGrid.UltraCombo (Infragistics NetAdvantage) on a ComboBox: a bound list
// showing DisplayMember, whose Value is the selected row's ValueMember.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraCombo : ComboBox, ISupportInitialize
    {
        public object Value
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
