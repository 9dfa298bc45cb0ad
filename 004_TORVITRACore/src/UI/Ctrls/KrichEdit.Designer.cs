using System;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.Commands;

namespace TORVITRA.Core.UI.Ctrls
{
    [System.ComponentModel.Category("TORVITRA")]
    [System.ComponentModel.ToolboxItem(true)]
    public sealed class KrichEdit : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevExpress.XtraRichEdit.RichEditControl Redit;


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
            this.Redit = new DevExpress.XtraRichEdit.RichEditControl();
            this.SuspendLayout();
            // 
            // Redit
            // 
            this.Redit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Redit.Location = new System.Drawing.Point(0, 0);
            this.Redit.Name = "Redit";
            this.Redit.Size = new System.Drawing.Size(255, 125);
            this.Redit.TabIndex = 0;
            // 
            // KrichEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Redit);
            this.Name = "KrichEdit";
            this.Size = new System.Drawing.Size(240, 52);
            this.ResumeLayout(false);

        }

        #endregion
        [System.ComponentModel.Category("TORVITRA")]
        [System.ComponentModel.DefaultValue(null)]
        public string Value
        {
            get => Redit.Text;
            set => Redit.Text = value;
        }

        

        public KrichEdit()
        {
            InitializeComponent();
            this.Load += OnLoad;
        }

        public string GetSelected => Redit.Document.GetText(Redit.Document.Selection);
        public bool HasChanges => Redit.Modified;
        public void HasChanges_Reset()
        {
            Redit.Modified = false;
        }

        public void AppendText(string text) => Redit.Document.AppendText(text);

        public void UpperCase(bool selected = true)
        {
            if (selected)
                new MakeTextUpperCaseCommand(Redit).Execute();
            else
                Value = StrTools.UpCase(Value, true, false);
        }

        public void LowerCase(bool selected = true)
        {
            if (selected)
                new MakeTextLowerCaseCommand(Redit).Execute();
            else
                Value = StrTools.LoCase(Value, true, true);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            HasChanges_Reset();
        }

        private void ReditOnContentChanged(object sender, EventArgs e)
        {
            var paraCount = Redit.Document.Paragraphs.Count;
            var textLength = Redit.Document.Range.Length - paraCount;

            if (textLength >= 10000)
            {
                Redit.Views.SimpleView.WordWrap = true;
                Redit.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            }
            else
            {
                Redit.Views.SimpleView.WordWrap = false;
                Redit.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
            }
        }
    }
}
