/*
 * Shows a borderless dialog that asks for a user name, a password, or both. Callers set HL,
 * ShwUserName, ShwPassword and the defaults before showing it. The Load handler then hides unused
 * rows, fills captions from ABC.TxtTools and preloads the defaults, and Shown moves the focus.
 * After the dialog closes, OkPressed tells whether K1 was clicked, and UserName and Password read
 * back the text boxes.
 */
namespace TORVITRA.Core.UI.Auxiliaries;

/// <summary>
/// Credentials dialog.
/// </summary>
public class Credentials:BaseForms.F01
{
private System.ComponentModel.IContainer components;
private Ctrls.Kubi K2;
private Ctrls.Ktxt PasswordTxt;
private Ctrls.Ktxt UserNameTxt;
private Ctrls.Klab L3;
private Ctrls.Klab L2;
private Ctrls.Kubi K1;
private Ctrls.Klab L1;
private Ctrls.Kimg kimg1;
private System.Windows.Forms.Label Line1;
private System.Windows.Forms.Label Line2;
private System.Windows.Forms.Label Line3;
private System.Windows.Forms.Label Line4;

/// <summary>
/// Stays false unless K1_Klik runs, so any other way of closing the dialog reads as a cancel.
/// </summary>
public bool OkPressed {get;private set;}

public bool UserNamePwdMask { set {UserNameTxt.PwdMask=value;} }

public string HL {get;set;}

/// <summary>
/// These flags are read only in the Load and Shown handlers, so changing them after the form has
/// loaded does not change the layout.
/// </summary>
public bool ShwUserName{get;set;}=true;

public bool ShwPassword{get;set;}=true;

/// <summary>
/// Copied into the visible boxes at load, replacing any value set earlier through UserName or
/// Password.
/// </summary>
public string DefUserName {get;set;}

public string DefPassword {get;set;}

public string UserName { get{return UserNameTxt.Value;} set{UserNameTxt.Value=value;} }

public string Password { get{return PasswordTxt.Value;} set{PasswordTxt.Value=value;} }

//--------------------
public Credentials()
  {
  InitializeComponent();

  // Enter and Esc are routed to the inner buttons of the K1 and K2 controls.
  AcceptButton=K1.Button;
  CancelButton=K2.Button;
  }
//--------------------

private void Credentials_Load(object sender,System.EventArgs e)
  {
  // EnterToNextCtrl is turned off on the last visible box: the password box when shown, otherwise
  // the user name box.
  if(ShwPassword)
    PasswordTxt.EnterToNextCtrl=false;
  else if(ShwUserName)
    UserNameTxt.EnterToNextCtrl=false;

  Text=ABC.TxtTools.CredentialsTxt;
  L1.Value=(VsX.vs(HL) ? HL : Text);

  L2.Visible=ShwUserName;
  UserNameTxt.Visible=ShwUserName;
  if(ShwUserName)
      {
      L2.Value=ABC.TxtTools.UserNameTxt + ":";
      UserNameTxt.Value=(VsX.vs(DefUserName) ? DefUserName : "");
      }

  L3.Visible=ShwPassword;
  PasswordTxt.Visible=ShwPassword;
  if(ShwPassword)
      {
      L3.Value=ABC.TxtTools.PasswordTxt + ":";
      PasswordTxt.Value=(VsX.vs(DefPassword) ? DefPassword : "");
      }

  K1.Value=ABC.TxtTools.AcceptTxt;
  K2.Value=ABC.TxtTools.CancelTxt;
  }
//--------------------

private void Credentials_Shown(object sender,System.EventArgs e)
  {
  // Runs in Shown rather than Load so the form is visible when focus moves; a preset user name
  // sends the user straight to the password.
  if(ShwUserName && VsX.vs(DefUserName))
    PasswordTxt.Focus();
  }
//--------------------

private void K1_Klik(object sender,System.Windows.Forms.MouseEventArgs e)
  {
  // Set before Close so the caller can read it once the form has closed.
  OkPressed=true;
  Close();
  }
//--------------------

private void K2_Klik(object sender,System.Windows.Forms.MouseEventArgs e)
  {
  Close();
  }
//--------------------

protected override void Dispose(bool disposing)
  {
  if(disposing && components!=null)
    components.Dispose();
  base.Dispose(disposing);
  }
//--------------------

private void InitializeComponent()
  {
  System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(Credentials));
  Line1=new System.Windows.Forms.Label();
  Line2=new System.Windows.Forms.Label();
  Line3=new System.Windows.Forms.Label();
  Line4=new System.Windows.Forms.Label();
  kimg1=new Ctrls.Kimg();
  L1=new Ctrls.Klab();
  K1=new Ctrls.Kubi();
  PasswordTxt=new Ctrls.Ktxt();
  UserNameTxt=new Ctrls.Ktxt();
  L3=new Ctrls.Klab();
  L2=new Ctrls.Klab();
  K2=new Ctrls.Kubi();
  ((System.ComponentModel.ISupportInitialize)kimg1).BeginInit();
  SuspendLayout();

