namespace TORVITRA.Core.ABC;

using System;

/// <summary>
/// Greek words in the form a sentence needs; in an English application their English words.
/// </summary>
public static class StrGr
{
  /// <summary>
  /// The grammatical case and number of a word: OnoEn is the nominative singular.
  /// </summary>
  public enum Kliseis
  {
    OnoEn
  }

  private static readonly string[] MonthsOnoEn = { "Ιανουάριος", "Φεβρουάριος", "Μάρτιος", "Απρίλιος", "Μάιος", "Ιούνιος", "Ιούλιος", "Αύγουστος", "Σεπτέμβριος", "Οκτώβριος", "Νοέμβριος", "Δεκέμβριος" };

  private static readonly string[] MonthsEn = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

  /// <summary>
  /// The name of month 1 to 12 in the given case; dgts above 0 puts the month's number before it,
  /// with that many digits (1, OnoEn, 2 gives "01 Ιανουάριος"), and caps gives capitals without
  /// accents ("ΙΑΝΟΥΑΡΙΟΣ"). A month outside 1 to 12 throws.
  /// </summary>
  public static string Month(int month, Kliseis klisi, int dgts = 0, bool caps = false)
  {
    if (month < 1 || month > 12)
      throw new ArgumentOutOfRangeException(nameof(month), month, "1 to 12");

    var name = MonthsOnoEn[month - 1].ToEn(MonthsEn[month - 1]);
    if (caps)
      name = name.UpCase();

    return dgts > 0 ? month.ToString().PadLeft(dgts, '0') + " " + name : name;
  }

  /// <summary>
  /// The text of period n of a year: "Ιανουάριος 2024" (Monthly), "2ο Δίμηνο 2024" (BiMonthly),
  /// "3ο Τρίμηνο 2024" (Quarterly), "1ο Εξάμηνο 2024" (Semester), "2024" (Annual); in English
  /// "January 2024", "Bimester 2 2024", "Quarter 3 2024", "Semester 1 2024".
  /// </summary>
  public static string PeriodTxt(TORVITRA.Core.Dates.StdPeriod period, short year, int n)
  {
    switch (period)
    {
      case TORVITRA.Core.Dates.StdPeriod.Monthly:
        return Month(n, Kliseis.OnoEn) + " " + year;
      case TORVITRA.Core.Dates.StdPeriod.BiMonthly:
        return (n + "ο Δίμηνο ").ToEn("Bimester " + n + " ") + year;
      case TORVITRA.Core.Dates.StdPeriod.Quarterly:
        return (n + "ο Τρίμηνο ").ToEn("Quarter " + n + " ") + year;
      case TORVITRA.Core.Dates.StdPeriod.Semester:
        return (n + "ο Εξάμηνο ").ToEn("Semester " + n + " ") + year;
      default:
        return year.ToString();
    }
  }
}
