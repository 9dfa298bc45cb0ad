global using global::Rebex.Mail;
global using TORVITRA.Core.Mails.Smtp;
global using TORVITRA.Core.Mails.Pop3;

namespace TORVITRA.Core.Mails;

/// <summary>
/// Mail Tools <br/>
/// Δοκιμή εξυπηρετητή ταχυδρομείου (SMTP και POP3)/ Αποστολή μηνύματος
/// </summary>
public static class MailTools
{
    const string mailAddrChars = "@.";

    /// <inheritdoc cref="StrTools.Obfuscator(string?, string?, int?, string, bool)"/>
    /// <remarks> Mail: "@." </remarks>
    public static string Obfuscator(string mail) => StrTools.Obfuscator(mail, mailAddrChars, 3, "-");

    /// <inheritdoc cref="StrTools.Obfuscator(string?, string?, int?, string, bool)"/>
    /// <remarks> Mail: "@." </remarks>
    public static string Obfuscator(IEnumerable<string> mails, string sep = ", ")
    {
        var sb = new StringBuilder();
        foreach (var mail in mails)
        {
            sb.Append(StrTools.Obfuscator(mail, mailAddrChars, 3, "-") + sep);
        }

        // Drops the trailing separator left by the loop. With no mails, the builder is empty and
        // the length test fails, so "" is returned. A null sep also makes the comparison false,
        // leaving the text untrimmed.
        if (sb.Length > sep?.Length) sb.Length -= sep.Length;
        return sb.ToStr();
    }

    /// <summary>
    /// Αποστολή δεδομένων mail με παραλήπτες της λίστας <paramref name="smtpRec"/>.<see cref="SmtpRec.Recipients"/> <br/>
    /// → (bool Ok , string? ErrMsg) >> ColAs(Sent + [ComponentModel.Description])
    /// </summary>
    /// <inheritdoc cref="SmtpRec.SetEncMode(SmtpEncMode?, ushort?)"/>
    public static (bool Sent, string? ErrMsg) SendMail(SmtpRec smtpRec)
    {
        var sent = new SmtpEng(smtpRec).Send();
        var sentMessage = sent ? smtpRec.SuccessTxt(false) : TxtTools.MailNotSentTxt + (smtpRec.ErrsTxt.vs() ? ":\r\n\r\n" + smtpRec.ErrsTxt : "");
        return (sent, sentMessage);
    }

    /// <summary>
    /// Δοκιμή POP3 mail server <br/>
    /// ! Not implemented
    /// </summary>
    /// <inheritdoc cref="Pop3Enc.SetEncMode(Pop3EncMode?, ushort?)" path="/param[@name='pop3EncMode']"/>
    public static void Pop3Tester(Pop3Rec pop3Rec)
    {
    }

