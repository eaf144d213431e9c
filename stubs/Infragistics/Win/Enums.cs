// Stands in for the Infragistics.Win enumerations SyriTia names (Infragistics NetAdvantage).
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Center, Right }

    public enum UIElementBorderStyle { Default, None }
}
