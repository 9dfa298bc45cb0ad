/*
 * Tests the core file helpers: Fi copy, move, text, temp files, delete and zip, IniFile, size
 * naming, key files through EncDecTools and FiKeez, the password prompts of PwdTools, and private
 * sections of the SysIdentity report called by reflection. Fi.Copy, Move and Delete return null on
 * success and a message on refusal, which the asserts read as NotNull. Prompts are answered by a
 * Dialogs timer that either types a text and presses OK or just closes the form, which the code
 * takes as a cancel.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.PwdAuxiliaries;
using TORVITRA.Core.PwdAuxiliaries.FiKeez;
using TORVITRA.Core.SystemTools;
using Xunit;
using Keez = TORVITRA.Core.PwdAuxiliaries.FiKeez.FiKeez;

namespace TORVITRA.Tests;

/// <summary>
/// The file jobs of the core: files, ini files, zip through Fi, key files, password prompts and the system report.
/// </summary>
public class FilesTests
{
    /// <summary>
    /// A unique folder per call, so no test sees another's files.
    /// </summary>
    private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "files-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// Types the text into the input box and presses its OK button.
    /// </summary>
    private static Action<Form> Type(string text) => f =>
    {
        // Fills the first TextBox and presses the button whose DialogResult is OK, so the prompt
        // returns as if the text were typed and confirmed.
        f.Controls.OfType<TextBox>().First().Text = text;
        f.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
    };

    [Fact]
    public void Copy_and_move_refuse_a_target_onto_itself_and_otherwise_carry_the_file()
    {
        var work = NewFolder();
        var src = Path.Combine(work, "a.txt");
        File.WriteAllText(src, "alpha");
        var to = Directory.CreateDirectory(Path.Combine(work, "to")).FullName;

        // A target folder that is the source's own folder is refused for both copy and move, and
        // the source stays.
        Assert.NotNull(Fi.Copy(src, work));
        Assert.NotNull(Fi.Move(src, work));
        Assert.True(File.Exists(src));

        // Copying into another folder keeps the file name and leaves the source in place.
        Assert.Null(Fi.Copy(src, to));
        Assert.Equal("alpha", File.ReadAllText(Path.Combine(to, "a.txt")));
        Assert.True(File.Exists(src));

        // With overwrite false, a file already in the target is refused, and a missing source is
        // refused too.
        Assert.NotNull(Fi.Copy(src, to, overwrite: false));
        Assert.NotNull(Fi.Copy(Path.Combine(work, "missing.txt"), to));

        var moved = Path.Combine(work, "b", "moved.txt");
        // With targetIsFile the target is the new file name, and createTargetFolder makes folder b
        // first.
        Assert.Null(Fi.Move(src, moved, targetIsFile: true, createTargetFolder: true));
        Assert.False(File.Exists(src));
        Assert.Equal("alpha", File.ReadAllText(moved));
    }

    [Fact]
    public void Text_is_written_appended_read_and_its_first_lines_trimmed()
    {
        var file = Path.Combine(NewFolder(), "t.txt");

        // A file not yet there reads as "".
        Assert.Equal("", Fi.TextRead(file));
        Fi.TextWrite(file, "1");
        Fi.TextWrite(file, "2");
        // Each write appends by default; newLine false leaves the last line with no line break.
        Fi.TextWrite(file, "3", newLine: false);
        Assert.Equal("1", Fi.TextRead(file, readFistLine: true));
        Assert.Equal(new[] { "1", "2", "3" }, Fi.TextRead2List(file));

        // Writing an empty text, even with append false, leaves the three lines as they were.
        Fi.TextWrite(file, "", append: false);
        Assert.Equal(new[] { "1", "2", "3" }, Fi.TextRead2List(file));

        // TrimUpLines with 2 drops the first two lines, so 1, 2, 3 becomes 3.
        Fi.TrimUpLines(file, 2);
        Assert.Equal(new[] { "3" }, Fi.TextRead2List(file));

        // A non-empty text with append false replaces the whole file.
        Fi.TextWrite(file, "new", append: false, newLine: false);
        Assert.Equal("new", Fi.TextRead(file));
    }

    [Fact]
    public void Temp_files_are_new_names_in_the_given_folder_and_delete_removes_a_file()
    {
        var work = NewFolder();

        // Two calls give two different names in the given folder with the given extension, and
        // neither file is created.
        var t1 = Fi.TempFile(work, ext: ".dat");
        var t2 = Fi.TempFile(work, ext: ".dat");
        Assert.NotEqual(t1, t2);
        Assert.Equal(Path.GetFullPath(work), Path.GetFullPath(Path.GetDirectoryName(t1)));
        Assert.EndsWith(".dat", t1);
        Assert.False(File.Exists(t1));

        File.WriteAllText(t1, "x");
        // With sendToRecycler false the file is gone afterwards, and deleting the now-missing file
        // still returns null.
        Assert.Null(Fi.Delete(t1, sendToRecycler: false));
        Assert.False(File.Exists(t1));
        Assert.Null(Fi.Delete(t1));
        // DeleteWithMbox returns true for t2, which was never written, and with wMsg false it
        // shows no message.
        Assert.True(Fi.DeleteWithMbox(t2, wMsg: false));
    }

    [Fact]
    public void Ini_keys_and_sections_are_written_read_and_deleted()
    {
        var file = Path.Combine(NewFolder(), "app.ini");
        var ini = new IniFile(file);

        // Keys live under named sections. Read finds them whatever the case of key and section,
        // and gives "" for a key asked in the wrong section.
        ini.Write("Name", "Alpha", "Main");
        ini.Write("Size", "12", "Main");
        ini.Write("Other", "o", "Second");
        Assert.Equal("Alpha", ini.Read("Name", "Main"));
        Assert.Equal("Alpha", ini.Read("name", "MAIN"));
        Assert.Equal("o", ini.Read("Other", "Second"));
        Assert.Equal("", ini.Read("Other", "Main"));

        // Writing an existing key replaces its value.
        ini.Write("Name", "Beta", "Main");
        Assert.Equal("Beta", ini.Read("Name", "Main"));

        ini.DeleteKey("Name", "Main");
        Assert.False(ini.KeyExists("Name", "Main"));
        Assert.True(ini.KeyExists("Size", "Main"));

        // Deleting a section drops its keys and its [Main] header, but other sections stay.
        ini.DeleteSection("Main");
        Assert.False(ini.KeyExists("Size", "Main"));
        Assert.Equal("o", ini.Read("Other", "Second"));
        Assert.DoesNotContain("[Main]", File.ReadAllText(file));
    }

    [Fact]
    public void Sizes_are_named_in_their_unit_singular_or_plural()
    {
        // The long form names the unit in full, singular only for exactly one: 1024 bytes is 1
        // KiloByte and 2048 are 2 KiloBytes. The default short form gives 2 KB.
        Assert.Equal("10 Bytes", FiUnits.SizeToStr(10L, asShort: false));
        Assert.Equal("2 KiloBytes", FiUnits.SizeToStr(2048L, asShort: false));
        Assert.Equal("1 KiloByte", FiUnits.SizeToStr(1024L, asShort: false));
        Assert.Equal("2 KB", FiUnits.SizeToStr(2048L));
    }

    [Fact]
    public void Fi_zips_files_with_a_password_and_unzips_them_only_with_it()
    {
        var work = NewFolder();
        var a = Path.Combine(work, "a.txt");
        var b = Path.Combine(work, "b.txt");
        File.WriteAllText(a, "aaa");
        File.WriteAllText(b, "bbb");
        var zip = Path.Combine(work, "z.zip");

        // Fi.Zip takes either a list of files or a single file, with the password.
        Fi.Zip(new[] { a, b }, zip, "pw");
        Assert.True(File.Exists(zip));

        var bad = Path.Combine(work, "bad");
        // A wrong password makes UnZip return false. The folder may exist afterwards, but it holds
        // no a.txt with the right content.
        Assert.False(Fi.UnZip(zip, bad, "wrong"));
        Assert.False(Directory.Exists(bad) && Directory.GetFiles(bad, "a.txt", SearchOption.AllDirectories).Any(x => File.ReadAllText(x) == "aaa"));

        Assert.True(Fi.UnZip(zip, Path.Combine(work, "out"), "pw"));
        var files = Directory.GetFiles(Path.Combine(work, "out"), "*", SearchOption.AllDirectories);
        // The output is searched in all subfolders, so the check holds whatever relative paths the
        // entries keep.
        Assert.Equal(new[] { "a.txt", "b.txt" }, files.Select(Path.GetFileName).OrderBy(x => x));
        Assert.Equal("bbb", File.ReadAllText(files.Single(x => Path.GetFileName(x) == "b.txt")));

        var one = Path.Combine(work, "one.zip");
        Fi.Zip(a, one, "pw");
        Assert.True(Fi.UnZip(one, Path.Combine(work, "one"), "pw"));
        Assert.Equal("aaa", File.ReadAllText(Directory.GetFiles(Path.Combine(work, "one"), "a.txt", SearchOption.AllDirectories).Single()));
    }

    [Fact]
    public void Key_files_round_trip_with_a_key_but_FiKeez_refuses_them_while_its_hidden_key_stays_closed()
    {
        var file = Path.Combine(NewFolder(), "k.FiKeez");
        var rec = new FiKeezRec { Pwd = "hash", Expire = new DateTime(2030, 1, 2), UseHWID = true, HWID = "hw" };

        // The file is encrypted, so the plain password text is absent, and the same key reads
        // every field back.
        EncDecTools.EncAndSerialize(file, rec, "8bytekey");
        Assert.DoesNotContain("hash", File.ReadAllText(file));
        var back = EncDecTools.DecAndDeserialize<FiKeezRec>(file, "8bytekey");
        Assert.Equal(("hash", new DateTime(2030, 1, 2), true, "hw"), (back.Pwd, back.Expire, back.UseHWID, back.HWID));

        // The key behind FiKeez is a ciphertext that stays closed (decision 3): a missing file and a present one
        // both end as "not passed", and the check never writes a file.
        Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => EncDecTools.DecPrv("ngLVoqSEjinuHNs9rIWwCvDoSahmT5PxQyT5FyX7DNq9PkiC/8ESnBuVOnPL3AwGrp+/wikH6jr6cML5L8+NazEGFRxN25jxfcG7oAde0zfayNtTHqb5v7NH4vCtmRMyrOViFq9EJvOWl5J4k1PfMy4Rkl4gTfiikdH44rUZIPI="));
        // A fresh random name guarantees no key file of that name exists. Chk fails and writes
        // none.
        var keez = "tests" + Guid.NewGuid().ToString("N");
        Assert.False(Keez.Chk(keez, "hash"));
        var keezFile = AppFoFi.FoAppStgs + "FiKeez\\" + keez + ".FiKeez";
        Assert.False(File.Exists(keezFile));
        // Every form the check opens is closed at once, so Unlock never waits on a user.
        using (var dialogs = new Dialogs(form => form.Close()))
        {
            // Unlock offers to issue a missing key: its form opens, and closing it issues nothing.
            Assert.False(Keez.Unlock(keez, "hash"));
            Assert.IsType<FiKeezStgs>(dialogs.Seen.Single());
        }

        // Even a key file present at the expected path fails Chk; it is left as written and then
        // removed.
        EncDecTools.EncAndSerialize(keezFile, new FiKeezRec { Pwd = "hash" }, "8bytekey");
        Assert.False(Keez.Chk(keez, "hash"));
        Assert.True(File.Exists(keezFile));
        File.Delete(keezFile);
    }

    [Fact]
    public void Password_checks_pass_with_no_password_and_compare_the_typed_one()
    {
        // The asserts below assume this host is not taken as a team PC.
        Assert.False(SysIdentity.IsTorvitraTeamPC);
        // A null or empty password passes, and no prompt opens, since nothing is here to answer
        // one.
        Assert.True(PwdTools.PwdCheck(null));
        Assert.True(PwdTools.PwdCheck(""));

        // Every prompt in this block is answered with "secret".
        using (new Dialogs(Type("secret")))
        {
            Assert.True(PwdTools.PwdCheck("secret", wMsg: false));
            Assert.False(PwdTools.PwdCheck("other", wMsg: false));
            // With asSHA256 the given value is compared with the hash of the typed text.
            Assert.True(PwdTools.PwdCheck(Hasher.SHA256("secret"), asSHA256: true, wMsg: false));
            Assert.Equal("secret", PwdTools.GetPwd());
            // GoWithKey refuses "secret" here and accepts 43210 in the next block.
            Assert.False(PwdTools.GoWithKey("Delete"));
        }

        using (new Dialogs(Type("43210")))
        {
            Assert.True(PwdTools.GoWithKey("Delete"));
        }

        // Closing a prompt counts as a cancel: checks fail, GetPwd gives null, ConfirmPwd fails
        // and ResetPwd keeps the old value.
        using (new Dialogs())
        {
            Assert.False(PwdTools.PwdCheck("secret", wMsg: false));
            Assert.Null(PwdTools.GetPwd());
            Assert.False(PwdTools.ConfirmPwd("secret"));
            Assert.Equal("old", PwdTools.ResetPwd("old"));
        }
    }

    [Fact]
    public void The_system_report_sections_that_run_here_give_their_text()
    {
        // SysIdentity is built through its non-public constructor, and three private report
        // sections are called by name. Each appends to the private field s, whose ToString gives
        // the report text.
        var id = (SysIdentity)Activator.CreateInstance(typeof(SysIdentity), true);
        foreach (var section in new[] { "Machine", "DiskInfo", "LogicalDiskInfo" })
        {
            typeof(SysIdentity).GetMethod(section, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(id, null);
        }

        var text = typeof(SysIdentity).GetField("s", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(id).ToString();
        Assert.Contains("Operating system", text);
        Assert.Contains("Device name  : " + SysIdentity.PcName, text);
        Assert.Contains($"Threads      : {Environment.ProcessorCount}", text);
        Assert.Contains("HWID         : ", text);
        Assert.Contains("Physical disk(s)", text);
        Assert.Contains("Logical Disk(s)", text);
        // The root volume "/" must be listed, so the test expects a Unix-like host.
        Assert.Contains("/ : ", text);
    }
}
