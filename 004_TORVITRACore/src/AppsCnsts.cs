/*
 * Gathers the program's shared fixed values in one static class: names of files, folders,
 * extensions and wildcards, loopback and resolver addresses, a port number, and bounds for years
 * and for times of day. Most members are compile-time constants. The static readonly fields near
 * the end are built from those constants, such as the date bounds from the year values and the
 * address arrays from the resolver strings. The file-filter properties join an extension, its
 * matching wildcard and a localized label from TxtTools and StrTools each time they are read.
 */
namespace TORVITRA.Core
{
	using ABC;
	using System;
	using System.Collections.Generic;

	public static class AppsCnsts
	{
        #region Σταθερές

        /// <summary>
        /// BoolArr reuses this text as one of the tokens it returns.
        /// </summary>
        public const string TrueTxt = "true";
        public const string FalseTxt = "false";
        #region Special Key

        public const string UniStr = "1f47d426577e43b8777dafafe6a3e1a74a16acdd94a2fed73a79dab19aa3e4a0210fa8ad96a5e7d63b0fafab93ebd3e3";
        public const string UniX = "KRB/2LzhVpP9VxV8iT0PQFHJuJ31NW4iOu664ZbQUeYpeZHtHQAHxqo/WRGtep7XvONG0Tu2qj+U9KlCTfe5e8hTG0cI6Yaw76F9ZPkYy764qAGSk/4fbZK5Ts2lkGxTH80SljmBappPXPe0MpB7Yn2x3N5t5WJgsndAi9pAdRQ=";
        public const string SeP = "BF6601CCFFBDCDE1E23761B8DD6644FC";
        public const string SeS = "System.Linq;";
        #endregion
        #region Passwords
        public const string Pwd123 = "123";
        public const string Pwd43210 = "43210";
        public const string Pwd4 = "6DMC7xwah4Hs571soO6JJB55KcK3+ogO/5N2S8LWYUPQZOxivtsoa5AmzR/5wuqgsjhXbCkXhkuix+OyMFTt934ZPEqLZv9nE71Pvil/egumfha9G0sC5QyKTW6X3/J2";
        public const string Pwd4_wSHA256 = "2BB9BF3702B8ED0C57EC97DD53FA2F7125C8FA394B7E28382F0D8AFDEE2DB72E";
        public const string Pwd852 = "5X/N0IcmHw38e0GGd42umFGCWHDIE9c3Gld0UosABjLdwayTuwtDOtQCB45QjC2YOljmc3NP+Xt/u8aH+mBDbeUdz5Mn+Fon8A1UwS9HbIYKyokxWvyoOhLh6UM7TM+A";
        public const string FiKeezFilePwd = "ngLVoqSEjinuHNs9rIWwCvDoSahmT5PxQyT5FyX7DNq9PkiC/8ESnBuVOnPL3AwGrp+/wikH6jr6cML5L8+NazEGFRxN25jxfcG7oAde0zfayNtTHqb5v7NH4vCtmRMyrOViFq9EJvOWl5J4k1PfMy4Rkl4gTfiikdH44rUZIPI=";
        #endregion
        /// <summary>
        /// The same loopback target in three forms: host name, IPv4 and IPv6.
        /// </summary>
        public const string LocalHost = "localhost";
        public const string LocalHostIP = "127.0.0.1";
        public const string LocalHostIPv6 = "::1";
        /// <summary>
        /// Being a ushort, the value is held to the 0..65535 range that TCP and UDP port numbers
        /// allow.
        /// </summary>
        public const ushort LicMgtPort = 47110;
        #region DDNS
        public const string DDNS = "ddns.net";
        public const string DDNSv = "private";
        public const string DDNSAktn = "host-a.example";
        public const string DDNSGeoB = "host-b.example";
        public const string DDNSDimD = "host-c.example";
        #endregion
        #region 3rd Port Services

