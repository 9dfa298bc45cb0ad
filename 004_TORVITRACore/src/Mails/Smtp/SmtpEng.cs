namespace TORVITRA.Core.Mails.Smtp
{
    /// <summary>
    /// Concrete mail sender exposing the protected Aegis constructor publicly.
    /// </summary>
    public class SmtpEng : SmtpAegis
    {
        public SmtpEng(SmtpRec smtpRec) : base(smtpRec)
        {
        }
    }
}
