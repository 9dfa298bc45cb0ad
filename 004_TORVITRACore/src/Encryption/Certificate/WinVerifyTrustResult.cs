/*
 * Trust-verification result codes on a uint base, since most values exceed int.MaxValue; Success
 * is zero.
 */
namespace TORVITRA.Core.Encryption.Certificate;

public enum WinVerifyTrustResult : uint
{
  Success = 0u,
  ProviderUnknown = 2148204545u,
  ActionUnknown = 2148204546u,
  SubjectFormUnknown = 2148204547u,
  SubjectNotTrusted = 2148204548u,
  FileNotSigned = 2148204800u,
  SubjectExplicitlyDistrusted = 2148204817u,
  SignatureOrFileCorrupt = 2148098064u,
  SubjectCertExpired = 2148204801u,
  SubjectCertificateRevoked = 134262800u,
  WrongCertificate = 2148204810u
}
