/*
 * Runs Launcher commands the way its Main does and checks what each one leaves behind: renamed
 * files, lines in DeBug.LogFile, files on the desktop, a marker written by a started program, and
 * the forms that were opened. Every test goes through Run, which repeats Preparation and then
 * passes an argument array to AppInit. The first item of that array picks the command and the rest
 * are that command's arguments. A Dialogs scope gathers the opened forms in Seen for counting.
 * When Dialogs is given a callback, that callback acts on each form, so a command that waits on a
 * dialog can finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORVITRA.Core;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Auxiliaries;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The Launcher's commands, run as its Main runs them: Preparation, then AppInit with the command line.
/// </summary>
public class LauncherTests
{
    /// <summary>
    /// A single folder per test run, named with a fresh GUID so repeated runs do not collide. Every
    /// test in the class builds its folders under it.
    /// </summary>
    private static readonly string Work = Path.Combine(Path.GetTempPath(), "launcher-tests-" + Guid.NewGuid().ToString("N"));

    private static void Run(params string[] args)
    {
        // Preparation is repeated before each AppInit, so every command starts after it, as in
        // Main. It receives the Launcher's assembly and its application GUID.
        AppsPreparation.Preparation(typeof(Launcher.CLI).Assembly, UIlevels.Hosted4, true, CompanyTools.AppGUID_Launcher);
        Launcher.AppTools.AppInit(args);
    }

    private static string NewFolder(string name)
    {
        var folder = Path.Combine(Work, name);
        // CreateDirectory does nothing if the folder already exists, so calling this twice with
        // the same name is harmless.
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void Swap_renames_the_first_two_parts_in_every_subfolder_and_logs_the_finish()
    {
        var root = NewFolder("swap");
        var sub = Directory.CreateDirectory(Path.Combine(root, "sub")).FullName;
        // Only the first two parts around the separator survive the swap: a_b_c.txt becomes
        // b_a.txt. The contents "1" are checked afterwards to show that the file was renamed, not
        // recreated.
        File.WriteAllText(Path.Combine(root, "a_b_c.txt"), "1");
        File.WriteAllText(Path.Combine(sub, "x_y.txt"), "2");
        // This name has no separator, so it keeps its name. It shows that a name with fewer than
        // two parts is skipped and does not cause an error.
        File.WriteAllText(Path.Combine(sub, "single.txt"), "3");

        using var dialogs = new Dialogs();
        // The arguments are the command number, the root folder, the file pattern and the
        // separator.
        Run("90905", root, "*.txt", "_");

        Assert.Equal(new[] { "b_a.txt", "single.txt", "y_x.txt" },
            Directory.GetFiles(root, "*.txt", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(x => x));
        Assert.Equal("1", File.ReadAllText(Path.Combine(root, "b_a.txt")));
        var log = File.ReadAllText(DeBug.LogFile);
        Assert.Contains("a_b_c >>>> b_a", log);
        Assert.Contains("Swap finish", log);
        // A run that ends normally opens exactly one form.
        Assert.Single(dialogs.Seen);
    }

    [Fact]
    public void Swap_with_a_failed_rename_goes_on_and_finishes_with_warnings()
    {
        var root = NewFolder("swapwarn");
        File.WriteAllText(Path.Combine(root, "a_b.txt"), "1");
        // The name b_a.txt is already taken, so renaming a_b.txt fails. The run must still go on
        // to c_d.txt.
        File.WriteAllText(Path.Combine(root, "b_a.txt"), "taken");
        File.WriteAllText(Path.Combine(root, "c_d.txt"), "2");

        using var dialogs = new Dialogs();
        Run("90905", root, "*.txt", "_");

        Assert.True(File.Exists(Path.Combine(root, "d_c.txt")));
        Assert.Contains("Swap finish with warnings", File.ReadAllText(DeBug.LogFile));
    }

    [Fact]
    public void Swap_of_a_missing_root_ends_silently_and_too_few_arguments_end_at_the_count()
    {
        using var dialogs = new Dialogs();
        // A root that does not exist ends the command without opening any form.
        Run("90905", Path.Combine(Work, "none"), "*.txt", "_");
        Assert.Empty(dialogs.Seen);

        // With only the number and one argument, the command stops at its argument count and opens
        // one form.
        Run("90905", Work);
        Assert.Single(dialogs.Seen);
    }

    [Fact]
    public void EncByProfile_writes_user_and_password_from_the_dialog_to_the_desktop()
    {
        // Created in case the test account has no desktop folder, because the command writes its
        // output file there.
        Directory.CreateDirectory(SysFoFi.FoDesktop);
        // A random user name keeps the output file name unique, so an earlier file cannot satisfy
        // the test.
        var user = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // The callback fills the Credentials form and accepts it. Any other form is closed so the
        // command does not wait on it.
        using var dialogs = new Dialogs(form =>
        {
            if (form is Credentials credentials)
            {
                credentials.UserName = user;
                credentials.Password = "secret";
                ((IButtonControl)credentials.AcceptButton).PerformClick();
            }
            else form.Close();
        });

        Run("90902");

        // The file name is built from the desktop path, the user, "@", the machine name and
        // ".txt".
        var file = SysFoFi.FoDesktop + user + "@" + Core.SystemTools.SysIdentity.PcName + ".txt";
        var lines = File.ReadAllLines(file);
        // The file is removed before the assertions, so the desktop is cleaned up even when one of
        // them fails.
        File.Delete(file);
        // The first line holds the user name and the second the password, each enciphered with
        // EncByProfile and opened here with DecByProfile.
        Assert.Equal(user, EncDecTools.DecByProfile(lines[0]).ToStr());
        Assert.Equal("secret", EncDecTools.DecByProfile(lines[1]).ToStr());
    }

    [Fact]
    public void EncByProfile_cancelled_writes_nothing()
    {
        Directory.CreateDirectory(SysFoFi.FoDesktop);
        var before = Directory.GetFiles(SysFoFi.FoDesktop).Length;
        // Closing every form cancels the Credentials dialog.
        using var dialogs = new Dialogs(form => form.Close());

        Run("90902");

        // Credentials was the only form opened, and the file count on the desktop did not change.
        Assert.IsType<Credentials>(dialogs.Seen.Single());
        Assert.Equal(before, Directory.GetFiles(SysFoFi.FoDesktop).Length);
    }

    [Fact]
    public void DecByProfile_opens_the_password_and_runs_the_program()
    {
        var mark = Path.Combine(NewFolder("run1"), "ran");
        // The arguments are the program, its argument string, a user name and the password
        // enciphered with EncByProfile. The shell writes a marker file and then sleeps.
        Run("90901", "/bin/sh", $"-c \"touch {mark}; sleep 2\"", "someone", EncDecTools.EncByProfile("secret"));

        // The test polls for up to 10000 ms instead of assuming the program has already run when
        // AppInit returns.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(mark), 10000));
    }

    [Fact]
    public void RunExe_with_a_password_that_DecPub_cannot_open_still_runs_the_program()
    {
        var mark = Path.Combine(NewFolder("run3"), "ran");
        // DecPub cannot open "not-a-cipher", yet the program must still be started.
        Run("90903", "/bin/sh", $"-c \"touch {mark}; sleep 2\"", "someone", "not-a-cipher");

        Assert.True(SpinWait.SpinUntil(() => File.Exists(mark), 10000));
    }

    [Fact]
    public void An_unknown_number_only_tells_and_no_arguments_run_nothing()
    {
        using var dialogs = new Dialogs();
        // An empty argument array runs no command and opens no form.
        Run();
        Assert.Empty(dialogs.Seen);

        Run("12345");
        Assert.Single(dialogs.Seen);
    }
}
