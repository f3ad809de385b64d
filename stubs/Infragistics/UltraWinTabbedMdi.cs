// Stand-in for Infragistics.Win.UltraWinTabbedMdi: UltraTabbedMdiManager shows the MDI children of its MdiParent
// maximised, with a tab strip (a WinForms ToolStrip: one button per child with its text and icon, a close button
// where the tab allows it) above the MDI client. One tab group, no nested groups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum MdiClientBorderStyle { Default, ThreeDInset }
    public enum MdiTabCloseAction { Default, Close }
    public enum MdiTabPosition { First, Last, Next, Previous }

    public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);
    public delegate void CancelableMdiTabEventHandler(object sender, CancelableMdiTabEventArgs e);

    public class MdiTabEventArgs : EventArgs
    {
        public MdiTabEventArgs(MdiTab tab)
        {
            Tab = tab;
        }

        public MdiTab Tab { get; private set; }
    }

    public class CancelableMdiTabEventArgs : CancelEventArgs
    {
        public CancelableMdiTabEventArgs(MdiTab tab)
        {
            Tab = tab;
        }

        public MdiTab Tab { get; private set; }
    }

    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly MdiTabGroup group;
        private readonly MdiTabGroupsCollection groups;
        private readonly MdiTabGroupSettings tabGroupSettings;
        /// <summary>
        /// Built with no manager, so changing the manager-wide AllowClose, CloseButtonVisibility or
        /// TabAppearance triggers no rebuild, and the strip's colours and font are read from
        /// TabAppearance only once, when the manager attaches.
        /// </summary>
        private readonly MdiTabSettings tabSettings = new MdiTabSettings(null);
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = true };
        private Infragistics.Win.Appearance appearance;
        private Form mdiParent;
        private MdiClient client;
        private bool enabled = true, initializing;
        private int updating;

        /// <summary>
        /// These are the only tab events raised here; a tab closes without any closing or closed
        /// event.
        /// </summary>
        public event MdiTabEventHandler InitializeTab, TabActivated, TabMoved, TabSelected;
        public event CancelableMdiTabEventHandler TabSelecting;

        public UltraTabbedMdiManager()
        {
            group = new MdiTabGroup();
            groups = new MdiTabGroupsCollection(group);
            tabGroupSettings = new MdiTabGroupSettings(this);
        }

        public UltraTabbedMdiManager(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Stored only: the manager's own Appearance, like BorderStyle, AllowMaximize and the
        /// splitter settings, changes nothing on screen here.
        /// </summary>
        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? (appearance = new Infragistics.Win.Appearance()); }
            set { appearance = value; }
        }
        public bool AllowMaximize { get; set; }
        public DefaultableBoolean AllowNestedTabGroups { get; set; }
        public MdiClientBorderStyle BorderStyle { get; set; }
        public UIElementBorderStyle SplitterBorderStyle { get; set; }
        public int SplitterWidth { get; set; }
        public MdiTabGroupSettings TabGroupSettings { get { return tabGroupSettings; } }
        public MdiTabSettings TabSettings { get { return tabSettings; } }
        public MdiTabGroupsCollection TabGroups { get { return groups; } }

        public MdiTab ActiveTab
        {
            get { return mdiParent == null ? null : TabFromForm(mdiParent.ActiveMdiChild); }
        }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                mdiParent = value;
                if (!initializing)
                    Attach();
            }
        }

        /// Off: the children are shown as ordinary MDI windows, without tabs.
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (MdiTab tab in group.Tabs)
                    tab.Form.WindowState = value ? FormWindowState.Maximized : FormWindowState.Normal;
                Refresh();
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Attach();
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (--updating <= 0)
            {
                updating = 0;
                Refresh();
            }
        }

        public MdiTab TabFromForm(Form form)
        {
            foreach (MdiTab tab in group.Tabs)
                if (tab.Form == form)
                    return tab;
            return null;
        }

        private void Attach()
        {
            if (mdiParent == null || client != null || !mdiParent.IsMdiContainer)
                return;
            foreach (Control control in mdiParent.Controls)
                if (control is MdiClient)
                    client = (MdiClient)control;
            if (client == null)
                return;
            ApplyColours(strip);
            mdiParent.Controls.Add(strip);
            mdiParent.Controls.SetChildIndex(strip, mdiParent.Controls.Count - 1);
            client.ControlAdded += (s, e) => AddTab(e.Control as Form);
            mdiParent.MdiChildActivate += delegate
            {
                MdiTab tab = ActiveTab;
                Refresh();
                if (tab != null && TabActivated != null)
                    TabActivated(this, new MdiTabEventArgs(tab));
            };
            foreach (Form form in mdiParent.MdiChildren)
                AddTab(form);
        }

        private void ApplyColours(ToolStrip target)
        {
            Infragistics.Win.Appearance look = tabSettings.TabAppearance;
            if (!look.BackColor.IsEmpty)
            {
                target.BackColor = look.BackColor;
                target.RenderMode = ToolStripRenderMode.System;
            }
            if (!look.ForeColor.IsEmpty)
                target.ForeColor = look.ForeColor;
            Font font = look.FontData.ToFont(target.Font);
            if (font != null)
                target.Font = font;
        }

        private void AddTab(Form form)
        {
            if (form == null || TabFromForm(form) != null)
                return;
            MdiTab tab = new MdiTab(this, group, form);
            group.Tabs.List.Add(tab);
            // A form not loaded yet is maximized once loaded: Mono scales a form to its font as it
            // loads, and a form maximized before then keeps its anchored controls at their designed size.
            if (enabled && form.Created)
                form.WindowState = FormWindowState.Maximized;
            form.Load += delegate { if (enabled) form.WindowState = FormWindowState.Maximized; };
            form.TextChanged += delegate { Refresh(); };
            form.VisibleChanged += delegate { Refresh(); };
            form.FormClosed += delegate
            {
                group.Tabs.List.Remove(tab);
                Refresh();
            };
            if (InitializeTab != null)
                InitializeTab(this, new MdiTabEventArgs(tab));
            Refresh();
        }

        /// The user picked a tab: TabSelecting may cancel, else the child is activated and TabSelected follows.
        internal void Select(MdiTab tab)
        {
            CancelableMdiTabEventArgs e = new CancelableMdiTabEventArgs(tab);
            if (TabSelecting != null)
                TabSelecting(this, e);
            if (e.Cancel)
                return;
            tab.Activate();
            if (TabSelected != null)
                TabSelected(this, new MdiTabEventArgs(tab));
        }

        internal void Moved(MdiTab tab)
        {
            Refresh();
            if (TabMoved != null)
                TabMoved(this, new MdiTabEventArgs(tab));
        }

        /// Rebuilds the tab strip from the tabs: their order, text, image, selection and close buttons.
        internal void Refresh()
        {
            if (updating > 0 || client == null)
                return;
            strip.SuspendLayout();
            strip.Items.Clear();
            foreach (MdiTab tab in group.Tabs)
            {
                if (!tab.Form.Visible)
                    continue;
                MdiTab current = tab;
                ToolStripButton button = new ToolStripButton(tab.Text ?? tab.Form.Text) { Checked = tab.IsSelected, ToolTipText = tab.Form.Text, ForeColor = strip.ForeColor };
                button.Image = tab.Image;
                // Mono leaves an image given after construction out of the preferred size, and the text is cut.
                int width = button.GetPreferredSize(Size.Empty).Width + (button.Image == null ? 0 : strip.ImageScalingSize.Width);
                button.AutoSize = false;
                button.Width = tabGroupSettings.MaxTabWidth > 0 ? Math.Min(width, tabGroupSettings.MaxTabWidth) : width;
                button.Click += delegate { Select(current); };
                strip.Items.Add(button);
                if (tab.CanClose)
                {
                    ToolStripButton close = new ToolStripButton("\u00d7") { ToolTipText = "Close", ForeColor = strip.ForeColor };
                    close.Click += delegate { current.Close(); };
                    strip.Items.Add(close);
                }
            }
            strip.ResumeLayout();
            strip.Visible = enabled && tabGroupSettings.TabStyle != TabStyle.Wizard && strip.Items.Count > 0;
            // The children's area lies over what else fills the parent (its logo) while a child is shown.
            mdiParent.Controls.SetChildIndex(client, strip.Items.Count > 0 ? 0 : mdiParent.Controls.Count - 2);
        }
    }

    public class MdiTab
    {
        private readonly UltraTabbedMdiManager manager;
        private readonly MdiTabSettings settings;
        private string text;

        internal MdiTab(UltraTabbedMdiManager manager, MdiTabGroup group, Form form)
        {
            this.manager = manager;
            TabGroup = group;
            Form = form;
            settings = new MdiTabSettings(manager);
        }

        public Form Form { get; private set; }
        public MdiTabGroup TabGroup { get; private set; }
        public MdiTabSettings Settings { get { return settings; } }
        public bool IsSelected { get { return Form.MdiParent != null && Form.MdiParent.ActiveMdiChild == Form; } }
        public string Text { get { return text; } set { text = value; manager.Refresh(); } }

        internal Image Image
        {
            get
            {
                Image image = settings.TabAppearance.Image as Image ?? manager.TabSettings.TabAppearance.Image as Image;
                if (image == null && Form.Icon != null && (settings.DisplayFormIcon == DefaultableBoolean.True || manager.TabSettings.DisplayFormIcon == DefaultableBoolean.True))
                    image = Form.Icon.ToBitmap();
                return image;
            }
        }

        internal bool CanClose
        {
            get
            {
                DefaultableBoolean allow = settings.AllowClose != DefaultableBoolean.Default ? settings.AllowClose : manager.TabSettings.AllowClose;
                TabCloseButtonVisibility visibility = settings.CloseButtonVisibility != TabCloseButtonVisibility.Default ? settings.CloseButtonVisibility : manager.TabSettings.CloseButtonVisibility;
                // HoverOrSelected is treated as selected only; the stub tracks no hovering, so a
                // tab under the mouse that is not active shows no close button.
                return allow != DefaultableBoolean.False && visibility != TabCloseButtonVisibility.Never
                    && (visibility != TabCloseButtonVisibility.HoverOrSelected || IsSelected);
            }
        }

        public void Activate()
        {
            Form.Activate();
        }

        public void Close()
        {
            Form.Close();
        }

        /// Moves this tab to the first or last place, or just after or before relativeTab.
        public void Reposition(MdiTab relativeTab, MdiTabPosition position)
        {
            List<MdiTab> list = TabGroup.Tabs.List;
            int old = list.IndexOf(this);
            list.Remove(this);
            int relative = relativeTab == this ? old : list.IndexOf(relativeTab);
            int index = position == MdiTabPosition.First ? 0
                : position == MdiTabPosition.Last ? list.Count
                : position == MdiTabPosition.Next ? relative + 1
                : relativeTab == this ? relative - 1 : relative;
            list.Insert(Math.Max(0, Math.Min(list.Count, index)), this);
            manager.Moved(this);
        }
    }

    public class MdiTabSettings
    {
        private readonly UltraTabbedMdiManager manager;
        private Infragistics.Win.Appearance tabAppearance, selectedTabAppearance;
        private DefaultableBoolean allowClose;
        private TabCloseButtonVisibility closeButtonVisibility;

        internal MdiTabSettings(UltraTabbedMdiManager manager)
        {
            this.manager = manager;
        }

        public DefaultableBoolean AllowClose { get { return allowClose; } set { allowClose = value; Refresh(this, EventArgs.Empty); } }
        public TabCloseButtonVisibility CloseButtonVisibility { get { return closeButtonVisibility; } set { closeButtonVisibility = value; Refresh(this, EventArgs.Empty); } }
        public DefaultableBoolean DisplayFormIcon { get; set; }
        /// <summary>
        /// HotTrack is only stored: tabs get no hover highlight here.
        /// </summary>
        public DefaultableBoolean HotTrack { get; set; }
        public MdiTabCloseAction TabCloseAction { get; set; }
        public Infragistics.Win.Appearance TabAppearance
        {
            get { return tabAppearance ?? Infragistics.Win.Appearance.Hook(ref tabAppearance, null, Refresh); }
            set { Infragistics.Win.Appearance.Hook(ref tabAppearance, value, Refresh); }
        }
        /// <summary>
        /// Only stored: the selected tab is marked by its button's Checked state, not by this
        /// appearance.
        /// </summary>
        public Infragistics.Win.Appearance SelectedTabAppearance
        {
            get { return selectedTabAppearance ?? (selectedTabAppearance = new Infragistics.Win.Appearance()); }
            set { selectedTabAppearance = value; }
        }

        private void Refresh(object sender, EventArgs e)
        {
            if (manager != null)
                manager.Refresh();
        }
    }

    public class MdiTabGroupSettings
    {
        private readonly UltraTabbedMdiManager manager;
        private TabStyle tabStyle;

        internal MdiTabGroupSettings(UltraTabbedMdiManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Of these, only MaxTabWidth is used: the stub has no tab list button, partial tabs,
        /// padding, minimum width or justified sizing, and each close button sits after its tab as
        /// a separate strip button whatever CloseButtonLocation says.
        /// </summary>
        public TabCloseButtonLocation CloseButtonLocation { get; set; }
        public int MaxTabWidth { get; set; }
        public int MinTabWidth { get; set; }
        public ScrollArrowStyle ScrollArrowStyle { get; set; }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public DefaultableBoolean ShowTabListButton { get; set; }
        public Size TabPadding { get; set; }
        public TabSizing TabSizing { get; set; }

        /// Wizard hides the tabs.
        public TabStyle TabStyle { get { return tabStyle; } set { tabStyle = value; manager.Refresh(); } }
    }

    public class MdiTabGroup
    {
        private readonly MdiTabsCollection tabs = new MdiTabsCollection();

        /// <summary>
        /// A single flat group: there are never nested groups or splitters here, so this is always
        /// false and TabGroups is always a new, empty collection.
        /// </summary>
        public bool HasTabGroups { get { return false; } }
        public bool HasTabs { get { return tabs.Count > 0; } }
        public MdiTabGroupsCollection TabGroups { get { return new MdiTabGroupsCollection(null); } }
        public MdiTabsCollection Tabs { get { return tabs; } }
    }

    public class MdiTabGroupsCollection : IEnumerable
    {
        private readonly List<MdiTabGroup> groups = new List<MdiTabGroup>();

        internal MdiTabGroupsCollection(MdiTabGroup group)
        {
            if (group != null)
                groups.Add(group);
        }

        public IEnumerator GetEnumerator()
        {
            return groups.GetEnumerator();
        }
    }

    public class MdiTabsCollection : IEnumerable
    {
        internal readonly List<MdiTab> List = new List<MdiTab>();

        public int Count { get { return List.Count; } }
        public MdiTab this[int index] { get { return List[index]; } }

        public IEnumerator GetEnumerator()
        {
            return List.ToArray().GetEnumerator();
        }
    }
}
