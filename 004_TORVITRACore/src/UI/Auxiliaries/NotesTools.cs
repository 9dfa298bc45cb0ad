using TORVITRA.Core.WinInfra;

namespace TORVITRA.Core.UI.Auxiliaries
{
   public static class NotesTools
   {
      /// <summary>
      /// Shows the text, read-only, in a note headed hl; icon 3 copies it to the clipboard.
      /// </summary>
      public static void ToNote(string text, string hl)
      {
         var n = new Notes
                 {
                    FormCap = AppsPubs.AppCaption,
                    HL = hl,
                    ReadOnly = true,
                    Img3 = true,
                    ImgTip3 = TxtTools.CopyToClipboardTxt,
                    Memo = { Value = text ?? "" }
                 };
         n.Img3Klik += () => API.SetToClipboard(text ?? "");
         n.Shw();
      }
   }
}
