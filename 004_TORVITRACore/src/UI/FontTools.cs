/*
 * Gives a few fixed-size regular fonts, both as text descriptions and as ready `Font` objects. The
 * factory methods build a new `Font` on each call at the requested size. `Franklin` is a single
 * shared instance created once.
 */
namespace TORVITRA.Core.UI;

using System.Drawing;
using System.Windows;
using FontStyle = System.Drawing.FontStyle;

public static class FontTools
{
  /// <summary>
  /// The text forms follow the "family, size, style" layout and match the defaults of the factory
  /// methods below.
  /// </summary>
  public const string FranklinTxt = "Franklin Gothic Medium, 11.25pt, style=Regular";
  public const string ConsolasTxt = "Consolas, 11.25pt, style=Regular";
  public const string CourierNewTxt = "Courier New, 11.25pt, style=Regular";
  public static Font FranklinX(float size = 11.25f) => new Font("Franklin Gothic Medium", size, FontStyle.Regular);
  public static Font Consolas(float size = 11.25f) => new Font("Consolas", size, FontStyle.Regular);
  public static Font CourierNew(float size = 11.25f) => new Font("Courier New", size, FontStyle.Regular);
  public static Font SegoeUI(float size = 11.25f) => new Font("Segoe UI", size, FontStyle.Regular);
  /// <summary>
  /// Unlike `FranklinX`, this instance is shared by every caller, so it lasts for the life of the
  /// process.
  /// </summary>
  public static readonly Font Franklin = new Font("Franklin Gothic Medium", 11.25f, FontStyle.Regular);
}
