using System.Drawing;
using System.Windows.Forms;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.UI.Auxiliaries
{
   /// <summary>
   /// A text in a window: the header HL over a multi-line box (Memo) that fills the rest; icon 3 is the
   /// caller's action on the text (copy, paste), set by Img3, ImgTip3 and Img3Klik.
   /// </summary>
   public class Notes : A13
   {
      public Notes()
      {
         InitializeComponent();
      }

      /// <summary>
      /// The text box of the note: its Value is the text.
      /// </summary>
      public Kmem Memo { get; private set; }

      public bool ReadOnly
      {
         get => Memo.ReadOnly;
         set => Memo.ReadOnly = value;
      }

      /// <summary>
      /// Always a dialog, in SDI and MDI alike: the caller reads Memo.Value once the note is closed.
      /// </summary>
      public override bool Shw(Form parForm = null)
      {
         AppsPubs.OpenedFrom = this;
         Text = Text.vs() ? Text : AppsPubs.AppCaption;

         if (parForm == null)
            ShowDialog();
         else
            ShowDialog(parForm);

         return false;
      }

      private System.ComponentModel.IContainer components;

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.Memo = new Kmem();
         this.SuspendLayout();
         // 
         // Memo
         // 
         this.Memo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.Memo.Location = new Point(12, 50);
         this.Memo.Name = "Memo";
         this.Memo.Size = new Size(616, 418);
         this.Memo.TabIndex = 0;
         // 
         // Notes
         // 
         this.ClientSize = new Size(640, 480);
         this.Controls.Add(this.Memo);
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Name = "Notes";
         this.ResumeLayout(false);
      }
   }
}
