/*
 * Validates the whole ';'-separated string with MailTools.IsValidMails. The CountArgs result only
 * chooses between singular and plural wording, so 'a@x;b@y' gives 2 and the plural text.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class MailsParser : BaseParser
	{
		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || v.Value.nvs())
				return;

			var n = v.Value.CountArgs(sep: ";");

			if (MailTools.IsValidMails(v.Value))
				return;

			Reluts.Add((n == 1 ? "Το mail είναι αδόκιμο" : "Κάποιο ή κάποια από τα mails είναι αδόκιμα").ToEn("Mail" + (n == 1 ? "" : "s") + " is invalid"));
		}
	}
}
