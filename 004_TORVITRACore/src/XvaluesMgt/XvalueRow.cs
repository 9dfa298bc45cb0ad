/*
 * Holds one stored value of a record's field and normalizes its text on load. Numbers are kept
 * with a comma as decimal separator, YesNo as 1 or 0, dates in one uniform form, and composite
 * values as two parts joined by a separator. ValueA and ValueB expose the two parts and are
 * recomputed whenever BT or Value changes.
 */
using TORVITRA.Core.Cults;
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.XvaluesMgt
{
    public class XvalueRow
    {
        private FieldBizType bizType;
        public int? VID { get; internal set; }
        public int XID { get; internal set; }
        public int FC { get; internal set; }
        public string Value { get; private set; }
        public string Numeric => AsNumeric(Value, BT);
        public string ValueA { get; private set; }
        public string ValueB { get; private set; }

        /// <summary>
        /// Fixer reads BT, so BT must be set before LoadValue for the formatting to apply.
        /// </summary>
        internal FieldBizType BT
        {
            private get { return bizType; }
            set { bizType = value; LoadValues(); }
        }

        internal void LoadValue(object value, int? valueB = null)
        {
            Value = Fixer(ToX.ToStrViaObj(value), valueB: valueB);
            LoadValues();
        }

        internal static string GetValue(string value, FieldBizType bizType, bool asReal, string sep = "·") => GetAorB(value, asReal, sep, FieldBizType.IsComposite(bizType));
        
        private void LoadValues()
        {
            ValueA = Value;
            ValueB = Value;
            if (BT == null) return;
            var isComposite = FieldBizType.IsComposite(BT);
            if (isComposite) ValueA = GetValue(Value, BT, false);
            if (isComposite) ValueB = GetValue(Value, BT, true);
        }
        
        /// <summary>
        /// Gives null unless the type is numeric and the value has text, and turns the stored comma
        /// into the current separator, so 3,5 becomes 3.5 where the separator is a point.
        /// </summary>
        internal static string AsNumeric(string value, FieldBizType bizType) => bizType == null || value.nvs() || !FieldBizType.IsNum(bizType, true) ? null :
            CultTools.CurrNumSep == "," ? value : value.Replc(",", CultTools.CurrNumSep);

        public static string GetAorB(string value, bool getValueB, string sep = "·", bool apply = true) => value.nvs() ? null : !apply ? value : value.GetArg(getValueB ? 2 : 1, sep);

        /// <summary>
        /// Joins part A, with any separator inside it replaced by a point, to part B; for example
        /// 12·5 and 3 give 12.5·3.
        /// </summary>
        internal static string JntAwB(string valueA, int valueB) => valueA.vs() ? $"{valueA.Trimx().Replc(@"·", ".")}{"·"}{valueB}" : null;
        internal static string JntAwB(string valueA, string valueB) => valueA.vs() && valueB.vs() ?
            $"{valueA.Trimx().Replc(@"•", ".")}{"•"}{valueB.Trimx().Replc(@"•", ".")}" : null;

        private string Fixer(string value, int? valueB)
        {
            if (value == null) return null;
            value = value.Trimx();
            if (value.nvs()) return null;
            if (BT == null) return value;


            // Composite values are stored as given unless valueB is passed, in which case the two
            // parts are joined.
            if (FieldBizType.IsComposite(BT)) return valueB == null ? value : JntAwB(value, valueB.Value);

            if (FieldBizType.IsNum(BT, true))
            {
                if (BT == FieldBizType.YesNo) return value.ToBool() ? "1" : "0";

                // Input written with another separator is switched to the current one so IsDecimal
                // can check it, then stored with a comma; text that is not numeric throws.
                var localeSep = CultTools.NumSep(value);
                if (localeSep != CultTools.CurrNumSep) value = value.Replc(localeSep, CultTools.CurrNumSep);
                return IsX.IsDecimal(value) ? value.Replc(CultTools.CurrNumSep, ",") : throw new TORVITRAAppEx($"Value [{value}] not is num. BizType is [{BT}]");
            }

            return FieldBizType.IsDate(BT) && IsX.IsDateTime(value) ? ToX.ToUni(value.ToDate()) : value;
        }
    }
}
