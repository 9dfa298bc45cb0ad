using TORVITRA.Core.Generics;

namespace TORVITRA.Core.Biz.BizTypes
{
    /// <summary>
    /// Extension helpers for BizTipos stored as short. Unmapped codes become
    /// (BizTipos)short.MinValue, which has no label.
    /// </summary>
    public static class BizTiposTypeMgt
    {
        /// <summary>
        /// Converts: short to enum BizTipos , else returns the undefined value short.MinValue
        /// </summary>
        public static BizTipos BizTipo(this short bizTipo) => bizTipo.ToEnum((BizTipos)short.MinValue);

        /// <summary>
        /// Converts: short? to enum BizTipos? , else returns the undefined value short.MinValue
        /// </summary>
        public static BizTipos? BizTipo(this short? bizTipo) => bizTipo.ToEnum((BizTipos)short.MinValue);

        /// <summary>
        /// Converts: short? to enum BizTipos , else returns nullTo
        /// </summary>
        public static BizTipos BizTipo(this short? bizTipo, BizTipos nullTo) => bizTipo.ToEnum(nullTo);

        /// <summary>
        /// Converts: enum BizTipos to short
        /// </summary>
        public static short ToNum(this BizTipos bizTipo) => (short)bizTipo;

        /// <summary>
        /// Converts: enum BizTipos? to short? else returns null
        /// </summary>
        public static short? ToNum(this BizTipos? bizTipo) => bizTipo.HasValue ? ToNum(bizTipo.Value) : null as short?;

        /// <summary>
        /// Converts: BizTipos to string
        /// </summary>
        public static string ToStr(this BizTipos bizTipos) => ToNum(bizTipos).ToStr();

        /// <summary>
        /// Converts: BizTipos? to string.Empty on null
        /// </summary>
        public static string ToStr(this BizTipos? bizTipo) => bizTipo.HasValue ? ToNum(bizTipo.Value).ToStr() : "";

        public static string ToVal(this BizTipos bizTipo) => ToVal(new BizTipos?(bizTipo));

        /// <summary>
        /// This overload is internal, unlike the other ToVal overloads, so outside callers must go
        /// through the non-nullable form.
        /// </summary>
        internal static string ToVal(this BizTipos? bizTipo) => $"{bizTipo.ToTxt()}·{bizTipo.ToNum()}";

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(short? bizTipo, bool caps = false)
        {
            // Null gives null. An unknown code becomes short.MinValue and then "?".
            return !bizTipo.HasValue ? null : bizTipo.ToEnum((BizTipos)short.MinValue).ToTxt(caps);
        }

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this BizTipos bizTipos, bool caps = false) => ToTxt(new BizTipos?(bizTipos), caps);

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this BizTipos? bizTipo, bool caps = false) 
        {
            if (bizTipo.HasValue)
            {
                switch (bizTipo.Value)
                {
                    // With caps set, several forms return the abbreviation, such as "ΟΕ", rather
                    // than an upper-cased copy of the lower-case text.
                    case BizTipos.Bt401:
                        return caps ? "ΑΤΟΜΙΚΗ" : "ατομική";
                    case BizTipos.Bt402:
                        return caps ? "ΟΕ" : "ομόρρυθμη";
                    case BizTipos.Bt403:
                        return caps ? "ΕΕ" : "ετερόρρυθμη";
                    case BizTipos.Bt404:
                        return caps ? "ΙΚΕ" : "ιδιωτική κεφαλαιουχική";
                    case BizTipos.Bt405:
                        return caps ? "ΕΠΕ" : "περιορισμένης ευθύνης";
                    case BizTipos.Bt406:
                        return caps ? "ΑΕ" : "ανώνυμη";
                    case BizTipos.Bt407:
                        return caps ? "ΚΟΙΝΟΠΡΑΞΙΑ" : "κοινοπραξία";
                    case BizTipos.Bt408:
                        return caps ? "ΚΟΙΝΩΝΙΑ" : "κοινωνία";
                    case BizTipos.Bt409:
                        return caps ? "ΣΥΝΕΤΑΙΡΙΣΜΟΣ" : "συνεταιρισμός";
                    case BizTipos.Bt410:
                        return caps ? "ΣΩΜΑΤΕΙΟ" : "σωματείο";
                    case BizTipos.Bt411:
                        return caps ? "ΔΗΜΟΣΙΟ" : "δημόσιο";
                    case BizTipos.Bt412:
                        return caps ? "ΟΤΑ" : "τοπική αυτοδιοίκηση";
                    case BizTipos.Bt413:
                        return caps ? "ΑΣΦΑΛΙΣΤΙΚΟ ΤΑΜΕΙΟ" : "ασφαλιστικό ταμείο";
                    // Codes 414 to 417 have no case and fall to "?".
                    case BizTipos.Bt418:
                        return caps ? "ΙΔΡΥΜΑ" : "ίδρυμα";
                }
            }
            // Fallback for null and for unlisted codes.
            return "?";
        }
    }
}
