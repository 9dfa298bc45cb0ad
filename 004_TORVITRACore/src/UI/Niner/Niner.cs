/*
 * A dialog for editing a list of strings as grid rows, each a NinerRec with a 1-based Id and a
 * Val. SetData loads the rows and stores a separate snapshot for undo, and GetDataStr or
 * GetDataList read them back. Niner_Load builds the columns: Id, Val, an optional left delete
 * button and an optional right button that passes the row value to the host through KlikR. The
 * title-bar image opens a menu of actions built from the current rows and the host's AddOnOpts,
 * and Selector carries out the choice. Most grid calls use g, which exists only after Load.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Properties;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.GridCtrls;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.WinInfra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Niner
{
    public partial class Niner : A13
    {
        #region Fields

        /// <summary>
        /// When true, an empty list gets a blank row once the form is shown (AddIfEmptyMode) and
        /// again when deleting removes the last row.
        /// </summary>
        public bool AddIfEmpty { get; set; } = true;
        /// <summary>
        /// Toggled by menu id 111. While true, the menu offers only the way out of this mode, and
        /// both button columns are hidden.
        /// </summary>
        private bool RowMove;
        /// <summary>
        /// Captured at load so that RowMoveMgt can restore the header when reorder mode ends.
        /// </summary>
        private string HLorig;

        private GKubi cKL;
        private GKubi cKR;
        private GKcolumn cID;
        private GKcolumn cName;

        /// <summary>
        /// Created in Niner_Load. GetDataList, Options and DeleteRow use it without a null check,
        /// so they need the form loaded first.
        /// </summary>
        private Ctrls.DevExGrid g;

        /// <summary>
        /// Gets the row's current value and returns (accept, newValue). The row value is replaced
        /// only when accept is true.
        /// </summary>
        public event Func<string, (bool, string)> KlikR;
        /// <summary>
        /// Raised with the chosen key when a host entry from AddOnOpts is picked instead of a
        /// built-in action.
        /// </summary>
        public event Action<Niner, int> AddOnOptsSelector;
        /// <summary>
        /// Raised before the built-in rows are gathered and before AddOnOpts is copied, so a
        /// handler can still change the host entries for this opening.
        /// </summary>
        public event Action<Niner> BefOptOpened;

        public bool Obfuscate { get; set; }
        public bool KlikLOnAdd { get; set; }
        public bool TrimList { get; set; } = true;
        public bool ShowKL { get; set; } = true;
        public bool ShowKR { get; set; } = true;
        public string KRtipText { get; set; }
        public string Sep { get; set; } = "·";
        public readonly Dictionary<byte, string> AddOnOpts = new();

        /// <summary>
        /// NinerRS is the grid's data source. NinerRSOrig holds separate record objects from the
        /// last SetData, so grid edits never change it; it is compared by value to offer undo
        /// (112).
        /// </summary>
        private readonly List<NinerRec> NinerRS = new();
        private readonly List<NinerRec> NinerRSOrig = new();

        #endregion Fields

        #region Constructors

        public Niner()
        {
            InitializeComponent();
            ShowInTaskbar = false;
        }

        #endregion Constructors

        #region Properties

        public int Count => NinerRS.Count;

        /// <summary>
        /// Counts rows whose Val passes vs. Options uses it to decide which text actions are
        /// offered.
        /// </summary>
        public int CountWOempty => NinerRS.Count(row => VsX.vs(row.Val));

        #endregion Properties

        #region GridEvents

        private void Niner_Load(object sender, EventArgs args)
        {
            Text = AppsPubs.AppCaption;
            Img3 = true;
            HLorig = HL;
            g = new Ctrls.DevExGrid(Kgrid) { ListCounter = L1 };
            cID = new GKcolumn("Id", true);
            cKL = new GKubi(g.Grid, KlikKL, CloseMode.NoClose)
            {
                ButtonImage = Resources.Del16,
                Tag = "TagColNoAutoRep",
                Fcolor = System.Drawing.Color.Crimson,
                TipText = TxtTools.DeleteTxt
            };
            cName = new GKcolumn("Val", false)
            {
                HL = "Name",
                Width = 120,
                FocusToFilter = true,
                Obfuscate = Obfuscate
            };
            cKR = new GKubi(g.Grid, KlikKR, CloseMode.NoClose)
            {
                Tag = "TagColNoAutoRep",
                TipText = KRtipText
            };
            var Cols = new GKcolumn[] { cID, cName }.ToList();
            if (ShowKL)
                Cols.Insert(1, cKL);
            if (ShowKR)
                Cols.Add(cKR);
            g.SetUpGrid(Cols);
            g.Grid.DataSource = NinerRS;
            // Reorders the backing list so that GetDataList returns values in the moved order. Ids
            // are not renumbered here.
            g.RowMoved += (f, t) =>
            {
                NinerRS.Swap(f, t);
                g.Refresh();
            };
            g.ValidatingEditor += ValidatingEditor;
            g.ParFrmAfterShown += AddIfEmptyMode;
        }

        private void Niner_FormClosing(object sender, FormClosingEventArgs args)
        {
        }

        private void Niner_FormClosed(object sender, FormClosedEventArgs args)
        {
        }

        private void Niner_Img3Klik()
        {
            Options();
        }

        #endregion GridEvents

        #region External

        /// <summary>
        /// i is matched against row Ids in DeleteRow, not used as a list index.
        /// </summary>
        private void KlikKL(int i)
        {
            DeleteRow(i);
        }

        /// <summary>
        /// i is used as a 1-based position (NinerRS[i - 1]). Afterwards the focus returns to the
        /// end of the Val cell.
        /// </summary>
        private void KlikKR(int i)
        {
            if (KlikR is null) return;
            var r = KlikR?.Invoke(NinerRS[i - 1].Val);
            if (r.Value.Item1) NinerRS[i - 1].Val = r.Value.Item2;
            g.FocusTo(cName, Selection.GoToEnd);
        }

        /// <summary>
        /// An empty separator falls back to "·". The separator is stored in Sep, so GetDataStr
        /// without an argument joins with the same one. For example, "a·b" becomes rows 1:a and
        /// 2:b. If Splt returns null, the rows stay as they were.
        /// </summary>
        public void SetData(string data, string sep = "·")
        {
            Sep = sep.vs() ? sep : "·";
            if (data.Splt(Sep) is not null)
                SetData(data.Splt(Sep)
                    .ToList());
        }

        /// <summary>
        /// A blank first row, such as the one AddIfEmpty adds, is dropped before appending. The
        /// snapshot is not updated, so appended values count as a change for undo.
        /// </summary>
        public void AppendData(IEnumerable<string> listData)
        {
            if (NinerRS.Any() && NinerRS[0].Val.nvs()) NinerRS.RemoveAt(0);
            var i = NinerRS.MinMaxOrDefault(x => x.Id);
            foreach (var z in listData.TrimxList(TrimList))
                NinerRS.Add(new NinerRec
                {
                    Id = ++i,
                    Val = z
                });
            g?.Refresh();
        }

        /// <summary>
        /// Resets both the rows and the snapshot. Ids run from 1 to n in input order, and each list
        /// gets its own record objects.
        /// </summary>
        public void SetData(IEnumerable<string> listData)
        {
            var i = 0;
            NinerRS.Clear();
            NinerRSOrig.Clear();
            foreach (var z in listData.TrimxList(TrimList))
            {
                i++;
                NinerRS.Add(new NinerRec
                {
                    Id = i,
                    Val = z
                });
                NinerRSOrig.Add(new NinerRec
                {
                    Id = i,
                    Val = z
                });
            }
            g?.Refresh();
        }

        /// <summary>
        /// A non-empty sep replaces Sep for later calls too.
        /// </summary>
        public string GetDataStr(string sep = null)
        {
            if (sep.vs()) Sep = sep;
            return GetDataList().ToStrs(Sep);
        }

        /// <summary>
        /// EndEdit commits a pending cell edit first, so the value being typed is included. When
        /// TrimList is true, blank rows are left out; otherwise every row is returned.
        /// </summary>
        internal List<string> GetDataList()
        {
            g.EndEdit();
            return NinerRS.Where(r => !TrimList || r.Val.vs())
                .Select(r => r.Val)
                .ToList();
        }

        public void FocusToFilter()
        {
            g.FocusToFilter();
        }

        #endregion External

        #region GridActions

        /// <summary>
        /// Deletion looks rows up by Id and then renumbers. If the list becomes empty and
        /// AddIfEmpty is true, a blank row is added with viaDel set, so KlikLOnAdd does not fire.
        /// </summary>
        private void DeleteRow(int i)
        {
            if (!NinerRS.Any()) return;
            var d = NinerRS.FirstOrDefault(x => x.Id == i);
            if (d is not null)
            {
                NinerRS.Remove(d);
                ReorderDataListByID();
                if (AddIfEmpty && !NinerRS.Any())
                {
                    g.FocusToFilter();
                    AddToEnd(false, true);
                    g.Refresh();
                    return;
                }
                else
                {
                    g.Refresh();
                }
            }
            g.FocusToFilter();
        }

        /// <summary>
        /// Renumbers by the current Id order, not by list position. For example, after AddToTop
        /// puts Id -1 before Ids 1 and 2, the order -1, 1, 2 becomes 1, 2, 3.
        /// </summary>
        private void ReorderDataListByID()
        {
            var j = 0;
            foreach (var z in NinerRS.OrderBy(x => x.Id))
                z.Id = ++j;
        }

        private void ValidatingEditor(GridCtrls.ValidatingEditorEventArgs e)
        {
        }

        /// <summary>
        /// Runs after the form is shown. An empty list gets a blank row, and a single blank row
        /// gets the focus.
        /// </summary>
        private void AddIfEmptyMode()
        {
            if (!AddIfEmpty) return;

            switch (Count)
            {
                case 0:
                    AddToEnd(false, false);
                    break;

                case 1 when NinerRS[0].Val.nvs():
                    g.FocusTo(0, Selection.GoToEnd);
                    break;
            }
        }

        /// <summary>
        /// The source is usually a query over NinerRS, so it is copied before NinerRS is cleared.
        /// Ids are then set to list position plus one.
        /// </summary>
        private void ResetData(IEnumerable<NinerRec> ninerRS)
        {
            var t = ninerRS.ToList();
            NinerRS.Clear();
            NinerRS.AddRange(t);
            for (var j = 0; j < NinerRS.Count; j++)
                NinerRS[j].Id = j + 1;
            g.Refresh();
        }

        #endregion GridActions

        #region Options

        /// <summary>
        /// In reorder mode only the exit entry is shown. Otherwise the entries depend on the
        /// counts. For example, total 3 and nempty 2 with duplicates give 101–104, 106, 108, 109,
        /// 105, 110, 111, 120 and 122. Paste (107) appears only when the clipboard has text, and
        /// undo (112) only when the values differ from the snapshot.
        /// </summary>
        private void Options()
        {
            g.EndEdit();
            var (total, nempty) = (Count, CountWOempty);
            Dictionary<byte, string> rows = new();
            if (RowMove)
            {
                rows.Add(111, ReOrderTxt(true));
                OpenSelector(rows);
                return;
            }
            BefOptOpened?.Invoke(this);
            // Host options are placed first when the menu opens. Selector checks AddOnOpts before the built-in ids, so
            // a host key that is also a built-in id (101 to 122) runs the host handler.
            if (total == 0)
            {
                rows.Add(101, TxtTools.ToEn("Προσθήκη γραμμής", "Add row"));
                rows.Add(102, TxtTools.ToEn("Προσθήκη γραμμών", "Add rows") + "...");
            }
            else if (total > 0)
            {
                rows.Add(101, TxtTools.ToEn("Προσθήκη γραμμής στην τέλος", "Add row to end"));
                rows.Add(102, TxtTools.ToEn("Προσθήκη γραμμών στην τέλος", "Add rows to end") + "...");
                rows.Add(103, TxtTools.ToEn("Προσθήκη γραμμής στην αρχή", "Add row to top"));
                rows.Add(104, TxtTools.ToEn("Προσθήκη γραμμών στην αρχή", "Add rows to top") + "...");
            }
            if (nempty > 0)
            {
                if (GetDataList().ToStrs("\r\n").vs()) rows.Add(106, TxtTools.CopyToClipboardTxt);
                rows.Add(108, TxtTools.ToEn("Σε Μικρά", "To lower"));
                rows.Add(109, TxtTools.ToEn("Σε Κεφαλαία", "To upper"));
            }
            if (nempty > 1)
            {
                rows.Add(105, TxtTools.ToEn("Αλφαβητική ταξινόμηση", "Order by alphabetical"));
                rows.Add(110, TxtTools.ToEn("Αφαίρεση όλων", "Remove all"));
                rows.Add(111, ReOrderTxt(false));
                if (NinerRS.HasDuplicates(x => x.Val))
                {
                    rows.Add(120, null);
                    rows.Add(122, TxtTools.ToEn("Αφαίρεση διπλών καταχωρήσεων", "Remove duplicates"));
                }
            }
            if (API.GetFormClipboard().vs()) rows.Add(107, TxtTools.PasteToClipboardTxt);
            if (!NinerRS.Select(x => x.Val).EqualsAll(NinerRSOrig.Select(x => x.Val)))
                rows.Add(112, TxtTools.ToEn("Αναίρεση και επαναφορά", "Undo changes"));

            var all = new Dictionary<byte, string>(AddOnOpts);
            foreach (var kv in rows)
                if (!all.ContainsKey(kv.Key)) all.Add(kv.Key, kv.Value);
            OpenSelector(all);
        }

        private void OpenSelector(Dictionary<byte, string> rows)
        {
            KubiSelector<byte>.Shw(rows, Selector);
        }

        /// <summary>
        /// A host entry is recognized only by its non-null text. A host key mapped to null falls
        /// through to the built-in switch.
        /// </summary>
        private void Selector(byte id, string hl)
        {
            var (Key, Value) = AddOnOpts.FirstOrDefault(x => x.Key == id);
            if (Value is not null)
            {
                AddOnOptsSelector?.Invoke(this, Key);
                return;
            }
            switch (id)
            {
                case 101: AddToEnd(); break;
                case 102: AddToEnd(true); break;
                case 103: AddToTop(); break;
                case 104: AddToTop(true); break;
                case 105: OrderByAlpha(); break;
                case 106: CopyItems(); break;
                case 107: PasteItems(); break;
                case 108: ToLower(); break;
                case 109: ToUpper(); break;
                case 110: RemoveAll(); break;
                case 111: RowMoveMgt(); break;
                case 112: UndoChanges(); break;
                case 122: RemoveDuplicate(); break;
            }
        }

        /// <summary>
        /// With several rows, the temporary Ids 0, -1, -2, ... are each inserted at index 0, so the
        /// list starts -2, -1, 0 for three rows. ReorderDataListByID then makes them rows 1 to 3,
        /// ahead of the existing ones. The first row gets the focus unless KlikLonAddMgt handled
        /// it.
        /// </summary>
        private void AddToTop(bool addRows = false, bool viaDel = false)
        {
            g.EndEdit();
            if (addRows)
            {
                var r = GetRows();
                if (r is null) return;

                for (var i = 0; i < r; i++)
                    NinerRS.Insert(0, new NinerRec
                    {
                        Id = -i,
                        Val = null
                    });
            }
            else
            {
                NinerRS.Insert(0, new NinerRec
                {
                    Id = -1,
                    Val = null
                });
            }
            ReorderDataListByID();
            g.Refresh();
            if (addRows || !KlikLonAddMgt(1, viaDel)) g.FocusTo(0, Selection.GoToEnd);
        }

        /// <summary>
        /// New Ids start at the largest Id plus one. For example, with Ids 1 and 2 the new row gets
        /// 3 and the focus goes to index 2, the first added row. KlikLonAddMgt receives Count after
        /// the add, which points KlikKR at the last row.
        /// </summary>
        private void AddToEnd(bool addRows = false, bool viaDel = false)
        {
            g.EndEdit();
            var (total, i) = (Count, NinerRS.Select(x => x.Id).DefaultIfEmpty().Max() + 1);
            if (addRows)
            {
                var r = GetRows();
                if (r is null) return;

                for (var j = 0; j < r; j++)
                    NinerRS.Add(new NinerRec
                    {
                        Id = i + j,
                        Val = null
                    });
            }
            else
            {
                NinerRS.Add(new NinerRec
                {
                    Id = i,
                    Val = null
                });
            }
            g.Refresh();
            if (addRows || !KlikLonAddMgt(Count, viaDel)) g.FocusTo(total, Selection.GoToEnd);
        }

        /// <summary>
        /// Returns a value from 1 to 100. It returns null when the prompt is cancelled, when the
        /// input is not a byte, or when the value is out of range; the last two cases show a
        /// message.
        /// </summary>
        private static byte? GetRows()
        {
            string txt = TxtTools.ToEn("Πλήθος γραμμών", "Rows number");
            var F = new Auxiliaries.InputBox() { PromptText = txt };

            if (F.Shw() != DialogResult.OK)
                return null;
            var vl = F.Value.ToByteN();
            if (vl is null)
            {
                Msgs.UnexpectedValueMsg();
                return null;
            }
            else if (vl.Value.IsBtwn(1, 100))
            {
                return vl.Value;
            }
            else
            {
                Msgs.Mbox(TxtTools.IsNotBtwnTxt(txt + ":", vl.Value, 1, 100), MessageBoxIcon.Warning);
                return null;
            }
        }

        private void RemoveDuplicate()
        {
            // DistinctBy keeps the first row for each value and keeps the original order; ids are
            // renumbered by ResetData.
            ResetData(NinerRS.DistinctBy(x => x.Val));
        }

        private void OrderByAlpha()
        {
            ResetData(NinerRS.OrderBy(x => x.Val));
        }

        private void CopyItems()
        {
            if (API.SetToClipboard(GetDataList().ToStrs("\r\n"))) Msgs.DoneMsg();
        }

        /// <summary>
        /// Clipboard text is split on CRLF and appended through AppendData, which also drops a
        /// blank first row.
        /// </summary>
        private void PasteItems()
        {
            var d = API.GetFormClipboard();
            if (d.nvs())
            {
                g.FocusToFilter();
                return;
            }
            AppendData(d.Splt("\r\n"));
            g.FocusToFilter();
            Msgs.DoneMsg();
        }

        private void ToLower()
        {
            NinerRS.ForEach(x => x.Val = x.Val.LoCase(true, true));
            g.Refresh();
        }

        private void ToUpper()
        {
            NinerRS.ForEach(x => x.Val = x.Val.UpCase(true, true));
            g.Refresh();
        }

        /// <summary>
        /// false gives the label for entering reorder mode, and true the label for leaving it.
        /// </summary>
        private static string ReOrderTxt(bool rowMove)
        {
            if (!rowMove) return TxtTools.ToEn("Mode: Μετακίνηση γραμμών", "Mode: Reorder rows");
            return TxtTools.ToEn("Αναίρεση mode: Μετακίνηση γραμμών", "Undo mode: Reorder rows");
        }

        /// <summary>
        /// Entering the mode appends "[Mode: Reorder rows]" to the header, and leaving it restores
        /// HLorig. Button columns are hidden with -1. When shown again, KL goes to index 0 and KR
        /// to 99, the end.
        /// </summary>
        private void RowMoveMgt()
        {
            RowMove = !RowMove;
            HL = RowMove ? HL + " [" + ReOrderTxt(!RowMove) + "]" : HLorig;
            cKL.VisibleIndex = RowMove || !ShowKL ? -1 : 0;
            cKR.VisibleIndex = RowMove || !ShowKR ? -1 : 99;
            g.RowMoveMgt(RowMove);
        }

        /// <summary>
        /// Unlike DeleteRow, no blank row is added even when AddIfEmpty is true.
        /// </summary>
        private void RemoveAll()
        {
            NinerRS.Clear();
            g.Refresh();
        }

        /// <summary>
        /// Goes through SetData, so the snapshot is copied again and the Ids are renumbered.
        /// </summary>
        private void UndoChanges()
        {
            SetData(NinerRSOrig.Select(x => x.Val).ToList());
        }

        /// <summary>
        /// Runs the right-button action on the new row only when ShowKL and KlikLOnAdd are set and
        /// the add did not come from a deletion. Returning true tells the caller to skip its own
        /// focus step.
        /// </summary>
        private bool KlikLonAddMgt(int pos, bool viaDel)
        {
            if (!ShowKL || !KlikLOnAdd || viaDel) return false;
            KlikKR(pos);
            g.EndEdit();
            g.Refresh();
            g.FocusToFilter();
            return true;
        }

        #endregion Options
    }
}
