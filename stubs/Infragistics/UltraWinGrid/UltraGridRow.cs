// Stands in for Infragistics.Win.UltraWinGrid.UltraGridRow and UltraGridCell (Infragistics NetAdvantage): a row
// of the grid's bound DataView; cell values are read from and written to the DataRow, selection is the
// DataGridView row's.
using System;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridRow
    {
        private readonly UltraGrid oGrid;

        internal UltraGridRow(UltraGrid grid, DataRowView rowView)
        {
            oGrid = grid;
            RowView = rowView;
            Cells = new CellsCollection(this);
        }

        internal DataRowView RowView { get; }
        internal UltraGrid Grid { get { return oGrid; } }
        public CellsCollection Cells { get; }

        internal int Index
        {
            get { return ((System.Collections.IList)RowView.DataView).IndexOf(RowView); }
        }

        public bool Selected
        {
            get { return oGrid.IsRowSelected(Index); }
            set { oGrid.SelectRow(Index, value); }
        }

        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            int next = Index + 1;
            return next < RowView.DataView.Count ? new UltraGridRow(oGrid, RowView.DataView[next]) : null;
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow oRow;

        internal CellsCollection(UltraGridRow row)
        {
            oRow = row;
        }

        public UltraGridCell this[string key]
        {
            get { return new UltraGridCell(oRow, oRow.Grid.DisplayLayout.Bands[0].Columns[key]); }
        }
    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        internal UltraGridRow Row { get; }
        internal UltraGridColumn Column { get; }

        public object Value
        {
            get { return Row.RowView[Column.Key]; }
            // Writes the DataRow at once and raises no grid cell-update events, unlike
            // Infragistics, where BeforeCellUpdate and AfterCellUpdate fire.
            set { Row.RowView.Row[Column.Key] = value ?? DBNull.Value; }
        }

        public string Text
        {
            get
            {
                object val = Value;
                IFormattable fmt = val as IFormattable;
                if (fmt != null && !string.IsNullOrEmpty(Column.Format)) return fmt.ToString(Column.Format, null);
                return Convert.ToString(val);
            }
        }
    }
}
