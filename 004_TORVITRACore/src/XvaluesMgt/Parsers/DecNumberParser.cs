/*
 * Limits the number of decimal places to FS after the LimitsParser min/max checks; a null FS means
 * no limit.
 */
using System.Globalization;
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class DecNumberParser : LimitsParser
	{
		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || Num == null || f.FS == null)
				return;

			// Invariant culture guarantees '.' as the separator. For example, 12.345 with FS 2
			// gives '12' and '345', and since 3 > 2 the message is added; a whole number gives one
			// part and returns. A decimal keeps its scale, so 1.50 counts as two digits.
			var c = Num.Value.ToString(CultureInfo.InvariantCulture).Splt('.');

			if (c.Count != 2 || c[1].Length <= f.FS.Value)
				return;

			Reluts.Add(string.Format("Τα ψηφία μετά την υποδιαστολή υπερβαίνουν τα {0}", f.FS.Value).ToEn(string.Format("Digits after decimal point more than {0}", f.FS.Value)));
		}
	}
}
