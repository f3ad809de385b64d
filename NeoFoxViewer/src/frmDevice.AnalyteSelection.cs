namespace NeoFoxViewer
{
    using System;
    using System.Windows.Forms;
    using static NeoFoxViewer.DeviceInterface;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using VisualHint.SmartPropertyGrid;
    public partial class frmDevice : System.Windows.Forms.Form
    {
        //*************************************************************************************
        private void ultraComboEditorDutyCycle_ValueChanged(object sender, EventArgs e)
        {
            // Fires on every value change, including null while the list is rebuilt; null is
            // ignored so no preset is pushed to the device.
            if (ultraComboEditorDutyCycle.Value == null) return;
            // Stamped before the switch, so an unknown preset index still records the time.
            SetTimeDutyCycle = DateTime.Now; // timestamp the event
            // Each preset writes on-seconds, off-seconds and blue phase averaging count together,
            // so the three always come from one preset; an index outside 0..2 changes nothing.
            switch ((int)ultraComboEditorDutyCycle.Value)
            {
                case 0: //Normal
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_ON, 5, false);
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF, 25, false);
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_PHASE_AVG_CNT_BLUE, 50, false);
                    break;
                case 1: // Speed
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_ON, 3, false);
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF, 7, false);
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_PHASE_AVG_CNT_BLUE, 30, false);
                    break;
                case 2: // Continuous
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_ON, 1, false);
                    // Zero off-seconds with one on-second keeps the sensor sampling without pause.
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF, 0, false);
                    ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_PHASE_AVG_CNT_BLUE, 100, false);
                    break;
                default: break;
            }
        }
 
        private void chkAutoUpdateSettings_CheckedChanged(object sender, EventArgs e)
        {
            bAutoSettingsUpdate = chkAutoUpdateSettings.Checked;
        }
        /// <summary>
        /// when the propery grid item changes values, this will update the device.
        /// </summary>
        private void propertySmartGridMain_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceSettings DevSettingsFound;
            // The grid row is matched to a device parameter by its display name; a row whose name
            // has no matching parameter is ignored.
            if (GetParameterData(ChartSupport.DevInterface, e.PropertyEnum.Property.DisplayName, out DevSettingsFound ))
            {
                object val = e.PropertyEnum.Property.Value.GetValue();
                ChartSupport.DevInterface.SetParameterValue(DevSettingsFound.ParameterID, val, false);
                // Runs after the new value is written, so dependent parameters are derived from
                // the value just set.
                CheckParameterValueChanges(DevSettingsFound.ParameterID, val); // check for parameter values that need to change dependant on this one.
                ParameterSetTime = DateTime.Now; // timestamp the event
            }
        }

        private void gbSensorInfo_Click(object sender, EventArgs e)
        {
            EditCalibration();
        }
        public static void UpdateAnalyteList(DataChartSupportClass cs, MyBindingList<string> aList, UltraComboEditor uCE,  string strHdr, string strCurName)
        // aList = source
        // cs = destination to update host device list
        // uCE = combo box on form
        // strCurName = current selection
        {
            // The device keeps the same list object as the combo source; a null support class only
            // skips that hand-off.
            if (cs != null) cs.DevInterface.HOST_ANALYTE_LIST = aList; // pass back this value to device
            ValueList TempCL = new ValueList();
            foreach (string strName in aList)            
                if (strName.Trim().Length>0) TempCL.ValueListItems.Add(strHdr + strName.Trim()); // pass combobox new list
            uCE.ValueList = TempCL;
            uCE.MaxDropDownItems = 24;
            string strCurNameHdr = strHdr + strCurName.Trim();
            // With the header, a name matches only when it is in the list; otherwise the bare name
            // is shown, which fits no list item.
            if (TempCL.FindStringExact(strCurNameHdr) >= 0) uCE.Value = strCurNameHdr;
            else uCE.Value = strCurName.Trim(); // if current one is not in the list, just display the name, yet do not allow changes
        }
        string GetUniqueNumericalName(string strDev)
        {
            // Counts up from 1 until a suffix is free, e.g. "O2 #1" taken and "O2 #2" free gives
            // "O2 #2". The loop always ends because the device set is finite.
            for (int n = 1; ; n++) // this will find an unused numerical suffix by exising device
            {
                string strNumName = strDev + " #" + n.ToString();
                bool bUsed = false;
                foreach (DeviceDisplay dd in frmMain.Devices) // check all devices against this suffix....
                    if (dd != null)
                        foreach (frmDevice fd in dd.formDevice)
                        {
                            // This form is skipped, so re-choosing a substance can keep the
                            // device's own current number.
                            if (fd == this) continue;// avoid already set value in current device
                            if (fd.ChartSupport.DevInterface.GetDeviceDescription() == strNumName)
                            { 
                                bUsed = true; 
                            }
                        }
                if (bUsed == false) return (strNumName);
            }
        }
        /// <summary>
        /// Order matters: settings go to the device interface first, then the local store, and the
        /// flash write comes last so it gets the updated values.
        /// </summary>
        public bool SaveAllDeviceSettings()
        {
            // Write locally (it doesn't pull from dev.dll)
            // and write to dev.dll
            ChartSupport.DevInterface.SaveSettings(false, (global::NeoFoxViewer.frmMain.AppData.SaveData), ChartSupport.Setup.SaveData); // write system settings to dev.dll
            // write to hard drive
            frmMain.AppData.Write();// write changes to database now.
            // Now write to disk.
            ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_FLASH_WRITE, DeviceInterface.EnabledType.Enabled, false);
            // Returns true without checking whether any step succeeded.
            return true;
        }

        private void comboAnalyteType_ValueChanged(object sender, EventArgs e)
        {// Checks if control changed for one or the other.
            string str = "";
            if (comboAnalyteType.Value != null)
            {
                str = (string)comboAnalyteType.Value;
                // Removes the header added when the list was built, leaving the bare substance
                // name for the device.
                str = str.Replace(strAnalyteHdr, "");
            }
            else return;

            // then turn it into a number, and write it to the device,..
            if (this.ChartSupport.DevInterface.HOST_ANALYTE_NAME != str) // only if a change is necessary....
            {
                this.ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.HOST_ANALYTE_NAME, str, false);
                // The substance is set before naming, and every change is saved to the store and
                // flash at once.
                string strName = GetUniqueNumericalName(str);
                this.ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_NAME, strName, false);
                SaveAllDeviceSettings();
            }
        }

        private void grpGauges_Click(object sender, EventArgs e)
        {

        }

        private void ultraGroupBox2_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the group box asks the device interface to restart the host
            // connection.
            ChartSupport.DevInterface.SetStatusValue(DeviceInterface.Parameter.HOST_CONNECTION_RESTART_NOW, 1d, "F0");
        }

        private void frmDevice_VisibleChanged(object sender, EventArgs e)
        {
        }
    }

}
