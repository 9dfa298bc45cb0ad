using System;

namespace TORVITRA.Core.UI.Ctrls
{
    [System.ComponentModel.Category("TORVITRA")]
    [System.ComponentModel.ToolboxItem(true)]
    public class KMY : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.Mo = new TORVITRA.Core.UI.Ctrls.Kmonths();
            this.Yr = new TORVITRA.Core.UI.Ctrls.Kyears();
            this.SuspendLayout();
            // 
            // Mo
            // 
            this.Mo.Location = new System.Drawing.Point(0, 1);
            this.Mo.Name = "Mo";
            this.Mo.Size = new System.Drawing.Size(110, 26);
            this.Mo.TabIndex = 0;
            // 
            // Yr
            // 
            this.Yr.Location = new System.Drawing.Point(116, 1);
            this.Yr.Name = "Yr";
            this.Yr.Size = new System.Drawing.Size(80, 26);
            this.Yr.TabIndex = 1;
            // 
            // KMY
            // 
            this.Controls.Add(this.Mo);
            this.Controls.Add(this.Yr);
            this.Name = "KMY";
            this.Size = new System.Drawing.Size(196, 28);
            this.Load += new System.EventHandler(this.KMY_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public Kmonths Mo;
        public Kyears Yr;

        public KMY()
        {
            InitializeComponent();
        }

        private void KMY_Load(object sender, EventArgs e)
        {
            Mo.UseDataBinding = false;
            Mo.RowsLimit = 12;

            Yr.UseDataBinding = false;
            Yr.RowsLimit = 12;
        }
    }
}
