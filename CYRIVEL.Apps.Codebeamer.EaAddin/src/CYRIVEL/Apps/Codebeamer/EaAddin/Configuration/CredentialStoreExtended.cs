/*
 * Holds a username, password and server URL. Static helpers save, load and delete these through
 * the Windows Credential Manager as generic credentials keyed by the server URL. LoadFromString
 * instead takes Base64 text and decrypts it with AES in CBC mode, using a key derived from the
 * static fields. It then reads the plaintext as XML into the nested CredentialStore and copies the
 * values into a new instance.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using AdysTech.CredentialManager;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
   public class CredentialStoreExtended
   {
      private static string PasswordHash = "PASSWORD_HASH_PLACEHOLDER"; // Password used for encryption
      private static string SaltKey = "SALT_KEY_PLACEHOLDER"; // Salt used for encryption
      private static string VIKey = "IV_PLACEHOLDER__"; // Initialization vector used for encryption
      public string Username { get; set; } = "";
      public string Password { get; set; } = "";
      public string CodebeamerUrl { get; set; } = "";

      /// <summary>
      /// The server URL is the lookup key, so loading or deleting must pass exactly the same
      /// string.
      /// </summary>
      public static void SaveToWindowsCredentialManager(string username, string password, string serverUrl)
      {
         var credential = new NetworkCredential(username, password);
         CredentialManager.SaveCredentials(serverUrl, credential, CredentialType.Generic);
      }

      public static void DeleteWindowsCredentialManager(string serverUrl)
      {
         try
         {
            CredentialManager.RemoveCredentials(serverUrl, CredentialType.Generic);
         }
         catch (Exception)
         {
            // no important deal. Just remove entry from credential manager, fail silently.
         }
      }

      /// <summary>
      /// A missing entry still returns an instance with the URL set, and username and password keep
      /// their empty-string defaults.
      /// </summary>
      public static CredentialStoreExtended LoadFromWindowsCredentialManager(string codebeamerUrl)
      {
         var credential = CredentialManager.GetCredentials(codebeamerUrl, CredentialType.Generic);
         if (credential == null)
         {
            return new CredentialStoreExtended
            {
               CodebeamerUrl = codebeamerUrl
            };
         }

         return new CredentialStoreExtended
         {
            CodebeamerUrl = codebeamerUrl,
            Username = credential.UserName,
            Password = credential.Password
         };
      }

      public static CredentialStoreExtended LoadFromString(string encryptedData)
      {
         var cipherTextBytes = Convert.FromBase64String(encryptedData);
         // Derives 32 bytes, an AES-256 key, from the static values with Rfc2898DeriveBytes'
         // default iteration count.
         var keyBytes = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey)).GetBytes(32);
         // With PaddingMode.None no padding is stripped, so trailing filler bytes remain in the
         // output and are trimmed after decoding.
         var symmetricKey = new AesManaged{Mode = CipherMode.CBC, Padding = PaddingMode.None};

         var decryptor = symmetricKey.CreateDecryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey));
         var memoryStream = new MemoryStream(cipherTextBytes);

         var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
         // Sized to the ciphertext, because decryption without padding removal cannot yield more
         // bytes than it was given.
         var decryptedBytes = new byte[cipherTextBytes.Length];

         var decryptedByteCount = cryptoStream.Read(decryptedBytes, 0, decryptedBytes.Length);

         memoryStream.Close();
         cryptoStream.Close();

         // Only the bytes actually read are decoded, and trailing NUL characters are removed so
         // the XML parser sees just the document.
         var plainText = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedByteCount).TrimEnd("\0".ToCharArray());

         // The plaintext's root element must match the nested CredentialStore type. Its
         // CodeBeamerUrl property is mapped explicitly onto CodebeamerUrl below.
         XmlSerializer xmlserializer = new XmlSerializer(typeof(CredentialStoreExtended.CredentialStore));
         var stringReader = new StringReader(plainText);
         var credentialStore = (CredentialStore)xmlserializer.Deserialize(stringReader);
         var result = new CredentialStoreExtended
         {
            CodebeamerUrl = credentialStore.CodeBeamerUrl,
            Username = credentialStore.Username,
            Password = credentialStore.Password,
         };

         return result;
      }

      /// <summary>
      /// XmlSerializer shape for the decrypted XML: public settable properties and the implicit
      /// parameterless constructor.
      /// </summary>
      public class CredentialStore
      {
         public string CodeBeamerUrl { get; set; }
         public string Username { get; set; }
         public string Password { get; set; }
      }
   }
}
