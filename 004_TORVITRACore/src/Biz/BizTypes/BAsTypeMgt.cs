
namespace TORVITRA.Core.Biz.BizTypes
{
    /// <summary>
    /// Extension helpers mapping stored short codes to BAs and to Greek labels. Unknown codes map
    /// to (BAs)(-999), which has no label case and so shows as "?".
    /// </summary>
    public static class BAsTypeMgt
    {
        /// <summary>
        /// Converts: short to enum BAs , else returns the undefined value -999
        /// </summary>
        public static BAs ToBA(this short ba) => ba.ToEnum((BAs)(-999));

        /// <summary>
        /// Converts: short? to enum BAs? , else returns the undefined value -999
        /// </summary>
        public static BAs? ToBA(this short? ba) => ba.ToEnum((BAs)(-999));

        /// <summary>
        /// Converts: short? to enum BAs , else returns nullTo
        /// </summary>
        public static BAs ToBA(this short? ba, BAs nullTo) => ba.ToEnum(nullTo);

        /// <summary>
        /// Converts: enum BAs to short
        /// </summary>
        public static short ToNum(this BAs ba) => (short)ba;

        /// <summary>
        /// Converts: enum BAs? to short? else returns null
        /// </summary>
        public static short? ToNum(this BAs? ba) => ba.HasValue ? ToNum(ba.Value) : null as short?;

        /// <summary>
        /// Converts: BAs to string
        /// </summary>
        public static string ToStr(this BAs ba) => ToNum(ba).ToStr();

        /// <summary>
        /// Converts: BAs? to string.Empty on null
        /// </summary>
        public static string ToStr(this BAs? ba) => ba.HasValue ? ToNum(ba.Value).ToStr() : "";

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(short? ba)
        {
            // A null code gives an empty string here, while the BAs? overload gives "?" for null;
            // callers relying on either result depend on this split.
            if (!ba.HasValue)
                return "";

            // Codes that ToEnum cannot map become -999 and fall through the switch to "?".
            return ToTxt(ba.ToEnum((BAs)(-999)));
        }

        /// <summary>
        /// TypeConverts: enum 
        /// </summary>
        public static string ToTxt(this BAs ba) => ToTxt(new BAs?(ba));

        /// <summary>
        /// Summary: enum to string.  Returns "?" on null
        /// </summary>
        public static string ToTxt(this BAs? ba)
        {
            // Only the listed codes have labels; any other value, including -999, ends at the "?"
            // below.
            if (ba.HasValue)
            {
            switch (ba.Value)
            {
                     // Ba99 is listed first but order has no effect; each case returns directly.
                     case BAs.Ba99:
                         return "ΔΙΚΗ ΜΑΣ ΕΠΙΧΕΙΡΗΣΗ";
                     case BAs.Ba0:
                         return "ΔΙΑΦΟΡΟΙ";
                     case BAs.Ba1:
                         return "ΠΕΛΑΤΗΣ";
                     case BAs.Ba2:
                         return "ΠΕΛΑΤΕΣ ΛΙΑΝΙΚΗΣ";
                     case BAs.Ba3:
                         return "ΤΡΑΠΕΖΑ";
                     case BAs.Ba6:
                         return "ΠΙΣΤΩΤΙΚΕΣ ΚΑΡΤΕΣ";
                     case BAs.Ba9:
                         return "ΔΙΑΦΟΡΑ ΕΣΟΔΑ";
                     case BAs.Ba10:
                         return "ΠΡΟΜΗΘΕΥΤΗΣ";
                     case BAs.Ba11:
                         return "ΠΕΛΑΤΗΣ, ΠΡΟΜΗΘΕΥΤΗΣ";
                     case BAs.Ba13:
                         return "ΦΟΡΟΣ";
                     case BAs.Ba19:
                         return "ΓΕΝΙΚΑ ΕΞΟΔΑ";
            }
            }
            // Shared fallback for null and for every unlisted value.
            return "?";
        }
    }
}
