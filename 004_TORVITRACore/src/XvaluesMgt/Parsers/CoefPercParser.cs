/*
 * Adds a range rule to DecNumberParser: once the value has passed the numeric, min/max and
 * decimal-digit checks, Num must also satisfy IsBtwn(0, 100).
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class CoefPercParser : DecNumberParser
	{
		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || Num == null)
				return;

			if (!Num.Value.IsBtwn(0, 100))
				Reluts.Add(TxtTools.IsNotBtwnTxt(f.FN, Num.Value, 0, 100));
		}
	}
}
