/*
 * Ties one device connection to its chart windows in the main form. The constructor opens a
 * DeviceInterface and, unless viewing a file, waits up to about two seconds for it to report
 * valid; it then builds the device form and styles its tab in the parent's tab manager. The
 * broadcast methods (parameters, O2 units, interleave, visibility, refresh) loop over formDevice
 * and push each change into every form. Start, stop and restart act on the device and the forms
 * together, and Close hides and pauses the forms, shuts the device down and removes this object
 * from frmMain.Devices.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace NeoFoxViewer
{
    //--------------------------------------------
    public class DeviceDisplay
    {
        /// <summary>
        /// Main form whose tab manager hosts the device forms; the constructor shows and refreshes
        /// it after the forms are built.
        /// </summary>
        public frmMain formParent;
        /// <summary>
        /// Left null by the constructor when the device never becomes valid; no forms are built in
        /// that case, and Close checks for null before calling Shutdown.
        /// </summary>
        public DeviceInterface Device;
        /// <summary>
        /// Holds frmDevice instances; CreateDeviceForms adds exactly one, and every broadcast
        /// method loops over this list, so an empty list makes them do nothing.
        /// </summary>
        public ArrayList formDevice = new ArrayList();
        public int DeviceNum;
        public bool DisableRestore;
        /// <summary>
        /// When true, the constructor skips the validity wait and pauses the forms at once, and the
        /// tab is given the closable style.
        /// </summary>
        public bool DeviceForFileViewing;
        //--------------------------------------------
        public DeviceDisplay(frmMain frmParent, int devNum, bool disRestore, bool bAutoDetect, bool bForFileViewing)
        {
            DisableRestore = disRestore;
            this.formParent = frmParent;
            this.DeviceNum = devNum;

            this.DeviceForFileViewing = bForFileViewing;
            // The third argument is passed as null; bForFileViewing is passed through so the
            // interface can open without a live device.
            Device = new DeviceInterface(bAutoDetect, bForFileViewing, null);

            if (!bForFileViewing)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Polls 200 times with a 10 ms sleep, blocking the UI thread for at most about two
                // seconds while the wait cursor shows.
                for (int i = 0; i < 200; i++)
                {
                    if (this.Device.DeviceIsValid)
                        break;

                    System.Threading.Thread.Sleep(10);  // 2 secs max delay
                }
                Cursor.Current = Cursors.Default;

                // A failed connection leaves this object alive but with no forms and a null
                // Device, which getDeviceInterface then returns.
                if (!this.Device.DeviceIsValid)
                {
                    this.Device = null; // dead device
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            CreateDeviceForms();
            formParent.Show();      
            formParent.Refresh();
            Cursor.Current = Cursors.Default;

            if (bForFileViewing)
            {
                // Pauses every form right after creation; the false argument tells each form's
                // Pause that the application is not exiting.
                SystemStop(true, false);
            }
        }
        //--------------------------------------------
        ~DeviceDisplay ()
        {
            // The finalizer runs on the garbage collector thread and still touches forms and
            // frmMain.Devices; once the program is ending, the windows are gone already.
            if (!Environment.HasShutdownStarted)
                Close(true);
        }
        //--------------------------------------------
        public DeviceInterface getDeviceInterface()
        {
            // Returns null when the constructor gave up on an invalid device.
            return (Device);
        }
        //--------------------------------------------
        public void setInterfaceMode()
        {
            foreach (frmDevice frmDev in this.formDevice)
            {
                // Each form is given the shared ShowAdvancedSettings flag rather than a value from
                // the caller.
                frmDev.setInterfaceMode(frmMain.AppData.ShowAdvancedSettings);
            }
        }
        //--------------------------------------------
        public void Interleave(DeviceInterface.EnabledType TurnOn)
        {
            foreach (frmDevice frmDev in this.formDevice)
            {
                frmDev.Interleave(TurnOn);
            }
        }
        //--------------------------------------------
        public void UpdateParameter(DeviceInterface.Parameter p, object value)
        {
            foreach (frmDevice frmDev in this.formDevice)
            {
                // value arrives boxed, so each unboxing cast below must match the stored type
                // exactly: Int32 for signal limits, stable seconds and interleave times, float for
                // quality, tau, O2, temperature and stable value; a mismatch throws
                // InvalidCastException. Parameters without a case are ignored.
                switch (p)
                {
                case DeviceInterface.Parameter.HOST_ANALYTE_LIST:
                    // The analyte list is routed through frmDevice's static helper with the form's
                    // combo box and current analyte name instead of a direct field assignment.
                    frmDevice.UpdateAnalyteList(frmDev.ChartSupport, (MyBindingList<string>)value, frmDev.comboAnalyteType, "Analyte: ", frmDev.ChartSupport.DevInterface.HOST_ANALYTE_NAME);
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_SIGNAL_LO:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_SIGNAL_LO = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_SIGNAL_HI:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_SIGNAL_HI = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_SIGNAL_AMPL_LO:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_SIGNAL_AMPL_LO = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_SIGNAL_AMPL_HI:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_SIGNAL_AMPL_HI = (Int32)value;
                    break;
                case DeviceInterface.Parameter.HOST_LIMIT_SIGNAL_QUALITY:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_SIGNAL_QUALITY = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_TAU_LO:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_TAU_LO = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_TAU_HI:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_TAU_HI = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_O2_LO:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_O2_LO = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_O2_HI:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_O2_HI = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_TEMP_LO:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_TEMP_LO = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_TEMP_HI:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_TEMP_HI = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_TAU_STABLE_SEC:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_TAU_STABLE_SEC = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_LIMIT_TAU_STABLE_VAL:
                    frmDev.ChartSupport.DevInterface.HOST_LIMIT_TAU_STABLE_VAL = (float)value;
                break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_ON_TIME:
                    frmDev.ChartSupport.DevInterface.HOST_INTERLEAVE_ON_TIME = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_OFF_TIME:
                    frmDev.ChartSupport.DevInterface.HOST_INTERLEAVE_OFF_TIME = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_RECOVERY:
                    frmDev.ChartSupport.DevInterface.HOST_INTERLEAVE_RECOVERY = (Int32)value;
                break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_ENA:
                    frmDev.ChartSupport.DevInterface.HOST_INTERLEAVE_ENA = (DeviceInterface.EnabledType)value;
                    // Interleaving and the LED sequence are kept opposite: enabling one disables
                    // the other. Any EnabledType other than Enabled or Disabled leaves the LED
                    // sequence as it is.
                    switch(frmDev.ChartSupport.DevInterface.HOST_INTERLEAVE_ENA)
					{
                    case DeviceInterface.EnabledType.Enabled:
                        // when interleaving is enabled Set HOST_LED_SEQUENCE_ON to disabled
                        frmDev.ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_LED_SEQUENCE_ON, DeviceInterface.EnabledType.Disabled, false);
                    break;

                    case DeviceInterface.EnabledType.Disabled:
                        frmDev.ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_LED_SEQUENCE_ON, DeviceInterface.EnabledType.Enabled, false);
                    break;
					}	// switch
                break;
                }   // switch
            }   // foreach
        }
        //--------------------------------------------
        public void UpdateO2Units(DeviceInterface.O2UnitsType O2Type)
        {
            foreach (frmDevice frmDev in this.formDevice)
            {
                frmDev.O2UnitsSetTime = DateTime.Now;   // prepare to do delayed initialization
                // Only the first trend graph's parameters, index 0, are converted to the new O2
                // units.
                frmDev.ChartSupport.UpdateGraphUnitsO2(O2Type, ref frmDev.ChartSupport.DevInterface.TrendGraphInfo[0], frmDev.DevChartTrend);
            }
        }
        //--------------------------------------------
        public void SetVisibility(bool IsVisible)
        {
           Infragistics.Win.UltraWinTabbedMdi.MdiTab tab;
              
           foreach (frmDevice frmDev in this.formDevice)
           {
                // Forms that have no tab in the tab manager are skipped.
                tab = formParent.tabManager.TabFromForm(frmDev);
                if (tab != null)
                    tab.Form.Visible = IsVisible;
           }
        }
        //--------------------------------------------
        public void UpdateAll ()
        {
            foreach (frmDevice frmDev in this.formDevice)
            {
                frmDev.UpdateAll();
            }
        }
        //--------------------------------------------
        public void SystemRestart()
        {
            // Does nothing while the global pause flag is set, so a restart cannot start a paused
            // display running again.
            if (frmMain.Paused)
                return;     // not allowed.

            this.SystemStop(false, false);
            this.SystemStart();
        }
        //--------------------------------------------
        public void SystemStart ()
        {
            // The device is started before each form's Record(false); Device must be non-null
            // here.
            this.Device.Start();
            foreach (frmDevice frmDev in this.formDevice)
            {
                frmDev.Record(false);
            }
        }
        //--------------------------------------------
        public void SystemStop(bool ForcedStop, bool IsApplicationExiting)
        {
            // Acts only on the forms; the device itself is not touched until Close calls Shutdown.
            foreach (frmDevice frmDev in this.formDevice)
            {
                frmDev.Pause(IsApplicationExiting);
            }
        }
        //--------------------------------------------
        public void Close(bool CloseForms)
        {
            // Forms are hidden first, then paused with the exiting flag set, then optionally
            // closed.
            foreach (frmDevice frmDev in this.formDevice)
            {
                frmDev.Hide();
            }
            this.SystemStop(true, true);

            // The finalizer passes true; passing false leaves the forms open for the caller to
            // close.
            if (CloseForms)
            {
                foreach (frmDevice frmDev in this.formDevice)
                {
                    frmDev.Close();
                }
            }

            if (this.Device != null)
                this.Device.Shutdown();

            // After leaving the application's device list, the finalizer is suppressed so it does
            // not call Close a second time.
            frmMain.Devices.Remove(this);
            GC.SuppressFinalize(this);
        }
        //--------------------------------------------
        void CreateDeviceForms()
        {
            // Only one form is created per device, and it is added to formDevice before the tab
            // lookup so every broadcast reaches it.
            frmDevice frmParent = new frmDevice(this);
            this.formDevice.Add(frmParent);

            // When the tab manager has no tab for the new form, the icon and close settings are
            // skipped.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = formParent.tabManager.TabFromForm(frmParent);
            if (tab != null)
            {
                if (this.DeviceForFileViewing)
                {
                    // The resource name must match an embedded resource exactly;
                    // GetManifestResourceStream returns null otherwise and Image.FromStream then
                    // throws.
                    tab.Settings.TabAppearance.Image = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("NeoFoxViewer.Images.TabStatus.png"));
                    tab.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
                    tab.Settings.CloseButtonVisibility = Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Always;
                }
                else
                {
                    // Live device tabs cannot be closed by the user, and their close button shows
                    // only on hover or selection.
                    tab.Settings.TabAppearance.Image = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("NeoFoxViewer.Images.O2White24.png"));
                    tab.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
                    tab.Settings.CloseButtonVisibility = Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.HoverOrSelected;
                }
            }
            frmParent.Show();
            frmParent.Refresh();
        }
    } // end class
} // end namespace
