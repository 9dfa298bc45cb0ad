using System.Windows.Forms;

namespace TORVITRA.Core.UI.BaseForms
{

   /// <summary>
   /// A01's header and icons on a fixed-size dialog in the middle of the screen: the base of the small
   /// forms that ask for one thing (the licence activation form).
   /// </summary>
   public class A10 : A01
   {
      protected A10()
      {
         InitializeComponent();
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
         this.SuspendLayout();
         // 
         // A10
         // 
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Name = "A10";
         this.ResumeLayout(false);
      }
   }
}
