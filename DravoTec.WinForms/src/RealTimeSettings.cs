/*
 * Keeps a circular buffer of real-time points on top of a bound DataValues store. BeginAddData and
 * EndAddData must be called in pairs. BeginAddData sets an append flag, records how many points
 * are being added, grows the point count up to the buffer size (marking the buffer full when it
 * overflows) and suspends updates. EndAddData moves bufferHead around the ring, then invalidates
 * or scrolls the plot depending on Mode and fullness, clears the append flags and resumes updates.
 * ResolveDataIndex and GetPhysicalIndex map logical indexes onto ring slots relative to
 * bufferHead.
 */
using System;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	/// <summary>
	/// Real time data collection setting.
	/// </summary>
	public class RealTimeSettings : IPersistable {
		public RealTimeSettings() {}

		internal RealTimeSettings(DataValues data) {
			Bind(data);
		}

		/// <summary>
		/// The ambient is kept alongside the data because the repaint setter and LoopMarker both go
		/// through it.
		/// </summary>
		internal void Bind(DataValues data) { values = data; ambient = data.Ambient; }

		void IPersistable.Serialize(bool writeMode, IPersistBase store) {
			store.Serialize("BufferSize"	, ref bufferSize			 , 0);
			store.Serialize("BufferHead"	, ref this.bufferHead, 0);
			store.Serialize("AddedPoints", ref this.addedPoints, 0);
			store.Serialize("DataOffset", ref this.dataOffset, 0);
			store.Serialize("LabelOffset", ref this.labelOffset, 0);
			mode = (RealTimeMode)store.Serialize("Mode", mode, RealTimeMode.Scroll);
			this.status = (RealTimeFlags)store.Serialize("Flags", this.status, RealTimeFlags.None);
			loopMarker = (Line)store.Serialize("LoopMarker", loopMarker, "Line", ObjFlags.None);
		}

		/// <summary>
		/// Head and both offsets go back to zero. While adding at the head into a buffer that is
		/// not full, the data is shifted by the pending addedPoints before BufferFull is cleared.
		/// </summary>
		internal void ResetBuffer() {
			bufferHead =
			labelOffset =
			dataOffset = 0;
			if ((status & RealTimeFlags.AppendToHead) != 0
			 && (status & RealTimeFlags.BufferFull) == 0) {
				values.ShiftData(addedPoints);
			}
			status &= ~RealTimeFlags.BufferFull;
		}

		internal int GetPhysicalIndex(int index, bool relative) {
			if (relative)
				return index;
			else
				return (bufferHead + index) % bufferSize;
		}

		/// <summary>
		/// With no buffer, the index is offset by the point count captured in BeginAddData, so new
		/// values land after the existing points.
		/// </summary>
		internal int ResolveDataIndex(int index) {
			if (bufferSize == 0)
				return index + physicalDataPoints;

			bool isFull = ((status & RealTimeFlags.BufferFull) != 0);
			int dataIndex = 0;
			// The index is first wrapped into the buffer range, so any non-negative index maps
			// onto a slot.
			index %= bufferSize;
			// While appending to the end into a buffer that is not full, indexes count back from
			// the last point. For example, with 8 points, index 0 maps to 7.
			if ((status & RealTimeFlags.AppendToEnd) != 0) {
				if (isFull)
					dataIndex = index;
				else
					dataIndex = values.Points - index - 1;
			}
			else if ((status & RealTimeFlags.AppendToHead) != 0 && isFull) {
				// Adding at the head into a full buffer reverses the order. With size 10, index 3
				// becomes 6 and is then rotated by the head.
				dataIndex = bufferSize - index - 1;
				if (dataIndex < 0)
					dataIndex += bufferSize;
			}
			else
				dataIndex = index;
			return GetPhysicalIndex(dataIndex, false);
		}

		internal bool AddingValues { get { return (status & (RealTimeFlags.AppendToHead|RealTimeFlags.AppendToEnd)) != 0; } }
		internal int BufferHead { get { return bufferHead; } }
		internal int DataOffset { get { return dataOffset; } }
		internal int LabelOffset { get { return labelOffset; } }

		IDataEx values;
		IDataAmbient ambient;
		Line loopMarker;
		int bufferSize, bufferHead;
		RealTimeMode mode;
		RealTimeFlags status;
		int addedPoints = 0;
		int dataOffset = 0, labelOffset = 0;
		int physicalDataPoints = 0;

		/// <summary>
		/// This is a write-only setter that forwards repaint requests and does nothing while
		/// unbound.
		/// </summary>
		RepaintFlags repaint { set { if (ambient != null) ambient.Repaint(value); } }

		///<summary>
		///Gets or sets the size of the circular data buffer.
		///</summary>
		public int BufferSize {
			get { return bufferSize; }
			// Clears all data while keeping the series count. A non-zero new size caps the point
			// count, so shrinking from 50 points to a buffer of 20 keeps 20 points.
			set {
				bufferSize = value;
				int series = values.Series;
				int points = values.Points;
				values.SuspendUpdate();
				values.Clear();
				values.Series = series;
				values.Points = bufferSize == 0 ? points : Math.Min(points, bufferSize);
				values.ResumeUpdate();
				repaint = RepaintFlags.ChartData;
			}
		}

		/// <summary>
		/// Gets or sets the algorithm used to pass out-of-buffer data points.
		/// </summary>
		public RealTimeMode Mode {
			get { return mode; }
			set {
				mode = value;
				repaint = RepaintFlags.LabelsData;  
			}
		}

		/// <summary>
		/// Gets the info Line to be displayed when the end of buffer is reached in looped mode.
		/// </summary>
		public Line LoopMarker {
			get {
				if (loopMarker == null)
					loopMarker = new Line(ambient, ElementColor.Loop);
				return loopMarker;
			}
		}

		public bool IsBufferFull { get { return ((status & RealTimeFlags.BufferFull) != 0); } }

		///<summary>
		///Gets or sets a value indicating whether fast scrolling is used.
		///</summary>
		public bool FastScroll {
			get { return ((status & RealTimeFlags.FastScroll) != 0); }
			set {
				if (value)
					status |= RealTimeFlags.FastScroll;
				else
					status &= ~RealTimeFlags.FastScroll;
				repaint = RepaintFlags.LabelsData|RepaintFlags.Scroll;
			}
		}

		public void BeginAddData(int points, RealTimeAction action) {
			if ((status & (RealTimeFlags.AppendToEnd|RealTimeFlags.AppendToHead)) != 0)
				throw new InvalidOperationException("BeginAddData and EndAddData must be called in pairs");

			// prepare the additional adding status
			status |= (action == RealTimeAction.StartNewData? RealTimeFlags.AppendToEnd: RealTimeFlags.AppendToHead);

			physicalDataPoints = values.Points;

			addedPoints = points;
			// The total is existing points plus added points. For example, 8 plus 5 with buffer
			// size 10 gives 13, which exceeds 10, so the buffer is marked full and Points is set
			// to 10.
			points += physicalDataPoints;

			if (bufferSize != 0 && points > bufferSize) {
				status |= RealTimeFlags.BufferFull;
				points = bufferSize;
			}

			values.Points = points;
			// Updates are suspended only after Points has grown. EndAddData resumes them.
			values.SuspendUpdate();
		}

		public void EndAddData(bool scrollLabels, bool scrollToEnd) {
			if ((status & (RealTimeFlags.AppendToEnd|RealTimeFlags.AppendToHead)) == 0)
				throw new InvalidOperationException("BeginAddData and EndAddData must be called in pairs");

			bool isFull = (status & RealTimeFlags.BufferFull) != 0;
			bool streaming = (status & RealTimeFlags.AppendToEnd) != 0;
			// cache some member variables
			int bHead = bufferHead;
			Axis x;
			bool hScroll;
			int pointIndex;
			int pointOffset;
			int visOffset;

			// move the buffer head
			if (isFull) {
				// Streaming moves the head forward and head insertion moves it back. With size 10,
				// head 7 and 4 added points, the head becomes 1 or 3.
				if (streaming)
					bufferHead = (bHead + addedPoints) % bufferSize;
				else
					bufferHead = (bHead + bufferSize - addedPoints) % bufferSize;
			}

			hScroll = true;
			x = ambient.GlobalAttributes.axisX;
			// A scrollable axis or a full buffer disables the final ChartVisual repaint. Instead,
			// loop mode invalidates the new points, a full buffer scrolls the plot area, and
			// otherwise the axis may only scroll to the end.
			if (x.ScrollSize != 0 || isFull) {
				hScroll = false;
				if (mode == RealTimeMode.Loop) {
					// invalidate new points
					visOffset = 0;
					// For marker galleries, the invalidated area is widened by the marker size
					// plus the loop marker's width, or by 1 when the marker was never created.
					if ((ambient.GlobalAttributes.typeProp & GalleryProp.Marker) != 0) {
						visOffset = ambient.GlobalAttributes.markerSize;
						if (loopMarker == null)
							visOffset++;
						else
							visOffset += loopMarker.Width;
					}

					// Invalidation starts where the new points went: at the old head when
					// streaming, and at the new head when adding at the head.
					pointIndex = streaming ? bHead : bufferHead;
					pointOffset = 0;

					while (pointOffset < addedPoints) {
						ambient.InvalidatePoint(pointIndex++, ambient.GlobalAttributes.typeProp, true, scrollLabels, visOffset);
						pointOffset++;
					}
				}
				else if (isFull) {
					// dataOffset accumulates every point pushed out of a full buffer. labelOffset
					// follows it only when labels scroll too.
					dataOffset += addedPoints;
					if (streaming)
						ambient.ScrollPlotArea(addedPoints, scrollLabels, false);
					else
						ambient.ScrollPlotArea(-addedPoints, scrollLabels, false);
					if (scrollLabels)
						labelOffset = dataOffset;
					if (scrollToEnd)
						x.ScrollPosition = streaming ? x.ScrollSize : 0;
				}
				else if (scrollToEnd) {
					x.ScrollPosition = streaming ? x.ScrollSize + addedPoints : 0;
					hScroll = true;
				}
			}

			// restore status
			status &= ~(RealTimeFlags.AppendToEnd|RealTimeFlags.AppendToHead);
			// With the append flags cleared above, the next BeginAddData passes its pairing check.
			addedPoints = 0;
			values.ResumeUpdate();

			if (hScroll)
				repaint = RepaintFlags.ChartVisual;
			else
				repaint = RepaintFlags.None;
		}
	}
}
