/*
 * Hosts the main MDI window and the process-wide state of a device viewer. Main settles
 * single-instance handling and the saved settings before running the form. Form1_Load then wires
 * the message channel, restores the window and starts discovery. A background loop stores a count
 * of newly found devices, which SlowTimer_Tick takes on the UI thread to open DeviceDisplay
 * objects and, through CheckDeviceConnections, to rebuild the live master and gauge views. The
 * static lists Devices, Masters and MasterGauges are walked by broadcast methods such as
 * UpdateAll, SystemStart and SystemStop, while toolbar clicks arrive by tool key and most commands
 * first resolve the active tab.
 */
namespace NeoFoxViewer
{
    using System;
    using System.ComponentModel;
    using Microsoft.Win32;
    using System.Collections;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTabbedMdi;
    using CommandLine.Utility;
    using NeoFoxViewer.Properties;
    using SpecialServices;
    using vbAccelerator.Components.Win32;

    /// <summary>
    /// Most members are static, so dialogs and device forms can reach the shared lists, settings
    /// and flags through the class name. formMain holds the one instance that Main creates. The
    /// instance members run the menu commands, the tab lookups, the discovery timer and the
    /// window-state bookkeeping.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Static flag set true by the constructor and switched by the Lock and Unlock Window
        /// Layout commands in MainUltraToolbarsManager_ToolClick.
        /// </summary>
        public static bool lockWindowLayout;
        /// <summary>
        /// The receiving side of the message channel. It is kept in a field because it is attached
        /// to this form's window handle in Form1_Load and must keep receiving for the rest of the
        /// run, while Main only needs a short-lived local sender.
        /// </summary>
        private CopyData IPC;

        /// <summary>
        /// Process-wide settings. Main reads them and fills defaults before the form exists, so the
        /// constructor, Form1_Load and every DeviceDisplay see saved values. Most menu commands
        /// that change settings call Write on this object to put them on disk.
        /// </summary>
        public static Globals AppData = new Globals();
        /// <summary>
        /// One DeviceDisplay per opened device or device file. Each display owns a formDevice list
        /// of frmDevice forms, which is why the tab lookups and CheckDeviceConnections use a nested
        /// loop. OpenNewDevice passes the current count as the new display's index.
        /// </summary>
        public static System.Collections.ArrayList Devices = new System.Collections.ArrayList();
        /// <summary>
        /// Holds every frmMaster, live or file-viewing. formMaster points only at the live one.
        /// </summary>
        public static System.Collections.ArrayList Masters = new System.Collections.ArrayList();
        /// <summary>
        /// Gauge forms. CreateMasterForm adds the live master's gauge here, and every loop over
        /// this list skips null entries.
        /// </summary>
        public static System.Collections.ArrayList MasterGauges = new System.Collections.ArrayList();
        /// <summary>
        /// Name of the configuration file inside GetAppPath(). ExportSystem and ImportSystem copy
        /// this file.
        /// </summary>
        public static string mySaveXMLConfig = "AppData.xml";
        /// <summary>
        /// Built from the user's Documents folder with the company name appended as a subfolder.
        /// </summary>
        public static string strDataDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + Application.CompanyName;
        /// <summary>
        /// Set in Main only when the first command-line argument names a file that exists;
        /// otherwise it stays null.
        /// </summary>
        public static string strStartupFile = null;

        /// <summary>
        /// True when Shift is held while the window loads or when the saved major and minor version
        /// differ from the running one. Form1_Load then skips restoring the window bounds, and
        /// OpenNewDevice hands the value to each new DeviceDisplay.
        /// </summary>
        public static bool DisableRestore = false;
        /// <summary>
        /// Starts false, meaning recording. SystemStop sets it and SystemStart clears it, and each
        /// of them returns early when the flag already has the state it would set.
        /// </summary>
        public static bool Paused = false;
        /// <summary>
        /// Reentry guard shared by SystemStart and SystemStop. It is set for the whole time the
        /// displays, masters and gauges are being started or stopped.
        /// </summary>
        public static bool SystemUpdate = false;
        /// <summary>
        /// Lets DisplayMessage show one error dialog at a time. It is cleared after the dialog
        /// closes or when showing it throws.
        /// </summary>
        public static bool SysErrorInProgress = false;
        /// <summary>
        /// When set, CustomExceptionHandler drops UI-thread exceptions without logging or showing
        /// them.
        /// </summary>
        public static bool IgnoreExceptions = false;
        /// <summary>
        /// Created in Main only when Ctrl was not held at launch, so it stays null in a copy
        /// started with Ctrl.
        /// </summary>
        public static SpecialServices.SingleProgramInstance spi = null;
        /// <summary>
        /// Created in Form1_Load and closed in Form1_Closing.
        /// </summary>
        public static QuickStatus formQuickStatus = null;
        /// <summary>
        /// Assigned in Main just before Application.Run. IsFormVisible, IsFormVisibleNested and
        /// IsFormTopLeft read it, so they work only once the form exists.
        /// </summary>
        public static frmMain formMain = null;
        public static SystemError formSystemError = null;
        /// <summary>
        /// Non-null only while the firmware update dialog is open; the FirmwareUpdate command
        /// clears it when ShowDialog returns.
        /// </summary>
        public static frmDownload formFirmware = null;
        /// <summary>
        /// The single live master, fed by the connected devices. File-viewing masters go only into
        /// Masters. CheckDeviceConnections converts or closes this master and sets it to null when
        /// the device set changes.
        /// </summary>
        public static frmMaster formMaster = null;
        /// <summary>
        /// The gauge view that CreateMasterForm makes with the live master. CheckDeviceConnections
        /// closes it and sets it to null together with that master.
        /// </summary>
        public static frmMasterGauge formMasterGauge = null;
        public static frmCalibrateOptiMulti frmCalOpti = null;
        public static frmSensorSelriDex frmSensorOpti = null;
        public static frmSetupSelriDex frmSetupOpti = null;
        public static frmCalibrateMulti frmCalMulti = null;
        
        /// <summary>
        /// Records the last bTabs value given to SetTabVisibility.
        /// </summary>
        public static bool bHideTabs = false;
        /// <summary>
        /// The three visibility flags hold the last value given to ShowGaugeTab, ShowMasterTab and
        /// ShowDeviceTabs.
        /// </summary>
        public static bool bIsVisibleGauge = true;
        public static bool bIsVisibleMaster = true;
        public static bool bIsVisibleDevices = true;
        /// <summary>
        /// Kept as the inverse of the argument to ShowOnlySelriDexMenu, so it is true while every
        /// menu except FileSelriDex is shown.
        /// </summary>
        public static bool bIsVisibleAllMenu = false;
        /// <summary>
        /// Set once in Form1_Closing. The discovery loop in backgroundWorker_DoWork checks it on
        /// each pass and returns when it is set.
        /// </summary>
        public static bool bIsClosing = false;

        /// <summary>
        /// Last snapshot taken by CheckDeviceConnections. The three lists share indexes.
        /// </summary>
        public static  System.Collections.ArrayList DeviceListID = new System.Collections.ArrayList();
        public static  System.Collections.ArrayList DeviceListName = new System.Collections.ArrayList();
        /// <summary>
        /// The frmDevice objects of the last snapshot. GetDeviceFormList hands this list out
        /// directly.
        /// </summary>
        public static  System.Collections.ArrayList DeviceListForm = new System.Collections.ArrayList();
        /// <summary>
        /// Runs after Main has read AppData. The caption set here comes from the assembly title and
        /// is replaced by Application.ProductName in Form1_Load.
        /// </summary>
        public frmMain()
        {
            // Matches the designer, where "Lock Window Layout" starts checked.
            lockWindowLayout = true;
            InitializeComponent();
            // The logo is loaded from an embedded resource, replacing the designer image. picLogo
            // fills the client area until ShowGaugeTab hides it.
            picLogo.Image = GetCompanyLogo();
            this.Text = GetTitleText();
            this.Icon = GetCompanyIcon();

            // Update NeoFox Viewer menu item
            ButtonTool bt1 = (ButtonTool)MainUltraToolbarsManager.Tools["About NeoFox Viewer"];
            // The caption comes from the assembly title, replacing the designer caption.
            bt1.SharedProps.Caption = "&About " + frmMain.GetTitleText();
        }

        /// <summary>
        /// Reads the live up or down state of a key through user32. Main and Form1_Load use it to
        /// check whether Ctrl or Shift is held at launch.
        /// </summary>
        [DllImport("user32.dll")]
        static extern short GetAsyncKeyState(Keys vKey);

        /// <summary>
        /// The order is fixed: exception handler, native loader, arguments, single-instance check,
        /// settings read and defaults, then the form. A copy that hands off to a running instance
        /// returns before the settings step. STAThread puts the thread in the single-threaded
        /// apartment that Windows Forms expects.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            // Registered before Application.Run, so exceptions raised on the UI thread during the
            // message loop go to OnThreadException instead of the default dialog.
            CustomExceptionHandler eh = new CustomExceptionHandler();
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(eh.OnThreadException);

            // Called before any form or device object is created.
            DeviceInterface.MultiplatformDllLoader();

            Arguments CommandLine=new Arguments(Args);
            // Startup file
            if (Args.Length > 0 && System.IO.File.Exists(Args[0]))
            {
                // Only the first argument is considered, and only when it names an existing file.
                // Any other argument leaves strStartupFile null.
                strStartupFile = Args[0];
            }

            // kx is reused for the Shift check below, so it is reset there before the second read.
            short kx = 0;
            try
            {
                // If the call throws, kx stays 0, which counts as not pressed.
                kx = GetAsyncKeyState(Keys.ControlKey);
            }
            catch
            {
            }
            // GetAsyncKeyState sets the high bit while a key is down, so the short is negative
            // when the key is pressed. Holding Ctrl at launch skips the single-instance check and
            // lets a second copy start.
            if (kx >= 0)
            {
                // Every copy of this build shares this instance name. A copy started without Ctrl
                // that finds another one running brings it forward and exits.
                spi = new SingleProgramInstance("NeoFoxViewer-V1");
                // IsSingleInstance is false when another process already holds the instance name.
                if (spi != null && spi.IsSingleInstance == false)
                {
                    // Brings the window of the running copy forward before any file is handed to
                    // it.
                    spi.RaiseOtherProcess();

                    // The startup file is handed to the running copy over the "MessageV1" channel.
                    // The name must match the channel registered in Form1_Load or the file is not
                    // received.
                    if (strStartupFile != null)
                    {
                        // The sender needs no window handle of its own, unlike the receiver, which
                        // Form1_Load attaches to the main form's handle.
                        CopyData IPC = new CopyData();
                        // contact the other application        
                        IPC.Channels.Add("MessageV1");

                        // send message to other application
                        IPC.Channels["MessageV1"].Send(strStartupFile);
                    }

                    // This copy exits before reading or writing settings, so the running copy's
                    // saved state is untouched.
                    return;
                }
            }

            // The Shift result decides two steps. With Shift up kx is 0 or more, so the file is
            // read and not written back. With Shift down kx is negative, so the read is skipped,
            // defaults fill every value, and Write replaces the saved file.
            kx = 0;
            try
            {
                kx = GetAsyncKeyState(Keys.ShiftKey);
            }
            catch
            {
            }
            // Holding Shift at launch skips reading the saved configuration. Defaults are then
            // applied and written back, replacing the file on disk.
            if (kx >= 0)
            {
                // Reading happens before any form exists, so the constructor and Form1_Load see
                // the saved values.
                frmMain.AppData.Read(ref frmMain.AppData);
            }

            // After a read this fills any value the file lacks. When Shift skipped the read, it
            // supplies every value.
            frmMain.AppData.SetAllDefaults(ref frmMain.AppData);

            if (kx<0)
                frmMain.AppData.Write();
                        
