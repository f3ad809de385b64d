/*
 * Groups annotation objects so that a single move, owner change or paint reaches all of them. The
 * group's rectangle is the union of its children's display bounds, and RecalcBounds must rebuild
 * it after children are added.
 */
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Objects grouped to be selected, moved and painted as one; its bounds are the union of
	/// theirs.
	/// </summary>
	public sealed class AnnotationGroup : AnnotationObject
	{
		private SelectionList children = new SelectionList(null);

		public AnnotationListBase Children
		{
			get { return children; }
		}

		public void AddChild(AnnotationObject child)
		{
			children.Add(child);
		}

		public void RecalcBounds()
		{
			Rectangle bounds = Rectangle.Empty;
			// The union starts from empty bounds, so one child gives exactly its own bounds and no
			// children leave ObjectRect empty.
			foreach (AnnotationObject o in children)
				bounds = bounds.IsEmpty ? o.DisplayBounds : Rectangle.Union(bounds, o.DisplayBounds);
			ObjectRect = bounds;
			ReattachBounds();
		}

		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// Anywhere within the bounds hits the group.
			if (hitTest)
			{
				gx.FillRectangle(Brushes.Black, GetNormalizedBounds(r));
				return;
			}
			foreach (AnnotationObject o in children)
				o.DrawObject(gx);
		}

		internal override void MoveByReattach(int xOffset, int yOffset, bool fRecommit, bool reAttach)
		{
			// The group moves first, then each child moves by the same offset with the same flags.
			base.MoveByReattach(xOffset, yOffset, fRecommit, reAttach);
			foreach (AnnotationObject o in children)
				o.MoveByReattach(xOffset, yOffset, fRecommit, reAttach);
		}

		internal override void SetOwner(Annotations collection)
		{
			base.SetOwner(collection);
			// The child list and every child take the group's owner.
			children.Annotations = collection;
			foreach (AnnotationObject o in children)
				o.SetOwner(collection);
		}

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			// Children are handled before the base data, so saving and loading must keep this
			// order.
			children = (SelectionList)pers.Serialize("Children", children, null, (ObjFlags)580);
			base.Serialize(saving, pers);
		}
	}
}
