// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView: the view of a GridControl (set as its MainView).
// It hands out the DataRow of the focused grid row, its columns, and the grid's FocusedRowChanged, Click, DoubleClick, GotFocus.
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        private GridControl grid;
        private GridColumnCollection columns;
        private int iFocusedRow = -1;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;

        public GridView()
        {
            columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public int SelectedRowsCount
        {
            get { return grid == null ? 0 : grid.SelectedRows.Count; }
        }

        public DataRow GetFocusedDataRow()
        {
            if (grid == null || grid.CurrentRow == null) return null;
            DataRowView drv = grid.CurrentRow.DataBoundItem as DataRowView;
            return drv == null ? null : drv.Row;
        }

        /// <summary>
        /// Only repaints the grid and reads nothing again from the data source, unlike DevExpress
        /// RefreshData, which reloads the rows.
        /// </summary>
        public void RefreshData()
        {
            if (grid != null) grid.Refresh();
        }

        internal void Attach(GridControl gc)
        {
            grid = gc;
            foreach (GridColumn col in columns) AddColumn(col);
            grid.CurrentCellChanged += new EventHandler(grid_CurrentCellChanged);
            grid.Click += new EventHandler(grid_Click);
            grid.DoubleClick += new EventHandler(grid_DoubleClick);
            grid.GotFocus += new EventHandler(grid_GotFocus);
        }

        internal void AddColumn(GridColumn col)
        {
            if (grid == null) return;
            grid.AutoGenerateColumns = false;
            grid.Columns.Add(col.oColumn);
        }

        private void grid_CurrentCellChanged(object sender, EventArgs e)
        {
            int iRow = grid.CurrentCell == null ? -1 : grid.CurrentCell.RowIndex;
            if (iRow == iFocusedRow) return;
            iFocusedRow = iRow;
            // These args carry no row handles, unlike DevExpress, whose args give the previous and
            // the new focused row handle.
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs());
        }

        private void grid_Click(object sender, EventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        private void grid_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick != null) DoubleClick(this, e);
        }

        private void grid_GotFocus(object sender, EventArgs e)
        {
            if (GotFocus != null) GotFocus(this, e);
        }
    }
}
