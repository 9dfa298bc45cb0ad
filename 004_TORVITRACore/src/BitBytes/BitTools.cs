/*
 * Maps byte-size units to their byte counts and their display names, and lists numeric unit codes
 * with names for selection. The int overloads narrow their argument to a byte, cast it to BitUnit
 * and then defer to the enum overloads, so both paths give the same result for the same unit.
 * Nothing is stored between calls. The constants are powers of two built with a long shift,
 * because an int shift of 40 would wrap.
 */
using System;
using System.Collections.Generic;

using TORVITRA.Core.Generics;

namespace TORVITRA.Core.BitBytes
{
    public static class BitTools
    {
        // 1024;
        public const long KiloBytesQty = (long)1 << 10;

        // 1048576;
        public const long MegaBytesQty = (long)1 << 20;

        // 1073741824;
        public const long GigaBytesQty = (long)1 << 30;

        // 1099511627776
        public const long TeraBytesQty = (long)1 << 40;

        /// <summary>
        /// Из единицы измерения выдает число байтов в ней
        /// </summary>
        public static long BitUnitToQty(int bitUnit) => BitUnitToQty((BitUnit)(byte)bitUnit);

        /// <summary>
        ///  Из единицы измерения выдает число байтов в ней
        /// </summary>
        public static long BitUnitToQty(BitUnit bitUnit)
        {
            // Covers only Bite through TeraBytes. Bit, PetaBytes and any other value fall to the
            // default and return 0.
            switch (bitUnit)
            {
                case BitUnit.Bite:
                    return 1;
                case BitUnit.KiloBytes:
                    return KiloBytesQty;
                case BitUnit.MegaBytes:
                    return MegaBytesQty;
                case BitUnit.GigaBytes:
                    return GigaBytesQty;
                case BitUnit.TeraBytes:
                    return TeraBytesQty;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Из единицы измерения выдает её название в строке
        /// </summary>
        public static string BitUnitToStr(int bitUnit, bool plural = true, bool asShort = true) => BitUnitToStr((BitUnit)(byte)bitUnit, plural, asShort);

        /// <summary>
        /// Из единицы измерения выдает её название в строке
        /// </summary>
        public static string BitUnitToStr(BitUnit bitUnit, bool plural = true, bool asShort = true)
        {
            // With asShort true the plural flag is ignored, so KiloBytes gives "KB". With asShort
            // false an "s" is appended when plural is set, so KiloBytes gives "KiloBytes" with
            // plural and "KiloByte" without. The short form of Bit is "Bit" even when plural is
            // set. Unknown values give an empty string.
            switch (bitUnit)
            {
                case BitUnit.Bit:
                    return asShort? "Bit" : "Bit" + (plural? "s":"");
                case BitUnit.Bite:
                    return asShort? "Byte" : "Byte" + (plural ? "s":"");
                case BitUnit.KiloBytes:
                    return asShort? "KB" : "KiloByte" + (plural ? "s":"");
                case BitUnit.MegaBytes:
                    return asShort? "MB" : "MegaByte" + (plural ? "s":"");
                case BitUnit.GigaBytes:
                    return asShort? "GB" : "GigaByte" + (plural ? "s":"");
                case BitUnit.TeraBytes:
                    return asShort? "TB" : "TeraByte" + (plural ? "s":"");
                case BitUnit.PetaBytes:
                    return asShort? "PB" : "PetaByte" + (plural ? "s":"");
                case BitUnit.ExaBytes:
                    return asShort? "EB" : "ExaByte" + (plural ? "s":"");
                case BitUnit.ZettaBytes:
                    return asShort? "ZB" : "ZettaByte" + (plural ? "s":"");
                case BitUnit.YottaBytes:
                    return asShort? "YB" : "YottaByte" + (plural ? "s":"");
                default:
                    return "";
            }
        }


        /// <summary>
        /// Builds a new list on each call, pairing byte codes with enum member names. Code 0 is
        /// labelled "Unidentified", and there are no entries for Bit or for units above TeraBytes.
        /// </summary>
        public static List<ColsOf<byte, string>> SizeUnitsList()
            => new List<ColsOf<byte, string>>()
            {
                    new ColsOf<byte, string>(0, "Unidentified"),
                    new ColsOf<byte, string>(2, nameof(BitUnit.Bite)),
                    new ColsOf<byte, string>(3, nameof(BitUnit.KiloBytes)),
                    new ColsOf<byte, string>(4, nameof(BitUnit.MegaBytes)),
                    new ColsOf<byte, string>(5, nameof(BitUnit.GigaBytes)),
                    new ColsOf<byte, string>(6, nameof(BitUnit.TeraBytes))
            };
    }
}
