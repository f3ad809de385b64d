/*
 * Paints an upgrade prompt as the chart frame's background adornment, in place of the frame's
 * normal background, and offers a dialog that can open an upgrade address. Attach saves the
 * frame's current background, installs this object and moves the frame's user controls into a
 * private container. Detach reverses that and hands the saved background back to the chart through
 * Hook. Draw picks the logo, banner and font sizes from the frame size, paints the saved
 * background, and, where there is room, adds a scaled snapshot of the chart between the prompt
 * text lines. The address and product name are read from the license information string, with
 * built-in fallbacks.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Diagnostics;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.Security;
	using System.Threading;
	using System.Windows.Forms;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.UI;
    using DravoTec.WinForms.Adornments;

	internal sealed class UpgradeAdornment : IAdornment, IUIObject
	{
		private Chart m_chart;
		private IAmbient m_ambient;
		private IAdornmentHost m_host;
		/// <summary>
		/// Background that was installed on the frame before Attach; Draw paints it under the
		/// prompt and Detach gives it back to the chart.
		/// </summary>
		private IAdornment m_background;
		/// <summary>
		/// Chart snapshot built on the first Draw that has room for it and reused on later paints
		/// until Dispose.
		/// </summary>
		private Image m_image;
		/// <summary>
		/// Created lazily by GetValue and then returned on every NavigateUrl request.
		/// </summary>
		private Link m_url;
		private DockableFrame m_df;
		/// <summary>
		/// Holds the frame's user controls while the prompt is shown, so they are off the frame
		/// during painting.
		/// </summary>
		private ContainerControl ctlMonitor;
		/// <summary>
		/// Static, so one lock is shared by every instance around resource image loading and image
		/// drawing in Draw.
		/// </summary>
		private static Mutex m_mutex = new Mutex();

		public UpgradeAdornment(Chart chart)
		{
			m_chart = chart;
			m_ambient = chart;
			m_df = chart.Frame ;
			m_host = chart;
		}

		/// <summary>
		/// The old background must be read before this object replaces it, because Draw relies on
		/// m_background being set.
		/// </summary>
		internal void Attach ()
		{
			m_background = m_df.Background;
			m_df.Background = this;
			BuildContainer(m_df);
		}

		internal void Detach ()
		{
			if (m_image != null)
			{
				m_image.Dispose();
			}
			ReleaseContainer();
			m_chart.Hook(m_background);
		}

		/// <summary>
		/// Keeps only the first DialogOwner in the source and moves every other control to the
		/// destination. Controls are gathered into a list first, because changing a collection
		/// while enumerating it throws.
		/// </summary>
		private static void RemoveControl(Control ctlSource, Control ctlDest)
		{
			Control.ControlCollection cc = ctlSource.Controls;
			Control.ControlCollection ccOrphans = ctlDest.Controls;
			DialogOwner ph = null;
			ArrayList ctlUser = new ArrayList();
			foreach (Control c in cc)
			{
				if (ph == null)
				{
					ph = c as DialogOwner;
				}
				if (!(c is DialogOwner))
				{
					ctlUser.Add(c);
				}
			}
			cc.Clear();
			cc.Add(ph);
			foreach (Control c in ctlUser)
			{
				ccOrphans.Add(c);
			}
		}

		private void SetControls(DockableFrame df)
		{
			df.Controls = ctlMonitor.Controls;
		}

		private static void ResetControls(DockableFrame df)
		{
			df.Controls = df.Container.Controls;
		}

		/// <summary>
		/// Hands the address string to Process.Start; a SecurityException from it is handled by the
		/// caller.
		/// </summary>
		private static void DoRegisterAction (string s)
		{
			Process.Start(s);
		}

		/// <summary>
		/// Cancel leaves everything unchanged. Any other result optionally opens the upgrade
		/// address, then resets the license, marks usage as counted, and relays out and repaints
		/// the chart.
		/// </summary>
		internal static void ShowUpgradeDialog (Chart chart)
		{
			DevStudioPromptDialog registerDlg = new DevStudioPromptDialog(chart);
			DialogResult res = registerDlg.ShowDialog();
			if (res == DialogResult.Cancel)
			{
				return;
			}
			if (registerDlg.MoreInfoSelected)
			{
				string s = String.Format(CultureInfo.InvariantCulture, "http://{0}", GetUpgradeUrl(chart));
				try
				{
					DoRegisterAction(s);
				}
				catch (SecurityException)
				{
					// When the address cannot be opened, it is formatted into the table's link
					// message and shown as an error instead.
					string msg = String.Format(CultureInfo.InvariantCulture, ((IAmbient)chart).GetStringFromTable("DevStudioLink"), s);
					chart.DisplayError(msg, null);
				}
			}
			chart.License.Reset();
			LicenseChecker.SetUsageCounted(true);	// to show the chart again
			chart.RecalcLayout();
			chart.Invalidate();
		}

		/// <summary>
		/// Takes the frame's user controls into a new container and points the frame at that
		/// container's collection, then relays out without bars.
		/// </summary>
		internal void BuildContainer(DockableFrame df)
		{
			ctlMonitor = new ContainerControl();
			RemoveControl(df.Container, ctlMonitor);
			df.Controls = ctlMonitor.Controls;
			df.RecalcLayout(null, LayoutFlag.FullLayout | LayoutFlag.IgnoreBars);
		}	

		/// <summary>
		/// Moves the controls back to the frame's own container before disposing the holding
		/// container.
		/// </summary>
		internal void ReleaseContainer()
		{
			RemoveControl(ctlMonitor, m_df.Container);
			ctlMonitor.Dispose();
			m_df.Controls = m_df.Controls;
			m_df.RecalcLayout(null, LayoutFlag.FullLayout);
		}

		#region IAdornment Members
		void IAdornment.RecalcLayout(AdornmentItem item, ref Rectangle rcDock, ref Rectangle rcImg, int nIndex)
		{
		}

		void IAdornment.GetInternalOffset(
			IAdornment blank,
			DockArea dk,
			out int internalLeft,
			out int internalTop)
		{
			internalLeft = internalTop = 0;
		}

		AdornmentFlags IAdornment.Flags
		{
			get
			{
				return 0;
			}
		}

		IAdornmentHost IAdornment.Host
		{
			get
			{
				return m_host;
			}
			set
			{
				m_host = value;
			}
		}

		Color IAdornment.Color
		{
			get
			{
				return Color.Empty;
			}
			set
			{
				// nothing here
			}
		}

		void IAdornment.Draw(
			Graphics g,
			Rectangle rcDock,
			Color clrForeground)
		{
			// nothing here
		}

		/// <summary>
		/// A null name yields a null image, which lets Draw drop the logo or banner just by leaving
		/// its name null.
		/// </summary>
		private static Image GetImage (string s)
		{
			if (s == null)
			{
				return null;
			}
			return Chart.GetResourceImage(s + ".png", true);
		}

		AdornmentFlags IAdornment.Draw(
			AdornmentItem	item,
			IGraphicsEx		g,
			ref Rectangle	rcFrame,
			ref AdornmentInfo inf,
			ref PaintInfo	paintInfo)
		{
			Point ptBackOffset = new Point(0, 0);
			//
			// Draw background
			//
			Color clrBack = inf.clrBack;
			bool bIsClone = true;
			Rectangle rcInitial = rcFrame, rcActual = rcFrame;

#region generic
			{
				// Fills the whole frame with the ambient back color before any paint-mode
				// handling.
				SolidBrush brush = new SolidBrush(clrBack);
				g.CurrentObject = this;
				g.FillRectangle(brush, rcFrame);
				g.CurrentObject = null;
				brush.Dispose();
			}
#endregion

			// With Background set, the control rectangle becomes the frame. Without SnapDisable,
			// the chart's back color drives the text contrast. With SnapDisable, an offset is
			// taken and bIsClone is cleared, so only the backgrounds are painted.
			if (((int)paintInfo.paintBar & (int)PaintBar.Background) != 0)
			{
				rcFrame = rcActual = (Rectangle)m_ambient.ScaleInfo.m_rcControl;
			}
			else if (((int)paintInfo.paintBar & (int)PaintBar.SnapDisable) == 0)
			{
				clrBack = m_chart.BackColor;
			}
			else
			{
				if (((int)paintInfo.paintBar & (int)PaintBar.SnapEnable) == 0)
				{
					ptBackOffset.X = m_ambient.ScaleInfo.m_rcControl.left;
					ptBackOffset.Y = m_ambient.ScaleInfo.m_rcControl.top;
				}
				else
				{
					ptBackOffset.X = m_df.Origin.X - rcFrame.Left;
					ptBackOffset.Y = m_df.Origin.Y - rcFrame.Top;
				}
				bIsClone = false;
			}

			Point ptImage = new Point(0, 0);
			Point ptText = new Point(0, 0);
			string strLogoName = "LogoSmall";
			string strResourceName = null;
			int sizeMsg = 8;
			int sizeUse;
			Color clrText;
			// Example: a white back color has brightness 1.0, giving black text; navy is about
			// 0.25, giving white text.
			if (clrBack.GetBrightness() > 0.50f)
			{
				clrText = System.Drawing.Color.Black;
			}
			else
			{
				clrText = System.Drawing.Color.White;
			}

			string strMsg = String.Format(CultureInfo.InvariantCulture, m_ambient.GetStringFromTable("DevStudioMsg"), GetProductName(m_chart));
			string strUse = m_ambient.GetStringFromTable("DevStudioUse");
			int heightMsg = MeasureHeight(g, sizeMsg, strMsg, rcFrame);
			ptText.Y = rcFrame.Top + 10 + ptBackOffset.Y;
			// Width picks the layout. Under 200 it uses the large logo, an 82-pixel row, font 10
			// and no banner; under 600 the small banner and font 12; otherwise the full banner and
			// font 14.
			int sizeText = 54;	// height
			if (rcFrame.Width < 200)
			{
				strLogoName = "Logo";
				sizeText = 82;
				sizeUse = 10;
			}
			else if (rcFrame.Width < 600)
			{
				strResourceName = "DevStudioSmall";
				sizeUse = 12;
			}
			else
			{
				strResourceName = "DevStudio";
				sizeUse = 14;
			}

			int heightUse = MeasureHeight(g, sizeUse, strUse, rcFrame);
			int useTop = ptText.Y + sizeText;
			int maxHeight = useTop + heightUse;
			// If the content is too tall, the first fallback is the small logo with no top margin.
			// If it still does not fit, the logo is dropped too. The banner is dropped in both
			// cases.
			if (rcFrame.Height < maxHeight)
			{
				strLogoName = "LogoSmall";
				sizeText = 54;
				ptText.Y = rcFrame.Top + ptBackOffset.Y;
				useTop = ptText.Y + sizeText;
				maxHeight = useTop + heightUse;
				if (rcFrame.Height < maxHeight)
				{
					strLogoName = null;
					sizeText = 0;
					useTop = ptText.Y;
					maxHeight = useTop + heightUse;
				}
				strResourceName = null;
			}

			ImageAttributes attributes = null;
			// Resources are loaded and their sizes read while holding the shared lock.
			m_mutex.WaitOne();
			Image logo = GetImage(strLogoName);
			Image image = GetImage(strResourceName);
			int logoWidth = (logo != null) ? logo.Width : 0;
			Size szImage = (image != null) ? image.Size : Size.Empty;
			m_mutex.ReleaseMutex();

			if (image == null)
			{
				// Example: with left 0, right 180 and a 60-pixel logo, the logo starts at 60.
				ptText.X = (rcFrame.Left + rcFrame.Right - logoWidth)/2;
			}
			else
			{
				attributes = new ImageAttributes();
				// For non-white text, the matrix scales the banner's RGB channels by the text
				// color. Black zeroes them, so the banner is drawn black with its alpha kept.
				if (clrText != System.Drawing.Color.White)
				{
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix00 = clrText.R / 255f;
					matrix.Matrix11 = clrText.G / 255f;
					matrix.Matrix22 = clrText.B / 255f;
					attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				}
				int totalWidth = logoWidth + szImage.Width;
				// Centers the logo and banner pair. Example: width 500, logo 60 and banner 300
				// give a total of 360; text X is 70 and the banner starts at 130.
				ptText.X = rcFrame.Left + (rcFrame.Width - totalWidth)/2 + ptBackOffset.X;
				ptImage.X = ptText.X + logoWidth;
				ptImage.Y = ptText.Y + (sizeText - szImage.Height)/2;
			}

			// Clips to the frame as it was on entry; in the non-clone case the method ends after
			// the saved background is painted.
			g.Graphics.SetClip(rcInitial);
			m_background.Draw(g.Graphics, rcInitial, Color.Empty);
			if (!bIsClone)
			{
				g.Graphics.ResetClip();
				return (AdornmentFlags)1;
			}

			// The bottom message is dropped when it would not fit below the prompt.
			if (rcFrame.Height < maxHeight + heightMsg)
			{
				heightMsg = 0;
				sizeMsg = 0;
			}

			Size szMonitor = Size.Empty;
			// The snapshot is as wide as the logo and banner, at a 5:3 ratio. Example: 360 wide
			// gives 216 high. With space 130 it shrinks to 120 by 200, and at 80 or less it is
			// dropped. Leftover space is split, shifting content down; space 300 with height 216
			// shifts by 42.
			if (image != null && rcFrame.Width > 200)
			{
				szMonitor.Width = logoWidth + szImage.Width;
				szMonitor.Height = szMonitor.Width*3/5;
				int space = rcFrame.Height - (maxHeight + heightMsg);
				if (space - szMonitor.Height < 0)
				{
					if (space <= 80)
					{
						szMonitor = Size.Empty;
					}
					else
					{
						szMonitor.Height = space - 10;
						szMonitor.Width = szMonitor.Height*5/3;
					}
				}
				if (!szMonitor.IsEmpty)
				{
					space -= szMonitor.Height;
					space /= 2;
					ptText.Y += space;
					ptImage.Y += space;
					useTop += space;
					maxHeight += space;
				}
			}

			m_mutex.WaitOne();
			if (logo != null)
			{
				g.DrawImage(logo, ptText.X, ptText.Y);
			}
			if (image != null)
			{
				if (attributes != null)
				{
					Rectangle rcImage = new Rectangle(ptImage, szImage);
					g.DrawImage(image, rcImage, 0, 0, szImage.Width, szImage.Height, GraphicsUnit.Pixel, attributes);
					attributes.Dispose();
				}
				else
				{
					g.DrawImage(image, ptImage.X, ptImage.Y);
				}
			}
			m_mutex.ReleaseMutex();

			if (!szMonitor.IsEmpty)
			{
				IAdornment border = null;
				Color clrSaved = Color.Empty;
				bool bRestore = false;
				// To show the bare chart, the snapshot is built once with the frame's background,
				// border and controls detached. The back color is saved only if it is non-default.
				if (m_image == null)
				{
					bRestore = true;
					border = m_df.Border;
					if (m_chart.ShouldSerializeBackColor())
					{
						clrSaved = m_chart.BackColor;
					}
					m_df.Background = null;
					m_df.Border = null;
					SetControls(m_df);
					m_chart.License.Reset();
					try
					{
						m_chart.IgnoreBackground = true;
						// Renders at four times the display size and scales down when drawn. If a
						// bitmap raises SecurityException, a metafile at twice the size is used
						// instead.
						m_chart.ExportImageSize = new Size(szMonitor.Width*4, szMonitor.Height*4);
						m_image = m_chart.GetBitmap(null);
					}
					catch (SecurityException)
					{
						m_chart.ExportImageSize = new Size(szMonitor.Width*2, szMonitor.Height*2);
						m_image = m_chart.GetMetafile(null);
					}
					m_chart.IgnoreBackground = false;
					m_chart.License.Restore();
				}

				// Centers the snapshot under the logo and banner row, starting where the use text
				// ends.
				int imgLeft = ptText.X + (logoWidth + szImage.Width - szMonitor.Width)/2;
				Rectangle rcMonitor = new Rectangle(imgLeft, maxHeight, szMonitor.Width, szMonitor.Height);
				g.DrawImage(m_image, (RectangleF)rcMonitor);

				// Puts the background, border, controls, back color and export size back, then
				// relays out without making things visible.
				if (bRestore)
				{
					m_df.Background = this;
					m_df.Border = border;
					ResetControls(m_df);
					if (!clrSaved.IsEmpty)
					{
						m_chart.BackColor = clrSaved;
					}
					m_chart.ExportImageSize = Size.Empty;
					m_df.RecalcLayout(null, LayoutFlag.FullLayout | LayoutFlag.NoVisible);
				}
			}

			// The use text is placed at useTop. The message gets a negative height, which aligns
			// it to the bottom of the frame.
			DrawText(g, rcActual, useTop, sizeUse, strUse, clrText);
			DrawText(g, rcActual, -1, sizeMsg, strMsg, clrText);

			g.Graphics.ResetClip();
			return (AdornmentFlags)1;
		}
	
		void IDisposable.Dispose()
		{
			if (m_image != null)
			{
				m_image.Dispose();
				m_image = null;
			}
			AxisFormatHelper.ResetNestedControls(ctlMonitor);
		}
		#endregion

		#region IHitTestElement Members
		HitType IHitTestElement.HitType
		{
			get
			{
				return HitType.SkinSensitive;
			}
		}
		object IHitTestElement.ContextData
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IUIObject Members
		int IUIObject.GetCommandMenu()
		{
			return -1;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool fnSkip)
		{
		}

		object IUIObject.GetValue(UIValue id)
		{
			if (id == UIValue.NavigateUrl)
			{
				if (m_url == null)
				{
					m_url = new Link();
					m_url.Url = "http://" + GetUpgradeUrl(m_chart);
				}
				return m_url;
			}
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		string IUIObject.GetString(UIString att)
		{
			return null;
		}
		#endregion

		/// <summary>
		/// Finds "find=" in the license information and returns the text up to the next ';' or the
		/// end. Example: "X=1;KEY=abc;Y=2" with KEY gives "abc". Null information, or no match,
		/// returns the fallback.
		/// </summary>
		private static string GetString(Chart chart, string find, string fallback)
		{
			int nLocation, nEnd;
			string strInfo;
			strInfo = chart.License.GetLicenseInformation();
			string strName = String.Format(CultureInfo.InvariantCulture, "{0}=", find);
			int nLength = strName.Length;
			if (strInfo != null)
			{
				nLocation = strInfo.IndexOf(strName);
			}
			else
			{
				nLocation = -1;
			}

			if (nLocation != -1)
			{
				nLocation += nLength;
				nEnd = strInfo.IndexOf(';', nLocation);
				if (nEnd == -1)
				{
					nEnd = strInfo.Length;
				}
				return strInfo.Substring(nLocation, nEnd-nLocation);
			}
			return fallback;
		}

		internal static string GetUpgradeUrl(Chart chart)
		{
			return GetString(chart, "DSU", "www.northwindlabs.example/upgradedevstudio/");
		}

		internal static string GetProductName(Chart chart)
		{
			return GetString(chart, "DSN", "Northwind Labs");
		}

		/// <summary>
		/// Size 0 returns 0 without creating a font. Text is measured wrapped to the rectangle
		/// width, and null text gets one Verdana line height.
		/// </summary>
		private static int MeasureHeight(IGraphicsEx g,
			int size,
			string text,
			Rectangle rcScale)
		{
			Font font;
			int heightDescent;
			SizeF szf;
			if (size == 0)
			{
				return 0;
			}
			font = new Font("Verdana", size);
			if (text != null)
			{
				szf = g.Graphics.MeasureString(text, font, rcScale.Width);
				heightDescent = (int)szf.Height;
			}
			else
			{
				heightDescent = (int)font.GetHeight(g.Graphics);
			}
			font.Dispose();
			return heightDescent;
		}

		/// <summary>
		/// Size 0 draws nothing. A non-negative height sets the top and centers the text, switching
		/// to near alignment when it is wider than the rectangle. A negative height keeps the
		/// rectangle's top and aligns the text to its bottom. rcScale is a copy, so the caller's
		/// rectangle is unchanged.
		/// </summary>
		internal static void DrawText(IGraphicsEx g,
			Rectangle rcScale,
			int height,
			int size,
			string text,
			Color clr)
		{
			if (size == 0)
			{
				return;
			}
			using (Font font = new Font("Verdana", size))
			{			
				using (Brush brush = new SolidBrush(clr))
				{
					using (StringFormat sf = new StringFormat())
					{
						Size szText = g.MeasureString(text, font).ToSize();
						sf.Alignment = StringAlignment.Center;
						if (height >= 0)
						{
							rcScale.Y = height;
							if (szText.Width>rcScale.Width)
							{
								sf.Alignment = StringAlignment.Near;
							}
						}
						else
						{
							sf.LineAlignment = StringAlignment.Far;
						}
						g.DrawString(text, font, brush, (RectangleF)rcScale, sf);
					}
				}
			}
		}
	}
}
