/*
 * Validates component licenses by checking RSA signatures on license text against public keys
 * stored as resources. ValidateLicense first uses a key the license context saved at run time.
 * Otherwise it asks the provider, used as an ILicenseResolver, for a component-level key, and then
 * at run time for a key bound to the calling assembly's public key token, found by walking the
 * call stack. License text is split at its first CRLF into data and signature.
 * VerifyLicenseForType gets its key XML through BuildResourceName and GetResourceObject, so it
 * cannot succeed until SetResourceSet has supplied a resource set.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;

namespace DravoTec.WinForms.Internal 
{
   /// <summary>
   /// Summary description for Licensing.
   /// </summary>
   internal struct LicenseHelper
   {
      /// <summary>
      /// Shared by all callers; while it is null every resource lookup returns null.
      /// </summary>
      static ResourceSet _resourceSet;
      /// <summary>
      /// Chooses which key resource VerifyLicenseForType tries first.
      /// </summary>
      internal static bool UseJavaLicense;

      /// <summary>
      /// Returns the token as lowercase hex with two digits per byte, so bytes 0xB7, 0x7A give
      /// "b77a"; it returns null for a null assembly or a null token array.
      /// </summary>
      internal static string GetPublicKeyToken(Assembly assembly)
      {
         if (assembly == null)
            return null;
         try
         {
            AssemblyName an = assembly.GetName();
            byte[] pbKeyToken = an.GetPublicKeyToken();

            if (pbKeyToken == null)
               return null;
            StringBuilder stringBuilder = new StringBuilder(pbKeyToken.Length);
            for (int index = 0; index < pbKeyToken.Length; ++index)
               stringBuilder.Append(pbKeyToken[index].ToString("x2", CultureInfo.InvariantCulture));
            return stringBuilder.ToString();
         }
         catch (SecurityException)
         {
            string fullName = assembly.FullName;
            int startIndex = fullName.IndexOf("PublicKeyToken=");
            if (startIndex == -1)
               return null;
            startIndex += "PublicKeyToken=".Length;
            int endIndex = fullName.IndexOf(',', startIndex);
            if (endIndex == -1)
               endIndex = fullName.Length;
            return fullName.Substring(startIndex, endIndex - startIndex);
         }
      }

      /// <summary>
      /// Searches the call stack for the constructor of the given type and returns
      /// the public key token of the first calling assembly outside of it
      /// </summary>
      /// <returns></returns>
      internal static string FindCallerAssemblyKey(Type type, string callerKey)
      {
         // Frames run from innermost outward, starting with this method.
         StackTrace stackTrace = new StackTrace();
         int i = 0;
         for (; i < stackTrace.FrameCount; ++i)
         {
            MethodBase method = stackTrace.GetFrame(i).GetMethod();
            if (method.DeclaringType.Equals(type) && method.IsConstructor)
               break;
         }
         // The type's constructor is not on the stack, so there is no caller to find.
         if (i == stackTrace.FrameCount)
            return null;

         Assembly constructorAssembly = stackTrace.GetFrame(i).GetMethod().DeclaringType.Assembly;
         // Skips the frames that belong to the constructor's own assembly, so only code outside it
         // counts as the caller.
         for (++i; i < stackTrace.FrameCount; ++i)
         {
            if (stackTrace.GetFrame(i).GetMethod().DeclaringType.Assembly != constructorAssembly)
               break;
         }

         // With a null callerKey, this returns the first outside assembly's token, or null if that
         // assembly has none; with a specific key, it returns that token only where a frame's
         // token equals it.
         for (; i < stackTrace.FrameCount; ++i)
         {
            Assembly assembly = stackTrace.GetFrame(i).GetMethod().DeclaringType.Assembly;
            string token = LicenseHelper.GetPublicKeyToken(assembly);
            if (token == null)
            {
               if (callerKey == null)
                  return null;
            }
            else if (callerKey == null || callerKey == token)
               return token;
         }
         return null;
      }

      public static LicenseChecker ValidateLicense(LicenseContext context, Type type, object instance, bool throwOnFailure, LicenseProvider licenseProvider)
      {
         // A null context is treated as run time.
         LicenseUsageMode licenseUsageMode = LicenseUsageMode.Runtime;
         if (context != null)
            licenseUsageMode = context.UsageMode;
         bool designTime = (licenseUsageMode == LicenseUsageMode.Designtime);
         bool isRunTime = (licenseUsageMode == LicenseUsageMode.Runtime);
         string key = null;

         // at run time use the license key saved with the application
         if (!designTime)
         {
            if (context != null && Assembly.GetEntryAssembly() != null)
               key = context.GetSavedLicenseKey(type, null);
            // A saved key is accepted at once, without the resolver lookups below.
            if (key != null)
               return new LicenseChecker(type, key, false, LicenseStatus.NoFailure);
         }

         // first look for a component level license
         LicenseStatus licensee = LicenseStatus.NoFailure;
         // The provider must implement ILicenseResolver, or this cast throws InvalidCastException.
         ILicenseResolver resolver = (ILicenseResolver)licenseProvider;
         key = resolver.GetKey(type, null, ref licensee);
         string callerKey = null;

         // now the license bound to the calling assembly
         if (key == null && isRunTime)
         {
            // The caller-bound lookup is tried only at run time and only when no component-level
            // key was found.
            callerKey = LicenseHelper.FindCallerAssemblyKey(type, null);
            if (callerKey != null)
               key = resolver.GetKey(type, callerKey, ref licensee);
         }

         if (key != null)
         {
            LicenseChecker checker = new LicenseChecker(type, key, true, LicenseStatus.NoFailure);
            if (callerKey != null)
            {
               // A caller-bound license must name its caller as "caller=<token>" in its
               // dependency; otherwise null is returned, even when throwOnFailure is true, and on
               // success the key is cleared from the checker.
               if (checker.GetDependency() == null || checker.GetDependency().IndexOf("caller=" + callerKey) == -1)
                  return null;
               checker.SetStateFlags(checker.GetStateFlags() | LicenseStatus.CallerVerified);
               checker.ClearLicenseKey();
               return checker;
            }

            // A license that carries a caller= dependency but was found without a caller lookup is
            // rejected, so it only serves the caller it names.
            if (checker.GetDependency() != null && checker.GetDependency().IndexOf("caller=") != -1)
               return null;

            // At run time a CallerRestricted license also needs FindCallerAssemblyKey to return a
            // token when given an empty key.
            if (licenseUsageMode == LicenseUsageMode.Runtime && (checker.GetStateFlags() & LicenseStatus.CallerRestricted) != 0 && LicenseHelper.FindCallerAssemblyKey(type, "") == null)
            {
               checker = null;
               licensee = LicenseStatus.NotLicensed;
            }

            // Saving the key at design time lets the run-time path above find it through
            // GetSavedLicenseKey.
            if (context != null && licenseUsageMode == LicenseUsageMode.Designtime)
               context.SetSavedLicenseKey(type, key);

            if (checker != null)
               return checker;
         }

         // Failure gives null here instead of a LicenseException.
         if (!throwOnFailure)
            return null;

         throw new LicenseException(type, instance, "Couldn't get " + (licenseUsageMode == LicenseUsageMode.Designtime ? "Design Time" : "Run Time") + " license for '" + type.FullName + "'");
      }

      [SpecialName]
      public static void SetResourceSet(ResourceSet resourceSet)
      {
         _resourceSet = resourceSet;
      }

      public static object GetResourceObject(string resourceName)
      {
         if (_resourceSet == null)
            return null;
         return _resourceSet.GetObject(resourceName);
      }

      /// <summary>
      /// Returns the resource's value, not its name, and the cast throws if that value is not a
      /// string; with type A.B.Grid, no ProductAttribute and str "License.xml", the lookup name is
      /// "A.B.Grid.License.xml".
      /// </summary>
      public static string BuildResourceName(Type resourceSource, string str)
      {
         string resourceName;
         if (resourceSource == null)
            resourceName = str;
         else
         {
            object[] customAttributes = resourceSource.GetCustomAttributes(typeof(ProductAttribute), true);
            if (customAttributes == null || customAttributes.Length != 1)
               resourceName = resourceSource.FullName + "." + str;
            else
            {
               ProductAttribute productAttribute = (ProductAttribute)customAttributes[0];
               // With exactly one ProductAttribute, the product name replaces the type's own name
               // in the resource name.
               resourceName = resourceSource.Namespace + "." + productAttribute.ProductName() + "." + str;
            }
         }
         return (string)LicenseHelper.GetResourceObject(resourceName);
      }

      private static bool VerifyBlob(string key, string blob, string signature, ref LicenseStatus failure)
      {
         LicenseSigner keyfile = new LicenseSigner(key, 0);
         bool result = keyfile.VerifySignature(blob, signature, ref failure);

         keyfile.Dispose();
         return result;
      }

      internal static bool VerifyKeyedLicense(string key, string license, out string dependency, ref LicenseStatus result)
      {
         string signature;
         // The key argument is the key XML itself, not a resource name.
         LicenseHelper.SplitLicenseBlob(license, out dependency, out signature);
         return LicenseHelper.VerifyBlob(key, dependency, signature, ref result);
      }

      internal static bool VerifyLicenseForType(Type resourceSource, string key, out string dependency, out bool isJavaLicense, ref LicenseStatus result)
      {
         string signature;
         isJavaLicense = false;
         LicenseHelper.SplitLicenseBlob(key, out dependency, out signature);
         // The text had no CRLF, so there is no signature part.
         if (signature == null)
         {
            result = LicenseStatus.MissingSignature;
            return false;
         }

         bool valid = LicenseHelper.VerifyBlob(LicenseHelper.BuildResourceName(resourceSource, UseJavaLicense ? "LicenseJava.xml" : "License.xml"), dependency, signature, ref result);
         // Only a signature mismatch retries with the alternate key, not a decode or provider
         // failure; result is reset first so that a success reports NoFailure.
         if (!valid && result == LicenseStatus.HashFalse)
         {
            result = LicenseStatus.NoFailure;
            isJavaLicense = true;
            valid = LicenseHelper.VerifyBlob(LicenseHelper.BuildResourceName(null, "SysaVo.AlternateLicense.xml"), dependency, signature, ref result);
         }
         return valid;
      }

      private static void SplitLicenseBlob(string blob, out string hashBlob, out string branding)
      {
         // The text is split at the first CRLF only, so "AAAA\r\nBBBB" gives "AAAA" and "BBBB",
         // and any later CRLFs stay in branding.
         int separator = blob.IndexOf("\r\n");
         hashBlob = separator < 0 ? blob : blob.Substring(0, separator);
         if (separator < 0)
            branding = null;
         else
            branding = blob.Substring(separator + 2);
      }
   }
}
