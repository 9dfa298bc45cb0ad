/*
 * Dialog for one geographic point, showing read-only latitude and longitude, a pin choice and a
 * description. The caller reads ButtonNum after it closes: 1 for save, 2 for delete, or 0 if the
 * window was closed any other way.
 */
using System;
using System.Windows.Forms;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.BaseForms;
namespace TORVITRA.Core.Geo
{
   // CLASS ATTRIBUTES
   // ----------------
   internal sealed partial class GeoPinMgt : F01 //Form
   {
      internal byte ButtonNum { get; private set; }

      /// <summary>
      /// A null image is ignored, so the designer's default picture stays.
      /// </summary>
      internal System.Drawing.Image LogoImage { set { if (value == null) return; else Img.Image = value; } }

      internal GeoPinMgt()
      {
         InitializeComponent();
      }

      private void GeoPinMgt_Load(object sender, System.EventArgs e)
      {
         F4.SentToEnd(true);
      }

      // Κουμπιά
      private void K1_Klik(object sender, MouseEventArgs e) { ButtonNum = 2; Close(); }      // Διαγραφή
      private void K2_Klik(object sender, MouseEventArgs e)                                  // Αποθήκευση
      {
         // An empty description blocks saving and keeps the dialog open with a warning, so
         // ButtonNum is not set.
         if (VsX.nvs(this.F4.Value))
         {
            F4.SentToEnd(true);
            Msgs.Mbox("Κενή περιγραφή", MessageBoxIcon.Warning);
            return;
         }
         ButtonNum = 1; Close();
      }

   }// GeoPinMgt
}
