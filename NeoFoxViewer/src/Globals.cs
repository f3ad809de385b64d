/*
 * Keeps the program's settings as public fields that XmlSerializer writes to and reads from one
 * XML file. Read replaces the whole Globals object with the file's contents. SetAllDefaults then
 * fills in anything the file lacked, and it calls SetDefaults for each device setup, which uses
 * DefaultGraph for that device's three chart setups. CloneableSetup.DeepClone uses the same XML
 * round trip to copy a setup. Serializer is shared by Read and Write and registers the boxed types
 * that SaveData may hold.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NeoFoxViewer
{
    /// <summary>
    /// The program's settings, kept in AppData.xml in the user's application-data folder
    /// (frmMain.GetAppPath): the shared device settings (SaveData, indexed by
    /// DeviceInterface.Parameter), the chart setup of each device and of the master view, the
    /// gauge view's setup and calibration, and the main window's place.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// SetDefaults treats NONE as unset and turns it into SECONDS.
        /// </summary>
        public enum ExportUnitType { NONE, MILLISECONDS, SECONDS, MINUTES, HOURS, DAYS }
        public enum ExportColumn { STANDARD, ALL }

        public bool AutoFindNeoFox = true;
        public bool ShowEventsOnCharts = true;
        public bool DisableNeoFoxOnExit = false;
        public bool ShowAdvancedSettings = false;
        public bool InterleaveEna = false;
        /// <summary>
        /// SetAllDefaults replaces a zero or negative value in these three times with 1000, 1000
        /// and 500 ms.
        /// </summary>
        public int InterleaveOnTimeMsec;
        public int InterleaveOffTimeMsec;
        public int InterleaveRecoveryMsec;
        public MyBindingList<string> AnalyteList;
        /// <summary>
        /// Holds boxed setting values, which can only be serialized if their type is one that
        /// Serializer lists. SetAllDefaults pads this array to 301 slots.
        /// </summary>
        public object[] SaveData;
        public string SaveVersionNumber;
        public Rectangle SaveWindowRect;
        public FormWindowState SaveWindowState = FormWindowState.Normal;
        public DeviceSetupClass[] DeviceSetup;
        public GaugeSetupClass[] GaugeSetup;
        public OptiCalSetup OptiCal;
        public OptiCal2Setup OptiCal2;

        /// <summary>
        /// Gives DeepClone to the setups that are copied while a dialog edits them.
        /// </summary>
        public class CloneableSetup
        {
            /// <summary>
            /// Copies by writing the object to XML in memory and reading it back, so only public
            /// members that XmlSerializer handles survive the copy. A null source is returned
            /// without serializing it.
            /// </summary>
            public static T DeepClone<T>(T source)
            {
                if (source == null)
                    return source;
                XmlSerializer xs = new XmlSerializer(typeof(T));
                using (MemoryStream ms = new MemoryStream())
                {
                    xs.Serialize(ms, source);
                    // Rewinds the stream to the start, because Deserialize would otherwise begin
                    // reading at the end of what was just written.
                    ms.Position = 0;
                    return (T)xs.Deserialize(ms);
                }
            }
        }

        public class DataLogSetup
        {
            public bool Automatic;
            public ExportColumn Columns;
            public int Interval;
            public ExportUnitType IntervalUnits;
            public string Name = "";
            public string Path = "";
        }

        public class DeviceSetupClass
        {
            public string SerialNum = "";
            /// <summary>
            /// Has the same layout as Globals.SaveData, and SetDefaults pads it to 301 slots in the
            /// same way.
            /// </summary>
            public object[] SaveData;
            public int MasterTimeSizeTrend;
            public DeviceGraphSetup SetupTrend;
            public DeviceGraphSetup SetupWave;
            public DeviceGraphSetup SetupINVFFT;
            public DataLogSetup DataLog = new DataLogSetup();
        }

        public class DeviceGraphSetup
        {
            public int NumPanes;
            public int NumSeries;
            public int TimeSize;
            public GraphPaneSetup[] PaneSetup;
            public GraphSeriesSetup[] SeriesSetup;
            public MathChannelSetup[] MathSetup;
        }

        public class GraphPaneSetup
        {
            public int PaneID;
            public bool AutomaticScaling = true;
            public double Min;
            public double Max;
            public double ProportionY = 1;

            public GraphPaneSetup() { }
        }

        public class GraphSeriesSetup
        {
            public int SeriesID;
            public int PaneID;
            public int DataType;
            public int DataIndex;
            public int DeviceNum;
            public string DeviceName = "";
            public bool Visibility = true;

            public GraphSeriesSetup() { }

            /// <summary>
            /// Every field is a value type or a string, so changing a field of the copy leaves the
            /// source as it was.
            /// </summary>
            public static GraphSeriesSetup CreateShallowCopy(GraphSeriesSetup source)
            {
                return (GraphSeriesSetup)source.MemberwiseClone();
            }
        }

        public class MatchChannelParamSetup
        {
            public string strDeviceName = "";
            public int DataType;
            public int DeviceNum;
        }

        /// <summary>
        /// A math channel: a Flee expression over the readings A to D that Param names.
        /// </summary>
        public class MathChannelSetup : CloneableSetup
        {
            public int index;
            public string strName = "";
            public string strUnits = "";
            public string strEquation = "";
            public bool bEnabled;
            public bool bValid;
            public bool bRegressionRef;
            public int RegressionType;
            public int RegressionPoints;
            /// <summary>
            /// Has one entry for each of the four readings A to D that the equation can use.
            /// </summary>
            public MatchChannelParamSetup[] Param = NewArray<MatchChannelParamSetup>(4);
        }

        public class GaugeSetupClass : CloneableSetup
        {
            public int Index;
            public int DataType;
            public int MathChan = -1;
            public int MaxDigits = 3;
            public int MaxDecimals = 2;
            public double MinValue = 0;
            public double MaxValue = 100;
            public bool bEnabled;
            public bool bSensorWarnings;
            public string strDeviceName = "";
            public string strTitle = "";
        }

        public class OptiCalStd
        {
            public double Concentration;
            public double CalOxygen;
            public double CalTau;
            public double CalTauZero;
            public double CalTemp;
            public double CalStdDev;
            public DateTime CalDate;
        }

        public class OptiCalAnalyte
        {
            public int MathChannel = -1;
            /// <summary>
            /// Has four standards for each analyte.
            /// </summary>
            public OptiCalStd[] Standard = NewArray<OptiCalStd>(4);
        }

        public class GaugeSnapShot
        {
            public string strName = "";
            public string strUnits = "";
            public string strValue = "";
            public double Value;
        }

        public class OptiCalGauges
        {
            public GaugeSnapShot[] SnapShot = NewArray<GaugeSnapShot>(6);
        }

        /// <summary>
        /// The gauge view's calibration: per analyte its math channel and standards, per standard
        /// a snapshot of the six gauges.
        /// </summary>
        public class OptiCalSetup
        {
            public string strCalLogFile = "";
            public DateTime CalTime;
            /// <summary>
            /// Both arrays are indexed by standard number. Each Gauges entry holds a snapshot of
            /// the six gauges.
            /// </summary>
            public OptiCalAnalyte[] Analyte = NewArray<OptiCalAnalyte>(4);
            public OptiCalGauges[] Gauges = NewArray<OptiCalGauges>(4);

            public void SaveGaugeValue(int stdNum, int gauge, string text, double value)
            {
                // stdNum must be 0–3 and gauge must be 0–5, or the array access throws.
                Gauges[stdNum].SnapShot[gauge].strValue = text;
                Gauges[stdNum].SnapShot[gauge].Value = value;
            }

            public void SetGaugeTitle(int gauge, string paramName, string units)
            {
                // Sets the title on the same gauge slot in every standard's snapshot set, so all
                // four sets stay labelled alike.
                foreach (OptiCalGauges g in Gauges)
                {
                    g.SnapShot[gauge].strName = paramName;
                    g.SnapShot[gauge].strUnits = units;
                }
            }
        }

        public class OptiCal2Setup
        {
            public double ZeroPredictCalA;
            public double ZeroPredictCalB;
            public double ZeroPredictCalC;
        }

        /// <summary>
        /// Fills every slot with a new instance, so callers can index the array without null
        /// checks.
        /// </summary>
        static T[] NewArray<T>(int length) where T : new()
        {
            T[] a = new T[length];
            for (int i = 0; i < length; i++)
                a[i] = new T();
            return a;
        }

        static string FileName
        {
            // Builds the path from the application folder and the configured file name, joined by
            // a backslash.
            get { return frmMain.GetAppPath() + "\\" + frmMain.mySaveXMLConfig; }
        }

        // The types that SaveData's boxed setting values may hold.
        static XmlSerializer Serializer()
        {
            // XmlSerializer must be told these extra types because object[] elements are only
            // known at run time. Serializing an unlisted type in SaveData throws.
            return new XmlSerializer(typeof(Globals), new Type[] {
                typeof(MyBindingList<string>), typeof(DeviceInterface.EnabledType), typeof(DeviceInterface.ProgGainAmpType),
                typeof(DeviceInterface.ClkSelectionType), typeof(DeviceInterface.ClkDividerType), typeof(DeviceInterface.Power2Type),
                typeof(DeviceInterface.SensorAutoSet), typeof(DeviceInterface.O2UnitsType), typeof(DeviceInterface.TemperatureSrc),
                typeof(DeviceInterface.TauCalcType), typeof(DeviceInterface.LedControlType), typeof(DeviceInterface.CalSensor),
                typeof(DeviceInterface.CalMethod), typeof(DeviceInterface.AoutSrcType) });
        }

        /// <summary>
        /// Loads AppData.xml into g; false when it is missing or unreadable.
        /// </summary>
        public bool Read(ref Globals g)
        {
            try
            {
                // Returns false for a missing file without touching g.
                if (!File.Exists(FileName))
                    return false;
                // g is assigned only when Deserialize succeeds. Malformed XML lands in the catch
                // and leaves g as it was.
                using (FileStream fs = File.OpenRead(FileName))
                    g = (Globals)Serializer().Deserialize(fs);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Write()
        {
            try
            {
                // File.Create overwrites any existing file. Any exception becomes a false return
                // instead of being thrown.
                using (FileStream fs = File.Create(FileName))
                    Serializer().Serialize(fs, this);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fills every value that g lacks.
        /// </summary>
        public void SetAllDefaults(ref Globals g)
        {
            if (g.AnalyteList == null)
                g.AnalyteList = new MyBindingList<string>();
            // A shorter saved array grows to 301 slots and keeps its entries, while a longer one
            // is left alone. For example, 250 saved entries become 301, and the last 51 are null.
            if (g.SaveData == null)
                g.SaveData = new object[301];
            else if (g.SaveData.Length < 301)
                Array.Resize(ref g.SaveData, 301);
            if (g.SaveVersionNumber == null)
                g.SaveVersionNumber = "";
            if (g.InterleaveOnTimeMsec <= 0)
                g.InterleaveOnTimeMsec = 1000;
            if (g.InterleaveOffTimeMsec <= 0)
                g.InterleaveOffTimeMsec = 1000;
            if (g.InterleaveRecoveryMsec <= 0)
                g.InterleaveRecoveryMsec = 500;
            if (g.DeviceSetup == null)
                g.DeviceSetup = new DeviceSetupClass[0];
            // Null device entries are skipped and stay null.
            for (int i = 0; i < g.DeviceSetup.Length; i++)
                if (g.DeviceSetup[i] != null)
                    SetDefaults(ref g.DeviceSetup[i]);
            // With fewer than six gauges, a new array of six is built, keeping the saved gauges in
            // their positions. For example, four saved gauges fill slots 0–3, and slots 4–5 get
            // new gauges; each gauge's Index is reset to its slot. With six or more saved gauges,
            // nothing here changes.
            if (g.GaugeSetup == null || g.GaugeSetup.Length < 6)
            {
                GaugeSetupClass[] gauges = NewArray<GaugeSetupClass>(6);
                for (int i = 0; i < 6; i++)
                {
                    if (g.GaugeSetup != null && i < g.GaugeSetup.Length && g.GaugeSetup[i] != null)
                        gauges[i] = g.GaugeSetup[i];
                    gauges[i].Index = i;
                }
                g.GaugeSetup = gauges;
            }
            if (g.OptiCal == null)
                g.OptiCal = new OptiCalSetup();
            if (g.OptiCal2 == null)
                g.OptiCal2 = new OptiCal2Setup();
        }

        /// <summary>
        /// Fills what one chart setup lacks: an oxygen and a tau pane of trends, a pane of every
        /// waveform and one of every decay, room for eight math channels, and a data log of 10
        /// seconds.
        /// </summary>
        public void SetDefaults(ref DeviceSetupClass d)
        {
            if (d.SerialNum == null)
                d.SerialNum = "";
            // Pads the array to 301 slots, as SetAllDefaults does for the global SaveData.
            if (d.SaveData == null)
                d.SaveData = new object[301];
            else if (d.SaveData.Length < 301)
                Array.Resize(ref d.SaveData, 301);
            if (d.DataLog == null)
                d.DataLog = new DataLogSetup();
            // Together with the units below, an unset log interval becomes 10 seconds.
            if (d.DataLog.Interval <= 0)
                d.DataLog.Interval = 10;
            if (d.DataLog.IntervalUnits == ExportUnitType.NONE)
                d.DataLog.IntervalUnits = ExportUnitType.SECONDS;
            // The trend chart gets the OXYGEN and TAU data types, the wave chart gets types 0–2,
            // and the INVFFT chart gets types 0–3.
            d.SetupTrend = DefaultGraph(d.SetupTrend, true, (int)DeviceInterface.TrendStorage.OXYGEN, (int)DeviceInterface.TrendStorage.TAU);
            d.SetupWave = DefaultGraph(d.SetupWave, false, 0, 1, 2);
            d.SetupINVFFT = DefaultGraph(d.SetupINVFFT, false, 0, 1, 2, 3);
            // A math array shorter than eight is replaced rather than extended, so the channels it
            // held are dropped. The new channels are numbered 0–7.
            if (d.SetupTrend.MathSetup == null || d.SetupTrend.MathSetup.Length < 8)
            {
                d.SetupTrend.MathSetup = NewArray<MathChannelSetup>(8);
                for (int i = 0; i < 8; i++)
                    d.SetupTrend.MathSetup[i].index = i;
            }
        }

        // Capacity of the saved pane and series lists.
        const int MaxPanes = 16, MaxSeries = 64;

        // Trends get one pane per data type; waveforms and decays one pane for all.
        static DeviceGraphSetup DefaultGraph(DeviceGraphSetup g, bool trend, params int[] types)
        {
            // Accepts null and builds a new setup. It returns the same object when one was given.
            if (g == null)
                g = new DeviceGraphSetup();
            // A pane or series array below capacity is replaced with a fresh one of full size, and
            // its saved entries are lost. An array at or above capacity is kept.
            if (g.PaneSetup == null || g.PaneSetup.Length < MaxPanes)
                g.PaneSetup = NewArray<GraphPaneSetup>(MaxPanes);
            if (g.SeriesSetup == null || g.SeriesSetup.Length < MaxSeries)
                g.SeriesSetup = NewArray<GraphSeriesSetup>(MaxSeries);
            // Pane IDs are always renumbered to match their position.
            for (int i = 0; i < MaxPanes; i++)
                g.PaneSetup[i].PaneID = i;
            // The series layout is rebuilt only when either count is unset. For a trend with
            // OXYGEN and TAU, this gives two panes with series 0 in pane 0 and series 1 in pane 1.
            // For a wave with types 0, 1 and 2, it gives one pane holding all three series.
            if (g.NumPanes <= 0 || g.NumSeries <= 0)
            {
                g.NumPanes = trend ? types.Length : 1;
                g.NumSeries = types.Length;
                for (int i = 0; i < types.Length; i++)
                {
                    GraphSeriesSetup s = g.SeriesSetup[i];
                    s.SeriesID = i;
                    s.PaneID = trend ? i : 0;
                    s.DataType = types[i];
                    // The data index is set to the same value as the data type.
                    s.DataIndex = types[i];
                    s.Visibility = true;
                }
            }
            return g;
        }
    }
}