            try
            {
                // formMain is assigned before Run so the static helpers that use it work from the
                // first message onward.
                frmMain.formMain = new frmMain();
                Application.Run(frmMain.formMain);
            }
            catch (System.Exception exc)
            {
                // Exceptions that escape the message loop land here, after Run has returned, so
                // the dialog appears without the main window.
                string sExc = "Main Form Exception" + "\r\n\r\n" + exc.ToString();
                // Logs the exception to the event log and shows the system error dialog through
                // DisplayMessage.
                CheckAndLogException(exc, sExc);
            }
        }

        #region Private Helper Fucntions
        /// <summary>
        /// Matches by caption, which for opened files is the file name without extension.
        /// </summary>
        private Form GetExistingChildForm(string FileName)
        {
            foreach(Form MdiChild in this.MdiChildren)
            {
                // Returns the first child whose caption equals the name exactly, or null when none
                // matches.
                if(MdiChild.Text == FileName)
                {
                    return MdiChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Strips the last two dot-separated parts from the per-user application data path and
        /// creates the folder if needed. A path ending in a version folder a.b.c.d becomes one
        /// ending in a.b, so builds that share major and minor versions share the configuration,
        /// MRU-free toolbar layout and system files kept here.
        /// </summary>
        public static string GetAppPath()
        {
            string strDir = System.Windows.Forms.Application.UserAppDataPath;
            // When the path has fewer dots, each step that finds none leaves the string unchanged.
            int nLoc = strDir.LastIndexOf('.');
            if (nLoc >= 0)
                strDir = strDir.Remove(nLoc);
            nLoc = strDir.LastIndexOf('.');
            if (nLoc >= 0)
                strDir = strDir.Remove(nLoc);

            // Created here so callers can write the configuration or toolbar layout file without
            // checking for the folder first.
            if (!Directory.Exists(strDir))
                Directory.CreateDirectory(strDir);

            return strDir;
        }

        /// <summary>
        /// Keeps one entry per full path, with the newest at the top. The key is the full path,
        /// which a click on MRUList passes back to OpenDocument. The designer limits the list to 10
        /// visible entries.
        /// </summary>
        private void UpdateRecentFiles(string szFile)
        {
            // The MRU list is looked up by key each time, so a missing tool simply skips the
            // update.
            ListTool ref_lt = (ListTool)MainUltraToolbarsManager.Tools["MRUList"];
            if (ref_lt != null)
            {
                FileInfo fiRet = new FileInfo(szFile);
                if (fiRet == null)
                    return;
                if (ref_lt.ListToolItems.Exists(fiRet.FullName))
                {
                    ref_lt.ListToolItems.Remove(ref_lt.ListToolItems[fiRet.FullName]);
                }
                      
                // Both the key and the shown text are the full path here. SaveDocument adds
                // entries whose shown text is only the file name.
                ref_lt.ListToolItems.Insert(0, fiRet.FullName, fiRet.FullName);
            }
        }

        /// <summary>
        /// Captured in Form1_Load from the designer's tab style. SetTabVisibility writes it back
        /// when tabs are shown again after the Wizard style hid them.
        /// </summary>
        private static Infragistics.Win.UltraWinTabs.TabStyle SaveTabStyle;

        private void SaveAllHardwareSettings()
        {
        }

        /// <summary>
        /// Runs for the active device or master tab. Gauge tabs and empty tab areas return before
        /// anything is saved.
        /// </summary>
        private void SaveHardwareSettings()
        {
            DataChartSupportClass saveChart = null;
            MdiTab saveTab = null;

            if (ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                return;

            bool bRet;

            // Settings go into AppData and are written to disk first. Only a real device is then
            // told to store them in its flash. A master tab stops after the disk write and shows
            // no message.
            saveChart.DevInterface.SaveSettings(false, frmMain.AppData.SaveData, saveChart.Setup.SaveData);

            // Written before the flash command, so the disk copy is updated even when the device
            // then fails to store its settings.
            frmMain.AppData.Write();

            if (!saveChart.DevInterface.MasterTab)
            {
                // The result of SetParameterValue alone chooses between the two messages; the disk
                // write above has already happened either way.
                bRet = saveChart.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_FLASH_WRITE, DeviceInterface.EnabledType.Enabled, false);
                if (bRet)
                {
                    MessageBox.Show("Device settings for " + saveChart.DevInterface.GetDeviceDescription() + " have been saved", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("ERROR: Settings for " + saveChart.DevInterface.GetDeviceDescription() + " could not be saved", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        
        /// <summary>
        /// Runs for the active device or master tab and asks for confirmation first. Only Yes
        /// continues, since the dialog offers Yes and No.
        /// </summary>
        private void RestoreHardwareSettings()
        {
            DataChartSupportClass saveChart = null;
            MdiTab saveTab = null;

            if (ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                return;

            DialogResult dlg = MessageBox.Show("Are you sure?" + "\r\n\r\nThis will erase calibration information", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.No)
                return;

            bool bRet;

            // Clears the stored settings, calibration included, before the device resets its flash
            // to defaults. The device must be restarted afterwards.
            saveChart.DevInterface.ClearSettings();

            // Written before the device call, so the cleared settings stay on disk even when the
            // flash reset below fails.
            frmMain.AppData.Write();

            if (!saveChart.DevInterface.MasterTab)
            {
                // NEOFOX_FLASH_RESET is sent only for a real device. A master tab stops after the
                // disk write, with no message.
                bRet = saveChart.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_FLASH_RESET, DeviceInterface.EnabledType.Enabled, false);
                if (bRet)
                {
                    MessageBox.Show("Default settings have been restored" + "\n\nPlease restart the device", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("ERROR: Settings could not be restored", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void EditCalibration()
        {
            frmDevice frm = null;
            DeviceDisplay dev = null;
            MdiTab mdiTab = null;

            // Master and gauge tabs open the two-point calibration across all devices instead of a
            // single device's calibration.
            switch (ValidateDeviceForm(ref mdiTab, ref frm, ref dev))
            {
                case TabType.Device:
                    {
                        // A device tab opens that device form's own calibration editor.
                        frm.EditCalibration();
                    }
                    break;
                case TabType.Master:
                case TabType.Gauge:
                    {
                        MultiDeviceTwoPointCalibration();
                    }
                    break;

                case TabType.Unknown:
                default:
                    {
                        MessageBox.Show("This command is not applicable for the master or gauge tab" + "\n\nPlease select a specific device for this command", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    break;
            }
        }

        /// <summary>
        /// The static reference is set only while the modal dialog is open and cleared afterwards,
        /// so null means no such dialog is showing. The next three methods follow the same pattern.
        /// </summary>
        public DialogResult EditSelriDexCalibration()
        {
            frmCalOpti = new frmCalibrateOptiMulti();
            DialogResult dlg = frmCalOpti.ShowDialog();
            frmCalOpti.Dispose();
            frmCalOpti = null;
            return dlg;
        }

        public DialogResult SensorSelriDex()
        {
            frmSensorOpti = new frmSensorSelriDex();
            DialogResult dlg = frmSensorOpti.ShowDialog();
            frmSensorOpti.Dispose();
            frmSensorOpti = null;
            return dlg;
        }

        public DialogResult SetupSelriDex()
        {
            frmSetupOpti = new frmSetupSelriDex();
            DialogResult dlg = frmSetupOpti.ShowDialog();
            frmSetupOpti.Dispose();
            frmSetupOpti = null;
            return dlg;
        }

        public DialogResult MultiDeviceTwoPointCalibration()
        {
            // The shared Devices list is passed by reference, so the dialog works on the same
            // displays that the rest of the form uses.
            frmCalMulti = new frmCalibrateMulti(ref Devices, false);
            DialogResult dlg = frmCalMulti.ShowDialog();
            frmCalMulti.Dispose();
            frmCalMulti = null;
            return dlg;
        }
        #endregion

        #region Menu Handling
        /// <summary>
        /// The empty name makes the overload below show the open dialog.
        /// </summary>
        private Form OpenDocument()
        {
            return OpenDocument("");
        }

        /// <summary>
        /// An empty name shows the open dialog, and Cancel returns null. In both paths the file
        /// enters the recent list before it is opened, so a file that then fails to open is still
        /// listed. The result is the new form only for master files.
        /// </summary>
        public Form OpenDocument(string FileName)
        {
            if (FileName == "")
            {
                DialogResult Result = OpenFileDialog1.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    UpdateRecentFiles(OpenFileDialog1.FileName);
                    return Open(OpenFileDialog1.FileName);
                }
            }
            else
            {
                UpdateRecentFiles(FileName);
                return Open(FileName);
            }
            return null;
        }

        /// <summary>
        /// The file is read once through SensorData.Read only to learn whether it is a master file
        /// and which devices it names. It is then read again by the form that will show it. A read
        /// that fails or yields no data returns null without a message.
        /// </summary>
        private Form Open(string FileName)
        {
            bool bRet = false;
            SensorData sdRead=null;

            Cursor.Current = Cursors.WaitCursor;
            // The two trailing arguments are passed as null here.
            bRet = SensorData.Read(FileName, ref sdRead, null, null);
            Cursor.Current = Cursors.Default;

            if (bRet == false)
                return null;

            if (sdRead == null)
                return null;

            if (sdRead.MasterTab == true)
            {
                // A master file must list at least two devices, the same minimum
                // CheckDeviceConnections needs to build a live master.
                if (sdRead.strDeviceNames == null || sdRead.strDeviceNames.Count < 2)
                {
                    MessageBox.Show("Master files format is invalid!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return null;
                }
                // The local variable hides the static formMaster field, and bForFileViewing is
                // true, so the live master reference is left unchanged. CreateMasterForm adds this
                // form to Masters and gives its tab a close button.
                frmMaster formMaster = CreateMasterForm(sdRead.strDeviceNames, sdRead.strMathNames, true, false);

                Cursor.Current = Cursors.WaitCursor;
                bRet = formMaster.ReadFile(FileName);
                Cursor.Current = Cursors.Default;
                if (bRet == false)
                {
                    MessageBox.Show("The file cannot be opened!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return null;
                }
                // For master files the form caption becomes the file name without extension, which
                // is what GetExistingChildForm matches on.
                formMaster.Text = Path.GetFileNameWithoutExtension(FileName);
                formMaster.UpdateAll();
                return formMaster;
            }

            frmDevice form = null;
            DeviceDisplay display = null;
            MdiTab saveTab = null;

            // The file is read into the form of whatever tab is active after this call. This
            // relies on the new file-viewing device's tab being the active one.
            OpenNewDevice(false, true);

            // A new file-viewing device tab should be active here. Any other tab type ends the
            // open with the stop message.
            if (ValidateDeviceForm(ref saveTab, ref form, ref display) != TabType.Device)
            {
                MessageBox.Show("This command is not applicable for the master or gauge tab" + "\n\nPlease select a specific device for this command", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }

            Cursor.Current = Cursors.WaitCursor;
            bRet = form.ReadFile(FileName, display);
            Cursor.Current = Cursors.Default;
            if (bRet == false)
            {
                MessageBox.Show("The file cannot be opened!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            // Device files rename their tab directly, while master files rename the form.
            saveTab.Text = Path.GetFileNameWithoutExtension(FileName);

            // Redraws the display so the loaded data is shown at once.
            display.UpdateAll();
            
            // Device files return null even on success. Only master files return the form.
            return null;
        }

        /// <summary>
        /// Result of the two tab lookups. The numeric values are not used in this class; only the
        /// names are compared.
        /// </summary>
        private enum TabType
        {
            Unknown = -1,
            Device = 0,
            Master = 1,
            Gauge = 2
        }

        /// <summary>
        /// Device tabs are matched first, then masters. Gauge tabs yield Unknown with saveChart
        /// left null and no message. With no tab, or a tab nobody owns, a message is shown, so
        /// callers simply return on Unknown.
        /// </summary>
        private TabType ValidateDeviceOrMasterForm
                                (ref MdiTab saveTab,
                                 ref DataChartSupportClass saveChart)
        {
            // Both outputs are cleared first, so a caller never sees values left from an earlier
            // call.
            saveChart = null;
            saveTab = null;

            saveTab = this.tabManager.ActiveTab;
            if (saveTab == null)
            {
                MessageBox.Show("There are no devices connected, and no open files" + "\n\nFirst connect a device, or open a file to process.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return TabType.Unknown;
            }

            // Each display can own several device forms, so every form of every display is
            // compared with the active tab's form.
            foreach (DeviceDisplay disp in Devices)
            {
                foreach (frmDevice form in disp.formDevice)
                {
                    if (form == saveTab.Form)
                    {
                        saveChart = form.ChartSupport;
                        return TabType.Device;    
                    }
                }
            }

            // Null entries are skipped, here and in the gauge loop below.
            foreach (frmMaster form in Masters)
            {
                if (form == null)
                    continue;

                if (form == saveTab.Form)
                {
                    saveChart = form.ChartSupport;
                    return TabType.Master;
                }
            }

            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form == null)
                    continue;

                if (form == saveTab.Form)
                {
                    return TabType.Unknown;
                }
            }

            // Reached when the active tab's form is in none of the three lists.
            MessageBox.Show("There are no devices connected, and no open files" + "\n\nFirst connect a device, or open a file to process.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            

            return TabType.Unknown;
        }


        /// <summary>
        /// Unlike ValidateDeviceOrMasterForm, this reports Gauge for gauge tabs. It fills the form
        /// and display only for device tabs.
        /// </summary>
        private TabType ValidateDeviceForm
                                (ref MdiTab saveTab,
                                 ref frmDevice saveFrm, 
                                 ref DeviceDisplay saveDev)
        {
            // All three outputs are cleared first. For master and gauge tabs they stay null, so
            // callers may use saveFrm and saveDev only after a Device result.
            saveFrm = null;
            saveDev = null;
            saveTab = null;

            saveTab = this.tabManager.ActiveTab;
            if(saveTab == null)
            {
                MessageBox.Show("There are no devices connected, and no open files" + "\n\nFirst connect a device, or open a file to process.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return TabType.Unknown;
            }

            // The display that owns the matching form is returned with it, since ReadFile and
            // ExportFile need both.
            foreach (DeviceDisplay disp in Devices)
            {
                foreach (frmDevice form in disp.formDevice)
                {
                    if (form == saveTab.Form)
                    {
                        saveFrm = form;
                        saveDev = disp;
                        return TabType.Device;
                    }
                }
            }

            foreach (frmMaster form in Masters)
            {
                if (form == null)
                    continue;

                if (form == saveTab.Form)
                {
                    return TabType.Master;
                }
            }

            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form == null)
                    continue;

                if (form == saveTab.Form)
                {
                    return TabType.Gauge;
                }
            }

            MessageBox.Show("There are no devices connected, and no open files" + "\n\nFirst connect a device, or open a file to process.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);

            return TabType.Unknown;
        }

        private void ExportDocument()
        {
            ExportDocument("");
        }

        /// <summary>
        /// Only device tabs can be exported. Master tabs, gauge tabs and an empty tab area all end
        /// at the stop message below.
        /// </summary>
        private void ExportDocument(string FileName)
        {
            frmDevice form = null;
            DeviceDisplay display = null;
            MdiTab saveTab = null;

            if (ValidateDeviceForm(ref saveTab, ref form, ref display) != TabType.Device)
            {
                MessageBox.Show("This command is not applicable for the master or gauge tab" + "\n\nPlease select a specific device for this command", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // An empty name asks the user for a target through the export dialog, while a given
            // name is exported directly.
            if (FileName == "")
            {
                // Short date and time text can contain '/' and ':', which Windows does not allow
                // in file names, so both become '-'. Separators used by other cultures pass
                // through unchanged.
                exportFileDialog.FileName = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                // In a culture whose short formats are month/day/year and hour:minute, the
                // suggested name becomes month-day-year hour-minute followed by the CSV extension
                // from the designer.
                exportFileDialog.FileName = exportFileDialog.FileName.Replace('/', '-');
                exportFileDialog.FileName = exportFileDialog.FileName.Replace(':', '-');
                exportFileDialog.FileName += "." + exportFileDialog.DefaultExt;

                DialogResult Result = exportFileDialog.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    Export(exportFileDialog.FileName, form, display);
                }
                return;
            }
            Export(FileName, form, display);
            return;
        }

        /// <summary>
        /// Shows the wait cursor while the device form writes the file, and a stop message only
        /// when ExportFile reports failure.
        /// </summary>
        private void Export(string FileName, frmDevice saveFrm, DeviceDisplay saveDev)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool bRet = saveFrm.ExportFile(FileName, saveDev);
            Cursor.Current = Cursors.Default;

            if (bRet == false)
            {
                MessageBox.Show("The file cannot be exported!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private Form SaveDocument()
        {
            return SaveDocument("");
        }

        /// <summary>
        /// Works for device and master tabs, which both expose a chart support object that can
        /// save. Gauge tabs and an empty tab area return null before any dialog opens.
        /// </summary>
        private Form SaveDocument(string FileName)
        {
            DataChartSupportClass saveChart = null;
            MdiTab saveTab = null;

            if(ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                return null;

            if (FileName == "")
            {
                // Uses the same timestamp naming as the export dialog, with this dialog's default
                // extension.
                saveFileDialog1.FileName = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                saveFileDialog1.FileName = saveFileDialog1.FileName.Replace('/', '-');
                saveFileDialog1.FileName = saveFileDialog1.FileName.Replace(':', '-');
                saveFileDialog1.FileName += "." + saveFileDialog1.DefaultExt;
                DialogResult Result = saveFileDialog1.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    // This entry is keyed by the full path but shows only the file name.
                    ListTool ref_lt = (ListTool)MainUltraToolbarsManager.Tools["MRUList"];
                    if (ref_lt != null)
                    {
                        // The entry is added only when the path is not already listed. An existing
                        // entry is left where it is instead of moving to the top as
                        // UpdateRecentFiles does.
                        FileInfo fiRet = new FileInfo(saveFileDialog1.FileName);
                        if (!ref_lt.ListToolItems.Exists(fiRet.FullName))
                            ref_lt.ListToolItems.Insert(0, fiRet.FullName, fiRet.Name);
                    }

                    return Save(saveFileDialog1.FileName, saveChart);
                }
                return null;
            }
            return Save(FileName, saveChart);
        }

        private Form Save(string FileName, DataChartSupportClass saveChart)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The chart support of the device or master tab writes the data file, and the cursor
            // is reset before any failure message.
            bool bRet = saveChart.SaveFile(FileName);
            Cursor.Current = Cursors.Default;
            if (bRet == false)
            {
                MessageBox.Show("The file cannot be saved!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Gives the duration of NumPoints+1 samples at the device's waveform data rate, truncated
        /// to whole seconds. For example, 599 points at 10 per second give 60 s, shown as "1
        /// minute". 90 s gives "1 min 30 sec", and 3725 s gives "1 hour 2 min".
        /// </summary>
        public static string GetTimeText(ref DeviceInterface Dev, double NumPoints)
        {
            // The point count plus one is divided by samples per second, and the int cast drops
            // the fraction. For example, 149 points at 2 per second give 150 / 2 = 75 seconds,
            // shown as 1 min 15 sec.
            int totalSeconds = (int)((NumPoints + 1) / Dev.DeviceGetSensorDataRate(DeviceInterface.WaveformType.WAVEFORM));

            if (totalSeconds < 60) 
            {
                return totalSeconds + " seconds";
            }
            else if (totalSeconds < 3600)
            {
                // Between one minute and one hour, the total splits into whole minutes and the
                // remainder. For example, 125 s gives 2 and 5, shown as 2 min 5 sec, while 120 s
                // gives 2 minutes.
                int minutes = totalSeconds / 60;
                int seconds = totalSeconds % 60;

                if (seconds == 0)
                {
                    if (minutes == 1)
                    {
                        return minutes + " minute";
                    }
                    else
                    {
                        return minutes + " minutes";
                    }
                }
                else
                {
                    return minutes + " min" + " " + seconds + " sec";
                }
            }
            else
            {
                // Above an hour, leftover seconds are dropped.
                int hours = totalSeconds / 3600;
                // The remainder after whole hours is turned into minutes. For example, 7200 s
                // gives 2 hours with 0 minutes, shown as 2 hours.
                int minutes = (totalSeconds % 3600) / 60;

                if (minutes == 0)
                {
                    if (hours == 1)
                    {
                        return hours + " hour";
                    }
                    else
                    {
                        return hours + " hours";
                    }
                }
                else
                {
                    return hours + " hour" + " " + minutes + " min";
                }
            }
        }
        #endregion

        #region Form Helper Functions
        /// <summary>
        /// Looks only at the tab manager's tab for the form. It returns false when the form has no
        /// tab and otherwise reports whether that tab is selected.
        /// </summary>
        public static bool IsFormVisible(Form testFrm)
        {
            MdiTab mdiTab = formMain.tabManager.TabFromForm(testFrm);
            if (mdiTab == null)
                return false;

            return mdiTab.IsSelected;
        }

        /// <summary>
        /// Unlike IsFormVisible, this walks the tab groups itself, so tabs inside split or nested
        /// groups are found.
        /// </summary>
        public static bool IsFormVisibleNested(Form testFrm)
        {
            return IsFormVisibleHelper(testFrm, formMain.tabManager.TabGroups);
        }

        /// <summary>
        /// Walks nested tab groups depth first. A group that holds tabs is searched only at its own
        /// level. The first tab found for the form decides the answer, whether it is selected or
        /// not.
        /// </summary>
        private static bool IsFormVisibleHelper(Form testFrm, MdiTabGroupsCollection tabGroups)
        {
            foreach (MdiTabGroup tabGroup in tabGroups)
            {
                if (tabGroup.HasTabs == true)
                {
                    foreach (MdiTab tab in tabGroup.Tabs)
                    {
                        if (tab.Form == testFrm)
                        {
                            return tab.IsSelected;
                        }
                    }
                }
                else if (tabGroup.HasTabGroups == true)
                {
                    // A false from a nested group does not end the loop, so later sibling groups
                    // are still searched; only a true result returns at once.
                    if (IsFormVisibleHelper(testFrm, tabGroup.TabGroups) == true)
                        return true;
                }
            }
            return false;
        }

        public static bool IsFormTopLeft(Form testFrm)
        {
            // Both client rectangles are converted to screen coordinates, so the child and the
            // main window are compared in the same space. For example, a child at 10 and 100
            // pixels from the main client corner counts as top left, one at 20 pixels across does
            // not.
            Rectangle rectMain = formMain.ClientRectangle;
            Rectangle rectMainScr = formMain.RectangleToScreen(rectMain);
            Rectangle testMain = testFrm.ClientRectangle;
            Rectangle rectTestScr = testFrm.RectangleToScreen(testMain);

            // True when the form's client area starts less than 16 pixels right of, and less than
            // 140 pixels below, the main client area. Positions left of or above it also count.
            if (rectTestScr.Left - rectMainScr.Left < 16 && rectTestScr.Top - rectMainScr.Top < 140)
                return true;
            return false;
        }

        /// <summary>
        /// Each toggle flips one AppData flag and then syncs its state button. None of them writes
        /// the file. Form1_Load inverts each flag before calling its toggle, so the saved value
        /// comes out unchanged with a matching check mark.
        /// </summary>
        private void ToggleAutoConnect(StateButtonTool sb)
        {

            if (AppData.AutoFindNeoFox == true)
                AppData.AutoFindNeoFox = false;
            else
                AppData.AutoFindNeoFox = true;
            // InitializeChecked sets the check mark without raising another ToolClick.
            sb.InitializeChecked(AppData.AutoFindNeoFox);
        }

        private void ToggleShowEvents(StateButtonTool sb)
        {
            if (AppData.ShowEventsOnCharts == true)
                AppData.ShowEventsOnCharts = false;
            else
                AppData.ShowEventsOnCharts = true;
            sb.InitializeChecked(AppData.ShowEventsOnCharts);
        }

        private void ToggleDisableNeoFoxOnExit(StateButtonTool sb)
        {
            if (AppData.DisableNeoFoxOnExit == true)
                AppData.DisableNeoFoxOnExit = false;
            else
                AppData.DisableNeoFoxOnExit = true;
            sb.InitializeChecked(AppData.DisableNeoFoxOnExit);
        }

        private void ToggleShowAdvancedSettings(StateButtonTool sb)
        {
            if (AppData.ShowAdvancedSettings == true)
                AppData.ShowAdvancedSettings = false;
            else
                AppData.ShowAdvancedSettings = true;
            sb.InitializeChecked(AppData.ShowAdvancedSettings);
        }

        /// <summary>
        /// When true, only the FileSelriDex menu is visible on the menu bar. When false, it is
        /// hidden and every other menu is shown.
        /// </summary>
        public void ShowOnlySelriDexMenu(bool bOnlySelriDex)
        {
            // Every tool on the Menu Bar toolbar is affected, the EventLabel button and EventText
            // box included, not only the popup menus.
            bIsVisibleAllMenu = !bOnlySelriDex;

            foreach (ToolBase ctl in this.MainUltraToolbarsManager.Toolbars["Menu Bar"].Tools)
            {
                if (ctl.Key == "FileSelriDex")
                    ctl.SharedProps.Visible = bOnlySelriDex;
                else
                    ctl.SharedProps.Visible = !bOnlySelriDex;
            }
        }

        public void SelriDexFileMenu()
        {
            // Sets the FileSelriDex menu's caption and shows it, without hiding any other menu.
            PopupMenuTool ptl =
                (PopupMenuTool)this.MainUltraToolbarsManager.Tools["FileSelriDex"];
             ptl.SharedProps.Caption = "SelriDex";
             ptl.SharedProps.Visible = true;
        }

        public void ShowMasterTab(bool IsVisible)
        {
            bIsVisibleMaster = IsVisible;

            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form == null)
                    continue;
            }
        }

        public void ShowDeviceTabs(bool IsVisible)
        {
            bIsVisibleDevices = IsVisible;
            // Only the flag is stored for displays whose Device is null; the others are told to
            // show or hide their tabs.
            foreach (DeviceDisplay disp in Devices)
            {
                if (disp.Device != null)
                {
                    disp.SetVisibility(IsVisible);
                }
            }
        }

        /// <summary>
        /// Activates every gauge tab and hides the startup logo.
        /// </summary>
        public void ShowGaugeTab(bool IsVisible)
        {
            bIsVisibleGauge = IsVisible;

            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form == null)
                    continue;

                MdiTab mdiTab = this.tabManager.TabFromForm(form);
                if (mdiTab != null)
                {
                    mdiTab.Activate();
                }
            }
            picLogo.Visible = false;
        }

        /// <summary>
        /// bTabs hides tabs by switching to the Wizard style, and false restores the style saved in
        /// Form1_Load. Changes are batched between BeginUpdate and EndUpdate.
        /// </summary>
        public void SetTabVisibility(bool bIsVisGauge, bool bIsVisMaster, bool bIsVisDevices, bool bTabs)
        {
            // Called with the gauge, master and device visibility and the tab-hiding choice
            // together, so all changes are drawn once when EndUpdate runs.
            tabManager.BeginUpdate();

            bHideTabs = bTabs;
            if (bTabs == true)
            {
                tabManager.TabGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Wizard;
            }
            else
            {
                tabManager.TabGroupSettings.TabStyle = SaveTabStyle;
            }

            // Gauge tabs are handled first. ShowGaugeTab activates each gauge tab and hides the
            // logo whatever its argument.
            ShowGaugeTab(bIsVisGauge);
            ShowMasterTab(bIsVisMaster);
            ShowDeviceTabs(bIsVisDevices);
            tabManager.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Dispatches on the tool key, which must match the keys created in InitializeComponent.
        /// Commands that work on one tab resolve it through ValidateDeviceForm or
        /// ValidateDeviceOrMasterForm, which show their own message when no usable tab is found.
        /// </summary>
        private void MainUltraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                // The Lock and Unlock buttons share the LockWindowLayout option set with
                // AllowAllUp off, so one of the two is checked at any time.
                case "Lock Window Layout":
                    {
                        lockWindowLayout = true;
                        break;
                    }
                case "Unlock Window Layout":
                    {
                        lockWindowLayout = false;
                        break;
                    }
                case "About NeoFox Viewer":
                    {
                        // The About dialog is modal, so the click handler waits here until it
                        // closes.
                        frmAbout frmAbout1 = new frmAbout();
                        frmAbout1.ShowDialog();
                        
                        break;
                    }
                case "GaugeSetup":
                    {
                        foreach (frmMasterGauge form in MasterGauges)
                        {
                            if (form == null)
                                continue;

                            // The break exits after the first non-null gauge form, so only that
                            // one is set up. Math channels below work the same way.
                            form.ShowGaugeSetup();
                            AppData.Write();
                            break;
                        }

                    }
                    break;
                case "MathChannelsSetup":
                    {
                        foreach (frmMaster form in Masters)
                        {
                            if (form == null)
                                continue;

                            form.MathChanSetup();
                            AppData.Write();
                            break;
                        }
                    }
                    break;
                // Saves the current displays into the configuration file and copies that file to
                // the chosen path. Any exception is logged and shown instead of escaping the
                // handler.
                case "ExportSystem":
                    {
                        try
                        {
                            saveFileDialog1.Title = "Export System Setup...";
                            saveFileDialog1.Filter = "System Setup Files (*.oesys)|*.oesys";
                            saveFileDialog1.DefaultExt = "oesys";
                            saveFileDialog1.FileName = "";
                            DialogResult Result = saveFileDialog1.ShowDialog();
                            if (Result == DialogResult.OK)
                            {

                                // The configuration file is written first so the exported copy
                                // reflects the current displays and settings.
                                SaveDisplaySetup(true);
                                string sysFile = frmMain.GetAppPath() + "\\" + frmMain.mySaveXMLConfig;
                                // The true argument lets the copy replace an existing file at the
                                // chosen path.
                                System.IO.File.Copy(sysFile, saveFileDialog1.FileName, true);
                            }
                        }
                        catch (Exception exc)
                        {
                            string sExc = "Export System Exception" + "\r\n\r\n" + exc.ToString();
                            CheckAndLogException(exc, sExc);
                        }
                    }
                    break;
                case "ImportSystem":
                    {
                        try
                        {
                            OpenFileDialog1.Title = "Import System Setup...";
                            OpenFileDialog1.Filter = "System Setup Files (*.oesys)|*.oesys";
                            OpenFileDialog1.DefaultExt = "oesys";
                            DialogResult Result = OpenFileDialog1.ShowDialog();
                            if (Result == DialogResult.OK)
                            {
                                string sysFile = frmMain.GetAppPath() + "\\" + frmMain.mySaveXMLConfig;
                                // Overwrites the configuration in place, rereads it and closes the
                                // application. The imported setup reaches the forms only after a
                                // restart.
                                System.IO.File.Copy(OpenFileDialog1.FileName, sysFile, true);

                                // Read followed by SetAllDefaults repeats Main's startup sequence,
                                // so values missing from the imported file get defaults.
                                frmMain.AppData.Read(ref frmMain.AppData);
                                frmMain.AppData.SetAllDefaults(ref frmMain.AppData);
                                MessageBox.Show("Please restart the application for the changes to take effect", "Import System", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Hidden before closing, as Exit does. Close raises Form1_Closing,
                                // which stops every device before the process ends.
                                this.Hide();
                                this.Close();
                            }
                        }
                        catch (Exception exc)
                        {
                            string sExc = "Export System Exception" + "\r\n\r\n" + exc.ToString();
                            CheckAndLogException(exc, sExc);
                        }
                    }
                    break;
                case "ExportDevice":
                    {
                        DataChartSupportClass saveChart = null;
                        MdiTab saveTab = null;

                        if (ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                            return;
                    }
                    break;
                case "ViewCalibrationData":
                    {
                        EditCalibration();
                    }
                    break;
                case "SelriDexCalibration":
                    {
                        EditSelriDexCalibration();
                    }
                    break;
                case "SelriDexSensor":
                    {
                        SensorSelriDex();
                    }
                    break;
                case "SelriDexSetup":
                    {
                        SetupSelriDex();
                    }
                    break;
                case "SaveDisplaySettings":
                    {
                        // Saves display-only settings, without full device settings, and reports
                        // the result of writing AppData.
                        if (SaveDisplaySetup(false))
                            MessageBox.Show("The display setup has been saved", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("ERROR: The display setup was not saved", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    break;
                case "SaveHardwareSettings":
                    {
                        SaveHardwareSettings();
                    }
                    break;
                case "RestoreHardwareSettings":
                    {
                        RestoreHardwareSettings();
                    }
                    break;
                case "Auto Connect":
                    {
                        ToggleAutoConnect((StateButtonTool)e.Tool);
                        break;
                    }
                case "ShowEventsOnCharts":
                    {
                        // Each ToolClick on a state button flips the setting once, since the
                        // toggles use InitializeChecked and raise no second click.
                        ToggleShowEvents((StateButtonTool)e.Tool);
                        // Charts are redrawn so events appear or disappear at once.
                        UpdateAll();
                        break;
                    }
                case "ShowAdvancedSettings":
                    {
                        ToggleShowAdvancedSettings((StateButtonTool)e.Tool);
                        // Each display rereads ShowAdvancedSettings to switch its interface mode.
                        foreach (DeviceDisplay disp in Devices)
                        {
                            disp.setInterfaceMode();
                        }
                        break;
                    }
                case "DisableNeoFoxOnExit":
                    {
                        ToggleDisableNeoFoxOnExit((StateButtonTool)e.Tool);
                        break;
                    }
                case "Open":
                    {
                        // With no name, OpenDocument shows the open dialog.
                        OpenDocument();
                        break;
                    }
                case "Export":
                    {
                        ExportDocument();
                        break;
                    }
                case "Save":
                    {
                        SaveDocument();
                        break;
                    }
                case "EventLabel":
                    {
                        SetEventPointer();
                        break;
                    }
                case "EventText":
                    {
                        TextBoxTool ctlTextBox = (TextBoxTool)e.Tool;
                        EnterNewEvent(ctlTextBox.Text);
                        break;
                    }
                case "MRUList":
                    {
                        ListTool tl = (ListTool)e.Tool;
                        ListToolItem sT = tl.SelectedItem;
                        // The key of the clicked entry is a full path, so the file is reopened and
                        // moved to the top of the list.
                        OpenDocument(sT.Key);
                        break;
                    }
                case "Close":
                    {
                        // Closes whatever MDI child is active; with none, the command does
                        // nothing.
                        if (this.ActiveMdiChild != null)
                            this.ActiveMdiChild.Close();
                        break;
                    }
                case "TabbedMdi":
                    {
                        StateButtonTool stButton = e.Tool as StateButtonTool;
                        if (stButton == null)
                            break;
                        // Unchecking the button turns tabbed MDI off. A tool that is not a state
                        // button is ignored.
                        tabManager.Enabled = stButton.Checked;
                        break;
                    }
                case "Exit":
                    {
                        // Local Close
                        this.Hide();
                        Close();
                        break;
                    }
                case "New":
                    {
                        // Opens a live device without auto-detection. When none is found,
                        // OpenNewDevice shows a message and nothing is added.
                        OpenNewDevice(false, false);
                        break;
                    }
                case "Record":
                    {
                        // Starts recording only from the paused state; SystemStart returns when
                        // already recording.
                        SystemStart();
                        break;
                    }
                case "Stop":
                    {
                        // A normal stop, not forced and not for exit, so it does nothing when
                        // already paused or while an update runs.
                        SystemStop(false, false);
                        break;
                    }
                case "FirmwareUpdate":
                    {
                        frmDevice frm = null;
                        DeviceDisplay dev = null;
                        MdiTab mdiTab = null;

                        if (ValidateDeviceForm(ref mdiTab, ref frm, ref dev) != TabType.Device)
                        {
                            MessageBox.Show("This command is not applicable for the master or gauge tab" + "\n\nPlease select a specific device for this command", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        // The dialog gets the active device form and the firmware update type.
                        // formFirmware refers to it only while it is open.
                        formFirmware = new frmDownload(frm,
                                                    null,
                                                    DeviceInterface.NeoFoxUpdateType.NEOFOX_FIRMWARE);
                        formFirmware.ShowDialog();
                        formFirmware = null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Events are entered in two steps. This arms the chart's event pointer and moves focus to
        /// the text box, which starts disabled. EnterNewEvent then re-enables the label and
        /// disables the box. On a gauge tab or with no usable tab, both stay as they were.
        /// </summary>
        private void SetEventPointer()
        {
            DataChartSupportClass saveChart = null;
            MdiTab saveTab = null;

            if (ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                return;

            MainUltraToolbarsManager.Tools["EventText"].SharedProps.Enabled = true;
            MainUltraToolbarsManager.Tools["EventLabel"].SharedProps.Enabled = false;

            saveChart.SetEventPointer();

            TextBoxTool tbEvent = (TextBoxTool)this.MainUltraToolbarsManager.Toolbars["Menu Bar"].Tools["EventText"];
            tbEvent.IsActiveTool = true;
            tbEvent.IsInEditMode = true;
        }

        private void EnterNewEvent(string strEvent)
        {
            DataChartSupportClass saveChart = null;
            MdiTab saveTab = null;

            if (ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                return;

            // The chart of the active device or master places the event. UpdateAll then redraws
            // every display, master and gauge so it shows everywhere.
            saveChart.EnterNewEvent(strEvent);

            UpdateAll();
            
            MainUltraToolbarsManager.Tools["EventText"].SharedProps.Enabled = false;
            MainUltraToolbarsManager.Tools["EventLabel"].SharedProps.Enabled = true;
        }

        /// <summary>
        /// Broadcasts a new O2 unit to every display and every master, skipping null entries.
        /// Gauges are not updated here.
        /// </summary>
        public static void UpdateO2UnitsAll(DeviceInterface.O2UnitsType O2Type)
        {
            foreach (DeviceDisplay disp in Devices)
            {
                if (disp != null)
                    disp.UpdateO2Units(O2Type);
            }
            foreach (frmMaster form in Masters)
            {
                if (form != null)
                {
                    // Masters take O2 units from their first trend graph only.
                    form.ChartSupport.UpdateGraphUnitsO2(O2Type,
                                                    ref form.ChartSupport.DevInterface.TrendGraphInfo[0],
                                                    form.DevChartTrend);
                }
            }
        }

        /// <summary>
        /// HOST_ parameters are also stored in AppData so they persist. The value must be the type
        /// its case casts to (MyBindingList&lt;string&gt;, a boxed int or EnabledType), or the cast
        /// throws before any display is updated.
        /// </summary>
        public static void UpdateParameterAll(DeviceInterface.Parameter p, object value)
        {
            switch (p)
            {
                case DeviceInterface.Parameter.HOST_ANALYTE_LIST:
                    AppData.AnalyteList = (MyBindingList<string>)value;
                    break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_ON_TIME:
                    AppData.InterleaveOnTimeMsec = (int)value;
                    break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_OFF_TIME:
                    AppData.InterleaveOffTimeMsec = (int)value;
                    break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_ENA:
                    AppData.InterleaveEna = ConvertEnabledType((DeviceInterface.EnabledType)value);
                    break;
                case DeviceInterface.Parameter.HOST_INTERLEAVE_RECOVERY:
                    AppData.InterleaveRecoveryMsec = (int)value;
                    break;
            }
            // Parameters other than the HOST_ cases skip the switch and only reach the displays.
            foreach (DeviceDisplay disp in Devices)
            {
                if (disp != null)
                    disp.UpdateParameter(p, value);
            }
        }

        /// <summary>
        /// Any value other than Disabled counts as enabled.
        /// </summary>
        public static bool ConvertEnabledType(DeviceInterface.EnabledType value)
        {
            if (value == DeviceInterface.EnabledType.Disabled)
                return false;
            return true;
        }

        /// <summary>
        /// The inverse of the overload above for a bool. A round trip keeps Enabled and Disabled,
        /// while any other enabled value comes back as Enabled.
        /// </summary>
        public static DeviceInterface.EnabledType ConvertEnabledType(bool value)
        {
            if (value == false)
                return DeviceInterface.EnabledType.Disabled;
            return DeviceInterface.EnabledType.Enabled;
        }

        /// <summary>
        /// Redraws displays first, then masters, then gauges, skipping null entries in each list.
        /// </summary>
        private void UpdateAll()
        {
            foreach (DeviceDisplay disp in Devices)
            {
                if (disp != null)
                    disp.UpdateAll();
            }
            foreach (frmMaster form in Masters)
            {
                if (form != null)
                    form.UpdateAll();
            }
            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form != null)
                    form.UpdateAll();
            }
        }

        /// <summary>
        /// Restart applies only while recording. When paused, nothing happens.
        /// </summary>
        public void SystemRestart()
        {
            if (Paused == true)
                return;

            // The stop sets Paused, which is exactly the state SystemStart needs in order to act.
            SystemStop(false, false);
            SystemStart();
        }

        /// <summary>
        /// Acts only from the paused state. SystemUpdate blocks reentry while displays start, and
        /// Paused is cleared only after every display, master and gauge has been told to record.
        /// </summary>
        public void SystemStart()
        {
            if (Paused == false)
                return;
            if (frmMain.SystemUpdate == true)
                return;

            frmMain.SystemUpdate = true;
            foreach (DeviceDisplay disp in Devices)
            {
                if (disp != null)
                    disp.SystemStart();
            }
            foreach (frmMaster form in Masters)
            {
                if (form != null)
                    form.Record(false);
            }

            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form != null)
                    form.Record(false);
            }

            // The Record and Stop buttons change only after every display, master and gauge has
            // been told to record.
            StateButtonTool stButton1 = (StateButtonTool)MainUltraToolbarsManager.Tools["Record"];
            stButton1.Checked = true;
            stButton1 = (StateButtonTool)MainUltraToolbarsManager.Tools["Stop"];
            stButton1.Checked = false;

            Paused = false;
            frmMain.SystemUpdate = false;
        }

        /// <summary>
        /// ForcedStop skips both guards, so shutdown and suspend stop devices even when already
        /// paused or mid-update. Paused is set before displays are stopped, so anything reached
        /// during the stop sees the paused state.
        /// </summary>
        public void SystemStop(bool ForcedStop, bool IsApplicationExiting)
        {
            if (ForcedStop == false)
            {
                if (Paused == true)
                    return;
                if (frmMain.SystemUpdate == true)
                    return;
            }

            frmMain.SystemUpdate = true;
            Paused = true;
            StateButtonTool stButton2 = (StateButtonTool)MainUltraToolbarsManager.Tools["Record"];
            stButton2.Checked = false;
            stButton2 = (StateButtonTool)MainUltraToolbarsManager.Tools["Stop"];
            stButton2.Checked = true;

            // Displays with no Device are skipped. ForcedStop and IsApplicationExiting are passed
            // on unchanged, so each display can treat shutdown differently.
            foreach (DeviceDisplay disp in Devices)
            {
                if (disp.Device != null)
                    disp.SystemStop(ForcedStop, IsApplicationExiting);
            }
            foreach (frmMaster form in Masters)
            {
                if (form != null)
                    form.Pause(IsApplicationExiting);
            }
            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form != null)
                    form.Pause(IsApplicationExiting);
            }

            frmMain.SystemUpdate = false;
        }

        /// <summary>
        /// Writes the toolbar layout as binary into the folder from GetAppPath; FileMode.Create
        /// replaces any older layout file.
        /// </summary>
        private void SaveToolbarLayout()
        {
            string strPath = frmMain.GetAppPath() + "\\" + Application.ProductName + ".ToolbarLayout.dat";
            System.IO.FileStream fs;
            fs = new System.IO.FileStream(strPath, FileMode.Create);
            fs.Seek(0, System.IO.SeekOrigin.Begin);

            this.MainUltraToolbarsManager.SaveAsBinary(fs, true);

            fs.Close();
        }

        private void LoadToolbarLayout()
        {
            System.IO.FileStream fs = null;

            string strPath = frmMain.GetAppPath() + "\\" + Application.ProductName + ".ToolbarLayout.dat";
            // With no saved layout, the method returns and the designer layout stays.
            if (System.IO.File.Exists(strPath) == false)
                return;

            try
            {
                fs = new System.IO.FileStream(strPath, FileMode.Open);
                fs.Seek(0, System.IO.SeekOrigin.Begin);

                // Any read failure is ignored and the designer layout stays.
                this.MainUltraToolbarsManager.LoadFromBinary(fs);
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        #region Form Event Response Functions
        private void Form1_MdiChildActivate(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Misc Functions
        public static string GetVersionText()
        {
            // Keeps the first two parts of the product version and pads the minor to two digits;
            // for example, parts 1 and 4 give v1.04. A version with fewer than two parts makes
            // int.Parse or the index throw.
            string[] vers = Application.ProductVersion.Split(new char[] { '.' });
            int major = int.Parse(vers[0]);
            int minor = int.Parse(vers[1]);

            return System.Windows.Forms.Application.ProductName + " v" + major + "." + (minor.ToString("D2"));
        }

        public static string GetCopyrightText()
        {
            object[] attributes = Assembly.GetExecutingAssembly().
                GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            // The assembly must carry this attribute, or indexing the empty array throws. The same
            // holds for the two methods below.
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)attributes[0];
            return copyright.Copyright;
        }

        public static string GetCompanyText()
        {
            object[] attributes = Assembly.GetExecutingAssembly().
                GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)attributes[0];
            return company.Company;
        }

        public static string GetTitleText()
        {
            object[] attributes = Assembly.GetExecutingAssembly().
                GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)attributes[0];
            return title.Title;
        }

        public static Image GetCompanyLogo()
        {
            // The resource name must match the embedded image's name exactly, or no image is
            // returned.
            Image bmp = DataChart.ImageFromResource("NeoFoxViewer.Images.Logo-NeoFox.png");
            return bmp;
        }

        public static Icon GetCompanyIcon()
        {
            Icon icon = NeoFoxViewer.Properties.Resources.NeoFoxViewer;
            return icon;
        }

        public static void SetAppMonitor(Form frm)
        {
            Screen[] AvailScreens = Screen.AllScreens;
            int nBound = AvailScreens.GetUpperBound(0);
            // Acts only when two or more screens are present. A normal window is centered on the
            // first screen in Screen.AllScreens.
            if ((nBound >= 1) && (nBound >= 0))
            {
                Point p;
                if (frm.WindowState != FormWindowState.Maximized)
                {
                    p = new Point(0, 0);
                    // Centers the form within the first screen's working area. For example, a 1000
                    // pixel wide form on a 1920 pixel wide working area gets X equal to the area's
                    // left edge plus 460.
                    p.X = AvailScreens[0].WorkingArea.X + (AvailScreens[0].WorkingArea.Width - frm.Width) / 2;
                    p.Y = AvailScreens[0].WorkingArea.Y + (AvailScreens[0].WorkingArea.Height - frm.Height) / 2;
                    frm.WindowState = FormWindowState.Normal;
                    frm.Location = p;
                }
                else
                {
                    p = new Point(0, 0);
                    p.X = AvailScreens[0].WorkingArea.X;
                    p.Y = AvailScreens[0].WorkingArea.Y;
                    if ((frm.Location.X != p.X) || (frm.Location.Y != p.Y))
                    {
                        // A maximized window cannot be moved. It is restored, moved to the first
                        // screen's corner and maximized again, which maximizes it on that screen.
                        frm.WindowState = FormWindowState.Normal;
                        frm.Location = p;
                        frm.WindowState = FormWindowState.Maximized;
                    }
                }
            }
        }

        public static void CenterForm(Form frmTop, Form frmBase)
        {
            // Centers one form over another using outer bounds. For example, a base at left 100
            // and width 800 with a 400 pixel wide top form places the top form at left 300.
            frmTop.Left = frmBase.Left + (frmBase.Width - frmTop.Width) / 2;
            frmTop.Top = frmBase.Top + (frmBase.Height - frmTop.Height) / 2;
        }
        #endregion

        #region Event Handling Functions
        private void copyData_DataReceived(object sender, vbAccelerator.Components.Win32.DataReceivedEventArgs e)
        {
            switch (e.ChannelName)
            {
                case "MessageV1":
                    {
                        // The payload is cast to a string path. It is opened only if it still
                        // exists, and through OpenDocument, so it also joins the recent list.
                        string sFile = (string)e.Data;
                        if (System.IO.File.Exists(sFile))
                        {
                            OpenDocument(sFile);
                        }
                        break;
                    }
            }

        }
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Starts the device layer before any display is created. Main has already run the
            // native loader.
            DeviceInterface.DeviceStartup();


            // Ignore files from... if shift key is being pressed down
            short kx = 0;
            try
            {
                kx = GetAsyncKeyState(Keys.ShiftKey);
            }
            catch
            {
            }
            // Reset first, so only the Shift check and the version check below can set it.
            DisableRestore = false;
            // Shift held while the window loads also skips restoring window bounds, and
            // DisableRestore is passed to every new DeviceDisplay.
            if (kx < 0)
                DisableRestore = true;

            // The window stays hidden while bounds and tab style are applied and is shown again
            // afterwards.
            this.Hide();

            // The receiver needs the form's window handle. It is attached here in Load so a second
            // copy can deliver a file for the rest of the run.
            IPC = new CopyData();
            // assign a receiving handle
            IPC.AssignHandle(this.Handle);

            // contact the other application        
            IPC.Channels.Add("MessageV1");

            // wire up an event handler to receive data:
            IPC.DataReceived +=
            new vbAccelerator.Components.Win32.DataReceivedEventHandler(
            this.copyData_DataReceived);

            this.Text = Application.ProductName;
            // Centering runs before the restore, so saved bounds win whenever restoring is
            // allowed.
            SetAppMonitor(this);
            string[] saCurrentVer = Application.ProductVersion.Split(new char[] { '.' });
            string[] saSaveVer = AppData.SaveVersionNumber.Split(new char[] { '.' });
            // Only the first two version parts are compared. A saved version whose major or minor
            // differs, or an empty saved string that splits into one part, sets DisableRestore, so
            // window bounds from another build are not applied.
            if (saCurrentVer.Length < 2 || saSaveVer.Length < 2)
            {
                DisableRestore = true;
            }
            else
            {
                if (saCurrentVer[0] != saSaveVer[0] || saCurrentVer[1] != saSaveVer[1])
                {
                    DisableRestore = true;
                }
            }    
            if (!DisableRestore)
            {
                // Width here carries the saved height. Zero means no bounds were ever recorded, so
                // the designer size is kept.
                if (AppData.SaveWindowRect.Width > 0)
                {
                    // SaveWindowRect fields are crossed: X holds Top, Y holds Left, Width holds
                    // Height and Height holds Width. SaveWindowState writes them the same way, so
                    // both places must change together or restored windows come back transposed.
                    this.Top = AppData.SaveWindowRect.X;
                    this.Left = AppData.SaveWindowRect.Y;
                    this.Height = AppData.SaveWindowRect.Width;
                    this.Width = AppData.SaveWindowRect.Height;
                }

                if (AppData.SaveWindowState == System.Windows.Forms.FormWindowState.Maximized)
                    this.WindowState = AppData.SaveWindowState;
            }
            // The designer tab style is captured here. SetTabVisibility puts it back after the
            // Wizard style has been used to hide tabs.
            SaveTabStyle = tabManager.TabGroupSettings.TabStyle;
            // At startup every menu except FileSelriDex is shown.
            ShowOnlySelriDexMenu(false);
            tabManager.TabGroupSettings.TabStyle = SaveTabStyle;
            this.Show();
            this.Refresh();
            Cursor.Current = Cursors.WaitCursor;

            // The quick status form is created here and closed again in Form1_Closing.
            formQuickStatus = new QuickStatus();

            // The toolbars are hidden in the designer and only become visible here.
            this.MainUltraToolbarsManager.Visible = true;
            if (MainUltraToolbarsManager.Tools["Auto Connect"] != null)
            {
                // Each setting is inverted and then toggled back. This leaves the saved value
                // unchanged while bringing the state button's check mark into line with it.
                AppData.AutoFindNeoFox = !AppData.AutoFindNeoFox;
                ToggleAutoConnect((StateButtonTool)this.MainUltraToolbarsManager.Tools["Auto Connect"]);
            }
            if (MainUltraToolbarsManager.Tools["ShowEventsOnCharts"] != null)
            {
                AppData.ShowEventsOnCharts = !AppData.ShowEventsOnCharts;
                ToggleShowEvents((StateButtonTool)this.MainUltraToolbarsManager.Tools["ShowEventsOnCharts"]);
            }
            if (MainUltraToolbarsManager.Tools["DisableNeoFoxOnExit"] != null)
            {
                AppData.DisableNeoFoxOnExit = !AppData.DisableNeoFoxOnExit;
                ToggleDisableNeoFoxOnExit((StateButtonTool)this.MainUltraToolbarsManager.Tools["DisableNeoFoxOnExit"]);
            }
            if (MainUltraToolbarsManager.Tools["ShowAdvancedSettings"] != null)
            {
                AppData.ShowAdvancedSettings = !AppData.ShowAdvancedSettings;
                ToggleShowAdvancedSettings((StateButtonTool)this.MainUltraToolbarsManager.Tools["ShowAdvancedSettings"]);
            }

            PopupMenuTool ptl =
                (PopupMenuTool)this.MainUltraToolbarsManager.Toolbars["Menu Bar"].Tools["Options"];

            ButtonTool bt =
                (ButtonTool)ptl.Tools["SelriDexCalibration"];
            // The SelriDex items under Options start hidden. The SelriDex menu is controlled by
            // ShowOnlySelriDexMenu and SelriDexFileMenu instead.
            bt.SharedProps.Visible = false;
            
            ptl =
             (PopupMenuTool)this.MainUltraToolbarsManager.Toolbars["Menu Bar"].Tools["Options"];
            
             bt =
                (ButtonTool)ptl.Tools["SelriDexSensor"];
            bt.SharedProps.Visible = false;
               
            ptl =
             (PopupMenuTool)this.MainUltraToolbarsManager.Toolbars["Menu Bar"].Tools["Options"];
      
             bt =
                (ButtonTool)ptl.Tools["SelriDexSetup"];
            bt.SharedProps.Visible = false;
            
            // The window is shown and repainted again after the menu changes and before discovery
            // begins.
            this.Show();
            this.Refresh();

            // Discovery starts only after menus and window are set up. The background loop counts
            // new devices, and the timer opens them.
            SlowTimer.Enabled = true;
            backgroundWorker.RunWorkerAsync();
            
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Only the visible window is recorded, so being hidden during startup and closing does not
        /// overwrite saved values. The version saved here is compared in Form1_Load.
        /// </summary>
        private void SaveWindowState()
        {
            if (this.Visible == true)
            {
                AppData.SaveWindowState = this.WindowState;
                AppData.SaveVersionNumber = Application.ProductVersion;
                if (AppData.SaveWindowState == System.Windows.Forms.FormWindowState.Normal)
                {
                    // Same crossed mapping as the restore in Form1_Load: X takes Top, Y takes
                    // Left, Width takes Height and Height takes Width. Bounds are recorded only in
                    // the Normal state, so a maximized or minimized window keeps the last normal
                    // bounds.
                    AppData.SaveWindowRect.X = this.Top;
                    AppData.SaveWindowRect.Y = this.Left;
                    AppData.SaveWindowRect.Width = this.Height;
                    AppData.SaveWindowRect.Height = this.Width;
                }
            }
        }

        public bool SaveAppData()
        {
            // The window state is captured first, so the file written next holds the current
            // bounds.
            SaveWindowState();
            bool bRet = AppData.Write();
            return bRet;
        }

        /// <summary>
        /// Every device form saves its display-only settings. With bSaveEverything it also saves
        /// the full device settings with the chart setup, as ExportSystem needs. Returns the result
        /// of writing AppData.
        /// </summary>
        private bool SaveDisplaySetup(bool bSaveEverything)
        {
            foreach (DeviceDisplay disp in Devices)
            {
                foreach (frmDevice form in disp.formDevice)
                {
                    // The true call saves display-only settings with no chart setup. When
                    // bSaveEverything is set, the false call then adds the full device settings.
                    form.ChartSupport.DevInterface.SaveSettings(true,
                                                                frmMain.AppData.SaveData,
                                                                null);

                    if (bSaveEverything == true)
                    {
                        form.ChartSupport.DevInterface.SaveSettings(false,
                                                                    frmMain.AppData.SaveData,
                                                                    form.ChartSupport.Setup.SaveData);
                    }

                    // Each device form also saves its own setup. Masters and gauges do the same
                    // below, skipping null entries.
                    form.SaveDeviceSetup();
                }
            }

            foreach (frmMaster form in Masters)
            {
                if (form != null)
                    form.SaveDeviceSetup();
            }
            foreach (frmMasterGauge form in MasterGauges)
            {
                if (form != null)
                    form.SaveDeviceSetup();
            }
            return SaveAppData();
        }

        private void CloseAllDevices()
        {
            // A forced stop, so devices are stopped even when already paused.
            SystemStop(true, true);
            // The device layer is shut down only after every display has been stopped.
            // OnPowerChange also runs this method on suspend.
            DeviceInterface.DeviceShutdown();
        }

        /// <summary>
        /// Order matters. bIsClosing ends the discovery loop, and CloseAllDevices stops every
        /// display with the exit flag before the device layer shuts down.
        /// </summary>
        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Hidden first, so Move and Resize raised while closing do not overwrite the saved
            // window state.
            this.Hide();
            bIsClosing = true;

            if (formQuickStatus != null)
                formQuickStatus.Close();

            CloseAllDevices();
        }
        #endregion

        #region Exception Handling Functions
        /// <summary>
        /// SysErrorInProgress allows one message at a time. A call made while one is open returns
        /// Cancel without showing anything. With UseSysErr, the title becomes the generic support
        /// text and the SystemError form shows sText.
        /// </summary>
        public static DialogResult DisplayMessage(Form frm,
                                                  bool UseSysErr,
                                                  string sText,
                                                  string sTitle,
                                                  MessageBoxButtons mLevers,
                                                  MessageBoxIcon mIcon)
        {
            DialogResult dlgRet;
            try
            {

                if (UseSysErr == true)
                {
                    sTitle = "An unexpected error has occurred" + "\r\n\r\n" +
                             "Please contact " + Application.CompanyName + " technical support if this problem persists" +
                             "\r\n\r\n" + "[ERR-GPE]";
                }

                if (SysErrorInProgress == false)
                {
                    SysErrorInProgress = true;

                    // The dialog is owned by the active form when there is one, and otherwise
                    // shown without an owner.
                    Form frmActive = Form.ActiveForm;
                    if (frmActive != null)
                    {
                        bool bTopMost = frmActive.TopMost;
                        // The active form is made topmost while the dialog is open so the dialog
                        // is not hidden behind other windows. Its own setting is restored
                        // afterwards.
                        frmActive.TopMost = true;

                        if (UseSysErr == true)
                        {
                            formSystemError = new SystemError(sTitle, null, sText);
                            dlgRet = formSystemError.ShowDialog();
                        }
                        else
                        {
                            dlgRet = MessageBox.Show(frmActive,
                                              sText, sTitle,
                                              mLevers,
                                              mIcon);
                        }
                        // Restores the active form's own topmost setting once the dialog closes.
                        frmActive.TopMost = bTopMost;
                    }
                    else
                    {
                        if (UseSysErr == true)
                        {
                            formSystemError = new SystemError(sTitle, null, sText);
                            dlgRet = formSystemError.ShowDialog();
                        }
                        else
                        {
                            dlgRet = MessageBox.Show(sText, sTitle,
                                              mLevers,
                                              mIcon);
                        }
                    }

                    SysErrorInProgress = false;
                }
                else
                {
                    dlgRet = DialogResult.Cancel;
                }
                return dlgRet;
            }
            catch
            {
                // An exception from the dialog clears the flag so later errors can still be shown.
                SysErrorInProgress = false;
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Writes to the Windows event log with the product name as source and event ID 9999.
        /// Logging failures, such as an unregistered source, are ignored. Returns true only for the
        /// suppressed range message, and false once the error dialog has been shown or on any
        /// failure.
        /// </summary>
        public static bool CheckAndLogException(Exception exc, string sExc)
        {
            try
            {
                // The log source is the product name and the entry starts with the product name
                // and version.
                EventLog ev = new EventLog();
                ev.Source = Application.ProductName;
                string strHeader = Application.ProductName + " Version " + Application.ProductVersion + "\r\n\r\n";
                try
                {
                     ev.WriteEntry(strHeader + sExc, EventLogEntryType.Error, 9999, 0);
                }
                catch
                {
                }

                // This out-of-range exception is logged but never shown.
                if (exc.Message == "The 'Value' property cannot be set to a value that is outside the range determined by the 'MinValue' and 'MaxValue' properties")
                {
                return true;
                }
                // Resets the cursor, so the error dialog does not appear under a wait cursor left
                // by the failed operation.
                Cursor.Current = Cursors.Default;

                DisplayMessage(Form.ActiveForm, true, sExc, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Device and Master Frameworks

        /// <summary>
        /// Returns the field itself. CheckDeviceConnections replaces the field rather than changing
        /// the list, so a caller holding an earlier result keeps that older snapshot.
        /// </summary>
        public System.Collections.ArrayList GetDeviceFormList()
        {
            return DeviceListForm;
        }

        /// <summary>
        /// Builds ID, name and form lists from every live device form, skipping file-viewing ones,
        /// and compares them in order with the previous snapshot. Returns false when nothing
        /// changed and no rebuild was requested, or when an exception is swallowed. Returns true
        /// after the lists are replaced.
        /// </summary>
        public bool CheckDeviceConnections()
        {
            try
            {
                // i counts the live forms taken into the new lists and is the index used to
                // compare them with the old lists.
                int i = 0;
                bool bIDListChange = false;
                bool bNameListChange = false;
                bool bRebuildNow = false;
                ArrayList idTemp = new ArrayList();
                ArrayList nTemp = new ArrayList();
                ArrayList fTemp = new ArrayList();

                foreach (DeviceDisplay disp in Devices)
                {
                    foreach (frmDevice form in disp.formDevice)
                    {
                        // A device already gone, whose tab turns into a file view on its next slow
                        // tick, is left out: its name read meanwhile would look like a rename.
                        if (form.ChartSupport.DevInterface.ForFileViewing == false && DeviceInterface.DeviceCheckHandle(form.ChartSupport.DevInterface.USBHandle) == 0)
                        {
                            idTemp.Add(form.ChartSupport.DevInterface.DeviceID);
                            nTemp.Add(form.ChartSupport.DevInterface.GetDeviceDescription());
                            fTemp.Add(form);
                            // Comparison is by position, so the same devices in a different order
                            // count as a change. An old list shorter than the new one counts as a
                            // change without indexing past its end.
                            if (DeviceListID == null || DeviceListID.Count < idTemp.Count)
                            {
                                bIDListChange = true;
                            }
                            else
                            {
                                // An old list with the same IDs in the same order produces no
                                // change.
                                if ((string)DeviceListID[i] != (string)idTemp[i])
                                    bIDListChange = true;
                            }
                            // DeviceListName is always replaced together with DeviceListID, so the
                            // ID list's count also guards indexing into the name list.
                            if (DeviceListID == null || DeviceListID.Count < idTemp.Count)
                            {
                                bNameListChange = true;
                            }
                            else
                            {
                                if ((string)DeviceListName[i] != (string)nTemp[i])
                                    bNameListChange = true;
                            }
                            i++;
                        }
                    }
                }

                // For example, an old list of three IDs against two live forms that match its
                // first two leaves both flags false in the loop, then i is 2 against a count of 3,
                // so the change is caught here.
                if (DeviceListID != null)
                {
                    // Catches devices that have gone away. The loop only sees current devices, so
                    // an old list longer than i is a change.
                    if (DeviceListID.Count != i)
                        bIDListChange = true;
                }

                if (frmMain.formMaster != null)
                {
                    if (frmMain.formMaster.bRebuild == true)
                        bRebuildNow = true;
                }

                // Nothing changed and no rebuild was asked for, so the snapshot and the master
                // views stay as they are.
                if (bIDListChange == false && bNameListChange == false && bRebuildNow == false)
                    return false;

                // The three lists are replaced together so that index k refers to the same device
                // in each.
                DeviceListID = idTemp;
                DeviceListName = nTemp;
                DeviceListForm = fTemp;
                // A master view needs at least two live devices. With fewer, an existing master is
                // kept as a file-viewing tab and no new one is made.
                if (i < 2)
                {
                    if (frmMain.formMaster != null)
                    {
                        frmMain.formMaster.ConvertToFileViewing();
                        frmMain.formMaster = null;
                    }
                    return true;
                }
                if (frmMain.formMaster != null)
                {
                    // A rename on its own, or a requested rebuild, closes the master. A change in
                    // the device set keeps it as a file-viewing tab with its recorded data. The
                    // gauge view is closed in either case.
                    if ((bIDListChange == false && bNameListChange == true) == true || bRebuildNow == true)
                    {
                        frmMain.formMaster.Close();
                    }
                    else
                    {
                        frmMain.formMaster.ConvertToFileViewing();
                    }
                    frmMain.formMaster = null;

                    if (formMasterGauge != null)
                    {
                        formMasterGauge.Close();
                        formMasterGauge = null;
                    }
                }
                // After the branches above the live master is null, so a new one is built from the
                // fresh names, in the same order as DeviceListForm.
                if (frmMain.formMaster == null)
                    CreateMasterForm(DeviceListName, null, false, bRebuildNow);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only one live master exists at a time, held in formMaster. File-viewing masters can be
        /// created without limit. Every master goes into Masters, which the broadcast methods walk.
        /// </summary>
        public frmMaster CreateMasterForm(ArrayList strDeviceNameList, ArrayList strMathNameList, bool bForFileViewing, bool bRebuild)
        {
            // Refuses a second live master and returns null; file-viewing masters are never
            // refused.
            if (bForFileViewing == false && frmMain.formMaster != null)
                return null;

            frmMaster formMaster = new frmMaster(this, bForFileViewing, strDeviceNameList, strMathNameList);
            if (formMaster != null)
            {
                Masters.Add(formMaster);
                if (bForFileViewing == false)
                    frmMain.formMaster = formMaster;
                MdiTab TabEach = this.tabManager.TabFromForm(formMaster);
                if (TabEach != null)
                {
                    // The live master tab gets its own icon and cannot be closed. File-viewing
                    // master tabs can be closed.
                    if (bForFileViewing == false)
                    {
                        TabEach.Settings.TabAppearance.Image =
                            Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("NeoFoxViewer.Images.ChartType.png"));
                        TabEach.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
                        TabEach.Settings.CloseButtonVisibility = Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Never;
                    }
                    else
                    {
                        TabEach.Settings.TabAppearance.Image =
                            Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("NeoFoxViewer.Images.TabChart.png"));
                        TabEach.Settings.AllowClose =
                            Infragistics.Win.DefaultableBoolean.True;
                        TabEach.Settings.CloseButtonVisibility =
                            Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Always;
                    }
                }

                formMaster.Show();
                formMaster.Refresh();

                // The live master brings its gauge view, closed again with it in CheckDeviceConnections.
                if (bForFileViewing == false)
                {
                    formMasterGauge = new frmMasterGauge(this, false, strMathNameList);
                    MasterGauges.Add(formMasterGauge);
                    formMasterGauge.Show();
                    // The analyte list is refreshed through the static method before calibration
                    // information is set on the new gauge.
                    frmMasterGauge.UpdateCalAnalyteList();
                    formMasterGauge.SetCalInfo();
                }

                // The tab is looked up again after Show. The live master moves to the first
                // position and is activated, and file masters move to the last.
                TabEach = this.tabManager.TabFromForm(formMaster);
                if (TabEach != null)
                {
                    if (bForFileViewing == false)
                    {
                        TabEach.Reposition(TabEach, MdiTabPosition.First);
                        // After the move to the first position, Tabs[0] is the live master itself,
                        // so it becomes the active tab.
                        if (TabEach.TabGroup.Tabs.Count > 0)
                            TabEach.TabGroup.Tabs[0].Activate();
                    }
                    else
                    {
                        TabEach.Reposition(TabEach, MdiTabPosition.Last);
                        if (TabEach.TabGroup.Tabs.Count > 0)
                            TabEach.TabGroup.Tabs[TabEach.TabGroup.Tabs.Count - 1].Activate();
                    }
                }

                // A live master starts recording at once, as a newly connected device does.
                if (bForFileViewing == false)
                    formMaster.Record(false);

                return formMaster;
            }
            return null;
        }

        /// <summary>
        /// The display index is the count before adding, so it equals the new position in Devices.
        /// Live devices start recording on their first form at once, while file-viewing ones do
        /// not.
        /// </summary>
        private DeviceDisplay OpenNewDevice(bool bAutoDetect, bool bForFileViewing)
        {
            DeviceDisplay deviceDisplay =
                        new DeviceDisplay(this,
                                          Devices.Count,
                                          DisableRestore,
                                          bAutoDetect,
                                          bForFileViewing);
            // A display without a Device means nothing was found to open. It is not added to
            // Devices, so the display indexes stay contiguous.
            if (deviceDisplay == null || deviceDisplay.Device == null)
            {
                MessageBox.Show("Cannot find a device to open", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            Devices.Add(deviceDisplay);
            if (bForFileViewing == false)
            {
                // The first form of a new live display starts recording.
                frmDevice frm1 = (frmDevice)deviceDisplay.formDevice[0];
                frm1.Record(true);
            }

            return deviceDisplay;
        }
        #endregion

        #region Tabbed MDI Support
        private void InitializeTabbedMdiState()
        {
            // Turns on the MdiManagerChange event of the toolbars manager.
            MainUltraToolbarsManager.EventManager.SetEnabled(ToolbarEventIds.MdiManagerChange, true);
        }

        private void InitializeTabbedMdi()
        {
            // With the designer's MinTabWidth also at 150, every tab is 150 pixels wide, and
            // longer captions end in an ellipsis.
            tabManager.TabGroupSettings.MaxTabWidth = 150;
            tabManager.TabSettings.TabAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            tabManager.SplitterBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            tabManager.SplitterWidth = 3;
        }

        private void ultraTabbedMdiManager1_TabSelecting(object sender, CancelableMdiTabEventArgs e)
        {
        }

        private void ultraTabbedMdiManager1_TabSelected(object sender, MdiTabEventArgs e)
        {
        }

        private void ultraTabbedMdiManager1_TabMoved(object sender, MdiTabEventArgs e)
        {
        }

        private void ultraTabbedMdiManager1_TabActivated(object sender, MdiTabEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Runs on every move and resize. Only memory is updated, and the file is written by
        /// SaveAppData.
        /// </summary>
        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            SaveWindowState();
        }

        private void frmMain_Move(object sender, System.EventArgs e)
        {
            SaveWindowState();
        }

        /// <summary>
        /// Set on suspend and cleared on resume. The discovery loop reads it on the worker thread.
        /// </summary>
        private bool DisableDiscovery = false;

        /// <summary>
        /// SystemEvents can raise this handler off the UI thread. Suspend therefore marshals
        /// CloseAllDevices, which changes toolbar tools and forms, through Invoke, which waits
        /// until the devices are closed.
        /// </summary>
        void OnPowerChange(object s, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case PowerModes.Resume:
                    DisableDiscovery = false;
                    break;
                case PowerModes.Suspend:
                    DisableDiscovery = true;
                    this.Invoke(new MethodInvoker(CloseAllDevices));
                    break;
            }
        }

        /// <summary>
        /// Set for the whole of each timer tick. The worker thread reads it to hold off discovery
        /// while new devices are being opened.
        /// </summary>
        private bool InSlowTimerTick = false;

        /// <summary>
        /// Runs on a worker thread for the life of the form. It touches no controls; only a count
        /// and flags pass between it and the UI thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Subscribing here keeps the handler for the rest of the run. Suspend closes all
            // devices and stops discovery until Resume.
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(OnPowerChange);

            while (true)
            {
                if (bIsClosing == true)
                    return;
                // While a timer tick is opening devices, discovery waits so NewDeviceCount is not
                // replaced while it is being used.
                if (InSlowTimerTick == true)
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }

                // Discovery runs only while auto connect is on and the system is not suspended.
                // Otherwise the loop just sleeps.
                if (AppData.AutoFindNeoFox == true && DisableDiscovery == false)
                {
                    // The result is the number of newly found devices. The timer on the UI thread
                    // opens that many and resets the count to zero.
                    System.Threading.Interlocked.Exchange(ref NewDeviceCount, DeviceInterface.DevicePerformDiscovery(9303, 4126, 0));
                }

                // Polls about once a second. The only way out is bIsClosing, which Form1_Closing
                // sets.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Written by the worker thread and taken by the timer. Both sides use
        /// Interlocked.Exchange, so a count is never read half-written.
        /// </summary>
        private int NewDeviceCount = 0;

        /// <summary>
        /// The timer is enabled in Form1_Load and keeps the designer's interval. Each tick opens
        /// the devices the worker has counted and then rechecks the device connections.
        /// </summary>
        private void SlowTimer_Tick(object sender, System.EventArgs e)
        {
            // Reentry guard, since a message box shown during a tick pumps messages and can raise
            // another tick.
            if (InSlowTimerTick == true)
                return;
            try
            {
                InSlowTimerTick = true;

                // Takes the pending count and sets it to zero in one atomic step. For example, a
                // count of 2 opens two auto-detected devices.
                if (AppData.AutoFindNeoFox == true)
                {
                    // Each call opens one discovered device and starts it recording.
                    int count = System.Threading.Interlocked.Exchange(ref NewDeviceCount, 0);
                    for (int i = 0; i < count; i++)
                        OpenNewDevice(true, false);
                }
                // Connection lists are rechecked only while no live master exists and no
                // discovered devices are waiting.
                if (frmMain.formMaster == null && NewDeviceCount <= 0)
                    CheckDeviceConnections();
            }
            catch (Exception exc)
            {
                string sExc = "Device Discovery Exception" + "\r\n\r\n" + exc.ToString();
                CheckAndLogException(exc, sExc);
            }
            finally
            {
                InSlowTimerTick = false;
            }
        }

        /// <summary>
        /// KeyPreview routes keys here before the focused control, and they go to the active device
        /// or master chart. With no entry in Devices, keys are ignored even when a master file is
        /// open.
        /// </summary>
        public void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            DataChartSupportClass saveChart = null;
            MdiTab saveTab = null;

            // Returns at once when no display has been opened.
            if (frmMain.Devices.Count == 0)
                return;

            if (ValidateDeviceOrMasterForm(ref saveTab, ref saveChart) == TabType.Unknown)
                return;

            // The active chart receives the key along with the original sender.
            saveChart.KeyDown(sender,e);
        }

        private void tabManager_InitializeTab(object sender, MdiTabEventArgs e)
        {

        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        #region custom event handling
        /// <summary>
        /// Handles exceptions raised on the UI thread through Application.ThreadException. When
        /// IgnoreExceptions is set, they are dropped without logging. If logging itself throws, a
        /// fatal message is shown and the application exits.
        /// </summary>
        internal class CustomExceptionHandler
        {
            public void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
            {
                try
                {
                    // The message holds the full exception text, including the stack trace from
                    // ToString.
                    string sExc = "Application Exception" + "\r\n\r\n" + t.Exception.ToString();
                    if (frmMain.IgnoreExceptions == false)
                    {
                        frmMain.CheckAndLogException(t.Exception, sExc);
                    }
                }
                catch
                {
                    try
                    {
                        MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                    }
                    finally
                    {
                        Application.Exit();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which holds the tab manager, the toolbars manager and
        /// the timer, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Top;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Bottom;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Left;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Right;

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Ticks on the UI thread, so SlowTimer_Tick can open device forms directly.
        /// </summary>
        private Timer SlowTimer;
        private SaveFileDialog exportFileDialog;
        public Infragistics.Win.UltraWinEditors.UltraPictureBox picLogo;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager MainUltraToolbarsManager;
        /// <summary>
        /// The designer sets its tab style to Flat, which Form1_Load saves in SaveTabStyle.
        /// </summary>
        public Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager tabManager;
        internal OpenFileDialog OpenFileDialog1;
        /// <summary>
        /// Its DoWork handler runs the discovery loop, started from Form1_Load.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        /// <summary>
        /// Designer-generated. It defines every tool key that ToolClick and the Tools lookups rely
        /// on, and the LockWindowLayout and InterfaceMode option sets. The toolbars manager starts
        /// hidden, and the form is an MDI container with KeyPreview on, so frmMain_KeyDown sees
        /// keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet InterfaceMode = new Infragistics.Win.UltraWinToolbars.OptionSet("InterfaceMode");
            Infragistics.Win.UltraWinToolbars.OptionSet Align = new Infragistics.Win.UltraWinToolbars.OptionSet("Align");
            Infragistics.Win.UltraWinToolbars.OptionSet LockWindowLayout = new Infragistics.Win.UltraWinToolbars.OptionSet("LockWindowLayout");
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Menu Bar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Window");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileSelriDex");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EventLabel");
            Infragistics.Win.UltraWinToolbars.TextBoxTool TextBoxTool19 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("EventText");
            Infragistics.Win.UltraWinToolbars.UltraToolbar DefaultToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveDisplaySettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ListTool MRUList = new Infragistics.Win.UltraWinToolbars.ListTool("MRUList");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Window");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowAdvancedSettings", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Lock Window Layout", "LockWindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Unlock Window Layout", "LockWindowLayout");
            Infragistics.Win.UltraWinToolbars.MdiWindowListTool ToolBase23 = new Infragistics.Win.UltraWinToolbars.MdiWindowListTool("MDIWindowListTool1");
            Infragistics.Win.UltraWinToolbars.MdiWindowListTool MDIWindowListTool1 = new Infragistics.Win.UltraWinToolbars.MdiWindowListTool("MDIWindowListTool1");
            Infragistics.Win.UltraWinToolbars.ListTool ListTool1 = new Infragistics.Win.UltraWinToolbars.ListTool("MRUList");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Record", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Record", "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", "");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool TextBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("NetworkNeoFox");
            Infragistics.Win.UltraWinToolbars.TextBoxTool TextBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("SerialNeoFox");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LCDTest");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Auto Connect", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenSensorCalibrationFile");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Calibration");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadSensorCalibration");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewCalibrationData");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadSensorCalibration");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveSensorCalibration");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.UltraWinToolbars.TextBoxTool ToolBase24 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("EventText");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool ToolBase25 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("textEvent");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EventLabel");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase27 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewCalibrationData");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelriDexSetup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelriDexCalibration");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelriDexSensor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveHardwareSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreHardwareSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FirmwareUpdate");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowEventsOnCharts", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisableNeoFoxOnExit", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowEventsOnCharts", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FirmwareUpdate");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase39 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewNew");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ToolBase40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Basic Settings", "InterfaceMode");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToolBase41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About NeoFox Viewer");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase42 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("About");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About NeoFox Viewer");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Data Logging");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Restore Graph Layout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Lock Window Layout", "LockWindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Unlock Window Layout", "LockWindowLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DisableNeoFoxOnExit", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowAdvancedSettings", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveHardwareSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreHardwareSettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveDisplaySettings");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelriDexCalibration");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelriDexSensor");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelriDexSetup");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolBase43 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FileSelriDex");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportSystem");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportSystem");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MathChannelsSetup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GaugeSetup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About NeoFox Viewer");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GaugeSetup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportSystem");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportSystem");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportDevice...");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportDevice");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MathChannelsSetup");

            this.tabManager = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this._frmMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.SlowTimer = new System.Windows.Forms.Timer(this.components);
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.picLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.MainUltraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainUltraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // tabManager
            // 
            this.tabManager.AllowMaximize = true;
            this.tabManager.AllowNestedTabGroups = Infragistics.Win.DefaultableBoolean.True;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.tabManager.Appearance = appearance1;
            this.tabManager.BorderStyle = Infragistics.Win.UltraWinTabbedMdi.MdiClientBorderStyle.ThreeDInset;
            this.tabManager.MdiParent = this;
            this.tabManager.SplitterBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.tabManager.TabGroupSettings.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab;
            this.tabManager.TabGroupSettings.MinTabWidth = 150;
            this.tabManager.TabGroupSettings.ScrollArrowStyle = Infragistics.Win.UltraWinTabs.ScrollArrowStyle.WindowsXP;
            this.tabManager.TabGroupSettings.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.True;
            this.tabManager.TabGroupSettings.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
            this.tabManager.TabGroupSettings.TabPadding = new System.Drawing.Size(8, 2);
            this.tabManager.TabGroupSettings.TabSizing = Infragistics.Win.UltraWinTabs.TabSizing.Justified;
            this.tabManager.TabGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Flat;
            this.tabManager.TabSettings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            this.tabManager.TabSettings.DisplayFormIcon = Infragistics.Win.DefaultableBoolean.True;
            this.tabManager.TabSettings.HotTrack = Infragistics.Win.DefaultableBoolean.True;
            appearance2.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.tabManager.TabSettings.SelectedTabAppearance = appearance2;
            appearance19.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            appearance19.FontData.BoldAsString = "False";
            appearance19.FontData.Name = "Tahoma";
            appearance19.FontData.SizeInPoints = 10F;
            appearance19.ForeColor = System.Drawing.Color.White;
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            appearance19.TextVAlignAsString = "Middle";
            this.tabManager.TabSettings.TabAppearance = appearance19;
            this.tabManager.TabSettings.TabCloseAction = Infragistics.Win.UltraWinTabbedMdi.MdiTabCloseAction.Close;
            this.tabManager.InitializeTab += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.tabManager_InitializeTab);
            this.tabManager.TabSelecting += new Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventHandler(this.ultraTabbedMdiManager1_TabSelecting);
            this.tabManager.TabSelected += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.ultraTabbedMdiManager1_TabSelected);
            this.tabManager.TabMoved += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.ultraTabbedMdiManager1_TabMoved);
            this.tabManager.TabActivated += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.ultraTabbedMdiManager1_TabActivated);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "oes";
            this.saveFileDialog1.Filter = "Viewer Data Files (*.oes)|*.oes";
            this.saveFileDialog1.Title = "Save Viewer Data File...";
            // 
            // _frmMain_Toolbars_Dock_Area_Right
            // 
            this._frmMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this._frmMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._frmMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.Color.White;
            this._frmMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1067, 29);
            this._frmMain_Toolbars_Dock_Area_Right.Name = "_frmMain_Toolbars_Dock_Area_Right";
            this._frmMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 705);
            this._frmMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.MainUltraToolbarsManager;
            // 
            // _frmMain_Toolbars_Dock_Area_Left
            // 
            this._frmMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this._frmMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._frmMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.Color.White;
            this._frmMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 29);
            this._frmMain_Toolbars_Dock_Area_Left.Name = "_frmMain_Toolbars_Dock_Area_Left";
            this._frmMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 705);
            this._frmMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.MainUltraToolbarsManager;
            // 
            // _frmMain_Toolbars_Dock_Area_Top
            // 
            this._frmMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this._frmMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._frmMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.Color.White;
            this._frmMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._frmMain_Toolbars_Dock_Area_Top.Name = "_frmMain_Toolbars_Dock_Area_Top";
            this._frmMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1067, 29);
            this._frmMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.MainUltraToolbarsManager;
            // 
            // _frmMain_Toolbars_Dock_Area_Bottom
            // 
            this._frmMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._frmMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this._frmMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._frmMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.Color.White;
            this._frmMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 734);
            this._frmMain_Toolbars_Dock_Area_Bottom.Name = "_frmMain_Toolbars_Dock_Area_Bottom";
            this._frmMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1067, 0);
            this._frmMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.MainUltraToolbarsManager;
            // 
            // SlowTimer
            // 
            this.SlowTimer.Tick += new System.EventHandler(this.SlowTimer_Tick);
            // 
            // exportFileDialog
            // 
            this.exportFileDialog.DefaultExt = "csv";
            this.exportFileDialog.Filter = "Comma Delimited Files (*.csv)|*.csv";
            this.exportFileDialog.Title = "Export Data File...";
            // 
            // picLogo
            // 
            this.picLogo.BorderShadowColor = System.Drawing.Color.Empty;
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLogo.Image = ((object)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(0, 29);
            this.picLogo.Name = "picLogo";
            this.picLogo.Padding = new System.Drawing.Size(100, 100);
            this.picLogo.Size = new System.Drawing.Size(1067, 705);
            this.picLogo.TabIndex = 5;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.DefaultExt = "oes";
            this.OpenFileDialog1.Filter = "Viewer Data Files (*.oes)|*.oes";
            this.OpenFileDialog1.Title = "Select Viewer Data File...";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // MainUltraToolbarsManager
            // 
            this.MainUltraToolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            appearance3.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.MainUltraToolbarsManager.Appearance = appearance3;
            this.MainUltraToolbarsManager.DesignerFlags = 1;
            appearance4.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            appearance4.ForeColor = System.Drawing.Color.White;
            this.MainUltraToolbarsManager.DockAreaAppearance = appearance4;
            this.MainUltraToolbarsManager.DockWithinContainer = this;
            this.MainUltraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.MainUltraToolbarsManager.LockToolbars = true;
            this.MainUltraToolbarsManager.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Slide;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            this.MainUltraToolbarsManager.MenuSettings.Appearance = appearance5;
            appearance6.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance6.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance6.ForeColor = System.Drawing.Color.White;
            this.MainUltraToolbarsManager.MenuSettings.HotTrackAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this.MainUltraToolbarsManager.MenuSettings.IconAreaAppearance = appearance7;
            InterfaceMode.AllowAllUp = false;
            LockWindowLayout.AllowAllUp = false;
            this.MainUltraToolbarsManager.OptionSets.Add(InterfaceMode);
            this.MainUltraToolbarsManager.OptionSets.Add(Align);
            this.MainUltraToolbarsManager.OptionSets.Add(LockWindowLayout);
            this.MainUltraToolbarsManager.ShowFullMenusDelay = 500;
            this.MainUltraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2000;
            // 
            // UltraToolbar4
            // 
            UltraToolbar4.DockedColumn = 0;
            UltraToolbar4.DockedRow = 0;
            UltraToolbar4.FloatingLocation = new System.Drawing.Point(535, 189);
            UltraToolbar4.FloatingSize = new System.Drawing.Size(207, 84);
            UltraToolbar4.IsMainMenuBar = true;
            ButtonTool10.InstanceProps.IsFirstInGroup = true;
            TextBoxTool19.InstanceProps.Width = 199;
            UltraToolbar4.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PopupMenuTool11,
            PopupMenuTool3,
            PopupMenuTool8,
            PopupMenuTool18,
            PopupMenuTool9,
            ButtonTool10,
            TextBoxTool19});
            UltraToolbar4.Text = "Menu Bar";
            // 
            // DefaultToolbar2
            // 
            DefaultToolbar2.DockedColumn = 0;
            DefaultToolbar2.DockedRow = 1;
            DefaultToolbar2.FloatingLocation = new System.Drawing.Point(897, 166);
            DefaultToolbar2.FloatingSize = new System.Drawing.Size(137, 72);
            ButtonTool1.InstanceProps.IsFirstInGroup = true;
            ButtonTool11.InstanceProps.Caption = "Open";
            ButtonTool12.InstanceProps.Caption = "Save";
            DefaultToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool1,
            ButtonTool11,
            ButtonTool12});
            DefaultToolbar2.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.RightOfImage;
            DefaultToolbar2.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            DefaultToolbar2.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            DefaultToolbar2.Text = "Standard";
            DefaultToolbar2.Visible = false;
            this.MainUltraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            UltraToolbar4,
            DefaultToolbar2});
            this.MainUltraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.MainUltraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.MainUltraToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
            this.MainUltraToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.MainUltraToolbarsManager.ToolbarSettings.PaddingRight = 8;
            // 
            // ToolBase2
            // 
            ToolBase2.SharedPropsInternal.Caption = "&File";
            ButtonTool13.InstanceProps.IsFirstInGroup = true;
            ButtonTool9.InstanceProps.IsFirstInGroup = true;
            ButtonTool14.InstanceProps.IsFirstInGroup = true;
            ToolBase2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool7,
            ButtonTool8,
            ButtonTool13,
            ButtonTool9,
            ButtonTool14,
            MRUList});
            appearance8.Image = ((object)(resources.GetObject("appearance7.Image")));
            ButtonTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance8;
            appearance9.Image = ((object)(resources.GetObject("appearance8.Image")));
            ButtonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            ButtonTool4.SharedPropsInternal.Caption = "Open Trend Data...";
            ButtonTool4.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            ButtonTool4.SharedPropsInternal.ToolTipText = "Open NeoFox File...";
            ToolBase3.SharedPropsInternal.Caption = "E&xit";
            ToolBase3.SharedPropsInternal.MergeOrder = 20;
            ToolBase4.SharedPropsInternal.Caption = "&Close";
            ToolBase4.SharedPropsInternal.MergeOrder = 20;
            ToolBase5.SharedPropsInternal.Caption = "&Window";
            ToolBase5.SharedPropsInternal.MergeOrder = 999;
            ToolBase6.InstanceProps.IsFirstInGroup = true;
            ToolBase7.Checked = true;
            ToolBase7.InstanceProps.IsFirstInGroup = true;
            ToolBase7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ToolBase8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ToolBase5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolBase6,
            ToolBase7,
            ToolBase8,
            ToolBase23});
            MDIWindowListTool1.DisplayCloseWindowsCommand = Infragistics.Win.UltraWinToolbars.MdiWindowListCommandDisplayStyle.Hide;
            MDIWindowListTool1.SharedPropsInternal.Caption = "MDIWindowListTool1";
            ListTool1.DisplayCheckmark = false;
            ListTool1.MaxItemsToDisplay = 10;
            ListTool1.SharedPropsInternal.Caption = "MRUList";
            ListTool1.SharedPropsInternal.MergeOrder = 20;
            ToolBase9.SharedPropsInternal.Caption = "&Tools";
            ToolBase9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolBase10,
            ToolBase11});
            appearance10.Image = ((object)(resources.GetObject("appearance9.Image")));
            ButtonTool15.SharedPropsInternal.AppearancesLarge.Appearance = appearance10;
            appearance11.Image = ((object)(resources.GetObject("appearance10.Image")));
            ButtonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            ButtonTool15.SharedPropsInternal.Caption = "Save Trend Data...";
            ButtonTool15.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            ButtonTool15.SharedPropsInternal.ToolTipText = "Save NeoFox File...";
            appearance13.Image = ((object)(resources.GetObject("appearance11.Image")));
            ToolBase1.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = ((object)(resources.GetObject("appearance12.Image")));
            ToolBase1.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            ToolBase1.SharedPropsInternal.Caption = "Connect to Hardware...";
            ToolBase1.SharedPropsInternal.CustomizerCaption = "Connect";
            ToolBase1.SharedPropsInternal.ToolTipText = "New NeoFox Connection...";
            appearance15.Image = ((object)(resources.GetObject("appearance13.Image")));
            ToolBase12.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = ((object)(resources.GetObject("appearance14.Image")));
            ToolBase12.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            ToolBase12.SharedPropsInternal.Caption = "Record";
            ToolBase12.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance17.Image = ((object)(resources.GetObject("appearance15.Image")));
            ToolBase13.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = ((object)(resources.GetObject("appearance16.Image")));
            ToolBase13.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            ToolBase13.SharedPropsInternal.Caption = "Stop";
            ToolBase13.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            TextBoxTool1.SharedPropsInternal.Caption = "New Network &NeoFox Connection:";
            TextBoxTool2.SharedPropsInternal.Caption = "New Serial &Port NeoFox Connection:";
            ToolBase16.Checked = true;
            ToolBase16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ToolBase16.SharedPropsInternal.Caption = "Automatically Connect to Hardware";
            ToolBase16.SharedPropsInternal.CustomizerCaption = "Automatically Connect to USB";
            ToolBase16.SharedPropsInternal.StatusText = "Automatically Connect to USB";
            ToolBase16.SharedPropsInternal.ToolTipText = "Automatically Connect to USB";
            ToolBase17.SharedPropsInternal.Caption = "Read Calibration File...";
            ToolBase18.SharedPropsInternal.Caption = "&Calibration";
            ToolBase18.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ToolBase18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool2});
            ToolBase19.SharedPropsInternal.Caption = "Oxygen Calibration...";
            ToolBase20.SharedPropsInternal.Caption = "Open Sensor Calibration...";
            ToolBase20.SharedPropsInternal.Visible = false;
            ToolBase21.SharedPropsInternal.Caption = "Save Sensor Calibration...";
            ToolBase21.SharedPropsInternal.Visible = false;
            ToolBase22.SharedPropsInternal.Caption = "Export...";
            appearance22.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance22.BackColorDisabled = System.Drawing.Color.Silver;
            appearance22.BorderColor = System.Drawing.Color.Black;
            appearance22.ForeColor = System.Drawing.Color.Black;
            ToolBase24.EditAppearance = appearance22;
            ToolBase24.SharedPropsInternal.Enabled = false;
            ToolBase25.SharedPropsInternal.Caption = "textEvent";
            ToolBase26.SharedPropsInternal.Caption = "                         Enter New Event:";
            ToolBase26.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ToolBase27.SharedPropsInternal.Caption = "&Options";
            ToolBase32.InstanceProps.IsFirstInGroup = true;
            ToolBase34.InstanceProps.IsFirstInGroup = true;
            ToolBase35.Checked = true;
            ToolBase35.InstanceProps.IsFirstInGroup = true;
            ToolBase35.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ToolBase27.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolBase28,
            ToolBase29,
            ToolBase30,
            ToolBase31,
            ToolBase32,
            ToolBase33,
            ToolBase34,
            ToolBase35,
            ToolBase36});
            ToolBase37.Checked = true;
            ToolBase37.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ToolBase37.SharedPropsInternal.Caption = "Show Events On Charts";
            ToolBase38.SharedPropsInternal.Caption = "Firmware Update...";
            ToolBase39.SharedPropsInternal.Caption = "&View";
            ToolBase40.Checked = true;
            ToolBase40.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ToolBase40.OptionSetKey = "InterfaceMode";
            ToolBase40.SharedPropsInternal.Caption = "Basic Settings";
            PopupMenuTool1.SharedPropsInternal.Caption = "&Help";
            PopupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolBase41});
            ToolBase42.SharedPropsInternal.Caption = "About";
            ButtonTool16.SharedPropsInternal.Caption = "&About Zallabex Viewer";
            ButtonTool17.SharedPropsInternal.Caption = "Data Logging...";
            ButtonTool19.SharedPropsInternal.Caption = "Restore Graph Layout";
            ButtonTool5.Checked = true;
            ButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ButtonTool5.OptionSetKey = "LockWindowLayout";
            ButtonTool5.SharedPropsInternal.Caption = "Lock Window Layout";
            ButtonTool20.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            ButtonTool20.OptionSetKey = "LockWindowLayout";
            ButtonTool20.SharedPropsInternal.Caption = "Unlock Window Layout";
            ButtonTool21.SharedPropsInternal.Caption = "Disable Device On Close";
            ButtonTool6.SharedPropsInternal.Caption = "Show Advanced Settings";
            ButtonTool22.SharedPropsInternal.Caption = "Save Hardware Settings...";
            ButtonTool23.SharedPropsInternal.Caption = "Restore Default Hardware Settings...";
            ButtonTool24.SharedPropsInternal.Caption = "Save Chart/Gauge/Logging Setup...";
            ButtonTool25.SharedPropsInternal.Caption = "Analyte Calibration...";
            ButtonTool26.SharedPropsInternal.Caption = "MOSA Sensor Calibration...";
            ButtonTool27.SharedPropsInternal.Caption = "Sensor Setup...";
            ToolBase43.SharedPropsInternal.Caption = "&File";
            ButtonTool30.InstanceProps.IsFirstInGroup = true;
            ButtonTool33.InstanceProps.IsFirstInGroup = true;
            ToolBase43.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool28,
            ButtonTool29,
            ButtonTool30,
            ButtonTool31,
            ButtonTool32,
            ButtonTool33});
            ButtonTool3.SharedPropsInternal.Caption = "Gauge Setup...";
            ButtonTool34.SharedPropsInternal.Caption = "Export System Setup...";
            ButtonTool35.SharedPropsInternal.Caption = "Import System Setup...";
            ButtonTool36.SharedPropsInternal.Caption = "Import Device Setup...";
            ButtonTool37.SharedPropsInternal.Caption = "Export Device Setup...";
            ButtonTool38.SharedPropsInternal.Caption = "Math Channels Setup...";
            this.MainUltraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ToolBase2,
            ButtonTool4,
            ToolBase3,
            ToolBase4,
            ToolBase5,
            MDIWindowListTool1,
            ListTool1,
            ToolBase9,
            ButtonTool15,
            ToolBase1,
            ToolBase12,
            ToolBase13,
            TextBoxTool1,
            TextBoxTool2,
            ToolBase15,
            ToolBase16,
            ToolBase17,
            ToolBase18,
            ToolBase19,
            ToolBase20,
            ToolBase21,
            ToolBase22,
            ToolBase24,
            ToolBase25,
            ToolBase26,
            ToolBase27,
            ToolBase37,
            ToolBase38,
            ToolBase39,
            ToolBase40,
            PopupMenuTool1,
            ToolBase42,
            ButtonTool16,
            ButtonTool17,
            ButtonTool19,
            ButtonTool5,
            ButtonTool20,
            ButtonTool21,
            ButtonTool6,
            ButtonTool22,
            ButtonTool23,
            ButtonTool24,
            ButtonTool25,
            ButtonTool26,
            ButtonTool27,
            ToolBase43,
            ButtonTool3,
            ButtonTool34,
            ButtonTool35,
            ButtonTool36,
            ButtonTool37,
            ButtonTool38});
            this.MainUltraToolbarsManager.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.MainUltraToolbarsManager.Visible = false;
            this.MainUltraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.MainUltraToolbarsManager_ToolClick);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1067, 734);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Top);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.Text = "Zallabex Viewer";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MdiChildActivate += new System.EventHandler(this.Form1_MdiChildActivate);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.Move += new System.EventHandler(this.frmMain_Move);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.tabManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainUltraToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
