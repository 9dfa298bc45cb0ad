/*
 * Drives the core message boxes, wait box, note viewer, files window and selectors through the
 * Dialogs hook. The hook hands each opened form to a callback and records it in Seen. Callbacks
 * answer as a user would: they set a DialogResult, click a button, or raise the protected OnClick
 * or OnDoubleClick through Raise, then close. Find locates controls in the form tree, and Rows is
 * the shared key and caption data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.UI.Selectors.GridSelector;
using TORVITRA.Core.UI.Selectors.ListCkSelector;
using TORVITRA.Core.UI.Selectors.ListSelector;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The core's dialogs and selectors, opened as their callers open them and answered as a user would.
/// </summary>
public class UiDialogsTests
{
    /// <summary>
    /// Inserted as keys 3, 1, 2; the selector tests rely on this order when they tick by position.
    /// </summary>
    private static readonly Dictionary<int, string> Rows = new() { { 3, "Three" }, { 1, "One" }, { 2, "Two" } };

    /// <summary>
    /// Raises a control's own event (OnClick, OnDoubleClick) as the mouse would.
    /// </summary>
    internal static void Raise(Control c, string on, EventArgs e = null) =>
        typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, [e ?? EventArgs.Empty]);

    /// <summary>
    /// With a name it searches the whole tree, and without one only the direct children. Failing
    /// that, it recurses into each child and returns the first match of type T.
    /// </summary>
    internal static T Find<T>(Control parent, string name = null) where T : Control =>
        (name == null ? parent.Controls.Cast<Control>() : parent.Controls.Find(name, true)).OfType<T>().FirstOrDefault()
        ?? parent.Controls.Cast<Control>().Select(c => Find<T>(c, name)).FirstOrDefault(c => c != null);

    [Fact]
    public void Message_boxes_return_the_answer_and_an_empty_prompt_asks_nothing()
    {
        // Every dialog is answered Yes.
        using var dialogs = new Dialogs(f => f.DialogResult = DialogResult.Yes);

        Assert.Equal(DialogResult.Yes, Msgs.MbYesNo("Go on?"));
        Assert.True(Msgs.AllowDelete(true, "the record"));
        // Both calls opened a box.
        Assert.Equal(2, dialogs.Seen.Count);

        // Exactly one of these four calls opens a box, raising Seen from 2 to 3.
        Assert.Equal(DialogResult.Abort, Msgs.MbYesNo(""));
        Assert.Equal(DialogResult.None, Msgs.Mbox("not shown", false));
        Assert.False(Msgs.AllowDelete(false, "the record"));
        Assert.Null(Msgs.ErrsMsgs([], true, false, true));
        Assert.Equal(3, dialogs.Seen.Count);
    }

    [Fact]
    public void The_wait_box_shows_its_lines_runs_the_work_and_closes()
    {
        var ran = false;
        // The work has run by the time BkgWrker returns, and the wait box stays open.
        WD.BkgWrker(() => ran = true, "Reading", "Wait");

        Assert.True(ran);
        var wd = Application.OpenForms.OfType<WD>().Single();
        Assert.True(WD.IsOpen && wd.Visible);
        Assert.Contains("Reading", wd.Controls.OfType<Label>().Select(l => l.Text));

        // Work that throws hands its exception to the caller.
        Assert.Throws<InvalidOperationException>(() => WD.BkgWrker(() => throw new InvalidOperationException(), "Reading", "Wait"));

        // Only Cls closes the wait box.
        WD.Cls();
        Assert.False(WD.IsOpen);
        Assert.Empty(Application.OpenForms.OfType<WD>());
    }

    [Fact]
    public void A_note_shows_its_text_read_only_under_its_heading()
    {
        string text = null, heading = null;
        var readOnly = false;
        using var dialogs = new Dialogs(f =>
        {
            // The note is the only form this call opens.
            var n = (Notes)f;
            (text, heading, readOnly) = (n.Memo.Value, n.HL, n.ReadOnly);
            n.Close();
        });

        NotesTools.ToNote("line 1\r\nline 2", "Report");

        Assert.Equal(("line 1\r\nline 2", "Report", true), (text, heading, readOnly));
    }

    [Fact]
    public void The_files_window_lists_the_folder_and_hands_a_chosen_file_to_the_host()
    {
        // A fresh folder each run, with a trailing slash because the paths are built by
        // concatenation.
        var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "filesmgt-" + Guid.NewGuid().ToString("N"))).FullName + "/";
        Directory.CreateDirectory(root + "sub");
        // 1500 bytes must show as 2 KB; folders show with a » mark and no size.
        File.WriteAllText(root + "a.txt", new string('x', 1500));
        var shown = new List<string>();
        string downloaded = null;
        using var dialogs = new Dialogs(f =>
        {
            var view = (GridView)Find<GridControl>(f).MainView;
            for (var i = 0; i < view.RowCount; i++)
                shown.Add(view.GetRowCellValue(i, "ItemZnk") + "|" + view.GetRowCellValue(i, "SizeStr"));
            // Focuses the a.txt row. The K3 click then passes its full path to the host's
            // DownloadItem.
            view.FocusedRowHandle = shown.FindIndex(s => s.StartsWith("a.txt"));
            Raise(Find<Kubi>(f, "K3").Controls[0], "OnClick");
            f.Close();
        });

        var mgt = new FilesMgt { RootFolder = root };
        mgt.DownloadItem += s => downloaded = s;
        mgt.Shw();
        Directory.Delete(root, true);

        // Sorted, so the window's own row order does not matter.
        Assert.Equal(new[] { "» sub|", "a.txt|2 KB" }, shown.OrderBy(s => s));
        Assert.Equal(root + "a.txt", downloaded);
    }

    [Fact]
    public void The_button_selector_returns_the_clicked_key_and_caption()
    {
        (int, string) chosen = default;
        // Clicks the button captioned Two inside KL's first child.
        using var dialogs = new Dialogs(f =>
            f.Controls.Find("KL", true)[0].Controls[0].Controls.OfType<Kubi>().Single(k => k.Value == "Two").Button.PerformClick());

        KubiSelector<int>.Shw(Rows, (k, s) => chosen = (k, s), "Pick");

        Assert.Equal((2, "Two"), chosen);
        // After the click, the selector's form is hidden rather than gone from Seen.
        Assert.False(dialogs.Seen.Single().Visible);
    }

    [Fact]
    public void The_list_selector_returns_the_double_clicked_key_and_nothing_when_closed()
    {
        var chosen = new List<int>();
        using (new Dialogs(f =>
               {
                   var list = Find<Kist>(f);
                   // Selects key 2, and the double click accepts it.
                   list.ValueObj = 2;
                   Raise(list.Controls.OfType<DevExpress.XtraEditors.ListBoxControl>().Single(), "OnDoubleClick");
               }))
            ListSelector<int>.Shw(Rows, chosen.Add, "Pick");

        // With no callback nothing is chosen, so chosen.Add does not run a second time.
        using (new Dialogs())
            ListSelector<int>.Shw(Rows, chosen.Add, "Pick");

        Assert.Equal(new[] { 2 }, chosen);
    }

    [Fact]
    public void The_check_list_selector_returns_the_ticked_keys()
    {
        // Starts with key 2 ticked.
        var selector = new ListCkSelector<int> { HL = "Tick", RS = RSTools.C3chk(Rows, "2"), ShowUtils = true, ShowAccept = true };
        var all = new List<bool>();
        selector.Accept += all.Add;
        using (new Dialogs(f =>
               {
                   // Row 0 is key 3, the first inserted, so the ticked set becomes 2 and 3.
                   Find<KistCk>(f).SetChkValue(0, true);
                   // Several controls are named K5; only the visible one is clicked.
                   Raise(f.Controls.Find("K5", true).Single(k => k.Visible), "OnClick");
               }))
            selector.Shw();

        // A normal accept reports false.
        Assert.Equal(new[] { false }, all);
        Assert.Equal(new[] { 2, 3 }, selector.Cks.OrderBy(x => x));

        // An empty list still shows the form once, and Accept then reports true.
        selector.RS = new List<ColsOf<int, bool, string>>();
        using (var dialogs = new Dialogs())
        {
            selector.Shw();
            Assert.Single(dialogs.Seen);
        }
        Assert.Equal(new[] { false, true }, all);
    }

    [Fact]
    public void The_grid_selector_returns_the_ticked_rows_or_the_chosen_one()
    {
        List<GridSelectorRow> NewRows() => Rows.Select(r => new GridSelectorRow { ID = r.Key, C01 = "C" + r.Key, C02 = r.Value }).ToList();

        var many = new GridSelector { HL = "Choose", AsChkSelector = true };
        // Row 2 starts ticked.
        many.SetRS(NewRows(), [2]);
        List<int> ticked = null;
        many.AcceptMany = () => ticked = many.GetData().Where(r => r.Check).Select(r => r.ID).OrderBy(x => x).ToList();
        using (new Dialogs(f =>
               {
                   // K3 turns the starting set {2} into {1, 3}, as the result shows; K5 then
                   // accepts.
                   Raise(f.Controls.Find("K3", true)[0], "OnClick");
                   Raise(f.Controls.Find("K5", true).Single(k => k.Visible), "OnClick");
               }))
            many.Shw();
        Assert.Equal(new[] { 1, 3 }, ticked);

        // DefChk ticks every row, which the callback asserts.
        var one = new GridSelector { AsSelector = true, DefChk = true };
        one.SetRS(NewRows());
        var chosen = 0;
        one.AcceptOne = id => chosen = id;
        using (new Dialogs(f =>
               {
                   var view = (GridView)Find<GridControl>(f).MainView;
                   view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => (int)view.GetRowCellValue(i, "ID") == 3);
                   Assert.True(one.GetData().All(r => r.Check));
                   var choose = view.Columns.Select(c => c.ColumnEdit).OfType<RepositoryItemButtonEdit>().Single();
                   // The click is raised on the button column through its non-public
                   // RaiseButtonClick, choosing the focused row, key 3.
                   choose.GetType().GetMethod("RaiseButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(choose, [null, choose.Buttons[0]]);
               }))
            one.Shw();
        Assert.Equal(3, chosen);
    }
}
