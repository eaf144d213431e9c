// Stands in for Infragistics.Win.UltraWinSchedule.UltraCalendarCombo (Infragistics NetAdvantage) on a
// DateTimePicker: Value takes a date or a date string, Format is the picker's custom format.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
    {
        public List<DateButton> DateButtons { get; } = new List<DateButton>();
        public int NonAutoSizeHeight { get; set; }

        public new object Value
        {
            get { return base.Value; }
            // A null value throws here, since Convert gives DateTime.MinValue, which is below the
            // picker's MinDate; Infragistics takes null as no date.
            set { base.Value = Convert.ToDateTime(value); }
        }

        public new string Format
        {
            get { return CustomFormat; }
            set { CustomFormat = value; base.Format = DateTimePickerFormat.Custom; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
