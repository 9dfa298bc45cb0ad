using TORVITRA.Core.Generics;

namespace TORVITRA.Core.UI.Ctrls
{
  /// <summary>
  /// Row sets for the list controls.
  /// </summary>
  public static class RSTools
  {
    /// <summary>
    /// The rows of a checked list (KistCk.C3chk): value, check, text (C1, C2, C3) for each entry of
    /// items, checked when its key is among the sep-separated checkedValues ("1, 3" checks the keys
    /// 1 and 3; spaces around the values don't count).
    /// </summary>
    public static List<ColsOf<T, bool, string>> C3chk<T>(Dictionary<T, string> items, string checkedValues, string sep = ",")
    {
      var keys = (checkedValues ?? "")
        .Split(new[] { string.IsNullOrEmpty(sep) ? "," : sep }, StringSplitOptions.RemoveEmptyEntries)
        .Select(x => x.Trim())
        .Where(x => x.Length > 0)
        .Select(x => ToX.AnyToAny<string, T>(x))
        .ToList();

      return items.Select(x => new ColsOf<T, bool, string>(x.Key, keys.Contains(x.Key), x.Value)).ToList();
    }
  }
}
