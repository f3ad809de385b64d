namespace DravoTec.WinForms.Internal
{
	internal sealed partial class LicenseChecker
	{
		/// <summary>
		/// The key's extra field ("name=value;" pairs), where a caller binding reads "caller=...".
		/// </summary>
		internal string GetDependency()
		{
			return extra;
		}
	}
}
