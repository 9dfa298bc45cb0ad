/*
 * Holds one field's settings for value handling: code, name, business type, default, limits and a
 * row source with its delegate. Assigning BT reapplies defaults that depend on the type.
 */
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt
{
    public class FieldRow
    {
        public int FC { get; set; }
        public int? FID { get; set; }
        public string FN { get; set; }
        public bool AN { get; set; } = true;
        private FieldBizType bzType;

        public FieldBizType BT
        {
            get => bzType;
            // Every assignment of BT overwrites AN and DV for YesNo, and ThsndSep for the year
            // types, so in an object initializer set those properties after BT or their values are
            // lost.
            set
            {
                bzType = value; SetupByBizType();
            }
        }
        public short? FS { get; set; }
        public object DV { get; set; }
        public bool ThsndSep { get; set; } = true;
        public decimal? MN { get; set; }
        public decimal? MX { get; set; }
        public byte GDPR { get; set; }
        public int Rank { get; set; }
        public object RS { get; set; }
        public RSXdlg RSX { get; set; }
        public byte? RowsLimit { get; set; } = 20;

        private void SetupByBizType()
        {
            if (BT == FieldBizType.YesNo)
            {
                AN = false;
                DV = 0;
            }

            if (BT.IsIn(FieldBizType.EuroYear, FieldBizType.PlainYear))
                ThsndSep = false;
        }
        
        public delegate object RSXdlg(int? XID);
    }
}
