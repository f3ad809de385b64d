using System;
using System.Collections;

namespace NeoFoxViewer
{
    public class DataScaling
    {
        /// <summary>
        /// Sentinel for a disabled setting; the scan also skips samples equal to it.
        /// </summary>
        public const double SCALE_CTL_OFF = double.MinValue;
        public const double SCALE_CTL_AUTO = double.MaxValue;
        /// <summary>
        /// Same value as SCALE_CTL_AUTO, so the two cannot be told apart.
        /// </summary>
        public const double SCALE_CTL_ON = double.MaxValue;

        const int SC_DEF_PRIOR = 25;        // use last 25%
        const int SC_DEF_STMAGN = 80;       // use 80% of coherence
        const int SC_DEF_EXPAND = 10;       // expand 10%
        const int SC_DEF_SMALL = 40;        // increase below 40%

        const int SCALE_RESOLUTION = 250;   // scaling at 25% intervals (1/4 sec)
        const int SCALE_MAXVALUES = 500;    // scale using no more 500 samples

        /// <summary>
        /// Not used by the shown scaling code.
        /// </summary>
        const double SCALE_MARGIN = 0.8;    // requires 20% margin for scaling

        // store the values for scaling purposes
        double[] Values = new double[SCALE_MAXVALUES];
        double[] Values4 = new double[SCALE_MAXVALUES];

