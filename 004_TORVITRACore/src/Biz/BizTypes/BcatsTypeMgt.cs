using TORVITRA.Core.Generics;

namespace TORVITRA.Core.Biz.BizTypes
{
    /// <summary>
    /// Extension helpers for Bcats stored as byte. Unmapped bytes fall back to default(Bcats), not
    /// to an out-of-range marker.
    /// </summary>
    public static class BcatsTypeMgt
    {
        /// <summary>
        /// Converts: byte to enum Bcats , else returns default(Bcats)
        /// </summary>
        public static Bcats ToBcat(this byte bcat) => bcat.ToEnum(default(Bcats));

        /// <summary>
        /// Converts: byte? to enum Bcats? , else returns default(Bcats)
        /// </summary>
        public static Bcats? ToBcat(this byte? bcat) => bcat.ToEnum(default(Bcats));

        /// <summary>
        /// Converts: byte? to enum Bcats , else returns nullTo
        /// </summary>
        public static Bcats ToBcat(this byte? bcat, Bcats nullTo) => bcat.ToEnum(nullTo);

        /// <summary>
        /// Converts: enum Bcats to byte
        /// </summary>
        public static byte ToNum(this Bcats bcat) => (byte) bcat;

        /// <summary>
        /// Converts: enum Bcats? to byte? else returns null
        /// </summary>
        public static byte? ToNum(this Bcats? bcat) => bcat.HasValue ? ToNum(bcat.Value) : null as byte?;

        /// <summary>
        /// Converts: Bcats to string
        /// </summary>
        public static string ToStr(this Bcats bcat) => ToNum(bcat).ToStr();

        /// <summary>
        /// Converts: Bcats? to string.Empty on null
        /// </summary>
        public static string ToStr(this Bcats? bcat) => bcat.HasValue ? ToNum(bcat.Value).ToStr() : "";

        public static string ToVal(this Bcats bcat) => ToVal(new Bcats?(bcat));

        /// <summary>
        /// Label and number joined by a middle dot, e.g. Bc91 gives "φυσικό·91" if its numeric
        /// value is 91. IsInBizCats-style lookups compare against this exact format.
        /// </summary>
        public static string ToVal(this Bcats? bcat) => $"{bcat.ToTxt()}·{bcat.ToNum()}";

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(byte? bcat, bool caps = false)
        {
            // A null code gives null here, unlike the BAs helper, which gives an empty string.
            return !bcat.HasValue ? null : bcat.ToEnum(default(Bcats)).ToTxt(caps);
        }

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this Bcats bcat, bool caps = false) => ToTxt(new Bcats?(bcat), caps);

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this Bcats? bcat, bool caps = false) 
        {
            if (bcat.HasValue)
            {
                switch (bcat.Value)
                {
                    // The caps flag picks the upper-case label, which drops the accents of the
                    // lower-case form.
                    case Bcats.Bc90:
                        return caps ? "ΑΠΡΟΣΔΙΟΡΙΣΤΟ" : "απροσδιόριστο";
                    case Bcats.Bc91:
                        return caps ? "ΦΥΣΙΚΟ" : "φυσικό";
                    case Bcats.Bc92:
                        return caps ? "ΝΟΜΙΚΟ" : "νομικό";
                }
            }
            // Also reached by default(Bcats) when that value has no case above.
            return "?";
        }
    }
}
