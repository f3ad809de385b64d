using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// List of selected objects
	/// </summary>
	public class SelectionList: AnnotationListBase
	{
		/// <summary>
		/// Holds the currently selected annotations and applies each operation to all of them in
		/// list order.
		/// </summary>
		public SelectionList(Annotations annotations) : base(annotations)
		{
		}
		
		internal void ResetAll()
		{
			
			foreach (AnnotationObject o in this)
			{
				o.Invalidate();
			}
		}

		/// <summary>
		/// Reads only the first selected object, so the list must not be empty. This value stands
		/// for the whole selection.
		/// </summary>
		internal object GetAttribute(StdAttr aa, int index)
		{
			AnnotationObject o = this[0];
			return o.GetAttribute(aa,index);
		}
		internal void SetAttribute(StdAttr aa, int index, object value)
		{
			foreach (AnnotationObject o in this)
			{
				o.SetAttribute(aa,index,value);
			}
		}

		internal void SetExternalUIObject(IUIObject uip)
		{
			foreach (AnnotationObject o in this)
			{
				o.ExternalUIObject = uip;
			}
		}

		/// <summary>
		/// Returns the union of the bounds of the visible objects, or Rectangle.Empty if none are
		/// visible. The first visible bounds seed the union, so an empty starting rectangle is
		/// never merged in.
		/// </summary>
		internal Rectangle GetVisibleBounds()
		{
			Rectangle totalBounds = Rectangle.Empty;
			foreach(AnnotationObject o in this)
			{
				if(o.Visible)
				{
					Rectangle t_bounds =o.Bounds;
					if (totalBounds.IsEmpty)
					{
						totalBounds = t_bounds;
					}
					else
					{
						totalBounds = Rectangle.Union(totalBounds, t_bounds);
					}
				}
			}
			return totalBounds;
		}
		
		internal void Arrange(int dx, int dy, bool altMode, bool csMode)
		{
			foreach (AnnotationObject o in this)
			{
				o.MoveByReattach(dx,dy,altMode,csMode);
			}
		
		}

		internal void DrawItems(IGraphicsEx gx)
		{
			foreach (AnnotationObject o in this)
			{
				o.DrawObject(gx);
			}
		}

		/// <summary>
		/// A SecurityException stops the remaining tracking frames without reporting an error, and
		/// the exception is not passed on.
		/// </summary>
		internal void PaintItems(IGraphicsEx gx)
		{
			try
			{
				foreach (AnnotationObject o in this)
				{
					o.DrawTrackingFrame(gx);
				}
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		internal void UpdateState(bool everything, int index)
		{
			foreach (AnnotationObject o in this)
			{
				o.TransposeBounds(everything, index);
			}
		}


		internal void SetStateAt(bool everything, Point click)
		{
			foreach (AnnotationObject o in this)
			{
				o.TransformBounds(everything, click);
			}
		}

		/// <summary>
		/// The same offset and handle are applied to every selected object, so they all resize
		/// together.
		/// </summary>
		internal void ApplyHit(int dx, int dy, bool csMode, HitFlag handle)
		{
			foreach(AnnotationObject o in this)
			{
				o.ResizeBy(dx,dy,csMode, handle);
			}
		}


		internal void Attach(AttachMode attachMode)
		{
			
			foreach (AnnotationObject o in this)
			{
				// No target object is passed; only the attach mode is applied.
				o.SetAttach(attachMode,null);
			}
		}


	}
}
