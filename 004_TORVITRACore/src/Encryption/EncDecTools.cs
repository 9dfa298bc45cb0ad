/*
 * Gathers string and object protection helpers built on several mechanisms: SecureString
 * conversion, AES through SymmetricEncryption with key material from AppsPubs, StrzCipher with a
 * derived key, Windows DPAPI, DES-encrypted XML files, and a reversible hex scrambling. The AES
 * helpers differ only in the key material they pass: the Pub pair reverses the salt and IV strings
 * and the Sym pair does not, so text must be decrypted with the counterpart of the method that
 * encrypted it. Each helper reports failure in its own way, as an empty or null result or as a
 * thrown exception.
 */
using System;
using System.Text;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

using System.Xml.Serialization;
using System.ServiceModel;

using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;
using TORVITRA.AESEncryption.Encryptors;

namespace TORVITRA.Core.Encryption
{
    public static class EncDecTools
    {
        #region Secure Strings handling

        public static string ToStr(this SecureString secStr)
        {
            // A null SecureString gives an empty string, not null.
            if (secStr == null) return "";

            string result;
            // The BSTR is an unmanaged copy of the secret; the finally block frees it even if the
            // conversion throws.
            IntPtr secPtr = Marshal.SecureStringToBSTR(secStr);
            try
            {
                result = Marshal.PtrToStringBSTR(secPtr);
            }
            finally
            {
                Marshal.FreeBSTR(secPtr);
            }

            return result;
        }

        public static SecureString ToSecStr(this string str)
        {
            // Input that VsX.nvs rejects gives an empty SecureString that is left writable, unlike
            // the read-only one returned below.
            if (VsX.nvs(str)) return new SecureString();

            SecureString secureString = new SecureString();

            foreach (var c in str) secureString.AppendChar(c);
            secureString.MakeReadOnly();

            return secureString;
        }

        #endregion

        #region string Enrcyption/Decryption
        #region str encryption/decryption using the default pub and lic
        /// <summary>
        /// Salt and IV are reversed before use, so EncPub output cannot be read by DecSym and the
        /// reverse holds too.
        /// </summary>
        public static string EncPub(this string str) => EncSym(str, AppsPubs.QazP.ToStr(), StrTools.ReverseMe(AppsPubs.QazS.ToStr()), StrTools.ReverseMe(AppsPubs.QazI.ToStr()));
        public static string DecPub(this string str) => DecSym(str, AppsPubs.QazP.ToStr(), StrTools.ReverseMe(AppsPubs.QazS.ToStr()), StrTools.ReverseMe(AppsPubs.QazI.ToStr()));

        #endregion

        #region Encrypt/Decrypt using AES SymmetricEncryption
        public static string EncSym(this string str) => EncSym(str, AppsPubs.QazP.ToStr(), AppsPubs.QazS.ToStr(), AppsPubs.QazI.ToStr());
        public static string DecSym(this string str) => DecSym(str, AppsPubs.QazP.ToStr(), AppsPubs.QazS.ToStr(), AppsPubs.QazI.ToStr());

        private static string EncSym(this string str, string aP, string aS, string aI)
        {
            using (var myAes = Aes.Create())
                return VsX.vs(str) ? SymmetricEncryption.EncryptText(myAes, str, aP, aS, aI) : "";
        }

