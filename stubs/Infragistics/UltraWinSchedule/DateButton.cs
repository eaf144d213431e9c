// Stands in for Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton (Infragistics NetAdvantage): a named
// button of the calendar drop-down; the DateTimePicker's calendar already offers its Today.
namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    public class DateButton
    {
        public string Caption { get; set; }
    }
}
