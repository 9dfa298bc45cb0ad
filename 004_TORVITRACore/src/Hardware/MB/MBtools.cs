using TORVITRA.Core.WinInfra;

namespace TORVITRA.Core.Hardware.MB;

/// <summary>
/// The motherboard (base board) of this computer.
/// </summary>
public static class MBtools
{
    /// <summary>
    /// Maker and product of the base board, from WMI (Win32_BaseBoard) or, where WMI does not answer, from the
    /// DMI table that Linux shows under /sys/class/dmi/id; "" when neither tells.
    /// </summary>
    public static string Info()
    {
        var maker = WMImgt.Mod2("Win32_BaseBoard", "Manufacturer");
        var product = WMImgt.Mod2("Win32_BaseBoard", "Product");

        if (VsX.nvs(maker) && VsX.nvs(product))
        {
            maker = DmiValue("board_vendor");
            product = DmiValue("board_name");
        }

        return StrTools.Trimx(maker + " " + product);
    }

    private static string DmiValue(string name)
    {
        try
        {
            var file = Path.Combine(Path.DirectorySeparatorChar + "sys", "class", "dmi", "id", name);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
        }
        catch (Exception)
        {
            return "";
        }
    }
}
