/*
 * Formats byte counts as size text with a unit. A file name is first turned into its size, a
 * missing or unnamed file giving "?". SizeToTuble then picks the power of 1024 and the unit, and
 * the string overloads return its full text.
 */
using System;
using TORVITRA.Core.ABC;
using TORVITRA.Core.BitBytes;
using TORVITRA.Core.Maths;

namespace TORVITRA.Core.FoFi;

public static class FiUnits
{
    public static string SizeToStr
        (string filename, byte round = 2, bool asShort = true) =>
            VsX.nvs(filename) || !Fi.Exists(filename, false, false) ? "?" :
                SizeToStr(Fi.Size(filename), round, asShort);

    public static string SizeToStr
        (long? bytes, byte round = 2, bool asShort = true) =>
            bytes is null ? null :
                SizeToStr((long)bytes, round, asShort).Replc("0 bytes", "αδειανός".ToEn("empty"), true);
    // below method returns "-1 GB" instead of of "+1 GB"
    // acceptable due to the infrequent nature of the method usage
    static string SizeToStr
        (long bytes, byte round = 2, bool asShort = true) =>
        SizeToTuble(bytes, round, asShort).Item4;

    public static (
    long? bytesBC,
    double? valnumAC,
    string valunitAC,
    string fulltextAC,
    BitUnit unitcodeAC
    ) SizeToTuble(long? bytes, byte digits = 2, bool asShort = true)
    {
        byte i; double dKB; byte ii; string unit;
        // A null count returns an all-null tuple. Zero short-circuits to a kilobits unit, because
        // the logarithm of zero cannot be converted to a byte.
        if (bytes is null || bytes == 0)
            return bytes is null ? (null, null, null, null, 0) :
                (0, 0, BitTools.BitUnitToStr(BitUnit.kilobits, true, asShort),
                "0 " + BitTools.BitUnitToStr(BitUnit.kilobits, true, asShort),
                BitUnit.kilobits);
        long dBytes = Math.Abs((long)bytes);
        // For example, 1536 bytes gives floor(log1024 1536) = 1, so dKB = 1536 / 1024 = 1.5.
        i = Convert.ToByte(Math.Floor(Math.Log(dBytes, 1024)));
        dKB = NumTools.AcuRound(dBytes / Math.Pow(1024, i), digits);
        // The power of 1024 is shifted by two to index BitUnit, so the 1536-byte example uses unit
        // value 3.
        ii = Convert.ToByte(i + (byte)2);
        // The plural form is requested unless the rounded value is exactly 1.
        unit = BitTools.BitUnitToStr(ii, Math.Abs(dKB - 1) > 0, asShort);
        // bytesBC holds the absolute value, while the full text restores the sign.
        return (dBytes, dKB, unit, (Math.Sign(bytes.Value) * dKB).ToString() + " " + unit, (BitUnit)ii);
    }
}
