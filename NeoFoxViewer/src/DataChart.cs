/*
 * Drives one chart from the charting library for a single waveform type (waveform, inverse FFT or
 * trend). It builds panes and series from the stored setup and adds toolbar and menu commands. On
 * each display tick it reads device samples into one thinned buffer per series. While the device
 * runs, those buffers feed the chart in rolling realtime mode; while paused, the whole window is
 * bound as a list data source. GraphSeries, GraphSeriesData and GraphPanes are parallel lists
 * indexed by SeriesID and PaneID. HandleTimeDisplay consumes the pending NewGraphPosition and
 * NewGraphSizeDataPoints requests, and RebuildGraph must run after any change to panes or series.
 */
using System;
using System.Collections;
using DravoTec.WinForms;

namespace NeoFoxViewer
{
	public class DataChart
	{
		/// <summary>
		/// Used by RescaleGraph to compute new Y ranges for panes that scale automatically.
		/// </summary>
		public DataScaling Scaling = new DataScaling();
		/// <summary>
		/// Lowest device data index to show. HandleTimeDisplay clamps it to the device's maximum
		/// pointer. It is the floor for GraphPosition while paused and for RealtimePtr while live.
		/// </summary>
		public int StartPtr = 0;
		/// <summary>
		/// Device data index of the next raw sample to read in live mode, or -1 before the first
		/// read. After each read it moves forward by the plotted count times DataSkipRatio.
		/// </summary>
		public int RealtimePtr = -1;
		/// <summary>
		/// When above zero, replaces any requested window size with this many seconds times the
		/// sensor data rate.
		/// </summary>
		public int ForceTimeSec = 0;
		public int DataCount = 0;
		/// <summary>
		/// Running total of plotted points handed to AddGraphData. While it is zero, AddGraphData
		/// applies default scales instead of autoscaling.
		/// </summary>
		public int DataCountRaw = 0;
		/// <summary>
		/// Set by SetupGraphType while the device is not paused. On the next live tick it refills
		/// the chart with ChartInitValue, restarts RealtimePtr at 0 and forces a Y rescale, then it
		/// is cleared.
		/// </summary>
		public bool RealtimeRedraw = false;
		/// <summary>
		/// Last sensor rate seen by HandleTimeDisplay; a different rate from the device triggers a
		/// RebuildGraph.
		/// </summary>
		public double SensorDataRate = 0;
		/// <summary>
		/// Time of the last live read. HandleTimeDisplay skips reading until ChartUpdateRateMsec
		/// has passed since then.
		/// </summary>
		public System.DateTime RawTime = DateTime.Now;
		/// <summary>
		/// Time of the last live Y rescale; rescales are limited to about one per second.
		/// </summary>
		public System.DateTime ScaleTime = DateTime.Now;
		public System.DateTime CommonTime = DateTime.Now;
		public DeviceInterface DevInterface;
		public bool MultipleDevices = false;
		private int ChartUpdateRateMsec = 200;
		public DataChartSupportClass ChartSupport;
		/// <summary>
		/// Fill value for empty points. NaN samples are written as 1.0E+108, and slope points and
		/// event balloons treat that same literal as having no value.
		/// </summary>
		public double ChartInitValue = 1.0E+108;

		/// <summary>
		/// When true, entering review mode asks for the whole data range from the review start
		/// point, unless a request is already pending.
		/// </summary>
		public bool bShowAllOnPause = true;
		/// <summary>
		/// Raw points per pixel of pane 0, recomputed on every reset; it decides DataSkipRatio.
		/// </summary>
		private double PointsPerPixel = 1.0;
		/// <summary>
		/// Length of each thinned series buffer, GraphSizeDataPoints divided by DataSkipRatio. It
		/// stays 0 until the first reset, and SetupRealtimeMode does nothing while it is 0.
		/// </summary>
		private int GraphReducedDataSize = 0;
		/// <summary>
		/// Pending request for a new first visible data index; -1 means no request.
		/// </summary>
		public int NewGraphPosition = -1;
		/// <summary>
		/// Pending request for a new window size in raw points. -1 means no request, and
		/// int.MaxValue means from StartPtr to the end of the available data.
		/// </summary>
		public int NewGraphSizeDataPoints = int.MaxValue;
		public int RealtimeDataPoints = 0;
		public int ReviewStartPoint = 0;
		public enum GraphingMode {ReviewMode=0, RealtimeMode=1};
		public int BufferRawSize = (1 << 12);
		/// <summary>
		/// Raw samples per plotted point, never below 1. For example, 6000 points across 1000
		/// pixels gives 6 points per pixel, a ratio of 3 and 2000 plotted points.
		/// </summary>
		public double DataSkipRatio = 1.0;

		/// <summary>
		/// Command ID bases. Sub-commands get base plus position plus 1, so tools use 201 and up,
		/// devices 151 and up, times 101 and up and heights 251 and up, while chart types use 1000
		/// plus GraphType plus 1. IDs 301 and 302 set the first and second slope points.
		/// </summary>
		private const int cmdGraphID=1000;
		private const int cmdTimeID=100;
		private const int cmdToolID=200;
		private const int cmdHeightID=250;
		private const int cmdAutoScaleID=300;
		private const int cmdDeviceID=150;
		private const int cmdCalcSlope1=301;
		private const int cmdCalcSlope2=302;
		/// <summary>
		/// Item counts of each command group, recorded in InitCustomCommands and used by
		/// chart1_UserCommand to range-check incoming IDs.
		/// </summary>
		private int cmdHeightCnt=0;
		private int cmdToolCnt=0;
		private int cmdTimeCnt=0;
		private int cmdGraphCnt=0;
		private int cmdDeviceCnt=0;
		public DeviceInterface.WaveformType ChartWaveType;
		/// <summary>
		/// Display parameters for each data type, indexed by a series' DataType.
		/// </summary>
		public GraphParams[] GraphInfo;


		/// <summary>
		/// Pane setups; PaneID equals the position in this list.
		/// </summary>
		public ArrayList GraphPanes = new ArrayList();
		/// <summary>
		/// Series setups; code reads chart.Series[gs.SeriesID] and GetGraphSeriesObject(i)
		/// interchangeably, so each SeriesID must equal its position here.
		/// </summary>
		public ArrayList GraphSeries = new ArrayList();
		/// <summary>
		/// Thinned sample buffers, kept in the same order as GraphSeries and looked up by SeriesID.
		/// </summary>
		public ArrayList GraphSeriesData = new ArrayList();
		public int DeviceCount = 1;
		public ArrayList strDeviceNames;
		/// <summary>
		/// One series' thinned sample buffer. DeviceGetWaveformData fills it, and AddGraphData
		/// copies it into the chart or binds it as a data source.
		/// </summary>
		public class GraphSeriesDataSetup
		{
            public double[] Data;
			public GraphSeriesDataSetup(int InitialSize)
			{
                Data = new double[InitialSize];
			}
		}

		/// <summary>
		/// Per-chart state: the library chart, its annotation layer, the visible window in device
		/// indices, the current graphing mode, the selection and the slope markers.
		/// </summary>
		public class ChartObject
		{
			public bool preserveYAxis = false;
			public DravoTec.WinForms.Chart chart;
			public DravoTec.WinForms.Annotation.Annotations AnnotX;

			/// <summary>
			/// Top of the chart control when it was attached.
			/// </summary>
			public int DisplayOffset;
			/// <summary>
			/// Device data index of the first visible raw point.
			/// </summary>
			public int GraphPosition = 1;
			/// <summary>
			/// Number of raw points in the visible window.
			/// </summary>
			public int GraphSizeDataPoints;
			/// <summary>
			/// Starts at -1, which matches neither mode, so the first SetupReviewMode or
			/// SetupRealtimeMode call always performs its full setup.
			/// </summary>
			public DataChart.GraphingMode GraphUpdateMode = GraphingMode.ReviewMode - 1;
			/// <summary>
			/// Scroll view start and size. SetupGraphType restores them when the X axis
			/// auto-scrolls and svSize is non-zero; chart1_UserScroll updates svMin.
			/// </summary>
			public double svMin;
			public double svSize;
			public bool TimeInuSec;
			public DateTime LastFFTRequest = DateTime.Now;
			public DateTime LastTimeRequest = DateTime.Now;
			/// <summary>
			/// Makes the next HandleTimeDisplay treat the window as changed and reload it.
			/// </summary>
			public bool ForceUpdate;
			public Globals.GraphSeriesSetup SelectedSeries = null;
			public Globals.GraphPaneSetup SelectedPane = null;
			/// <summary>
			/// Last cursor position in axis values. For X this is a plotted point index, which
			/// becomes RelPosX when a slope command arrives.
			/// </summary>
			public double m_lastMouseX = -1;
			public double m_lastMouseY = -1;
			public CalcSlopeObject CalcSlope = new CalcSlopeObject();
		}
		public ChartObject ChartTime;
		/// <summary>
		/// Two-point slope marker. PointsX holds device indices, RelativeX plotted indices and
		/// ValuesY values; -1 means the point is unset. It also remembers the scale the markers
		/// were drawn at, so a scale change can trigger a redraw.
		/// </summary>
		public class CalcSlopeObject
		{
			public int[] PointsX;
			public int[] RelativeX;
			public double[] ValuesY;
			public DravoTec.WinForms.Annotation.AnnotationCircle[] AnnotPoints;
			public DravoTec.WinForms.Annotation.AnnotationArrow AnnotLine;
			public DravoTec.WinForms.Annotation.AnnotationBalloon AnnotText;
			private double drawDataSkipRatio;
			private double drawAxisYPixelsPerUnit;
			private double drawAxisXPixelsPerUnit;

			public CalcSlopeObject()
			{
				PointsX = new int[] { -1,-1 };
				RelativeX = new int[] { -1,-1 };
				ValuesY = new double[] { -1,-1 };
				AnnotPoints = new DravoTec.WinForms.Annotation.AnnotationCircle[] { new DravoTec.WinForms.Annotation.AnnotationCircle(), new DravoTec.WinForms.Annotation.AnnotationCircle() };
				AnnotLine = new DravoTec.WinForms.Annotation.AnnotationArrow();
				AnnotText = new DravoTec.WinForms.Annotation.AnnotationBalloon();
				drawDataSkipRatio = -1;
				drawAxisYPixelsPerUnit = -1;
				drawAxisXPixelsPerUnit = -1;
			}
            
