using System;

namespace NeoFoxViewer
{
	public class FFTClass
	{
		//variables
		public const int	FFT_Size = 1024;
		public const int	FFT_Interval = 1024;
		public const int	FFT_IntervalMask = (FFT_Interval - 1);

		public static double	FFT_DataRate = 0.0;
		public static int	FFT_NumSec = 0;
		public static int	FFT_NumSensorPoints = FFT_Size;

		public float		NormalizedMinY;
		public float		NormalizedMaxY;
		public float		NormalizedMagnY;
		public float		MeasurementStartX = 0.0f;

		public double[]		FFT_Magn = new double[FFT_Size/2];
		public double[]		FFT_Phase = new double[FFT_Size/2];
		public double 		SNRAvg = 0.0;
		public double 		PhaseAvg = 0.0;
		public int 		HarmonicsUsed = 0;

		private int 		FFT_LastPoint = -1;

		public float[] 		FFT_Inverse = new float[FFT_Size];

		private float[]		FFT_Data = new float[FFT_Size];
		private float[]		FFT_Window = new float[FFT_Size];
		private int[]		FFT_Input = new int[FFT_Size];
		
		public int		Biggest = 1;

		///////////////////////////////////////////////////////////////////////
		//	FFTClass constructor
		///////////////////////////////////////////////////////////////////////

		public FFTClass()
		{
		}

		private bool CheckConfig(ref DeviceInterface DevInterface, double DataRate, int NumSec, int DataPtr)
		{
			bool fReloadWin = false;

			if(FFT_DataRate != DataRate)
				fReloadWin = true;

			if(FFT_NumSec != NumSec)
				fReloadWin = true;

			if(!fReloadWin)
				return false;

			FFT_DataRate = DataRate;
			FFT_NumSec = NumSec;

			if(FFT_NumSec <= 0)
			{
				FFT_NumSensorPoints = FFT_Size;
			}
			else
			{
				// Capped at FFT_Size so it fits FFT_Data and FFT_Input in ProcessFFT; a
				// NumSec of zero or less falls back to one full frame.
				FFT_NumSensorPoints = Math.Min(FFT_Size, (int)(FFT_NumSec * FFT_DataRate));
			}
	
			return true;
		}

