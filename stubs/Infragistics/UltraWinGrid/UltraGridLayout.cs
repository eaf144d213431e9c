// Stands in for Infragistics.Win.UltraWinGrid.UltraGridLayout (Infragistics NetAdvantage): the grid's layout
// settings; UltraGrid.ApplyLayout copies onto the DataGridView those that it has (fit columns, colours,
// borders, alignment), the others are kept as plain values.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridLayout
    {
        private readonly UltraGrid oGrid;

        public UltraGridLayout() { }

        internal UltraGridLayout(UltraGrid grid)
        {
            oGrid = grid;
        }

        public bool AutoFitColumns { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ViewStyleBand ViewStyleBand { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        public List<UltraGridBand> Bands { get; } = new List<UltraGridBand>();

        public UIElement UIElement
        {
            get { return new UIElement(oGrid, System.Drawing.Point.Empty); }
        }
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; }
    }

    public class UltraGridOverride
    {
        public DefaultableBoolean AllowGroupBy { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleRowSelector { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance RowAlternateAppearance { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
    }
}
