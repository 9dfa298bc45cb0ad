/*
 * Borderless, darker variant of A01. Its constructor applies its own designer settings, then
 * switches on the inherited FullScreen mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.BaseForms
{

   public class A11 : A01
   {
      protected A11()
      {
         InitializeComponent();
         FullScreen = true;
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
         // A11
         // 
         this.BackColor = Color.FromArgb(32, 50, 74);
         this.ClientSize = new Size(840, 520);
         this.FormBorderStyle = FormBorderStyle.None;
         this.MaximumSize = new Size(0, 0);
         this.MinimumSize = new Size(0, 0);
         this.Name = "A11";
         this.ResumeLayout(false);
      }
   }
}
