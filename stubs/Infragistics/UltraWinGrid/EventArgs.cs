// Stands in for the Infragistics.Win.UltraWinGrid event arguments and handlers (Infragistics NetAdvantage).
using System;

namespace Infragistics.Win.UltraWinGrid
{
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; }
    }

    /// <summary>
    /// No Type property here, unlike Infragistics, which names what changed.
    /// </summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
    }
}
