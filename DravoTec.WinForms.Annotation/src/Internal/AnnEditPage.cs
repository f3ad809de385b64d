namespace DravoTec.WinForms.Internal {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Drop-down list of the charts on the design surface of a linked extension, with an entry
	/// that unlinks it.
	/// </summary>
	internal sealed class AnnEditPage : UserControl {
		private const string s_noChartStr = "(none)";

		IComponent component;
		IWindowsFormsEditorService edSvc;
		ListBox list = new ListBox();

		internal AnnEditPage(IComponent component) {
			this.component = component;
			list.Dock = DockStyle.Fill;
			list.BorderStyle = BorderStyle.None;
			list.Click += new EventHandler(OnListClick);
			Controls.Add(list);
		}

		/// <summary>
		/// Lists the charts of the component's container and selects the current value; false
		/// when the component is not sited.
		/// </summary>
		internal bool Prepare(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object value) {
			if (component.Site == null || component.Site.Container == null)
				return false;
			this.edSvc = edSvc;
			list.Items.Add(s_noChartStr);
			foreach (IComponent c in component.Site.Container.Components) {
				if (c is Chart)
					list.Items.Add(c);
			}
			list.SelectedIndex = Math.Max(0, list.Items.IndexOf(value));
			return true;
		}

		/// <summary>
		/// Returns the chosen chart, or the no-chart text, which the designer reads as unlinking.
		/// </summary>
		internal object ReadFile(ITypeDescriptorContext context, object value) {
			return list.SelectedItem ?? value;
		}

		private void OnListClick(object sender, EventArgs e) {
			edSvc.CloseDropDown();
		}
	}
}
