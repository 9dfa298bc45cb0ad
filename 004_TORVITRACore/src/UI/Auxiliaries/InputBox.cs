/*
 * Builds a small fixed dialog in code, with a prompt label, one text box and OK/Cancel buttons,
 * and shows it modally. Callers set Title, PromptText, Value, AsPwd and optionally ParForm, then
 * call Shw. Shw returns the DialogResult and writes the trimmed text back into Value.
 */
namespace TORVITRA.Core.UI.Auxiliaries;

/// <summary>
/// Display Input Box.
/// </summary>
public class InputBox
{
  public string Title {get;set;}
  public string PromptText {get;set;}
  public string Value {get;set;}
  public bool AsPwd {get;set;}
  /// <summary>
  /// When set, the dialog is centred on this form and shown with it as owner.
  /// </summary>
  public System.Windows.Forms.Form ParForm {get;set;}

  private readonly BaseForms.F00 f            = new BaseForms.F00();
  private readonly System.Windows.Forms.Label l               = new System.Windows.Forms.Label();
  private readonly System.Windows.Forms.TextBox t             = new System.Windows.Forms.TextBox();
  private readonly System.Windows.Forms.Button b1             = new System.Windows.Forms.Button();
  private readonly System.Windows.Forms.Button b2             = new System.Windows.Forms.Button();

//--------------------
  public InputBox()
    {
    // Value is left null; Shw passes it through vs before using it.
    Title=AppsPubs.AppCaption;
    PromptText="";
    AsPwd=false;
    }
//--------------------

  public System.Windows.Forms.DialogResult Shw()
    {
    f.Text=Title;
    l.Text=PromptText;
    if(Value.vs())
      {
      t.Text=Value;
      // Puts the caret after the preset text with nothing selected, e.g. Value "abc" puts the
      // caret at index 3.
      t.Select(Value.Length,0);
      }
    t.BackColor=System.Drawing.Color.WhiteSmoke;
    t.UseSystemPasswordChar=AsPwd;

    b1.Text=ABC.TxtTools.ToEn("Αποδοχή","OK");
    b1.DialogResult=System.Windows.Forms.DialogResult.OK;

    b2.Text=ABC.TxtTools.ToEn("Άκυρο","Cancel");
    b2.DialogResult=System.Windows.Forms.DialogResult.Cancel;

    // A two-line prompt starts 14 px higher, at y 6 instead of 20, so its second line stays above
    // the text box at y 38.
    l.SetBounds(9,20 - (PromptText.Contains("\r\n") ? 14 : 0),372,13);
    t.SetBounds(10,38,372,20);
    b1.SetBounds(228,72,75,23);
    b2.SetBounds(309,72,75,23);

    l.AutoSize=true;

    t.Anchor|=System.Windows.Forms.AnchorStyles.Right;
    b1.Anchor=System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
    b2.Anchor=System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

    f.ClientSize=new System.Drawing.Size(396,107);
    f.Controls.AddRange(new System.Windows.Forms.Control[]{l,t,b1,b2});
    // Sized after the auto-sized label has been added. The width is at least 472, or the label's
    // right edge plus 10 if larger: a label ending at 500 gives 510.
    f.ClientSize=new System.Drawing.Size(System.Math.Max(472,l.Right+10),f.ClientSize.Height);
    f.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
    f.MinimizeBox=false;
    f.MaximizeBox=false;
    f.AcceptButton=b1;
    f.CancelButton=b2;
    f.ShowInTaskbar=false;

    System.Windows.Forms.DialogResult r;
    if(ParForm==null)
      r=f.ShowDialog();
    else
      {
      f.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
      r=f.ShowDialog(ParForm);
      }
    // Value is overwritten whichever button closed the form, so callers should check the returned
    // result.
    Value=t.Text.Trimx();
    return r;
    }
//--------------------
}
