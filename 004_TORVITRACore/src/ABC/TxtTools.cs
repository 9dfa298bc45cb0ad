/*
 * Holds the application's user-facing text. It provides fixed separator and line-break constants,
 * plus properties and methods that build messages; most of them pick between two language forms
 * through ToEn, which returns the English argument when AppsPubs.AppIsEn is set and the first
 * string otherwise. Because the pickers are expression-bodied, each read re-checks the flag, so a
 * language switch shows on the next access. Larger messages are composed from smaller ones: file
 * and folder messages go through NotFoundTxt, FoundTxt, TheFileTxt and FolderTxt, and counters go
 * through Records.
 */
namespace TORVITRA.Core.ABC;

using System;

public static class TxtTools
{
  public const string dot = "·";
  public const string dot2 = "•";
  public const string sepx = "¬";

  /// <summary>
  /// The C# escape makes Backslash a single backslash character and Backslash2 two of them.
  /// </summary>
  public const string Backslash = "\\";

  public const string Backslash2 = "\\\\";
  public const string NoBreakSpace = "\u00A0";

  /// <summary>
  /// A fixed carriage-return plus line-feed pair, used whatever line ending the running platform
  /// has.
  /// </summary>
  public const string nL = "\r\n";

  public const string nL2 = "\r\n" + "\r\n";

  public const string nL3 = "\r\n" + "\r\n" + "\r\n";

  public const string tab = "\t";

  public const string DemoModeTxt = "::: DEMO MODE :::";
  public const string DevModeTxt = "::: DEV MODE :::";
  public const string SimModeTxt = "::: SIMULATION MODE :::";

  /// <summary>
  /// Both language strings are built by the caller before this picks one, so any work inside either
  /// argument always runs.
  /// </summary>
  public static string ToEn(this string el, string en) => AppsPubs.AppIsEn ? en : el;

  /// <summary>
  /// With apply false the result is empty and trailTxt is dropped too; otherwise the lambda,
  /// started with an empty string, appends nL times times (zero when times is 0), then adds
  /// trailTxt through AddStr with an empty separator. For example, times 2 yields two CRLF pairs
  /// before trailTxt.
  /// </summary>
  public static string nLX(byte times = 1, bool apply = true, string trailTxt = "") => !apply ? "" : ((Func<string, string>)(x =>
  {
    for (int index = 1; index <= (int)times; ++index)
      x += TxtTools.nL;
    return x.AddStr(trailTxt, "");
  }))("");

  public static string dq => "\"";

  public static string dq2 => TxtTools.dq + TxtTools.dq;
  public static string AboutTxt => "Ταυτότητα εφαρμογής".ToEn("Application identity");

  public static string AcceptTxt => "Αποδοχή".ToEn("Accept");

  public static string ActivationTxt => "Ενεργοποίηση".ToEn("Activation");
  public static string AlmostDoneTxt => "Σχεδόν τελειώσαμε".ToEn("Almost done");

  public static string AppAndSysInfoTxt => "Ταυτότητα εφαρμογής & συστήματος".ToEn("Application & system identity");

  /// <summary>
  /// When appName fails vs() it is left out together with its trailing space, so only one space
  /// separates the two phrases.
  /// </summary>
  public static string AppRunOnlyInSrv(string appName = "") => "Η εφαρμογή".ToEn("The application") + " " + (appName.vs() ? appName + " " : "") + "εκτελείται μονό στον Η/Υ του".ToEn("is running only on PC of") + " server";

  /// <summary>
  /// The coded server messages in these three methods are English only and do not pass through
  /// ToEn; the endpoint name or IP is appended in square brackets.
  /// </summary>
  public static string AppSrvCommunicationException(string nameOrIP) => string.Format("[Kcode:503] {0} [{1}]", (object)"The socket connection was aborted.", (object)nameOrIP);

  /// <summary>
  /// The display name is inserted, followed by a space, only when it passes vs(), giving either
  /// "[Kcode:501] Name [host]" or "[Kcode:501] [host]".
  /// </summary>
  public static string AppSrvNotFoundTxt(string nameOrIP) => string.Format("[Kcode:501] {0}[{1}]", AppsPubs.AppSrvWSdisplayName.vs() ? (object)(AppsPubs.AppSrvWSdisplayName + " ") : (object)"", (object)nameOrIP);

