// Stands in for Infragistics.Win.UltraWinGrid.UltraGrid (Infragistics NetAdvantage) on a DataGridView: binds a
// DataTable, raises InitializeLayout with its layout when bound, and answers rows of the bound DataView
// (so in the view's sort and filter), the active row and cell, and the selected rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : DataGridView
    {
        private bool bBinding;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new GridSelection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event AfterSelectChangeEventHandler AfterSelectChange;

        public UltraGridLayout DisplayLayout { get; }
        public List<UltraGridLayout> Layouts { get; } = new List<UltraGridLayout>();
        public new RowsCollection Rows { get; }
        public GridSelection Selected { get; }

        public new object DataSource
        {
            get { return base.DataSource; }
            set { bBinding = true; base.DataSource = value; bBinding = false; DataBind(); }
        }

        internal DataView View
        {
            get { DataTable table = base.DataSource as DataTable; return table == null ? null : table.DefaultView; }
        }

        public void DataBind()
        {
            DisplayLayout.Bands.Clear();
            // Only a DataTable gets a band and InitializeLayout; a DataSet, DataView or list gets
            // neither, unlike Infragistics, which lays out any bound source.
            DataTable table = base.DataSource as DataTable;
            if (table != null)
            {
                DisplayLayout.Bands.Add(new UltraGridBand(this, 0, table));
                if (InitializeLayout != null) InitializeLayout(this, new InitializeLayoutEventArgs(DisplayLayout));
            }
            ApplyLayout();
        }

        public void UpdateData()
        {
            EndEdit();
            if (base.DataSource != null && BindingContext != null) BindingContext[base.DataSource].EndCurrentEdit();
        }

        public UltraGridRow ActiveRow
        {
            get { return CurrentCell == null ? null : RowAt(CurrentCell.RowIndex); }
            set
            {
                DataGridViewColumn first = null;
                foreach (DataGridViewColumn col in Columns) if (first == null && col.Visible) first = col;
                if (value == null) CurrentCell = null;
                else if (first != null && value.Index < base.Rows.Count) CurrentCell = base.Rows[value.Index].Cells[first.Index];
            }
        }

        public UltraGridCell ActiveCell
        {
            get
            {
                UltraGridRow row = ActiveRow;
                return row == null ? null : row.Cells[Columns[CurrentCell.ColumnIndex].DataPropertyName];
            }
            set
            {
                DataGridViewColumn col = GridColumn(value.Column.Key);
                if (col == null || !col.Visible) ActiveRow = value.Row;
                else if (value.Row.Index < base.Rows.Count) CurrentCell = base.Rows[value.Row.Index].Cells[col.Index];
            }
        }

        public UltraGridRow GetRow(ChildRow child)
        {
            return RowAt(0);
        }

        /// <summary>
        /// Each call wraps the row in a new UltraGridRow, so two lookups of one row give different
        /// objects, unlike Infragistics, which keeps one object per row; == between rows does not
        /// tell the same row.
        /// </summary>
        internal UltraGridRow RowAt(int index)
        {
            DataView view = View;
            return view != null && index >= 0 && index < view.Count ? new UltraGridRow(this, view[index]) : null;
        }

        internal UltraGridRow RowFromPoint(Point point)
        {
            return RowAt(HitTest(point.X, point.Y).RowIndex);
        }

        internal bool IsRowSelected(int index)
        {
            return index >= 0 && index < base.Rows.Count && base.Rows[index].Selected;
        }

        internal void SelectRow(int index, bool select)
        {
            if (index >= 0 && index < base.Rows.Count) base.Rows[index].Selected = select;
        }

        internal DataGridViewColumn GridColumn(string key)
        {
            foreach (DataGridViewColumn col in Columns)
                if (string.Equals(col.DataPropertyName, key, StringComparison.OrdinalIgnoreCase)) return col;
            return null;
        }

        internal static DataGridViewContentAlignment Align(HAlign align)
        {
            if (align == HAlign.Right) return DataGridViewContentAlignment.MiddleRight;
            if (align == HAlign.Center) return DataGridViewContentAlignment.MiddleCenter;
            return DataGridViewContentAlignment.NotSet;
        }

        /// <summary>
        /// Layout settings reach the DataGridView only here, on each bind and on handle creation,
        /// so a later change shows only after the next DataSource set or DataBind, unlike
        /// Infragistics, which applies it at once.
        /// </summary>
        private void ApplyLayout()
        {
            UltraGridOverride ov = DisplayLayout.Override;
            AutoSizeColumnsMode = DisplayLayout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            DefaultCellStyle.Alignment = Align(DisplayLayout.Appearance.TextHAlign);
            if (ov.HeaderAppearance != null)
            {
                EnableHeadersVisualStyles = false;
                ColumnHeadersDefaultCellStyle.BackColor = ov.HeaderAppearance.BackColor;
                ColumnHeadersDefaultCellStyle.ForeColor = ov.HeaderAppearance.ForeColor;
            }
            if (ov.RowAppearance != null) RowsDefaultCellStyle.BackColor = ov.RowAppearance.BackColor;
            if (ov.RowAlternateAppearance != null) AlternatingRowsDefaultCellStyle.BackColor = ov.RowAlternateAppearance.BackColor;
            if (ov.BorderStyleCell == UIElementBorderStyle.None) CellBorderStyle = DataGridViewCellBorderStyle.None;
            if (ov.BorderStyleRowSelector == UIElementBorderStyle.None) RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            foreach (UltraGridBand band in DisplayLayout.Bands)
                foreach (UltraGridColumn col in band.Columns) col.Apply();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyLayout();
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            if (DisplayLayout.Bands.Count > 0 && DisplayLayout.Bands[0].Columns.Exists(e.Column.DataPropertyName))
                DisplayLayout.Bands[0].Columns[e.Column.DataPropertyName].Apply();
        }

        // A disabled grid has no selecting user: reloading its table while the form edits a row raises no AfterSelectChange.
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!bBinding && Enabled && AfterSelectChange != null) AfterSelectChange(this, new AfterSelectChangeEventArgs());
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid oGrid;

        internal RowsCollection(UltraGrid grid)
        {
            oGrid = grid;
        }

        public int Count
        {
            get { DataView view = oGrid.View; return view == null ? 0 : view.Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return oGrid.RowAt(index); }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return oGrid.RowAt(i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GridSelection
    {
        internal GridSelection(UltraGrid grid)
        {
            Rows = new SelectedRowsCollection(grid);
        }

        public SelectedRowsCollection Rows { get; }
    }

    public class SelectedRowsCollection
    {
        private readonly UltraGrid oGrid;

        internal SelectedRowsCollection(UltraGrid grid)
        {
            oGrid = grid;
        }

        private List<int> Indexes()
        {
            List<int> list = new List<int>();
            foreach (DataGridViewRow row in oGrid.SelectedRows) list.Add(row.Index);
            list.Sort();
            return list;
        }

        public int Count
        {
            get { return Indexes().Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return oGrid.RowAt(Indexes()[index]); }
        }

        public void Clear()
        {
            oGrid.ClearSelection();
        }
    }
}
