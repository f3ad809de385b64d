/*
 * Contracts for hover and click highlighting. Mouse sources report to an IHighlightManager, which
 * answers GetState and CanHighlight per HighlightType and target, and which exposes a resolver and
 * a Highlighted event.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight
{
	/// <summary>
	/// Mouse calls take the IHighlightSource they come from, so one manager can serve several
	/// sources; Ignore and ClearHighlight take a source or sender too.
	/// </summary>
	public interface IHighlightManager
	{
		IHighlightResolver Resolver { get; }
		HighlightModes Mode { get; }
		void HighlightItem(object highlightObject, HighlightEventArgs args);
		void OnMouseMove(int x, int y, IHighlightSource source);
		void OnMouseHover(object sender, IHighlightSource source);
		void OnMouseLeave(IHighlightSource source);
		void OnMouseEnter(IHighlightSource source);
		HighlightState GetState(HighlightType type, object target);
		Highlightable CanHighlight(HighlightType type, object target);
		void ApplyHighlight(AttributesBase attr);
		void Ignore(IHighlightSource source);
		IUIObject GetUIObject(HighlightEventArgs args);
		int Lock(int change);
		void GenerateEvent(HighlightEvent evname, IUIObject uio);
		event HighlightEventHandler Highlighted;
		void ShowHighlightedObject(IHitTestElement uio, MouseButtons mb);
		void ClearHighlight(object sender);
	}

	/// <summary>
	/// Declares the same GetState and CanHighlight pair as the manager. HighlightingEventArgs has a
	/// settable Resolver of this type, and GetHighlightingEventArgs returns one.
	/// </summary>
	public interface IHighlightResolver
	{
		HighlightState GetState(HighlightType type, object item);
		Highlightable CanHighlight(HighlightType type, object item);
		bool OnKey(bool shift, KeyEventArgs e);
		HighlightingEventArgs GetHighlightingEventArgs();
	}

	/// <summary>
	/// IsHighlight takes a chart point, while IHighlightObject takes an object context instead.
	/// </summary>
	public interface IHighlightSource
	{
		bool IsHighlight(Chart chart, Point pt, HighlightEventArgs args);
		void ResetMouse();
	}

	public interface IHighlightObject
	{
		bool IsHighlight(Chart chart, object context, HighlightEventArgs args);
	}
}
