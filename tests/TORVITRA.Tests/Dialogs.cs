using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Tests;

/// <summary>
/// Answers the dialogs that a job opens on the test's thread: each open form is handed to the answer, which
/// closes it (by default it is just closed). Records the forms seen.
/// </summary>
internal sealed class Dialogs : IDisposable
{
    private readonly Timer timer = new() { Interval = 150 };

    public List<Form> Seen { get; } = new();

    public Dialogs(Action<Form> answer = null)
    {
        timer.Tick += (_, _) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !Seen.Contains(f)).ToList())
            {
                Seen.Add(form);
                (answer ?? (f => f.Close()))(form);
            }
        };
        timer.Start();
    }

    public void Dispose() => timer.Dispose();
}
