using System;
using System.Linq;
using System.Text;
using System.IO;

using TORVITRA.Core.FinsCore;
using EU = TORVITRA.Core.Cults.EU;

namespace TORVITRA.Core.Cults {
    /// <summary>
    /// Detects a text file's encoding by BOM, then UTF-8 byte patterns, then null-byte density,
    /// then a declared charset, and otherwise falls back to the system default.
    /// </summary>
    public static class TextFileEncodingDetector {
        /// <summary>
        /// The whole file is read, and the text is always returned decoded; taster only limits how
        /// many bytes the heuristics scan.
        /// </summary>
        public static Encoding DetectTextEncoding(string filename, out string text, int taster = 1000) {
            byte[] b = File.ReadAllBytes(filename);

            //////////    BYTES BY BYTES    //////////////
            //First 4  :   EF BB BF            : UTF8                                   :            :
            //First 4  :   2B 2F 76            : UTF7                                   :            :
            //First 4  :   00 00 FE FF         : UTF-32BE                               :            :
            //First 4  :   FF FE 00 00         : UTF-32  little endian                  :            :
            //First 2  :   FE FF               : UTF-16BE (big endian UNICODE)          :            :
            //First 2  :   FF FE               : UTF-16 little endian                   :            :
            ///////////////////////////////////////////////////////////////////////////////////////

            //UTF-32BE
            if (b.Length >= 4 && b[0] == 0x00 && b[1] == 0x00 && b[2] == 0xfe && b[3] == 0xff) {
                // UTF-32BE is checked before UTF-16BE, and UTF-32LE before UTF-16LE, because FF FE
                // also starts the UTF-32LE mark; reversing the order would misread UTF-32LE files.
                text = Encoding.GetEncoding("utf-32BE").GetString(b, 4, b.Length - 4);
                return Encoding.GetEncoding("utf-32BE");
            }
            //UTF-32LE 
            else if (b.Length >= 4 && b[0] == 0xff && b[1] == 0xfe && b[2] == 0x00 && b[3] == 0x00) {
                text = Encoding.UTF32.GetString(b, 4, b.Length - 4);
                return Encoding.UTF32;
            }
            //UTF-16BE 
            else if (b.Length >= 2 && b[0] == 0xfe && b[1] == 0xff) {
                text = Encoding.BigEndianUnicode.GetString(b, 2, b.Length - 2);
                return Encoding.BigEndianUnicode;
            }
            //UTF-16LE 
            else if (b.Length >= 2 && b[0] == 0xff && b[1] == 0xfe) {
                text = Encoding.Unicode.GetString(b, 2, b.Length - 2);
                return Encoding.Unicode;
            }
            //EF BB BF
            //This BOM signature indicates that the document is encoded in UTF-8 
            else if (b.Length >= 3 && b[0] == 0xef && b[1] == 0xbb && b[2] == 0xbf) {
                // Each BOM branch skips the mark so the returned text does not start with it.
                text = Encoding.UTF8.GetString(b, 3, b.Length - 3);
                return Encoding.UTF8;
            }
            //2B 2F 76 
            else if (b.Length >= 3 && b[0] == 0x2b && b[1] == 0x2f && b[2] == 0x76) {
                text = Encoding.UTF7.GetString(b, 3, b.Length - 3);
                return Encoding.UTF7;
            }

            ////////// ANSI DETECTION ////////// 
            // If the hardcoded hint is 0 or if it is exceeding the length of the array, we set it on the max value of array 
            if (taster == 0 || taster > b.Length)
                taster = b.Length;
            // After this point the mark checks have failed, so the full buffer is decoded.
            int i = 0;
            // If all the corresponding bytes are between given value ranges, it is UTF8
            bool utf8 = false;
            // Stopping four bytes early keeps the b[i + 3] lookahead within the scanned range.
            while (i < taster - 4) {
                //As first case, we will check if the byte is valid ASCII (00-7F).
                if (b[i] <= 0x7F)
                    i += 1;
                else if (b[i] >= 0xC2 && b[i] <= 0xDF && b[i + 1] >= 0x80 && b[i + 1] < 0xC0) {
                    i += 2;
                    utf8 = true;
                }
                else if (b[i] >= 0xE0 && b[i] <= 0xEF && b[i + 1] >= 0x80 && b[i + 1] < 0xC0 && b[i + 2] >= 0x80 && b[i + 2] < 0xC0) {
                    i += 3;
                    utf8 = true;
                }
                else if (b[i] >= 0xF0 && b[i] <= 0xF4 && b[i + 1] >= 0x80 && b[i + 1] < 0xC0 && b[i + 2] >= 0x80 && b[i + 2] < 0xC0 && b[i + 3] >= 0x80 && b[i + 3] < 0xC0) {
                    i += 4;
                    utf8 = true;
                }
                else {
                    // Any byte outside these patterns rules UTF-8 out, even if earlier bytes
                    // looked valid.
                    utf8 = false;
                    break;
                }
            }
            // Pure ASCII leaves utf8 false, so plain ASCII files fall through to the later checks.
            if (utf8) {
                text = Encoding.UTF8.GetString(b);
                return Encoding.UTF8;
            }

            // Detection the encoding by using an intuitive approach 
            // Declares a variable to differentiate between UTF16 and UTF16BE
            int nulls = 0;
            // Both null counts are divided by the whole taster, so about 10% of all bytes must be
            // zero, e.g. 60 zeros in 500 bytes.
            int count;

            // For UTF-16BE
            // All in uneven count, are absolute zeros 00 
            for (count = 0; count < taster; count += 2) {
                // Big-endian UTF-16 puts the zero high byte of ASCII characters at even offsets.
                if (b[count] == 0x00)
                    nulls += 1;
            }
            // Checks if uneven positions for zeros exceed the 10%
            if ((double) nulls / taster > 0.10) {
                text = Encoding.BigEndianUnicode.GetString(b);
                return Encoding.BigEndianUnicode;
            }

            // For UTF-16
            nulls = 0;
            // All in even position in the array will be 0, except some scenarions that thould be handeled separatelly 
            for (count = 1; count < taster; count += 2) {
                if (b[count] == 0x00)
                    nulls += 1;
            }
            // Big-endian is tested first, so a file passing both thresholds is reported as
            // UTF-16BE.
            if ((double) nulls / taster > 0.10) {
                text = Encoding.Unicode.GetString(b);
                return Encoding.Unicode;
            }

            // Now we will try to find a "charset=" or "encoding=" declaration, read its value in the ASCII encoding and
            // then we will try to detect it by using the Encoding.GetEncoding() method
            for (i = 0; i < taster - 9; i++) {
                // strings for charset are case Insensitive, therefore the search need to be case Insensitive as well
                // if that is not true, the Encoding.GetEncoding() method will throw Argument Exception 
                if ((b[i] != 0x63 && b[i] != 0x43 || b[i + 1] != 0x68 && b[i + 1] != 0x48 || b[i + 2] != 0x61 && b[i + 2] != 0x41 || b[i + 3] != 0x72 && b[i + 3] != 0x52 || b[i + 4] != 0x73 && b[i + 4] != 0x53 || b[i + 5] != 0x65 && b[i + 5] != 0x45 || b[i + 6] != 0x74 && b[i + 6] != 0x54 || b[i + 7] != 0x3d) &&
                    (b[i] != 0x65 && b[i] != 0x45 || b[i + 1] != 0x6e && b[i + 1] != 0x4e || b[i + 2] != 0x63 && b[i + 2] != 0x43 || b[i + 3] != 0x6f && b[i + 3] != 0x4f || b[i + 4] != 0x64 && b[i + 4] != 0x44 || b[i + 5] != 0x69 && b[i + 5] != 0x49 || b[i + 6] != 0x6e && b[i + 6] != 0x4e || b[i + 7] != 0x67 && b[i + 7] != 0x47 || b[i + 8] != 0x3d))
                    continue;

                // Logic for the two cases
                if (b[i] == 0x63 || b[i] == 0x43)
                    i += 8;
                else i += 9;
                // An opening quote is skipped, so both charset="x" and charset=x are accepted.
                if (b[i] == 0x22 || b[i] == 0x27)
                    i++;

                // The name runs over letters, digits, '-' and '_' and stops at the first other
                // byte.
                int from = i;
                for (; i < taster && (b[i] == 0x5f || b[i] == 0x2d || (b[i] >= 0x30 && b[i] <= 0x39) || (b[i] >= 0x61 && b[i] <= 0x7a) || (b[i] >= 0x41 && b[i] <= 0x5a)); i++)
                    ;

                var range = new byte[i - from];
                Array.Copy(b, from, range, 0, i - from);

                // An unknown name makes GetEncoding throw; the catch ends the search and the
                // default encoding is used.
                try {
                    var encodingName = Encoding.ASCII.GetString(range);
                    text = Encoding.GetEncoding(encodingName).GetString(b);
                    return Encoding.GetEncoding(encodingName);
                }
                catch {
                    break;
                }
            }
            // Encoding.Default is the system ANSI code page under .NET Framework.
            text = Encoding.Default.GetString(b);
            return Encoding.Default;
        }

    }


