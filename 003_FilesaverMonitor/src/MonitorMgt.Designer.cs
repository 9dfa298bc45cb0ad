using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using TORVITRA.Core.UI.Ctrls;

namespace Filesaver.Monitor
  {
  partial class MonitorMgt
    {
    IContainer components;
    GridControl Kgrid;
    GridView Kview;
    Klab L1;
    Kubi Kneo;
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
      ComponentResourceManager resources = new (typeof(MonitorMgt));
      Kgrid = new GridControl();
      Kview = new GridView();
      L1 = new Klab();
      Kneo = new Kubi();
      ((ISupportInitialize)Kgrid).BeginInit();
      ((ISupportInitialize)Kview).BeginInit();
      SuspendLayout();

      Kgrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      Kgrid.Location = new Point(1, 82);
      Kgrid.MainView = Kview;
      Kgrid.Name = "Kgrid";
      Kgrid.Size = new Size(982, 578);
      Kgrid.TabIndex = 2;
      Kgrid.ViewCollection.AddRange(new BaseView[] { Kview });

      Kview.GridControl = Kgrid;
      Kview.Name = "Kview";

      L1.Align = HorizontalAlignment.Right;
      L1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      L1.Info = true;
      L1.Location = new Point(732, 2);
      L1.Name = "L1";
      L1.Size = new Size(240, 26);
      L1.TabIndex = 6;
      L1.Value = "List count";

      Kneo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      Kneo.Location = new Point(847, 40);
      Kneo.Name = "Kneo";
      Kneo.Size = new Size(120, 32);
      Kneo.TabIndex = 10;
      Kneo.Value = "New entry";
      Kneo.Klik += Kneo_Klik;

      ClientSize = new Size(984, 661);
      Controls.Add(Kneo);
      Controls.Add(Kgrid);
      Controls.Add(L1);
      FormBorderStyle = FormBorderStyle.Sizable;
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = true;
      MinimizeBox = true;
      Name = "MonitorMgt";
      Img3Klik += MonitorMgt_Img3Klik;
      Load += MonitorMgt_Load;
      Controls.SetChildIndex(L1, 0);
      Controls.SetChildIndex(Kgrid, 0);
      Controls.SetChildIndex(Kneo, 0);
      ((ISupportInitialize)Kgrid).EndInit();
      ((ISupportInitialize)Kview).EndInit();
      ResumeLayout(false);
      }
    }
  }
