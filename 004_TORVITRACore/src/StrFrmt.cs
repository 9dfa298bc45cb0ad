namespace TORVITRA.Core;

/// <summary>
/// Composite formatting as a string extension.
/// </summary>
public static class StrFrmt
{
    /// <summary>
    /// string.Format with the string as the format: "{0}-{1}".Frmt("a", "b") gives "a-b". A null format gives "".
    /// </summary>
    public static string Frmt(this string format, params object[] args) => format == null ? "" : string.Format(format, args);
}