		public bool ProcessFFT(DeviceInterface DevInterface, int InputDataType, int OutputDataType, double DataRate, int NumSec, int DataPtr, bool Paused)
		{
			double	Sum, NewData;
			int	MyMaxPtr;
			int	i, j, k;
			
			// Rounds DataPtr down to a multiple of FFT_Interval, so with 1024 a pointer of 2500
			// becomes 2048.
			DataPtr = DataPtr & ~FFT_IntervalMask;
			
			if(DevInterface == null)
				return false;

			if(FFT_NumSensorPoints <= 0)
				return false;

			// Runs before the ready check, so a changed rate or duration affects the point
			// count in this call; the check below uses the new count.
			CheckConfig(ref DevInterface, DataRate, NumSec, DataPtr);

			//calculate FFT when ready
			if(DataPtr < FFT_NumSensorPoints)
				return false;

			FFT_LastPoint = DataPtr;
			
			//if not enough data points, clear traces and indicate not enough data points
			if(DataPtr < FFT_NumSensorPoints)
			{	
				Array.Clear(FFT_Magn, 0, FFT_Magn.Length);
			}
			else
			{
	
				//Make sure we don't exceed the maximum data pointer
				MyMaxPtr = DevInterface.DeviceGetMaxDataPtr(DeviceInterface.WaveformType.WAVEFORM);

				if(DataPtr > MyMaxPtr)
					DataPtr = MyMaxPtr;

				//select input data range for FFT calculation and calculate average
				Sum = 0.0;
				NewData = 0.0;
				
				for(i=0; i<FFT_NumSensorPoints; i++)
				{
					// Reads the most recent FFT_NumSensorPoints samples ending just before
					// DataPtr.
					DevInterface.DeviceGetDataValue(DeviceInterface.WaveformType.WAVEFORM, InputDataType, DataPtr - FFT_NumSensorPoints + i, ref NewData, 0.0);
				
					FFT_Data[i] = (float)NewData;

					Sum += FFT_Data[i];
					FFT_Input[i] = (int)(FFT_Data[i]);
				}
				// Zero-pads the tail so a shorter capture still fills a full transform frame.
				for(i=FFT_NumSensorPoints; i<FFT_Size; i++)
				{
					FFT_Data[i] = 0;
				}

				Exocortex.DSP.Fourier.RFFT(FFT_Data, Exocortex.DSP.FourierDirection.Forward);
				
				j = 0;
				for(i=2; i<FFT_Size; i+=2)
				{
					// Bin j+1 sits at FFT_Data[2(j+1)] and [2(j+1)+1]; the loop starts at 2 so bin
					// 0 (the DC pair) is never stored.
					FFT_Phase[j] = Math.Atan2(-FFT_Data[i], FFT_Data[i+1]);
					FFT_Magn[j] = Math.Sqrt(FFT_Data[i] * FFT_Data[i] + FFT_Data[i+1] * FFT_Data[i+1]);					
					// Integer division: an odd point count loses its half, e.g. 1023 points
					// divides by 511.
					FFT_Magn[j] /= FFT_NumSensorPoints/2;
					j++;
				}

				//clean last point to avoid HW filtering artifact
				FFT_Magn[j] = 0;
			}
			
			//Calculate FFT Inverse            

			int LedTime = (int)DevInterface.NEOFOX_LED_CYCLE_TIME;
			
		    // sanity check
			if (LedTime <= 1)
				return false;

			// Index of the LED fundamental in FFT_Magn/FFT_Phase, whose entry j holds bin j+1.
			// Example: 1024 points with LedTime 64 gives 15, i.e. bin 16. The same value plus one
			// is the bin step used for harmonics below.
			Biggest = FFT_Size / LedTime - 1;

			//Process Phase
			double BaseLinePhase = FFT_Phase[Biggest];

			//shift the phase lineage
			BaseLinePhase -= (-Math.PI / 2.0);
      			BaseLinePhase -= DevInterface.NEOFOX_BASELINE_PHASE;

          	BaseLinePhase *= 180.0 / Math.PI;	
			PhaseAvg = BaseLinePhase;

			HarmonicsUsed = 0;
					
			//condition: Only multiples of the harmonics of the biggest frequency component are preserved
			//This means that only the lowest frequency will remain.
			//Everything else will be discarded as noise

			int harm = Biggest + 1;
			for(i=0; i<(FFT_Size/2); i++)
			{
				j = (i * 2);
				k = j + 1;

				FFT_Inverse[j] = 0;
				FFT_Inverse[k] = 0;

				// Keeps every multiple of harm from harm upward; bin 0 and all bins between
				// multiples are zeroed.
				if( ((i >= (harm)) && (i % harm == 0)) )
				{
					HarmonicsUsed += 1;
					
					// Reads FFT_Data as transformed in place by the forward RFFT, so this block
					// depends on the forward pass having run in this call.
					FFT_Inverse[j] = FFT_Data[j] / (FFT_Size/2);
					FFT_Inverse[k] = FFT_Data[k] / (FFT_Size/2);
				}			
			}

   			//Calculate Inverse FFT
			Exocortex.DSP.Fourier.RFFT(FFT_Inverse, Exocortex.DSP.FourierDirection.Backward);

			//fix (normalize) the IFFT signal
			int StartX = DevInterface.NEOFOX_LED_ON_TIME;

			//max/min magnitude on the DSP output
			NormalizedMinY = 0f;
			NormalizedMaxY = 0f;
			NormalizedMagnY = 0f;
			MeasurementStartX = StartX;

			// The window runs from LED on time to one LED cycle, since Start + (LedTime - StartX)
			// equals LedTime.
			NormalizedMagnY = NormalizeWaveform(DevInterface, ref FFT_Inverse, (int)MeasurementStartX, (int)MeasurementStartX + (LedTime-StartX), out NormalizedMinY, out NormalizedMaxY);
			NormalizeIFFT(ref FFT_Inverse, FFT_Size, NormalizedMinY, NormalizedMaxY);

			bool fRealTime = false;

			if(OutputDataType == 0)
				fRealTime = true;

			DevInterface.AddSensorData(DeviceInterface.WaveformType.INVFFT, ref FFT_Inverse, OutputDataType, FFT_Size, fRealTime);

			return true;
		}

