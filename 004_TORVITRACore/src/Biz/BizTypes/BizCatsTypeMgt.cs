using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.Biz.BizTypes
{
    /// <summary>
    /// Extension helpers for BizCats stored as byte, with Greek labels and a label·number form used
    /// for matching.
    /// </summary>
    public static class BizCatsTypeMgt
    {
        /// <summary>
        /// Converts: byte to enum BizCats , else returns default(BizCats)
        /// </summary>
        public static BizCats ToBizCat(this byte bizCat) => bizCat.ToEnum(default(BizCats));

        /// <summary>
        /// Converts: byte? to enum BizCats? , else returns default(BizCats)
        /// </summary>
        public static BizCats? ToBizCat(this byte? bizCat) => bizCat.ToEnum(default(BizCats));

        /// <summary>
        /// Converts: byte? to enum BizCats , else returns nullTo
        /// </summary>
        public static BizCats ToBizCat(this byte? bizCat, BizCats nullTo) => bizCat.ToEnum(nullTo);

        /// <summary>
        /// Converts: enum BizCats to byte
        /// </summary>
        public static byte ToNum(this BizCats bizCat) => (byte) bizCat;

        /// <summary>
        /// Converts: enum BizCats? to byte? else returns null
        /// </summary>
        public static byte? ToNum(this BizCats? bizCat) => bizCat.HasValue ? ToNum(bizCat.Value) : null as byte?;

        /// <summary>
        /// Converts: BizCats to string
        /// </summary>
        public static string ToStr(this BizCats bizCat) => ToNum(bizCat).ToStr();

        /// <summary>
        /// Converts: BizCats? to string.Empty on null
        /// </summary>
        public static string ToStr(this BizCats? bizCat) => bizCat.HasValue ? ToNum(bizCat.Value).ToStr() : "";

        public static string ToVal(this BizCats bizCat) => ToVal(new BizCats?(bizCat));

        /// <summary>
        /// Changing this format or any label breaks IsInBizCats matches against previously stored
        /// strings.
        /// </summary>
        public static string ToVal(this BizCats? bizCat) => $"{bizCat.ToTxt()}·{bizCat.ToNum()}";

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(byte? bizCat, bool caps = false)
        {
            // Null in gives null out; unmapped bytes become default(BizCats) and then usually "?".
            return !bizCat.HasValue ? null : bizCat.ToEnum(default(BizCats)).ToTxt(caps);
        }

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this BizCats bizCat, bool caps = false) => ToTxt(new BizCats?(bizCat), caps);

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this BizCats? bizCat, bool caps = false) 
        {
            if (bizCat.HasValue)
            {
                switch (bizCat.Value)
                {
                    // There is no case for Bc107, so it has no label and shows as "?".
                    case BizCats.Bc101:
                        return caps ? "ΙΔΙΩΤΗΣ" : "ιδιώτης";
                    case BizCats.Bc102:
                        return caps ? "ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ" : "επιτηδευματίας";
                    case BizCats.Bc103:
                        return caps ? "ΕΠΙΧΕΙΡΗΣΗ" : "επιχείρηση";
                    case BizCats.Bc104:
                        return caps ? "ΔΗΜΟΣΙΑ ΕΠΙΧΕΙΡΗΣΗ" : "δημόσια επιχείρηση";
                    case BizCats.Bc105:
                        return caps ? "ΔΗΜΟΣΙΟ" : "δημόσιο";
                    case BizCats.Bc106:
                        return caps ? "ΣΩΜΑΤΕΙΟ" : "σωματείο";
                    case BizCats.Bc108:
                        return caps ? "ΙΔΡΥΜΑ" : "ίδρυμα";
                    case BizCats.Bc109:
                        return caps ? "ΤΡΑΠΕΖΑ" : "τράπεζα";
                }
            }
            // The fallback for null and for unlisted members.
            return "?";
        }

        /// <summary>
        /// If bizCat string is any string of passed BizCat IEnumaerable
        /// </summary>
        public static bool IsInBizCats(this string bizCat, IEnumerable<BizCats> bizCats) 
            => bizCats.Select(x => x.ToVal()).Any(x => x == bizCat);
    }
}
