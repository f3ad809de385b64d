/*
 * Design-time designer that lets a component implementing ILinkedExtension be linked to a Chart
 * through a Chart property in the property grid. Initialize records the component and listens for
 * removals, so the link is cleared when the extension or its chart is deleted. Setting the Chart
 * property writes the extension's Chart, refreshes the chart designer's action list, raises a
 * change notification and refreshes type descriptors. That refresh makes PreFilterProperties
 * rebuild the property list. CreateComponentsCore separately creates a linked Chart and extension
 * pair and adds both to the host container.
 */
namespace DravoTec.WinForms.Internal {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Windows.Forms;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Annotation;

	public class LinkedExtensionDesigner : ComponentDesigner
	{
		/// <summary>
		/// Key under which the designer's own Chart descriptor is stored in the filtered property
		/// dictionary.
		/// </summary>
		private const string s_extensionStr = "Chart";
		private const string s_selectChartStr = "Select a Chart";

		IComponent _extensionComponentInstance;
		/// <summary>
		/// When false, PreFilterProperties only adds the Chart entry and leaves the component's
		/// other properties untouched.
		/// </summary>
		internal bool ShowExtendedProperties = true;

		public LinkedExtensionDesigner():base() { }

		protected override void PreFilterProperties(IDictionary properties)
		{
			PropertyDescriptor[] propertyDescriptors = null;
			ILinkedExtension linkedExtension = null;

			// This passes the properties dictionary to the base PreFilterProperties.
			base.PreFilterProperties(properties);

			if (!ShowExtendedProperties)
			{
				properties[LinkedExtensionDesigner.s_extensionStr] = TypeDescriptor.GetProperties(this)["Chart"];
				return;
			}

			// The four descriptors are saved before any clearing so they survive Clear below. A
			// name absent from the dictionary is held as null and skipped when restoring.
			propertyDescriptors = new PropertyDescriptor[4];
			propertyDescriptors[0] = (PropertyDescriptor)properties["Name"];
			propertyDescriptors[1] = (PropertyDescriptor)properties["DynamicProperties"];
			propertyDescriptors[2] = (PropertyDescriptor)properties["ID"];
			propertyDescriptors[3] = (PropertyDescriptor)properties["EnableViewState"];

			linkedExtension = _extensionComponentInstance as ILinkedExtension;

			// With no linked chart, the grid shows only the Chart picker plus whichever of the
			// four saved properties existed. For example, a component that has only Name ends up
			// showing exactly Chart and Name.
			if (linkedExtension == null || linkedExtension.Chart == null)
			{
				properties.Clear();
			}

			// The descriptor comes from this designer's Chart property, so the grid edits through
			// the getter and setter below and their DropDownEditor.
			properties[LinkedExtensionDesigner.s_extensionStr] = TypeDescriptor.GetProperties(this)["Chart"];
			PropertyDescriptor[] oldProperties = propertyDescriptors;

			for (int i = 0; i < oldProperties.Length; i++)
			{
				PropertyDescriptor propertyDesc = oldProperties[i];
				if (propertyDesc != null)
					properties[propertyDesc.Name] = propertyDesc;
			}
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// hook to the component change service
			IComponentChangeService service = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
			if (service != null)
				service.ComponentRemoving += new ComponentEventHandler(OnComponentRemoved);
			this._extensionComponentInstance = component;
		}

