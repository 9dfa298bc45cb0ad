namespace TORVITRA.Core.UX;

/// <summary>
/// The IDs under which the remote-desktop programs installed here can be reached.
/// </summary>
public static class RemoteTools
{
    /// <summary>
    /// The AnyDesk ID (ad.anynet.id of its system.conf); "" when AnyDesk is not installed or has no ID yet.
    /// </summary>
    public static string AnyDeskID() => ConfValue("ad.anynet.id", '=',
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AnyDesk", "system.conf"),
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AnyDesk", "system.conf"),
        Path.Combine(Path.DirectorySeparatorChar + "etc", "anydesk", "system.conf"));

    /// <summary>
    /// The RustDesk ID (id of its RustDesk.toml, the user's own or the service's); "" when RustDesk is not
    /// installed or has no ID yet.
    /// </summary>
    public static string RustDeskID() => ConfValue("id", '=',
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RustDesk", "config", "RustDesk.toml"),
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rustdesk", "RustDesk.toml"),
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "ServiceProfiles", "LocalService", "AppData", "Roaming", "RustDesk", "config", "RustDesk.toml"));

    /// <summary>
    /// The value of the first "key = value" line for the key in the first of the files that holds one, without
    /// quotes. A file under a folder this system lacks (its path then not rooted) is passed over.
    /// </summary>
    private static string ConfValue(string key, char sep, params string[] files)
    {
        foreach (var file in files.Where(f => Path.IsPathRooted(f) && File.Exists(f)))
        {
            try
            {
                var value = File.ReadLines(file)
                    .Select(line => line.Split(new[] { sep }, 2))
                    .Where(kv => kv.Length == 2 && kv[0].Trim() == key)
                    .Select(kv => kv[1].Trim().Trim('\'', '"'))
                    .FirstOrDefault(VsX.vs);
                if (value != null) return value;
            }
            catch (Exception)
            {
                // A file that can't be read is passed over for the next.
            }
        }

        return "";
    }
}
