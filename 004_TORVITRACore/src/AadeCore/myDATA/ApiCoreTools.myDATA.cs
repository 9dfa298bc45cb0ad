/*
 * Static helpers for myDATA. InvoiceSerialize turns an InvoicesDoc into UTF-8 XML with the
 * service's namespace prefixes. Other helpers convert strings to the invoice and classification
 * enums, throwing on unknown text. UID builds a document identifier by hashing a dash-joined key
 * through Hasher.AADE_Hash. Constants hold the service domains, base addresses and the largest
 * MARK value.
 */
using TORVITRA.Core.Cults;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.AadeCore.myDATA.Inputs;
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using TORVITRA.Core.XML;

namespace TORVITRA.Core.AadeCore.myDATA
{
  public static class ApiCoreTools_myDATA
  {
    /// <summary>
    /// Fifteen nines, the upper bound for a MARK number.
    /// </summary>
    public const long MaxMARK = 999_999_999_999_999;

    public const string myDataTxt = "myDATA/ΑΑΔΕ";
    public const string TestEnvironment_UserID_myDATA = "YOUR_TEST_USER_ID";
    public const string TestEnvironment_SubKey_myDATA = "YOUR_TEST_SUBSCRIPTION_KEY";
    public const string TestEnvironment_SubKeyEnc_myDATA = "YOUR_TEST_SUBSCRIPTION_KEY_ENCODED";

    internal const string PrdDomain = "mydatapi.aade.gr";
    internal const string DevDomain = "mydataapidev.aade.gr";

    /// <summary>
    /// Resolves to the same production and development base addresses that ApiCore_myDATA.Uri uses
    /// as literals.
    /// </summary>
    internal const string PrdUri = @"https://" + PrdDomain + @"/myDATA/";
    internal const string DevUri = @"https://" + DevDomain + @"/";

    public static string InvoiceSerialize(this InvoicesDoc invoicesDoc)
    {
      var xmlSerializer = new XmlSerializer(typeof(InvoicesDoc));

      // XmlSerializer writes the writer's encoding into the XML declaration, so this writer makes
      // it UTF-8 rather than the UTF-16 of a plain StringWriter.
      var stringWriterWithEncoding = new StringWriterWithEncoding(EncodingTools.UTF_8);

      var xmlSerializerNamespaces = new XmlSerializerNamespaces();
      xmlSerializerNamespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
      xmlSerializerNamespaces.Add("icls", "https://www.aade.gr/myDATA/incomeClassificaton/v1.0");
      xmlSerializerNamespaces.Add("ecls", "https://www.aade.gr/myDATA/expensesClassificaton/v1.0");

      xmlSerializer.Serialize(stringWriterWithEncoding, invoicesDoc, xmlSerializerNamespaces);

      return stringWriterWithEncoding.ToString();
    }

    /// <summary>
    /// First looks for an InvoiceType whose XmlEnum text equals str. Failing that, it prefixes
    /// "Item" and drops dots, so "1.1" becomes "Item11". If both lookups fail it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static InvoiceType ToInvType(string str) => Enum.GetValues(typeof(InvoiceType)).Cast<InvoiceType?>().FirstOrDefault(t => ToStr(t.Value) == str) ?? ToX.ToEnum<InvoiceType>(str.StartWith("Item") ? str : "Item" + str.Replc(".", "")) ?? throw new ArgumentOutOfRangeException(nameof(str), str, $@"{nameof(ToInvType)}( [" + str + "] )");
    /// <summary>
    /// The classification converters pass the text straight to ToX.ToEnum and throw
    /// ArgumentOutOfRangeException when it yields null.
    /// </summary>
    public static IncomeClassificationCategoryType ToIncomeClassificationCategory(string str) => ToX.ToEnum<IncomeClassificationCategoryType>(str) ?? throw new ArgumentOutOfRangeException(nameof(str), str, $@"{nameof(IncomeClassificationCategoryType)}( [" + str + "] )");
    public static IncomeClassificationValueType ToIncomeClassificationValue(string str) => ToX.ToEnum<IncomeClassificationValueType>(str) ?? throw new ArgumentOutOfRangeException(nameof(str), str, $@"{nameof(IncomeClassificationValueType)}( [" + str + "] )");
    public static ExpensesClassificationCategoryType ToExpensesClassificationCategory(string str) => ToX.ToEnum<ExpensesClassificationCategoryType>(str) ?? throw new ArgumentOutOfRangeException(nameof(str), str, $@"{nameof(ExpensesClassificationCategoryType)}( [" + str + "] )");
    public static ExpensesClassificationTypeClassificationType ToExpensesClassificationType(string str) => ToX.ToEnum<ExpensesClassificationTypeClassificationType>(str) ?? throw new ArgumentOutOfRangeException(nameof(str), str, $@"{nameof(ExpensesClassificationTypeClassificationType)}( [" + str + "] )");

    public static string ToStr(this InvoiceType invoiceType) => invoiceType.XmlEnumAttrToStr();

    /// <summary>
    /// Goes through ToInvType, so an unrecognised type string throws here.
    /// </summary>
    public static string UID(string afm, short? branch, string invoiceType, DateTime date, string ser, string num) => UID(afm, branch, ToInvType(invoiceType), date, ser, num);
    public static string UID(string afm, short? branch, InvoiceType invoiceType, DateTime date, string ser, string num)
    {
      // Key fields are AFM, date as yyyy-MM-dd, branch (null gives 0), the type's XmlEnum text,
      // series ("0" when ser.vs() is false) and number.
      return Hasher.AADE_Hash($@"{afm}-{date.ToStr("yyyy-MM-dd")}-{branch ?? 0}-{ToStr(invoiceType)}-{(ser.vs() ? ser : "0")}-{num}");
    }
  }
}
