using System.ComponentModel;


namespace TORVITRA.Core.UI.Ctrls
{
    public partial class Kck : DevExUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Cedit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.Cedit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Cedit
            // 
            this.Cedit.Location = new System.Drawing.Point(0, 3);
            this.Cedit.Name = "Cedit";
            this.Cedit.Properties.AutoHeight = false;
            this.Cedit.Properties.Caption = "";
            this.Cedit.Size = new System.Drawing.Size(18, 20);
            this.Cedit.TabIndex = 0;
            // 
            // Kck
            // 
            this.Controls.Add(this.Cedit);
            this.Name = "Kck";
            this.Size = new System.Drawing.Size(18, 26);
            ((System.ComponentModel.ISupportInitialize)(this.Cedit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit Cedit;
    }
}
