/*
 * Static and extension helpers for strings: splitting, searching, case mapping with Greek accent
 * and final-sigma handling, trimming, padding, replacing and short formatting jobs. Most methods
 * check their input with nvs or IsNE and return early, often through EsOrNull, which gives "" for
 * a non-null input and null for null. Higher-level helpers are built from lower ones (Mid, Left,
 * Right, Splt, Replc, UpCase, LoCase), so changing one of these shifts many others. Searches
 * through InStr are case-insensitive and report 1-based positions, with 0 for not found.
 */
#region

using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;
using TORVITRA.Core.WinInfra;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace TORVITRA.Core;

public static class StrTools
{
  /// <summary>
  /// The null character, for trimming the padding of fixed-length native buffers.
  /// </summary>
  public static char[] Null => ['\0'];
  /// <summary>
  /// Returns an empty sequence when nvs holds; otherwise String.Split keeps empty parts, so "a,,b"
  /// split by ',' gives "a", "" and "b".
  /// </summary>
  public static IEnumerable<string> Splt(this string str, char[] seps) => str.nvs() ? [] : str.Split(seps).ToList();
  public static IEnumerable<string> Splt(this string str, string[] seps) => str.nvs() ? [] : str.Split(seps, StringSplitOptions.None).ToList();
  public static List<string> Splt(this string str, char sep) => str.nvs() ? [] : str.Split(sep).ToList();
  public static List<string> Splt(this string str, string sep) => str.nvs() ? [] : str.Split([sep], StringSplitOptions.None).ToList();
  /// <summary>
  /// Replaces the list's items with the parts of <paramref name="str"/> between the <paramref name="sep"/>s, trimmed, empty ones left out.
  /// </summary>
  public static void SetList(this ListExt<string> list, string str, string sep) => list.SetList(str.Splt(sep).Select(x => x.Trim()).Where(x => x.Length > 0));
  /// <summary>
  /// The items trimmed, blank ones left out; with <paramref name="trim"/> off, the items as they are.
  /// </summary>
  public static List<string> TrimxList(this IEnumerable<string> list, bool trim = true) => trim ? (list ?? []).Select(x => x?.Trim()).Where(x => x.vs()).ToList() : (list ?? []).ToList();
  /// <summary>
  /// True when each character of inStr occurs in chrs, ignoring case; an empty inStr gives true
  /// because All over nothing is true.
  /// </summary>
  public static bool AllowChars(this string inStr, string chrs) => inStr.All(t => InStr(chrs, ToX.ToStr(t)) != 0);
  /// <summary>
  /// Compares with the current culture, ignoring case; null and "" count as equal to each other.
  /// </summary>
  public static bool AreEqual(this string str1, string str2) => !string.IsNullOrEmpty(str1) ? string.Compare(str1, str2, StringComparison.CurrentCultureIgnoreCase) == 0 : string.IsNullOrEmpty(str2);
  /// <summary>
  /// Every character of chrs must occur in inStr, so an empty chrs gives true, while InCharsAny
  /// below gives false for it.
  /// </summary>
  public static bool InCharsAll(this string inStr, string chrs) => chrs.All(c => inStr.IndexOf(ToX.ToStr(c), StringComparison.InvariantCultureIgnoreCase) > -1);
  public static bool InCharsAny(this string inStr, string chrs) => chrs.Any(c => inStr.IndexOf(ToX.ToStr(c), StringComparison.InvariantCultureIgnoreCase) > -1);
  /// <summary>
  /// The arguments are passed in reverse, so each haystack item is looked for inside needle: items
  /// "ab" and "x" with needle "cabd" give true.
  /// </summary>
  public static bool InStr(this IEnumerable<string> haystack, string needle) => haystack.Any(e => InStr(needle, e) > 0);
  /// <summary>
  /// Exact, case-sensitive match with no trimming: "a, b" with needle "b" gives false, because the
  /// part is " b".
  /// </summary>
  public static bool StrInArr(this string haystack, string needle, string sep = ",") => haystack.Splt(sep).Any(s => s == needle);
  /// <summary>
  /// Separators plus one for a non-empty string: "a,b,c" gives 2 + 1 = 3.
  /// </summary>
  public static int CountArgs(this string args, string sep = ",") => CountStrInStr(args, sep) + (args.vs() ? 1 : 0);
  /// <summary>
  /// Counts by splitting and subtracting one: "a--b--" with "--" splits into three parts, giving 2.
  /// With trim on, only spaces at the ends are removed first.
  /// </summary>
  public static int CountStrInStr(this string haystack, string needle, bool trim = true) => !haystack.IsNE() && !needle.IsNE() ? Trimx(haystack, trim, ' ').Splt(needle).Count - 1 : 0;
  /// <summary>
  /// Strings.InStr with CompareMethod.Text returns a 1-based, case-insensitive position, or 0.
  /// </summary>
  public static int InStr(this string haystack, string needle) => (!haystack.IsNE() && !needle.IsNE()) ? Strings.InStr(haystack, needle, CompareMethod.Text) : 0;
  public static int InStrOfWholeWord(this string haystack, string needle, bool upCase = false)
  {
    if (haystack.IsNE() || needle.IsNE()) return 0;
    if (upCase)
    {
      // UpCase also strips Greek accents and trims spaces, so the position returned refers to the
      // trimmed, uppercased haystack.
      haystack = UpCase(haystack);
      needle = UpCase(needle);
    }
    // needle goes into the pattern as given, so characters such as '.' or '(' keep their regex
    // meaning; \b limits matches to whole words.
    var regex = new Regex(@"\b" + needle + @"\b", RegexOptions.IgnoreCase);
    var match = regex.Match(haystack);

    // Adds one so the result is 1-based like InStr.
    return match.Success ? match.Index + 1 : 0;
  }
  /// <summary>
  /// The separator is placed only between two parts that pass vs: AddStr("a", "b", ",") gives
  /// "a,b". With incSep set, a lone part keeps it: AddStr("a", "", ",", true) gives "a,". With
  /// apply off, a is returned as is, which lets GetUpChars switch sets on and off.
  /// </summary>
  public static string AddStr(this string a, string b, string sep = "", bool incSep = false, bool apply = true)
  {
    if (!apply) return a;

    if (a.vs() && b.vs()) return a + sep + b; // with/a, with/b
    if (a.vs() && b.nvs()) return incSep ? (a + sep) : a; // with/a, nil/b
    if (a.nvs() && b.vs()) return incSep ? (sep + b) : b; // nil/a, with/b
    return incSep ? ";" : ""; // nil/a, nil/b
  }
  public static string AsAdmin(this string str, bool atEnd = false)
  {
    if (!atEnd) return (UACTools.IsElevated ? "Administrator : " : "") + str;
    return str + (UACTools.IsElevated ? " : Administrator" : "");
  }
  /// <summary>
  /// "item" gives "· item"; with nextLine, a CRLF comes first. An nvs input gives "".
  /// </summary>
  public static string BulleTxt(this string str, string bullet = "·", int space = 1, bool nextLine = false)
  {
    return str.nvs() ? "" : (nextLine ? "\r\n" : "") + bullet + Space(space) + str;
  }
  /// <summary>
  /// For a null input the argument is null, and new string(null) gives "".
  /// </summary>
  public static string ClearCtrlChrs(this string str) => new(str?.Where(c => !char.IsControl(c)).ToArray());
  /// <summary>
  /// Removes the span from the first strStart through the end of the first strEnd: "ab[xx]cd" with
  /// "[" and "]" gives start 3 and end 6, then Mid(1, 2) "ab" plus Mid(7, 2) "cd", so "abcd".
  /// </summary>
  public static string CutStrByStartOrEnd(this string str, string strStart, string strEnd)
  {
    int start = str.InStr(strStart);
    int end = str.InStr(strEnd);
    return str.Mid(1, start - 1) + str.Mid(end + strEnd.Length, str.Length - (end + strEnd.Length - 1));
  }
  public static string DelimiterFix(this string str, string delimiter, string repWith)
  {
    return str.Replc(delimiter, repWith, false);
  }
  /// <summary>
  /// Gives "" for any non-null string and null for null; most early exits in this class return
  /// through it.
  /// </summary>
  public static string EsOrNull(this string str) => str != null ? "" : null;
  public static string EsToNull(this string str, bool apply = true) => apply && !str.vs() ? null : str;
  /// <summary>
  /// Grows the prefix while every string has the same Left(i): "abc" and "abd" match at 1 and 2 and
  /// differ at 3, giving "ab". An empty list, or no shared first character, gives null. The
  /// comparison is case-sensitive.
  /// </summary>
  public static string FindCommonByStart(List<string> strs)
  {
    if (!strs.Any()) return null;
    int prefixLength = 0;
    for (int i = 1; i <= strs.Select(x => x.Length).Min(); i++)
    {
      if (strs.Select(x => x.Left(i)).Distinct().Count() == 1)
        prefixLength = i;
      else
        break;
    }
    return strs[0].Left(prefixLength).EsToNull();
  }

