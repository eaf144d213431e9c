// Stand-in for DevExpress.XtraGrid.GridControl: a read-only, whole-row DataGridView (DataSource, Refresh)
// whose rows are read and followed through its view, MainView.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private GridView mainView;

        public GridControl()
        {
            // Always read-only here; DevExpress grids allow editing by default.
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public GridView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                mainView.Attach(this);
            }
        }
    }
}
