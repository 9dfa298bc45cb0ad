using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace TORVITRA.Core.UI.Ctrls {
  partial class KistCk {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.Lbox = new DevExpress.XtraEditors.CheckedListBoxControl();
      this.L1 = new System.Windows.Forms.Label();
      this.L2 = new System.Windows.Forms.Label();
      this.L3 = new System.Windows.Forms.Label();
      this.L4 = new System.Windows.Forms.Label();
      this.K5 = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.K4 = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.K3 = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.K2 = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.K1 = new TORVITRA.Core.UI.Ctrls.Kimg();

      ((System.ComponentModel.ISupportInitialize)this.Lbox).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.K5).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.K4).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.K3).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.K2).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.K1).BeginInit();
      this.SuspendLayout();

      this.Lbox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
      this.Lbox.Appearance.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
      this.Lbox.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.Lbox.Appearance.Options.UseFont = true;
      this.Lbox.Appearance.Options.UseForeColor = true;
      this.Lbox.Location = new System.Drawing.Point(-3, 0);
      this.Lbox.Name = "Lbox";
      this.Lbox.Size = new System.Drawing.Size(359, 356);
      this.Lbox.TabIndex = 4;
      this.Lbox.Enter += new System.EventHandler(this.Lbox_Enter);
      this.Lbox.Leave += new System.EventHandler(this.Lbox_Leave);

      this.L1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.L1.BackColor = System.Drawing.Color.Silver;
      this.L1.Location = new System.Drawing.Point(0, 0);
      this.L1.Name = "L1";
      this.L1.Size = new System.Drawing.Size(356, 1);
      this.L1.TabIndex = 0;
      this.L1.Visible = false;

      this.L2.BackColor = System.Drawing.Color.Silver;
      this.L2.Location = new System.Drawing.Point(0, 1);
      this.L2.Name = "L2";
      this.L2.Size = new System.Drawing.Size(1, 38);
      this.L2.TabIndex = 1;
      this.L2.Visible = false;

      this.L3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.L3.BackColor = System.Drawing.Color.Silver;
      this.L3.Location = new System.Drawing.Point(355, 0);
      this.L3.Name = "L3";
      this.L3.Size = new System.Drawing.Size(1, 38);
      this.L3.TabIndex = 2;
      this.L3.Visible = false;

      this.L4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.L4.BackColor = System.Drawing.Color.Silver;
      this.L4.Location = new System.Drawing.Point(0, 35);
      this.L4.Name = "L4";
      this.L4.Size = new System.Drawing.Size(356, 1);
      this.L4.TabIndex = 3;
      this.L4.Visible = false;

      this.K5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
      this.K5.Image = global::TORVITRA.Core.Properties.Resources.Apply;
      this.K5.Location = new System.Drawing.Point(320, 8);
      this.K5.Name = "K5";
      this.K5.Size = new System.Drawing.Size(24, 24);
      this.K5.Visible = false;

      this.K4.Image = global::TORVITRA.Core.Properties.Resources.DelDef;
      this.K4.Location = new System.Drawing.Point(98, 8);
      this.K4.Name = "K4";
      this.K4.Size = new System.Drawing.Size(24, 24);
      this.K4.Visible = false;

      this.K3.Image = global::TORVITRA.Core.Properties.Resources.Invert;
      this.K3.Location = new System.Drawing.Point(68, 8);
      this.K3.Name = "K3";
      this.K3.Size = new System.Drawing.Size(24, 24);
      this.K3.Visible = false;

      this.K2.Image = global::TORVITRA.Core.Properties.Resources.SelNone;
      this.K2.Location = new System.Drawing.Point(38, 8);
      this.K2.Name = "K2";
      this.K2.Size = new System.Drawing.Size(24, 24);
      this.K2.Visible = false;

      this.K1.Image = global::TORVITRA.Core.Properties.Resources.SelAll;
      this.K1.Location = new System.Drawing.Point(8, 7);
      this.K1.Name = "K1";
      this.K1.Size = new System.Drawing.Size(24, 24);
      this.K1.Visible = false;

      this.Controls.Add(this.K5);
      this.Controls.Add(this.L4);
      this.Controls.Add(this.L3);
      this.Controls.Add(this.L2);
      this.Controls.Add(this.K4);
      this.Controls.Add(this.K3);
      this.Controls.Add(this.K2);
      this.Controls.Add(this.K1);
      this.Controls.Add(this.L1);
      this.Controls.Add(this.Lbox);
      this.Name = "KistCk";
      this.Size = new System.Drawing.Size(356, 396);
      
      ((System.ComponentModel.ISupportInitialize)this.Lbox).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.K5).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.K4).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.K3).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.K2).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.K1).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private CheckedListBoxControl Lbox;
    private Kimg K1;
    private Kimg K2;
    private Kimg K3;
    private Kimg K4;
    private Kimg K5;
    private Label L1;
    private Label L2;
    private Label L3;
    private Label L4;
  }
}
