using System.Management;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight {
	/// <summary>
	/// Resolves the elements of <see cref="SeriesPointInfo"/>
	/// </summary>
	public sealed class SeriesPointResolver : IHighlightResolver{
		int firstSeries;
		int firstPoint;
		int lastSeries;
		
		Pane pane;
		Chart chart;
		Axis yAxis;
		Axis xAxis;

		bool inBetween;
		bool connectedMarkers; // to detect the hits when connected markers are displayed

		// the point reported by hit test. sometimes, the treatment deals with realpoint instead of spt.Point and give a more 
		// accurate result since the spt.Point could be a different value
		int realPoint;

		/// <summary>
		/// lastSeries covers the whole series group: with group start 3 and size 2, series 3 and 4
		/// match and lastSeries is 5 (exclusive). A series of -1 leaves lastSeries at 0.
		/// </summary>
		public SeriesPointResolver( Chart chart, int series, int point, Pane pane, bool inBetween, bool connectedMarkers, int realPoint ){
			this.chart = chart;
			firstPoint = point;
			if (series == -1) {
				firstSeries = -1;
			}
			else {
				int size;
				int tmpFirstSeries;
				chart.GetSeriesGroupSize(series, out tmpFirstSeries, out size);
				firstSeries = tmpFirstSeries;
				lastSeries = tmpFirstSeries + size;
			}
			// Axes are kept only when a whole series is pointed at (point -1); the axis cases of
			// GetState leave those two axes normal and dim the others.
			if( chart != null && series != -1 && point == -1 ) {
				// Skipped when series is -1, since there is then no series to take the axes from.
				SeriesAttributes sa = chart.Series[ series ];
				yAxis = sa.AxisY;
				xAxis = sa.AxisX;
			}
			this.pane = pane;
			this.inBetween = inBetween;
			this.connectedMarkers = connectedMarkers;
			this.realPoint = realPoint;
		}

		/// <summary>
		/// realPoint defaults to the point itself, so ForcePoint makes no difference unless a
		/// distinct hit-test point is given.
		/// </summary>
		public SeriesPointResolver(Chart chart, int series, int point, Pane pane, bool inBetween, bool connectedMarkers)
			: this(chart, series, point, pane, inBetween, connectedMarkers, point) {
		}

		public SeriesPointResolver( Chart chart, int series, int point )
			: this( chart, series, point, null, false, false ){
		}

		#region IHighlightResolver interface
		/// <summary>
		/// Only the first series, first point and inBetween are compared; the pane,
		/// connectedMarkers and realPoint are ignored, so resolvers that differ only in those count
		/// as equal.
		/// </summary>
		public override bool Equals(object obj) {
			SeriesPointResolver spr = obj as SeriesPointResolver;
			if ( spr == null ) {
				return false;
			}
			else if ( firstSeries != spr.firstSeries ) {
				return false;
			}
			else if ( firstPoint != spr.firstPoint ) {
				return false;
			}
			else if ( inBetween != spr.inBetween ) {
				return false;
			}
			else {
				return true;
			}
		}
		/// <summary>
		/// Reference-based hash while Equals compares values, so two equal resolvers can hash
		/// differently; keep that in mind before using them as dictionary or set keys.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}

 		private bool IfMatchesPoint( SeriesPointInfo spt ) {
			int point;

		    // Point -2 marks an adornment, which matches whatever point this resolver holds.
		    if(spt.Point == -2) {
		        // adornment point
                return true;
		    }

			// this hitTest is for a point
			if ( spt.ForcePoint ) {
				point = realPoint;
			}
			else {
				point = firstPoint;
			}
			// without connected markers on both sides only the point itself matches
			if ( !connectedMarkers || !spt.ConnectedMarkers ) {
				return ( spt.Point == point );
			}
			// Pointing at a line (inBetween): that line matches, and so does the marker one index
			// later. With point 4, markers 4 and 5 match.
			if ( inBetween ) {
				if ( spt.InBetween ) {
					return ( spt.Point == point );
				}
				// a marker matches the line that ends on it
				if ( spt.Point == point ) {
					return true;
				}
				return ( spt.Point - 1 == point );
			}
			// Pointing at a marker: that marker matches, and so does the line before it. With
			// point 4, lines 4 and 3 match.
			if ( !spt.InBetween ) {
				return ( spt.Point == point );
			}
			// a line matches the markers at both of its ends
			if ( spt.Point == point ) {
				return true;
			}
			return ( spt.Point == point - 1 );
		}

		private bool IfMatchesSeries( SeriesPointInfo spt ) {
			// this hitTest is not on a series
			if ( spt.Series == -2 ) {
				return true;
			}
			// this series is deeper (first series is 0)
			if ( spt.Series < firstSeries ) {
				return false;
			}
			// this series is upper
			if ( spt.Series >= lastSeries ) {
				return false;
			}
			return true;
		}

		HighlightState IHighlightResolver.GetState( HighlightType itemType, object item ) {
			SeriesPointInfo spt = null;
			bool hlStyle=false;
			int thisPoint = firstPoint;
		    CustomGridLine customGridLine;
			AxisSection section;

			// These three item types must pass a SeriesPointInfo; any other object yields null and
			// the ForcePoint read throws.
			if ( itemType == HighlightType.Series || itemType == HighlightType.Point || itemType == HighlightType.SeriesPoint ) {
				spt = item as SeriesPointInfo;
				if ( spt.ForcePoint ) {
					thisPoint = realPoint;
				}
			}
		
			switch ( itemType ) {
				case HighlightType.Series:
					// Only a whole-series hover (point -1) affects series-level items; a point
					// hover leaves them normal.
					if ( thisPoint != -1 ) {
						return HighlightState.Normal;
					}
					hlStyle = IfMatchesSeries( spt );
					if ( hlStyle ) {
						return HighlightState.Highlighted;
					}
					// Series outside the group are dimmed only in the hovered pane. With no pane
					// or no chart, everything outside the group is dimmed.
					if ( pane == null || chart == null || pane == chart.Series[ spt.Series ].Pane ) {
						return HighlightState.Dimmed;
					}
					return HighlightState.Normal;

				case HighlightType.Point:
					// Point-level items react only to a point hovered across all series (series
					// -1).
					if ( firstSeries != -1 ) {
						return HighlightState.Normal;
					}
					if ( IfMatchesPoint( spt ) ) {
						return HighlightState.Highlighted;
					}
					return HighlightState.Dimmed;

				// highlight style is on SeriesPoint
				case HighlightType.SeriesPoint:
					// Starts highlighted and is narrowed by whichever of series and point are set.
					// With both at -1, every SeriesPoint is highlighted.
					hlStyle = true;
					if ( firstSeries != -1 ) {
						hlStyle &= IfMatchesSeries( spt );
					}
					else if ( pane != null && chart.Series[ spt.Series ].Pane != pane ) {
						// series in other panes are left untouched
						return HighlightState.Normal;
					}
					if ( thisPoint != -1 ) {
						hlStyle &= IfMatchesPoint( spt );
					}
					if ( hlStyle ) {
						return HighlightState.Highlighted;
					}
					else {
						return HighlightState.Dimmed;
					}

				case HighlightType.Axis:
				case HighlightType.AxisValue:
					// Axes react only to a whole-series hover. The series' own X and Y axes stay
					// normal, and other axes in the same pane are dimmed.
					if ( thisPoint != -1 || firstSeries == -1 ) {
						return HighlightState.Normal;
					}
					// Both axis cases expect an AxisValue; any other item type throws
					// InvalidCastException.
					AxisValue atest = (AxisValue)item;
					if (atest.Axis == yAxis || atest.Axis == xAxis)
                        return HighlightState.Normal;
					if ( pane == null || pane == atest.Axis.GetPane() )
						return HighlightState.Dimmed;
					return HighlightState.Normal;

				case HighlightType.AxisSection:
					section = ((AxisSectionTest)item).Section;
					// Section series -3 stays normal; any other negative value is dimmed. A
					// section bound to the hovered first series is highlighted.
					if ( section.Series < 0 ) {
						if ( section.Series == -3 ) {
							return HighlightState.Normal;
						}
						return HighlightState.Dimmed;
					}
					else if ( section.Series == firstSeries ) {
						return HighlightState.Highlighted;
					}
					else {
						return HighlightState.Dimmed;
					}

				case HighlightType.AxisSectionText:
					return HighlightState.Normal;

				case HighlightType.Attributes:
					return HighlightState.Normal;

                case HighlightType.CustomGridLine:
                    customGridLine = (CustomGridLine)item;
                    // Same rule as for axis sections: -3 normal, other negatives dimmed, first
                    // series highlighted.
                    if (customGridLine.Highlight.Series < 0) {
                        if (customGridLine.Highlight.Series == -3)
                            return HighlightState.Normal;
                        return HighlightState.Dimmed;
                    }
                    if (customGridLine.Highlight.Series == firstSeries)
                        return HighlightState.Highlighted;
                    else
                        return HighlightState.Dimmed;
      		}
			return HighlightState.Normal;
		}
		
		Highlightable IHighlightResolver.CanHighlight( HighlightType itemType, object item ) {
			SeriesPointInfo spt = null;
			int thisPoint = firstPoint;

			if ( itemType == HighlightType.Series || itemType == HighlightType.Point || itemType == HighlightType.SeriesPoint ) {
				spt = item as SeriesPointInfo;
				if ( spt.ForcePoint ) {
					thisPoint = realPoint;
				}
			}
			switch ( itemType ) {
				case HighlightType.Series:
					// CanHighlight writes the resolved indices back into the item so the caller
					// sees which element this resolver targets.
					if ( firstSeries == -1 || thisPoint != -1 ) {
						return Highlightable.No;
					}
					spt.Series = firstSeries;
					return Highlightable.Yes;
				case HighlightType.Point:
					if ( thisPoint == -1 || firstSeries != -1 ) {
						return Highlightable.No;
					}
					spt.Point = thisPoint;
					return Highlightable.Yes;
				case HighlightType.SeriesPoint:
					if ( thisPoint == -1 || firstSeries == -1 ) {
						return Highlightable.No;
					}
					spt.Point = thisPoint;
					spt.Series = firstSeries;
					return Highlightable.Yes;
				case HighlightType.Axis:
					if ( thisPoint != -1 || firstSeries == -1 ) {
						return Highlightable.No;
					}
					// Unknown is added to Yes, so an axis may be highlighted but the answer is not
					// final for a whole-series hover.
					return Highlightable.Yes | Highlightable.Unknown;
			}
			return Highlightable.No;
		}

		bool IHighlightResolver.OnKey( bool shift, KeyEventArgs ke ) {
			return false;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()	{
			// The hit element takes the negation of inBetween.
			return new HighlightingEventArgs(new SeriesPointHitElement(chart,firstSeries,firstPoint, !inBetween, connectedMarkers));
		}
#endregion
	}

	/// <summary>
	/// Resolves the elements of <see cref="Attributes"/>
	/// </summary>
	public sealed class PointAttributesResolver : IHighlightResolver {
		PointAttributes attr;
		Chart chart;
		public PointAttributesResolver( Chart chart, PointAttributes attributes ){
			this.chart = chart;
			attr = attributes;
		}

		/// <summary>
		/// Attribute sets are compared by reference.
		/// </summary>
		public override bool Equals(object obj) {
			PointAttributesResolver par = obj as PointAttributesResolver;
			if ( par == null ) {
				return false;
			}
			return attr == par.attr;
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		#region IHighlightResolver interface
		HighlightState IHighlightResolver.GetState( HighlightType itemType, object item ) {
			PointAttributes a;
			SeriesPointInfo spt;

			switch ( itemType ) {
				case HighlightType.Series:
					// Never means series-level items take no part while an attribute set is
					// hovered.
					return HighlightState.Never;
				case HighlightType.Point:
					return HighlightState.Normal;
				case HighlightType.SeriesPoint:
					spt = (SeriesPointInfo)item;
					// Negative indices (such as -2 adornments) are not real data points and stay
					// normal.
					if ( spt.Point < 0 ) {
						return HighlightState.Normal;
					}
					if ( spt.Series < 0 ) {
						return HighlightState.Normal;
					}

					// Looks up the attributes assigned to that data point; it highlights only if
					// it is the same instance as the hovered set.
					a = chart.Points.GetAttributesAt(spt.Series, spt.Point);
					// if a has already the point attributes assigned to the datapoint then return highlighted
					if ( a == attr ) {
						return HighlightState.Highlighted;
					}
					// if not return dimmed
					else {
						return HighlightState.Dimmed;
					}

				case HighlightType.Attributes:
					a = (PointAttributes)item;
					if ( a == attr ) {
						return HighlightState.Highlighted;
					}
					else {
						// if not return dimmed
						return HighlightState.Dimmed;
					}
			}
			return HighlightState.Normal;
		}
		
		Highlightable IHighlightResolver.CanHighlight( HighlightType itemType, object item ) {
			switch ( itemType ) {
				case HighlightType.SeriesPoint:
					// Unknown added because whether a given point uses this attribute set is only
					// known when GetState looks it up.
					return Highlightable.Yes | Highlightable.Unknown;
				case HighlightType.Attributes:
					return Highlightable.Yes;
			}
			return Highlightable.No;
		}

		bool IHighlightResolver.OnKey( bool shift, KeyEventArgs ke ) {
			return false;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()	{
			return new HighlightingEventArgs(attr);
		}
		#endregion
	}

	/// <summary>
	/// Contains information on the series and point indices of the highlighted element.
	/// </summary>
	public sealed class SeriesPointInfo {
		int series;
		int point;
		bool inBetween;
		bool connectedMarkers;
		bool forcePoint;
		
		public SeriesPointInfo() {}
		/// <summary>
		/// Gets/sets the index to the series.
		/// </summary>
		public int Series {
			get {
				return series;
			}
			set {
				series = value;
			}
		}
		/// <summary>
		/// Gets/sets the index to the point.
		/// </summary>
		public int Point {
			get {
				return point;
			}
			set {
				point = value;
			}
		}
		/// <summary>
		/// Hints if a line is highlighted
		/// </summary>
		public bool InBetween {
			get {
				return inBetween;
			}
			set {
				inBetween = value;
			}
		}
		public bool ConnectedMarkers {
			get {
				return connectedMarkers;
			}
			set	{
				connectedMarkers = value;
			}
		}
		public bool ForcePoint {
			get {
				return forcePoint;
			}
			set	{
				forcePoint = value;
			}
		}
	}

	/// <summary>
	/// Default resolver for Axis
	/// </summary>
	public class AxisResolver : IHighlightResolver {
		Axis axis;
		public AxisResolver( Axis axis ){
			this.axis = axis;
		}

		public override bool Equals(object obj) {
			AxisResolver ar = obj as AxisResolver;
			if ( ar == null ) {
				return false;
			}
			return axis == ar.axis;
		}
		public override int GetHashCode() {
			return axis == null ? 0 : axis.GetHashCode();
		}
	#region IHighlightResolver interface
		HighlightState IHighlightResolver.GetState( HighlightType itemType, object item ) {
			AxisValue av;
			switch ( itemType ) {
				case HighlightType.Axis:
					// Expects an AxisValue; any other item throws InvalidCastException.
					av = (AxisValue)item;
					if ( av.Axis == axis ) {
						// if this axis is the one
						return HighlightState.Highlighted;
					}
					else if ( av.Axis.IsYAxis() != axis.IsYAxis() ) {
						// an axis of the other orientation is left normal
						return HighlightState.Normal;
					}
					// if not return dimmed
					return HighlightState.Dimmed;
			}
			return HighlightState.Normal;
		}
		Highlightable IHighlightResolver.CanHighlight( HighlightType itemType, object item ) {
			if ( itemType == HighlightType.Axis ) {
				AxisValue av = (AxisValue)item;
				// Points the probe at this resolver's axis, so the caller learns which axis is
				// targeted.
				av.Axis = axis;
				return Highlightable.Yes;
			}
			return Highlightable.No;
		}

		bool IHighlightResolver.OnKey( bool shift, KeyEventArgs ke ) {
			return false;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()	{
			return new HighlightingEventArgs(axis);
		}
#endregion
	}

	/// <summary>
	/// Holds information on an axis and its value
	/// </summary>
	public sealed class AxisValue {
		Axis axis;
		/// <summary>
		/// Left at 0 when built with the axis-only constructor.
		/// </summary>
		double val;	// in chart data coords (before scaling)
		public AxisValue( Axis axis, double value ){
			this.axis = axis;
			val = value;
		}
		public AxisValue( Axis axis ) {
			this.axis = axis;
		}
		/// <summary>
		/// Used internally to associate an axis to this class
		/// </summary>
		public Axis Axis {
			get {
				return axis;
			}
			set	{
				axis = value;
			}
		}
		/// <summary>
		/// The value on the axis (data coords)
		/// </summary>
		public double Value {
			get {
				return val;
			}
			set	{
				val = value;
			}
		}
	}

	/// <summary>
	/// implementation for Axis section returns highlight if the point belongs to the axis section itself
	/// </summary>
	public class AxisSectionResolver : AxisValueResolver	{
		private double from;
		private double to;
		AxisSection section;

		public override bool Equals(object obj) {
			AxisSectionResolver asr = obj as AxisSectionResolver;
			if ( asr == null ) {
				return false;
			}
			// compare based on axisSection not on axisValue
			return asr.section == section;
		}
		/// <summary>
		/// The hash follows the section, matching Equals, so this throws if the section is null.
		/// </summary>
		public override int GetHashCode() {
			return section.GetHashCode();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public AxisSectionResolver( Chart chart, Axis axis, AxisSection section )
			: base( chart, axis, 0, HighlightCondition.GreaterThan, false ){
			// The bounds are copied once, so later changes to the section's From or To do not
			// reach this resolver.
			this.from = section.From;
			this.to = section.To;
			this.section = section;
		}

		protected override HighlightState CheckDataValue( double value ) {
			bool b;
			// Inclusive range: with From 10 and To 20, the values 10 and 20 highlight and 20.1
			// dims. If From is greater than To, nothing highlights.
			if ( value < from ) {
				b = false;
			}
			else if ( value <= to ) {
				b = true;
			}
			else {
				b = false;
			}
			// ShiftPressed flips the result, highlighting everything outside the section.
			if ( ShiftPressed ) {
				b = !b;
			}
			if ( b )	{
				return HighlightState.Highlighted;
			}
			else {
				return HighlightState.Dimmed;
			}
		}

		public override HighlightState GetState(HighlightType itemType, object item) {
			AxisSectionTest ast;
			
			if ( itemType != HighlightType.AxisSection && itemType != HighlightType.AxisSectionText ) {
				// All axes are dimmed so the section itself stands out.
				if ( itemType == HighlightType.Axis ) {
					return HighlightState.Dimmed;
				}
				return base.GetState( itemType, item );
			}
			// Both section item types are expected to carry an AxisSectionTest; only this
			// resolver's own section instance is highlighted.
			ast = (AxisSectionTest)item;
			if ( ast.Section == section ) {
				return HighlightState.Highlighted;
			}
			else {
				return HighlightState.Dimmed;
			}
		}
	}

	/// <summary>
	/// Holds an axis and one of its sections
	/// </summary>
	public sealed class AxisSectionTest {
		Axis axis;
		AxisSection section;
		public AxisSectionTest(Axis axis, AxisSection section) {
			this.axis = axis;
			this.section = section;
		}
		public AxisSection Section {
			get {
				return section;
			}
		}
		public Axis Axis {
			get	{
				return axis;
			}
		}
	}
}
