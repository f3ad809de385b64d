using System;
using System.Windows.Forms;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Shared scale and layout state for one chart pass. Fields are public so layout and paint code
	/// can read and write them directly.
	/// </summary>
	public abstract class ScaleInfoBase
	{
		public int m_visibleSeriesCount;
		public int m_seriesCount;
		public int m_pointCount;
		public bool m_multiStacked;
		public short m_ySign, m_xSign;
		public RECT m_rcControl;
		public RECT m_rcChart;
		public int m_zDesp;
		public bool m_bHorizontal;
		public int m_nDepth;
		public int m_nSideBySide;
		public PaneScaleInfo[] m_paneInfo;
		public short m_nRemainder;
		public int m_nScrollPos;
		public int m_nNumMark;
		public bool m_bUseXData;
		public int m_firstSeries, m_lastSeries;
		public short m_seriesSign;
		public int m_firstPoint, m_lastPoint;
		public short m_pointSign;
		public short X3DSign, ZSign;
		public bool m_rotatedView;
		public IEngine3D m_engine3D;
		public short m_nLogX;							// points per inch of the logical placement
		public short m_nLogY;							// points per inch of the logical placement
		public GalleryProp m_dwTypeProp;
		public IData m_data;
		public IData m_dataRaw;
		public UsedMargins m_usedMargins;
		public ScaleFlags m_flags;
		public RepaintFlags m_pendingUpdates;
		public int m_minYPix;
		public int m_maxYPix;
		public int m_minXPix;
		public int m_maxXPix;
		public int m_zMax;
		public int m_xyDist;
		public int m_xWall;
		public int m_zWall;
		public int m_wallWidth;
		public AllowChanges m_chartAllowChanges;
		public AttributesFlags m_attributesFlags;
		public ChartStyles m_chartStyleMask;

		/// <summary>
		/// Horizontal screen DPI, read once by the first constructed instance and shared by all
		/// later ones; stays 0 if no graphics context could be obtained.
		/// </summary>
		private static int dpiX = 0;

		public static int ScreenDpi => dpiX;
		public bool IsFlag(AttributesFlags flag)
		{
			return (m_attributesFlags & flag) != 0;
		}
		public bool IsStyle(ChartStyles style)
		{
			return (m_chartStyleMask & style) != 0;
		}
		public bool IsChangeAllowed(AllowChanges chartStyle)
		{
			return (m_chartAllowChanges & chartStyle) != 0;
		}

		/// <summary>
		/// Only while printing with a known logical resolution is the value rescaled, so screen
		/// output passes through unchanged.
		/// </summary>
		public int LogicalToPhysical(int n)
		{
			if ((m_flags & ScaleFlags.Print) != 0 && m_nLogX != 0)
			{
				// With m_nLogX 600 and a 96 DPI screen, 10 becomes 10 * 600 / 96 = 62, truncated
				// toward zero.
				long f = n * m_nLogX;
				return (int)(f / dpiX);
			}
			else
				return n;
		}
		public double LogicalToPhysical(double d)
		{
			if ((m_flags & ScaleFlags.Print) != 0 && m_nLogX != 0)
			{
				return (double)d * m_nLogX / dpiX;
			}
			else
				return d;
		}
		public bool IsPrinting => (m_flags & ScaleFlags.Print) != 0;
		public bool HasFloor => (m_flags & ScaleFlags.Floor) != 0;
		public bool EvenSpacing => (m_flags & ScaleFlags.EvenSpacing) != 0;

		/// <summary>
		/// Call this method to determine the point indices that may be visible in a specific series.
		/// The range is valid only for the given scale properties.
		/// </summary>
		/// <param name="seriesIndex">Index of the series where we want to find the visible ranges</param>
		/// <param name="seriesStart">Expected index of the first point visible for this series (0 based)</param>
		/// <param name="seriesCount">Count of the range where all points for this series are visible</param>
		public abstract void GetSeriesRange(int seriesIndex, out int seriesStart, out int seriesCount);

		public abstract void ScrollDataTo(int position);
		public abstract Rectangle[] GetMarginsArray();
		public abstract bool UseXData { get; }

		/// <summary>
		/// Scales a size given at 96 DPI to the current screen. At 120 DPI, 10 becomes 10 * 120 /
		/// 96 = 12; with DPI 0 or 96 the value is returned as is.
		/// </summary>
		static public int LogicalToScreen(int n)
		{
			switch (dpiX)
			{
				case 0:
				case 96:
					break;
				default:
					return n * dpiX / 96;
			}
			return n;
		}

		protected ScaleInfoBase()
		{
			// A throwaway label supplies a graphics context only to read the screen DPI; both are
			// disposed right away.
			if (dpiX == 0)
			{
				using (var label = new Label())
				using (var gx = label.CreateGraphics())
				{
					dpiX = gx != null ? (int)gx.DpiX : 0;
				}
			}
		}
	}
}
