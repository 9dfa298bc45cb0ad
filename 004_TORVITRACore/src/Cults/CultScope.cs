/*
 * Switches the current thread's culture and UI culture to a named culture for the life of the
 * object; Dispose sets both back to the culture read at construction.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

#nullable enable
namespace TORVITRA.Core.Cults;

public sealed class CultScope : IDisposable
{
    private readonly CultureInfo originalCulture;

    public CultScope(string culture)
    {
        originalCulture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
    }

    public void Dispose() {
        Thread.CurrentThread.CurrentCulture = originalCulture;
        Thread.CurrentThread.CurrentUICulture = originalCulture;
    }
}
