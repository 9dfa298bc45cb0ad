/*
 * Dialog for editing one monitor record. Set Rec before the form loads, because Load binds every
 * control to it. Cancel (K3) only closes. Accept (K2) writes the audit selection, copies the
 * edited record into the original, raises Accept and closes. Delete (K1) raises Delete with the
 * record id after the user confirms, and leaves closing to the handler.
 */
using System;
using System.Windows.Forms;

using TORVITRA.Core;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.WeekDays;

using static TORVITRA.Core.AppsPubs;
using static TORVITRA.Core.UI.Auxiliaries.Msgs;

namespace Filesaver.Monitor
  {
  internal sealed partial class MonitorEdit : A01
    {
    MonitorRec recOrig, recTmp;
    internal MonitorRec Rec
      {
      private get => recTmp;
      set
        {
        // The controls edit recTmp, the result of Clonos. recOrig gets those edits only through
        // the CopyPropertiesTo call in K2_Klik.
        recTmp = value.Clonos();
        recOrig = value;
        }
      }
    internal event Action<int> Delete;
    internal event Action Accept;
    internal MonitorEdit()
      {
      InitializeComponent();
      }
    void MonitorEdit_Load( object sender, System.EventArgs e )
      {
      Text = $"{AppCaption} : TORVITRA software by {CompanyTools.AktinaComp}";
      HL = "Modify";

      On.Bind<MonitorRec>( Rec );
      Order.Bind<MonitorRec>( Rec );
      Group.Bind<MonitorRec>( Rec );
      Alias.Bind<MonitorRec>( Rec );
      Identifier.Bind<MonitorRec>( Rec );
      Tolerance.Bind<MonitorRec>( Rec );

      // Audit is not bound like the other controls. It is filled from Rec.Audit here and converted
      // back with the same "," separator in K2_Klik.
      Audit.C3chk = RSTools.C3chk<byte>(WeekdaysTools.WeekdaysC2, WeekdaysTools.ComplexToStrList(Rec.Audit), ",");
      }
    void K1_Klik( object sender, MouseEventArgs e )
      {
      // The prompt shows the alias, plus the identifier in brackets when it passes VsX.vs. For
      // example, alias "Docs" with identifier "X1" shows "Docs [X1]".
      if( (Alias.Value + ( VsX.vs(Identifier.Value) ? $" [{Identifier.Value}]" : "" )).MbDelete() != DialogResult.Yes)
        {
        return;
        }
      Delete?.Invoke(Rec.Id);
      }
    void K2_Klik( object sender, MouseEventArgs e )
      {
      // Audit is written first so that the copy into recOrig includes it.
      Rec.Audit = WeekdaysTools.ListToComplex(Audit.ToIDsStrs(),",");
      recTmp.CopyPropertiesTo(recOrig);
      Accept?.Invoke();
      Close();
      }
    void K3_Klik( object sender, MouseEventArgs e )
      {
      Close();
      }
    }
  }
