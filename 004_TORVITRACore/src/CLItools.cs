using TORVITRA.Core.Encryption;

namespace TORVITRA.Core;

/// <summary>
/// Command lines: the command number in the first argument, the count of arguments, and the packing of a program's
/// own arguments when it starts itself again.
/// </summary>
public static class CLItools
{
    /// <summary>
    /// Marks the one argument that carries a packed argument list.
    /// </summary>
    private const string PackedArgs = "/bv3:";

    private const char ArgsSep = '\n';

    /// <summary>
    /// Packs the arguments into one (Bv3-encoded), so that they pass any shell unchanged; no arguments give "".
    /// </summary>
    public static string ArgsEnc(IEnumerable<string> args) =>
        args == null || !args.Any() ? "" : PackedArgs + string.Join(ArgsSep.ToString(), args).EncToBv3();

    /// <summary>
    /// Unpacks what ArgsEnc packed; plain arguments pass as they are; no arguments give null.
    /// </summary>
    public static string[] ArgsDec(string[] args)
    {
        if (args == null || args.Length == 0) return null;

        return args.Length == 1 && args[0].StartsWith(PackedArgs)
            ? args[0].Substring(PackedArgs.Length).DecFromBv3().Split(ArgsSep)
            : args;
    }

    /// <summary>
    /// The command number in the first argument ("090905" is 90905); 0 when it is not a number.
    /// </summary>
    public static int CLInum(string[] args) => args == null || args.Length == 0 || !int.TryParse(args[0].Trim(), out var num) ? 0 : num;

    /// <summary>
    /// True when the arguments, the command included, are as many as needed, or as many as the optional count
    /// allows; otherwise says what is missing (or too much) and gives false.
    /// </summary>
    public static bool ChkArgs(string[] args, int needed, int? optional = null)
    {
        var count = args?.Length ?? 0;
        if (count >= needed && count <= Math.Max(needed, optional ?? needed)) return true;

        var expected = optional.HasValue && optional != needed ? $"{needed} - {optional}" : $"{needed}";
        UI.Auxiliaries.Msgs.Mbox(TxtTools.ToEn($"Η εντολή [{args?.FirstOrDefault()}] θέλει {expected} ορίσματα (μαζί με την εντολή), δόθηκαν {count}",
            $"The command [{args?.FirstOrDefault()}] needs {expected} arguments (the command included), {count} given"), MessageBoxIcon.Exclamation);
        return false;
    }

    /// <summary>
    /// Tells that the command is unknown, with all its arguments when wArgs is set.
    /// </summary>
    public static void CLInotFoundMsg(string[] args, bool wMsg = true, bool wArgs = false)
    {
        var what = TxtTools.ToEn("Η εντολή", "The command") + $" [{args?.FirstOrDefault()}]" + (wArgs && args?.Length > 1 ? $" ({string.Join(" ", args.Skip(1))})" : "");
        UI.Auxiliaries.Msgs.Mbox(TxtTools.NotFoundTxt(what, false), wMsg, MessageBoxIcon.Exclamation);
    }
}
