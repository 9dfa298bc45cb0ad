namespace TORVITRA.Core.Geo
{
   sealed partial class GeoPinMgt
   {
      private System.ComponentModel.IContainer components = null;
      private TORVITRA.Core.UI.Ctrls.Klab L1;
      private TORVITRA.Core.UI.Ctrls.Klab L2;
      private TORVITRA.Core.UI.Ctrls.Klab L3;
      private TORVITRA.Core.UI.Ctrls.Klab L4;
      private TORVITRA.Core.UI.Ctrls.Kimg Img;
      internal TORVITRA.Core.UI.Ctrls.Klab F0;
      internal TORVITRA.Core.UI.Ctrls.Ktxt F1;
      internal TORVITRA.Core.UI.Ctrls.Kmem F4;
      internal TORVITRA.Core.UI.Ctrls.Ktxt F2;
      internal TORVITRA.Core.UI.Ctrls.Kcmb F3;
      private System.Windows.Forms.Label label1;
      internal TORVITRA.Core.UI.Ctrls.Kubi K1;
      internal TORVITRA.Core.UI.Ctrls.Kubi K2;

      // Clean up any resources being used.
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null)) components.Dispose();
         base.Dispose(disposing);
      }

      // Required method for Designer support - do not modify
      // the contents of this method with the code editor.
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TORVITRA.Core.Geo.GeoPinMgt));
         this.F1 = new TORVITRA.Core.UI.Ctrls.Ktxt();
         this.F4 = new TORVITRA.Core.UI.Ctrls.Kmem();
         this.L4 = new TORVITRA.Core.UI.Ctrls.Klab();
         this.K2 = new TORVITRA.Core.UI.Ctrls.Kubi();
         this.L1 = new TORVITRA.Core.UI.Ctrls.Klab();
         this.F2 = new TORVITRA.Core.UI.Ctrls.Ktxt();
         this.L2 = new TORVITRA.Core.UI.Ctrls.Klab();
         this.L3 = new TORVITRA.Core.UI.Ctrls.Klab();
         this.Img = new TORVITRA.Core.UI.Ctrls.Kimg();
         this.F0 = new TORVITRA.Core.UI.Ctrls.Klab();
         this.F3 = new TORVITRA.Core.UI.Ctrls.Kcmb();
         this.label1 = new System.Windows.Forms.Label();
         this.K1 = new TORVITRA.Core.UI.Ctrls.Kubi();
         ((System.ComponentModel.ISupportInitialize)(this.Img)).BeginInit();
         this.SuspendLayout();
         // F1
         this.F1.Align = System.Windows.Forms.HorizontalAlignment.Center;
         this.F1.Location = new System.Drawing.Point(203, 93);
         this.F1.Name = "F1";
         this.F1.ReadOnly = true;
         this.F1.Size = new System.Drawing.Size(240, 26);
         this.F1.TabIndex = 0;
         this.F1.TabStop = false;
         // F4
         this.F4.Location = new System.Drawing.Point(203, 231);
         this.F4.Name = "F4";
         this.F4.Size = new System.Drawing.Size(411, 85);
         this.F4.TabIndex = 1;
         // L4
         this.L4.Location = new System.Drawing.Point(25, 231);
         this.L4.Name = "L4";
         this.L4.Size = new System.Drawing.Size(160, 26);
         this.L4.TabIndex = 2;
         this.L4.Value = "Περιγραφή";
         // K2
         this.K2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
         this.K2.Location = new System.Drawing.Point(441, 355);
         this.K2.Name = "K2";
         this.K2.Size = new System.Drawing.Size(173, 40);
         this.K2.TabIndex = 3;
         this.K2.Value = "Αποθήκευση";
         this.K2.Klik += new System.Windows.Forms.MouseEventHandler(this.K2_Klik);
         // L1
         this.L1.Location = new System.Drawing.Point(25, 93);
         this.L1.Name = "L1";
         this.L1.Size = new System.Drawing.Size(160, 26);
         this.L1.TabIndex = 2;
         this.L1.Value = "Γεωγραφικό πλάτος";
         // F2
         this.F2.Align = System.Windows.Forms.HorizontalAlignment.Center;
         this.F2.Location = new System.Drawing.Point(203, 139);
         this.F2.Name = "F2";
         this.F2.ReadOnly = true;
         this.F2.Size = new System.Drawing.Size(240, 26);
         this.F2.TabIndex = 0;
         this.F2.TabStop = false;
         // L2
         this.L2.Location = new System.Drawing.Point(25, 139);
         this.L2.Name = "L2";
         this.L2.Size = new System.Drawing.Size(160, 26);
         this.L2.TabIndex = 2;
         this.L2.Value = "Γεωγραφικό μήκος";
         // L3
         this.L3.Location = new System.Drawing.Point(25, 185);
         this.L3.Name = "L3";
         this.L3.Size = new System.Drawing.Size(160, 26);
         this.L3.TabIndex = 2;
         this.L3.Value = "Πινέζα";
         // Img
         this.Img.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.Img.Image = TORVITRA.Core.Properties.Resources.GeoPins;
         this.Img.Location = new System.Drawing.Point(453, 158);
         this.Img.Name = "Img";
         this.Img.Size = new System.Drawing.Size(161, 67);
         // F0
         this.F0.Align = System.Windows.Forms.HorizontalAlignment.Center;
         this.F0.Location = new System.Drawing.Point(25, 21);
         this.F0.Name = "F0";
         this.F0.Size = new System.Drawing.Size(589, 26);
         this.F0.TabIndex = 2;
         this.F0.Value = "Νέο γεωγραφικό σημείο";
         // F3
         this.F3.AllowTextEditor = false;
         this.F3.Location = new System.Drawing.Point(203, 185);
         this.F3.Name = "F3";
         this.F3.Size = new System.Drawing.Size(240, 26);
         this.F3.TabIndex = 4;
         // label1
         this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
         this.label1.Location = new System.Drawing.Point(27, 58);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(595, 2);
         this.label1.TabIndex = 5;
         // K1
         this.K1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.K1.Location = new System.Drawing.Point(12, 355);
         this.K1.Name = "K1";
         this.K1.Size = new System.Drawing.Size(173, 40);
         this.K1.TabIndex = 3;
         this.K1.Value = "Διαγραφή";
         this.K1.Klik += new System.Windows.Forms.MouseEventHandler(this.K1_Klik);
         // GeoPinMgt
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
         this.ClientSize = new System.Drawing.Size(645, 416);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.F3);
         this.Controls.Add(this.Img);
         this.Controls.Add(this.K1);
         this.Controls.Add(this.K2);
         this.Controls.Add(this.L3);
         this.Controls.Add(this.L2);
         this.Controls.Add(this.L1);
         this.Controls.Add(this.F0);
         this.Controls.Add(this.L4);
         this.Controls.Add(this.F4);
         this.Controls.Add(this.F2);
         this.Controls.Add(this.F1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "GeoPinMgt";
         this.Opacity = 0.8;
         this.ShowInTaskbar = false;
         this.Text = " Διαχείριση γεωγραφικών σημείων ";
         this.Load += new System.EventHandler(this.GeoPinMgt_Load);
         ((System.ComponentModel.ISupportInitialize)(this.Img)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
