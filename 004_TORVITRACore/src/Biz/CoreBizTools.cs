/*
 * Normalizes a free-text phone field into one or more ten-digit numbers separated by single
 * spaces. TelFixer cleans the text with RemoveNoNums and collapses repeated spaces, then picks a
 * repair by total length. The result must pass a per-item check; otherwise a space-free
 * ten-character form or the cleaned text is returned. Exceptions are recorded through ErrHnd and
 * the original input is returned.
 */
using System;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Generics;


namespace TORVITRA.Core.Biz {
	public static class CoreBizTools {
		const Char chSP = ' ';
		const Char chHy = '-';
		const String ess = "";
		const String chDS = "-";
		const String unk = "***";


		public static string TelFixer (string tel) {
			try {
				if (tel.nvs ()) return tel.EsOrNull ();
				string src = tel.RemoveNoNums (" ").TrimxMultiChrs (chSP);
				string n = src;
				// Length encodes the layout. 10 is one number, and 21, 32, 43, 54 and 65 are two
				// to six numbers with a space every eleventh character. The other lengths mark
				// numbers with stray inner spaces, and any unmatched case becomes unk.
				switch (n.Length) {
					case 10:
						break;
					// One number split once at index 3, 4 or 5, e.g. 210 1234567, loses its space.
					case 11:
						if (n[3] == chSP) n = n.Replc (" ", ess);
						else if (n[4] == chSP) n = n.Replc (" ", ess);
						else if (n[5] == chSP) n = n.Replc (" ", ess);
						else n = unk;
						break;
					// Ten digits, a space and one more character become xxxxxxxxxx-y, the
					// 12-character form the check below accepts.
					case 12:
						if (n[10] == chSP) n = n.Replc (" ", chDS);
						else n = unk;
						break;
					case 21:
						if (n[10] != chSP) n = unk;
						break;
					case 22:
						if (n[3] == chSP && n[11] == chSP) n = n.Remove (3, 1);
						else if (n[4] == chSP && n[11] == chSP) n = n.Remove (4, 1);
						else if (n[5] == chSP && n[11] == chSP) n = n.Remove (5, 1);
						else if (n[10] == chSP && n[14] == chSP) n = n.Remove (14, 1);
						else if (n[10] == chSP && n[15] == chSP) n = n.Remove (15, 1);
						else if (n[10] == chSP && n[16] == chSP) n = n.Remove (16, 1);
						else n = unk;
						break;
					// Both numbers are split. For 210 1234567 697 1234567, Remove(3,1) shifts the
					// second inner space from 15 to 14, hence the second index.
					case 23:
						if (n[3] == chSP && n[15] == chSP) n = n.Remove (3, 1).Remove (14, 1);
						else if (n[4] == chSP && n[16] == chSP) n = n.Remove (4, 1).Remove (15, 1);
						else if (n[5] == chSP && n[17] == chSP) n = n.Remove (5, 1).Remove (16, 1);
						else if (n[3] == chSP && n[11] == chSP && n[16] == chSP) n = n.Remove (3, 1).Remove (15, 1);
						else if (n[4] == chSP && n[11] == chSP && n[16] == chSP) n = n.Remove (4, 1).Remove (15, 1);
						else if (n[5] == chSP && n[11] == chSP && n[16] == chSP) n = n.Remove (5, 1).Remove (15, 1);
						else n = unk;
						break;

					case 32:
						if (n[10] != chSP || n[21] != chSP) n = unk;
						break;
					case 43:
						if (n[10] != chSP || n[21] != chSP || n[32] != chSP) n = unk;
						break;
					case 54:
						if (n[10] != chSP || n[21] != chSP || n[32] != chSP || n[43] != chSP) n = unk;
						break;
					case 65:
						if (n[10] != chSP || n[21] != chSP || n[32] != chSP || n[43] != chSP || n[54] != chSP) n = unk;
						break;
					default:
						n = unk;
						break;
				}
				// Each space-separated item must be 10 characters, or 12 with a hyphen at index
				// 10. GetArg is counted from 1 here.
				if (n != unk) {
					Boolean isOK = true;
					for (Int32 i = 1; i <= n.CountArgs (" "); ++i) {
						String item = n.GetArg (i, " ", true, true);
						switch (item.Length) {
							case 10: continue;
							case 12:
								if (item[10] != chHy) isOK = false;
								break;
							default:
								isOK = false;
								break;
						}
					}
					if (isOK) return n;
				}
				// Fallback: if deleting all spaces leaves exactly ten characters, that is
				// returned; otherwise the cleaned src is returned.
				if (src.Length.IsBtwn (11, 19)) {
					String w = src.Replc (" ", "");
					if (w.Length == 10) return w;
				}
				return src;
			}
			catch (Exception ex) {
				ErrHnd.RecErr (ex, "TelFixer(" + tel + ")", false);
				return tel;
			}
		}
	}
}