  public static string AppSrvRefusedCredentials(string nameOrIP) => string.Format("[Kcode:502] {0} [{1}]", (object)"Server has rejected Client credentials.", (object)nameOrIP);

  /// <summary>
  /// A file name that passes vs() is appended after a period and a CRLF, under a label.
  /// </summary>
  public static string BadPwdMg(string filename = null) => "Η αποσυμπιέσει (unzip) απέτυχε, μάλλον το συμπιεσμένο αρχείο έχει κωδικό πρόσβασης ή ο κωδικός πρόσβασης που δόθηκε δεν είναι σωστός" + (filename.vs() ? ".\r\nΑρχείο: " + filename : "");
  public static string CancelTxt => "Άκυρο".ToEn("Cancel");

  public static string CancellationTxt => "Ακύρωση".ToEn("Cancellation");
  public static string CheckAllTxt => "Επιλογή όλων".ToEn("Check all");

  public static string Checking => "Έλεγχος".ToEn("Checking");

  public static string CloseMe => "Κλείστέ με".ToEn("Close me");

  public static string ConnectTxt => "Σύνδεση".ToEn("Connect");
  public static string CopyToClipboardTxt => "Αντιγραφή στο clipboard".ToEn("Copy to clipboard");

  public static string CredentialsTxt => "Διαπιστευτήρια".ToEn("Credentials");

  /// <summary>
  /// The Greek form ends with ";", which is the Greek question mark, while the English form ends
  /// with "?"; the record description is inserted after ": " only when it passes vs().
  /// </summary>
  public static string DeleteRecTxt(string what = null) => "Θέλετε να διαγράψετε την εγγραφή".ToEn("Do you want to delete the record") + (what.vs() ? ": " + what : "") + ";".ToEn("?");

  public static string DeleteTxt => "Διαγραφή".ToEn("Delete");

  public static string DoNotTurnOffPcTxt => "Μην απενεργοποιήσετε τον υπολογιστή σας".ToEn("Do not turn off your computer");
  public static string DoneTxt => "Έγινε".ToEn("Done");

  public static string Download => "Λήψη".ToEn("Download");

  public static string DownloadFile => "Λήψη αρχείου".ToEn("Download file");

  /// <summary>
  /// AppNameByGuid is called twice per read, once for each language argument of ToEn.
  /// </summary>
  public static string DownloadHelpDesk => ("Λήψη του " + CompanyTools.AppNameByGuid(new Guid?(CompanyTools.AppGUID_HelpDesk))).ToEn("Download " + CompanyTools.AppNameByGuid(new Guid?(CompanyTools.AppGUID_HelpDesk)));

  public static string ErrTxt => "Σφάλμα".ToEn("Error");
  public static string EverythingLooksGood => "Όλα φαίνονται καλά".ToEn("Everything looks good");

  /// <summary>
  /// A null what concatenates as empty, leaving "Exceed limit " with a trailing space before Trimx
  /// is applied.
  /// </summary>
  public static string ExceedLimTxt(string what = null) => ("Υπέρβαση ορίου".ToEn("Exceed limit") + " " + what).Trimx();

  /// <summary>
  /// addNL chooses whether the file name goes on its own line or follows a single space.
  /// </summary>
  public static string FileAlreadyExists(string filename, bool addNL = false) => "Το αρχείο υπάρχει ήδη".ToEn("The file already exists") + (addNL ? TxtTools.nL : " ") + filename;

  /// <summary>
  /// The file noun is passed to LoCase, with the flag set for the non-English form, and FoundTxt is
  /// asked for its singular verb.
  /// </summary>
  public static string FileFoundTxt(string filename, bool addNL = false) => TxtTools.FoundTxt(TxtTools.TheFileTxt().LoCase(!AppsPubs.AppIsEn) + (addNL ? TxtTools.nL : " ") + filename, false);

