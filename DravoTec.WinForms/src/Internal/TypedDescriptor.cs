using System;
using System.ComponentModel;

namespace DravoTec.WinForms.Internal
{
	// A read-only column of a data provider: a name and a value type. By itself it reads the
	// whole current item; the providers' columns override GetValue.
	public class TypedDescriptor : PropertyDescriptor
	{
		private readonly Type type;

		public TypedDescriptor(string name, Type type) : base(name, null)
		{
			this.type = type;
		}

		public override Type ComponentType { get { return typeof(object); } }
		public override bool IsReadOnly { get { return true; } }
		public override Type PropertyType { get { return type; } }

		public override object GetValue(object component)
		{
			return component;
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}
