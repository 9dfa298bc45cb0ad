/*
 * Hashes strings and builds GUID strings. ConvertToGUID turns any string into a GUID by taking the
 * 16-byte MD5 digest of its bytes, so equal input gives an equal GUID, while NewGuid formats a
 * random one. UTF8stringToHex and HexToUTF8string convert between text and two hex digits per
 * UTF-8 byte. MD5, SHA256, SHA512 and AADE_Hash encode the string in a fixed encoding, hash it and
 * pass the digest to a private formatter. The SHA formatter gives plain uppercase hex, while the
 * MD5 one joins every two bytes into a colon-separated group.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Text;
using TORVITRA.Core.Cults;

namespace TORVITRA.Core.Encryption
{
   public static class Hasher
   {
      /// <summary>
      /// A random GUID with upcase and wBracess set, so it comes uppercase and wrapped in braces.
      /// </summary>
      public static string NewDBGuid => NewGuid(false, true, true);

      public static string NewGuid(bool row = false, bool upcase = false, bool wBracess = false)
      {
         var bl = Guid.NewGuid().ToStr(row ? @"N" : @"", upcase);
         // The braces are added by hand here, so they are not part of the chosen format string.
         return (wBracess ? "{" : "") + bl + (wBracess ? "}" : "");
      }

      public static string ToGUID(string str, bool upCase = true, bool wBracess = true, bool removeDashes = false)
      {
         // Deterministic: the same str always maps to the same GUID, and wBracess picks the "B"
         // format instead of an empty format string.
         return ConvertToGUID(str).ToStr(wBracess ? @"B" : @"", true)
                                  .UpCase(upCase)
                                  .Replc(@"-", @"", false, removeDashes);
      }

      private static Guid ConvertToGUID(string value)
      {
         value = value.nvs() ? "" : value;

         // Encoding.Default follows the machine's code page on .NET Framework, so the bytes
         // hashed, and so the GUID, can differ between machines for non-ASCII text.
         var data = Encoding.Default.GetBytes(value);

         using (var md5 = System.Security.Cryptography.MD5.Create())
         {
            // An MD5 digest is exactly 16 bytes, the length the Guid(byte[]) constructor requires.
            return new Guid(md5.ComputeHash(data));
         }
      }

      /// <param name="str">to string</param>
      public static string UTF8stringToHex(string str)
      {
         var sb = new StringBuilder();

         var bytes = Encoding.UTF8.GetBytes(str);

         foreach (var t in bytes) sb.Append(t.ToString(@"X2"));

         return sb.ToStr();
      }

      public static string HexToUTF8string(string hex)
      {
         hex = hex.Replc(@" ", "", false);

         // Two hex characters make one byte; with an odd length the last character is dropped,
         // e.g. "48 69" becomes "4869" and gives two bytes, 0x48 and 0x69.
         var raw = new byte[hex.Length / 2];

         for (var i = 0; i < raw.Length; i++)
            raw[i] =
               Convert.ToByte(hex.Substring(i * 2, 2), 16);
         return Encoding.UTF8.GetString(raw);
      }

      public static string MD5(string str)
      {
         using (var md5 = new MD5CryptoServiceProvider())
         {
            // Encoding.ASCII turns every non-ASCII character into '?', so different strings that
            // differ only in such characters hash alike.
            var bytes = Encoding.ASCII.GetBytes(str);
            return MD5toStr(md5.ComputeHash(bytes));
         }
      }

      private static string MD5toStr(System.Collections.Generic.IList<byte> bt)
      {
         var ret = "";

         for (var i = 0; i < bt.Count; i++)
         {
            var ch = (char) bt[i];

            // Splits the byte into two nibbles, e.g. 0xAB gives higherDigit 10, written as 'A',
            // and lowerDigit 11, written as 'B'.
            var lowerDigit = ch & 0x0F;
            var higherDigit = (ch & 0xF0) >> 4;

            if (higherDigit > 9)
               ret += ((char) (higherDigit - 10 + 'A')).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
               ret += higherDigit.ToString(System.Globalization.CultureInfo.InvariantCulture);

            if (lowerDigit > 9)
               ret += ((char) (lowerDigit - 10 + 'A')).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
               ret += lowerDigit.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // A colon follows every second byte except the last, so a 16-byte digest gives eight
            // groups of four hex digits, as "AABB:CCDD:…".
            if (i + 1 != bt.Count && (i + 1)%2 == 0) ret += ":";
         }

         return ret;
      }

      public static string SHA256(string str)
      {
         var sha = System.Security.Cryptography.SHA256.Create();
         var b = Encoding.UTF8.GetBytes(str);
         var result = sha.ComputeHash(b);
         return SHAtoStr(result);
      }

      public static string SHA512(string str)
      {
         var sha = System.Security.Cryptography.SHA512.Create();
         var b = Encoding.UTF8.GetBytes(str);
         var result = sha.ComputeHash(b);
         return SHAtoStr(result);
      }

      public static string AADE_Hash(string str)
      {
         var sha = System.Security.Cryptography.SHA1.Create();
         // SHA-1 of the string's bytes in EncodingTools.ISO_8859_7, formatted like the SHA helpers
         // as 40 hex digits.
         var b = EncodingTools.ISO_8859_7.GetBytes(str);
         var result = sha.ComputeHash(b);
         return SHAtoStr(result);
      }

      private static string SHAtoStr(System.Collections.Generic.IEnumerable<byte> hash)
      {
         var hashString = new StringBuilder();
         // "X2" writes each byte as two uppercase hex digits, so SHA256 gives 64 characters and
         // SHA512 gives 128.
         foreach (var b in hash) hashString.Append(b.ToString(@"X2"));
         return hashString.ToStr();
      }
   }
}
