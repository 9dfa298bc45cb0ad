using System.Globalization;
using TORVITRA.Core.Dates;

namespace TORVITRA.Core;

/// <summary>
/// Conversions: "To" a type from any value, with a default where the value does not convert.
/// </summary>
public static class ToX
{
    #region Numbers

    public static int ToInt(this string str) => int.TryParse(str?.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out var i) ? i : (int)ToDec(str);

    public static int ToInt(this object obj) => obj is string str ? ToInt(str) : (int)ToDec(obj);

    public static int? ToIntN(this object obj) => VsX.nvs(obj) ? null : ToInt(obj);

    public static short ToShort(this object obj) => (short)ToInt(obj);

    public static short? ToShortN(this object obj) => VsX.nvs(obj) ? null : ToShort(obj);

    public static byte ToByte(this object obj) => (byte)ToInt(obj);

    /// <summary>
    /// A text that does not read as a byte gives null.
    /// </summary>
    public static byte? ToByteN(this object obj) => VsX.nvs(obj) ? null
        : obj is string str ? (byte.TryParse(str.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out var b) ? b : null) : ToByte(obj);

    public static double ToDbl(this object obj) => obj switch
    {
        double d => d,
        float f => f,
        string str => double.TryParse(str.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out var d) ? d : 0,
        _ => (double)ToDec(obj)
    };

    public static double? ToDblN(this object obj) => VsX.nvs(obj) ? null : ToDbl(obj);

    /// <summary>
    /// Anything that is not a number gives 0.
    /// </summary>
    public static decimal ToDec(this object obj)
    {
        try
        {
            return obj switch
            {
                null => 0,
                string str => decimal.TryParse(str.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out var d) ? d : 0,
                Enum e => Convert.ToDecimal(e, CultureInfo.InvariantCulture),
                _ => Convert.ToDecimal(obj, CultureInfo.CurrentCulture)
            };
        }
        catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
        {
            return 0;
        }
    }

    public static decimal? ToDecN(this object obj) => VsX.nvs(obj) ? null : ToDec(obj);

    #endregion

    #region Bool

    /// <summary>
    /// True for a true bool, "true", "yes", "1" (or any other non-zero number); everything else is false.
    /// </summary>
    public static bool ToBool(this object obj) => obj switch
    {
        null => false,
        bool b => b,
        string str => str.Trim().ToLower() is AppsCnsts.TrueTxt or "yes" or "y" or "ναι" || (str.Trim() != "" && ToDec(str) != 0),
        _ => ToDec(obj) != 0
    };

    public static string ToYesNo(this bool value, bool swFirstCap = true)
    {
        var txt = value ? TxtTools.ToEn("ναι", "yes") : TxtTools.ToEn("όχι", "no");
        return swFirstCap ? StrTools.UpCaseStart(txt, true, true) : txt;
    }

    public static string ToYesNo(this object value) => ToYesNo(ToBool(value));

    #endregion

    #region Strings

    public static string ToStr(this object obj) => obj?.ToString() ?? "";

    public static string ToStr(this char chr) => chr.ToString();

    public static string ToStr<T>(this T num, string format) where T : struct, IFormattable => num.ToString(format, CultureInfo.CurrentCulture);

    /// <summary>
    /// The number in the format (null: its general one) of the provider (null: the current culture); no number
    /// gives nullTxt.
    /// </summary>
    public static string ToStr<T>(this T? num, string format, IFormatProvider provider, string nullTxt = "") where T : struct, IFormattable =>
        num == null ? nullTxt : num.Value.ToString(format, provider ?? CultureInfo.CurrentCulture);

    public static string ToStr(this Guid guid, string format, bool upCase = false) => upCase ? guid.ToString(format).ToUpper() : guid.ToString(format);

    public static string ToStr(this DateTime dt, string format) => dt.ToString(format);

    public static string ToStr(this DateTime dt, DTfrmt dtFrmt = DTfrmt.Std) => dt.ToString(Frmt(dtFrmt));

    public static string ToStrViaObj(this object obj, CultureInfo culture = null, string nullTxt = null) =>
        obj == null ? nullTxt ?? "" : Convert.ToString(obj, culture ?? CultureInfo.CurrentCulture);

    /// <summary>
    /// The items joined by the separator, each within enclose when given; blank items only when incEmpty is set,
    /// each once when distinct is set; ifNone when nothing is left.
    /// </summary>
    public static string ToStrs<T>(this IEnumerable<T> items, string sep = ", ", string enclose = null, bool incEmpty = false, bool distinct = false, string ifNone = "")
    {
        var strs = (items ?? []).Select(x => ToStr(x)).Where(x => incEmpty || VsX.vs(x));
        if (distinct) strs = strs.Distinct();
        var list = strs.Select(x => enclose + x + enclose).ToList();
        return list.Any() ? string.Join(sep, list) : ifNone;
    }

    #endregion

    #region Dates

