/*
 * Contracts shared by chart parts: values read by series and point or by point alone, text changes
 * passed from an attribute owner to its store, and the receiver of highlight changes.
 */
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	public interface IDataArray
	{
		double this[int series, int point] { get; set; }
		double this[int point] { get; set; }
		bool HasData { get; }
		bool Shared { get; set; }
	}

	public interface ILegendBoxItem
	{
	}

	public interface ILegendBoxItemCollection
	{
	}

	public interface ISeriesTextStore
	{
		void OnTextChanged(int index, string text);
	}

	public interface IAttributesOwner
	{
		string Text { get; set; }
		void SetParentNotify(ISeriesTextStore parentNotify);
	}

	public interface IHighlightTarget
	{
		/// <summary>
		/// HighlightLegendAttributes adds this method to the highlight manager's Highlighted event
		/// and removes it before its ambient or target changes.
		/// </summary>
		void OnHighlight(object sender, HighlightEventArgs args);
	}
}
