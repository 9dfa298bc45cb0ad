namespace TORVITRA.Core.XvaluesMgt
{
    partial class XVUI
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.XVP = new TORVITRA.Core.XvaluesMgt.XVpanel();
            this.SuspendLayout();
            // 
            // XVP
            // 
            this.XVP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.XVP.Location = new System.Drawing.Point(11, 65);
            this.XVP.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.XVP.Name = "XVP";
            this.XVP.Size = new System.Drawing.Size(940, 454);
            this.XVP.TabIndex = 2;
            // 
            // XVUI
            // 
            this.ClientSize = new System.Drawing.Size(964, 533);
            this.Controls.Add(this.XVP);
            this.Name = "XVUI";
            this.Controls.SetChildIndex(this.XVP, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private XVpanel XVP;
    }
}
