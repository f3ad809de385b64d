using System;
using System.Drawing;
using System.Resources;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	// Helpers of the border adornments.
	internal static class BorderHelpers
	{
		public static bool IsVertical(DockArea area)
		{
			return AxisFormatHelper.IsVertical(area);
		}

		public static void FillBack(ref PaintInfo paint, ref Rectangle r, IAdornment background, Color back)
		{
			AxisFormatHelper.PrintBack(ref paint, ref r, background, back);
		}

		public static void PaintBackground(ref PaintInfo paint, ref Rectangle r, IAdornment background, Color back)
		{
			AxisFormatHelper.PrintBack(ref paint, ref r, background, back);
		}

		// The resources a border's text redirects to: the folder it names.
		public static IResourceSource Redirect(IResourceSource resources, string target)
		{
			return resources.OpenFolder(target.Trim());
		}

		// The border images embedded in this assembly under baseName.
		public static ResourceManager CreateResourceManager(string baseName)
		{
			return new ResourceManager(baseName, typeof(BorderHelpers).Assembly);
		}
	}
}
