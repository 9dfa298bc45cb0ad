namespace TORVITRA.Core.UI.Niner
{
    partial class Niner
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl Kgrid;
        private DevExpress.XtraGrid.Views.Grid.GridView Kview;
        private Ctrls.Klab L1;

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

            cID?.Dispose();
            cKL?.Dispose();
            cKR?.Dispose();
            cName?.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Niner));
            Kgrid = new DevExpress.XtraGrid.GridControl();
            Kview = new DevExpress.XtraGrid.Views.Grid.GridView();
            L1 = new Ctrls.Klab();
            ((System.ComponentModel.ISupportInitialize)Kgrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Kview).BeginInit();
            SuspendLayout();
            // 
            // Kgrid
            // 
            Kgrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Kgrid.Location = new System.Drawing.Point(12, 54);
            Kgrid.MainView = Kview;
            Kgrid.Name = "Kgrid";
            Kgrid.Size = new System.Drawing.Size(499, 415);
            Kgrid.TabIndex = 2;
            Kgrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { Kview });
            // 
            // Kview
            // 
            Kview.GridControl = Kgrid;
            Kview.Name = "Kview";
            // 
            // L1
            // 
            L1.Align = System.Windows.Forms.HorizontalAlignment.Right;
            L1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            L1.Info = true;
            L1.Location = new System.Drawing.Point(380, 10);
            L1.Name = "L1";
            L1.Size = new System.Drawing.Size(125, 26);
            L1.TabIndex = 7;
            // 
            // Niner
            // 
            ClientSize = new System.Drawing.Size(514, 501);
            Controls.Add(Kgrid);
            Controls.Add(L1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = true;
            MinimumSize = new System.Drawing.Size(530, 540);
            Name = "Niner";
            Img3Klik += Niner_Img3Klik;
            FormClosing += Niner_FormClosing;
            FormClosed += Niner_FormClosed;
            Load += this.Niner_Load;
            Controls.SetChildIndex(this.L1, 0);
            Controls.SetChildIndex(this.Kgrid, 0);
            ((System.ComponentModel.ISupportInitialize)Kgrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)Kview).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
