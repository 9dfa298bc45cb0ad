/*
 * Wraps the Windows private-profile API for one INI file. The file defaults to the assembly name
 * plus ".ini", and FileInfo resolves it to a full path against the current directory. The assembly
 * name also serves as the default section.
 */
using System.Reflection;
using System.Text;
using TORVITRA.Core.WinInfra;

namespace TORVITRA.Core.FoFi;

public class IniFile
{
    private readonly string Folder;
    private readonly string Exe = Assembly.GetExecutingAssembly().GetName().Name;

    public IniFile(string? iniFilename = null) => Folder =
        new System.IO.FileInfo(iniFilename ?? Exe + ".ini").FullName;

    // --- methods ---
    public string Read(string key, string? section = null)
    {
        // Values longer than 254 characters are cut off, because the buffer holds 255 characters
        // including the terminator.
        StringBuilder RetVal = new(255);
        NativeMethods.GetPrivateProfileString(section ?? Exe, key, "", RetVal, 255, Folder);
        return RetVal.ToStr();
    }

    public void Write(string key, string value, string? section = null) =>
        NativeMethods.WritePrivateProfileString(section ?? Exe, key, value, Folder);

    /// <summary>
    /// A null value makes WritePrivateProfileString remove the key, and a null key removes the
    /// whole section.
    /// </summary>
    public void DeleteKey(string key, string? section = null) => Write(key, null, section ?? Exe);

    public void DeleteSection(string? section = null) => Write(null, null, section ?? Exe);

    /// <summary>
    /// A key that exists with an empty value also reports false here.
    /// </summary>
    public bool KeyExists(string key, string? section = null) => Read(key, section).Length > 0;
}
