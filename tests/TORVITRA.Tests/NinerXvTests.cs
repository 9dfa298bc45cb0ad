/*
 * Drives forms the way a user would. NinerTools.AsTxt opens the Niner list editor, TetrisCtrls and
 * TetrisXRL close the gaps left by hidden controls and report lines, GeoPins adds a map pin
 * through a GeoPinMgt form, and ValuesMgtInfra with the XVUI form parses and stores extra field
 * values. Forms that open during a call are answered by a Dialogs callback that clicks, types or
 * closes them. Raise calls protected On… methods by reflection, and Edit types into grid cells.
 * Values keeps values in a dictionary and logs each Changing and Changed event, so tests can check
 * both the result and the order of events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using GMap.NET.WindowsForms;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Geo;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using TORVITRA.Core.UI.Niner;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.UI.Tetris;
using TORVITRA.Core.XvaluesMgt;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The list editor Niner as NinerTools opens it, the Tetris re-arrangers, the map pins and the extra-field values
/// (parsers and the XVUI form) as a caller uses them: forms are answered as a user would, by clicks and typing.
/// </summary>
public class NinerXvTests
{
    /// <summary>
    /// Returns every control below root in depth-first order, each parent before its children.
    /// </summary>
    private static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

    // A mouse click on a control (WinForms raises these from the display's events).
    private static void Raise(Control c, string on, EventArgs e) =>
        c.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, [e.GetType()], null).Invoke(c, [e]);

    private static void Edit(GridView view, int row, string text)
    {
        // Focuses the row's Val column and opens the editor. Closing the editor posts the new text
        // to the row, as leaving the cell would.
        view.FocusedRowHandle = row;
        view.FocusedColumn = view.Columns["Val"];
        view.ShowEditor();
        view.ActiveEditor.EditValue = text;
        view.CloseEditor();
    }

    [Fact]
    public void A_list_edited_in_Niner_comes_back_with_rows_deleted_edited_added_and_ordered()
    {
        // option is the text of the menu choice to pick. When a KubiSelector<byte> opens, the
        // callback clicks the Kubi with that value.
        string option = null;
        using var dialogs = new Dialogs(form =>
        {
            var pick = All(form).OfType<Kubi>().FirstOrDefault(k => k.Value == option);
            if (form is KubiSelector<byte> && pick != null)
                pick.Button.PerformClick();
            else if (form is Niner niner)
                niner.BeginInvoke(new Action(() =>
                {
                    // This body runs later through BeginInvoke, once Niner is shown. Closing it in
                    // finally lets AsTxt return even if a step throws.
                    try
                    {
                        var grid = All(niner).OfType<GridControl>().Single();
                        var view = (GridView)grid.MainView;
                        var box = grid.Controls.OfType<DataGridView>().Single();
                        // The delete column is the DataGridView column whose Tag is a GKubi; its
                        // index becomes the clicked cell's column.
                        var delete = box.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag is GKubi).Index;
                        var options = All(niner).OfType<Kimg>().Single(i => i.Name == "I3");

                        // A left click on row 1's delete cell removes "beta", leaving alpha and
                        // gamma.
                        Raise(box, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(delete, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                        Edit(view, 0, "ALPHA2");
                        // "Add row to end" adds row 2, which Edit fills with "delta". Alphabetical
                        // order then gives ALPHA2, delta, gamma.
                        option = "Add row to end";
                        Raise(options, "OnClick", EventArgs.Empty);
                        Edit(view, 2, "delta");
                        option = "Order by alphabetical";
                        Raise(options, "OnClick", EventArgs.Empty);
                    }
                    finally
                    {
                        niner.Close();
                    }
                }));
            else
                form.Close();
        });

        var list = NinerTools.AsTxt(["alpha", "beta", "gamma"], "Names");

        Assert.Equal(["ALPHA2", "delta", "gamma"], list);
        // Three forms are expected: Niner and the option selector once per option chosen.
        Assert.Equal(3, dialogs.Seen.Count);
    }

    [Fact]
    public void Tetris_packs_the_shown_controls_into_the_first_or_last_cells_and_moves_report_lines_up()
    {
        using var form = new Form();
        // The three buttons sit at 10, 110 and 210 on both axes, and each is registered with a
        // left-packing and a bottom-packing TetrisCtrls.
        var buttons = new[] { 10, 110, 210 }.Select(x => new Button { Left = x, Top = x }).ToArray();
        form.Controls.AddRange(buttons);
        form.Show();
        var left = new TetrisCtrls(AnchorStyles.Left);
        var bottom = new TetrisCtrls(AnchorStyles.Bottom);
        foreach (var b in buttons)
        {
            left.AddCtrl(b);
            bottom.AddCtrl(b);
        }

        // With the middle button hidden, left packing moves the third button's Left to 110, and
        // bottom packing moves the first button's Top to 110, so the shown buttons take the first
        // or the last cells.
        buttons[1].Visible = false;
        left.Rearrange();
        bottom.Rearrange();
        form.Close();

        Assert.Equal([10, 110], new[] { buttons[0].Left, buttons[2].Left });
        Assert.Equal([110, 210], new[] { buttons[0].Top, buttons[2].Top });

        // The report lines sit at Y 20, 40 and 60, each registered as its own numbered line.
        var lines = Enumerable.Range(1, 3).Select(n => new XRLabel { LocationFloat = new(5, n * 20) }).ToArray();
        var xrl = new TetrisXRL(AnchorStyles.Top);
        for (var n = 1; n <= 3; n++)
            xrl.Add(n, [lines[n - 1]]);
        xrl.HideLine(2);
        xrl.Rearrange();

        Assert.False(lines[1].Visible);
        Assert.Equal(40f, lines[2].LocationFloat.Y);
    }

    [Fact]
    public void A_pin_added_on_the_map_is_named_in_GeoPinMgt_saved_and_shown_again()
    {
        var file = $"{SysFoFi.ExeFo ?? ""}GeoPins.xls";   // its own file, as no file is set
        // Deleting any old file first means the one marker found on reload is the pin this test
        // saves.
        File.Delete(file);
        using var dialogs = new Dialogs(form =>
        {
            // GeoPins is left open. Any other form gets "Home" in every Kmem and then a click on
            // its first visible Kubi, or is closed if none is visible.
            if (form is GeoPins) return;
            var save = All(form).OfType<Kubi>().FirstOrDefault(k => k.Visible);
            foreach (var description in All(form).OfType<Kmem>())
                description.Value = "Home";
            if (save is null) form.Close();
            else save.Button.PerformClick();
        });

        var pins = new GeoPins();
        pins.Show();
        var map = All(pins).OfType<GMapControl>().Single();
        // The expected position is read at the same pixel the right click lands on.
        var point = map.FromLocalToLatLng(300, 200);
        // The right click opens GeoPinMgt, which the callback fills and saves.
        Raise(map, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 300, 200, 0));
        pins.Close();

        // A fresh GeoPins loads from the file, so one overlay with one marker shows the pin was
        // stored and loaded again.
        pins = new GeoPins();
        pins.Show();
        var pin = All(pins).OfType<GMapControl>().Single().Overlays.Single().Markers.Single();
        pins.Close();
        File.Delete(file);

        Assert.Equal("GeoPinMgt", dialogs.Seen.Single(f => f is not GeoPins).GetType().Name);
        Assert.Equal(point.Lat, pin.Position.Lat, 9);
        Assert.Equal(point.Lng, pin.Position.Lng, 9);
        // The tooltip is a line break followed by the description.
        Assert.Equal("\r\nHome", pin.ToolTipText);
    }

    /// <summary>
    /// A caller's table of extra values for one record (XID 1), kept in memory; it records the changing and changed
    /// events.
    /// </summary>
    private sealed class Values : ValuesMgtInfra
    {
        /// <summary>
        /// The field definitions that GetFields returns.
        /// </summary>
        private readonly FieldRow[] rows;
        /// <summary>
        /// Values by field code: InsValues adds a key and UpdValues overwrites one.
        /// </summary>
        public readonly Dictionary<int, string> Stored = new();
        public readonly List<string> Events = new();

        public Values(params FieldRow[] rows) : base(1, rows.Select(r => r.FC))
        {
            // rows is assigned before LoadFCnXV, so GetFields already has the definitions.
            this.rows = rows;
            LoadFCnXV();
        }

        private sealed class Fields : FieldsTblBase
        {
            public Fields(FieldRow[] rows) => f.AddRange(rows);
        }

        protected override bool ExistsIdInParentTbl(int xid) => xid == 1;
        protected override FieldsTblBase GetFields() => new Fields(rows);
        protected override IEnumerable<XVR> GetValues(int? fc = null) =>
            Stored.Where(v => fc == null || v.Key == fc).Select(v => new XVR { ValueID = v.Key, FieldCode = v.Key, Value = v.Value }).ToList();
        protected override void InsValues(XvalueRow value) => Stored.Add(value.FC, value.Value);
        protected override void UpdValues(XvalueRow value) => Stored[value.FC] = value.Value;
        /// <summary>
        /// Logs the field name and new value, adding " new" for a first value and " refused" when
        /// c.Reluts.HasReluts is true. Changed logs "name = value".
        /// </summary>
        protected override void Changing(XvalueRowChanging c) => Events.Add($"{c.FR.FN}: {c.New.Value}{(c.IsNew ? " new" : "")}{(c.Reluts.HasReluts ? " refused" : "")}");
        protected override void Changed(XvalueRowChanged c) => Events.Add($"{c.FR.FN} = {c.XVR.Value}");
    }

    [Fact]
    public void Each_value_parser_accepts_a_good_value_and_refuses_a_bad_one()
    {
        var xv = new Values(
            new FieldRow { FC = 1, BT = FieldBizType.PlainText, FS = 5 },
            new FieldRow { FC = 2, BT = FieldBizType.ValueList },
            new FieldRow { FC = 3, BT = FieldBizType.ChkList },
            new FieldRow { FC = 4, BT = FieldBizType.PlainDate },
            new FieldRow { FC = 5, BT = FieldBizType.EuroDate },
            new FieldRow { FC = 6, BT = FieldBizType.PlainDecimal, FS = 2, MN = 1, MX = 100 },
            new FieldRow { FC = 7, BT = FieldBizType.PlainNatural },
            new FieldRow { FC = 8, BT = FieldBizType.PlainYear, AN = false },
            new FieldRow { FC = 9, BT = FieldBizType.EuroYear },
            new FieldRow { FC = 10, BT = FieldBizType.CoefPercent },
            new FieldRow { FC = 11, BT = FieldBizType.Email },
            new FieldRow { FC = 12, BT = FieldBizType.PlainMemo });

        // Each field must accept one good value and refuse each bad one. For example, the
        // five-letter name passes and the nine-letter one does not, 99.99 passes but 99.999, 0.5
        // and 100.01 do not, a leap day passes but 30 February does not, and an empty year is
        // refused.
        foreach (var (fc, good, bad) in new (int, string, string[])[]
                 {
                     (1, "Alice", ["Alexander"]),
                     (2, "x·5", ["x", "·5"]),
                     (3, "a,b•1,2", ["a,b•1"]),
                     (4, "2024-02-29", ["2024-02-30"]),
                     (5, "2024-02-29", ["1999-12-31"]),
                     (6, "99.99", ["99.999", "0.5", "100.01"]),
                     (7, "3", ["0", "2.5"]),
                     (8, "1950", ["1899", ""]),
                     (9, "2024", ["2001"]),
                     (10, "100", ["101"]),
                     (11, "me@example.gr", ["me@"]),
                 })
        {
            Assert.True(xv.Set(fc, good), good);
            Assert.All(bad, b => Assert.False(xv.Set(fc, b), b));
        }

        // For the PlainMemo field, Set throws TORVITRAAppEx instead of returning false.
        Assert.Throws<TORVITRAAppEx>(() => xv.Set(12, "text"));
        // The refused longer name left the accepted one in place.
        Assert.Equal("Alice", xv.Get<string>(1));
    }

    [Fact]
    public void An_XVUI_saves_what_was_typed_as_values_with_their_events_and_puts_back_a_refused_value()
    {
        // Fields are numbered 1 to 4 by Rank, and field 4 gets three choices keyed 1 to 3.
        var xv = new Values(
            new FieldRow { FC = 1, FN = "Name", BT = FieldBizType.PlainText, FS = 5, Rank = 1 },
            new FieldRow { FC = 2, FN = "Count", BT = FieldBizType.PlainNatural, Rank = 2 },
            new FieldRow { FC = 3, FN = "Active", BT = FieldBizType.YesNo, Rank = 3 },
            new FieldRow { FC = 4, FN = "Days", BT = FieldBizType.ChkList, Rank = 4, RS = new Dictionary<int, string> { [1] = "Mon", [2] = "Tue", [3] = "Wed" } });
        using var ui = new XVUI(xv);
        ui.Show();
        T Editor<T>(string field) where T : Control
        {
            // Finds a field's label by "name:" and returns the control at column 2 of the label's
            // row in its TableLayoutPanel.
            var label = All(ui).OfType<Klab>().Single(l => l.Value == field + ":");
            var panel = (TableLayoutPanel)label.Parent;
            return (T)panel.GetControlFromPosition(2, panel.GetRow(label));
        }
        var (name, count, active) = (Editor<Ktxt>("Name"), Editor<Kint>("Count"), Editor<Kck>("Active"));
        // The first Ktxt other than the name editor serves only as somewhere to move focus.
        var search = All(ui).OfType<Ktxt>().First(k => k != name);
        void Type(Control box, Action typing)
        {
            // Focus goes into the editor, the value is set, and focus moves away, the way a user
            // leaves a field.
            All(box).OfType<DevExpress.XtraEditors.BaseEdit>().First().Focus();
            typing();
            All(search).OfType<DevExpress.XtraEditors.BaseEdit>().First().Focus();
        }

        Type(count, () => count.Value = 12);
        Type(active, () => active.Value = true);
        Type(name, () => name.Value = "Alice");
        // The nine-letter name is refused: the box shows the previous name again, and the log gets
        // "refused" with no Changed entry.
        Type(name, () => name.Value = "Alexander");
        Assert.Equal("Alice", name.Value);
        Type(name, () => name.Value = "Bob");
        // The Days editor opens a check-list form. Positions 1 and 2 are Tue and Wed, keys 2 and
        // 3, and the visible K5 is then clicked.
        using (new Dialogs(f =>
               {
                   if (f == ui) return;
                   var list = All(f).OfType<KistCk>().Single();
                   list.SetChkValue(1, true);
                   list.SetChkValue(2, true);
                   Raise(All(list).Single(k => k.Name == "K5" && k.Visible), "OnClick", EventArgs.Empty);
               }))
            All(Editor<KtxtKubi>("Days")).OfType<Kubi>().Single().Button.PerformClick();
        ui.Close();

        // All values are stored as text: the YesNo true as "1", and the check list as its names,
        // then "•", then its keys.
        Assert.Equal(new Dictionary<int, string> { [1] = "Bob", [2] = "12", [3] = "1", [4] = "Tue,Wed•2,3" }, xv.Stored);
        // Events follow the typing order. Each field's first value logs " new", and the later name
        // change logs without it.
        Assert.Equal([
            "Count: 12 new", "Count = 12", "Active: 1 new", "Active = 1", "Name: Alice new", "Name = Alice",
            "Name: Alexander refused", "Name: Bob", "Name = Bob", "Days: Tue,Wed•2,3 new", "Days = Tue,Wed•2,3"], xv.Events);
    }
}
