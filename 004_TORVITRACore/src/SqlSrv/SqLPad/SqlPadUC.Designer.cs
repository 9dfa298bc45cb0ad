namespace TORVITRA.Core.SqlSrv.SqLPad {
    partial class SqlPadUC {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SC = new DevExpress.XtraEditors.SplitContainerControl();
            this.Pad = new TORVITRA.Core.UI.Ctrls.KrichEdit();
            this.Kgrid = new DevExpress.XtraGrid.GridControl();
            this.Kview = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.SC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SC.Panel1)).BeginInit();
            this.SC.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC.Panel2)).BeginInit();
            this.SC.Panel2.SuspendLayout();
            this.SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Kview)).BeginInit();
            this.SuspendLayout();
            // 
            // SC
            // 
            this.SC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SC.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.SC.Horizontal = false;
            this.SC.Location = new System.Drawing.Point(0, 0);
            this.SC.Name = "SC";
            // 
            // SC.Panel1
            // 
            this.SC.Panel1.Controls.Add(this.Pad);
            this.SC.Panel1.Text = "Panel1";
            // 
            // SC.Panel2
            // 
            this.SC.Panel2.Controls.Add(this.Kgrid);
            this.SC.Panel2.Text = "Panel2";
            this.SC.Size = new System.Drawing.Size(800, 600);
            this.SC.SplitterPosition = 141;
            this.SC.TabIndex = 6;
            // 
            // Pad
            // 
            this.Pad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pad.Location = new System.Drawing.Point(0, 0);
            this.Pad.Name = "Pad";
            this.Pad.Size = new System.Drawing.Size(800, 141);
            this.Pad.TabIndex = 4;
            this.Pad.Value = "";
            // 
            // Kgrid
            // 
            this.Kgrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Kgrid.Location = new System.Drawing.Point(0, 0);
            this.Kgrid.MainView = this.Kview;
            this.Kgrid.Name = "Kgrid";
            this.Kgrid.Size = new System.Drawing.Size(800, 449);
            this.Kgrid.TabIndex = 4;
            this.Kgrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Kview});
            // 
            // Kview
            // 
            this.Kview.GridControl = this.Kgrid;
            this.Kview.Name = "Kview";
            // 
            // SqlPadUC
            // 
            this.Controls.Add(this.SC);
            this.Name = "SqlPadUC";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.SqlPadUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SC.Panel1)).EndInit();
            this.SC.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC.Panel2)).EndInit();
            this.SC.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC)).EndInit();
            this.SC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Kview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl SC;
        private DevExpress.XtraGrid.GridControl Kgrid;
        private DevExpress.XtraGrid.Views.Grid.GridView Kview;
        private TORVITRA.Core.UI.Ctrls.KrichEdit Pad;
    }
}