        //--------------------------------------------
        public bool ScaleDataSet(DataChart dc, bool Paused, DeviceInterface DevInterface, ref double ScaleBase, ref double ScaleMagn, int start, int numberOfSampleSlots, bool force, ArrayList SeriesToScale)
        {
            // Only the first series' GraphInfo is used; all series in the list are scaled as one
            // set with its settings.
            if (SeriesToScale.Count <= 0)
                return (false);

            // the purpose of this function is to scale data sets of any kind
            // it is designed to scale any data set at any 250mS interval
            // the results are a set of values for ScaleBase and ScaleMagn that cover the range of the data set
            // the function returns TRUE if the ranges have changed, FALSE otherwise
            // power results are stored as 10*log10 (P), this function takes care of that
            // if force is TRUE, the results are returned even if no change, otherwise they are set to full range

            Globals.GraphSeriesSetup gss1 = (Globals.GraphSeriesSetup) SeriesToScale[0];
            GraphParams Fc = dc.GraphInfo[gss1.DataType];
            
            if (Fc.DisableScaling)
                return (false);

            // The buffers grow to hold one value per slot per series and are never shrunk.
            if (Values.Length < numberOfSampleSlots * SeriesToScale.Count)
            {
                Values  = new double[numberOfSampleSlots * SeriesToScale.Count];
                Values4 = new double[numberOfSampleSlots * SeriesToScale.Count];
            }

            int smpl0, smpl;

            // A negative start means the window begins before the first stored sample; e.g. start
            // -20 with 100 slots scans samples 0 to 80.
            int startSample  = (start < 0) ? 0 : start;
            int samplesCount = (start < 0) ? (numberOfSampleSlots + start) : numberOfSampleSlots;
            if (samplesCount <= 0)
                return (false);

            double val;
            double startpri;
            int ValueCnt, ValueCnt4;

            double ValueSkip = 1;   // use ALL samples

            if (Paused)
                startpri = double.MaxValue; // force all priority to data set
            else if (Fc.PriorityScale == SCALE_CTL_OFF)
                startpri = double.MaxValue; // force all priority to data set
            else
                startpri = startSample + samplesCount - ((Fc.PriorityScale * samplesCount) / 100); // time range for priority

            smpl = startSample;

            ValueCnt = 0;
            ValueCnt4 = 0;

            do
            {   
                smpl0 = smpl; // current sample
                // The bound is inclusive, so one more sample than samplesCount is read.
                if (smpl0 > startSample + samplesCount)
                    break;

                smpl += (int)ValueSkip; // make sure we are advancing

                foreach (Globals.GraphSeriesSetup gss in SeriesToScale)
                {
                    val = 0;
                    DevInterface.DeviceGetDataValue(Fc.WaveType, gss.DataIndex, smpl0, ref val, 0);
                    // Zero, double.MaxValue and double.MinValue are treated as no data and left
                    // out of the range.
                    if (val != 0 && val != double.MaxValue && val != SCALE_CTL_OFF)
                    {
                        Values[ValueCnt++] = val;
                        if (ValueCnt >= Values.Length)
                            break;

                        if (smpl0 > startpri)
                            Values4[ValueCnt4++] = val;
                    }
                }
            } while (ValueCnt < Values.Length);

            bool rangeChanged = PerformGenericScaling(ref Values, ValueCnt, ref Values4, ValueCnt4, ref Fc, ref ScaleBase, ref ScaleMagn, force);
            // With no change and no force, a chart with no scale yet falls back to the initial
            // range rather than keeping zero width.
            if (!rangeChanged && !force)
            {
                if (ScaleMagn != 0)
                    return (false);
                ScaleBase = Fc.InitScaleBase;
                ScaleMagn = Fc.InitScaleMagn;
            }

            return (true);
        }
        //--------------------------------------------
        public bool ScaleDataSet_ORIGINAL(bool Paused, DeviceInterface DevInterface, ref double ScaleBase, ref double ScaleMagn, int start, int cnt, bool force, ref GraphParams Fc, int DataIndex)
        {
            // the purpose of this function is to scale data sets of any kind
            // it is designed to scale any data set at any 250mS interval
            // the results are a set of values for ScaleBase and ScaleMagn that cover the range of the data set
            // the function returns TRUE if the ranges have changed, FALSE otherwise
            // power results are stored as 10*log10 (P), this function takes care of that
            // if force is TRUE, the results are returned even if no change, otherwise they are set to full range
            
            if (Fc.DisableScaling)
                return (false);

            if (start < 0)
            {
                cnt += start;
                start = 0;
            }
            if (cnt < 0)
                return (false);

            bool rangeChanged;

            double val;
            double startpri;
            int smpl0;
            double smpl;
            int ValueCnt, ValueCnt4;

            double ValueSkip;
            if (cnt > SCALE_MAXVALUES)
                ValueSkip = cnt / (double)SCALE_MAXVALUES; // use limited num. only
            else
                ValueSkip = 1; // use ALL

            if (Paused)
                startpri = double.MaxValue; // force all priority to data set
            else if (Fc.PriorityScale == SCALE_CTL_OFF)
                startpri = double.MaxValue; // force all priority to data set
            else
                startpri = start + cnt - ((Fc.PriorityScale * cnt) / 100); // time range for priority

            smpl = start;

            ValueCnt = 0;
            ValueCnt4 = 0;

            while (true)
            {
                smpl0 = (int)smpl; // current sample
                if (smpl0 > start + cnt)
                    break;

                smpl += ValueSkip; // make sure we are advancing

                val=0;
                DevInterface.DeviceGetDataValue(Fc.WaveType, DataIndex, smpl0, ref val, 0);
                if (val != 0 && val != double.MaxValue && val != SCALE_CTL_OFF)
                {
                    Values[ValueCnt++] = val;
                    if (ValueCnt >= SCALE_MAXVALUES)
                        break;

                    if (smpl0 > startpri)
                        Values4[ValueCnt4++] = val;
                }
            }

            rangeChanged = PerformGenericScaling(ref Values, ValueCnt, ref Values4, ValueCnt4, ref Fc, ref ScaleBase, ref ScaleMagn, force);
            if(!rangeChanged && !force)
            {
                if (ScaleMagn != 0)
                    return (false);
                ScaleBase = Fc.InitScaleBase;
                ScaleMagn = Fc.InitScaleMagn;
            }

            return (true);
        }
        //--------------------------------------------
        private bool PerformGenericScaling(ref double[] Values, int ValueCnt, ref double[] Values4, int ValueCnt4, ref GraphParams Fc, ref double ScaleBase, ref double ScaleMagn, bool force)
        {
            int i;
            double minv, maxv, minv4, maxv4, dtemp1, dtemp2, temp1, temp2;
            double temp, temp4, mint, maxt, mint4, maxt4;
            int cnt;
            bool tooSmall;

            string szMsg;

            double work, mindiff;
            int top, top4;

            try
            {
                if (ValueCnt == 0 && ValueCnt4 == 0)
                    return (false); // ranges computed will be invalid

                // first get overall limits of new data set
                minv = double.MaxValue;
                maxv = SCALE_CTL_OFF;
                for (i = 0; i < ValueCnt; ++i)
                {
                    dtemp1 = Values[i];
                    if (minv > dtemp1)
                        minv = dtemp1;
                    if (maxv < dtemp1)
                        maxv = dtemp1;
                }

                minv4 = double.MaxValue;
                maxv4 = SCALE_CTL_OFF;
                for (i = 0; i < ValueCnt4; ++i)
                {
                    dtemp1 = Values4[i];
                    if (minv4 > dtemp1)
                        minv4 = dtemp1;
                    if (maxv4 < dtemp1)
                        maxv4 = dtemp1;
                }

                // Empty sets fall back to 0..1 so later widths are never zero.
                if (minv == double.MaxValue)
                    minv = 0;
                if (minv4 == double.MaxValue)
                    minv4 = 0;
                if (maxv == SCALE_CTL_OFF)
                    maxv = 1;
                if (maxv4 == SCALE_CTL_OFF)
                    maxv4 = 1;

                if (maxv <= minv)
                    maxv = minv + 1;    // make sure we are not zero wide
                if (maxv4 <= minv4)
                    maxv4 = minv4 + 1;  // make sure we are not zero wide

                if (Fc.ScaleStatMagn == SCALE_CTL_OFF)
                {   // just use entire data range
                    maxt4 = maxv4;
                    mint4 = minv4;
                    maxt = maxv;
                    mint = minv;
                }
                else
                {   // limit to coherent data, Fc.ScaleStatMagn the % of data to use
                    // first remove any outliers, then compute new minimum and maximum
                    Array.Sort(Values, 0, ValueCnt);
                    Array.Sort(Values4, 0, ValueCnt4);

                    // With 200 values and ScaleStatMagn 80, the narrowest window of 160 sorted
                    // values is the coherent range.
                    top = (ValueCnt * (int)Fc.ScaleStatMagn) / 100;
                    top4 = (ValueCnt4 * (int)Fc.ScaleStatMagn) / 100;
                    if (top == 0)
                        top = 1;
                    if (top4 == 0)
                        top4 = 1;

                    mindiff = double.MaxValue;
                    mint = 0;
                    maxt = 0;
                    // The loop covers every full window of top values; with no values, mint and
                    // maxt stay 0.
                    for (i = 0; i <= ValueCnt - top; i++)
                    {
                        work = Values[i + top - 1] - Values[i];
                        if (mindiff > work)
                        {
                            mindiff = work;
                            mint = Values[i];
                            maxt = Values[i + top - 1];
                        }
                    }

                    mindiff = double.MaxValue;
                    mint4 = 0;
                    maxt4 = 0;
                    for (i = 0; i <= ValueCnt4 - top4; i++)
                    {
                        work = Values4[i + top4 - 1] - Values4[i];
                        if (mindiff > work)
                        {
                            mindiff = work;
                            mint4 = Values4[i];
                            maxt4 = Values4[i + top4 - 1];
                        }
                    }

                    // widen the coherent range by the share of data left out
                    work = (maxt - mint) * (100.0 - Fc.ScaleStatMagn) / 100.0;
                    mint -= work;
                    maxt += work;
                    work = (maxt4 - mint4) * (100.0 - Fc.ScaleStatMagn) / 100.0;
                    mint4 -= work;
                    maxt4 += work;

                    // if the coherent range covers at least half of the full range, use the full range
                    if ((maxt - mint) * 2.0 >= maxv - minv)
                    {
                        maxt = maxv;
                        mint = minv;
                    }

                    if ((maxt4 - mint4) * 2.0 >= maxv4 - minv4)
                    {
                        maxt4 = maxv4;
                        mint4 = minv4;
                    }
                }

                if (ValueCnt4 == 0)
                {   // no samples in priority range, so give it all
                    maxt4 = maxt; 
                    mint4 = mint;
                }

                //  1- When we have a strongly varying analyte like HHCO2, if we use data
                //     from the 4 seconds worth of samples, then the it will produce bufferring often
                //     and the screen will produce rezoom again and again. AND, we may also see
                //     weird DC pulses that was not captured in waveforms. This happen because 
                //     scaling is done AFTER the display data has been updated.
                //  2- We cannot use priority range because of the reasons above.
                //  3- Optimum is to use all data and hold it till we detect varying trend.
                maxt4 = maxt;
                mint4 = mint;
                if( Fc.PriorityScale != SCALE_CTL_OFF)
                {
                    if (maxt4 > maxt)
                        temp2 = maxt4;
                    else
                        temp2 = maxt;

                    if (mint4 < mint)
                        temp1 = mint4;
                    else
                        temp1 = mint;

                    temp = temp2 - temp1;       // life axis
                    temp4 = maxt4 - mint4;      // measure
                    if ((temp4 * 4) < temp)
                    {   // avoid severe priority squeeze
                        mint = mint4;       // just use measure
                        temp2 = maxt4;
                    }
                }
                else
                {   // no priority range, use the coherent range
                    temp2 = maxt;
                }

                // Gives up only once a scale exists; the first scale is still built.
                if (mint > temp2 && ScaleMagn != 0)
                    return (false); // ranges computed will be invalid

                tooSmall = false;
                // assume scaling
                if (Fc.ScaleTooSmall != SCALE_CTL_OFF && ScaleMagn > 0)
                {
                    // Data spanning 30 on a 100 wide scale is 30% full; under ScaleTooSmall 40 it
                    // rescales.
                    temp4 = ((temp2 - mint) * 100) / ScaleMagn; // compute how full scale

                    if (temp4 < Fc.ScaleTooSmall)
                        tooSmall = true;
                }

                if (mint == double.MaxValue)
                    mint = 0;
                if (temp2 == SCALE_CTL_OFF)
                    temp2 = 100.0;

                // Keeps the current scale when the data fits and fills enough of it, to avoid
                // rezooming.
                if (!force && !tooSmall && ScaleMagn != 0 && temp2 <= ScaleBase + ScaleMagn && mint >= ScaleBase)
                {
                    return (false);// existing data fits in chart
                }

                // ======================================
                // START COMPUTING NEW RANGE
                // ======================================

                if (Fc.ScaleBalance && mint < 0.0 && temp2 > 0.0)
                {   // base and magnitude must bridge zero
                    dtemp1 = temp2;
                    dtemp2 = 0.0 - mint;
                    if (dtemp1 > dtemp2)
                    {   // try going to positive side
                        if (dtemp1 <= (dtemp2 * 10.0))
                            mint = 0.0 - temp2;
                    }
                    if (dtemp2 > dtemp1)
                    {   // try going to negative side
                        if (dtemp2 <= (dtemp1 * 10.0))
                            temp2 = 0.0 - mint;
                    }
                }

                if (Fc.ScaleExpand != SCALE_CTL_OFF)
                {
                    double sc4 = temp2 - mint;
                    temp2 += sc4 * Fc.ScaleExpand / 100;
                    mint -= sc4 * Fc.ScaleExpand / 100;
                }


                // check for forced magnitude interval division
                temp = Fc.MagnInterval;
                if (temp == SCALE_CTL_OFF)
                {
                    temp4 = -1.0;
                }
                else
                    if (temp == double.MaxValue)
                    {   // compute 1/10 of next decade over this scale

                        dtemp1 = 25.0;    // first cutoff at 25
                        dtemp2 = 50.0;    // second cutoff at 50
                        temp = 100.0;    // third at 100
                        temp4 = 10.0;    // default to     1/10

                        temp1 = temp2 - mint;  // determine whether 25, 50, 100 or next

                        // Picks a grid step from the span: span 40 gives step 10, span 400 step
                        // 100. Beyond eight decades it gives up.
                        for (i = 0; i < 8; i++)
                        { // offset for 1/20  1/10  1/5   2/5
                            if (temp1 <= dtemp1)
                            {
                                temp4 = temp / 20.0;
                                break;
                            }

                            if (temp1 <= dtemp2)
                            {
                                temp4 = temp / 10.0;
                                break;
                            }

                            if (temp1 <= temp)
                            {
                                temp4 = temp / 5.0;
                                break;
                            }

                            dtemp1 *= 10.0;
                            dtemp2 *= 10.0;
                            temp *= 10.0;
                        }

                        if (i == 8)
                        {   // just too big, avoid dividing
                            return (false);
                        }

                        if (mint >= 0.0)
                        {   // make even multiples of division
                            // Snaps the base down to a step multiple; for negatives it steps one
                            // below, e.g. -7 with step 5 becomes -10.
                            mint -= mint % temp4;
                        }
                        else
                        {
                            mint -= temp4 + mint % temp4;
                        }
                        temp1 += temp4 - (temp1 % temp4);
                        if (temp2 <= mint + temp1)
                        {
                            temp2 = mint + temp1;  // avoid exceeding chart limits
                        }
                        else
                        {
                            // The extra step keeps the top above the data so the next pass sees
                            // headroom.
                            temp2 = mint + temp1 + temp4;    // force out of range for new scaling
                        }
                    }
                    else
                    {   // use static interval

                        temp4 = temp;    // interval

                        temp1 = temp2 - mint;

                        if (mint >= 0.0)
                        {   // make even multiples of interval
                            mint -= mint % temp4;
                        }
                        else
                        {
                            mint -= temp4 + mint % temp4;
                        }
                        temp1 += temp4 - (temp1 % temp4);
                        if (temp2 <= mint + temp1)
                        {
                            temp2 = mint + temp1;  // avoid exceeding chart limits
                        }
                        else
                        {
                            temp2 = mint + temp1 + temp4;    // force out of range for new scaling
                        }
                    }

                // expand or reduce magn until it is AbsoluteRange
                if (Fc.AbsoluteRange != double.MaxValue)
                {   // absolute range only
                    // A fixed width larger than the data is filled by widening, keeping an
                    // unchanged scale if it already fits.
                    dtemp1 = Fc.AbsoluteRange - (temp2 - mint);
                    if (dtemp1 > 0.0)
                    {   // need to increase range width

                        if (Fc.AbsoluteRange == ScaleMagn && temp2 <= ScaleBase + ScaleMagn && mint >= ScaleBase)
                        {   // just keep current scale, do NOT change, even in auto mode!
                            mint = ScaleBase;
                            temp2 = ScaleBase + ScaleMagn;
                        }
                        else
                        {   // assume new scaling required
                            if (temp4 < 0.0)
                            {   // add to top and bottom equally
                                temp2 += dtemp1 / 2;
                                mint -= dtemp1 / 2;
                                if ((temp2 - mint) < Fc.AbsoluteRange)
                                    temp2++;
                                if ((temp2 - mint) < Fc.AbsoluteRange)
                                    mint--;
                            }
                            else
                            {   // increase most where needed

                                cnt = ValueCnt - 1;
                                // Uses the largest value in Values to decide which side to widen.
                                dtemp1 = Values[cnt];
                                for (i = 0; i < cnt; i++)
                                    if (Values[i] > dtemp1)
                                        dtemp1 = Values[i];

                                if (dtemp1 > ((temp2 - mint) / 2.0))
                                {   // increase to the top
                                    do
                                    {
                                        temp2 += temp4;
                                        dtemp1 = Fc.AbsoluteRange - (temp2 - mint);
                                        if (dtemp1 <= 0.0)
                                            break;

                                        mint -= temp4;
                                        dtemp1 = Fc.AbsoluteRange - (temp2 - mint);
                                    }
                                    while (dtemp1 > 0.0);
                                }
                                else
                                {   // increase to the bottom
                                    do
                                    {
                                        mint -= temp4;
                                        dtemp1 = Fc.AbsoluteRange - (temp2 - mint);
                                        if (dtemp1 <= 0.0)
                                            break;

                                        temp2 += temp4;
                                        dtemp1 = Fc.AbsoluteRange - (temp2 - mint);
                                    }
                                    while (dtemp1 > 0.0);
                                }
                            }
                        }
                    }
                }

                // Hard limits clamp after widening, so AbsoluteMin and AbsoluteMax win over grid
                // and fixed width; SoftMin and SoftMax then only extend the range.
                if (Fc.AbsoluteMin != SCALE_CTL_OFF)
                {
                    if (mint < Fc.AbsoluteMin)
                    {   // expand range to compute lower value
                        mint = Fc.AbsoluteMin;
                        if (mint > temp2)
                            temp2 = mint;
                    }
                }

                if (Fc.AbsoluteMax != SCALE_CTL_OFF)
                {
                    if (temp2 > Fc.AbsoluteMax)
                    {   // expand range to compute lower value
                        temp2 = Fc.AbsoluteMax;
                        if (mint > temp2)
                            mint = temp2;
                    }
                }

                if (Fc.SoftMin != SCALE_CTL_OFF)
                {
                    if (mint > Fc.SoftMin)
                    {   // scale must extend at least as low as SoftMin
                        mint = Fc.SoftMin;
                        if (mint > temp2)
                            temp2 = mint;
                    }
                }

                if (Fc.SoftMax != SCALE_CTL_OFF)
                {
                    if (temp2 < Fc.SoftMax)
                    {   // scale must extend at least as high as SoftMax
                        temp2 = Fc.SoftMax;
                        if (mint > temp2)
                            mint = temp2;
                    }
                }

                if (temp2 == 0.0 && mint == 0.0)
                    temp2 = 10.0; // handle flatliners too

                temp = temp2 - mint;
                // A difference of doubles cannot exceed double.MaxValue except as infinity, which
                // this test catches.
                if (temp > double.MaxValue)
                    temp2 = mint + double.MaxValue - 1.0;

                // check if we are done scaling (can exit if it only adds noise)
                if (ScaleMagn != 0)
                {   // if equal, we can ignore the change (temp2 now greater than scalemagn)
                    if (tooSmall)
                    { // check for 'smart range'
                        // A too-small scale is kept only if the new range is identical; otherwise
                        // it shrinks.
                        if (temp2 == ScaleBase + ScaleMagn
                            && mint == ScaleBase)
                        {
                            return (false); // ranges computed will be invalid
                        }
                    }
                    else
                    {
                        if (temp2 <= ScaleBase + ScaleMagn
                            && mint >= ScaleBase)
                        {
                            return (false); // ranges computed will be invalid
                        }
                    }
                }

                ScaleBase = mint;
                ScaleMagn = temp2 - mint;
                return (true);
            }
            catch (Exception ex)
            {
                szMsg = "PerformGenericScaling Exception\r\n\r\n" + ex.ToString();
                // Any failure is logged and leaves the scale unchanged.
                frmMain.CheckAndLogException(ex, szMsg);
                return (false);
            }
        }
    } // end class
} // end namespace
