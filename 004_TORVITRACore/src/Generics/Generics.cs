namespace TORVITRA.Core.Generics;

/// <summary>
/// A typed copy of the implementer.
/// </summary>
public interface IClonos<T>
{
    T Clonos();
}

/// <summary>
/// Two values kept side by side (a row of two columns).
/// </summary>
[Serializable]
public class ColsOf<T1, T2>
{
    public T1 C1 { get; set; }
    public T2 C2 { get; set; }

    public ColsOf() { }

    public ColsOf(T1 c1, T2 c2)
    {
        C1 = c1;
        C2 = c2;
    }
}

/// <summary>
/// Three values kept side by side (a row of three columns).
/// </summary>
[Serializable]
public class ColsOf<T1, T2, T3> : ColsOf<T1, T2>
{
    public T3 C3 { get; set; }

    public ColsOf() { }

    public ColsOf(T1 c1, T2 c2, T3 c3) : base(c1, c2) => C3 = c3;
}

/// <summary>
/// Generic helpers on values.
/// </summary>
public static class GenericTools
{
    /// <summary>
    /// The larger of the two values (the smaller when max is off).
    /// </summary>
    public static T MinMax<T>(this T value, T other, bool max = true) where T : IComparable<T> => (value.CompareTo(other) < 0) == max ? other : value;
}
