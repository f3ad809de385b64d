/*
 * Edits a set of math channel setups in a modal dialog and writes them back to the caller only
 * when the user confirms. The constructor deep-copies the caller's array into mCopy, and the Load
 * handler fills the device and data-type combos. After that, DisplayMathChannel moves one channel
 * at a time between mCopy and the controls whenever the channel selector changes, and prevChannel
 * records which copy the controls currently hold. The button captioned OK saves the channel on
 * screen and refuses to close if its equation does not parse; otherwise it copies every mCopy slot
 * into the caller's array. The button captioned Cancel only closes, and two static helpers read
 * the live setups held by the main form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DravoTec.WinForms;

namespace NeoFoxViewer
{
	/// <summary>
	/// Dialog that edits the math channel setups on deep copies and writes them back into the
	/// caller's array only when ultraButtonClose_Click runs.
	/// </summary>
	public class frmMathSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// The caller's array; its slots are replaced on OK, so the caller sees the edits through
		/// its own reference.
		/// </summary>
		private Globals.MathChannelSetup[] mOriginal;
		/// <summary>
		/// Working copies with the same indices as mOriginal; every edit lands here first, and
		/// DisplayMathChannel indexes this array with the selector value.
		/// </summary>
		private Globals.MathChannelSetup[] mCopy;
		/// <summary>
		/// Only enabled entries are listed as data types, and on save the selected text is turned
		/// back into a stored DataType through GetGraphIndexFromName with this array.
		/// </summary>
		private GraphParams[] GraphInfo;
		/// <summary>
		/// Set in the constructor from frmMain's lists; because Load fills the combos from devName
		/// once, combo position i+1 holds devName[i] as it was at that moment.
		/// </summary>
		private ArrayList devID, devName;
        #region Window Tasks
		/// <summary>
		/// -1 means no channel is loaded in the controls yet, so there is nothing to save on the
		/// first display.
		/// </summary>
		private int prevChannel = -1;

		/// <summary>
		/// Reads frmMain's static device lists, so those lists should be filled before the dialog
		/// is built; mSetup's length sets the size of mCopy.
		/// </summary>
		public frmMathSetup(Globals.MathChannelSetup[] mSetup,GraphParams[] gInfo)
		{
			// devID and devName are used as parallel lists: the same position must hold the ID and
			// the display name of one device.
			this.devID = frmMain.DeviceListID;
			this.devName = frmMain.DeviceListName;
			mOriginal = mSetup;
			GraphInfo = gInfo;
			// Same length as mOriginal so the OK handler can copy slot for slot.
			mCopy = new Globals.MathChannelSetup[mOriginal.Length];
			for(int i=0;i<mOriginal.Length;i++)
			{
                // Deep clones keep edits away from the caller's objects, so closing by the other
                // button leaves them untouched.
                this.mCopy[i] = Globals.MathChannelSetup.DeepClone<Globals.MathChannelSetup>(mOriginal[i]); 
			}
			InitializeComponent();
		}
        /// <summary>
        /// Each combo gets the blank entry first, which DisplayMathChannel relies on when it
        /// selects index 0 for no device and adds 1 to a DataType.
        /// </summary>
        private void frmMathSetup_Load(object sender, EventArgs e)
        {
            this.Icon = frmMain.GetCompanyIcon();
			// The blank entry at index 0 stands for "no device".
			this.comboDeviceA.Items.Add("");
			this.comboDeviceB.Items.Add("");
			this.comboDeviceC.Items.Add("");
			this.comboDeviceD.Items.Add("");

			// All four device combos get the same list in devName order.
			for(int i=0;i<devName.Count;i++)
			{
				this.comboDeviceA.Items.Add(devName[i]);
				this.comboDeviceB.Items.Add(devName[i]);
				this.comboDeviceC.Items.Add(devName[i]);
				this.comboDeviceD.Items.Add(devName[i]);
			}

			this.comboDataTypeA.Items.Add("");
			this.comboDataTypeB.Items.Add("");
			this.comboDataTypeC.Items.Add("");
			this.comboDataTypeD.Items.Add("");
			// Only enabled graphs are offered.
			foreach(GraphParams gp in GraphInfo)
			{
				// DisplayMathChannel selects position DataType + 1 in these combos, so a stored
				// DataType is read as a position among the listed graphs, which are the enabled
				// ones only.
				if(gp.GraphEnabled)
				{
					comboDataTypeA.Items.Add(gp.szText);
					comboDataTypeB.Items.Add(gp.szText);
					comboDataTypeC.Items.Add(gp.szText);
					comboDataTypeD.Items.Add(gp.szText);
				}
			}

			// If setting Value already raised ValueChanged and loaded channel 0, the next call
			// sees prev == next and does nothing.
			this.optionMathSelect.Value = 0;
            // With prevChannel still -1 nothing is saved; channel 0 is loaded and prevChannel
            // becomes 0.
            this.DisplayMathChannel(prevChannel, (int)this.optionMathSelect.Value);
        }
        /// <summary>
        /// Returns null for a negative index and for any exception, such as an index past the end
        /// of MathSetup.
        /// </summary>
        public static Globals.MathChannelSetup GetMathChannel(int index)
        {
            try
            {
                if (index < 0)
                {
                    return null;
                }
                // Reads the live setups held by the main form, not this dialog's copies, so
                // unsaved edits are not seen here. A null formMaster also ends in the catch and
                // returns null.
                return frmMain.formMaster.ChartSupport.Setup.SetupTrend.MathSetup[index];
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// The "Not Selected" placeholder with a null value always comes first. Only enabled, valid
        /// channels with a non-blank name follow, keyed by their index.
        /// </summary>
        public static Infragistics.Win.ValueList GetMathChannelList()
        {
            Infragistics.Win.ValueList values = new Infragistics.Win.ValueList();
            values.ValueListItems.Add(null, "Not Selected");
            // Without a main form the list holds only the placeholder.
            if (frmMain.formMaster == null)
            {
                return values;
            }
            foreach (Globals.MathChannelSetup ch in frmMain.formMaster.ChartSupport.Setup.SetupTrend.MathSetup)
            {
                if (ch.bEnabled && ch.bValid && ch.strName != null && ch.strName.Trim().Length > 0)
                {
                    // Items are keyed by the setup's own index field rather than the loop
                    // position, and the display text is trimmed.
                    values.ValueListItems.Add(ch.index, ch.strName.Trim());
                }
            }
            return values;
        }
        #endregion

        #region Main Buttons
        /// <summary>
        /// Closes without touching mOriginal, so every edit held in mCopy is dropped.
        /// </summary>
        private void ultraButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Wired to the button captioned OK, whose DialogResult is OK.
        /// </summary>
        private void ultraButtonClose_Click(object sender, EventArgs e)
        {
            // Passing -1 saves the channel on screen into mCopy and loads nothing.
            if (!this.DisplayMathChannel(prevChannel, -1))
            {
                MessageBox.Show("Error: Invalid Math Channel Configuration", "Match Channel", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Resetting DialogResult to None keeps the modal dialog open, because the button's
                // own DialogResult of OK would otherwise close it.
                this.DialogResult = DialogResult.None;
                return;
            }
            // Slots are replaced with the clones by reference. The caller's old objects are never
            // modified, so any other holder of them keeps the old values.
            for (int i = 0; i < mOriginal.Length; i++)
            {
                mOriginal[i] = mCopy[i];
            }
            this.Close();
        }
        #endregion

        #region View Changer
        /// <summary>
        /// Saves the controls into mCopy[prev], then loads mCopy[next] into them. Returns false,
        /// with prevChannel unchanged, when an enabled channel's equation does not parse.
        /// </summary>
        private bool DisplayMathChannel(int prev, int next)
        {
            // Restoring the selection after a failure raises ValueChanged again. This guard makes
            // that second call do nothing.
            if (prev == next)
            {
                return true;
            }
            if (prev >= 0)
            {
                // Cleared first so that a disabled channel is stored as not valid. Only an enabled
                // channel whose equation parses gets true.
                mCopy[prev].bValid = false;
                if (this.chkChannelEnable.Checked)
                {
                    // The equation is parsed only to check it; the parsed object is not kept.
                    MathChannelClass mcc = new MathChannelClass(this.txtEquation.Text);
                    if (!mcc.bValid)
                    {
                        // Returns before any other field is written, so mCopy[prev] keeps its old
                        // values except bValid, which is already false.
                        return false;
                    }
                    mCopy[prev].bValid = mcc.bValid;
                }
                mCopy[prev].bEnabled = this.chkChannelEnable.Checked;
                mCopy[prev].strName = this.txtChannelName.Text;
                mCopy[prev].strEquation = this.txtEquation.Text;
                mCopy[prev].strUnits = this.txtUnits.Text;
                // Stores the selected item's DataValue, which is 0 to 3 in the designer list.
                mCopy[prev].RegressionType = (int)this.comboRegression.Value;
                // When the text is not a number, TryParse stores 0 here.
                int.TryParse(this.numRegPoints.Text, out mCopy[prev].RegressionPoints);
                mCopy[prev].bRegressionRef = chkRegressionRef.Checked;
                mCopy[prev].Param[0].strDeviceName = "";
                mCopy[prev].Param[1].strDeviceName = "";
                mCopy[prev].Param[2].strDeviceName = "";
                mCopy[prev].Param[3].strDeviceName = "";
                // A name that matches no device leaves the ID as "". If two devices share a name,
                // the later one wins.
                for (int i = 0; i < devName.Count; i++)
                {
                    if ((string)devName[i] == this.comboDeviceA.Text)
                    {
                        mCopy[prev].Param[0].strDeviceName = (string)devID[i];
                    }
                    if ((string)devName[i] == this.comboDeviceB.Text)
                    {
                        mCopy[prev].Param[1].strDeviceName = (string)devID[i];
                    }
                    if ((string)devName[i] == this.comboDeviceC.Text)
                    {
                        mCopy[prev].Param[2].strDeviceName = (string)devID[i];
                    }
                    if ((string)devName[i] == this.comboDeviceD.Text)
                    {
                        mCopy[prev].Param[3].strDeviceName = (string)devID[i];
                    }
                }
                // Stored as indices; the load half below turns them back into combo positions with
                // +1.
                mCopy[prev].Param[0].DataType = DeviceInterface.GetGraphIndexFromName(this.comboDataTypeA.Text, GraphInfo);
                mCopy[prev].Param[1].DataType = DeviceInterface.GetGraphIndexFromName(this.comboDataTypeB.Text, GraphInfo);
                mCopy[prev].Param[2].DataType = DeviceInterface.GetGraphIndexFromName(this.comboDataTypeC.Text, GraphInfo);
                mCopy[prev].Param[3].DataType = DeviceInterface.GetGraphIndexFromName(this.comboDataTypeD.Text, GraphInfo);
            }
            if (next >= 0)
            {
                // Channels are shown 1-based: index 0 is "Math Channel 1".
                this.ultraGroupBox3.Text = "Math Channel " + (next + 1);
                this.chkChannelEnable.Checked = mCopy[next].bEnabled;
                this.txtChannelName.Text = mCopy[next].strName;
                this.txtEquation.Text = mCopy[next].strEquation;
                this.txtUnits.Text = mCopy[next].strUnits;
                this.comboRegression.Value = mCopy[next].RegressionType;
                // A stored 0 shows as "0", and text that is not a number becomes 0 again on the
                // next save.
                this.numRegPoints.Text = mCopy[next].RegressionPoints.ToString();
                chkRegressionRef.Checked = mCopy[next].bRegressionRef;
                // Reset to the blank first, so a stored ID that is no longer in devID shows as no
                // device.
                this.comboDeviceA.SelectedIndex = 0;
                this.comboDeviceB.SelectedIndex = 0;
                this.comboDeviceC.SelectedIndex = 0;
                this.comboDeviceD.SelectedIndex = 0;
                int i;
                for (i = 0; i < devID.Count; i++)
                {
                    if ((string)devID[i] == mCopy[next].Param[0].strDeviceName)
                    {
                        // Each ID is compared against the whole devID list, so if an ID appears
                        // twice the later name wins.
                        this.comboDeviceA.SelectedItem = (string)devName[i];
                    }
                    if ((string)devID[i] == mCopy[next].Param[1].strDeviceName)
                    {
                        this.comboDeviceB.SelectedItem = (string)devName[i];
                    }
                    if ((string)devID[i] == mCopy[next].Param[2].strDeviceName)
                    {
                        this.comboDeviceC.SelectedItem = (string)devName[i];
                    }
                    if ((string)devID[i] == mCopy[next].Param[3].strDeviceName)
                    {
                        this.comboDeviceD.SelectedItem = (string)devName[i];
                    }
                }
                // The +1 skips the blank entry at index 0, so a DataType of -1 selects the blank.
                this.comboDataTypeA.SelectedIndex = mCopy[next].Param[0].DataType + 1;
                this.comboDataTypeB.SelectedIndex = mCopy[next].Param[1].DataType + 1;
                this.comboDataTypeC.SelectedIndex = mCopy[next].Param[2].DataType + 1;
                this.comboDataTypeD.SelectedIndex = mCopy[next].Param[3].DataType + 1;
            }
            // Set only after both halves succeed. With next at -1 it returns to -1, so a later
            // call saves nothing.
            prevChannel = next;
            return true;
        }
        /// <summary>
        /// Runs for every selector change, including the one made in Load and the restore below.
        /// Example: if the user is on channel 2 with a bad equation and picks 5,
        /// DisplayMathChannel(2, 5) returns false. The message is shown, and setting Value back to
        /// 2 calls DisplayMathChannel(2, 2), which returns at the guard.
        /// </summary>
        private void optionMathSelect_ValueChanged(object sender, EventArgs e)
        {
            if (!this.DisplayMathChannel(prevChannel, (int)this.optionMathSelect.Value))
            {
                MessageBox.Show("Error: Invalid Math Channel Configuration", "Match Channel", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Puts the selector back on the channel that failed, so the user must fix its
                // equation before leaving it.
                this.optionMathSelect.Value = prevChannel;
            }
        }
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel OKCancelLayoutPanel;
        private Infragistics.Win.Misc.UltraButton lang_Cancel;
        private Infragistics.Win.Misc.UltraButton lang_OK;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        /// <summary>
        /// Its eight items carry DataValues 0 to 7, and DisplayMathChannel uses these as indices
        /// into mCopy.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optionMathSelect;
        private Infragistics.Win.Misc.UltraGroupBox grpMathSelect;
		private ComboBox comboDataTypeC;
		private ComboBox comboDataTypeB;
		private ComboBox comboDeviceD;
		private ComboBox comboDeviceC;
		private ComboBox comboDeviceB;
		private ComboBox comboDataTypeA;
		private ComboBox comboDeviceA;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private ComboBox comboDataTypeD;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEquation;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkChannelEnable;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtChannelName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUnits;
        private Infragistics.Win.Misc.UltraGroupBox grpRegression;
        /// <summary>
        /// A plain text editor, so the typed value is read back with int.TryParse on save.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor numRegPoints;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor comboRegression;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRegressionRef;
        /// <summary>
        /// Disposes the designer container's components when disposing is true; the setup arrays
        /// are not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Wires lang_Cancel, captioned OK, to ultraButtonClose_Click and lang_OK, captioned
        /// Cancel, to ultraButtonCancel_Click. It also hooks ValueChanged and Load and hides the
        /// regression group, whose controls DisplayMathChannel still reads and writes.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMathSetup));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            this.OKCancelLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lang_Cancel = new Infragistics.Win.Misc.UltraButton();
            this.lang_OK = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.comboDataTypeD = new System.Windows.Forms.ComboBox();
            this.comboDataTypeC = new System.Windows.Forms.ComboBox();
            this.comboDataTypeB = new System.Windows.Forms.ComboBox();
            this.comboDeviceD = new System.Windows.Forms.ComboBox();
            this.comboDeviceC = new System.Windows.Forms.ComboBox();
            this.comboDeviceB = new System.Windows.Forms.ComboBox();
            this.comboDataTypeA = new System.Windows.Forms.ComboBox();
            this.comboDeviceA = new System.Windows.Forms.ComboBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.optionMathSelect = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.grpMathSelect = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.txtEquation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.txtUnits = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.chkChannelEnable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtChannelName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.grpRegression = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkRegressionRef = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.comboRegression = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.numRegPoints = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.OKCancelLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionMathSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMathSelect)).BeginInit();
            this.grpMathSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEquation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChannelEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChannelName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRegression)).BeginInit();
            this.grpRegression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRegressionRef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboRegression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRegPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // OKCancelLayoutPanel
            // 
            this.OKCancelLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKCancelLayoutPanel.AutoSize = true;
            this.OKCancelLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OKCancelLayoutPanel.ColumnCount = 2;
            this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.OKCancelLayoutPanel.Controls.Add(this.lang_Cancel, 0, 0);
            this.OKCancelLayoutPanel.Controls.Add(this.lang_OK, 1, 0);
            this.OKCancelLayoutPanel.Location = new System.Drawing.Point(296, 352);
            this.OKCancelLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.OKCancelLayoutPanel.MinimumSize = new System.Drawing.Size(210, 43);
            this.OKCancelLayoutPanel.Name = "OKCancelLayoutPanel";
            this.OKCancelLayoutPanel.RowCount = 1;
            this.OKCancelLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.OKCancelLayoutPanel.Size = new System.Drawing.Size(212, 50);
            this.OKCancelLayoutPanel.TabIndex = 220;
            // 
            // lang_Cancel
            // 
            this.lang_Cancel.AcceptsFocus = false;
            this.lang_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance29.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance29.FontData.BoldAsString = "True";
            appearance29.ForeColor = System.Drawing.Color.White;
            appearance29.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.lang_Cancel.Appearance = appearance29;
            this.lang_Cancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.lang_Cancel.CausesValidation = false;
            this.lang_Cancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            appearance30.BorderColor = System.Drawing.Color.Goldenrod;
            appearance30.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.lang_Cancel.HotTrackAppearance = appearance30;
            this.lang_Cancel.ImageSize = new System.Drawing.Size(24, 24);
            this.lang_Cancel.Location = new System.Drawing.Point(3, 3);
            this.lang_Cancel.MinimumSize = new System.Drawing.Size(100, 44);
            this.lang_Cancel.Name = "lang_Cancel";
            this.lang_Cancel.Padding = new System.Drawing.Size(8, 0);
            appearance20.BorderColor = System.Drawing.Color.Orange;
            appearance20.BorderColor2 = System.Drawing.Color.Orange;
            this.lang_Cancel.PressedAppearance = appearance20;
            this.lang_Cancel.ShowFocusRect = false;
            this.lang_Cancel.ShowOutline = false;
            this.lang_Cancel.Size = new System.Drawing.Size(100, 44);
            this.lang_Cancel.TabIndex = 88;
            this.lang_Cancel.Text = "OK";
            this.lang_Cancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.lang_Cancel.Click += new System.EventHandler(this.ultraButtonClose_Click);
            // 
            // lang_OK
            // 
            this.lang_OK.AcceptsFocus = false;
            this.lang_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance2.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance2.FontData.BoldAsString = "True";
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.Image = ((object)(resources.GetObject("appearance4.Image")));
            this.lang_OK.Appearance = appearance2;
            this.lang_OK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.lang_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            appearance3.BorderColor = System.Drawing.Color.Goldenrod;
            appearance3.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.lang_OK.HotTrackAppearance = appearance3;
            this.lang_OK.ImageSize = new System.Drawing.Size(24, 24);
            this.lang_OK.Location = new System.Drawing.Point(109, 3);
            this.lang_OK.MinimumSize = new System.Drawing.Size(100, 44);
            this.lang_OK.Name = "lang_OK";
            this.lang_OK.Padding = new System.Drawing.Size(8, 0);
            appearance4.BorderColor = System.Drawing.Color.Orange;
            appearance4.BorderColor2 = System.Drawing.Color.Orange;
            this.lang_OK.PressedAppearance = appearance4;
            this.lang_OK.ShowFocusRect = false;
            this.lang_OK.ShowOutline = false;
            this.lang_OK.Size = new System.Drawing.Size(100, 44);
            this.lang_OK.TabIndex = 87;
            this.lang_OK.Text = "Cancel";
            this.lang_OK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.lang_OK.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox6.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ultraGroupBox6.ContentAreaAppearance = appearance5;
            this.ultraGroupBox6.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox6.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox6.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox6.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox6.Controls.Add(this.comboDataTypeD);
            this.ultraGroupBox6.Controls.Add(this.comboDataTypeC);
            this.ultraGroupBox6.Controls.Add(this.comboDataTypeB);
            this.ultraGroupBox6.Controls.Add(this.comboDeviceD);
            this.ultraGroupBox6.Controls.Add(this.comboDeviceC);
            this.ultraGroupBox6.Controls.Add(this.comboDeviceB);
            this.ultraGroupBox6.Controls.Add(this.comboDataTypeA);
            this.ultraGroupBox6.Controls.Add(this.comboDeviceA);
            this.ultraGroupBox6.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox6.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGroupBox6.ForeColor = System.Drawing.Color.White;
            appearance6.FontData.BoldAsString = "True";
            appearance6.ForeColor = System.Drawing.Color.White;
            this.ultraGroupBox6.HeaderAppearance = appearance6;
            this.ultraGroupBox6.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomLeft;
            this.ultraGroupBox6.Location = new System.Drawing.Point(167, 72);
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.Size = new System.Drawing.Size(340, 157);
            this.ultraGroupBox6.TabIndex = 247;
            this.ultraGroupBox6.Text = "Parameter Setup";
            this.ultraGroupBox6.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraLabel6
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.FontData.SizeInPoints = 8F;
            this.ultraLabel6.Appearance = appearance13;
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel6.Location = new System.Drawing.Point(9, 130);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(65, 15);
            this.ultraLabel6.TabIndex = 278;
            this.ultraLabel6.Text = "Parameter D";
            // 
            // ultraLabel5
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.FontData.SizeInPoints = 8F;
            this.ultraLabel5.Appearance = appearance15;
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel5.Location = new System.Drawing.Point(9, 103);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(64, 15);
            this.ultraLabel5.TabIndex = 277;
            this.ultraLabel5.Text = "Parameter C";
            // 
            // ultraLabel4
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.FontData.SizeInPoints = 8F;
            this.ultraLabel4.Appearance = appearance12;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel4.Location = new System.Drawing.Point(9, 76);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(64, 15);
            this.ultraLabel4.TabIndex = 276;
            this.ultraLabel4.Text = "Parameter B";
            // 
            // ultraLabel3
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.FontData.SizeInPoints = 8F;
            this.ultraLabel3.Appearance = appearance11;
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel3.Location = new System.Drawing.Point(9, 49);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(64, 15);
            this.ultraLabel3.TabIndex = 275;
            this.ultraLabel3.Text = "Parameter A";
            // 
            // comboDataTypeD
            // 
            this.comboDataTypeD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDataTypeD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDataTypeD.ForeColor = System.Drawing.Color.White;
            this.comboDataTypeD.FormattingEnabled = true;
            this.comboDataTypeD.Location = new System.Drawing.Point(207, 127);
            this.comboDataTypeD.Name = "comboDataTypeD";
            this.comboDataTypeD.Size = new System.Drawing.Size(121, 21);
            this.comboDataTypeD.TabIndex = 274;
            // 
            // comboDataTypeC
            // 
            this.comboDataTypeC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDataTypeC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDataTypeC.ForeColor = System.Drawing.Color.White;
            this.comboDataTypeC.FormattingEnabled = true;
            this.comboDataTypeC.Location = new System.Drawing.Point(207, 100);
            this.comboDataTypeC.Name = "comboDataTypeC";
            this.comboDataTypeC.Size = new System.Drawing.Size(121, 21);
            this.comboDataTypeC.TabIndex = 273;
            // 
            // comboDataTypeB
            // 
            this.comboDataTypeB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDataTypeB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDataTypeB.ForeColor = System.Drawing.Color.White;
            this.comboDataTypeB.FormattingEnabled = true;
            this.comboDataTypeB.Location = new System.Drawing.Point(207, 73);
            this.comboDataTypeB.Name = "comboDataTypeB";
            this.comboDataTypeB.Size = new System.Drawing.Size(121, 21);
            this.comboDataTypeB.TabIndex = 272;
            // 
            // comboDeviceD
            // 
            this.comboDeviceD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDeviceD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeviceD.ForeColor = System.Drawing.Color.White;
            this.comboDeviceD.FormattingEnabled = true;
            this.comboDeviceD.Location = new System.Drawing.Point(80, 127);
            this.comboDeviceD.Name = "comboDeviceD";
            this.comboDeviceD.Size = new System.Drawing.Size(121, 21);
            this.comboDeviceD.TabIndex = 271;
            // 
            // comboDeviceC
            // 
            this.comboDeviceC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDeviceC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeviceC.ForeColor = System.Drawing.Color.White;
            this.comboDeviceC.FormattingEnabled = true;
            this.comboDeviceC.Location = new System.Drawing.Point(80, 100);
            this.comboDeviceC.Name = "comboDeviceC";
            this.comboDeviceC.Size = new System.Drawing.Size(121, 21);
            this.comboDeviceC.TabIndex = 270;
            // 
            // comboDeviceB
            // 
            this.comboDeviceB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDeviceB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeviceB.ForeColor = System.Drawing.Color.White;
            this.comboDeviceB.FormattingEnabled = true;
            this.comboDeviceB.Location = new System.Drawing.Point(80, 73);
            this.comboDeviceB.Name = "comboDeviceB";
            this.comboDeviceB.Size = new System.Drawing.Size(121, 21);
            this.comboDeviceB.TabIndex = 269;
            // 
            // comboDataTypeA
            // 
            this.comboDataTypeA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDataTypeA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDataTypeA.ForeColor = System.Drawing.Color.White;
            this.comboDataTypeA.FormattingEnabled = true;
            this.comboDataTypeA.Location = new System.Drawing.Point(207, 46);
            this.comboDataTypeA.Name = "comboDataTypeA";
            this.comboDataTypeA.Size = new System.Drawing.Size(121, 21);
            this.comboDataTypeA.TabIndex = 249;
            // 
            // comboDeviceA
            // 
            this.comboDeviceA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboDeviceA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeviceA.ForeColor = System.Drawing.Color.White;
            this.comboDeviceA.FormattingEnabled = true;
            this.comboDeviceA.Location = new System.Drawing.Point(80, 46);
            this.comboDeviceA.Name = "comboDeviceA";
            this.comboDeviceA.Size = new System.Drawing.Size(121, 21);
            this.comboDeviceA.TabIndex = 250;
            // 
            // ultraLabel1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.FontData.SizeInPoints = 8F;
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel1.Location = new System.Drawing.Point(239, 29);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(54, 15);
            this.ultraLabel1.TabIndex = 268;
            this.ultraLabel1.Text = "Data Type";
            // 
            // ultraLabel2
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.FontData.SizeInPoints = 8F;
            this.ultraLabel2.Appearance = appearance14;
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel2.Location = new System.Drawing.Point(121, 29);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(36, 15);
            this.ultraLabel2.TabIndex = 267;
            this.ultraLabel2.Text = "Device";
            // 
            // optionMathSelect
            // 
            appearance16.BorderColor = System.Drawing.Color.Transparent;
            appearance16.FontData.SizeInPoints = 8F;
            appearance16.ForeColor = System.Drawing.Color.White;
            this.optionMathSelect.Appearance = appearance16;
            this.optionMathSelect.BackColor = System.Drawing.Color.Transparent;
            this.optionMathSelect.BackColorInternal = System.Drawing.Color.Transparent;
            this.optionMathSelect.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted4;
            this.optionMathSelect.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007RadioButtonGlyphInfo;
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "Math Channel 1";
            valueListItem1.Tag = "None";
            valueListItem2.DataValue = 1;
            valueListItem2.DisplayText = "Math Channel 2";
            valueListItem2.Tag = "Sensor";
            valueListItem3.DataValue = 2;
            valueListItem3.DisplayText = "Math Channel 3";
            valueListItem3.Tag = "Fixed";
            valueListItem4.DataValue = 3;
            valueListItem4.DisplayText = "Math Channel 4";
            valueListItem5.DataValue = 4;
            valueListItem5.DisplayText = "Math Channel 5";
            valueListItem6.DataValue = 5;
            valueListItem6.DisplayText = "Math Channel 6";
            valueListItem7.DataValue = 6;
            valueListItem7.DisplayText = "Math Channel 7";
            valueListItem8.DataValue = 7;
            valueListItem8.DisplayText = "Math Channel 8";
            this.optionMathSelect.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8});
            this.optionMathSelect.ItemSpacingVertical = 4;
            this.optionMathSelect.Location = new System.Drawing.Point(16, 27);
            this.optionMathSelect.Name = "optionMathSelect";
            this.optionMathSelect.Size = new System.Drawing.Size(107, 154);
            this.optionMathSelect.TabIndex = 261;
            this.optionMathSelect.ValueChanged += new System.EventHandler(this.optionMathSelect_ValueChanged);
            // 
            // grpMathSelect
            // 
            this.grpMathSelect.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpMathSelect.ContentAreaAppearance = appearance17;
            this.grpMathSelect.Controls.Add(this.optionMathSelect);
            this.grpMathSelect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance18.FontData.BoldAsString = "True";
            appearance18.ForeColor = System.Drawing.Color.White;
            this.grpMathSelect.HeaderAppearance = appearance18;
            this.grpMathSelect.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomLeft;
            this.grpMathSelect.Location = new System.Drawing.Point(10, 9);
            this.grpMathSelect.Name = "grpMathSelect";
            this.grpMathSelect.Size = new System.Drawing.Size(151, 189);
            this.grpMathSelect.TabIndex = 248;
            this.grpMathSelect.Text = "Select Channel To Edit";
            this.grpMathSelect.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox2.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ultraGroupBox2.ContentAreaAppearance = appearance19;
            this.ultraGroupBox2.Controls.Add(this.ultraLabel9);
            this.ultraGroupBox2.Controls.Add(this.txtEquation);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
            this.ultraGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGroupBox2.ForeColor = System.Drawing.Color.White;
            appearance7.FontData.BoldAsString = "True";
            appearance7.ForeColor = System.Drawing.Color.White;
            this.ultraGroupBox2.HeaderAppearance = appearance7;
            this.ultraGroupBox2.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomLeft;
            this.ultraGroupBox2.Location = new System.Drawing.Point(167, 214);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(340, 130);
            this.ultraGroupBox2.TabIndex = 262;
            this.ultraGroupBox2.Text = "Equation";
            this.ultraGroupBox2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraLabel9
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.FontData.SizeInPoints = 8F;
            this.ultraLabel9.Appearance = appearance21;
            this.ultraLabel9.AutoSize = true;
            this.ultraLabel9.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel9.Location = new System.Drawing.Point(11, 47);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(46, 15);
            this.ultraLabel9.TabIndex = 279;
            this.ultraLabel9.Text = "Equation";
            // 
            // txtEquation
            // 
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance22.ForeColor = System.Drawing.Color.White;
            this.txtEquation.Appearance = appearance22;
            this.txtEquation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.txtEquation.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.txtEquation.Location = new System.Drawing.Point(64, 46);
            this.txtEquation.Multiline = true;
            this.txtEquation.Name = "txtEquation";
            this.txtEquation.Size = new System.Drawing.Size(264, 74);
            this.txtEquation.TabIndex = 269;
            this.txtEquation.Text = "ultraTextEditor1";
            this.txtEquation.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabel7
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.FontData.SizeInPoints = 8F;
            this.ultraLabel7.Appearance = appearance8;
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel7.Location = new System.Drawing.Point(66, 28);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(104, 15);
            this.ultraLabel7.TabIndex = 268;
            this.ultraLabel7.Text = "Example: (A - B) * C";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.ultraGroupBox3.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ultraGroupBox3.ContentAreaAppearance = appearance23;
            this.ultraGroupBox3.Controls.Add(this.ultraLabel10);
            this.ultraGroupBox3.Controls.Add(this.txtUnits);
            this.ultraGroupBox3.Controls.Add(this.chkChannelEnable);
            this.ultraGroupBox3.Controls.Add(this.txtChannelName);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance24.FontData.BoldAsString = "True";
            appearance24.ForeColor = System.Drawing.Color.White;
            this.ultraGroupBox3.HeaderAppearance = appearance24;
            this.ultraGroupBox3.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomLeft;
            this.ultraGroupBox3.Location = new System.Drawing.Point(167, 9);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(340, 79);
            this.ultraGroupBox3.TabIndex = 270;
            this.ultraGroupBox3.Text = "Setup";
            this.ultraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraLabel10
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.FontData.SizeInPoints = 8F;
            this.ultraLabel10.Appearance = appearance9;
            this.ultraLabel10.AutoSize = true;
            this.ultraLabel10.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel10.Location = new System.Drawing.Point(208, 55);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(57, 15);
            this.ultraLabel10.TabIndex = 272;
            this.ultraLabel10.Text = "Scale Units";
            // 
            // txtUnits
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance10.ForeColor = System.Drawing.Color.White;
            this.txtUnits.Appearance = appearance10;
            this.txtUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.txtUnits.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.txtUnits.Location = new System.Drawing.Point(271, 51);
            this.txtUnits.Name = "txtUnits";
            this.txtUnits.Size = new System.Drawing.Size(56, 22);
            this.txtUnits.TabIndex = 271;
            this.txtUnits.Text = "ultraTextEditor2";
            this.txtUnits.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkChannelEnable
            // 
            this.chkChannelEnable.BackColor = System.Drawing.Color.Transparent;
            this.chkChannelEnable.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkChannelEnable.Location = new System.Drawing.Point(12, 26);
            this.chkChannelEnable.Name = "chkChannelEnable";
            this.chkChannelEnable.Size = new System.Drawing.Size(162, 20);
            this.chkChannelEnable.TabIndex = 270;
            this.chkChannelEnable.Text = "Enable This Math Channel";
            // 
            // txtChannelName
            // 
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance25.ForeColor = System.Drawing.Color.White;
            this.txtChannelName.Appearance = appearance25;
            this.txtChannelName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.txtChannelName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.txtChannelName.Location = new System.Drawing.Point(90, 51);
            this.txtChannelName.Name = "txtChannelName";
            this.txtChannelName.Size = new System.Drawing.Size(110, 22);
            this.txtChannelName.TabIndex = 269;
            this.txtChannelName.Text = "ultraTextEditor2";
            this.txtChannelName.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabel8
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.FontData.SizeInPoints = 8F;
            this.ultraLabel8.Appearance = appearance26;
            this.ultraLabel8.AutoSize = true;
            this.ultraLabel8.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel8.Location = new System.Drawing.Point(9, 55);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(75, 15);
            this.ultraLabel8.TabIndex = 268;
            this.ultraLabel8.Text = "Channel Name";
            // 
            // grpRegression
            // 
            this.grpRegression.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.grpRegression.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
            appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpRegression.ContentAreaAppearance = appearance27;
            this.grpRegression.Controls.Add(this.chkRegressionRef);
            this.grpRegression.Controls.Add(this.comboRegression);
            this.grpRegression.Controls.Add(this.numRegPoints);
            this.grpRegression.Controls.Add(this.ultraLabel12);
            this.grpRegression.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance28.FontData.BoldAsString = "True";
            appearance28.ForeColor = System.Drawing.Color.White;
            this.grpRegression.HeaderAppearance = appearance28;
            this.grpRegression.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomLeft;
            this.grpRegression.Location = new System.Drawing.Point(10, 207);
            this.grpRegression.Name = "grpRegression";
            this.grpRegression.Size = new System.Drawing.Size(151, 137);
            this.grpRegression.TabIndex = 271;
            this.grpRegression.Text = "Regression";
            this.grpRegression.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.grpRegression.Visible = false;
            // 
            // chkRegressionRef
            // 
            this.chkRegressionRef.AutoSize = true;
            this.chkRegressionRef.BackColor = System.Drawing.Color.Transparent;
            this.chkRegressionRef.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRegressionRef.Location = new System.Drawing.Point(9, 56);
            this.chkRegressionRef.Name = "chkRegressionRef";
            this.chkRegressionRef.Size = new System.Drawing.Size(97, 18);
            this.chkRegressionRef.TabIndex = 309;
            this.chkRegressionRef.Text = "Use Reference";
            // 
            // comboRegression
            // 
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance36.ForeColor = System.Drawing.Color.White;
            this.comboRegression.Appearance = appearance36;
            this.comboRegression.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.comboRegression.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.comboRegression.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007Button;
            this.comboRegression.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.MetroTrim;
            this.comboRegression.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem9.DataValue = 0;
            valueListItem9.DisplayText = "None";
            valueListItem10.DataValue = 1;
            valueListItem10.DisplayText = "Linear";
            valueListItem11.DataValue = 2;
            valueListItem11.DisplayText = "Quadratic";
            valueListItem12.DataValue = 3;
            valueListItem12.DisplayText = "Exponential";
            this.comboRegression.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12});
            this.comboRegression.Location = new System.Drawing.Point(10, 31);
            this.comboRegression.Margin = new System.Windows.Forms.Padding(6);
            this.comboRegression.MaxDropDownItems = 24;
            this.comboRegression.Name = "comboRegression";
            this.comboRegression.NullText = "No Selection";
            this.comboRegression.Size = new System.Drawing.Size(100, 20);
            this.comboRegression.TabIndex = 307;
            // 
            // numRegPoints
            // 
            appearance37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance37.ForeColor = System.Drawing.Color.White;
            this.numRegPoints.Appearance = appearance37;
            this.numRegPoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numRegPoints.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.numRegPoints.Location = new System.Drawing.Point(11, 100);
            this.numRegPoints.Name = "numRegPoints";
            this.numRegPoints.Size = new System.Drawing.Size(56, 22);
            this.numRegPoints.TabIndex = 271;
            this.numRegPoints.Text = "numRegPoints";
            this.numRegPoints.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraLabel12
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            appearance38.FontData.SizeInPoints = 8F;
            this.ultraLabel12.Appearance = appearance38;
            this.ultraLabel12.AutoSize = true;
            this.ultraLabel12.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ultraLabel12.Location = new System.Drawing.Point(9, 82);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(94, 15);
            this.ultraLabel12.TabIndex = 268;
            this.ultraLabel12.Text = "# Points (0 for all)";
            // 
            // frmMathSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(514, 412);
            this.Controls.Add(this.grpRegression);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.grpMathSelect);
            this.Controls.Add(this.OKCancelLayoutPanel);
            this.Controls.Add(this.ultraGroupBox6);
            this.Controls.Add(this.ultraGroupBox2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMathSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Math Channels";
            this.Load += new System.EventHandler(this.frmMathSetup_Load);
            this.OKCancelLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            this.ultraGroupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionMathSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMathSelect)).EndInit();
            this.grpMathSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEquation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChannelEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChannelName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRegression)).EndInit();
            this.grpRegression.ResumeLayout(false);
            this.grpRegression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRegressionRef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboRegression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRegPoints)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
	}
}