    /// <summary>
    /// Δοκιμή SMTP mail server
    /// </summary>
    /// <inheritdoc cref="SendBox(IReadOnlyList{string}, string, string, IEnumerable{string}, bool)"/>
    /// <inheritdoc cref="SmtpEnc.SetEncMode(SmtpEncMode?, ushort?)" path="/param[@name='smtpEncMode']"/>
    public static void SmtpTester(SmtpRec smtpRec, bool confirm = false, List<string>? recipients = null)
    {
        // The test works on a serialized deep copy, so the recipients, subject and body filled in
        // below never change the caller's record. The check on the next line still runs on the
        // original record.
        var lcl = DeepCloning.CloneViaSerializable(smtpRec);

        if (!smtpRec.Cheker(false, false, false))
        {
            smtpRec.ErrsTxt.Mbox(MessageBoxIcon.Warning);
            return;
        }

        if (lcl.Recipients.Any() && recipients == null)
        {
            recipients = new List<string>();
            recipients.AddRange(lcl.Recipients);
        }

        recipients ??= new List<string>();
        // With no explicit or stored recipients, the account's user name is offered as the default
        // target.
        var mailTo = recipients.Any() ? recipients.ToStrs(";") : lcl.UserName;
        if (mailTo.vs())
        {
            // The prefill is kept only if at least one ";"-separated entry is a valid address.
            // Otherwise the box opens empty.
            var fr = new InputBox { PromptText = "Αποστολή mail σε".ToEn("Sent mail to"), Value = IsValidMails(mailTo, sep: ";") ? mailTo : null };
            // Cancelling or confirming an empty value aborts the test without sending.
            if (fr.Shw() == DialogResult.OK && fr.Value.vs())
            {
                recipients.Clear();
                recipients.AddRange(fr.Value.Splt(";"));
            }
            else return;
        }

        // Duplicates are removed after the user's edit, so the confirmation text and the send list
        // match.
        recipients = recipients.Distinct().ToList();
        var recipientsTxt = recipients.ToStrs(", ");
        if (confirm && ("Θέλετε να στείλετε δοκιμαστικό μήνυμα;\r\n\r\n" + recipientsTxt)
             .ToEn("Do you want to send test mail?\r\n\r\n" + recipientsTxt).MbYesNo() != DialogResult.Yes) return;

        lcl.Recipients.SetList(recipients);
        lcl.Subject = lcl.Subject.vs() ? lcl.Subject : AppsPubs.AppCaption + ": " + "Δοκιμαστικό mail από ".ToEn("Test mail from ") + lcl.Sender + " @ " + SysIdentity.PcName;
        lcl.Body = lcl.Body.vs() ? lcl.Body : MailFooter(lcl.Sender);

        // The wait display is closed before the result box is shown, on both success and failure.
        WD.Shw();
        var (sent, sentMessage) = SendMail(lcl);
        WD.Cls(true);

        if (sent) sentMessage.Mbox();
        else sentMessage.Mbox(MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Αποστολή mail από <paramref name="sender"/> με παραλήπτες την <paramref name="recipients"/> με θέμα <paramref name="subject"/> και τα συνημμένα <paramref name="attachments"/>
    /// </summary>
    /// <param name="recipients"> string / <b>;</b> </param>
    /// <param name="sender"> Αποστολέας (null for <c>"support@mailhost.example"</c>) </param>
    /// <inheritdoc cref="SmtpEng.SendMail(string?, string?, string?, string?, IEnumerable{string}?, string?, SmtpEncMode?, SmtpPort?, bool)"/>
    /// <returns> <see langword="null"/> on success, else the error message </returns>
    public static string? SendMailByIT(string recipients, string subject, string body, IEnumerable<string>? attachments = null
        , string? sender = null, SmtpEncMode? encConn = null, SmtpPort? port = null, bool showIfErr = false)
    {
        // The record is passed to SmtpEng before its fields are set. The send below therefore
        // relies on the engine reading the same record instance at Send time.
        var smtpRec = SmtpDefStgsOfTORVITRA();
        var smtpServer = new SmtpEng(smtpRec);

        smtpRec.Sender = sender.vs() ? sender : "support@mailhost.example";
        smtpRec.Recipients.SetList(recipients, ";");
        smtpRec.Subject = subject;
        smtpRec.Body = body;
        smtpRec.Attachments.SetList(attachments);
        smtpRec.EncConn = encConn ?? SmtpEncMode.SslTls;
        // An explicit port overrides the default for the chosen encryption. The default encryption
        // is SSL/TLS, so its default port applies.
        if (port == null) smtpRec.Port = smtpRec.EncConn.ToPort();
        else smtpRec.Port = (ushort)port;

        // Returns null on success, so callers test for null rather than for an empty string.
        if (smtpServer.Send()) return null;

        var errMsg = TxtTools.MailNotSentTxt + (smtpRec.ErrsTxt.vs() ? ":\r\n" + smtpRec.ErrsTxt : "");
        if (showIfErr) errMsg.Mbox(MessageBoxIcon.Warning);
        return errMsg;
    }

    /// <summary>
    /// TORVITRA POP3 default settings
    /// </summary>
    public static Pop3Rec Pop3DefStgsOfTORVITRA(byte id) => new()
    {
        Id = id,
        Αlias = "support@mailhost.example",
        Mail = "support@mailhost.example",
        Server = "l9JhvBTMjEVHEmMuujttJAZKJe37rijYBnjvOKlfvRuY2l4A3mwDVADsLD6L0kJ0IQ4Us543JlRBO2uDT3vLtPFYuSjzR3K4NBTIc/8mPPNcnMdqkbaeqnP+aX5N/WBr".DecPrv(),
        UserName = "eTzNKouCB2iB6wLzWgWbSPtEnd/r2orOgiu1xSPGkyehx2sjnLEhqbS8a/336yJkgHbpjfngrKFcXL1zjZLvD9SbTesZbN8qE4c9srEfzrPI2XCE3Or1R140iafoBpDG".DecPrv(),
        Password = "<ENCRYPTED_PASSWORD>".DecPrv(),
        EncConn = Pop3EncMode.SslTls,
        Port = Pop3EncMode.SslTls.ToPort()
    };

    /// <summary>
    /// TORVITRA SMTP defaults
    /// </summary>
    public static SmtpRec SmtpDefStgsOfTORVITRA() => new()
    {
        Αlias = "TORVITRA Software Team",
        Sender = "support@mailhost.example",
        Server = "l9JhvBTMjEVHEmMuujttJAZKJe37rijYBnjvOKlfvRuY2l4A3mwDVADsLD6L0kJ0IQ4Us543JlRBO2uDT3vLtPFYuSjzR3K4NBTIc/8mPPNcnMdqkbaeqnP+aX5N/WBr".DecPrv(),
        UserName = "eTzNKouCB2iB6wLzWgWbSPtEnd/r2orOgiu1xSPGkyehx2sjnLEhqbS8a/336yJkgHbpjfngrKFcXL1zjZLvD9SbTesZbN8qE4c9srEfzrPI2XCE3Or1R140iafoBpDG".DecPrv(),
        Password = "<ENCRYPTED_PASSWORD>".DecPrv(),
        EncConn = SmtpEncMode.SslTls,
        Port = SmtpEncMode.SslTls.ToPort()
    };

    /// <summary>
    /// Έλεγχος ορθότητας διευθύνσεων ταχυδρομείου <paramref name="mails"/>
    /// </summary>
    /// <param name="mails"> Διευθύνσεις ταχυδρομείου χωρισμένες με <paramref name="sep"/> </param>
    /// <param name="wErr"> Εμφάνιση λανθασμένων διευθύνσεων </param>
    /// <param name="wOk"> Εμφάνιση επιτυχίας ελέγχου </param>
    /// <param name="wMsg"> Εμφάνιση μηνύματος με αποτέλεσμα </param>
    /// <param name="sep"> Διαχωριστικό χαρακτήρα στη λίστα <paramref name="mails"/> </param>
    public static string? MailsCheck(string mails, bool wErr = true, bool wOk = true, bool wMsg = true, string sep = ";")
        => MailsCheck(StrTools.Splt(mails, sep), wErr, wOk, wMsg);

    /// <summary>
    /// Έλεγχος ορθότητας λίστας διευθύνσεων ταχυδρομείου <paramref name="mails"/>
    /// </summary>
    /// <param name="mails"> Διευθύνσεις ταχυδρομείου </param>
    /// <param name="wErr"> Εμφάνιση λανθασμένων διευθύνσεων </param>
    /// <param name="wOk"> Εμφάνιση επιτυχίας ελέγχου </param>
    /// <param name="wMsg"> Εμφάνιση μηνύματος με αποτέλεσμα </param>
    public static string? MailsCheck(List<string> mails, bool wErr = true, bool wOk = true, bool wMsg = true)
    {
        // An empty list returns null, but with wMsg false a non-empty list with no invalid entries
        // returns "". Callers can therefore tell "nothing to check" apart from "all valid".
        if (!mails.Any()) return null;

        var invalid = mails.Where(e => !IsValidMail(e)).ToList();
        int c = invalid.Count;
        var title = TxtTools.InvalidMail(c > 1);
        if (!wMsg)
        {
            return c == 0 ? "" : title + " " + invalid.ToStrs(", ");
        }

        return Msgs.ErrsMsgs(invalid, wErr, wOk, true, title);
    }

    /// <summary>
    /// Διευθύνσεις ταχυδρομείου χωρισμένες με <paramref name="sep"/> είναι κανονικές?
    /// </summary>
    /// <param name="mails"> Διευθύνσεις χωρισμένες με <paramref name="sep"/> </param>
    /// <param name="all"> .Є <b>true</b>: έλεγχος ορθότητας διευθύνσεων ταχυδρομείου (<see cref="IsValidMail(string?)"/>) όλων. <br/> .Є <b>false</b>: μίας οιασδήποτε. </param>
    /// <param name="sep"> Διαχωριστικό χαρακτήρα </param>
    public static bool IsValidMails(string mails, bool all = false, string sep = ";") => mails.vs() && IsValidMails(mails.Splt(sep).ToList(), all);

    /// <summary>
    /// Λίστα διευθύνσεων ταχυδρομείου είναι κανονικές?
    /// </summary>
    /// <param name="mails"> Διευθύνσεις </param>
    /// <param name="all"> .Є <b>true</b>: έλεγχος ορθότητας διευθύνσεων ταχυδρομείου (<see cref="IsValidMail(string?)"/>) όλων. <br/> .Є <b>false</b>: μίας οιασδήποτε. </param>
    public static bool IsValidMails(List<string> mails, bool all = false)
    {
        // An empty list counts as valid in both modes. A non-empty list returns false in "any"
        // mode when no entry is valid.
        if (!mails.Any()) return true;
        foreach (var mail in mails)
        {
            if (all)
            {
                if (!IsValidMail(mail)) return false;
            }
            else if (IsValidMail(mail)) return true;
        }

        return all;
    }

    /// <summary>
    /// Επαλήθεαζει ότι το mail είναι ορθό. (https://docs.microsoft.com/en-us/dotnet/standard/base-types/how-to-verify-that-strings-are-in-valid-email-format)
    /// </summary>
    public static bool IsValidMail(string? mail)
    {
        var invalid = false;

        if (mail.nvs()) return false;
        // The domain part after the first "@" is converted to its ASCII (punycode) form before the
        // pattern check, so internationalized domains can pass the ASCII-only regex.
        mail = Regex.Replace(mail, @"(@)(.+)$", match =>
        {
            var idn = new IdnMapping();

            var domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                // The flag is set from inside the lambda because Regex.Replace cannot abort. It is
                // read only after the replacement has finished.
                invalid = true;
            }

            return match.Groups[1].Value + domainName;
        });
        if (invalid) return false;

        // The first alternative accepts a quoted local part. Otherwise the local part must start
        // and end with a letter or digit and may not contain "..". The domain is either a
        // bracketed IPv4 literal or dotted labels whose last label has 2 to 17 characters.
        return Regex.IsMatch(mail,
            @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
            @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$"
            , RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Εξατομίκευση mail πέρας
    /// </summary>
    /// <param name="senders"> sep = ";" </param>
    /// <returns> "\r\n\r\n\r\nΔιευκρίνιση ηλεκτρονικού ταχυδρομείου: Οι πληροφορίες που συμπεριλαμβάνονται σε αυτό το μήνυμα είναι εμπιστευτικές και η χρήση τους επιτρέπεται μόνον από τον αναφερόμενο παραλήπτη. Εάν έχετε λάβει το παρόν μήνυμα από λάθος και δεν είστε ο προοριζόμενος παραλήπτης, σας ενημερώνουμε ότι αποκάλυψη, αναπαραγωγή, διανομή ή οποιασδήποτε άλλης μορφής χρήση των περιεχομένων του παρόντος μηνύματος απαγορεύεται. Επίσης, παρακαλείσθε να αποστείλετε το αρχικό μήνυμα στη διεύθυνση " + mails + " καθώς και στη συνέχεια να διαγράψετε το μήνυμα από το σύστημά σας." </returns>
    public static string MailFooter(string? senders)
    {
        // The count decides the wording. More than one sender is joined with " & ", and the Greek
        // text picks the singular or plural form of "address" from it.
        var sc = StrTools.CountArgs(senders, ";");
        // With no sender, the "send back to" clause is left out and only the request to delete the
        // message remains.
        var noSenders = senders.nvs();
        var senders1 = senders;
        if (sc > 1) senders1 = StrTools.Replc(senders1, ";", " & ");

        if (AppsPubs.AppIsEn)
        {
            var xs = noSenders ? "" : ", please send the original message at " + senders1 + " and then";
            return "\r\n\r\n\r\nClarification mail: The information included in this message is confidential and their use is allowed only from said recipient. If you have received this message by mistake and you are not the intended recipient, we are advised that disclosure, reproduction, distribution or any other form of the contents of this message is prohibited. Also" + xs + " delete the message from your system.";

        }
        else
        {
            var address = sc == 1 ? "στη διεύθυνση" : "στις διεύθυνσεις";
            var xs = noSenders ? "" : ", παρακαλείσθε να αποστείλετε το αρχικό μήνυμα " + address + " " + senders1 + " καθώς και στη συνέχεια";
            return "\r\n\r\n\r\nΔιευκρίνιση ηλεκτρονικού ταχυδρομείου: Οι πληροφορίες που συμπεριλαμβάνονται σε αυτό το μήνυμα είναι εμπιστευτικές και η χρήση τους επιτρέπεται μόνον από τον αναφερόμενο παραλήπτη. Εάν έχετε λάβει το παρόν μήνυμα από λάθος και δεν είστε ο προοριζόμενος παραλήπτης, σας ενημερώνουμε ότι αποκάλυψη, αναπαραγωγή, διανομή ή οποιασδήποτε άλλης μορφής χρήση των περιεχομένων του παρόντος μηνύματος απαγορεύεται. Επίσης" + xs + " πρέπει να διαγράψετε το μήνυμα από το σύστημά σας.";
        }
    }

    /// <summary>
    /// Αποστολή mail από κωδικοποιημένα δεδομένα της γραμμής εντολών <br/>
    /// "Usage: [cmd line] sendmailfrombv3 code"
    /// </summary>
    /// <param name="args"> SendMailFromBv3 code </param>
    /// <returns> <see langword="null"/>: επιτυχία αποστολής <br/> "": λανθασμένες παράμετροι <br/> αλλιώς το μήνυμα σφάλματος </returns>
    public static string? SendMailFromBv3(string[] args)
    {
        // "" signals bad arguments, which is different from null (sent) and from an error text.
        // The code is expected in args[1].
        if (!CLItools.ChkArgs(args, 2)) return "";

        var code = args[1];

        string? smfb3s;
        try
        {
            var e = SMFBv3(code);
            // An empty result from SMFBv3 means the mail was sent.
            if (e.nvs()) return null;
            smfb3s = e + "\r\n\r\n\r\nCode:\r\n\r\n" + code;
            // The failure is also mailed to support with the raw code attached. The result of that
            // send is discarded, so a failure here does not hide the original error.
            _ = SendMailByIT("support@mailhost.example", "Error from " + nameof(SendMailFromBv3), smfb3s);
            return smfb3s;
        }
        catch (Exception oe)
        {
            smfb3s = oe.ToStr() + "\r\n\r\n\r\nCode:\r\n\r\n" + code;
            // An exception is logged and mailed, and the returned text is prefixed with the method
            // name. This sets it apart from an ordinary send failure.
            oe.RecErr("Error from " + nameof(SendMailFromBv3), false);
            _ = SendMailByIT("support@mailhost.example", "Error from " + nameof(SendMailFromBv3), smfb3s);
            return "Error from " + nameof(SendMailFromBv3) + " - " + smfb3s;
        }
    }

    /// <summary>
    /// Αποκωδικοποίηση του <paramref name="code"/> και αποστολή του mail
    /// </summary>
    /// <returns> <see langword="null"/> on success, else the error message </returns>
    static string? SMFBv3(string? code)
    {
        if (code.nvs()) return nameof(SendMailFromBv3) + ": No Code";

        const string dvodeka = "·";
        // The decoded text must hold exactly 11 "·"-separated fields, read by position 1 to 11.
        // Any other count is rejected before any field is used.
        const int CountArgs = 11;
        var cd = EncDecTools.DecFromBv3(code);
        var n = StrTools.CountArgs(cd, dvodeka);
        if (n != CountArgs) return $"{nameof(SendMailFromBv3)}: CountArgs is {n} <> {CountArgs}";

        SmtpRec smtpRec = new()
        {
            Server = StrTools.GetArg(cd, 1, dvodeka),
            UserName = StrTools.GetArg(cd, 2, dvodeka),
            Password = EncDecTools.DecFromBv3(StrTools.GetArg(cd, 3, dvodeka)),
            EncConn = SmtpTools.NumToSmtpEncMode(StrTools.GetArg(cd, 4, dvodeka).ToByteN()),
        };
        // An empty port field uses the default port of the decoded encryption mode. For example,
        // mode 2 (SslTls) uses SmtpPort.SslTls.
        smtpRec.Port = (ushort)(StrTools.GetArg(cd, 5, dvodeka).ToIntN() ?? smtpRec.EncConn.ToPort());
        smtpRec.Sender = StrTools.GetArg(cd, 6, dvodeka);
        smtpRec.Recipients.SetList(StrTools.GetArg(cd, 7, dvodeka), ";");
        // Bcc addresses are separated by "," while recipients and attachments use ";".
        smtpRec.Bccs.SetList(StrTools.GetArg(cd, 8, dvodeka), ",");

        smtpRec.Subject = StrTools.GetArg(cd, 9, dvodeka);
        // The body travels as a single field with "•" marking line breaks, so it cannot contain a
        // real "•".
        smtpRec.Body = StrTools.Replc(StrTools.GetArg(cd, 10, dvodeka), "•", "\r\n");
        smtpRec.Attachments.SetList(StrTools.GetArg(cd, 11, dvodeka), ";");

        var smtpServer = new SmtpEng(smtpRec);
        if (!smtpServer.Send())
        {
            return TxtTools.MailNotSentTxt + (smtpRec.ErrsTxt.vs() ? ":\r\n\r\n" + smtpRec.ErrsTxt : "");
        }

        return null;
    }
}
