/*
 * Holds one chart series whose settings are stored as attribute codes in the PointAttributes base.
 * Getters read with fallback enabled, and most setters store the value and then request a repaint
 * with the flags for the views it affects. Choosing a gallery resolves and caches a gallery type
 * object, its extended interface and an index; while none is cached, FallBackAttributes supplies
 * all three together. Attaching an ambient chart turns stored gallery and axis placeholders into
 * live objects, so it must follow deserialization. The parent collection receives text-change
 * notifications and handles reordering.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Represents a series of points defined in the Chart.
	/// </summary>
	[TypeConverter(typeof(DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
	public partial class SeriesAttributes : PointAttributes,
		DravoTec.WinForms.Internal.IRequiresIndex,
		DravoTec.WinForms.Internal.IRequiresAmbient,
		IAttributesOwner,
		IDisposable,
		ILegendBoxItem,
		DravoTec.WinForms.Internal.IPersistable
	{
		/// <summary>
		/// Set through SetParentNotify. It receives text-change notifications, and BringToFront and
		/// SendToBack work only when it is a SeriesAttributesCollection.
		/// </summary>
		private ISeriesTextStore parent = null;

		/// <summary>
		/// A null value means this series has no resolved gallery of its own. GalleryType,
		/// GalleryTypeEx and GalleryIndex all test this field, so the three fields are used or
		/// ignored as one group.
		/// </summary>
		private DravoTec.WinForms.Internal.IGalleryType _galleryType = null;
		private DravoTec.WinForms.Internal.IGalleryTypeEx _galleryTypeEx;
		private int galleryIndex = -1;
		/// <summary>
		/// The position used for the default series name, kept apart from Series so that reordering
		/// does not rename a series; -1 means it has not been assigned yet.
		/// </summary>
		private int _originalPosition = -1;

		/// <summary>
		/// Creates an empty series.
		/// </summary>
		public SeriesAttributes()
		{
			this.galleryIndex = -1;
			this._originalPosition = -1;
		}

		/// <summary>
		/// The original position is taken from the same index as Series, before any later moves.
		/// </summary>
		internal protected SeriesAttributes(DravoTec.WinForms.Internal.IAmbient ambient, int index)
			: base(ambient)
		{
			this.galleryIndex = -1;
			Series = index;
			// Save original position before other series can be moved
			this._originalPosition = index;
		}

		#region Interfaces

		#region IRequiresAmbient Members

		/// <summary>
		/// Deserialized attributes can hold raw values, so they are re-resolved here. The gallery
		/// goes back through SetGallery with null type objects so the palette resolves them, and
		/// the gallery's own numeric value is passed as the index. A Point in AxisY selects
		/// Panes[X].Axes[Y]; for example, (1,2) gives the third axis of the second pane. For AxisX
		/// only Y is used, as an index into AxesX. The ambient must be a Chart whenever such points
		/// exist.
		/// </summary>
		void DravoTec.WinForms.Internal.IRequiresAmbient.SetAmbient(DravoTec.WinForms.Internal.IAmbient ambient)
		{
			SetAmbient(ambient);

			object obj;
			obj = GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Gallery, false);
			if (null != obj)
				this.SetGallery((Gallery)obj, (int)obj, null, null);
			Chart chart = ambient as Chart;
			obj = GetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, false);
			if (obj is Point)
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, chart.Panes[((Point)obj).X].Axes[((Point)obj).Y]);
			obj = GetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisX, false);
			if (obj is Point)
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisX, chart.AxesX[((Point)obj).Y]);
		}
		#endregion

		#region IRequriesIndex Members

		/// <summary>
		/// Fills in only values that are still unset. A series built with the default constructor
		/// and added at index 3 gets 3 for both; a later SetIndex(0) changes neither.
		/// </summary>
		void DravoTec.WinForms.Internal.IRequiresIndex.SetIndex(int index)
		{
			if (OriginalPosition == -1)
				_originalPosition = index;
			if ( -1 == Series)
				Series = index;
		}
		#endregion

		#region IAttributesOwner Members

		void IAttributesOwner.SetParentNotify(ISeriesTextStore collection)
		{
			parent = collection;
		}

		#endregion

		#endregion

		/// <summary>
		/// The gallery type is released inside try, so base.Dispose still runs if that release
		/// throws.
		/// </summary>
		protected override void Dispose()
		{
			try
			{
				AxisFormatHelper.DisposeObject(this._galleryType);
				this._galleryType = null;
				this._galleryTypeEx = null;
			}
			finally
			{
				base.Dispose();
			}
		}

		void IDisposable.Dispose()
		{
			Dispose();
		}

		internal DravoTec.WinForms.Internal.IGalleryType GalleryType
		{
			get
			{
				if (null != this._galleryType)
					return this._galleryType;
				return FallBackAttributes.galleryType;
			}
		}
		/// <summary>
		/// Tests _galleryType rather than _galleryTypeEx, so the extended interface always comes
		/// from the same source as GalleryType: this series' own pair or the fallback pair.
		/// </summary>
		internal DravoTec.WinForms.Internal.IGalleryTypeEx GalleryTypeEx
		{
			get
			{
				if (null != this._galleryType)
					return _galleryTypeEx;
				return FallBackAttributes.galleryTypeEx;
			}
		}

		/// <summary>
		/// GalleryIndex follows the same fallback as GalleryType, so the index always matches the
		/// type it is queried on.
		/// </summary>
		internal DravoTec.WinForms.Internal.GalleryProp TypeProp
		{
			get
			{
				return GalleryType.GetProperties(GalleryIndex);
			}
		}

		internal int RequiredSeries
		{
			get
			{
				return GalleryType.GetNumSeries(GalleryIndex);
			}
		}
		/// <summary>
		/// A gallery can supply a NumSeriesPaint value that overrides the required count; any
		/// result that is not an int falls back to RequiredSeries.
		/// </summary>
		internal int GetPaintSeriesCount()
		{
			// depending on the gallery required series is overridden
			object res = GalleryType.GetAttr(this.GalleryIndex, DravoTec.WinForms.Internal.GalleryAttribute.NumSeriesPaint, null, null);
			if (res is int)
				return (int)res;

			return this.RequiredSeries;
		}
		internal int GalleryIndex
		{
			get
			{
				if (null != this._galleryType)
					return this.galleryIndex;
				return FallBackAttributes.galleryIndex;
			}
		}

		/// <summary>
		/// When no gallery type is supplied, the palette's GlobalAttributes resolves it from the
		/// gallery. The cached fields change only when SetAttribute reports that the attribute was
		/// stored; otherwise the previous cache stays in place.
		/// </summary>
		internal void SetGallery(DravoTec.WinForms.Gallery gallery, int galleryIndex, DravoTec.WinForms.Internal.IGalleryType galleryType, DravoTec.WinForms.Internal.IGalleryTypeEx galleryTypeEx)
		{
			if (null == galleryType)
			{
				GlobalAttributes paletteAttributes = (GlobalAttributes)FallBackAttributes.source;
				paletteAttributes.ResolveGalleryType(gallery, out galleryType, out galleryTypeEx);
			}
			if (SetAttribute(DravoTec.WinForms.Internal.AttributeCode.Gallery, gallery))
			{
				_galleryTypeEx = galleryTypeEx;
				this._galleryType = galleryType;
				this.galleryIndex = galleryIndex;
			}
		}

		/// <summary>
		/// True only in design mode and when the ambient container asks for gallery validation; the
		/// ambient must implement IContainerX.
		/// </summary>
		internal bool ValidateGallery
		{
			get
			{
				return Ambient.DesignMode && ((DravoTec.WinForms.Internal.IContainerX)Ambient).ValidateSeriesGallery;
			}
		}

		/// <summary>
		/// A Text change is reported to the parent with this series' index before the base stores
		/// it, so the parent is notified even if the base then returns false. The value must be a
		/// string.
		/// </summary>
		protected internal override bool SetAttribute(DravoTec.WinForms.Internal.AttributeCode attributeCode, object attributeValue)
		{
			if (attributeCode == DravoTec.WinForms.Internal.AttributeCode.Text && this.parent != null)
			{
				this.parent.OnTextChanged(this.Series, (string)attributeValue);
			}
			return base.SetAttribute(attributeCode, attributeValue);
		}

		/// <summary>
		/// Removing Text reports an empty string to the parent. Removing Gallery clears the cache,
		/// so the gallery getters return the fallback values again.
		/// </summary>
		protected internal override bool RemoveAttribute(DravoTec.WinForms.Internal.AttributeCode attributeCode)
		{
			if (attributeCode == DravoTec.WinForms.Internal.AttributeCode.Text)
			{
				if (this.parent != null)
				{
					this.parent.OnTextChanged(this.Series, string.Empty);
				}
			}
			else if (attributeCode == DravoTec.WinForms.Internal.AttributeCode.Gallery)
			{
				this._galleryTypeEx = null;
				this._galleryType = null;
				this.galleryIndex = -1;
			}
			return base.RemoveAttribute(attributeCode);
		}
		#region Apply Members

		/// <summary>
		/// Applies one or more 'Attributes'
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Apply(DravoTec.WinForms.Internal.AttributesBase attributes)
		{
			// The gallery is captured first because base.Apply may change it on the target even
			// when it returns false.
			Gallery originalGallery = attributes.gallery;
			bool res = base.Apply(attributes);

			// Whenever the base applied something or the gallery changed, the resolved gallery
			// data is copied across, so the target's typeProp and index match its gallery.
			if (res || originalGallery != attributes.gallery)
			{
				attributes.galleryTypeEx = this.GalleryTypeEx;
				attributes.galleryType = this.GalleryType;
				attributes.typeProp = this.TypeProp;
				attributes.galleryIndex = this.GalleryIndex;
			}

			return res;
		}
		#endregion

		#region 'ToString' Members

		/// <summary>
		/// Series representative text.
		/// </summary>
		public override string ToString()
		{
			string res;
			CultureInfo culture;
			string format;

			// A series with no index yet has a fixed placeholder name.
			if (this.Series == -1)
				return "New Series";

			res = Text;
			if (string.IsNullOrEmpty(res) == false)
				return res;

			if (this.Ambient == null)
			{
				culture = null;
				format = "Series #{0}";
			}
			else
			{
				culture = this.Ambient.Culture;
				format = this.Ambient.GetStringFromTable("LegMask.Series");
			}

			// Numbering is one-based and uses the original position. Position 2 gives "Series #3"
			// without an ambient; with an ambient, the localized mask and culture are used
			// instead.
			return string.Format(culture, format, this._originalPosition + 1);
		}
		#endregion

		#region Attribute-based simple Properties

		/// <summary>
		/// Gets or sets the charting gallery for this series.
		/// </summary>
		[NotifyParentProperty(true)]
		public Gallery Gallery
		{
			get
			{
				return (Gallery)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Gallery, true);
			}
			set
			{
				// With an ambient, the palette applies the change and may validate it. Without
				// one, only the attribute is stored, and the gallery cache is filled later by
				// SetAmbient.
				if (Ambient != null)
				{
					GlobalAttributes paletteAttributes = (GlobalAttributes)FallBackAttributes.source;
					paletteAttributes.ApplyGalleryChange(this, value, ValidateGallery);
				}
				else
					SetAttribute(DravoTec.WinForms.Internal.AttributeCode.Gallery, value);
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AxisX AxisX
		{
			get
			{
				return (AxisX)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisX, true);
			}
			set
			{
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisX, value);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.AxesView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}

		[TypeConverter(typeof(DravoTec.WinForms.Internal.AxisSelectionConverter))]
		[NotifyParentProperty(true)]
		public AxisY AxisY
		{
			get
			{
				return (AxisY)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, true);
			}
			set
			{
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, value);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.PanesView | DravoTec.WinForms.Internal.RepaintFlags.AxesView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}

		[TypeConverter(typeof(DravoTec.WinForms.Internal.PanesSelectionConverter))]
		[NotifyParentProperty(true)]
		public Pane Pane
		{
			get
			{
				// A series has no pane attribute of its own; its pane is the pane of its Y axis.
				AxisY axisy = (AxisY)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, true);
				return axisy.Pane;
			}
			set
			{
				// Null removes the explicit axis so the fallback applies. Choosing the pane that
				// the current explicit axis already sits on changes nothing; any other pane moves
				// the series to that pane's first axis.
				if (value == null)
				{
					RemoveAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY);
					Repaint(DravoTec.WinForms.Internal.RepaintFlags.PanesView | DravoTec.WinForms.Internal.RepaintFlags.AxesView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
				}
				else
				{
					AxisY axisy = (AxisY)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, false);
					if (axisy != null && axisy.Pane == value)
						return;
					axisy = value.Axes[0];
					SetAttribute(DravoTec.WinForms.Internal.AttributeCode.AxisY, axisy);
					Repaint(DravoTec.WinForms.Internal.RepaintFlags.PanesView | DravoTec.WinForms.Internal.RepaintFlags.AxesView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
				}
			}
		}

		[NotifyParentProperty(true)]
		public bool Stacked
		{
			get
			{
				// Any stored value other than No reads as true, while the setter only writes Yes
				// or No.
				Stacked stacked = (Stacked)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Stacked, true);
				return stacked != DravoTec.WinForms.Stacked.No;
			}
			set
			{
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.Stacked, value ? DravoTec.WinForms.Stacked.Yes : DravoTec.WinForms.Stacked.No);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.FormulaBased | DravoTec.WinForms.Internal.RepaintFlags.AxesView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}

		[NotifyParentProperty(true)]
		public short MarkerStep
		{
			get
			{
				return (short)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.MarkerStep, true);
			}
			set
			{
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.MarkerStep, value);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}

		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get
			{
				// A series shows as visible only when both its own flag and its pane are visible,
				// so setting true can still read false under a hidden pane.
				bool visible = (bool)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Visible, true);
				Pane pane = this.Pane;
				if (null == pane)
					return visible;
				return visible && pane.Visible;
			}
			set
			{
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.Visible, value);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.LegendView | DravoTec.WinForms.Internal.RepaintFlags.PanesView | DravoTec.WinForms.Internal.RepaintFlags.VisibleSeries | DravoTec.WinForms.Internal.RepaintFlags.AxesView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}

		[NotifyParentProperty(true)]
		public override Color Color
		{
			get
			{
				return (Color)this.GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Color, true);
			}
			set
			{
				// Color.Empty is passed to SetAttribute as null rather than as a color value.
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.Color, value.IsEmpty ? null : value);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.LegendView | DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Font MarkerFont
		{
			get
			{
				return (Font)GetAttribute(DravoTec.WinForms.Internal.AttributeCode.MarkerFont, true);
			}
			set
			{
				SetAttribute(DravoTec.WinForms.Internal.AttributeCode.MarkerFont, value);
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.SeriesView);
			}
		}
		#endregion

		#region Other Methods

		public void BringToFront()
		{
			// Moving the series is a remove followed by an insert at index 0. A series outside a
			// collection throws instead.
			SeriesAttributesCollection collection = this.parent as SeriesAttributesCollection;
			if (null == collection)
			{
				throw new InvalidOperationException(Chart.GetResourceText("ErrInvalidSeries"));
			}
			collection.Remove(this);
			collection.Insert(0, this);
		}

		public void SendToBack()
		{
			SeriesAttributesCollection collection = this.parent as SeriesAttributesCollection;
			if (null == collection)
			{
				throw new InvalidOperationException(Chart.GetResourceText("ErrInvalidSeries"));
			}
			// Appending after the remove places the series last; its original position, and
			// therefore its default name, does not change.
			collection.Remove(this);
			collection.Add(this);
		}
		#endregion

		#region Persistance

		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool writeMode, DravoTec.WinForms.Internal.IPersistBase persist)
		{
			// The original position is handled first, with Series passed alongside it, and the
			// attribute set follows.
			persist.Serialize("OriginalPosition", ref this._originalPosition, Series);
			SerializeAttributes(writeMode, persist);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int OriginalPosition
		{
			get
			{
				return _originalPosition;
			}
			set
			{
				// Because the default name derives from this value, a change requests a
				// VarsChanged repaint.
				_originalPosition = value;
				Repaint(DravoTec.WinForms.Internal.RepaintFlags.VarsChanged);
			}
		}
		#endregion

		/// <summary>
		/// Builds a temporary painter on the ambient chart, which must be a Chart, and selects this
		/// series. When item is not -1 it also selects that point. The marker size is overridden
		/// with the radius cast to short, one marker is drawn at pt, and the painter's resources
		/// are released.
		/// </summary>
		public void DrawMarker(System.Drawing.Graphics g, Point pt, int item, int radius, bool drawLine)
		{
			Chart chart = this.Ambient as Chart;
			SeriesMarkPainter seriesView = new SeriesMarkPainter(chart, false, true);
			seriesView.m_gx = new DravoTec.WinForms.Internal.GraphicsEx(g);
			seriesView.InitializePaint(false);
			seriesView.m_currentSeries = this.Series;
			seriesView.SelectSeries(seriesView.m_currentSeries);
			if ( -1 != item)
			{
				seriesView.m_currentPoint = item;
				seriesView.SelectPoint(seriesView.m_currentSeries, item, true);
			}
			seriesView.m_attributesThis.markerSize = (short)radius;
			seriesView.CreateGDIObjects(false);
			seriesView.DrawSeriesMarker(pt.X, pt.Y, radius, 0, drawLine);
			seriesView.DisposeResources();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStacked()
		{
			// Checks only the value set on this series, with no fallback, so inherited stacking is
			// not serialized.
			return null != GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Stacked, false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeGallery()
		{
			return null != GetAttribute(DravoTec.WinForms.Internal.AttributeCode.Gallery, false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeMarkerStep()
		{
			return null != GetAttribute(DravoTec.WinForms.Internal.AttributeCode.MarkerStep, false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeAxisY()
		{
			// The first Y axis and the first pane are the implicit defaults, so only other indexes
			// are serialized.
			return 0 != AxisY.Index;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializePane()
		{
			return 0 != Pane.Index;
		}
	}
}
