/*
 * Defines the abstract base for POP3 attachment extraction: subclasses implement
 * ExtractAttachments and take their server and login settings from the Pop3Rec given at
 * construction.
 */
namespace TORVITRA.Core.Mails.Pop3
{
    using Rebex;
    using Rebex.Mail;
    using Rebex.Mime.Headers;
    using Rebex.Net;

    public abstract class Pop3Base
    {
        public abstract void ExtractAttachments(string folder, string subjectStartsWith, string attachmentStartsWith, string sender);

        protected Pop3Rec Pop3Rec
        {
            get;
        }

        protected Pop3Base(Pop3Rec pop3Rec)
        {
            this.Pop3Rec = pop3Rec;
        }
    }
}
