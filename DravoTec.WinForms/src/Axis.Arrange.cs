/*
 * Chooses how far apart axis labels sit and maps axis values to pixels. ArrangeAxis measures the
 * widest label once. ComputeSteps then divides the available pixel length by that label's extent
 * to see how many labels fit, and turns the value span into a step that it stores as a negative
 * minimumStep. For horizontal axes with automatic label layout, each label-rotation phase set by
 * ApplyLabelRotation is tried, and the phase that gives a smaller step is kept. ExpandRange grows
 * the tracked extremes, and UpdatePixelScale sets zoomStart, which ValueToPixel and PixelToValue
 * use together with ToLogScale and FromLogScale, where a nonzero stepSize acts as the logarithm
 * base.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	public abstract partial class Axis: AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
	{
		internal void ArrangeAxis(ScaleInfoBase scaleInfo, IGraphicsEx graphicsObject, int minimum, bool is3D)
		{
			double num = 0.0;
			Size empty = Size.Empty;
			bool createTextSize = false;
			// A negative stepBase is reset to zero so that ComputeSteps will fill it in again at
			// the end.
			if (this.stepBase <= 0.0)
			{
				this.stepBase = 0.0;
			}
			// A hidden axis, a fixed step or an unset minimum leaves the step as it is.
			if ((this.axisStyles & AxisStyles.Hide) != AxisStyles.None || !this.IsAutoStep || !this.IsValidValue(this.minimumValue))
			{
				return;
			}
			// On a log axis the step is the base raised to the floor of the log of the minimum.
			// For example, base 10 and minimum 250 give log 2.39, floored to 2, so minimumStep is
			// -100.
			if (this.stepSize != 0.0)
			{
				this.minimumStep = -Math.Pow(this.stepSize, Math.Floor(this.ToLogScale(this.minimumValue)));
				return;
			}
			if (is3D)
			{
				// In 3D the padding on both sides is not available for labels.
				minimum -= this.leftPadding + this.rightPadding;
			}
			// UpdateTickSource must build layoutCache before it is used on the next line.
			if (this.layoutCache == null)
			{
				this.UpdateTickSource(scaleInfo);
			}
			if (this.layoutCache.FollowsDataValues() && !this.isLayoutValid)
			{
				if (!this.IsValidValue(this.scaleOrigin) || !this.IsValidValue(this.valueRange))
				{
					return;
				}
				// The span between the two extremes tracked by ExpandRange.
				num = this.scaleOrigin - this.valueRange;
			}
			else if (this.isLayoutValid)
			{
				// Once the layout is valid, only the visible span counts.
				num = Math.Abs(this.visibleMaximum - this.visibleMinimum);
			}
			else
			{
				num = Math.Abs(this.maximumValue - this.minimumValue);
			}
			// With no usable length, the whole span becomes one step.
			if (minimum < 0)
			{
				this.minimumStep = -Math.Abs(num);
				return;
			}
			num = this.ComputeScaledValue(scaleInfo, num, minimum);
			// A zero scaled span means no step can be derived, so the step is cleared.
			if (num == 0.0)
			{
				this.minimumStep = 0.0;
				return;
			}
			// Labels are measured once, and the same size is reused for every rotation phase tried
			// below.
			ILabelCollection labelCollection = this.MeasureLabels(graphicsObject, false, out empty);
			createTextSize = !labelCollection.IsEmpty;
			// The style and angle are saved so a repaint is requested only if the trial leaves
			// them changed.
			AxisStyles savedStyles = this.axisStyles;
			int savedAngle = this.angleDegrees;
			if ((this.axisStyles & AxisStyles.AutoLabelLayout) != AxisStyles.None)
			{
				this.ApplyLabelRotation(AxisPhase.Initial);
			}
			this.ComputeSteps(scaleInfo, num, minimum, empty, createTextSize);
			if (this.IsHorizontal(scaleInfo) && (this.axisStyles & AxisStyles.AutoLabelLayout) != AxisStyles.None && createTextSize)
			{
				AxisPhase bestPhase = AxisPhase.Initial;
				// bestStep holds the smallest step found so far, so a phase wins when its step is
				// smaller than that of every phase tried before it.
				double bestStep = Math.Abs(this.minimumStep);
				for (AxisPhase phase = AxisPhase.Measured; phase < AxisPhase.Painted; phase++)
				{
					this.ApplyLabelRotation(phase);
					this.ComputeSteps(scaleInfo, num, minimum, empty, createTextSize);
					if (Math.Abs(this.minimumStep) < bestStep)
					{
						bestStep = Math.Abs(this.minimumStep);
						bestPhase = phase;
					}
				}
				this.ApplyLabelRotation(bestPhase);
				this.ComputeSteps(scaleInfo, num, minimum, empty, createTextSize);
				// Only a real change in label layout triggers a repaint of the affected margin.
				if (this.axisStyles != savedStyles || savedAngle != this.angleDegrees)
				{
					this.Repaint(this.repaintFlags);
				}
			}
		}

		private void ComputeSteps(ScaleInfoBase scaleInfo, double range, int length, Size labelSize, bool createTextSize)
		{
			bool horizontalAxis = this.IsHorizontal(scaleInfo);
			// The font size in physical pixels serves as the gap added to each label's width.
			int num = scaleInfo.LogicalToPhysical((int)this.Font.Size);
			// With two label rows, twice as many labels fit along the same length, so the length
			// is doubled and the gap halved.
			if ((this.axisStyles & AxisStyles.Show2Levels) != AxisStyles.None && (!scaleInfo.m_rotatedView || !horizontalAxis))
			{
				length *= 2;
				num /= 2;
			}
			labelSize.Width += num;
			// The height is scaled by labelSpacing to leave room between stacked labels.
			labelSize.Height = (int)(labelSize.Height * this.labelSpacing);
			if (this.angleDegrees != 0)
			{
				this.RotateSize(horizontalAxis, ref labelSize, this.angleDegrees);
			}
			int count;
			if (!scaleInfo.m_rotatedView)
			{
				// Flat view: for example, a length of 600 with label extent 90 gives count 6.
				int extent = horizontalAxis ? labelSize.Width : labelSize.Height;
				count = length / extent;
			}
			else
			{
				// Rotated view: the axis origin and the point at the axis length are projected,
				// and the projected screen span is used instead of the raw length.
				Point3D point3D = default(Point3D);
				point3D.x = 0;
				point3D.y = 0;
				point3D.z = 0;
				Point point = scaleInfo.m_engine3D.Project(ref point3D);
				if (horizontalAxis)
				{
					point3D.x = length;
				}
				else
				{
					point3D.y = length;
				}
				Point point2 = scaleInfo.m_engine3D.Project(ref point3D);
				count = Math.Abs(point2.X - point.X) / labelSize.Width;
				// Vertical axes, or axes without RotateText, also count along the projected Y span
				// and take the larger count.
				if (!horizontalAxis || (this.axisStyles & AxisStyles.RotateText) == AxisStyles.None)
				{
					int countY = Math.Abs(point2.Y - point.Y) / labelSize.Height;
					count = Math.Max(countY, count);
				}
			}
			// Step equals span divided by count, with count at least 1; for example, span 100 and
			// count 6 give 16.67. tickSpacing then sets a lower bound on the step.
			double num12 = Math.Abs(range / Math.Max(count, 1));
			num12 = Math.Max(num12, this.tickSpacing);
			double num13 = num12;
			// Rounding through layoutCache applies only when no labels were measured and RoundStep
			// is set.
			if (!createTextSize && (this.axisStyles & AxisStyles.RoundStep) != AxisStyles.None)
			{
				this.layoutCache.RoundSteps(range, ref num13, ref num12);
			}
			// A zero step is marked by setting both steps to -1.
			if (num13 == 0.0)
			{
				this.stepBase = this.minimumStep = -1.0;
				return;
			}
			if (this.tickOffset != 1.0)
			{
				// Rounds up to a multiple of tickOffset: 16.67 with tickOffset 5 gives
				// ceiling(3.33) = 4, so the step is 20.
				num13 = GeometryHelper.CeilingWithTolerance(num13 / this.tickOffset) * this.tickOffset;
			}
			if (createTextSize || this.pixelsPerUnit != 1.0)
			{
				// The step is likewise rounded up to a multiple of pixelsPerUnit, and the base
				// step takes the same value.
				num12 = (num13 = GeometryHelper.CeilingWithTolerance(num13 / this.pixelsPerUnit) * this.pixelsPerUnit);
			}
			// Auto steps are stored negative; stepBase is written only if it has not already been
			// given a positive value.
			this.minimumStep = -num13;
			if (this.stepBase <= 0.0)
			{
				this.stepBase = -num12;
			}
		}

		internal RepaintFlags AffectedMargins
		{
			get
			{
				return this.repaintFlags;
			}
		}

		private void ApplyLabelRotation(AxisPhase phase)
		{
			// Measured shows two unrotated rows, Initial one unrotated row, Scaled tilts labels 45
			// degrees and Laid 90 degrees; any other phase leaves the settings unchanged.
			switch (phase)
			{
				case AxisPhase.Measured:
					this.axisStyles |= AxisStyles.Show2Levels;
					this.angleDegrees = 0;
					return;
				case AxisPhase.Initial:
					this.axisStyles &= ~AxisStyles.Show2Levels;
					this.angleDegrees = 0;
					return;
				case AxisPhase.Scaled:
					this.axisStyles &= ~AxisStyles.Show2Levels;
					this.angleDegrees = 45;
					return;
				case AxisPhase.Laid:
					this.axisStyles &= ~AxisStyles.Show2Levels;
					this.angleDegrees = 90;
					return;
				default:
					return;
			}
		}

		private void OrderRanges()
		{
			AxisFormatHelper.Swap(ref this.valueRange, ref this.scaleOrigin);
			AxisFormatHelper.Swap(ref this.minimumValue, ref this.maximumValue);
		}

		internal bool ExpandRange(double value)
		{
			// Returns true when either extreme moved, and does nothing without AutoScale or for
			// hidden values.
			bool result = false;
			if ((this.axisStyles & AxisStyles.AutoScale) == AxisStyles.None)
			{
				return false;
			}
			if (DataValues.IsHiddenValue(value))
			{
				return false;
			}
			if ((this.axisStyles & AxisStyles.Inverted) != AxisStyles.None)
			{
				// On inverted axes scaleOrigin holds the smallest value and valueRange the
				// largest; reversed or unset (MaxValue) extremes are put in order first.
				if (this.valueRange < this.scaleOrigin || this.valueRange == double.MaxValue)
				{
					this.OrderRanges();
				}
				if (value < this.scaleOrigin)
				{
					this.scaleOrigin = value;
					result = true;
				}
				if (value > this.valueRange)
				{
					this.valueRange = value;
					result = true;
				}
			}
			else
			{
				// On normal axes valueRange holds the smallest value and scaleOrigin the largest.
				// For example, with 5 and 20, a value of 30 moves scaleOrigin to 30.
				if (value < this.valueRange)
				{
					this.valueRange = value;
					result = true;
				}
				if (value > this.scaleOrigin)
				{
					this.scaleOrigin = value;
					result = true;
				}
			}
			return result;
		}

		internal ValueFormat GetActiveFormat()
		{
			// A label format, when set, overrides the value format.
			if (this.labelFormat != null)
			{
				return this.labelFormat;
			}
			return this.valueFormat;
		}

		/// <summary>
		/// Returns the visible range. When applyScale is set, the values are converted back from the
		/// logarithmic scale and the first one is guaranteed to be the smaller.
		/// </summary>
		internal void GetRange(out double min, out double max, bool applyScale)
		{
			if (!applyScale)
			{
				min = this.visibleMinimum;
				max = this.visibleMaximum;
				return;
			}
			if (this.visibleMinimum < this.visibleMaximum)
			{
				min = this.FromLogScale(this.visibleMinimum);
				max = this.FromLogScale(this.visibleMaximum);
			}
			else
			{
				min = this.FromLogScale(this.visibleMaximum);
				max = this.FromLogScale(this.visibleMinimum);
			}
		}

		private void UpdatePixelScale(int length, bool is3D)
		{
			if (is3D)
			{
				length -= this.leftPadding + this.rightPadding;
			}
			// zoomStart is pixels per unit of visible span, falling back to 1 when the range is
			// unset or empty so there is no division by zero. For example, length 500 over 0..100
			// gives 5.
			if (this.minimumValue == double.MaxValue || this.visibleMaximum == this.visibleMinimum)
			{
				this.zoomStart = 1.0;
			}
			else
			{
				this.zoomStart = length / (this.visibleMaximum - this.visibleMinimum);
			}
		}

		protected internal virtual int ValueToPixel(ScaleInfoBase scaleInfo, double dValue)
		{
			// Adding 0.5 makes the later int cast round. For example, log value 12.3,
			// visibleMinimum 10 and zoom 5 give 11.5 + 0.5 = 12.
			double num = (this.ToLogScale(dValue) - this.visibleMinimum) * this.zoomStart + 0.5;
			// The offset is bounded before the int cast.
			if (num > 1.073741823E+09)
			{
				num = 1.073741823E+09;
			}
			else
			{
				if (num < -1.073741824E+09)
				{
					num = -1.073741824E+09;
				}
			}
			num += this.leftPadding;
            // The axis origin pixel plus a signed offset, where the sign sets which way values
            // grow on screen.
            if (this.isYAxis)
            {
                return scaleInfo.m_minYPix + scaleInfo.m_ySign * (int)num;
            }
            else
            {
                return scaleInfo.m_minXPix + scaleInfo.m_xSign * (int)num;
            }
		}

		protected internal virtual double PixelToValue(ScaleInfoBase scaleInfo, int xyPixel)
		{
			double num;
			if (this.isYAxis)
			{
				// Reverses ValueToPixel: it removes the origin and padding, divides by zoom and
				// sign, adds visibleMinimum, and then leaves log space.
				num = (xyPixel - scaleInfo.m_minYPix - scaleInfo.m_ySign * this.leftPadding) / (this.zoomStart * scaleInfo.m_ySign) + this.visibleMinimum;
			}
			else
			{
				num = (xyPixel - scaleInfo.m_minXPix - scaleInfo.m_xSign * this.leftPadding) / (this.zoomStart * scaleInfo.m_xSign) + this.visibleMinimum;
			}
			return this.FromLogScale(num);
		}

		internal double FromLogScale(double value)
		{
			double result;
			// A stepSize of zero means a linear axis; otherwise stepSize is the base, and base e
			// uses Math.Exp.
			if (this.stepSize != 0.0)
			{
				if (this.stepSize != 2.718281828459045)
				{
					result = Math.Pow(this.stepSize, value);
				}
				else
				{
					result = Math.Exp(value);
				}
			}
			else
			{
				result = value;
			}
			return result;
		}

		internal double ToLogScale(double value)
		{
			double result;
			if (this.stepSize == 0.0)
			{
				result = value;
			}
			else if (value <= 0.0)
			{
				result = -this.valueFormat.Decimals;
			}
			else if (this.stepSize == 10.0)
			{
				result = Math.Log10(value);
			}
			else if (this.stepSize != 2.718281828459045)
			{
				result = AxisFormatHelper.Log(value, this.stepSize);
			}
			else
			{
				result = Math.Log(value);
			}
			return result;
		}

        internal void UpdateMarginFlags(ScaleInfoBase scaleInfo)
        {
            bool isHorizontal = this.IsHorizontal(scaleInfo);
            bool farSide = this.IsFarSide(scaleInfo);
            // The far side uses the top or right margin, and the near side uses the bottom or left
            // margin; both formats receive the same flags so their changes repaint that margin.
            if (farSide)
            {
                this.repaintFlags = isHorizontal ? RepaintFlags.Top : RepaintFlags.Right;
            }
            else
            {
                this.repaintFlags = isHorizontal ? RepaintFlags.Bottom : RepaintFlags.Left;
            }
            this.valueFormat.AffectedMargins = this.repaintFlags;
            if (this.labelFormat != null)
            {
                this.labelFormat.AffectedMargins = this.repaintFlags;
            }
        }

		private void SetPadding(int left, int right)
		{
			this.leftPadding = left;
			this.rightPadding = right;
		}

		internal void DrawAxis(ScaleInfoBase scaleInfo, IGraphicsEx graphicsObject, ref Rectangle objectArea, RepaintFlags rp)
		{
			this.UpdateMarginFlags(scaleInfo);
			// Only when this axis's margin is being laid out does it auto-range and pass its
			// measured size with objectArea; custom grid lines are measured in every case.
			if ((this.repaintFlags & rp) != RepaintFlags.None)
			{
				this.ApplyAutoRange(scaleInfo);
				AxisFormatHelper.InflateShrink(ref objectArea, this.repaintFlags, this.MeasureAdjustedSize(scaleInfo, graphicsObject));
			}
			if (this.customGridLines != null)
			{
				this.customGridLines.MeasureLabels(scaleInfo, this, rp, ref objectArea, graphicsObject);
			}
		}

		private void InvalidateMargins()
		{
            Repaint(this.repaintFlags | RepaintFlags.Axes | RepaintFlags.Plot);
		}

		internal int MeasureAdjustedSize(ScaleInfoBase scaleInfo, IGraphicsEx graphicsObject)
		{
			// A hidden axis takes no margin space.
			if (!this.IsAxisVisible())
			{
				return 0;
			}
			Rectangle[] margins = scaleInfo.GetMarginsArray();
			return this.BuildPaintInfo(scaleInfo, graphicsObject, scaleInfo.IsFlag(AttributesFlags.Show3D), margins).adjustedSize;
		}

		/// <summary>
		/// Returns the label collection in use. Guaranteed to not return null.
		/// </summary>
		internal ILabelCollection GetActiveLabels()
		{
			ILabelCollection result = null;
			// With IgnoreLabels neither collection is used; otherwise non-empty major labels come
			// first, then custom labels, and a null result becomes the shared empty collection.
			if ((this.axisStyles & AxisStyles.IgnoreLabels) == AxisStyles.None)
			{
				bool flag = false;
				result = this.majorLabels;
				if (this.majorLabels != null)
				{
					flag = !this.majorLabels.IsEmpty;
				}
				if (!flag)
				{
					result = this.customLabels;
				}
			}
			if (result == null)
			{
				result = EmptyLabelCollection.GetInstance();
			}
			return result;
		}

        private ILabelCollection MeasureLabels(IGraphicsEx graphics, bool useLabelFormat, out Size labelSize)
        {
            Size size = default(Size);
            ILabelCollection presentLabelCollection = this.GetActiveLabels();
            // Existing labels are measured by their text; with no labels, the formatted range
            // endpoints are measured instead.
            if (!presentLabelCollection.IsEmpty)
            {
                bool flag;
                size = presentLabelCollection.GetTextExtent(graphics, this.Font, true, out flag);
            }
            else
            {
                size = this.MeasureRange(graphics, this.Font, useLabelFormat);
            }
            // Each label gets 2 extra pixels of width and 1 of height.
            labelSize = new Size(size.Width + 2, size.Height + 1);
            return presentLabelCollection;
        }

        private Size MeasureValueText(IGraphicsEx graphics, Font font, double value, double fallback, ValueFormat format)
        {
            string str;
            // An invalid value falls back to the other extreme, and if both are invalid the size
            // is zero.
            if (!IsValidValue(value))
            {
                value = fallback;
            }
            if (!IsValidValue(value))
            {
                return new Size(0, 0);
            }
            // The value is scaled by pixelsPerUnit and tickOffset, as the displayed labels are.
            str = format.FormatNumber(value * this.pixelsPerUnit / this.tickOffset);
            return graphics.MeasureString(str, font).ToSize();
        }

        internal Size MeasureRange(IGraphicsEx graphics, Font font, bool useLabelFormat)
        {
            ValueFormat valueFormat;
            if (useLabelFormat)
            {
                valueFormat = this.GetActiveFormat();
            }
            else
            {
                valueFormat = this.valueFormat;
            }
            // Date-time formats are measured through the MeasureLabels overload instead of by
            // endpoints.
            if (valueFormat.IsDateTime)
            {
                return this.MeasureLabels(graphics, font, valueFormat);
            }
            Size maxSize = this.MeasureValueText(graphics, font, this.maximumValue, this.scaleOrigin, valueFormat);
            Size minSize = this.MeasureValueText(graphics, font, this.minimumValue, this.valueRange, valueFormat);
            // Width and height are each the larger of the two endpoint sizes.
            return new Size(Math.Max(minSize.Width, maxSize.Width), Math.Max(minSize.Height, maxSize.Height));
        }
    }
}
