namespace TORVITRA.Core.Generics;

/// <summary>
/// The project's own list, where list helpers of its own belong.
/// </summary>
public class ListExt<T> : List<T>
{
}
