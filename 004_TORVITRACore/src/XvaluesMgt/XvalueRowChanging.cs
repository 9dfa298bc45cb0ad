/*
 * Carries a pending write to the Changing handler, with the old and new rows, the field and the
 * parser results; setting Cancel stops the write.
 */
using TORVITRA.Core.XvaluesMgt.Parsers;

namespace TORVITRA.Core.XvaluesMgt
{
    public class XvalueRowChanging
    {
        public bool IsNew { get; internal set; }
        public bool Cancel { get; set; }
        public FieldRow FR { get; internal set; }
        public ParserReluts Reluts { get; internal set; }
        public XvalueRow Old { get; internal set; }
        public XvalueRow New { get; internal set; }
    }
}
