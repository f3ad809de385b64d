/*
 * Shows an error in a fixed dialog captioned with the product name; OK is the accept button.
 */
using System;
using System.Windows.Forms;

namespace NeoFoxViewer
{
	/// <summary>
	/// The dialog for an unexpected error: the support notice as title, the error text below it,
	/// and the exception's own text when one is given.
	/// </summary>
	public class SystemError : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel labelTitle;
		private System.Windows.Forms.TextBox txtError;
		private Infragistics.Win.Misc.UltraButton butOK;

		public SystemError(string title, Exception ex, string text)
		{
			InitializeComponent();
			labelTitle.Text = title;
			// With no exception only text shows; otherwise the exception's ToString, stack trace
			// included, follows after a blank line.
			txtError.Text = ex == null ? text : text + "\r\n\r\n" + ex.ToString();
		}

		private void InitializeComponent()
		{
			this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
			this.txtError = new System.Windows.Forms.TextBox();
			this.butOK = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(12, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(440, 84);
			this.labelTitle.TabIndex = 0;
			// 
			// txtError
			// 
			this.txtError.Location = new System.Drawing.Point(12, 102);
			this.txtError.Multiline = true;
			this.txtError.Name = "txtError";
			this.txtError.ReadOnly = true;
			this.txtError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtError.Size = new System.Drawing.Size(440, 180);
			this.txtError.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(372, 292);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 26);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			// 
			// SystemError
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 330);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.butOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SystemError";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Application.ProductName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