  public static string FileInUse(string what) => ("Το αρχείο " + what + " είναι ήδη ανοιχτό").ToEn("The file " + what + " is already open");

  public static string FileIsLockedTxt(string folder) => "Το αρχείο δεν είναι προσπελάσιμο".ToEn("The file cannot accessed") + ": " + folder;

  public static string FileIsToLongTxt(string folder) => "Το μήκος του αρχείου είναι πολύ μεγάλο".ToEn("The file length is too long") + ": " + folder;

  public static string FileNotDeletedTxt(string filename, string msg = null) => "Το αρχείο δεν μπορεί να διαγραφεί" + (msg.vs() ? " " + msg : "") + " " + filename;

  public static string FileNotFoundTxt(
    string filename,
    bool wAccessRights = false,
    string descr = "",
    bool plural = false)
  {
    // The optional description becomes a bracketed prefix, and the file name is bracketed. A name
    // failing vs() is shown as " [null]", which gives a double space after the noun. plural
    // selects both the noun and the verb form, and wAccessRights appends a permissions clause. For
    // example, "a.txt" yields the not-found text built around "[a.txt]".
    return (descr.vs() ? "[" + descr + "]: " : "") + TxtTools.NotFoundTxt(TxtTools.TheFileTxt(plural).LoCase(AppsPubs.AppIsGr) + " " + (filename.vs() ? "[" + filename + "]" : " [null]"), plural) + (wAccessRights ? " " + "ή δεν έχετε δικαίωμα πρόσβασης".ToEn("or you do not have permissions") : "");
  }

  public static string FileNotRenamedTxt(string filename, string msg) => "Το αρχείο δεν μπορεί να μετονομαστεί" + (msg.vs() ? TxtTools.nL + msg : "") + filename;
  public static string FileTxt(bool plural = true) => plural ? "Αρχεία".ToEn("Files") : "Αρχείο".ToEn("File");

  /// <summary>
  /// A null count is read as 0, so only exactly 1 takes the singular wording. Any other value,
  /// including 0 and negatives, is formatted through ToStr with "N0" and followed by the plural
  /// noun.
  /// </summary>
  public static string FilesToTxt(long? count) => count.GetValueOrDefault() != 1L ? count.GetValueOrDefault().ToStr("N0") + " " + "αρχεία".ToEn("files") : "1 αρχείο".ToEn("1 file");

  public static string FolderAlreadyExists(string folder, bool addNL = false) => "Το φάκελος υπάρχει ήδη".ToEn("The folder already exists") + (addNL ? TxtTools.nL : " ") + folder;

  public static string FolderFoundTxt(string folder) => TxtTools.FoundTxt(TxtTools.FolderTxt.LoCase(!AppsPubs.AppIsEn) + " " + folder, false);

  public static string FolderIsLockedTxt(string folder) => "Ο φάκελος δεν είναι προσπελάσιμος".ToEn("The folder cannot accessed") + ": " + folder;

  public static string FolderIsToLongTxt(string folder) => "Το μήκος του φακέλου είναι πολύ μεγάλο".ToEn("The folder length is too long") + ": " + folder;

  public static string FolderNotDeletedTxt(string folder, string msg) => "Ο φάκελος δεν μπορεί να διαγραφεί" + (msg.vs() ? TxtTools.nL + msg : "") + folder;

  public static string FolderNotFoundTxt(
    string folder,
    bool wAccessRights = false,
    string descr = null)
  {
    // Follows FileNotFoundTxt with the folder noun and a fixed singular verb: bracketed
    // description prefix, " [null]" for a folder failing vs(), and an optional permissions clause.
    return (descr.vs() ? "[" + descr + "]: " : "") + TxtTools.NotFoundTxt(TxtTools.FolderTxt.LoCase(AppsPubs.AppIsGr) + " " + (folder.vs() ? "[" + folder + "]" : " [null]"), false) + (wAccessRights ? " " + "ή δεν έχετε δικαίωμα πρόσβασης".ToEn("or you do not have permissions") : "");
  }

