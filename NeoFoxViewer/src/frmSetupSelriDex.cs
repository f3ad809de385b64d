/*
 * Lets the user pick an analyte for each device window and choose whether only the SelriDex menu
 * and view are shown. The constructor builds one labelled drop-down row per device with current
 * values preselected; OK writes the choices back, and Cancel closes without changes.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace NeoFoxViewer
{
	/// <summary>
	/// SelriDex Sensor Setup: the analyte each connected sensor measures (from the analyte list),
	/// and whether the program shows only the gauge view with the SelriDex menu.
	/// </summary>
	public class frmSetupSelriDex : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TableLayoutPanel tableSensors;
		private UltraCheckEditor chkSelriDexView;
		private UltraButton butOK;
		private UltraButton butCancel;
		/// <summary>
		/// Entry i belongs to frmMain.DeviceListForm[i], and OK relies on that order to write each
		/// choice back.
		/// </summary>
		private UltraComboEditor[] SensorCombo;

		public frmSetupSelriDex()
		{
			InitializeComponent();
			SensorCombo = new UltraComboEditor[frmMain.DeviceListForm.Count];
			for (int i = 0; i < SensorCombo.Length; i++)
			{
				frmDevice dev = (frmDevice)frmMain.DeviceListForm[i];
				SensorCombo[i] = new UltraComboEditor { DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList, Dock = DockStyle.Fill };
				foreach (string name in frmMain.AppData.AnalyteList)
					if (name.Trim().Length > 0)
						SensorCombo[i].Items.Add(name.Trim());
				SensorCombo[i].Value = dev.ChartSupport.DevInterface.HOST_ANALYTE_NAME;
				tableSensors.Controls.Add(new UltraLabel { Text = dev.Text.Trim(), Dock = DockStyle.Fill }, 0, i);
				tableSensors.Controls.Add(SensorCombo[i], 1, i);
			}
			// The box starts checked when the full menu is currently hidden.
			chkSelriDexView.Checked = !frmMain.bIsVisibleAllMenu;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// A device whose drop-down has no value keeps its current analyte.
			for (int i = 0; i < SensorCombo.Length; i++)
				if (SensorCombo[i].Value != null)
					((frmDevice)frmMain.DeviceListForm[i]).comboAnalyteType.Value = frmDevice.strAnalyteHdr + SensorCombo[i].Value;
			bool bOnly = chkSelriDexView.Checked;
			frmMain.formMain.ShowOnlySelriDexMenu(bOnly);
			if (bOnly)
				frmMain.formMain.SelriDexFileMenu();
			frmMain.formMain.SetTabVisibility(true, !bOnly, !bOnly, bOnly);
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.tableSensors = new System.Windows.Forms.TableLayoutPanel();
			this.chkSelriDexView = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.butOK = new Infragistics.Win.Misc.UltraButton();
			this.butCancel = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// tableSensors
			// 
			this.tableSensors.AutoScroll = true;
			this.tableSensors.ColumnCount = 2;
			this.tableSensors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableSensors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableSensors.Location = new System.Drawing.Point(12, 12);
			this.tableSensors.Name = "tableSensors";
			this.tableSensors.Size = new System.Drawing.Size(400, 180);
			this.tableSensors.TabIndex = 0;
			// 
			// chkSelriDexView
			// 
			this.chkSelriDexView.Location = new System.Drawing.Point(12, 200);
			this.chkSelriDexView.Name = "chkSelriDexView";
			this.chkSelriDexView.Size = new System.Drawing.Size(400, 20);
			this.chkSelriDexView.TabIndex = 1;
			this.chkSelriDexView.Text = "Show only the gauge view and the SelriDex menu";
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(252, 230);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(74, 26);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(338, 230);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(74, 26);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			// 
			// frmSetupSelriDex
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(424, 268);
			this.Controls.Add(this.tableSensors);
			this.Controls.Add(this.chkSelriDexView);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupSelriDex";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sensor Setup";
			this.ResumeLayout(false);
		}
	}
}
