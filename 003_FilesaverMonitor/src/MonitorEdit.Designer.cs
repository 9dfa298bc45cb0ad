using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORVITRA.Core.UI.Ctrls;

namespace Filesaver.Monitor
  {
  partial class MonitorEdit
    {
    IContainer components;
    Klab L1;
    Klab L2;
    Klab L3;
    Klab L4;
    Klab L5;
    Klab L6;
    Klab L7;
    Kck On;
    Kint Order;
    Ktxt Group;
    Ktxt Identifier;
    Ktxt Alias;
    Kint Tolerance;
    KistCk Audit;
    Kubi K1;
    Kubi K2;
    Kubi K3;
    protected override void Dispose( bool disposing )
      {
      if ( disposing && components != null )
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }
    void InitializeComponent()
      {
      L1 = new Klab();
      L2 = new Klab();
      L3 = new Klab();
      L4 = new Klab();
      L5 = new Klab();
      L6 = new Klab();
      L7 = new Klab();
      On = new Kck();
      Order = new Kint();
      Group = new Ktxt();
      Identifier = new Ktxt();
      Alias = new Ktxt();
      Tolerance = new Kint();
      Audit = new KistCk();
      K1 = new Kubi();
      K2 = new Kubi();
      K3 = new Kubi();
      SuspendLayout();

      L1.Location = new Point(12, 68);
      L1.Name = "L1";
      L1.Size = new Size(140, 26);
      L1.TabIndex = 2;
      L1.Value = "On:";

      L2.Location = new Point(12, 100);
      L2.Name = "L2";
      L2.Size = new Size(140, 26);
      L2.TabIndex = 2;
      L2.Value = "Order:";

      L3.Location = new Point(12, 132);
      L3.Name = "L3";
      L3.Size = new Size(140, 26);
      L3.TabIndex = 2;
      L3.Value = "Gruop:";

      L4.Location = new Point(12, 196);
      L4.Name = "L4";
      L4.Size = new Size(140, 26);
      L4.TabIndex = 2;
      L4.Value = "Identifier:";

      L5.Location = new Point(12, 164);
      L5.Name = "L5";
      L5.Size = new Size(140, 26);
      L5.TabIndex = 2;
      L5.Value = "Alias:";

      L6.Location = new Point(12, 228);
      L6.Name = "L6";
      L6.Size = new Size(140, 26);
      L6.TabIndex = 2;
      L6.Value = "Tolerance:";

      L7.Location = new Point(12, 266);
      L7.Name = "L7";
      L7.Size = new Size(140, 26);
      L7.TabIndex = 2;
      L7.Value = "Audit:";

      On.Location = new Point(158, 68);
      On.Name = "On";
      On.Size = new Size(18, 26);
      On.TabIndex = 0;
      On.TabStop = false;

      Order.Location = new Point(158, 100);
      Order.Name = "Order";
      Order.OutLimitsText = null;
      Order.Size = new Size(58, 26);
      Order.TabIndex = 1;

      Group.Location = new Point(158, 132);
      Group.Name = "Group";
      Group.Size = new Size(240, 26);
      Group.TabIndex = 2;

      Identifier.Location = new Point(158, 196);
      Identifier.Name = "Identifier";
      Identifier.Size = new Size(240, 26);
      Identifier.TabIndex = 4;

      Alias.Location = new Point(158, 164);
      Alias.Name = "Alias";
      Alias.Size = new Size(240, 26);
      Alias.TabIndex = 3;

      Tolerance.Location = new Point(158, 228);
      Tolerance.Name = "Tolerance";
      Tolerance.OutLimitsText = null;
      Tolerance.Size = new Size(58, 26);
      Tolerance.TabIndex = 5;

      Audit.ChkBoxOnly = false;
      Audit.Location = new Point(158, 266);
      Audit.Name = "Audit";
      Audit.Size = new Size(194, 195);
      Audit.TabIndex = 6;
      Audit.TabStop = false;

      K1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      K1.Location = new Point(12, 437);
      K1.Name = "K1";
      K1.Size = new Size(70, 32);
      K1.TabIndex = 8;
      K1.Value = "Delete";
      K1.Klik += K1_Klik;

      K2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      K2.Location = new Point(586, 437);
      K2.Name = "K2";
      K2.Size = new Size(110, 32);
      K2.TabIndex = 8;
      K2.Value = "Accept";
      K2.Klik += K2_Klik;

      K3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      K3.Location = new Point(702, 437);
      K3.Name = "K3";
      K3.Size = new Size(110, 32);
      K3.TabIndex = 8;
      K3.Value = "Cancel";
      K3.Klik += K3_Klik;

      ClientSize = new Size(824, 481);
      Controls.Add(K1);
      Controls.Add(K3);
      Controls.Add(K2);
      Controls.Add(Audit);
      Controls.Add(Alias);
      Controls.Add(Identifier);
      Controls.Add(Group);
      Controls.Add(Tolerance);
      Controls.Add(Order);
      Controls.Add(On);
      Controls.Add(L7);
      Controls.Add(L6);
      Controls.Add(L5);
      Controls.Add(L4);
      Controls.Add(L3);
      Controls.Add(L2);
      Controls.Add(L1);
      Name = "MonitorEdit";
      Text = "FSPCedit";
      Load += MonitorEdit_Load;
      Controls.SetChildIndex(L1, 0);
      Controls.SetChildIndex(L2, 0);
      Controls.SetChildIndex(L3, 0);
      Controls.SetChildIndex(L4, 0);
      Controls.SetChildIndex(L5, 0);
      Controls.SetChildIndex(L6, 0);
      Controls.SetChildIndex(L7, 0);
      Controls.SetChildIndex(On, 0);
      Controls.SetChildIndex(Order, 0);
      Controls.SetChildIndex(Tolerance, 0);
      Controls.SetChildIndex(Group, 0);
      Controls.SetChildIndex(Identifier, 0);
      Controls.SetChildIndex(Alias, 0);
      Controls.SetChildIndex(Audit, 0);
      Controls.SetChildIndex(K2, 0);
      Controls.SetChildIndex(K3, 0);
      Controls.SetChildIndex(K1, 0);
      ResumeLayout(false);
      }
    }
  }
