using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORVITRA.Core;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The base forms (header, image buttons, remembered position, the shell and its front menu) and the Kxxx fields
/// on a form, as the program's own forms use them.
/// </summary>
public class UiControlsTests
{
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

    private sealed class Shell(F01 menu) : S01(menu);

    [Fact]
    public void A_form_shows_its_heading_raises_its_image_buttons_and_reopens_where_it_was_left()
    {
        var klik = 0;
        var seen = new List<(string, Point)>();
        using var dialogs = new Dialogs(f =>
        {
            seen.Add((f.Controls.OfType<Klab>().Single().Value, f.Location));
            UiDialogsTests.Raise(f.Controls.Find("I3", true)[0], "OnClick");
            f.Location = new Point(101, 123);
            f.Close();
        });

        for (var i = 0; i < 2; i++)
        {
            var sheet = new Sheet();
            sheet.Img3Klik += () => klik++;
            sheet.Shw();
        }

        Assert.Equal(2, klik);
        Assert.Equal(("Heading", new Point(101, 123)), seen[1]);
    }

    [Fact]
    public void The_shell_opens_its_front_menu_whose_tiles_run_their_function_and_closing_it_ends_the_shell()
    {
        var menu = new Menu();
        var tiles = new List<(string, bool, bool)>();
        using var dialogs = new Dialogs(f =>
        {
            if (f != menu) return;
            tiles.AddRange(new[] { "K01", "K02" }.Select(n => (Kubi)menu.Controls.Find(n, true)[0]).Select(k => (k.Value, k.Visible, k.Enabled)));
            ((Kubi)menu.Controls.Find("K01", true)[0]).Button.PerformClick();
            menu.Close();
        });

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
        Assert.Equal(new byte[] { 1 }, menu.Ran);
    }

    /// <summary>
    /// Validates the field's editor as the focus leaving it does.
    /// </summary>
    private static void Leave(Ktxt field)
    {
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
        using var dialogs = new Dialogs(f => { if (f != form) f.Close(); });
        form.Show();

        txt.Value = "alpha";
        Leave(txt);
        Leave(txt);
        qty.Value = 5;
        Leave(qty);
        Assert.DoesNotContain(dialogs.Seen, f => f != form);
        qty.Value = 50;
        Leave(qty);

        Assert.Equal(1, changed);
        Assert.Single(dialogs.Seen, f => f != form);
        Assert.Equal("12.50 %", rate.Tedit.Text);
        Assert.Equal(new System.DateTime(2026, 5, 17).ToShortDateString(), day.Controls.OfType<DateEdit>().First().Text);
        Assert.Equal("Two", pick.Controls.OfType<LookUpEdit>().First().Text);
        // A percent is typed as shown: 7.5 is the value 0.075.
        rate.Tedit.Controls.OfType<TextBox>().Single().Text = "7.5";
        Leave(rate);
        Assert.Equal(0.075m, rate.Value);
    }
}
