using System.Diagnostics;

namespace TORVITRA.Core;

public static class Utils
{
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
