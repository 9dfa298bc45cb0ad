using System.Collections;

namespace TORVITRA.Core;

/// <summary>
/// "Valid" tests: vs is true for a value that holds something, nvs is its negation.
/// </summary>
public static class VsX
{
    public static bool vs(this string str) => !string.IsNullOrWhiteSpace(str);

    /// <summary>
    /// Null is not valid; a string or a collection must hold something; any other value is valid.
    /// </summary>
    public static bool vs(this object obj) => obj switch
    {
        null => false,
        string str => vs(str),
        ICollection collection => collection.Count > 0,
        _ => true
    };

    public static bool nvs(this string str) => !vs(str);

    public static bool nvs(this object obj) => !vs(obj);
}
