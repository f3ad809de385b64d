// Stand-in for Infragistics.Win.UltraWinProgressBar: UltraProgressBar as the WinForms ProgressBar, its fill colour
// taken from FillAppearance.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous }

    public class UltraProgressBar : System.Windows.Forms.ProgressBar
    {
        private Infragistics.Win.Appearance appearance, fillAppearance;
        private ProgressBarStyle style;

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public Infragistics.Win.Appearance FillAppearance
        {
            get { return fillAppearance ?? Infragistics.Win.Appearance.Hook(ref fillAppearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref fillAppearance, value, Restyle); }
        }
        /// <summary>
        /// Stored only: nothing in this stub draws by BorderStyle or UseOsThemes, and
        /// FillAppearance gives just its BackColor, as the bar's ForeColor.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public new ProgressBarStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks;
            }
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
            if (fillAppearance != null && !fillAppearance.BackColor.IsEmpty)
                ForeColor = fillAppearance.BackColor;
        }
    }
}
