using System.Diagnostics;

namespace TORVITRA.Core;

public static class Utils
{
    /// <summary>
    /// Does nothing: the body of a handler that must exist but has no work to do.
    /// </summary>
    public static void Nop()
    {
    }

    /// <summary>
    /// The licence key of the Rebex components. The first commit holds none, and the Rebex stand-in needs none: empty.
    /// </summary>
    public static string RebexGetKey() => "";

    /// <summary>
    /// Waits until the condition holds, at most timeoutMs milliseconds; true when it came to hold.
    /// </summary>
    public static bool DelayUntil(Func<bool> condition, int timeoutMs)
    {
        var sw = Stopwatch.StartNew();
        while (!condition())
        {
            if (sw.ElapsedMilliseconds >= timeoutMs) return false;
            Thread.Sleep(10);
        }

        return true;
    }
}
