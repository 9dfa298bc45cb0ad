/*
 * Converts payment-method codes to PaymentMethods_myDATA, to numeric strings and to Greek or
 * literal labels. The byte conversion passes Apm5_OnCredit to ToEnum as the fallback. The
 * int-based ToTxt uses the enum default instead. The nullable ToStr returns an empty string when
 * no value is present.
 */
using TORVITRA.Core.Cults;

namespace TORVITRA.Core.AadeCore.myDATA
{
  public static class PaymentMethodsTypeMgt_myDATA
  {
    public static PaymentMethods_myDATA ToPaymentMethod_myDATA(this byte paymentMethod) => paymentMethod.ToEnum(PaymentMethods_myDATA.Apm5_OnCredit);
    public static byte ToNum(this PaymentMethods_myDATA paymentMethod) => (byte) paymentMethod;
    public static string ToStr(this PaymentMethods_myDATA paymentMethod) => ToNum(paymentMethod).ToStr();
    public static string ToStr(this PaymentMethods_myDATA? paymentMethod) => paymentMethod.HasValue ? ToNum(paymentMethod.Value).ToStr() : "";
    public static string ToTxt(int paymentMethod, bool caps = false) => ToX.ToEnum(paymentMethod, default(PaymentMethods_myDATA)).ToTxt(caps);
    /// <summary>
    /// The caps argument goes to UpCase, and any value not listed gives "?".
    /// </summary>
    public static string ToTxt(this PaymentMethods_myDATA paymentMethod, bool caps = false)
    {
      switch (paymentMethod)
      {
        case PaymentMethods_myDATA.Apm1_GrBankDeposit: return "Επαγγελματικός λογαριασμός πληρωμών ημεδαπής".UpCase(caps);
        case PaymentMethods_myDATA.Apm2_ForeignBankDeposit: return "Επαγγελματικός λογαριασμός πληρωμών αλλοδαπής".UpCase(caps);
        case PaymentMethods_myDATA.Apm3_Cash: return "Μετρητά".UpCase(caps);
        case PaymentMethods_myDATA.Apm4_BankCheck: return "Επιταγή".UpCase(caps);
        case PaymentMethods_myDATA.Apm5_OnCredit: return "Επί πιστώσει".UpCase(caps);
        case PaymentMethods_myDATA.Apm6_WebBanking: return "Web Banking".UpCase(caps);
        case PaymentMethods_myDATA.Apm7_POS: return "POS / e-POS".UpCase(caps);
        default: return "?".UpCase(caps);
      }
    }
  }
}
