using VbFileIO = Microsoft.VisualBasic.FileIO;

namespace TORVITRA.Core.FoFi;

/// <summary>
/// Folders. A fixed folder name ends with the separator, so a file name can be joined to it directly.
/// </summary>
public static class Fo
{
    /// <summary>
    /// Both slashes become this system's separator and a folder gets one at its end; fixChars replaces the
    /// characters no path may hold. Nothing gives "".
    /// </summary>
    public static string FoFixer(string folder, bool isFolder = true, bool fixChars = true)
    {
        if (VsX.nvs(folder)) return "";

        var fixedFo = folder.Trim().Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        if (fixChars) fixedFo = string.Concat(fixedFo.Select(c => Path.GetInvalidPathChars().Contains(c) ? '-' : c));

        return isFolder && !fixedFo.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fixedFo + Path.DirectorySeparatorChar : fixedFo;
    }

    /// <summary>
    /// A missing folder is made when cre8 is set, else told of unless silent; noEx is the text told instead of the
    /// standard one.
    /// </summary>
    public static bool Exists(string folder, bool silent = true, bool cre8 = false, string noEx = null)
    {
        folder = FoFixer(folder);
        if (folder != "" && Directory.Exists(folder)) return true;

        if (cre8 && folder != "")
        {
            Create(folder, silent);
            return Directory.Exists(folder);
        }

        if (!silent) UI.Auxiliaries.Msgs.Mbox(VsX.vs(noEx) ? noEx : TxtTools.FolderNotFoundTxt(folder), MessageBoxIcon.Exclamation);
        return false;
    }

    /// <summary>
    /// The application's own temporary folder, kept between runs (unlike a temporary file's folder); made when
    /// missing.
    /// </summary>
    public static string TempStaticFolder()
    {
        var folder = FoFixer(AppFoFi.FoAppStaticTemp);
        Exists(folder, true, true);
        return folder;
    }

    /// <summary>
    /// Makes the folder with every missing parent; a failure is told of unless silent.
    /// </summary>
    public static void Create(string folder, bool silent = false)
    {
        try
        {
            Directory.CreateDirectory(FoFixer(folder));
        }
        catch (Exception ex)
        {
            Debuggers.ErrHnd.RecErr(ex, TxtTools.FolderTxt + ": " + folder, !silent);
        }
    }

    /// <summary>
    /// Makes the folder that will hold the file (with every missing parent), so the file can then be written.
    /// </summary>
    public static void CreateByFile(string filename)
    {
        var folder = Fi.ExtractFolder(filename);
        if (VsX.vs(folder) && !Directory.Exists(folder))
        {
            Create(folder);
        }
    }

    /// <summary>
    /// The files under the folder that match the pattern.
    /// </summary>
    public static IEnumerable<string> Files(string folder, string searchPattern = "*.*", SearchOption searchOption = SearchOption.TopDirectoryOnly) =>
        Directory.EnumerateFiles(FoFixer(folder), VsX.vs(searchPattern) ? searchPattern : "*", searchOption);

    /// <summary>
    /// The items of the folder itself: its files and, when asked, its folders; hidden ones only when asked.
    /// </summary>
    public static List<FoItem> FolderItems(string folder, bool incFolders = true, bool incHiddens = false, string searchPattern = "*.*") =>
        Items(FoFixer(folder), incFolders, incHiddens, VsX.vs(searchPattern) ? searchPattern : "*", null, false).ToList();

    /// <summary>
    /// The items of the folder and of all its subfolders, less the excluded paths (a folder excluded takes its
    /// content with it). An item that can't be read comes with its error message.
    /// </summary>
    public static IEnumerable<FoItem> FoldersItems(string folder, bool incFolders = true, bool incHiddens = false, string searchPattern = "*.*", IEnumerable<string> excluded = null) =>
        Items(FoFixer(folder), incFolders, incHiddens, VsX.vs(searchPattern) ? searchPattern : "*", excluded?.Where(VsX.vs).ToList() ?? [], true);

