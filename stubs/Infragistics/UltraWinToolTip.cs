// Stand-in for Infragistics.Win.UltraWinToolTip: UltraToolTipManager as the WinForms ToolTip component.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipManager : ToolTip
    {
        public UltraToolTipManager()
        {
        }

        public UltraToolTipManager(IContainer container) : base(container)
        {
        }
    }
}
