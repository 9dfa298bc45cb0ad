/*
 * Checks values made of two parts joined by Sep, which is '·' by default and replaced by
 * subclasses such as ChkLstParser. CountArgs must report 2 pieces, and Sep may not be the first or
 * last character.
 */
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class CztParser : BaseParser
	{
		internal string Sep { get; set; } = "·";

		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || v.Value.nvs())
				return;

			var s = "Not valid value for BizType [" + f.BT.ToStr + "]";

			var n = v.Value.CountArgs(sep: Sep);

			if (n != 2)
				Reluts.Add(string.Format("{0} countArgs of [{1}] is [{2}] must be [1]", s, Sep, --n));

			// This check runs even after the count check has failed, so both messages can be added
			// for one value.
			if (v.Value.Left(1) == Sep || v.Value.Right(1) == Sep)
				Reluts.Add(s + " [" + Sep + "] is orphan");
		}
	}
}
