using System.Text;

namespace TORVITRA.Core.FoFi;

/// <summary>
/// Windows' profile (ini file) calls done in managed code, for systems without kernel32: sections and keys match
/// without regard to case, a missing key reads as the default, a null value removes the key and a null key the whole
/// section.
/// </summary>
internal static class IniProfile
{
    /// <summary>
    /// As GetPrivateProfileString: the value (its surrounding quotes taken off), cut to size - 1 characters; a null
    /// section gives the section names and a null key the section's key names, each ended by '\0'. Returns the
    /// number of characters put in retVal.
    /// </summary>
    public static int GetString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
    {
        var lines = ReadLines(filePath);
        string value;
        if (section == null)
        {
            value = string.Concat(lines.Select(SectionName).Where(x => x != null).Select(x => x + "\0"));
        }
        else if (key == null)
        {
            value = string.Concat(SectionLines(lines, section).Select(i => KeyOf(lines[i])).Where(x => x != null).Select(x => x + "\0"));
        }
        else
        {
            var i = KeyLine(lines, section, key);
            value = i < 0 ? def ?? "" : Unquote(ValueOf(lines[i]));
        }

        if (size <= 0)
            return 0;
        if (value.Length > size - 1)
            value = value.Substring(0, size - 1);
        retVal.Clear().Append(value);
        return value.Length;
    }

    /// <summary>
    /// As WritePrivateProfileString: sets the key (the section and the file are made when missing), removes it for
    /// a null value, and removes the whole section for a null key. False when there is no section or the file's
    /// folder is missing.
    /// </summary>
    public static bool WriteString(string section, string key, string value, string filePath)
    {
        if (section == null || string.IsNullOrEmpty(filePath))
            return false;
        var folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
        if (!Directory.Exists(folder))
            return false;

        var lines = ReadLines(filePath);
        var header = lines.FindIndex(x => string.Equals(SectionName(x), section, StringComparison.OrdinalIgnoreCase));
        if (key == null)
        {
            if (header >= 0)
            {
                var last = SectionLines(lines, section).DefaultIfEmpty(header).Max();
                lines.RemoveRange(header, last - header + 1);
            }
        }
        else
        {
            var i = KeyLine(lines, section, key);
            if (value == null)
            {
                if (i >= 0)
                    lines.RemoveAt(i);
            }
            else if (i >= 0)
            {
                lines[i] = key + "=" + value;
            }
            else if (header >= 0)
            {
                // After the section's last line that holds something, so a blank line before the next section stays.
                var after = SectionLines(lines, section).Where(x => lines[x].Trim().Length > 0).DefaultIfEmpty(header).Max();
                lines.Insert(after + 1, key + "=" + value);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
        }

        File.WriteAllLines(filePath, lines);
        return true;
    }

    private static List<string> ReadLines(string filePath) =>
        !string.IsNullOrEmpty(filePath) && File.Exists(filePath) ? File.ReadAllLines(filePath).ToList() : new List<string>();

    /// <summary>
    /// The name of a "[name]" line, else null.
    /// </summary>
    private static string SectionName(string line)
    {
        var t = line.Trim();
        return t.StartsWith("[") && t.IndexOf(']') > 0 ? t.Substring(1, t.IndexOf(']') - 1).Trim() : null;
    }

    /// <summary>
    /// The indexes of the lines under the first header of the section, up to the next header.
    /// </summary>
    private static IEnumerable<int> SectionLines(List<string> lines, string section)
    {
        var header = lines.FindIndex(x => string.Equals(SectionName(x), section, StringComparison.OrdinalIgnoreCase));
        if (header < 0)
            yield break;
        for (var i = header + 1; i < lines.Count && SectionName(lines[i]) == null; i++)
            yield return i;
    }

    private static int KeyLine(List<string> lines, string section, string key) =>
        SectionLines(lines, section).Where(i => string.Equals(KeyOf(lines[i]), key.Trim(), StringComparison.OrdinalIgnoreCase)).DefaultIfEmpty(-1).First();

    /// <summary>
    /// The key of a "key=value" line, else null (comments and blank lines have none).
    /// </summary>
    private static string KeyOf(string line)
    {
        var t = line.Trim();
        var eq = t.IndexOf('=');
        return t.Length == 0 || t.StartsWith(";") || eq <= 0 ? null : t.Substring(0, eq).Trim();
    }

    private static string ValueOf(string line) => line.Substring(line.IndexOf('=') + 1).Trim();

    private static string Unquote(string value) =>
        value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0] ? value.Substring(1, value.Length - 2) : value;
}