  /// <summary>
  /// argNum is 1-based; "a, b ,c" with argNum 2 gives " b ", trimmed to "b". An out-of-range argNum
  /// gives null, or "" when esToNull is off.
  /// </summary>
  public static string GetArg(this string str, int argNum, string sep = ",", bool wTrim = true, bool esToNull = true) { // 1:based

    int z = str.CountArgs(sep);
    if (!argNum.IsBtwn(1, z)) return "".EsToNull(esToNull);

    string o = str.Splt(sep)[argNum - 1];

    return (wTrim ? o.Trimx() : o).EsToNull(esToNull);
  }
  /// <summary>
  /// Each built-in set is appended only when its flag is set, through AddStr's apply, and chrs
  /// comes last: num alone gives "0123456789".
  /// </summary>
  public static string GetUpChars(bool eng = false, bool grk = false, bool num = false, string chrs = "") => ("".AddStr("ABCDEFGHIJKLMNOPQRSTUVWXYZ", "", false, eng)
                                     .AddStr("ΑΒΓΔΕΖΗΘΙΪΚΛΜΝΞΟΠΡΣΤΥΫΦΧΨΩ", "", false, grk)
                                     .AddStr("0123456789", "", false, num)
                                     .AddStr(chrs, "", false, chrs.vs()));