  public static string FolderNotRenamedTxt(string folder, string msg) => "Ο φάκελος δεν μπορεί να μετονομαστεί" + (msg.vs() ? TxtTools.nL + msg : "") + folder;

  public static string FolderToTxt(long? count) => count.GetValueOrDefault() != 1L ? count.GetValueOrDefault().ToStr("N0") + " " + "φάκελοι".ToEn("folders") : "1 φάκελος".ToEn("1 folder");

  public static string FolderTxt => "Ο φάκελος".ToEn("Folder");

  /// <summary>
  /// Passes empty singular and plural nouns, so the count alone drives the wording.
  /// </summary>
  public static string FoundTxt(int count) => TxtTools.FoundTxt("", "", count);

  /// <summary>
  /// 0 delegates to NotFoundTxt with the plural noun, and 1 uses the singular noun. Every other
  /// value, negatives included, goes to the default branch; for example, count 3 in English gives
  /// "3 &lt;plural&gt; found", with the noun run through LoCaseStart.
  /// </summary>
  public static string FoundTxt(string singular, string plural, int count) => count switch
  {
    0 => TxtTools.NotFoundTxt(plural),
    1 => AppsPubs.AppIsEn ? "1 " + singular.LoCaseStart() + " found" : "Βρέθηκε 1 " + singular,
    _ => AppsPubs.AppIsEn ? string.Format("{0} {1} found", (object)count, (object)plural.LoCaseStart()) : string.Format("Βρέθηκαν {0} {1}", (object)count, (object)plural)
  };

  /// <summary>
  /// The English form appends " found" after the subject. The non-English form puts the verb first,
  /// choosing its plural or singular ending, and joins the subject with a space through AddStr.
  /// </summary>
  public static string FoundTxt(string what, bool plural = true) => AppsPubs.AppIsEn ? what + " found" : ("Βρέθηκ" + (plural ? "αν" : "ε")).AddStr(what, " ");
  public static string GreaterThanZeroTxt => "Η τιμή πρέπει να είναι μεγαλύτερη από μηδέν".ToEn("Value must greater than zero");

  public static string HelpTxt => "Βοήθεια".ToEn("Help");
  public static string InappropriatePeriod => "Αδόκιμη περίοδος".ToEn("Inappropriate period");

  public static string IneptDataTxt => "Αστοχία από ανακόλουθα δεδομένα".ToEn("Failure from inconsistent data");

  public static string InopTxt(string what = null) => (what.vs() ? "[" + what + "]: " : "") + "Η επιλογή δεν είναι διαθέσιμη στην παρούσα έκδοση της εφαρμογής".ToEn("The option is not available in this version of the application");

  public static string InternetNotFound => TxtTools.NotFoundTxt("πρόσβαση στο internet".ToEn("Internet"), false);

  public static string InvalidMail(bool plural = false) => (plural ? "Αδόκιμα mails" : "Αδόκιμο mail").ToEn("Invalid mail" + (plural ? "s" : "")) ?? "";

  public static string InvalidValue(bool plural = false) => (plural ? "Αδόκιμες τιμές" : "Αδόκιμη τιμή").ToEn("Invalid value" + (plural ? "s" : "")) ?? "";
  public static string InvertTxt => "Αντιστροφή".ToEn("Invert");

  /// <summary>
  /// The two forms are laid out differently. The Greek text places the field name and the message
  /// on separate lines using nL2, while the English text joins them with ": ". Both forms put the
  /// offending value and the range ends on a further line through nL.
  /// </summary>
  public static string IsNotBtwnTxt<T>(string fieldName, T num, T fr, T to) => (fieldName.UpCaseStart() + TxtTools.nL2 + string.Format("Η τιμή [{0}] είναι μη έγκυρη{1}Έγκυρες τιμές μεταξύ {2} και {3}", (object)num, (object)TxtTools.nL, (object)fr, (object)to)).ToEn(fieldName.UpCaseStart() + ": " + string.Format("Value [{0}] is invalid{1}Valid values must between [{2}] and [{3}]", (object)num, (object)TxtTools.nL, (object)fr, (object)to));