    /// <summary>
    /// Extension helpers for CtryCodes: numeric conversion, country names from CountriesRows.RS,
    /// and a Greece test on code 101.
    /// </summary>
    public static class CtryCodesTypeMgt {

        // Επιστρέφει Short
        public static short ToNum(this CtryCodes ctryCode) { return (short)ctryCode; }
        // Επιστρέφει Nullable Short
        public static short? ToNum(this CtryCodes? ctryCode) { return ctryCode.HasValue ? (short?)ctryCode.Value : null; }
        // Επιστρέφει String
        public static string ToStr(this CtryCodes ctryCode) { return ctryCode.ToNum().ToStr(); }
        /// <summary>
        /// A null code gives an empty string.
        /// </summary>
        public static string ToStr(this CtryCodes? ctryCode) { return ctryCode.HasValue ? ctryCode.Value.ToNum().ToStr() : ""; }

        // Επιστρέφει CtryCodes μέσω της εσωτερικής ToEnum()
        public static CtryCodes ToCTC(this short ctryCode) { return ToX.ToEnum(ctryCode, CtryCodes.Ccnone); }
        // Επιστρέφει Nullable CtryCodes -Τύπο που «δέχεται» null τιμές- μέσω της εσωτερικής ToEnum()
        public static CtryCodes? ToCTC(this short? ctryCode) { return ctryCode.ToEnum(CtryCodes.Ccnone); }
        // Επιστρέφει τιμή -CtryCodes- με default τιμή για NULL
        public static CtryCodes ToCTC(this short? ctryCode, CtryCodes nullTo) { return ToX.ToEnum(ctryCode, nullTo); }

