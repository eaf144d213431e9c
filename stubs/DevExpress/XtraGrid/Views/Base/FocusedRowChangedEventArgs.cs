// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs and its handler: raised when the focused row changes.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
    }
}