        private static string DecSym(this string str, string aP, string aS, string aI)
        {
            try
            {
                using (var myAes = Aes.Create())
                    return VsX.vs(str) ? SymmetricEncryption.DecryptText(myAes, str, aP, aS, aI) : null;
            }
            catch (ArgumentException) { return null; }
            catch (CryptographicException) { return null; }
        }
        #endregion
        #region str encryption/decryption using the private key
        /// <summary>
        /// The key is the reversed QazP string; BuildSignArguments relies on DecPrv to recover the
        /// PFX password.
        /// </summary>
        public static string EncPrv(this string str) => StrzCipher.Encrypt(str, StrTools.ReverseMe(AppsPubs.QazP.ToStr()));
        public static string DecPrv(this string str) => StrzCipher.Decrypt(str, StrTools.ReverseMe(AppsPubs.QazP.ToStr()));
        #endregion
        #region str encryption/decryption using the Local Profile
        public static string EncByProfile(string clearPwd, string entropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            if(clearPwd.nvs()) throw new ArgumentNullException(nameof(clearPwd));
            // A blank entropy is replaced by a fixed default, so decryption must be given the same
            // entropy, or none, to match.
            if (entropy.nvs()) entropy = "ENTROPY_PLACEHOLDER";
            byte[] clearBytes = Encoding.UTF8.GetBytes(clearPwd);
            byte[] entropyBytes = string.IsNullOrEmpty(entropy) ? null : Encoding.UTF8.GetBytes(entropy);

            // DPAPI binds the result to the current Windows user, or to the machine when the
            // LocalMachine scope is passed; the same scope and entropy are needed to unprotect it.
            byte[] protectedBytes = ProtectedData.Protect(clearBytes, entropyBytes, scope);
            return (Convert.ToBase64String(protectedBytes));
        }
        public static SecureString DecByProfile(string encryptedPwd, string entropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            if (encryptedPwd.nvs()) throw new ArgumentNullException(nameof(encryptedPwd));
            if (entropy.nvs()) entropy = "ENTROPY_PLACEHOLDER";
            // Non-Base64 input throws FormatException here, and a scope or entropy mismatch makes
            // Unprotect throw CryptographicException.
            byte[] protectedBytes = Convert.FromBase64String(encryptedPwd);
            byte[] entropyBytes = string.IsNullOrEmpty(entropy) ? null : Encoding.UTF8.GetBytes(entropy);

            byte[] clearBytes = ProtectedData.Unprotect(protectedBytes, entropyBytes, scope);
            return Encoding.UTF8.GetString(clearBytes).ToSecStr();
        }
        #endregion
        #endregion

        #region objects serialization and Encryption
        public static void EncAndSerialize<T>(string filename, T obj, string encryptionKey)
        {
            // use the CreateEncryptor method on the DESCryptoServiceProvider object to create the ICryptoTransform object 
            // which is an encryption/decryption transformation on streams. 
            ICryptoTransform encryptor = new DESCryptoServiceProvider().CreateEncryptor(Encoding.ASCII.GetBytes("64bitPas"), Encoding.ASCII.GetBytes(encryptionKey));
            // Create the file stream and the CryptoStream for writing to the file. 
            using (var stream = File.Open(filename, FileMode.Create))
            using (var cryptoStream = new CryptoStream(stream, encryptor, CryptoStreamMode.Write))
            {

                //create an xml serializer
                var ser = new XmlSerializer(typeof(T));
                // serialize the object to an xml string .. thus the custom list would be represented as xml (matrix of xml 
                // string and the binary property represented as a string)
                ser.Serialize(cryptoStream, obj);

            }
        }

        public static T DecAndDeserialize<T>(string filename, string encryptionKey)
        {
            // decrypt the file using the Des decryptor
            ICryptoTransform decryptor = new DESCryptoServiceProvider().CreateDecryptor(Encoding.ASCII.GetBytes("64bitPas"), Encoding.ASCII.GetBytes(encryptionKey));

            // create filestream and cryptostream for the decryption
            using (var stream = File.Open(filename, FileMode.Open))
            using (var cryptoStream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read))
            {
                //create an xmlserializer and deserialize the file back to an object
                var ser = new XmlSerializer(typeof(T));
                return (T)ser.Deserialize(cryptoStream);
            }
        }

        #endregion

        #region binary Enrcyption/Decryption V3
        public static string EncToBv3(this string str)
        {
            // The string becomes UTF-8 hex with spaces removed, each digit pair is reversed, then
            // every "33" is replaced by the marker text; blank input goes to StrTools.EsOrNull
            // instead.
            return str.nvs() ? StrTools.EsOrNull(str) : Hasher.UTF8stringToHex(str).Replc(" ", "").SwapBy2().SwapStrs("33", "TORVITRA");
        }

        public static string DecFromBv3(this string str)
        {
            // The steps of EncToBv3 run in reverse order: the marker is turned back into "33", the
            // digit pairs are reversed again, and the hex is decoded to UTF-8.
            return str.nvs() ? StrTools.EsOrNull(str) : Hasher.HexToUTF8string(str.SwapStrs("TORVITRA", "33").SwapBy2());
        }

        private static string SwapBy2(this string str)
        {
            var sb = new StringBuilder();

            // The body's i++ together with the loop's own increment moves i by two on each pass,
            // so each pair is reversed: "4142" becomes "1424". The input is hex with two digits
            // per byte, so its length is even.
            for (int i = 0; i < str.Length; i++)
            {
                sb.Append(str[i + 1]);
                sb.Append(str[i++]);
            }
            return sb.ToString();
        }

        #endregion
    }
}
