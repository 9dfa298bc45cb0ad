namespace TORVITRA.Core;

using System.Reflection;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.Auxiliaries;

/// <summary>
/// What every application shows about itself.
/// </summary>
public static class AppsTools
{
    /// <summary>
    /// The application's identity in a message: its caption, version, copyright and the machine
    /// it runs on.
    /// </summary>
    public static void AboutBox()
    {
        var asm = AppsPreparation.AssX ?? Assembly.GetEntryAssembly();
        var copyright = asm?.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;

        var txt = AppsPubs.AppCaption
            + TxtTools.nL + "Έκδοση".ToEn("Version") + ": " + AppsPubs.AppVerByFile()
            + (VsX.vs(copyright) ? TxtTools.nL + copyright : "")
            + TxtTools.nL2 + "Η/Υ".ToEn("PC") + ": " + Environment.MachineName
            + TxtTools.nL + ".NET: " + Environment.Version;

        Msgs.Mbox(txt);
    }

    /// <summary>
    /// The vendor's web site.
    /// </summary>
    public const string WebSite = "https://www.vendor.example";

    /// <summary>
    /// Opens the vendor's web site in the default browser; says so when none can be started.
    /// </summary>
    public static void WebSiteOpen()
    {
        try
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(WebSite) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            Msgs.Mbox("Δεν ανοίγει ο ιστότοπος ".ToEn("Cannot open the web site ") + WebSite + TxtTools.nL + ex.Message);
        }
    }
}
