/*
 * Defines the scale limits, visibility, title, label format and position of one axis, and converts
 * values and distances to pixels through the ambient's scale info. The maximum lives in
 * scaleOrigin, and the minimum check reads valueRange. -double.MaxValue and double.MaxValue mark
 * these two fields as unset, and the AutoScale style bit records whether the limits are automatic.
 * Setters change style bits and then request a repaint or relayout, so the owning chart recomputes
 * margins and axes. Subclasses override Flags, GetDistance and ApplyAttributes, whose base
 * versions return neutral values.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using DravoTec.WinForms.Internal.Highlight;
    using System;
    using System.ComponentModel;
    using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

    public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
    {
        [System.ComponentModel.TypeConverter(typeof(MinMaxConverter)), RefreshProperties(RefreshProperties.All), NotifyParentProperty(true), SfxDescription("Axis.Max")]
        public double Max
        {
            get
            {
                return this.scaleOrigin;
            }
            // A value that fails IsValidValue stores the unset sentinel and turns AutoScale on. A
            // valid value is kept and turns AutoScale off, so setting Max pins the scale. A
            // repaint is requested only in design mode, but margins are always invalidated.
            set
            {
                this.scaleOrigin = value;
                if (this.IsValidValue(value))
                {
                    this.scaleOrigin = value;
                    this.axisStyles &= ~AxisStyles.AutoScale;
                }
                else
                {
                    this.scaleOrigin = -1.7976931348623157E+308;
                    this.axisStyles |= AxisStyles.AutoScale;
                }
                if ((base.Ambient != null) && base.Ambient.DesignMode)
                {
                    this.Repaint(RepaintFlags.RequiresRepaint);
                }
                this.InvalidateMargins();
            }
        }

        [SfxDescription("Axis.Visible"), DefaultValue(true), NotifyParentProperty(true)]
        public bool Visible
        {
            get
            {
                // Visible is the inverse of the Hide style bit.
                return ((this.axisStyles & AxisStyles.Hide) == 0);
            }
            set
            {
                this.SetStyle(AxisStyles.Hide, !value);
                this.Repaint(this.repaintFlags | RepaintFlags.RequiresRelayout);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), SfxDescription("Axis.LabelsFormat"), NotifyParentProperty(true)]
        public ValueFormat LabelsFormat
        {
            get
            {
                return this.valueFormat;
            }
        }

        [NotifyParentProperty(true), SfxDescription("Axis.Title"), TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Title Title
        {
            // The title is created on first read. It is docked, given the ambient and owned by
            // this axis only if an ambient exists at that moment. A title created with no ambient
            // stays unattached, because later reads find it non-null and skip this block.
            get
            {
                if (this.axisTitle == null)
                {
                    this.axisTitle = new Title();
                    if (base.Ambient != null)
                    {
                        this.ApplyTitleDock(base.Ambient.ScaleInfo);
                        AmbientUtils.SetAmbient(this.axisTitle, base.Ambient);
                        this.axisTitle.Owner = this;
                        this.Repaint(RepaintFlags.ShowMarginsAndBordersChanged | this.repaintFlags);
                    }
                }
                return this.axisTitle;
            }
            set
            {
                // An assigned title is stored as given; its owner and ambient are not set here.
                this.axisTitle = value;
                this.Repaint(RepaintFlags.RequiresRelayout);
            }
        }

        [NotifyParentProperty(true), SfxDescription("Axis.ForceZero"), DefaultValue(true)]
        public bool ForceZero
        {
            get
            {
                return this.HasStyle(AxisStyles.ForceZero);
            }
            set
            {
                this.SetStyle(AxisStyles.ForceZero, value);
            }
        }

        [NotifyParentProperty(true), SfxDescription("Axis.Position")]
        public AxisPosition Position
        {
            get
            {
                return this.axisPosition;
            }
            set
            {
                this.axisPosition = value;
                // Position affects the setup of both axis sets, so X and Y axis setup are both
                // requested along with a relayout.
                this.Repaint(RepaintFlags.RequiresRelayout | RepaintFlags.SubControlsLayout | RepaintFlags.VisualStyles | RepaintFlags.RequiresSetupXAxes | RepaintFlags.RequiresSetupYAxes);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int DistanceToPixel(double distance)
        {
            // Adding 0.5 before the int cast rounds non-negative results, so 2.4 gives 2 and 2.6
            // gives 3. Negative results truncate toward zero, so -2.6 gives -2.
            return (int) ((this.ToLogScale(distance) * this.zoomStart) + 0.5);
        }

        public int ValueToPixel(double value)
        {
            // Both conversions dereference base.Ambient, so the axis must have an ambient; a null
            // one throws NullReferenceException.
            return this.ValueToPixel(base.Ambient.ScaleInfo, value);
        }

        public double PixelToValue(int pixel)
        {
            return this.PixelToValue(base.Ambient.ScaleInfo, pixel);
        }

        public void ResetScale()
        {
            // Both limits go back to their unset sentinels and AutoScale turns on, so
            // ShouldSerializeMin and ShouldSerializeMax return false afterwards.
            this.valueRange = 1.7976931348623157E+308;
            this.scaleOrigin = -1.7976931348623157E+308;
            this.axisStyles |= AxisStyles.AutoScale;
            this.Repaint(this.repaintFlags | RepaintFlags.RequiresRelayout);
        }

        public void AdjustScale()
        {
            this.axisStyles |= AxisStyles.AutoScale;
            // AutoScale is already set when this check runs, so an unset minimum leaves the axis
            // automatic without recomputing anything.
            if (this.valueRange == 1.7976931348623157E+308)
            {
                return;
            }
            // The condition is true when valueRange exceeds scaleOrigin or the axis is inverted.
            // The same flag governs both AxisFormatHelper.a calls, so they always come as a
            // matching pair around UpdateTickSource and layoutCache.a.
            bool swapped = (this.valueRange > this.scaleOrigin) || ((this.axisStyles & AxisStyles.Inverted) != 0);
            if (swapped)
            {
                AxisFormatHelper.Swap(ref this.valueRange, ref this.scaleOrigin);
            }
            this.UpdateTickSource(base.Ambient.ScaleInfo);
            this.layoutCache.RoundRange(ref this.valueRange, ref this.scaleOrigin);
            if (swapped)
            {
                AxisFormatHelper.Swap(ref this.valueRange, ref this.scaleOrigin);
            }
            this.Repaint(this.repaintFlags | RepaintFlags.RequiresRelayout);
        }

        protected internal virtual AxisFlags Flags
        {
            get
            {
                // The base defaults are no flags, a distance passed through unchanged and no
                // attributes; subclasses override them.
                return AxisFlags.None;
            }
        }

        protected internal virtual int GetDistance(int xyDist, int point)
        {
            return xyDist;
        }

        protected internal virtual AttributesBase ApplyAttributes(AttributesBase attributes)
        {
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMin()
        {
            // Limits are written only when they are fixed, meaning AutoScale is off and the field
            // is not at its unset sentinel.
            if ((this.axisStyles & AxisStyles.AutoScale) != 0)
            {
                return false;
            }
            return (this.valueRange != 1.7976931348623157E+308);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMax()
        {
            if ((this.axisStyles & AxisStyles.AutoScale) != 0)
            {
                return false;
            }
            return (this.scaleOrigin != -1.7976931348623157E+308);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePosition()
        {
            // Position is written only when it differs from the default for the axis. The
            // first-index axis defaults to Near and the others default to a non-Near position. A
            // first axis at Near evaluates true == false, so nothing is written.
            return this.IsFirstIndex() == (this.axisPosition != AxisPosition.Near);
        }

        private enum AxisPhase
        {
            Initial = 0,
            Measured = 1,
            Scaled = 2,
            Laid = 3,
            Painted = 4
        }
    }
}
