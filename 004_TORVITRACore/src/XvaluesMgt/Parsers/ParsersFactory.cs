/*
 * Turns a FieldBizType's text into one BaseParser subclass instance, held in GetParser. The
 * constructor is the only place it is set, and every matched name assigns a new parser, so a
 * constructed factory never holds null. Any other name throws TORVITRAAppEx from the constructor,
 * so no factory is produced for it. Matching uses C# string switch semantics: exact, ordinal and
 * case-sensitive, so "email" does not match "Email".
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
    internal class ParsersFactory
    {
        /// <summary>
        /// Get-only auto property, so it can be assigned only in the constructor. The null
        /// initializer is replaced on every path that does not throw.
        /// </summary>
        internal BaseParser GetParser { get; } = null;

        internal ParsersFactory(FieldBizType bizType)
        {
            // Adding a business type means adding a case here with its parser. Without one,
            // building a factory for that type throws.
            switch (bizType.ToStr)
            {
                case "ADT": GetParser = new ADTParser(); break;
                case "AliasName": GetParser = new AliasNameParser(); break;
                case "BizCat": GetParser = new BizCatParser(); break;
                case "BizGroup": GetParser = new BizGroupParser(); break;
                case "BizTipo": GetParser = new BizTipoParser(); break;
                case "BizTitle": GetParser = new BizTitleParser(); break;
                case "BrowseFile": GetParser = new BrowseFileParser(); break;
                case "BrowseFolder": GetParser = new BrowseFolderParser(); break;
                case "ChkList": GetParser = new ChkListParser(); break;
                // The only case whose parser name differs from the key: "Email" maps to
                // MailParser.
                case "Email": GetParser = new MailParser(); break;
                case "CoefPercent": GetParser = new CoefPercentParser(); break;
                case "EuroDate": GetParser = new EuroDateParser(); break;
                case "EuroYear": GetParser = new EuroYearParser(); break;
                case "Evaluate": GetParser = new EvaluateParser(); break;
                // Father and mother names have their own parser types instead of sharing
                // FirstNameParser or SurNameParser.
                case "FatherFirstName": GetParser = new FatherFirstNameParser(); break;
                case "FatherSurName": GetParser = new FatherSurNameParser(); break;
                case "Fax": GetParser = new FaxParser(); break;
                case "FirstName": GetParser = new FirstNameParser(); break;
                case "LogAddress": GetParser = new LogAddressParser(); break;
                case "LogArea": GetParser = new LogAreaParser(); break;
                case "LogName": GetParser = new LogNameParser(); break;
                case "LogTown": GetParser = new LogTownParser(); break;
                case "LogZipcode": GetParser = new LogZipcodeParser(); break;
                case "Lookup": GetParser = new LookupParser(); break;
                case "MainAddress": GetParser = new MainAddressParser(); break;
                case "MainArea": GetParser = new MainAreaParser(); break;
                case "MainCountry": GetParser = new MainCountryParser(); break;
                case "MainTown": GetParser = new MainTownParser(); break;
                case "MainZipcode": GetParser = new MainZipcodeParser(); break;
                case "Mobile": GetParser = new MobileParser(); break;
                case "MotherFirstName": GetParser = new MotherFirstNameParser(); break;
                case "MotherSurName": GetParser = new MotherSurNameParser(); break;
                case "Password": GetParser = new PasswordParser(); break;
                // Each Plain* key maps to the parser class of the same name.
                case "PlainDate": GetParser = new PlainDateParser(); break;
                case "PlainDecimal": GetParser = new PlainDecimalParser(); break;
                case "PlainNatural": GetParser = new PlainNaturalParser(); break;
                case "PlainPercent": GetParser = new PlainPercentParser(); break;
                case "PlainText": GetParser = new PlainTextParser(); break;
                case "PlainYear": GetParser = new PlainYearParser(); break;
                case "PlainZnatural": GetParser = new PlainZnaturalParser(); break;
                case "Query": GetParser = new QueryParser(); break;
                case "SurName": GetParser = new SurNameParser(); break;
                case "ValueList": GetParser = new ValueListParser(); break;
                case "VatNo": GetParser = new VatNoParser(); break;
                case "Voice": GetParser = new VoiceParser(); break;
                case "Web": GetParser = new WebParser(); break;
                case "YesNo": GetParser = new YesNoParser(); break;
                // The message carries the unmatched name and the factory's name to show where the
                // lookup failed.
                default: throw new TORVITRAAppEx(TxtTools.NotFoundTxt("parser " + bizType.ToStr + " [ParsersFactory]"));
            }
        }
    }
}
