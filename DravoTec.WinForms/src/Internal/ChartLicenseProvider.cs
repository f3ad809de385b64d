/*
 * Supplies the control's licence through the LicenseProvider pipeline and keeps one licence object
 * in a static cache shared by all callers. The cache is rebuilt under a lock when it is empty or,
 * at design time, when the cached state carries the y flag. When the cache is reused at design
 * time, its key is saved into the context. When it is reused at run time and carries the u flag,
 * it is marked aa and replaced by a copy. ILicenseResolver.GetKey turns a type into a registry path under
 * HKEY_CLASSES_ROOT\Licenses and reports each kind of failure through a status parameter.
 * ReadLicenseFile reads a key from a text file.
 */
namespace DravoTec.WinForms.Internal
{
    using System;
    using System.ComponentModel;
    using Microsoft.Win32;
    using System.IO;
    using System.Text;

    /// <summary>Manages all detail behind identifying a legal license.</summary>
    internal sealed class ChartLicenseProvider : LicenseProvider, ILicenseResolver
    {
        /// <summary>
        /// Shared by every provider instance and every licensed type. GetLicense can replace it, so
        /// a caller may still hold an earlier object after a refresh.
        /// </summary>
        internal static LicenseChecker CachedLicense;
        /// <summary>
        /// Guards the refresh of CachedLicense so that concurrent first calls run validation only
        /// once.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>Gets a license object given a license context, the Type of the component for which we are getting the
        /// license, and the runtime instance of the component for which we are getting the license.</summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // Double-checked test. The unlocked check keeps the lock off the common path. The same
            // condition is repeated inside the lock because another thread may have refreshed the
            // cache in the meantime.
            if (CachedLicense == null || ((CachedLicense.GetStateFlags() & LicenseStatus.y) != 0 && context.UsageMode == LicenseUsageMode.Designtime))
            {
                lock (syncRoot)
                {
                    if (CachedLicense == null || ((CachedLicense.GetStateFlags() & LicenseStatus.y) != 0 && context.UsageMode == LicenseUsageMode.Designtime))
                    {
                        // Passes the caller's arguments together with this provider, which
                        // implements ILicenseResolver.
                        CachedLicense = LicenseHelper.ValidateLicense(context, type, instance, allowExceptions, this);
                    }
                }
            }
            else if (context != null && context.UsageMode == LicenseUsageMode.Designtime)
            {
                // A cache hit at design time still stores the cached key for the type, even though
                // no fresh validation ran.
                context.SetSavedLicenseKey(type, CachedLicense.LicenseKey);
            }
            else if ((CachedLicense.GetStateFlags() & LicenseStatus.u) != 0)
            {
                // The aa flag is set on the shared object before a copy replaces it in the cache,
                // so the old instance keeps the mark for anyone still holding it.
                CachedLicense.SetStateFlags(CachedLicense.GetStateFlags() | LicenseStatus.aa);
                CachedLicense = CachedLicense.CreateLicenseCopy(true, false);
            }
            // Runs on every path, fresh or cached, so each requesting type is checked against the
            // licence that is returned.
            CachedLicense.ValidateCaller(type);
            return CachedLicense;
        }

        /// <summary>
        /// Returns null when the file is missing, when reading fails, or when the text fails the
        /// AxisFormatHelper.c check. A non-empty first line is the key itself. An empty first line
        /// means the key follows as lines joined with CRLF, up to the first empty line or end of
        /// file; for example, lines "", "A", "B", "" give "A\r\nB".
        /// </summary>
        private static string ReadLicenseFile(string path)
        {
            string text = null;
            if (!System.IO.File.Exists(path))
            {
                return null;
            }
            StreamReader streamReader = null;
            try
            {
                // An empty file makes ReadLine return null, so the Length test throws and the
                // empty catch leaves text null.
                streamReader = File.OpenText(path);
                text = streamReader.ReadLine();
                if (text.Length == 0)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // The first line after the blank one is appended with no separator in front of
                    // it.
                    stringBuilder.Append(streamReader.ReadLine());
                    string value;
                    while ((value = streamReader.ReadLine()) != null && value.Length != 0)
                    {
                        stringBuilder.Append("\r\n");
                        stringBuilder.Append(value);
                    }
                    text = stringBuilder.ToString();
                }
            }
            catch
            {
            }
            finally
            {
                streamReader?.Close();
            }
            if (AxisFormatHelper.c(text))
            {
                return null;
            }
            return text;
        }

        /// <summary>
        /// The resource name built from the type and "License.txt" becomes the subkey path below
        /// Licenses. licenseKey adds one further level when it is given.
        /// </summary>
        string ILicenseResolver.GetKey(Type type, string licenseKey, ref LicenseStatus status)
        {
            string path = LicenseHelper.BuildResourceName(type, "License.txt");
            return ChartLicenseProvider.ReadRegistryLicense(path, licenseKey, type, ref status);
        }

        /// <summary>
        /// Reads the default value of
        /// HKEY_CLASSES_ROOT\Licenses\&lt;licenses_path&gt;[\&lt;license_key&gt;]. On failure it
        /// returns null and sets status: ae for a security exception on open, al for any other open
        /// error, an when the key is missing and type is null, u when the key is missing and a type
        /// was given, am when the value is absent, and an when the read throws. On success status
        /// is left unchanged.
        /// </summary>
        internal static string ReadRegistryLicense(string licenses_path, string license_key, Type type, ref LicenseStatus status)
        {
            string text = "Licenses\\" + licenses_path;
            RegistryKey registryKey = null;
            if (license_key != null)
            {
                text = text + "\\" + license_key;
            }
            try
            {
                registryKey = Registry.ClassesRoot.OpenSubKey(text);
            }
            catch (Exception value)
            {
                if (value is System.Security.SecurityException)
                {
                    status = LicenseStatus.ae;
                }
                else
                {
                    status = LicenseStatus.al;
                }
                return null;
            }
            if (registryKey == null)
            {
                if (type == null)
                {
                    status = LicenseStatus.an;
                }
                else
                {
                    status = LicenseStatus.u;
                }
                return null;
            }
            try
            {
                // A default value that is not a string makes this cast throw, which lands in the
                // catch and reports an.
                string result = (string)registryKey.GetValue(null);
                registryKey.Close();
                if (result == null)
                {
                    status = LicenseStatus.am;
                }
                return result;
            }
            catch
            {
                status = LicenseStatus.an;
                return null;
            }
        }

        /// <summary>Constructor</summary>
        public ChartLicenseProvider()
        {
        }
    }
}
