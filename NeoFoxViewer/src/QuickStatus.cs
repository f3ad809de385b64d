using System.Windows.Forms;

namespace NeoFoxViewer
{
	/// <summary>
	/// The main window's quick status window: made at start and closed at exit.
	/// </summary>
	public class QuickStatus : System.Windows.Forms.Form
	{
		public QuickStatus()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// QuickStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(300, 120);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "QuickStatus";
			this.ShowInTaskbar = false;
			this.Text = "Quick Status";
			this.ResumeLayout(false);
		}
	}
}
