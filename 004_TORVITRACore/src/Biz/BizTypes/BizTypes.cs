/*
 * Business classification codes; each BizValuesConst text ends with a middle dot and a number
 * matching a Bstatus or BizCats value, such as "ιδιώτης·101" and BizCats.Bc101.
 */
namespace TORVITRA.Core.Biz.BizTypes;

public enum BAs : short
{
  /// <summary>
  /// BaNA and Ba99 are negative, which the signed short base allows.
  /// </summary>
  BaNA = -999,
  Ba99 = -99,
  Ba0 = 0,
  Ba1 = 1,
  Ba2 = 2,
  Ba3 = 3,
  Ba6 = 6,
  Ba9 = 9,
  Ba10 = 10,
  Ba11 = 11,
  Ba13 = 13,
  Ba19 = 19
}

public enum Bcats : byte
{
  BcNA = 0,
  Bc90 = 90,
  Bc91 = 91,
  Bc92 = 92
}

public enum BizCats : byte
{
  BcNA = 0,
  Bc101 = 101,
  Bc102 = 102,
  Bc103 = 103,
  Bc104 = 104,
  Bc105 = 105,
  Bc106 = 106,
  Bc108 = 108,
  Bc109 = 109
}

public enum BizTipos : short
{
  /// <summary>
  /// BtNA is -32768, short.MinValue, below every real code.
  /// </summary>
  BtNA = -32768,
  Bt401 = 401,
  Bt402 = 402,
  Bt403 = 403,
  Bt404 = 404,
  Bt405 = 405,
  Bt406 = 406,
  Bt407 = 407,
  Bt408 = 408,
  Bt409 = 409,
  Bt410 = 410,
  Bt411 = 411,
  Bt412 = 412,
  Bt413 = 413,
  Bt418 = 418
}

public static class BizValuesConst
{
  /// <summary>
  /// The suffix after the middle dot, 97 here, matches Bstatus.Bs97; splitting on '·' separates the
  /// label from the code.
  /// </summary>
  public const string BvBizActive = "ενεργή·97";
  public const string BvBizInactive = "ανενεργή·98";
  public const string BvPrivate = "ιδιώτης·101";
  public const string BvFreelance = "επιτηδευματίας·102";
  public const string BvPrivateSector = "επιχείρηση·103";
  public const string BvPublicSector = "δημόσια επιχείρηση·104";
  public const string BvGovernment = "δημόσιο·105";
  public const string BvUnion = "σωματείο·106";
  public const string BvFoundation = "ίδρυμα·108";
  public const string BvBank = "τράπεζα·109";
}

public enum Bstatus : byte
{
  BsNA = 0,
  Bs97 = 97,
  Bs98 = 98
}
