/*
 * Turns one pass of device readings into derived measurements, a trend row and a host limit
 * warning. Process drives the pass: it converts the blue and red signal qualities to decibels and
 * averages them, runs the blue and red FFTs, turns the board phases into delays using the LED
 * cycle period, and, in time-domain mode, derives tau from the blue inverse FFT. When not paused
 * it writes one row into DevInterface.dTempTrend through StoreResults, appends that row to the
 * trend, and then CheckWarnings judges the row against the host limits. The FFT objects, the tau
 * average, the standard-deviation buffer and the public result fields carry state from one call to
 * the next.
 */
using System;
using System.Windows.Forms;

namespace NeoFoxViewer
{
    public class AlgorithmClass
    {
        /// <summary>
        /// Public result fields hold the values from the most recent Process call; StoreResults
        /// reads oemDelayBlue and oemDelayRed, so those must be computed first.
        /// </summary>
        public double oemPhaseBlue;
        public double oemPhaseRed;
        public double oemPhase;
        public double lcp;
        public double oemDelayBlue;
        public double oemDelayRed;
        public double oemDelay;
        public double hostCalculatedTau;
        public double Oxygen;
        /// <summary>
        /// Raw holds this call's crossing estimate (0 when none was found); TauTimeDomain holds the
        /// running average and keeps its last value when the raw estimate is not positive.
        /// </summary>
        private double TauTimeDomainRaw = 0;
        private double TauTimeDomain = 0;
        /// <summary>
        /// Reused sample buffer for GetStandardDeviation, reallocated only when the requested
        /// sample count changes.
        /// </summary>
        public double[] StdDevData = null;

        /// <summary>
        /// Runs one full processing pass and always returns true; with Paused set it still computes
        /// the phases, delays and FFTs but stores nothing.
        /// </summary>
        public bool Process(DeviceInterface DevInterface, int EndOfDataPointer, bool Paused)
        {
            double wdr = DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.WAVEFORM);

            // Pointers below 1024 are raised to 1024, so ProcessReadFile's pointer of 0 reaches
            // the FFTs as 1024.
            if (EndOfDataPointer < 1024)
                EndOfDataPointer = 1024;

