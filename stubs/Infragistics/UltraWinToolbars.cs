// Stand-in for Infragistics.Win.UltraWinToolbars: UltraToolbarsManager turns its toolbars and tools into WinForms
// strips in the dock areas of DockWithinContainer (the main menu bar a MenuStrip, others ToolStrips): popup menus,
// buttons, state buttons (option sets act as radio groups), a text box (a disabled one in its disabled colour), a
// recent-files list and the MDI window list.
// Tools placed in menus and toolbars are instances of the root tool with the same key and share its SharedProps
// and state. Every click raises ToolClick with the tool; so does setting a state button's Checked in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum MdiWindowListCommandDisplayStyle { Default, Hide }
    public enum MenuAnimationStyle { Default, Slide }
    public enum StateButtonMenuDisplayStyle { Default, DisplayToolImage }
    public enum ToolbarEventIds { MdiManagerChange }
    public enum ToolbarStyle { Default, Office2000 }
    public enum ToolDisplayStyle { Default, ImageAndText, TextOnlyAlways }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly RootToolsCollection tools = new RootToolsCollection();
        private readonly ToolbarsCollection toolbars = new ToolbarsCollection();
        private readonly OptionSetsCollection optionSets = new OptionSetsCollection();
        private readonly MenuSettings menuSettings = new MenuSettings();
        private readonly ToolbarSettings toolbarSettings = new ToolbarSettings();
        private readonly ToolbarsEventManager eventManager = new ToolbarsEventManager();
        private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private Appearance appearance, dockAreaAppearance;
        private bool visible = true;
        internal bool Built;

        public event ToolClickEventHandler ToolClick;

        public UltraToolbarsManager()
        {
        }

        public UltraToolbarsManager(IContainer container)
        {
            container.Add(this);
        }

        public RootToolsCollection Tools { get { return tools; } }
        public ToolbarsCollection Toolbars { get { return toolbars; } }
        public OptionSetsCollection OptionSets { get { return optionSets; } }
        public MenuSettings MenuSettings { get { return menuSettings; } }
        public ToolbarSettings ToolbarSettings { get { return toolbarSettings; } }
        public ToolbarsEventManager EventManager { get { return eventManager; } }
        /// <summary>
        /// Appearance gives only its BackColor, and only where DockAreaAppearance has none, to the
        /// strips and their drop-downs at Build; later changes to either are not applied.
        /// </summary>
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
        public Appearance DockAreaAppearance { get { return dockAreaAppearance ?? (dockAreaAppearance = new Appearance()); } set { dockAreaAppearance = value; } }
        public Control DockWithinContainer { get; set; }
        /// <summary>
        /// DockWithinContainerBaseType and the settings below it are only stored; none of them
        /// changes the strips in this stub.
        /// </summary>
        public Type DockWithinContainerBaseType { get; set; }
        public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
        public int DesignerFlags { get; set; }
        public bool LockToolbars { get; set; }
        public MenuAnimationStyle MenuAnimationStyle { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public ToolbarStyle Style { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                foreach (UltraToolbar bar in toolbars)
                    bar.Show();
            }
        }

        /// <summary>
        /// Empty: the strips are built once, in EndInit, so tools or toolbars added after that get
        /// no strip items and are not joined to their root tools.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Build();
        }

        internal void Register(UltraToolbarsDockArea area)
        {
            dockAreas.Add(area);
        }

        internal OptionSet OptionSet(string key)
        {
            return optionSets.Find(key);
        }

        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null)
                ToolClick(this, new ToolClickEventArgs(tool));
        }

        /// Writes which toolbars are shown.
        public void SaveAsBinary(Stream stream, bool saveUserCustomizations)
        {
            // Unlike the Infragistics method, which saves the whole toolbar layout, only each
            // toolbar's key and visibility are written, and saveUserCustomizations is ignored, so
            // the data is in this stub's own format.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(toolbars.Count);
            foreach (UltraToolbar bar in toolbars)
            {
                writer.Write(bar.Key);
                writer.Write(bar.Visible);
            }
            writer.Flush();
        }

        /// Shows the toolbars as a file written by SaveAsBinary says.
        public void LoadFromBinary(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                UltraToolbar bar = toolbars[reader.ReadString()];
                bool shown = reader.ReadBoolean();
                if (bar != null)
                    bar.Visible = shown;
            }
        }

        /// Joins every placed tool to its root tool and builds the strips.
        private void Build()
        {
            foreach (ToolBase tool in tools)
            {
                tool.Manager = this;
                foreach (ToolBase child in tool.ChildTools)
                    Link(child);
            }
            foreach (UltraToolbar bar in toolbars)
                foreach (ToolBase tool in bar.Tools)
                    Link(tool);
            Built = true;
            if (DockWithinContainer == null)
                return;
            Color back = !DockAreaAppearance.BackColor.IsEmpty ? DockAreaAppearance.BackColor : Appearance.BackColor;
            Color fore = DockAreaAppearance.ForeColor;
            foreach (UltraToolbar bar in toolbars.OrderByDescending(b => b.DockedRow))
            {
                ToolStrip strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                strip.Dock = DockStyle.Top;
                foreach (ToolBase tool in bar.Tools)
                    strip.Items.AddRange(Items(tool, strip, bar.IsMainMenuBar).ToArray());
                Colour(strip.Items, back, fore);
                if (!back.IsEmpty)
                {
                    strip.BackColor = back;
                    strip.RenderMode = ToolStripRenderMode.System;
                }
                if (!fore.IsEmpty)
                    strip.ForeColor = fore;
                // Every toolbar goes to the Top dock area (or straight into the container when
                // there is none), whatever its DockedColumn or floating settings; areas docked
                // elsewhere stay empty, and Fit sizes only top and bottom ones.
                UltraToolbarsDockArea area = dockAreas.Find(a => a.DockedPosition == DockedPosition.Top);
                (area ?? DockWithinContainer).Controls.Add(strip);
                (area ?? (Control)strip).SendToBack();   // outermost: above whatever else is docked at the top
                Form form = DockWithinContainer as Form;
                if (bar.IsMainMenuBar && form != null)
                    form.MainMenuStrip = (MenuStrip)strip;
                bar.Strip = strip;
                bar.Area = area;
                bar.Manager = this;
                bar.Show();
            }
        }

        private void Link(ToolBase tool)
        {
            tool.Manager = this;
            ToolBase root = tools[tool.Key];
            if (root != null && root != tool)
                tool.Root = root;
        }

        /// The strip items of a placed tool: a separator first when it starts a group.
        internal IEnumerable<ToolStripItem> Items(ToolBase instance, ToolStrip strip, bool inMenu)
        {
            if (instance.InstanceProps.IsFirstInGroup)
                yield return new ToolStripSeparator();
            ToolStripItem item = instance.Root.CreateItem(instance, strip, inMenu);
            if (item != null)
                yield return item;
        }

        private static void Colour(ToolStripItemCollection items, Color back, Color fore)
        {
            foreach (ToolStripItem item in items)
            {
                if (!fore.IsEmpty && !(item is ToolStripControlHost))
                    item.ForeColor = fore;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null)
                    continue;
                if (!back.IsEmpty)
                    menu.DropDown.BackColor = back;
                Colour(menu.DropDownItems, back, fore);
            }
        }
    }

    public class ToolbarsEventManager
    {
        private readonly HashSet<ToolbarEventIds> enabled = new HashSet<ToolbarEventIds>();

        /// <summary>
        /// The set is never read: disabling an event here holds nothing back, unlike the
        /// Infragistics event manager.
        /// </summary>
        public void SetEnabled(ToolbarEventIds eventId, bool enable)
        {
            if (enable)
                enabled.Add(eventId);
            else
                enabled.Remove(eventId);
        }
    }

    /// <summary>
    /// Stored only: menus take no colours from these appearances, so hot-tracked items and the icon
    /// area look as WinForms draws them.
    /// </summary>
    public class MenuSettings
    {
        private Appearance appearance, hotTrackAppearance, iconAreaAppearance;

        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
        public Appearance HotTrackAppearance { get { return hotTrackAppearance ?? (hotTrackAppearance = new Appearance()); } set { hotTrackAppearance = value; } }
        public Appearance IconAreaAppearance { get { return iconAreaAppearance ?? (iconAreaAppearance = new Appearance()); } set { iconAreaAppearance = value; } }
    }

    /// <summary>
    /// Only stored: there is no customizing or hiding of toolbars by the user, and the caption,
    /// padding, border and display style settings change nothing.
    /// </summary>
    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public UIElementBorderStyle BorderStyleDocked { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public int PaddingRight { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    public class OptionSet
    {
        public OptionSet(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public bool AllowAllUp { get; set; }
    }

    public class OptionSetsCollection
    {
        private readonly List<OptionSet> sets = new List<OptionSet>();

        public int Add(OptionSet optionSet)
        {
            sets.Add(optionSet);
            return sets.Count - 1;
        }

        internal OptionSet Find(string key)
        {
            return sets.Find(s => s.Key == key);
        }
    }

    public class ToolbarsCollection : IEnumerable<UltraToolbar>
    {
        private readonly List<UltraToolbar> bars = new List<UltraToolbar>();

        public int Count { get { return bars.Count; } }
        public UltraToolbar this[string key] { get { return bars.Find(b => b.Key == key); } }

        public void AddRange(UltraToolbar[] toolbars)
        {
            bars.AddRange(toolbars);
        }

        public IEnumerator<UltraToolbar> GetEnumerator()
        {
            return bars.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return bars.GetEnumerator();
        }
    }

    /// Tools by key; an unknown key gives null.
    public class ToolsCollection : IEnumerable
    {
        private readonly List<ToolBase> tools = new List<ToolBase>();

        public ToolBase this[string key] { get { return tools.Find(t => t.Key == key); } }

        public void AddRange(ToolBase[] newTools)
        {
            tools.AddRange(newTools);
        }

        public IEnumerator GetEnumerator()
        {
            return tools.GetEnumerator();
        }
    }

    public class RootToolsCollection : ToolsCollection
    {
    }

    /// The panel along one side of the container that holds the toolbars docked there.
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition dockedPosition;
        private UltraToolbarsManager toolbarsManager;

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
                    : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.None;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set
            {
                toolbarsManager = value;
                value.Register(this);
            }
        }

        /// Sizes the area to the toolbars shown in it.
        internal void Fit()
        {
            int size = 0;
            foreach (UltraToolbar bar in toolbarsManager.Toolbars)
                if (bar.Area == this && bar.Visible && toolbarsManager.Visible)
                    size += bar.Strip.GetPreferredSize(Size.Empty).Height;
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = size;
        }
    }

    public class UltraToolbar
    {
        private readonly ToolsCollection tools = new ToolsCollection();
        private readonly ToolbarSettings settings = new ToolbarSettings();
        private bool visible = true;
        internal ToolStrip Strip;
        internal UltraToolbarsDockArea Area;
        internal UltraToolbarsManager Manager;

        public UltraToolbar(string key)
        {
            Key = key;
        }

        internal string Key { get; private set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public string Text { get; set; }
        public ToolbarSettings Settings { get { return settings; } }
        /// <summary>
        /// Returns the same collection as Tools; this stub makes no difference between inherited
        /// and non-inherited tools.
        /// </summary>
        public ToolsCollection NonInheritedTools { get { return tools; } }
        public ToolsCollection Tools { get { return tools; } }
        public bool Visible { get { return visible; } set { visible = value; Show(); } }

        internal void Show()
        {
            if (Strip == null)
                return;
            Strip.Visible = visible && Manager.Visible;
            if (Area != null)
                Area.Fit();
        }
    }

    public class AppearancesHolder
    {
        private Appearance appearance;

        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
    }

    /// What every placement of a tool shows; changes reach the strip items at once.
    public class SharedProps
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private readonly AppearancesHolder appearancesLarge = new AppearancesHolder(), appearancesSmall = new AppearancesHolder();
        private string caption, toolTipText;
        private bool enabled = true, visible = true;

        public AppearancesHolder AppearancesLarge { get { return appearancesLarge; } }
        public AppearancesHolder AppearancesSmall { get { return appearancesSmall; } }
        /// <summary>
        /// CustomizerCaption, MergeOrder and StatusText are only stored: there is no customizer, no
        /// merging of MDI child menus and no status-bar text.
        /// </summary>
        public string CustomizerCaption { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public int MergeOrder { get; set; }
        public Shortcut Shortcut { get; set; }
        public string StatusText { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                foreach (ToolStripItem view in views)
                    if (((ToolBase)view.Tag).InstanceProps.Caption == null)
                        view.Text = value;
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (ToolStripItem view in views)
                    view.Enabled = value;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                foreach (ToolStripItem view in views)
                    view.Visible = value;
            }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                foreach (ToolStripItem view in views)
                    view.ToolTipText = value;
            }
        }

        internal IEnumerable<ToolStripItem> Views { get { return views; } }

        /// Gives a new strip item of the placed tool these properties.
        internal void Show(ToolStripItem item, ToolBase instance)
        {
            item.Tag = instance;
            item.Text = instance.InstanceProps.Caption ?? caption ?? instance.Key;
            item.Enabled = enabled;
            item.Visible = visible;
            item.ToolTipText = toolTipText;
            Image image = (appearancesSmall.Appearance.Image ?? appearancesLarge.Appearance.Image) as Image;
            if (image != null)
                item.Image = image;
            item.DisplayStyle = DisplayStyle == ToolDisplayStyle.TextOnlyAlways || (image == null && !(item is ToolStripMenuItem))
                ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            ToolStripMenuItem menu = item as ToolStripMenuItem;
            // Only menu items get the shortcut, so a tool placed only on toolbars has none; a
            // value WinForms rejects as ShortcutKeys is dropped.
            if (menu != null && Shortcut != Shortcut.None)
            {
                try { menu.ShortcutKeys = (Keys)Shortcut; }
                catch (InvalidEnumArgumentException) { }
            }
            views.Add(item);
        }
    }

    public class InstanceProps
    {
        public string Caption { get; set; }
        public bool IsFirstInGroup { get; set; }
        public int Width { get; set; }
    }

    public abstract class ToolBase
    {
        private static readonly ToolBase[] noTools = new ToolBase[0];
        private readonly InstanceProps instanceProps = new InstanceProps();
        private SharedProps sharedProps;
        private ToolBase root;
        internal UltraToolbarsManager Manager;

        protected ToolBase(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public InstanceProps InstanceProps { get { return instanceProps; } }
        public SharedProps SharedProps { get { return SharedPropsInternal; } }
        public SharedProps SharedPropsInternal { get { return Root.sharedProps ?? (Root.sharedProps = new SharedProps()); } }

        /// The root tool of the same key that this placed tool stands for (itself for a root tool).
        internal ToolBase Root { get { return root ?? this; } set { root = value; } }
        internal virtual IEnumerable<ToolBase> ChildTools { get { return noTools; } }

        /// The strip item showing this (root) tool where the instance is placed; a plain button by default.
        internal virtual ToolStripItem CreateItem(ToolBase instance, ToolStrip strip, bool inMenu)
        {
            ToolStripItem item = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
            item.Click += delegate { Manager.OnToolClick(instance); };
            SharedProps.Show(item, instance);
            return item;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key)
        {
        }
    }

    public class StateButtonTool : ToolBase
    {
        private bool isChecked;

        public StateButtonTool(string key) : this(key, "")
        {
        }

        public StateButtonTool(string key, string optionSetKey) : base(key)
        {
            OptionSetKey = optionSetKey;
        }

        public string OptionSetKey { get; set; }
        /// <summary>
        /// Only stored; no display style is applied to menu items here.
        /// </summary>
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        /// Setting it in code raises ToolClick when the state changes.
        public bool Checked
        {
            get { return ((StateButtonTool)Root).isChecked; }
            set
            {
                StateButtonTool tool = (StateButtonTool)Root;
                if (tool.SetChecked(value) && tool.Manager != null && tool.Manager.Built)
                    tool.Manager.OnToolClick(this);
            }
        }

        /// Sets the state without raising ToolClick.
        public void InitializeChecked(bool value)
        {
            ((StateButtonTool)Root).SetChecked(value);
        }

        /// Checking a tool of an option set releases the others of that set.
        private bool SetChecked(bool value)
        {
            if (isChecked == value)
                return false;
            isChecked = value;
            if (value && Manager != null && !string.IsNullOrEmpty(OptionSetKey))
                foreach (ToolBase other in Manager.Tools)
                {
                    StateButtonTool state = other as StateButtonTool;
                    if (state != null && state != this && state.OptionSetKey == OptionSetKey)
                        state.SetChecked(false);
                }
            foreach (ToolStripItem view in SharedProps.Views)
            {
                if (view is ToolStripMenuItem)
                    ((ToolStripMenuItem)view).Checked = value;
                else if (view is ToolStripButton)
                    ((ToolStripButton)view).Checked = value;
            }
            return true;
        }

        internal override ToolStripItem CreateItem(ToolBase instance, ToolStrip strip, bool inMenu)
        {
            ToolStripItem item = inMenu ? new ToolStripMenuItem { Checked = isChecked } : new ToolStripButton { Checked = isChecked };
            item.Click += delegate
            {
                OptionSet set = Manager.OptionSet(OptionSetKey);
                if (isChecked && set != null && !set.AllowAllUp)
                    return;
                SetChecked(!isChecked);
                Manager.OnToolClick(instance);
            };
            SharedProps.Show(item, instance);
            return item;
        }
    }

    public class PopupMenuTool : ToolBase
    {
        private readonly ToolsCollection tools = new ToolsCollection();

        public PopupMenuTool(string key) : base(key)
        {
        }

        /// The tools of the menu (those of the root popup for a placed one).
        public ToolsCollection Tools { get { return ((PopupMenuTool)Root).tools; } }
        internal override IEnumerable<ToolBase> ChildTools { get { return tools.Cast<ToolBase>(); } }

        internal override ToolStripItem CreateItem(ToolBase instance, ToolStrip strip, bool inMenu)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem();
            foreach (ToolBase tool in tools)
            {
                if (tool.Root is MdiWindowListTool && strip is MenuStrip)
                    ((MenuStrip)strip).MdiWindowListItem = menu;
                ListTool list = tool.Root as ListTool;
                if (list != null)
                {
                    ToolStripSeparator mark = new ToolStripSeparator { Visible = false };
                    menu.DropDownItems.Add(mark);
                    ToolBase placed = tool;
                    menu.DropDownOpening += delegate { list.Fill(menu, mark, placed); };
                }
                else
                    menu.DropDownItems.AddRange(Manager.Items(tool, strip, true).ToArray());
            }
            SharedProps.Show(menu, instance);
            return menu;
        }
    }

    public class TextBoxTool : ToolBase
    {
        private Appearance editAppearance;
        private bool isActiveTool, isInEditMode;

        public TextBoxTool(string key) : base(key)
        {
        }

        public Appearance EditAppearance { get { return editAppearance ?? (editAppearance = new Appearance()); } set { editAppearance = value; } }

        /// The text typed in the box.
        public string Text
        {
            get
            {
                ToolStripTextBox box = Box;
                return box == null ? "" : box.Text;
            }
        }

        /// <summary>
        /// Stored as set: leaving the box does not clear it, and focusing works on the first
        /// placement of the tool only.
        /// </summary>
        public bool IsActiveTool
        {
            get { return isActiveTool; }
            set
            {
                isActiveTool = value;
                if (value && Box != null)
                    Box.Focus();
            }
        }

        public bool IsInEditMode
        {
            get { return isInEditMode; }
            set
            {
                isInEditMode = value;
                if (value && Box != null)
                {
                    Box.Focus();
                    Box.SelectAll();
                }
            }
        }

        private ToolStripTextBox Box { get { return SharedProps.Views.OfType<ToolStripTextBox>().FirstOrDefault(); } }

        /// Enter in the box raises ToolClick; a disabled box shows the edit appearance's disabled colour.
        internal override ToolStripItem CreateItem(ToolBase instance, ToolStrip strip, bool inMenu)
        {
            ToolStripTextBox box = new SizedTextBox(instance.InstanceProps.Width > 0 ? instance.InstanceProps.Width : 100);
            Appearance look = ((TextBoxTool)instance).editAppearance ?? editAppearance;
            if (look != null && !look.BackColor.IsEmpty)
                box.BackColor = look.BackColor;
            if (look != null && !look.ForeColor.IsEmpty)
                box.ForeColor = look.ForeColor;
            if (look != null && !look.BackColorDisabled.IsEmpty)
                box.EnabledChanged += delegate { box.BackColor = box.Enabled ? look.BackColor : look.BackColorDisabled; };
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter)
                    return;
                e.SuppressKeyPress = true;
                Manager.OnToolClick(instance);
            };
            SharedProps.Show(box, instance);
            box.Text = "";
            return box;
        }
    }

    /// A strip text box that keeps its width in every strip layout.
    internal class SizedTextBox : ToolStripTextBox
    {
        private readonly int width;

        public SizedTextBox(int width)
        {
            this.width = width;
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(width, base.GetPreferredSize(constrainingSize).Height);
        }

        /// Mono's finalizer would dispose the box and lay out its strip with fonts already freed.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose(disposing);
        }
    }

    /// A list of entries (the recent files) shown in its menu; a click makes the entry SelectedItem.
    public class ListTool : ToolBase
    {
        private readonly ListToolItemsCollection listToolItems = new ListToolItemsCollection();
        private ListToolItem selectedItem;

        public ListTool(string key) : base(key)
        {
        }

        /// <summary>
        /// DisplayCheckmark is only stored: the selected entry is never shown checked.
        /// </summary>
        public bool DisplayCheckmark { get; set; }
        public int MaxItemsToDisplay { get; set; }
        public ListToolItemsCollection ListToolItems { get { return ((ListTool)Root).listToolItems; } }
        public ListToolItem SelectedItem { get { return ((ListTool)Root).selectedItem; } }

        internal void Fill(ToolStripMenuItem menu, ToolStripItem mark, ToolBase instance)
        {
            foreach (ToolStripItem old in menu.DropDownItems.Cast<ToolStripItem>().Where(i => i.Tag is ListToolItem).ToArray())
                menu.DropDownItems.Remove(old);
            int index = menu.DropDownItems.IndexOf(mark);
            int shown = MaxItemsToDisplay > 0 ? Math.Min(MaxItemsToDisplay, listToolItems.Count) : listToolItems.Count;
            for (int i = 0; i < shown; i++)
            {
                ListToolItem entry = listToolItems[i];
                ToolStripMenuItem item = new ToolStripMenuItem(entry.Text) { Tag = entry, ForeColor = menu.ForeColor };
                item.Click += delegate
                {
                    selectedItem = entry;
                    Manager.OnToolClick(instance);
                };
                menu.DropDownItems.Insert(++index, item);
            }
        }
    }

    public class ListToolItemsCollection
    {
        private readonly List<ListToolItem> items = new List<ListToolItem>();

        public int Count { get { return items.Count; } }
        public ListToolItem this[int index] { get { return items[index]; } }
        public ListToolItem this[string key] { get { return items.Find(i => i.Key == key); } }

        public bool Exists(string key)
        {
            return this[key] != null;
        }

        public ListToolItem Insert(int index, string key, string text)
        {
            ListToolItem item = new ListToolItem(key, text);
            items.Insert(index, item);
            return item;
        }

        public void Remove(ListToolItem item)
        {
            items.Remove(item);
        }
    }

    public class ListToolItem
    {
        internal ListToolItem(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; private set; }
        internal string Text { get; private set; }
    }

    /// Marks the menu that lists the MDI children.
    public class MdiWindowListTool : ToolBase
    {
        public MdiWindowListTool(string key) : base(key)
        {
        }

        public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand { get; set; }

        /// <summary>
        /// Shows nothing itself: a popup holding it on a MenuStrip makes that strip's
        /// MdiWindowListItem, and WinForms lists the children there; DisplayCloseWindowsCommand is
        /// only stored and no window commands are added.
        /// </summary>
        internal override ToolStripItem CreateItem(ToolBase instance, ToolStrip strip, bool inMenu)
        {
            return null;
        }
    }
}
