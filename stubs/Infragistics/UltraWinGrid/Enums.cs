// Stands in for the Infragistics.Win.UltraWinGrid enumerations SyriTia names (Infragistics NetAdvantage).
namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, NoEdit, Disabled }

    public enum ViewStyleBand { Default, OutlookGroupBy }

    public enum HeaderClickAction { Default, SortSingle }

    public enum ChildRow { First }

    public enum SiblingRow { Next }
}
