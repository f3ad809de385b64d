/*
 * Fills a fixed About dialog from frmMain's static getters once the designer layout is built; OK
 * returns DialogResult.OK.
 */
using System.Windows.Forms;

namespace NeoFoxViewer
{
	/// <summary>
	/// Help, About: the logo with the program's version, copyright and company.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picLogo;
		private Infragistics.Win.Misc.UltraLabel labelVersion;
		private Infragistics.Win.Misc.UltraLabel labelCopyright;
		private Infragistics.Win.Misc.UltraLabel labelCompany;
		private Infragistics.Win.Misc.UltraButton butOK;

		public frmAbout()
		{
			// InitializeComponent must run first, because the lines after it set properties on the
			// controls it creates.
			InitializeComponent();
			this.Text = "About " + frmMain.GetTitleText();
			picLogo.Image = frmMain.GetCompanyLogo();
			labelVersion.Text = frmMain.GetVersionText();
			labelCopyright.Text = frmMain.GetCopyrightText();
			labelCompany.Text = frmMain.GetCompanyText();
		}

		private void InitializeComponent()
		{
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.labelVersion = new Infragistics.Win.Misc.UltraLabel();
			this.labelCopyright = new Infragistics.Win.Misc.UltraLabel();
			this.labelCompany = new Infragistics.Win.Misc.UltraLabel();
			this.butOK = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// picLogo
			// 
			this.picLogo.Location = new System.Drawing.Point(12, 12);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(320, 90);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picLogo.TabIndex = 0;
			this.picLogo.TabStop = false;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(12, 112);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(320, 20);
			this.labelVersion.TabIndex = 1;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(12, 136);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(320, 20);
			this.labelCopyright.TabIndex = 2;
			// 
			// labelCompany
			// 
			this.labelCompany.Location = new System.Drawing.Point(12, 160);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = new System.Drawing.Size(320, 20);
			this.labelCompany.TabIndex = 3;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(252, 190);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 26);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 228);
			this.Controls.Add(this.picLogo);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelCompany);
			this.Controls.Add(this.butOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
