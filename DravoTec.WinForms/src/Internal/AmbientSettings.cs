using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A color that follows the chart's color for its element until it is set.
	/// </summary>
	public sealed class AmbientColor
	{
		ElementColor element;
		Color color = Color.Empty;

		public AmbientColor(ElementColor element)
		{
			this.element = element;
		}

		/// <summary>The color set, or else the ambient's color for the element (empty without ambient).</summary>
		public Color Get(IAmbientDisplay ambient)
		{
			if (!color.IsEmpty || ambient == null)
				return color;
			return ambient.GetElementColor(element);
		}

		/// <summary>Sets the color; Color.Empty makes it follow the ambient again.</summary>
		public void Set(Color value)
		{
			color = value;
		}

		public bool IsFromAmbient { get { return color.IsEmpty; } }

		public void Serialize(string name, IPersistBase persist)
		{
			persist.Serialize(name, ref color);
		}
	}

	/// <summary>
	/// A font that follows the chart's font until it is set; it owns the font set.
	/// </summary>
	public struct AmbientFont
	{
		Font font;

		public Font Get(IAmbientDisplay ambient)
		{
			if (font != null || ambient == null)
				return font;
			return ambient.AmbientFont;
		}

		/// <summary>Sets a copy of value; null makes it follow the ambient again.</summary>
		public void Set(Font value)
		{
			Dispose();
			font = value == null ? null : (Font)value.Clone();
		}

		public bool IsFromAmbient { get { return font == null; } }

		public void Serialize(string name, IPersistBase persist)
		{
			persist.Serialize(name, ref font);
		}

		public void Dispose()
		{
			if (font != null)
				font.Dispose();
			font = null;
		}
	}

	/// <summary>
	/// A culture that follows the chart's culture until it is set.
	/// </summary>
	public sealed class AmbientCulture
	{
		System.Globalization.CultureInfo culture;

		public System.Globalization.CultureInfo Get(IAmbient ambient)
		{
			if (culture != null)
				return culture;
			return ambient != null ? ambient.Culture : System.Globalization.CultureInfo.CurrentCulture;
		}

		public void Set(System.Globalization.CultureInfo value)
		{
			culture = value;
		}

		/// <summary>Keeps the culture by its name.</summary>
		public void Serialize(string name, bool writing, IPersistBase persist)
		{
			string cultureName = culture == null ? null : culture.Name;
			persist.Serialize(name, ref cultureName);
			if (!writing)
				culture = cultureName == null ? null : System.Globalization.CultureInfo.GetCultureInfo(cultureName);
		}
	}
}
