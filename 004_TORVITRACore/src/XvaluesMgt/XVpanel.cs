/*
 * Builds a panel with one labelled editor row per field and an optional search strip above it that
 * hides rows which don't match the typed text. Set XVI before calling Init, because Init reads it
 * to choose and order the fields and hands it to every editor. T1 and C1 change events both run
 * DoFilter, which shows or collapses each row by the index stored when Init created it. SearchShow
 * and SearchValuesShow decide whether T1, C1 and P1 are visible, and SearchShow also moves P2 up
 * or down.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORVITRA.Core.UI;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.XvaluesMgt.XVctrls;
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.XvaluesMgt
{
    public sealed class XVpanel : UserControl
    {
        /// <summary>
        /// Set only from the check box C1; when true, DoFilter also matches the search text against
        /// each editor's current value.
        /// </summary>
        bool SearchValues;
        /// <summary>
        /// Height in pixels that DoFilter gives back to a matching row; a row that doesn't match
        /// gets height 0.
        /// </summary>
        const int RowHeight = 32;

        private IContainer components = null;
        private Ktxt T1;
        private TableLayout P2;
        private Kck C1;
        private TableLayout P1;

        private bool searchShow = true;
        private bool searchValuesShow = true;

        // --------------------------------------------------------------------

        /// <summary>
        /// Εμφάνιση του αναζητητή "Αναζήτηση σε αυτή την λίστα" ή όχι
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool SearchShow
        {
            get
            {
                return searchShow;
            }
            set
            {
                // UpdSearch then recomputes visibility and moves P2 to fill the freed or needed
                // space.
                searchShow = value;
                UpdSearch();
            }
        }

        /// <summary>
        /// Εμφάνιση της επιλογής "και στις τιμές" ή όχι
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool SearchValuesShow
        {
            get
            {
                return searchValuesShow;
            }
            set
            {
                searchValuesShow = value;
                // The check box shows only when both flags are true, so hiding the search box
                // hides it too.
                C1.Visible = SearchShow && SearchValuesShow;
            }
        }

        /// <summary>
        /// Η VMI
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never)]
        public ValuesMgtInfra XVI { private get; set; }

        // --------------------------------------------------------------------

        readonly List<XVControl> XVCtrlList = [];

        public XVpanel()
        {
            InitializeComponent();
            this.SetStyle(
                ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
            , true);

            T1.UseDataBinding = false;
            T1.NullValuePrompt = "Αναζήτηση σε αυτή τη λίστα".ToEn("Search this list");

            C1.UseDataBinding = false;
            C1.TipText = "Αναζήτηση και στις τιμές".ToEn("Search and in values");

            P1.SuspendLayout();
            P1.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // These percent widths put T1 in column 1 and C1 in column 3, with column 2 as a
            // narrow gap.
            P1.ColumnStyles[0].Width = 10;
            P1.ColumnStyles[1].Width = 29;
            P1.ColumnStyles[2].Width = 1;
            P1.ColumnStyles[3].Width = 60;
            P1.ResumeLayout();

            P2.SuspendLayout();
            P2.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            P2.AutoScroll = true;

            // The designer's single 20-pixel column is replaced by three percent columns: labels
            // in column 0, a gap in column 1 and editors in column 2.
            P2.ColumnStyles.Clear();
            P2.RowStyles.Clear();

            P2.ColumnCount = 3;
            P2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 39));
            P2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1));
            P2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            P2.ResumeLayout();
        }
        public void Init()
        {
            // i is both the grid row and the stored CI that DoFilter uses to index P2.RowStyles,
            // so these match only while RowStyles starts empty, as the constructor leaves it.
            int i = 0;
            P2.SuspendLayout();

            // Only fields whose FC is listed in XVI.GetFCs are shown; fields with equal Rank are
            // ordered by FC.
            foreach (FieldRow fr in XVI.FieldsRows.Where(x => XVI.GetFCs.Contains(x.FC)).OrderBy(x => x.Rank).ThenBy(x => x.FC))
            {
                XVControl c = new() { CI = i, CF = fr };
                c.CL = new Klab { Anchor = FormTools.AnchorStyleFull, Value = c.CF.FN + ":", Align = HorizontalAlignment.Right };

                c.CB = GetBaseOfCtrl(fr);
                c.CC = c.CB.GetCtrl(P1);

                XVCtrlList.Add(c);

                P2.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
                P2.Controls.Add(c.CL, 0, i);
                P2.Controls.Add(c.CC, 2, i);
                i++;
            }

            // A trailing empty row of RowHeight leaves blank space under the last field; it is not
            // in XVCtrlList, so filtering never hides it.
            P2.Controls.Add(new Label(), 0, i);
            P2.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
            P2.ResumeLayout();

            // When XVI reports a changed value, only the row whose field FC matches it calls
            // GetPreviousValue; values for fields without a row are ignored.
            XVI.OnChangedNesting += delegate (XvalueRowChanged xvr)
            {
                XVControl c = XVCtrlList.FirstOrDefault(w => w.CF.FC == xvr.XVR.FC);
                if (c != null)
                    c.CB.GetPreviousValue();
            };
        }

        internal void SearchFocus()
        {
            if (SearchShow)
                T1.Focus();
        }

        private void C1_ChangedValue(object sender)
        {
            // The search is rerun with the current text so that ticking the box takes effect at
            // once, and focus goes back to the text box.
            SearchValues = C1.Value;
            DoFilter(T1.Value);

            T1.Focus();
        }
        private void T1_ChangedValue(object sender)
        {
            DoFilter(T1.Value);
        }
        // --------------------------------------------------------------------
        private void UpdSearch()
        {
            T1.Visible = SearchShow;
            C1.Visible = SearchShow && SearchValuesShow;
            P1.Visible = SearchShow;

            // The 40-pixel offset clears the 34-pixel P1 strip, and the height shrinks by the same
            // amount so P2 still ends at the panel's bottom edge.
            P2.Top = SearchShow ? 40 : 0;
            P2.Height = SearchShow ? Height - 40 : Height;
        }
        private void DoFilter(string s)
        {
            P2.SuspendLayout();
            // When a is true, every row is shown; otherwise a row stays visible if InStr gives a
            // positive result for the field name or, with SearchValues set, for the editor's
            // value.
            bool a = VsX.nvs(s);
            foreach (XVControl c in XVCtrlList)
            {
                bool b = a || StrTools.InStr(c.CF.FN, s) > 0 || (SearchValues && (StrTools.InStr(c.CB.Value, s) > 0));

                c.CL.Visible = b;
                c.CC.Visible = b;
                // Hiding the controls alone would leave an empty gap; with three fields where only
                // the middle one fails, RowStyles[1] becomes 0 and the other two rows close up.
                P2.RowStyles[c.CI].Height = b ? RowHeight : 0;
            }
            P2.ResumeLayout();
        }
        private BaseXVctrl GetBaseOfCtrl(FieldRow fr)
        {
            BaseXVctrl t;
            // Exact types are tested before the IsComposite, IsTxt, IsInt, IsDec, IsPrc and IsDate
            // family checks, so an exact match wins; a type that matches nothing falls back to a
            // plain TxtXVctrl.
            if (fr.BT == FieldBizType.YesNo)
                t = new YesNoXVctrl();
            else if (fr.BT == FieldBizType.BrowseFile)
                t = new FiFoXVctrl();
            else if (fr.BT == FieldBizType.BrowseFolder)
                t = new FiFoXVctrl() { AsFolder = true };
            else if (fr.BT == FieldBizType.Password)
                t = new TxtXVctrl() { PwdMask = true };
            else if (fr.BT == FieldBizType.VatNo)
                t = new TxtXVctrl() { Width = 200 };
            else if (fr.BT == FieldBizType.ChkList)
                t = new ChkListXVctrl();
            else if (FieldBizType.IsComposite(fr.BT))
            {
                t = GetCztXVctrl();
            }
            else if (FieldBizType.IsTxt(fr.BT))
                t = new TxtXVctrl();
            else if (FieldBizType.IsInt(fr.BT))
                t = new IntXVctrl();
            else if (FieldBizType.IsDec(fr.BT))
                t = new NumXVctrl();
            else if (FieldBizType.IsPrc(fr.BT))
                t = new PercentXVctrl();
            else if (FieldBizType.IsDate(fr.BT))
                t = new DateXVctrl();

            else
                t = new TxtXVctrl();

            // Every editor gets the same XVI and its own field row.
            t.XVI = XVI;
            t.FR = fr;
            return t;

        }
        private BaseXVctrl GetCztXVctrl()
        {
            CztXVctrl cztXVctrl = new();

            // Composite editors requery each time XVI raises Renew.
            XVI.Renew += cztXVctrl.Requery;

            return cztXVctrl;
        }

        // --------------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places P1 at the top with T1 and C1 in its cells, puts P2 below it anchored on all
        /// sides, and wires both change events to the filter handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.P1 = new TableLayout();
            this.T1 = new Ktxt();
            this.C1 = new Kck();
            this.P2 = new TableLayout();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // P1
            // 
            this.P1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.P1.BackgroundImageLayout = ImageLayout.None;
            this.P1.ColumnCount = 4;
            this.P1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.P1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 29F));
            this.P1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1F));
            this.P1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.P1.Controls.Add(this.T1, 1, 0);
            this.P1.Controls.Add(this.C1, 3, 0);
            this.P1.DisableHorizontal = true;
            this.P1.Location = new Point(0, 0);
            this.P1.Margin = new Padding(0);
            this.P1.Name = "P1";
            this.P1.Padding = new Padding(0, 0, 17, 0);
            this.P1.RowCount = 1;
            this.P1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.P1.Size = new Size(800, 34);
            this.P1.TabIndex = 16;
            // 
            // T1
            // 
            this.T1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.T1.Location = new Point(81, 3);
            this.T1.Name = "T1";
            this.T1.Size = new Size(221, 28);
            this.T1.TabIndex = 13;
            this.T1.Value = null;
            this.T1.ChangedValue += this.T1_ChangedValue;
            // 
            // C1
            // 
            this.C1.Location = new Point(315, 3);
            this.C1.Name = "C1";
            this.C1.Size = new Size(18, 20);
            this.C1.TabIndex = 15;
            this.C1.TabStop = false;
            this.C1.ChangedValue += this.C1_ChangedValue;
            // 
            // P2
            // 
            this.P2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.P2.BackgroundImageLayout = ImageLayout.None;
            this.P2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.P2.DisableHorizontal = true;
            this.P2.Location = new Point(0, 52);
            this.P2.Margin = new Padding(0);
            this.P2.Name = "P2";
            this.P2.Padding = new Padding(0, 0, 17, 0);
            this.P2.Size = new Size(800, 348);
            this.P2.TabIndex = 14;
            // 
            // XVpanel
            // 
            this.Controls.Add(this.P1);
            this.Controls.Add(this.P2);
            this.Name = "XVpanel";
            this.Size = new Size(800, 400);
            this.P1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
