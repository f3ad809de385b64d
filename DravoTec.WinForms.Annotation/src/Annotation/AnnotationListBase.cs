/*
 * Keeps an ordered collection of annotation objects tied to one Annotations owner. Insertions hand
 * each object that owner, removals deselect the object first, and inserts, removals and clears all
 * set the internal dirty flag. The typed Add, Insert and Remove methods go through
 * CollectionBase's List, so these hooks run. HitTest treats the end of the list as the front.
 */
using System;
using System.Drawing;
using System.Collections;

namespace DravoTec.WinForms.Annotation
{
	public abstract class AnnotationListBase: CollectionBase, IDisposable
	{
		private Annotations annotations;
		/// <summary>
		/// Set by every insert, remove and clear; nothing here resets it.
		/// </summary>
		internal bool dirty = false;

		protected AnnotationListBase(Annotations annotations)
		{
			this.annotations = annotations;
		}

		#region "Access properties" (object & Annotation)

		/// <summary>
		/// The setter only stores the value: objects already in the list keep their owner, and only
		/// later inserts use the new one.
		/// </summary>
		internal virtual Annotations Annotations
		{
			get
			{
				return annotations;
			}
			set
			{
				annotations = value;
			}
		}

		#endregion "Access properties" (object & Annotation)

		#region IDisposable Members

		/// <summary>
		/// Disposes each item that implements IDisposable but leaves the items in the list.
		/// </summary>
		void IDisposable.Dispose()
		{
			foreach (object current in List)
			{
				IDisposable inner = current as IDisposable;
				if (inner != null)
					inner.Dispose();
			}
		}

		#endregion

		#region Overrides to base.CollectionBase

		/// <summary>
		/// The object is deselected before CollectionBase removes it; the direct cast means every
		/// removed value must be an AnnotationObject.
		/// </summary>
		protected override
			void OnRemove(int index, object value)
		{
			((AnnotationObject)value).OnSelectionChanged(false);

			base.OnRemove(index, value);

			dirty = true;
		}

		protected override
			void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);
			
			// Values that are not AnnotationObject are inserted without an owner.
			AnnotationObject current = value as AnnotationObject;
			if (current != null)
				current.SetOwner(annotations);

			dirty = true;
		}

		protected override
			void OnClear()
		{
			base.OnClear();

			dirty = true;
		}

		#endregion

		#region Base class methods (Add, Contains etc...)

		public void Add(AnnotationObject annObj)
		{
			this.List.Add(annObj);
		}

		public void Insert(int index, AnnotationObject annObj)
		{
			this.List.Insert(index, annObj);
		}

		public void Remove(AnnotationObject annObj)
		{
			this.List.Remove(annObj);
		}

		public bool Contains(AnnotationObject annObj)
		{
			return this.List.Contains(annObj);
		}

		public AnnotationObject this[int n]
		{
			get
			{
				return (AnnotationObject)this.List[n];
			}
		}
		
		public void CopyTo(AnnotationObject[] array, int index)
		{
			this.List.CopyTo(array,index);
		}

		public int IndexOf(AnnotationObject annObject)
		{
			return this.List.IndexOf(annObject);
		}
		#endregion

		#region "hit test" (mouse tracking)

		/// <summary>
		/// On a hit, lpwHitState holds the returned object's state. On a miss it holds the state
		/// tested last, which comes from index 0, and an empty list leaves it unchanged.
		/// </summary>
		public AnnotationObject HitTest(Point ptMouse, ref HitFlag lpwHitState)
		{
			AnnotationObject pCursor; 

			for (int nIndex = this.Count - 1; nIndex >= 0; nIndex--)									// Hit test from front to back
			{
				pCursor = this[nIndex];
				lpwHitState = pCursor.HitTestByPixel(ptMouse);
				if (lpwHitState > 0)
					return pCursor;
			}

			return null;
		}

		#endregion
	}
}
