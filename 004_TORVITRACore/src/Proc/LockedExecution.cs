namespace TORVITRA.Core.Proc;

/// <summary>
/// Runs actions one at a time: callers that share an instance never overlap.
/// </summary>
public class LockedExecution
{
    private readonly object gate = new();

    public void Run(Action action)
    {
        lock (gate)
        {
            action();
        }
    }
}
