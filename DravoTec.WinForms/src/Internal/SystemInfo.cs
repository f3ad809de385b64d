/*
 * Builds a machine fingerprint from WMI data and compares it against a licence key, allowing the
 * network adapters to change. Query runs one query in root\cimv2 and appends one or two properties
 * to a shared StringBuilder, each value followed by "?". It reads only the first accepted row
 * unless Required is set, and it can pass each row to a callback that skips the row or captures a
 * side value. GetMachineId chains four queries in a fixed order: adapter MACs, computer make and
 * model, OS serial and install date, then the serial of the Windows drive. MatchLicenseKey splits
 * both strings on "?" and compares them field by field.
 */
using System;
using System.Management;
using System.Globalization;
using System.Text;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Internal
{
    /// <summary>Provides the edition and a machine fingerprint used to match license keys.</summary>
    internal struct SystemInfo
    {
        /// <summary>
        /// Bit flags. Required reads every row and ends the group with an extra "?". Trim trims
        /// each value. Raw applies neither.
        /// </summary>
        private enum QueryOptions
        {
            Raw = 0,
            Required = 1,
            Trim = 2
        }

        /// <summary>
        /// One instance is reused for every row of a query: Item is set per row and Value becomes
        /// Query's result. IsVirtual is never reset between rows, so a callback must assign it on
        /// every row, as CheckVirtualAdapter does.
        /// </summary>
        private class WmiResultArgs : EventArgs
        {
            internal ManagementObject Item;
            internal bool IsVirtual;
            internal object Value;
        }

        private delegate void ResultCallback(WmiResultArgs args);

        /// <summary>
        /// Always appends "?" after the value, even when the read or the cast fails, so a missing
        /// property still takes up one field.
        /// </summary>
        private static void ReadProperty(ManagementObject item, string property, StringBuilder builder, QueryOptions options)
        {
            try
            {
                string value = (string)item[property];
                if ((options & QueryOptions.Trim) != 0)
                {
                    value = value.Trim();
                }
                builder.Append(value);
            }
            catch
            {
            }
            builder.Append("?");
        }

        private static object Query(string query, string property, string secondProperty, StringBuilder builder, QueryOptions options, ResultCallback callback)
        {
            // Exceptions from the query or its enumeration propagate to the caller; GetMachineId
            // catches them and returns null.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\cimv2", query);
            WmiResultArgs args = null;
            if (callback != null)
            {
                args = new WmiResultArgs();
            }
            using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = searcher.Get().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ManagementObject item = (ManagementObject)enumerator.Current;
                    if (callback != null)
                    {
                        args.Item = item;
                        callback(args);
                        // A skipped row appends nothing and does not trigger the break below, so
                        // the first accepted row is the one that gets read.
                        if (args.IsVirtual)
                        {
                            continue;
                        }
                    }
                    ReadProperty(item, property, builder, options);
                    if (secondProperty != null)
                    {
                        ReadProperty(item, secondProperty, builder, options);
                    }
                    if ((options & QueryOptions.Required) == 0)
                    {
                        break;
                    }
                }
            }
            // The extra "?" ends a Required group with an empty field, which MatchLicenseKey uses
            // to find where the adapter list stops. For example, MACs A and B give "A?B??".
            if ((options & QueryOptions.Required) != 0)
            {
                builder.Append("?");
            }
            searcher.Dispose();
            if (callback == null)
            {
                return null;
            }
            // Null when there is no callback, or when the callback never set Value.
            return args.Value;
        }

        /// <summary>
        /// Skips an adapter row when either property cannot be read, when the manufacturer or MAC
        /// is null or empty, or when the manufacturer starts with "VMware" (case-sensitive).
        /// </summary>
        private static void CheckVirtualAdapter(WmiResultArgs args)
        {
            string manufacturer;
            string macAddress;
            try
            {
                manufacturer = (string)args.Item["Manufacturer"];
                macAddress = (string)args.Item["MACAddress"];
            }
            catch
            {
                args.IsVirtual = true;
                return;
            }
            args.IsVirtual = manufacturer == null || manufacturer.Length == 0 || macAddress == null || macAddress.Length == 0 || manufacturer.StartsWith("VMware");
        }

        /// <summary>
        /// Leaves Value unchanged when the property is missing or is not a string.
        /// </summary>
        private static void CaptureWindowsDirectory(WmiResultArgs args)
        {
            try
            {
                args.Value = (string)args.Item["WindowsDirectory"];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fixed string that MatchLicenseKey compares in place of the fingerprint when flag s is
        /// set.
        /// </summary>
        internal static string GetEdition() => "Web";

        /// <summary>Returns a fingerprint of this machine built from its network adapters, computer system,
        /// operating system and system volume, or null when it cannot be read.</summary>
        /// <returns></returns>
        internal static string GetMachineId()
        {
            // Resulting layout: the MAC fields, an empty field, then manufacturer, model, OS
            // serial, install date and, when the Windows directory was read, the volume serial,
            // each followed by "?".
            StringBuilder builder = new StringBuilder();
            string windowsDirectory = null;
            try
            {
                Query("select MACAddress,Manufacturer from win32_networkadapter where Manufacturer<>'Microsoft'", "MACAddress", null, builder, QueryOptions.Required, new ResultCallback(CheckVirtualAdapter));
                Query("select Manufacturer,Model from win32_computersystem", "Manufacturer", "Model", builder, QueryOptions.Trim, null);
                windowsDirectory = (string)Query("select WindowsDirectory,SerialNumber,InstallDate from win32_operatingsystem", "SerialNumber", "InstallDate", builder, QueryOptions.Raw, new ResultCallback(CaptureWindowsDirectory));
                if (windowsDirectory != null)
                {
                    // Uses the first two characters of the Windows directory as the drive name, so
                    // "C:\Windows" gives Name='C:'. DriveType 3 restricts the match to local fixed
                    // disks.
                    string query = string.Format(CultureInfo.CurrentCulture, "select VolumeSerialNumber from win32_logicaldisk where DriveType=3 and Name='{0}{1}'", windowsDirectory[0], windowsDirectory[1]);
                    Query(query, "VolumeSerialNumber", null, builder, QueryOptions.Raw, null);
                }
                return builder.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true on an exact match, on any MAC shared between the two adapter lists, or when
        /// every later field the two strings share is equal ignoring case. When the fingerprint
        /// cannot be read, the result depends only on flag t. On a mismatch, the 1-based position
        /// of the first differing field is shifted left 20 bits and ORed into status.
        /// </summary>
        internal static bool MatchLicenseKey(LicenseStatus flags, string licenseKey, ref LicenseStatus status)
        {
            string current;
            if ((flags & LicenseStatus.s) != 0)
            {
                current = GetEdition();
            }
            else
            {
                current = GetMachineId();
            }
            if (current == null)
            {
                return (flags & LicenseStatus.t) == 0;
            }
            if (current == licenseKey)
            {
                return true;
            }
            string[] keyParts = licenseKey.Split('?');
            string[] currentParts = current.Split('?');
            // Counts the fields and drops the trailing empty entry that Split returns after a
            // final "?". For example, "A??M?" splits into A, "", M, "" and counts as 3.
            int keyCount = keyParts.Length - 1;
            if (keyParts[keyCount].Length != 0)
            {
                keyCount++;
            }
            int currentCount = currentParts.Length - 1;
            if (currentParts[currentCount].Length != 0)
            {
                currentCount++;
            }
            int keyAdapters = 0;
            int currentAdapters = 0;
            // Finds the empty field that ends the adapter list. If there is none, the count stays
            // 0 and no adapters are compared.
            for (int i = 0; i < keyCount; i++)
            {
                if (keyParts[i].Length == 0)
                {
                    keyAdapters = i;
                    break;
                }
            }
            for (int i = 0; i < currentCount; i++)
            {
                if (currentParts[i].Length == 0)
                {
                    currentAdapters = i;
                    break;
                }
            }
            // One shared adapter is enough, so some network cards can be replaced without losing
            // the match.
            for (int i = 0; i < keyAdapters; i++)
            {
                string adapter = keyParts[i];
                for (int k = 0; k < currentAdapters; k++)
                {
                    if (adapter == currentParts[k])
                    {
                        return true;
                    }
                }
            }
            int position = 1;
            CultureInfo culture = CultureInfo.InvariantCulture;
            int keyIndex = keyAdapters + 1;
            int currentIndex = currentAdapters + 1;
            // Compares the remaining fields in pairs and stops at the shorter list. For example,
            // key "A??Dell?X?" against "B??dell?Y?": no adapter matches, Dell equals dell at
            // position 1, and X differs at position 2, so 2<<20 is ORed into status.
            while (keyIndex < keyCount && currentIndex < currentCount)
            {
                if (string.Compare(keyParts[keyIndex], currentParts[currentIndex], true, culture) != 0)
                {
                    status = (LicenseStatus)((int)status | (position << 20));
                    return false;
                }
                keyIndex++;
                currentIndex++;
                position++;
            }
            return true;
        }
    }
}
