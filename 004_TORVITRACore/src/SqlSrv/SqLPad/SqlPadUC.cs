/*
 * A SQL scratch pad control: the SQL is typed into the rich-text editor Pad in the top panel, and
 * the bottom panel shows either the result grid or an error text. QueryExecute runs the selected
 * text, or the whole pad when nothing is selected. When the first meaningful line starts with
 * "select", the rows are loaded through databaseEditor and bound to Kgrid, where they can be
 * unlocked, edited and saved back. Any other script runs through SqlNonQuery and reports only a
 * count. Each run stores Dur and ListCounter and raises RowsAffected, and StatusChanged fires
 * whenever the bottom panel switches between grid and text.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Dates;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using System;
using System.Diagnostics;
using System.Linq;

namespace TORVITRA.Core.SqlSrv.SqLPad {
    public partial class SqlPadUC : System.Windows.Forms.UserControl {
        #region Consts Enums Fields
        private string filename;
        private System.Drawing.Font BackFont;
        readonly ConnItems ci;
        readonly DatabaseEditor databaseEditor;
        /// <summary>
        /// Stays null until SqlPadUC_Load runs, so Editable, EndEdit, Save, Exports and the other
        /// grid members need the control to have loaded first.
        /// </summary>
        private DevExGrid g;
        /// <summary>
        /// Gets the row count after each run, or null after a failed run.
        /// </summary>
        public Action<int?> RowsAffected;
        public Action StatusChanged;
        public Action DataChanged;
        #endregion Consts Enums Fields
        #region Properties
        /// <summary>
        /// Reads the new lock state back through Editable, so GrigColors gets the value just set.
        /// </summary>
        public bool Editable {
            get => !g.Locked;
            set {
                g.Locked = !value;
                g.GrigColors(Editable);
                if (Editable) {
                    // The current grid font must be saved before switching to Consolas; otherwise
                    // turning editing off would restore Consolas instead of the previous font.
                    BackFont = g.FontSet;
                    g.SetFont(FontTools.Consolas(), true);
                } else g.SetFont(this.BackFont, true);
            }
        }
        public bool GridIsOn { get; private set; }
        public string Value {
            get => Pad.Value;
            set {
                Pad.Value = value; SetFont();
            }
        }
        /// <summary>
        /// The constructor and the Value setter call this so the pad's default text is Consolas at
        /// size 12.
        /// </summary>
        private void SetFont() {
            this.Pad.Redit.Document.DefaultCharacterProperties.FontName = "Consolas";
            this.Pad.Redit.Document.DefaultCharacterProperties.FontSize = 12;
        }
        public string ListCounter { get; private set; }
        public long Dur { get; private set; }
        public string Filename {
            get => this.filename;
            set {
                this.filename = value;
                // Renaming the control to the extracted file part lets hosts that show Name
                // display the file.
                this.Name = Fi.ExtractFile(this.filename);
            }
        }
        #endregion Properties
        #region Methods

        #region Methods: Public
        /// <summary>
        /// Hosts forward key events here: F5 runs the query, and Ctrl+R hides the results so only
        /// the editor shows; both mark the key as handled.
        /// </summary>
        public void KeyPressed(System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.F5) {
                e.Handled = true; this.QueryExecute();
            } else if (e.Control && e.KeyCode == System.Windows.Forms.Keys.R) {
                e.Handled = true; this.SC.PanelVisibility = SplitPanelVisibility.Panel1;
            }
        }
        public SqlPadUC(ConnItems connItems) {
            this.InitializeComponent();
            this.ci = connItems;
            databaseEditor = new DatabaseEditor(ci);
            SetFont();
            this.Pad.Redit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.Pad.Redit.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
            this.Pad.Redit.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
            this.Pad.Redit.Views.SimpleView.WordWrap = false;
        }
        private void SqlPadUC_Load(object sender, EventArgs e) {
            // The as cast hands the grid a null form when the parent is not an F00.
            g = new DevExGrid(Kgrid, this.ParentForm as TORVITRA.Core.UI.BaseForms.F00) { ColumnAutoWidth = false };
            g.SetUpGrid();
            g.View.CellValueChanged += (_, _) => DataChanged?.Invoke();
            // Starts with the results hidden and the grid locked; Editable = false also records
            // the grid's starting font in BackFont.
            this.SC.PanelVisibility = SplitPanelVisibility.Panel1;
            BackFont = g.FontSet;
            Editable = false;
        }

        public void AppendText(string text) {
            Pad.AppendText(text);
        }

        public bool PadHasChanges => Pad.HasChanges;
        public void PadResetChanges() {
            Pad.HasChanges_Reset();
        }

        public void EndEdit() => g.EndEdit();

        public bool RecHasChanges {
            get {
                // Ending the grid edit first makes a cell still being typed count as a change.
                EndEdit(); return databaseEditor.HasChanges;
            }
        }

        public void Reload() => databaseEditor.Reload();
        public int? Save() {
            try {
                // Returns the count from databaseEditor.Save, or null after the error has been
                // shown.
                EndEdit(); return databaseEditor.Save();
            } catch (Exception r) {
                ErrHnd.ShwErr(r); return null;
            }
        }
        public void OpenRowHeight() {
            g.OpenRowHeight();
            g.BestFitColumns();
        }
        public void OpneFontDialog() {
            g.OpneFontDialog();
            g.BestFitColumns();
        }
        public void Exports(byte exportId, string name) => GKTools.ExportCmd(g, exportId, name);

        public void LowerCase() => Pad.LowerCase();
        public void Uppercase() => Pad.UpperCase();
        #endregion Methods: Public

        #region Methods: Internal
        internal void QueryExecute() {
            var sql = (Pad.GetSelected.vs() ? Pad.GetSelected : Pad.Value).TrimxStart();
            if(sql.nvs()) {
                Msgs.Mbox("SqlPad is empty"); return;
            }
            WD.Shw();
            bool lockIsOn = false;
            var watch = new Stopwatch();
            try {
                // The query kind comes from the first line that is non-empty by nvs() and does not
                // start with "--"; e.g. "-- note\n\nSELECT a FROM t" gives true, while an
                // all-comment script makes FirstOrDefault return false and takes the non-query
                // branch.
                if ((from r in sql.Splt("\n")
                     where !r.LoCase().nvs()
                     where !r.LoCase().StartsWith("--")
                     select r.LoCase().StartsWith("select")).FirstOrDefault()) {
                    g.UpdateGrid();
                    // Records that the grid update is open so the finally block closes it if Load
                    // or binding throws.
                    lockIsOn = true;
                    // Clears the previous result's columns so they are not kept for the new data
                    // source.
                    Kview.Columns.Clear();
                    // The timing covers only databaseEditor.Load, not binding or column fitting.
                    watch.Reset(); watch.Start();
                    databaseEditor.Load(sql);
                    watch.Stop();
                    this.Kgrid.DataSource = databaseEditor.DataSource();
                    Kview.RefreshData();
                    ShowGrid();
                    g.BestFitColumns(false);
                    g.FixSpacesAtCaption();
                    g.UpdateGrid(false);
                    // Cleared after the explicit UpdateGrid(false) so the finally block does not
                    // close the update a second time.
                    lockIsOn = false;
                    this.SC.PanelVisibility = SplitPanelVisibility.Both;
                    var c = Kgrid.DefaultView.RowCount;
                    Dur = watch.ElapsedMilliseconds;
                    ListCounter = TxtTools.ListsCounter(c) + ETime;
                    RowsAffected?.Invoke(c);
                } else {
                    this.SC.PanelVisibility = SplitPanelVisibility.Panel1;
                    watch.Reset(); watch.Start();
                    // The timing wraps only ExecScript, and c is whatever count ExecScript
                    // returns.
                    var c = new SqlNonQuery(sql, ci).ExecScript();
                    watch.Stop();
                    Dur = watch.ElapsedMilliseconds;
                    ListCounter = TxtTools.RowsAffected(c) + ETime;
                    RowsAffected?.Invoke(c);
                }
            } catch (Exception r) {
                WD.Cls();
                ListCounter = "(" + TxtTools.ErrTxt + ")" + ETime;
                RowsAffected?.Invoke(null);
                // The failing SQL is shown in brackets above the message, in the read-only text
                // panel that takes the grid's place.
                ShowMem("SQL:\r\n[" + sql + "]\r\n\r\nError:\r\n" + r.Message);
                this.SC.PanelVisibility = SplitPanelVisibility.Both;
            } finally {
                if (lockIsOn)
                    g.UpdateGrid(false);
            }
            WD.Cls();
            this.SC.Refresh();
        }

        private void ShowMem(string s) {
            GridIsOn = false;
            StatusChanged?.Invoke();
            // Panel2 always holds exactly one control, either the grid or the "mem" text panel.
            // Controls[0] relies on that, and a swap happens only when a different control is
            // showing; a showing "mem" panel takes the new text.
            if (SC.Panel2.Controls[0].Name == "mem") {
                ((Kmem)SC.Panel2.Controls[0]).Value = s;
                return;
            }
            // Clearing Panel2 detaches Kgrid without disposing it, and the field still points to
            // it, so ShowGrid can add it back with its data.
            var p = new Kmem {
                Name = "mem",
                Dock = System.Windows.Forms.DockStyle.Fill,
                Value = s
            };
            this.SC.Panel2.Controls.Clear();
            this.SC.Panel2.Controls.Add(p);
            p.ReadOnly = true;
        }

        /// <summary>
        /// GridIsOn is set and StatusChanged raised even when the grid is already showing, so
        /// listeners hear about every successful select.
        /// </summary>
        private void ShowGrid() {
            GridIsOn = true;
            StatusChanged?.Invoke();
            if (SC.Panel2.Controls[0].Name == Kgrid.Name)
                return;
            this.SC.Panel2.Controls.Clear();
            this.SC.Panel2.Controls.Add(Kgrid);
        }
        #endregion Methods: Internal

        #endregion Methods

        #region Properties: NonPublic
        /// <summary>
        /// Appended to ListCounter so the status shows the time each run finished, in the
        /// DTfrmt.StdTime format.
        /// </summary>
        static string ETime => " [" + DateTime.Now.ToStr(DTfrmt.StdTime) + "]";
        #endregion Properties: NonPublic
    }
}