        /// <summary>
        /// These public resolver addresses are also collected, in this order, into the PublicIPsv4
        /// array further down.
        /// </summary>
        public const string GoogleDNS4 = "8.8.4.4";
        public const string GoogleDNS8 = "8.8.8.8";
        public const string OpenDNS0 = "208.67.220.220";
        public const string OpenDNS2 = "208.67.222.222";
        public const string CloudflareDNS0 = "1.0.0.1";
		public const string CloudflareDNS1 = "1.1.1.1";
        #region 3rd-party.NullFree

        public const string EmP1 = "l9JhvBTMjEVHEmMuujttJAZKJe37rijYBnjvOKlfvRuY2l4A3mwDVADsLD6L0kJ0IQ4Us543JlRBO2uDT3vLtPFYuSjzR3K4NBTIc/8mPPNcnMdqkbaeqnP+aX5N/WBr";
        public const string EmP2 = "eTzNKouCB2iB6wLzWgWbSPtEnd/r2orOgiu1xSPGkyehx2sjnLEhqbS8a/336yJkgHbpjfngrKFcXL1zjZLvD9SbTesZbN8qE4c9srEfzrPI2XCE3Or1R140iafoBpDG";
        public const string EmP3 = "JuogFZttdnVb4S2EpwPG8XT4g0JcUGaPJ3rUC0mXN3r+NpX0cltpOlik44p/VSm4H/JYml/K44t6c9TmWXiMY5VsjXfYhGkEYHQtUSACp0QgA43rHjTMxgPX+IJODqR7";
        public const string FtP1 = "bftid0zeVz+nljrtPgWDLRXz8kiuV7ffvkYUEFuoFkeE0RrNYFHoUAppKqNEY0RLDgOCueftOCS697mNjrWRW9Q/1iFrcNWwhBteGhHKuLSnDigx+/fqGvg9//HvhWwl";
        public const string FtP2 = "BZ9iDAe7c/fQkvEzIrnlasQ+PwS12g3OmU2/GufOqlw17itlHheA9BrCD8NaFGepekQgnJjeHY3zYFwPmggSvmqJhZMbssvN3H2DF4ya1goLMLC1OUObkMVrFiqz7ChL";
        public const string FtP3 = "fbTu2Tip4X6rmC2Knf472n/q9ISL0XSWhptduqOw8l3hHdxtLmU+WOPIZG7/I7AdoZ4vRnDSNJzwAwIppSZbX16iDKs0Nax+TBgxvUc/5fNvY8MwedaTtPFQEO+uB1fx";

        #endregion
        #endregion
        #region Project Names

        public const string MgtVersPjctName = "MgtVers";

        #endregion
        #region Text Files

        public const string VersInfo = "VersInfo.txt";
        public const string DevLog = "DevLog.txt";
        public const string LastVer = "LastVer.txt";
        public const string Maintenance = "$M.sql";

        #endregion
        #region Παραμετροποίηση

        public const string AppSrv = "App Server";
        public const string WinSrv = "Windows Service";

        public const string AppSrvPrvtUser = "XDuGWckKtmpdSJJQhU025yirI32NJHjMYLDsqgkGlpVryWS9lcdMwsc0Z2gQnPQNJ6twAj6Si9JKScEwfkaBJ+y09gxeQQmlp/kYpum3yOZTgo6EH5DJ7TtcD3t+6g0E";
		public const string AppSrvPrvtPwd = "SYgFw/44pI/BRk1x29zlBPPXebYkIlAQ+ZjY1/k9m3h4Jpi1m51eUUnMlUVV7RK3pN/civYh9uR0ggecnul2EZuTXv5q2ozjFuOMaSaKQBYIzQakN+v5cDQ9hNdFD4iO";

        #endregion
        #region Time Constants

