/*
 * Accepts dates written as yyyy-MM-dd. The text must parse through ToDate and must also equal the
 * ToUni form of the parsed date, so a value that parses but is written differently gets the format
 * message. With AsEuro, which EuroDateParser sets, the date must also lie between
 * AppsCnsts.AppIniDate and AppEndDate.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class DateParser : BaseParser
	{
		protected bool AsEuro { private get; set; }

		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || v.Value.nvs())
				return;

			var d = v.Value.ToDate("yyyy-MM-dd");

			if (d == null)
			{
				Reluts.Add("Αδόκιμη ημερομηνία".ToEn("Invalid date"));
				return;
			}


			if (v.Value == d.ToUni())
			{
				if (AsEuro && !d.IsBtwn(AppsCnsts.AppIniDate, AppsCnsts.AppEndDate))
					Reluts.Add("Date is not EuroDate");
			}
			else
			{
				Reluts.Add("Αδόκιμη φόρμα ημερομηνίας".ToEn("Date has invalid format") + " yyyy-mm-ddd");
			}
		}
	}
}
