using System;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms 
{
	/// <summary>
	/// Exposes Personalization Attributes.
	/// </summary>
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class PersonalizeAttributes : Internal.IPersistable, IDisposable
	{
		const char StorageType_Shared = 'S';
		const char StorageType_Local = 'L';
		Chart m_chart;
		string m_settingsName;
		PersonalizeFlags m_flags;
		MemoryStream m_stream;
		string m_filename;
		/// <summary>
		/// Construct the Personalize Attributes class
		/// </summary>
		public PersonalizeAttributes() {
			m_flags = PersonalizeFlags.Default;
		}
		internal PersonalizeAttributes(Chart chart) : this() {
			m_chart = chart;
		}
		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool writing, DravoTec.WinForms.Internal.IPersistBase ps) {
			ps.Serialize("Name", ref m_settingsName);
			if (((int)ps.Flags & (int)Internal.PersFlags.PropertyCollectionDesigner) != 0) {
				// Designer persistence writes each flag as its own named boolean so the property
				// grid shows them separately; each default matches the DefaultValue attribute of
				// the property of the same name.
				Serialize(ps, "AutoLoad", PersonalizeFlags.AutoLoad, false);
				Serialize(ps, "AutoSave", PersonalizeFlags.AutoSave, false);
				Serialize(ps, "EnableRestore", PersonalizeFlags.EnableRestore, true);
				Serialize(ps, "Enabled", PersonalizeFlags.Enabled, true);
			} else {
				// Outside the designer the whole flag set travels as one value, followed by the
				// file name, in this fixed order.
				m_flags = (PersonalizeFlags) ps.Serialize(null, m_flags, PersonalizeFlags.Default);
				ps.Serialize(null, ref m_filename);
			}
		}
		void Serialize(IPersistBase ps, string prop, PersonalizeFlags flag, bool def) {
			// Reads the current bit, lets the persister overwrite it, then writes it back, so one
			// call serves both reading and writing.
			bool val = (m_flags & flag) != 0;
			ps.Serialize(prop, ref val, def);
			Toggle(flag, val);
		}
		internal PersonalizeFlags Flags {
			get {
				return m_flags;
			}
			set {
				m_flags = value;
			}
		}
		void Toggle(PersonalizeFlags flag, bool value) {
			if (value)
				m_flags |= flag;
			else
				m_flags &= ~flag;
		}
		/// <summary>
		/// Release the use of the personalize attributes capability
		/// </summary>
		public void Dispose() {
			if (m_stream != null)
				m_stream.Close();
		}
		string StorageFile {
			get {
				// An empty name falls back to the chart's UniqueID, so two charts with the same
				// explicit name share one stored file.
				string name = m_settingsName;
				if (String.IsNullOrEmpty(name))
					name = this.m_chart.UniqueID;
				// A name of only "/" leaves an empty base, giving ".chf"; an empty UniqueID would
				// throw here.
				if (name[0] == '/')
					name = name.Substring(1);
				// Path separators become dots so the name stays a single file in the store root,
				// e.g. "/page/chart1" gives "page.chart1.chf".
				name = name.Replace("/", ".");
				return name + ".chf";
			}
		}
		internal void AttachChart(Chart chart) {
			m_chart = chart;
		}
		/// <summary>
		/// Return a string that represents the current object
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return "Personalization Attributes";
		}
		/// <summary>
		/// Gets or sets the name of the personalize attributes.
		/// </summary>
		/// <remarks>
		/// When no name is set, Chart.UniqueId, which is a unique identifier for
		/// the Chart control, is used instead.
		/// </remarks>
		[NotifyParentProperty(true)]
		[EldevexDescription("PersonalizeAttributes.Name"), DefaultValue(null)]
		public string Name {
			get {
				return m_settingsName;
			}
			set {
				m_settingsName = value;
			}
		}
		/// <summary>
		/// Gets or sets a bool value that specifies whether or not this personalized chart will be automatically loaded if one exists
		/// </summary>
		/// <seealso cref="Save"/>
		[NotifyParentProperty(true), DefaultValue(false), EldevexDescription("PersonalizeAttributes.AutoLoad")]
		public bool AutoLoad {
			get {
				return (m_flags & PersonalizeFlags.AutoLoad) != 0;
			}
			set {
				Toggle(PersonalizeFlags.AutoLoad, value);
			}
		}
		/// <summary>
		/// Gets or sets a bool value that specifies whether or not the chart will be saved upon a Dispose or 'WindowisClosed' event
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(false), EldevexDescription("PersonalizeAttributes.AutoSave")]
		public bool AutoSave {
			get {
				return (m_flags & PersonalizeFlags.AutoSave) != 0;
			}
			set {
				Toggle(PersonalizeFlags.AutoSave, value);
			}
		}
		/// <summary>
		/// Gets or sets a bool value that specifies whether or not activating restore is allowed
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true), EldevexDescription("PersonalizeAttributes.EnableRestore")]
		public bool EnableRestore {
			get {
				return (m_flags & PersonalizeFlags.EnableRestore) != 0;
			}
			set {
				Toggle(PersonalizeFlags.EnableRestore, value);
			}
		}
		/// <summary>
		/// Gets the value that indicates if 'Restore To Default' functions are enabled
		/// </summary>
		[Browsable(false)]
		public bool CanRestore {
			// Restore is possible only after SetAsDefault has captured a template and before
			// RestoreDefault consumes it.
			get { return m_stream != null; }
		}
		/// <summary>
		/// Gets or sets the bool that determines whether or not personalization is applied to this chart control
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true), EldevexDescription("PersonalizeAttributes.Enabled")]
		public bool Enabled {
			get {
				return (m_flags & PersonalizeFlags.Enabled) != 0;
			}
			set {
				Toggle(PersonalizeFlags.Enabled, value);
			}
		}
		/// <summary>
		/// Restores the default look to the chart
		/// </summary>
		public void RestoreDefault() {
			if (!this.CanRestore)
				return;
			// Rewinds the stream because SetAsDefault leaves it at the end of the exported
			// template.
			this.m_stream.Position = 0;
			this.m_chart.Import(FileFormat.BinaryTemplate, this.m_stream);
			this.m_chart.RecalcLayout();
			// The saved default is used once; a later restore needs another SetAsDefault.
			this.m_stream.Close();
			this.m_stream = null;
			this.m_filename = null;
		}
		/// <summary>
		/// Stores the current look of the chart so that this configuration becomes the new default for the Chart
		/// </summary>
		public void SetAsDefault() {
			if (this.m_stream == null)
				this.m_stream = new MemoryStream();
			else
				this.m_stream.Position = 0;
			this.m_chart.Export(FileFormat.BinaryTemplate, this.m_stream);
			this.m_chart.RecalcLayout();
			this.m_chart.RePaint(RepaintFlags.Draw);
		}
		/// <summary>
		/// Saves the style of the current Chart.
		/// </summary>
		/// <seealso cref="AutoLoad"/>
		public bool Save() {
			bool result = true;
			IsolatedStorageFile store;
			try {
				store = IsolatedStorageFile.GetUserStoreForDomain();
			} catch (IsolatedStorageException) {
				return false;
			}
			string filename = StorageFile;
			try {
				// Deleting first lets CreateNew succeed when a previous file exists.
				store.DeleteFile(filename);
			} catch (IsolatedStorageException) { }//Merely an attempt to make space. No problem if it fails.
			try {
				// CreateNew fails if the file is still there, which turns into a false result
				// rather than an overwrite.
				IsolatedStorageFileStream fs = new IsolatedStorageFileStream(filename, FileMode.CreateNew, store);
				m_chart.Export(FileFormat.BinaryTemplate, fs);
				fs.Close();
			} catch (IsolatedStorageException) {
				result = false;
			}
			// The store is closed on every path that got one, whether export succeeded or not.
			store.Close();
			return result;
		}
		/// <summary>
		/// Loads the style of the current Chart.
		/// </summary>
		/// <seealso cref="AutoLoad"/>
		public bool Load() {
			IsolatedStorageFile store;
			try {
				store = IsolatedStorageFile.GetUserStoreForDomain();
			} catch (IsolatedStorageException) {
				return false;
			}
			bool result = true;
			try {
				IsolatedStorageFileStream fs = new IsolatedStorageFileStream(StorageFile, FileMode.Open, store);
				// Importing a template can overwrite these attributes, so the flags are kept and
				// put back afterwards, keeping the user's auto-load and auto-save choices.
				PersonalizeFlags flags = m_flags;
				try {
					m_chart.Import(FileFormat.BinaryTemplate, fs);
				} finally {
					m_flags = flags;
					fs.Close();
				}
			} catch (IsolatedStorageException) {
				result = false;
			} catch (FileNotFoundException) {
				result = false;
			} finally {
				store.Close();
			}
			return result;
		}
	}
}
