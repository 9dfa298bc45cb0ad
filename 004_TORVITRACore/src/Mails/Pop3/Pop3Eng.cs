/*
 * Makes the Rebex-based POP3 extraction constructible through a public constructor.
 */
namespace TORVITRA.Core.Mails.Pop3
{
    public class Pop3Eng : Pop3Rebex
    {
        public Pop3Eng(Pop3Rec pop3Rec) : base(pop3Rec)
        {
        }
    }
}