    // prefix: add str in the beginning of target str
  public static string InsPrefix(this string str, string prefix, string sep = "", bool wTrim = false, bool apply = true)
  {
    // sep is added only when str passes vs: InsPrefix("b", "a", "-") gives "a-b", and with an
    // empty str the result is "a".
    if (!apply || prefix.nvs()) return str;
    return (wTrim ? prefix.Trimx() : prefix) + (str.vs() ? sep : "") + (wTrim ? str.Trimx() : str);
  }
  public static string InsSuffix(this string str, string suffix, string sep = "", bool wTrim = false, bool apply = true)
  {
    if (!apply || suffix.nvs()) return str;
    return (str.vs() ? sep : "") + (wTrim ? str.Trimx() : str) + (wTrim ? suffix.Trimx() : suffix);
  }
  public static string Joint(this IEnumerable<string> e, string sep) => string.Join(sep, e);
  /// <summary>
  /// len is clamped to the length, so Left("abc", 5) gives "abc"; a negative len or an nvs input
  /// goes through EsOrNull.
  /// </summary>
  public static string Left(this string str, int len) => len >= 0 && !str.nvs() ? str.Substring(0, Math.Min(len, str.Length)) : str.EsOrNull();
  /// <summary>
  /// Unlike most helpers here, an nvs input gives "" rather than null. Spaces are trimmed only
  /// after the sigma pass, so a σ before a trailing space still becomes ς.
  /// </summary>
  public static string LoCase(this string str, bool apply = true, bool trim = true)
  {
    if (str.nvs()) return "";
    if (!apply) return str;

    var sb = new StringBuilder();
    string lowerCased = Strings.LCase(str);
    if (lowerCased == null) return str.Trimx(trim, ' ');

    // With no σ present, the per-character pass below is skipped.
    if (lowerCased.InStr("σ") == 0) return lowerCased.Trimx(trim, ' ');

    for (int i = 0; i < lowerCased.Length; i++)
    {
      char c = lowerCased[i];
      // A σ at the end or before a non-letter becomes final ς: "ΟΔΟΣ ΑΘΗΝΑ" lowercases to a first
      // word ending in ς.
      sb.Append(c == 'σ' && (i + 1 == lowerCased.Length || !char.IsLetter(lowerCased[i + 1])) ? 'ς' : c);
    }

    return sb.ToStr().Trimx(trim, ' ');
  }
  public static string LoCaseStart(this string str, bool apply = true, bool trim = true)
  {
    if (str.nvs()) return str.EsOrNull();
    if (!apply || str.Length <= 1) return str;

    // Only the first character is lowercased, with trimming off so it is not lost; a leading space
    // is kept as is, and strings of one character are returned unchanged.
    return ((str.Left(1) == " " ? " " : str.Left(1).LoCase(true, false)) + str.Right(str.Length - 1)).Trimx(trim, ' ');
  }
  /// <summary>
  /// 1-based like VB Mid: Mid("abcdef", 3, 2) gives "cd", and Mid("abc", 2, 10) clamps len and
  /// gives "bc". A start of 0 becomes -1 after the decrement and returns str whole.
  /// </summary>
  public static string Mid(this string str, int start, int len)
  {
    if (start < 0 || len < 0 || str.nvs()) return str.EsOrNull();

    start--;

    if (start > str.Length || start < 0) return str;

    if (start + len > str.Length)
      len = str.Length - start;

    return str.Substring(start, len);
  }
  /// <summary>
  /// A byte width limits padding to 255; a null input is padded from "".
  /// </summary>
  public static string PadL(this string str, byte len, char chr = ' ', bool apply = true) => !apply ? str : (str ?? "").PadLeft(len, chr);
  public static string PadR(this string str, byte len, char chr = ' ', bool apply = true) => !apply ? str : (str ?? "").PadRight(len, chr);
  /// <summary>
  /// reps 0 gives "" (plus CRLF when asked); a negative reps makes Enumerable.Repeat throw.
  /// </summary>
  public static string RepeatStr(this string str, int reps = 1, bool atEndNewLine = false) => string.Join("", Enumerable.Repeat(str, reps)) + (atEndNewLine ? "\r\n" : "");
  /// <summary>
  /// Reverses UTF-16 code units, so surrogate pairs and combining marks are split.
  /// </summary>
  public static string ReverseMe(this string str) => new(str.ToCharArray().Reverse().ToArray());
  public static string Right(this string str, int len)
  {
    if (len < 0 || str.nvs()) return str.EsOrNull();
    if (str.Length <= len) return str;
    return str.Substring(str.Length - len, len);
  }
  /// <summary>
  /// Drops how characters from the end, or from the start when fromStart is set:
  /// Shrink("report.txt", 4) gives "report". A how longer than the string gives null.
  /// </summary>
  public static string Shrink(this string str, int how, bool fromStart = false)
  {
    if (str.nvs()) return str.EsOrNull();
    if (how > str.Length) return null;
    return !fromStart ? str.Left(str.Length - how) : str.Right(str.Length - how);
  }
  /// <summary>
  /// A c of zero or less gives "".
  /// </summary>
  public static string Space(int c, string chr = " ")
  {
    var space = "";
    for (var i = 0; i < c; i++)
      space += chr;
    return space;
  }
  /// <summary>
  /// Collapses each run of chr into one: for "a--b" with "-", the first '-' is appended and sets
  /// twin, the second is skipped, and 'b' clears twin, giving "a-b". Mid returns one character, so
  /// a chr longer than one character never matches.
  /// </summary>
  public static string StripAdjTwins(string str, string chr)
  {
    var result = "";
    if (str.nvs() || chr.nvs()) return result;
    bool twin = false;
    for (int i = 1; i <= str.Length; i++)
    {
      string currentChr = str.Mid(i, 1);

      if (currentChr == chr)
      {
        if (!twin) result += currentChr;
        twin = true;
      }
      else
      {
        twin = false;
      }
      if (!twin)
        result += currentChr;
    }
    return result;
  }
  /// <summary>
  /// Three passes through a placeholder of 99 '·' characters keep the second replace from undoing
  /// the first: "cat and dog" swapping "cat" and "dog" gives "dog and cat". Each replace ignores
  /// case.
  /// </summary>
  public static string SwapStrs(this string str, string @this, string withThis)
  {
    var temp = RepeatStr("·", 99); // a string to use as a temporary value that won't interfere with the swap
    var swap = str.Replc(@this, temp, false);
    swap = swap.Replc(withThis, @this, false);
    return swap.Replc(temp, withThis, false);
  }
  public static string Trimx(this string str) => str.Trimx(' ');
  /// <summary>
  /// Trims only the given character, a space by default, not tabs or line breaks.
  /// </summary>
  public static string Trimx(this string str, bool apply, char chr = ' ') => !str.nvs() ? (apply ? str.Trim(chr) : str) : str.EsOrNull();
  public static string Trimx(this string str, char chr) => str.Trimx(true, chr);
  /// <summary> Trim from end with multiple chars. Example: "Hello!..." by '.'</summary>
  public static string TrimxEnd(this string str, params char[] trimChars) => !str.nvs() ? str.TrimEnd(trimChars) : str.EsOrNull();
  /// <summary>
  /// Splitting with RemoveEmptyEntries drops runs and both ends: "  a   b " gives "a b".
  /// </summary>
  public static string TrimxMultiChrs(this string str, char chr = ' ') => !str.nvs() ? string.Join(ToX.ToStr(chr), str.Split(new[] { chr }, StringSplitOptions.RemoveEmptyEntries)) : str.EsOrNull();
  /// <summary>
  /// Two or more lines in a row that are empty or hold only Zs spaces, each ended by CRLF, become
  /// one CRLF: "a\r\n\r\n\r\nb" gives "a\r\n\r\nb", so one blank line is kept. Lines ended by a
  /// bare LF are not matched.
  /// </summary>
  public static string TrimxMutilNLs(this string str) => !str.nvs() ? Regex.Replace(str, @"(^\p{Zs}*\r\n){2,}", "\r\n", RegexOptions.Multiline) : str.EsOrNull();
  /// <summary>
  /// Removes every CR and LF and joins what is left: "a\r\nb" gives "ab".
  /// </summary>
  public static string TrimxNLs(this string str) => !str.nvs() ? string.Join("", str.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) : str.EsOrNull();
  public static string TrimxNLsEnd(this string str) => !str.nvs() ? str.TrimxEnd('\r', '\n') : str.EsOrNull();
  /// <summary>
  /// Each whitespace run, including tabs and line breaks, becomes replcWith.
  /// </summary>
  public static string TrimxSpcs(this string str, string replcWith = "") => !str.nvs() ? Regex.Replace(str, @"\s+", replcWith) : str.EsOrNull();
  /// <summary> Trim from start with multiple chars. Example: ".....hello" by '.'</summary>
  public static string TrimxStart(this string str, params char[] trimChars) => !str.nvs() ? str.TrimStart(trimChars) : str.EsOrNull();
  /// <summary>
  /// ς is turned into σ and accents are stripped first, so "Άλφα" gives "ΑΛΦΑ"; LoCase restores ς
  /// at word ends.
  /// </summary>
  public static string UpCase(this string str, bool apply = true, bool trim = true) => !str.nvs() ? (!apply ? str : Strings.UCase(str.Replc("ς", "σ", false).Atono()).Trimx(trim, ' ')) : str.EsOrNull();
  /// <summary>
  /// The Greek letters without their accents (tonos), the diaeresis kept: "Άλφα" gives "Αλφα".
  /// </summary>
  public static string Atono(this string str) => str.nvs() ? str.EsOrNull() : string.Concat(str.Select(c => "άέήίόύώΆΈΉΊΌΎΏΐΰ".IndexOf(c) is var i && i >= 0 ? "αεηιουωΑΕΗΙΟΥΩϊϋ"[i] : c));
  /// <summary>
  /// Each CRLF line is split on single spaces, each word lowercased and then given an uppercase
  /// first letter: "hello WORLD" gives "Hello World". Empty words from double spaces stay empty, so
  /// those spaces are kept.
  /// </summary>
  public static string UpCasePascal(this string str)
  {
    if (str.nvs()) return "";

    var sb = new StringBuilder();

    List<string> rows = str.Splt("\r\n");
    bool appendded = false;
    foreach (List<string> row in rows.Select(r => r.Splt(' ')))
    {
      appendded = false;
      foreach (var col in row)
      {
        sb.Append(col.LoCase().UpCaseStart());
        sb.Append(" ");
        appendded = true;
      }
      // Drops the space after the row's last word; an empty row has no words and so no space to
      // drop.
      if (appendded) sb.Length -= 1;
      sb.Append("\r\n");
      appendded = true;
    }
    // Drops the CRLF added after the last row.
    if (appendded) sb.Length -= 2;
    return sb.ToStr();
  }
  public static string UpCaseStart(this string str, bool apply = true, bool trim = true)
  {
    if (str.nvs()) return str.EsOrNull();
    if (!apply || str.Length <= 1) return str;
    // The first character goes through UpCase with trimming off, so an accent on it is dropped:
    // "άλφα" gives "Αλφα".
    return ((str.Left(1) == " " ? " " : str.Left(1).UpCase(true, false)) + str.Right(str.Length - 1)).Trimx(trim, ' ');
  }
  /// <summary>
  /// Swaps the halves of an even-length string: "abcd" gives "cdab"; odd lengths come back
  /// unchanged.
  /// </summary>
  public static string UpsideDown(this string str)
  {
    int len = str.Length;
    if (len % 2 != 0) return str;
    int half = len / 2;
    return str.Mid(half + 1, half) + str.Mid(1, half);
  }
  /// <summary>
  /// Overwrites characters from the 1-based pos; the builder must already hold at least pos - 1 +
  /// str.Length characters, since the indexer does not extend it.
  /// </summary>
  public static void LineElement(this StringBuilder sb, int pos, string str)
  {
    pos--;
    for (int i = 0; i < str.Length; ++i)
      sb[i + pos] = str[i];
  }
  /// <summary> Removes any characters in the input string that are not digits. It also
  /// gives the option to replace the non-numbers with a space, empty string, etc,
  /// allow to not replace/remove (and not replace) certain input string's characters </summary>
  public static string RemoveNoNums(this string str, string replcWith = "", char[] allowChars = null, char[] removeChars = null) => str.RemoveX(false, replcWith, allowChars, removeChars);
  /// <summary> Removes any characters in the input string that are digits. It also
  /// gives the option to replace the numbers with a space, empty string, etc,
  /// allow to not replace/remove (and not replace) certain input string's characters </summary>
  public static string RemoveNums(this string str, string replcWith = "", char[] allowChars = null, params char[] removeChars) => str.RemoveX(true, replcWith, allowChars, removeChars);
  /// <summary>
  /// bl marks the kind being kept: digits by char.IsDigit, or non-digits when removeNums is set.
  /// Kept characters are appended unless they are in removeChars; other characters are appended if
  /// they are in allowChars, or else become replcWith when it is not empty. RemoveNoNums("+30
  /// 210-123") with allowChars '+' gives "+30210123".
  /// </summary>
  private static string RemoveX(this string str, bool removeNums, string replcWith = "", char[] allowChars = null, char[] removeChars = null)
  {
    if (str.nvs()) return str.EsOrNull();

    StringBuilder numbers = new StringBuilder();

    bool rep = !replcWith.IsNE();

    foreach (char c in str)
    {
      bool bl = char.IsDigit(c);
      if (removeNums) bl = !bl;
      if (bl)
      {
        if (removeChars == null || !removeChars.Contains(c))
          numbers.Append(c);
      }
      else if (allowChars != null && allowChars.Contains(c))
        numbers.Append(c);
      else if (rep)
        numbers.Append(replcWith);
    }
    return numbers.ToStr();
  }
  /// <summary>String replace. Pattern must be in input string else do nothing.</summary>
  public static string Replc(this string input, string pattern, string byWhat, bool wholeWord = false, bool apply = true, string keepPatternAtStartWithSep = null, string keepPatternAtEndtWithSep = null)
  {
    // Returns input unchanged when apply is off, input or pattern is empty, or byWhat is null; an
    // empty byWhat is allowed and deletes each match.
    if (!apply || input.IsNE() || pattern.IsNE() || byWhat == null) return input;

    // keep current pattern. pattern will be unchanged
    byWhat = (keepPatternAtStartWithSep != null ? (pattern + keepPatternAtStartWithSep) : "") +
      byWhat + (keepPatternAtEndtWithSep != null ? (keepPatternAtEndtWithSep + pattern) : "");

    // Replaces every match from position 1, ignoring case. The keep options wrap byWhat with the
    // pattern, so replacing "b" in "a=b" by "c" with keepPatternAtStartWithSep "/" gives "a=b/c".
    // In whole-word mode, pattern and byWhat go to Regex.Replace as regex syntax.
    if (!wholeWord) return Strings.Replace(input, pattern, byWhat, 1, -1, CompareMethod.Text);
    return Regex.Replace(input, @"\b" + pattern + @"\b", byWhat, RegexOptions.IgnoreCase);
  }
  public static string ReplcMulti(this string input, IEnumerable<string> patterns, IEnumerable<string> replacers,
    bool wholeWord = false, bool apply = true, string keepPatternAtStartWithSep = null, string keepPatternAtEndtWithSep = null)
  {
    if (patterns == null || replacers == null) return input;

    var lstPatterns = patterns.ToList();
    var lstReplacers = replacers.ToList();

    // With unequal counts, a single replacer is used for every pattern; any other mismatch returns
    // input unchanged.
    if (lstPatterns.Count != lstReplacers.Count)
    {
      if (lstReplacers.Count != 1) return input;
      return lstPatterns.Aggregate(input, (current, t) => current.Replc(t, lstReplacers[0], wholeWord, apply, keepPatternAtStartWithSep, keepPatternAtEndtWithSep));
    }

    // Replacements run in order, so a later pattern can match text that an earlier one inserted:
    // patterns "a", "b" with replacers "b", "c" turn "a" into "c".
    for (var i = 0; i < lstPatterns.Count; i++)
    {
      input = input.Replc(lstPatterns[i], lstReplacers[i], wholeWord, apply, keepPatternAtStartWithSep, keepPatternAtEndtWithSep);
    }

    return input;
  }
  /// <summary>
  /// Replaces only "\n", so a CRLF leaves its "\r" in front of with.
  /// </summary>
  public static string ReplcNs(this string str, string with = " ") => str.Replc("\n", with);
  public static string ReplcNLs(this string str, string with = " ") => str.Replc("\r\n", with);
  /// <summary>
  /// With toRight, keeps the first atPos characters and appends wPart: "abcdef", "XY", 3 gives
  /// "abcXY". Otherwise wPart goes before the text from the atPos-th character on: "XYcdef".
  /// </summary>
  public static string ReplcStrEnds(this string str, string wPart, byte atPos, bool toRight = true)
  {
    if (!toRight)
      return wPart + str.Right(str.Length - atPos + 1);
    return str.Left(atPos) + wPart;
  }
  public static bool StartWith(this string wholeStr, string startStr)
  {
    if (wholeStr == null && startStr == null) return true;
    if (wholeStr == null || startStr == null) return false;
    if (wholeStr == "" && startStr == "") return true;
    // An empty startStr matches only an empty wholeStr, unlike String.StartsWith, which accepts ""
    // for any string; the final test ignores case in the current culture.
    if (wholeStr != "" && startStr == "") return false;
    return wholeStr.StartsWith(startStr, true, System.Globalization.CultureInfo.CurrentCulture);
  }

