namespace Filesaver.Monitor {
	partial class MonitorList : global::TORVITRA.Core.UI.BaseForms.A13 {
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorList));
            this.Kgrid = new DevExpress.XtraGrid.GridControl();
            this.V = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.L1 = new global::TORVITRA.Core.UI.Ctrls.Klab();
            this.K1 = new global::TORVITRA.Core.UI.Ctrls.Kubi();
            this.K2 = new global::TORVITRA.Core.UI.Ctrls.Kubi();
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V)).BeginInit();
            this.SuspendLayout();
            // 
            // Kgrid
            // 
            this.Kgrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Kgrid.Location = new System.Drawing.Point(1, 82);
            this.Kgrid.MainView = this.V;
            this.Kgrid.Name = "Kgrid";
            this.Kgrid.Size = new System.Drawing.Size(982, 578);
            this.Kgrid.TabIndex = 0;
            this.Kgrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.V});
            // 
            // V
            // 
            this.V.GridControl = this.Kgrid;
            this.V.Name = "V";
            // 
            // L1
            // 
            this.L1.Align = System.Windows.Forms.HorizontalAlignment.Right;
            this.L1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.L1.Info = true;
            this.L1.Location = new System.Drawing.Point(732, 2);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(240, 26);
            this.L1.TabIndex = 4;
            this.L1.Value = "List count";
            // 
            // K1
            // 
            this.K1.Location = new System.Drawing.Point(12, 40);
            this.K1.Name = "K1";
            this.K1.Size = new System.Drawing.Size(120, 32);
            this.K1.TabIndex = 5;
            this.K1.Klik += new System.Windows.Forms.MouseEventHandler(this.K1_Klik);
            // 
            // K2
            // 
            this.K2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.K2.Location = new System.Drawing.Point(847, 40);
            this.K2.Name = "K2";
            this.K2.Size = new System.Drawing.Size(120, 32);
            this.K2.TabIndex = 5;
            this.K2.Klik += new System.Windows.Forms.MouseEventHandler(this.K2_Klik);
            // 
            // MonitorList
            // 
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.K2);
            this.Controls.Add(this.K1);
            this.Controls.Add(this.Kgrid);
            this.Controls.Add(this.L1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "MonitorList";
            this.SaveFormPosition = true;
            this.Load += new System.EventHandler(this.MonitorList_Load);
            this.Shown += new System.EventHandler(this.MainFrm_Shown);
            this.Controls.SetChildIndex(this.L1, 0);
            this.Controls.SetChildIndex(this.Kgrid, 0);
            this.Controls.SetChildIndex(this.K1, 0);
            this.Controls.SetChildIndex(this.K2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V)).EndInit();
            this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraGrid.GridControl Kgrid;
		private DevExpress.XtraGrid.Views.Grid.GridView V;
		private global::TORVITRA.Core.UI.Ctrls.Klab L1;
		private global::TORVITRA.Core.UI.Ctrls.Kubi K1;
		private global::TORVITRA.Core.UI.Ctrls.Kubi K2;
	}
}
