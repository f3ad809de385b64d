/*
 * Looks up localized message strings for this assembly. The first GetString call loads the string
 * table for the current UI culture, and that set is cached in a static field and reused for every
 * later lookup.
 */
using System;
using System.Resources;
using System.Globalization;
namespace DravoTec.WinForms.DataProviders
{
    internal static class StringResources
    {
        /// <summary>
        /// Stays null until the first lookup; once set, later UI culture changes are not picked up.
        /// </summary>
        static ResourceSet resources;
        static string GetResourceName(string name)
        {
            string fullName = typeof(StringResources).Namespace + "." + name;
            // The resource base name uses "Data" where the namespace says "DataProviders", so
            // "StringTable" is looked up as DravoTec.WinForms.Data.StringTable in this assembly.
            return fullName.Replace("DataProviders", "Data");
        }
        static ResourceManager CreateResourceManager(string name, Type resourceSetType)
        {
            return new ResourceManager(GetResourceName(name), typeof(StringResources).Assembly, resourceSetType);
        }
        static ResourceSet LoadResourceSet(string name, Type resourceSetType)
        {
            ResourceManager manager = CreateResourceManager(name, resourceSetType);
            // tryParents lets a missing specific culture fall back to its parent cultures.
            return manager.GetResourceSet(CultureInfo.CurrentUICulture, createIfNotExists: true, tryParents: true);
        }
        static void EnsureResources()
        {
            if (resources == null)
            {
                resources = LoadResourceSet("StringTable", null);
            }
        }
        internal static string GetString(string name)
        {
            if (resources == null)
            {
                EnsureResources();
            }
            // ResourceSet.GetString returns null for a name not in the table.
            return resources.GetString(name);
        }
    }
}
