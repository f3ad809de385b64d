// Stand-in for Infragistics.Win.UltraWinSchedule: UltraCalendarCombo as a WinForms DateTimePicker whose check box
// stands for "no date" (Value null).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarCombo : DateTimePicker
    {
        public UltraCalendarCombo()
        {
            ShowCheckBox = true;
        }

        /// A boxed DateTime, or null when no date is chosen.
        public new object Value
        {
            get { return Checked ? base.Value : null; }
            set
            {
                if (value != null)
                    base.Value = (DateTime)value;
                Checked = value != null;
            }
        }
    }
}
