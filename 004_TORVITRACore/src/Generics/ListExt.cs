namespace TORVITRA.Core.Generics;

/// <summary>
/// The project's own list, where list helpers of its own belong.
/// </summary>
[Serializable]
public class ListExt<T> : List<T>
{
    /// <summary>
    /// Replaces the items with <paramref name="items"/> (none when null); they may come from this list itself.
    /// </summary>
    public void SetList(IEnumerable<T> items)
    {
        var all = items?.ToList();
        Clear();
        if (all != null) AddRange(all);
    }
}
