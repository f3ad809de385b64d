/*
 * Edits a set of gauge setups in a dialog, working on deep clones so that Cancel leaves the
 * caller's array as it was. The option set picks a gauge, and each change runs DisplayGauge, which
 * first writes the editor values back into the clone of the gauge shown until then and then loads
 * the newly picked one; prevChannel records which gauge the editors currently hold. The device
 * combo lists the math channel entry first and the device names after it. Its choice decides
 * whether FillParams fills the parameter combo from the enabled numeric graphs or from the enabled
 * math channels. OK saves the current gauge and, if it passes the checks, puts the clones into the
 * caller's array.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Xml.Serialization;

namespace NeoFoxViewer
{
	public partial class frmGaugeSetup: Form
	{
        /// <summary>
        /// Used both as entry 0 of the device combo and as the device name stored for gauges fed by
        /// a math channel.
        /// </summary>
        public const string szMathChannelName = "Math Channel";

        /// <summary>
        /// Read only here; its entries are walked in order, so a position in this array is what
        /// GetParamDataType returns for math channels.
        /// </summary>
        private Globals.MathChannelSetup[] mOriginal;
        private Globals.GaugeSetupClass[] gOriginal;
        /// <summary>
        /// Working copies that all edits go to; entries whose original was null stay null and are
        /// skipped when saving and loading.
        /// </summary>
        private Globals.GaugeSetupClass[] gCopy;
        private GraphParams[] GraphInfo;
        /// <summary>
        /// Parallel to devName: devName[i] is shown in the combo at index i+1, and devID[i] is the
        /// value stored in the gauge.
        /// </summary>
        private ArrayList devID;
        private ArrayList devName;
 	       
        /// <summary>
        /// Gauge whose values the editors currently hold, or -1 before the first load.
        /// </summary>
        private int prevChannel = -1;

        public frmGaugeSetup(Globals.GaugeSetupClass[] gSetup, Globals.MathChannelSetup[] mSetup, GraphParams[] gInfo)
        {
	        devID = frmMain.DeviceListID;
	        devName = frmMain.DeviceListName;
	        mOriginal = mSetup;
            gOriginal = gSetup;
            GraphInfo = gInfo;
	        // build the gauge setup copy
            gCopy = new Globals.GaugeSetupClass[gOriginal.Length];
	        for(int index=0; index<gOriginal.Length; index++)
	        {
		        if(gOriginal[index] != null)
		        {
                    // Cloning keeps edits away from the caller's objects until OK copies the
                    // clones back.
                    gCopy[index] = Globals.GaugeSetupClass.DeepClone<Globals.GaugeSetupClass>(gOriginal[index]);
		        }
	        }
	        InitializeComponent();
        }
        private int GetParamDataType()
        {
	        // Index 0 is the math channel entry, so anything above it is a real device whose combo
	        // positions map straight to graph positions.
	        if(comboDevice.SelectedIndex > 0)
	        {
		        return comboDataType.SelectedIndex;
	        }
	        else
	        {
		        // find the math channel from the data list
                int itemcnt = 0;
		        int dataSpot = 0;
		        // The combo lists only valid, enabled channels, so a combo position is turned back
		        // into an array position. For example, with entries valid, invalid, valid, combo
		        // position 1 returns 2.
		        foreach(Globals.MathChannelSetup item in mOriginal)
		        {
                    if(item.bValid && item.bEnabled)
			        {
                        if(comboDataType.SelectedIndex == itemcnt)
				        {
					        // setup DataType for this math chan
					        return dataSpot;
				        }
				        itemcnt++;
			        }
			        dataSpot++;
		        }
		        return -1; // failure
	        }
        }
        private void FillParams(int DataType)
        {
	        comboDataType.Items.Clear();
	        if(comboDevice.SelectedIndex > 0)
	        {
		        foreach(GraphParams gr in GraphInfo)
		        {
                    // Only enabled graphs with a type below 13 are listed, so the list can be
                    // shorter than GraphInfo.
                    if(gr.GraphEnabled == true && gr.GraphType < 13)		// only add number type graphs
                    {
			            comboDataType.Items.Add(gr.szText);
                    }
		        }
		        if(DataType < comboDataType.Items.Count)
		        {
			        comboDataType.SelectedIndex = DataType;
			
		        }
		        else
		        {
			        comboDataType.SelectedIndex = 0;
		        }
	        }
	        else
	        {
		        // find the math channel from the data list
                int itemcnt = 13;
		        {
			        int cnt = 0;
			        foreach(Globals.MathChannelSetup item in mOriginal)
			        {
                        if(item.bValid && item.bEnabled)
				        {
					        comboDataType.Items.Add(item.strName);
                            if (DataType == itemcnt)
					        {
						        comboDataType.SelectedIndex = cnt;
					        }
					        cnt++;
				        }
                        itemcnt++;
			        }
		        }
	        }
        }
		private void frmGaugeSetup_Load(object sender, EventArgs e)
		{
  	        Icon = frmMain.GetCompanyIcon();
	        // Added before the devices so that device i sits at combo index i+1, an offset
	        // DisplayGauge relies on in both directions.
	        comboDevice.Items.Add(szMathChannelName);
	        for (int i = 0; i < devName.Count; i++)
	        {
		        comboDevice.Items.Add(devName[i]);
	        }
   	        // start at channel 0
	        optionGaugeSelect.Value = 0;
            // If setting the value already raised ValueChanged, prev equals next here and this
            // call returns at once.
            DisplayGauge(prevChannel, (int)optionGaugeSelect.Value);
		}
		private void ultraButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void ultraButtonClose_Click(object sender, EventArgs e)
		{
            // Passing -1 saves the shown gauge without loading another. If the check fails,
            // prevChannel keeps its value, and clearing DialogResult keeps the dialog open.
            DisplayGauge(prevChannel, -1);
            if(prevChannel >= 0)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            // copy back to original
            for(int index=0; index<gOriginal.Length; index++)
	        {
                // The elements of the caller's array are replaced, so the caller sees the edited
                // clones through its own array reference.
                gOriginal[index] = gCopy[index];
	        }
	        Close();
		}
        private void DisplayGauge(int prev, int next)
        {
	        if(prev == next)
	        {
		        return;
	        }
	        if(prev >= 0)
	        {
		        int digits = 5;
		        int decimals = 2;
                // A failed parse sets the value to 0, so text that is not a number gives 0 digits
                // and fails the check below.
                int.TryParse(txtMaxDigits.Text, out digits);
                int.TryParse(txtNumDecimals.Text, out decimals);
		        // Digits must be positive and at least the decimals: 5 and 2 pass, 2 and 3 fail.
		        // Returning here skips the update of prevChannel, so the editors stay tied to the
		        // previous gauge.
		        if(digits < decimals || digits <= 0)
		        {
			        MessageBox.Show("Invalid digits / number of decimals", "Gauge Setup", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				        return;
		        }
		        if(gCopy[prev] != null)
		        {
			        gCopy[prev].bEnabled = chkChannelEnable.Checked;
			        gCopy[prev].MaxDigits = digits;
			        gCopy[prev].MaxDecimals = decimals;
			        gCopy[prev].strTitle = txtGaugeTitle.Text.Trim();				
			        gCopy[prev].bSensorWarnings = chkSensorWarnings.Checked;
			        // write min
			        if(txtMinValue.Text.Trim().Length <= 0)
			        {
				        // Blank or unparsable limits are stored as NaN, which the loading code
				        // turns back into an empty box.
				        gCopy[prev].MinValue = double.NaN; // disable
			        }
			        else
			        {
                        if(!double.TryParse(txtMinValue.Text, out gCopy[prev].MinValue))
                        {
                            gCopy[prev].MinValue = double.NaN; // disable
                        }
			        }
			        // write max
			        if(txtMaxValue.Text.Trim().Length <= 0)
			        {
				        gCopy[prev].MaxValue = double.NaN; // disable
			        }
			        else
			        {
                        if(!double.TryParse(txtMaxValue.Text, out gCopy[prev].MaxValue))
                        {
                            gCopy[prev].MaxValue = double.NaN; // disable
                        }
			        }
			        gCopy[prev].strDeviceName = "";
			        if(comboDevice.SelectedIndex == 0) // sel channel
			        {
                        gCopy[prev].strDeviceName = comboDevice.Text;		// math chan name
				        gCopy[prev].MathChan = GetParamDataType();			// math chan number
			        }
			        else // saved device
			        {
				        // The combo shows names but the gauge stores the matching ID. If no name
				        // matches, the empty name set above remains.
				        for (int i = 0; i < devName.Count; i++)
				        {
                            if (((string) devName[i]) == comboDevice.Text)
					        {
						        gCopy[prev].strDeviceName = (string) (devID[i]);				// device name
						        break;
					        }
				        }
                        gCopy[prev].MathChan = -1;	// unlink	
			        }
			        // param
			        gCopy[prev].DataType = DeviceInterface.GetGraphIndexFromName(comboDataType.Text, GraphInfo);
		        }
	        }
	
	        // display params
	        if(next >= 0)
	        {
		        // The header counts from 1, so gauge 0 shows "Gauge #1".
		        ultraGroupBox3.Text = "Gauge #" + (next+1).ToString();
		        if(gCopy[next] != null)
		        {
			        chkChannelEnable.Checked = gCopy[next].bEnabled;
			        txtMaxDigits.Text = gCopy[next].MaxDigits.ToString();
			        txtNumDecimals.Text = gCopy[next].MaxDecimals.ToString();
			        txtGaugeTitle.Text = gCopy[next].strTitle.Trim();
			        chkSensorWarnings.Checked = gCopy[next].bSensorWarnings;
                    // NaN limits are shown as blank, matching how blank boxes are saved.
                    if(double.IsNaN(gCopy[next].MinValue))
			        {
				        txtMinValue.Text = "";
			        }
			        else
			        {
				        txtMinValue.Text = gCopy[next].MinValue.ToString();
			        }
                    if(double.IsNaN(gCopy[next].MaxValue))
			        {
				        txtMaxValue.Text = "";
			        }
			        else
			        {
				        txtMaxValue.Text = gCopy[next].MaxValue.ToString();
			        }
			        // device name
			        if(gCopy[next].strDeviceName == szMathChannelName)
			        {
				        comboDevice.SelectedIndex = 0;
			        }
			        else
			        {
				        bool found = false;
				        for (int i = 0; i < devID.Count; i++ )
				        {
					        if((string)(devID[i]) == gCopy[next].strDeviceName)
					        {
						        found = true;
						        // Adds one to skip the math channel entry at index 0; an unknown
						        // ID falls back to the math channel entry.
						        comboDevice.SelectedIndex = i+1;
						        break;
					        }
				        }
				        if(!found)
				        {
					        comboDevice.SelectedIndex = 0; // not found
				        }
			        }
			        // math chan select
			        FillParams(gCopy[next].DataType);
		        }
	        }
	        prevChannel = next;
        }
		private void optionGaugeSelect_ValueChanged(object sender, EventArgs e)
		{
			DisplayGauge(prevChannel, (int)optionGaugeSelect.Value);
		}
		private void comboDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
	        if((int)optionGaugeSelect.Value >= 0)
	        {
		        // recall data type
                FillParams(gCopy[(int) optionGaugeSelect.Value].DataType);
            }
        }
	}
}