			/// <summary>
			/// Records the skip ratio and both axes' pixels per unit in use when the annotations
			/// were drawn.
			/// </summary>
			public void SaveGraphSetup(ref ChartObject co, double dsr)
			{
				drawDataSkipRatio = dsr;
				drawAxisYPixelsPerUnit = co.chart.AxisY.PixelsPerUnit;
				drawAxisXPixelsPerUnit = co.chart.AxisX.PixelsPerUnit;
			}
			/// <summary>
			/// Reports true if the skip ratio or either axis scale differs from the values last
			/// saved. In that case the annotations' pixel sizes no longer match the plot and must
			/// be rebuilt.
			/// </summary>
			public bool DetectGraphChanges(ref ChartObject co, double dsr)
			{
				if(drawDataSkipRatio != dsr)
					return true;
				if(drawAxisYPixelsPerUnit != co.chart.AxisY.PixelsPerUnit)
					return true;
				if(drawAxisXPixelsPerUnit != co.chart.AxisX.PixelsPerUnit)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Values are the pane height proportions given to the chart.
		/// </summary>
		public enum GraphHeight
		{
			[TextRep("Size 1X")] Size1X=1,
			[TextRep("Size 2X")] Size2X=2,
			[TextRep("Size 4X")] Size4X=4,
			[TextRep("Size 8X")] Size8X=8
		}
		/// <summary>
		/// Positions of these values map to command IDs 201 and 202.
		/// </summary>
		public enum GraphTool
		{
			[TextRep("Add New Chart")] AddPane=0,
			[TextRep("Remove Chart")] DelPane=1
		}
		/// <summary>
		/// Values are seconds; multiplied by the sensor data rate, they give a window size in
		/// points.
		/// </summary>
		public enum RawGraphTime
		{
			[TextRep("1 Second")] One_Seconds=1,
			[TextRep("2 Seconds")] Two_Seconds=2,
			[TextRep("5 Seconds")] Five_Seconds=5, 
			[TextRep("10 Seconds")] Ten_Seconds=10,
			[TextRep("20 Seconds")] Twenty_Seconds=20,
			[TextRep("30 Seconds")] Thirty_Seconds=30,
			[TextRep("1 Minute")] One_Minute=60,
			[TextRep("2 Minutes")] Two_Minute=120,
			[TextRep("5 Minutes")] Five_Minute=300,
			[TextRep("15 Minutes")] Fifteen_Minute=900,
			[TextRep("30 Minutes")] Thirty_Minute=1800,
			[TextRep("1 Hour")] One_Hour=3600,
			[TextRep("2 Hours")] Two_Hour=7200, 
			[TextRep("6 Hours")] Six_Hour=21600,
			[TextRep("12 Hours")] Twelve_Hour=43200,
			[TextRep("24 Hours")] TwentyFour_Hour=86400
		}
		/// <summary>
		/// Display text for an enum member, read by EnumText.Get.
		/// </summary>
		public class TextRepAttribute : Attribute
		{
			public readonly string Text;
			public TextRepAttribute(string text)
			{
				Text = text;
			}
		}
		public class EnumText
		{
			/// <summary>
			/// Looks up the member named by the value's string form and returns its TextRep text.
			/// Values that do not name exactly one member, or members without the attribute, give
			/// an empty string.
			/// </summary>
			public static string Get(Enum e)
			{
				string text = "";
				Type t = e.GetType();
				System.Reflection.MemberInfo[] m = t.GetMember( e.ToString() );
				if (m!=null && m.Length==1)
				{
					object[] attrs = m[0].GetCustomAttributes(typeof(TextRepAttribute), false);
					if( attrs.Length == 1 )
						text = ((TextRepAttribute)(attrs[0])).Text;
				}
				return text;
			}
		}
		//****************************************************************
		//
		// DataChart
		//
		// Initializes display charts
		//
		//****************************************************************
		public DataChart(DataChartSupportClass pChartSupport, 
			             ref Chart chartTimeInit,
					     DeviceInterface.WaveformType wType, 
						 ref GraphParams[] gInfo, 
						 int BufferSize,
						 int UpdateRate,
						 bool UseUSEC,
						 bool bShowAll,
						 ArrayList strDeviceName)
		{
			// Chooses the stored setup by waveform type. For any other type the constructor
			// returns here, before panes, series, the chart object or the commands are built.
			ChartSupport = pChartSupport;
			DevInterface = pChartSupport.DevInterface;
	   		ChartWaveType = wType;
			GraphInfo = gInfo;
			Globals.DeviceGraphSetup	ds = null;
			switch ( ChartWaveType )
			{
				case DeviceInterface.WaveformType.WAVEFORM:
	   				ds = ChartSupport.Setup.SetupWave;	break; 
				case DeviceInterface.WaveformType.INVFFT:
	   				ds = ChartSupport.Setup.SetupINVFFT;	break; 
				case DeviceInterface.WaveformType.TREND:
	   				ds = ChartSupport.Setup.SetupTrend;	break; 
				default:
					return;
			}
			for(int i=0; i<ds.NumPanes; i++)
			{
				GraphPanes.Add( ds.PaneSetup[i] );
			}
			for(int i=0; i<ds.NumSeries; i++)
			{
				GraphSeries.Add( ds.SeriesSetup[i] );
				// Buffers start at GraphReducedDataSize, which is 0 now; they get their real
				// length at the first reset in HandleTimeDisplay.
				GraphSeriesData.Add( new GraphSeriesDataSetup( GraphReducedDataSize ) );
			}
			strDeviceNames = strDeviceName;
			if(strDeviceNames != null){
				DeviceCount = strDeviceNames.Count;
			}
			else{DeviceCount = 1;}
			// With more than one device, a device menu and per-device line styles are added.
			if(DeviceCount > 1)
				MultipleDevices = true;
			this.DataCount = 0;
			this.DataCountRaw = 0;
			this.RealtimePtr = -1;
			RawTime = DateTime.Now;
			this.ScaleTime = DateTime.Now;
			ChartUpdateRateMsec = UpdateRate;
			// The buffer size becomes a pending window request, so the first HandleTimeDisplay
			// applies it.
			NewGraphSizeDataPoints = BufferSize;
			this.bShowAllOnPause = bShowAll;
			if(ChartTime == null)
				ChartTime = new ChartObject();
			if ( chartTimeInit != null )
			{
				ChartTime.chart = chartTimeInit;
				// The chart's top position is saved before any layout changes are made.
				ChartTime.DisplayOffset = chartTimeInit.Top;
			}
			ChartTime.GraphPosition = 1;
			ChartTime.GraphSizeDataPoints = 0;
			ChartTime.TimeInuSec = UseUSEC;

			// The chart reference must be set before this call, because InitDeviceChart builds
			// panes on it.
			InitDeviceChart(ref ChartTime);

			// Removing before adding keeps the handler attached once even if setup runs again.
			ChartTime.chart.Layout			-= new System.Windows.Forms.LayoutEventHandler(this.chart1_Layout);
			ChartTime.chart.Layout			+= new System.Windows.Forms.LayoutEventHandler(this.chart1_Layout);
		}
		/// <summary>
		/// Rebuilds panes and series first, so the commands and handlers refer to a built chart,
		/// then creates the annotation layer. RebuildGraph's slope cleanup returns early while
		/// AnnotX is still null, so the annotation layer can only be created after it.
		/// </summary>
		private bool InitDeviceChart(ref ChartObject chartObject)
		{
			RebuildGraph(ref chartObject, true);
			InitCustomCommands( ref chartObject );
			chartObject.chart.UserCommand			-= new DravoTec.WinForms.CommandUIEventHandler(this.chart1_UserCommand);
			chartObject.chart.UserCommand			+= new DravoTec.WinForms.CommandUIEventHandler(this.chart1_UserCommand);
			chartObject.chart.MouseDown				-= new DravoTec.WinForms.HitTestEventHandler(this.chart1_MouseDown);
			chartObject.chart.MouseDown				+= new DravoTec.WinForms.HitTestEventHandler(this.chart1_MouseDown);
			chartObject.chart.MouseMove				-= new DravoTec.WinForms.HitTestEventHandler(this.chart1_MouseMove);
			chartObject.chart.MouseMove				+= new DravoTec.WinForms.HitTestEventHandler(this.chart1_MouseMove);
			chartObject.chart.PrePaint				-= new DravoTec.WinForms.CustomPaintEventHandler(this.chart1_PrePaint);
			chartObject.chart.PrePaint				+= new DravoTec.WinForms.CustomPaintEventHandler(this.chart1_PrePaint);

			chartObject.AnnotX = new DravoTec.WinForms.Annotation.Annotations();
			chartObject.chart.Extensions.Add(chartObject.AnnotX);
			return true;
		}

		/// <summary>
		/// Appends one series per device, all in pane iPane with data type iDataType. SeriesIDs
		/// continue from the current count so they stay equal to list positions. DataIndex steps by
		/// TrendListLength per device; with length 10 and three devices, type 0 gives 0, 10 and 20.
		/// </summary>
		public void CreateNewGraphSeries(int iPane, int iDataType, int iNumDevices)
		{
			int nFirstNewSeries = GraphSeries.Count;
			for(int j=0; j<iNumDevices; j++)
			{
				// Create a copy of the trend with a new type
				Globals.GraphSeriesSetup gf = new Globals.GraphSeriesSetup();
				gf.PaneID = iPane;
				gf.SeriesID = nFirstNewSeries + j;
				gf.DataType = iDataType;
				gf.DataIndex = iDataType + j*ChartSupport.DevInterface.TrendListLength;
				gf.DeviceNum = j;
				GraphSeries.Add( gf );
				GraphSeriesData.Add( new GraphSeriesDataSetup( GraphReducedDataSize ) );
			}
		}

		/// <summary>
		/// Loads an embedded manifest resource as an image. A missing resource gives a null stream,
		/// and Image.FromStream throws on it; that and any other failure return null.
		/// </summary>
		public static System.Drawing.Image ImageFromResource(string ResourceID)
		{
			try
			{
				System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream file = thisExe.GetManifestResourceStream(ResourceID);	
				System.Drawing.Image image = System.Drawing.Image.FromStream(file);
				return image;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Reuses a command already registered under toolID, so repeated setup updates it instead
		/// of duplicating it. The image index is -1 when there is no image or it fails to load.
		/// Top-level commands go on the toolbar; others are added once to the parent's
		/// sub-commands.
		/// </summary>
		public static DravoTec.WinForms.Command AddGraphCommand(	ref DravoTec.WinForms.Chart chartInit,
																 DravoTec.WinForms.Command parentCmd, 
																 string strName,
																 int toolID,
																 string strImage,
																DravoTec.WinForms.CommandStyles style
															   )
		{
			DravoTec.WinForms.Command _command;
			if ( chartInit.Commands[toolID] == null )
			{
				_command = new DravoTec.WinForms.Command( toolID );
				chartInit.Commands.Add( _command );
			}
			else
			{
				_command = chartInit.Commands[toolID];
			}
			_command.ImageIndex = -1;
			if(strImage!=null && strImage.Length>0)
			{
				System.Drawing.Image img = ImageFromResource(strImage);
				if ( img != null )
					_command.ImageIndex = chartInit.Commands.AppendImage( img );
			}
			_command.Style = style;
			_command.Text = strName;
			if ( parentCmd == null )
			{
				// Associate the command with the tool
				if ( chartInit.ToolBar.Commands[_command.ID] == null)
					chartInit.ToolBar.Commands.Add( _command );
				// 29473 and 29474 are built-in DravoTec command IDs. Top-level commands are also
				// added as their subcommands.
				if ( chartInit.Commands[29473].SubCommands.Contains(toolID)==false)
					chartInit.Commands[29473].SubCommands.Add( toolID );
				if ( chartInit.Commands[29474].SubCommands.Contains(toolID)==false)
					chartInit.Commands[29474].SubCommands.Add( toolID );
			}
			else if ( parentCmd.SubCommands.Contains(_command.ID)==false)
				parentCmd.SubCommands.Add( _command.ID );

			return _command;
		}
		/// <summary>
		/// Builds every command group. Sub-command IDs come from enum positions, so
		/// chart1_UserCommand can turn an ID back into a value with Enum.GetValues.
		/// </summary>
		public void	InitCustomCommands(ref ChartObject chartObject)
		{
			DravoTec.WinForms.Command _command1;
			string		strImage=null;

			// The automatic-scaling toggle is offered only for trend and present charts.
			if((this.ChartWaveType == DeviceInterface.WaveformType.TREND) || (this.ChartWaveType == DeviceInterface.WaveformType.PRESENT))
				_command1 = AddGraphCommand(ref chartObject.chart, null, "Automatic Scaling", cmdAutoScaleID, "", DravoTec.WinForms.CommandStyles.Toggle);

			Array values = Enum.GetValues(typeof( GraphTool ));
			cmdToolCnt = values.Length;
			int j2 = 0;
			// Iterating the enum as int works because its underlying type is int; the position j2
			// sets the ID.
			foreach ( int iName in Enum.GetValues(typeof( GraphTool )) )
			{
				switch ( iName )
				{
					case (int)GraphTool.AddPane:
						strImage = "NeoFoxViewer.Images.plus16.png"; break;
					case (int)GraphTool.DelPane:
						strImage = "NeoFoxViewer.Images.x16.png"; break;
					default:
						strImage = null; break;
				}
				AddGraphCommand(ref chartObject.chart, null, DataChart.EnumText.Get((GraphTool)iName), cmdToolID+j2+1, strImage, DravoTec.WinForms.CommandStyles.CommandButton);
				j2++;
			}

			_command1 = AddGraphCommand(ref chartObject.chart, null, "Chart Type", cmdGraphID, "NeoFoxViewer.Images.ChartType.png", DravoTec.WinForms.CommandStyles.IconAndDropDown);
			j2 = 0;
			foreach(GraphParams pf in GraphInfo)
			{
				// Only enabled types get a radio item, with ID 1000 plus GraphType plus 1, so gaps
				// in GraphType leave gaps in the IDs.
				if(pf.GraphEnabled)
				{
					AddGraphCommand(ref chartObject.chart, _command1, pf.szText, cmdGraphID+pf.GraphType+1, "", DravoTec.WinForms.CommandStyles.RadioButton);
					if(j2 < pf.GraphType)
						j2 = pf.GraphType;
				}
			}
			// Highest enabled GraphType. With 0, 2 and 5 enabled this is 5, and chart1_UserCommand
			// accepts sub IDs 1001 to 1006.
			cmdGraphCnt = j2;

			_command1 = AddGraphCommand(ref chartObject.chart, null, "Chart Time", cmdTimeID, "NeoFoxViewer.Images.time-small.png", DravoTec.WinForms.CommandStyles.DropDownList);
			values = Enum.GetValues(typeof( RawGraphTime ));
			cmdTimeCnt = values.Length;
			j2 = 0;
			foreach ( int iName in Enum.GetValues(typeof( RawGraphTime )) )
			{
				// The 16 time choices get IDs 101 to 116, below the device base 150.
				AddGraphCommand(ref chartObject.chart, _command1, DataChart.EnumText.Get((RawGraphTime)iName), cmdTimeID+j2+1, "" , DravoTec.WinForms.CommandStyles.RadioButton);
				j2++;
			}

			_command1 = AddGraphCommand(ref chartObject.chart, null, "Chart Height", cmdHeightID, "NeoFoxViewer.Images.Height16.png" , DravoTec.WinForms.CommandStyles.DropDownList);
			values = Enum.GetValues(typeof( GraphHeight ));
			cmdHeightCnt = values.Length;
			j2 = 0;
			foreach ( int iName in Enum.GetValues(typeof( GraphHeight )) )
			{
				switch ( iName )
				{
					case (int)GraphHeight.Size1X:
						strImage = "NeoFoxViewer.Images.ChartType.png"; break;
					case (int)GraphHeight.Size2X:
						strImage = "NeoFoxViewer.Images.ChartType.png"; break;
					case (int)GraphHeight.Size4X:
						strImage = "NeoFoxViewer.Images.ChartType.png"; break;
					case (int)GraphHeight.Size8X:
						strImage = "NeoFoxViewer.Images.ChartType.png"; break;
					default:
						strImage = null; break;
				}
				AddGraphCommand(ref chartObject.chart, _command1, DataChart.EnumText.Get((GraphHeight)iName), cmdHeightID+j2+1, "", DravoTec.WinForms.CommandStyles.RadioButton);
				j2++;
			}

			// One checkbox per device name, IDs 151 onward, used to show or hide that device's
			// series in the selected pane.
			if(this.MultipleDevices)
			{
				strImage = "NeoFoxViewer.Images.O2White16.png";
				_command1 = AddGraphCommand(ref chartObject.chart, null, "Chart Devices", cmdDeviceID, strImage, DravoTec.WinForms.CommandStyles.CommandButton);
				cmdDeviceCnt = strDeviceNames.Count;
				j2 = 0;
				foreach(string sz in strDeviceNames)
				{
					AddGraphCommand(ref chartObject.chart, _command1, sz, cmdDeviceID+j2+1, "", DravoTec.WinForms.CommandStyles.CheckBox);
					j2++;
				}
			}
		}

		/// <summary>
		/// Maps a sending chart back to its ChartObject. Only ChartTime is known, so events from
		/// any other chart are ignored.
		/// </summary>
		private ChartObject FindChartObject(ref DravoTec.WinForms.Chart rChart)
		{
			if(rChart == ChartTime.chart)  return ChartTime;
			return null;
		}

		/// <summary>
		/// For trend charts, keeps the latest cursor position in axis values so a later slope
		/// command can place its point there.
		/// </summary>
		private void chart1_MouseMove(object sender, DravoTec.WinForms.HitTestEventArgs e)
		{
			if(this.ChartWaveType != DeviceInterface.WaveformType.TREND) return;
			DravoTec.WinForms.Chart c = (DravoTec.WinForms.Chart)sender;
			ChartObject co = FindChartObject(ref c);
			if ( co==null )
				return;
			co.m_lastMouseX = co.chart.AxisX.PixelToValue(e.X);
			co.m_lastMouseY = co.chart.AxisY.PixelToValue(e.Y);
		}
		/// <summary>
		/// Before painting a trend chart, rebuilds the slope annotations if the skip ratio or axis
		/// scale has changed since they were drawn.
		/// </summary>
		private void chart1_PrePaint(object sender, DravoTec.WinForms.CustomPaintEventArgs e)
		{
			if(this.ChartWaveType != DeviceInterface.WaveformType.TREND) return;
			DravoTec.WinForms.Chart c = (DravoTec.WinForms.Chart)sender;
			ChartObject co = FindChartObject(ref c);
			if ( co==null )
				return;
			if(co.CalcSlope.DetectGraphChanges(ref co, this.DataSkipRatio))
				UpdateAnnotateCalcSlope(ref co);
		}
		/// <summary>
		/// Selects the pane whose bounding rectangle contains the click and that pane's first
		/// series. A click on a series overrides the series choice. A right click then refreshes
		/// the command check states for the selected pane.
		/// </summary>
		private void chart1_MouseDown(object sender, DravoTec.WinForms.HitTestEventArgs e)
		{
			DravoTec.WinForms.Chart c = (DravoTec.WinForms.Chart)sender;
			ChartObject co = FindChartObject(ref c);
			if ( co==null )
				return;

			co.SelectedPane = null;
			co.SelectedSeries = null;
			foreach(DravoTec.WinForms.Pane pf in co.chart.Panes)
			{
				if(e.X >= pf.BoundingRectangle.Left)
				if(e.X <= pf.BoundingRectangle.Right)
				if(e.Y >= pf.BoundingRectangle.Top)
				if(e.Y <= pf.BoundingRectangle.Bottom)
				{
					co.SelectedPane = GetGraphPaneObject(co.chart.Panes.IndexOf( pf ));
					if(co.SelectedPane != null)
						co.SelectedSeries = GetSeriesInPane(co.chart.Panes.IndexOf(pf), 0);
				}
			}
			if((e.Series >= 0) && (e.Series < co.chart.Series.Count))
			{
				co.SelectedSeries = GetGraphSeriesObject( e.Series );
			}
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if(co.SelectedPane != null)
					SetupCustomMenuState(ref co);
			}
		}
		/// <summary>
		/// Removes the slope annotations, then replaces the slope object so both points return to
		/// -1.
		/// </summary>
		private void ClearAnnotateCalcSlope(ref ChartObject co)
		{
			ResetAnnotateCalcSlope(ref co);
			co.CalcSlope = null;
			co.CalcSlope = new CalcSlopeObject();
		}
		/// <summary>
		/// Removes the two point circles from the annotation list. With bDelete false the circle
		/// objects are kept so UpdateAnnotateCalcSlope can add them back later.
		/// </summary>
		private void ResetAnnotateCalcSlopePoints(ref ChartObject co, bool bDelete)
		{
			if(co.AnnotX == null)
				return;
			if(co.AnnotX.List.Contains(co.CalcSlope.AnnotPoints[0])) co.AnnotX.List.Remove(co.CalcSlope.AnnotPoints[0]);
			if(bDelete) co.CalcSlope.AnnotPoints[0] = null;
			if(co.AnnotX.List.Contains(co.CalcSlope.AnnotPoints[1])) co.AnnotX.List.Remove(co.CalcSlope.AnnotPoints[1]);
			if(bDelete) co.CalcSlope.AnnotPoints[1] = null;
		}
		/// <summary>
		/// Removes every slope annotation and clears the references to it. The line and the text
		/// are cleared only if they were in the list.
		/// </summary>
		private void ResetAnnotateCalcSlope(ref ChartObject co)
		{
			ResetAnnotateCalcSlopePoints(ref co, true);
			if(co.AnnotX == null)
				return;
			if(co.AnnotX.List.Contains(co.CalcSlope.AnnotLine))
			{
				co.AnnotX.List.Remove(co.CalcSlope.AnnotLine);
				co.CalcSlope.AnnotLine = null;
			}
			if(co.AnnotX.List.Contains(co.CalcSlope.AnnotText))
			{
				co.AnnotX.List.Remove(co.CalcSlope.AnnotText);
				co.CalcSlope.AnnotText = null;
			}
		}
		/// <summary>
		/// Sets slope point Index from a plotted index by turning it into a device index:
		/// (RelPosX-1)*DataSkipRatio + GraphPosition. For example, RelPosX 51, ratio 2 and
		/// GraphPosition 1000 give 1100, the reverse of xPosRelative. Points outside the plotted
		/// data, or with the empty-point value, are rejected.
		/// </summary>
		private bool AnnotateCalcSlope(ref ChartObject co, int Index, int RelPosX)
		{
			GraphSeriesDataSetup gf = GetGraphSeriesDataObject( 0 );
			if(gf == null)
				return false;
			int x = (int)((RelPosX-1)*this.DataSkipRatio) + co.GraphPosition;
			if((x < 0) || (RelPosX < 0))
				return false;
			if(RelPosX >= co.chart.Data.Points)
				return false;
			double y = co.chart.Data[0, RelPosX];
			if(y == 1.0E+108)
				return false;
			co.CalcSlope.RelativeX[Index] = RelPosX;
			co.CalcSlope.PointsX[Index] = x;
			co.CalcSlope.ValuesY[Index] = y;
			return UpdateAnnotateCalcSlope(ref co);
		}
		/// <summary>
		/// Redraws the slope markers. A circle is drawn for each set point inside the window. When
		/// both points are set it draws an arrow between them and a balloon with the slope.
		/// Velocity is the value change per raw sample times the trend sample rate; for example, a
		/// rise of 3 over 300 samples at 10 per second is 0.1 per second, or 6 per minute.
		/// </summary>
		private bool UpdateAnnotateCalcSlope(ref ChartObject co)
		{
			// The current scale is saved first, so PrePaint does not ask for a redraw of what is
			// drawn here.
			co.CalcSlope.SaveGraphSetup(ref co, this.DataSkipRatio);
			ResetAnnotateCalcSlope(ref co);

			int i;
			for (i=0; i<2; i++)
			{
				if(co.CalcSlope.PointsX[i] >= 0)
				{
					// Plotted positions are recomputed from device indices because the window or
					// skip ratio may have changed.
					co.CalcSlope.RelativeX[i] = xPosRelative( ref co, co.CalcSlope.PointsX[i]);
					if(xPosInView( ref co, co.CalcSlope.PointsX[i]))
					{
						DravoTec.WinForms.Annotation.AnnotationCircle anot = co.CalcSlope.AnnotPoints[i] = new DravoTec.WinForms.Annotation.AnnotationCircle();
						co.AnnotX.List.Add(anot);
						anot.AllowMove = true;
						anot.AllowModify = true;
						anot.Color = System.Drawing.Color.White;
						anot.Border.Color = System.Drawing.Color.Red;
						anot.Border.Width = 2;
						anot.Width = 12;
						anot.Height = 12;
						anot.Attach(System.Drawing.StringAlignment.Center, co.CalcSlope.RelativeX[i], System.Drawing.StringAlignment.Center, co.CalcSlope.ValuesY[i]);
						anot.Refresh();
					}
				}
			}
			// Both device indices must be above zero; a point at index 0 does not produce a line.
			if((co.CalcSlope.PointsX[0] > 0) && (co.CalcSlope.PointsX[1] > 0))
			{
				double dx = 0, dy = 0;
				int ix0, ix1;
				// ix0 is the earlier point and ix1 the later one, so dx is positive.
				if(co.CalcSlope.PointsX[1] > co.CalcSlope.PointsX[0])
				{ ix0 = 0; ix1 = 1; }
				else
				{ ix0 = 1; ix1 = 0; }
				dx = co.CalcSlope.PointsX[ix1] - co.CalcSlope.PointsX[ix0];
				dy = ((double)(co.CalcSlope.ValuesY[ix1] - co.CalcSlope.ValuesY[ix0]));
				double slope = 0;
				if(dy != 0)
				{
					slope = dy/dx;
				}
				double Rate = this.DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND);
				slope = slope * Rate;
				double slopemin = slope*60;
				// Text, units and decimals come from the first series of pane 0; two extra
				// decimals are shown so small slopes stay visible.
				Globals.GraphSeriesSetup gs = GetSeriesInPane( 0, 0 );
				if(gs == null)
					return false;
				if(gs.DataType >= GraphInfo.Length)
					return false;
				GraphParams p = GraphInfo[gs.DataType];
				string sz=  p.szLongText + "\r\n" + 
							slopemin.ToString("F"+(p.Decimals+2)) + " " + p.szUnits + " / min\r\n" + 
							slope.ToString("F"+(p.Decimals+2)) + " " + p.szUnits + " / sec";
				// Axis units convert to pixels. On X the raw-index span is divided by
				// DataSkipRatio, because axis X units are plotted points.
				int height = (int)((co.CalcSlope.ValuesY[ix1] - co.CalcSlope.ValuesY[ix0])*co.chart.AxisY.PixelsPerUnit);
				int width = (int)((co.CalcSlope.PointsX[ix0] - co.CalcSlope.PointsX[ix1])*co.chart.AxisX.PixelsPerUnit/this.DataSkipRatio);

				DravoTec.WinForms.Annotation.AnnotationArrow annot = co.CalcSlope.AnnotLine = new DravoTec.WinForms.Annotation.AnnotationArrow();
				co.AnnotX.List.Add(annot);
				annot.Border.Color = System.Drawing.Color.Red;
				annot.Border.Width = 2;
				annot.Color = System.Drawing.Color.Red;
				annot.EndCap.Height = 1f;
				annot.EndCap.Width = 0f;
				annot.EndCap.Filled = false;
				annot.Height = height;
				annot.Width = width;
				annot.PlotAreaOnly = true;
				annot.Attach(System.Drawing.StringAlignment.Near, co.CalcSlope.RelativeX[ix1], System.Drawing.StringAlignment.Near, co.CalcSlope.ValuesY[ix1]);
				annot.Refresh();

				// Circles are removed and added again after the arrow so they follow it in the
				// annotation list.
				ResetAnnotateCalcSlopePoints(ref co, false);
				if(co.CalcSlope.AnnotPoints[0] != null)
					co.AnnotX.List.Add(co.CalcSlope.AnnotPoints[0]);
				if(co.CalcSlope.AnnotPoints[1] != null)
					co.AnnotX.List.Add(co.CalcSlope.AnnotPoints[1]);


				DravoTec.WinForms.Annotation.AnnotationBalloon balloon = co.CalcSlope.AnnotText = new DravoTec.WinForms.Annotation.AnnotationBalloon();
				co.AnnotX.List.Add(balloon);
				balloon.TextColor = System.Drawing.Color.Black;
				balloon.Color = System.Drawing.Color.WhiteSmoke;
				balloon.AllowMove = true;
				balloon.AllowModify = true;
				balloon.Border.Color = System.Drawing.Color.Red;
				balloon.Border.Width = 2;
				balloon.TailCorner = DravoTec.WinForms.Annotation.BalloonTailCorner.TopRight;
				balloon.Text = sz;
				balloon.Attach(System.Drawing.StringAlignment.Near, co.CalcSlope.RelativeX[ix1], System.Drawing.StringAlignment.Far, co.CalcSlope.ValuesY[ix1]);
				balloon.SizeToFit();
				balloon.Refresh();

				co.chart.Refresh();
			}
			return true;
		}
		/// <summary>
		/// Linear search of the chart's commands by ID; returns null if none matches.
		/// </summary>
		private Command GetMenuCommandObject( ref ChartObject co, int CmdID )
		{
			foreach(DravoTec.WinForms.Command cf in co.chart.Commands)
			{
				if(cf.ID == CmdID)
					return cf;
			}
			return null;
		}
		/// <summary>
		/// Refreshes the menu check marks for the selected pane: the automatic scaling state, the
		/// chart type of its first series, the height matching ProportionY, each device's series
		/// visibility and the time span equal to the scrollbar's large change.
		/// </summary>
		private void SetupCustomMenuState(ref ChartObject co)
		{
			if(co.SelectedPane == null)
				return;
			Globals.GraphPaneSetup gp = GetGraphPaneObject( co.SelectedPane.PaneID );
			if(gp == null)
				return;
			Globals.GraphSeriesSetup SelectedGraph = GetSeriesInPane( gp.PaneID, 0 );
			if(SelectedGraph == null)
				return;

			Command _chartCommand = co.chart.Commands[cmdAutoScaleID];
			if(_chartCommand != null) _chartCommand.Checked = gp.AutomaticScaling;

			_chartCommand = co.chart.Commands[cmdGraphID];
			foreach( int id in _chartCommand.SubCommands )
			{
				Command _cSub = co.chart.Commands[ id ];
				if(_cSub.ID == SelectedGraph.DataType+cmdGraphID+1)
				{
					_cSub.Checked = true;
				}
				else
				{
					_cSub.Checked = false;
				}
			}

			_chartCommand = co.chart.Commands[cmdHeightID];
			foreach( int id in _chartCommand.SubCommands )
			{
				Command _cSub = co.chart.Commands[ id ];
				switch( _cSub.ID )
				{
					case cmdHeightID+1:
						if(gp.ProportionY == 1)
							_cSub.Checked = true;
						else
							_cSub.Checked = false;
						break;
					case cmdHeightID+2:
						if(gp.ProportionY == 2)
							_cSub.Checked = true;
						else
							_cSub.Checked = false;
						break;
					case cmdHeightID+3:
						if(gp.ProportionY == 4)
							_cSub.Checked = true;
						else
							_cSub.Checked = false;
						break;
					case cmdHeightID+4:
						if(gp.ProportionY == 8)
							_cSub.Checked = true;
						else
							_cSub.Checked = false;
						break;
					default:
						_cSub.Checked = false;
						break;
				}
			}
			if(this.MultipleDevices)
			{
				_chartCommand = co.chart.Commands[cmdDeviceID];
				// The device menu is disabled for data types not graphed per device.
				if(!GraphInfo[SelectedGraph.DataType].GraphPerDevice)
				{
					_chartCommand.Enabled = false;
				}
				else
				{
					_chartCommand.Enabled = true;
					foreach( int id in _chartCommand.SubCommands )
					{
						Command _cSub = co.chart.Commands[ id ];
						// Device item n checks the nth series in the pane, counted in list order.
						Globals.GraphSeriesSetup gf = GetSeriesInPane(gp.PaneID, id-cmdDeviceID-1);
						if((gf!=null) && gf.Visibility)
						{
							_cSub.Checked = true;
						}
						else
						{
							_cSub.Checked = false;
						}
					}
				}
			}
			Array values = System.Enum.GetValues(typeof(RawGraphTime));
			_chartCommand = co.chart.Commands[cmdTimeID];
			foreach( int id in _chartCommand.SubCommands )
			{
				Command _cSub = co.chart.Commands[ id ];
				int val = id - cmdTimeID -1;
				if((values.GetLength(0) < val) || (ChartSupport.TimeScrollBar == null))
				{
					_cSub.Checked = false;
				}
				else
				{
					// The span in points is seconds times the sensor rate cast to int. For
					// example, 10 seconds at 5 per second is 50, checked only when LargeChange is
					// 50.
					int c1 = ((int)values.GetValue(val)) * (int)this.DevInterface.DeviceGetSensorDataRate(ChartWaveType);
					if(c1 == ChartSupport.TimeScrollBar.LargeChange)
					{
						_cSub.Checked = true;
					}
					else
					{
						_cSub.Checked = false;
					}
				}
			}
		}
		/// <summary>
		/// Dispatches a command by ID range. Toolbar IDs arrive in CommandId. Items of drop-down
		/// groups arrive in SubCommandId with their parent in CommandId, which is why the height,
		/// time and type branches test both.
		/// </summary>
		private void chart1_UserCommand(object sender, DravoTec.WinForms.CommandUIEventArgs e)
		{
			DravoTec.WinForms.Chart c = (DravoTec.WinForms.Chart)sender;
			ChartObject co = FindChartObject(ref c);
			if ( co==null )
				return;
	          
			// TOOL COMMANDS
			int ciTool = cmdToolID;
			int ciToolMax = ciTool+cmdToolCnt;
			if((e.CommandId > ciTool)&&(e.CommandId <= ciToolMax))
			{
			    Array values = Enum.GetValues( typeof( GraphTool ));
			     // ID minus base minus 1 is the enum position, so 201 selects AddPane and 202
			     // DelPane.
			     GraphTool GT = (GraphTool)values.GetValue( e.CommandId - ciTool - 1);
				HandleGraphToolCommand(ref co, GT);
			}
			int ciPane = cmdDeviceID;
			int ciPaneMax = ciPane+cmdDeviceCnt;
			if((e.CommandId > ciPane)&&(e.CommandId <= ciPaneMax)&&(co.SelectedPane != null))
			{
				int nDevice = e.CommandId - ciPane - 1;
				int nSearchPane = VerifyPaneIndex( ref co, co.SelectedPane.PaneID );
				if(nSearchPane >= 0)
				{
					// Series are assumed grouped by pane in device order, as CreateNewGraphSeries
					// creates them. For pane 2 with 3 devices, device 1 is series 7.
					int gsID = nSearchPane*this.DeviceCount+nDevice;
					Globals.GraphSeriesSetup gsf = GetGraphSeriesObject( gsID );
					if(gsf != null)
					{
						gsf.Visibility = !gsf.Visibility;
						co.chart.Series[gsID].Visible = gsf.Visibility;
					}
				}
			}
			
					
			int ciHeight = cmdHeightID;
			int ciHeightMax = ciHeight+this.cmdHeightCnt;
			if(e.CommandId == cmdHeightID)
			{
			if((e.SubCommandId > ciHeight)&&(e.SubCommandId <= ciHeightMax))
			{
				if ( co.SelectedPane == null )
					return;
				Array values = Enum.GetValues( typeof( GraphHeight ));
				int iHeightVal = (int)values.GetValue( e.SubCommandId - ciHeight - 1);
				int nSearchPane = VerifyPaneIndex( ref co, co.SelectedPane.PaneID );
				if(nSearchPane >= 0)
				{
					// The setup is saved before the new proportion is applied, then the chart is
					// laid out again.
					DataChartSupportClass.SaveGraphSet( this, ChartSupport.Setup );
					co.chart.Panes[nSearchPane].Proportion = iHeightVal;
					ChartTime.chart.PerformLayout();
				}
			}}
			
			int ciTime = cmdTimeID;
			int ciTimeMax = ciTime+this.cmdTimeCnt;
			if(e.CommandId == cmdTimeID)
			{
			if((e.SubCommandId > ciTime)&&(e.SubCommandId <= ciTimeMax))
			{
				Array values = Enum.GetValues( typeof( RawGraphTime ));
				int iNum = (int)values.GetValue( e.SubCommandId - ciTime - 1);
				
				// The chosen seconds times the sensor rate give the requested window size in
				// points.
				ChartSupport.CenterNewPageDisplay(this, (int)(iNum * this.DevInterface.DeviceGetSensorDataRate(ChartWaveType)), false);
			}}
			int ciGraphs = cmdGraphID;
			int ciGraphsMax = ciGraphs + this.cmdGraphCnt + 1;
			if(e.CommandId == cmdGraphID)
			{
			if((e.SubCommandId > ciGraphs)&&(e.SubCommandId <= ciGraphsMax))
			{
				// Removes the base and the plus one: sub ID 1003 gives 1002 % 1000 = 2, which is
				// GraphType 2.
				int nType = (e.SubCommandId-1) % cmdGraphID;
				UpdateGraphType(ref co, nType);
			}}
			if((e.CommandId == cmdCalcSlope1) || (e.CommandId == cmdCalcSlope2))
			{
				// Command 301 sets point 0 and 302 sets point 1, at the last cursor X.
				AnnotateCalcSlope(ref co, e.CommandId-cmdCalcSlope1, (int)co.m_lastMouseX);
			}
		
			// A pink Y axis text marks manual scaling, the color that SetupDefaultScale and
			// SetupGraphType use when AutomaticScaling is false. A click on a pink pane turns
			// automatic scaling on, sets white text and forces an update; otherwise it turns
			// automatic scaling off and sets pink text. The toggle's check mark then shows the new
			// state.
			if(e.CommandId==cmdAutoScaleID)
			{
				DravoTec.WinForms.Command cAutoScale = c.Commands[ cmdAutoScaleID ];
				bool bSelected = cAutoScale.Checked;
				if( co.SelectedPane==null )
					return;
				int nSearchPane = VerifyPaneIndex( ref co, co.SelectedPane.PaneID );
				if(nSearchPane < 0)
					return;
				bool bDisableAutoScale = false;
				if(co.chart.Panes[nSearchPane].AxisY.TextColor == System.Drawing.Color.Pink)
				{
					bDisableAutoScale = true;
					co.chart.Panes[nSearchPane].AxisY.TextColor = System.Drawing.Color.White;
					co.ForceUpdate = true;
				}
				else
				{
					bDisableAutoScale = false;
					co.chart.Panes[nSearchPane].AxisY.TextColor = System.Drawing.Color.Pink;
				}
				co.SelectedPane.AutomaticScaling = bDisableAutoScale;
				c.Commands[cmdAutoScaleID].Checked = bDisableAutoScale;
			}
		}
		/// <summary>
		/// Returns the index only if it is valid in both the chart's series and GraphSeries,
		/// otherwise -1.
		/// </summary>
		public int VerifySeriesIndex( ref ChartObject co, int SearchID )
		{
			if(SearchID < 0)
				return -1;
			if(SearchID >= co.chart.Series.Count)
				return -1;
			if(SearchID >= GraphSeries.Count)
				return -1;
			return SearchID;
		}
		/// <summary>
		/// Returns the index only if it is valid in both the chart's panes and GraphPanes,
		/// otherwise -1.
		/// </summary>
		public int VerifyPaneIndex( ref ChartObject co, int SearchID )
		{
			if(SearchID < 0)
				return -1;
			if(SearchID >= co.chart.Panes.Count)
				return -1;
			if(SearchID >= GraphPanes.Count)
				return -1;
			return SearchID;
		}
		/// <summary>
		/// Adds a pane with one type-0 series per device, or deletes the selected pane. Deletion is
		/// refused with no selection or when only one pane remains. It gathers the pane's series
		/// and buffers, renumbers the IDs that remain, removes the gathered entries and rebuilds
		/// the chart.
		/// </summary>
		public bool HandleGraphToolCommand( ref ChartObject co, DataChart.GraphTool ToolCmd )
		{
			switch( ToolCmd )
			{
				case GraphTool.AddPane:
				{
					// The new pane's ID is the current pane count; RebuildGraph creates the pane
					// when it sees that PaneID.
					int nFirstNewPane = co.chart.Panes.Count;
					CreateNewGraphSeries( nFirstNewPane, 0, DeviceCount );
					RebuildGraph( ref co, false );
					DataChartSupportClass.SaveGraphSet( this, ChartSupport.Setup );
				}	break;
					
				case GraphTool.DelPane:
				{
					if(co.SelectedPane == null)
						return false;

					if(co.chart.Panes.Count == 1)
						return false;
				
					DataChartSupportClass.SaveGraphSet( this, ChartSupport.Setup );
				
					System.Collections.ArrayList arrSeries = new System.Collections.ArrayList();
					System.Collections.ArrayList arrPanes = new System.Collections.ArrayList();
					System.Collections.ArrayList arrDataArrays = new System.Collections.ArrayList();
					System.Collections.ArrayList arrGraphSeries = new System.Collections.ArrayList();
					System.Collections.ArrayList arrGraphPanes = new System.Collections.ArrayList();


					// Series positions, setup objects and buffers of the pane being removed are
					// collected before anything is renumbered or removed.
					for(int i=0; i < this.GraphSeries.Count; i++)
					{
						Globals.GraphSeriesSetup gf = GetGraphSeriesObject( i );
						if(gf != null)
						{
							if(gf.PaneID == co.SelectedPane.PaneID)
							{
								arrSeries.Add( i );
								arrGraphSeries.Add( gf );
								GraphSeriesDataSetup gd = GetGraphSeriesDataObject( gf.SeriesID );
								if(gd!=null)
								{
									arrDataArrays.Add( gd );
								}
							}
						}
					}

					int nSearchPane = VerifyPaneIndex( ref co, co.SelectedPane.PaneID );
					if(nSearchPane < 0)
						return false;
					arrPanes.Add( nSearchPane );
					arrGraphPanes.Add( GraphPanes[ nSearchPane ] );


					// Update the SeriesID for all remaining graph series
					for(int i=0; i < this.GraphSeries.Count; i++)
					{
						Globals.GraphSeriesSetup gsf = GetGraphSeriesObject( i );
						if(gsf != null)
						{
							int iSeriesID = gsf.SeriesID;
							foreach(int ix in arrSeries)
							{
								if(iSeriesID > ix)
									gsf.SeriesID--;
							}
						}
					}
					// Update the PaneID for all remaining graph series
					for(int i=0; i < this.GraphSeries.Count; i++)
					{
						Globals.GraphSeriesSetup gsf = GetGraphSeriesObject( i );
						if(gsf != null)
						{
							int iSeriesID = gsf.PaneID;
							foreach(int ix in arrPanes)
							{
								if(iSeriesID > ix)
									gsf.PaneID--;
							}
						}
					}
					// Update the PaneID for all remaining graph Panes
					for(int i=0; i < this.GraphPanes.Count; i++)
					{
						Globals.GraphPaneSetup gpf = GetGraphPaneObject( i );
						if(gpf != null)
						{
							int iPaneID = gpf.PaneID;
							foreach(int ix in arrPanes)
							{
								if(iPaneID > ix)
									gpf.PaneID--;
							}
						}
					}
					// Remove all graph panes
					foreach(Globals.GraphPaneSetup gf in arrGraphPanes)
					{
						this.GraphPanes.Remove( gf );
					}
					// Remove all graph series
					foreach(Globals.GraphSeriesSetup gf in arrGraphSeries)
					{
						this.GraphSeries.Remove( gf );
					}
					// Remove all data arrays
					foreach(GraphSeriesDataSetup gf in arrDataArrays)
					{
						this.GraphSeriesData.Remove( gf );
					}

					RebuildGraph( ref co, false );
					co.SelectedPane = null;
					co.SelectedSeries = null;
				}	break;
			}
			return true;
		}
		/// <summary>
		/// Clamps both indices into range, then ties the series to that pane and its Y axis.
		/// </summary>
		public void AssignSeries( ref ChartObject co, int iSeries, int iPane )
		{
			if(iSeries >= co.chart.Series.Count)
				iSeries = co.chart.Series.Count-1;
			if(iSeries < 0)
				iSeries = 0;
			if(iPane >= co.chart.Panes.Count)
				iPane = co.chart.Panes.Count-1;
			if(iPane < 0)
				iPane = 0;
			co.chart.Series[iSeries].AxisY =	co.chart.AxesY[iPane];
			co.chart.Series[iSeries].Pane =		co.chart.Panes[iPane];
		}
		/// <summary>
		/// Rebuilds panes, Y axes and series from GraphSeries. It keeps the current pane
		/// proportions, or uses the stored ProportionY on the first build. Panes missing a setup
		/// get a default one. It then clears the selection and slope markers and sets ForceUpdate
		/// so the next tick reloads data.
		/// </summary>
		public void RebuildGraph( ref ChartObject co, bool bFirstRebuild )
		{
			ArrayList arrPane = new ArrayList();
			// Proportions are read before the panes are cleared so later rebuilds can keep the
			// user's heights by position.
			foreach(DravoTec.WinForms.Pane pf in co.chart.Panes)
			{
				arrPane.Add( pf.Proportion );
			}
			co.chart.Data.Clear();
			co.chart.Panes.Clear();
			co.chart.AxesY.Clear();

			co.chart.Data.AggressiveAllocation	= true;
			co.chart.Data.InitializeHidden		= true;
			co.chart.Data.InterpolateHidden		= false;
			co.chart.ExtraStyle &= ~DravoTec.WinForms.ChartStyles.Scrollbars;
			co.chart.ExtraStyle |= DravoTec.WinForms.ChartStyles.RealTimeGraphics;
			co.chart.Data.Series				= GraphSeries.Count;

			foreach(Globals.GraphSeriesSetup gf in GraphSeries)
			{
				// Axes and panes are added up to each series' PaneID, so a gap in pane IDs still
				// creates an empty pane.
				for(int i=co.chart.AxesY.Count; i<=gf.PaneID; i++)
				{
					co.chart.AxesY.Add( new DravoTec.WinForms.AxisY() );
				}
				for(int i=co.chart.Panes.Count; i<=gf.PaneID; i++)
				{
					co.chart.Panes.Add( new DravoTec.WinForms.Pane() );
				}
				AssignSeries( ref co, gf.SeriesID, gf.PaneID );

			}
			// Panes created above without a setup entry get a default one with a matching PaneID.
			for(int i=this.GraphPanes.Count; i<co.chart.Panes.Count; i++)
			{
				Globals.GraphPaneSetup gpf = new Globals.GraphPaneSetup();
				gpf.PaneID = i;
				GraphPanes.Add( gpf );
			}
			InitGraphSettingsChart( ref co );
			SetupAxisX( ref co, 0 );
			if(bFirstRebuild == false)
			{
				for(int i=0; i<co.chart.Panes.Count; i++)
				{
					if(i >= arrPane.Count)
						break;
					co.chart.Panes[i].Proportion = (double)arrPane[i];
				}
			}
			else
			{
				for(int i=0; i<co.chart.Panes.Count; i++)
				{
					Globals.GraphPaneSetup gpf = GetGraphPaneObject( i );
					if(gpf != null)
						co.chart.Panes[i].Proportion = gpf.ProportionY;
				}
			}
			co.SelectedPane = null;
			co.SelectedSeries = null;
			
			ClearAnnotateCalcSlope(ref co);

			co.ForceUpdate = true;
			if(bFirstRebuild != true)
			{
				ChartTime.chart.PerformLayout();
				co.chart.Refresh();
			}
		}
		public Globals.GraphSeriesSetup GetGraphSeriesObject( int nSeriesID )
		{
			if(nSeriesID < 0)
				return null;
			if(nSeriesID >= this.GraphSeries.Count)
				return null;
			return (Globals.GraphSeriesSetup)this.GraphSeries[nSeriesID];
		}
		public DataChart.GraphSeriesDataSetup GetGraphSeriesDataObject( int nDataID )
		{
			if(nDataID < 0)
				return null;
			if(nDataID >= this.GraphSeriesData.Count)
				return null;
			return (DataChart.GraphSeriesDataSetup)this.GraphSeriesData[nDataID];
		}
		public Globals.GraphPaneSetup GetGraphPaneObject( int nPaneID )
		{
			if(nPaneID < 0)
				return null;
			if(nPaneID >= this.GraphPanes.Count)
				return null;
			return (Globals.GraphPaneSetup)this.GraphPanes[nPaneID];
		}
		/// <summary>
		/// Returns the nSeriesCnt-th series, counting from zero in list order, whose PaneID is
		/// nPaneID, or null.
		/// </summary>
		public Globals.GraphSeriesSetup GetSeriesInPane( int nPaneID, int nSeriesCnt )
		{
			if(nPaneID < 0)
				return null;
			if(nPaneID >= this.GraphSeries.Count)
				return null;
			int n=0;
			foreach(Globals.GraphSeriesSetup gs in GraphSeries)
			{
				if(gs.PaneID == nPaneID)
				{
					if(n == nSeriesCnt)
						return gs;
					n++;
				}
			}
			return null;			
		}
		/// <summary>
		/// Sets every series in the selected pane to type nType and rebuilds. One device reads
		/// index nType; several read DeviceNum times GraphInfo.Length plus nType, so with 4 types
		/// device 2 and type 1 give 9. It returns false if no series changed type.
		/// </summary>
		public bool UpdateGraphType( ref ChartObject co, int nType)
		{
			if(co.SelectedPane == null)
				return false;
			if(nType < 0)
				return false;
			if(nType >= GraphInfo.Length)
				return false;
			bool bFoundOne = false;
			foreach(Globals.GraphSeriesSetup gf in GraphSeries)
			{
				if((gf.PaneID == co.SelectedPane.PaneID)&&(nType != gf.DataType))
				{
					bFoundOne = true;
					if(!MultipleDevices)
					{
						gf.DataType = nType; 
						gf.DataIndex = nType;
					}
					else
					{
						gf.DataType = nType; 
						gf.DataIndex = gf.DeviceNum*GraphInfo.Length + nType;
					}
					SetupGraphType( ref co, gf.SeriesID);
				}
			}
			if(!bFoundOne)
				return false;

			DataChartSupportClass.SaveGraphSet( this, ChartSupport.Setup );
			RebuildGraph( ref co, false );
			return true;
		}
		public void InitCommonDisplay()
		{
		}
		public void SetupDefaultScale( ref ChartObject co)
		{
			foreach(Globals.GraphPaneSetup gp in GraphPanes)
			{
				SetupDefaultScale( ref co, gp, true);
			}
		}
		/// <summary>
		/// Overwrites GraphReducedDataSize points of every series with InitValue in one realtime
		/// batch, optionally followed by default Y scales.
		/// </summary>
		public void InitRealtimeDataSequence( ref ChartObject co, double InitValue, bool SetDefaultScale)
		{
			ChartInitValue = InitValue;
			co.chart.RealTime.BeginAddData( GraphReducedDataSize, DravoTec.WinForms.RealTimeAction.Overwrite);
			for(int j=0; j<co.chart.Series.Count; j++)
			{
				for(int i=0; i<GraphReducedDataSize; i++)
				{
					co.chart.Data[j, i] = InitValue;
				}
			}
			co.chart.RealTime.EndAddData( false, false );
			
			if(SetDefaultScale)
				SetupDefaultScale(ref co);
		}
		/// <summary>
		/// Picks X tick spacing so labels land on whole seconds, minutes or hours. MinTime is
		/// plotted points per second (reduced size times rate over window points). Time is the
		/// window length in seconds, and TimingSlots is how many sample labels fit across pane 0.
		/// grossMinTick is seconds per slot and selects a tier. Spacings are tier values times
		/// MinTime, and LabelValue turns axis values into the unit shown.
		/// </summary>
		public void SetupAxisX(ref ChartObject co, double ScaleSize)
		{
			// We need to adjust time step for chart so that it works well on the screen
			co.chart.AxisX.AutoScroll = false;

			// An empty window gives 0/0, which is NaN; that case and zero both become 1 so the
			// later divisions stay finite.
			double MinTime = GraphReducedDataSize*this.DevInterface.DeviceGetSensorDataRate(ChartWaveType) / co.GraphSizeDataPoints;
			if(double.IsNaN(MinTime)) MinTime = 0;
			if(MinTime == 0) MinTime = 1;

			System.Drawing.Graphics	g = frmMain.formMain.CreateGraphics();
			// Width of a fixed sample label in the axis font sets how many labels fit.
			string s = "8888 8888 8888";
			int	nPixelSpacing = (int)g.MeasureString(s, co.chart.AxisX.Font).Width;
			g.Dispose();
			double TimingSlots = co.chart.Panes[0].BoundingRectangle.Width / nPixelSpacing;

			double Time = co.GraphSizeDataPoints / this.DevInterface.DeviceGetSensorDataRate(ChartWaveType);
			if(ScaleSize > 0)
				Time *= ScaleSize;
			double grossMinTick = Time / TimingSlots;

			double Step			= MinTime;
			double MinorStep	= MinTime;

			string szFormat = "# 'sec'";
			double LabelValue = 1/MinTime;
			if(co.TimeInuSec == false)
			{
				// Example: rate 10 and ratio 2 give MinTime 5; 600 points is 60 seconds, and 8
				// slots give 7.5 seconds per slot. That selects the 5 and 10 second spacings, 5
				// and 50 plotted points, and LabelValue 1/5 labels axis value 50 as 10 sec.
				if(Time < 120)
				{
					szFormat = "# 'sec'";
					LabelValue = 1/MinTime;
					if(grossMinTick < 1.0)
					{
						Step = 1.0*MinTime;
						MinorStep = 1.0*MinTime;
					}
					else if(grossMinTick < 2.0)
					{
						Step = 1.0*MinTime;
						MinorStep = 2.0*MinTime;
					}
					else if(grossMinTick < 5.0)
					{
						Step = 1.0*MinTime;
						MinorStep = 5.0*MinTime;
					}
					else if(grossMinTick < 10.0)
					{
						Step = 1.0*MinTime;
						MinorStep = 10.0*MinTime;
					}
					else if(grossMinTick < 15.0)
					{
						Step = 5.0*MinTime;
						MinorStep = 15.0*MinTime;
					}
					else
					{
						Step = 10.0*MinTime;
						MinorStep = 30.0*MinTime;
					}
				}
				else if(Time < 7200)
				{
					szFormat = "# 'min'";
					LabelValue = 1/(60*MinTime);
					if(grossMinTick < 60)
					{
						Step = 10.0*MinTime;
						MinorStep = 60.0*MinTime;
					}
					else if(grossMinTick < 120)
					{
						Step = 60.0*MinTime;
						MinorStep = 120.0*MinTime;
					}
					else if(grossMinTick < 300)
					{
						Step = 60.0*MinTime;
						MinorStep = 300.0*MinTime;
					}
					else if(grossMinTick < 600)
					{
						Step = 60.0*MinTime;
						MinorStep = 600.0*MinTime;
					}
					else if(grossMinTick < 900)
					{
						Step = 300.0*MinTime;
						MinorStep = 900.0*MinTime;
					}
					else
					{
						Step = 600.0*MinTime;
						MinorStep = 1800.0*MinTime;
					}
				}
				else
				{
					szFormat = "# 'hour'";
					LabelValue = 1/(60*60*MinTime);
					if(grossMinTick < 3600)
					{
						Step = 600.0*MinTime;
						MinorStep = 3600.0*MinTime;
					}
					else if(grossMinTick < 7200)
					{
						Step = 3600.0*MinTime;
						MinorStep = 7200.0*MinTime;
					}
					else if(grossMinTick < (4*3600))
					{
						Step = 3600.0*MinTime;
						MinorStep = (4.0*3600)*MinTime;
					}
					else if(grossMinTick < (12*3600))
					{
						Step = 3600.0*MinTime;
						MinorStep = (12.0*3600)*MinTime;
					}
					else if(grossMinTick < (24*3600))
					{
						Step = (4.0*3600)*MinTime;
						MinorStep = (24.0*3600)*MinTime;
					}
					else 
					{
						Step = (12.0*3600)*MinTime;
						MinorStep = (24.0*3600)*MinTime;
					}
				}
			}
			else
			{
				double ScaleFactor;

				// Microsecond mode uses thresholds 2000 and 2000000 of Time, and moves up to ms or
				// sec by scaling MinTime and grossMinTick by 1000 per step.
				if(Time < 2000)
				{
					szFormat = "#'us'";
					LabelValue = 1/MinTime;
					ScaleFactor = grossMinTick;
				}
				else if(Time < 2000000)
				{
					szFormat = "#'ms'";
					LabelValue = 1/(1000*MinTime);
					ScaleFactor = grossMinTick*1000;
					MinTime = MinTime*1000;
				}
				else
				{
					szFormat = "#'sec'";
					LabelValue = 1/(1000*1000*MinTime);
					ScaleFactor = grossMinTick*1000*1000;
					MinTime = MinTime*1000*1000;
				}
				if(ScaleFactor < 1)
				{
					Step = 1*MinTime;
					MinorStep = 1*MinTime;
				}
				else if(ScaleFactor < 2)
				{
					Step = 1*MinTime;
					MinorStep = 2*MinTime;
				}
				else if(ScaleFactor < 5)
				{
					Step = 1*MinTime;
					MinorStep = 5*MinTime;
				}
				else if(ScaleFactor < 10)
				{
					Step = 1*MinTime;
					MinorStep = 10*MinTime;
				}
				else if(ScaleFactor < 25)
				{
					Step = 5*MinTime;
					MinorStep = 25*MinTime;
				}
				else if(ScaleFactor < 50)
				{
					Step = 10*MinTime;
					MinorStep = 50*MinTime;
				}
				else if(ScaleFactor < 100)
				{
					Step = 10*MinTime;
					MinorStep = 100*MinTime;
				}
				else if(ScaleFactor < 250)
				{
					Step = 50*MinTime;
					MinorStep = 250*MinTime;
				}
				else if(ScaleFactor < 500)
				{
					Step = 100*MinTime;
					MinorStep = 500*MinTime;
				}
				else 
				{
					Step = 250*MinTime;
					MinorStep = 500*MinTime;
				}
			}
			co.chart.AxisX.LabelsFormat.Format = DravoTec.WinForms.AxisFormat.Decimal;
			// The smaller spacing becomes the minor step and the larger one the labelled step.
			co.chart.AxisX.MinorStep = Step;
			co.chart.AxisX.Step = MinorStep;
			co.chart.AxisX.LabelsFormat.CustomFormat = szFormat;
			co.chart.AxisX.LabelValue = LabelValue;

		}
		/// <summary>
		/// Switches to review mode only on entering it. It rebuilds, turns off realtime drawing,
		/// empties the realtime buffer and sets X and default Y scales. With bShowAllOnPause it
		/// requests the whole range from StartingPoint, keeping any request already pending.
		/// </summary>
		public void SetupReviewMode(ref ChartObject co, int StartingPoint)
		{
			if(co.GraphUpdateMode == GraphingMode.ReviewMode) return;
			co.GraphUpdateMode = GraphingMode.ReviewMode;
			RebuildGraph( ref co, false );
			SetupAutoscale( ref co );
			// Modify realtime graph to review mode
			co.chart.ExtraStyle &= ~DravoTec.WinForms.ChartStyles.RealTimeGraphics;
			co.chart.RealTime.BufferSize = 0;
			co.chart.RealTime.Mode = DravoTec.WinForms.RealTimeMode.Rolling;

			SetupAxisX(ref co, 0);
			SetupDefaultScale(ref co);
			if(bShowAllOnPause)
			{
				this.ReviewStartPoint = StartingPoint;
				if(NewGraphSizeDataPoints < 0)
					NewGraphSizeDataPoints = int.MaxValue;
				if(NewGraphPosition < 0)
					NewGraphPosition = ReviewStartPoint; 
			}
		}
		/// <summary>
		/// For panes that scale automatically, applies the AutoScale flag of the pane's first
		/// series' data type to the pane's Y axis.
		/// </summary>
		public void SetupAutoscale( ref ChartObject co )
		{
			for(int i=0; i<co.chart.Panes.Count;i++)
			{
				Globals.GraphPaneSetup gpf = GetGraphPaneObject( i );
				if((gpf != null) && (gpf.AutomaticScaling))
				{
					Globals.GraphSeriesSetup gf = GetSeriesInPane(i, 0);
					if(gf!=null)
					{
						bool bAutoScale = GraphInfo[gf.DataType].AutoScale;
						if(co.chart.Panes[i].AxisY.AutoScale != bAutoScale)
							co.chart.Panes[i].AxisY.AutoScale = bAutoScale;
					}
				}
			}
		}
		/// <summary>
		/// Switches to rolling realtime mode. It does nothing before buffers have a length, or when
		/// realtime mode already has the current buffer size and window. It detaches the review
		/// data source, rebuilds, resets counters and pointers, and fills the chart with
		/// ChartInitValue.
		/// </summary>
		public void SetupRealtimeMode( ref ChartObject co )
		{
			if(GraphReducedDataSize == 0) return;
			if((co.GraphUpdateMode == GraphingMode.RealtimeMode) && 
				(co.chart.RealTime.BufferSize == GraphReducedDataSize) &&
				(this.RealtimeDataPoints == co.GraphSizeDataPoints))
					return;
			if(co.GraphUpdateMode != GraphingMode.RealtimeMode)
			{
				// Annotations are refreshed when leaving review mode so review-only event balloons
				// are dropped.
				updateChartAnnotations( ref co );
			}
			co.GraphUpdateMode = GraphingMode.RealtimeMode;
			RealtimeDataPoints = co.GraphSizeDataPoints;
			co.chart.DataSourceSettings.DataSource = null;
			RebuildGraph( ref co, false );
			SetupAutoscale( ref co );
			DataCount = 0;
			DataCountRaw = 0;
			RealtimePtr = -1;
			// Timestamps are set a second back so the next tick is not held back by the read or
			// rescale throttles.
			RawTime =  DateTime.Now.AddSeconds( -1 );
			ScaleTime = DateTime.Now.AddSeconds( -1 );
			
			
			co.chart.RealTime.BufferSize = GraphReducedDataSize;
			co.chart.ExtraStyle |= DravoTec.WinForms.ChartStyles.RealTimeGraphics;
			co.chart.RealTime.Mode = DravoTec.WinForms.RealTimeMode.Rolling;
			
			SetupAxisX(ref co, 0);
			
			InitRealtimeDataSequence( ref co, ChartInitValue, true );
			co.chart.Update();
		}
		private void chart1_GetAxisLabel(object sender, DravoTec.WinForms.AxisLabelEventArgs e)
		{
		}
		/// <summary>
		/// Keeps every dSkipRatio-th element, truncating each index. 10 elements at 2.5 give 4
		/// elements, taken from indices 0, 2, 5 and 7. Empty input, or a ratio leaving no elements,
		/// leaves the array unchanged.
		/// </summary>
		public void CompressArrayTime(ref double[] gArray, double dSkipRatio)
		{
			if(gArray.Length == 0)
				return;
			int NewArrayLength = (int)(gArray.Length/dSkipRatio);
			if(NewArrayLength == 0)
				return;
			double[] NewFloatArray = new double[NewArrayLength];
			for(int i=0; i<NewArrayLength; i++)
			{
				NewFloatArray[i] = gArray[(int)(i*dSkipRatio)];
			}
			gArray = NewFloatArray;
		}
		/// <summary>
		/// Applies chart styling and the X axis to ChartTime.
		/// </summary>
		public void InitGraphSettings()
		{
			InitGraphSettingsChart( ref this.ChartTime );
			SetupAxisX( ref ChartTime, 0);
		}
		/// <summary>
		/// Sets highlight, grid and axis styling, copies pane 0's Y axis look to every other pane,
		/// then applies each series' type settings.
		/// </summary>
		public void InitGraphSettingsChart( ref ChartObject co )
		{
			if ( co==null )
				return;

			co.chart.Highlight.Enabled			= true;
			co.chart.Highlight.Dimmed			= false;
			co.chart.Highlight.Speed			= DravoTec.WinForms.HighlightSpeed.Half;
			
			co.chart.Antialiasing				= true;
			
			co.chart.DataGrid.Visible					= false;
			co.chart.DataGrid.Interlaced				= DravoTec.WinForms.Interlaced.Both;
			co.chart.DataGrid.TextColorData				= System.Drawing.Color.Black;
			co.chart.DataGrid.TextColorDataAlternate	= System.Drawing.Color.Black;
			co.chart.DataGrid.TextColorHeader			= System.Drawing.Color.Black;
			co.chart.DataGrid.BackColorData				= System.Drawing.Color.White;
			co.chart.DataGrid.BackColorDataAlternate	= System.Drawing.Color.WhiteSmoke;
			co.chart.DataGrid.BackColor					= System.Drawing.Color.Gainsboro;
			co.chart.DataGrid.BackColorHeader			= System.Drawing.Color.Gainsboro;
			co.chart.DataGrid.HorizontalGridColor		= System.Drawing.Color.Gainsboro;
			
			co.chart.AxisX.Step								= 0;
			co.chart.AxisX.MinorStep						= 0;
			co.chart.AxisX.Position							= DravoTec.WinForms.AxisPosition.Near;
			co.chart.AxisX.Grids.Minor.Visible				= false;
			co.chart.AxisX.Grids.Minor.Style				= System.Drawing.Drawing2D.DashStyle.Dot;
			co.chart.AxisX.Grids.Minor.Width				= 1;
			co.chart.AxisX.Grids.Major.Visible				= true;
			co.chart.AxisX.Grids.Major.Style				= System.Drawing.Drawing2D.DashStyle.Dot;
			co.chart.AxisX.Grids.Major.Width				= 1;
			
			co.chart.DataGrid.ShowHeader					= false;
			co.chart.AxisX.LabelsFormat.Format				= DravoTec.WinForms.AxisFormat.Decimal;

			co.chart.AxisY.Grids.Minor.Visible				= false;
			co.chart.AxisY.Grids.Minor.Style				= System.Drawing.Drawing2D.DashStyle.Dot;
			co.chart.AxisY.Grids.Minor.Width				= 1;
			co.chart.AxisY.Grids.Major.Visible				= true;
			co.chart.AxisY.Grids.Major.Style				= System.Drawing.Drawing2D.DashStyle.Dot;
			co.chart.AxisY.Grids.Major.Width				= 1;
			
			for(int i=1; i<co.chart.Panes.Count; i++)
			{
				co.chart.Panes[i].BackColor					= co.chart.Panes[0].BackColor;
				co.chart.Panes[i].Background				= co.chart.Panes[0].Background;

				co.chart.Panes[i].AxisY.Inverted				= co.chart.Panes[0].AxisY.Inverted;
				co.chart.Panes[i].AxisY.Position				= co.chart.Panes[0].AxisY.Position;
				
				co.chart.Panes[i].AxisY.Grids.Major.Width		= co.chart.Panes[0].AxisY.Grids.Major.Width;
				co.chart.Panes[i].AxisY.Grids.Major.Style		= co.chart.Panes[0].AxisY.Grids.Major.Style;
				co.chart.Panes[i].AxisY.Grids.Major.Color		= co.chart.Panes[0].AxisY.Grids.Major.Color;
				co.chart.Panes[i].AxisY.Grids.Major.TickMark	= co.chart.Panes[0].AxisY.Grids.Major.TickMark;

				co.chart.Panes[i].AxisY.Grids.Minor.Visible		= co.chart.Panes[0].AxisY.Grids.Minor.Visible;
				
				co.chart.Panes[i].AxisY.LabelsFormat.Format			= co.chart.Panes[0].AxisY.LabelsFormat.Format;
				co.chart.Panes[i].AxisY.LabelsFormat.Decimals		= co.chart.Panes[0].AxisY.LabelsFormat.Decimals;

				co.chart.Panes[i].AxisY.ScaleUnit						= co.chart.Panes[0].AxisY.ScaleUnit;

				co.chart.Panes[i].AxisY.TextColor				= co.chart.Panes[0].AxisY.TextColor;
				co.chart.Panes[i].AxisY.Grids.Interlaced		= co.chart.Panes[0].AxisY.Grids.Interlaced;
				co.chart.Panes[i].AxisY.Grids.InterlacedColor	= co.chart.Panes[0].AxisY.Grids.InterlacedColor;
			}
			
			foreach(Globals.GraphSeriesSetup gs in GraphSeries)
			{
				SetupGraphType( ref co, gs.SeriesID);
			}
		}
		/// <summary>
		/// Sets one pane's Y range. With preserveYAxis the current range is kept unless Max or Min
		/// lies outside 0 to 100000. Manual panes use the stored Min and Max with pink labels.
		/// Automatic panes use InitScaleBase up to base plus InitScaleMagn, divided by Scaler, with
		/// white labels.
		/// </summary>
		public void SetupDefaultScale( ref ChartObject co, Globals.GraphPaneSetup gp, bool NormalScale )
		{
			double val1, val2;

			if(co.preserveYAxis)
			{
				bool bOutOfBounds = false;					
				if((co.chart.Panes[ gp.PaneID].AxisY.Max < 0) || (co.chart.Panes[ gp.PaneID].AxisY.Max > 100000))
					bOutOfBounds = true;
				if((co.chart.Panes[ gp.PaneID].AxisY.Min < 0) || (co.chart.Panes[ gp.PaneID].AxisY.Min > 100000))
					bOutOfBounds = true;
				if(!bOutOfBounds)
					return;
			}

			int iSearchPane = gp.PaneID;
			Globals.GraphSeriesSetup gf = GetSeriesInPane( iSearchPane, 0);
			if(gf == null)
				return;
			GraphParams gi = GraphInfo[gf.DataType];
			if(!gp.AutomaticScaling)
			{
				co.chart.Panes[ iSearchPane].AxisY.Max = gp.Max;
				co.chart.Panes[ iSearchPane].AxisY.Min = gp.Min;
				co.chart.Panes[ iSearchPane].AxisY.TextColor = System.Drawing.Color.Pink;
			}
			else
			{
				val1 = gi.InitScaleBase;
				val2 = gi.InitScaleMagn;

				double DivideBy = gi.Scaler;
				// Percent display divides by Scaler/100. Base 0, magnitude 50 and Scaler 10 then
				// give DivideBy 0.1 and a range of 0 to 500.
				if ( gi.DispPercent )
				{
					DivideBy = DivideBy / 100.0;
				}
				// On an inverted axis, Max takes the base and Min the top, so the base stays at
				// the same edge.
				if(co.chart.Panes[iSearchPane].AxisY.Inverted)
				{
					co.chart.Panes[iSearchPane].AxisY.Max	=  val1/DivideBy;
					co.chart.Panes[iSearchPane].AxisY.Min	= (val1+val2)/DivideBy;
				}
				else
				{
					co.chart.Panes[iSearchPane].AxisY.Min	= val1/DivideBy;
					co.chart.Panes[iSearchPane].AxisY.Max	= (val1+val2)/DivideBy;
				}
				co.chart.Panes[ iSearchPane].AxisY.TextColor = System.Drawing.Color.White;
			}
			if(NormalScale)
			{
				co.chart.Panes[iSearchPane].AxisY.Step				= 0;
				co.chart.Panes[iSearchPane].AxisY.MinorStep			= 0;
				co.chart.Panes[iSearchPane].AxisY.ForceZero			= gi.ForceZero;
				co.chart.RecalculateScale();
			}
		}

		/// <summary>
		/// Applies a series' data-type settings to it and its pane: number formats with units,
		/// title, legend text, visibility, colors, line or area style, per-device dash and color,
		/// and the default Y scale. A DataType outside GraphInfo falls back to type 0.
		/// </summary>
		public void SetupGraphType( ref ChartObject co, int iSeries )
		{
			if ( co==null )
				return;
			
			Globals.GraphSeriesSetup gs = GetGraphSeriesObject( iSeries );
			if(gs == null)
				return;
			int iSearchPane = VerifyPaneIndex( ref co, gs.PaneID );
			if(iSearchPane < 0)
				return;

			if(iSearchPane >= co.chart.Panes.Count)
				return;


			Globals.GraphPaneSetup gp = GetGraphPaneObject( gs.PaneID );
			if(gp == null)
				return;

			object obj = co.chart.DataSourceSettings.DataSource;
			co.chart.DataSourceSettings.DataSource = null;

			DravoTec.WinForms.SeriesAttributes	seriesPSupply = co.chart.Series[iSeries];
			DravoTec.WinForms.Pane	panePSupply = co.chart.Panes[iSearchPane];
			if(gs.DataType >= GraphInfo.Length)
			{
				gs.DataType = 0;
				gs.DataIndex = 0;
			}
			int iType = gs.DataType;
			co.chart.Panes[ iSearchPane].AxisY.ScaleUnit		= 1.0;
			co.chart.Panes[ iSearchPane].AxisY.DataFormat.Format	= DravoTec.WinForms.AxisFormat.Decimal;
			co.chart.Panes[ iSearchPane].AxisY.LabelsFormat.Format	= DravoTec.WinForms.AxisFormat.Decimal;

			if(!gp.AutomaticScaling)
			{
				co.chart.Panes[ iSearchPane].AxisY.TextColor = System.Drawing.Color.Pink;
			}
			else
			{
				co.chart.Panes[ iSearchPane].AxisY.TextColor = System.Drawing.Color.White;
			}
			co.chart.Panes[ iSearchPane].AxisY.DataFormat.Decimals	= GraphInfo[iType].Decimals;
			co.chart.Panes[ iSearchPane].AxisY.LabelsFormat.Decimals	= GraphInfo[iType].ScaleDecimals;
			if(GraphInfo[iType].szUnits.Length > 0)
			{
				string sz;
				// Builds a format such as 0.00'units' from the decimal count; zero or fewer
				// decimals give 0'units'.
				if(co.chart.Panes[ iSearchPane].AxisY.LabelsFormat.Decimals <= 0)
					sz = "0";
				else
				{
					sz = "0.";
					for(int i=0; i < co.chart.Panes[ iSearchPane].AxisY.LabelsFormat.Decimals; i++)
						sz += "0";
				}
				co.chart.Panes[ iSearchPane].AxisY.LabelsFormat.CustomFormat				= sz + "'" + GraphInfo[iType].szUnits + "'";

				if(co.chart.Panes[ iSearchPane].AxisY.DataFormat.Decimals <= 0)
					sz = "0";
				else
				{
					sz = "0.";
					for(int i=0; i < co.chart.Panes[ iSearchPane].AxisY.DataFormat.Decimals; i++)
						sz += "0";
				}
				co.chart.Panes[ iSearchPane].AxisY.DataFormat.CustomFormat				= sz + "'" + GraphInfo[iType].szUnits + "'";
			}
			else
			{
				co.chart.Panes[ iSearchPane].AxisY.DataFormat.CustomFormat				= null;
				co.chart.Panes[ iSearchPane].AxisY.LabelsFormat.CustomFormat				= null;
			}
			string szBlank="";
			// Titles of series other than chart series 0 start on a new line.
			if(seriesPSupply != co.chart.Series[0])
				szBlank = "\r\n";
			panePSupply.Title.Text	= szBlank + GraphInfo[iType].szLongText;

			int iSearchSeries = VerifySeriesIndex( ref co, iSeries);
			if((MultipleDevices) && (iSearchSeries >= 0))
			{
				if((gs.DeviceNum < this.DeviceCount) && (GraphInfo[iType].GraphPerDevice) )
				{
					seriesPSupply.Text = GraphInfo[iType].szText + " (" + (string)strDeviceNames[gs.DeviceNum] + ")";
				}
				else
				{
					seriesPSupply.Text = GraphInfo[iType].szText;
				}
			}
			else
			{
				seriesPSupply.Text = GraphInfo[iType].szText;
			}
			// Types not graphed per device show only device 0's series; others follow the series'
			// stored visibility.
			if(!GraphInfo[iType].GraphPerDevice)
			{
				if(gs.DeviceNum == 0)
					seriesPSupply.Visible = true;
				else
					seriesPSupply.Visible = false;
			}
			else
				seriesPSupply.Visible = gs.Visibility;
			co.chart.Panes[ iSearchPane].AxisY.Inverted = GraphInfo[iType].Inverted;
			// Y autoscale is off while the default range is set, then follows the data type's
			// setting.
			co.chart.Panes[ iSearchPane].AxisY.AutoScale = false;
			SetupDefaultScale( ref co, gp, true );
			co.chart.Panes[ iSearchPane].AxisY.AutoScale = GraphInfo[iType].AutoScale;
			seriesPSupply.Color = GraphInfo[iType].Color;
			if(GraphInfo[iType].FillGraph)
			{
				// Filled types draw as areas at alpha 64 with a shadow border; others draw opaque
				// lines.
				seriesPSupply.Color = System.Drawing.Color.FromArgb( 64, seriesPSupply.Color );
				seriesPSupply.Gallery = DravoTec.WinForms.Gallery.Area;
				seriesPSupply.Border.Effect = DravoTec.WinForms.BorderEffect.Shadow;
				seriesPSupply.Line.Width = (short)GraphInfo[iType].LineWidth;
			}
			else
			{
				seriesPSupply.Color = System.Drawing.Color.FromArgb( 255, seriesPSupply.Color );
				seriesPSupply.Gallery = DravoTec.WinForms.Gallery.Lines;
				seriesPSupply.Border.Effect = DravoTec.WinForms.BorderEffect.None;
				seriesPSupply.Line.Width = (short)GraphInfo[iType].LineWidth;
			}
			if(iSearchSeries >= 0)
			if(MultipleDevices)
			{
				// Devices cycle through 5 dash styles, and each further group of 5 gets a new
				// color: device 7 draws dashed in pink. Devices 20 and above keep the type's
				// color.
				switch(gs.DeviceNum%5)
				{
					case 0: seriesPSupply.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid; break;
					case 1: seriesPSupply.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot; break;
					case 2: seriesPSupply.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash; break;
					case 3: seriesPSupply.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDot; break;
					case 4: seriesPSupply.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
				}
				switch(gs.DeviceNum/5)
				{
					case 0: break;
					case 1: seriesPSupply.Color = System.Drawing.Color.Pink; break;
					case 2: seriesPSupply.Color = System.Drawing.Color.LightGreen; break;
					case 3: seriesPSupply.Color = System.Drawing.Color.Gainsboro; break;
				}
			}
			if(!this.ChartSupport.DevPaused)
				RealtimeRedraw = true;
			if((co.svSize != 0) && co.chart.AxisX.AutoScroll)
				co.chart.AxisX.SetScrollView(co.svMin, co.svMin + co.svSize);
		}
		/// <summary>
		/// Sends buffered data to the chart. In review mode every buffer is bound as a list data
		/// source. In realtime mode up to GraphReducedDataSize points per series are copied in one
		/// batch, with NaN written as the empty-point value. It may then rescale each pane and
		/// scroll the data grid, and adds gCount to DataCountRaw.
		/// </summary>
		public void AddGraphData( ref ChartObject co, ref int gCount, bool reevaluateYAxisScaleForPotentialChange, bool RealTimeMode)
		{
			int nStart;
			
			if(!RealTimeMode)
				nStart = co.GraphPosition;
			else
			{
				// Live rescaling starts one buffer length behind the read pointer.
				nStart = this.RealtimePtr-GraphReducedDataSize;
			}
			
			int nSeries = co.chart.Series.Count;
			int reduce = 0;
			if(!RealTimeMode)
			{
				int nActiveCount = 0;
				for(int j=0; j<co.chart.Series.Count; j++)
				{
					Globals.GraphSeriesSetup gf1 = GetGraphSeriesObject( j );
					if(gf1 != null)
						nActiveCount++;
				}
				if(nActiveCount == 0)
					return;
				if((GraphSeriesData == null)||(GraphSeriesData.Count != nActiveCount))
				{
					for(int i=0; i <nActiveCount; i++)
					{
						GraphSeriesData.Add( new GraphSeriesDataSetup(GraphReducedDataSize) );
					}
				}
				object[] dataLines;
				dataLines = new object[nActiveCount];
				nActiveCount = 0;
				for(int j=0; j<co.chart.Series.Count; j++)
				{
					// Buffers are read by position, one per chart series.
					GraphSeriesDataSetup gf2 = (GraphSeriesDataSetup)this.GraphSeriesData[j];
					if(gf2 != null)
					{
						dataLines[nActiveCount++] = gf2.Data;
					}
				}
			
				DravoTec.WinForms.DataProviders.ListProvider pointertype = new DravoTec.WinForms.DataProviders.ListProvider(dataLines);
				co.chart.DataSourceSettings.DataSource = pointertype;
				
				SetupAxisX(ref co, 0);
				co.chart.DataGrid.ScrollPosition = 0;

				updateChartAnnotations ( ref co );
			}
			else
			{
				// gCount is capped at the buffer length and the excess is kept in reduce as an
				// offset into each buffer.
				if(gCount > GraphReducedDataSize)
				{
					reduce = gCount - GraphReducedDataSize;
					gCount = GraphReducedDataSize;
				}
				co.chart.RealTime.BeginAddData( gCount, DravoTec.WinForms.RealTimeAction.StartNewData);
				for(int j=0; j<nSeries; j++)
				{
					GraphSeriesDataSetup gf2 = GetGraphSeriesDataObject( j );
					if(gf2 != null)
					{
						for(int i=0; i<gCount;i++)
						{
							if(double.IsNaN(gf2.Data[reduce+i]))
								co.chart.Data[j, i] = 1.0E+108;
							else
								co.chart.Data[j, i] = gf2.Data[reduce+i];
						}
					}
				}
				co.chart.RealTime.EndAddData(false, false);
				if(gCount > 1)
					co.chart.Refresh();
			}
			// With no data yet, default ranges are applied; otherwise autoscale flags are applied
			// and every pane may rescale over the window.
			if(reevaluateYAxisScaleForPotentialChange)
			{
				if(DataCountRaw > 0)
				{
					SetupAutoscale( ref co );
					co.chart.RecalculateScale();

				}
				else
				{
					SetupDefaultScale( ref co );
				}
				bool bOneScaled = false;
				for(int panefxi=0; panefxi<co.chart.Panes.Count;panefxi++)
				{
					if(RescaleGraph( ref co, nStart, co.GraphSizeDataPoints, panefxi, false))
						bOneScaled = true;
				}
			}
			if(reevaluateYAxisScaleForPotentialChange)
			{
				if(co.chart.DataGrid.Visible)
				{
					if(RealTimeMode)
					{
						// The grid shows 32 rows and scrolls near the newest data. 1000 earlier
						// points plus 20 new ones, modulo a 600-point window, give 420, so the
						// grid scrolls to 388.
						int nDataGridDisplayedData = 32;
						int nDataGridPossibleScroll = (this.DataCountRaw + gCount) % co.GraphSizeDataPoints;
						nDataGridPossibleScroll -= nDataGridDisplayedData;
						if(nDataGridPossibleScroll < 0) nDataGridPossibleScroll = 0;
						if(nDataGridPossibleScroll + nDataGridDisplayedData >= co.chart.Data.Points)
							nDataGridPossibleScroll = co.chart.Data.Points-nDataGridDisplayedData-1;
						co.chart.DataGrid.ScrollPosition = nDataGridPossibleScroll;
					}
				}
			}

			DataCountRaw += gCount;
		}

		/// <summary>
		/// Rescales one automatically scaled pane from its visible series. The axis range is
		/// multiplied by Scaler into data units and passed to ScaleDataSet. If it reports a change,
		/// the result is divided back and written, with Min and Max swapped on inverted axes.
		/// divideBy comes from the last visible series in the pane.
		/// </summary>
		public bool RescaleGraph( ref ChartObject co, int Ptr, int NumPoints, int PaneIndex, bool Force )
		{
			double scaleMin, scaleRange;
			double divideBy = 1.0;

			ArrayList arrSeriesIDs = new ArrayList();
			

			Globals.GraphPaneSetup gp = GetGraphPaneObject(PaneIndex);
			if(gp == null)
				return false;
			if(!gp.AutomaticScaling)
				return false;

			foreach(Globals.GraphSeriesSetup gs in GraphSeries)
			{
				if((gs.PaneID == PaneIndex) && (co.chart.Series[ gs.SeriesID ].Visible))
				{
					divideBy = GraphInfo[gs.DataType].Scaler;
					arrSeriesIDs.Add( gs );
				}
			}
			if(arrSeriesIDs.Count <= 0)
				return false;

			if(!co.chart.Panes[PaneIndex].AxisY.Inverted)
			{
				scaleMin	= (double)co.chart.Panes[PaneIndex].AxisY.Min * divideBy;
				scaleRange	= ((double)(co.chart.Panes[PaneIndex].AxisY.Max * divideBy) - scaleMin);
			}
			else
			{
				scaleMin	= (double)co.chart.Panes[PaneIndex].AxisY.Max * divideBy;
				scaleRange	= ((double)(co.chart.Panes[PaneIndex].AxisY.Min * divideBy) - scaleMin);
			}
			{
				bool bScaled = Scaling.ScaleDataSet( this, ChartSupport.DevPaused, DevInterface, ref scaleMin, ref scaleRange, Ptr, NumPoints, Force, arrSeriesIDs);
			
				if(bScaled)
				{
					if(!co.chart.Panes[PaneIndex].AxisY.Inverted)
					{
						co.chart.Panes[PaneIndex].AxisY.Min			= scaleMin / divideBy;
						co.chart.Panes[PaneIndex].AxisY.Max			= (scaleMin+scaleRange) / divideBy;
					}
					else
					{
						co.chart.Panes[PaneIndex].AxisY.Max			= scaleMin / divideBy;
						co.chart.Panes[PaneIndex].AxisY.Min			= (scaleMin+scaleRange) / divideBy;
					}
					co.chart.Panes[PaneIndex].AxisY.Step				= 0;
					co.chart.Panes[PaneIndex].AxisY.MinorStep			= 0;
					co.chart.RecalculateScale();
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Keeps the start of the user's X scroll view so SetupGraphType can restore it.
		/// </summary>
		private void chart1_UserScroll(object sender, DravoTec.WinForms.AxisEventArgs e)
		{
			ChartObject c;
			c = null;
			if ( sender == ChartTime.chart )
				c = ChartTime;

			if ( c!=null ) 
			{
				double smax;
				c.chart.AxisX.GetScrollView(out c.svMin, out smax);
			}
		}
		private void chart1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}

		/// <summary>
		/// Display chart values
		/// </summary>
		public int HandleWaveformDisplay()
		{
			// A pane of zero width would make PointsPerPixel infinite, so the chart is updated
			// once and the tick is skipped if it still has no width.
			ChartObject co = ChartTime;
			if ( co==null )
				return 0;
			System.Drawing.Rectangle boundingRectangle = co.chart.Panes[0].BoundingRectangle;
			if(boundingRectangle.Width == 0)
			{
				co.chart.Update();
				if(co.chart.Panes[0].BoundingRectangle.Width == 0)
					return 0;
			}
			if(ChartTime != null)
				HandleTimeDisplay(ref ChartTime);
			return 0;
		}


		/// <summary>
		/// Puts RealtimePtr PointerAdjust samples behind the device's current pointer, never below
		/// 0. A current pointer of 5000 and an adjust of 600 give 4400. Zero or negative
		/// adjustments change nothing.
		/// </summary>
		public int AdjustRealtimePointer(int PointerAdjust)
		{
			if(PointerAdjust <= 0) return this.RealtimePtr;
			bool bValid;
			int i = this.DevInterface.DeviceGetCurrentDataPtr(this.ChartWaveType, out bValid, this.ChartSupport.DevPaused);
			RealtimePtr = i-PointerAdjust;
			if(RealtimePtr < 0) RealtimePtr = 0;
			return this.RealtimePtr;
		}
		/// <summary>
		/// One display tick. It enters the mode matching the paused state, then applies pending
		/// window requests and clamps the window. If the window changed, it recomputes the skip
		/// ratio and buffer length. It then decides how many plotted points to read, reads each
		/// series from the device, advances RealtimePtr and hands the data to AddGraphData. It
		/// returns the index just past the window, or 0 when nothing was drawn.
		/// </summary>
		public int HandleTimeDisplay(ref ChartObject co)
		{
			int iRecordsAdded = 0;
			bool ForceReset = false;
			co.preserveYAxis = false;

			if ( !ChartSupport.DevPaused )
			{
				SetupRealtimeMode( ref co );
			}
			else
			{
				SetupReviewMode( ref co, this.StartPtr);
			}
			if((this.NewGraphPosition >= 0)||(this.NewGraphSizeDataPoints > 0)||(co.ForceUpdate))
			{
				int MaxDataCount = this.DevInterface.DeviceGetMaxDataPtr(this.ChartWaveType);
				if(MaxDataCount < 0)
					MaxDataCount = 0;
				switch ( ChartWaveType )
				{
					case DeviceInterface.WaveformType.WAVEFORM:
					case DeviceInterface.WaveformType.INVFFT:															   
					{
						// Waveform and inverse FFT charts without data fall back to
						// WaveDisplaySize as their range.
						if(MaxDataCount == 0)
							MaxDataCount = this.ChartSupport.WaveDisplaySize;
					} break;
					default:break;
				}
				if(this.StartPtr > MaxDataCount)
					this.StartPtr = MaxDataCount;


				int Start = this.StartPtr;

				if(co.ForceUpdate)
				{
					ForceReset = true;
				}
				if((this.NewGraphPosition >= 0)&&(co.GraphPosition != this.NewGraphPosition))
				{
					ForceReset = true;
					co.GraphPosition = this.NewGraphPosition;
				}
				if ( SensorDataRate != this.DevInterface.DeviceGetSensorDataRate(ChartWaveType) )
				{
					SensorDataRate = this.DevInterface.DeviceGetSensorDataRate(ChartWaveType) ;
					RebuildGraph( ref co, false );
				}
				if(this.NewGraphSizeDataPoints > 0)
				{
					if(this.NewGraphSizeDataPoints == int.MaxValue)
					{
						// int.MaxValue asks for everything from the start point to the newest
						// data.
						this.NewGraphSizeDataPoints = MaxDataCount - Start;
					}
					if(this.ForceTimeSec > 0)
					{
						this.NewGraphSizeDataPoints = (int)(ForceTimeSec*this.DevInterface.DeviceGetSensorDataRate(ChartWaveType));
					}
					if(co.GraphSizeDataPoints != this.NewGraphSizeDataPoints)
					{
						co.preserveYAxis = true;
						ForceReset = true;
						co.GraphSizeDataPoints = this.NewGraphSizeDataPoints;
					}
				}
				// Requests are consumed here, so each applies once.
				this.NewGraphPosition = -1;
				this.NewGraphSizeDataPoints = -1;
				co.ForceUpdate = false;

				if(ChartSupport.DevPaused)
				{
					// While paused the window must fit between Start and MaxDataCount. With 10000
					// points and a 3000-point window, position 8000 moves to 7000.
					if(co.GraphPosition > (MaxDataCount - co.GraphSizeDataPoints))
					{
						ForceReset = true;
						co.GraphPosition = (MaxDataCount - co.GraphSizeDataPoints);
					}
					if(co.GraphPosition < Start)
					{
						ForceReset = true;
						co.GraphPosition = Start;
					}
					if(co.GraphSizeDataPoints > (MaxDataCount - co.GraphPosition))
					{
						ForceReset = true;
						co.GraphSizeDataPoints = (MaxDataCount - co.GraphPosition);
					}
				}
				if(ForceReset)
				{
					Array values = System.Enum.GetValues(typeof(RawGraphTime));
					// Windows are never smaller than the first RawGraphTime value times the sensor
					// rate, one second of data.
					int NewDataPoints = (int)((int)values.GetValue(0) * DevInterface.DeviceGetSensorDataRate(ChartWaveType));
					if(co.GraphSizeDataPoints < NewDataPoints)
						co.GraphSizeDataPoints = NewDataPoints;

					// Over 2 raw points per pixel, DataSkipRatio is half the points per pixel, so
					// about 2 plotted points fall on each pixel. Buffers whose length differs are
					// replaced and filled with ChartInitValue.
					this.PointsPerPixel = co.GraphSizeDataPoints/ (double)(co.chart.Panes[0].BoundingRectangle.Width);
					if(PointsPerPixel > 2)
						this.DataSkipRatio = PointsPerPixel / 2.0;
					else
						this.DataSkipRatio = 1;
					GraphReducedDataSize = (int)(co.GraphSizeDataPoints/this.DataSkipRatio);
					foreach(GraphSeriesDataSetup gs in GraphSeriesData)
					{
						if((gs.Data == null) || (gs.Data.Length != GraphReducedDataSize))
						{
							gs.Data = new double[GraphReducedDataSize];
							for(int i=0; i<GraphReducedDataSize; i++)
							{
								gs.Data[i] = this.ChartInitValue;
							}
						}
					}

					// The mode setup runs again because the realtime buffer size must match the
					// new GraphReducedDataSize.
					if ( !ChartSupport.DevPaused )
					{
						SetupRealtimeMode( ref co );
					}
					else
					{
						SetupReviewMode( ref co, this.StartPtr);
					}
				}
			}

			// When paused, data is reloaded only after the window changed.
			if(ChartSupport.DevPaused && (ForceReset==false))
				return 0;

			DataChart.GraphSeriesDataSetup gf;
			
			if ( !this.ChartSupport.DevPaused )
			{
				if(this.RealtimeRedraw)
				{
					InitRealtimeDataSequence( ref co, ChartInitValue, false );
					this.RealtimePtr = 0;
				}
				TimeSpan ts;
				ts = DateTime.Now - RawTime;
				if ( ts.TotalMilliseconds < ChartUpdateRateMsec )
				{
					return 0;
				}
				if(this.RealtimePtr < this.StartPtr)
				{
					this.RealtimePtr = this.StartPtr;
				}

				bool DataAvailable;
				DataAvailable = this.DevInterface.DeviceGetNewDataReceived(ChartWaveType,true);
				if(DataAvailable == false)
				{
					return 0;
				}

				bool bOutOfRange;
				int DataPointer = this.DevInterface.DeviceGetCurrentDataPtr(ChartWaveType, out bOutOfRange, this.ChartSupport.DevPaused);
				int DisplayCountTotal;
				// An unchanged pointer flagged out of range rereads the full window from
				// GraphPosition.
				if((DataPointer == RealtimePtr) && (bOutOfRange != false))
				{
					RealtimePtr = co.GraphPosition;
					DisplayCountTotal = co.GraphSizeDataPoints;
				}
				else
				{
					if(this.RealtimePtr > DataPointer)
						this.RealtimePtr = DataPointer;
					DisplayCountTotal = DataPointer - this.RealtimePtr;
				}
				// Raw samples become plotted points, rounded down to an even count: 75 samples at
				// ratio 2 give 37.5, then 37, then 36.
				double c = DisplayCountTotal/this.DataSkipRatio;
				int iResult =  (int)c;
				if((iResult & 1) == 1) iResult--;
				if(iResult == 0) return 0;
				// More new data than one buffer holds moves the read start so that only the last
				// buffer's worth is read.
				if(iResult > GraphReducedDataSize)
				{
					this.RealtimePtr = DataPointer - (int)(this.GraphReducedDataSize*this.DataSkipRatio);
					iResult = GraphReducedDataSize;
				}
				iRecordsAdded = iResult;
				RawTime =  System.DateTime.Now;
			}
			else
			{
				// In review mode the whole window is read from GraphPosition.
				this.RealtimePtr = co.GraphPosition;
				iRecordsAdded = GraphReducedDataSize;
			}
			if(iRecordsAdded == 0) return 0;

			bool reScale = DataSkipRatio >= 2;
			int nSeriesRead = 0;
			bool bDataRead = false;
			foreach(Globals.GraphSeriesSetup gs in GraphSeries)
			{
				if(iRecordsAdded <= 0) break;
				gf = GetGraphSeriesDataObject( gs.SeriesID );
				if(gf != null)
				{
					int TCount;
					TCount = this.DevInterface.DeviceGetWaveformData(ChartWaveType, gs.DataIndex, this.RealtimePtr, iRecordsAdded, 1, this.ChartInitValue, ref gf.Data, DataSkipRatio, reScale);
					// The count returned for the first series read becomes the count for every
					// later series and for AddGraphData.
					if(nSeriesRead == 0)
					{
						iRecordsAdded = TCount;
						if(iRecordsAdded > 0) bDataRead = true;
					}
					nSeriesRead++;
				}
			}
			if(!bDataRead) return 0;
			
			bool bRescaleYAxis = false;
			// Y ranges are rescaled on every reload while paused or after a redraw; live, at most
			// once per second.
			if(ChartSupport.DevPaused || this.RealtimeRedraw)
			{
				bRescaleYAxis = true;
			}
			else
			{
				TimeSpan ts = DateTime.Now - ScaleTime;
				if ( ts.TotalMilliseconds > 1000 )
				{
					this.ScaleTime = DateTime.Now;
					bRescaleYAxis = true;
				}
			}
			// The pointer moves by the raw samples consumed: 36 plotted points at ratio 2 move it
			// by 72.
			this.RealtimePtr += (int)(iRecordsAdded*this.DataSkipRatio);

			this.RealtimeRedraw = false;
			co.LastTimeRequest = DateTime.Now;
			AddGraphData( ref co, ref iRecordsAdded, bRescaleYAxis, !ChartSupport.DevPaused);
			return co.GraphPosition + co.GraphSizeDataPoints;
		}
		/// <summary>
		/// True only for device indices inside the window, from GraphPosition up to but excluding
		/// GraphPosition plus GraphSizeDataPoints.
		/// </summary>
		public bool xPosInView( ref ChartObject co, int x )
		{
			if(x < co.GraphPosition)
				return false;
			if(x >= (co.GraphPosition+co.GraphSizeDataPoints))
				return false;
			return true;
		}
		/// <summary>
		/// Turns a device index into a plotted index, with a one-point offset that
		/// AnnotateCalcSlope removes again. Position 1000, ratio 2 and index 1100 give 51.
		/// </summary>
		public int xPosRelative( ref ChartObject co, int x )
		{
			double xx = (double)((x-co.GraphPosition)/DataSkipRatio);
			return (int)(xx+1);
		}
		/// <summary>
		/// On trend charts, clears every annotation. It stops there when events are not shown on
		/// charts. Otherwise it redraws the slope markers and, only while paused, adds a balloon
		/// for each event inside the window. Each balloon is placed at its plotted index and at the
		/// first series' value there, or at the axis minimum where that value is the empty-point
		/// value.
		/// </summary>
		public bool updateChartAnnotations( ref ChartObject co )
		{
			if(this.ChartWaveType != DeviceInterface.WaveformType.TREND) return false;
			co.AnnotX.List.Clear();
			if(!frmMain.AppData.ShowEventsOnCharts) return false;
			UpdateAnnotateCalcSlope( ref co );
			if(!ChartSupport.DevPaused) return false;
			ArrayList ar = DevInterface.GetEventList();
			if(ar == null) return false;
			foreach(SensorData.EventClass ef in ar)
			{
				if(xPosInView( ref co, ef.DataPoint ))
				{ 
					DravoTec.WinForms.Annotation.AnnotationBalloon balloon = new DravoTec.WinForms.Annotation.AnnotationBalloon();
					co.AnnotX.List.Add(balloon);
					balloon.TextColor = System.Drawing.Color.White;
					balloon.Color = System.Drawing.Color.Black;
					balloon.AllowMove = true;
					balloon.AllowModify = true;
					balloon.Border.Color = System.Drawing.Color.Gray;
					balloon.TailCorner = DravoTec.WinForms.Annotation.BalloonTailCorner.TopRight;
					balloon.Text = ef.strEvent;
					int pix = this.xPosRelative(ref co, ef.DataPoint);
					if(pix >= 0)
					{
						GraphSeriesDataSetup	gf = GetGraphSeriesDataObject( 0 );
						if(gf != null)
						{
							if(pix < gf.Data.GetLength(0))
							{
								double value = co.chart.AxisY.Min;
							
								if(gf.Data[ pix ] != 1.0E+108)
								{
									value = gf.Data[ pix ];
								}
								balloon.Attach(System.Drawing.StringAlignment.Near, pix, System.Drawing.StringAlignment.Far, value);
								balloon.SizeToFit();
								balloon.Refresh();
							}
						}
					}
				}
			}
			return true;
		}
	}
}