  public static (string Replaced, bool MaxOneReplaced) ReplcByAcronym(this string field, IEnumerable<string> bigs, string acronym, bool anyPartOfField = false) // hieroglyphics LTD -> ØΤΔ
  {
    // The bigs are tried in order and the first that applies wins; if none applies, the result is
    // (null, false) rather than the field.
    foreach (var big in bigs)
    {
      var (replaced, maxOneReplaced) = field.ReplcByAcronym(big, acronym, anyPartOfField);
      if (maxOneReplaced) return (replaced, maxOneReplaced);
    }
    return (null, false);
  }

  private static (string Replaced, bool MaxOneReplaced) ReplcByAcronym(this string field, string big, string acronym, bool anyPartOfField)
  {
    if (field.nvs()) return (field.EsOrNull(), false);
    if (big.nvs()) return (field, false);

    if (anyPartOfField)
    {
      // Whole-word, case-insensitive: the big may sit anywhere in the field, and every whole-word
      // occurrence is replaced.
      if (field.InStrOfWholeWord(big) <= 0) return (field, false);
      return (field.Replc(big, acronym, true), true);
    }

    // Only a match at the end counts here, ignoring case and without a word boundary: "stone works
    // limited" with big "limited" and acronym "Ltd" gives "stone works Ltd".
    if (!field.Right(big.Length).AreEqual(big)) return (field, false);

    return (field.Shrink(big.Length) + acronym, true);
  }

