using TORVITRA.Core.FoFi;

namespace TORVITRA.Core.Debuggers;

/// <summary>
/// Log files of the application, in its log folder.
/// </summary>
public static class LogTools
{
    public static string LogFile => Fo.FoFixer(AppFoFi.FoAppLogs, true, false) + "Log_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

    /// <summary>
    /// Writes one time-stamped line; a significant line goes to the log of significant events too.
    /// </summary>
    public static void W(string txt, int level = 0, string filename = null, bool significant = false, string info = null)
    {
        var line = $"{DateTime.Now:HH:mm:ss.fff} {new string(' ', 2 * Math.Max(level, 0))}{txt}{(VsX.vs(info) ? " ~ " + info : "")}";
        Write(() => filename ?? LogFile, line);
        if (significant) Write(() => AppFoFi.FoAppLogsSignificant + Fi.ExtractFile(LogFile), line);
    }

    internal static void Write(Func<string> file, string line)
    {
        try
        {
            var filename = Fo.FoFixer(file(), false, false);
            Fo.Create(Fi.ExtractFolder(filename));
            Fi.TextWrite(filename, line, true, true, null, true);
        }
        catch (Exception)
        {
            // A log that can't be written must not stop the program.
        }
    }
}

/// <summary>
/// Errors: each is written to the exception log, and shown when asked.
/// </summary>
public static class ErrHnd
{
    /// <summary>
    /// Set when an error reached the unhandled-exception handlers: forms then skip saving their state.
    /// </summary>
    public static bool UnhandledErr { get; set; }

    /// <summary>
    /// The handler of errors no code caught: marks them and writes them to the exception log before the program ends.
    /// </summary>
    internal static void Unhandled(object sender, UnhandledExceptionEventArgs e)
    {
        UnhandledErr = true;
        if (e.ExceptionObject is Exception ex) RecErr(ex, "Unhandled", false);
    }

    public static string RecErr(string errMsg)
    {
        LogTools.Write(() => AppFoFi.FoAppLogsExceptions + Fi.ExtractFile(LogTools.LogFile), $"{DateTime.Now:HH:mm:ss.fff} {errMsg}");
        return errMsg;
    }

    /// <summary>
    /// Records the error with where it happened and returns its text; shows it too when wMsg is set.
    /// </summary>
    public static string RecErr(this Exception ex, string where = "", bool wMsg = true)
    {
        var txt = ErrTxt(ex, where);
        RecErr(txt);
        if (wMsg) UI.Auxiliaries.Msgs.Mbox(txt, MessageBoxIcon.Error);
        return txt;
    }

    public static void ShwErr(string errMsg) => UI.Auxiliaries.Msgs.Mbox(RecErr(errMsg), MessageBoxIcon.Error);

    public static void ShwErr(Exception ex, string where = "", string info1 = "", string info2 = "", bool wMsg = true)
    {
        var txt = RecErr(ex, StrTools.Trimx(string.Join("\r\n", new[] { where, info1, info2 }.Where(VsX.vs))), false);
        if (wMsg) UI.Auxiliaries.Msgs.Mbox(txt, MessageBoxIcon.Error);
    }

    private static string ErrTxt(Exception ex, string where) =>
        (VsX.vs(where) ? where + "\r\n" : "") + ex.GetType().Name + ": " + ex.Message + (ex.InnerException != null ? "\r\n" + ex.InnerException.Message : "");
}

/// <summary>
/// Trace lines for following a run: each with its time, in the debug log.
/// </summary>
public static class DeBug
{
    public static string LogFile => Fo.FoFixer(AppFoFi.FoAppLogsDetailed, true, false) + "DeBug_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

    /// <summary>
    /// Log to file with time; no text writes an empty line.
    /// </summary>
    public static void LogToFileWT(string txt = "") => LogTools.Write(() => LogFile, VsX.vs(txt) ? $"{DateTime.Now:HH:mm:ss.fff} {txt}" : "");
}
