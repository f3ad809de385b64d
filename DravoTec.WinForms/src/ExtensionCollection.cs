/*
 * Keeps chart add-ons in parallel lists: index 0 holds every item, and each other index holds only
 * the items that implement the matching role interface in the static interfaces array. Adding goes
 * through AttachExtension, which sets the chart as ambient, merges or records gallery types and
 * their commands, and attaches extensions to the chart when it is given as a container. SetChart
 * binds or unbinds every item at once and keeps the SynchCommands flag and the gallery command set
 * in step with the list. The gallerytypes map, filled by MapGalleryType, links numeric gallery IDs
 * to the gallery object that serves them. Persistence writes the main list as Count plus
 * Item0..ItemN and, on read, merges each item back in by type.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Globalization;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    /// <summary>
    /// Collection of chart extensions.
    /// </summary>
    public sealed class ExtensionCollection : ICollection, IPersistable
    {
        /// <summary>
        /// One list per entry of interfaces, same index; lists[0] always exists, role lists are
        /// created on first use and set back to null by ResetAll.
        /// </summary>
        private ArrayList[] lists;
        private Chart chart;
        /// <summary>
        /// Gallery ID to GalleryEntry; null until MapGalleryType is first called and reset to null
        /// when the chart is detached.
        /// </summary>
        private Hashtable galleryTypes;
        private EventHandler createObject;

        /// <summary>
        /// Order matters: the index of each type is the index of its list, and
        /// InvokeExtensionMethod casts ExtensionId straight to this index.
        /// </summary>
        private static Type[] interfaces;

        static ExtensionCollection()
        {
            // typeof(object) at index 0 makes every item match, so the role loops in
            // AttachExtension and RemoveFromLists also cover the main list.
            interfaces = new Type[] { typeof(object),
                                      typeof(IPaintX),
                                      typeof(IMouseX),
                                      typeof(IKeyboardX),
                                      typeof(IDataX)
                                    };
        }

        /// <summary>
        /// Creates a new, completely empty collection.
        /// </summary>
        public ExtensionCollection()
        {
            lists = new ArrayList[interfaces.Length];
            lists[0] = new ArrayList();
        }

        internal ExtensionCollection(Chart ch) : this()
        {
            chart = ch;
        }

        /// <summary>
        /// On write, stores the main-list count and each item as a constructor argument; on read,
        /// every restored item replaces an existing one of a matching type or is added without
        /// being attached to a chart.
        /// </summary>
        void IPersistable.Serialize(bool isWrite, IPersistBase store)
        {
            int i;
            int c;
            System.Globalization.CultureInfo culture = store.Culture;

            i = 0;
            if (isWrite == true)
            {
                i = MainList.Count;
                store.Serialize("Count", ref i, 0);
                c = 0;
                foreach (Object item in MainList)
                    store.Serialize("Item" + (c++).ToString(culture), item,
                        null, ObjFlags.ConstructorArgument);
            }
            else
            {
                store.Serialize("Count", ref i, 0);
                for (c = 0; c < i; c++)
                {
                    object item = store.Serialize("Item" + c.ToString(culture), null,
                        null, ObjFlags.ConstructorArgument);
                    ReplaceOrAddExtension(item);
                }
            }
        }

        private void RemoveFromLists(object obj)
        {
            // Removes obj from every list whose interface it implements; role lists never created
            // are skipped.
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (!interfaces[i].IsInstanceOfType(obj))
                    continue;
                if (lists[i] != null)
                    lists[i].Remove(obj);
            }
        }

        /// <summary>
        /// An existing entry is replaced when obj is an instance of its runtime type, so a subclass
        /// replaces its base class; every match in every applicable list is overwritten, not just
        /// the first.
        /// </summary>
        private void ReplaceOrAddExtension(object obj)
        {
            object found = null;

            for (int i = 0; i < interfaces.Length; i++)
            {
                if (!interfaces[i].IsInstanceOfType(obj))
                    continue;
                if (lists[i] == null)
                    continue;
                for (int j = 0; j < lists[i].Count; j++)
                {
                    object existing = lists[i][j];
                    if (existing != null && existing.GetType().IsInstanceOfType(obj))
                    {
                        lists[i][j] = obj;
                        found = existing;
                    }
                }
            }

            // A new item is attached to the chart, as Add does; one that replaces another is
            // attached in its place, and the replaced one detached as Remove does.
            if (found == null)
                AttachExtension(chart, obj);
            else if (found is IExtensionX && chart != null)
            {
                ((IExtensionX)found).Attach(null);
                AmbientUtils.SetAmbient(obj, chart);
                ((IExtensionX)obj).Attach(chart);
            }
        }

        /// <summary>
        /// Drops the gallery's ID from the map and removes its toolbar command; non-gallery objects
        /// are ignored.
        /// </summary>
        private void UnregisterGallery(object obj)
        {
            IGalleryType g = obj as IGalleryType;
            int type;

            if (g == null || galleryTypes == null)
                return;

            int galleryID = FindGalleryKey(g, out type);
            if (GetGalleryType(galleryID, out type) != g)
                return;
            galleryTypes.Remove(galleryID);
            if (chart != null)
                CommandBuilder.RemoveGalleryCommand(chart, galleryID);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return MainList.GetEnumerator();
        }

        internal int RegisterExtension(object obj)
        {
            return AttachExtension(chart, obj);
        }

        /// <summary>
        /// With on true, a current gallery owned by a listed item is swapped for Lines and all
        /// items are detached first; the chart field is saved and restored because SetChart(null)
        /// clears it. With on false, the lists are emptied without detaching anything.
        /// </summary>
        internal void ResetAll(bool on)
        {
            Chart ct = chart;
            if (on)
            {
                foreach (object obj in MainList)
                    if (ResetGalleryIfCurrent(obj, chart))
                        break;
                SetChart(null);
            }

            for (int i = 1; i < lists.Length; i++)
                if (lists[i] != null)
                {
                    lists[i].Clear();
                    lists[i] = null;
                }
            lists[0].Clear();

            if (on)
                chart = ct;
        }

        #region IGalleryTypeEx creation section

        /// <summary>
        /// Returns null and type 0 when the map is empty or the ID is unknown; otherwise type is
        /// the entry's stored slotIndex.
        /// </summary>
        internal IGalleryType GetGalleryType(int galleryid, out int type)
        {
            GalleryEntry typedef;
            type = 0;
            if (galleryTypes == null)
                return null;
            typedef = (GalleryEntry)galleryTypes[galleryid];
            if (typedef == null)
                return null;
            type = typedef.slotIndex;
            return typedef.galleryType;
        }

        /// <summary>
        /// Reverse lookup by reference over all map entries; the first entry pointing to localg
        /// gives both the key and the slotIndex.
        /// </summary>
        internal int FindGalleryKey(IGalleryType localg, out int type)
        {
            type = 0;
            if (galleryTypes == null)
                return 29482;

            foreach (DictionaryEntry entry in galleryTypes)
            {
                GalleryEntry typedef = (GalleryEntry)entry.Value;
                if (typedef.galleryType == localg)
                {
                    type = typedef.slotIndex;
                    return (int)entry.Key;
                }
            }

            return 29482; // Magic number
        }

        /// <summary>
        /// Returns the existing gallery ID when a gallery of the same runtime type is already
        /// listed, and 0 in every other case. When ctx is non-null, chart is used as well, so
        /// callers pass a container only once a chart is set.
        /// </summary>
        internal int AttachExtension(IContainerX ctx, object obj)
        {
            IGalleryType g;
            IExtensionX extension;
            IAmbient amb;

            if (chart != null)
                //Sets a reference to the chart as this extension is being added to the extensions collection.
                AmbientUtils.SetAmbient(obj, chart);

            g = obj as IGalleryType;
            extension = obj as IExtensionX;
            if (g != null)
            {
                // Match by exact runtime type, unlike ReplaceOrAddExtension. The new instance
                // takes the old slot in the main list and in each role list, and each of its
                // NumTypes consecutive IDs is pointed at it: with key 100 and NumTypes 3, entries
                // 100, 101 and 102 now return the new object.
                for (int n = 0; n < lists[0].Count; n++)
                {
                    object oe = lists[0][n];
                    if (oe.GetType() != obj.GetType())
                        continue;
                    if (obj != oe)
                    {
                        lists[0][n] = obj;
                        for (int l = 1; l < lists.Length; l++)
                        {
                            int k = lists[l] == null ? -1 : lists[l].IndexOf(oe);
                            if (k >= 0)
                                lists[l][k] = obj;
                        }
                    }

                    if (galleryTypes == null)
                        return 0;

                    int type;
                    int galleryID = FindGalleryKey(oe as IGalleryType, out type);
                    int count = (int)g.GetAttr(0, GalleryAttribute.NumTypes, 0, null);
                    for (int j = 0; j < count; j++)
                    {
                        GalleryEntry typedef = (GalleryEntry)galleryTypes[galleryID + j];
                        typedef.galleryType = g;
                    }
                    return galleryID;
                }

                // Objects that are also extensions are added to the main list by the role loop
                // below, since typeof(object) matches them; adding here too would list them twice.
                if (extension == null)
                    lists[0].Add(g);

                if (chart != null)
                    CommandBuilder.AddGalleryCommands(chart, g);
            }

            if (extension != null)
            {
                CommandBuilder.EnsureCommandUI();
                // Each extension goes into every list whose interface it implements, so one object
                // can be in several role lists at once.
                for (int l = 0; l < interfaces.Length; l++)
                {
                    if (!interfaces[l].IsInstanceOfType(extension))
                        continue;
                    if (lists[l] == null)
                        lists[l] = new ArrayList();
                    lists[l].Add(extension);
                }

                if (ctx != null)
                {
                    extension.Attach(ctx);
                    ActivateExtensionCommands(extension);

                    // IgnoreDirty is held true while the extension adds its commands so the
                    // collection is not marked changed, then its earlier value is restored.
                    if (chart.ShouldSerializeCommands())
                    {
                        ICommandCollection commands = chart.Commands;
                        bool on = commands.IgnoreDirty;
                        commands.IgnoreDirty = true;
                        extension.InitializeCommands(chart.Commands);
                        commands.IgnoreDirty = on;
                    }
                }
            }

            // In design mode the chart's type descriptor is refreshed so property grids pick up
            // properties the new item brings.
            amb = chart;
            if (amb != null && amb.DesignMode)
                TypeDescriptor.Refresh(chart);

            return 0;
        }

        /// <summary>
        /// Replaces any earlier entry under the same ID; the count passed in is what GetGalleryType
        /// and FindGalleryKey later report as type.
        /// </summary>
        internal void MapGalleryType(int galleryID, IGalleryType gallery, int count)
        {
            if (galleryTypes == null)
                galleryTypes = new Hashtable();
            galleryTypes[galleryID] = new GalleryEntry(gallery, count);
        }
        #endregion

        private static bool RequiresNoDesignTimeSerializeSeries(IExtensionX extensionx)
        {
            if ((extensionx.ExtensionInfo.Flags & ExtensionInfo.Flag.NoDesignTimeSerializeSeries) == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Only ever sets SynchCommands; InitializeExtensions is what clears it again.
        /// </summary>
        private void ActivateExtensionCommands(IExtensionX extensionx)
        {
            if (RequiresNoDesignTimeSerializeSeries(extensionx))
                chart.InternalFlag |= ChartStateFlags.SynchCommands;
        }

        /// <summary>
        /// Recomputes SynchCommands from scratch after items are detached: cleared first, then set
        /// again if any remaining extension still carries the NoDesignTimeSerializeSeries flag.
        /// </summary>
        private void InitializeExtensions()
        {
            if (chart != null)
            {
                chart.InternalFlag &= ~ChartStateFlags.SynchCommands;

                foreach (object obj in MainList)
                {
                    IExtensionX extensionx = obj as IExtensionX;
                    if (extensionx == null)
                        continue;
                    if (RequiresNoDesignTimeSerializeSeries(extensionx))
                    {
                        chart.InternalFlag |= ChartStateFlags.SynchCommands;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Calls the role interface method named by methodRef on each item of the chosen list in
        /// order and stops at the first one that returns true; the method must return bool. Returns
        /// false when the list was never created, the name is not on that interface, or no item
        /// returns true.
        /// </summary>
        internal bool InvokeExtensionMethod(ExtensionId listId, Enum methodRef, params object[] args)
        {
            bool retval;
            string methodName;
            int listsIndex = (int)listId;

            if (lists[listsIndex] == null)
                return false;
            
            methodName = methodRef.ToString();
            foreach (object obj in lists[listsIndex])
            {
                MethodInfo methodInfo;

                methodInfo = interfaces[listsIndex].GetMethod(methodName);
                if (methodInfo != null)
                {
                    retval = (bool)methodInfo.Invoke(obj, BindingFlags.Default, null, args, CultureInfo.InvariantCulture);
                    if (retval)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lets every extension add its commands while IgnoreDirty is true, then restores the
        /// earlier IgnoreDirty value.
        /// </summary>
        internal void InitializeAllCommands(CommandCollection commands)
        {
            IExtensionX extensionx;
            ICommandCollection commands2 = commands;
            bool on;

            on = commands2.IgnoreDirty;
            commands2.IgnoreDirty = true;
            foreach (object ext in MainList)
            {
                extensionx = ext as IExtensionX;
                if (extensionx == null)
                    continue;
                extensionx.InitializeCommands(commands);
            }
            commands2.IgnoreDirty = on;
        }

        /// <summary>
        /// With a chart: resets reserved commands, attaches each extension and updates
        /// SynchCommands, lets them add commands, then adds gallery commands. With null: removes
        /// every mapped gallery command and the map, detaches extensions from last to first,
        /// recomputes SynchCommands and forgets the chart.
        /// </summary>
        internal void SetChart(Chart ch)
        {
            IExtensionX extension;

            if (ch != null)
            {
                chart = ch;
                if (chart.ShouldSerializeCommands())
                    ((ICommandCollection)chart.Commands).ResetReserved();

                foreach (object obj in MainList)
                {
                    extension = obj as IExtensionX;
                    if (extension == null)
                        continue;
                    AmbientUtils.SetAmbient(obj, ch);
                    extension.Attach(ch);
                    ActivateExtensionCommands(extension);
                }

                if (chart != null && chart.ShouldSerializeCommands())
                    InitializeAllCommands(chart.Commands);

                foreach (object obj in MainList)
                {
                    IGalleryType g = obj as IGalleryType;
                    if (g != null)
                        CommandBuilder.AddGalleryCommands(ch, g);
                }
            }
            else
            {
                if (chart != null && chart.ShouldSerializeCommands())
                    ((ICommandCollection)chart.Commands).ResetReserved();

                if (chart != null && galleryTypes != null)
                {
                    foreach (DictionaryEntry entry in galleryTypes)
                        CommandBuilder.RemoveGalleryCommand(chart, (int)entry.Key);
                    galleryTypes = null;
                }

                for (int i = MainList.Count - 1; i >= 0; i--)
                {
                    extension = MainList[i] as IExtensionX;
                    if (extension != null)
                        extension.Attach(null);
                }

                InitializeExtensions();
                chart = null;
            }
        }

        /// <summary>
        /// Switches the chart back to the Lines gallery only when obj is the gallery type currently
        /// applied to all series, and reports whether it did.
        /// </summary>
        private static bool ResetGalleryIfCurrent(object obj, Chart ch)
        {
            IGalleryTypeEx galleryEx = obj as IGalleryTypeEx;
            if (galleryEx == null || ch == null)
                return false;

            GlobalAttributes attributes = ch.AllSeries;
            if (attributes.GalleryTypeEx != galleryEx)
                return false;

            Gallery gallery = Gallery.Lines;
            attributes.ApplyGalleryType(gallery, (int)gallery, attributes.GetGalleryType(gallery), null, false);
            return true;
        }

        // Called for the purpose of creating the necessary object for serialzation
        internal void RaiseCreateObject(object sender, EventArgs e)
        {
            // A listed component whose type name equals the requested one is handed back, so
            // restoring reuses the instance already in the collection; otherwise the request goes
            // on to the registered handler.
            CreateSerializedObjectEventArgs args = (CreateSerializedObjectEventArgs)e;

            foreach (object obj in MainList)
            {
                if (obj is IComponent == false)
                    continue;
                if (obj.GetType().ToString() == args.Type.ToString())
                {
                    args.Object = obj;
                    return;
                }
            }

            if (createObject != null)
                createObject(sender, e);
        }

        /// <summary>
        /// Handler that RaiseCreateObject falls back to when no listed component matches.
        /// </summary>
        internal EventHandler CreateObjectDelegate
        {
            get
            {
                return createObject;
            }
            set
            {
                createObject = value;
            }
        }

        #region ICollection interface

        private ArrayList MainList
        {
            get
            {
                return lists[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Count
        {
            get
            {
                return MainList.Count;
            }
        }
        /// <summary>
        /// Attaches to the current chart when one is set; when there is none, the item is only
        /// listed until SetChart runs.
        /// </summary>
        public void Add(object obj)
        {
            AttachExtension(chart, obj);
        }

        /// <summary>
        /// Order: unlist, drop the gallery if it is in use, detach and recompute SynchCommands,
        /// then remove its gallery ID and command.
        /// </summary>
        public void Remove(object obj)
        {
            RemoveFromLists(obj);
            ResetGalleryIfCurrent(obj, chart);
            IExtensionX x;
            x = obj as IExtensionX;
            if (x != null)
            {
                x.Attach(null);
                InitializeExtensions();
            }
            UnregisterGallery(obj);
        }

        /// <summary>
        /// An index at or past Count yields null instead of an exception; a negative index still
        /// reaches ArrayList and throws.
        /// </summary>
        public object this[int n] {
            get {
                ArrayList al = MainList;
                if (n < al.Count)
                    return al[n];
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the first item in main-list order that is an instance of type, so a base class
        /// or interface also matches; null if none.
        /// </summary>
        public object Find(Type type)
        {
            ArrayList al = MainList;
            object ret = null;

            foreach (object item in al) {
                if (type.IsInstanceOfType(item)) {
                    ret = item;
                    break;
                }
            }
            return ret;
        }

        public int IndexOf(object extension)
        {
            return MainList.IndexOf(extension);
        }

        /// <summary>
        /// Detaches everything but keeps the chart reference, so later Add calls attach to the same
        /// chart.
        /// </summary>
        public void Clear()
        {
            ResetAll(true);
        }

        public void CopyTo(Array array, int index)
        {
            MainList.CopyTo(array, index);
        }
        object ICollection.SyncRoot
        {
            get
            {
                return MainList.SyncRoot;
            }
        }
    
        bool ICollection.IsSynchronized
        {
            get
            {
                return MainList.IsSynchronized;
            }
        }

        #endregion

        /// <summary>
        /// Pairs the gallery object serving an ID with the number given to MapGalleryType for it.
        /// </summary>
        internal sealed class GalleryEntry {
            internal IGalleryType galleryType;
            internal int slotIndex;

            public GalleryEntry(IGalleryType go, int gi)
            {
                galleryType = go;
                slotIndex = gi;
            }
        }
    }
}