  Line1.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
  Line1.Dock=System.Windows.Forms.DockStyle.Left;
  Line1.Location=new System.Drawing.Point(0,2);
  Line1.Margin=new System.Windows.Forms.Padding(0);
  Line1.Name="Line1";
  Line1.Size=new System.Drawing.Size(2,261);
  Line1.TabIndex=9;

  Line2.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
  Line2.Dock=System.Windows.Forms.DockStyle.Right;
  Line2.Location=new System.Drawing.Point(482,2);
  Line2.Margin=new System.Windows.Forms.Padding(0);
  Line2.Name="Line2";
  Line2.Size=new System.Drawing.Size(2,261);
  Line2.TabIndex=10;

  Line3.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
  Line3.Dock=System.Windows.Forms.DockStyle.Top;
  Line3.Location=new System.Drawing.Point(0,0);
  Line3.Margin=new System.Windows.Forms.Padding(0);
  Line3.Name="Line3";
  Line3.Size=new System.Drawing.Size(484,2);
  Line3.TabIndex=11;

  Line4.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
  Line4.Dock=System.Windows.Forms.DockStyle.Bottom;
  Line4.Location=new System.Drawing.Point(0,263);
  Line4.Margin=new System.Windows.Forms.Padding(0);
  Line4.Name="Line4";
  Line4.Size=new System.Drawing.Size(484,2);
  Line4.TabIndex=12;

  kimg1.Image=Properties.Resources.Key;
  kimg1.Location=new System.Drawing.Point(12,221);
  kimg1.Name="kimg1";
  kimg1.Size=new System.Drawing.Size(32,32);

  L1.Location=new System.Drawing.Point(66,37);
  L1.Name="L1";
  L1.Size=new System.Drawing.Size(352,26);
  L1.TabIndex=13;
  L1.Value="Διαπιστευτήρια";

  K1.Location=new System.Drawing.Point(218,204);
  K1.Name="K1";
  K1.Size=new System.Drawing.Size(90,32);
  K1.TabIndex=12;
  K1.Klik+=new System.Windows.Forms.MouseEventHandler(K1_Klik);

  PasswordTxt.Location=new System.Drawing.Point(218,136);
  PasswordTxt.Name="PasswordTxt";
  PasswordTxt.PwdMask=true;
  PasswordTxt.Size=new System.Drawing.Size(200,26);
  PasswordTxt.TabIndex=9;
  PasswordTxt.Value=null;

  UserNameTxt.Location=new System.Drawing.Point(218,95);
  UserNameTxt.Name="UserNameTxt";
  UserNameTxt.Size=new System.Drawing.Size(200,26);
  UserNameTxt.TabIndex=8;
  UserNameTxt.Value=null;

  L3.Location=new System.Drawing.Point(66,136);
  L3.Name="L3";
  L3.Size=new System.Drawing.Size(146,26);
  L3.TabIndex=10;
  L3.Value="Κωδικός πρόσβασης :";

  L2.Location=new System.Drawing.Point(66,95);
  L2.Name="L2";
  L2.Size=new System.Drawing.Size(146,26);
  L2.TabIndex=11;
  L2.Value="Όνομα χρήστη :";

  K2.Location=new System.Drawing.Point(328,204);
  K2.Name="K2";
  K2.Size=new System.Drawing.Size(90,32);
  K2.TabIndex=5;
  K2.Klik+=new System.Windows.Forms.MouseEventHandler(K2_Klik);

  BackColor=System.Drawing.Color.FromArgb(83,102,127);
  ClientSize=new System.Drawing.Size(484,265);
  Controls.Add(kimg1);
  Controls.Add(L1);
  Controls.Add(K1);
  Controls.Add(PasswordTxt);
  Controls.Add(UserNameTxt);
  Controls.Add(L3);
  Controls.Add(L2);
  Controls.Add(K2);
  Controls.Add(Line1);
  Controls.Add(Line2);
  Controls.Add(Line3);
  Controls.Add(Line4);
  FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
  Icon=(System.Drawing.Icon)resources.GetObject("$this.Icon");
  MoveFromBody=true;
  Name="Credentials";
  Text="Διαπιστευτήρια";
  Load+=new System.EventHandler(Credentials_Load);
  Shown+=new System.EventHandler(Credentials_Shown);
  ((System.ComponentModel.ISupportInitialize)kimg1).EndInit();
  ResumeLayout(false);
  }
//--------------------
}
