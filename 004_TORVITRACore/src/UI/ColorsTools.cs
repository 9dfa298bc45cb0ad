/*
 * Shared palette of fixed colors, plus two functions that turn an active flag and an optional day
 * count into a warning color, one for WinForms and one for the console. Both use the same order of
 * checks. An inactive flag gives red whatever the count. A null count gives the active color. Zero
 * or fewer days give red. The ranges 1–10 and 11–30, as tested by IsBtwn, give the two middle
 * colors. Anything else falls through to the active color.
 */
namespace TORVITRA.Core.UI;

using Generics;

public static class ColorsTools
{
    // **             * * *             **
    // *                                 * 
    // *          C O L O R I N G        * 
    // *                                 * 
    // **             * * *             **

    public static readonly Color FbgDarker = Color.FromArgb(32, 50, 74);

    public static readonly Color FbgMedium = Color.FromArgb(83, 102, 127);

    public static readonly Color FbgLigthr = Color.FromArgb(171, 180, 194);

    public static readonly Color ComonFont = Color.FromArgb(32, 31, 53);

    public static readonly Color DarkBronz = Color.FromArgb(51, 51, 51);

    public static readonly Color GreenLeaf = Color.DarkGreen;

    public static readonly Color WarnColor = Color.FromArgb(255, 119, 119);

    public static readonly Color Aquamarin = Color.Aquamarine;

    public static readonly Color Aqualight = Color.FromArgb(199, 248, 214);

    public static readonly Color LightGray = Color.FromArgb(240, 240, 240);

    public static readonly Color Oranginas = Color.FromArgb(254, 203, 0);

    public static readonly Color Moccasina = Color.Moccasin;

    public static readonly Color MailBlue = Color.FromArgb(153, 204, 255);

    public static readonly Color RedStrikn = Color.FromArgb(255, 0, 0);

    public static readonly Color BlueFonts = Color.FromArgb(0, 0, 160);

    public static readonly Color HaysFonto = Color.FromArgb(255, 255, 204);

    public static readonly Color GridFonto = Color.FromArgb(220, 220, 220);

    public static readonly Color RedBordau = Color.FromArgb(128, 0, 0);

    /// <summary>
    /// Same RGB value as WarnColor.
    /// </summary>
    public static readonly Color ChkCorali = Color.FromArgb(255, 119, 119);

    public static readonly Color ChkGreen = Color.FromArgb(143, 234, 182);

    public static readonly Color ChkOrange = Color.FromArgb(255, 184, 113);

    public static readonly Color ChkSkyBlu = Color.FromArgb(168, 226, 255);

    public static readonly Color ChkYellow = Color.FromArgb(255, 255, 166);

    public static readonly Color Wsmoke = Color.WhiteSmoke;

    public static readonly Color VsColorD1 = Color.FromArgb(37, 37, 38);

    public static readonly Color VsColorD2 = Color.FromArgb(30, 30, 30);

    /// <summary>
    /// Same RGB value as ChkYellow.
    /// </summary>
    public static readonly Color VsColorY1 = Color.FromArgb(255, 255, 166);

    public static readonly Color VsColorY2 = Color.FromArgb(220, 220, 170);

    public static readonly Color MSgreen = Color.FromArgb(12, 242, 56);

    public static readonly Color GridLine = Color.FromArgb(192, 192, 192);



    // **             * * *             **
    // *                                 *
    // *           C O L O R I Z E       *
    // *                                 *
    // **             * * *             **

    /// <summary>
    /// Progressive colorizer depending on <paramref name="days"/>
    /// </summary>
    public static Color ColorByDays
    (
        bool active,
        int? days,
        Color? activeColor = null,
        Color? yellow = null,
        Color? orange = null,
        Color? red = null
    )
    {
        // The flag is checked before the count, so an inactive item is red even with a null or
        // large count. Optional colors left null fall back to the palette.
        if (!active) return red ?? ChkCorali;
        // A missing count is treated as the healthiest case, not as zero.
        if (days is null) return activeColor ?? ChkGreen;

        // Arms are tried top to bottom. For example, -3 gives red, 7 gives orange, 25 gives yellow
        // and 45 gives the active color.
        return (int)days! switch
        {
            <= 0 => red ?? ChkCorali,
            { } n when n.IsBtwn(1, 10) => orange ?? ChkOrange,
            { } n when n.IsBtwn(11, 30) => yellow ?? ChkYellow,
            _ => activeColor ?? ChkGreen,
        };
    }

    /// <summary>
    /// Console counterpart of ColorByDays with fixed colors. Magenta and DarkYellow stand in for
    /// orange and yellow, since there is no parameter to override them.
    /// </summary>
    public static ConsoleColor ConsoleColorByDays(bool active, int? days)
    {
        if (!active) return ConsoleColor.Red;
        if (days is null) return ConsoleColor.Green;

        // With 10 days the result is Magenta, with 11 it is DarkYellow, and with 31 it is Green.
        return (int)days! switch
        {
            <= 0 => ConsoleColor.Red,
            { } n when n.IsBtwn(1, 10) => ConsoleColor.Magenta,
            { } n when n.IsBtwn(11, 30) => ConsoleColor.DarkYellow,
            _ => ConsoleColor.Green,
        };
    }
}
