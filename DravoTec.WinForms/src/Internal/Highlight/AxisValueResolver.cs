/*
 * Decides how chart elements are drawn while one axis value is highlighted, rating each item as
 * Highlighted, Dimmed or Normal against an axis, a threshold value and a greater-than or less-than
 * condition. The constructor records the axis, its pane and whether Shift is held. CanHighlight
 * tells the caller which item kinds take part and fills axis-value items with this axis and value.
 * GetState rates each item, and OnKey inverts the condition when Shift changes. Data points are
 * tested against the threshold through CheckDataValue, and the Series property lets subclasses
 * restrict rating to one series.
 */
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight
{
    public class AxisValueResolver : IHighlightResolver
    {
        private Axis _axis;
        private double _axisValue;
        private Chart _chart;
        /// <summary>
        /// While true, CheckDataValue uses the condition inverted by Exclude; it is read from the
        /// keyboard at construction and changed later by OnKey.
        /// </summary>
        protected bool ShiftPressed;
        private HighlightCondition _valueCondition;
        private Pane _pane;
        private bool _showAxisValue;

        public AxisValueResolver(Chart chart, Axis axis, double value, HighlightCondition valuesTest, bool showAxisValue)
        {
            _chart = chart;
            _axis = axis;
            _axisValue = value;
            _valueCondition = valuesTest;
            _showAxisValue = showAxisValue;
            // Reads the modifier state at the moment of construction, so a resolver created while
            // Shift is held starts with the inverted condition.
            ShiftPressed = (Control.ModifierKeys & Keys.Shift) != 0;
            _pane = _axis.GetPane();
        }

        /// <summary>
        /// Resolvers are equal when they share axis, threshold and Shift state; the condition and
        /// the showAxisValue flag are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            AxisValueResolver target = obj as AxisValueResolver;
            if (target == null)
                return false;
            return _axisValue == target._axisValue &&
                _axis == target._axis && 
                ShiftPressed == target.ShiftPressed;
        }

        /// <summary>
        /// Hash comes from the axis and axis value that Equals compares, so equal resolvers hash
        /// alike and match as hash keys.
        /// </summary>
        public override int GetHashCode()
        {
            return _axisValue.GetHashCode() ^ _axis.GetHashCode();
        }

        /// <summary>
        /// Swaps GreaterThan and LessThan; any other condition, such as None, comes back unchanged,
        /// which OnKey relies on to tell whether Shift can have any effect.
        /// </summary>
        private static HighlightCondition Exclude(HighlightCondition condition)
        {
            switch (condition)
            {
                case HighlightCondition.GreaterThan: return HighlightCondition.LessThan;
                case HighlightCondition.LessThan: condition = HighlightCondition.GreaterThan; break;
            }
            return condition;
        }

        /// <summary>
        /// With GreaterThan, values below the threshold are dimmed; with any other condition,
        /// values above it are dimmed, and a value equal to the threshold is always highlighted.
        /// Example with threshold 10 and GreaterThan: 7 gives Dimmed, 10 and 12 give Highlighted;
        /// with Shift held, 12 gives Dimmed.
        /// </summary>
        protected virtual HighlightState CheckDataValue(double value)
        {
            HighlightCondition condition = _valueCondition;

            if (ShiftPressed)
            {
                condition = Exclude(condition);
            }

            if ((condition == HighlightCondition.GreaterThan) && (value < _axisValue))
                return HighlightState.Dimmed;

            if ((condition != HighlightCondition.GreaterThan) && (value > _axisValue))
                return HighlightState.Dimmed;

            return HighlightState.Highlighted;
        }

        public virtual HighlightState GetState(HighlightType itemType, object item)
        {
            switch (itemType)
            {
                case HighlightType.Axis:
                case HighlightType.AxisValue:
                    // Both item kinds must carry an AxisValue, or the cast throws.
                    AxisValue test = (AxisValue)item;
                    Axis testAxis = test.Axis;
                    if (testAxis == _axis)
                    {
                        if (itemType != HighlightType.AxisValue)
                            return HighlightState.Highlighted;

                        // On the highlighted axis, value labels are rated only when showAxisValue
                        // is set: the exact threshold is highlighted, other values dimmed.
                        if (!_showAxisValue)
                            return HighlightState.Normal;

                        if (test.Value == _axisValue)
                            return HighlightState.Highlighted;

                        return HighlightState.Dimmed;
                    }

                    // Other axes stay normal unless they share this axis's orientation and pane,
                    // in which case they are dimmed.
                    if (_axis.IsYAxis() != testAxis.IsYAxis())
                        return HighlightState.Normal;

                    if (_axis.GetPane() != testAxis.GetPane())
                        return HighlightState.Normal;

                    return HighlightState.Dimmed;

                case HighlightType.AxisSection:
                    if (_showAxisValue)
                        return HighlightState.Dimmed;
                    return HighlightState.Normal;

                case HighlightType.Series:
                case HighlightType.SeriesPoint:
                    SeriesPointInfo tspi = (SeriesPointInfo)item;
                    int ss = tspi.Series;
                    // A negative series index marks an item not tied to a series, which stays
                    // normal.
                    if (ss < 0)
                        return HighlightState.Normal;

                    // Series is -1 in this class, so this filter acts only in subclasses that name
                    // one series.
                    if (Series >= 0 && ss != Series)
                        return HighlightState.Dimmed;

                    SeriesAttributes test1Attr = _chart.Series[tspi.Series];
                    // Series in another pane are left normal; a null pane skips this check.
                    if (_pane != null && _pane != test1Attr.Pane)
                        return HighlightState.Normal;

                    // Picks the series' axis and the data array matching this axis's orientation;
                    // series plotted against a different axis are dimmed.
                    Axis axis = _axis.IsYAxis() ? test1Attr.AxisY : test1Attr.AxisX;
                    IDataArray data = _axis.IsYAxis() ? _chart.Data.Y : _chart.Data.X;
                    if (axis != _axis)
                        return HighlightState.Dimmed;

                    //test points only if the axis is value axis
                    if (!data.HasData)
                        return HighlightState.Normal;

                    // Without a condition, or for a whole series rather than a point, no value
                    // test runs and the item stays normal.
                    if (_valueCondition == HighlightCondition.None)
                        return HighlightState.Normal;

                    if (itemType != HighlightType.SeriesPoint)
                        return HighlightState.Normal;

                    int point = tspi.Point;
                    // A point item without a point index counts as matching.
                    if (point < 0)
                        return HighlightState.Highlighted;

                    HighlightState state = CheckDataValue(data[ss, point]);
                    // For a segment between connected markers both ends must pass: threshold 10,
                    // GreaterThan, values 12 then 8 give Highlighted then Dimmed, so the segment
                    // is dimmed. The last point has no next one and keeps its own state.
                    if (tspi.InBetween && tspi.ConnectedMarkers && state == HighlightState.Highlighted)
                    {
                        int next = point + 1;
                        if (next < _chart.Data.Points)
                            state = CheckDataValue(data[ss, next]);
                    }

                    return state;

                case HighlightType.AxisSectionText:
                    // Section text on this axis stays normal; section text on any other axis is
                    // dimmed.
                    if (((AxisSectionTest)item).Axis == _axis)
                        return HighlightState.Normal;
                    return HighlightState.Dimmed;

                case HighlightType.CustomGridLine:
                    // Custom grid lines in other panes are untouched; those in this axis's pane
                    // are dimmed.
                    if (((CustomGridLine)item).Axis.GetPane() != _axis.GetPane())
                        return HighlightState.Normal;
                    return HighlightState.Dimmed;
            }

            return HighlightState.Normal;
        }

        /// <summary>
        /// Index of the series the highlight is limited to; -1 means no limit, and subclasses
        /// override it.
        /// </summary>
        protected virtual int Series
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Plain points never take part; whole series take part unless a condition is set with no
        /// series chosen; series points only when a condition is set.
        /// </summary>
        public Highlightable CanHighlight(HighlightType itemType, object item)
        {
            switch (itemType)
            {
                case HighlightType.Point:
                    return Highlightable.No;

                case HighlightType.Series: 
                    if (_valueCondition == HighlightCondition.None)
                        return Highlightable.Yes | Highlightable.Unknown;
                    if (Series < 0)
                        return Highlightable.No;
                    return Highlightable.Yes | Highlightable.Unknown;

                case HighlightType.SeriesPoint:
                    if (_valueCondition == HighlightCondition.None)
                        return Highlightable.No;
                    return Highlightable.Yes | Highlightable.Unknown;

                case HighlightType.Axis:
                case HighlightType.AxisValue:
                    if (itemType == HighlightType.AxisValue && !_showAxisValue)
                        return Highlightable.No;
                    AxisValue test = (AxisValue)item;
                    // Writes this axis and threshold into the caller's AxisValue, so the item
                    // carries what is being highlighted.
                    test.Axis = _axis;
                    test.Value = _axisValue;
                    return Highlightable.Yes;
            }
            return Highlightable.No;
        }

        /// <summary>
        /// Returns true only when the Shift state changed and the condition is GreaterThan or
        /// LessThan, the ones Exclude inverts; ShiftPressed is then updated so later ratings use
        /// the flipped condition.
        /// </summary>
        bool IHighlightResolver.OnKey(bool contain, System.Windows.Forms.KeyEventArgs e)
        {
            if (ShiftPressed == e.Shift)
                return false;
            if (_valueCondition == Exclude(_valueCondition))
                return false;
            ShiftPressed = e.Shift;
            return true;
        }

        HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()
        {
            return new HighlightingEventArgs(_axis);
        }
    }
}
