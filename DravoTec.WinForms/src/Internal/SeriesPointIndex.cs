/*
 * Identifies a point within a series, compared by series and point only; inBetween does not affect
 * equality or hashing.
 */
namespace DravoTec.WinForms.Internal
{
	public sealed class SeriesPointIndex
	{
		public int				series;
		public int				point;
		public bool				inBetween;
		public SeriesPointIndex(int series, int point)
		{
			this.series = series;
			this.point  = point;
		}
		public override bool Equals(object obj)
		{
			SeriesPointIndex spi = obj as SeriesPointIndex;
			if (spi == null || spi.series != series || spi.point != point)
				return false;
			return true;
		}
		public override int GetHashCode()
		{
			return series * 0xFFFF + point;
		}

		/// <summary>
		/// Boxes a non-negative series index and maps any negative one to InternalEnum.All.
		/// </summary>
		public object SeriesInternal
		{
			get
			{
				if (series >= 0)
					return series;
				return InternalEnum.All;
			}
		}

		public enum InternalEnum
		{
			All = 0
		}
	}
}
