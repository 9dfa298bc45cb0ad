namespace TORVITRA.Core.ABC;

/// <summary>
/// The values of an enum as a list, in the enum's order.
/// </summary>
public class EnumTo<T> where T : struct, Enum
{
    public List<T> List() => Enum.GetValues(typeof(T)).Cast<T>().ToList();
}
