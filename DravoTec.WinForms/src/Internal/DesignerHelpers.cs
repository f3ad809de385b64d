/*
 * Design-time helpers for substring extraction, reflective assignment of a chart to components
 * with change notifications, and lazy lookup of designer types.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DravoTec.WinForms.Internal
{
	internal struct DesignerHelpers
	{
		internal const double MaxDouble = 1.7976931348623157E+308;
		static Assembly _designerAssembly;

		/// <summary>
		/// Takes the text after startMarker (or from index 0 when it is null) up to endChar, or to
		/// the end if endChar is absent; a missing marker yields empty. Example: "a=[x]", "[", ']'
		/// gives "x".
		/// </summary>
		internal static string ExtractBetween(string text, string startMarker, char endChar)
		{
			int start;
			int end;
			if (startMarker == null)
			{
				start = 0;
			}
			else
			{
				start = text.IndexOf(startMarker);
				if (start == -1)
				{
					return string.Empty;
				}
				start += startMarker.Length;
			}
			end = text.IndexOf(endChar, start);
			if (end == -1)
			{
				return text.Substring(start);
			}
			return text.Substring(start, end - start);
		}
		/// <summary>
		/// Sets each component's Chart property by reflection between changing and changed
		/// notifications; components lacking it throw MissingMethodException, which is swallowed.
		/// </summary>
		internal static void RefreshComponents(IComponent[] components, object chart)
		{
			IComponent[] list = components;
			for (int i = 0; i < list.Length; i++)
			{
				IComponent component = list[i];
				IComponentChangeService changeService = null;
				if (component.Site != null)
				{
					changeService = ((IComponentChangeService)(component.Site.GetService(typeof(IComponentChangeService))));
				}
				if (changeService != null)
				{
					changeService.OnComponentChanging(component, null);
				}
				try
				{
					component.GetType().InvokeMember("Chart", BindingFlags.SetProperty, null, component, new object[] {
					chart
				});
				}
				catch (MissingMethodException)
				{
				}
				if (changeService != null)
				{
					changeService.OnComponentChanged(component, null, null, null);
				}
				TypeDescriptor.Refresh(component);
			}
		}
		public static Type GetDesignerType(string typeName)
		{
			Type type;
			try
			{
				// The assembly is cached after the first successful load, and any load or lookup
				// failure makes the method return null.
				if (_designerAssembly == null)
					_designerAssembly = Assembly.Load("DravoTec.Designer, Version=7.0.2893.24841");
				string fullName = "DravoTec.Designer." + typeName;
				type = _designerAssembly.GetType(fullName);
			}
			catch
			{
				type = null;
			}
			return type;
		}
	}
}
