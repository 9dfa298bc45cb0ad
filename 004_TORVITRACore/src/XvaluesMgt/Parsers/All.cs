/*
 * Declares the concrete, sealed parser types, each one tying a field kind to one of the generic
 * base parsers. Most add no code and inherit Parse unchanged. Text-like kinds reuse StingParser's
 * FS length limit, and list and lookup kinds reuse CztParser's single-separator check. Numeric,
 * date, year, mail, check-list and boolean kinds reuse their matching bases. Only EuroDateParser,
 * EuroYearParser and PlainNaturalParser add a constructor, and each one sets a protected flag that
 * the base Parse reads.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// ADTParser and the other StingParser subclasses below add nothing, so they apply only the
	/// base 8000-character and empty checks plus the FS length limit.
	/// </summary>
	internal sealed class ADTParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class AliasNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// BizCatParser and the other CztParser subclasses in this file require exactly one '·'
	/// separator, and it may not sit at either end of the value.
	/// </summary>
	internal sealed class BizCatParser : CztParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class BizGroupParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class BizTipoParser : CztParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class BizTitleParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class BrowseFileParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class BrowseFolderParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// ChkListParser inherits the '•' separator from ChkLstParser, along with the rule that the A
	/// and B item counts must match.
	/// </summary>
	internal sealed class ChkListParser : ChkLstParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// CoefPercentParser adds an IsBtwn(0, 100) check to the decimal checks.
	/// </summary>
	internal sealed class CoefPercentParser : CoefPercParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// MailParser accepts one or more ';'-separated addresses, judged by MailTools.IsValidMails.
	/// </summary>
	internal sealed class MailParser : MailsParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class EuroDateParser : DateParser
	{
		internal EuroDateParser()
		{
			// AsEuro makes DateParser also require the date to fall between AppsCnsts.AppIniDate
			// and AppEndDate.
			AsEuro = true;
		}
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class EuroYearParser : YearParser
	{
		internal EuroYearParser()
		{
			// AsEuro narrows the accepted years from 1900–2049 to 2002–2049.
			AsEuro = true;
		}
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class EvaluateParser : CztParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class FatherFirstNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class FatherSurNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class FaxParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class FirstNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class LogAddressParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class LogAreaParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class LogNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class LogTownParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class LogZipcodeParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class LookupParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MainAddressParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MainAreaParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MainCountryParser : CztParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MainTownParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MainZipcodeParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MobileParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MotherFirstNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class MotherSurNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class PasswordParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// PlainDateParser leaves AsEuro false, so only the yyyy-MM-dd parse and ToUni round-trip
	/// checks apply.
	/// </summary>
	internal sealed class PlainDateParser : DateParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class PlainDecimalParser : DecNumberParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class PlainNaturalParser : NaturalNumParser
	{
		internal PlainNaturalParser()
		{
			// IsNatural receives false here, whereas PlainZnaturalParser keeps the default of
			// true.
			IncZero = false;
		}
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// PlainPercentParser uses DecNumberParser directly, so it checks MN, MX and FS decimals but
	/// not the 0–100 range that CoefPercentParser adds.
	/// </summary>
	internal sealed class PlainPercentParser : DecNumberParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class PlainTextParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class PlainYearParser : YearParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class PlainZnaturalParser : NaturalNumParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class QueryParser : CztParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class SurNameParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class ValueListParser : CztParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class VatNoParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class VoiceParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal sealed class WebParser : StingParser
	{
	}
}

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	/// <summary>
	/// YesNoParser accepts only non-empty values that pass IsBool.
	/// </summary>
	internal sealed class YesNoParser : BoolParser
	{
	}
}
