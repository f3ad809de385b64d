using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;

#pragma warning disable 1591

namespace DravoTec.WinForms.Internal 
{
   /// <summary>
   /// Class to handle the SHA1 Hash Codes and Key Files
   /// </summary>
   internal sealed class LicenseSigner : IDisposable
   {
      private const string no_container = "__##cfx__";

      internal static string KeyContainerName = "SysaVo_DravoTec";
      private static bool no = false;

      private RSACryptoServiceProvider rsa;

      //Creates a new RSA provider that does not persist its key in the key container
      private static RSACryptoServiceProvider GenerateNewKey()
      {
         // Set the container name
         CspParameters cspParams = new CspParameters();
         cspParams.KeyContainerName = KeyContainerName;

         // Use the machine key store
         cspParams.Flags = CspProviderFlags.UseMachineKeyStore;

         RSACryptoServiceProvider rsa;
         // Create a new instance of RSACryptoServiceProvider using the 
         // CspParameters object.
         if (no == true)
         {
            try
            {
               rsa = new RSACryptoServiceProvider(cspParams);
            }
            catch
            {
               try
               {
                  rsa = new RSACryptoServiceProvider();
               }
               catch
               {
                  return null;
               }
            }
            try
            {
               rsa.PersistKeyInCsp = false;
            }
            catch
            {
            }
            return rsa;
         }
         else
         {
            try
            {
               rsa = new RSACryptoServiceProvider();

            }
            catch
            {
               try
               {
                  rsa = new RSACryptoServiceProvider(cspParams);
               }
               catch
               {
                  return null;
               }
            }
            try
            {
               rsa.PersistKeyInCsp = false;
            }
            catch
            {
            }
            return rsa;

         }
      }

      private static string ReadStreamBuffer(string keyPath)
      {
         StreamReader sr = File.OpenText(keyPath);
         string buffer = sr.ReadToEnd();
         sr.Close();
         return buffer;
      }

      private static RSACryptoServiceProvider CreateKey(string buffer)
      {

         RSACryptoServiceProvider rsa = GenerateNewKey();
         try
         {
            rsa.FromXmlString(buffer);
            return rsa;
         }
         catch
         {
            return null;
         }
      }

      /// <summary>
      /// Load key information from specified file
      /// </summary>
      /// <param name="keyPath"></param>
      /// <returns></returns>
      private static RSACryptoServiceProvider CreateKeyFromFile(string keyPath)
      {
         string buffer = ReadStreamBuffer(keyPath);
         return CreateKey(buffer);
      }

      /// <summary>
      /// Store Key file to disk
      /// </summary>
      /// <param name="rsa"></param>
      /// <param name="publicPath"></param>
      /// <param name="privatePath"></param>
      private static void StoreKeyFile(RSACryptoServiceProvider rsa, string publicPath, string privatePath)
      {
         // Save the public key information as XML.
         StreamWriter sw = File.CreateText(publicPath);
         sw.Write(rsa.ToXmlString(false));
         sw.Close();

         // Save the private key information as XML.
         sw = File.CreateText(privatePath);
         sw.Write(rsa.ToXmlString(true));
         sw.Close();
      }

      /// <summary>
      /// Free key memory
      /// </summary>
      public void Dispose()
      {
         if (rsa != null)
         {
            rsa.Clear();
            rsa = null;
         }
      }

      /// <summary>
      /// Generate a new key
      /// </summary>
      public LicenseSigner()
      {
         rsa = GenerateNewKey();
      }

      /// <summary>
      /// Load the key from a file
      /// </summary>
      /// <param name="filename"></param>
      public LicenseSigner(string filename)
      {
         rsa = CreateKeyFromFile(filename);
      }

      /// <summary>
      /// Load the key from an XML string
      /// </summary>
      /// <param name="xmlStr"></param>
      /// <param name="dummy"></param>
      public LicenseSigner(string xmlStr, int dummy)
      {
         rsa = CreateKey(xmlStr);
      }


      /// <summary>
      /// Store Key file to disk
      /// </summary>
      /// <param name="publicfilename"></param>
      /// <param name="privatefilename"></param>
      public void ExportKeys(string publicfilename, string privatefilename)
      {
         StoreKeyFile(rsa, publicfilename, privatefilename);
      }

      /// <summary>
      /// Sign data with RSA and return the Base64 signature
      /// </summary>
      /// <param name="blob"></param>
      /// <param name="wrap"></param>
      public string SignToBase64( byte[] blob, bool wrap )
      {
         // Hash the data
         SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
         byte[] signedHashValue = this.rsa.SignData( blob, sha1 );
         StringWriter stringWriter = new StringWriter(CultureInfo.CurrentCulture);

         string base64text = Convert.ToBase64String( signedHashValue );

         if( wrap == true )
         {
            stringWriter.Write(Convert.ToBase64String( blob ));
            stringWriter.Write("\r\n");
         }
         stringWriter.Write(base64text);
         stringWriter.Close();
         sha1.Clear();
         return stringWriter.ToString();
      }

      /// <summary>
      /// Sign the stream content with RSA and return the Base64 signature
      /// </summary>
      /// <param name="stream"></param>
      /// <param name="wrap"></param>
      public string SignStream( Stream stream, bool wrap )
      {
         int len = (int)stream.Length;
         byte[] data = new byte[len];
         stream.Position = 0;
         stream.Read		   (data,0,len);
         return SignToBase64( data, wrap);
      }
      
      /// <summary>
      /// Check the signature of the data
      /// </summary>
      /// <param name="exehash"></param>
      /// <param name="sha1hash"></param>
      /// <param name="failure"></param>
      /// <returns></returns>
      public bool  VerifySignature( string exehash, string sha1hash, ref LicenseStatus failure )
      {
         byte[] bv;
         byte[] sv;

         try 
         {
            bv = System.Convert.FromBase64String( exehash );
            sv = System.Convert.FromBase64String( sha1hash );
         }
         catch 
         {
            failure = LicenseStatus.HashDecode;
            return false;
         }

         // Create an SHA1 object
         SHA1CryptoServiceProvider sha1;
         try 
         {
            sha1 = new SHA1CryptoServiceProvider();
         }
         catch 
         {
           failure = LicenseStatus.HashCreation;
            return false;
         }

         // Set return to unverified
         bool  result = false;
         if( this.rsa != null ) 
         {

            try 
            {

               // Hash the data
               byte[] hashValue = sha1.ComputeHash( bv );

               // Verify the data
               if ( this.rsa.VerifyHash( hashValue, "1.3.14.3.2.26", sv )) 
               {
                  result = true;
               }
               else 
               {
                  failure = LicenseStatus.HashFalse;
               }

            }
            catch  
            {
               failure = LicenseStatus.HashVerify;
            }
         }
         sha1.Clear();
         return result;
      }

	}
}
