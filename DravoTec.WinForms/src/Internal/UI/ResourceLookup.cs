namespace DravoTec.WinForms.Internal.UI
{
	using System;
	using System.Resources;

	/// <summary>
	/// Reads the localized properties of a dialog's controls from a resource set. The entry of
	/// property P of control C of form type T is named "T.C.P"; an entry named "C.P" serves when
	/// the set holds only that form.
	/// </summary>
	internal sealed class ResourceLookup
	{
		ResourceSet resources;
		string prefix;
		string name;

		internal ResourceLookup(ResourceSet resources, Type type)
		{
			this.resources = resources;
			prefix = type.Name + ".";
		}

		/// <summary>Makes control the one whose properties are read next.</summary>
		internal void EnterControl(string control)
		{
			name = control;
		}

		/// <summary>The name of the current control.</summary>
		internal string Name { get { return name; } }

		/// <summary>Returns the value of a property of the current control, or null when none is set.</summary>
		internal object GetObject(string property)
		{
			string key = name + "." + property;
			return resources.GetObject(prefix + key) ?? resources.GetObject(key);
		}

		internal string GetString(string property)
		{
			return GetObject(property) as string;
		}
	}
}
