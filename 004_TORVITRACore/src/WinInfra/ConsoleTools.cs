namespace TORVITRA.Core.WinInfra;

using ABC;

/// <summary>
/// The console of a console program: lines and colours. When the output is not a terminal the colours
/// change nothing.
/// </summary>
public static class ConsoleTools
{
    /// <summary>
    /// Console WriteLine.
    /// </summary>
    public static void CWL(string txt = "") => Console.WriteLine(txt);

    /// <summary>
    /// Console foreground colour.
    /// </summary>
    public static void CoFrg(ConsoleColor color) => Console.ForegroundColor = color;

    /// <summary>
    /// Console colours reset: both colours, or, with all false, the foreground only (as CoFrg set it).
    /// </summary>
    public static void CoRst(bool all = true)
    {
        if (all)
        {
            Console.ResetColor();
            return;
        }

        var bkg = Console.BackgroundColor;
        Console.ResetColor();
        Console.BackgroundColor = bkg;
    }

    /// <summary>
    /// The console's end: colours reset and output flushed; with wait set, the console waits for a key first.
    /// </summary>
    public static void ConStop(bool wait = true)
    {
        CoRst();
        if (wait && !Console.IsInputRedirected)
        {
            Console.Write(TxtTools.ToEn("Πατήστε ένα πλήκτρο...", "Press any key..."));
            _ = Console.ReadKey(true);
            Console.WriteLine();
        }

        Console.Out.Flush();
    }
}
