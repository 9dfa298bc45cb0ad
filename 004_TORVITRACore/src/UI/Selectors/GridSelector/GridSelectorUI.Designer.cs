namespace TORVITRA.Core.UI.Selectors.GridSelector
{
    partial class GridSelectorUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl Kgrid;
        private DevExpress.XtraGrid.Views.Grid.GridView Kview;
        private Ctrls.Klab L1;
        private System.Windows.Forms.Label G1;
        private Ctrls.Kimg K5;
        private Ctrls.Kimg K2;
        private Ctrls.Kimg K1;
        private Ctrls.Kimg K3;
        private Ctrls.Kimg K4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridSelectorUI));
            this.Kgrid = new DevExpress.XtraGrid.GridControl();
            this.Kview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.L1 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.G1 = new System.Windows.Forms.Label();
            this.K5 = new TORVITRA.Core.UI.Ctrls.Kimg();
            this.K2 = new TORVITRA.Core.UI.Ctrls.Kimg();
            this.K1 = new TORVITRA.Core.UI.Ctrls.Kimg();
            this.K3 = new TORVITRA.Core.UI.Ctrls.Kimg();
            this.K4 = new TORVITRA.Core.UI.Ctrls.Kimg();
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Kview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.K5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.K2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.K1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.K3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.K4)).BeginInit();
            this.SuspendLayout();
            // 
            // Kgrid
            // 
            this.Kgrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Kgrid.Location = new System.Drawing.Point(0, 54);
            this.Kgrid.MainView = this.Kview;
            this.Kgrid.Name = "Kgrid";
            this.Kgrid.Size = new System.Drawing.Size(1008, 612);
            this.Kgrid.TabIndex = 2;
            this.Kgrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Kview});
            this.Kview.GridControl = this.Kgrid;
            this.Kview.Name = "Kview";
            // 
            // L1
            // 
            this.L1.Align = System.Windows.Forms.HorizontalAlignment.Right;
            this.L1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.L1.Info = true;
            this.L1.Location = new System.Drawing.Point(756, 3);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(240, 26);
            this.L1.TabIndex = 4;
            this.L1.Value = "List count";
            // 
            // G1
            // 
            this.G1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.G1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(220)))), ((int)(((byte)(90)))));
            this.G1.Location = new System.Drawing.Point(0, 675);
            this.G1.Name = "G1";
            this.G1.Size = new System.Drawing.Size(1008, 2);
            this.G1.TabIndex = 10;
            // 
            // K5
            // 
            this.K5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.K5.Image = TORVITRA.Core.Properties.Resources.Apply;
            this.K5.Location = new System.Drawing.Point(912, 693);
            this.K5.Name = "K5";
            this.K5.Size = new System.Drawing.Size(24, 24);
            this.K5.Tip1 = "Αποδοχή";
            this.K5.Klik += new System.Action(this.K5_Klik);
            // 
            // K2
            // 
            this.K2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.K2.Image = TORVITRA.Core.Properties.Resources.SelNone;
            this.K2.Location = new System.Drawing.Point(55, 693);
            this.K2.Name = "K2";
            this.K2.Size = new System.Drawing.Size(24, 24);
            this.K2.Klik += new System.Action(this.K2_Klik);
            // 
            // K1
            // 
            this.K1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.K1.Image = TORVITRA.Core.Properties.Resources.SelAll;
            this.K1.Location = new System.Drawing.Point(12, 693);
            this.K1.Name = "K1";
            this.K1.Size = new System.Drawing.Size(24, 24);
            this.K1.Klik += new System.Action(this.K1_Klik);
            // 
            // K3
            // 
            this.K3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.K3.Image = TORVITRA.Core.Properties.Resources.Invert;
            this.K3.Location = new System.Drawing.Point(98, 693);
            this.K3.Name = "K3";
            this.K3.Size = new System.Drawing.Size(24, 24);
            this.K3.Klik += new System.Action(this.K3_Klik);
            // 
            // K4
            // 
            this.K4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.K4.Image = TORVITRA.Core.Properties.Resources.DelDef;
            this.K4.Location = new System.Drawing.Point(141, 693);
            this.K4.Name = "K4";
            this.K4.Size = new System.Drawing.Size(24, 24);
            this.K4.Klik += new System.Action(this.K4_Klik);
            // 
            // GridSelectorUI
            // 
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.K4);
            this.Controls.Add(this.K3);
            this.Controls.Add(this.K5);
            this.Controls.Add(this.K2);
            this.Controls.Add(this.K1);
            this.Controls.Add(this.G1);
            this.Controls.Add(this.L1);
            this.Controls.Add(this.Kgrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GridSelectorUI";
            this.Load += new System.EventHandler(this.BizList_Load);
            this.Shown += new System.EventHandler(this.GridSelectorUI_Shown);
            this.Controls.SetChildIndex(this.Kgrid, 0);
            this.Controls.SetChildIndex(this.L1, 0);
            this.Controls.SetChildIndex(this.G1, 0);
            this.Controls.SetChildIndex(this.K1, 0);
            this.Controls.SetChildIndex(this.K2, 0);
            this.Controls.SetChildIndex(this.K5, 0);
            this.Controls.SetChildIndex(this.K3, 0);
            this.Controls.SetChildIndex(this.K4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Kview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.K5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.K2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.K1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.K3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.K4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
