/*
 * Static prompts built on InputBox for password handling: a fixed-key gate, entering a password
 * with optional confirmation, confirming a known password, checking against a stored plain or
 * SHA256 value, and resetting. Each prompt text is Greek with an English alternative passed to
 * ToEn. On a cancel, every method returns a neutral result: false, null, or the unchanged
 * password.
 */
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Properties;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI.Auxiliaries;

namespace TORVITRA.Core.PwdAuxiliaries
{
    public static class PwdTools
    {
        /// <summary>
        /// When showDefInfo is true, a hint is appended saying that 123 applies if no password has
        /// been set.
        /// </summary>
        private static string EnterPwdTxt(bool showDefInfo)
        {
            return ("Δώστε κωδικό" + (showDefInfo ? " (Αν δεν έχετε ορίσει κωδικό, ισχύει ο 123)" : "")).ToEn("Enter password" + (showDefInfo ? " (If you have not set a password, 123 applies)" : ""));
        }
        /// <summary>
        /// The user must type the literal 43210 that the prompt itself displays. A cancel returns
        /// false without any message. The wrong-password message call receives wMsg &amp;&amp;
        /// !isOk.
        /// </summary>
        public static bool GoWithKey(string txtAction, bool wMsg = false)
        {
            var frm = new InputBox
            {
                PromptText = txtAction + "\r\n" + "πληκτρολογήστε".ToEn("type") + " 43210",
            };

            if (frm.Shw() != DialogResult.OK)
            {
                return false;
            }

            bool isOk = frm.Value == "43210";

            Msgs.Mbox("Λάθος κωδικός".ToEn("Wrong password"), wMsg && !isOk, MessageBoxIcon.Exclamation);
            return isOk;
        }
        /// <summary>
        /// Returns null on a cancel or on a failed confirmation. It returns an empty string when
        /// the entry passes nvs(), so callers can tell "no password" apart from "cancelled".
        /// Otherwise it returns the entered text.
        /// </summary>
        public static string GetPwd(string promptTxt = null, string pwd = null, bool wConfirm = false)
        {
            InputBox frm = new InputBox { PromptText = promptTxt.vs() ? promptTxt : "Δώστε κωδικό".ToEn("Enter password"), AsPwd = true, Value = pwd };

            if (frm.Shw() != DialogResult.OK)
                return null;

            string value = frm.Value;
            if (value.nvs())
            {
                return "";
            }

            if (!wConfirm)
            {
                return value;
            }



            // When pwd is prefilled and accepted unchanged, for example "abc" returned as "abc",
            // the second prompt is skipped and pwd is returned.
            if (value == pwd)
            {
                return pwd;
            }

            string value2 = "";
            frm = new InputBox
            {
                PromptText = "Δώστε ξανά το κωδικό για επιβεβαίωση".ToEn("Confirm password"),
                Value = value2,
                AsPwd = true
            };

            if (frm.Shw() != DialogResult.OK)
            {
                return null;
            }

            value2 = frm.Value;
            if (value2 == value)
            {
                return value;
            }

            Msgs.WrongPasswordMsg();
            return null;

        }
        /// <summary>
        /// Compares the entry with pwd through StrTools.AreEqual. A mismatch shows WrongPasswordMsg
        /// and returns false, and a cancel returns false silently.
        /// </summary>
        public static bool ConfirmPwd(string pwd, string promptTxt = null)
        {
            InputBox frm = new InputBox
            {
                PromptText = promptTxt.vs() ? promptTxt : "Επιβεβαιώστε τον κωδικό πρόσβασης".ToEn("Confirm password"),
                AsPwd = true
            };

            if (frm.Shw() != DialogResult.OK)
            {
                return false;
            }

            if (StrTools.AreEqual(frm.Value, pwd))
            {
                return true;
            }

            Msgs.WrongPasswordMsg();
            return false;

        }
        /// <summary>
        /// PE compares a candidate with the stored pwd, either as plain text or through its SHA256
        /// when asSHA256 is set. Two cases return true without any prompt: a PC where
        /// SysIdentity.IsTorvitraTeamPC is true, and a pwd that passes nvs().
        /// </summary>
        public static bool PwdCheck(string pwd, bool asSHA256 = false, string promptTxt = "", bool wMsg = true)
        {
            bool PE(string pz)
            {
                if (!asSHA256)
                    return pwd == pz;

                return pwd == Hasher.SHA256(pz);
            }

            if (SysIdentity.IsTorvitraTeamPC)

                return true;

            if (pwd.nvs())
                return true;

            // With no custom prompt, the default-123 hint appears only when the stored pwd matches
            // "123", or its hash when asSHA256 is set.
            InputBox frm = new InputBox { PromptText = promptTxt.vs() ? promptTxt : EnterPwdTxt(PE("123")), AsPwd = true };

            if (frm.Shw() != DialogResult.OK)
                return false;

            var val = PE(frm.Value);

            Msgs.Mbox("Λάθος κωδικός".ToEn("Wrong password"), wMsg && !val, MessageBoxIcon.Exclamation);

            return val;

        }
        /// <summary>
        /// Returns the new password, or the unchanged pwd on any cancel or mismatch. An empty new
        /// entry is returned as the value that deactivates the password. When a password already
        /// exists, the current one must be typed first and is compared as plain text.
        /// </summary>
        public static string ResetPwd(string pwd, string promptTxt = "")
        {
            if (promptTxt.nvs())
                promptTxt = EnterPwdTxt(pwd == "123");


            if (pwd.vs())
            {
                InputBox frm1 = new InputBox
                {
                    PromptText = promptTxt,
                    Value = null,
                    AsPwd = true
                };

                if (frm1.Shw() != DialogResult.OK)
                    return pwd;

                string val1 = frm1.Value;
                if (val1 != pwd)
                {
                    Msgs.Mbox("Ο κωδικός που δώσατε δεν είναι σωστός".ToEn("The password you provided is not correct"), MessageBoxIcon.Exclamation);
                    return pwd;
                }
            }

            InputBox frm = new InputBox
            {
                PromptText = "Δώστε νέο κωδικό \r\n(Για να απενεργοποιηθεί ο κωδικός μην γράψετε τίποτα)".ToEn("Enter password \r\n(To deactivate the password, do not write anything)"),
                AsPwd = true
            };

            if (frm.Shw() != DialogResult.OK) return pwd;

            string val = frm.Value;

            // Confirmation is asked only for a non-empty new value. An empty entry skips it and
            // falls through to the "deactivated" message.
            if (val.vs())
            {
                InputBox frm2 = new InputBox
                {
                    PromptText = "Δώστε ξανά το νέο κωδικό για επιβεβαίωση".ToEn("Confirm new password"),
                    AsPwd = true
                };

                if (frm2.Shw() != DialogResult.OK)
                    return pwd;

                if (frm2.Value != val)
                {
                    Msgs.Mbox("Προσοχή! Λάθος κωδικός.\r\nΟ νέος κωδικός δεν επιβεβαιώθηκε.\r\nΕξακολουθεί να ισχύει ο προηγούμενος κωδικός".ToEn("Caution! Wrong password.\r\nThe new password not confirmed.\r\nThe previous password continues to apply"), MessageBoxIcon.Exclamation);
                    return pwd;
                }
            }


            Msgs.Mbox(val.vs() ? "Ορίσατε νέο κωδικό".ToEn("Enter new password") : "Ο κωδικός απενεργοποιήθηκε".ToEn("The password deactivated"));


            return val;
        }
    }
}
