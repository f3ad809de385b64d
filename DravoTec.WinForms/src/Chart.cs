/*
 * Releases or resets selected chart state, applies rectangle zooms to the axes, and expands and
 * queues repaint flags. customDispose reads the DisposeFlag bit in stateFlags to choose between two
 * behaviours: tearing parts down, or restoring their defaults. The same stateFlags bits are exposed raw
 * through InternalFlag and singly through IgnoreBackground. Adornment setters, Antialiasing,
 * GalleryAttributes and ExtraStyle each finish by passing RepaintFlags to d. insertCalls widens a
 * flag set in a fixed order before merging it into scaleInfo.m_pendingUpdates.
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
			bool disposing = (stateFlags & ChartStateFlags.DisposeFlag) != 0;
			// frame.IgnoreLayout is raised here and lowered at the end, so the counter brackets every
			// reset below.
			if (frame != null)
				frame.IgnoreLayout++;
			if ((flags & ChartUpdateFlags.ResetData) != 0)
				data = rawData = new DataValues(this);
			if ((flags & ChartUpdateFlags.SeriesAttributes) != 0)
			{
				if (seriesAttributes != null)
				{
					seriesAttributes.Dispose();
					seriesAttributes.Clear();
					seriesAttributes = null;
				}
				// flags is a local enum copy, so adding PointAttributes here affects only this
				// call. Resetting series attributes therefore always clears point attributes too.
				flags |= ChartUpdateFlags.PointAttributes;
				if (allSeries != null)
					allSeries.MultiMask = MultiFlag.None;
			}
			if ((flags & ChartUpdateFlags.PointAttributes) != 0 && points != null)
			{
				((IDisposable)points).Dispose();
				points.Clear();
				points = null;
			}
			if ((flags & ChartUpdateFlags.ConditionalAttributes) != 0 && conditionalAttributes != null)
			{
				((IDisposable)conditionalAttributes).Dispose();
				conditionalAttributes.Clear();
				conditionalAttributes = null;
			}
			if ((flags & ChartUpdateFlags.Panes) != 0)
			{
				panes.Clear();
				axesX.Clear();
			}
			if ((flags & (ChartUpdateFlags.AxisSections | ChartUpdateFlags.AxisGridLines)) != 0)
			{
				foreach (Axis axis in GetAllAxes(true))
				{
					if ((flags & ChartUpdateFlags.AxisSections) != 0)
						axis.DisposeSections();
					if ((flags & ChartUpdateFlags.AxisGridLines) != 0)
						axis.DisposeCustomGridLines();
				}
			}
			if ((flags & ChartUpdateFlags.Titles) != 0 && titles != null)
			{
				titles.Dispose();
				titles.Clear();
				titles = null;
			}
			// If SeriesAttributes ran first, seriesAttributes is already null and only the axis labels are
			// reset.
			if ((flags & ChartUpdateFlags.SeriesText) != 0)
			{
				if (seriesAttributes != null)
					seriesAttributes.ClearText();
				foreach (Axis axis in GetAllAxes(true))
					axis.ResetLabels();
			}
			if ((flags & ChartUpdateFlags.Bars) != 0)
			{
				// toolBar and menuBar are nulled here, before the Commands section. When Bars and Commands
				// are both requested, the new command collection is therefore not assigned to any toolbar.
				toolBar = null;
				menuBar = null;
				legendBox = null;
				dataGrid = null;
				if (toolTipController != null && disposing)
					toolTipController.Dispose();
				lastHitObject = null;
				DeleteAdornments(disposing);
			}
			if ((flags & ChartUpdateFlags.Adornments) != 0)
			{
				if (disposing)
				{
					AxisFormatHelper.DisposeObject(Background);
					Background = null;
					AxisFormatHelper.DisposeObject(Border);
					Border = null;
					AxisFormatHelper.DisposeObject(plotAreaBackground);
					plotAreaBackground = null;
				}
				else
				{
					setDefaultBorder();
					setDefaultBackground();
				}
			}
			if ((flags & ChartUpdateFlags.Commands) != 0)
			{
				if (commands != null)
				{
					commands.Dispose();
					commands = null;
				}
				if (!disposing)
				{
					CreateCommands(false, false, false);
					if (toolBar != null)
						((IToolBar)toolBar).Commands = commands;
					if (menuBar != null)
						((IToolBar)menuBar).Commands = commands;
				}
			}
			if (extensions != null && (flags & ChartUpdateFlags.Extensions) != 0)
			{
				if (disposing)
				{
					// The extensions are copied into an array before ResetAll(false), so disposal
					// walks that snapshot. Only entries implementing IDisposable are disposed.
					object[] extensions = new object[this.extensions.Count];
					this.extensions.CopyTo(extensions, 0);
					this.extensions.ResetAll(false);
					foreach (object extension in extensions)
					{
						IDisposable disposable = extension as IDisposable;
						if (disposable != null)
							disposable.Dispose();
					}
				}
				else
					extensions.ResetAll(true);
				// extensions is set to null on both the disposing and the resetting path.
				extensions = null;
			}
			if ((flags & ChartUpdateFlags.DataSource) != 0)
			{
				if (disposing)
					AxisFormatHelper.DisposeObject(dataSourceSettings);
				dataSourceSettings = null;
			}
			if (frame != null)
				frame.IgnoreLayout--;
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
			if (scaleInfo.m_bHorizontal)
			{
				AxisFormatHelper.Swap(ref x1, ref y1);
				AxisFormatHelper.Swap(ref x2, ref y2);
			}
			// The orientation flips the test: without m_bHorizontal it fires when x1 > x2, and
			// with it when x1 < x2. The y test works the same way.
			if (scaleInfo.m_bHorizontal ? x1 < x2 : x1 > x2)
				AxisFormatHelper.Swap(ref x1, ref x2);
			if (scaleInfo.m_bHorizontal ? y1 < y2 : y1 > y2)
				AxisFormatHelper.Swap(ref y1, ref y2);
			// All axes are zoomed inside a single BeginUpdate/EndUpdate pair, and null entries
			// from GetAllAxes(true) are skipped.
			BeginUpdate();
			foreach (Axis a in GetAllAxes(true))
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
					if (!scaleInfo.m_bUseXData && !a.LabelsFormat.IsDateTime)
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
			// Gives raw access to stateFlags, whose bits include the DisposeFlag read by customDispose and
			// IgnoreBackgroundFlag.
			get { return stateFlags; }
			set { stateFlags = value; }
		}
		internal bool IgnoreBackground
		{
			get { return (stateFlags & ChartStateFlags.IgnoreBackgroundFlag) != 0; }
			set
			{
				// Only IgnoreBackgroundFlag is set or cleared; the other bits of stateFlags are kept.
				if (value)
					stateFlags |= ChartStateFlags.IgnoreBackgroundFlag;
				else
					stateFlags &= ~ChartStateFlags.IgnoreBackgroundFlag;
			}
		}
		#endregion
		#region Adornments
		internal void SetBackgroundAdornment(IAdornment ac)
		{
			frame.Background = ac;
			// A null adornment is accepted and stored in frame.Background; only a non-null one gets
			// this chart as its Host.
			if (ac != null)
				ac.Host = this;
			RePaint(RepaintFlags.Rendering | RepaintFlags.Background | RepaintFlags.CleanLayout);
		}
		internal void SetBorderAdornment(IAdornment ac)
		{
			frame.Border = ac;
			if (ac != null)
				ac.Host = this;
			// Unlike the background setter, this one calls RecalcFrameLayout() instead of d.
			RecalcFrameLayout();
		}
		void setDefaultBackground()
		{
			SetBackgroundAdornment(new GradientBackground((GradientType)1));
		}
		void setDefaultBorder()
		{
			SetBorderAdornment(new ImageBorder((ImageBorderType)18));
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
			scaleInfo.m_pendingUpdates |= rf;
		}
		void loadPaletteNames()
		{
			if (paletteNames == null)
			{
				// The lock on typeof(Chart) serializes the filling of allPaletteNames. allPaletteNames is filled only while
				// null, and paletteNames then refers to that same array.
				lock (typeof(Chart))
				{
					if (allPaletteNames == null)
					{
						allPaletteNames = new string[10];
						// Each call passes a palette name, the shared ten-slot allPaletteNames array, and its
						// own index array to namesPalette.GetSubPalettes.
						namesPalette.GetSubPalettes("Default", allPaletteNames, new int[] { 0 });
						namesPalette.GetSubPalettes("Schemes", allPaletteNames, new int[] { -1, 1, 6, 8 });
						namesPalette.GetSubPalettes("Schemes2", allPaletteNames, new int[] { -1, 2, 5 });
						namesPalette.GetSubPalettes("DravoTec6", allPaletteNames, new int[] { -1, -1, 4, 3 });
						namesPalette.GetSubPalettes("Schemes3", allPaletteNames, new int[] { 7 });
						namesPalette.GetSubPalettes("HighContrast", allPaletteNames, new int[] { 9 });
					}
					paletteNames = allPaletteNames;
				}
			}
		}
		#endregion
		#region Private/Internal Methods
		internal bool HasMultiMask()
		{
			// Returns true only when seriesAttributes exists and allSeries.MultiMask is not None. customDispose sets
			// MultiMask to None when it resets series attributes.
			return seriesAttributes != null && !(allSeries.MultiMask == MultiFlag.None);
		}
		void randomIfNeeded()
		{
			// Nothing happens while designer output is being loaded or while serializing.
			// Otherwise rawData is asked for random data first, and then seriesAttributes is synced with data.
			if (IsInitializingFromDesignerOutput)
				return;
			if (IsSerializing)
				return;
			((IDataEx)rawData).RandomIfNeeded(RandomFlags.None);
			seriesAttributes.SyncWithData(data);
		}
		#endregion
		#region Public Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Antialiasing
		{
			// Returns true when any bit other than Text is set, so text-only smoothing reads as
			// false.
			get { return (smoothFlags & ~SmoothFlags.Text) != 0; }
			// true enables Antialias, HighQuality and Text. false keeps Text only if
			// HasStyle(ChartStyles.NoTextSmoothing) returns false, and otherwise leaves None.
			set { smoothFlags = value ? (SmoothFlags.Antialias | SmoothFlags.HighQuality | SmoothFlags.Text) : (HasStyle((ChartStyles.NoTextSmoothing)) ? SmoothFlags.None : SmoothFlags.Text); RePaint(RepaintFlags.Rendering | RepaintFlags.OnPreData | RepaintFlags.CleanLayout); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), RefreshProperties(RefreshProperties.All)]
		public Gallery Gallery
		{
			get { return allSeries.Gallery; }
			set { allSeries.Gallery = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), Editor("DravoTec.Designer.ExternalEditor,DravoTec.Designer, Version=7.0.2893.24841", typeof(System.Drawing.Design.UITypeEditor)), EldevexDescription("Chart.GalleryAttributes"), Category("Attributes")]
		public object GalleryAttributes
		{
			get { return allSeries.GalleryType; }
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
				g = Extensions.RegisterExtension(gt);
				// A nonzero key from RegisterExtension is used with refGallery 0. A zero key falls
				// back to extensions.FindGalleryKey, which supplies both the key and refGallery.
				if (g != 0)
					refGallery = 0;
				else
					g = extensions.FindGalleryKey(gt, out refGallery);
				// WarnOfGalleryChange is turned off only for the ApplyGalleryType call. Afterwards
				// it is set to true rather than to its earlier value.
				allSeries.WarnOfGalleryChange = false;
				allSeries.ApplyGalleryType((DravoTec.WinForms.Gallery)g, refGallery, gt, value as IGalleryTypeEx, false);
				allSeries.WarnOfGalleryChange = true;
				AddPendingUpdates(RepaintFlags.OnPreData | RepaintFlags.OnSerData | RepaintFlags.OnPointData | RepaintFlags.OnAxisData);
				RePaint(RepaintFlags.Values | RepaintFlags.Labels | RepaintFlags.Series | RepaintFlags.Points | RepaintFlags.Vectorial | RepaintFlags.Rendering | RepaintFlags.OnPreData | RepaintFlags.OnSerData | RepaintFlags.OnPointData | RepaintFlags.OnAxisData | RepaintFlags.CleanLayout);
				// In design mode, RandomData is refreshed so the new gallery shows sample values.
				if (IsDesignMode)
					RandomData.Update();
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartStyles ExtraStyle
		{
			get { return chartStyles; }
			set
			{
				RepaintFlags repaintFlags = RepaintFlags.Vectorial | RepaintFlags.Rendering;
				// The old styles are saved so that, after SetStyles(value), changes to the
				// EnableAnimations or Glass bits can be detected; RecalcLayout() runs only when one of them
				// differs.
				ChartStyles origExtraStyles = chartStyles;
				SetStyles(value);
				if ((chartStyles & ChartStyles.EnableAnimations) != (origExtraStyles & ChartStyles.EnableAnimations) || (chartStyles & ChartStyles.Glass) != (origExtraStyles & ChartStyles.Glass))
					RecalcLayout();
				if (repaintFlags != 0)
					RePaint(repaintFlags);
			}
		}
		#endregion
	}
}
