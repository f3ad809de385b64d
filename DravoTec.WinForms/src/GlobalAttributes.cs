/*
 * Keeps the chart-wide style defaults as a SeriesAttributes bound to series index -1, with every
 * value held in a private AttributesBase store. Reads go to that store directly, or through
 * ResolveAttribute when a fallback is asked for. Writes pass through SetAttribute, which can ask
 * for confirmation at design time and clears the per-series override mask. Gallery changes run
 * from ApplyGalleryChange through ResolveGalleryType and StoreGalleryType into ApplyGalleryType,
 * which mirrors the result into the store and ends in a repaint. On load, Serialize reapplies the
 * stored gallery under internalChangeDepth so the design-time prompt stays quiet.
 */
using System;using System.Drawing.Drawing2D;using System.ComponentModel;using System.Windows.Forms;using System.Drawing;using DravoTec.WinForms.Galleries;using DravoTec.WinForms.Internal;
using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;
namespace DravoTec.WinForms

{

	
	/// <summary>
	/// A class holding Chart common style attributes
	/// </summary>
	public sealed class GlobalAttributes : SeriesAttributes, IDisposable, IPersistable
	{
		/// <summary>
		/// Backing store for every global style value: the public properties, the raw GetAttribute
		/// path and Serialize all read and write this object, and its source points back here.
		/// </summary>
		AttributesBase attributes;
		/// <summary>
		/// One reused instance; GetSeriesAttributes only moves its Series index, so every caller
		/// gets the same object and a later call changes what an earlier caller holds.
		/// </summary>
		SeriesAttributes seriesAttributes;
		Chart chart;
		/// <summary>
		/// Cache of gallery objects indexed by (int)Gallery - 1; StoreGalleryType creates it lazily
		/// with 20 slots, and unfilled slots stay null.
		/// </summary>
		IGalleryType[] galleryTypes;
		/// <summary>
		/// Nesting counter: while above zero, SetAttribute skips both the design-time prompt and
		/// the MultiMask reset.
		/// </summary>
		int internalChangeDepth;
		/// <summary>
		/// Turns the design-time confirmation in SetAttribute on or off; InitializeAttributes sets
		/// it to true.
		/// </summary>
		bool warnOfGalleryChange;
		/// <summary>
		/// Stays null until the PointLabelOrganizer getter or a load in Serialize creates it.
		/// </summary>
		PointLabelOrganizer pointLabelOrganizer;

