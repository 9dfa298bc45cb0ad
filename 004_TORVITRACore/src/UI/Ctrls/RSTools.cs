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

    /// <summary>
    /// The key/text couples of a two-column row set (a C2 source): a dictionary, a table or a list whose items
    /// have the key as first field and the text as second (ColsOf, KeyValuePair, Tuple, DataRowView…).
    /// </summary>
    public static List<KeyValuePair<T, string>> C2byCouples<T>(this object rs)
    {
      var couples = new List<KeyValuePair<T, string>>();
      if (rs is System.ComponentModel.IListSource ls) rs = ls.GetList();
      if (rs is System.Collections.IDictionary dict)
      {
        foreach (System.Collections.DictionaryEntry e in dict)
          couples.Add(new KeyValuePair<T, string>(ToX.AnyToAny<object, T>(e.Key), ToX.ToStrViaObj(e.Value)));
        return couples;
      }
      if (rs is not System.Collections.IEnumerable items) return couples;
      foreach (var item in items)
      {
        if (item == null) continue;
        var props = System.ComponentModel.TypeDescriptor.GetProperties(item);
        if (props.Count < 2) continue;
        couples.Add(new KeyValuePair<T, string>(ToX.AnyToAny<object, T>(props[0].GetValue(item)), ToX.ToStrViaObj(props[1].GetValue(item))));
      }
      return couples;
    }

    /// <summary>
    /// The rows of a checked list (KistCk.C3chk) from a two-column row set: key, check, text, checked when the key
    /// is among the sep-separated checkedValues.
    /// </summary>
    public static List<ColsOf<object, bool, string>> C2toC3chk(object rs, string checkedValues, string sep = ",")
    {
      var keys = (checkedValues ?? "")
        .Split(new[] { string.IsNullOrEmpty(sep) ? "," : sep }, StringSplitOptions.RemoveEmptyEntries)
        .Select(x => x.Trim())
        .Where(x => x.Length > 0)
        .ToList();

      return rs.C2byCouples<object>()
        .Select(x => new ColsOf<object, bool, string>(x.Key, keys.Contains((ToX.ToStrViaObj(x.Key) ?? "").Trim()), x.Value))
        .ToList();
    }
  }
}
