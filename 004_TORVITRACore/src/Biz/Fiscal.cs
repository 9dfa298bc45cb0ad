/*
 * Validates nine-digit AFM numbers by check digit and adds a country prefix to numbers that need
 * one. Both validators weight the first eight digits by powers of two from 256 down to 2. Each
 * takes the sum mod 11, counting 10 as 0, and compares it with the ninth digit.
 */
using System;
using TORVITRA.Core.Cults;

namespace TORVITRA.Core.Biz {
	public static class Fiscal {
		public static Boolean IsAfmIsValid (String aAfm) {
			if (aAfm.nvs ()) return false;
			String afm; Int32 i, tot;
			// The length and the slicing below both use the trimmed text.
			aAfm = aAfm.Trimx ();
			Int32 k = aAfm.Length;
			switch (k) {
				default:
					return false;
				case 9:
					afm = aAfm;
					break;
				case 11:
					if (aAfm.StartWith ("EL")) afm = aAfm.Right (9);
					else return false;
					break;
				case 12:
					if (aAfm.StartWith ("EL ") || aAfm.StartWith ("EL-")) afm = aAfm.Right (9);
					else return false;
					break;
			}
			if (!IsX.IsInt (afm)) return false;
			tot = 0;
			// Example: 123456789 sums to 1004, and 1004 mod 11 is 3, which differs from the ninth
			// digit 9, so it fails. After the loop i is 9, which selects the check digit.
			for (i = 1; i < 9; ++i)
				tot += afm.Mid (i, 1).ToInt () * System.Math.Pow (2, 9 - i).ToInt ();
			return afm.Mid (i, 1).ToInt () == tot % 11 % 10;
		}


		/// <summary>
		/// Accepts only bare nine-character input. The shifts give the same weights, but the digits
		/// are not verified first.
		/// </summary>
		public static Boolean IsAfmIsValid2 (String afm) {
			if (afm.nvs ()) return false;
			String x = afm.Trimx (); if (x.Length != 9) return false;
			Char[] c = x.ToCharArray (); Int32 ch9 = c[8] - 48;
			Int64 i3 = ((c[7] - 48 << 1) + (c[6] - 48 << 2) + (c[5] - 48 << 3) + (c[4] - 48 << 4) + (c[3] - 48 << 5) +
				(c[2] - 48 << 6) + (c[1] - 48 << 7) + (c[0] - 48 << 8)) % 11;
			if (i3 == 10) i3 = 0;
			return i3 == ch9;
		}


		public static String FixAfm (CtryCodes? ctryCode, Byte? euc, String vies, String afm) {
			String Fix (String prefix) {
				if (afm.Left (2) == prefix) return afm;
				else return prefix + afm;
			}


			if (afm.nvs ()) return "";
			if (CtryCodesTypeMgt.IsGrCTC (ctryCode)) return afm;
			// A null euc falls through to prefixing, while 0 or 1 keeps afm as is. Fix skips the
			// prefix when afm already starts with it.
			Int32? j = euc;
			if (j.GetValueOrDefault () < 2 && j != null) return afm;
			else return Fix (vies);
		}
	}
}
