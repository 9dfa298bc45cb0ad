/*
 * Defines thirty-one byte constants, ArtxVAT_0 through ArtxVAT_30, each holding the number in its
 * own name, as the allowed VAT values.
 */
namespace TORVITRA.Core.AadeCore;

/// <summary>
/// Possible values for ΑΑΔΕ VAT
/// </summary>
public static class ArtsxVAT
{
  /// <summary>
  /// Being const, these values are copied into calling assemblies at build time, so changing one
  /// means rebuilding those callers; as bytes they fit any byte field without a cast.
  /// </summary>
  public const byte ArtxVAT_0 = 0;
  public const byte ArtxVAT_1 = 1;
  public const byte ArtxVAT_2 = 2;
  public const byte ArtxVAT_3 = 3;
  public const byte ArtxVAT_4 = 4;
  public const byte ArtxVAT_5 = 5;
  public const byte ArtxVAT_6 = 6;
  public const byte ArtxVAT_7 = 7;
  public const byte ArtxVAT_8 = 8;
  public const byte ArtxVAT_9 = 9;
  public const byte ArtxVAT_10 = 10;
  public const byte ArtxVAT_11 = 11;
  public const byte ArtxVAT_12 = 12;
  public const byte ArtxVAT_13 = 13;
  public const byte ArtxVAT_14 = 14;
  public const byte ArtxVAT_15 = 15;
  public const byte ArtxVAT_16 = 16;
  public const byte ArtxVAT_17 = 17;
  public const byte ArtxVAT_18 = 18;
  public const byte ArtxVAT_19 = 19;
  public const byte ArtxVAT_20 = 20;
  public const byte ArtxVAT_21 = 21;
  public const byte ArtxVAT_22 = 22;
  public const byte ArtxVAT_23 = 23;
  public const byte ArtxVAT_24 = 24;
  public const byte ArtxVAT_25 = 25;
  public const byte ArtxVAT_26 = 26;
  public const byte ArtxVAT_27 = 27;
  public const byte ArtxVAT_28 = 28;
  public const byte ArtxVAT_29 = 29;
  public const byte ArtxVAT_30 = 30;
}
