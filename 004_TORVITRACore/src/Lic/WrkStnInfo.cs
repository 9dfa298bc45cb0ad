/*
 * Collects workstation details for a license request: PC name, user name, an OS, CPU and memory
 * summary, and the HWIDx2 hardware id, each set by a property initializer when an instance is
 * created. ShowWSID asks for a name and stores it as UserName when one is given. It then
 * serializes the object and shows the text read-only in a Notes window, whose third image button
 * copies that text to the clipboard.
 */
using System;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI;
using TORVITRA.Core.WinInfra;
using TORVITRA.Core.XML;
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.Lic
{
   [Serializable]
   public class WrkStnInfo
   {
      public string PcName { get; set; } = SysIdentity.PcName;
      public string UserName { get; set; } = WinUsersTools.UserName;
      public string SysInfo { get; set; } = ForLicStr;

      /// <summary>
      /// Gives "&lt;CPU name&gt;, &lt;n&gt; core(s), &lt;memory&gt;GB", with "s" only when the core
      /// count isn't 1; N0 prints the memory with no decimals and with group separators.
      /// </summary>
      public static string HWStr => $@"{SysIdentity.CPUname}, {
         SysIdentity.CPUcores
      } core{(SysIdentity.CPUcores == 1 ? $"" : $"s")}, {
         SysIdentity.TotalPhysicalMemory(true):N0}GB";

      public static string ForLicStr => $@"{SysIdentity.OSDesc}, {HWStr}";

      /// <summary>
      /// HWIDx2 caches its value, so every instance in one process gets the same id.
      /// </summary>
      public string HWID { get; set; } = HWIDx2.HWID;

      public static string WSIDtxt = TxtTools.ToEn(@"Αναγνωριστικό του Η/Υ για την λήψη ΝΕΑΣ άδειας",
                                                   @"Work station id for NEW license");

      public static void ShowWSID()
      {
         var ib = new InputBox
                  {
                     PromptText = TxtTools.ToEn(@"Δώστε ένα όνομα", @"Give a name"),
                     Value = WinUsersTools.UserName,
                  };

         // Any result other than OK ends here without showing anything.
         if (ib.Shw() != System.Windows.Forms.DialogResult.OK) return;

         var wsi = new WrkStnInfo();

         // An input for which vs() fails keeps the Windows user name set by the initializer.
         if (ib.Value.vs()) wsi.UserName = ib.Value;

         // The lambda below captures this string, so the copy button puts exactly the displayed
         // text on the clipboard.
         var str = wsi.Serialize(true, true);

         var nd = new Notes
                  {
                     FormCap = AppsPubs.AppCaption,
                     HL = WSIDtxt,
                     ReadOnly = true,
                     Img3 = true,
                     ImgTip3 = TxtTools.CopyToClipboardTxt,
                     Memo =
                     {
                        ForeColorOn = true,
                        ForeColor = ColorsTools.FbgDarker,
                        BackColor = ColorsTools.HaysFonto,
                        BackColorOn = true,
                        FontSet = FontTools.Consolas(11.25f),
                        Value = str,
                     }
                  };

         nd.Img3Klik += () =>
                        {
                           var txt = API.SetToClipboard(str);
                           // The confirmation is shown only when SetToClipboard reports success; a
                           // failure shows nothing.
                           if (txt)
                              Msgs.Mbox(TxtTools.ToEn(@"Το αναγνωριστικό του Η/Υ βρίσκεται στο clipboard",
                                                      @"The work station id is on the clipboard"));
                     };

         nd.Shw();
      }
   }
}