		/// <summary>
		/// This and the following hidden members pass straight through to the base, keeping them
		/// out of the property grid and designer code for the global object.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public Color Color
		{
			get { return base.Color; }
			set { base.Color = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public Color AlternateColor
		{
			get { return base.AlternateColor; }
			set { base.AlternateColor = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public HatchStyle Pattern
		{
			get { return base.Pattern; }
			set { base.Pattern = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public AxisX AxisX
		{
			get { return base.AxisX; }
			set { base.AxisX = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public AxisY AxisY
		{
			get { return base.AxisY; }
			set { base.AxisY = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public Pane Pane
		{
			get { return base.Pane; }
			set { base.Pane = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		new public bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		/// <summary>
		/// Series index -1 marks the global scope; InitializeAttributes must run first because
		/// AttachChart writes into the store it creates.
		/// </summary>
		internal GlobalAttributes(Chart chart) : base(chart, -1)
		{
            InitializeAttributes(chart);
            AttachChart(chart);
		}

		/// <summary>
		/// Replaces any previous store with a fresh one; the Link reads Ambient, which the base
		/// constructor has already set up.
		/// </summary>
		internal void InitializeAttributes(IAmbient ambient)
		{
			attributes = new AttributesBase();

			attributes.source = this;

			seriesAttributes = new SeriesAttributes(ambient, -1);

			// Dispose releases this font.
			attributes.markerFont = new Font("Wingdings", 8);

			attributes.pointLabels.borderWidth = 1;

			attributes.link = new Link(this, Ambient, Ambient.HasEvent);
			// The gallery stays None until Serialize loads one or the Gallery setter applies one.
			attributes.gallery = Gallery.None;
			warnOfGalleryChange = true;
		}

		/// <summary>
		/// Shares the chart's own axis objects with the store. When called from the constructor,
		/// the organizer field has not been assigned yet.
		/// </summary>
		internal void AttachChart(Chart chart)
		{
			this.chart = chart;
			attributes.axisX = this.chart.AxisX;
			attributes.axisY = this.chart.AxisY;
			AmbientUtils.SetAmbient(pointLabelOrganizer, chart);
		}

		internal AttributesBase Attributes { get { return attributes; } }

        #region IDisposable Implementation

		/// <summary>
		/// Besides the base, disposes the shared series instance and both fonts held in the store,
		/// then drops the gallery cache.
		/// </summary>
		void IDisposable.Dispose()
		{
			base.Dispose();
			if (seriesAttributes != null)
            {
                ((IDisposable)seriesAttributes).Dispose();
            }

			AxisFormatHelper.DisposeObject(ref attributes.pointLabels.font, false);
			AxisFormatHelper.DisposeObject(ref attributes.markerFont, true);
			galleryTypes = null;
		}

        #endregion

        #region IPersistable Implementation

		/// <summary>
		/// A single method handles both directions: each archive.Serialize call writes when storing
		/// and reads when loading, and the FileContents bits choose which sections take part.
		/// </summary>
		void IPersistable.Serialize(bool storing, IPersistBase archive)
		{
			FileContents contents = (FileContents)archive.FileContents;

			if ((contents & FileContents.ColorsAndStyles) != 0)
			{
				if (((int)archive.Flags & 2) != 0)
				{
					uint layer = (uint)attributes.flags;
					layer = AxisFormatHelper.SerializeFlag(archive, "Horizontal", layer, 512u, false, true);
					layer = AxisFormatHelper.SerializeFlag(archive, "MultipleColors", layer, 65536u, false, true);
	                // The Border block runs only if the element opens, and each opened element is
	                // closed before the next one.
	                if (archive.OpenElement("Border"))
	                {
					    archive.Serialize("Width", ref attributes.border.width, 1);
					    archive.Serialize("Color", ref attributes.border.color);
					    attributes.border.dashStyle = (DashStyle)archive.Serialize("Style", attributes.border.dashStyle, DashStyle.Solid);
					    attributes.borderEffect = (BorderEffect)archive.Serialize("Effect", attributes.borderEffect, BorderEffect.Dark);
					    layer = AxisFormatHelper.SerializeFlag(archive, "Visible", layer, 67108864u, true, false);
					    layer = AxisFormatHelper.SerializeFlag(archive, "UseForLines", layer, 1u, false, true);
					    layer = AxisFormatHelper.SerializeFlag(archive, "BetweenSegments", layer, 33554432u, false, true);
	                    archive.CloseElement();
	                }
	                if (archive.OpenElement("Line"))
	                {
					    archive.Serialize("Width", ref attributes.line.width, 2);
					    attributes.line.dashStyle = (DashStyle)archive.Serialize("Style", attributes.line.dashStyle, DashStyle.Solid);
					    attributes.line.startCap = (LineCap)archive.Serialize("StartCap", attributes.line.startCap, LineCap.Flat);
					    attributes.line.endCap = (LineCap)archive.Serialize("EndCap", attributes.line.endCap, LineCap.Flat);
	                    archive.CloseElement();
	                }
					attributes.flags = (AttributesFlags)(int)layer;
				}
				else
	            {
					// In the compact format the whole flags value goes unnamed, and multiMask is
					// added only when series or per-point contents are included.
					attributes.flags = (AttributesFlags)archive.Serialize(null, attributes.flags, AttributesFlags.None);

					if ((contents & (FileContents.SeriesAttributes | FileContents.PerPointAttributes)) != 0)
						attributes.multiMask = (MultiFlag)archive.Serialize(null, attributes.multiMask, (MultiFlag)0L);

				    attributes.border.Serialize(storing, archive);
				    attributes.borderEffect = (BorderEffect)archive.Serialize(null, attributes.borderEffect, BorderEffect.Dark);
				    attributes.line.Serialize(storing, archive);
				}

				archive.Serialize("Color", ref attributes.color);
				attributes.fillMode = (FillMode)archive.Serialize("FillMode", attributes.fillMode, FillMode.Solid);
			}

            // Point labels are handled whatever the FileContents bits say.
            if (archive.OpenElement("PointLabels"))
            {
			    attributes.pointLabels.Serialize(storing, archive);
			    archive.CloseElement();
            }

			if ((contents & FileContents.General) != 0)
			{
				// The gallery cache is handled before the gallery itself, so ApplyGalleryType on
				// load can find the loaded objects.
				galleryTypes = (IGalleryType[])archive.Serialize("GalleryArray", galleryTypes, null, (ObjFlags)544);

			    archive.Serialize("Volume", ref attributes.volume, 75);
			    archive.Serialize("MarkerSize", ref attributes.markerSize, 3);
			    attributes.markerShape = (MarkerShape)archive.Serialize("MarkerShape", attributes.markerShape, MarkerShape.Marble);
			    attributes.barShape = (BarShape)archive.Serialize("BarShape", attributes.barShape, BarShape.Rectangle);

			    archive.Serialize("Picture", ref attributes.image);
			    attributes.link = Link.SerializeLink(archive, attributes.link);
			    attributes.stacked = (Stacked)archive.Serialize("Stacked", attributes.stacked, Stacked.No);
			    archive.Serialize("MarkerStep", ref attributes.markerStep, 1);

			    // When loading, this is the stored gallery, or Lines if none was stored.
			    Gallery newGallery = (Gallery)archive.Serialize("Gallery", attributes.gallery, Gallery.Lines);

			    pointLabelOrganizer = (PointLabelOrganizer)archive.Serialize("PointLabelOrganizer", pointLabelOrganizer, "PointLabelOrganizer", 0);

				IGalleryType before = null;
				// Values above 20 are extension galleries. For them the compact format also
				// carries the index and the gallery object, which is then passed on as the type to
				// apply; built-in galleries pass null.
				if ((int)newGallery > 20)
				{
					if (((int)archive.Flags & 2) == 0)
					{
						archive.Serialize("GalleryIndex", ref attributes.galleryIndex, 0);
						attributes.galleryType = (IGalleryType)archive.Serialize("GalleryAttributes", attributes.galleryType, null, (ObjFlags)64);
					}
					before = attributes.galleryType;
				}

				// On load, firstTime is true, so neither an old nor a new extended gallery is
				// activated. The raised depth keeps SetAttribute silent while the gallery is
				// applied.
				if (!storing)
				{
		            internalChangeDepth++;
					ApplyGalleryType(newGallery, (int)newGallery, before, before as IGalleryTypeEx, true);
					AmbientUtils.SetAmbient(attributes.galleryType, Ambient);
		            internalChangeDepth--;

		            IGalleryType[] galleries = galleryTypes;
					for (int i = 0; i < galleries.Length; ++i)
					{
						if (galleries[i] != attributes.galleryType)
							AmbientUtils.SetAmbient(galleries[i], Ambient);
					}
				}
			}
		}

		#endregion

		internal MultiFlag MultiMask
		{
			get { return attributes.multiMask; }
			set { attributes.multiMask = value; }
		}

		#region Implementation of PointAttributes

		/// <summary>
		/// With fallback the value is resolved against the global scope (-1, -1); without it the
		/// raw store value is returned, even if unset.
		/// </summary>
		protected internal override object GetAttribute(AttributeCode attributeCode, bool fallback)
		{
			if (fallback)
				return ResolveAttribute(attributeCode, -1, -1, this);

			return attributes.GetAttribute(attributeCode);
		}

		/// <summary>
		/// Only changes made outside internal work and outside designer initialisation are checked.
		/// In design mode, when the attribute is currently overridden per series, the user must
		/// answer Yes, or nothing is stored and false is returned.
		/// </summary>
		protected internal override bool SetAttribute(AttributeCode attributeCode, object attributeValue)
		{
			if (internalChangeDepth == 0 && chart.IsInitializingFromDesignerOutput == false)
			{
				if (Ambient.DesignMode && warnOfGalleryChange && HasMultiFlag(AttributesBase.AttributeCodeToMultiFlag(attributeCode)))
				{
				    string message = String.Format(Ambient.Culture, Ambient.GetStringFromTable("ChangeGlobalProp"), attributeCode);
				    string caption = Ambient.GetStringFromTable("Warning");

					if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, chart.GetOwnerWindow()) != DialogResult.Yes)
					{
						return false;
					}
				}

				// Clears the whole MultiMask, not only this attribute's bit.
				if (chart.OverridesSeriesAttributes(attributeCode))
				{
					MultiMask = 0;
				}
			}
			
			attributes.SetAttribute(attributeCode, attributeValue);
			return true;
		}

		#endregion

		#region Gallery Property

        /// <summary>
        /// Deactivates the old extended gallery with its current index, switches the gallery, syncs
        /// the store and activates the new one; firstTime skips both activation calls.
        /// </summary>
        internal void ApplyGalleryType(Gallery newGallery, int newIndex, IGalleryType newType, IGalleryTypeEx newTypeEx, bool firstTime)
		{
			if (!firstTime && GalleryTypeEx != null)
				GalleryTypeEx.Activate(GalleryIndex, false, -1, chart);

			SetGallery(newGallery, newIndex, newType, newTypeEx);
			UpdateDeactivation();

			if (!firstTime && GalleryTypeEx != null)
				GalleryTypeEx.Activate(newIndex, true, -1, chart);
		}

		/// <summary>
		/// Stores a gallery in the GalleryArray (at the position of <i>index</i>)
		/// </summary>
		/// <param name="index">the Gallery type that selects the position in the GalleryArray</param>
		/// <param name="newGallery">the new gallery</param>
        /// <param name="activate">true to make the new gallery the current one</param>
		internal void StoreGalleryType(Gallery index, IGalleryType newGallery, bool activate)
		{
		    // index must lie between 1 and 20 because slot index - 1 is used.
		    if (galleryTypes == null)
            {
                galleryTypes = new IGalleryType[20];
            }

            AmbientUtils.SetAmbient(newGallery, Ambient);
            galleryTypes[(int)index - 1] = newGallery;

            if (activate)
            {
				SetGallery(index, (int)index, newGallery, newGallery as IGalleryTypeEx);
				UpdateDeactivation();
            }
		}
		
		/// <summary>
		/// Copies the current gallery state from the base into the store so Serialize writes it;
		/// galleryIndex comes from the Gallery property, which reads attributes.gallery.
		/// </summary>
		private void UpdateDeactivation()
        {
			attributes.galleryType = GalleryType;
			attributes.galleryTypeEx = GalleryTypeEx;
            attributes.galleryIndex = (int)this.Gallery;
			attributes.typeProp = TypeProp;
        }

		/// <summary>
		/// Lookup order: the active type when the gallery is unchanged, then the cache, then a new
		/// object that is cached without activation. For example, Doughnut with nothing cached
		/// creates a Pie in slot (int)Doughnut - 1, so values sharing a class still get separate
		/// instances.
		/// </summary>
		internal void ResolveGalleryType(Gallery newGallery, out IGalleryType newType, out IGalleryTypeEx newTypeEx)
		{
			newTypeEx = null;

			if (newGallery == attributes.gallery && GalleryType != null)
			{
				newType = GalleryType;
				newTypeEx = GalleryTypeEx;
				return;
			}

			if (galleryTypes != null)
			{
				newType = GetGalleryType(newGallery);
				if (newType != null)
				{
					newTypeEx = newType as IGalleryTypeEx;
					return;
				}
			}

			switch (newGallery)
			{
				case DravoTec.WinForms.Gallery.Radar:
					newType = new Radar();
					break;

				case DravoTec.WinForms.Gallery.Scatter:
					newType = new Scatter();
					break;

				case DravoTec.WinForms.Gallery.Area:
					newType = new Area();
					break;

				case DravoTec.WinForms.Gallery.Pyramid:
					newType = new Pyramid();
					break;

				case DravoTec.WinForms.Gallery.Pareto:
					newType = new Pareto();
					break;

				case DravoTec.WinForms.Gallery.Bubble:
					newType = new Bubble();
					break;

				case DravoTec.WinForms.Gallery.Curve:
				case DravoTec.WinForms.Gallery.CurveArea:
					newType = new Curve();
					break;

				case DravoTec.WinForms.Gallery.Lines:
				case DravoTec.WinForms.Gallery.Step:
					newType = new Galleries.Line();
					break;
				case DravoTec.WinForms.Gallery.OpenHighLowClose:
				case DravoTec.WinForms.Gallery.HighLowClose:
				case DravoTec.WinForms.Gallery.Candlestick:
					newType = new HighLow();
					break;
					
				case DravoTec.WinForms.Gallery.Pie:
				case DravoTec.WinForms.Gallery.Doughnut:
					newType = new Pie();
					break;

				case DravoTec.WinForms.Gallery.Surface:
				case DravoTec.WinForms.Gallery.Contour:
					newType = new Surface();
					break;

				case DravoTec.WinForms.Gallery.Bar:
				case DravoTec.WinForms.Gallery.Cube:
				case DravoTec.WinForms.Gallery.Gantt:
				// Any value not listed above also gets a Bar.
				default:
					newType = new Bar();
					break;
			}

			StoreGalleryType(newGallery, newType, false);
			newTypeEx = newType as IGalleryTypeEx;
		}

        #endregion

        #region Property Updating Methods

        /// <summary>
        /// Returns false without changing anything when the gallery cannot apply to the requested
        /// series or group; otherwise it applies the change, recomputes orientation, repaints with
        /// accumulated flags and reloads the legend.
        /// </summary>
        internal bool ApplyGalleryChange(SeriesAttributes series, Gallery newGallery, bool affectGroup)
		{
			IGalleryType newType = null;
			IGalleryTypeEx newTypeEx;
			int galleryIndex;
			int totalSeries;

			// Designer-generated code sets each series itself, so group spreading is turned off.
			if (chart.IsInitializingFromDesignerOutput)
				affectGroup = false;

			// For extensions the lookup supplies the index; a null result falls through to
			// ResolveGalleryType below.
			if ((int)newGallery > 20)
				newType = chart.Extensions.GetGalleryType((int)newGallery, out galleryIndex);
			else
				galleryIndex = (int)newGallery;

			totalSeries = 1;
			if (newType != null)
				newTypeEx = newType as IGalleryTypeEx;
			else
				ResolveGalleryType(newGallery, out newType, out newTypeEx);

			// numSeries is how many series the new gallery draws together.
			int numSeries = newType.GetNumSeries((int)newGallery);
			GalleryProp newProps = newType.GetProperties((int)newGallery);
			int seriesIndex = series.Series;

			if (affectGroup)
			{
				if (newTypeEx != null && !newTypeEx.CanActivate((int)series.Gallery, seriesIndex))
					return false;

				if (seriesIndex != -1)
					totalSeries = ((IDualData)chart).Data.Series;
				else
					totalSeries = ((IDualData)chart).RawData.Series;

				if (numSeries > totalSeries)
					return false;

				// For a global change, series must divide evenly: numSeries 2 with 5 series gives
				// 5 % 2 = 1 and is refused, while 4 series pass.
				if (seriesIndex == -1 && totalSeries % numSeries != 0)
					return false;

				// Falls back to a global change when the gallery cannot be mixed, when it takes
				// all series and no extended gallery is active, or when property bit 4096 differs
				// from the current gallery.
				if ((newProps & GalleryProp.NoMulti) != 0 ||
					(numSeries == totalSeries && GalleryTypeEx == null) ||
					(newProps & (GalleryProp)4096) != (TypeProp & (GalleryProp)4096))
				{
					seriesIndex = -1;
				}
			}

			Gallery oldGallery = series.Gallery;
			IGalleryType oldType = series.GalleryType;
			GalleryProp oldProps = oldType.GetProperties((int)oldGallery);
			// Base repaint set; further bits are ORed in below as the change needs them.
			RepaintFlags layer = (RepaintFlags)2031664;

			if (seriesIndex == -1)
			{
				affectGroup = false;
				// Extra repaint bits are added when the masked properties of the old and new
				// gallery differ.
				if ((oldProps & (GalleryProp)268439552) != (newProps & (GalleryProp)268439552))
					layer |= (RepaintFlags)4111;

				ApplyGalleryType(newGallery, galleryIndex, newType, newTypeEx, false);
			}

			if (affectGroup)
			{
				// Walks back to the group's first series: with oldNumSeries 3 and seriesIndex 5,
				// where series 4 and 3 share the old gallery, first becomes 3, and the loop stops
				// at i = 3.
				int oldNumSeries = oldType.GetNumSeries((int)oldGallery);
				int first = seriesIndex;
				for (int i = 1; i < oldNumSeries && i <= seriesIndex; i++)
				{
					if (chart.GetSeriesAttributes(seriesIndex - i).Gallery != oldGallery)
						break;
					first--;
				}

				// The new group must fit inside the existing series.
				if (first + numSeries > totalSeries)
					return false;

				if (numSeries <= oldNumSeries)
				{
					// A smaller group is spread over a whole multiple: old 3 and new 2 gives 3 - 1
					// = 2 series with the new gallery, and the third is reset below.
					numSeries = oldNumSeries - oldNumSeries % numSeries;
				}
				else
				{
					// A larger group needs every series it would cover to still show the old
					// gallery.
					int index = first;
					for (int i = 0; i < numSeries; i++, index++)
					{
						if (chart.GetSeriesAttributes(index).Gallery != oldGallery)
							return false;
					}
				}

				int current = first;
				int count = 0;
				for (; count < numSeries; count++, current++)
					chart.GetSeriesAttributes(current).SetGallery(newGallery, galleryIndex, newType, newTypeEx);

				// Leftover series of the old group return to Lines at index 1 with no gallery
				// objects.
				for (; count < oldNumSeries; count++, current++)
					chart.GetSeriesAttributes(current).SetGallery(DravoTec.WinForms.Gallery.Lines, 1, null, null);
			}
			else if (seriesIndex != -1)
			{
				series.SetGallery(newGallery, galleryIndex, newType, newTypeEx);
			}

			// When a group leaves XY while the global gallery is XY and X data exists, the global
			// gallery is switched too, with the prompt suppressed.
			if (affectGroup &&
				chart.Data.X.HasData &&
				(newProps & GalleryProp.XY) == 0 &&
				(TypeProp & GalleryProp.XY) != 0)
			{
				internalChangeDepth++;
				ApplyGalleryType(newGallery, galleryIndex, newType, newTypeEx, false);
				internalChangeDepth--;
			}

			// An orientation flip adds its own repaint bit.
			bool horizontal = Ambient.ScaleInfo.m_bHorizontal;
			Ambient.ScaleInfo.m_bHorizontal = ComputeHorizontal();
			if (horizontal != Ambient.ScaleInfo.m_bHorizontal)
				layer |= (RepaintFlags)524288;

			if (!affectGroup)
				layer |= (RepaintFlags)32768;

			// When stacking is on and gallery property bit 16 changes, an extra repaint bit is
			// added.
			if (seriesIndex == -1 &&
				attributes.stacked != 0 &&
				(oldProps & (GalleryProp)16) != (GalleryType.GetProperties((int)newGallery) & (GalleryProp)16))
			{
				layer |= (RepaintFlags)2097152;
			}

			Ambient.Repaint(layer);
			Ambient.ReloadLegendBox();
			return true;
		}

        #endregion
        #region Public Properties
        #region HORIZONTAL

        /// <summary>
		/// Specifies that all the series will be drawn horizontally.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Horizontal
		{
			get 
			{
				return attributes.IsFlag(AttributesFlags.Horizontal); 
			}

			set
			{
				// Does nothing when the value is unchanged; otherwise it recomputes the scale
				// orientation before repainting.
				if (Horizontal != value)
				{
					attributes.SetFlag(AttributesFlags.Horizontal, value);
                    Ambient.ScaleInfo.m_bHorizontal = ComputeHorizontal();
					Repaint((RepaintFlags)2031679);
				}
			}
		}

        #endregion
        #region STACKED

        /// <summary>
		/// Specifies how all the series are stacked.
		/// </summary>		
		[SfxDescription("GlobalAttributes.Stacked")]
		[DefaultValue(Stacked.No), NotifyParentProperty(true)]
		public Stacked Stacked
		{
			get 
			{ 
				return attributes.stacked;
			}
			set
			{
				// Goes through SetAttribute, so the design-time prompt and MultiMask reset apply.
				if (attributes.stacked != value)
				{
					SetAttribute (AttributeCode.Stacked, value);
					Repaint((RepaintFlags)2097184);
				}
			}
		}

        #endregion
        #region GALLERY

        /// <summary>
		/// Specifies the gallery to be used when drawing all the series.
		/// </summary>
		[SfxDescription("GlobalAttributes.Gallery")]
		[NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
		public DravoTec.WinForms.Gallery Gallery
		{
			get 
			{ 
				return attributes.gallery; 
			}
			set 
			{
				// SetAttribute has just stored the new value, so the old one is restored.
				// ResolveGalleryType can then compare the request against the old gallery rather
				// than see it as already active.
				Gallery before = attributes.gallery;
				if (SetAttribute (AttributeCode.Gallery, value))
				{
					attributes.gallery = before;
					ApplyGalleryChange(this, value, false);
					// In design mode the sample data is refreshed to suit the new gallery.
					if (Ambient.DesignMode)
						chart.RandomData.Update();
				}
			}
		}

        #endregion
        #region MULTICOLORS

        /// <summary>
		/// Indicates whether the bars for each series are to be drawn with different colors in the same row.
		/// </summary>		
		[SfxDescription("GlobalAttributes.MultipleColors")]
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool MultipleColors
		{
			get 
			{ 
				return attributes.IsFlag(AttributesFlags.EachBar); 
			}
			// Always reloads the legend and repaints, even when the value is unchanged.
			set 
			{ 
				attributes.SetFlag(AttributesFlags.EachBar, value); 
				Ambient.ReloadLegendBox();
				Repaint((RepaintFlags)4912);
			}
		}

        #endregion

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PointLabelOrganizer PointLabelOrganizer
        {
            get
            {
                // Created on first access and given the chart as ambient.
                if (this.pointLabelOrganizer == null)
                {
                    this.pointLabelOrganizer = new PointLabelOrganizer();
                    AmbientUtils.SetAmbient(this.pointLabelOrganizer, chart);
                }
                return this.pointLabelOrganizer;
            }
        }

        #endregion

        #region Serialization & Reset

        /// <summary>
        /// Indicates whether <see cref="Gallery"/> needs to be serialized since it has been modified.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeGallery()
		{
			Gallery value = attributes.gallery;
			// Extension galleries (above 20) are never written here: Bar gives true, while Lines
			// or any extension gives false.
			return (value != DravoTec.WinForms.Gallery.Lines && (int)value <= 20);
		}

        /// <summary>
        /// Indicates whether <see cref="MarkerStep"/> needs to be serialized since it has been modified.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeMarkerStep()
		{
			return (attributes.markerStep != 1);
		}

        /// <summary>
        /// Indicates whether <see cref="BarShape"/> needs to be serialized since it has been modified.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeBarShape()
        {
            return attributes.barShape != BarShape.Rectangle;
		}

        /// <summary>
        /// Indicates whether <see cref="MarkerShape"/> needs to be serialized since it has been modified.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeMarkerShape()
        {
            return attributes.markerShape != MarkerShape.Marble;
		}

        /// <summary>
        /// Indicates whether <see cref="MarkerSize"/> needs to be serialized since it has been modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeMarkerSize()
        {
            return (attributes.markerSize != 3);
        }

        /// <summary>
        /// Indicates whether <see cref="Pattern"/> needs to be serialized since it has been modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializePattern()
        {
            // -1 acts as the unset value for the hatch style.
            return (attributes.pattern != (HatchStyle)(-1));
        }

        /// <summary>
        /// Indicates whether <see cref="FillMode"/> needs to be serialized since it has been modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeFillMode()
        {
            return (attributes.fillMode != FillMode.Solid);
        }

        /// <summary>
        /// Indicates whether <see cref="Volume"/> needs to be serialized since it has been modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeVolume()
        {
            return (attributes.volume != 75);
        }

        /// <summary>
        /// Indicates whether <see cref="AlternateColor"/> needs to be serialized since it has been modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeAlternateColor()
        {
            return !attributes.alternateColor.IsEmpty;
        }

        /// <summary>
        /// Indicates whether <see cref="Color"/> needs to be serialized since it has been modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeColor()
        {
            return !attributes.color.IsEmpty;
        }

        #endregion

		public override string ToString()
		{
			return "Global Attributes";
		}

		/// <summary>
		/// Returns the shared instance after repointing it; the previous Series value is
		/// overwritten.
		/// </summary>
		internal SeriesAttributes GetSeriesAttributes(int series)
		{
			seriesAttributes.Series = series;
			return seriesAttributes;
		}

		internal bool WarnOfGalleryChange
		{
			get { return warnOfGalleryChange; }
			set { warnOfGalleryChange = value; }
		}

		internal void ActivateGalleryTypeEx(bool value)
		{
			if (GalleryTypeEx != null)
				GalleryTypeEx.Activate(GalleryIndex, value, -1, chart);
		}

		internal IGalleryType GetGalleryType(Gallery gallery)
		{
			// Needs the cache to exist and gallery between 1 and 20; an unfilled slot gives null.
			return galleryTypes[(int)gallery - 1];
		}

		/// <summary>
		/// Indicates if the chart is drawn horizontally.
		/// </summary>
		/// <returns>true if the chart is drawn horizontally, or false otherwise</returns>
		internal bool ComputeHorizontal()
		{
			if (attributes.IsFlag(AttributesFlags.Horizontal))
            {
				return true;
            }
			if ((attributes.typeProp & GalleryProp.AlwaysHorz) == 0)
            {
				return false;
            }
			return !HasMultiFlag(MultiFlag.Gallery);
		}

		internal bool HasMultiFlag(MultiFlag flag)
		{
			// True if any bit of flag is set in the per-series override mask.
			return (MultiMask & flag) != 0;
		}
	}
}
