/*
 * Writes an object graph as indented XML to a UTF-8 stream, one element per value that differs
 * from its default. Start writes the declaration and root tag and Dispose closes the root, so
 * every other call must come between them. Opening tags are not written at once: OpenElementCore
 * and the Font overload append them to a shared buffer, and WriteValue flushes that buffer only
 * when a value is actually emitted. Elements that end up holding nothing can then be trimmed away
 * or written self-closing by CloseElementCore. SerializeObject handles nested objects and
 * collections, recursing through SerializeItems, while indent and the element stack track depth.
 */
using System;
using System.Text;
using System.Drawing;
using DravoTec.WinForms.Internal;
using System.Collections;
using System.ComponentModel;
using System.Security;
using System.Reflection;
using System.Security.Permissions;
using System.Globalization;

namespace DravoTec.WinForms
{
    /// <summary>
    /// Implements the writing side of IPersistBase; the bool Serialize overloads return true only
    /// when they wrote something, and their ref parameters are read but never assigned.
    /// </summary>
    internal sealed class PersistWriter : IPersistBase
    {
        private System.IO.TextWriter writer;
        private PersFlags persistFlags;
        /// <summary>
        /// Stored only for IPersistBase callers through the FileContents and FileVersion
        /// properties; nothing else in this class reads them.
        /// </summary>
        private int fileContents;
        /// <summary>
        /// Text put in front of every element name WriteValue emits; it is null except while an
        /// Inline object is being written, when SerializeObject appends that object's element name
        /// to it.
        /// </summary>
        private string prefix;
        /// <summary>
        /// Pending opening tags with their tab indentation, not yet sent to the writer; it is
        /// either empty or ends with the open tag of the innermost element still waiting for
        /// content.
        /// </summary>
        private StringBuilder buffer;
        /// <summary>
        /// Current nesting depth and the number of tabs put before each line; Start raises it to 1
        /// for the root's children.
        /// </summary>
        private int indent;
        private int fileVersion;
        private CultureInfo culture;
        private string rootName;
        /// <summary>
        /// Open elements in nesting order, so CloseElementCore knows which tag name to close and
        /// how long its buffered open tag is.
        /// </summary>
        private ElementStack elements;

        public PersistWriter(System.IO.Stream stream, CultureInfo culture, PersFlags flags)
        {
            this.writer = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8);
            // Destructive is always added to the caller's flags here, though the Flags setter can
            // later replace the whole value.
            this.persistFlags = PersFlags.Destructive | flags;
            this.buffer = new StringBuilder(0x100);
            // A null culture falls back to the current culture.
            this.culture = culture ?? CultureInfo.CurrentCulture;
            this.elements = new ElementStack();
        }

        /// <summary>
        /// Writes the declaration and root open tag straight to the writer rather than the buffer,
        /// so the root can never be trimmed; obj and flags are not used and the root name is
        /// written as given, not uppercased.
        /// </summary>
        public bool Start(object obj, string name, PersFlags flags)
        {
            this.rootName = name;
            this.writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            this.writer.WriteLine("<{0}>", this.rootName);
            this.indent++;
            this.elements.Clear();
            return true;
        }

        private void WriteLine(string format, params object[] args)
        {
            // One tab per nesting level, e.g. indent 2 puts two tabs before the line.
            StringBuilder tabs = new StringBuilder();
            tabs.Append('\t', this.indent);
            this.writer.Write(tabs);
            this.writer.WriteLine(format, args);
        }

