/*
 * Small-typed enums for the myDATA income/expense side, movement purpose and payment method.
 */
namespace TORVITRA.Core.AadeCore.myDATA;

/// <summary>
/// The signed sbyte base lets EsexExp hold -1.
/// </summary>
public enum Esex_myDATA : sbyte
{
  EsexNA = 0,
  EsexInc = 1,
  EsexExp = -1
}

public enum MovePurposes_myDATA : byte
{
  AmpNA = 0,
  Amp1 = 1,
  Amp2 = 2,
  Amp3 = 3,
  Amp4 = 4,
  Amp5 = 5,
  Amp6 = 6,
  Amp7 = 7,
  Amp8 = 8
}

public enum PaymentMethods_myDATA : byte
{
  Apm_NA = 0,
  Apm1_GrBankDeposit = 1,
  Apm2_ForeignBankDeposit = 2,
  Apm3_Cash = 3,
  Apm4_BankCheck = 4,
  Apm5_OnCredit = 5,
  Apm6_WebBanking = 6,
  Apm7_POS = 7
}
