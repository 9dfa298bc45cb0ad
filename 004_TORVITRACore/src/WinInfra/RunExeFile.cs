namespace TORVITRA.Core.WinInfra;

using ABC;
using FoFi;
using System.Diagnostics;
using System.Security;
using Debuggers;

/// <summary>
/// <see cref="RunExeFile"/>
/// Usage:
/// <para></para>
/// <code>
///  <see langword="using"/> TORVITRA.Core.WinInfra;
/// 	<para></para>
///        <br /><see cref="RunExeFile.Run(string, string)"/>, 
///        <br /><see cref="RunExeFile.RunMe(System.Collections.Generic.IEnumerable{string}, bool)"/>, 
///        <br /><see cref="RunExeFile.Args"/>, 
///        <br /><see cref="RunExeFile.Exefile"/>, 
///        <br /><see cref="RunExeFile.WorkingDirectory"/>, 
///        <br /><see cref="RunExeFile.User"/>, 
///        <br /><see cref="RunExeFile.Pwd"/>, 
///        <br /><see cref="RunExeFile.RunasAdmin"/>, 
///        <br /><see cref="RunExeFile.Wait"/>, 
///        <br /><see cref="RunExeFile.WindowStyle"/>
///     <br /><see cref="RunExeFile.ChkExe"/>
///     <br /><see cref="RunExeFile.ErrHnd"/>
/// 	<para></para>
/// </code>
/// </summary>
public sealed class RunExeFile : Process
{
    /// <summary>
    /// When true, Run blocks until the process exits and returns its exit code; otherwise Run
    /// returns 1 right after starting.
    /// </summary>
    public bool Wait { get; set; }
    public new string Args { get; set; }
    public string Exefile { get; }
    public new string WorkingDirectory { get; set; }
    public string User { get; set; }
    public SecureString Pwd { get; set; }
    public bool RunasAdmin { get; set; }
    public ProcessWindowStyle WindowStyle { get; set; }
    /// <summary>
    /// When true, a missing Exefile makes Run return -1 before starting anything; the check is
    /// skipped whenever User is set.
    /// </summary>
    public bool ChkExe { get; set; } = true;
    public bool ErrHnd { get; set; } = true;

    /// <summary>
    /// The code must be run from the new process of the exe file.
    /// For example, the variable "args" are args.
    /// <para></para>
    /// [STAThread]
    /// <para></para>
    /// static void Main(string[] args)
    /// <para></para>
    /// {
    /// <para></para>
    ///     if <see langword="(!UACTools.IsElevated)"/>
    ///     <para></para>
    ///     {
    ///     <para></para>
    ///         RunExeFile.RunMe(<see langword="args"/>);
    ///     <para></para>
    ///         <see langword="return"/>;
    ///     <para></para>
    ///     }
    /// }
    /// </summary>
    public static void RunMe(IEnumerable<string> args, bool quit = false)
    {
        // Starts a new copy of this program with the same arguments and requests elevation.
        new RunExeFile(SysFoFi.AppExe) { Args = CLItools.ArgsEnc(args), RunasAdmin = true }.Run();
        // Quit with its defaults kills the current process, so nothing after RunMe runs when quit
        // is true.
        if (quit) WinTools.Quit();
    }

    /// <summary>
    /// <see cref="RunExeFile"/>
    /// Usage:
    /// <para></para>
    /// <code>
    ///  <see langword="using"/> TORVITRA.Core.WinInfra;
    /// 	<para></para>
    ///        <br /><see cref="RunExeFile.Run(string, string)"/>, 
    ///        <br /><see cref="RunExeFile.RunMe(System.Collections.Generic.IEnumerable{string}, bool)"/>, 
    ///        <br /><see cref="RunExeFile.Args"/>, 
    ///        <br /><see cref="RunExeFile.Exefile"/>, 
    ///        <br /><see cref="RunExeFile.WorkingDirectory"/>, 
    ///        <br /><see cref="RunExeFile.User"/>, 
    ///        <br /><see cref="RunExeFile.Pwd"/>, 
    ///        <br /><see cref="RunExeFile.RunasAdmin"/>, 
    ///        <br /><see cref="RunExeFile.Wait"/>, 
    ///        <br /><see cref="RunExeFile.WindowStyle"/>
    ///     <br /><see cref="RunExeFile.ChkExe"/>
    ///     <br /><see cref="RunExeFile.ErrHnd"/>
    /// 	<para></para>
    /// </code>
    /// </summary>
    /// <returns>-1: No exe file found.
    /// <para></para>
    /// 1: Started without waiting.
    /// <para></para>
    /// Otherwise: the exit code of the process.
    /// <para></para>
    /// </returns>
    public static int Run(string exefile, string args = "")
    {
        return new RunExeFile(exefile) { Args = args }.Run();
    }

    public RunExeFile(string exefile)
    {
        Exefile = exefile;
    }
    /// <summary>
    /// Returns -1 when the file check fails, 1 when started without waiting, otherwise the exit
    /// code.
    /// </summary>
    public int Run()
    {
        // The existence check applies only with no User, so a path visible only to another account
        // still gets passed to Start.
        if (VsX.nvs(User)
          && ChkExe && !Fi.Exists(Exefile))
        {
            if (ErrHnd) Debuggers.ErrHnd.ShwErr(TxtTools.FileNotFoundTxt(Exefile));
            return -1;
        }

        StartInfo.FileName = Exefile;
        StartInfo.WindowStyle = WindowStyle;
        if (VsX.vs(Args)) StartInfo.Arguments = Args;
        // With no WorkingDirectory, the exe's own folder is used, so relative paths resolve next
        // to the program rather than the caller's folder.
        StartInfo.WorkingDirectory = VsX.vs(WorkingDirectory) ? WorkingDirectory : Fi.ExtractFolder(StartInfo.FileName);
        // The runas verb takes precedence, so User and Pwd are ignored when RunasAdmin is true.
        if (RunasAdmin) { StartInfo.Verb = "runas"; StartInfo.UseShellExecute = true; }
        else if (User != null)
        {
            StartInfo.UserName = User;
            StartInfo.Password = Pwd;

            StartInfo.LoadUserProfile = true;
            // Windows refuses credentials with shell execute, so UseShellExecute must be false
            // whenever UserName is set.
            StartInfo.UseShellExecute = false;
            if (WindowStyle == ProcessWindowStyle.Hidden) StartInfo.CreateNoWindow = true;
        }

        Start();
        // Skipped for runas; setting the priority can fail when the started process runs elevated
        // and this one does not.
        try { if (!RunasAdmin) PriorityClass = ProcessPriorityClass.High; }
        catch (Exception e) when (e is InvalidOperationException || e is System.ComponentModel.Win32Exception) { }

        if (!Wait) return 1;
        WaitForExit();
        return ExitCode;
    }
}
