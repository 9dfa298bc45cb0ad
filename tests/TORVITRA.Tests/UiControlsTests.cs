/*
 * Drives the program's base forms and Kxxx field controls inside real WinForms forms, as a user
 * would. Modal forms opened on the test's thread are answered by a Dialogs helper, and
 * UiDialogsTests.Raise, given a control and the name of one of its On… methods, stands in for
 * clicks, focus changes and validation. Each test builds its controls, shows them, acts through
 * their public members or raised events, then checks what they display or return. The shell test
 * clears the AppsPubs shell fields afterwards so that other tests start without them set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using TORVITRA.Core;
using TORVITRA.Core.Dates;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using TORVITRA.Core.WeekDays;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The base forms (header, image buttons, remembered position, the shell and its front menu) and the Kxxx fields
/// on a form, as the program's own forms use them.
/// </summary>
public class UiControlsTests
{
    /// <summary>
    /// A minimal A13 form whose constructor sets what the first test checks: position saving on,
    /// the heading "Heading", and the third image button shown, so that the button named I3 exists
    /// to be clicked.
    /// </summary>
    private sealed class Sheet : A13
    {
        public Sheet()
        {
            Name = "UiControlsTestsSheet";
            SaveFormPosition = true;
            HL = "Heading";
            Img3 = true;
        }
    }

    /// <summary>
    /// A front menu with two tiles. ExecFunc only records the key it gets, so the test can see
    /// which function a tile would run; the test expects the Atr 2 tile to be enabled and the Atr 1
    /// tile to be disabled.
    /// </summary>
    private sealed class Menu : FrontMenu01
    {
        public readonly List<byte> Ran = new();

        protected override void LoadAmenuItems() => AmenuItems.AddRange(
        [
            new AmenuItem { Pos = 1, Atr = 2, Cap = "Backups" },
            new AmenuItem { Pos = 2, Atr = 1, Cap = "Locked" },
        ]);

        protected override void ExecFunc(byte k) => Ran.Add(k);
    }

    /// <summary>
    /// An S01 shell built on the given menu; the test expects ShowDialog to open the menu and to
    /// return once the menu is closed.
    /// </summary>
    private sealed class Shell(F01 menu) : S01(menu);

    [Fact]
    public void A_form_shows_its_heading_raises_its_image_buttons_and_reopens_where_it_was_left()
    {
        // klik counts Img3Klik over both rounds; seen holds each sheet's heading and location as
        // the answer finds them on screen.
        var klik = 0;
        var seen = new List<(string, Point)>();
        using var dialogs = new Dialogs(f =>
        {
            seen.Add((f.Controls.OfType<Klab>().Single().Value, f.Location));
            UiDialogsTests.Raise(f.Controls.Find("I3", true)[0], "OnClick");
            // Moving the form before closing it gives the second round a known place to reopen at,
            // if the position was saved when the first one closed.
            f.Location = new Point(101, 123);
            f.Close();
        });

        // Two separate instances: Shw returns only after the answer closes the form, so the second
        // sheet opens after the first one's position has been saved.
        for (var i = 0; i < 2; i++)
        {
            var sheet = new Sheet();
            sheet.Img3Klik += () => klik++;
            sheet.Shw();
        }

        Assert.Equal(2, klik);
        // seen[1] is the second sheet, which should open at (101, 123), where the first was left.
        Assert.Equal(("Heading", new Point(101, 123)), seen[1]);
    }

    [Fact]
    public void The_shell_opens_its_front_menu_whose_tiles_run_their_function_and_closing_it_ends_the_shell()
    {
        var menu = new Menu();
        var tiles = new List<(string, bool, bool)>();
        using var dialogs = new Dialogs(f =>
        {
            // Only the menu form is answered; other forms stay open.
            if (f != menu) return;
            tiles.AddRange(new[] { "K01", "K02" }.Select(n => (Kubi)menu.Controls.Find(n, true)[0]).Select(k => (k.Value, k.Visible, k.Enabled)));
            ((Kubi)menu.Controls.Find("K01", true)[0]).Button.PerformClick();
            menu.Close();
        });

        // The finally block clears the AppsPubs shell fields even when ShowDialog throws.
        try
        {
            var shell = new Shell(menu);
            shell.ShowDialog();
        }
        finally
        {
            AppsPubs.ActiveShellForm = null;
            AppsPubs.OpenedFrom = null;
        }

        Assert.Equal(new[] { ("Backups", true, true), ("Locked", true, false) }, tiles);
        // Only the K01 tile was clicked, and it ran key 1, its Pos.
        Assert.Equal(new byte[] { 1 }, menu.Ran);
    }

    /// <summary>
    /// Validates the field's editor as the focus leaving it does.
    /// </summary>
    private static void Leave(Ktxt field)
    {
        // OnValidating takes a CancelEventArgs; raising it before OnValidated keeps the order in
        // which the focus leaving the editor raises them.
        UiDialogsTests.Raise(field.Tedit, "OnValidating", new System.ComponentModel.CancelEventArgs());
        UiDialogsTests.Raise(field.Tedit, "OnValidated");
    }

    [Fact]
    public void Fields_show_their_values_raise_Changed_once_per_change_and_a_number_out_of_its_limits_is_told()
    {
        var txt = new Ktxt();
        var qty = new Knum();
        qty.SetLimits(1, 10, "Quantity");
        var rate = new Kprc { Value = 0.125m };
        var day = new Kdate { ValueDate = new System.DateTime(2026, 5, 17) };
        var pick = new Kcmb { C2 = new Dictionary<int, string> { { 1, "One" }, { 2, "Two" } }, Value = 2 };
        var changed = 0;
        txt.Changed += _ => changed++;
        using var form = new Form();
        form.Controls.AddRange([txt, qty, rate, day, pick]);
        // Closes every form other than the test's own, which here is the message about a number
        // out of its limits.
        using var dialogs = new Dialogs(f => { if (f != form) f.Close(); });
        form.Show();

        txt.Value = "alpha";
        Leave(txt);
        // A second leave with no edit in between must not raise Changed again, so changed stays 1.
        Leave(txt);
        qty.Value = 5;
        Leave(qty);
        // 5 lies within 1 to 10, so no message has opened yet.
        Assert.DoesNotContain(dialogs.Seen, f => f != form);
        // 50 is above the upper limit of 10, so leaving opens exactly one message form.
        qty.Value = 50;
        Leave(qty);

        Assert.Equal(1, changed);
        Assert.Single(dialogs.Seen, f => f != form);
        // 0.125 is shown multiplied by 100 with two decimals: 12.50 %.
        Assert.Equal("12.50 %", rate.Tedit.Text);
        Assert.Equal(new System.DateTime(2026, 5, 17).ToShortDateString(), day.Controls.OfType<DateEdit>().First().Text);
        Assert.Equal("Two", pick.Controls.OfType<LookUpEdit>().First().Text);
        // A percent is typed as shown: 7.5 is the value 0.075.
        rate.Tedit.Controls.OfType<TextBox>().Single().Text = "7.5";
        Leave(rate);
        Assert.Equal(0.075m, rate.Value);
    }

    [Fact]
    public void Lists_checks_trees_tabs_and_period_pickers_show_the_value_set_and_return_it()
    {
        var my = new KMY();
        var months = new KmonthsCk { DefYear = 2024, ChkedMonth = -1 };
        var list = new Kist { C2Dict = new Dictionary<int, string> { { 1, "One" }, { 2, "Two" } } };
        var days = new KistCk { C3chk = RSTools.C3chk(WeekdaysTools.WeekdaysC2, "1, 3") };
        var on = new Kck { Value = true };
        var mem = new Kmem { ScrollBars = ScrollBars.Both, Value = "C:\\a\r\nD:\\b" };
        var rich = new KrichEdit { Value = "select ά" };
        var tree = new KtreeList();
        var tabs = new Ktab();
        var page = new XtraTabPage { Text = "P2" };
        tabs.TabPages.Add(new XtraTabPage { Text = "P1" });
        tabs.TabPages.Add(page);
        var table = new TableLayout { AutoScroll = true, DisableHorizontal = true, ColumnCount = 1, Size = new Size(200, 150) };
        for (var i = 0; i < 10; i++)
        {
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 37));
            table.Controls.Add(new Label { Text = "Row " + i, Dock = DockStyle.Fill }, 0, i);
        }
        using var form = new Form { Size = new Size(1000, 800) };
        form.Controls.AddRange([my, months, list, days, on, mem, rich, tree, tabs, table]);
        form.Show();
        // Lets the form lay out its controls before their texts and scroll bars are read.
        Application.DoEvents();

        // KMY: its month and year pickers list their entries and start on today; a year out of the list is refused.
        var (mo, yr) = (my.Mo.Controls.OfType<LookUpEdit>().First(), my.Yr.Controls.OfType<LookUpEdit>().First());
        Assert.Equal(MonthsTools.MonthsList()[System.DateTime.Today.Month - 1].C2, mo.Text);
        Assert.Equal(System.DateTime.Today.Year.ToString(), yr.Text);
        var years = ((IEnumerable<ColsOf<int, string>>)my.Yr.C2).Select(y => y.C1).ToList();
        // The year list runs from next year down to 2000.
        Assert.Equal((System.DateTime.Today.Year + 1, 2000), (years.First(), years.Last()));
        my.Yr.ValueInt = 2024;
        UiDialogsTests.Raise(yr, "OnEnter");
        // 1990 is not in the list, so validation refuses it and the field keeps 2024, the value it
        // held on entry.
        my.Yr.ValueInt = 1990;
        UiDialogsTests.Raise(yr, "OnValidating", new System.ComponentModel.CancelEventArgs());
        Assert.Equal(2024, my.Yr.ValueInt);
        // KmonthsCk: the month before today's in 2024 is the one ticked, its year in the year field.
        var due = new System.DateTime(2024, System.DateTime.Today.Month, 1).AddMonths(-1);
        Assert.Equal(new[] { due.Month }, months.ToNumList);
        Assert.Equal(new[] { MonthsTools.MonthsList()[due.Month - 1].C2 }, months.ToStrList());
        Assert.Equal(due.Year.ToString(), months.Controls.OfType<Ktxt>().Single().Tedit.Text);
        // Kist: the key picks its row; KistCk: the keys given are ticked, and Invert ticks the others.
        var lbox = list.Controls.OfType<ListBoxControl>().Single();
        list.ValueObj = 2;
        Assert.Equal("Two", lbox.GetItemText(lbox.SelectedIndex));
        Assert.Equal("One, Two", list.GetItemsText());
        // The keys given as "1, 3" come back without spaces; inverting over the seven weekdays
        // ticks 2, 4, 5, 6 and 7.
        Assert.Equal("1,3", days.ToIDsStrs());
        Assert.Equal(WeekdaysTools.WeekdaysC2[1] + ", " + WeekdaysTools.WeekdaysC2[3], days.ToStrs());
        days.Invert();
        Assert.Equal("2,4,5,6,7", days.ToIDsStrs());
        // Kck: ticked as set; unticked by hand it returns false. Kmem: two lines, not wrapped under both bars.
        var box = on.Controls.OfType<CheckEdit>().Single().Controls.OfType<CheckBox>().Single();
        Assert.True(box.Checked);
        box.Checked = false;
        Assert.False(on.Value);
        var lines = mem.Controls.OfType<MemoEdit>().Single().Controls.OfType<TextBox>().Single();
        Assert.Equal(new[] { "C:\\a", "D:\\b" }, lines.Lines);
        Assert.False(lines.WordWrap);
        // KrichEdit: capitals for the selection as the SQL pad asks, or without accents for the whole text.
        rich.Redit.Select(0, 6);
        rich.UpperCase();
        Assert.Equal("SELECT ά", rich.Redit.Text);
        rich.UpperCase(false);
        Assert.Equal("SELECT Α", rich.Redit.Text);
        // KtreeList: a double click hands on the chosen node; Ktab: a close button's page is found among its own.
        var root = tree.AppendNode("Root", -1);
        var child = tree.AppendNode("Child", root.Id);
        var tl = tree.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
        tl.SelectedNode = child;
        string picked = null;
        tree.Dklik += (sel, _) => picked = sel[0].Text;
        UiDialogsTests.Raise(tl, "OnDoubleClick");
        Assert.Equal("Child", picked);
        Assert.Same(page, tabs.TabByCloseButtonEvent(new ClosePageButtonEventArgs(page)));
        // A page that is not among the control's own tabs gives null.
        Assert.Null(tabs.TabByCloseButtonEvent(new ClosePageButtonEventArgs(new XtraTabPage())));
        // TableLayout: ten rows of 37 in 150 pixels scroll down.
        Assert.True(table.VerticalScroll.Visible);
        form.Close();
    }

    [Fact]
    public void A_double_click_in_a_cell_editor_opened_by_keyboard_names_the_editors_column()
    {
        // An F00 at the screen's corner, small enough that the cursor can be moved clear of it.
        using var form = new F00 { StartPosition = FormStartPosition.Manual, Location = Point.Empty, Size = new Size(300, 150) };
        var grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
        var view = new DevExpress.XtraGrid.Views.Grid.GridView { GridControl = grid };
        grid.MainView = view;
        form.Controls.Add(grid);
        var g = new DevExGrid(grid) { RS = () => new[] { new { A = "a", B = "b" } }.AsQueryable(), DklikAnyway = true };
        string clicked = null;
        g.Dklik += field => clicked = field;
        g.SetUpGrid(new[] { new GKcolumn("A"), new GKcolumn("B") });
        form.Show();
        Application.DoEvents();
        // With the mouse outside the grid, the column can come only from the editor that was
        // double-clicked, not from the cursor's position.
        Cursor.Position = new Point(1000, 800); // the mouse away from the grid

        view.FocusedRowHandle = 0;
        view.FocusedColumn = view.Columns["B"];
        // Row 0 and column B are focused and the editor opened in code, as the keyboard would open
        // it, before the double click is raised on that editor.
        view.ShowEditor();
        UiDialogsTests.Raise(view.ActiveEditor, "OnDoubleClick");
        Assert.Equal("B", clicked);
        form.Close();
    }
}
