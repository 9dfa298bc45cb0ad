/*
 * Shows a list of GridSelectorRow items in a DevExpress grid, where the user can pick one row
 * through the column built with AcceptOne, or tick several rows and confirm with the accept
 * button, which raises AcceptMany. The caller sets the flags and text properties and calls SetRS
 * before the form loads. The Load handler then builds the columns from those flags. Shown takes a
 * deep copy of the list so the undo button can restore it. GetData returns the same list objects
 * the grid edited.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using TORVITRA.Core.UI.Tetris;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace TORVITRA.Core.UI.Selectors.GridSelector
{
    internal sealed partial class GridSelectorUI : BaseForms.A13
    {
        /// <summary>
        /// Applied at load only when SetRS supplied no selected IDs: true ticks every row, false
        /// clears every row, and null leaves the rows as given.
        /// </summary>
        internal bool? DefChk { get; set; }
        internal bool AsSelector { get; set; }
        internal bool AsChkSelector { get; set; }
        internal string C01Text { get; set; }
        internal string C02Text { get; set; }
        internal System.Action AcceptMany;
        internal System.Action<int> AcceptOne;

        internal bool ShowCheckAll { get; set; } = true;
        internal bool ShowUncheckAll { get; set; } = true;
        internal bool ShowInvert { get; set; } = true;
        internal bool ShowUndoChanges { get; set; } = true;

        /// <summary>
        /// Reads the current Lst on each call, so the grid sees the new list after K4_Klik replaces
        /// it and requeries.
        /// </summary>
        private IQueryable RS()
        {
            return Lst.AsQueryable();
        }
        private readonly TetrisCtrls Ttrs = new TetrisCtrls(AnchorStyles.Left);
        private readonly List<int> SelectedIDs = new List<int>();
        private List<GridSelectorRow> Lst;
        /// <summary>
        /// Deep copy of Lst taken when the form is shown, used as the undo point.
        /// </summary>
        private List<GridSelectorRow> Orig = new List<GridSelectorRow>();
        internal GridSelectorUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// SetRS must run before Load, which reads Lst and SelectedIDs. IDs with no matching row
        /// are skipped, and rows not listed keep their existing Check value. Because SelectedIDs
        /// only grows through AddRange, a second call adds to the earlier IDs.
        /// </summary>
        internal void SetRS(List<GridSelectorRow> rs, List<int> selectedIDs)
        {
            Lst = rs;
            if (selectedIDs == null)
            {
                return;
            }
            SelectedIDs.AddRange(selectedIDs);
            var lst = SelectedIDs.Select(r => Lst.FirstOrDefault(x => x.ID == r)).Where(z => z != null);
            foreach (GridSelectorRow r in lst)
            {
                r.Check = true;
            }
        }
        /// <summary>
        /// EndEdit commits a checkbox still being edited, so the returned list holds the latest
        /// ticks.
        /// </summary>
        internal List<GridSelectorRow> GetData()
        {
            g.EndEdit();
            return Lst;
        }

        private DevExGrid g;
        private void BizList_Load(object sender, EventArgs e)
        {
            g = new DevExGrid(Kgrid, null)
            {
                RS = RS,
                ListCounter = L1
            };
            var col_ID = new GKcolumn("ID", true);
            var col_Ubi = new GKubi(g.Grid, AcceptOne, CloseMode.CloseAfter)
            {
                Tag = "TagColNoAutoRep",
                TipText = "Επιλογή"
            };
            var col_Check = new GKck(g.View, "Check");
            var col_C01 = new GKcolumn("C01")
            {
                HL = C01Text,
                FocusToFilter = true,
                Width = 50
            };
            var col_C02 = new GKcolumn("C02")
            {
                HL = C02Text
            };
            // Both optional columns are inserted at index 1, so with both flags set the order is
            // ID, Check, selection column, C01, C02.
            List<GKcolumn> lstCols = new GKcolumn[] { col_ID, col_C01, col_C02 }.ToList();
            if (AsSelector)
            {
                lstCols.Insert(1, col_Ubi);
            }
            if (AsChkSelector)
            {
                lstCols.Insert(1, col_Check);
            }
            g.SetUpGrid(lstCols, col_C01, ColumnSortOrder.Ascending);
            if (!SelectedIDs.Any())
            {
                if (DefChk.HasValue)
                {
                    SetChkTo(DefChk);
                }
            }
            // Greys the C02 cell of rows whose Inactive field is true.
            FormatConditionRuleExpression fe = new FormatConditionRuleExpression
            {
                Expression = $"Inactive = TRUE"
            };
            fe.Appearance.ForeColor = System.Drawing.Color.Gray;
            Kview.FormatRules.Add(new GridFormatRule()
            {
                Column = col_ID,
                ColumnApplyTo = col_C02,
                Rule = fe
            });
            K1.Tip1 = TxtTools.CheckAllTxt;
            K2.Tip1 = TxtTools.UncheckAllTxt;
            K3.Tip1 = TxtTools.InvertTxt;
            K4.Tip1 = TxtTools.UndoChangesTxt;
            K5.Tip1 = TxtTools.AcceptTxt;
            K1.Visible = ShowCheckAll;
            K2.Visible = ShowUncheckAll;
            K3.Visible = ShowInvert;
            K4.Visible = ShowUndoChanges;
            // These buttons are laid out by Ttrs.Rearrange in Shown, after their visibility has
            // been set above.
            Ttrs.AddCtrl(K1);
            Ttrs.AddCtrl(K2);
            Ttrs.AddCtrl(K3);
            Ttrs.AddCtrl(K4);
        }
        private void GridSelectorUI_Shown(object sender, EventArgs e)
        {
            Ttrs.Rearrange();
            // The snapshot is taken after Load, so it already includes the preselected IDs and any
            // DefChk ticks.
            Orig.Clear();
            Orig = DeepCloning.CloneViaSerializable(Lst);
        }
        private void K1_Klik()
        {
            SetChkTo(true);
        }
        private void K2_Klik()
        {
            SetChkTo(false);
        }
        private void K3_Klik()
        {
            SetChkTo(null);
        }
        private void K4_Klik()
        {
            // Restores from a fresh copy, leaving Orig untouched so undo can be repeated.
            Lst = DeepCloning.CloneViaSerializable(Orig);
            g.Requery(GridFocusTo.FocusToFilter);
        }
        private void K5_Klik()
        {
            AcceptMany?.Invoke();
        }
        /// <summary>
        /// A null value flips each row: rows ticked true, false become false, true.
        /// </summary>
        private void SetChkTo(bool? chk)
        {
            g.FocusToFilter();
            foreach (var p in Lst)
            {
                p.Check = chk.HasValue ? chk.Value : !p.Check;
            }
            g.Refresh();
        }
    }
}
