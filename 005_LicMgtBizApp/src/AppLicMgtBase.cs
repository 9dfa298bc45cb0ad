/*
 * Manages an application license: it decrypts a license cipher into a LicRec, decides whether the
 * application may run, and offers a menu to view, request, paste, fetch or delete licenses.
 * LoadLic is the central step. It clears the cached IsOper result, decodes the cipher (falling
 * back to the default cipher when needed), then calls the derived class's SetProps. IsOper lazily
 * runs checks against the record and the clock. When those checks fail it may call AutoLic, which
 * asks a license server for the single matching cipher and reloads it. Server connections are
 * prepared by InitPrvSrv and shared through one SiteofClient, and the LicUpdated callback fires
 * after each license change.
 */
using TORVITRA.Core;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Cults;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Lic;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Mails.Smtp;
using TORVITRA.Core.Nets;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.WinInfra;
using TORVITRA.Core.XML;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
// ReSharper disable MemberCanBePrivate.Global
#pragma warning disable CS8602
#nullable enable

namespace LicMgt.BizApp
{
    /// <summary>
    /// Derived classes supply the display, activation and deletion hooks, and must call LoadLic
    /// before LicRec or any property built on it is read, because LicRec is unset until then.
    /// </summary>
    public abstract class AppLicMgtBase
    {
        #region AppLicMgtBase Proprs

        /// <summary>
        /// Cached result of IsOper; null means it has not been evaluated yet, and ResetIsOper sets
        /// it back to null on every LoadLic.
        /// </summary>
        private bool? isOper;

        /// <summary>
        /// Set by AutoLic before its server lookup, so a failed lookup still counts as tried; once
        /// set, IsOperInit no longer calls AutoLic.
        /// </summary>
        private bool AutoLic_Passed;
        /// <summary>
        /// Set by the delete menu item so that the next AutoLic call clears it and returns without
        /// contacting the server, instead of fetching a license straight back.
        /// </summary>
        private bool DeleteSelected;

        /// <summary>
        /// Line that IsOperInit appends when the license does not cover this machine's hardware ID.
        /// </summary>
        protected const string ErrHI = "HI";

        /// <summary>
        /// When true, a decoded license with no LicValues entries is replaced by the default
        /// cipher.
        /// </summary>
        private readonly bool     MustHasLicValues;
        /// <summary>
        /// Fallback cipher, used when the given cipher is empty, fails to decode or lacks required
        /// values, and reloaded after a delete; LicRecByCipher throws if this is empty.
        /// </summary>
        private readonly string   DefLicCipher;
        protected string AppDescr = null!;

        /// <summary>
        /// Server time cached by SrvRTC on first use; nothing here clears it, so later RTC reads
        /// reuse that first value.
        /// </summary>
        private DateTime? srvDateTime;

        /// <summary>
        /// When true, the suspension and expiry checks compare against server time instead of the
        /// local clock.
        /// </summary>
        public bool UseSrvRTC { get; set; }

        public LicRec LicRec { get; protected set; }

        
        /// <summary>
        /// When set and the default cipher is loaded, the license counts as demo, and IsOperInit
        /// returns before running any check.
        /// </summary>
        protected bool DefCipherAsDemo { [DebuggerStepThrough] get; set; }
        /// <summary>
        /// Unless this is true, AutoLic returns an empty string without contacting any server.
        /// </summary>
        protected bool AutoLic_AllowUse { [DebuggerStepThrough] get; set; }
        /// <summary>
        /// Cipher last loaded; the paste menu item compares it with the pasted text to tell whether
        /// that text was actually accepted.
        /// </summary>
        protected string Cipher { [DebuggerStepThrough] get; private set; } = null!;
        
        #endregion

        /// <summary>
        /// Server record for this hardware ID, null when none is found; ShowFrm uses it to choose
        /// between send-request mode and receive-license mode, and Item2 fills T4.
        /// </summary>
        private Tuple<string, string>      WrkStn;


        /// <summary>
        /// Callback run after each license load from the menu, the server selector or AutoLic.
        /// </summary>
        private Action? LicUpdated;

        private LicenseMgtFrm LiFr = null!;
        /// <summary>
        /// Shared server client; InitPrvSrv replaces it when the target IP changes, and other
        /// methods use it after InitPrvSrv or SeekWrkStn has set it up.
        /// </summary>
        private SiteofClient ps = null!;
        /// <summary>
        /// IP the current client was built for; null stands for the client's default server.
        /// </summary>
        private string? backServerIp;

        public int? DaysForExpired
        {
            get
            {
                if (LicRec.Expiry == null)
                    return null;

                 // Days are counted inclusively: an expiry of today gives 0+1 = 1, tomorrow gives
                 // 2, and yesterday gives 0.
                 var daysForExpired = (LicRec.Expiry.Value.Date - DateTime.Today.Date).Days + 1;

                return daysForExpired;
            }
        }

        public int? LicSoonWillExpire()
        {
            // Null unless the day count lies between 1 and 30 as IsBtwn judges it, so an expired
            // or far-off license gives no warning.
            if (!DaysForExpired.IsBtwn(1, 30)) return null;

            return DaysForExpired;
        }