        /// <summary>
        /// A null code gives null here, while the CtryCodes? overload gives an empty string.
        /// </summary>
        public static string ToTxt(short? ctryCode) { return ctryCode.HasValue ? ToTxt(ToX.ToEnum(ctryCode, CtryCodes.NONE)) : null; }
        public static string ToTxt(this CtryCodes ctryCode) { return ToTxt((CtryCodes?)ctryCode); }
        public static string ToTxt(this CtryCodes? ctryCode) {
            if (ctryCode == null) return "";
            // A code with no row in CountriesRows.RS gives an empty string rather than throwing.
            var ctry = CtryCodesTypeMgt.GetCountry(ctryCode.Value);
            if (ctry != null) return ctry.CtryName;
            return "";
        }

        /// <summary>
        /// This is a linear search on each call, and it returns null when no row matches.
        /// </summary>
        public static EU.CountryRow GetCountry(CtryCodes ctryCode) { return CountriesRows.RS.FirstOrDefault(w => w.CtryCode == ctryCode); }

        /// <summary>
        /// A null code counts as Greece (101) in this overload.
        /// </summary>
        public static bool IsGrCTC(this CtryCodes? ctryCode) { return (ctryCode == null ? 101 : (short)ctryCode) == 101; }
        public static bool IsGrCTC(this CtryCodes ctryCode) { return ctryCode == CtryCodes.Cc101; }
        /// <summary>
        /// A null short also counts as Greece, the same as the CtryCodes? overload.
        /// </summary>
        public static bool IsGrCTC(this short? ctryCode) { return (ctryCode.ToCTC() == null ? 101 : (short)ctryCode.ToCTC()) == 101; }
        public static bool IsGrCTC(this short ctryCode) { return ctryCode.ToCTC() == CtryCodes.Cc101; }

    }

    //class for encoding, which helps make a proper choice, what encoding type to use, when getting the required data from text file / body of data
    public static class EncodingTools {
        //utf8 encoding variable
        public static readonly Encoding UTF_8 = new UTF8Encoding(false);
        //ibm737 encoding variable
        public static readonly Encoding IBM_737 = Encoding.GetEncoding("ibm737"); 
        //Windows-1253 encoding variable
        public static readonly Encoding WIN_1253 = Encoding.GetEncoding("Windows-1253");
        //Iso8859-7 encoding variable
        public static readonly Encoding ISO_8859_7 = Encoding.GetEncoding("ISO-8859-7");
    }
}