            double blueSignalQuality = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_BLUE_SIGNAL_QUALITY, false, true);
            double redSignalQuality = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_RED_SIGNAL_QUALITY, false, true);

            // 20·log10 converts the quality ratio to decibels, e.g. 100 gives 40 dB; unlike GetSNR
            // there is no clamping here, so a zero ratio passes negative infinity to the average.
            blueSignalQuality = 20 * Math.Log10(blueSignalQuality);
            redSignalQuality = 20 * Math.Log10(redSignalQuality);

            // Slots 6 and 9 of dAvgTrend are the same slot numbers StoreResults uses for the blue
            // and red SNR rows.
            FFTBlue.SNRAvg = DevInterface.dAvgTrend[6].AddAvgData(blueSignalQuality, 10);
            FFTRed.SNRAvg = DevInterface.dAvgTrend[9].AddAvgData(redSignalQuality, 10);

            //Process FFT's
            FFTBlue.ProcessFFT(DevInterface, 0, 0, wdr, -1, EndOfDataPointer, Paused);
            FFTRed.ProcessFFT(DevInterface, 1, 1, wdr, -1, EndOfDataPointer, Paused);

            CreateNetWaveform(DevInterface, DeviceInterface.InvFFTStorage.INVERSE_FFT_WAVE, DeviceInterface.InvFFTStorage.INVERSE_FFT_BLUE, DeviceInterface.InvFFTStorage.INVERSE_FFT_RED, DeviceInterface.InvFFTStorage.INVERSE_EXPONENTIAL);

            oemPhaseBlue = ProcessPhase(DevInterface, DeviceInterface.Parameter.NEOFOX_BLUE_PHASE, false);
            oemPhaseRed = ProcessPhase(DevInterface, DeviceInterface.Parameter.NEOFOX_RED_PHASE, false);

            // With the red LED in use the net phase is the blue-minus-red difference, e.g. 30°
            // blue and 10° red give 20°; otherwise blue alone is used.
            if (DevInterface.UseRedLed())
                oemPhase = oemPhaseBlue - oemPhaseRed;
            else
                oemPhase = oemPhaseBlue;

            lcp = DevInterface.LedCyclePerioduSec;

            // Phase becomes delay as a fraction of one LED cycle: with a 100 µs period, 36° gives
            // 10 µs.
            oemDelayBlue = lcp * oemPhaseBlue / 360.0;
            oemDelayRed = lcp * oemPhaseRed / 360.0;
            oemDelay = lcp * oemPhase / 360.0;

            hostCalculatedTau = oemDelay;

            Oxygen = CalculateO2(oemDelayBlue, oemDelayRed);

            //Process Tau Using Time Domain
            TauTimeDomainRaw = CalcTauTimeDomain(ref DevInterface);
            // A zero result means either the mode is not time-domain or no crossing was found;
            // only positive values enter the average.
            if (TauTimeDomainRaw > 0)
            {
                TauTimeDomain = TauTimeDomainAvg.AddAvgData(TauTimeDomainRaw, DevInterface.NEOFOX_PHASE_AVG_CNT_BLUE);
            }

            // Paused passes skip storing so that file replays and offline views add no trend rows.
            if (Paused == false)
            {
                StoreResults(ref DevInterface);
                // The same row is appended StorageDebugAcceleration times; a value of 0 appends
                // nothing.
                for (int y = 0; y < DeviceInterface.StorageDebugAcceleration; y++)
                {
                    DevInterface.AddSensorData(DeviceInterface.WaveformType.TREND, ref DevInterface.dTempTrend, 1, false);
                }
            }

            // Runs even when paused so the warning status is still published, as OFFLINE in that
            // case.
            CheckWarnings(Paused, DevInterface, ref DevInterface.dTempTrend);

            return true;
        }

        /// <summary>
        /// Checks conditions in a fixed priority order and stops at the first one that trips; the
        /// finally block publishes the chosen warning on every exit, NONE if nothing tripped. A
        /// negative limit disables its check, and all comparisons are strict, so a value equal to
        /// its limit does not warn. The limit checks read column 0 of each row of d, the row just
        /// written by StoreResults.
        /// </summary>
        public void CheckWarnings(bool Paused, DeviceInterface di, ref float[][] d)
        {
            DeviceInterface.HostWarningType HOST_STATUS_WARNING = DeviceInterface.HostWarningType.NONE;
            try
            {
                if (Paused == true)
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.OFFLINE;
                    return;
                }

                // A null connection status skips this check instead of reporting OFFLINE.
                if (di.HOST_CONNECTION_STATUS != null)
                    if (Convert.ToInt32(di.HOST_CONNECTION_STATUS) != (int)DeviceInterface.HostCommError.OK)
                    {
                        HOST_STATUS_WARNING = DeviceInterface.HostWarningType.OFFLINE;
                        return;
                    }

                float blueSignalAmpl = di.GetBoardTrendParamFloat(DeviceInterface.Parameter.NEOFOX_RED_PEAK_LO);
                float blueSignalAmplHi = di.GetBoardTrendParamFloat(DeviceInterface.Parameter.NEOFOX_RED_PEAK_HI);
                float redSignalAmpl = di.GetBoardTrendParamFloat(DeviceInterface.Parameter.NEOFOX_BLUE_PEAK_LO);
                float redSignalAmplHi = di.GetBoardTrendParamFloat(DeviceInterface.Parameter.NEOFOX_BLUE_PEAK_HI);

                float dSTD = 0.0f;
                // The deviation is computed only when both the window length and the stable limit
                // are positive; otherwise dSTD stays 0 and the TAU_STABLE check at the end cannot
                // trip.
                if ((di.HOST_LIMIT_TAU_STABLE_SEC > 0) && (di.HOST_LIMIT_TAU_STABLE_VAL > 0))
                {
                    dSTD = GetStandardDeviation(ref di, 1.0, DeviceInterface.TrendStorage.TAU, di.HOST_LIMIT_TAU_STABLE_SEC);
                    di.SetStatusValue(DeviceInterface.Parameter.HOST_TAU_PHASE_STDDEV, dSTD, "F4");
                }

                if ((di.HOST_LIMIT_SIGNAL_LO >= 0) && (di.HOST_LIMIT_SIGNAL_LO > blueSignalAmpl))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_LO;
                    return;
                }
                if ((di.HOST_LIMIT_SIGNAL_LO >= 0) && (di.HOST_LIMIT_SIGNAL_LO > redSignalAmpl))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_LO;
                    return;
                }

                if ((di.HOST_LIMIT_SIGNAL_HI >= 0) && (di.HOST_LIMIT_SIGNAL_HI < blueSignalAmplHi))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_HI;
                    return;
                }
                if ((di.HOST_LIMIT_SIGNAL_HI >= 0) && (di.HOST_LIMIT_SIGNAL_HI < redSignalAmplHi))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_HI;
                    return;
                }

                // Rows are selected by casting the TrendStorage value to an index into the trend
                // table.
                if ((di.HOST_LIMIT_SIGNAL_AMPL_LO >= 0) && (di.HOST_LIMIT_SIGNAL_AMPL_LO > d[(int)DeviceInterface.TrendStorage.BLUE_AMPLITUDE][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_AMPL_LO;
                    return;
                }
                if ((di.HOST_LIMIT_SIGNAL_AMPL_LO >= 0) && (di.HOST_LIMIT_SIGNAL_AMPL_LO > d[(int)DeviceInterface.TrendStorage.RED_AMPLITUDE][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_AMPL_LO;
                    return;
                }
                if ((di.HOST_LIMIT_SIGNAL_AMPL_HI >= 0) && (di.HOST_LIMIT_SIGNAL_AMPL_HI < d[(int)DeviceInterface.TrendStorage.BLUE_AMPLITUDE][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_AMPL_HI;
                    return;
                }
                if ((di.HOST_LIMIT_SIGNAL_AMPL_HI >= 0) && (di.HOST_LIMIT_SIGNAL_AMPL_HI < d[(int)DeviceInterface.TrendStorage.RED_AMPLITUDE][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_AMPL_HI;
                    return;
                }

                if ((di.HOST_LIMIT_SIGNAL_QUALITY >= 0) && (di.HOST_LIMIT_SIGNAL_QUALITY > d[(int)DeviceInterface.TrendStorage.BLUE_WAVEFORM_SNR][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_QUALITY;
                    return;
                }
                if ((di.HOST_LIMIT_SIGNAL_QUALITY >= 0) && (di.HOST_LIMIT_SIGNAL_QUALITY > d[(int)DeviceInterface.TrendStorage.RED_WAVEFORM_SNR][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.SIGNAL_QUALITY;
                    return;
                }

                //Main Limits
                if ((di.HOST_LIMIT_TAU_LO >= 0) && (di.HOST_LIMIT_TAU_LO > d[(int)DeviceInterface.TrendStorage.TAU][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.TAU_LO;
                    return;
                }
                if ((di.HOST_LIMIT_TAU_HI >= 0) && (di.HOST_LIMIT_TAU_HI < d[(int)DeviceInterface.TrendStorage.TAU][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.TAU_HI;
                    return;
                }
                if ((di.HOST_LIMIT_O2_LO >= 0) && (di.HOST_LIMIT_O2_LO > d[(int)DeviceInterface.TrendStorage.OXYGEN][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.O2_LO;
                    return;
                }
                if ((di.HOST_LIMIT_O2_HI >= 0) && (di.HOST_LIMIT_O2_HI < d[(int)DeviceInterface.TrendStorage.OXYGEN][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.O2_HI;
                    return;
                }
                if ((di.HOST_LIMIT_TEMP_LO >= 0) && (di.HOST_LIMIT_TEMP_LO > d[(int)DeviceInterface.TrendStorage.SENSOR_TEMPERATURE][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.TEMP_LO;
                    return;
                }
                if ((di.HOST_LIMIT_TEMP_HI >= 0) && (di.HOST_LIMIT_TEMP_HI < d[(int)DeviceInterface.TrendStorage.SENSOR_TEMPERATURE][0]))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.TEMP_HI;
                    return;
                }
                if ((di.HOST_LIMIT_TAU_STABLE_VAL >= 0) && (di.HOST_LIMIT_TAU_STABLE_VAL < dSTD))
                {
                    HOST_STATUS_WARNING = DeviceInterface.HostWarningType.TAU_STABLE;
                    return;
                }
            }
            finally
            {
                di.SetStatusValueRaw(DeviceInterface.Parameter.HOST_LIMIT_WARNING, HOST_STATUS_WARNING, DataChart.EnumText.Get(HOST_STATUS_WARNING));
            }
        }

        /// <summary>
        /// Estimates tau as the time the blue inverse-FFT curve takes, after the LED switches on,
        /// to fall through CrossingPoint, 1 divided by the constant on the next line (about 0.368).
        /// Returns 0 outside time-domain mode or when no downward crossing lies between the LED
        /// on-time and the cycle end.
        /// </summary>
        public double CalcTauTimeDomain(ref DeviceInterface DevInterface)
        {
            if (DevInterface.HOST_TAU_CALCULATION != DeviceInterface.TauCalcType.TimeDomain)
                return 0;

            float CrossingPoint = 1.0f / 2.718281745f;
            int XLow = -1;

            int x;
            // The bound stops one sample short of the cycle end so that x + 1 is still inside the
            // cycle.
            for (x = DevInterface.NEOFOX_LED_ON_TIME; x < (int)DevInterface.NEOFOX_LED_CYCLE_TIME - 1; x++)
            {
                if ((FFTBlue.FFT_Inverse[x] >= CrossingPoint) && (FFTBlue.FFT_Inverse[x + 1] <= CrossingPoint))
                {
                    XLow = x;
                    break;
                }
            }

            if (XLow < 0)
                return 0;

            double OutX;
            // Linear interpolation between the two bracketing samples: values 0.40 at x = 50 and
            // 0.30 at x = 51 give 1 − (0.368 − 0.30)/(0.10) = 0.32, so the crossing sits at 50.32.
            double Percentage = 1.0 - ((double)(CrossingPoint - FFTBlue.FFT_Inverse[XLow + 1]) / (double)(FFTBlue.FFT_Inverse[XLow] - FFTBlue.FFT_Inverse[XLow + 1]));
            OutX = (double)(XLow + Percentage) - DevInterface.NEOFOX_LED_ON_TIME;
            // OutX is in samples after LED on; dividing by the rate in MHz (samples per µs) yields
            // microseconds.
            return ((double)OutX / DevInterface.WaveformDataRateMHz);
        }

        public float CalculateO2(double DelayBlue, double DelayRed)
        {
            return -1.0f;
        }

        //Returns time constant of the exponential curve.
        public double ExponentialCurveFit(DeviceInterface DevInterface, DeviceInterface.InvFFTStorage WaveExponential, ref float[] CurveData, int StartX, int EndX)
        {
            // An empty or reversed range returns 0 before anything is written to the waveform
            // store.
            int range = EndX - StartX;
            if (range <= 0)
                return 0;

            //Find the largest 80%-10% range 
            int x;
            int startIndex = -1;
            int endIndex = -1;
            // The window starts at the first sample below 0.8 and ends at the first sample below
            // 0.1; if either is missing the fit returns 0.
            for (x = StartX; x < EndX; x++)
            {
                if ((startIndex < 0) && (CurveData[x] < 0.8))
                    startIndex = x;
                if ((endIndex < 0) && (CurveData[x] < 0.1))
                {
                    // endIndex is exclusive, so the first sample under 0.1 is still included in
                    // the fit when it is above zero.
                    endIndex = (CurveData[x] > 0) ? x + 1 : x;
                    break;
                }
            }

            if (startIndex < 0)
                return 0;

            if (endIndex < 0)
                return 0;

            int matrixlength = endIndex - startIndex;
            if (matrixlength <= 0)
                return 0;
            double[] diagonal;
            double[,] matrix;
            double[] result_values;
            diagonal = new double[matrixlength];
            matrix = new double[2, matrixlength];
            result_values = new double[matrixlength];
            // Weights form a triangle over the window: 1 − |0.5·a/len_over_2| is 1 at the centre
            // and 0.5 at both ends, so middle samples count double the edges.
            double len_over_2 = (double)((matrixlength - 1) / 2.0);
            double m = 0.5;

            int ptr = 0;
            double a, c, d;

            for (x = startIndex; x < endIndex; x++)
            {
                a = (len_over_2 - ptr);
                diagonal[ptr] = 1 - Math.Abs(m * (a / len_over_2));

                matrix[0, ptr] = 1.0;
                // Fitting ln(y) against the sample index linearises y = e^(c0 + c1·i), so the
                // slope c1 is −1/tau in samples.
                result_values[ptr] = Math.Log(CurveData[x]);

                d = ptr;
                c = d;
                // This loop runs only for y = 1 and stores the index itself in row 1; a larger
                // bound would add rows of higher powers through c = c·d.
                for (int y = 1; y <= 1; y++)
                {
                    matrix[y, ptr] = c;
                    c = c * d;
                }
                ptr++;
            }

            Statistics.LinearRegression LR = new Statistics.LinearRegression();
            bool r = LR.Regress(result_values, matrix, diagonal);

            float[] exponential_curve = new float[CurveData.Length];
            for (x = 0; x < exponential_curve.Length; x++)
            {
                exponential_curve[x] = 0f;
            }

            double OutputVal = 0;

            if (r == true)
            {
                double Term1 = 0.0;
                double Term2 = 0.0;
                // If the coefficients are missing or NaN both terms stay 0, the rendered curve
                // becomes a flat 1 and the returned value stays 0.
                if ((LR.C != null) && (!double.IsNaN(LR.C[0])) && (!double.IsNaN(LR.C[1])))
                {
                    Term1 = LR.C[1];
                    Term2 = LR.C[0];
                }

                int shift = 8;
                // Starting ptr at StartX − startIndex − shift keeps ptr equal to z − startIndex,
                // e.g. StartX 100, startIndex 110 and shift 8 give z = 92 with ptr −18; the fitted
                // curve is thus drawn from 8 samples before StartX.
                ptr = StartX - startIndex - shift;
                int z;
                for (z = (StartX - shift); z < EndX; z++)
                {
                    // Negative positions are skipped, but ptr still advances so the alignment
                    // holds.
                    if (z >= 0)
                    {
                        float d2 = (float)(Math.Exp((ptr * Term1) + Term2));
                        if (double.IsNaN(d2))
                            d2 = 0;

                        if (d2 > 1.0)
                            d2 = 1.0f;
                        if (d2 < 0.0)
                            d2 = 0.0f;

                        exponential_curve[z] = d2;
                    }
                    ptr++;
                }
                if (Term1 != 0)
                    OutputVal = Math.Abs(1.0 / Term1);

                // Converts samples to microseconds: a slope of −0.05 per sample is 20 samples, and
                // with 100 µs over 1000 points (0.1 µs each) that returns 2 µs.
                double LedCyclePeriodXScaler = DevInterface.LedCyclePerioduSec / DevInterface.DataPointsPerCycle;
                OutputVal *= LedCyclePeriodXScaler;
            }
            // The curve is stored even when the regression fails, in which case it is all zeros.
            DevInterface.AddSensorData(DeviceInterface.WaveformType.INVFFT, ref exponential_curve, (int)WaveExponential, exponential_curve.Length, false);

            return OutputVal;
        }

        public double CreateNetWaveform(DeviceInterface DevInterface, DeviceInterface.InvFFTStorage WaveResult, DeviceInterface.InvFFTStorage WaveBlue, DeviceInterface.InvFFTStorage WaveRed, DeviceInterface.InvFFTStorage WaveExponential)
        {
            return 0;
        }

        /// <summary>
        /// With CorrectNegative set, phases below −11° are mapped to 180° plus their magnitude,
        /// e.g. −20° becomes 200°; Process passes false, so it uses raw board phases.
        /// </summary>
        public double ProcessPhase(DeviceInterface DevInterface, DeviceInterface.Parameter p, bool CorrectNegative)
        {
            double ph = DevInterface.GetBoardTrendParam(p, false, true);

            if (CorrectNegative == true)
            {
                if ((ph < 0) && (ph < -11.0))
                    ph = 180.0 + (0.0 - ph);
            }

            return ph;
        }

        /// <summary>
        /// Replays the pipeline in paused mode with pointer 0, which Process raises to 1024, and
        /// returns the number of data points per cycle.
        /// </summary>
        public double ProcessReadFile(ref DeviceInterface DevInterface)
        {
            double wdr = DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.WAVEFORM);
            int EndOfDataPointer = 0;
            double DataPointsPerWaveform = DevInterface.DataPointsPerCycle;

            Process(DevInterface, EndOfDataPointer, true);

            return DataPointsPerWaveform;
        }

        /// <summary>
        /// Returns the quality in decibels clamped to 0–100, e.g. a ratio of 1000 gives 60;
        /// negative ratios give NaN and zero gives negative infinity, and both end as 0.
        /// </summary>
        public float GetSNR(ref DeviceInterface DevInterface, DeviceInterface.Parameter p)
        {
            float val = (float)(20 * Math.Log10(DevInterface.GetBoardTrendParam(p, false, true)));

            if (float.IsNaN(val))
                return 0;

            if (val < 0)
                val = 0;
            if (val > 100)
                val = 100;

            return val;
        }

        /// <summary>
        /// Converts a window in seconds to a sample count using the trend rate truncated to an
        /// integer, e.g. 10 s at 2 samples/s is 20 samples, and takes the deviation of the latest
        /// samples of trend row t. It returns 0 when the count is not positive (including any rate
        /// below 1) or exceeds the samples stored so far.
        /// </summary>
        public float GetStandardDeviation(ref DeviceInterface DevInterface, double scaler, DeviceInterface.TrendStorage t, int StdDevLength)
        {
            float dSTD = 0.0f;
            int DataPointer = DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND);

            StdDevLength = StdDevLength * (int)DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND);

            if (StdDevLength <= 0)
                return 0.0f;

            if (StdDevLength > DataPointer)
                return 0.0f;

            int index = DataPointer - StdDevLength;

            if ((StdDevData == null) || (StdDevData.Length != StdDevLength))
                StdDevData = new double[StdDevLength];

            if (StdDevData == null)
                return 0.0f;

            DevInterface.DeviceGetWaveformData(DeviceInterface.WaveformType.TREND, (int)t, index, StdDevLength, 1, 0, ref StdDevData, 1.0, false);
            dSTD = (float)(StatisticsCalculator.StandardDeviation(StdDevData));

            return (float)(dSTD * scaler);
        }

        /// <summary>
        /// Relative resolution in percent of a thousandth: |stddev/phase| / 1000 · 100, so a
        /// deviation of 2 on a phase of 50 gives 0.004; a zero phase returns 0 instead of dividing.
        /// </summary>
        public float GetTauResolution(ref DeviceInterface DevInterface, float TauPhase, float TauStdDev)
        {
            if (TauPhase == 0)
                return 0;

            float resolution = (float)(TauStdDev / TauPhase);
            resolution = resolution / 1000f;
            resolution = resolution * 100f;

            resolution = Math.Abs(resolution);

            return resolution;
        }

        /// <summary>
        /// Fills column 0 of each dTempTrend row for the current pass; Process appends this row
        /// afterwards and CheckWarnings reads it.
        /// </summary>
        public void StoreResults(ref DeviceInterface DevInterface)
        {
            DevInterface.dTempTrend[0][0] = DevInterface.GetBoardTrendParamFloat(DeviceInterface.Parameter.NEOFOX_OXYGEN_CONVERTED);
            DevInterface.dTempTrend[3][0] = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_ADC_PRESSURE, true, true);
            DevInterface.dTempTrend[2][0] = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_TEMPERATURE, false, true);

            // In time-domain mode the tau row takes the averaged host estimate; in every other
            // mode it takes the board's own tau.
            switch (DevInterface.HOST_TAU_CALCULATION)
            {
                case DeviceInterface.TauCalcType.TimeDomain:
                    DevInterface.dTempTrend[1][0] = (float)TauTimeDomain;
                    break;
                default:
                    DevInterface.dTempTrend[1][0] = DevInterface.GetBoardTrendParamFloat(DeviceInterface.Parameter.NEOFOX_TAU);
                    break;
            }

            DevInterface.dTempTrend[5][0] = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_BLUE_AMPLITUDE, false, false);
            // The delay rows take values Process computed earlier in the same pass, not fresh
            // board readings.
            DevInterface.dTempTrend[4][0] = (float)oemDelayBlue;
            DevInterface.dTempTrend[6][0] = GetSNR(ref DevInterface, DeviceInterface.Parameter.NEOFOX_BLUE_SIGNAL_QUALITY);

            DevInterface.dTempTrend[8][0] = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_RED_AMPLITUDE, false, false);
            DevInterface.dTempTrend[7][0] = (float)oemDelayRed;
            DevInterface.dTempTrend[9][0] = GetSNR(ref DevInterface, DeviceInterface.Parameter.NEOFOX_RED_SIGNAL_QUALITY);

            DevInterface.dTempTrend[12][0] = DevInterface.GetBoardTemp(DeviceInterface.Parameter.NEOFOX_ADC_BOARD_VOLTAGE);
            DevInterface.dTempTrend[10][0] = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_VREF_SENSOR, false, true);
            DevInterface.dTempTrend[11][0] = DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_ADC_APD_VOLTAGE, false, true);
        }

        /// <summary>
        /// CalcTauTimeDomain reads FFTBlue.FFT_Inverse after Process has run ProcessFFT on it;
        /// Process also sets each object's SNRAvg before its FFT runs.
        /// </summary>
        public FFTClass FFTBlue = new FFTClass();
        public FFTClass FFTRed = new FFTClass();

        /// <summary>
        /// Holds the running tau average across passes; Process adds to it only positive
        /// time-domain estimates.
        /// </summary>
        DeviceInterface.TrendAvgClass TauTimeDomainAvg = new DeviceInterface.TrendAvgClass();

        float[] SubtractedBlueX = new float[1024];
        float[] ResultX = new float[1024];

        double[] bufferBlue = new double[1024];
        double[] bufferRed = new double[1024];
    }
}
