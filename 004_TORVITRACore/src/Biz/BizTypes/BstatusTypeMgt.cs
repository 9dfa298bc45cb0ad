using TORVITRA.Core.Generics;

namespace TORVITRA.Core.Biz.BizTypes
{
    /// <summary>
    /// Extension helpers for Bstatus stored as byte. Only Bs97 and Bs98 have labels.
    /// </summary>
    public static class BstatusTypeMgt
    {
        /// <summary>
        /// Converts: byte to enum Bstatus , else returns default(Bstatus)
        /// </summary>
        public static Bstatus ToBstatus(this byte bstatus) => bstatus.ToEnum(default(Bstatus));

        /// <summary>
        /// Converts: byte? to enum Bstatus? , else returns default(Bstatus)
        /// </summary>
        public static Bstatus? ToBstatus(this byte? bstatus) => bstatus.ToEnum(default(Bstatus));

        /// <summary>
        /// Converts: byte? to enum Bstatus , else returns nullTo
        /// </summary>
        public static Bstatus ToBstatus(this byte? bstatus, Bstatus nullTo) => bstatus.ToEnum(nullTo);

        /// <summary>
        /// Converts: enum Bstatus to byte
        /// </summary>
        public static byte ToNum(this Bstatus bstatus) => (byte) bstatus;

        /// <summary>
        /// Converts: enum Bstatus? to byte? else returns null
        /// </summary>
        public static byte? ToNum(this Bstatus? bstatus) => bstatus.HasValue ? ToNum(bstatus.Value) : null as byte?;

        /// <summary>
        /// Converts: Bstatus to string
        /// </summary>
        public static string ToStr(this Bstatus bstatus) => ToNum(bstatus).ToStr();

        /// <summary>
        /// Converts: Bstatus? to string.Empty on null
        /// </summary>
        public static string ToStr(this Bstatus? bstatus) => bstatus.HasValue ? ToNum(bstatus.Value).ToStr() : "";

        public static string ToVal(this Bstatus bstatus) => ToVal(new Bstatus?(bstatus));

        public static string ToVal(this Bstatus? bstatus) => $"{bstatus.ToTxt()}·{bstatus.ToNum()}";

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(byte? bstatus, bool caps = false)
        {
            // Null gives null; unmapped bytes become default(Bstatus).
            return !bstatus.HasValue ? null : bstatus.ToEnum(default(Bstatus)).ToTxt(caps);
        }

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this Bstatus status, bool caps = false) => ToTxt(new Bstatus?(status), caps);

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this Bstatus? status, bool caps = false)
        {
            if (status.HasValue)
            {
                switch (status.Value)
                {
                    // Every other value, including default(Bstatus), gets "?".
                    case Bstatus.Bs97:
                        return caps ? "ΕΝΕΡΓΟΣ" : "ενεργός";
                    case Bstatus.Bs98:
                        return caps ? "ΑΔΡΑΝΗΣ" : "αδρανής";
                }
            }
            return "?";
        }
    }
}