		public void NormalizeIFFT(ref float[] FFT_Inverse, int FFT_Size, float TauMinY, float TauMaxY)
		{	
			float NormalizedMultiplier = TauMaxY - TauMinY;
			// A zero span divides by Single.MaxValue so the output goes to about zero rather than
			// infinity or NaN.
			if(NormalizedMultiplier == 0)
				NormalizedMultiplier = Single.MaxValue;
				
			for(int i=0; i<FFT_Size; i++)
				FFT_Inverse[i] = (FFT_Inverse[i] - TauMinY) / NormalizedMultiplier;			
		}

		public float NormalizeWaveform(DeviceInterface DevInterface, ref float[] SensorData, int Start, int End, out float MinY, out float MaxY)
		{		
			MinY = 0;
			MaxY = 0;

			if(End <= Start) return 0;
			if(End > FFT_Size) 
				End = FFT_Size;
			
			// Max is taken as the first point and min as the last point of the window, not a scan,
			// so it assumes a falling curve.
			MaxY = SensorData[Start];
			MinY = SensorData[End-1];
			
			// Returns 0 when the window is flat or rising; callers still receive those Min/Max
			// values.
			if(MaxY-MinY <= 0) return 0;

			return (MaxY-MinY);
		}

		public float TimeDomainDecay(DeviceInterface DevInterface, ref float[] SensorData, int LedHiCnt, int LedCycleCnt, out float TauPointX, out float TauMagnY, out float TauMinY, out float TauMaxY, out float TauTargetY)
		{
			float TauNs = 0;
			TauPointX = 0;
			TauMagnY = 0;
			TauTargetY = 0;
			float ProcessedAverageRange = 0;

			//calculate max/min based on peak values at the first part of the wave form			
			int AverageRange;

			//calculate TauMaxY - start of decay
			TauMaxY = 0;
			for(AverageRange = 0; AverageRange < ProcessedAverageRange; AverageRange++)
			{
				if(LedHiCnt < AverageRange)
					break;

				TauMaxY = TauMaxY + SensorData[LedHiCnt+AverageRange];
			}

			// ProcessedAverageRange is 0 here, so the loops never run and this divides 0 by 0.
			TauMaxY = TauMaxY / (float)ProcessedAverageRange;

			//calculate TauMinY - base of decay done after LED HI cycle of period
			TauMinY = 0;

			for(AverageRange = 0; AverageRange < ProcessedAverageRange; AverageRange++)
			{
				if((LedHiCnt+LedHiCnt) < AverageRange)
					break;

				TauMinY = TauMinY + SensorData[LedHiCnt+LedHiCnt+AverageRange];
			}

			TauMinY = TauMinY / (float)ProcessedAverageRange;

			//use average between max/min to calculate the target.
			//instead of using max/min target level (very prone to errors)
			
			//unlike the lifetime calculation, max/min is TauMaxY - Baseline. No need to move min to zero.
			TauMagnY = TauMaxY - TauMinY;
			if(TauMagnY <= 0)
				return 0;

			// Target is 1/e of the decay height above the baseline, about 36.8 percent.
			TauTargetY = TauMagnY * (float)(1.0/Math.E);

			//find point on the decay curve that intercepts the polynomial out of the target
			//point of interception is the tau point
			double CurrentY = 0;
			double NextY = 0;
			int MathAverage = 1;

			for(int i = LedHiCnt - MathAverage; i < SensorData.Length - MathAverage; i++)
			{
				//start position is at the beginning of the LED_HI cycle
				if(i<0)
					break;

				CurrentY = SensorData[i] - TauMinY;
				NextY = SensorData[i + 1] - TauMinY;

				//loop until we find the first value above target and the next one below target
				if((CurrentY > TauTargetY) && (NextY <= TauTargetY))
				{
					//advance tau point to the distance between two points covered by the gap that surpassed target value
					TauPointX = (float)((CurrentY - TauTargetY) / (CurrentY - NextY));
					TauPointX = TauPointX + (i - LedHiCnt + MathAverage);
					break;
				}
			}

			if(TauPointX > 0)
			{
				double WaveformDataRateMHz = DevInterface.WaveformDataRateMHz;
				// Sample count divided by samples per microsecond gives microseconds, even though
				// the variable is called TauNs.
				TauNs = (float)(TauPointX / WaveformDataRateMHz);
			}

			return TauNs;
		}
	}
}
