/*
 * Releases or resets selected chart state, applies rectangle zooms to the axes, and expands and
 * queues repaint flags. customDispose reads the DisposeFlag bit in sc to choose between two
 * behaviours: tearing parts down, or restoring their defaults. The same sc bits are exposed raw
 * through InternalFlag and singly through IgnoreBackground. Adornment setters, Antialiasing,
 * GalleryAttributes and ExtraStyle each finish by passing RepaintFlags to d. insertCalls widens a
 * flag set in a fixed order before merging it into sn.m_pendingUpdates.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Runtime.Serialization;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Adornments;

	public partial class Chart : System.Windows.Forms.Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartElement
	{
		#region Initiation/Disposal Section
		void customDispose(ChartUpdateFlags flags)
		{
			// When DisposeFlag is set, parts are disposed and left null. Otherwise several
			// sections rebuild defaults instead, as Adornments and Commands do.
			bool disposing = (sc & ChartStateFlags.DisposeFlag) != 0;
			// tf.IgnoreLayout is raised here and lowered at the end, so the counter brackets every
			// reset below.
			if (tf != null)
				tf.IgnoreLayout++;
			if ((flags & ChartUpdateFlags.ResetData) != 0)
				rp = ro = new DataValues(this);
			if ((flags & ChartUpdateFlags.SeriesAttributes) != 0)
			{
				if (ss != null)
				{
					((IDisposable)ss).Dispose();
					ss.Clear();
					ss = null;
				}
				// flags is a local enum copy, so adding PointAttributes here affects only this
				// call. Resetting series attributes therefore always clears point attributes too.
				flags |= ChartUpdateFlags.PointAttributes;
				if (sr != null)
					sr.MultiMask = MultiFlag.None;
			}
			if ((flags & ChartUpdateFlags.PointAttributes) != 0 && st != null)
			{
				((IDisposable)st).Dispose();
				st.Clear();
				st = null;
			}
			if ((flags & ChartUpdateFlags.ConditionalAttributes) != 0 && sx != null)
			{
				((IDisposable)sx).Dispose();
				sx.Clear();
				sx = null;
			}
			if ((flags & ChartUpdateFlags.Panes) != 0)
			{
				sv.Clear();
				sq.Clear();
			}
			if ((flags & (ChartUpdateFlags.AxisSections | ChartUpdateFlags.AxisGridLines)) != 0)
			{
				foreach (Axis axis in e(true))
				{
					if ((flags & ChartUpdateFlags.AxisSections) != 0)
						axis.DisposeSections();
					if ((flags & ChartUpdateFlags.AxisGridLines) != 0)
						axis.DisposeCustomGridLines();
				}
			}
			if ((flags & ChartUpdateFlags.Titles) != 0 && su != null)
			{
				((IDisposable)su).Dispose();
				su.Clear();
				su = null;
			}
			// If SeriesAttributes ran first, ss is already null and only the axis labels are
			// reset.
			if ((flags & ChartUpdateFlags.SeriesText) != 0)
			{
				if (ss != null)
					ss.ClearText();
				foreach (Axis axis in e(true))
					axis.ResetLabels();
			}
			if ((flags & ChartUpdateFlags.Bars) != 0)
			{
				// th and ti are nulled here, before the Commands section. When Bars and Commands
				// are both requested, the new tg is therefore not assigned to any toolbar.
				th = null;
				ti = null;
				te = null;
				td = null;
				if (sz != null && disposing)
					sz.Dispose();
				tj = null;
				a(disposing);
			}
			if ((flags & ChartUpdateFlags.Adornments) != 0)
			{
				if (disposing)
				{
					AxisFormatHelper.a((object)Background);
					Background = null;
					AxisFormatHelper.a((object)Border);
					Border = null;
					AxisFormatHelper.a((object)sp);
					sp = null;
				}
				else
				{
					setDefaultBorder();
					setDefaultBackground();
				}
			}
			if ((flags & ChartUpdateFlags.Commands) != 0)
			{
				if (tg != null)
				{
					tg.Dispose();
					tg = null;
				}
				if (!disposing)
				{
					b(false, false, false);
					if (th != null)
						((IToolBar)th).Commands = tg;
					if (ti != null)
						((IToolBar)ti).Commands = tg;
				}
			}
			if (ta != null && (flags & ChartUpdateFlags.Extensions) != 0)
			{
				if (disposing)
				{
					// The extensions are copied into an array before ResetAll(false), so disposal
					// walks that snapshot. Only entries implementing IDisposable are disposed.
					object[] extensions = new object[ta.Count];
					ta.CopyTo(extensions, 0);
					ta.ResetAll(false);
					foreach (object extension in extensions)
					{
						IDisposable disposable = extension as IDisposable;
						if (disposable != null)
							disposable.Dispose();
					}
				}
				else
					ta.ResetAll(true);
				// ta is set to null on both the disposing and the resetting path.
				ta = null;
			}
			if ((flags & ChartUpdateFlags.DataSource) != 0)
			{
				if (disposing)
					AxisFormatHelper.a((object)rq);
				rq = null;
			}
			if (tf != null)
				tf.IgnoreLayout--;
		}
		#endregion
		#region Internal Methods
		internal void ApplyUserZoom(int x1, int y1, int x2, int y2)
		{
			UserZoomingEventArgs zoom = new UserZoomingEventArgs(x1, y1, x2, y2);
			// If a UserZooming handler sets Handled, no axis changes and OnUserZoom is not raised.
			OnUserZooming(zoom);
			if (zoom.Handled)
				return;
			if (sn.m_bHorizontal)
			{
				AxisFormatHelper.a(ref x1, ref y1);
				AxisFormatHelper.a(ref x2, ref y2);
			}
			// The orientation flips the test: without m_bHorizontal it fires when x1 > x2, and
			// with it when x1 < x2. The y test works the same way.
			if (sn.m_bHorizontal ? x1 < x2 : x1 > x2)
				AxisFormatHelper.a(ref x1, ref x2);
			if (sn.m_bHorizontal ? y1 < y2 : y1 > y2)
				AxisFormatHelper.a(ref y1, ref y2);
			// All axes are zoomed inside a single BeginUpdate/EndUpdate pair, and null entries
			// from e(true) are skipped.
			BeginUpdate();
			foreach (Axis a in e(true))
			{
				if (a == null)
					continue;
				double v1,v2;
				if (a.YAxis)
				{
					// Y axes read y2 before y1, the reverse of the order used for the x
					// coordinates.
					v1 = a.PixelToValue(y2);
					v2 = a.PixelToValue(y1);
				}
				else
				{
					v1 = a.PixelToValue(x1);
					v2 = a.PixelToValue(x2);
					if (!sn.m_bUseXData && !a.LabelsFormat.IsDateTime)
					{
						// For category-style X axes, the range is narrowed to whole values. For
						// example, 2.3 and 7.8 become 3 and 7.
						v1 = GeometryHelper.CeilingWithTolerance(v1);
						v2 = GeometryHelper.FloorWithTolerance(v2);
					}
				}
				a.Zoom(v1, v2);
			}
			EndUpdate();
			OnUserZoom(EventArgs.Empty);
		}
		internal ChartStateFlags InternalFlag
		{
			// Gives raw access to sc, whose bits include the DisposeFlag read by customDispose and
			// IgnoreBackgroundFlag.
			get { return sc; }
			set { sc = value; }
		}
		internal bool IgnoreBackground
		{
			get { return (sc & ChartStateFlags.IgnoreBackgroundFlag) != 0; }
			set
			{
				// Only IgnoreBackgroundFlag is set or cleared; the other bits of sc are kept.
				if (value)
					sc |= ChartStateFlags.IgnoreBackgroundFlag;
				else
					sc &= ~ChartStateFlags.IgnoreBackgroundFlag;
			}
		}
		#endregion
		#region Adornments
		internal void SetBackgroundAdornment(IAdornment ac)
		{
			tf.Background = ac;
			// A null adornment is accepted and stored in tf.Background; only a non-null one gets
			// this chart as its Host.
			if (ac != null)
				ac.Host = this;
			d(RepaintFlags.Rendering | RepaintFlags.Background | RepaintFlags.CleanLayout);
		}
		internal void SetBorderAdornment(IAdornment ac)
		{
			tf.Border = ac;
			if (ac != null)
				ac.Host = this;
			// Unlike the background setter, this one calls f() instead of d.
			f();
		}
		void setDefaultBackground()
		{
			SetBackgroundAdornment((IAdornment)new GradientBackground((GradientType)1));
		}
		void setDefaultBorder()
		{
			SetBorderAdornment((IAdornment)new ImageBorder((ImageBorderType)18));
		}
		#endregion
		#region Manipulation
		void insertCalls(ref RepaintFlags rf)
		{
			// Each step sees the flags added by the steps before it. For example, Scale alone adds
			// PropEvent, then Values, Labels, Series, Points and Rendering, and finally Vectorial.
			if ((rf & RepaintFlags.CompletedPaint) != 0)
				OnAttributesChanged(EventArgs.Empty);
			if ((rf & (RepaintFlags.Scale | RepaintFlags.Attributes)) != 0)
				rf |= RepaintFlags.PropEvent;
			if ((rf & RepaintFlags.PropEvent) != 0)
				rf |= RepaintFlags.Values | RepaintFlags.Labels | RepaintFlags.Series | RepaintFlags.Points | RepaintFlags.Rendering;
			if ((rf & (RepaintFlags.Values | RepaintFlags.Labels | RepaintFlags.Series | RepaintFlags.Points | RepaintFlags.Legend | RepaintFlags.Color)) != 0)
				rf |= RepaintFlags.Vectorial;
			// rf is passed by ref, so the caller also sees the widened set that is merged here.
			sn.m_pendingUpdates |= rf;
		}
		void loadPaletteNames()
		{
			if (tk == null)
			{
				// The lock on typeof(Chart) serializes the filling of tq. tq is filled only while
				// null, and tk then refers to that same array.
				lock (typeof(Chart))
				{
					if (tq == null)
					{
						tq = new string[10];
						// Each call passes a palette name, the shared ten-slot tq array, and its
						// own index array to tp.GetSubPalettes.
						tp.GetSubPalettes("Default", tq, new int[] { 0 });
						tp.GetSubPalettes("Schemes", tq, new int[] { -1, 1, 6, 8 });
						tp.GetSubPalettes("Schemes2", tq, new int[] { -1, 2, 5 });
						tp.GetSubPalettes("DravoTec6", tq, new int[] { -1, -1, 4, 3 });
						tp.GetSubPalettes("Schemes3", tq, new int[] { 7 });
						tp.GetSubPalettes("HighContrast", tq, new int[] { 9 });
					}
					tk = tq;
				}
			}
		}
		#endregion
		#region Private/Internal Methods
		internal bool HasMultiMask()
		{
			// Returns true only when ss exists and sr.MultiMask is not None. customDispose sets
			// MultiMask to None when it resets series attributes.
			return ss != null && !(sr.MultiMask == MultiFlag.None);
		}
		void randomIfNeeded()
		{
			// Nothing happens while designer output is being loaded or while serializing.
			// Otherwise ro is asked for random data first, and then ss is synced with rp.
			if (IsInitializingFromDesignerOutput)
				return;
			if (IsSerializing)
				return;
			((IDataEx)ro).RandomIfNeeded(RandomFlags.None);
			ss.SyncWithData((IData)rp);
		}
		#endregion
		#region Public Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Antialiasing
		{
			// Returns true when any bit other than Text is set, so text-only smoothing reads as
			// false.
			get { return (ru & ~SmoothFlags.Text) != 0; }
			// true enables Antialias, HighQuality and Text. false keeps Text only if
			// b(ChartStyles.NoTextSmoothing) returns false, and otherwise leaves None.
			set { ru = value ? (SmoothFlags.Antialias | SmoothFlags.HighQuality | SmoothFlags.Text) : (b((ChartStyles.NoTextSmoothing)) ? SmoothFlags.None : SmoothFlags.Text); d(RepaintFlags.Rendering | RepaintFlags.OnPreData | RepaintFlags.CleanLayout); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), RefreshProperties(RefreshProperties.All)]
		public Gallery Gallery
		{
			get { return sr.Gallery; }
			set { sr.Gallery = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), Editor("DravoTec.Designer.ExternalEditor,DravoTec.Designer, Version=7.0.2893.24841", typeof(System.Drawing.Design.UITypeEditor)), EldevexDescription("Chart.GalleryAttributes"), Category("Attributes")]
		public object GalleryAttributes
		{
			get { return sr.GalleryType; }
			set
			{
				IGalleryType gt = value as IGalleryType;
				int g;
				int refGallery;
				// A plain Gallery value is routed to the Gallery property. Values that are not
				// IGalleryType are ignored.
				if (value is DravoTec.WinForms.Gallery)
				{
					Gallery = (DravoTec.WinForms.Gallery)value;
					return;
				}
				if (gt == null)
					return;
				g = Extensions.RegisterExtension((object)gt);
				// A nonzero key from RegisterExtension is used with refGallery 0. A zero key falls
				// back to ta.FindGalleryKey, which supplies both the key and refGallery.
				if (g != 0)
					refGallery = 0;
				else
					g = ta.FindGalleryKey(gt, out refGallery);
				// WarnOfGalleryChange is turned off only for the ApplyGalleryType call. Afterwards
				// it is set to true rather than to its earlier value.
				sr.WarnOfGalleryChange = false;
				sr.ApplyGalleryType((DravoTec.WinForms.Gallery)g, refGallery, gt, value as IGalleryTypeEx, false);
				sr.WarnOfGalleryChange = true;
				a(RepaintFlags.OnPreData | RepaintFlags.OnSerData | RepaintFlags.OnPointData | RepaintFlags.OnAxisData);
				d(RepaintFlags.Values | RepaintFlags.Labels | RepaintFlags.Series | RepaintFlags.Points | RepaintFlags.Vectorial | RepaintFlags.Rendering | RepaintFlags.OnPreData | RepaintFlags.OnSerData | RepaintFlags.OnPointData | RepaintFlags.OnAxisData | RepaintFlags.CleanLayout);
				// In design mode, RandomData is refreshed so the new gallery shows sample values.
				if (IsDesignMode)
					RandomData.Update();
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartStyles ExtraStyle
		{
			get { return rs; }
			set
			{
				RepaintFlags repaintFlags = RepaintFlags.Vectorial | RepaintFlags.Rendering;
				// The old styles are saved so that, after a(value), changes to the
				// EnableAnimations or Glass bits can be detected; e() runs only when one of them
				// differs.
				ChartStyles origExtraStyles = rs;
				a(value);
				if ((rs & ChartStyles.EnableAnimations) != (origExtraStyles & ChartStyles.EnableAnimations) || (rs & ChartStyles.Glass) != (origExtraStyles & ChartStyles.Glass))
					e();
				if (repaintFlags != 0)
					d(repaintFlags);
			}
		}
		#endregion
	}
}
