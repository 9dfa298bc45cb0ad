using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;


//---------------------------------------------------------------------------------

namespace TORVITRA.Core.UI.Ctrls;


/// <summary>
/// Represents a custom integer input control, extending the functionality of Knum.
/// Provide specific behavior for integer format and validation.
/// </summary>
[Category("TORVITRA")]
[ToolboxItem(true)]
public partial class Kint : Knum
//------------------------------
{
  /// <summary>
  /// Indicates whether the input should be masked for password usage.
  /// Hides this property, as it is not relevant for integer input.
  /// </summary>
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public new bool PwdMask 
  { 
    get => false;
    // Any assignment forces masking off, so the designer or code can never turn it on for integer
    // input.
    set => base.PwdMask = false;
  }

  /// <summary>
  /// Represents the number of decimal digits allowed in the input.
  /// Always set to 0 for integer input, hides this property.
  /// </summary>
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public new byte Digits 
  { 
    get => base.Digits;
    // Assignments are ignored so the zero set in the constructor stays in force.
    set {}
  }


  /// <summary>
  /// Gets or sets the integer value represented by the input control.
  /// </summary>
  [Category("TORVITRA")]
  [DefaultValue(null)]
  public int? Value
  {
    // Reads and writes go through the nullable integer value of the base class; null means an
    // empty field.
    get => ValueIntN;
    set => ValueIntN = value;
  }


  public Kint()
  {
    InitializeComponent();

    // Set after InitializeComponent so no decimals are allowed regardless of what the designer
    // code applied.
    base.Digits = 0;
  }
} 
