namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The names the chart and its painter call the checker by. Reset takes the verified grant
	/// away for a while and Restore puts back exactly what Reset found, so neither grants more
	/// than the key did.
	/// </summary>
	internal sealed partial class LicenseChecker
	{
		LicenseStatus savedState, savedRuntime;
		bool saved;

		internal LicenseStatus d() { return runtime; }
		internal LicenseStatus l() { return runtime; }
		internal string i() { return message; }
		internal bool g() { return IsRuntimeEnabled(); }
		internal bool b(bool device) { return TryActivate(device); }
		internal string GetSerialNumber() { return BuildSerial(); }
		internal string GetLicenseInformation() { return extra; }

		internal void Reset()
		{
			savedState = state;
			savedRuntime = runtime;
			saved = true;
			ClearVerifiedFlag();
		}

		internal void Restore()
		{
			if (!saved)
				return;
			state = savedState;
			runtime = savedRuntime;
			saved = false;
		}
	}
}