		void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			// You need to restore the reference to Chart since
			// the use can delete a specific instance of Chart if
			// you have more then one chart extension on design time.
			if ((e.Component == this._extensionComponentInstance) || (e.Component == this.Chart))
			{
				// Unlinks whether the extension itself or its chart is being removed; unhooks
				// only when the extension itself is removed.
				this.Chart = null;
				IComponentChangeService dcs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
				if (dcs != null && e.Component == this._extensionComponentInstance)
					dcs.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoved);
			}
		}
		
		[DefaultValue(LinkedExtensionDesigner.s_selectChartStr)]
		[Editor(typeof(DropDownEditor), typeof(UITypeEditor))]
		public object Chart
		{
			get
			{
				// Returns the linked Chart. When the component is not an ILinkedExtension or has
				// no chart, it returns the placeholder string, which matches the DefaultValue
				// above.
				Chart chart = null;
				if (this._extensionComponentInstance is ILinkedExtension)
				{
					chart = ((ILinkedExtension)_extensionComponentInstance).Chart;
				}
				if (chart != null)
					return chart;
				return s_selectChartStr;
			}
			set
			{
				if (this._extensionComponentInstance is ILinkedExtension)
				{
					IComponentChangeService r = null;
					r = (IComponentChangeService)_extensionComponentInstance.Site.GetService(typeof(IComponentChangeService));
					// A string value means the placeholder was chosen and unlinks the chart.
					// GetDesigner finds the designer through the extension's current Chart, so it
					// runs before the chart is cleared when unlinking and after the assignment
					// when linking.
					if (value is string)
					{
						this.GetDesigner();
						((ILinkedExtension)_extensionComponentInstance).Chart = null;
					}
					else
					{
						((ILinkedExtension)_extensionComponentInstance).Chart = value as Chart;
						this.GetDesigner();
					}
					// Raises ComponentChanged for the extension without naming a member or values.
					if (r != null)
						r.OnComponentChanged(_extensionComponentInstance, null, null, null);
					// Discards cached descriptors so the grid queries again and
					// PreFilterProperties switches between the reduced and the full property list.
					TypeDescriptor.Refresh(_extensionComponentInstance);
				}
				else
				{
					ShowChartMessage(true);
				}
			}
		}

		private void GetDesigner()
		{
			// Walks from the extension to its linked Chart, then to the IDesignerHost on that
			// chart's site, then to the chart's designer, stopping at the first null. It then
			// calls the designer's RefreshActionList by reflection so the chart's smart-tag list
			// reflects the new link.
			Chart chartPtr = null;
			IComponent extensionComponentInstancePtr = null;
			IDesignerHost hostPtr = null;
			IDesigner designerPtr = null;

			if (this._extensionComponentInstance is ILinkedExtension)
				chartPtr = ((ILinkedExtension)_extensionComponentInstance).Chart;

			if (chartPtr != null)
				extensionComponentInstancePtr = chartPtr;

			if (extensionComponentInstancePtr != null)
				hostPtr = ((IComponent)chartPtr).Site.GetService(typeof(IDesignerHost)) as IDesignerHost;

			if (hostPtr != null)
				designerPtr = hostPtr.GetDesigner(extensionComponentInstancePtr);

			if (designerPtr != null)
				designerPtr.GetType().InvokeMember("RefreshActionList", BindingFlags.InvokeMethod, null, designerPtr, new object[] {});
		}

		internal static void ShowChartMessage(bool chartFound) 
		{
			// True selects the warning for a chart that exists but could not be attached. False
			// selects the warning that no chart exists on the form.
			if (chartFound) 
			{
				MessageBox.Show("A chart was found in your form but the extension can not attach to it.\nPlease close the project, re-open it and set the Chart property for this extension using the Property Editor.",
					"Warning ...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show("No chart was found in your form." +
					"\nPlease drop a Chart from the Toolbox in order to use this extension at design-time.", "Warning ...",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		public static IComponent[] CreateComponentsCore(IDesignerHost host, Type extensionType)
		{
			// Returns the new Chart first and the extension second, and adds both to
			// host.Container when it exists.
			IComponent[] returnComponents = null;
			IComponent chartComponent = null;
			IComponent linkedExtension = null;
			ITypeResolutionService typeResolService = null;

			typeResolService = (ITypeResolutionService) host.GetService(typeof(ITypeResolutionService));
			if (typeResolService != null)
			{
				try 
				{
					// Adds the Chart assembly, the companion assembly named after it with an
					// ".Adornments" suffix, and the extension's assembly as project references.
					// Any failure is swallowed so creation continues.
					typeResolService.ReferenceAssembly(typeof(Chart).Assembly.GetName());
					string dravoTecAssemblyName = typeof(Chart).Assembly.GetName().Name;
					Assembly assemblyInstance = Assembly.Load(dravoTecAssemblyName + ".Adornments");
					typeResolService.ReferenceAssembly(assemblyInstance.GetName());
					typeResolService.ReferenceAssembly(extensionType.Assembly.GetName());
				}
				catch {}
			}
			// Types are resolved through the service, when present, so the instances come from
			// the project's referenced assemblies.
			Type t = typeResolService != null ? typeResolService.GetType(typeof (Chart).FullName) : typeof(Chart);
			// Both instances are built through their public parameterless constructors.
			chartComponent = (IComponent)t.GetConstructor(Type.EmptyTypes).Invoke(null);
			extensionType = typeResolService != null ? typeResolService.GetType(extensionType.FullName) : extensionType;
			linkedExtension = (IComponent)extensionType.GetConstructor(Type.EmptyTypes).Invoke(null);
			try 
			{
				// Chart is set by name through reflection because extensionType may be the type
				// resolved by the service. If setting fails, the chart-found warning is shown and
				// the unlinked pair is still added and returned.
				extensionType.InvokeMember("Chart", BindingFlags.SetProperty, null, linkedExtension, new object[] {chartComponent});
			}
			catch
			{
				ShowChartMessage(true);
			}
			if (host.Container != null) 
			{
				// The chart is added to the container before the extension.
				host.Container.Add(chartComponent);
				host.Container.Add(linkedExtension);
			}
			returnComponents = new IComponent[] { chartComponent, linkedExtension };
			return returnComponents;
		}
	}
}
