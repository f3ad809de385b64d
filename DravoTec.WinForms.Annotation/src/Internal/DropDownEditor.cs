/*
 * Property-grid editor that shows an AnnEditPage as a drop-down under the edited property and
 * returns the value the page reads back. The incoming value is returned unchanged when the
 * context, its instance, the provider or the editor service is missing, or when the page declines
 * to prepare.
 */
namespace DravoTec.WinForms.Internal {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;
	using DravoTec.WinForms.Annotation;

	public sealed class DropDownEditor : UITypeEditor {
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			IWindowsFormsEditorService edSvc = null;
			AnnEditPage page;

			if (context != null && context.Instance != null && provider != null) {
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) {
					page = new AnnEditPage((IComponent)context.Instance);
					if (page.Prepare(context, edSvc, value)) {
						page.Height = 80;
						page.Visible = true;
						// DropDownControl blocks until the drop-down closes, so ReadFile runs only
						// after the user has finished with the page.
						edSvc.DropDownControl(page);
						value = page.ReadFile(context, value);
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Drop-down style is offered only when a context with an Instance exists. Otherwise the
		/// base style is returned, which for UITypeEditor is None.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			if (context != null && context.Instance != null) {
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}
	}
}