  public static string SplitByCapitals(this string str, bool onlyCapStart = true, string sep = " ")
  {
    if (str.IsNEWS() || str.Length == 1) return str;

    StringBuilder result = new StringBuilder();
    for (int i = 0; i < str.Length - 1; i++)
    {
      result.Append(str[i]);

      // Inserts sep before each uppercase character that follows a non-whitespace character:
      // "firstName" gives "first Name", then by default LoCase and UpCaseStart turn it into "First
      // name".
      if (!char.IsWhiteSpace(str[i]) && char.IsUpper(str[i + 1])) result.Append(sep);
    }
    result.Append(str[str.Length - 1]); // last char
    return !onlyCapStart ? result.ToStr() : result.ToStr().LoCase().UpCaseStart();
  }

  /// <summary>
  /// Builds "{first words} ... {last word or two}" within maxLen, falling back to a plain cut when
  /// the first word, the tail, or the first word plus dots plus the tail does not fit. "the quick
  /// brown fox jumps" with maxLen 20 gives tail "fox jumps" (9); "the " fits (0 + 3 + 14 ≤ 20),
  /// "quick" does not (4 + 5 + 14 &gt; 20), so the result is "the ... fox jumps".
  /// </summary>
  public static string TrimxBigPhrase(string msg, int maxLen, bool use2LastWord = true)
  {
    // {first}[ ... {last}]
    if (msg.nvs() || maxLen < 0) return null;
    if (msg.Length <= maxLen) return msg;
    string[] strs = msg.Split(new[] { " " }, StringSplitOptions.None);
    var n = strs.Length;
    if (n == 0) msg.Left(maxLen);

    string firstWord = strs[0];
    if (firstWord.Length > maxLen) return msg.Left(maxLen);
    string lastWord = (use2LastWord ? strs[n - 2] + " " : "") + strs[n - 1];
    if (lastWord.Length > maxLen) return msg.Left(maxLen);

    string dotsStr = " ... ";
    if (firstWord.Length + dotsStr.Length + lastWord.Length > maxLen) return msg.Left(maxLen);

    var sb = new StringBuilder();
    int lastPartLen = dotsStr.Length + lastWord.Length;
    int nn = strs.Length - (use2LastWord ? 2 : 1);
    for (int i = 0; i < nn; i++)
    {
      if (sb.Length + strs[i].Length + lastPartLen > maxLen) break;
      sb.Append(strs[i] + " ");
    }
    // Drops the space after the last word kept.
    sb.Length--;
    sb.Append(dotsStr + lastWord);
    return sb.ToStr();
  }

