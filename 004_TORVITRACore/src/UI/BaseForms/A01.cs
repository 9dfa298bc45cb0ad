/*
 * Base dialog form with five optional icon buttons and a header label along its top edge. Three
 * icons sit at the left, two at the right, and the label stretches across the space between them.
 * Derived forms turn icons on through the Img properties, set their tips and images, and subscribe
 * to the Img events to handle clicks. The first icon has its own fallback action when no handler
 * is attached. The constructor records the controls in layout order in Ctrs, and Rearrange uses
 * that order on Shown and on width changes to place the visible icons and size the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.UI.BaseForms
{
    
    public class A01 : F01
    {

        /// <summary>
        /// Raised by the matching icon's click. Each is optional, and only Img1Klik has a built-in
        /// action when nobody subscribes (see I1K).
        /// </summary>
        [Category("TORVITRA")]
        public event Action Img1Klik;
        [Category("TORVITRA")]
        public event Action Img2Klik;
        [Category("TORVITRA")]
        public event Action Img3Klik;
        [Category("TORVITRA")]
        public event Action Img4Klik;
        [Category("TORVITRA")]
        public event Action Img5Klik;

        //---------------------------------------------
        private bool img1;

        /// <summary>
        /// Shows or hides I1 at once, but positions only change at the next Rearrange, which runs
        /// on Shown or on a width change.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool Img1
        {
            get { return img1; }
            set
            {
                img1 = value;
                I1.Visible = img1;
            }
        }
        private bool img2;

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool Img2
        {
            get { return img2; }
            set
            {
                img2 = value;
                I2.Visible = img2;
            }
        }
        private bool img3;

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool Img3
        {
            get { return img3; }
            set
            {
                img3 = value;
                I3.Visible = img3;
            }
        }
        private bool img4;

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool Img4
        {
            get { return img4; }
            set
            {
                img4 = value;
                I4.Visible = img4;
            }
        }
        private bool img5;

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool Img5
        {
            get { return img5; }
            set
            {
                img5 = value;
                I5.Visible = img5;
            }
        }

        /// <summary>
        /// Sets the icon's Tip1. The constructor assigns default tips, so a derived form replaces
        /// them by setting this after base construction.
        /// </summary>
        private string imgTip1;

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string ImgTip1
        {
            get { return imgTip1; }
            set
            {
                imgTip1 = value;
                I1.Tip1 = imgTip1;
            }
        }

        private string imgTip2;

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string ImgTip2
        {
            get { return imgTip2; }
            set
            {
                imgTip2 = value;
                I2.Tip1 = imgTip2;
            }
        }

        private string imgTip3;

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string ImgTip3
        {
            get { return imgTip3; }
            set
            {
                imgTip3 = value;
                I3.Tip1 = imgTip3;
            }
        }

        private string imgTip4;

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string ImgTip4
        {
            get { return imgTip4; }
            set
            {
                imgTip4 = value;
                I4.Tip1 = imgTip4;
            }
        }

        private string imgTip5;

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string ImgTip5
        {
            get { return imgTip5; }
            set
            {
                imgTip5 = value;
                I5.Tip1 = imgTip5;
            }
        }

        //---------------------------------------------
        [Category("TORVITRA")]
        public Image ImgImage1
        {
            // Reads and writes the icon directly, so the designer's resource image is the starting
            // value.
            get { return I1.Image; }
            set { I1.Image = value; }
        }

        [Category("TORVITRA")]
        public Image ImgImage2
        {
            get { return I2.Image; }
            set { I2.Image = value; }
        }

        [Category("TORVITRA")]
        public Image ImgImage3
        {
            get { return I3.Image; }
            set { I3.Image = value; }
        }

        [Category("TORVITRA")]
        public Image ImgImage4
        {
            get { return I4.Image; }
            set { I4.Image = value; }
        }

        [Category("TORVITRA")]
        public Image ImgImage5
        {
            get { return I5.Image; }
            set { I5.Image = value; }
        }

        //---------------------------------------------
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string FL
        {
            get => Text;
            set => Text = value;
        }

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string HL
        {
            get => HC.Value;
            set
            {
                HC.Value = value;
                // The label is visible only when VsX.vs accepts the value, so clearing HL also
                // hides the header.
                HC.Visible = VsX.vs(value);
            }
        }

        /// <summary>
        /// Text shown in a message box when the first icon is clicked and no Img1Klik handler is
        /// attached.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string HT { get; set; }
        //---------------------------------------------
        private int wi = -1;
        /// <summary>
        /// Layout order used by Rearrange: indices 0 to 2 are I1 to I3, index 3 is HC, and indices
        /// 4 and 5 are I4 and I5.
        /// </summary>
        private readonly List<Control> Ctrs = new List<Control>();
        private readonly int li;
        /// <summary>
        /// Number of left-hand icons and also HC's index in Ctrs. The left loop runs below it and
        /// the right loop stops above it.
        /// </summary>
        private const int ifc = 3;

        /// <summary>
        /// Protected, so only derived forms create it. InitializeComponent must run first, because
        /// the list entries, Klik subscriptions and ImgTip setters all dereference the controls it
        /// creates.
        /// </summary>
        protected A01()
        {
            InitializeComponent();

            Ctrs.Add(I1); I1.Klik += I1K; ImgTip1 = TxtTools.AboutTxt;
            Ctrs.Add(I2); I2.Klik += I2K; ImgTip2 = TxtTools.ToEn("Εκτυπώσιμα - αναφορές", "Reports");
            Ctrs.Add(I3); I3.Klik += I3K; ImgTip3 = TxtTools.OptionTxt;
            Ctrs.Add(HC);
            Ctrs.Add(I4); I4.Klik += I4K; ImgTip4 = TxtTools.ToEn("Σημειώσεις", "Notes");
            Ctrs.Add(I5); I5.Klik += I5K; ImgTip5 = TxtTools.ToEn("Σχετικά έγγραφα", "Relevant documents");

            // Index of the last entry, 5 here, where the right-hand loop of Rearrange starts.
            li = Ctrs.Count - 1;
        }

        private void A01_Load(object sender, EventArgs e)
        {
        }

        private void A01_Shown(object sender, EventArgs e)
        {
            if (DesignMode) { return; }

            // Forces layout, because a Resize before Shown may already have cached this width in
            // wi, and visibility set since then would otherwise be ignored.
            Rearrange(true);
            if (Img1) { I1.Focus(); }
        }

        private void A01_Resize(object sender, EventArgs e)
        {
            // Also fires for height-only changes, which Rearrange skips by comparing widths.
            Rearrange();
        }

        private void I1K()
        {
            // With no subscriber, HT is shown if VsX.vs accepts it; otherwise the application's
            // about box opens.
            if (Img1Klik == null)
            {
                if (VsX.vs(HT))
                {
                    Msgs.Mbox(HT);
                }
                else
                {
                    AppsTools.AboutBox();
                }
            }
            else
            {
                Img1Klik();
            }
        }

        private void I2K()
        {
            Img2Klik?.Invoke();
        }

        private void I3K()
        {
            Img3Klik?.Invoke();
        }

        private void I4K()
        {
            Img4Klik?.Invoke();
        }

        private void I5K()
        {
            Img5Klik?.Invoke();
        }

        protected void Img1Focus()
        {
            I1.Focus();
        }

        protected void Img2Focus()
        {
            I2.Focus();
        }

        protected void Img3Focus()
        {
            I3.Focus();
        }

        protected void Img4Focus()
        {
            I4.Focus();
        }

        protected void Img5Focus()
        {
            I5.Focus();
        }

        //-----------------------------------------------------------
        private void Rearrange(bool init=false)
        {
            if (!init && wi == Width) { return; }

            wi = Width;

            int nextLeft = 12;
            // Each visible icon then takes 36 px from this (24 px icon plus 12 px gap).
            int nextWidth = ClientSize.Width - (40 - 16); // Με 12px ως "αριστερο" και δεξιο περιθώριο φόρμας
            for (var i = 0; i < ifc; i++)
            {
                if (!Ctrs[i].Visible) { continue; }
                // Hidden icons take no slot, so with only I1 and I3 visible, I1 sits at 12 and I3
                // at 48.
                if (Ctrs[i].Left != nextLeft) { Ctrs[i].Left = nextLeft; }
                nextLeft += 36;
                nextWidth -= 36;
            }

            // The label starts just after the last visible left icon, or at 12 when none is
            // visible.
            HC.Location = new Point(nextLeft, 12);

            nextLeft = 36;
            // Walks Ctrs backwards, so I5 takes the rightmost slot and I4 goes to its left.
            for (int i = li; i > ifc; i--)
            {
                if (!Ctrs[i].Visible) { continue; }
                if (Ctrs[i].Left != ClientSize.Width - nextLeft) { Ctrs[i].Left = ClientSize.Width - nextLeft; }
                nextLeft += 36;
                nextWidth -= 36;
            }

            // Example at client width 824 with I1, I2 and I4 visible: the label sits at x 84 with
            // width 800 − 3×36 = 692. It ends at 776, 12 px before I4 at 788.
            HC.Size = new Size(nextWidth, 26);
        }

        //-----------------------------------------------------------
        private IContainer components;
        private Kimg I1;
        private Kimg I2;
        private Kimg I3;
        private Kimg I4;
        private Kimg I5;
        private Klab HC;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every icon and the label start hidden, which matches the false defaults of the Img
        /// properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.HC = new Klab();
            this.I1 = new Kimg();
            this.I2 = new Kimg();
            this.I3 = new Kimg();
            this.I4 = new Kimg();
            this.I5 = new Kimg();
            ((ISupportInitialize)(this.I1)).BeginInit();
            ((ISupportInitialize)(this.I2)).BeginInit();
            ((ISupportInitialize)(this.I3)).BeginInit();
            ((ISupportInitialize)(this.I4)).BeginInit();
            ((ISupportInitialize)(this.I5)).BeginInit();
            this.SuspendLayout();
            // 
            // HC
            // 
            this.HC.Location = new Point(120, 11);
            this.HC.Name = "HC";
            this.HC.Size = new Size(620, 26);
            this.HC.TabIndex = 1;
            this.HC.Visible = false;
            // 
            // I1
            // 
            this.I1.Image = global::TORVITRA.Core.Properties.Resources.Info;
            this.I1.Location = new Point(12, 12);
            this.I1.Name = "I1";
            this.I1.Size = new Size(24, 24);
            this.I1.Visible = false;
            // 
            // I2
            // 
            this.I2.Image = global::TORVITRA.Core.Properties.Resources.Rprt;
            this.I2.Location = new Point(48, 12);
            this.I2.Name = "I2";
            this.I2.Size = new Size(24, 24);
            this.I2.Visible = false;
            // 
            // I3
            // 
            this.I3.Image = global::TORVITRA.Core.Properties.Resources.Suggest;
            this.I3.Location = new Point(84, 12);
            this.I3.Name = "I3";
            this.I3.Size = new Size(24, 24);
            this.I3.Visible = false;
            // 
            // I4
            // 
            this.I4.Image = global::TORVITRA.Core.Properties.Resources.Notes;
            this.I4.Location = new Point(752, 12);
            this.I4.Name = "I4";
            this.I4.Size = new Size(24, 24);
            this.I4.Visible = false;
            // 
            // I5
            // 
            this.I5.Image = global::TORVITRA.Core.Properties.Resources.Folder;
            this.I5.Location = new Point(788, 12);
            this.I5.Name = "I5";
            this.I5.Size = new Size(24, 24);
            this.I5.Visible = false;
            // 
            // A01
            // 
            this.BackColor = Color.FromArgb(83, 102, 127);
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(824, 481);
            this.Controls.Add(this.HC);
            this.Controls.Add(this.I1);
            this.Controls.Add(this.I2);
            this.Controls.Add(this.I3);
            this.Controls.Add(this.I5);
            this.Controls.Add(this.I4);
            this.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            this.ForeColor = Color.WhiteSmoke;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "A01";
            this.Load += new EventHandler(this.A01_Load);
            this.Shown += new EventHandler(this.A01_Shown);
            this.Resize += new EventHandler(this.A01_Resize);
            ((ISupportInitialize)(this.I1)).EndInit();
            ((ISupportInitialize)(this.I2)).EndInit();
            ((ISupportInitialize)(this.I3)).EndInit();
            ((ISupportInitialize)(this.I4)).EndInit();
            ((ISupportInitialize)(this.I5)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
