/*
 * Fills a read-only grid with the device's enabled trend readings, then rebuilds it every second
 * from the SlowTimer tick. The constructor fills it once, so values show before the first tick.
 */
using System.Windows.Forms;

namespace NeoFoxViewer
{
	/// <summary>
	/// The device tab's Current Readings: each enabled trend reading of the device with its
	/// latest value and units, refreshed every second while open.
	/// </summary>
	public class frmCurrReadings : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridReadings;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource readingsDataSource;
		private Infragistics.Win.Misc.UltraButton butClose;
		private System.Windows.Forms.Timer SlowTimer;
		private frmDevice Device;

		public frmCurrReadings(frmDevice dev)
		{
			InitializeComponent();
			Device = dev;
			this.Text = "Current Readings -" + dev.Text;
			UpdateReadings();
		}

		private void UpdateReadings()
		{
			DeviceInterface di = Device.ChartSupport.DevInterface;
			// The rows are rebuilt rather than updated, so readings that get disabled drop out on
			// the next tick.
			readingsDataSource.Rows.Clear();
			// Bounding by both lengths keeps either array from being indexed past its end.
			for (int i = 0; i < di.TrendGraphInfo.Length && i < di.dTempTrend.Length; i++)
			{
				GraphParams g = di.TrendGraphInfo[i];
				float v = di.dTempTrend[i][0];
				if (g.GraphEnabled)
					readingsDataSource.Rows.Add(new object[] { g.szLongText, v == float.MaxValue ? "---" : v.ToString("F" + g.Decimals), g.szUnits.Trim() });
			}
		}

		private void SlowTimer_Tick(object sender, System.EventArgs e)
		{
			UpdateReadings();
		}

		protected override void Dispose(bool disposing)
		{
			// The container owns the data source and the timer, so disposing it also stops the
			// ticks.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Reading");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Value");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Units");
			this.gridReadings = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.readingsDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.butClose = new Infragistics.Win.Misc.UltraButton();
			this.SlowTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.readingsDataSource)).BeginInit();
			this.SuspendLayout();
			// 
			// readingsDataSource
			// 
			this.readingsDataSource.AllowAdd = false;
			this.readingsDataSource.AllowDelete = false;
			ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			this.readingsDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
			// 
			// gridReadings
			// 
			this.gridReadings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridReadings.DataSource = this.readingsDataSource;
			this.gridReadings.Location = new System.Drawing.Point(12, 12);
			this.gridReadings.Name = "gridReadings";
			this.gridReadings.Size = new System.Drawing.Size(420, 330);
			this.gridReadings.TabIndex = 0;
			// 
			// butClose
			// 
			this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butClose.Location = new System.Drawing.Point(352, 350);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(80, 26);
			this.butClose.TabIndex = 1;
			this.butClose.Text = "Close";
			// 
			// SlowTimer
			// 
			this.SlowTimer.Enabled = true;
			this.SlowTimer.Interval = 1000;
			this.SlowTimer.Tick += new System.EventHandler(this.SlowTimer_Tick);
			// 
			// frmCurrReadings
			// 
			this.AcceptButton = this.butClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(444, 388);
			this.Controls.Add(this.gridReadings);
			this.Controls.Add(this.butClose);
			this.MinimizeBox = false;
			this.Name = "frmCurrReadings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.readingsDataSource)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