        public string LicCipher => LicRec.LicCipher;

        public string BizGUID => LicRec.BizGUID.ToStr("B", true);

        public string LicGUID => LicRec.LicGUID.ToStr("B", true);

        /// <summary>
        /// When false, IsOperInit skips the expiry checks entirely, including the one for a missing
        /// Expiry.
        /// </summary>
        public bool HasExpiry { get; set; } = true;

        /// <summary>
        /// Holds one line per failed check; IsOper trims the final newline, and ToStr shows the
        /// text on one line.
        /// </summary>
        protected readonly StringBuilder IsOperErrs = new StringBuilder();
        /// <summary>
        /// Extension names shown by ToStr; LoadLic clears the list before SetProps so that it can
        /// be refilled.
        /// </summary>
        protected readonly  List<string>    Exts       = new List<string>();

        /// <summary>
        /// Serialized workstation info computed once per instance; it is copied to the clipboard,
        /// mailed as an attachment and embedded in the instruction note.
        /// </summary>
        private readonly string WSID = new WrkStnInfo().Serialize(true, true, null);

        /// <summary>
        /// Registers three server host names with their aliases; GetSrvDateTime and Pings try them
        /// in this order.
        /// </summary>
        protected AppLicMgtBase(string defLicCipher, bool mustHasLicValues)
        {
            DefLicCipher = defLicCipher;
            MustHasLicValues = mustHasLicValues;

            DDNs.Add(("licsrv1.example", NetTools.DDNSreplc("licsrv1.example")));
            DDNs.Add(("licsrv2.example", NetTools.DDNSreplc("licsrv2.example")));
            DDNs.Add(("licsrv3.example", NetTools.DDNSreplc("licsrv3.example")));
        }

        public void SetLicUpdAction(Action licUpdated)
        {
            // A null argument is ignored, so any callback already set stays in place.
            if (licUpdated != null) LicUpdated = licUpdated;
        }

        /// <summary>
        /// Returns the text of the first pair whose code matches, or null when there are no values
        /// or the code is absent.
        /// </summary>
        protected string GetValue(int fieldCode) =>
            LicRec.LicValues?.FirstOrDefault(w => w.Item1 == fieldCode)?.Item2;


        protected abstract void ShowLic();
        protected abstract void ShowLicTerms();

        protected abstract void AutoLicExecuted();

        

        protected abstract void SemiActive();

        protected abstract void ManualActive(string cipher);

        protected abstract void DeleteLic();

        protected abstract void SetProps();