    private static IEnumerable<FoItem> Items(string folder, bool incFolders, bool incHiddens, string searchPattern, List<string> excluded, bool deep)
    {
        var items = new List<FoItem>();
        try
        {
            var dir = new DirectoryInfo(folder);
            foreach (var sub in dir.GetDirectories())
            {
                if (!Wanted(sub, incHiddens, excluded)) continue;
                if (incFolders) items.Add(new FoItem(sub));
                if (deep) items.AddRange(Items(FoFixer(sub.FullName), incFolders, incHiddens, searchPattern, excluded, true));
            }

            items.AddRange(dir.GetFiles(searchPattern).Where(f => Wanted(f, incHiddens, excluded)).Select(f => new FoItem(f)));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or System.Security.SecurityException)
        {
            items.Add(new FoItem { ItemFullName = folder, IsFolder = true, ErrMsg = ex.Message });
        }

        return items;
    }

    private static bool Wanted(FileSystemInfo item, bool incHiddens, List<string> excluded) =>
        (incHiddens || (item.Attributes & FileAttributes.Hidden) == 0) &&
        (excluded == null || !excluded.Any(x => FoFixer(item.FullName, false).StartsWith(FoFixer(x, false), StringComparison.OrdinalIgnoreCase)));

    /// <summary>
    /// The parent of the folder, or "" at the root.
    /// </summary>
    public static string ParentFolder(this string folder)
    {
        var trimmed = FoFixer(folder).TrimEnd(Path.DirectorySeparatorChar);
        var parent = trimmed != "" ? Directory.GetParent(trimmed) : null;
        return parent == null ? "" : FoFixer(parent.FullName);
    }

    /// <summary>
    /// The folder so many levels above.
    /// </summary>
    public static string ParentsFolder(this string folder, int levels)
    {
        for (var i = 0; i < levels; i++) folder = ParentFolder(folder);
        return folder;
    }

    /// <summary>
    /// The name of the folder itself, without its path.
    /// </summary>
    public static string LastName(this string folder) => VsX.vs(folder) ? Path.GetFileName(FoFixer(folder).TrimEnd(Path.DirectorySeparatorChar)) : "";

    /// <summary>
    /// The name of one folder of the path, counted from its end: 1 is the folder itself, 2 its parent, and so on; "" past the root.
    /// </summary>
    public static string FolderSplitter(string folder, int depth) => depth < 1 ? "" : ParentsFolder(folder, depth - 1).LastName();

    /// <summary>
    /// Looks for the subfolder in the folder and then in each folder above it; the first found, or "".
    /// </summary>
    public static string FindFolderBackwards(this string folder, string subFolder)
    {
        for (var fo = FoFixer(folder); fo != ""; fo = ParentFolder(fo))
        {
            if (Directory.Exists(fo + FoFixer(subFolder))) return fo + FoFixer(subFolder);
        }

        return "";
    }

    /// <summary>
    /// Each folder fixed by FoFixer; blank ones stay "".
    /// </summary>
    public static List<string> FoFixer(IEnumerable<string> folders) => (folders ?? []).Select(x => FoFixer(x)).ToList();

    /// <summary>
    /// The folders that exist.
    /// </summary>
    public static List<string> RemoveNotFoundFo(this IEnumerable<string> folders) => (folders ?? []).Where(x => Exists(x)).ToList();

