/*
 * Reads stored chart settings back into objects from a store that subclasses expose through
 * ReadValue, ReadAttribute, GetChildren and the element hooks. Each typed Serialize overload reads
 * the text stored under a name in the current element and parses it with the stored culture. When
 * no text is stored, it keeps the caller's value while the Load flag is set and otherwise gives
 * the default. OpenElement and CloseElement keep a stack of open elements, so nested objects,
 * lists and arrays are read inside their own element. SerializeObject picks or creates the target,
 * hands lists and arrays to their readers, lets IPersistable objects read themselves and records
 * each result for later Reference lookups.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
internal abstract class PersistBase : IPersistBase {
	protected PersistBase(): this(null, null) {
	}

	/// <summary>
	/// A null culture falls back to the current culture. With a null object, defaultNamespace and
	/// both assemblies stay null, and a type name passed to SerializeObject is then used without a
	/// prefix.
	/// </summary>
	protected PersistBase(object _Object, CultureInfo _Culture) {
		this.culture = _Culture == null ? CultureInfo.CurrentCulture: _Culture;
		if (_Object != null) {
            System.Type type = _Object.GetType();
			this.defaultNamespace = type.Namespace;
			// The trailing dot lets SerializeObject join the namespace and a short name, e.g.
			// "DravoTec.WinForms" and "Pane" give "DravoTec.WinForms.Pane".
			this.defaultNamespace += ".";
			this.assembly = type.Assembly;
			// creatorAssembly stays fixed. assembly is swapped while an element names its own
			// assembly and is then restored from assemblyStack.
			this.creatorAssembly = this.assembly;
		}
		// Both Load and Save are set until a caller changes Flags.
		this.flags = PersFlags.Load | PersFlags.Save;
		this.elementStack = new Stack();
		this.assemblyStack = new Stack();
		this.objects = new ArrayList();
	}

    Assembly assembly;
    Assembly creatorAssembly;
    string defaultNamespace;
    Stack assemblyStack;
    PersFlags flags;
    int fileContents;
    int fileVersion;
    EventHandler createObjectDelegate;
    /// <summary>
    /// Created on first need in SerializeObject and disposed in Dispose.
    /// </summary>
    PersistScope defaultScope;
    CultureInfo culture;
    /// <summary>
    /// Prefix of names while an inline object reads itself; GetElementPath exposes it.
    /// </summary>
    string elementPath;
    /// <summary>
    /// Items pushed by OpenElement; the top is the element being read.
    /// </summary>
    Stack elementStack;
    /// <summary>
    /// Objects in the order SerializeObject finished them; a Reference entry reads its position
    /// here.
    /// </summary>
    ArrayList objects;

	#region Abstract Members
	/// <summary>
	/// A null return means nothing is stored under the name, and every reader below treats it as
	/// missing. List and array items pass a null name.
	/// </summary>
	protected abstract string ReadValue(string name);
	protected abstract object ResolveObject(object item);
	protected abstract void CloseItem(object item);
	protected abstract string NameOf(object item);
	protected abstract object ResolveElement(string name);
	protected abstract void ReleaseObject(object item);
	protected abstract string ReadAttribute(string name);
	protected abstract System.Collections.IEnumerable GetChildren();
	#endregion

	/// <summary>
	/// Clears recorded objects so that Reference positions count from this run.
	/// </summary>
	public virtual bool Start(object obj, string name, PersFlags persFlags) {
		this.objects.Clear();
		return true;
	}

	/// <summary>
	/// Releases each non-null open item but leaves the stack itself as it is.
	/// </summary>
	public virtual void ReleaseAll() {
		foreach (object item in this.elementStack) {
			if (item != null) {
				this.ReleaseObject(item);
			}
		}
	}

	public void Dispose() {
		this.ReleaseAll();
		if (this.defaultScope != null) {
			this.defaultScope.Dispose();
		}
	}

	protected string GetElementPath() {
		return this.elementPath;
	}

	#region Delegatesto original object

	#region Serialize

	#region Function Calls
	/// <summary>
	/// With text present, ParseBoolean sets value and the call returns true. With no text, the call
	/// returns false: under Load the caller's value stays, e.g. true stays true, and otherwise
	/// value becomes defaultValue.
	/// </summary>
	public bool Serialize(
		string name,
		ref bool value,
		bool defaultValue
		) {
		string text;
		text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = defaultValue;
			}
			return false;
		}
		AxisFormatHelper.ParseBoolean(text, out value);
		return true;
	}

	bool IPersistBase.Serialize(
		string name,
		ref int value,
		int defaultValue
		) {
		string text;
		text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = defaultValue;
			}
			return false;
		}
		// Parsed with the stored culture; malformed text throws from int.Parse.
		value = int.Parse(text, this.culture);
		return true;
	}

	bool IPersistBase.Serialize(
		string name,
		ref short value,
		short defaultValue
		) {
		string text;
		text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = defaultValue;
			}
			return false;
		}
		value = short.Parse(text, this.culture);
		return true;
	}

	bool IPersistBase.Serialize(
		string name,
		ref double value,
		double defaultValue
		) {
		string text;
		text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = defaultValue;
			}
			return false;
		}
		// Culture matters here: under de-DE, "1,5" reads as 1.5.
		value = double.Parse(text, this.culture);
		return true;
	}

	bool IPersistBase.Serialize(
		string name,
		ref float value,
		float defaultValue
		) {
		string text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = defaultValue;
			}
			return false;
		}
		value = float.Parse(text, this.culture);
		return true;
	}

	/// <summary>
	/// Without Load, a missing string becomes null. The Font reader relies on this for its Arial
	/// fallback.
	/// </summary>
	public bool Serialize(string name, ref string value) {
		string text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = null;
			}
			return false;
		}

		value = text;
		return true;
	}

	bool IPersistBase.Serialize(
		string name,
		ref System.Drawing.Color value) {
		string text;
		text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = System.Drawing.Color.Empty;
			}
			return false;
		}

		value = AxisFormatHelper.ParseColor(text);
		return true;
	}

	bool IPersistBase.Serialize(
		string name,
		ref System.Drawing.Point value) {
		string text;
		text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) == 0) {
				value = System.Drawing.Point.Empty;
			}
			return false;
		}

		value = AxisFormatHelper.ParsePoint(text);
		return true;
	}

	/// <summary>
	/// Stored text is taken as a file path. The old image is disposed before the new one replaces
	/// it. A missing entry leaves value untouched whatever the flags.
	/// </summary>
	bool IPersistBase.Serialize(string name, ref Image value) {
		string text = null;
		if (this.Serialize(name, ref text)) {
			if (value != null) {
				value.Dispose();
			}
			value = Image.FromFile(text);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads a child element. Each part is seeded from the current font, or from Arial 8 regular,
	/// so a missing part keeps its seed under Load. A new point-sized font is always built when the
	/// element exists.
	/// </summary>
	bool IPersistBase.Serialize(string elementName, ref Font value) {
        string name;
        bool bold = false;
        bool italic = false;
        bool underline = false;
        bool strikeout = false;
        float size = 8.0f;

        if (this.OpenElement(elementName)) {
            bold = underline = italic = strikeout = false;
			size = 8.0f;
			if (value == null) {
				name = "Arial";
			} else {
				name = value.Name;
				bold = value.Bold;
				italic = value.Italic;
				underline = value.Underline;
				strikeout = value.Strikeout;
				size = value.Size;
			}
			this.Serialize("Name", ref name);
			// A name can come back null when Load is clear and no Name is stored.
			if (name == null) {
				name = "Arial";
			}
			((IPersistBase)this).Serialize("Size", ref size, 8.0f);
			this.Serialize("Bold", ref bold, false);
			this.Serialize("Italic", ref italic, false);
			this.Serialize("Underline", ref underline, false);
			this.Serialize("Strikeout", ref strikeout, false);
			// Stored Bold and Italic both true give Bold | Italic.
			FontStyle style = FontStyle.Regular;
			if (bold) {
				style = style | FontStyle.Bold;
			}
			if (underline) {
				style = style | FontStyle.Underline;
			}
			if (italic) {
				style = style | FontStyle.Italic;
			}
			if (strikeout) {
				style = style | FontStyle.Strikeout;
			}
			value = new Font(name, size, style, GraphicsUnit.Point);
			this.CloseElement();
			return true;
		}
		return false;
	}

	/// <summary>
	/// value must be non-null, since its runtime type picks the enum. Parsing ignores case, so
	/// "horizontal" matches a member named Horizontal.
	/// </summary>
	public System.Enum SerializeEnum(string name, System.Enum value, System.Enum defaultValue) {
		string text = this.ReadValue(name);
		if (text == null) {
			if ((this.flags & PersFlags.Load) != 0) {
				return value;
			}
			return defaultValue;
		}
		return (System.Enum)System.Enum.Parse(value.GetType(), text, true);
	}

	System.Enum IPersistBase.Serialize(
		string name,
		System.Enum value,
		System.Enum defaultValue) {
		return this.SerializeEnum(name, value, defaultValue);
	}

	public object Serialize(
		string name,
		object obj,
		string typeName,
		ObjFlags objFlags
		) {
		return this.SerializeObject(name, obj, typeName, objFlags);
	}
	#endregion
	#region Properties
	PersFlags IPersistBase.Flags {
		get {
			return this.flags;
		}
		set {
			this.flags = value;
		}
	}

    /// <summary>
    /// This class only stores FileContents and FileVersion.
    /// </summary>
    int IPersistBase.FileContents {
		get {
			return this.fileContents;
		}
		set {
			this.fileContents = value;
		}
	}

    int IPersistBase.FileVersion {
		get {
			return this.fileVersion;
		}
		set {
			this.fileVersion = value;
		}
	}

	CultureInfo IPersistBase.Culture {
		get {
			return this.culture;
		}
		set {
			this.culture = value;
		}
	}

    /// <summary>
    /// True for any stored text, even an empty string.
    /// </summary>
    public bool CanSerialize(string name) {
		return this.ReadValue(name) != null;
	}

	EventHandler IPersistBase.CreateObjectDelegate {
		get {
			return this.createObjectDelegate;
		}
		set {
			this.createObjectDelegate = value;
		}
	}
	#endregion
	#endregion

	#region Data Structures
    /// <summary>
    /// Nothing is pushed if either step fails, so CloseElement must follow only a true return.
    /// </summary>
    public bool OpenElement(string name) {
        object obj = this.ResolveElement(name);
        if (obj == null) {
            return false;
        }
		object item = this.ResolveObject(obj);
		if (item == null) {
			return false;
		}
		this.elementStack.Push(item);
		return true;
	}

	/// <summary>
	/// On an empty stack, Stack.Pop throws InvalidOperationException.
	/// </summary>
	public void CloseElement() {
		object item = this.elementStack.Pop();
		this.CloseItem(item);
	}
	#endregion
	#region Objects
	/// <summary>
	/// For types without IListPersist, the item type comes from an int indexer's Item property.
	/// Without one, and without NoItemType, the object is returned unread.
	/// </summary>
	private object SerializeListItems(
		object obj,
		System.Type type,
		ObjFlags objFlags
		) {
		IListPersist list = obj as IListPersist;
		// Only Required passes down to items, so List, Array and Inline never reach them.
		ObjFlags itemFlags = objFlags & ObjFlags.Required;

		if (list == null) {
			System.Type itemType = null;
			if (type == null) {
				type = obj.GetType();
			}
			if ((objFlags & ObjFlags.NoItemType) == 0) {
				System.Reflection.PropertyInfo itemProperty = type.GetProperty("Item", new System.Type[] { typeof(int) });
				if (itemProperty == null) {
					return obj;
				}
				itemType = itemProperty.PropertyType;
			}

			PaletteNameCodec.a(obj);
			foreach (object child in this.GetChildren()) {
				//check to see if this is an element
				if (string.Compare(this.NameOf(child), "ITEM", true, this.culture) != 0) {
					continue;
				}

				// The child is resolved and later closed here without going on elementStack.
				object element = this.ResolveObject(child);
				object item = null;
				if (itemType != null && PaletteNameCodec.a(itemType)) {
					System.ComponentModel.TypeConverter itemConverter
						= TypeDescriptor.GetConverter(itemType);
					string text = this.ReadValue(null);
					item = itemConverter.ConvertFrom(null, this.culture, text);
				} else {
					if (itemType != null) {
						item = PaletteNameCodec.a(itemType, this.createObjectDelegate, this.creatorAssembly);
					}
					item = this.SerializeObject(null, item, null, itemFlags);
				}

				if (item != null) {
					PaletteNameCodec.a(obj, item);
				}
				this.CloseItem(element);
			}
			return obj;
		}

		// IListPersist lists name their index attributes, e.g. {"index"}. An ITEM with index="2"
		// gives indices {2}, and ItemFromIndex supplies the object read in place.
		string[] indexNames;
		int count = list.GetIndexes(out indexNames);
		int[] indices = new int[count];

		foreach (object child in this.GetChildren()) {
			//check to see if this is an element
			if (string.Compare(this.NameOf(child), "ITEM", true, this.culture) != 0) {
				continue;
			}

			object element = this.ResolveObject(child);
			int found = 0;
			foreach (string indexName in indexNames) {
				string text = this.ReadAttribute(indexName);
				if (text == null) {
					break;
				}
				indices[found++] = int.Parse(text, this.culture);
			}

			// Any missing index attribute stops the loop early, and that item is skipped but still
			// closed.
			if (found == count) {
				object item = list.ItemFromIndex(indices);
				this.SerializeObject(null, item, null, itemFlags);
			}
			this.CloseItem(element);
		}
		return obj;
	}

	/// <summary>
	/// Reads every child, whatever its name, into the slot its index attribute gives. The array is
	/// grown when needed, so callers must use the returned object. A non-array comes back
	/// unchanged.
	/// </summary>
	private object SerializeArray(object obj) {
		ArrayList values;
		ArrayList indices;
		int index;
		int maxIndex = -1;
        System.Type elementType;

        Array array = obj as Array;
		if (array == null) {
			return obj;
		}

		elementType = array.GetType().GetElementType();
		values = new ArrayList();
		indices = new ArrayList();

		//Load the array
		foreach (object child in this.GetChildren()) {
			object element = this.ResolveObject(child);
			//Was there an index attribute?
			try {
				// A missing attribute makes int.Parse throw ArgumentNullException, so it counts as
				// index 0, like malformed text.
				index = int.Parse(this.ReadAttribute("index"), this.culture);
			} catch (FormatException) {
				index = 0;
			} catch (ArgumentNullException) {
				index = 0;
			}
			if (index > maxIndex) {
				maxIndex = index;
			}
			indices.Add(index);

			object item = null;
			if (PaletteNameCodec.a(elementType)) {
				System.ComponentModel.TypeConverter itemConverter
					= TypeDescriptor.GetConverter(elementType);
				string text = this.ReadValue(null);
				item = itemConverter.ConvertFrom(null, this.culture, text);
			} else {
				// An existing element at that index is read in place; otherwise a new one is
				// created.
				if (index < array.Length) {
					item = array.GetValue(index);
				}
				if (item == null) {
					item = PaletteNameCodec.a(elementType, this.createObjectDelegate, this.creatorAssembly);
				}
				item = this.SerializeObject(null, item, null, ObjFlags.NoElement);
			}

			values.Add(item);
			this.CloseItem(element);
		}

		// Length 2 with indices 0 and 3 gives a length-4 copy. Slots 0 and 1 hold the old
		// elements, slot 2 its type default, and slots 0 and 3 are then overwritten.
		if (maxIndex >= array.Length) {
			Array newArray = Array.CreateInstance(
				elementType, maxIndex + 1);
			array.CopyTo(newArray, 0);
			array = newArray;
			obj = array;
		}

        int i = 0;
        // Values are assigned in read order, so for a duplicate index the later child wins.
        foreach (object value in values) {
            array.SetValue(value, (int)indices[i]);
            i++;
        }
        return obj;
	}

	private object SerializeObject(
		string name,
		object obj,
		string typeName,
		ObjFlags objFlags) {
		bool elementOpened = false;
		bool assemblyPushed = false;
		bool canSerialize;
		System.Type type = null;
		IPersistable persistable;

		// A Reference entry stores a position in objects, e.g. "0" returns the first object
		// recorded since Start. Unparsable text or a position past the end returns obj unchanged.
		if ((objFlags & ObjFlags.Reference) != 0) {
			int index;
			if (!int.TryParse(this.ReadValue(name), out index) || index >= this.objects.Count) {
				return obj;
			}
			return this.objects[index];
		}

		// Unless Inline or NoElement is set, the named child must exist. If it is absent and Load
		// is clear, an IPersistable obj reads itself from the default scope instead.
		if ((objFlags & (ObjFlags.Inline | ObjFlags.NoElement)) == 0) {
			if (name != null && !this.OpenElement(name)) {
				if (obj != null && (this.flags & PersFlags.Load) == 0) {
					persistable = obj as IPersistable;
					if (persistable != null) {
						if (this.defaultScope == null) {
							this.defaultScope = new PersistScope(0);
						}
						persistable.Serialize(false, this.defaultScope);
					}
				}
				this.objects.Add(obj);
				return obj;
			}
			elementOpened = name != null;
		}

		// A given type name is prefixed with the default namespace. Otherwise type and assembly
		// attributes together switch assembly and drop an obj whose full type name differs, so a
		// new object is created.
		if (typeName != null) {
			typeName = this.defaultNamespace + typeName;
		} else {
			typeName = this.ReadAttribute("type");
			string assemblyName = this.ReadAttribute("assembly");
			if (typeName != null && assemblyName != null) {
				this.assemblyStack.Push(this.assembly);
				this.assembly = PaletteNameCodec.a(assemblyName, (this.flags & PersFlags.ReferenceOtherAssembly) != 0);
				assemblyPushed = true;
				if (obj != null && obj.GetType().FullName != typeName) {
					obj = null;
				}
			}
		}

		// Under Load, an existing obj is read in place. Otherwise the type is looked up and a new
		// instance replaces obj, even a non-null one.
		if (obj != null && (this.flags & PersFlags.Load) != 0) {
			canSerialize = true;
		} else if (typeName == null && obj == null) {
			canSerialize = false;
		} else {
			type = PaletteNameCodec.a(this.assembly, typeName);
			canSerialize = false;
			if (type != null) {
				obj = PaletteNameCodec.a(type, this.createObjectDelegate, this.creatorAssembly);
				canSerialize = obj != null;
			}
		}

		// The list and array readers may return another object, so obj is reassigned before the
		// IPersistable check.
		if (canSerialize) {
			if ((objFlags & ObjFlags.List) != 0) {
				obj = this.SerializeListItems(obj, type, objFlags);
			} else if ((objFlags & ObjFlags.Array) != 0) {
				obj = this.SerializeArray(obj);
			}

			if ((persistable = obj as IPersistable) != null) {
				string previousPath = null;
				// Inline objects open no element, so their name is added to the path. "Axis" plus
				// "Title" reads as "AxisTitle", and the old path is restored afterwards.
				if ((objFlags & ObjFlags.Inline) != 0) {
					previousPath = this.elementPath;
					if (previousPath != null) {
						this.elementPath += name;
					} else {
						this.elementPath = name;
					}
				}
				persistable.Serialize(false, this);
				if ((objFlags & ObjFlags.Inline) != 0) {
					this.elementPath = previousPath;
				}
			}
		}

		// Runs whether or not reading happened, keeping elementStack and assembly balanced. Even a
		// null result is recorded, so each call without Reference takes one position in objects.
		if (elementOpened) {
			this.CloseElement();
		}
		if (assemblyPushed) {
			this.assembly = (Assembly)this.assemblyStack.Pop();
		}
		this.objects.Add(obj);
		return obj;
	}
	#endregion
	#endregion
}
}
