/*
 * Validates check-list values of the form A•B. The Czt base check first requires exactly one '•',
 * which the constructor sets in place of '·'. The comma-separated item counts of the A and B parts
 * must then match.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class ChkLstParser : CztParser
	{
		internal ChkLstParser()
		{
			Sep = "•";
		}

		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || v.Value.nvs())
				return;

			var l = XvalueRow.GetAorB(v.Value, getValueB: false, Sep);
			var r = XvalueRow.GetAorB(v.Value, getValueB: true, Sep);

			// For example, 'Red,Green•1,3' gives 2 and 2 and passes, while 'Red•1,3' gives 1 and 2
			// and is rejected.
			var a = l.CountArgs(sep: ",");
			var b = r.CountArgs(sep: ",");

			if (a == b)
				return;

			Reluts.Add(string.Format("{0} : {1} : Count of left part [{2}] is not equal with count of right part [{3}]. Value [{4}]", "ChkLstParser", f.FC, a, b, v.Value));
		}
	}
}