        /// <summary>
        /// Returns false and writes nothing when the value is null or Equals the default, so
        /// defaults never appear in the output. Because Equals compares boxed values, value and
        /// default must have the same type: a boxed float never equals a boxed double.
        /// </summary>
        private bool WriteValue(string name, object value, object defaultValue)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Equals(defaultValue))
            {
                return false;
            }
            // Pending open tags of enclosing elements must reach the writer before this value or
            // it would land outside them; this flush is also what marks those elements as
            // non-empty for CloseElementCore.
            this.FlushBuffer();
            // A null name writes only the escaped text on its own indented line, as used for
            // converter-formatted collection items.
            if (name == null)
            {
                this.WriteLine("{0}", string.Format(this.culture, "{0}", new object[] { SecurityElement.Escape(value.ToString()) }));
                return true;
            }
            // The tag is the prefix followed by the uppercased name, e.g. prefix BORDER and name
            // Width give <BORDERWIDTH>; the text is escaped with SecurityElement.Escape.
            this.WriteLine("{0}", string.Format(this.culture, "<{2}{0}>{1}</{2}{0}>", new object[] { name.ToUpper(this.culture), SecurityElement.Escape(value.ToString()), this.prefix }));
            return true;
        }

        private void FlushBuffer()
        {
            if (this.buffer.Length != 0)
            {
                this.writer.Write(this.buffer);
                this.buffer.Length = 0;
            }
        }

        public bool Serialize(string name, ref bool value, bool defaultValue) => 
            this.WriteValue(name, value, defaultValue);

        bool IPersistBase.Serialize(string name, ref int value, int defaultValue) => 
            this.WriteValue(name, value, defaultValue);

        bool IPersistBase.Serialize(string name, ref short value, short defaultValue) => 
            this.WriteValue(name, value, defaultValue);

        bool IPersistBase.Serialize(string name, ref double value, double defaultValue) => 
            this.WriteValue(name, value, defaultValue);

        bool IPersistBase.Serialize(string name, ref float value, float defaultValue) => 
            this.WriteValue(name, value, defaultValue);

        /// <summary>
        /// The default is null, so any non-null string is written.
        /// </summary>
        public bool Serialize(string name, ref string value) => 
            this.WriteValue(name, value, null);

        /// <summary>
        /// An empty color is skipped; a named color is written by name, and any other color as "#"
        /// plus Color.Name, which for unnamed colors is the ARGB hex, e.g. FromArgb(255, 16, 32,
        /// 48) gives #ff102030.
        /// </summary>
        bool IPersistBase.Serialize(string name, ref Color value)
        {
            if (value.IsEmpty)
            {
                return false;
            }
            if (!value.IsNamedColor)
            {
                return this.WriteValue(name, "#" + value.Name, null);
            }
            return this.WriteValue(name, value.Name, null);
        }

        /// <summary>
        /// Point.Empty, (0,0), is skipped; other points are written in Point.ToString form, e.g.
        /// {X=3,Y=4}.
        /// </summary>
        bool IPersistBase.Serialize(string name, ref Point value)
        {
            if (value.IsEmpty)
            {
                return false;
            }
            return this.WriteValue(name, value.ToString(), null);
        }

        /// <summary>
        /// Images are never written; false tells the caller nothing was stored.
        /// </summary>
        bool IPersistBase.Serialize(string name, ref Image value) => 
            false;

        /// <summary>
        /// Writes a nested element holding only the font properties that differ from Arial, 8
        /// point, regular. Its open tag goes into the buffer, so if every property is a default
        /// nothing gets flushed, the buffer is cut back to its length before the call and false is
        /// returned.
        /// </summary>
        bool IPersistBase.Serialize(string name, ref Font value)
        {
            if (value == null)
            {
                return false;
            }
            // Remembers where this font's tag begins, so truncating removes only it and keeps the
            // pending tags of enclosing elements.
            int start = this.buffer.Length;
            this.buffer.Append('\t', this.indent++);
            string elementName = name.ToUpper(this.culture);
            this.buffer.Append(string.Format(this.culture, "<{0}>\r\n", new object[] { elementName }));
            string fontName = value.Name;
            float size = value.Size;
            bool bold = value.Bold;
            bool italic = value.Italic;
            bool underline = value.Underline;
            bool strikeout = value.Strikeout;
            this.WriteValue("Name", fontName, "Arial");
            // Size is widened to double so it can equal the boxed 8.0 default.
            this.WriteValue("Size", (double) size, 8.0);
            this.WriteValue("Bold", bold, false);
            this.WriteValue("Italic", italic, false);
            this.WriteValue("Underline", underline, false);
            this.WriteValue("Strikeout", strikeout, false);
            this.indent--;
            // A non-empty buffer here means no child value was written, since each write flushes
            // the buffer.
            if (this.buffer.Length != 0)
            {
                this.buffer.Length = start;
                return false;
            }
            this.WriteLine("</{0}>", new object[] { elementName });
            return true;
        }

        /// <summary>
        /// Writes the enum only when it differs from the default and hands the value back
        /// unchanged.
        /// </summary>
        public Enum SerializeEnum(string name, Enum value, Enum defaultValue)
        {
            this.WriteValue(name, value, defaultValue);
            return value;
        }

        Enum IPersistBase.Serialize(string name, Enum value, Enum defaultValue) => 
            this.SerializeEnum(name, value, defaultValue);

        /// <summary>
        /// Passes no extra attributes, so SerializeObject may drop the element when it ends up
        /// empty.
        /// </summary>
        public object Serialize(string name, object value, string typeName, ObjFlags flags) => 
            this.SerializeObject(name, value, typeName, null, flags);

        PersFlags IPersistBase.Flags
        {
            get => 
                this.persistFlags;
            set
            {
                this.persistFlags = value;
            }
        }

        int IPersistBase.FileContents
        {
            get => 
                this.fileContents;
            set
            {
                this.fileContents = value;
            }
        }

        int IPersistBase.FileVersion
        {
            get => 
                this.fileVersion;
            set
            {
                this.fileVersion = value;
            }
        }

        CultureInfo IPersistBase.Culture
        {
            get => 
                this.culture;
            set
            {
                this.culture = value;
            }
        }

        /// <summary>
        /// Closes the root element opened by Start and flushes the writer without closing it, so
        /// the underlying stream stays open for the caller.
        /// </summary>
        public void Dispose()
        {
            this.indent--;
            this.writer.WriteLine("</{0}>", this.rootName);
            this.writer.Flush();
        }

        public bool CanSerialize(string name) => 
            true;

        /// <summary>
        /// The getter always returns null and assigned handlers are ignored.
        /// </summary>
        EventHandler IPersistBase.CreateObjectDelegate
        {
            get => 
                null;
            set
            {
            }
        }

        public bool OpenElement(string name) => 
            this.OpenElementCore(name, string.Empty);

        /// <summary>
        /// Buffers the open tag instead of writing it, so an element with no content can later be
        /// removed or made self-closing; the entry keeps the tag text without its tabs for that
        /// trimming.
        /// </summary>
        private bool OpenElementCore(string name, string attributes)
        {
            if (attributes == null)
            {
                attributes = string.Empty;
            }
            name = name.ToUpper();
            this.buffer.Append('\t', this.indent++);
            string openTag = string.Format(this.culture, "<{0}{1}>\r\n", new object[] { name, attributes });
            this.buffer.Append(openTag);
            this.elements.Push(new ElementEntry(name, openTag));
            return true;
        }

        public void CloseElement()
        {
            this.CloseElementCore(true);
        }

        /// <summary>
        /// An empty buffer means the open tag was flushed by some content, so a closing tag is
        /// written at the parent indent. Otherwise the element got no content: with removeIfEmpty
        /// its tabs and open tag are cut from the buffer's end and false is returned, else the tag
        /// is made self-closing and flushed.
        /// </summary>
        private bool CloseElementCore(bool removeIfEmpty)
        {
            ElementEntry entry = this.elements.Pop();
            this.indent--;
            if (this.buffer.Length == 0)
            {
                this.WriteLine("</{0}>", new object[] { entry.Name });
                return true;
            }
            if (removeIfEmpty)
            {
                // After the decrement, indent equals the number of tabs appended before this tag
                // when it was opened, so exactly the tabs and the tag are removed.
                this.buffer.Length -= entry.OpenTag.Length + this.indent;
                return false;
            }
            // The buffered tag ends with '>' and CR LF, so inserting three characters from the end
            // turns <ITEM index="2"> into <ITEM index="2"/>.
            this.buffer.Insert(this.buffer.Length - 3, '/');
            this.FlushBuffer();
            return true;
        }

        /// <summary>
        /// Null writes nothing and returns null; any other value is returned unchanged. With a name
        /// and neither Inline nor NoElement the object gets its own element; with Inline its values
        /// go into the enclosing element under prefixed names, and with NoElement they go there
        /// unprefixed.
        /// </summary>
        private object SerializeObject(string name, object value, string typeName, string attributes, ObjFlags flags)
        {
            bool opened = false;
            string elementAttributes;
            if (value == null)
            {
                return null;
            }
            if (name != null)
            {
                name = name.ToUpper(this.culture);
            }
            if (name != null && (flags & (ObjFlags.Inline | ObjFlags.NoElement)) == 0)
            {
                if (attributes != null)
                {
                    elementAttributes = attributes;
                }
                else
                {
                    elementAttributes = string.Empty;
                }
                // A type attribute is added only when no typeName is passed and NoType is clear; a
                // caller-supplied typeName suppresses it entirely.
                if (typeName == null && (flags & ObjFlags.NoType) == 0)
                {
                    Type type = value.GetType();
                    typeName = type.ToString();
                    Assembly assembly = type.Assembly;
                    // The assembly attribute is added only with TypeAssembly set and only for
                    // types outside this writer's own assembly.
                    if ((flags & ObjFlags.TypeAssembly) == 0 || assembly == this.GetType().Assembly)
                    {
                        elementAttributes += string.Format(this.culture, " type=\"{0}\"", new object[] { typeName });
                    }
                    else
                    {
                        elementAttributes += string.Format(this.culture, " type=\"{0}\" assembly=\"{1}\"", new object[] { typeName, this.GetAssemblyName(assembly) });
                    }
                }
                this.OpenElementCore(name, elementAttributes);
                opened = true;
            }
            IPersistable persistable = value as IPersistable;
            if (persistable != null)
            {
                string savedPrefix = null;
                // Inline extends the prefix by this object's element name, e.g. BORDER then WIDTH
                // gives BORDERWIDTH; nested Inline objects keep concatenating, and the saved
                // prefix is restored afterwards.
                if ((flags & ObjFlags.Inline) != 0)
                {
                    savedPrefix = this.prefix;
                    if (this.prefix == null)
                    {
                        this.prefix = name;
                    }
                    else
                    {
                        this.prefix += name;
                    }
                }
                persistable.Serialize(true, this);
                if ((flags & ObjFlags.Inline) != 0)
                {
                    this.prefix = savedPrefix;
                }
            }
            // Items are buffered after this element's open tag, so any written item counts as its
            // content.
            if ((flags & (ObjFlags.Collection | ObjFlags.IndexItems)) != 0)
            {
                this.SerializeItems(value, flags);
            }
            if (!opened)
            {
                return value;
            }
            bool removeIfEmpty;
            // The element is dropped when empty only if the caller passed no attributes and
            // TypeAssembly is clear; the generated type attribute does not count. Items given
            // index attributes by SerializeItems are therefore kept as self-closing placeholders.
            if ((flags & ObjFlags.TypeAssembly) != 0)
            {
                removeIfEmpty = false;
            }
            else
            {
                removeIfEmpty = string.IsNullOrEmpty(attributes);
            }
            this.CloseElementCore(removeIfEmpty);
            return value;
        }

        /// <summary>
        /// Item elements omit their type unless ItemTypes is set; a value that is not IEnumerable
        /// writes nothing.
        /// </summary>
        private void SerializeItems(object value, ObjFlags flags)
        {
            IEnumerable items = value as IEnumerable;
            IListPersist listPersist = value as IListPersist;
            ObjFlags itemFlags;
            if ((flags & ObjFlags.ItemTypes) == 0)
            {
                itemFlags = ObjFlags.NoType;
            }
            else
            {
                itemFlags = 0;
            }
            if (items == null)
            {
                return;
            }
            string[] indexNames = null;
            int indexCount = 0;
            // IListPersist supplies the index attribute names once; each item is then mapped to
            // its index values and to the object actually written.
            if (listPersist != null)
            {
                indexCount = listPersist.GetIndexes(out indexNames);
            }
            int index = 0;
            IEnumerator enumerator = items.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    // Null items write nothing but still advance the index, so later items keep
                    // their positions in index attributes.
                    if (current == null)
                    {
                        index++;
                        continue;
                    }
                    object item = current;
                    Type itemType = current.GetType();
                    StringBuilder itemAttributes = new StringBuilder();
                    if (listPersist != null)
                    {
                        int[] indexes;
                        listPersist.EnumeratedItemToIndex(current, out indexes, out item);
                        for (int position = 0; position < indexCount; position++)
                        {
                            // Without an index array each attribute falls back to the running
                            // position; e.g. names row and col with indexes 1 and 2 give row="1"
                            // col="2".
                            int indexValue = (indexes != null) ? indexes[position] : index;
                            itemAttributes.Append(string.Format(this.culture, " {0}=\"{1}\"", new object[] { indexNames[position], indexValue }));
                        }
                        this.SerializeObject("ITEM", item, null, itemAttributes.ToString(), itemFlags);
                    }
                    else
                    {
                        if ((flags & ObjFlags.IndexItems) != 0)
                        {
                            itemAttributes.Append(string.Format(this.culture, " index=\"{0}\"", new object[] { index }));
                        }
                        // When PaletteNameCodec.a(itemType) is true, the item is written as text
                        // from its TypeConverter using this culture, in an ITEM element that is
                        // always kept, self-closing if the text is null.
                        if (PaletteNameCodec.a(itemType))
                        {
                            TypeConverter converter = TypeDescriptor.GetConverter(itemType);
                            this.OpenElementCore("ITEM", itemAttributes.ToString());
                            this.WriteValue(null, converter.ConvertTo(null, this.culture, item, typeof(string)), null);
                            this.CloseElementCore(false);
                        }
                        else
                        {
                            this.SerializeObject("ITEM", item, null, itemAttributes.ToString(), itemFlags);
                        }
                    }
                    index++;
                }
            }
            finally
            {
                // Disposes the enumerator as foreach would, even when writing an item throws.
                IDisposable disposable = (enumerator as IDisposable);
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private string GetAssemblyName(Assembly assembly) => 
            PaletteNameCodec.a(assembly, (this.persistFlags & PersFlags.AssemblyCodeBase) != 0);

        /// <summary>
        /// Typed wrapper over a non-generic Stack; Pop on an empty stack throws
        /// InvalidOperationException, so each close must match an earlier open.
        /// </summary>
        private class ElementStack
        {
            private Stack stack;

            public ElementStack()
            {
                this.stack = new Stack();
            }

            public void Push(PersistWriter.ElementEntry entry)
            {
                this.stack.Push(entry);
            }

            public PersistWriter.ElementEntry Pop() => 
                ((PersistWriter.ElementEntry) this.stack.Pop());

            public void Clear()
            {
                this.stack.Clear();
            }
        }

        /// <summary>
        /// Name is the uppercased tag name for the closing tag; OpenTag is the buffered open tag
        /// with attributes and CR LF, whose length is used to trim it.
        /// </summary>
        private class ElementEntry
        {
            public string Name;
            public string OpenTag;

            public ElementEntry(string name, string openTag)
            {
                this.Name = name;
                this.OpenTag = openTag;
            }
        }
    }
}
