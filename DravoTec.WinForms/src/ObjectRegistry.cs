/*
 * Maps ids to objects. GetObject returns null for an id that was never set, and SetObject replaces
 * whatever is stored under an id.
 */
using System.Collections.Generic;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms
{
	internal sealed class ObjectRegistry
	{
		private Dictionary<long,object> objects;
		public ObjectRegistry()
		{
			objects = new Dictionary<long,object>();
		}
		public object GetObject( long id )
		{
			object value;
			objects.TryGetValue( id, out value );
			return value;
		}
		public void SetObject( object value, long id )
		{
			objects[ id ] = value;
		}
	}
}
