namespace TORVITRA.Core.UI;

using Ctrls;

/// <summary>
/// Password characters mask as <see cref="UIobfuscator"/> object
/// </summary>
public class UIobfuscator
{
    private UIobfuscator(Ktxt ctrl, bool enable = true)
    {
        Ctrl = ctrl;

        Ctrl.Load -= OnLoad;
        Ctrl.Enter -= OnEnter;
        Ctrl.Leave -= OnLeave;

        // With enable false, this instance only detaches its own handlers and attaches none.
        if (!enable) return;

        Ctrl.Load += OnLoad;
        Ctrl.Enter += OnEnter;
        Ctrl.Leave += OnLeave;
    }

    private readonly Ktxt Ctrl;

    /// <summary>
    /// Load starts the control masked, so text is hidden before the user focuses it.
    /// </summary>
    private void OnLoad(object sender, EventArgs e) => Ctrl.PwdMask = true;

    private void OnEnter(object sender, EventArgs e) => Ctrl.PwdMask = false;

    private void OnLeave(object sender, EventArgs e) => Ctrl.PwdMask = true;

    /// <summary>
    /// The collection expression wraps the single control in a one-element sequence and reuses the
    /// batch overload.
    /// </summary>
    public static void Obfuscate(Ktxt cs) => Obfuscate([cs]);

    /// <summary>
    /// <example>var obs = Ctrls.Where(c => c.Name.Contains("PWD"));<br/>UIobfuscator.Obfuscate(obs);</example>
    /// </summary>
    public static void Obfuscate(IEnumerable<Ktxt> cs)
    {
        foreach (var c in cs)
        {
            // The instance is discarded here; its handlers stay attached to the control's events.
            _ = new UIobfuscator(c);
        }
    }

    /// <summary>
    /// <example>var obs = Ctrls.Where(c => c.Name.Contains("PWD"));<br/>UIobfuscator.DeObfuscate(obs);</example>
    /// </summary>
    public static void DeObfuscate(Ktxt cs) => DeObfuscate([cs]);

    /// <summary>
    /// <example>var obs = Ctrls.Where(c => c.Name.Contains("PWD"));<br/>UIobfuscator.DeObfuscate(obs);</example>
    /// </summary>
    public static void DeObfuscate(IEnumerable<Ktxt> cs)
    {
        foreach (var c in cs)
        {
            // Passes false so the new instance subscribes nothing.
            _ = new UIobfuscator(c, false);
        }
    }
}
