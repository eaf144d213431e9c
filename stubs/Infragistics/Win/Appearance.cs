// Stands in for Infragistics.Win.Appearance (Infragistics NetAdvantage): the colours, bold font and
// horizontal text alignment the designers and layouts set; the controls copy them onto their WinForms styles.
using System.Drawing;

namespace Infragistics.Win
{
    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public FontData FontData { get; } = new FontData();
        public HAlign TextHAlign { get; set; }
    }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
    }
}
