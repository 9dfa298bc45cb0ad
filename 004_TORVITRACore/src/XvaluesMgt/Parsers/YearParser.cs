/*
 * Range-checks a year after the LimitsParser checks. With AsEuro, which EuroYearParser sets, the
 * year must satisfy IsBtwn(2002, 2049); otherwise it must satisfy IsBtwn(1900, 2049). For example,
 * 1999 fails only when AsEuro is set, and at most one range message is added.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class YearParser : LimitsParser
	{
		protected bool AsEuro { private get; set; }

		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || Num == null)
				return;

			var n = Num.Value.ToShort();

			if (AsEuro && !n.IsBtwn<short>(2002, 2049))
			{
				Reluts.Add(TxtTools.IsNotBtwnTxt(f.FN, Num.Value, 2002, 2049));
				return;
			}

			if (!n.IsBtwn<short>(1900, 2049))
			{
				Reluts.Add(TxtTools.IsNotBtwnTxt(f.FN, Num.Value, 1900, 2049));
				return;
			}
		}
	}
}
