using System.Diagnostics;

namespace TORVITRA.Core.Debuggers;

/// <summary>
/// Trace output into the debug log, alongside the SQL that DataContext.Log writes there (see DebugTextWriter).
/// </summary>
public class LinqTraceListener : TraceListener
{
    private readonly DebugTextWriter writer = new();

    private LinqTraceListener() : base(nameof(LinqTraceListener)) { }

    public static LinqTraceListener Instance { get; } = new();

    /// <summary>
    /// Adds the listener to Trace.Listeners, once however often it is called.
    /// </summary>
    public void Init()
    {
        lock (Trace.Listeners)
        {
            if (!Trace.Listeners.Contains(this)) Trace.Listeners.Add(this);
        }
    }

    public override void Write(string message) => writer.Write(message);

    public override void WriteLine(string message) => writer.WriteLine(message);

    public override void Flush() => writer.Flush();
}
