using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <summary>
    /// Button: a UserControl around a SimpleButton. Button is what a form takes as its accept or
    /// cancel button, and Klik is raised however the button is pressed.
    /// </summary>
    [Category("TORVITRA"), DefaultEvent(nameof(Klik)), ToolboxItem(true)]
    public class Kubi : UserControl
    {
        private IContainer components;
        private SimpleButton Sbtn;

        /// <summary>
        /// Raised by a click, by Enter or Space on the button, and by the form when the button is
        /// its accept or cancel button; a press without the mouse comes with empty mouse arguments.
        /// </summary>
        [Category("TORVITRA")]
        public event MouseEventHandler Klik;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IButtonControl Button => this.Sbtn;

        [Category("TORVITRA")]
        [DefaultValue("")]
        public string Value
        {
            get => this.Sbtn.Text;
            set => this.Sbtn.Text = value ?? "";
        }

        private System.Windows.Forms.ToolTip tip;

        /// <summary>
        /// The text shown while the mouse rests on the button.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string ToolTip
        {
            get => this.tip?.GetToolTip(this.Sbtn);
            set
            {
                this.tip ??= new System.Windows.Forms.ToolTip();
                this.tip.SetToolTip(this.Sbtn, value);
            }
        }

        private bool resizeKubi;

        /// <summary>
        /// When set, the caption's font follows the button's height (a menu of buttons that fills
        /// its form keeps its captions readable at every size).
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool ResizeKubi
        {
            get => this.resizeKubi;
            set
            {
                this.resizeKubi = value;
                this.FitFont();
            }
        }

        private void FitFont()
        {
            if (!this.resizeKubi || this.Sbtn == null || this.Height <= 0) return;
            var size = System.Math.Max(8f, System.Math.Min(20f, this.Height * 0.33f));
            if (System.Math.Abs(this.Sbtn.Font.Size - size) > 0.1f) this.Sbtn.Font = new Font(this.Sbtn.Font.FontFamily, size, this.Sbtn.Font.Style);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.FitFont();
        }

        public Kubi()
        {
            this.InitializeComponent();

            this.Sbtn.Click += (sender, args) =>
            {
                this.Klik?.Invoke(this, args as MouseEventArgs ?? new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing) this.tip?.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Sbtn = new SimpleButton();
            this.SuspendLayout();
            this.Sbtn.BackColor = ColorsTools.LightGray;
            this.Sbtn.Cursor = Cursors.Hand;
            this.Sbtn.Dock = DockStyle.Fill;
            this.Sbtn.FlatAppearance.BorderColor = Color.Silver;
            this.Sbtn.FlatStyle = FlatStyle.Flat;
            this.Sbtn.Font = FontTools.Franklin;
            this.Sbtn.ForeColor = ColorsTools.ComonFont;
            this.Sbtn.Location = new Point(0, 0);
            this.Sbtn.Margin = new Padding(0);
            this.Sbtn.Name = "Sbtn";
            this.Sbtn.Size = new Size(90, 32);
            this.Sbtn.TabIndex = 0;
            this.Sbtn.UseVisualStyleBackColor = false;
            this.Controls.Add(this.Sbtn);
            this.Name = "Kubi";
            this.Size = new Size(90, 32);
            this.ResumeLayout(false);
        }
    }
}
