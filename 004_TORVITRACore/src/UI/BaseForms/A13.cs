namespace TORVITRA.Core.UI.BaseForms
{

   /// <summary>
   /// A01's header and icons on a window of the derived form's own size (A11 is the full-screen
   /// one): the base of the selectors and of the other working forms.
   /// </summary>
   public class A13 : A01
   {
      protected A13()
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
         // A13
         // 
         this.Name = "A13";
         this.ResumeLayout(false);
      }
   }
}
