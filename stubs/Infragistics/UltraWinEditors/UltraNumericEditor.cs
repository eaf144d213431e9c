// Stands in for Infragistics.Win.UltraWinEditors.UltraNumericEditor (Infragistics NetAdvantage) on a TextBox:
// Value is the number in Text (read at once), and setting Value writes it to Text through FormatString.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Double }

    public class UltraNumericEditor : TextBox, ISupportInitialize
    {
        private Appearance oAppearance;

        public UltraNumericEditor()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// NumericType is only stored and Value is always a double, unlike Infragistics, where it
        /// sets the value's type.
        /// </summary>
        public NumericType NumericType { get; set; }
        public string FormatString { get; set; }

        public object Value
        {
            get
            {
                double d;
                return double.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0.0;
            }
            set
            {
                if (value == null || value == DBNull.Value) Text = "";
                else Text = Convert.ToDouble(value).ToString(FormatString);
            }
        }

        public Appearance Appearance
        {
            get { return oAppearance; }
            set
            {
                oAppearance = value;
                if (value.BackColor != Color.Empty) BackColor = value.BackColor;
                if (value.ForeColor != Color.Empty) ForeColor = value.ForeColor;
                if (value.FontData.Bold == DefaultableBoolean.True) Font = new Font(Font, FontStyle.Bold);
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
