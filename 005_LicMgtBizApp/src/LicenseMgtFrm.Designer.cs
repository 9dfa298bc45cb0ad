namespace LicMgt.BizApp
{
partial class LicenseMgtFrm
{
/// <summary>
/// Required designer variable.
/// </summary>
private System.ComponentModel.IContainer components=null;

/// <summary>
/// Clean up any resources being used.
/// </summary>
/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
protected override void Dispose(bool disposing)
{
if(disposing && (components != null)) { components.Dispose(); }
base.Dispose(disposing);
}

#region Component Designer generated code

/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
this.K2=new TORVITRA.Core.UI.Ctrls.Kubi();
this.T4=new TORVITRA.Core.UI.Ctrls.Ktxt();
this.T1=new TORVITRA.Core.UI.Ctrls.Ktxt();
this.L1=new TORVITRA.Core.UI.Ctrls.Klab();
this.L4=new TORVITRA.Core.UI.Ctrls.Klab();
this.T2=new TORVITRA.Core.UI.Ctrls.Ktxt();
this.L2=new TORVITRA.Core.UI.Ctrls.Klab();
this.T3=new TORVITRA.Core.UI.Ctrls.Ktxt();
this.L3=new TORVITRA.Core.UI.Ctrls.Klab();
this.Info=new TORVITRA.Core.UI.Ctrls.Kimg();
this.L0=new TORVITRA.Core.UI.Ctrls.Klab();
((System.ComponentModel.ISupportInitialize)(this.Info)).BeginInit();
this.SuspendLayout();
// 
// K2
// 
this.K2.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.K2.Location=new System.Drawing.Point(51, 434);
this.K2.Name="K2";
this.K2.Size=new System.Drawing.Size(360, 32);
this.K2.TabIndex=2;
// 
// T4
// 
this.T4.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.T4.Location=new System.Drawing.Point(12, 317);
this.T4.Name="T4";
this.T4.Size=new System.Drawing.Size(439, 26);
this.T4.TabIndex=3;
// 
// T1
// 
this.T1.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.T1.Location=new System.Drawing.Point(12, 92);
this.T1.Name="T1";
this.T1.ReadOnly=true;
this.T1.Size=new System.Drawing.Size(439, 26);
this.T1.TabIndex=4;
this.T1.TabStop=false;
// 
// L1
// 
this.L1.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.L1.Location=new System.Drawing.Point(12, 65);
this.L1.Name="L1";
this.L1.Size=new System.Drawing.Size(439, 26);
this.L1.TabIndex=5;
this.L1.Value="L1";
// 
// L4
// 
this.L4.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.L4.Location=new System.Drawing.Point(12, 290);
this.L4.Name="L4";
this.L4.Size=new System.Drawing.Size(439, 26);
this.L4.TabIndex=5;
this.L4.Value="L4";
// 
// T2
// 
this.T2.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.T2.Location=new System.Drawing.Point(12, 167);
this.T2.Name="T2";
this.T2.ReadOnly=true;
this.T2.Size=new System.Drawing.Size(439, 26);
this.T2.TabIndex=4;
this.T2.TabStop=false;
// 
// L2
// 
this.L2.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.L2.Location=new System.Drawing.Point(12, 140);
this.L2.Name="L2";
this.L2.Size=new System.Drawing.Size(439, 26);
this.L2.TabIndex=5;
this.L2.Value="L2";
// 
// T3
// 
this.T3.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.T3.Location=new System.Drawing.Point(13, 242);
this.T3.Name="T3";
this.T3.ReadOnly=true;
this.T3.Size=new System.Drawing.Size(439, 26);
this.T3.TabIndex=6;
this.T3.TabStop=false;
// 
// L3
// 
this.L3.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.L3.Location=new System.Drawing.Point(13, 215);
this.L3.Name="L3";
this.L3.Size=new System.Drawing.Size(439, 26);
this.L3.TabIndex=7;
this.L3.Value="L3";
// 
// Info
// 
this.Info.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
this.Info.Image=global::LicMgt.BizApp.Properties.Resources.Info16;
this.Info.Location=new System.Drawing.Point(443, 480);
this.Info.Name="Info";
this.Info.Size=new System.Drawing.Size(16, 16);
// 
// L0
// 
this.L0.Align=System.Windows.Forms.HorizontalAlignment.Center;
this.L0.BackColor=global::System.Drawing.Color.Red;
this.L0.BackColorOn=true;
this.L0.Location=new System.Drawing.Point(339, 12);
this.L0.Name="L0";
this.L0.Size=new System.Drawing.Size(113, 26);
this.L0.TabIndex=25;
this.L0.Value="WMI is off";
// 
// LicenseMgtFrm
// 
this.ClientSize=new System.Drawing.Size(464, 501);
this.Controls.Add(this.L0);
this.Controls.Add(this.Info);
this.Controls.Add(this.L3);
this.Controls.Add(this.T3);
this.Controls.Add(this.L4);
this.Controls.Add(this.L2);
this.Controls.Add(this.L1);
this.Controls.Add(this.T2);
this.Controls.Add(this.T1);
this.Controls.Add(this.T4);
this.Controls.Add(this.K2);
this.Name="LicenseMgtFrm";
this.Text="LicenseForm";
this.Controls.SetChildIndex(this.K2, 0);
this.Controls.SetChildIndex(this.T4, 0);
this.Controls.SetChildIndex(this.T1, 0);
this.Controls.SetChildIndex(this.T2, 0);
this.Controls.SetChildIndex(this.L1, 0);
this.Controls.SetChildIndex(this.L2, 0);
this.Controls.SetChildIndex(this.L4, 0);
this.Controls.SetChildIndex(this.T3, 0);
this.Controls.SetChildIndex(this.L3, 0);
this.Controls.SetChildIndex(this.Info, 0);
this.Controls.SetChildIndex(this.L0, 0);
((System.ComponentModel.ISupportInitialize)(this.Info)).EndInit();
this.ResumeLayout(false);

}
internal TORVITRA.Core.UI.Ctrls.Kubi K2;
internal TORVITRA.Core.UI.Ctrls.Ktxt T4;
internal TORVITRA.Core.UI.Ctrls.Ktxt T1;
internal TORVITRA.Core.UI.Ctrls.Klab L1;
internal TORVITRA.Core.UI.Ctrls.Klab L4;
internal TORVITRA.Core.UI.Ctrls.Ktxt T2;
internal TORVITRA.Core.UI.Ctrls.Klab L2;
internal TORVITRA.Core.UI.Ctrls.Ktxt T3;
internal TORVITRA.Core.UI.Ctrls.Klab L3;
internal TORVITRA.Core.UI.Ctrls.Kimg Info;
internal TORVITRA.Core.UI.Ctrls.Klab L0;
#endregion
}
}
