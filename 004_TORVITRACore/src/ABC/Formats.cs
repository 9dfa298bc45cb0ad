namespace TORVITRA.Core.ABC;

public static class Formats
{
    /// <summary>
    /// The number with the thousands separator of the culture and no decimals.
    /// </summary>
    public static string Fnum(int num) => num.ToString("N0");
}
