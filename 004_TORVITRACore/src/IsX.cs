namespace TORVITRA.Core;

/// <summary>
/// "Is" tests on values.
/// </summary>
public static class IsX
{
    /// <summary>
    /// Null or empty.
    /// </summary>
    public static bool IsNE(this string str) => string.IsNullOrEmpty(str);

    /// <summary>
    /// Null, empty or white space.
    /// </summary>
    public static bool IsNEWS(this string str) => string.IsNullOrWhiteSpace(str);

    /// <summary>
    /// Within the limits, both included.
    /// </summary>
    public static bool IsBtwn<T>(this T value, T min, T max) where T : IComparable<T> => value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;

    /// <summary>
    /// No value is within no limits.
    /// </summary>
    public static bool IsBtwn<T>(this T? value, T? min, T? max) where T : struct, IComparable<T> =>
        value.HasValue && min.HasValue && max.HasValue && value.Value.IsBtwn(min.Value, max.Value);

    /// <summary>
    /// A byte within whole-number limits, both included.
    /// </summary>
    public static bool IsBtwn(this byte value, int min, int max) => value >= min && value <= max;

    public static bool IsOdd(this int num) => num % 2 != 0;

    /// <summary>
    /// Only the digits 0 to 9 (a whole number of any length, 0 and up, leading zeros allowed).
    /// </summary>
    public static bool IsNatural(this string str) => !str.IsNEWS() && str.Trim().All(c => c is >= '0' and <= '9');

    /// <summary>
    /// A whole number above 0 (0 too with incZero).
    /// </summary>
    public static bool IsNatural(this decimal num, bool incZero = false) => num == decimal.Truncate(num) && (incZero ? num >= 0 : num > 0);

    /// <summary>
    /// A text that reads as a yes/no: true/false, 1/0, yes/no, ναι/όχι (any case, spaces around don't count).
    /// </summary>
    public static bool IsBool(this string str) =>
        !str.IsNEWS() && new[] { "true", "false", "1", "0", "yes", "no", "y", "n", "ναι", "όχι", "οχι" }.Contains(str.Trim().ToLowerInvariant());

    /// <summary>
    /// A decimal number in the current culture.
    /// </summary>
    public static bool IsDecimal(string str) => !str.IsNEWS() && decimal.TryParse(str, NumberStyles.Number, CultureInfo.CurrentCulture, out _);

    /// <summary>
    /// The type takes null: a reference type or a Nullable value type.
    /// </summary>
    public static bool IsNullableType<T>() => !typeof(T).IsValueType || Nullable.GetUnderlyingType(typeof(T)) != null;

    /// <summary>
    /// A whole number within the range of int: a whole-number value, or a text that reads as one.
    /// </summary>
    public static bool IsInt(this object obj) => obj switch
    {
        null => false,
        int => true,
        byte or sbyte or short or ushort => true,
        long l => l is >= int.MinValue and <= int.MaxValue,
        string str => str.IsInt(),
        _ => obj.ToString().IsInt()
    };

    /// <summary>
    /// A whole number within the range of int (in the current culture).
    /// </summary>
    public static bool IsInt(this string str) => int.TryParse(str?.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out _);

    /// <summary>
    /// A date (with or without a time) in the current culture's or the universal "yyyy-MM-dd HH:mm:ss" form.
    /// </summary>
    public static bool IsDateTime(this string str) => DateTime.TryParse(str?.Trim(), System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out _);

    /// <summary>
    /// A text that reads as a number (in the current culture).
    /// </summary>
    public static bool IsDouble(this string str) => double.TryParse(str?.Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out _);

    /// <summary>
    /// A value that reads as a whole number from 0 to 255 (5, "5", 5m); null is none.
    /// </summary>
    public static bool IsByte(this object obj) => obj != null && byte.TryParse(Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture)?.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out _);

    public static bool IsIn<T>(this T value, params T[] set) => set.Contains(value);

    public static bool IsIn<T>(this T value, IEnumerable<T> set) => set.Contains(value);

    /// <summary>
    /// Equal values, or two that both hold nothing (null, empty or blank text).
    /// </summary>
    public static bool ObjIsEqual(this object obj, object other) => Equals(obj, other) || (VsX.nvs(obj) && VsX.nvs(other));
}
