using System.Text;

namespace TORVITRA.Core;

public static class StringBuilderExtensions
{
    /// <summary>
    /// The built text, "" for no builder.
    /// </summary>
    public static string ToStr(this StringBuilder sb) => sb?.ToString() ?? "";
}