  public static string LicChkTxt(bool wZnk = false) => "Έλεγχος άδειας χρήσης".ToEn("License checking") + (wZnk ? " ..." : "");

  public static string LicNotFoundTxt => TxtTools.NotFoundTxt("άδεια χρήσης".ToEn("License"), false);

  public static string LicTxt => "Άδεια χρήσης".ToEn("License");

  /// <summary>
  /// A null counter yields an empty string. Any nonzero value, negatives included, is formatted
  /// with Formats.Fnum and followed by the matching noun form. Zero defers to Records with cap1
  /// set, which produces the "no records" wording in place of a number.
  /// </summary>
  public static string ListsCounter(int? counter)
  {
    if (!counter.HasValue)
      return "";
    if (counter.Value != 0)
      return Formats.Fnum(counter.Value) + " " + TxtTools.Records(counter.Value);
    return TxtTools.Records(0, true);
  }

  public static string MailNotSentTxt => "Το mail δεν στάλθηκε".ToEn("Mail not sent");

  public static string NA => "Μ/Δ".ToEn("N/A");

  /// <summary>
  /// The message is run through InsPrefix and then InsSuffix with the given texts, which default to
  /// empty strings.
  /// </summary>
  public static string NoData(string prefix = "", string suffix = "") => "Δεν υπάρχουν διαθέσιμα δεδομένα για αυτά τα κριτήρια επιλογής".ToEn("No data available for these selection criteria").InsPrefix(prefix).InsSuffix(suffix);

  public static string NoSetTxt(string what = null) => ("Δεν έχει οριστεί".ToEn("Not set") + " " + what).Trimx();

  public static string NotAllowNullValues => "Δεν επιτρέπονται οι κενές τιμές".ToEn("Null values not allowed");
  public static string NotApplicableHereTxt => "Δεν έχει εφαρμογή εδώ".ToEn("Not applicable here");
  /// <summary>
  /// Greek appends the plural or singular verb ending; English returns lowercase "not found" for
  /// both.
  /// </summary>
  public static string NotFoundTxt(bool plural = true) => !AppsPubs.AppIsEn ? "Δεν βρέθηκ".AddStr(plural ? "αν" : "ε", "") : "not found";

  /// <summary>
  /// Greek leads with the verb and joins what after a space; English joins what before "not found"
  /// with a space.
  /// </summary>
  public static string NotFoundTxt(string what, bool plural = true) => !AppsPubs.AppIsEn ? ("Δεν βρέθηκ" + (plural ? "αν" : "ε")).AddStr(what, " ") : what.AddStr("not found", " ");

  /// <summary>
  /// wZnk wraps the text in parentheses.
  /// </summary>
  public static string Notitle(bool wZnk = false) => (wZnk ? "(" : "") + "χωρίς τίτλο".ToEn("no title") + (wZnk ? ")" : "");
  public static string OptionTxt => "Επιλογές".ToEn("Options");

  public static string PasswordTxt => "Κωδικός πρόσβασης".ToEn("Password");
  public static string PasteToClipboardTxt => "Επικόλληση από το clipboard".ToEn("Paste from clipboard");

  /// <summary>
  /// The process name is joined differently per language: Greek appends it directly, while English
  /// inserts "of" before it.
  /// </summary>
  public static string ProcessTerminatedTxt(bool byUser = false, string proc = null) => ("Η διαδικασία" + (proc.vs() ? " " + proc : "") + " τερματίστηκε" + (byUser ? " από το χρήστη" : "")).ToEn("The process" + (proc.vs() ? " of " + proc : "") + " has been terminated" + (byUser ? " by the user" : ""));

  public static string ProcessingTxt => "Επεξεργασία δεδομένων".ToEn("Data processing");

  /// <summary>
  /// Reports only whether a password is set, never its characters; a password failing vs() counts
  /// as not set.
  /// </summary>
  public static string PwdToStr(string password) => !password.vs() ? "[δεν έχει οριστεί]".ToEn("[not present]") : "[έχει οριστεί]".ToEn("[present]");

