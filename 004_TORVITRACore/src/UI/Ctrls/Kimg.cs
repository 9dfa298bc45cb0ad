using System;
using System.ComponentModel;
using System.Windows.Forms;


//---------------------------------------------------------------------------------

namespace TORVITRA.Core.UI.Ctrls;


/// <summary>
/// A custom PictureBox control with enhanced functionality and properties.
/// </summary>
[Category("TORVITRA")]
[ToolboxItem(true)]
[DefaultEvent(nameof(Klik))]
public class Kimg : PictureBox
//-----------------------------
{
  private string? tip1;
  private string? tip2;

  private readonly ToolTip toolTip = new();
  

  /// <summary>
  /// Occurs when the control is clicked by the user.
  /// </summary>
  [Category("TORVITRA")]
  public event Action? Klik;


  /// <summary>
  /// Gets or sets the cursor that is displayed when the mouse pointer is over the control.
  /// </summary>
  [Category("TORVITRA")]
  [DefaultValue(typeof(Cursor), nameof(Cursors.Hand))]
  public override Cursor Cursor 
  { 
    get => base.Cursor;
    set => base.Cursor = value;
  }


  /// <summary>
  /// Gets or sets the size mode of the image.
  /// </summary>
  [Category("TORVITRA")]
  [DefaultValue(typeof(PictureBoxSizeMode), nameof(PictureBoxSizeMode.Zoom))]
  public new PictureBoxSizeMode SizeMode 
  { 
    get => base.SizeMode;
    set => base.SizeMode = value;
  }


  /// <inheritdoc cref="TabStop"/>
  [DefaultValue(false)]
  public new bool TabStop { get; set; }


  /// <inheritdoc cref="TabIndex"/>
  [DefaultValue(0)]
  public new int TabIndex { get; set; }


  /// <summary>
  /// Primary tooltip text, shown prefixed with '·'.
  /// </summary>
  [Category("TORVITRA")]
  [DefaultValue(null)]
  public string? Tip1
  {
    get => tip1;
    set
    {
      tip1 = value;
      SetTip();
    }
  }


  /// <summary>
  /// Secondary tooltip text, shown prefixed with '··' when no primary text is set.
  /// </summary>
  [Category("TORVITRA")]
  [DefaultValue(null)]
  public string? Tip2
  {
    get => tip2;
    set
    {
      tip2 = value;
      SetTip();
    }
  }


  /// <summary>
  /// Initializes a new instance of the <see cref="Kimg"/> class.
  /// </summary>
  public Kimg()
  {
    Cursor = Cursors.Hand;

    TabStop = false;
    // The hidden TabStop property only stores the designer value; the base property must be set
    // separately so the picture is skipped by keyboard focus.
    base.TabStop = TabStop;

    TabIndex = 0;
    base.TabIndex = 0;

    SizeMode = PictureBoxSizeMode.Zoom;

    // Klik carries no sender or arguments; handlers needing the source must capture the control
    // themselves.
    Click += (sender, args) =>
    {
      Klik?.Invoke();
    };
  }


  //-------------------------
  private void SetTip()
  //-------------------------
  {
    // Tooltips are not attached while hosted in the designer, so setting Tip1 or Tip2 there
    // changes only the stored text.
    if (DesignMode) return;


    // Tip1 takes precedence: when it passes vs(), Tip2 is ignored even if set.
    if (tip1!.vs())
    {
      toolTip.SetToolTip(this, tip1!.vs() ? $"· {tip1}" : null);
    }
    else if (tip2!.vs())
    {
      toolTip.SetToolTip(this, tip2!.vs() ? $"·· {tip2}" : null);
    }
    else
      toolTip.SetToolTip(this, "");
  }

} //Class Kimg
