/*
 * Holds a chart's waveform type, its duration in seconds and an ordered list of plot-area
 * descriptors, and writes them to a line-based key:value text file. Callers build it with a
 * constructor, add plot areas with addPlotArea, then call saveToDisk, which writes the plot areas
 * in the order they were added. A second save method serializes a MyClass instance with fixed
 * values to an XML file under the application path. Both save methods catch failures, report them
 * in a message box or through frmMain.CheckAndLogException, and return false.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;

namespace NeoFoxViewer
{
    [Serializable]
	public class ChartDescriptor
	{
        /// <summary>
        /// Serialized by saveToXMLFileXYZZY; XmlSerializer writes both its public property and its
        /// public field.
        /// </summary>
        [Serializable]
        public class MyClass
        {
            public int member1 { get; set; }
            public double member2;
        }


		/// <summary>
		/// Untyped list; saveToDisk casts each element to PlotAreaDescriptor, so any other element
		/// type makes the save fail into the catch block and return false.
		/// </summary>
		private System.Collections.ArrayList _plotAreaCollection;
		private DeviceInterface.WaveformType _typeOfChart;
		private int _durationInSeconds;
		/// <summary>
		/// These two codes are the first two header lines that saveToDisk writes.
		/// </summary>
		private static int CONTENT_TYPE_CODE = 1;
		private static int FORMAT_CODE = 1;

		/// <summary>
		/// Defaults to a trend chart of 20 seconds with no plot areas.
		/// </summary>
		public ChartDescriptor()
		{
			_typeOfChart = DeviceInterface.WaveformType.TREND;
			_durationInSeconds = 20;
			_plotAreaCollection = new System.Collections.ArrayList();
		}

		public ChartDescriptor(DeviceInterface.WaveformType typeOfChart, int durationInSeconds)
		{
			_typeOfChart = typeOfChart;
			_durationInSeconds = durationInSeconds;
			_plotAreaCollection = new System.Collections.ArrayList();
		}

		public void addPlotArea(PlotAreaDescriptor plotAreaDescriptor)
		{
			_plotAreaCollection.Add(plotAreaDescriptor);
		}

		public int getDuration()
		{
			return _durationInSeconds;
		}

		public int getNumberOfPlotAreas()
		{
			return _plotAreaCollection.Count;
		}

		public ArrayList getPlotAreaCollection()
		{
			// Returns the live list, not a copy, so a caller's changes alter what saveToDisk
			// writes.
			return _plotAreaCollection;
		}

		public DeviceInterface.WaveformType getTypeOfChart()
		{
			return _typeOfChart;
		}

		/// <summary>
		/// Overwrites any existing file. For example, one plot area with data type 3 and height
		/// code 2 gives, one per line: content_type:1, format:1, type_of_chart:&lt;enum value&gt;,
		/// duration:20, plot_area:, data_type:3, height_code:2, end_of_file:.
		/// </summary>
		public bool saveToDisk(string pathname)
		{
			bool returnValue = false;
			System.IO.StreamWriter fileWriter = null;

			try
			{
				fileWriter = new System.IO.StreamWriter(pathname);

				if (fileWriter == null)
				{
					MessageBox.Show("ERROR: Cannot create the file:\r\n\r\n" + pathname, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}

				// write out all stored values
				fileWriter.WriteLine("content_type:" + CONTENT_TYPE_CODE);
				fileWriter.WriteLine("format:" + FORMAT_CODE);
				// The enum is written as its integer value, not its name.
				fileWriter.WriteLine("type_of_chart:" + ((int)_typeOfChart));
				fileWriter.WriteLine("duration:" + _durationInSeconds);

				foreach (PlotAreaDescriptor plotAreaDescriptor in _plotAreaCollection)
				{
					fileWriter.WriteLine("plot_area:");
					fileWriter.WriteLine("data_type:" + plotAreaDescriptor.getDataType());
					fileWriter.WriteLine("height_code:" + plotAreaDescriptor.getHeightCode());
				}

				fileWriter.WriteLine("end_of_file:");

				returnValue = true;
			}
			catch (Exception e)
			{
				string errorMessage = ("Export File Exception\r\n\r\n" + e.ToString());

				// Spots a permission failure by searching the exception text for that type name,
				// and shows a specific message only in that case.
				if (errorMessage.IndexOf("UnauthorizedAccessException") >= 0)
				{
					MessageBox.Show("ERROR: Export Was Not Completed\n\n" +
									"Cannot write to the file\n\n" +
									"Is the disk write protected?", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

				}

				else
				{
					frmMain.CheckAndLogException(e, errorMessage);
				}

				returnValue = false;
			}

			finally
			{
				// Closing flushes the buffered lines, and it runs on both success and failure.
				if (fileWriter != null)
					fileWriter.Close();
			}

			return returnValue;

		}

		public bool saveToXMLFileXYZZY(string pathname)
		{
			bool returnValue = false;
			System.IO.FileStream fileStream = null;
            MyClass mc = new MyClass();
            mc.member1 = 111;
            mc.member2 = 2.0;

            try
			{
                string path = frmMain.GetAppPath();
                // The name gets .xml appended and sits directly under the application path, so
                // chart1 becomes chart1.xml there.
                string path2 = path + @"\" + pathname + ".xml";
                if (!System.IO.File.Exists(path2))
                {
                    System.IO.Directory.CreateDirectory(frmMain.strDataDir);
                }
                // File.Create overwrites an existing file of that name.
                fileStream = System.IO.File.Create(path2);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MyClass));
                xmlSerializer.Serialize(fileStream, mc);
                returnValue = true;
            }
			catch (Exception e)
			{
				string errorMessage = ("Write ChartDescriptor Exception\r\n\r\n" + e.ToString());

				if (errorMessage.IndexOf("UnauthorizedAccessException") >= 0)
				{
					MessageBox.Show("ERROR: System Parameters Save Was Not Completed\n\n" +
						"Cannot write to the file\n\n" +
						"Is the disk write protected?",
						"System Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				else
				{
					frmMain.CheckAndLogException(e, errorMessage);
				}
			}
			finally
			{
				if (fileStream != null)
					fileStream.Close();
			}

			return returnValue;
		}
	}

}
