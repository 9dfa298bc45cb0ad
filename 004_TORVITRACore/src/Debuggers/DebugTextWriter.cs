using System.Text;

namespace TORVITRA.Core.Debuggers;

/// <summary>
/// A TextWriter over the debug log: each completed line is written with its time through DeBug.LogToFileWT.
/// DataContext.Log writes the generated SQL here.
/// </summary>
public class DebugTextWriter : TextWriter
{
    private readonly StringBuilder line = new();
    private readonly object lck = new();

    public override Encoding Encoding => Encoding.UTF8;

    public override void Write(char value)
    {
        lock (lck)
        {
            if (value == '\n')
            {
                WriteLine_();
            }
            else if (value != '\r')
            {
                line.Append(value);
            }
        }
    }

    public override void Write(string value)
    {
        if (value == null) return;
        lock (lck)
        {
            foreach (var c in value) Write(c);
        }
    }

    public override void Write(char[] buffer, int index, int count)
    {
        if (buffer == null) return;
        Write(new string(buffer, index, count));
    }

    /// <summary>
    /// Writes the part of a line still held, so nothing is lost when the writer closes.
    /// </summary>
    public override void Flush()
    {
        lock (lck)
        {
            if (line.Length > 0) WriteLine_();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) Flush();
        base.Dispose(disposing);
    }

    private void WriteLine_()
    {
        var txt = line.ToStr();
        line.Clear();
        try
        {
            DeBug.LogToFileWT(txt);
        }
        catch (Exception)
        {
            // A log that can't be written must not stop the query that writes it.
        }
    }
}