  /// <summary>
  /// Counts up from 1, zero-padded to digits, until exists returns false: digits 3 with prefix "F"
  /// tries "F001", "F002" and so on. PadLeft does not cut, so numbers past the width grow longer,
  /// and exists must eventually return false for the loop to end.
  /// </summary>
  public static string GetUniqueStr(byte digits, Func<string, bool> exists, string perfix = "", string sufix = "")
  {
    int i = 0;
    string randomStr;
    do randomStr = perfix + (++i).ToStr().PadL(digits, '0') + sufix;
    while (exists(randomStr));

    return randomStr;
  }
  /// <summary>
  /// Masks each part between separator characters, keeping its first and last character when it is
  /// longer than keepChrs, which is raised to at least 3: "data.store@host" with ".@" gives
  /// "d--a.s---e@h--t". The separators found are put back in the order they occurred, and the last
  /// one is repeated after any later parts.
  /// </summary>
  public static string Obfuscator(string str, string sepChrs, byte keepChrs = 3, string replChr = "-")
  {
    if (str.nvs() || sepChrs.nvs()) return str;
    if (keepChrs < 3) keepChrs = 3;

    str = str.Trimx();
    IEnumerable<string> splits = str.Splt(sepChrs.ToCharArray());
    List<char> sepChrsExist = Array.FindAll(str.ToCharArray(), x => x.IsIn(sepChrs)).ToList();
    if (sepChrsExist.Count == 0) return str;
    int j = 0, kount = sepChrsExist.Count - 1;
    var result = new StringBuilder();
    foreach (string target in splits)
    {
      result.Append(string.Format("{0}{1}", Obfus(target), sepChrsExist[j]));
      if (j < kount) j++;
    }
    // Removes the separator appended after the last part.
    result.Length -= 1;
    return result.ToStr();

    string Obfus(string z)
    {
      if (z.nvs()) return null;
      z = Trimx(z);
      return z.Length > keepChrs ? Left(z, 1) + RepeatStr(replChr, z.Length - 2) + Right(z, 1) : z;
    }
  }
  /// <summary>
  /// len is capped at 1024 and paragraphs at 102400. The dots (repeated len times) or the Latin
  /// filler text are repeated, trimmed, cut to len, given a CRLF when newLine is set, and then
  /// repeated as paragraphs: dots "·", len 5, paragraphs 2 gives "·····\r\n·····\r\n", since the
  /// final Trimx removes only spaces.
  /// </summary>
  public static string LoremIpsum(int len, int paragraphs = 1, string dots = "·", bool newLine = true, bool wTrim = true)
  {
    if (len > 1024) len = 1024;
    if (paragraphs > 102400) paragraphs = 102400;
    return RepeatStr(
      RepeatStr(dots.vs() ? dots.RepeatStr(len) : "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Aenean tellus ante, ultrices sed libero a, congue consequat elit. Donec iaculis pretium maximus. Proin id mauris tortor. Sed ex diam, sagittis nec arcu vel, dapibus hendrerit sem. Aliquam tincidunt, lectus cursus tempor aliquam, enim ipsum sodales nulla, in pharetra enim diam a massa. Nunc ultricies lacus ac blandit malesuada. Vivamus dignissim eleifend justo, id finibus ex congue et. Proin aliquet, nisl id vestibulum maximus, ligula nibh mattis nibh, vitae eleifend eros urna non ligula. Integer tincidunt diam urna, vitae convallis magna dictum eget. Donec tristique tincidunt aliquet. Vivamus dapibus lacinia neque, eget euismod urna porttitor id. Vivamus augue felis, porta ut iaculis in, euismod ac erat. Praesent faucibus iaculis dui. Sed viverra tempor tortor. Cras pellentesque massa orci, ut fringilla ex dictum eget. Vestibulum eget turpis sed dui molestie vulputate in et mauris. Etiam nulla tellus, porta sit amet ultrices ac, egestas ut tortor metus.", paragraphs, false).Trimx(wTrim).Left(len).AddStr("\r\n", "", false, newLine), paragraphs).Trimx(wTrim);
  }
  /// <summary>
  /// Lists each public non-indexed property whose current value's runtime type is one of the listed
  /// primitives or string, as "Name: [value]". Null values and enums are skipped, because t is null
  /// or not in the list.
  /// </summary>
  public static string PropertyList(object obj, bool wNewLine = false)
  {
    var sb = new StringBuilder();

    foreach (var property in obj.GetType().GetProperties())
    {
      if (property.GetIndexParameters().Length > 0) continue;
      var value = property.GetValue(obj, null);
      var t = value?.GetType();

      if (t != typeof(bool) && t != typeof(byte) && t != typeof(sbyte) && t != typeof(char) && t != typeof(decimal) && t != typeof(double)
          && t != typeof(float) && t != typeof(int) && t != typeof(uint) && t != typeof(long) && t != typeof(ulong) && t != typeof(short)
          && t != typeof(ushort) && t != typeof(string)) continue;

      var prop = $"{property.Name}: [{value}]";

      if (wNewLine)
        sb.AppendLine(prop);
      else
        sb.Append(prop + " ");
    }

    // Trimx removes only spaces, so with wNewLine the final line break stays.
    return sb.ToStr().Trimx();
  }


}
