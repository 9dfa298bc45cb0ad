/*
 * Compares the parsed Num with the field's optional MN and MX bounds. A bound is skipped when it
 * is null, and each failing bound adds its own message.
 */
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class LimitsParser : NumParser
	{
		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || Num == null)
				return;

			if (f.MN != null)
				if (Num.Value < f.MN)
					Reluts.Add(string.Format("Min value must be {0}", f.MN).ToEn(string.Format("Min value must be {0}", f.MN)));

			if (f.MX != null)
				if (Num.Value > f.MX)
					Reluts.Add(string.Format("Max value must be {0}", f.MX).ToEn(string.Format("Max value must be {0}", f.MX)));
		}
	}
}
