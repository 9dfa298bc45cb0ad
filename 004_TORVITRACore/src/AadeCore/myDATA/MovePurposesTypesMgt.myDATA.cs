/*
 * Converts movement-purpose codes to MovePurposes_myDATA, to numeric strings and to Greek labels.
 * The byte and string conversions pass Amp5 to ToEnum as the fallback value. The int-based ToTxt
 * instead uses the enum default, so the same unmatched code can map differently depending on the
 * path taken.
 */
using TORVITRA.Core.Cults;

namespace TORVITRA.Core.AadeCore.myDATA
{
  public static class MovePurposesTypeMgt_myDATA
  {
    public static MovePurposes_myDATA ToMovePurpose_myDATA(this byte movePurpose) => movePurpose.ToEnum(MovePurposes_myDATA.Amp5);
    public static MovePurposes_myDATA ToMovePurpose_myDATA(this string movePurpose) => movePurpose.ToEnum(MovePurposes_myDATA.Amp5);
    public static byte ToNum(this MovePurposes_myDATA movePurpose) => (byte) movePurpose;
    public static string ToStr(this MovePurposes_myDATA movePurpose) => ToNum(movePurpose).ToStr();
    /// <summary>
    /// A missing value gives an empty string instead of a number.
    /// </summary>
    public static string ToStr(this MovePurposes_myDATA? movePurpose) => movePurpose.HasValue ? ToNum(movePurpose.Value).ToStr() : "";
    public static string ToTxt(int movePurpose, bool caps = false) => ToX.ToEnum(movePurpose, default(MovePurposes_myDATA)).ToTxt(caps);
    /// <summary>
    /// AmpNA maps to an empty label; values outside the listed cases give "?".
    /// </summary>
    public static string ToTxt(this MovePurposes_myDATA movePurpose, bool caps = false)
    {
      switch (movePurpose)
      {
        case MovePurposes_myDATA.AmpNA: return "".UpCase(caps);
        case MovePurposes_myDATA.Amp1: return "Πώληση".UpCase(caps);
        case MovePurposes_myDATA.Amp2: return "Πώληση για Λογαριασμό Τρίτων".UpCase(caps);
        case MovePurposes_myDATA.Amp3: return "Δειγματισμός".UpCase(caps);
        case MovePurposes_myDATA.Amp4: return "Έκθεση".UpCase(caps);
        case MovePurposes_myDATA.Amp5: return "Επιστροφή".UpCase(caps);
        case MovePurposes_myDATA.Amp6: return "Φύλαξη".UpCase(caps);
        case MovePurposes_myDATA.Amp7: return "Επεξεργασία Συναρμολόγηση".UpCase(caps);
        case MovePurposes_myDATA.Amp8: return "Μεταξύ Εγκαταστάσεων Οντότητας".UpCase(caps);
        default: return "?".UpCase(caps);
      }
    }
  }
}