  /// <summary>
  /// Builds the noun from a stem and a suffix chosen by count and language, then applies
  /// UpCaseStart(cap1) and UpCase(caps). For example, count 0 with txtNone gives "καμία εγγραφή" or
  /// "no records", count 0 without it gives "εγγραφές" or "records", and count 5 gives the plural.
  /// </summary>
  public static string Records(int counter, bool cap1 = false, bool caps = false, bool txtNone = true)
  {
    string prefix = null;
    string suffix;
    if (counter == 0)
    {
      if (txtNone)
      {
        prefix = "καμία ".ToEn("no ");
        suffix = "ή".ToEn("s");
      }
      else
        suffix = "ές".ToEn("s");
    }
    else
      suffix = counter == 1 ? "ή".ToEn(null) : "ές".ToEn("s");
    return (prefix + "εγγραφ".ToEn("record") + suffix).UpCaseStart(cap1).UpCase(caps);
  }

  public static string RollBackupTxt => "Δημιουργία αντιγράφου ασφαλείας (roll backup)".ToEn("Backup now! (internal roll backup)");

  /// <summary>
  /// A null counter yields an empty string. The value -1 yields the Done text in parentheses. 0 and
  /// 1 have fixed phrases, and any other value, including other negatives, is formatted with
  /// Formats.Fnum before the plural phrase.
  /// </summary>
  public static string RowsAffected(int? counter)
  {
    if (!counter.HasValue)
      return "";
    switch (counter.Value)
    {
      case -1:
        return "(" + TxtTools.DoneTxt + ")";
      case 0:
        return "δεν επηρεάστηκε καμία εγγραφή ".ToEn("0 rows affected");
      case 1:
        return "1 εγγραφή επηρεάστηκε".ToEn("1 row affected ");
      default:
        return Formats.Fnum(counter.Value) + " " + "εγγραφές επηρεάστηκαν".ToEn("rows affected");
    }
  }

  public static string RunAppAsAdminTxt => "Εκτελέστε την εφαρμογή με δικαιώματα διαχειριστή".ToEn("Run the application with administrator privileges");

  public static string RunAppNoAdminPrivilegesTxt => "Εκτελέστε την εφαρμογή χωρίς δικαιώματα διαχειριστή".ToEn("Run the application without administrator privileges");

  public static string RunCmdAsAdminTxt => "Αυτή η εντολή εκτελείται μόνο με δικαιώματα διαχειριστή".ToEn("This command run only with administrator privileges");
  public static string SaveTxt => "Αποθήκευση".ToEn("Save");

  public static string SearchingTxt => "Αναζήτηση".ToEn("Searching");

  public static string SizeToTxt(long? count) => count.GetValueOrDefault() != 1L ? count.GetValueOrDefault().ToStr("N0") + " " + "φάκελοι".ToEn("folders") : "1 φάκελος".ToEn("1 folder");

  public static string SysIdentityTxt => "Ταυτότητα συστήματος".ToEn("System identity");

  public static string TechnicalInfo => "Τεχνικές πληροφορίες".ToEn("Technical information");

  public static string TheFileTxt(bool plural = false) => plural ? "Τα αρχεία".ToEn("Files") : "Το αρχείο".ToEn("File");
  public static string UncheckAllTxt => "Αποεπιλογή όλων".ToEn("Uncheck all");

  public static string UnderConstructionTxt => "Υπό κατασκευή".ToEn("Under construction");

  public static string UndoChangesTxt => "Αναίρεση αλλαγών".ToEn("Undo changes");

  public static string UnexpectedValueTxt => "Αδόκιμη τιμή".ToEn("Unexpected value");

  public static string UpToDate => "Ενημερωμένο".ToEn("Up to date");

  public static string UserNameTxt => "Όνομα χρήστη".ToEn("User name");

  public static string WaitTxt => "Παρακαλώ περιμένετε".ToEn("Please wait") + "...";

  public static string TheWorkIsCompleted => "Η εργασία ολοκληρώθηκε".ToEn("Thw work is completed");

  public static string TheActionIsCompleted => "Η ενέργεια ολοκληρώθηκε".ToEn("Thw action is completed");

  public static string CantTouchThisTxt = "Can't touch this";
}
