/*
 * Holds the chart's per-series attribute list and two small helpers for command menus.
 * SeriesAttributesCollection keeps one SeriesAttributes entry per data series and grows or shrinks
 * it to the data's series count. It also serves persistence through IListPersist and walks the
 * legend through ILegendItemCollection, where BeforeLoop sets the series range, cursor and
 * direction on a PaintMarkBase and NextItem then steps that cursor one legend entry at a time.
 * ContextMenuCommandUI builds a WinForms ContextMenu from a command collection and shows it,
 * keeping only the most recent menu. CommandContext captures a command's settings and derives the
 * paint flags used to draw it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal.Highlight;
using Drawing = System.Drawing;

namespace DravoTec.WinForms {
    // SERIES ATTRIBUTES COLLECTION
    /// <summary>
    /// Represents a collection of <see cref="SeriesAttributes"/> objects.
    /// </summary>
    public sealed class SeriesAttributesCollection : LabelAwareCollection, IListPersist, ICollectionEditable, ILegendItemCollection, ILabelCollection {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesAttributesCollection"/> class.
        /// </summary>
		public SeriesAttributesCollection(): this( null) {}
        /// <summary>
        /// The public parameterless constructor reaches this one with a null parent.
        /// </summary>
        internal SeriesAttributesCollection(IAmbient parent): base(parent, true, RepaintFlags.SeriesAttributes) {}
        /// <summary>
        /// SyncWithData calls this to create each entry when the collection grows to the data's
        /// series count.
        /// </summary>
        protected override object NewItem() {
       	    return new SeriesAttributes();
        }
        /// <summary>
        /// Returns false rather than throwing when the index is at or past Count; otherwise it
        /// returns whatever Apply reports for that entry.
        /// </summary>
        internal bool ApplyAttributesAt(int index, AttributesBase attributes) {
            if (index >= Count)
                return false;
            return this[index].Apply(attributes);
            }
        /// <summary>
        /// Gets the <see cref="SeriesAttributes"/> with the specified series.
        /// </summary>
        /// <value>The <see cref="SeriesAttributes"/>.</value>
        public new SeriesAttributes this[int index] {
            get { return (SeriesAttributes)base[index]; }
            }
        /// <summary>
        /// Gives null instead of an exception for an index at or past Count, so callers can test
        /// for a missing series.
        /// </summary>
        internal SeriesAttributes GetSeriesAt(int index) {
            return (index >= Count) ? null : this[index];
            }
        /// <summary>
        /// Counts the entries that actually held the attribute and returns true only when every
        /// entry did. An empty collection returns true because 0 equals Count.
        /// </summary>
        internal bool RemoveAttributeFromAll(AttributeCode code) {
            int res = 0;
            foreach (SeriesAttributes attributes in (IEnumerable)this)
                if (attributes.RemoveAttribute(code))
                    res++;
            return res == Count;
            }
        /// <summary>
        /// An index of -1 stands for an append, so it is turned into the position the item will
        /// take (Count) before the base preparation runs. The new series then takes its gallery
        /// type from its surroundings.
        /// </summary>
        protected override void PrepareItemBeforeAdding(object item, int index) {
            if (index == -1)
                index = Count;
            base.PrepareItemBeforeAdding(item, index);
            SeriesAttributes series = item as SeriesAttributes;
            if (series != null)
                series.InheritGalleryType();
            }
        /// <summary>
        /// Adds a range of <see cref="SeriesAttributes"/> objects to the end of the <see cref="SeriesAttributesCollection"/>.
        /// </summary>
        /// <param name="array">An array of SeriesAttr objects.</param>
        public void AddRange(SeriesAttributes[] array) {
            base.AddRange(array);
            }
        /// <summary>
        /// Adds a <see cref="SeriesAttributes"/> object to the end of the <see cref="SeriesAttributesCollection"/>.
        /// </summary>
        /// <param name="series">A <see cref="SeriesAttributes"/> object.</param>
        public void Add(SeriesAttributes series) {
            base.Add(series);
            }
        /// <summary>
        /// Inserts a <see cref="SeriesAttributes"/> object into the <see cref="SeriesAttributesCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index where the <see cref="SeriesAttributes"/> item should be inserted.</param>
        /// <param name="item">A <see cref="SeriesAttributes"/> item to add to the the <see cref="SeriesAttributesCollection"/>.</param>
        public void Insert(int index, SeriesAttributes item) {
            base.Insert(index, item);
            Repaint(RepaintFlags.Update); // The chart data must be updated if attributes are inserted 
            }
        /// <summary>
        /// Removes the specified <see cref="SeriesAttributes"/> item from the <see cref="SeriesAttributesCollection"/>.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <exception cref="ArgumentOutOfRangeException">index</exception>
        public override void RemoveAt(int index) {
            base.RemoveAt(index);
            Repaint(RepaintFlags.Update); // The chart data must be updated if attributes are removed 
            }
        /// <summary>
        /// Removes a <see cref="SeriesAttributes"/> object from the <see cref="SeriesAttributesCollection"/>.
        /// </summary>
        /// <param name="item">The <see cref="SeriesAttributes"/> item to remove from the <see cref="SeriesAttributesCollection"/>.</param>
        public void Remove(SeriesAttributes item) {
            base.Remove(item);
            Repaint(RepaintFlags.Update); // The chart data must be updated if attributes are removed 
            }
        /// <summary>
        /// Copies the elements of the <see cref="SeriesAttributesCollection"/> to the specified <see cref="SeriesAttributes"/> array, starting at the specified index.
        /// </summary>
        /// <param name="items">The destination <see cref="SeriesAttributes"/> array.</param>
        /// <param name="index">The index in the destination array at which copying begins.</param>
        public void CopyTo(SeriesAttributes[] items, int index) {
            base.CopyTo(items, index);
            }
        /// <summary>
        /// Sorts entries by ascending Series number using subtraction. For example, Series 2
        /// against Series 5 gives -3, so 2 comes first.
        /// </summary>
        private class SeriesComparer: IComparer {
            public int Compare(Object x, Object y) {
                SeriesAttributes a = (SeriesAttributes)x;
                SeriesAttributes b = (SeriesAttributes)y;
                return a.Series - b.Series;
                }
            }
        /// <summary>
        /// Resets the order of the <see cref="SeriesAttributes"/> elements in the <see cref="SeriesAttributesCollection"/>.
        /// </summary>
        public void ResetOrder() {
            Sort(new SeriesComparer());
            Repaint(RepaintFlags.Update); // The chart data must be updated if order is reset 
            }
        /// <summary>
        /// Makes Count equal data.Series. When growing, new entries are appended at the end. When
        /// shrinking, it removes at index seriesag repeatedly, and each removal shifts the tail
        /// left. For example, Count 5 with 3 series runs two removals at index 3, dropping the
        /// entries that were at 3 and 4. Each RemoveAt also requests an update repaint.
        /// </summary>
        internal void SyncWithData(IData data) {
        int seriesag = data.Series;
        int seriesc = Count;
        if (seriesag > seriesc)
    	    for (int i = seriesc; i < seriesag; i++)
                Add(NewItem());
        else
    	    if (seriesag < seriesc)
    	        for (int i = seriesag; i < seriesc; i++)
    	    	    RemoveAt(seriesag); 
    	    }
        /// <summary>
        /// Count is captured before the removal, so the loop covers exactly the entries that
        /// shifted left. For example, with Count 4 and index 1, positions 1 and 2 (formerly 2 and
        /// 3) each get OriginalPosition and Series lowered by one.
        /// </summary>
        internal void RemoveAndRenumber(int index) {
    	    int seriesc = Count;
    	    RemoveAt(index);
    	    for (int i = index; i < seriesc - 1; i++) {
    	    	this[i].OriginalPosition--;
    	    	this[i].Series--;
    	    	}
            }
        /// <summary>
        /// Persistence addresses items by one key, named "index".
        /// </summary>
        int IListPersist.GetIndexes(out string[] names) {
            names = new string[] { "index" };
            return 1;
        	}
        /// <summary>
        /// The indexes are ignored; restored items are simply appended in arrival order.
        /// </summary>
        void IListPersist.SetItem(int[] indexes, object item) {
            Add(item);
        	}
        /// <summary>
        /// An item persists under its Series number, not its list position. A null item keeps index
        /// 0.
        /// </summary>
        void IListPersist.EnumeratedItemToIndex(object item, out int[] indexes, out object normalizedItem) {
        	indexes = new int[ 1];
            normalizedItem = item;
            if (item != null)
            	indexes[0] = ((SeriesAttributes)item).Series;
        	}
        /// <summary>
        /// When the index is at or past Count, one fresh entry is appended before the lookup.
        /// Reading indexes 0, 1, 2 in order therefore builds the list up one entry at a time.
        /// </summary>
        object IListPersist.ItemFromIndex(int[] indexes) {
        	int idx = indexes[0];
        	if (idx >= Count)
        		Add(new SeriesAttributes());
        	return this[indexes[0]];
        	}
        /// <summary>
        /// In design mode, the random sample data is resized so its series count matches the number
        /// of attribute entries after editing.
        /// </summary>
        void ICollectionEditable.EndEdit() {
            if (Ambient.DesignMode)
                ((Chart)Ambient).RandomData.Series = Count;
            }
        /// <summary>
        /// Series do not appear in the legend when the gallery reports OneSeries or CustomLegend,
        /// or when the EachBar flag colours each bar separately.
        /// </summary>
        bool ILegendItemCollection.ShowInLegend {
            get {
        	    return (Ambient.GlobalAttributes.typeProp & (GalleryProp.OneSeries | GalleryProp.CustomLegend)) == 0 &&
      	    	    !Ambient.GlobalAttributes.IsFlag(AttributesFlags.EachBar);
        	    }
            }
        /// <summary>
        /// True when at least one entry has non-empty text, which selects real texts over the
        /// generated "LegMask.Series" labels.
        /// </summary>
        private bool HasLegends {
            get { return ((ILabelCollection)this).CountNotEmpty != 0; }
            }

        /// <summary>
        /// Advances index by one step before reading, so callers start it one step before the first
        /// series. When index already equals last, it returns null with skip set. Hidden entries
        /// are passed over unless showInvisible is true. Without any texts, the label is the masked
        /// string filled with the 1-based OriginalPosition; for example, position 0 yields a label
        /// built from 1.
        /// </summary>
        private string LegendString(ref int index, bool reverse, bool showInvisible, int last, out bool skip) {
            int delta = (reverse) ? -1 : 1;
            string text;
            skip = false;
            do {
                if (index == last) {
                    skip = true;
                    return null;
                    }
                index += delta;
                text = this[index].Text;
                } while (!showInvisible && !this[index].Visible);
            if (!HasLegends)
                text = string.Format(Ambient.Culture, Ambient.GetStringFromTable("LegMask.Series"), this[index].OriginalPosition + 1);
            return text;
            }

        /// <summary>
        /// With no texts, this is the number of visible series. With only some texts set, and
        /// hidden series or a count mismatch with the scale, it walks from first to last series in
        /// the scale's direction and subtracts one for each empty text. For example, 3 visible
        /// series 0..2 with only series 1 empty gives 2. Otherwise it returns notEmpty when texts
        /// are partial, or the visible count when all are set.
        /// </summary>
        int ILegendItemCollection.CountVisible() {
            ScaleInfoBase si = Ambient.ScaleInfo;
            if (!HasLegends)
                return si.m_visibleSeriesCount;
            int notEmpty = ((ILabelCollection)this).CountNotEmpty;
            bool partial = notEmpty != Count;
            if (partial && (si.m_visibleSeriesCount != si.m_seriesCount || Count != si.m_seriesCount)) {
                int i = si.m_visibleSeriesCount;
                int cs = si.m_firstSeries;
                while (cs != si.m_lastSeries) {
                    if (string.IsNullOrEmpty(this[cs].Text))
                        i--;
                    cs += si.m_seriesSign;
                    }
                if (string.IsNullOrEmpty(this[cs].Text))
                    i--;
                return i;
                }
            return (partial) ? notEmpty : si.m_visibleSeriesCount;
            }
        bool ILegendItemCollection.HasKeyLegends {
            get { return false; }
        	}
        /// <summary>
        /// Draws a line sample only for galleries that need a pen and only in 2D.
        /// </summary>
        bool ILegendItemCollection.DrawLine(DravoTec.WinForms.Internal.PaintMarkBase pmb) {
            return (pmb.m_dwTypeProp & GalleryProp.NeedPen) != 0 && !pmb.IsFlag(AttributesFlags.Show3D);
            }
        /// <summary>
        /// The collection is resized to the data's series count before the loop indexes it. With
        /// skipInternal, stacked or horizontal charts flip the direction. The cursor starts one
        /// step before the first series because LegendString steps before reading; for example, 3
        /// series reversed gives first 2, last 0, sign -1 and cursor 3.
        /// </summary>
        void ILegendItemCollection.BeforeLoop(DravoTec.WinForms.Internal.PaintMarkBase pmb, bool reverse, bool skipInternal, ref bool skip)
        {
            SyncWithData(Ambient.ScaleInfo.m_data);
            if (skipInternal) {
                if (pmb.m_attributesThis.stacked != 0 || pmb.m_scaleInfo.m_bHorizontal)
                    reverse = !reverse;
            }
            if (!reverse) {
                pmb.m_firstSeries = 0;
                pmb.m_lastSeries = pmb.m_scaleInfo.m_seriesCount - 1;
                pmb.m_seriesSign = 1;
            }
            else {
                pmb.m_firstSeries = pmb.m_scaleInfo.m_seriesCount - 1;
                pmb.m_lastSeries = 0;
                pmb.m_seriesSign = -1;
            }
            pmb.m_currentSeries = pmb.m_firstSeries - pmb.m_seriesSign;
            pmb.m_currentPoint = -1;
        }

        void ILegendItemCollection.AfterLoop(PaintMarkBase pmb)
        {
        }
        /// <summary>
        /// Returns false once the cursor has reached the last series or LegendString reports
        /// nothing left. The skip argument is passed on as LegendString's showInvisible. In
        /// detection mode it returns after filling index and legend, without selecting the series
        /// or creating GDI objects.
        /// </summary>
        bool ILegendItemCollection.NextItem(PaintMarkBase pmb, bool skip, out string text, out string curText, out ILegendBoxItem legend, out int index)
        {
            bool skipped;
            text = curText = null;
            legend = null;
            index = -1;
            if (pmb.m_currentSeries == pmb.m_lastSeries)
                return false;
            curText = LegendString(ref pmb.m_currentSeries, (pmb.m_seriesSign < 0), skip, pmb.m_lastSeries, out skipped);
            if (skipped)
                return false;
            else {
                index = pmb.m_currentSeries;
        	    legend = this[pmb.m_currentSeries];
                }
            if (pmb.m_bDetecting)
                return true;

            pmb.SelectSeries(pmb.m_currentSeries);


            // Galleries without markers, and 3D galleries other than Scatter, show a rectangle as
            // the legend sample.
            if ((pmb.m_dwTypeProp & GalleryProp.Marker) == 0 ||
                (pmb.IsFlag(AttributesFlags.Show3D) && pmb.m_attributesThis.gallery != Gallery.Scatter))
                pmb.m_attributesThis.markerShape = MarkerShape.Rect;
            pmb.CreateGDIObjects(false);
            return true;
        }
        /// <summary>
        /// With real texts, measuring goes to the label collection. Otherwise every label uses the
        /// same mask, so one string filled with Count, the highest series number, is measured as
        /// the representative size. avg is left empty in both cases.
        /// </summary>
        Drawing.Size ILegendItemCollection.GetTextExtent(IGraphicsEx graph, Drawing.Font font, out bool repeated, out Drawing.Size avg)
        {
            avg = Drawing.Size.Empty;
            if (HasLegends)
                return ((ILabelCollection)this).GetTextExtent( graph, font, true, out repeated);
            repeated = true; // all strings are the same 
        	string s = string.Format(Ambient.Culture, Ambient.GetStringFromTable("LegMask.Series"), Count);
            return graph.MeasureString(s, font).ToSize();
            }
        /// <summary>
        /// The resolver targets the whole series; -1 stands for no particular point.
        /// </summary>
        bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, HighlightEventArgs args) {
            args.Resolver = new SeriesPointResolver(chart, index, -1);
            return true;
            }
        ILabelCollection ILegendItemCollection.Labels {
            get { return this; }
            }
        void ILabelCollection.Clear() {
		    ClearText();
        	}
        /// <summary>
        /// Any two instances of this type compare equal, and the hash comes from the type so it
        /// stays consistent with Equals.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && GetType().Equals(obj.GetType());
            }
        public override int GetHashCode() {
            return GetType().GetHashCode();
            }
        public override string ToString() {
            return "Series Attributes";
            }
        /// <summary>
        /// Clears the Text attribute in the SeriesAttributesCollection
        /// </summary>
        public void ClearText() {
            RemoveAttributeFromAll(AttributeCode.Text); 
            ClearCount();
        	}
    	}
	
    /// <summary>
    /// Shows command menus as WinForms context menus, holding the last menu so it can be disposed
    /// when the next one opens.
    /// </summary>
    internal sealed class ContextMenuCommandUI: ICommandUI {
        private ContextMenu m_lastMenu;
        private static ContextMenu CreateMenu(ICommandCollection commandCollection, ICommand command, CommandEventHandler handler, CommandMenuFlags flags, CommandEventHandler customDrawHandler, IUIObject uiObject) {
            ContextMenu menu = new ContextMenu();
            CommandMenuItem.SyncSystemPainter(commandCollection, command.Style);
            // The ExternalHandler bit is reduced to a bool for BuildMenuItems.
            CommandMenuItem.BuildMenuItems(commandCollection, command, menu, handler, ((flags & CommandMenuFlags.ExternalHandler) != 0) ? true : false, customDrawHandler, uiObject);
            return menu;
        }

        void ICommandUI.ShowMenu(object owner, Drawing.Point point, ICommandCollection commandCollection, ICommand command, CommandEventHandler handler, CommandMenuFlags flags, CommandEventHandler customDrawHandler, IUIObject uiObject) {
            // The previous menu is disposed first, so at most one built menu is held at a time.
            if (m_lastMenu != null)
                m_lastMenu.Dispose();
            ContextMenu menu = CreateMenu(commandCollection, command, handler, flags, customDrawHandler, uiObject);
            m_lastMenu = menu;
            // An owner that is not a Control is passed as null.
            menu.Show(owner as Control, point); 
        }
        Drawing.Font ICommandUI.MenuFont {
            get { return SystemInformation.MenuFont; }
        }
        Drawing.Size ICommandUI.MenuCheckSize {
            get { return SystemInformation.MenuCheckSize; }
        }
        bool ICommandUI.IsClient {
            get { return true; }
        }
    }

    internal sealed class CommandContext {
        internal CommandStyles         Style;
        internal ICommandCollection     Commands;
        internal CommandPaintFlags     PaintFlags;
        internal ICommand            Command;
        internal CommandEventHandler    ClickHandler;
        internal CommandEventHandler    ItemHandler;
        internal int                CommandId;
        internal bool                IsOwnerDraw;
        internal bool                IsExternalHandler;
        internal IUIObject            UIObject;
        /// <summary>
        /// Every field is filled from the arguments and from command.Style. Paint flags start with
        /// List, NoSelector, MenuBar and Text. A VirtualList style adds NoImage and forces owner
        /// draw; any other style adds ComboEdit. A click handler adds NoListSel, but PreferImage
        /// adds MenuFixes and then clears NoListSel again. So a PreferImage command with a click
        /// handler ends without NoListSel.
        /// </summary>
        public CommandContext(ICommandCollection commands, ICommand command, CommandEventHandler clickHandler, bool externalHandler, CommandEventHandler itemHandler, IUIObject uiObject) {
            this.Commands = commands;
            this.Command = command;
            this.Style = command.Style;
            this.ClickHandler = clickHandler;
            this.ItemHandler = itemHandler;
            this.CommandId = command.ID;
            this.IsOwnerDraw = (this.Style & CommandStyles.OwnerDraw) != 0;
            this.IsExternalHandler = externalHandler;
            this.UIObject = uiObject;
            this.PaintFlags = CommandPaintFlags.List | CommandPaintFlags.NoSelector | CommandPaintFlags.MenuBar | CommandPaintFlags.Text;
            if ((this.Style & CommandStyles.VirtualList) != 0) {
                this.PaintFlags |= CommandPaintFlags.NoImage;
                this.IsOwnerDraw = true;
            } else
                this.PaintFlags |= CommandPaintFlags.ComboEdit;
            if (clickHandler != null) {
                this.PaintFlags |= CommandPaintFlags.NoListSel;
            }
            if ((this.Style & CommandStyles.PreferImage) != 0) {
                this.PaintFlags |= CommandPaintFlags.MenuFixes;
                this.PaintFlags &= ~CommandPaintFlags.NoListSel;
            }
        }
    }
}
