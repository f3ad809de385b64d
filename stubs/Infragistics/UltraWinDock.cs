// Stand-in for Infragistics.Win.UltraWinDock: UltraDockManager docks named panes (each a captioned panel around
// its control) in dock areas along the sides of its HostControl, several panes of one area as tabs; panes and
// areas can be closed and shown again. The close button and a double-click on a caption (float/dock) ask first
// through BeforeDockChange / BeforeToggleDockState, which may cancel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// UltraDockManager owns the dock areas, each area owns its panes, and each pane builds its
    /// captioned window the first time it is asked for. Layout adds the areas to HostControl only
    /// once a host is set and no BeginInit is pending, so areas added earlier are built when
    /// HostControl is set or EndInit runs. Every later close, show or float goes through the owning
    /// area's Refresh, which rebuilds the area from the panes that are neither closed nor floating.
    /// </summary>
    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }

    public delegate void BeforeDockChangeEventHandler(object sender, BeforeDockChangeEventArgs e);
    public delegate void CancelablePaneEventHandler(object sender, CancelablePaneEventArgs e);

    /// <summary>
    /// Carries no pane here, unlike Infragistics, whose arguments name the pane the change
    /// concerns.
    /// </summary>
    public class CancelablePaneEventArgs : CancelEventArgs
    {
    }

    public class BeforeDockChangeEventArgs : CancelEventArgs
    {
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        private readonly DockAreasCollection dockAreas;
        private Control hostControl;
        private bool initializing;

        public event BeforeDockChangeEventHandler BeforeDockChange;
        public event CancelablePaneEventHandler BeforeToggleDockState;

        public UltraDockManager()
        {
            dockAreas = new DockAreasCollection(this);
        }

        public UltraDockManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public Control HostControl { get { return hostControl; } set { hostControl = value; Layout(); } }
        public DockAreasCollection DockAreas { get { return dockAreas; } }
        public DockableControlPanesCollection ControlPanes { get { return new DockableControlPanesCollection(dockAreas.SelectMany(a => a.PaneList)); } }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Layout();
        }

        public void ShowAll()
        {
            foreach (DockAreaPane area in dockAreas)
            {
                area.Show();
                foreach (DockableControlPane pane in area.PaneList)
                    pane.Show();
            }
        }

        /// Asks the handlers whether the user may toggle (float/dock) or close a pane.
        internal bool Allowed(bool toggle)
        {
            if (toggle)
            {
                CancelablePaneEventArgs e = new CancelablePaneEventArgs();
                if (BeforeToggleDockState != null)
                    BeforeToggleDockState(this, e);
                return !e.Cancel;
            }
            BeforeDockChangeEventArgs change = new BeforeDockChangeEventArgs();
            if (BeforeDockChange != null)
                BeforeDockChange(this, change);
            return !change.Cancel;
        }

        /// Puts each dock area on the host's side it names, inside the host's other docked controls.
        internal void Layout()
        {
            if (initializing || hostControl == null)
                return;
            foreach (DockAreaPane area in dockAreas)
                area.Build(hostControl);
        }
    }

    public abstract class DockablePaneBase
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public abstract void Close();
    }

    /// A pane around one control, with a caption bar and a close button.
    public class DockableControlPane : DockablePaneBase
    {
        private DockableWindow window;
        internal DockAreaPane Area;

        public Control Control { get; set; }
        internal bool Closed { get; private set; }

        internal DockableWindow Window
        {
            get
            {
                if (window != null)
                    return window;
                window = new DockableWindow { Dock = DockStyle.Fill };
                Panel bar = new Panel { Dock = DockStyle.Top, Height = 18, BackColor = SystemColors.ActiveCaption };
                Label caption = new Label { Text = Text ?? Key, Dock = DockStyle.Fill, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };
                Label close = new Label { Text = "\u00d7", Dock = DockStyle.Right, Width = 18, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleCenter };
                close.Click += delegate
                {
                    if (Area.Manager.Allowed(false))
                        Close();
                };
                caption.DoubleClick += delegate
                {
                    if (Area.Manager.Allowed(true))
                        ToggleFloating();
                };
                bar.Controls.Add(caption);
                bar.Controls.Add(close);
                if (Control != null)
                {
                    Control.Dock = DockStyle.Fill;
                    window.Controls.Add(Control);
                }
                window.Controls.Add(bar);
                return window;
            }
        }

        public override void Close()
        {
            Closed = true;
            if (Area != null)
                Area.Refresh();
        }

        internal void Show()
        {
            Closed = false;
            if (Area != null)
                Area.Refresh();
        }

        /// Moves the pane into a floating tool window and back.
        private void ToggleFloating()
        {
            Form floating = window.Parent as Form;
            if (floating != null)
            {
                floating.Controls.Remove(window);
                floating.Dispose();
                Area.Refresh();
                return;
            }
            floating = new Form { Text = Text ?? Key, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, Size = window.Size, StartPosition = FormStartPosition.Manual, Location = Cursor.Position };
            window.Parent.Controls.Remove(window);
            floating.Controls.Add(window);
            floating.FormClosing += (s, e) =>
            {
                e.Cancel = true;
                ToggleFloating();
            };
            floating.Show(Area.Manager.HostControl.FindForm());
            Area.Refresh();
        }
    }

    /// A side of the host holding panes; one pane fills it, several become tabs.
    public class DockAreaPane : DockablePaneBase
    {
        private readonly List<DockableControlPane> panes = new List<DockableControlPane>();
        private WindowDockingArea area;
        private bool closed;
        internal UltraDockManager Manager;

        public DockAreaPane(DockedLocation location)
        {
            DockedLocation = location;
            Size = new Size(200, 200);
        }

        public DockedLocation DockedLocation { get; set; }
        public Size Size { get; set; }
        public DockablePanesCollection Panes { get { return new DockablePanesCollection(this, panes); } }
        internal List<DockableControlPane> PaneList { get { return panes; } }

        public override void Close()
        {
            closed = true;
            Refresh();
        }

        internal void Show()
        {
            closed = false;
            Refresh();
        }

        internal void Build(Control host)
        {
            if (area == null)
            {
                // The size is read once, and the area gets no splitter, so it cannot be resized by
                // dragging as an Infragistics dock area can.
                area = new WindowDockingArea { Size = Size };
                area.Dock = DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left : DockedLocation == DockedLocation.DockedRight ? DockStyle.Right
                    : DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.None;
                host.Controls.Add(area);
                area.BringToFront();
            }
            Refresh();
        }

        internal void Refresh()
        {
            if (area == null)
                return;
            List<DockableControlPane> shown = panes.Where(p => !p.Closed && (p.Window.Parent == null || p.Window.Parent == area || p.Window.Parent is TabPage)).ToList();
            area.SuspendLayout();
            area.Controls.Clear();
            if (shown.Count == 1)
                area.Controls.Add(shown[0].Window);
            else if (shown.Count > 1)
            {
                TabControl tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom };
                foreach (DockableControlPane pane in shown)
                {
                    TabPage page = new TabPage(pane.Text ?? pane.Key) { BackColor = area.BackColor };   // the host's colours, as one pane alone has
                    page.Controls.Add(pane.Window);
                    tabs.TabPages.Add(page);
                }
                area.Controls.Add(tabs);
            }
            area.Visible = !closed && shown.Count > 0;
            area.ResumeLayout();
        }

        internal void Add(DockableControlPane pane)
        {
            pane.Area = this;
            panes.Add(pane);
        }
    }

    public class DockablePanesCollection : IEnumerable
    {
        private readonly DockAreaPane area;
        private readonly List<DockableControlPane> panes;

        internal DockablePanesCollection(DockAreaPane area, List<DockableControlPane> panes)
        {
            this.area = area;
            this.panes = panes;
        }

        public int Count { get { return panes.Count; } }

        public void AddRange(DockablePaneBase[] newPanes)
        {
            foreach (DockableControlPane pane in newPanes)
                area.Add(pane);
        }

        public IEnumerator GetEnumerator()
        {
            return panes.GetEnumerator();
        }
    }

    public class DockAreasCollection : IEnumerable<DockAreaPane>
    {
        private readonly List<DockAreaPane> areas = new List<DockAreaPane>();
        private readonly UltraDockManager manager;

        internal DockAreasCollection(UltraDockManager manager)
        {
            this.manager = manager;
        }

        public int Count { get { return areas.Count; } }
        public DockAreaPane this[int index] { get { return areas[index]; } }

        public void AddRange(DockAreaPane[] newAreas)
        {
            foreach (DockAreaPane area in newAreas)
                area.Manager = manager;
            areas.AddRange(newAreas);
            manager.Layout();
        }

        public IEnumerator<DockAreaPane> GetEnumerator()
        {
            return areas.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return areas.GetEnumerator();
        }
    }

    public class DockableControlPanesCollection
    {
        private readonly List<DockableControlPane> panes;

        internal DockableControlPanesCollection(IEnumerable<DockableControlPane> panes)
        {
            this.panes = panes.ToList();
        }

        public DockableControlPane this[string key]
        {
            get
            {
                DockableControlPane pane = panes.Find(p => p.Key == key);
                if (pane == null)
                    throw new ArgumentException("No pane " + key);
                return pane;
            }
        }
    }

    public class DockableWindow : Panel
    {
    }

    public class WindowDockingArea : Panel
    {
    }

    /// <summary>
    /// Empty here, so no pane is ever unpinned; in Infragistics this area holds the tabs of
    /// unpinned panes.
    /// </summary>
    public class UnpinnedTabArea : Panel
    {
    }

    /// <summary>
    /// Empty here; in Infragistics it shows an unpinned pane over the form when that pane is
    /// brought out.
    /// </summary>
    public class AutoHideControl : Panel
    {
    }
}
