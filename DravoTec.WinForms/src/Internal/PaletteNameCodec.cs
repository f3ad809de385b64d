using System;
using System.Collections;
using System.Drawing;
using System.Reflection;

namespace DravoTec.WinForms.Internal
{
	// Type, assembly and list helpers of the archives (and of palette names that name this
	// library's assembly): find and name assemblies and types, create objects, fill lists.
	public static class PaletteNameCodec
	{
		// A name of this library's assembly, from any version, becomes the running one's.
		public static string a(string name)
		{
			string own = typeof(PaletteNameCodec).Assembly.GetName().Name;
			if (name == own || name.StartsWith(own + ",", StringComparison.Ordinal))
			{
				return typeof(PaletteNameCodec).Assembly.FullName;
			}
			return name;
		}

		// The namespace a stored type of another assembly is looked up in.
		public static string b(string typeNamespace)
		{
			return typeNamespace ?? string.Empty;
		}

		// Name an archive stores for an assembly: fully qualified, or its simple name.
		public static string a(Assembly assembly, bool qualified)
		{
			return qualified ? assembly.FullName : assembly.GetName().Name;
		}

		// A loaded assembly of that name, else (when allowed) the one loaded by name.
		public static Assembly a(string assemblyName, bool load)
		{
			string name = new AssemblyName(a(assemblyName)).Name;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.GetName().Name == name)
				{
					return assembly;
				}
			}
			return load ? Assembly.Load(assemblyName) : null;
		}

		public static Type a(Assembly assembly, string typeName)
		{
			if (typeName == null)
			{
				return null;
			}
			Type type = assembly != null ? assembly.GetType(typeName) : null;
			return type ?? Type.GetType(typeName);
		}

		// Type of an object in a compact archive: the stored name, else the existing value's.
		public static Type a(Type type, object value, Assembly assembly, string typeName, string typeNamespace)
		{
			Type found = assembly != null ? assembly.GetType(typeNamespace + typeName) : null;
			if (found == null && value != null)
			{
				found = value.GetType();
			}
			return found ?? type;
		}

		// True for types written as plain text through their TypeConverter.
		public static bool a(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Color);
		}

		// A new object of type: the handler may supply it, else its own constructor makes it.
		public static object a(Type type, EventHandler createObject, Assembly mainAssembly)
		{
			if (createObject != null)
			{
				CreateSerializedObjectEventArgs args = new CreateSerializedObjectEventArgs(type, mainAssembly);
				createObject(null, args);
				if (args.Object != null)
				{
					return args.Object;
				}
			}
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return null;
			}
		}

		public static void a(object list)
		{
			IList iList = list as IList;
			if (iList != null)
			{
				iList.Clear();
				return;
			}
			MethodInfo clear = list == null ? null : list.GetType().GetMethod("Clear", Type.EmptyTypes);
			if (clear != null)
			{
				clear.Invoke(list, null);
			}
		}

		public static void a(object list, object item)
		{
			IList iList = list as IList;
			if (iList != null)
			{
				iList.Add(item);
				return;
			}
			foreach (MethodInfo method in list.GetType().GetMethods())
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name == "Add" && parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(item))
				{
					method.Invoke(list, new object[] { item });
					return;
				}
			}
		}
	}
}
