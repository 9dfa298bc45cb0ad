using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace TORVITRA.Core.UI.Ctrls;


public partial class Kint
//------------------------
{
  private System.ComponentModel.IContainer components = null;
  
  
  protected override void Dispose(bool disposing)
  //-----------------------------
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent()
  //---------------------------------
  {
    ((System.ComponentModel.ISupportInitialize)(this.Tedit.Properties)).BeginInit();
    this.SuspendLayout();
    this.Tedit.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
    this.Tedit.Properties.Appearance.BorderColor = System.Drawing.Color.Silver;
    this.Tedit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
    this.Tedit.Properties.Appearance.Options.UseBackColor = true;
    this.Tedit.Properties.Appearance.Options.UseBorderColor = true;
    this.Tedit.Properties.Appearance.Options.UseFont = true;
    this.Tedit.Properties.Appearance.Options.UseForeColor = true;
    this.Tedit.Properties.Appearance.Options.UseTextOptions = true;
    this.Tedit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
    this.Tedit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
    this.Tedit.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Far;
    this.Tedit.Properties.DisplayFormat.FormatString = "n2";
    this.Tedit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
    this.Tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
    this.Tedit.Properties.Mask.EditMask = "n0";
    this.Tedit.Properties.Mask.MaskType = MaskType.Numeric;
    this.Tedit.Properties.Mask.UseMaskAsDisplayFormat = true;
    this.Name = "Kint";
    ((System.ComponentModel.ISupportInitialize)(this.Tedit.Properties)).EndInit();
    this.ResumeLayout(false);
  }

} //Class Kint
