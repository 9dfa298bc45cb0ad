/*
 * Shows message boxes and canned UI messages through extension methods on string, bool and int.
 * Every public path reaches the generic Mbox(string, bool, ...), which shows nothing when apply is
 * false or prompt.nvs() is true, and otherwise hands off to MboxA. MboxA picks the parent form and
 * caption before calling MessageBoxEx.Show. The canned helpers get their text from TxtTools or
 * build it inline, take an apply or wMsg flag so the caller can get the text without showing it,
 * and usually return that text. The validation helpers pair a check with its message and return a
 * bool, so one call can both test a value and tell the user why it failed.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.MboxWindow;
using TORVITRA.Core.WinInfra;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Auxiliaries
{
    /// <summary>
    /// Stateless static class; the only outside values it reads on each call are
    /// AppsPubs.AppCaption, the active form and, in MboxDevX, the system identity and app folder.
    /// </summary>
    public static class Msgs
    {
        #region Generic MsgBox functions

        #region Show (Generic)
        /// <summary>
        /// Show message box
        /// </summary>
        /// <param name="prompt"></param>
        public static void Mbox(this bool prompt)
        {
            // The bool goes through ToYesNo with swFirstCap false and then to the one-argument
            // string overload, so it is always shown unless the text is rejected by nvs().
            Mbox(prompt
                .ToYesNo(
                swFirstCap: false
                ));
        }

        /// <summary>
        /// Show message box
        /// </summary>
        /// <param name="prompt"></param>
        public static void Mbox(this int prompt)
        {
            // The int is turned into text with ToStr and shown through the one-argument string
            // overload, with the same defaults of the Asterisk icon and an OK button.
            Mbox(prompt
                .ToStr());
        }

        /// <summary>
        /// Show message box
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="icon"></param>
        public static void Mbox(this string prompt,
            MessageBoxIcon icon)
        {
            // Forwards with apply set to true, so only the nvs() test in the generic overload can
            // stop the box from showing.
            Mbox(prompt,
                true,
                icon: icon
                );
        }

        /// <summary>
        /// Show message box
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        public static DialogResult Mbox(this string prompt)
        {
            // Same as the overload above but returns the DialogResult, using the default Asterisk
            // icon, OK button and first default button.
            return Mbox(prompt,
                true
                );
        }

        /// <summary>
        /// Show message box - Generic function
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="apply"></param>
        /// <param name="icon"></param>
        /// <param name="buttons"></param>
        /// <param name="defButton"></param>
        /// <param name="parentFrm"></param>
        /// <returns></returns>
        public static DialogResult Mbox(this string prompt,
            bool apply,
            MessageBoxIcon icon = MessageBoxIcon.Asterisk,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1,
            Form parentFrm = null)
        {
            // Both early exits return DialogResult.None, so a caller cannot tell a suppressed box
            // from an empty prompt; a check against Yes or OK is false in both cases.
            if (!apply || prompt.nvs())
                return DialogResult.None;

            // Only non-empty, applied prompts reach the display routine; the arguments are passed
            // through unchanged.
            return prompt
                .MboxA(
                    icon: icon,
                    buttons: buttons,
                    defButton: defButton,
                    parentFrm: parentFrm
                    );
        }

        /// <summary>
        /// Private display routine used by the generic Mbox; it keeps the WinForms enums and hands
        /// them straight to MessageBoxEx.Show.
        /// </summary>
        static DialogResult MboxA(this string prompt,
            MessageBoxIcon icon = MessageBoxIcon.Asterisk,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1,
            Form parentFrm = null)
        {
            // A null parentFrm falls back to FormTools.ActiveForm(), and a null
            // AppsPubs.AppCaption falls back to the fixed caption "TORVITRA"; an empty caption
            // string is kept because ?? only replaces null.
            return MessageBoxEx.Show(parentFrm ?? FormTools.ActiveForm(),
                prompt,
                AppsPubs.AppCaption ?? "TORVITRA",
                buttons,
                icon,
                defButton
                );
        }

        /// <summary>
        /// Builds a styled DevExpress XtraMessageBox by mapping the WinForms button, icon and
        /// default-button enums onto XtraMessageBoxArgs.
        /// </summary>
        static DialogResult MboxDevX(this string prompt,
            MessageBoxIcon icon = MessageBoxIcon.Asterisk,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1,
            Form parentFrm = null)
        {
            // The caption and parent form are resolved up front because both the logging branch
            // and the dialog branch need them.
            var appCaption = AppsPubs.AppCaption ?? "TORVITRA";
            var fm = parentFrm ?? FormTools.ActiveForm();

            // When the system identity reports no window style, nothing is shown; the prompt and
            // all its options are written with LogTools.W instead, and None is returned.
            if (!SystemTools.SysIdentity.HasWindowStyle())
            {
                LogTools.W($"[{appCaption}] : [{prompt}]", info: $"icon:[{icon}] | buttons:[{buttons}] | defButton:[{defButton}] | parentFrm:[{fm}]");

                return DialogResult.None;
            }


            // Settings are collected on one args object; the Showing handler runs later, once the
            // form exists, so it can restyle the real form.
            XtraMessageBoxArgs args = new();
            args.Showing += (sender, e) =>
            {
                // Only for OK-style buttons is the OK button's text forced to "OK"; the button is
                // cast to Control to reach its Text property.
                if (buttons.IsIn(MessageBoxButtons.OK))
                {
                    (e.Buttons[DialogResult.OK] as Control).Text = "OK";
                }

                // The dark background, light foreground, fixed dialog border and Segoe UI font are
                // applied to each box as it opens.
                e.Form.BackColor = ColorsTools.FbgDarker;
                e.Form.ForeColor = ColorsTools.Wsmoke;
                e.Form.FormBorderStyle = FormBorderStyle.FixedDialog;
                e.Form.Font = FontTools.SegoeUI();
            };

            // OK-only boxes close by themselves after 30000 ms (30 seconds) with a countdown on
            // the default button, and they play Bell.wav from the app's static tools folder in
            // place of the system beep.
            if (buttons == MessageBoxButtons.OK)
            {
                args.AutoCloseOptions.Delay = 30000;
                args.AutoCloseOptions.ShowTimerOnDefaultButton = true;
                args.MessageBeepSound = MessageBeepSound.None;

                API.PlayWav($"{AppFoFi.FoAppStaticTools}Bell.wav");
            }

            // Set after the OK-only block; the beep is turned off again here for every button set,
            // so the Bell.wav above is the only sound.
            args.Text = prompt;
            args.Caption = appCaption;
            args.MessageBeepSound = MessageBeepSound.None;
            

            // WinForms default buttons are mapped to zero-based indexes; for example Button2 gives
            // 1, and any other value gives 0.
            args.DefaultButtonIndex = defButton switch
            {
                MessageBoxDefaultButton.Button1 => 0,
                MessageBoxDefaultButton.Button2 => 1,
                MessageBoxDefaultButton.Button3 => 2,
                _ => 0
            };

            // Each MessageBoxButtons value becomes its list of results in display order; a value
            // outside the listed cases yields an empty array.
            args.Buttons = buttons switch
            {
                MessageBoxButtons.OK => [DialogResult.OK],
                MessageBoxButtons.OKCancel => [DialogResult.OK, DialogResult.Cancel],
                MessageBoxButtons.AbortRetryIgnore => [DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore],
                MessageBoxButtons.YesNoCancel => [DialogResult.Yes, DialogResult.No, DialogResult.Cancel],
                MessageBoxButtons.YesNo => [DialogResult.Yes, DialogResult.No],
                MessageBoxButtons.RetryCancel => [DialogResult.Retry, DialogResult.Cancel],
                _ => [],
            };

            // Each icon becomes its Windows 8 stock icon; None and any unlisted value both fall
            // back to the Information icon.
            args.Icon = icon switch
            {
                MessageBoxIcon.None => StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Information),
                MessageBoxIcon.Hand => StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Hand),
                MessageBoxIcon.Question => StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Question),
                MessageBoxIcon.Exclamation => StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Exclamation),
                MessageBoxIcon.Asterisk => StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Asterisk),
                _ => StockIconHelper.GetWindows8AssociatedIcon(SystemIcons.Information)
            };

            // Override the skin
            UserLookAndFeel lookAndFeel = new(fm)
            {
                UseDefaultLookAndFeel = false, // Disable the application-wide look and feel
                UseWindowsXPTheme = false,
                Style = LookAndFeelStyle.Skin
            };

            // The Office2016Dark skin is set on this UserLookAndFeel tied to fm, so only this box
            // is reskinned and the application-wide skin is left alone.
            lookAndFeel.SetSkinStyle(SkinStyle.Office2016Dark);
            args.LookAndFeel = lookAndFeel;

            // Shows the box and returns the button the user pressed.
            return XtraMessageBox.Show(args);
        }
        #endregion Show (Generic)

        #region Extend
        /// <summary>
        /// Show message box (Additional Yes/No buttons, Prompt before message box function)
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defButton"></param>
        /// <param name="parentFrm"></param>
        /// <returns></returns>
        public static DialogResult MbYesNo(this string prompt,
            MessageBoxButtons buttons = MessageBoxButtons.YesNo,
            MessageBoxIcon icon = MessageBoxIcon.Question,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1,
            Form parentFrm = null)
        {
            // An empty or invalid prompt returns Abort rather than None, so callers can tell that
            // no question was asked apart from a suppressed box.
            if (prompt.vs())
                return Mbox(prompt,
                    true,
                    icon: icon,
                    buttons: buttons,
                    defButton: defButton,
                    parentFrm: parentFrm);
            else
                return DialogResult.Abort;
        }


        /// <summary>
        /// Show message box (Additional Yes/No buttons, Prompt before message box function), Extension method of the <see cref="MbYesNo(string,MessageBoxButtons,MessageBoxIcon,MessageBoxDefaultButton,Form)"/> function. <br/>
        /// This extension method is intended for DELETE operations. Regular icon is for "Do you want to delete [what] ? <br/>
        /// The parameter defButton is not used.
        /// </summary>
        /// <param name="what"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="parentFrm"></param>
        /// <returns></returns>
        public static DialogResult MbDelete(this string what,
            MessageBoxButtons buttons = MessageBoxButtons.YesNo,
            MessageBoxIcon icon = MessageBoxIcon.Question,
            Form parentFrm = null)
        {
            // The question text comes from TxtTools.DeleteRecTxt(what); no default button is
            // passed, so the generic default of Button1 applies.
            return Mbox(TxtTools.DeleteRecTxt(what),
                true,
                icon: icon,
                buttons: buttons,
                parentFrm: parentFrm);
        } 
        #endregion Extend
        #endregion Generic MsgBox functions

        #region Less generic MsgBox functions / Mbox proxies / Message box texts

        #region Show
        public static void DoneMsg()
        {
            // Always shown; the DoneTxt text is shown with the Asterisk icon and an OK button.
            Mbox(TxtTools.DoneTxt);
        }

        public static void NoData(string prefix = "", string suffix = "", bool apply = true)
        {
            // Prefix and suffix go into TxtTools.NoData; when apply is false nothing is shown and
            // nothing is returned.
            Msgs.Mbox(TxtTools.NoData(prefix, suffix), apply);
        }

        /// <summary>
        /// Show application version
        /// </summary>
        /// <param name="buildFrmt"></param>
        public static void ShowAppVer(byte buildFrmt = 1)
        {
            // The version comes from AppsPubs.AppVerByFile with the given buildFrmt and is
            // followed by the PC name from the system identity.
            Mbox($"Application version is {AppsPubs.AppVerByFile(buildFrmt)} @ [{SystemTools.SysIdentity.PcName}] PC");
        }

        /// <summary>
        /// Inoperable function message
        /// </summary>
        public static void InopMsg(bool apply = true, string whatTxt = null)
        {
            // A null whatTxt is passed on to TxtTools.InopTxt as it is; apply false suppresses the
            // box.
            Mbox(TxtTools.InopTxt(whatTxt), apply);
        } 

        /// <summary>
        /// Asks whether to proceed with an operation
        /// </summary>
        public static bool DoProcMsg(string whatTxt, string info = null)
        {
            // Builds "Do you want to <whatTxt>", adds ": <info>" only when info.vs() holds, and
            // ends with ';', the Greek question mark; only a Yes answer gives true.
            return $"{"Θέλετε να".ToEn("Do you want to")} {whatTxt}{(info.vs() ? $": {info}" : null)};"
                .MbYesNo(MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Invalid data message
        /// </summary>
        public static string IneptDataMsg(bool apply = true)
        {
            // The text is returned even when apply is false, so callers can log or collect it
            // without a box.
            string msg = TxtTools.IneptDataTxt;
            Mbox(msg, apply, icon: MessageBoxIcon.Exclamation);
            return msg;
        }

        /// <summary>
        /// Found something message
        /// </summary>
        public static string FoundMsg(string what, bool plural = true, bool apply = true, bool emphatic = true)
        {
            // With the default emphatic true the box uses the Exclamation icon, while NotFoundMsg
            // defaults to the Asterisk icon.
            string msg = TxtTools.FoundTxt(what, plural);
            Mbox(msg, apply, icon: emphatic.Emphatic());
            return msg;
        }

        /// <summary>
        /// Not found something message
        /// </summary>
        public static string NotFoundMsg(string what, bool plural = true, bool apply = true, bool emphatic = false)
        {
            // Same pattern as FoundMsg, with the same plural flag passed to TxtTools, but emphatic
            // defaults to false, so the Asterisk icon is shown unless asked otherwise.
            string msg = TxtTools.NotFoundTxt(what, plural);
            Mbox(msg, apply, icon: emphatic.Emphatic());
            return msg;
        }

        /// <summary>
        /// File not found message
        /// </summary>
        /// <param name="filename"></param>
        public static string FileNotFoundMsg(string filename = null, bool apply = true, bool wAccessRights = false, string descr = "")
        {
            // Filename, the access-rights flag and the description all go into
            // TxtTools.FileNotFoundTxt; the returned text is the same whether or not it was shown.
            string msg = TxtTools.FileNotFoundTxt(filename,
                wAccessRights: wAccessRights,
                descr: descr
                );

            Mbox(msg, apply, icon: MessageBoxIcon.Exclamation);

            return msg;
        }

        public static string FolderNotFoundMsg(string folder = null, bool apply = true, bool wAccessRights = false, string descr = "")
        {
            // Mirrors FileNotFoundMsg, with the text built from TxtTools.FolderNotFoundTxt.
            string msg = TxtTools.FolderNotFoundTxt(folder,
                wAccessRights: wAccessRights,
                descr: descr
                );

            Mbox(msg, apply, icon: MessageBoxIcon.Exclamation);

            return msg;
        }

        public static string NoAccessMsg(bool apply = true)
        {
            // Fixed Greek text with no English variant, unlike the messages that go through ToEn.
            string msg = "Δεν επιτρέπεται η είσοδος";
            Mbox(msg, apply, icon: MessageBoxIcon.Exclamation);

            return msg;
        }

        public static string ProcessTerminatedMsg(bool byUser = false, string proc = null, bool apply = true)
        {
            string msg = TxtTools.ProcessTerminatedTxt(byUser, proc);
            // A stop by the user is shown as Information, and any other stop as a Warning.
            Mbox(msg, apply, icon: byUser ? MessageBoxIcon.Information : MessageBoxIcon.Warning);

            return msg;
        }

        /// <summary>
        /// No selection made message
        /// </summary>
        public static string NoSelMsg(string selTxt, bool apply = true, bool emphatic = false)
        {
            // When selTxt fails vs(), a fixed fallback word is used; the result is built with
            // AddStr using a space separator.
            string msg = "Δεν επιλέξατε".AddStr(selTxt.vs() ? selTxt : "τίποτα", " ", false, true);
            Mbox(msg, apply, icon: emphatic.Emphatic());
            return msg;
        }

        /// <summary>
        /// No config message
        /// </summary>
        public static string NoSetMsg(string what, bool apply = true, bool emphatic = false)
        {
            // The emphatic flag again picks Exclamation over Asterisk through the Emphatic helper.
            string msg = TxtTools.NoSetTxt(what);
            Mbox(msg, apply, icon: emphatic.Emphatic());
            return msg;
        }

        /// <summary>
        /// Shows a message when the application server was not found.
        /// </summary>
        /// <param name="appSrvExist"></param>
        /// <param name="more"></param>
        /// <param name="nameOrIP"></param>
        /// <returns></returns>
        public static bool AppSrvChkMsg(bool appSrvExist, string nameOrIP, string more=null)
        {
            // Returns true at once when the server exists, so callers can use this as a guard with
            // no message.
            if (appSrvExist)
                return true;

            // WD.Cls(true) runs before the message is shown.
            WD.Cls(true);

            // When more is valid it follows after a blank line; otherwise a fixed line saying the
            // function cannot run is added. This overload always shows the box.
            Mbox($"{TxtTools.AppSrvNotFoundTxt(nameOrIP)}" + (more.vs() ? $"\r\n\r\n{more}" : "\r\nΗ λειτουργία δεν μπορεί να εκτελεστεί."), MessageBoxIcon.Exclamation);

            return false;
        }

        /// <summary>
        /// For the specific and only DELETE operations.
        /// </summary>
        /// <param name="allow"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool AllowDelete(bool allow, string msg)
        {
            // The not-applicable text is shown only when allow is false, because apply is set to
            // !allow.
            Mbox(TxtTools.NotApplicableHereTxt, !allow);
            if (!allow)
                return false;

            // The delete question is asked only when deleting is allowed, and only a Yes answer
            // gives true.
            return msg.MbDelete(MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Under construction message
        /// </summary>
        /// <param name="what"></param>
        /// <returns></returns>
        public static string UnderConstruction(string what = "", bool apply = true)
        {
            // With what = "Report", for example, the message is "Report " followed by
            // UnderConstructionTxt passed through LoCase(true, true); with an empty what, only the
            // LoCase(false, true) form is used.
            bool vWhat = what.vs();
            string msg = $"{(vWhat ? what + " " : "")}{TxtTools.UnderConstructionTxt.LoCase(vWhat, true)}";
            Mbox(msg, apply);

            return msg;
        }

        public static void WrongPasswordMsg()
        {
            // Always shown with the Exclamation icon; the Greek and English texts are given to
            // ToEn.
            Mbox("Λάθος κωδικός. Ο κωδικός δεν επιβεβαιώθηκε".ToEn("Wrong password. Password not confirmed"), MessageBoxIcon.Exclamation);
        }

        public static void ExceedLimMsg(string what = null, bool apply = true)
        {
            // A null what is passed on to TxtTools.ExceedLimTxt; apply false suppresses the box.
            Mbox(TxtTools.ExceedLimTxt(what), apply);
        }

        public static void UnexpectedValueMsg()
        {
            // Uses the string-and-icon overload, so it is always shown with the Exclamation icon.
            Msgs.Mbox(TxtTools.UnexpectedValueTxt, icon: MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Shared icon rule for the canned messages: true gives Exclamation and false gives
        /// Asterisk.
        /// </summary>
        static MessageBoxIcon Emphatic(this bool emphatic)
        {
            if (emphatic)
                return MessageBoxIcon.Exclamation;
            else
                return MessageBoxIcon.Asterisk;
        }

        /// <summary>
        /// Limit checking
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="allowNull"></param>
        /// <param name="wMsg"></param>
        /// <returns></returns>
        public static bool IsBtwnCkMsg<T>(string fieldName, T? value, T? from, T? to,
            bool allowNull = false, bool wMsg = true)
            where T : struct, IComparable<T>, IComparable
        {
            // A null value passes only with allowNull; otherwise the null-not-allowed text is
            // shown when wMsg is set, and false is returned.
            if (!value.HasValue)
            {
                if (allowNull)
                    return true;

                Mbox(TxtTools.NotAllowNullValues, wMsg);
                return false;
            }

            // The range test itself is done by IsBtwn on the nullable values; on failure the
            // message names the field, the value and both bounds.
            if (value.IsBtwn(from, to))
                return true;

            Msgs.Mbox(TxtTools.IsNotBtwnTxt(fieldName, value, from, to), wMsg);

            return false;
        }

        /// <summary>
        /// Greater than zero...
        /// </summary>
        /// <param name="apply"></param>
        public static string GreaterThanZero(bool apply = true)
        {
            // Shows the fixed greater-than-zero text when apply is set, and returns it either way.
            var msg = TxtTools.GreaterThanZeroTxt;
            Mbox(msg, apply);

            return msg;
        }

        /// <summary>
        /// Greater than checking
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="num"></param>
        /// <param name="limit"></param>
        /// <param name="chkEqual"></param>
        /// <param name="allowNull"></param>
        /// <param name="wMsg"></param>
        /// <returns></returns>
        public static bool IsGreaterThanOrEqual<T>(string fieldName, T? num, T limit, bool chkEqual = false,
            bool allowNull = false, bool wMsg = true)
            where T : struct, IComparable<T>, IComparable
        {
            // Same null handling as IsBtwnCkMsg: allowNull decides whether a missing value passes,
            // and wMsg decides whether the refusal is shown.
            if (!num.HasValue)
            {
                if (allowNull)
                    return true;

                Msgs.Mbox(TxtTools.NotAllowNullValues, wMsg);
                return false;
            }

            // chkEqual picks between >= and >: with limit 5 and num 5, CompareTo gives 0, so the
            // call passes only when chkEqual is true.
            if (chkEqual)
            {
                if (num.Value.CompareTo(limit) >= 0)
                    return true;
            }
            else
                if (num.Value.CompareTo(limit) > 0)
                return true;

            // On failure the Greek and English texts are given to ToEn; both name the field, the
            // rejected value and the limit, with the "or equal" wording added only when chkEqual
            // is set.
            Msgs.Mbox($"{fieldName.UpCaseStart()}\r\n\r\nΗ τιμή [{num}] είναι μη έγκυρη\r\nΗ έγκυρη τιμή πρέπει να είναι μεγαλύτερη{(chkEqual ? " ή ίση" : "")} από {limit}"
                .ToEn(
                $"{fieldName.UpCaseStart()}: Value [{num}] is invalid\r\nValid value must greater than{(chkEqual ? " or equal" : "")} [{limit}] "), wMsg);

            return false;
        }

        /// <summary>
        /// Less than checking
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="num"></param>
        /// <param name="limit"></param>
        /// <param name="allowNull"></param>
        /// <returns></returns>
        public static bool IsLessThanOrEqual<T>(string fieldName, T? num, T limit, bool chkEqual = false,
            bool allowNull = false, bool wMsg = true)
            where T : struct, IComparable<T>, IComparable
        {
            // Mirror of IsGreaterThanOrEqual for upper limits, with the same null and wMsg rules.
            if (!num.HasValue)
            {
                if (allowNull)
                    return true;

                Msgs.Mbox(TxtTools.NotAllowNullValues, wMsg);
                return false;
            }

            // With limit 10 and num 10, CompareTo gives 0, so the call passes only when chkEqual
            // allows equality; with num 9 it passes either way.
            if (chkEqual)
            {
                if (num.Value.CompareTo(limit) <= 0)
                    return true;
            }
            else
                if (num.Value.CompareTo(limit) < 0)
                return true;

            // The failure message matches the greater-than one but says smaller, adding the "or
            // equal" wording only when chkEqual is set.
            Msgs.Mbox($"{fieldName.UpCaseStart()}\r\n\r\nΗ τιμή [{num}] είναι μη έγκυρη\r\nΗ έγκυρη τιμή πρέπει να είναι μικρότερη{(chkEqual ? " ή ίση" : "")} από {limit}"
                .ToEn(
                $"{fieldName.UpCaseStart()}: Value [{num}] is invalid\r\nValid value must be less than{(chkEqual ? " or equal" : "")} [{limit}] "), wMsg);

            return false;
        }

        /// <summary>
        /// Displays a message for the errors found. The message is based on the errors' collection passed. If wOk is set and the collection is empty, the acknowledged text is displayed.
        /// </summary>
        /// <param name="errs"></param>
        /// <param name="wErr"></param>
        /// <param name="wOk"></param>
        /// <param name="wMsg"></param>
        /// <param name="more"></param>
        public static string ErrsMsgs(List<string> errs, bool wErr, bool wOk, bool wMsg, string more = null)
        {
            // With both wErr and wOk off, nothing is shown and null is returned before the list is
            // touched; past this point a null list throws at errs.Count.
            if ((wErr == false) && (wOk == false)) return null;

            int cErrs = errs.Count;
            // An empty list gives the all-good text, but only when wOk is set; wMsg then decides
            // whether it is shown, and the text is returned either way.
            if (cErrs == 0)
            {
                if (!wOk) return null;
                var errMsg = TxtTools.EverythingLooksGood; Mbox(errMsg, wMsg); return errMsg;
            }

            // A non-empty list with wErr off returns null without a message.
            if (!wErr) return null;

            // The optional more text is put in square brackets after the found-errors heading.
            string str = (more.vs() ? " [" + more + "]" : "");
            // One error uses the singular heading (FoundTxt with plural false); any other count
            // uses the plural one. The errors then follow, one per line, after a blank line.
            string fmt = cErrs != 1 ? TxtTools.FoundTxt("σφάλματα".ToEn("Errors")) + str + ":\r\n\r\n" + errs.ToStrs("\r\n") : TxtTools.FoundTxt("σφάλμα".ToEn("Error"), false) + str + ":\r\n\r\n" + errs.ToStrs("\r\n");
            // The error summary uses the Exclamation icon; wMsg controls display, and the text is
            // returned either way.
            Mbox(fmt, wMsg, MessageBoxIcon.Exclamation);

            return fmt;
        }
        #endregion Less generic MsgBox functions
        #endregion Show
    }
}
