using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("NeoFox Viewer")]
[assembly: AssemblyDescription("Shows, logs and calibrates the readings of NeoFox oxygen sensors")]
[assembly: AssemblyCompany("NeoFox Viewer developers")]
[assembly: AssemblyProduct("NeoFox Viewer")]
[assembly: AssemblyCopyright("Copyright © NeoFox Viewer developers")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
