// Stands in for Infragistics.Win.UltraWinGrid.UltraGridColumn (Infragistics NetAdvantage): a bound column whose
// caption, hidden state, width, format, activation and alignment go onto the grid's DataGridViewColumn.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridColumn
    {
        private readonly UltraGrid oGrid;
        private bool bHidden;
        private int iWidth;
        private string sFormat;
        private Activation eActivation;

        internal UltraGridColumn(UltraGrid grid, string key, Type dataType)
        {
            oGrid = grid;
            Key = key;
            DataType = dataType;
            Header = new ColumnHeader(this);
            iWidth = 100;
        }

        public string Key { get; }
        public Type DataType { get; }
        public ColumnHeader Header { get; }
        public Appearance CellAppearance { get; } = new Appearance();

        public bool Hidden
        {
            get { return bHidden; }
            set { bHidden = value; Apply(); }
        }

        public int Width
        {
            get { return iWidth; }
            set { iWidth = value; Apply(); }
        }

        public string Format
        {
            get { return sFormat; }
            set { sFormat = value; Apply(); }
        }

        public Activation CellActivation
        {
            get { return eActivation; }
            set { eActivation = value; Apply(); }
        }

        internal void Apply()
        {
            DataGridViewColumn col = oGrid.GridColumn(Key);
            if (col == null) return;
            col.HeaderText = Header.Caption;
            col.Visible = !bHidden;
            if (col.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) col.FillWeight = iWidth;
            else col.Width = iWidth;
            col.DefaultCellStyle.Format = sFormat;
            // NoEdit and Disabled both only set ReadOnly, unlike Infragistics, where Disabled
            // cells are also greyed and cannot be activated.
            col.ReadOnly = eActivation != Activation.AllowEdit;
            // Only TextHAlign of CellAppearance is applied; its colours and bold, which
            // Infragistics shows, are ignored.
            col.DefaultCellStyle.Alignment = UltraGrid.Align(CellAppearance.TextHAlign);
        }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn oColumn;
        private string sCaption;

        internal ColumnHeader(UltraGridColumn column)
        {
            oColumn = column;
        }

        public string Caption
        {
            get { return sCaption ?? oColumn.Key; }
            set { sCaption = value; oColumn.Apply(); }
        }
    }
}
