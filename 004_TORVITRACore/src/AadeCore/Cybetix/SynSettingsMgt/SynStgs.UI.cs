/*
 * A settings window loads one SynStgs object in its constructor, binds each field to a part of it
 * on Load, and keeps warning icons beside fields in step with checks that rerun as values change.
 * Save && Close runs the same checks again with message boxes, stopping at the first failure, then
 * clears flags whose prerequisites are missing, saves and closes. The Img3 menu adds a
 * self-update, a check for the fixed Java folder, and a cleanup.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Biz;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Nets;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.WinInfra;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using static TORVITRA.Core.StrTools;
using static TORVITRA.Core.VsX;
using static TORVITRA.Core.AadeCore.Cybetix.CybetixTools;
using static TORVITRA.Core.CompanyTools;
using static TORVITRA.Core.Biz.Fiscal;
using static TORVITRA.Core.UI.BindTools;

namespace TORVITRA.Core.AadeCore.Cybetix.SynSettingsMgt {
  public sealed partial class SynStgsUI : A13 {

    //===-

    readonly SynStgs Stgs;

    //===-

    public SynStgsUI() {
      InitializeComponent();
      // Stgs is loaded here, before the Load event, because every Bind call in the Load handler
      // reads from it.
      Stgs = LoadSynStgs();
    }

    private void SynSettingsMgtUI_Load(object sender, EventArgs e) {
      Text = AppsPubs.AppCaption;
      HL = "Cybetix configurator v" + AppsPubs.AppVerByFile();
      // Each warning refresh runs right after its field is bound, since the checks read the
      // field's Value. The leading semicolons are empty statements.
      ; AFM.Bind<SynStgs>(Stgs.DeviceList.Device);
      AfmWrng();
      ; SerialNumber.Bind<SynStgs>(Stgs.DeviceList.Device);
      SerialNumberWrng();
      ; LicenseKey.Bind<SynStgs>(Stgs.DeviceList.Device);
      ; LicenseEthernetKey.Bind<SynStgs>(Stgs.DeviceList.Device);
      LicKeyWrng();
      ; HideJavaTerminal.Bind<SynStgs>(Stgs);
      // Unlike the other bindings, this one names its target property, PortableJavaPath, through a
      // selector.
      ; JavaFolder.Bind<SynStgs>(Stgs, x => x.PortableJavaPath);
      ; Upload.Bind<SynStgs>(Stgs.Ezprocsyn);
      ; Server.Bind<SynStgs>(Stgs.Ezprocsyn);
      ; EncryptionKey.Bind<SynStgs>(Stgs.DeviceList.Device);
      // The Java warning's tooltip is fixed text; the two calls below set visibility for the Java
      // and encryption-key warnings from the loaded values.
      JfoWarning.Tip1 = JavaTools.JRE7byCybetixNotFoundTxt;
      HideJavaTerminalMgt();
      EncryptionKeyMgt();
      ; CompName.Bind<SynStgs>(Stgs.PartnerInfo, x => x.PartnerInfo.CompanyName);
      ; PartnerName.Bind<SynStgs>(Stgs.PartnerInfo);
      ; ContactNumber.Bind<SynStgs>(Stgs.PartnerInfo);
      ; ContactEmail.Bind<SynStgs>(Stgs.PartnerInfo);
    }

    private void SynSettingsMgtUI_Shown(object sender, EventArgs e) {
      // Focus goes to AFM only when it is still empty, so a first-time user starts there.
      if (VsX.vs(AFM.Value)) Img1Focus(); else AFM.Focus();
    }

    private void SynStgsUI_Img3Klik() {
      // Ids 1 to 3 are passed to Selector; the second label shows the same fixed Java folder that
      // HideJavaValid checks.
      KubiSelector<byte>.Shw(new Dictionary<byte, string>() {
        { 1, "Update me" },
        { 2, "Java checker [" + "C:\\Users\\Public\\jre7byCybetix\\" + "]" },
        { 3, "Delete unnecessarily items" },
      }, Selector, ImgTip3);
    }

    void Selector(byte id, string s) {
      switch (id) {
        default: break;
        case 1: UpdateMe(); break;
        case 2:
          // When the folder is missing, the Public folder is opened before the message, so the
          // user can place the Java folder there.
          if (Fo.Exists("C:\\Users\\Public\\jre7byCybetix\\")) Msgs.Mbox(JavaTools.JRE7byCybetixtFoundTxt);
          else {
            API.OpenAny(@"C:\Users\Public\", "");
            Msgs.Mbox(JavaTools.JRE7byCybetixNotFoundTxt, MessageBoxIcon.Exclamation);
          }
          break;
        case 3: if (VsX.nvs(AreTheΝecessaryFilesAvailable())) DeleteUnnecessarilyFoFi(); break;
      }
    }

    private void AFM_Changed(object sender) {
      AfmWrng();
    }

    private void SerialNumber_Changed(object sender) {
      // Uppercasing comes before the check, so SerialNumberCheck compares the uppercased text with
      // SerialNumberByFo.
      SerialNumber.Value = StrTools.UpCase(SerialNumber.Value);
      SerialNumberWrng();
    }

    private void LicenseKey_Changed(object sender) {
      LicKeyWrng();
    }

    private void LicenseEthernetKey_Changed(object sender) {
      LicKeyWrng();
    }

    private void HideJavaTerminal_ChangingValue(object sender, CancelEventArgs e) {
      // Cancelling keeps the checkbox from changing while the Java folder or its bin\java.exe is
      // missing.
      e.Cancel = !HideJavaValid;
    }

    private void HideJavaTerminal_ChangedValue(object sender) {
      HideJavaTerminalMgt();
    }

    private void Upload_ChangingValue(object sender, CancelEventArgs e) {
      // This tests the key stored in Stgs, not the field's text, so it relies on the EncryptionKey
      // binding having written the value back. On cancel, AESkeyIsValid is called again with its
      // last flag set to true, and the result is discarded.
      e.Cancel = !EncryptionKeyValid;
      if (e.Cancel) _ = AESkeyIsValid(Stgs.DeviceList.Device.EncryptionKey, false, true);
    }

    private void Upload_ChangedValue(object sender) {
      EncryptionKeyMgt();
    }

    private void EncryptionKey_Changed(object sender) {
      // Spaces are stripped and the text uppercased, so the 64-character limit counts key
      // characters only.
      EncryptionKey.Value = StrTools.UpCase(StrTools.TrimxSpcs(EncryptionKey.Value));
    }

    private void EncryptionKey_ChangedValue(object sender) {
      EncryptionKeyMgt();
    }


    private void L23_Dklik() {
      // Double-clicking a label puts the default value back into its field and moves focus there.
      Server.Value = SynStgsEzprocsyn.DefServer;
      Server.Focus();
    }

    private void L31_Dklik() {
      CompName.Value = SynStgsPartnerInfo.DefCompanyName;
      CompName.Focus();
    }

    private void L32_Dklik() {
      PartnerName.Value = SynStgsPartnerInfo.DefPartnerName;
      PartnerName.Focus();
    }

    private void L33_Dklik() {
      ContactNumber.Value = SynStgsPartnerInfo.DefContactNumber;
      ContactNumber.Focus();
    }

    private void L34_Dklik() {
      ContactEmail.Value = SynStgsPartnerInfo.DefContactEmail;
      ContactEmail.Focus();
    }

    private void K9_Klik(object sender, MouseEventArgs e) {
      // With no Java folder, both Java settings are reset, so nothing saved points at a missing
      // runtime.
      if (Fo.Exists("C:\\Users\\Public\\jre7byCybetix\\")) Stgs.PortableJavaPath = Fo.FoFixer(Stgs.PortableJavaPath);
      else {
        Stgs.HideJavaTerminal = 0;
        Stgs.PortableJavaPath = "";
      }
      // The checks run in field order, and the first failure returns without saving, leaving the
      // window open.
      if (VsX.vs(AfmCheck(true))) return;
      if (VsX.vs(SerialNumberCheck(true))) return;
      // Only one key may be filled; the info labels tie the License Key to a serial/USB link and
      // the Ethernet key to a network link.
      if (VsX.vs(LicenseKey.Value) && VsX.vs(LicenseEthernetKey.Value)) {
        Msgs.Mbox("Το [License Key] και [License Ethernet Key] είναι και τα 2 συμπληρωμένα", MessageBoxIcon.Exclamation);
        return;
      }
      if (VsX.vs(LicenseKeyIsValid(LicenseKey.Value, true, true))) {
        EncryptionKey.Focus();
        return;
      }
      if (VsX.vs(LicenseEthernetKeyIsValid(LicenseEthernetKey.Value, true, true))) {
        EncryptionKey.Focus();
        return;
      }
      if (VsX.vs(AESkeyIsValid(EncryptionKey.Value, true, true))) {
        EncryptionKey.Focus();
        return;
      }
      // The flags are cleared rather than refused, so the user can save even when Java or a valid
      // AES key is missing.
      if (!HideJavaValid) Stgs.HideJavaTerminal = 0;
      if (!EncryptionKeyValid) Stgs.Ezprocsyn.Upload = 0;
      SaveSynStgs(Stgs);
      Close();
    }

    //===-

    private void AfmWrng() {
      // The tooltip holds the check's message, and the icon shows only when that message is not
      // empty.
      AfmWarning.Tip1 = AfmCheck();
      AfmWarning.Visible = VsX.vs(AfmWarning.Tip1);
    }

    private string AfmCheck(bool wMsg = false) {
      // An empty AFM passes. A non-empty one must pass IsAfmIsValid2 and equal AFMbyFo, or the
      // mismatch text is returned. Focus moves to AFM on failure even when no message box is
      // shown.
      if (VsX.nvs(AFM.Value)) return "";
      if (!IsAfmIsValid2(AFM.ValueAsStr)) {
        Msgs.Mbox("Αδόκιμος ΑΦΜ", wMsg, MessageBoxIcon.Exclamation);
        AFM.Focus();
        return "Αδόκιμος ΑΦΜ";
      }
      var afmFromFo = AFMbyFo;
      if (afmFromFo == AFM.ValueAsStr) return "";
      var msg = "Ο ΑΦΜ [" + afmFromFo + "] του φακέλου είναι διαφορετικός" + "\r\nαπό τον ΑΦΜ [" + AFM.ValueAsStr + "] που εισάγατε";
      Msgs.Mbox(msg, wMsg, MessageBoxIcon.Exclamation);
      AFM.Focus();
      return msg;
    }

    //===-

    private void SerialNumberWrng() {
      SnWarning.Tip1 = SerialNumberCheck();
      SnWarning.Visible = VsX.vs(SnWarning.Tip1);
    }

    private string SerialNumberCheck(bool wMsg = false) {
      // This follows the AfmCheck pattern, but returns SerialNumberIsValid's own message for a
      // malformed value.
      if (VsX.nvs(SerialNumber.Value)) return "";
      var s = SerialNumberIsValid(SerialNumber.Value, true, wMsg);
      if (VsX.vs(s)) {
        SerialNumber.Focus();
        return s;
      }
      var snFromFo = SerialNumberByFo;
      if (snFromFo == SerialNumber.Value) return "";
      s = "Ο Serial Number [" + snFromFo + "] του φακέλου είναι διαφορετικός από τον Serial Number [" + SerialNumber.Value + "] που εισάγατε";
      Msgs.Mbox(s, wMsg, MessageBoxIcon.Exclamation);
      SerialNumber.Focus();
      return s;
    }

    //===-

    private void LicKeyWrng() {
      // When both keys are filled, both icons carry the conflict text; otherwise each key is
      // checked on its own.
      if (VsX.vs(LicenseKey.Value) && VsX.vs(LicenseEthernetKey.Value)) {
        LicenseKeyWarning.Tip1 = "Το [License Key] και [License Ethernet Key] είναι και τα 2 συμπληρωμένα";
        LicenseEthernetKeyWarning.Tip1 = LicenseKeyWarning.Tip1;
        LicenseKeyWarning.Visible = true;
        LicenseEthernetKeyWarning.Visible = true;
      }
      else {
        var s1 = LicenseKeyIsValid(LicenseKey.Value, true, false);
        LicenseKeyWarning.Visible = VsX.vs(s1);
        LicenseKeyWarning.Tip1 = s1;
        var s2 = LicenseEthernetKeyIsValid(LicenseEthernetKey.Value, true, false);
        LicenseEthernetKeyWarning.Visible = VsX.vs(s2);
        LicenseEthernetKeyWarning.Tip1 = s2;
      }
    }

    //===-

    static bool HideJavaValid => Fo.Exists("C:\\Users\\Public\\jre7byCybetix\\") && Fi.Exists(@"C:\Users\Public\jre7byCybetix\bin\java.exe");

    private void HideJavaTerminalMgt() {
      JfoWarning.Visible = !HideJavaValid;
      // The folder field shows only when hiding is requested and the Java runtime exists; its text
      // is either the fixed path or empty.
      JavaFolder.Visible = HideJavaTerminal.Value && !JfoWarning.Visible;
      JavaFolder.Value = JavaFolder.Visible ? "C:\\Users\\Public\\jre7byCybetix\\" : "";
    }

    //===-

    bool EncryptionKeyValid => VsX.nvs(AESkeyIsValid(Stgs.DeviceList.Device.EncryptionKey, false, false));

    void EncryptionKeyMgt() {
      // The Upload icon and the EncryptionKey icon show the same AES-key message.
      UploadWarning.Tip1 = AESkeyIsValid(Stgs.DeviceList.Device.EncryptionKey, true, false);
      UploadWarning.Visible = VsX.vs(UploadWarning.Tip1);
      EncryptionKeyWarning.Tip1 = UploadWarning.Tip1;
      EncryptionKeyWarning.Visible = VsX.vs(UploadWarning.Tip1);
    }

    //===-

    private void UpdateMe() {
      // If the download fails, the method returns and the app keeps running unchanged.
      if (!NetTools.DownloadFile(CybetixConfigFilenameWeb, CybetixConfigFilenameDL, true, HL + " updating")) return;
      var fq = SysFoFi.AppExe;
      var fopu = SysFoFi.ExeFo;
      var sb = new StringBuilder();
      _ = sb.AppendLine("@echo off");
      _ = sb.AppendLine("title " + AppNameByGuid());
      _ = sb.AppendLine("echo Please wait updating " + AppNameByGuid(AppGUID_CybetixConfig) + " ...");
      // Ten pings to localhost add a pause, so this process can quit before the script deletes its
      // running exe.
      _ = sb.AppendLine("ping -n 10 127.0.0.1 >nul");
      { _ = sb.AppendLine("del %1"); }//the old
      _ = sb.AppendLine("copy %2 %3 >nul");
      _ = sb.AppendLine("start " + TxtTools.dq2 + " %4");
      { _ = sb.AppendLine("del %2"); }//the new
      _ = sb.AppendLine("del %5");//this

      var fq2 = AppFoFi.FoAppStaticTemp + "UpdateMe.cmd";
      Fi.TextWrite(fq2, sb.ToStr().TrimxNLsEnd(), false);
      // Script arguments: %1 is the current exe, %2 is a file with the same name in the static
      // temp folder, %3 is the exe folder, %4 is the exe to restart, and %5 is the script itself.
      RunExeFile.Run(fq2, TxtTools.dq + fq + TxtTools.dq + " " + TxtTools.dq + AppFoFi.FoAppStaticTemp + Fi.ExtractFile(fq) + TxtTools.dq + " " + TxtTools.dq + fopu + TxtTools.dq + " " + TxtTools.dq + fq + TxtTools.dq + " " + TxtTools.dq + fq2 + TxtTools.dq);

      // The app quits so the script can replace the exe and restart it.
      WinTools.Quit(true);
    }

    //===-


  }
}
