using System.Text;

namespace TORVITRA.Core.Cults;

/// <summary>
/// The text encodings the files and services use.
/// </summary>
public static class EncodingTools
{
    /// <summary>
    /// UTF-8 without a byte order mark.
    /// </summary>
    public static Encoding UTF_8 { get; } = new UTF8Encoding(false);

    /// <summary>
    /// Greek (ISO 8859-7).
    /// </summary>
    public static Encoding ISO_8859_7 => Encoding.GetEncoding("iso-8859-7");
}
