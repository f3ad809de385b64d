/*
 * Copies theme colours from SystemColors and ProfessionalColors into the painter's colour, brush
 * and pen fields and, when system is true, refills the paint object shared by menu items. The
 * first block runs on every call with system true, but only once for calls with system false; the
 * second block runs only with system true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	public sealed partial class PaintXP
	{
		/// <summary>
		/// Takes the highlight, pushed, checked and menu-margin colours from the system; with system
		/// set it also refreshes them and fills the paint shared by all menu items.
		/// </summary>
		public void SyncSystem(bool system, CommandStyles style)
		{
			// With system false this runs only while systemSynced is still false, so later such
			// calls leave the colours and brushes as they are.
			if (system || !systemSynced)
			{
				Normalize();
				colorBack = SystemColors.Control;
				colorHot1 = ProfessionalColors.ButtonSelectedGradientBegin;
				colorHot2 = ProfessionalColors.ButtonSelectedGradientMiddle;
				colorHot3 = ProfessionalColors.ButtonSelectedGradientEnd;
				colorPushed1 = ProfessionalColors.ButtonPressedGradientBegin;
				colorPushed2 = ProfessionalColors.ButtonPressedGradientMiddle;
				colorPushed3 = ProfessionalColors.ButtonPressedGradientEnd;
				colorMenu1 = ProfessionalColors.ImageMarginGradientBegin;
				colorMenu2 = ProfessionalColors.ImageMarginGradientMiddle;
				colorMenu3 = ProfessionalColors.ImageMarginGradientEnd;
				colorChecked = ProfessionalColors.ButtonCheckedHighlight;
				brushHot = new SolidBrush(SystemColors.Highlight);
				brushPushed = new SolidBrush(SystemColors.ControlDark);
				brushChecked = new SolidBrush(SystemColors.ControlLight);
				penBorder = new Pen(ProfessionalColors.ButtonSelectedBorder);
				systemSynced = true;
			}
			if (system)
			{
				// The shared paint is disposed and then refilled in place, so every holder of
				// sharedPaint sees the new brushes and font.
				sharedPaint.Dispose();
				sharedPaint.brushBack = new SolidBrush(ProfessionalColors.ToolStripDropDownBackground);
				sharedPaint.brushText = SystemBrushes.MenuText;
				sharedPaint.brushTextDisabled = new SolidBrush(SystemColors.GrayText);
				// A null font falls back to CommandUi.MenuFont.
				sharedPaint.fontText = font == null ? CommandUi.MenuFont : font;
				sharedPaint.xGapText = textGap;
				sharedPaint.cmdStyle = style;
			}
		}
	}
}
