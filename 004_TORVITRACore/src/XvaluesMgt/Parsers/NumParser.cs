/*
 * Converts the value into the decimal Num that LimitsParser and its subclasses check. A null
 * v.Numeric adds the not-numeric message, and subclasses skip their checks while Num is null.
 */
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class NumParser : BaseParser
	{
		protected decimal? Num { get; private set; }

		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || v.Value.nvs())
				return;

			var n = v.Numeric;

			if (n == null)
			{
				Reluts.Add("Το πεδίο δεν είναι αριθμητικό".ToEn("Field is not numeric"));
				return;
			}

			Num = n.ToDecN();
		}
	}
}
