namespace DravoTec.WinForms.Galleries {
	using System;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Forms;
	using System.ComponentModel;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;


	/// <summary>
	/// Used to modify the <see cref="Chart.Gallery"/> of the <see cref="Chart"/> to render
	/// marks which are located relative to the corresponding point along the X and Y axis.
	/// Each mark will be of a different size dependent upon the value of the following series.
	/// </summary>
	public sealed class Bubble : IGalleryType, IRequiresAmbient, IPersistable {
		const int DEFAULT_MAXSIZE = 20;

		IAmbient m_ambient;
		int m_maxSize;
		bool	m_bAlternate;
		
		public Bubble() {
			m_maxSize = DEFAULT_MAXSIZE;
		}
		#region IR


		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		void IPersistable.Serialize(bool writeMode, IPersistBase persist) {
			persist.Serialize("MaximumBubbleSize", ref m_maxSize, Bubble.DEFAULT_MAXSIZE);

		}

		#endregion IR


		#region IG


		void IGalleryType.Reset() {
			m_bAlternate = false;
		}

		int IGalleryType.GetNumSeries(int gallery) {
			return 2;
		}

		GalleryProp IGalleryType.GetProperties(int gallery) {
			return GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
		}



		object IGalleryType.GetAttr(int gallery, GalleryAttribute attribute, object value, PaintMarkBase paintMark) {
			switch (attribute) {
				case GalleryAttribute.DesignObject: return new RandomGalleryData();

				default: return null;
			}
		}



		void IGalleryType.Paint(int series, PaintMarkBase paintMark, out int repeat, out int advance)
		{
			int x;
			int y;
			double pointZ;
			int markDiameter;
			bool skip;

			// With two series per bubble, every second call holds size data; this flag drops those
			// calls, whichever direction the series run.
			if (paintMark.m_firstSeries < paintMark.m_lastSeries) {
				skip = m_bAlternate;
			} else {
				skip = paintMark.m_firstSeries > paintMark.m_lastSeries && !m_bAlternate;
			}

			if (skip) {
				paintMark.m_bPaint = false;

				repeat = 1;
				advance = 0;

				// The flag flips on both paths so painted and skipped calls keep alternating.
				m_bAlternate = !m_bAlternate;
				return;
			}

			m_bAlternate = !m_bAlternate;

			x = paintMark.m_p3DMarker.x;
			y = paintMark.m_p3DMarker.y;

			// Bubble size is scaled against the largest size of the following series, the one
			// holding the sizes; a hidden size counts as zero.
			IData data = paintMark.m_scaleInfo.m_data;
			double maximumZ = 0d;

			// The last series has no following series, so its bubbles get a size value of zero.
			if (paintMark.m_currentSeries + 1 < paintMark.m_scaleInfo.m_seriesCount) {
				pointZ = Math.Max(DataValues.ZeroIfHidden(data.Y[paintMark.m_currentSeries + 1, paintMark.m_currentPoint]), 0d);
				for (int i = 0; i < data.Points; i++)
					maximumZ = Math.Max(maximumZ, DataValues.ZeroIfHidden(data.Y[paintMark.m_currentSeries + 1, i]));
			} else {
				pointZ = 0d;
			}

			int minSize = Math.Min(paintMark.m_rcThisPane.Width, paintMark.m_rcThisPane.Height);

			// Size maps linearly from zero to the largest size, up to m_maxSize percent of half
			// the shorter pane side; for example a 400-pixel pane with a size of 20 gives at most
			// 40 pixels. Sizes that are all zero give no size.
			markDiameter = maximumZ > 0 ? (int)(pointZ/maximumZ*(m_maxSize * minSize/200d)) : 0;

			if (paintMark.m_bPaint && paintMark.m_clippedFlags == 0) {
				int z = paintMark.m_p3DMarker.z + paintMark.m_zDist/2;

				// The clip region is set only for this marker and restored to the full region
				// afterwards.
				if (paintMark.m_regionClip != null) {
					paintMark.m_gx.Clip = paintMark.m_regionClip;
				}

				paintMark.DrawMarker(x, y, z, markDiameter);

				if (paintMark.m_regionClip != null) {
					paintMark.m_gx.Clip = paintMark.m_regionFull;
				}
			}

			repeat = 1;
			advance = 0;
		}

		#endregion IG


		private void UpdateChart() {
			if (m_ambient != null) {
				m_ambient.Repaint((RepaintFlags)0x1000020);
			}
		}

		public override string ToString() {
			return "Bubble";
		}


		#region Serializable


		/// <summary>
		/// Gets/sets the maximum size allowed for a bubble.
		/// </summary>
		[
		EldevexDescriptionAttribute("Bubble.MaximumBubbleSize"),
		DefaultValue(Bubble.DEFAULT_MAXSIZE),
		]
		public int MaximumBubbleSize {
			get { return this.m_maxSize; }
			set {
				this.m_maxSize = value;
				this.UpdateChart();
			}
		}
		#endregion Serializable
	}
}
