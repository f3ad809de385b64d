// Stand-in for Infragistics.Win.UltraWinTabs: the tab enums shared by the tab control and the tabbed MDI manager.
namespace Infragistics.Win.UltraWinTabs
{
    public enum ScrollArrowStyle { Default, WindowsXP }
    public enum TabCloseButtonLocation { Default, Tab }
    public enum TabCloseButtonVisibility { Default, Always, HoverOrSelected, Never }
    public enum TabSizing { Default, Justified }
    public enum TabStyle { Default, Flat, Wizard }
}
