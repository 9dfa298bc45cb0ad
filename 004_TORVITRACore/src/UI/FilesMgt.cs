/*
 * Folder browser that lists files and subfolders in a DevExpress grid, lets the user move up and
 * down the tree, and opens items or requests uploads and downloads. Items come from the local
 * disk, or from the DownloadItems handler when one is subscribed. Either way, the grid reads them
 * from FolderItems through RS. Load sets the starting and stop folders and builds the grid.
 * ChangeFolder then handles every later navigation: it updates CurrtFolder, reloads items and
 * requeries. Uploads, downloads and some opens are only raised as events for the caller to carry
 * out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using TORVITRA.Core.WinInfra;

namespace TORVITRA.Core.UI
{
    
    public sealed class FilesMgt : F01
    {

        /// <summary>
        /// A DownloadItems subscriber replaces disk reading. The other three events pass the caller
        /// a folder or full item path.
        /// </summary>
        public event Action<string> DownloadItems;
        public event Action<string> DownloadItem;
        public event Action<string> UploadItem;
        public event Action<string> ShowFolderItems;

        public bool ShowFltrs { get; set; }
        public bool ShowPrevFolder { get; set; }

        public bool ShowHidden { get; set; }
        public string RootFolder { get; set; }

        /// <summary>
        /// Highest folder Back may reach. When empty, Load sets it to the starting folder.
        /// </summary>
        public string StopFolder { get; set; }

        public bool ShowBack { get; set; } = true;
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        public bool ShowFolder { get; set; } = true;
        public bool ShowDownload { get; set; } = true;
        public bool ShowUpload { get; set; } = true;
        public bool ShowFolders { get; set; } = true;
        public bool HideRootFolder { get; set; } = true;

        private string currtFolder;
        public string CurrtFolder
        {
            // The getter normalises the stored path through Fo.FoFixer.
            get => Fo.FoFixer(currtFolder);

            set
            {
                currtFolder = value;
                // With HideRootFolder set, the RootFolder part of the label is replaced by a
                // backslash, or by the root's last folder name plus a backslash when
                // ShowPrevFolder is set.
                L1.Value = HideRootFolder ? StrTools.Replc(currtFolder, RootFolder, ShowPrevFolder ? Fo.LastName(RootFolder) + "\\" : "\\") : currtFolder;
            }
        }

        public string SearchPattern { get; set; } = "*.*";
        public List <FoItem> FolderItems { get; set; }

        private DevExGrid g;

        public FilesMgt()
        {
            InitializeComponent();
        }

        private void FileMgt_Load(object sender, EventArgs e)
        {
            CurrtFolder = RootFolder;

            // Without a DownloadItems handler, a real folder is required, so a missing root closes
            // the form before anything is built.
            if (DownloadItems == null && !Fo.Exists(CurrtFolder))
            {
                Close();
                return;
            }

            Text = TxtTools.ToEn("Διαχείριση αρχείων", "Files management");

            if (VsX.nvs(StopFolder))
            {
                StopFolder = CurrtFolder;
            }

            // Starting at the stop folder leaves Back disabled. The comparison ignores letter
            // case.
            if (StrTools.UpCase(CurrtFolder) == StrTools.UpCase(StopFolder))
            {
                K1.Enabled = false;
            }

            K1.Visible = ShowBack;
            K2.Visible = ShowUpload;
            K3.Visible = ShowDownload;

            // With Back hidden, the path label moves into its place at the left.
            if (!ShowBack && ShowFolder)
            {
                L1.Left = K1.Left;
            }

            // Items must be loaded before the grid exists, because its RS delegate copies
            // FolderItems.
            DownloadItemsNow();
            
            g = new DevExGrid(Kgrid)
            {
                ShowFltrs = ShowFltrs,
                RS = RS
            };

            var c0 = new GKcolumn("IsFolder", true);
            var c1 = new GKcolumn("ItemZnk", false) { HL = "Αρχείο", FocusToFilter = true, Width = 600 };
            var c2 = new GKcolumn("SizeStr", false) { HL = "Μέγεθος", Width = 110 };
            var c3 = new GKcolumn("DateModified", false) { HL = "Τροποποίηση", DTfrm = Dates.DTfrmt.Std, Width = 110 };

            List<GKcolumn> gCols = new[] { c0, c1, c2, c3 }.ToList();

            g.SetUpGrid(gCols, c1);
            g.DklikAnyway = true;

            g.Dklik += s =>
            {
                // The focused row's value at position 2 is used as the item name and position 1 as
                // the folder flag; both are joined onto CurrtFolder.
                string z = GetFullName(GKTools.Gvalue<string>(Kview, 2), GKTools.Gvalue<bool>(Kview, 1));

                // A folder is entered. A file goes to ShowFolderItems when uploads are shown and a
                // handler exists. Otherwise the OS opens it, with a warning if no program is
                // associated.
                if (GKTools.Gvalue<bool>(Kview, 1))
                {
                    ChangeFolder(z);
                }
                else if (ShowUpload && ShowFolderItems != null)
                {
                    ShowFolderItems(z);
                }
                else
                {
                    try { API.OpenAny(z); }
                    catch (System.ComponentModel.Win32Exception) { Msgs.Mbox("Κανένα πρόγραμμα δεν συνδέεται με αυτό το αρχείο", MessageBoxIcon.Exclamation); }
                }
            };

            GKTools.Alignment(c2, DevExpress.Utils.HorzAlignment.Far);
            GKTools.Alignment(c3, DevExpress.Utils.HorzAlignment.Center);

            g.View.Appearance.FocusedRow.Options.UseBackColor = false;
            g.View.OptionsSelection.EnableAppearanceFocusedCell = false;
            g.View.OptionsSelection.EnableAppearanceHideSelection = false;

            g.View.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;

            g.View.OptionsSelection.MultiSelect = true;

            // ChangeFolder turns the focused-row highlight off, so no row looks selected after
            // navigation until the first click turns it back on.
            g.View.Click += (o, args) =>
            {
                if (!g.View.OptionsSelection.EnableAppearanceFocusedRow)
                {
                    g.View.OptionsSelection.EnableAppearanceFocusedRow = true;
                }
            };
        }

        private void Κ1_Klik(object sender, MouseEventArgs e)
        {
            L1.Focus();
            // An empty argument makes ChangeFolder move to the parent folder.
            ChangeFolder();
        }

        private void Κ2_Klik(object sender, MouseEventArgs e)
        {
            L1.Focus();

            UploadItem?.Invoke(CurrtFolder);
        }

        private void Κ3_Klik(object sender, MouseEventArgs e)
        {
            L1.Focus();

            // ChkSelected returns false when the focused row has no name, which ends the download
            // here.
            if (!ChkSelected())
            {
                return;
            }

            DownloadItem?.Invoke(GetFullName(GKTools.Gvalue<string>(Kview, 2), GKTools.Gvalue<bool>(Kview, 1)));
        }
        //---------------------------------------------------------
        public void RefreshCF()
        {
            // Reruns full navigation on the current folder, so filters are cleared and items
            // reloaded.
            ChangeFolder(CurrtFolder);
        }

        private void ChangeFolder(string folder="")
        {
            // Filters are cleared first so the old filter text does not hide the new listing.
            g.ClearFilters();

            L1.Focus();

            string currtFolder = folder;

            // An empty argument means go up one level from the current folder.
            if (VsX.nvs(currtFolder))
            {
                currtFolder = Fo.ParentFolder(CurrtFolder);
            }

            K1.Enabled = StrTools.UpCase(currtFolder) != StrTools.UpCase(StopFolder);
            g.View.OptionsSelection.EnableAppearanceFocusedRow = false;
            CurrtFolder = currtFolder;
            // Items reload before the requery, which reads the new FolderItems through RS.
            DownloadItemsNow();
            g.Requery(GridFocusTo.NoFocus);
        }

        private string GetFullName(string ff, bool isFolder)
        {
            // Any "» " text is removed from folder names before joining, and FoFixer receives the
            // folder flag.
            return CurrtFolder + Fo.FoFixer((isFolder) ? StrTools.Replc(ff, "» ", "") : ff, isFolder);
        }

        //---------------------------------------------------------
        private void DownloadItemsNow()
        {
            if (DownloadItems == null)
            {
                // Disk mode reads the folder using ShowFolders, ShowHidden and SearchPattern.
                FolderItems = Fo.FolderItems(CurrtFolder, ShowFolders, ShowHidden, SearchPattern);
            }
            else
            {
                // This branch does not set FolderItems, so the list holds whatever the handler
                // assigns there.
                DownloadItems(CurrtFolder);
            }
        }

        private bool ChkSelected()
        {
            // okSelected is true when VsX.nvs finds the name empty, and that flag goes to
            // Msgs.Mbox with the warning. The method returns true only when a name is present.
            bool okSelected = VsX.nvs(GKTools.Gvalue<string>(Kview, 2));
            Msgs.Mbox("Δεν έχετε επιλέξει τίποτα", okSelected, MessageBoxIcon.Exclamation);
            return !okSelected;
        }
        //---------------------------------------------------------

        private System.Linq.IQueryable RS()
        {
            // Returns a fresh copy of FolderItems on each query, so a replaced list appears at the
            // next requery.
            return new List<FoItem>(FolderItems).AsQueryable();
        }

        //---------------------------------------------------------
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl Kgrid;
        private DevExpress.XtraGrid.Views.Grid.GridView Kview;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Klab L1;
        private Kubi K1;
        private Kubi K2;
        private Kubi K3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesMgt));
            this.Kgrid = new DevExpress.XtraGrid.GridControl();
            this.Kview = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.L1 = new Klab();
            this.K1 = new Kubi();
            this.K2 = new Kubi();
            this.K3 = new Kubi();
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Kview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Kgrid
            // 
            this.Kgrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Kgrid.Location = new System.Drawing.Point(1, 73);
            this.Kgrid.MainView = this.Kview;
            this.Kgrid.Name = "Kgrid";
            this.Kgrid.Size = new System.Drawing.Size(838, 445);
            this.Kgrid.TabIndex = 2;
            this.Kgrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.Kview, this.gridView1 });
            // 
            // Kview
            // 
            this.Kview.GridControl = this.Kgrid;
            this.Kview.Name = "Kview";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.Kgrid;
            this.gridView1.Name = "gridView1";
            // 
            // L1
            // 
            this.L1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.L1.Location = new System.Drawing.Point(109, 27);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(577, 26);
            this.L1.TabIndex = 3;
            this.L1.Value = "Φάκελος";
            // 
            // K1
            // 
            this.K1.Location = new System.Drawing.Point(12, 22);
            this.K1.Name = "K1";
            this.K1.Size = new System.Drawing.Size(91, 32);
            this.K1.TabIndex = 4;
            this.K1.Value = "Πίσω";
            this.K1.Klik += new MouseEventHandler(this.Κ1_Klik);
            // 
            // K2
            // 
            this.K2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.K2.Location = new System.Drawing.Point(640, 22);
            this.K2.Name = "K2";
            this.K2.Size = new System.Drawing.Size(91, 32);
            this.K2.TabIndex = 4;
            this.K2.Value = "Αποστολή";
            this.K2.Klik += new MouseEventHandler(this.Κ2_Klik);
            // 
            // K3
            // 
            this.K3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.K3.Location = new System.Drawing.Point(737, 22);
            this.K3.Name = "K3";
            this.K3.Size = new System.Drawing.Size(91, 32);
            this.K3.TabIndex = 4;
            this.K3.Value = "Λήψη";
            this.K3.Klik += new MouseEventHandler(this.Κ3_Klik);
            // 
            // FilesMgt
            // 
            this.BackColor = System.Drawing.Color.FromArgb(83, 102, 127);
            this.ClientSize = new System.Drawing.Size(840, 520);
            this.Controls.Add(this.K3);
            this.Controls.Add(this.K2);
            this.Controls.Add(this.K1);
            this.Controls.Add(this.L1);
            this.Controls.Add(this.Kgrid);
            this.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "FileMgt";
            this.Text = "FileMgt";
            this.Load += new EventHandler(this.FileMgt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Kgrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Kview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
