/*
 * Dialog that reads a binary image file into memory, sends it to a connected board through the
 * parent device form's interface, and then tells the board to program it. Either the Download
 * button or the Shown event (when a path was passed in) calls DoDownload, which resolves the path,
 * reads the bytes and disables the buttons around DownloadFile. DownloadFile sends 1024-byte
 * frames with pauses, computes a byte checksum, and polls CheckDownloadComplete until the board's
 * counters agree. It then sends the program parameter, waits a fixed time and closes the form.
 * strPath decides whether the user is prompted, and UpdateType picks the file filter, the heading
 * and the parameter sent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace NeoFoxViewer
{
    public class frmDownload : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once in the constructor and never changed. DoDownload, DownloadFile and the Shown
        /// handler each test it for null to choose between the interactive and the silent path.
        /// </summary>
        private string strPath;
        /// <summary>
        /// Read by the Load handler and by DownloadFile's switch. Each switch has a case only for
        /// NEOFOX_FIRMWARE.
        /// </summary>
        DeviceInterface.NeoFoxUpdateType UpdateType;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code 
        /// <summary>
        /// A null strPathname means the user picks the file. A non-null one starts the download as
        /// soon as the form is shown.
        /// </summary>
        public frmDownload(frmDevice frmParentDevice, string strPathname, DeviceInterface.NeoFoxUpdateType rut)
        {
            // The fields are assigned before InitializeComponent, whose Load and Shown handlers
            // read them once the form is displayed.
            frmParent = frmParentDevice;
            strPath = strPathname;
            UpdateType = rut;
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list. 
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progDownload;
        private Infragistics.Win.Misc.UltraButton butOK;
        private Infragistics.Win.Misc.UltraButton butDownload;
        private Infragistics.Win.Misc.UltraLabel labelTitle;
        /// <summary>
        /// The designer's generic filter stays in place unless the Load handler replaces it for a
        /// firmware update.
        /// </summary>
        internal System.Windows.Forms.OpenFileDialog OpenFileDialogCal;
        private Infragistics.Win.Misc.UltraLabel textUpdateType;

        /// <summary>
        /// Its ChartSupport.DevInterface is the only route to the device. It is passed by ref to
        /// DownloadFile and CheckDownloadComplete, which read it but never reassign it.
        /// </summary>
        private frmDevice frmParent;
       /// <summary>
       /// InitializeComponent wires this to the Download button's Click, not to the OK button.
       /// </summary>
       private void lang_OK_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            DoDownload();
        }

        private void DoDownload()
        {
            string strPathname;

            // A local copy keeps the chosen file out of strPath, so a later click opens the dialog
            // again and the prompts stay on.
            strPathname = strPath;

            // The file dialog opens only when no path was passed in. Cancelling it ends the
            // download attempt.
            if (strPathname == null)
            {
                System.Windows.Forms.DialogResult result = OpenFileDialogCal.ShowDialog();

                if (result != System.Windows.Forms.DialogResult.OK)
                    return;

                strPathname = OpenFileDialogCal.FileName;
            }

            // Checking first gives a message box for a missing file instead of an exception from
            // the FileStream constructor.
            if (!(System.IO.File.Exists(strPathname)))
            {
                System.Windows.Forms.MessageBox.Show("The file does not exist", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // FileMode.Open with read access opens only an existing file and never creates or
            // changes it.
            FileStream fs = new FileStream(strPathname, FileMode.Open, FileAccess.Read);
            if (fs == null)
            {
                System.Windows.Forms.MessageBox.Show("The file cannot be opened", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            BinaryReader reader = new BinaryReader(fs);

            // Reads the whole file in one call. ReadBytes returns a shorter array only if the
            // stream ends early.
            byte[] download_bytes = reader.ReadBytes((int)fs.Length);
            if (download_bytes == null)
            {
                reader.Close();
                fs.Close();
                System.Windows.Forms.MessageBox.Show("The file cannot be read", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // The file is closed before the slow transfer starts, so it is not held open while
            // frames are sent.
            reader.Close();
            fs.Close();

            // DoEvents runs during the transfer, so the buttons stay disabled to keep a click from
            // starting a second download.
            butDownload.Enabled = false;
            butOK.Enabled = false;

            // The buttons are re-enabled after every return from DownloadFile, whether it failed
            // early or finished.
            DownloadFile(ref frmParent, ref download_bytes);

            butDownload.Enabled = true;
            butOK.Enabled = true;

        }

        /// <summary>
        /// Wired to the OK button's Click by InitializeComponent.
        /// </summary>
        private void lang_Cancel_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
  
        }

        /// <summary>
        /// Reads the board's download counters and returns true only when nothing was dropped or
        /// flagged, the frame count matches and the checksum agrees. bPrompt decides whether a
        /// failure is shown to the user.
        /// </summary>
        private bool CheckDownloadComplete(ref frmDevice frm, ref byte[] DownloadBytes, bool bPrompt, int chksum, int TotalFrames )
        {
            int IntChksum;
            int FramesRxed;
            int FramesDropped;
            int Errors;

            // Each counter is read from the device interface at call time and cast to int.
            // Repeated calls can therefore see values the board has updated since the last call.
            IntChksum = (int)frm.ChartSupport.DevInterface.NEOFOX_DOWNLOAD_CHKSUM;
            FramesRxed = (int)frm.ChartSupport.DevInterface.NEOFOX_DOWNLOAD_FRAMES;
            FramesDropped = (int)frm.ChartSupport.DevInterface.NEOFOX_DOWNLOAD_FRAMES_DROP;
            Errors = (int)frm.ChartSupport.DevInterface.NEOFOX_DOWNLOAD_ERRORS;

            // The board's frame counter must equal TotalFrames - 1, the index of the last frame
            // sent, not the frame count. Any dropped frame or reported error fails the check
            // before the checksum is compared.
            if ((FramesDropped > 0) || (Errors > 0) || (FramesRxed != (TotalFrames - 1)))
            {
                // With bPrompt false, as in the polling loop, a failure only returns false and
                // leaves the label and cursor unchanged.
                if (bPrompt)
                {
                    // Restores the cursor that DownloadFile set to wait, so the message box shows
                    // a normal pointer.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    this.labelTitle.Text = "Error during update";
                    this.labelTitle.Refresh();
                    System.Windows.Forms.MessageBox.Show("There were errors during the file download", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

                return false;
            }

            // Reached only when the frame counts agree. A board checksum of 44 against a computed
            // 44 passes.
            if (chksum != IntChksum)
            {
                if (bPrompt)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    this.labelTitle.Text = "Error during update";
                    this.labelTitle.Refresh();
                    System.Windows.Forms.MessageBox.Show("There were data errors during the file transfer", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sends the image frame by frame, waits for the board to confirm it, then triggers
        /// programming. The device must be connected (USBHandle not negative).
        /// </summary>
        private unsafe void DownloadFile(ref frmDevice frm, ref byte[] DownloadBytes)
        {
            if (frm == null)
            {
                System.Windows.Forms.MessageBox.Show("Invalid Parent Form", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // A negative handle stops the download before any prompt, cursor change or transfer.
            if (frm.ChartSupport.DevInterface.USBHandle < 0)
            {
                System.Windows.Forms.MessageBox.Show("The device is not connected", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // A passed-in path skips this confirmation and the completion message, so an automatic
            // update runs without prompts.
            if (strPath == null)
            {
                // Answering No returns before the cursor changes or anything is sent.
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Are you sure?\r\n\r\nThis will replace the existing configuration", "Upgrade Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.No)
                    return;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int frames;
            // Rounds up to whole 1 KB frames: 2500 bytes gives (2500 + 1023) / 1024 = 3 frames,
            // the last holding 452 bytes. An empty file gives 0 frames, so nothing is sent.
            frames = (DownloadBytes.Length + (1024 - 1)) / 1024;

            // Value is reset before Maximum changes, so it always stays in range. For 3 frames the
            // bar then shows 1, 2 and 3.
            progDownload.Value = 0;
            progDownload.Minimum = 0;
            progDownload.Maximum = frames;

            this.labelTitle.Text = "Downloading...DO NOT POWER OFF BOARD";
            this.labelTitle.Appearance.ForeColor = Color.IndianRed;
            this.labelTitle.Refresh();


            int i;
            for (i = 0; i < frames; i++)
            {
                int length;

                // Bytes left from this frame's offset, capped at one frame, so only the last frame
                // can be shorter.
                length = DownloadBytes.Length - (i * 1024);
                // For the third frame of a 2500-byte file, 2500 - 2048 = 452, which is below the
                // cap and kept as is.
                if (length > 1024)
                    length = 1024;

                int index;
                // The start offset of frame i in the array: 0, 1024, 2048 and so on.
                index = i * 1024;

                // Pins the array so the pointer stays valid for the native call. Each call passes
                // the total length, frame count and frame index along with this frame's bytes.
                fixed (byte* p = &DownloadBytes[index])
                {
                    DeviceInterface.DeviceSendFirmwareData(frm.ChartSupport.DevInterface.USBHandle, DownloadBytes.Length, frames, i, length, p);
                }

                // Clamps the progress value to the bar's maximum.
                if ((i + 1) > progDownload.Maximum)
                    progDownload.Value = progDownload.Maximum;
                else
                    progDownload.Value = (i + 1);

                // An explicit repaint is needed because messages are pumped only after every 20th
                // frame.
                this.progDownload.Refresh();

                int sleeptime;

                // Waits 100 ms after each frame and 1000 ms after the first before sending the
                // next.
                sleeptime = 100;
                 if (i == 0)
                    sleeptime = 1000;

                DateTime EndTime;

                // EndTime holds the moment the wait began, and span measures the time elapsed
                // since then. The wait therefore ends within about one 5 ms sleep after sleeptime.
                EndTime = DateTime.Now;
                TimeSpan span;

                do
                {
                    // Frame 0's 1000 ms wait also pumps messages, because 0 % 20 is 0.
                    System.Threading.Thread.Sleep(5);
                    // Messages are pumped only while waiting after every 20th frame, so the window
                    // is mostly unresponsive during the transfer.
                    if ((i%20) == 0)
                        System.Windows.Forms.Application.DoEvents();
                    span = DateTime.Now - EndTime;
                } while (span.TotalMilliseconds < sleeptime);
            }

            this.labelTitle.Text = "Waiting for confirmation......DO NOT POWER OFF BOARD";
            this.labelTitle.Refresh();

            // Byte sum that wraps modulo 256: bytes 200 and 100 give 44. The same value is
            // compared with the board's checksum and sent with the program command.
            byte b = 0;
            for(i = 0; i < DownloadBytes.Length; i++)
                b += DownloadBytes[i];

            int numtries;

            // Polls silently for up to 20 × 100 ms while the board finishes counting. The check
            // after the loop repeats once with prompting, so the error is only reported after the
            // board has had this time.
            for (numtries = 0; numtries < 20; numtries++)
            {
                // Sleeping before each read gives the board 100 ms before its counters are first
                // checked, about 2 s across all tries.
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();


                // A success breaks out early. After 20 silent failures the loop simply ends, and
                // the prompted check below decides the outcome.
                if (CheckDownloadComplete(ref frm, ref DownloadBytes, false, b, frames))
                    break;
            }

            // On failure the label shows the error, the cursor is already default and the form
            // stays open.
            if (!CheckDownloadComplete(ref frm, ref DownloadBytes, true, b, frames))
                return;

            this.labelTitle.Text = "Programming......DO NOT POWER OFF BOARD";
            this.labelTitle.Refresh();
            // NEOFOX_ID is the value p1 keeps when the switch has no case for UpdateType.
            DeviceInterface.Parameter p1 = DeviceInterface.Parameter.NEOFOX_ID;

            switch (UpdateType)
            {
                case DeviceInterface.NeoFoxUpdateType.NEOFOX_FIRMWARE:
                    p1 = DeviceInterface.Parameter.NEOFOX_UPDATE_FIRMWARE;
                    break;
            }

            // The checksum goes out with the program command. For update types other than
            // firmware, p1 keeps its NEOFOX_ID default.
            if (p1 > 0)
                frm.ChartSupport.DevInterface.SetParameterValue(p1, (int)b, false);

            // The bar is reused for the timed programming wait as a 0–100 percentage.
            progDownload.Value = 0;
            progDownload.Minimum = 0;
            progDownload.Maximum = 100;

            // Start time of the fixed programming wait, measured against maxt.
            DateTime dt = DateTime.Now;
            TimeSpan t;
            // Fixed 4 s wait for programming, shown as a percentage: 2000 ms elapsed gives 2000 ×
            // 100 / 4000 = 50.
            int maxt = 4000;
            do
            {
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
                t = DateTime.Now - dt;
                int i1 = (int)(t.TotalMilliseconds * 100 / maxt);
                // The last pass can run past 4000 ms. For example, 4040 ms gives 101, which is
                // clamped to 100.
                if (i1 > progDownload.Maximum)
                    progDownload.Value = progDownload.Maximum;
                else
                    progDownload.Value = i1;
                progDownload.Refresh();

            } while (t.TotalMilliseconds < maxt);


            // The label reads "Firmware update complete" whatever the update type.
            this.labelTitle.Text = "Firmware update complete";
            this.labelTitle.Appearance.ForeColor = Color.Black;
            this.labelTitle.Refresh();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (strPath == null)
            {
                System.Windows.Forms.MessageBox.Show("Firmware programming was completed\n\nThe board should automatically reset", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            // The dialog closes only on success. Every early return leaves it open with the
            // buttons re-enabled.
            this.Close();
        }

        /// <summary>
        /// Runs after the form is visible, so an automatic download started here shows its label
        /// and progress bar.
        /// </summary>
        private void frmFirmware_Shown(object sender, System.EventArgs e)
        {
            this.textUpdateType.Refresh();
            if (strPath != null)
                DoDownload();
        }

 
        /// <summary>
        /// Runs before Shown, so the filter and heading are already set when an automatic download
        /// begins.
        /// </summary>
        private void frmDownload_Load(object sender, System.EventArgs e)
        {
            this.Icon = frmMain.GetCompanyIcon();

            switch (UpdateType)
            {
                case DeviceInterface.NeoFoxUpdateType.NEOFOX_FIRMWARE:
                    this.OpenFileDialogCal.Filter = "Firmware Binary Image Files (*.bin)|*.bin";
                    this.textUpdateType.Text = "Firmware Update";
                    break;
            }

            this.textUpdateType.Refresh();
        }

        /// <summary>
        /// Builds the layout and wires the Download button to lang_OK_Click, the OK button to
        /// lang_Cancel_Click, and the Load and Shown events. The OK button also carries
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownload));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.progDownload = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.butOK = new Infragistics.Win.Misc.UltraButton();
            this.butDownload = new Infragistics.Win.Misc.UltraButton();
            this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this.OpenFileDialogCal = new System.Windows.Forms.OpenFileDialog();
            this.textUpdateType = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // progDownload
            // 
            this.progDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance1.ForeColor = System.Drawing.Color.White;
            this.progDownload.Appearance = appearance1;
            this.progDownload.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.Color.IndianRed;
            appearance2.BackColor2 = System.Drawing.Color.DarkRed;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            this.progDownload.FillAppearance = appearance2;
            this.progDownload.Location = new System.Drawing.Point(13, 72);
            this.progDownload.Name = "progDownload";
            this.progDownload.Size = new System.Drawing.Size(388, 32);
            this.progDownload.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.progDownload.TabIndex = 1;
            this.progDownload.Text = "[Formatted]";
            this.progDownload.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // butOK
            // 
            this.butOK.AcceptsFocus = false;
            this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance3.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance3.FontData.BoldAsString = "True";
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            this.butOK.Appearance = appearance3;
            this.butOK.AutoSize = true;
            this.butOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            this.butOK.CausesValidation = false;
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            appearance4.BorderColor = System.Drawing.Color.Goldenrod;
            appearance4.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butOK.HotTrackAppearance = appearance4;
            this.butOK.ImageSize = new System.Drawing.Size(24, 24);
            this.butOK.Location = new System.Drawing.Point(300, 122);
            this.butOK.MinimumSize = new System.Drawing.Size(100, 39);
            this.butOK.Name = "butOK";
            this.butOK.Padding = new System.Drawing.Size(8, 0);
            appearance5.BorderColor = System.Drawing.Color.Orange;
            appearance5.BorderColor2 = System.Drawing.Color.Orange;
            this.butOK.PressedAppearance = appearance5;
            this.butOK.ShowFocusRect = false;
            this.butOK.ShowOutline = false;
            this.butOK.Size = new System.Drawing.Size(100, 39);
            this.butOK.TabIndex = 243;
            this.butOK.Text = "OK";
            this.butOK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butOK.Click += new System.EventHandler(this.lang_Cancel_Click);
            // 
            // butDownload
            // 
            this.butDownload.AcceptsFocus = false;
            this.butDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance6.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance6.FontData.BoldAsString = "True";
            appearance6.ForeColor = System.Drawing.Color.White;
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            this.butDownload.Appearance = appearance6;
            this.butDownload.AutoSize = true;
            this.butDownload.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance7.BorderColor = System.Drawing.Color.Goldenrod;
            appearance7.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butDownload.HotTrackAppearance = appearance7;
            this.butDownload.ImageSize = new System.Drawing.Size(24, 24);
            this.butDownload.Location = new System.Drawing.Point(13, 122);
            this.butDownload.MinimumSize = new System.Drawing.Size(130, 39);
            this.butDownload.Name = "butDownload";
            this.butDownload.Padding = new System.Drawing.Size(8, 0);
            appearance8.BorderColor = System.Drawing.Color.Orange;
            appearance8.BorderColor2 = System.Drawing.Color.Orange;
            this.butDownload.PressedAppearance = appearance8;
            this.butDownload.ShowFocusRect = false;
            this.butDownload.ShowOutline = false;
            this.butDownload.Size = new System.Drawing.Size(130, 39);
            this.butDownload.TabIndex = 242;
            this.butDownload.Text = "Download...";
            this.butDownload.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butDownload.Click += new System.EventHandler(this.lang_OK_Click);
            // 
            // labelTitle
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.TextHAlignAsString = "Left";
            appearance9.TextVAlignAsString = "Bottom";
            this.labelTitle.Appearance = appearance9;
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(12, 51);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(243, 15);
            this.labelTitle.TabIndex = 256;
            this.labelTitle.Text = "Press Download, then Select a File to Download";
            // 
            // OpenFileDialogCal
            // 
            this.OpenFileDialogCal.Filter = "Binary Image Files (*.bin)|*.bin";
            this.OpenFileDialogCal.Title = "Select Binary Image File...";
            // 
            // textUpdateType
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.TextHAlignAsString = "Left";
            appearance10.TextVAlignAsString = "Bottom";
            this.textUpdateType.Appearance = appearance10;
            this.textUpdateType.AutoSize = true;
            this.textUpdateType.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textUpdateType.Location = new System.Drawing.Point(12, 15);
            this.textUpdateType.Name = "textUpdateType";
            this.textUpdateType.Size = new System.Drawing.Size(195, 28);
            this.textUpdateType.TabIndex = 257;
            this.textUpdateType.Text = "Firmware Update";
            // 
            // frmDownload
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(412, 173);
            this.Controls.Add(this.textUpdateType);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butDownload);
            this.Controls.Add(this.progDownload);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmDownload";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Software Update";
            this.Load += new System.EventHandler(this.frmDownload_Load);
            this.Shown += new System.EventHandler(this.frmFirmware_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
