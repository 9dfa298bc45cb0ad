/*
 * Builds the sender for a provider and exposes it through SMS. Static helpers map between the
 * Provider enum, its byte codes 1 and 2, and the provider host names. The byte constructor throws
 * TORVITRAAppEx for codes other than 1 and 2. The enum constructor leaves SMS null for an
 * undefined enum value.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.Sms
{
    public class SMSmgt
    {
        /// <summary>
        /// Yuboto is implicitly 2, which matches the byte codes used by NumByP1rovider and
        /// ProviderByNum.
        /// </summary>
        public enum Provider { SMScenter = 1, Yuboto }

        public SMSbase SMS { get; set; }

        public SMSmgt(Provider provider)
        {
            SetProvider(provider);
        }

        public SMSmgt(byte provider)
        {
            // The code is converted before the switch, so an unknown byte throws here.
            SetProvider(ProviderByNum(provider));
        }

        private void SetProvider(Provider provider)
        {
            switch (provider)
            {
                case Provider.SMScenter: SMS = new SMScenter(); break;
                case Provider.Yuboto: SMS = new Yuboto(); break;
                default: break;
            }
        }

        public string NameByProvider(Provider provider)
        {
            switch (provider)
            {
                case Provider.SMScenter: return "smscenter.gr";
                case Provider.Yuboto: return "sms.yuboto.com";
                default: throw new TORVITRAAppEx(TxtTools.NotFoundTxt($"provider: {provider}"));
            }
        }

        /// <summary>
        /// Inverse of ProviderByNum: SMScenter gives 1 and Yuboto gives 2.
        /// </summary>
        public static byte NumByP1rovider(Provider provider)
        {
            switch (provider)
            {
                case Provider.SMScenter: return 1;
                case Provider.Yuboto: return 2;
                default: throw new TORVITRAAppEx(TxtTools.NotFoundTxt($"provider: {provider}"));
            }
        }

        public static Provider ProviderByNum(byte provider)
        {
            switch (provider)
            {
                case 1: return Provider.SMScenter;
                case 2: return Provider.Yuboto;
                default: throw new TORVITRAAppEx(TxtTools.NotFoundTxt($"provider: {provider}"));
            }
        }
    }
}
