namespace TORVITRA.Core.AppsMan;

public static class ScopeTools
{
    /// <summary>
    /// Runs the action on the value and gives the value back, so a step can be added inside an expression.
    /// </summary>
    public static T Also<T>(this T value, Action<T> action)
    {
        action(value);
        return value;
    }
}
