/*
 * Converts between signed-byte codes and Esex_myDATA, to numeric strings and to Greek labels for
 * the expense and income classification kinds. The sbyte conversions call ToEnum with the enum
 * default, or with the caller's nullTo value in the overload that takes one.
 */
using TORVITRA.Core.Cults;

namespace TORVITRA.Core.AadeCore.myDATA
{
  public static class EsexTypeMgt_myDATA
  {
    public static Esex_myDATA ToAadeEsex(this sbyte esex) => esex.ToEnum(default(Esex_myDATA));
    public static Esex_myDATA? ToAadeEsex(this sbyte? esex) => esex.ToEnum(default(Esex_myDATA));
    public static Esex_myDATA ToAadeEsex(this sbyte? esex, Esex_myDATA nullTo) => esex.ToEnum(nullTo);
    /// <summary>
    /// The nullable overloads below return null or an empty string when no value is present.
    /// </summary>
    public static sbyte ToNum(this Esex_myDATA esex) => (sbyte) esex;
    public static sbyte? ToNum(this Esex_myDATA? esex) => esex.HasValue ? (sbyte?) esex.Value : null;
    public static string ToStr(this Esex_myDATA esex) => ToNum(esex).ToStr();
    public static string ToStr(this Esex_myDATA? esex) => esex.HasValue ? ToNum(esex.Value).ToStr() : "";
    public static string ToTxt(sbyte esex, bool shrt = true) => ToX.ToEnum(esex, default(Esex_myDATA)).ToTxt(shrt);
    /// <summary>
    /// The caps argument is handed to UpCase, and any other value gives "?".
    /// </summary>
    public static string ToTxt(this Esex_myDATA esex, bool caps = false)
    {
      switch (esex)
      {
        case Esex_myDATA.EsexExp: return "Χαρακτηρισμός Εξόδων".UpCase(caps);
        case Esex_myDATA.EsexInc: return "Χαρακτηρισμοί Εσόδων".UpCase(caps);
        default: return "?".UpCase(caps);
      }
    }
  }
}
