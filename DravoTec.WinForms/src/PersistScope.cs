/*
 * Reading through this scope never fails and gives default values. Most Serialize overloads
 * overwrite the caller's value with its default, or with null or Empty, and return false. Image
 * and Font leave it as it was, and the Enum overload returns the given default. Nested persistable
 * objects are read through the same scope, so their members are reset in the same way. OpenElement
 * reports every element as present, so callers read all their fields.
 */
using System;
using System.Drawing;
using System.Globalization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	// An empty archive: reading an object from it gives every member its default value. PersistBase
	// reads from it when the file has no element for an object.
	internal sealed class PersistScope : IPersistBase, IDisposable
	{
		private PersFlags flags;
		private int fileContents = -1;
		private int fileVersion;
		private CultureInfo culture = CultureInfo.CurrentCulture;
		private EventHandler createObjectDelegate;

		public PersistScope(PersFlags flags)
		{
			this.flags = flags;
		}

		public PersFlags Flags { get { return flags; } set { flags = value; } }
		public int FileContents { get { return fileContents; } set { fileContents = value; } }
		public int FileVersion { get { return fileVersion; } set { fileVersion = value; } }
		public CultureInfo Culture { get { return culture; } set { culture = value; } }
		public EventHandler CreateObjectDelegate { get { return createObjectDelegate; } set { createObjectDelegate = value; } }

		public bool Serialize(string name, ref bool value, bool defaultValue) { value = defaultValue; return false; }
		public bool Serialize(string name, ref int value, int defaultValue) { value = defaultValue; return false; }
		public bool Serialize(string name, ref short value, short defaultValue) { value = defaultValue; return false; }
		public bool Serialize(string name, ref double value, double defaultValue) { value = defaultValue; return false; }
		public bool Serialize(string name, ref float value, float defaultValue) { value = defaultValue; return false; }
		public bool Serialize(string name, ref string value) { value = null; return false; }
		public bool Serialize(string name, ref Color value) { value = Color.Empty; return false; }
		public bool Serialize(string name, ref Point value) { value = Point.Empty; return false; }
		/// <summary>
		/// Unlike the overloads above, Image and Font leave the caller's value untouched rather
		/// than resetting it.
		/// </summary>
		public bool Serialize(string name, ref Image value) { return false; }
		public bool Serialize(string name, ref Font value) { return false; }
		public Enum Serialize(string name, Enum value, Enum defaultValue) { return defaultValue; }

		public object Serialize(string name, object obj, string typeName, ObjFlags objFlags)
		{
			IPersistable persistable = obj as IPersistable;
			// Objects flagged Reference are returned as they are, so their members are not reset.
			if (persistable != null && (objFlags & ObjFlags.Reference) == 0)
			{
				// Passing false makes the object read its members from this scope, so each member
				// takes its default value.
				persistable.Serialize(false, this);
			}
			return obj;
		}

		// Every element is there, holding defaults only.
		public bool OpenElement(string name)
		{
			return true;
		}

		public void CloseElement()
		{
		}

		// Holds nothing to release.
		public void Dispose()
		{
		}
	}
}
