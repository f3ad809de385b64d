using System;

namespace NeoFoxViewer
{
	/// <summary>
	/// Storage of one kind of sensor data (waveform, trend or inverse FFT): one row of points per
	/// channel, NumDevices times the members of the storage enum. Saved in .oes files by
	/// XmlSerializer, so its state is held in public fields.
	/// </summary>
	public class DataClass<T>
	{
		public T[][] Data = new T[0][];
		public int NumDevices;
		public int Cnt;					// next point to write; the points before it hold data
		public int Max;					// most points a row may grow to
		public int StorageSize;			// points allocated per row
		public bool Overflow;			// the rows filled up and writing started again at 0
		public double DataRate;
		public int PausedDataPointer = -1;
		public int AddInterval;
		public bool NewDataReceived;
		public int RestartShift;		// points dropped by the last restart at 0, for CheckIntervalWrite

		static readonly Func<T, double> ToDouble = typeof(T) == typeof(float) ? (Func<T, double>)(object)new Func<float, double>(v => v) : (Func<T, double>)(object)new Func<ushort, double>(v => v);

		public DataClass() { }

		public void Init(int numDevices, double dataRate, Type storageEnum, int size, int max)
		{
			NumDevices = numDevices;
			DataRate = dataRate;
			Max = max;
			StorageSize = size;
			Data = new T[numDevices * Enum.GetValues(storageEnum).Length][];
			for (int i = 0; i < Data.Length; i++)
				Data[i] = new T[size];
			Clear();
		}

		public void Clear()
		{
			Cnt = 0;
			Overflow = false;
			PausedDataPointer = -1;
			RestartShift = 0;
		}

		/// <summary>
		/// Makes room for n more points at Cnt: grows the rows up to Max, and once Max is reached
		/// starts again at 0.
		/// </summary>
		void MakeRoom(int n)
		{
			if (Cnt + n <= StorageSize)
				return;
			if (StorageSize < Max)
			{
				StorageSize = Math.Min(Max, Math.Max(StorageSize * 2, Cnt + n));
				for (int i = 0; i < Data.Length; i++)
					Array.Resize(ref Data[i], StorageSize);
				if (Cnt + n <= StorageSize)
					return;
			}
			RestartShift += Cnt;
			Overflow = true;
			Cnt = 0;
		}

		/// <summary>
		/// Appends n points of every channel: data[channel][0..n).
		/// </summary>
		public void AddSensorData(ref T[][] data, int n, bool clearFirst)
		{
			if (clearFirst)
				Clear();
			if (data == null || n <= 0 || Data.Length == 0)
				return;
			n = Math.Min(n, Max);
			MakeRoom(n);
			for (int i = 0; i < Data.Length && i < data.Length; i++)
				Array.Copy(data[i], 0, Data[i], Cnt, n);
			Cnt += n;
			NewDataReceived = true;
		}

		/// <summary>
		/// Writes n points of one channel from the start of its row, as one snapshot (a decay
		/// curve): the rows' count grows to n.
		/// </summary>
		public void AddSensorData(ref T[] data, int entry, int n, bool clearFirst)
		{
			if (clearFirst)
				Clear();
			if (data == null || n <= 0 || entry < 0 || entry >= Data.Length)
				return;
			n = Math.Min(n, StorageSize);
			Array.Copy(data, 0, Data[entry], 0, n);
			Cnt = Math.Max(Cnt, n);
			NewDataReceived = true;
		}

		/// <summary>
		/// Reads point ptr of channel idx into v (noData for a missing trend value). Returns true
		/// when there is no such point, which ends a caller's scan.
		/// </summary>
		public bool DeviceGetDataValue(int idx, int ptr, ref double v, double noData)
		{
			if (idx < 0 || idx >= Data.Length || ptr < 0 || ptr >= (Overflow ? Data[idx].Length : Cnt))
				return true;
			v = ToDouble(Data[idx][ptr]);
			if (double.IsNaN(v))
				v = noData;
			return false;
		}

		public int DeviceGetCurrentDataPtr(bool paused)
		{
			if (paused && PausedDataPointer >= 0)
				return PausedDataPointer;
			return Cnt;
		}

		public int DeviceGetCurrentDataPtr(out bool overflow, bool paused)
		{
			overflow = Overflow;
			return DeviceGetCurrentDataPtr(paused);
		}

		public bool DeviceGetNewDataReceived(bool reset)
		{
			bool received = NewDataReceived;
			if (reset)
				NewDataReceived = false;
			return received;
		}

		/// <summary>
		/// Returns how far the realtime pointer must move back because writing started again at
		/// 0 since the last call, else 0.
		/// </summary>
		public int CheckIntervalWrite()
		{
			int shift = RestartShift;
			RestartShift = 0;
			return shift;
		}

		/// <summary>
		/// Adds the channels that a file written by an older version lacks, each device's
		/// channels kept together.
		/// </summary>
		public void CheckForMissingItems(Type storageEnum)
		{
			int perDevice = Enum.GetValues(storageEnum).Length;
			int devices = Math.Max(1, NumDevices);
			if (Data.Length >= devices * perDevice)
				return;
			int oldPerDevice = Data.Length / devices;
			int length = Data.Length > 0 ? Data[0].Length : StorageSize;
			T[][] rows = new T[devices * perDevice][];
			for (int d = 0; d < devices; d++)
				for (int c = 0; c < perDevice; c++)
					rows[d * perDevice + c] = c < oldPerDevice ? Data[d * oldPerDevice + c] : new T[length];
			Data = rows;
			NumDevices = devices;
		}
	}
}
