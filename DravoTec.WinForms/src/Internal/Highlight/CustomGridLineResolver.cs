/*
 * Highlights one custom grid line by reusing the axis-value rating for its axis, value and
 * condition, with axis value labels off. Through the interface, grid lines are rated by identity,
 * and the grid line's highlight series limits which series are rated.
 */
namespace DravoTec.WinForms.Internal.Highlight
{
    public sealed class CustomGridLineResolver : AxisValueResolver, IHighlightResolver
    {
        private CustomGridLine _gridLine;

        public CustomGridLineResolver(Chart chart, CustomGridLine gridLine) :
            base(chart, gridLine.Axis, gridLine.Value, gridLine.Highlight.Condition, false)
        {
            _gridLine = gridLine;
        }

        HighlightState IHighlightResolver.GetState(HighlightType type, object item)
        {
            // Only calls through IHighlightResolver reach this method, since the base virtual
            // GetState is not overridden.
            if (type != HighlightType.CustomGridLine)
                return base.GetState(type, item);

            // Reference comparison: this exact grid line is highlighted, every other one dimmed.
            if (item == _gridLine)
            {
                return HighlightState.Highlighted;
            }
            return HighlightState.Dimmed;
        }

        HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()
        {
            return new HighlightingEventArgs(_gridLine);
        }

        protected override int Series
        {
            get
            {
                return _gridLine.Highlight.Series;
            }
        }
    }
}