    /// <summary>
    /// The universal date, yyyy-MM-dd, which sorts as text and fits in a file name.
    /// </summary>
    public static string ToUni(this DateTime dt) => dt.ToString(DateTools.UniDateFrmt);

    /// <summary>
    /// The date in full words (the long date of the current culture), with its time when it has one.
    /// </summary>
    public static string ToFull(this DateTime dt) => dt.ToString(dt.TimeOfDay == TimeSpan.Zero ? "D" : "F");

    /// <summary>
    /// The universal date and time with dashes only, for file names.
    /// </summary>
    public static string ToFiUniDash(this DateTime dt) => dt.ToString(DateTools.UniDateTimeFrmt.Replace(':', '-'));

    /// <summary>
    /// Minutes as hours and minutes, HH:mm (610 → 10:10); the hours go past 24 when they must.
    /// </summary>
    public static string MinToStr(int minutes) => (minutes < 0 ? "-" : "") + (Math.Abs((long)minutes) / 60).ToString("00") + ":" + (Math.Abs((long)minutes) % 60).ToString("00");

    /// <summary>
    /// No date (DateTime.MinValue) is null.
    /// </summary>
    public static DateTime? ToNullDttm(this DateTime dt) => dt == DateTime.MinValue ? null : dt;

    /// <summary>
    /// A date, or a text read as one in the current culture; anything else is no date (DateTime.MinValue).
    /// </summary>
    public static DateTime ToDate(this object obj) => ToDateN(obj) ?? DateTime.MinValue;

    /// <summary>
    /// A date, or a text read as one in the current culture; anything else is the given default.
    /// </summary>
    public static DateTime ToDate(this object obj, DateTime def) => ToDateN(obj) ?? def;

    /// <summary>
    /// A text read as a date in the given format (invariant culture); anything else is no date (DateTime.MinValue).
    /// </summary>
    public static DateTime ToDate(this string str, string format) =>
        DateTime.TryParseExact(str?.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt) ? dt : DateTime.MinValue;

    public static DateTime? ToDateN(this object obj) => obj switch
    {
        DateTime dt => dt,
        string str => DateTime.TryParse(str.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out var dt) ? dt : null,
        _ => null
    };

    public static string ToStd(this DateTime dt) => dt.ToString(DateTools.StdDateFrmt);

    public static string ToStd(this DateTime? dt) => dt?.ToStd();

    public static string ToShr(this DateTime? dt) => dt?.ToString(DateTools.ShrDateFrmt) ?? "";

    internal static string Frmt(DTfrmt dtFrmt) => dtFrmt switch
    {
        DTfrmt.Shr => DateTools.ShrDateFrmt,
        DTfrmt.Uni => DateTools.UniDateFrmt,
        DTfrmt.ShrUni => DateTools.ShrUniDateFrmt,
        DTfrmt.Scr => DateTools.StdDateTimeFrmt,
        DTfrmt.SSdt => DateTools.StdDateStdTimeFrmt,
        DTfrmt.sSdt => DateTools.ShrDateStdTimeFrmt,
        DTfrmt.Ssdt => DateTools.StdDateShrTimeFrmt,
        DTfrmt.ssdt => DateTools.ShrDateShrTimeFrmt,
        DTfrmt.StdTime => DateTools.StdTimeFrmt,
        DTfrmt.ShrTime => DateTools.ShrTimeFrmt,
        _ => DateTools.StdDateFrmt
    };

    #endregion

    #region Enums and any

    /// <summary>
    /// The enum member of the value; a value that is no member gives the default.
    /// </summary>
    public static T ToEnum<T>(this object value, T def = default) where T : struct, Enum
    {
        if (value == null) return def;
        if (value is string str) return Enum.TryParse(str.Trim(), true, out T e) && Enum.IsDefined(typeof(T), e) ? e : def;
        var v = Enum.ToObject(typeof(T), Convert.ToInt64(value, CultureInfo.InvariantCulture));
        return Enum.IsDefined(typeof(T), v) ? (T)v : def;
    }

    /// <summary>
    /// The enum member the text names (case ignored); a text that names no member gives null.
    /// </summary>
    public static T? ToEnum<T>(this string value) where T : struct, Enum => value != null && Enum.TryParse(value.Trim(), true, out T e) && Enum.IsDefined(typeof(T), e) ? e : null;

    /// <summary>
    /// Converts a value to another type, nullable types included; null or an empty text gives the default. A bool
    /// is read as ToBool reads it, so the "Yes"/"No" of a yes/no field converts too.
    /// </summary>
    public static TOut AnyToAny<TIn, TOut>(this TIn value)
    {
        if (value == null || value is string s && s.Trim() == "") return default;
        var type = Nullable.GetUnderlyingType(typeof(TOut)) ?? typeof(TOut);
        return (TOut)(type.IsEnum ? Enum.Parse(type, value.ToString()) : type == typeof(bool) ? ToBool(value) : Convert.ChangeType(value, type, CultureInfo.CurrentCulture));
    }

    #endregion
}