        /// <summary>
        /// Shows the management menu and routes the chosen id to Cases; ids 2 and 8 to 11 have no
        /// case there and reach its default branch.
        /// </summary>
        public void Mgt(string appDescr)
        {
            AppDescr = appDescr;

            KubiSelector<byte>.Shw(new Dictionary<byte, string>
            {
                { 1, TxtTools.ToEn("Προβολή άδειας χρήσης", "View license") },
                { 2, "" },
                { 3, TxtTools.ToEn("Διαδικασία λήψης νέας άδειας χρήσης", "Receive new license") },
                { 4, TxtTools.ToEn("Στοιχεία συστήματος για τη λήψη νέας άδειας χρήσης", "System info required for a new license") },
                { 5, TxtTools.ToEn("Ηλεκτρονική αποστολή αίτησης για απόκτηση ΝΕΑΣ άδειας χρήσης", "Request NEW license") },
                { 6, TxtTools.ToEn("Επικόλληση άδειας χρήσης από το clipboard", "Paste copied license key from clipboard") },
                { 7, TxtTools.ToEn("Διαγραφή άδειας χρήσης", "Delete license") },
                { 8, "" },
                { 9, "" },
                { 10, "" },
                { 11, "" },
                { 12, TxtTools.ToEn("Όροι Χρήσης Εφαρμογής Λογισμικού " + AppDescr, "License Terms " +AppDescr ) }
            }, Cases, TxtTools.LicTxt + " " + AppDescr);
        }
        private void Cases(byte id, string hl = "")
        {
            switch (id)
            {
                case 1:
                    ShowLic();
                    break;
                case 3:
                    // Connects and looks up this workstation first; if the server cannot be
                    // reached, the form is never built.
                    WD.LockParFrm = false;
                    if (!SeekWrkStn()) return;
                    InitForm();
                    ShowFrm(true);
                    break;
                case 4:
                {
                    API.SetToClipboard(WSID);
                    NotesTools.ToNote(Cace3txt(), "Απόκτηση άδειας χρήσης");
                }
                    break;
                case 5:
                {
                    WD.Shw(TxtTools.ToEn("Ηλεκτρονική αποστολή αίτησης για απόκτηση ΝΕΑΣ άδειας χρήσης", "Request NEW license"));
                    // The identifier is written to a temporary file so it travels as an attachment
                    // as well as in the mail body.
                    var sT = Fo.TempStaticFolder() + "WrkStnInfo.xml";
                    Fi.TextWrite(sT, WSID);
                    var ms = MailTools.SendMailByIT("licenses@softhouse.example", AppDescr + " : Αίτηση ΝΕΑΣ θέσης εργασίας με το αναγνωριστικό συστήματος", WSID + "\r\n\r\n\r\n" + MailTools.MailFooter(null),
                        new List<string> { sT });
                    WD.Cls();
                    // Any non-empty return from SendMailByIT is treated as error text and shown as
                    // a warning.
                    if (ms.vs())
                        Msgs.Mbox(ms, icon: MessageBoxIcon.Warning);
                    else
                        Msgs.Mbox("Η ηλεκτρονική αποστολή αίτησης για απόκτηση ΝΕΑΣ άδειας χρήσης έγινε");
                }
                    break;
                case 6:
                {
                    var nf = new Notes
                    {
                        FormCap = AppsPubs.AppCaption,
                        HL = TxtTools.ToEn("Εισάγετε ΑΔΕΙΑ χρήσης", "Enter LICENSE") + " : " + AppDescr,
                        Img3 = true,
                        ImgTip3= TxtTools.PasteToClipboardTxt,
                        Memo =
                        {
                            ForeColorOn = true,
                            ForeColor = ColorsTools.FbgDarker,
                            BackColor = ColorsTools.HaysFonto,
                            BackColorOn = true,
                            FontSet = FontTools.Consolas(11.25f)
                        }

                    };
                    // Clicking the third image fills the memo from the clipboard.
                    nf.Img3Klik += () => nf.Memo.Value = API.GetFormClipboard();
                    nf.Shw();
                    var cipher = nf.Memo.Value;
                    if (cipher.nvs())
                    {
                        Msgs.Mbox(TxtTools.ToEn("Κενή άδεια χρήσης", "Blank license"));
                        break;
                    }
                    // LoadLic falls back to the default cipher when the pasted text cannot be
                    // decoded. In that case Cipher no longer equals the pasted text, and the
                    // rejection message is shown even though LicUpdated has already run.
                    LoadLic(cipher);
                    ManualActive(cipher);
                    LicUpdated?.Invoke();
                    if (Cipher == cipher) ActivatedMsg();
                    else Msgs.Mbox(TxtTools.ToEn("Η άδεια χρήσης δεν έγινε δεκτή", "License rejected"), icon: MessageBoxIcon.Warning);
                }
                    break;
                case 7:
                    if (Msgs.MbYesNo(TxtTools.ToEn("Θέλετε να ΔΙΑΓΡΑΦΕΙ η άδεια χρήσης;", "Do you want to DELETE the license?")) != DialogResult.Yes) break;
                    // Set before DeleteLic and the reload, so an AutoLic call triggered while
                    // reloading skips the server once.
                    DeleteSelected = true;
                    DeleteLic();
                    // After a delete, the default cipher becomes the loaded license.
                    LoadLic(DefLicCipher);
                    LicUpdated?.Invoke();

                    Msgs.Mbox(TxtTools.ToEn("Η άδεια χρήσης διαγράφηκε", "License deleted"));

                    break;
                case 12:
                    ShowLicTerms(); 
                    break;
                default:
                    Msgs.UnderConstruction();
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh activation form with system details; the L0 warning is visible only when
        /// WMI is not running.
        /// </summary>
        private void InitForm()
        {
            LiFr = new LicenseMgtFrm();
            // LicInfo returns null when the server is unreachable, after it has already shown its
            // own warning.
            LiFr.Info.Click += (_, _) => Msgs.Mbox(LicInfo(CompanyTools.AppGUID, HWIDx2.HWID));
            LiFr.FormCap = CompanyTools.AppNameByGuid();
            LiFr.HL = TxtTools.ToEn("Ενεργοποίηση εφαρμογής", "Product activation");
            LiFr.L0.Visible = !SysIdentity.WmiRun;
            LiFr.L0.TipText = $"For the validity of the license{"\r\n"}enable [{(CultTools.WinDisplayLangIsGr ? "Όργανα Διαχείρισης των Windows" : "Windows Management Instrumentation" )}] service{"\r\n"}for this PC via Computer Management{"\r\n"}before send Workstation identifier";
            LiFr.L1.Value = TxtTools.ToEn("Όνομα υπολογιστή", "Computer Name");
            LiFr.T1.Value = SysIdentity.PcName;
            LiFr.L2.Value = TxtTools.ToEn("Λειτουργικό σύστημα", "Operating system");
            LiFr.T2.Value = SysIdentity.OSDesc ?? "";

            LiFr.L3.Value = TxtTools.ToEn("Πληροφορίες υλικού", "Hardware info");
            LiFr.T3.Value = WrkStnInfo.HWStr;
            LiFr.L4.Value = TxtTools.ToEn("Αναγνωριστικό θέσης εργασίας", "Workstation identifier");
        }

        /// <summary>
        /// With no workstation record, the button sends an activation request and T4 stays
        /// editable. Otherwise T4 becomes read-only and the button fetches licenses. viaInit is
        /// false when DoSend switches modes on a form that is already open.
        /// </summary>
        private void ShowFrm(bool viaInit)
        {
            if (WrkStn == null)
            {
                LiFr.T4.Value = WinUsersTools.UserName;

                LiFr.K2.Value = TxtTools.ToEn("Αποστολή αιτήματος ενεργοποίησης", "Send activation request");
                // The button is enabled only on a 64-bit operating system.
                LiFr.K2.Enabled = Environment.Is64BitOperatingSystem;
                LiFr.K2.Klik += DoSend;
                LiFr.Shown += (_, _) => LiFr.T4.SentToEnd();
            }
            else
            {
                LiFr.T4.ReadOnly = true;
                LiFr.T4.Value = WrkStn.Item2;
                LiFr.K2.Value = TxtTools.ToEn("Λήψη άδειας χρήσης", "Receive license");
                LiFr.K2.Enabled = Environment.Is64BitOperatingSystem;
                LiFr.K2.Klik += (_, _) => LicSelector();
            }

            if (viaInit)
                LiFr.Shw();
        }

        /// <summary>
        /// Hides and disables the form while sending, then queries the server again so WrkStn is
        /// filled. ShowFrm(false) then turns the button into receive mode. DoSend is detached first
        /// so that the button does not end up with both handlers.
        /// </summary>
        private void DoSend(object sender, EventArgs eventArgs)
        {
            ChkW();
            WD.Shw();

            LiFr.Visible = false;
            LiFr.K2.Klik -= DoSend;
            LiFr.Enabled = false;
            LiFr.T4.ReadOnly = true;
            LiFr.K2.Value = TxtTools.WaitTxt;

            // Sends the hardware ID, PC name, the text entered in T4 and the hardware summary
            // through the client that SeekWrkStn prepared.
            ps.Opr.SendWrkStnHWID(HWIDx2.HWID, SysIdentity.PcName, LiFr.T4.Value, WrkStnInfo.ForLicStr);
            WrkStn = ps.Opr.SeekWrkStnHWID(HWIDx2.HWID);
            ShowFrm(false);
            LiFr.Enabled = true;

            LiFr.Visible = true;
            WD.Cls();

            Msgs.Mbox(TxtTools.ToEn("Το αίτημα ενεργοποίησης εστάλη", "Activation request sent"));
        }

        /// <summary>
        /// Order matters: ResetIsOper first, so the next IsOper read re-checks the new record, and
        /// Exts is cleared before SetProps so it can repopulate the list.
        /// </summary>
        public void LoadLic(string cipher)
        {
            ResetIsOper();
            Cipher = cipher;
            (LicRec, _) = LicRecByCipher(cipher);
            SetupLicRec(LicRec);

            Exts.Clear();
            SetProps();
        }
        protected (LicRec licRec, string? licCipher) LicRecByCipher(string? cipher)
            => LicRecByCipher(cipher, DefLicCipher, MustHasLicValues);

        /// <summary>
        /// Decrypts the cipher, deserializes LicRec from the XML, and splits LicValuesTxt on "·"
        /// into pairs of an int code and text separated by "•". For example, "3•ABC·7•X" gives
        /// (3,"ABC") and (7,"X"). An empty cipher uses the demo cipher. A first exception retries
        /// once with the demo cipher, and a second one throws with its message.
        /// </summary>
        private static (LicRec licRec, string licCipher) LicRecByCipher
            (string? licCipher, string demoLicCiphere, bool mustHasLicValues = false, bool execExe2NdTime = false)
        {
            if (demoLicCiphere.nvs())
                throw new TORVITRAAppEx($"LicRecByCipher: {TxtTools.NotFoundTxt("demoLicCipher".UpCaseStart())}");

            if (licCipher.nvs())
                licCipher = demoLicCiphere;
            try
            {
                var ser = new XmlSerializer(typeof(LicRec));
                // The decrypted text is turned into UTF-16 bytes, the encoding the serializer
                // reads from this stream.
                using var ms = new MemoryStream(Encoding.Unicode.GetBytes(licCipher.DecPrv()));
                var licRec = (LicRec)ser.Deserialize(ms);

                // Records which cipher produced the record, so callers can see whether a fallback
                // happened.
                licRec.LicCipher = licCipher;

                var licVal = licRec.LicValuesTxt;
                var args = licVal.CountArgs("·");
                licRec.LicValues = new List<Tuple<int, string>>();
                for (var i = 1; i <= args; i++)
                {
                    var arg = licVal.GetArg(i, "·");
                    licRec.LicValues.Add(new Tuple<int, string>(arg.GetArg(1, "•").ToInt(), arg.GetArg(2, "•")));
                }

                // A record with no values is accepted unless values are required; otherwise the
                // demo cipher is decoded instead.
                if (!mustHasLicValues || licRec.LicValues.Any())
                    return (licRec, licCipher);

                licCipher = demoLicCiphere;
                return LicRecByCipher(licCipher, demoLicCiphere, true);
            }
            catch (Exception ex)
            {
                if (execExe2NdTime)
                    throw new TORVITRAAppEx(ex.Message);

                licCipher = demoLicCiphere;
                return LicRecByCipher(licCipher, demoLicCiphere, mustHasLicValues, true);
            }

        }

        /// <summary>
        /// With no record given, it re-decodes the current Cipher; otherwise it adopts the record
        /// and the cipher stored in it.
        /// </summary>
        private void SetupLicRec(LicRec? licRec = null)
        {
            if (licRec == null)
            {
                (LicRec, Cipher) = LicRecByCipher(Cipher);
                return;
            }

            Cipher = licRec.LicCipher;
            LicRec = licRec;
        }


        /// <summary>
        /// Fetches this machine's license ids for the application. None gives a not-found message,
        /// exactly one is loaded directly, and several open a selector where each pick loads that
        /// license.
        /// </summary>
        private void LicSelector()
        {
            ChkW();
            var licIDs = ps.Opr.GetLicIDs(CompanyTools.AppGUID, HWIDx2.HWID);

            switch (licIDs.Count)
            {
                case 0:
                    Msgs.NotFoundMsg(TxtTools.ToEn("άδεια χρήσης", "License"));
                    break;
                case 1:
                    LicSelected(ps.Opr.GetLicCipher(licIDs.ToList()[0].Item1));
                    ActivatedMsg();
                    break;
                default:
                    KubiSelector<int>.Shw(licIDs, (i, _) =>
                    {
                        LicSelected(ps.Opr.GetLicCipher(i));
                        ActivatedMsg();
                    }, TxtTools.LicTxt);
                    break;
            }
        }

        /// <summary>
        /// Hides the form, loads the cipher, runs the SemiActive hook, then notifies through
        /// LicUpdated.
        /// </summary>
        private void LicSelected(string cipher)
        {
            LiFr.Hide();
            LoadLic(cipher);
            SemiActive();
            LicUpdated?.Invoke();
        }

        /// <summary>
        /// Returns null when the server answers, otherwise the error text, after showing it. A
        /// missing connection returns before the client is touched. The client is rebuilt only when
        /// it is null or the IP differs, and mgs is passed through to WD.Cls and Msgs.Mbox.
        /// </summary>
        private string? InitPrvSrv(string? serverIp = null, string? alias = null, bool mgs = false)
        {
            #region ChkInternet Connection
            if (NetTools.InternetStatus != InternetStat.Connected)
            {
                var sm = TxtTools.InternetNotFound;
                WD.Cls(mgs);
                Msgs.Mbox(sm, mgs, MessageBoxIcon.Warning);
                return sm;
            }
            #endregion

            if (ps == null || backServerIp != serverIp)
            {
                backServerIp = serverIp;
                ps?.Dispose();
                // The two client arguments after the IP are decrypted from embedded strings.
                ps = new SiteofClient(serverIp, EncDecTools.DecPrv(
                    @"XDuGWckKtmpdSJJQhU025yirI32NJHjMYLDsqgkGlpVryWS9lcdMwsc0Z2gQnPQNJ6twAj6Si9JKScEwfkaBJ+y09gxeQQmlp/kYpum3yOZTgo6EH5DJ7TtcD3t+6g0E"),
                    EncDecTools.DecPrv(@"SYgFw/44pI/BRk1x29zlBPPXebYkIlAQ+ZjY1/k9m3h4Jpi1m51eUUnMlUVV7RK3pN/civYh9uR0ggecnul2EZuTXv5q2ozjFuOMaSaKQBYIzQakN+v5cDQ9hNdFD4iO"));
            }

            // The alias is set only when both IP and alias are given; otherwise the client keeps
            // its previous alias.
            if (serverIp != null && alias != null)
                ps.Opr.ServerΑlias = alias;

            string? errMsg = null;

            #region Check if server is alive
            // An empty result from TryPing means the server is alive.
            errMsg = ps.Opr.TryPing();
            if (errMsg.nvs()) return null;

            WD.Cls(mgs);
            Msgs.Mbox(errMsg, mgs, MessageBoxIcon.Warning);
            return errMsg;
            #endregion
        }

        /// <summary>
        /// Returns false when the server cannot be reached; otherwise it stores the lookup result
        /// in WrkStn, which can be null for an unregistered machine, and returns true.
        /// </summary>
        private bool SeekWrkStn()
        {
            WD.Shw("");
            if ((InitPrvSrv(null, null, true)).vs())
            {
                WD.Cls();
                return false;
            }

            WrkStn = ps.Opr.SeekWrkStnHWID(HWIDx2.HWID);

            WD.Cls();
            return true;
        }

       


        /// <summary>
        /// Tries each registered host in turn and returns the first server time converted to local
        /// time. It falls back to the local clock when offline or when every host fails, and errors
        /// are logged rather than thrown.
        /// </summary>
        public DateTime GetSrvDateTime()
        {
            #region Local BySrv

            // Returns null on any failure, so the loop below moves on to the next host.
            DateTime? BySrv(string? ip, string? alias)
            {
                try
                {
                    if ((InitPrvSrv(ip, alias)).vs()) return null;
                    return ps.Opr.GetSrvDateTime().ToLocalTime();
                }
                catch (Exception ex)
                {
                    ErrHnd.RecErr(ex);
                    return null;
                }
            }

            #endregion

            if (NetTools.InternetStatus != InternetStat.Connected) return DateTime.Now.ToLocalTime();

            foreach (var (ddns, alias) in DDNs)
            {
                try
                {
                    var dt = BySrv(NetTools.GetLocalSrvIPfromDDNS(ddns), alias);
                    if (dt != null)
                        return dt.Value;
                }
                catch (Exception ex) { ErrHnd.RecErr(ex);}
                
            }

            return DateTime.Now.ToLocalTime();
        }

        /// <summary>
        /// Builds a text with business GUID and name, application GUID, each listed application
        /// GUID and name, the hardware ID and the server alias; returns null when the server is
        /// unreachable.
        /// </summary>
        private string? LicInfo(Guid appGuid, string wrkStnHWID)
        {
            #region error
            var errMsg = InitPrvSrv();
            if (errMsg.vs())
                return null;
            #endregion

            var (bizGuid, biName) = ps.Opr.GetBizData(wrkStnHWID);

            var bizInfo = bizGuid != null ? $"{bizGuid.Value.ToStr("B", true)} {biName}\r\n" : null;
            var sss = "";
            foreach (var (item1, item2, _) in ps.Opr.GetApps(wrkStnHWID))
            {
                // Entries without a GUID are left out of the list.
                if (item1 != null)
                    sss += $"{item1.Value.ToStr("B", true)} {item2}\r\n";
            }

            // A blank line follows the application list only when that list is non-empty.
            if (sss.vs())
                sss = sss.AddStr("\r\n");

            return $"{bizInfo}\r\n{appGuid.ToStr("B", true)}\r\n\r\n{sss}{wrkStnHWID}\r\n\r\n{ps.Opr.ServerΑlias}";
        }

        // ReSharper disable once UnusedMember.Global
        public List<Tuple<int, string>> GetLicIDs(Guid appGUID, string wrkStnHWID)
        {
            #region error
            var errMsg = InitPrvSrv(null, null, true);
            if (errMsg.vs())
                return null;
            #endregion

            var sss = ps.Opr.GetLicIDs(appGUID, wrkStnHWID);
            return !errMsg.vs() ? sss : null;
        }

        /// <summary>
        /// Pools both date columns of every row, drops nulls and returns the earliest. For rows
        /// (d1, d3) and (null, d2) with d1 &lt; d2 &lt; d3, the result is d1; it is null when the
        /// server is unreachable or no dates exist.
        /// </summary>
        public DateTime? EndDateOfLic(Guid appGUID, string wrkStnHWID)
        {
            var dates = GetDates(appGUID, wrkStnHWID);
            if (dates == null) return null;
            var ddd = dates.Select(x => x.Item3).Union(dates.Select(x => x.Item4)).Where(x => x != null)
                .OrderBy(x => x.Value);

            var xx = ddd.FirstOrDefault();

            return xx;
        }
        
        private List<Tuple<int, string, DateTime?, DateTime?>> GetDates(Guid appGUID, string wrkStnHWID)
        {
            return InitPrvSrv(null, null, true).vs() ? null : ps.Opr.GetDates(appGUID, wrkStnHWID);
        }

        /// <summary>
        /// For each host it resolves the IP, stores it and the alias in fields that Ping reads,
        /// then runs Ping through WD.BkgWrker; the report builds up in sb, which is cleared at the
        /// start.
        /// </summary>
        public string Pings()
        {
            sb.Clear();
            foreach (var (ddns, alias) in DDNs)
            {
                WD.Shw(WDmsg);
                SrvIp = NetTools.GetLocalSrvIPfromDDNS(ddns);
                Alias = alias;
                WD.BkgWrker(Ping, WDmsg);
            }

            WD.Cls();
            return sb.ToStr();
        }

        private string WDmsg => $"{TxtTools.SearchingTxt} {AppsPubs.AppSrvWSdisplayName} {Alias}";

        private string? SrvIp, Alias;
        private readonly StringBuilder sb = new StringBuilder();
        private readonly Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Times InitPrvSrv for the current host. It appends any error text, and on success adds an
        /// "is Active!" line and the elapsed seconds to three decimals. Timeouts and other
        /// exceptions are written into the report rather than thrown.
        /// </summary>
        private void Ping()
        {
            try
            {
                sw.Reset();
                sw.Start();
                var errMsg = InitPrvSrv(SrvIp, Alias);
                sw.Stop();
                // When there is no error, this writes only a separating blank line.
                sb.AppendLine("\r\n" + errMsg);
                if (!errMsg.nvs()) return;
                sb.AppendLine(AppsPubs.AppSrvWSdisplayName + " " + Alias + " is Active!");
                sb.AppendLine($"{sw.Elapsed.TotalSeconds.ToStr("N3")} sec");

            }
            catch (TimeoutException)
            {
                sb.AppendLine($"{AppsPubs.AppSrvWSdisplayName} {Alias}\r\nError:\r\nTimeout");
            }
            catch (Exception ex)
            {
                sb.AppendLine($"{AppsPubs.AppSrvWSdisplayName} {Alias}\r\nError:\r\n{ex.Message}");
            }
        }





        public static string LicenseCheckingTxt    => TxtTools.ToEn("Έλεγχος άδειας χρήσης", "License checking");

        public string? ExpiryTxt => LicRec.Expiry == null ? null : LicRec.Expiry.Value.ToFull();


        /// <summary>
        /// Checks in order: demo mode, then unregistered hardware, then not operational (collected
        /// errors, or the expired text), and finally registered with an optional expiry warning;
        /// the extension list is appended only in the last two success cases.
        /// </summary>
        public virtual string ToStr()
        {
            if (IsDemo)
                return TxtTools.ToEn("Λειτουργία επίδειξης", "Demo mode");

            if (!HWIDexist)
                return TxtTools.ToEn("Χωρίς άδεια χρήση", "Unregistered") + " [" + SysIdentity.PcName+ "]";

            var extsTxt = "";
            if (Exts.Any())
                extsTxt = " [Ext: " + (Exts.ToStrs()) + "]";

            // Reading IsOper can trigger a full evaluation, including an AutoLic server lookup.
            if (!IsOper)
            {
                if (IsOperErrs.Length > 0)
                    return IsOperErrs.ToStr().Replc(Environment.NewLine, " ");
                return TxtTools.ToEn("Η άδεια χρήσης της εφαρμογής έχει λήξει", "License expired") + " [" + ExpiryTxt + "]";
            }

            var str = TxtTools.ToEn("Ενεργοποιημένη άδεια χρήσης", "Registered") + extsTxt;

            var xx = WrnLicTxt();
            if (xx.vs()) str = xx + extsTxt;
            return str;
        }

        /// <summary>
        /// Empty unless expiry is 1 to 30 days away. A count of 1 reads "today", 2 reads
        /// "tomorrow", and 5 gives "License expires in 5 days" followed by the long-form date.
        /// </summary>
        public string WrnLicTxt()
        {
            var wse = LicSoonWillExpire();
            if (wse == null)
                return "";

            var x1 = TxtTools.ToEn("Η άδεια χρήσης της εφαρμογής λήγει", "License expires");
            var x2 = wse switch
            {
                1 => $"{TxtTools.ToEn("σήμερα!", "today!")}",
                2 => $"{TxtTools.ToEn("αύριο", "tomorrow")}",
                _ => $"{TxtTools.ToEn("σε", "in")} {wse} {TxtTools.ToEn("ημέρες", "days")}" +(LicRec.Expiry == null ? "" : $" ({LicRec.Expiry.Value.Date:D})")
        };
            return $"{x1} {x2}".Trimx();
        }


        private static void ActivatedMsg(bool apply = true)
        {
            Msgs.Mbox(TxtTools.ToEn("Η άδεια λήφθηκε", "License received"), apply, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Builds the instruction note shown by menu item 4, with WSID embedded between the lines.
        /// </summary>
        private string Cace3txt()
        {
            var sb=new StringBuilder();
            sb.AppendLine("Για να αποκτήσετε κωδικό άδειας χρήσης,");
            sb.AppendLine("πρέπει να ακολουθήσετε την παρακάτω διαδικασία");
            sb.AppendLine("");
            sb.AppendLine(WrkStnInfo.WSIDtxt+":");
            sb.AppendLine("");
            sb.AppendLine(WSID ?? "");
            sb.AppendLine("");
            sb.AppendLine("και έχει ήδη αντιγραφεί στο clipboard");
            sb.AppendLine("");
            sb.AppendLine("Στείλτε αυτόν τον κωδικό στο it@softhouse.example");
            sb.AppendLine("και καλέστε στα 2100000000, 2100000001, 6900000000");
            sb.AppendLine("για να σας δώσουμε κωδικό άδειας χρήσης");
            
            return sb.ToStr();
        }

        #region IsOper

        protected void ResetIsOper()
        {
            isOper = null;
        }

        /// <summary>
        /// Cached after the first read. The evaluation runs LoadCustomLic, clears the error text
        /// and runs IsOperInit; the license is operational exactly when no error line was added.
        /// </summary>
        public bool IsOper
        {
            get
            {
                if (isOper.HasValue)
                    return isOper.Value;

                LoadCustomLic();

                IsOperErrs.Clear();
                IsOperInit();
                isOper = IsOperErrs.Length == 0;
                // Drops the final newline so the error text does not end with a line break.
                if (!isOper.Value) IsOperErrs.Length -= Environment.NewLine.Length;
                return isOper.Value;
            }
        }

        /// <summary>
        /// Hook run before each evaluation; it does nothing by default.
        /// </summary>
        public virtual void LoadCustomLic() { }

        /// <summary>
        /// Demo only when DefCipherAsDemo is set and the loaded record came from the default
        /// cipher.
        /// </summary>
        private bool IsDemo => DefCipherAsDemo && CipherIsDef;

        private bool CipherIsDef=> LicRec.LicCipher == DefLicCipher;

        /// <summary>
        /// True when the license is not tied to hardware or lists this machine's hardware ID.
        /// </summary>
        private bool HWIDexist =>
            LicRec.WrkStnHWIDs.Any(x => x.AreEqual(HWIDx2.HWID)) || !LicRec.HWIDdependent;

        /// <summary>
        /// Appends one line for suspension, missing or past expiry, and hardware mismatch. If there
        /// are errors and no automatic lookup has been tried, AutoLic runs. On success the errors
        /// are cleared, so the loop re-checks the newly loaded record, and that second pass returns
        /// because AutoLic_Passed is set. On failure the errors stay, the loop ends and the AutoLic
        /// error is logged.
        /// </summary>
        protected virtual void IsOperInit()
        {
            string? errMsg;
            do
            {
                if (IsDemo)
                    return;

                if (LicRec.Julia != null)
                {
                    var julia  = RTC;
                    // A current time later than the Julia date marks the license as suspended.
                    if (julia > LicRec.Julia.Value)
                        IsOperErrs.AppendLine(TxtTools.ToEn("Η άδεια χρήσης έχει ανασταλεί", "License suspended") + " [J"+ LicRec.Julia.Value.ToStr("ddMMyy") + "]");
                }

                if (HasExpiry)
                {
                    // When expiry is enforced, a missing Expiry is itself an error.
                    if (LicRec.Expiry == null)
                        IsOperErrs.AppendLine("Expiry is null");

                    var rtc = RTC;
                    if (LicRec.Expiry != null && (rtc > LicRec.Expiry))
                        IsOperErrs.AppendLine(TxtTools.ToEn("Η άδεια χρήσης έχει λήξει", "License has expired"));
                }
                if (!HWIDexist) IsOperErrs.AppendLine(ErrHI);

                if (IsOperErrs.Length == 0 || AutoLic_Passed)
                    return;

                errMsg = AutoLic();
                if (!errMsg.vs() && AutoLic_Passed) IsOperErrs.Clear();
            } while (IsOperErrs.Length == 0);

            if (errMsg.vs()) ErrHnd.RecErr(errMsg);
        }
    
        #endregion

        #region AutoLic


        private DateTime RTC => UseSrvRTC ? SrvRTC : DateTime.Now;
        /// <summary>
        /// Fetched from the servers only on first use, then reused.
        /// </summary>
        private DateTime SrvRTC => srvDateTime ??= GetSrvDateTime();

        /// <summary>
        /// Returns an empty string when disabled, skipped or successful; otherwise it returns error
        /// text that starts with the license-checking heading.
        /// </summary>
        public string? AutoLic()
        {
            if (!AutoLic_AllowUse)
                return "";

            if (DeleteSelected)
            {
                DeleteSelected = false;
                return "";
            }

            AutoLic_Passed = true;
            var nf = LicenseCheckingTxt + ":\r\n";

            try
            {
                #region error
                var errMsg = InitPrvSrv();
                if (errMsg.vs())
                {
                    errMsg = nf + errMsg;
                    ErrHnd.RecErr(errMsg);
                    return errMsg;
                }
                #endregion

                // Sorted by id so that the first entry is the lowest id.
                var licIDs = ps.Opr.GetLicIDs(CompanyTools.AppGUID, HWIDx2.HWID)
                    .OrderBy(x => x.Item1)
                    .ToList();

                // On a machine flagged by SysIdentity.IsTorvitraTeamPC, when the lowest id equals
                // 25 the list narrows to entries with that id.
                if (SysIdentity.IsTorvitraTeamPC && licIDs.Count > 0 && (licIDs[0].Item1 == 25))
                    licIDs = licIDs.Where(x => x.Item1 == 25).ToList();

                // Only exactly one license is loaded automatically; several licenses require a
                // manual choice.
                switch (licIDs.Count)
                {
                    case 0:
                        nf += TxtTools.LicNotFoundTxt;
                        LogTools.W(nf.Replc("\r\n", " "),0,null,true);
                        return nf;
                    case > 1:
                        nf += $"{TxtTools.ToEn($"Βρέθηκαν {licIDs.Count} άδειες χρήσης{"\r\n\r\n\r\n"}Tip: Ενημερώστε την άδεια χρήσης χειροκίνητα", $"{licIDs.Count} licenses found{"\r\n\r\n\r\n"}Tip: Update license manually")}";
                        LogTools.W(nf.Replc("\r\n", " "), 0, null, true);
                        return nf;
                }
                
                var licC = ps.Opr.GetLicCipher(licIDs.ToList()[0].Item1);

                LoadLic(licC);

                AutoLicExecuted();

                LicUpdated?.Invoke();

                return "";
            }
            catch (Exception ex)
            {
                // Exceptions are recorded and returned as text with the heading, not rethrown.
                return ErrHnd.RecErr(ex, nf, false);
            }
        }
        #endregion

        #region others

        /// <summary>
        /// Only warns when WMI is not running; the caller carries on regardless.
        /// </summary>
        private static void ChkW()
        {
            if (!SysIdentity.WmiRun)
                Msgs.Mbox("Windows Management Instrumentation (WMI) Windows Service is not running !!!", icon: MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Host and alias pairs filled by the constructor; their order is the order in which
        /// servers are tried.
        /// </summary>
        private readonly List<(string ddns, string alias)> DDNs = new List<(string ddns, string alias)>();
        #endregion
    }


}