    /// <summary>
    /// A folder written from the volume label of its drive ("BACKUP:\Data\") becomes that folder on the drive that
    /// has the label now ("E:\Data\"); any other folder, or a label no ready drive has, stays as it is.
    /// </summary>
    public static string FolderByVolumeLabel(this string folder)
    {
        var colon = VsX.vs(folder) ? folder.IndexOf(':') : -1;
        if (colon < 2 || folder.Substring(0, colon).IndexOfAny(['\\', '/']) >= 0) return folder;

        var label = folder.Substring(0, colon);
        var drive = DriveInfo.GetDrives().FirstOrDefault(d =>
        {
            try
            {
                return d.IsReady && string.Equals(d.VolumeLabel, label, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                return false;
            }
        });
        return drive == null ? folder : FoFixer(drive.RootDirectory.FullName) + FoFixer(folder.Substring(colon + 1)).TrimStart(Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// The folder's path as a file name, its parts joined by "_": "C:\Users\Me\Documents\" gives "C_Users_Me_Documents".
    /// </summary>
    public static string FolderToFilename(string folder) =>
        Fi.UnvalidFilenameFixer(string.Join("_", (folder ?? "").Split(['\\', '/', ':'], StringSplitOptions.RemoveEmptyEntries)));

    /// <summary>
    /// The bytes of every file under the folder, hidden ones too; 0 for a folder that doesn't exist.
    /// </summary>
    public static long FolderSize(string folder) => Exists(folder) ? FoldersItems(folder, false, true).Sum(x => x.Size) : 0;

    /// <summary>
    /// Why the folder can't be used (missing, unreadable), else null.
    /// </summary>
    public static string FoChecker(string folder)
    {
        try
        {
            if (!Exists(folder)) return TxtTools.FolderNotFoundTxt(folder, true);
            _ = Directory.EnumerateFileSystemEntries(FoFixer(folder)).FirstOrDefault();
            return null;
        }
        catch (Exception ex)
        {
            return ToX.ToStr(ex);
        }
    }

    /// <summary>
    /// Checks every folder and tells of the failing ones (and of none failing when wOk) as Fi.FiChecker does for files.
    /// </summary>
    public static string FoChecker(this List<string> folders, bool wErr = true, bool wOk = true, bool wMsg = true)
    {
        if (folders == null || folders.Count == 0) return null;

        return UI.Auxiliaries.Msgs.ErrsMsgs(folders.Select(FoChecker).Where(e => e != null).ToList(), wErr, wOk, wMsg);
    }

    /// <summary>
    /// Files, subfolders and bytes of each folder, one line each, with their total; shown when wMsg.
    /// </summary>
    public static string FoldersStat(this List<string> folders, bool wMsg = true)
    {
        var sb = new StringBuilder();
        long tFiles = 0, tFolders = 0, tBytes = 0;
        foreach (var folder in (folders ?? []).Where(VsX.vs))
        {
            if (!Exists(folder))
            {
                sb.AppendLine(TxtTools.FolderNotFoundTxt(folder));
                continue;
            }
            var items = FoldersItems(folder, true, true).ToList();
            long files = items.Count(x => !x.IsFolder), subs = items.Count(x => x.IsFolder), bytes = items.Where(x => !x.IsFolder).Sum(x => x.Size);
            tFiles += files;
            tFolders += subs;
            tBytes += bytes;
            sb.AppendLine(FoFixer(folder) + ": " + TxtTools.ToEn($"{files:N0} αρχεία, {subs:N0} φάκελοι, {bytes:N0} bytes", $"{files:N0} files, {subs:N0} folders, {bytes:N0} bytes"));
        }
        sb.AppendLine(TxtTools.ToEn($"Σύνολο: {tFiles:N0} αρχεία, {tFolders:N0} φάκελοι, {tBytes:N0} bytes", $"Total: {tFiles:N0} files, {tFolders:N0} folders, {tBytes:N0} bytes"));
        var stat = sb.ToString().TrimEnd();
        if (wMsg) UI.Auxiliaries.Msgs.Mbox(stat, MessageBoxIcon.Information);
        return stat;
    }

    /// <summary>
    /// The user's own special folders (desktop, documents, pictures, …) that exist; with otherUsers the same folders
    /// in the profiles of the other users beside this one.
    /// </summary>
    public static IEnumerable<string> SpecialFolders(bool otherUsers)
    {
        Environment.SpecialFolder[] specials =
        [
            Environment.SpecialFolder.Desktop, Environment.SpecialFolder.MyDocuments, Environment.SpecialFolder.MyPictures,
            Environment.SpecialFolder.MyMusic, Environment.SpecialFolder.MyVideos, Environment.SpecialFolder.Favorites,
            Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData
        ];
        var mine = specials.Select(Environment.GetFolderPath).Where(VsX.vs).Select(x => FoFixer(x)).Distinct().ToList();
        if (!otherUsers) return mine.Where(x => Exists(x)).ToList();

        var profile = FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
        if (profile == "" || !Exists(profile) || ParentFolder(profile) == "") return [];
        var rel = mine.Where(x => x.StartsWith(profile, StringComparison.OrdinalIgnoreCase)).Select(x => x.Substring(profile.Length)).ToList();
        var users = Directory.GetDirectories(ParentFolder(profile)).Select(x => FoFixer(x))
            .Where(x => !string.Equals(x, profile, StringComparison.OrdinalIgnoreCase));
        return users.SelectMany(u => rel.Select(r => u + r)).Where(x => Exists(x)).ToList();
    }

    /// <summary>
    /// Deletes the folder with all it holds, to the recycle bin when asked and possible; null when it is gone (or
    /// never was), else the error, shown unless silent.
    /// </summary>
    public static string Delete(string folder, bool sendToRecycler = true, bool silent = true)
    {
        folder = FoFixer(folder);
        if (folder == "" || !Directory.Exists(folder)) return null;

        // A failed recycle is only logged; the plain delete then removes the folder for good.
        if (sendToRecycler)
        {
            try
            {
                Recycler.DeleteFileOrFolder(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            catch (Exception ex)
            {
                Debuggers.ErrHnd.RecErr(ex, folder, false);
            }
        }

        try
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            return null;
        }
        catch (Exception ex)
        {
            Debuggers.ErrHnd.RecErr(ex, folder, false);
            var msg = TxtTools.FolderNotDeletedTxt(folder, ex.Message);
            if (!silent) UI.Auxiliaries.Msgs.Mbox(msg, MessageBoxIcon.Exclamation);
            return msg;
        }
    }

    /// <summary>
    /// Deletes the files of the folder (not of its subfolders) last changed more than days ago.
    /// </summary>
    public static void Maintenance(string folder, int days)
    {
        foreach (var fi in FolderItems(folder, false, true).Where(x => !x.IsFolder && VsX.nvs(x.ErrMsg) && x.DateModified < DateTime.Now.AddDays(-days)))
            Fi.Delete(fi.ItemFullName, false);
    }
}

/// <summary>
/// A file or folder found in a folder.
/// </summary>
public class FoItem
{
    public string ItemFullName { get; set; }

    public string ItemName { get; set; }

    public bool IsFolder { get; set; }

    public DateTime DateModified { get; set; }

    public long Size { get; set; }

    /// <summary>
    /// Set when the item could not be read.
    /// </summary>
    public string ErrMsg { get; set; }

    /// <summary>
    /// The name as the files window lists it: a folder's after a "» " marker.
    /// </summary>
    public string ItemZnk => IsFolder ? "» " + ItemName : ItemName;

    /// <summary>
    /// The size as the files window lists it, in KB rounded up; none for a folder.
    /// </summary>
    public string SizeStr => IsFolder ? "" : $"{(Size + 1023) / 1024:N0} KB";

    public FoItem() { }

    public FoItem(FileSystemInfo info)
    {
        IsFolder = info is DirectoryInfo;
        ItemFullName = IsFolder ? Fo.FoFixer(info.FullName) : info.FullName;
        ItemName = info.Name;
        DateModified = info.LastWriteTime;
        Size = info is FileInfo fi ? fi.Length : 0;
    }
}

/// <summary>
/// Deletes to the recycle bin where the system has one.
/// </summary>
public static class Recycler
{
    public static void DeleteFileOrFolder(string path)
    {
        if (Directory.Exists(path))
            VbFileIO.FileSystem.DeleteDirectory(path, VbFileIO.UIOption.OnlyErrorDialogs, VbFileIO.RecycleOption.SendToRecycleBin);
        else
            VbFileIO.FileSystem.DeleteFile(path, VbFileIO.UIOption.OnlyErrorDialogs, VbFileIO.RecycleOption.SendToRecycleBin);
    }
}
