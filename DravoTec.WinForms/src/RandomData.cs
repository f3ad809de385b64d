using System.ComponentModel;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	/// <summary>
	/// Represents the random data properties of a chart.
	/// </summary>
	[DisplayName("Data")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RandomData : IPersistable {
		DataValues values;
		RandomDataStyles flags;

		public RandomData() {
		}

		internal RandomData(DataValues values) {
			this.values = values;
		}

		/// <summary>
		/// Requires values to be set through the internal constructor or Attach, or this throws.
		/// </summary>
		private bool DesignMode { get { return values.Ambient.DesignMode; } }

		/// <summary>
		/// Regenerates the random data using the current setting resulting the chart to update immediately.
		/// </summary>
		public void Update() {
			FlagRandom(0, 0, RandomFlags.Invalidate);
		}

		private void FlagRandom(int series, int points, RandomFlags flags) {
			// While Disabled is set, no property change regenerates data.
			if ((this.flags & RandomDataStyles.Disabled) != 0)
				return;
			values.FlagRandom(series, points, flags);
		}

		internal void Attach(DataValues data) { values = data; }

		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		public override string ToString() { return "Data Settings"; }

		/// <summary>
		/// Gets or sets the data file to be loaded.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		public string File {
			get { return values.RandomDataFile; }
			set { values.RandomDataFile = value; }
		}

		/// <summary>
		/// Gets or sets the number of series.
		/// </summary>
		[DefaultValue(3), EldevexDescription("Data.Series")]
		[NotifyParentProperty(true)]
		public int Series {
			get { return values.Series; }
			// The setter passes only the new series count and leaves the point count at 0.
			set { FlagRandom(value, 0, RandomFlags.Invalidate); }
		}

		/// <summary>
		/// Gets or sets the number of points.
		/// </summary>
		[DefaultValue(10), EldevexDescription("Data.Points")]
		[NotifyParentProperty(true)]
		public int Points {
			get { return values.Points; }
			set { FlagRandom(0, value, RandomFlags.Invalidate); }
		}

		/// <summary>
		/// Gets or sets the prefered style of the random data.
		/// </summary>
		[DefaultValue(RandomDataStyles.None)]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public RandomDataStyles Style {
			get { return flags; }
			set {
				RandomDataStyles old = flags;
				flags = value;
				// A change that only toggles Disabled does not regenerate data. Any other change
				// to the style regenerates it.
				if ((flags^old) == RandomDataStyles.Disabled)
					return; 
				FlagRandom(0, 0, RandomFlags.Invalidate);
			}
		}

		/// <summary>
		/// Gets or sets the compaction ratio.
		/// </summary>
		[DefaultValue(0d), EldevexDescription("Data.CompactedBy")]
		[NotifyParentProperty(true)]
		public double CompactedBy { get { return values.CompactedBy; } set { values.CompactedBy = value; } }

		/// <summary>
		/// Resets the settings to their default values.
		/// </summary>
		public void Reset() {
			flags = RandomDataStyles.None;
			// Restores 3 series and 10 points, which match the DefaultValue attributes on Series
			// and Points.
			FlagRandom(3, 10, RandomFlags.Invalidate);
		}

		void IPersistable.Serialize(bool writeMode, IPersistBase store) {
			flags =(RandomDataStyles)store.Serialize("RandomDataStyles", flags, RandomDataStyles.None);
		}
	}
}
