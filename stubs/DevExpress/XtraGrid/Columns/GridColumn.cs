// Stand-in for DevExpress.XtraGrid.Columns.GridColumn and the column list of a GridView:
// a grid column showing the field FieldName under Caption, shown when Visible.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        internal DataGridViewTextBoxColumn oColumn = new DataGridViewTextBoxColumn();

        public string FieldName
        {
            get { return oColumn.DataPropertyName; }
            set { oColumn.DataPropertyName = value; oColumn.Name = value; }
        }

        public string Caption
        {
            get { return oColumn.HeaderText; }
            set { oColumn.HeaderText = value; }
        }

        public bool Visible
        {
            get { return oColumn.Visible; }
            set { oColumn.Visible = value; }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private GridView view;

        internal GridColumnCollection(GridView owner)
        {
            view = owner;
        }

        public void AddRange(GridColumn[] cols)
        {
            foreach (GridColumn col in cols) Add(col);
        }

        /// <summary>
        /// Only insertion reaches the grid: a removed column stays shown, unlike DevExpress, where
        /// removal drops it from the view.
        /// </summary>
        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            view.AddColumn(item);
        }
    }
}