        /// <summary>
        /// UiniYear, AppIniYear and AppEndYear also produce the DateTime bounds UiniDate,
        /// AppIniDate and AppEndDate below.
        /// </summary>
        public const short UiniYear = 1900;             // Το πρώτο έτος (αποδεκτό)
        public const short AppIniYear = 2002;           // Το πρώτο έτος της εφαρμογής
        public const short AppEndYear = 2049;           // Το τελευταίο έτος
        public const short TimeMin = 0;                 // Η ελάχιστη ώρα μιας ημέρας
        /// <summary>
        /// The last minute of a day counted from midnight: 24 * 60 - 1 = 1439, so 23:59 gives 23 *
        /// 60 + 59 = 1439.
        /// </summary>
        public const short TimeMax = 1439;              // η μέγιστη ώρα μιας ημέρας
        public const int TimesMin = 0;                  // Η ελάχιστη ώρα μιας ημέρας
        /// <summary>
        /// The same bound in seconds: 24 * 3600 - 1 = 86399, so 23:59:59 gives 23 * 3600 + 59 * 60
        /// + 59 = 86399.
        /// </summary>
        public const int TimesMax = 86399;              // η μέγιστη ώρα μιας ημέρας

        #endregion
        #region Special endpoints

        public const string PCnameNEPTUNE = "NEPTUNE";
        public const string PCnameURANUS = "URANUS";
		public const string PCnameZEUS = "ZEUS";
		public const string PCnameSUEZ = "SUEZ";

        #endregion
        #region Folders

        /// <summary>
        /// Each folder name ends with a backslash, so it can be appended straight to a base path or
        /// another folder name without adding a separator.
        /// </summary>
        public const string cDotNetFolder = ".net\\";
        public const string cStaticFolder = "Static\\";
        public const string cBinFolder = "Bin\\";
        public const string cPartyFolder = "3rdParty\\";
		public const string cPartyELFolder = "3rdParty\\EL\\";
        public const string cPluginsFolder = "Plugins\\";
        public const string cAppSrvsFolder = "AppSrvs\\";
        public const string cMgtItemsFolder = "MgtItems\\";
        public const string cSQLPatches = "SQLPatches\\";

        #endregion
        #region * Wild Cards *

        /// <summary>
        /// Each wildcard here has a matching entry in the Extensions region, and the Flt properties
        /// below put the two side by side.
        /// </summary>
        public const string AllWldCrd = "*.*";
        public const string BakWldCrd = "*.bak";
        public const string BatWldCrd = "*.bat";
        public const string CmdWldCrd = "*.cmd";
        public const string DllWldCrd = "*.dll";
        public const string LogWldCrd = "*.log";
        public const string PdfWldCrd = "*.pdf";
        public const string SqlWldCrd = "*.sql";
        public const string TxtWldCrd = "*.txt";
        public const string XlsxWldCrd = "*.xlsx";
        public const string ZipWldCrd = "*.zip";
        
        #endregion Wild Cards
        #region  * Extensions *

        public const string BakExt = ".bak";
        public const string BatExt = ".bat";
        public const string CmdExt = ".cmd";
        public const string CsExt = ".cs";
        public const string CsvExt = ".csv";
        public const string DatExt = ".dat";
        public const string DllExt = ".dll";
        public const string DocExt = ".doc";
        public const string DocxExt = ".docx";
        public const string ExeExt = ".exe";
        public const string FiKeezExt = ".FiKeez";
        public const string IniExt = ".ini";
        public const string LogExt = ".log";
        public const string PdbExt = ".pdb";
        public const string PdfExt = ".pdf";
        public const string RarExt = ".rar";
        public const string SqlExt = ".sql";
        public const string TmpExt = ".tmp";
        public const string TxtExt = ".txt";
        public const string XlsExt = ".xls";
        public const string XlsxExt = ".xlsx";
        public const string XmlExt = ".xml";
        public const string ZipExt = ".zip";
        public const string ZipTmpExt = ".$zip$";

        /// <summary>
        /// Builds a new list on every call, so a caller that changes the result does not affect
        /// later calls. The default gives three entries: "-1", "1" and TrueTxt. With addFalse set,
        /// "0" and FalseTxt are appended, for five entries in all.
        /// </summary>
        public static IEnumerable<string> BoolArr(bool addFalse = false)
        {
            List<string> tmpLstd = new List<string>() { "-1", "1", TrueTxt };
            // The early return skips the two additions below, so by default no false token is in
            // the result.
            if (!addFalse) return tmpLstd;
            tmpLstd.Add("0"); tmpLstd.Add(FalseTxt); return tmpLstd;
        }

