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
}
