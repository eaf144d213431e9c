// Stands in for Infragistics.Win.UltraWinGrid.UltraGridBand and its columns collection (Infragistics NetAdvantage):
// one band per bound table, one column per DataColumn, looked up by index or by key regardless of case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid, int index, DataTable table)
        {
            Index = index;
            Columns = new ColumnsCollection();
            foreach (DataColumn dc in table.Columns)
                Columns.Add(new UltraGridColumn(grid, dc.ColumnName, dc.DataType));
        }

        public int Index { get; }
        public ColumnsCollection Columns { get; }
    }

    /// <summary>
    /// No public Add: only the bound table's columns exist, unlike Infragistics, whose Columns.Add
    /// creates unbound columns.
    /// </summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> oList = new List<UltraGridColumn>();

        internal void Add(UltraGridColumn column)
        {
            oList.Add(column);
        }

        public int Count
        {
            get { return oList.Count; }
        }

        public UltraGridColumn this[int index]
        {
            get { return oList[index]; }
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn col = oList.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
                if (col == null) throw new ArgumentException("Key not found: " + key, "key");
                return col;
            }
        }

        public bool Exists(string key)
        {
            return oList.Exists(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return oList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return oList.GetEnumerator();
        }
    }
}