        /// <summary>
        /// A property rather than a constant, so the text is rebuilt on every read instead of being
        /// fixed at compile time. The label comes from TxtTools.ToEn, and the wildcard is "*.*".
        /// </summary>
        public static string FltAllExt
        {
            get
            {
                return TxtTools.ToEn("Όλα τα αρχεία", "All files") + " | " + AllWldCrd;
            }
        }
        /// <summary>
        /// The Flt properties from here on share one shape: a type word, the lowercased file word
        /// from TxtTools.FileTxt, the extension in brackets, " | ", then the wildcard. For SQL this
        /// gives "SQL " + word + " (.sql) | *.sql".
        /// </summary>
        public static string FltSqlExt
        {
            get
            {
                return ("SQL " + StrTools.LoCase(TxtTools.FileTxt(true), true, true)) + " (" + SqlExt + ") | " + SqlWldCrd;
            }
        }
        public static string FltPdfExt
        {
            get
            {
                return ("PDF " + StrTools.LoCase(TxtTools.FileTxt(true), true, true)) + " (" + PdfExt + ") | " + PdfWldCrd;
            }
        }
        public static string FltTxtExt
        {
            get
            {
                return ("Text " + StrTools.LoCase(TxtTools.FileTxt(true), true, true)) + " (" + TxtExt + ") | " + TxtWldCrd;
            }
        }
        public static string FltXlsxExt
        {
            get
            {
                return ("Excel " + StrTools.LoCase(TxtTools.FileTxt(true), true, true)) + " (" + XlsxExt + ") | " + XlsxWldCrd;
            }
        }
        public static string FltZipExt
        {
            get
            {
                return ("Zip " + StrTools.LoCase(TxtTools.FileTxt(true), true, true)) + " (" + ZipExt + ") | " + ZipWldCrd;
            }
        }

        #endregion
        #region Ονόματα αρχείων
        /// <summary>
        /// A Guid cannot be a const, so this field and DefGUID are static readonly. This value is
        /// not Guid.Empty, because its third group is 4000, so comparing a value with Guid.Empty
        /// will not match it.
        /// </summary>
        public static readonly Guid EmptyGUID = new Guid("00000000-0000-4000-0000-000000000000");
        public static readonly Guid DefGUID = new Guid("DEF00000-DEF0-4000-DEF0-DEF000000000");
        /// <summary>
        /// The first two entries are address prefixes that end in a dot, and the third is the full
        /// IPv4 loopback address.
        /// </summary>
        public static readonly string[] IntranetIPs = new string[] { "10.", "192.168.", AppsCnsts.LocalHostIP };
        /// <summary>
        /// Built from the six resolver constants above, in the order they are declared.
        /// </summary>
        public static readonly string[] PublicIPsv4 = new string[] { AppsCnsts.GoogleDNS4, AppsCnsts.GoogleDNS8, AppsCnsts.OpenDNS0, AppsCnsts.OpenDNS2, AppsCnsts.CloudflareDNS0, AppsCnsts.CloudflareDNS1 };
		/// <summary>
		/// Three timestamp-service addresses, kept in the order listed.
		/// </summary>
		public static readonly string[] TimeStampers = new string[]
		{
			"http://timestamp.sectigo.com"
			,"http://timestamp.digicert.com"
			,"http://time.certum.pl/"
		};
		/// <summary>
		/// DateTime cannot be a const either, so the year constants are turned into dates here,
		/// once, when the class is initialized.
		/// </summary>
		public static readonly DateTime UiniDate = new DateTime(UiniYear, 1, 1);
        public static readonly DateTime AppIniDate = new DateTime(AppIniYear, 1, 1);
        /// <summary>
        /// Set to 31 December rather than 1 January, so the whole of AppEndYear (2049) falls inside
        /// the range that runs from AppIniDate (1 January 2002).
        /// </summary>
        public static readonly DateTime AppEndDate = new DateTime(AppEndYear, 12, 31);
        #endregion

        #endregion
    }
}
