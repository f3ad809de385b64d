// Stand-in for Infragistics.Win.UltraWinTabControl: UltraTabControl as a WinForms TabControl whose pages are
// given keys, captions, order and visibility by UltraTab objects.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Office2007Ribbon }

    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private readonly UltraTabsCollection tabs;
        private Infragistics.Win.Appearance appearance, tabHeaderAreaAppearance;
        private bool initializing;

        public UltraTabControl()
        {
            tabs = new UltraTabsCollection(this);
        }

        /// The look of the pages.
        public new Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        /// The look of the strip behind the tab captions.
        public Infragistics.Win.Appearance TabHeaderAreaAppearance
        {
            get { return tabHeaderAreaAppearance ?? Infragistics.Win.Appearance.Hook(ref tabHeaderAreaAppearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref tabHeaderAreaAppearance, value, Restyle); }
        }
        public UltraTabsCollection Tabs { get { return tabs; } }
        /// <summary>
        /// Only stored, and the control collection drops the panel if it is added, so its controls
        /// are not shown, where in Infragistics they appear on every tab.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        /// <summary>
        /// Only stored; no style changes how the tabs are drawn here.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }

        /// Until EndInit the pages wait outside, so they are not sized to a control that has no size yet.
        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            ShowTabs();
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (tabHeaderAreaAppearance != null && !tabHeaderAreaAppearance.BackColor.IsEmpty)
                BackColor = tabHeaderAreaAppearance.BackColor;
            if (appearance == null)
                return;
            foreach (UltraTab tab in tabs)
                if (tab.TabPage != null)
                {
                    if (!appearance.BackColor.IsEmpty)
                        tab.TabPage.BackColor = appearance.BackColor;
                    if (!appearance.ForeColor.IsEmpty)
                        tab.TabPage.ForeColor = appearance.ForeColor;
                }
        }

        /// The shared controls page is no tab, and pages come in through Tabs: the collection keeps both out
        /// while the designer adds them.
        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new TabControlCollection(this);
        }

        /// Shows the pages of the visible tabs, in the order of Tabs, keeping the selection where it can.
        internal void ShowTabs()
        {
            if (initializing)
                return;
            List<TabPage> pages = new List<TabPage>();
            foreach (UltraTab tab in tabs)
                if (tab.Visible && tab.TabPage != null)
                {
                    tab.TabPage.Text = tab.Text;
                    pages.Add(tab.TabPage);
                }
            bool same = pages.Count == TabPages.Count;
            for (int i = 0; same && i < pages.Count; i++)
                same = TabPages[i] == pages[i];
            Restyle(this, EventArgs.Empty);
            if (same)
                return;
            TabPage selected = SelectedTab;
            SuspendLayout();
            // Pages that stay are not taken out, so the control with the focus keeps it.
            for (int i = TabPages.Count - 1; i >= 0; i--)
                if (!pages.Contains(TabPages[i]))
                    TabPages.RemoveAt(i);
            for (int i = 0; i < pages.Count; i++)
                if (i >= TabPages.Count || TabPages[i] != pages[i])
                {
                    TabPages.Remove(pages[i]);
                    TabPages.Insert(i, pages[i]);
                }
            if (selected != null && pages.Contains(selected))
                SelectedTab = selected;
            ResumeLayout();
        }

        private class TabControlCollection : TabControl.ControlCollection
        {
            public TabControlCollection(TabControl owner) : base(owner)
            {
            }

            /// <summary>
            /// Unlike the WinForms TabControl, which throws for a control that is not a TabPage,
            /// other controls are dropped without an error; pages added while initializing are
            /// dropped too, and only pages of a tab come back, through ShowTabs at EndInit.
            /// </summary>
            public override void Add(Control value)
            {
                if (value is TabPage && !((UltraTabControl)Owner).initializing)
                    base.Add(value);
            }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> tabs = new List<UltraTab>();
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            this.owner = owner;
        }

        public UltraTab this[string key] { get { return tabs.Find(t => t.Key == key); } }

        public void AddRange(UltraTab[] newTabs)
        {
            foreach (UltraTab tab in newTabs)
                tab.Owner = owner;
            tabs.AddRange(newTabs);
            owner.ShowTabs();
        }

        public IEnumerator<UltraTab> GetEnumerator()
        {
            return tabs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return tabs.GetEnumerator();
        }
    }

    public class UltraTab
    {
        private Infragistics.Win.Appearance appearance;
        private string text;
        private bool visible = true;
        internal UltraTabControl Owner;

        /// <summary>
        /// Stored only; a tab's own Appearance does not change how its caption or page looks in
        /// this stub.
        /// </summary>
        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? (appearance = new Infragistics.Win.Appearance()); }
            set { appearance = value; }
        }
        public string Key { get; set; }
        public UltraTabPageControl TabPage { get; set; }
        public string Text { get { return text; } set { text = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        private void Changed()
        {
            if (Owner != null)
                Owner.ShowTabs();
        }
    }

    public class UltraTabPageControl : TabPage
    {
    }

    public class UltraTabSharedControlsPage : Panel
    {
    }
}
