/*
 * Sets the graphics object's current object to the series, point or series-point being drawn, to
 * mark it for selection. Series and point lookups assign only a non-null result and otherwise
 * leave the previous object in place.
 */
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms{
	sealed partial class SeriesMarkPainter :  PaintMarkBase{
		public override void SelectSeriesPointUIObject(int series,int point)
		{
		}
		public override void SelectSeriesPointUIObject(int series,int point,bool inBetween)
		{
			SeriesPointIndex obj=new SeriesPointIndex(series,point);
			obj.inBetween=inBetween;
			m_gx.CurrentObject=obj;
		}
		public override void SelectSeriesUIObject(int series)
		{
			object obj;
			if(chart.HasSeriesAttributes())
				obj = chart.Series.GetSeriesAt(series); // Null if not available
			else
				obj = null;
			if(obj!=null)
				m_gx.CurrentObject = obj;
		}
		public override void SelectPointUIObject(int point)
		{
			object obj;
			// The point index is mapped through GetPointIndex before its attributes are looked up.
			point = m_scaleInfo.m_data.GetPointIndex(point);
			if(chart.ShouldSerializePoint())
				obj = chart.Points.GetAttributesAt(-1,point); // Null if not available
			else
				obj = null;
			if(obj!=null)
				m_gx.CurrentObject = obj;
		}
	}
}
