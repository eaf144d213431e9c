// Stands in for Infragistics.Win.UIElement (Infragistics NetAdvantage): a point on a grid that answers
// which row lies under it, found with the DataGridView's own hit test.
using System;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly UltraGrid oGrid;
        private readonly Point oPoint;

        internal UIElement(UltraGrid grid, Point point)
        {
            oGrid = grid;
            oPoint = point;
        }

        public UIElement ElementFromPoint(Point point)
        {
            return new UIElement(oGrid, point);
        }

        public object GetContext(Type type)
        {
            if (type != typeof(UltraGridRow)) return null;
            return oGrid.RowFromPoint(oPoint);
        }
    }
}
