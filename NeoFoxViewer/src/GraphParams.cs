/*
 * Holds one chart's display and auto-scaling settings. The constructor copies each argument into
 * its field, and CreateShallowCopy clones an instance. DataScaling reads the scaling fields, where
 * a double setting equal to double.MinValue (SCALE_CTL_OFF) is switched off.
 */
namespace NeoFoxViewer
{
   public class GraphParams
   {
       public int GraphType;
       /// <summary>
       /// Fallback scale that ScaleDataSet applies when no new range is computed and the current
       /// magnitude is zero.
       /// </summary>
       public double InitScaleBase;
       public double InitScaleMagn;
       public double Scaler;
       public bool DispPercent;
       public int Decimals;
       public int ScaleDecimals;
       public string szUnits;
       public string szLongText;
       public string szText;
       public System.Drawing.Color Color;
       public bool Inverted;
       public bool FillGraph;
       public bool ForceZero;
       public int LineWidth;
       public bool AutoScale;
       public bool GraphEnabled;
       public bool GraphPerDevice;
       public bool AllowNegative;
       /// <summary>
       /// When true, ScaleDataSet returns false without touching the scale.
       /// </summary>
       public bool DisableScaling;
       /// <summary>
       /// Percent of the newest samples that DataScaling treats as the priority range;
       /// SCALE_CTL_OFF or a paused display puts every sample in scope.
       /// </summary>
       public double PriorityScale; 
       /// <summary>
       /// AbsoluteMin and AbsoluteMax clip the computed range, while SoftMin and SoftMax widen it
       /// to reach at least them.
       /// </summary>
       public double AbsoluteMax;
       public double AbsoluteMin;
       public double SoftMax; 
       public double SoftMin;
       /// <summary>
       /// double.MaxValue disables it; any other value makes DataScaling widen the range until its
       /// width reaches this value.
       /// </summary>
       public double AbsoluteRange;
       /// <summary>
       /// SCALE_CTL_OFF means no step snapping, double.MaxValue derives a step from the width (a
       /// width of 40 gives 100 / 10 = 10), and any other value is a fixed step.
       /// </summary>
       public double MagnInterval;
       public bool ScaleBalance;
       /// <summary>
       /// Percent of the sorted samples that the tightest window must hold; 80 with 10 samples uses
       /// windows of 8 values.
       /// </summary>
       public double ScaleStatMagn;
       /// <summary>
       /// Percent of the range width added to both the top and the bottom.
       /// </summary>
       public int ScaleExpand;
       /// <summary>
       /// Percent of the current magnitude below which the data's span forces a rescale.
       /// </summary>
       public int ScaleTooSmall;
       public DeviceInterface.WaveformType WaveType;

       public GraphParams(
						int iGraphType, bool bEnabled, bool bPerDevice, double iInitScaleBase,double iInitScaleMagn,double iScaler,bool iDispPercent,int iDecimals,int iScaleDecimals,string iszUnits,string iszLongText,
					    string iszText, System.Drawing.Color iColor, bool iInverted, bool iFillGraph, bool iForceZero, int iLineWidth, bool iAutoScale, bool iAllowNegative, bool iDisableScaling, double dPriorityScale,
                        double iAbsoluteMax, double iAbsoluteMin, double iSoftMax, double iSoftMin, double iAbsoluteRange, double iMagnInterval, bool iScaleBalance, double iScaleStatMagn, int iScaleExpand, int iScaleTooSmall, DeviceInterface.WaveformType iWaveType)
       {
           this.GraphType = iGraphType;
           this.InitScaleBase = iInitScaleBase;
           this.InitScaleMagn = iInitScaleMagn;
           this.Scaler = iScaler;
           this.DispPercent  = iDispPercent;
           this.Decimals     = iDecimals;
           this.ScaleDecimals = iScaleDecimals;
           this.szUnits = iszUnits;
           this.szLongText = iszLongText;
           this.szText = iszText;
           this.Color = iColor;
           this.Inverted = iInverted;
           this.FillGraph = iFillGraph;
           this.ForceZero = iForceZero;
           this.LineWidth = iLineWidth;
           this.AutoScale = iAutoScale;
           this.GraphEnabled = bEnabled;
           this.GraphPerDevice = bPerDevice;
           this.AllowNegative = iAllowNegative;
           this.DisableScaling = iDisableScaling;
           this.PriorityScale = dPriorityScale;
           this.AbsoluteMax = iAbsoluteMax;
           this.AbsoluteMin = iAbsoluteMin;
           this.SoftMax = iSoftMax;
           this.SoftMin = iSoftMin;
           this.AbsoluteRange = iAbsoluteRange;
           this.MagnInterval = iMagnInterval;
           this.ScaleBalance = iScaleBalance;
           this.ScaleStatMagn = iScaleStatMagn;
           this.ScaleExpand = iScaleExpand;
           this.ScaleTooSmall = iScaleTooSmall;
           this.WaveType     = iWaveType;
        }	// GraphParams constructor
        //--------------------------------------------
        public static GraphParams CreateShallowCopy(GraphParams inputcls)
        {   // this has the effect of making a clone of the object
            // Every field is a value type, enum or string, so the clone shares no mutable state
            // with the original.
            return ((GraphParams)inputcls.MemberwiseClone());
        }
    } // class
}   // namespace
