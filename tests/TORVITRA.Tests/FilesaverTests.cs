/*
 * Tests Filesaver's start and the pieces its backup uses: AppInit, the three zip engines driven
 * through ZipBase, SettingMgt loading and saving, folder listing and sizing, and the order of
 * numbered backup folders. Every zip engine must give the same result from the same folder,
 * exclusion and password.
 */
using System;
using System.IO;
using System.Linq;
using Filesaver;
using Filesaver.UI.Forms;
using TORVITRA.Core;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Generics.Comparers;
using TORVITRA.Core.Zips;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The Filesaver's start, which ends at the licence, and the rules its backup rests on.
/// </summary>
public class FilesaverTests
{
    private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fs-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    [Fact]
    public void Every_run_stops_at_the_licence_in_AppInit()
    {
        // With the app prepared at full UI level, AppInit ends in TORVITRAAppEx when it reaches
        // the licence check.
        AppsPreparation.Preparation(typeof(AppTools).Assembly, UIlevels.UIL_FULL, true, CompanyTools.AppGUID_FS);

        Assert.Throws<TORVITRAAppEx>(() => AppTools.AppInit("{5FBE94D7-D0CC-439A-836F-01F98359067D}"));
    }

    [Fact]
    public void Each_zip_engine_archives_the_folder_less_the_excluded_and_unzips_it_with_the_password()
    {
        // A factory per engine gives one fresh object for zipping and another for unzipping, so no
        // state carries over between them.
        foreach (var engine in new Func<ZipBase>[] { () => new ZipICS(), () => new ZipXceed(), () => new ZipRebex() })
        {
            var work = NewFolder();
            var src = Directory.CreateDirectory(Path.Combine(work, "src")).FullName;
            Directory.CreateDirectory(Path.Combine(src, "a", "skip"));
            File.WriteAllText(Path.Combine(src, "3.txt"), "three");
            File.WriteAllText(Path.Combine(src, "a", "1.txt"), "one");
            File.WriteAllText(Path.Combine(src, "a", "skip", "2.txt"), "two");
            var zipFile = Path.Combine(work, "b.zip");

            var zip = engine();
            zip.ZipFileName = zipFile;
            zip.Pwd = "pw";
            // Excluding a/skip drops 2.txt, so the archive should hold only 3.txt and a/1.txt.
            zip.ExcludedAdd([Path.Combine(src, "a", "skip")]);
            zip.ZipFolder(src, null, true);
            // An empty list of error messages is the zip's test of success.
            Assert.Empty(zip.GetErrMsgs());

            var unzip = engine();
            unzip.ZipFileName = zipFile;
            unzip.Pwd = "pw";
            Assert.True(unzip.Unzip(Path.Combine(work, "out")));
            var files = Directory.GetFiles(Path.Combine(work, "out"), "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(x => x);
            Assert.Equal(new[] { "1.txt", "3.txt" }, files);
            Assert.Equal("three", File.ReadAllText(Directory.GetFiles(Path.Combine(work, "out"), "3.txt", SearchOption.AllDirectories).Single()));
        }
    }

    [Fact]
    public void Settings_take_the_defaults_on_the_first_run_then_what_was_saved()
    {
        var file = Path.Combine(NewFolder(), "Settings");
        // Counts the SetDefs runs, so a reload can be told from a fresh start.
        var defsRun = 0;
        var smgt = new SettingMgt<Settings>(new Settings(), "Settings", file, true);
        smgt.SetDefs += () => { defsRun++; smgt.Stgs.Identifier = "first"; };
        // The first load, with no file, runs SetDefs once and writes the file.
        smgt.Load();
        Assert.Equal((1, "first"), (defsRun, smgt.Stgs.Identifier));
        Assert.True(File.Exists(smgt.SettingsFile));

        smgt.Stgs.Sources.Add("/data/");
        smgt.Save();
        // A new manager over the same file loads what was saved without running SetDefs.
        var again = new SettingMgt<Settings>(new Settings(), "Settings", file, true);
        again.SetDefs += () => defsRun++;
        again.Load();
        Assert.Equal((1, "first", "/data/"), (defsRun, again.Stgs.Identifier, again.Stgs.Sources.Single()));

        // A broken file makes Load fall back to the defaults, which runs SetDefs a second time.
        File.WriteAllText(smgt.SettingsFile, "<broken");
        again.Load();
        Assert.Equal(2, defsRun);
    }

    [Fact]
    public void Folder_items_size_and_name_of_a_folder()
    {
        var root = NewFolder();
        Directory.CreateDirectory(Path.Combine(root, "sub"));
        File.WriteAllText(Path.Combine(root, "a.txt"), "12345");
        File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "123");

        Assert.Equal(new[] { ("a.txt", false), ("sub", true) }, Fo.FolderItems(root).Select(x => (x.ItemName, x.IsFolder)).OrderBy(x => x.ItemName));
        // FolderSize adds the file sizes through subfolders: 5 + 3 bytes = 8.
        Assert.Equal(8, Fo.FolderSize(root));
        // The drive colon and the trailing separator are dropped, and each '\' becomes '_'.
        Assert.Equal("C_Users_Me_Docs", Fo.FolderToFilename(@"C:\Users\Me\Docs\"));
    }

    [Fact]
    public void Numbered_backup_folders_sort_by_number_before_other_names()
    {
        // SemiNumericComparer orders numeric names by value, so 2, 9, 10, and puts them before
        // other names.
        var names = new[] { "10", "b", "9", "A", "2" }.OrderBy(x => x, new SemiNumericComparer());

        Assert.Equal(new[] { "2", "9", "10", "A", "b" }, names);
    }
}
