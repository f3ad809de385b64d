namespace DravoTec.WinForms.Internal
{
	using System.Windows.Forms;

	/// <summary>
	/// An invisible child of the chart that the chart's dialogs are owned by; it stays with the
	/// chart when other child controls are moved away.
	/// </summary>
	internal sealed class DialogOwner : Control
	{
		internal DialogOwner()
		{
			Visible = false;
		}
	}
}
