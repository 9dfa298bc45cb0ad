/*
 * Provides DevExpress-based WinForms controls for a clickable list, a text box with a side button,
 * a month picker and a tab control. Kubist<T> turns the item/description pairs in KubiList into
 * rows of Kubi buttons when Pop runs, and raises Klik with the item of the clicked row, so
 * KubiList must be filled before Pop. KtxtKubi forwards password masking, null input and a
 * null-value prompt to its TextEdit, and reports clicks on its button through KubiKlik. Kmonths
 * restricts a Kcmb to month numbers 1 to 12, starting on the current month, and Ktab adds border
 * hiding and page lookup from a close-button event.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.Dates;
using TORVITRA.Core.Generics;

#region Ctrls

namespace TORVITRA.Core.UI.Ctrls
{
    #region KCtrls base

    [Category("TORVITRA"), ToolboxItem(true)]
    public class Kubist<T> : System.Windows.Forms.UserControl
    {
        private IContainer components;
        /// <summary>
        /// Table that holds one row per list entry, plus optional spacer rows and filler.
        /// </summary>
        private TableLayout P2;

        /// <summary>
        /// Height in pixels of a spacer row that Pop adds after each entry; 0 adds no spacers.
        /// </summary>
        [DefaultValue(false), Category("TORVITRA")]
        public int InsertBlankSpaceHeight { get; set; }

        /// <summary>
        /// List of Item and Description
        /// </summary>
        public readonly List<System.Tuple<T, string>> KubiList = new ListExt<System.Tuple<T, string>>();

        public Kubist()
        {
            this.InitializeComponent();

            // InitializeComponent adds a 50% column and a 50% row, and these are cleared so Pop
            // builds only its own fixed-height rows.
            P2.SuspendLayout();
            P2.DisableHorizontal = true;
            P2.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            P2.AutoScroll = true;           // Necessary!
            P2.ColumnStyles.Clear();
            P2.RowStyles.Clear();
            P2.ColumnCount = 0;
            P2.ResumeLayout();
        }

        private void Kubist_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rows are appended to whatever P2 already holds, so each call adds to the rows from
        /// earlier calls.
        /// </summary>
        public void Pop()
        {
            this.P2.SuspendLayout();

            // wi counts the rows used so far, and each control goes to row wi - 1; with
            // InsertBlankSpaceHeight 10 and two entries, rows are entry 0, spacer 1, entry 2,
            // spacer 3, and wi ends at 4.
            var wi = 0;
            foreach (var (item, desc) in this.KubiList)
            {
                wi++;
                P2.RowStyles.Add(new RowStyle { SizeType = SizeType.Absolute, Height = 37 });

                var kubi = new Kubi { Dock = DockStyle.Fill, Value = desc, Tag = item };
                // The handler reads Tag from this entry's own button and casts it back to T, so
                // each button reports its own item.
                kubi.Klik += delegate (object s, System.Windows.Forms.MouseEventArgs a) { this.Klik?.Invoke((T)kubi.Tag); };
                // When desc fails the vs check, an empty Label fills the row instead of a button,
                // so later rows keep their positions.
                if (desc.vs())
                {
                    P2.Controls.Add(kubi, 0, wi - 1);
                }
                else
                {
                    P2.Controls.Add(new Label(), 0, wi - 1);
                }

                if (this.InsertBlankSpaceHeight != 0)
                {
                    P2.RowStyles.Add(new RowStyle { SizeType = SizeType.Absolute, Height = this.InsertBlankSpaceHeight });
                    // ++wi - 1 increments wi first, so the spacer goes into the row just added
                    // after the entry.
                    P2.Controls.Add(new Label(), 0, ++wi - 1);
                }
            }

            // With fewer than 12 rows, an extra Label is added with no cell position, leaving the
            // table to place it after the existing rows.
            if (wi < 12)
            {
                P2.Controls.Add(new Label());
            }

            // More than 12 rows leave 9 pixels free on the right; exactly 12 get neither this
            // padding nor the filler label.
            P2.Padding = new Padding(0, 0, wi > 12 ? 9 : 0, 0);
            this.P2.ResumeLayout();
        }

        [Category("TORVITRA")]
        public event Action<T> Klik;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.P2 = new TableLayout();
            this.SuspendLayout();
            this.P2.ColumnCount = 1;
            this.P2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.P2.Dock = DockStyle.Fill;
            this.P2.Location = new Point(0, 0);
            this.P2.Name = "P2";
            this.P2.RowCount = 1;
            this.P2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.P2.Size = new Size(440, 445);
            this.P2.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.P2);
            this.Name = "Kubist";
            this.Size = new Size(440, 445);
            this.Load += new EventHandler(this.Kubist_Load);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Class KtxtKubi.
    /// </summary>
    /// <seealso cref="DevExUC"/>
    [Category("TORVITRA"), ToolboxItem(true)]
    public class KtxtKubi : DevExUC
    {
        private IContainer components;
        public TextEdit Tedit;
        private Kubi K1;

        [DefaultValue(false)]
        public bool IsPass
        { get => this.Tedit.Properties.UseSystemPasswordChar; set => this.Tedit.Properties.UseSystemPasswordChar = value; }

        /// <summary>
        /// Setting AllowNull also updates the editor's AllowNullInput through MgtAN.
        /// </summary>
        [DefaultValue(true)]
        public override bool AllowNull
        { get => base.AllowNull; set { base.AllowNull = value; this.MgtAN(); } }

        private string nullValuePrompt;

        /// <summary>
        /// Setting the prompt copies it to the editor through MgtNVP.
        /// </summary>
        [DefaultValue(null)]
        public string NullValuePrompt
        { get => this.nullValuePrompt; set { this.nullValuePrompt = value; this.MgtNVP(); } }

        /// <summary>
        /// Muy útil en Tedits, para que aparezcan siempre en los extremos derechos del texto
        /// </summary>
        public void SentToEnd(bool wFocus = true)
        {
            // Focusing is optional, so the caret can be moved without taking focus.
            if (wFocus)
            {
                this.Tedit.Focus();
            }

            // Clears the selection and puts the caret after the last character, keeping the end of
            // long text in view.
            this.Tedit.SelectionLength = 0;
            this.Tedit.SelectionStart = this.Tedit.Text.Length;
            this.Tedit.DeselectAll();
        }

        /// <summary>
        /// Forwards a click on K1 as KubiKlik, without the mouse arguments.
        /// </summary>
        private void K1_Klik(object sender, MouseEventArgs e)
        {
            this.KubiKlik?.Invoke();
        }

        [Category("TORVITRA")]
        public event Action KubiKlik;

        /// <summary>
        /// Initializes a new instance of the <see cref="KtxtKubi"/> class.
        /// </summary>
        public KtxtKubi()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, because Tedit does not exist before that call.
            this.SetupBase(this.Tedit);
        }

        private void MgtNVP()
        {
            this.Tedit.Properties.NullValuePrompt = this.nullValuePrompt;
            // The prompt shows for an empty value, and while focused, only when the text passes
            // the vs check.
            this.Tedit.Properties.NullValuePromptShowForEmptyValue = this.nullValuePrompt.vs();
            this.Tedit.Properties.ShowNullValuePromptWhenFocused = this.Tedit.Properties.NullValuePromptShowForEmptyValue;
        }

        private void MgtAN()
        {
            this.Tedit.Properties.AllowNullInput = this.AllowNull ? DefaultBoolean.True : DefaultBoolean.False;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Tedit = new TextEdit();
            this.K1 = new Kubi();
            ((ISupportInitialize)this.Tedit.Properties).BeginInit();
            this.SuspendLayout();
            this.Tedit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Tedit.Location = new Point(0, 0);
            this.Tedit.Name = "Tedit";
            this.Tedit.Properties.Appearance.BackColor = Color.WhiteSmoke;
            this.Tedit.Properties.Appearance.Options.UseBackColor = true;
            this.Tedit.Properties.Appearance.Options.UseFont = true;
            this.Tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Tedit.Size = new Size(211, 26);
            this.Tedit.TabIndex = 0;
            this.K1.Anchor = AnchorStyles.Right;
            this.K1.Location = new Point(214, 0);
            this.K1.Name = "K1";
            this.K1.Size = new Size(26, 26);
            this.K1.TabIndex = 1;
            this.K1.Klik += new MouseEventHandler(this.K1_Klik);
            this.Controls.Add(this.K1);
            this.Controls.Add(this.Tedit);
            this.Name = "KtxtKubi";
            this.Size = new Size(240, 26);
            ((ISupportInitialize)this.Tedit.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Class Kmonths.
    /// </summary>
    /// <seealso cref="Kcmb"/>
    [DesignerCategory("Code")]
    [Category("BICOv4"), DefaultEvent("Changed")]  // default value for "Add Event Handler"
    [ToolboxItem(true)]
    public sealed class Kmonths : Kcmb
    {
        /// <summary>
        /// Skipped in the designer; at run time it loads the month list, sets RowsLimit to 12 and
        /// selects today's month number.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            this.C2 = MonthsTools.MonthsList(0, false);
            this.RowsLimit = 12;
            this.ValueInt = DateTime.Today.Month;
        }

        /// <summary>
        /// Cancels the change unless Value passes IsByte and ValueInt passes IsBtwn(1, 12).
        /// </summary>
        private void OnChanging(object sender, CancelEventArgs args)
        {
            if (this.Value.IsByte() && this.ValueInt.IsBtwn(1, 12))
            {
                return;
            }

            args.Cancel = true;
        }

        public Kmonths()
        {
            this.Load += this.OnLoad;
            this.Changing += this.OnChanging;
            // Validates the control each time its dropdown closes.
            this.Closed += delegate { this.Validate(); };

            if (this.DesignMode)
            {
                this.Cedit.Properties.Buttons.Clear();
            }
        }
    }
    #endregion

    /// <summary>
    /// Class Ktab.
    /// </summary>
    /// <seealso cref="DevExpress.XtraTab.XtraTabControl"/>
    [Category("TORVITRA"), ToolboxItem(true)]
    public class Ktab : DevExpress.XtraTab.XtraTabControl
    {
        private IContainer components;

        private bool borderHide;

        /// <summary>
        /// True gives NoBorder and false restores the default border style.
        /// </summary>
        [DefaultValue(false)]
        public bool BorderHide { get => this.borderHide; set { this.borderHide = value; this.BorderStyle = this.BorderHide ? BorderStyles.NoBorder : BorderStyles.Default; } }

        /// <summary>
        /// Returns null when e is not a ClosePageButtonEventArgs or its page is not an XtraTabPage;
        /// otherwise returns the same page object only if this control's TabPages contains it.
        /// </summary>
        public XtraTabPage TabByCloseButtonEvent(EventArgs e)
        {
            var lolo = e as ClosePageButtonEventArgs;
            IXtraTabPage page = lolo?.Page;
            return page is XtraTabPage xtraTabPage ? this.TabPages.FirstOrDefault(x => x == (XtraTabPage)xtraTabPage) : null;
        }

        public Ktab()
        {
            this.InitializeComponent();
            // Only this constructor sets UseDisabledStatePainter to false.
            this.UseDisabledStatePainter = false;
        }

        public Ktab(IContainer container)
        {
            // Registers the control with the given container so that disposing the container also
            // disposes the control.
            container.Add(this);
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.AppearancePage.Header.Options.UseFont = true;
            this.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.AppearancePage.PageClient.BackColor = Color.FromArgb(83, 102, 127);
            this.AppearancePage.PageClient.Options.UseBackColor = true;
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
#endregion
