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

    /// <summary>
    /// The largest value the selector gives over the sequence (the smallest when max is off); the type's default (0)
    /// for an empty sequence.
    /// </summary>
    public static TR MinMaxOrDefault<T, TR>(this IEnumerable<T> source, Func<T, TR> selector, bool max = true) where TR : IComparable<TR>
        => source.Select(selector).DefaultIfEmpty().Aggregate((a, b) => a.MinMax(b, max));

    /// <summary>
    /// The first element for each distinct key, in the sequence's order (net48 lacks Enumerable.DistinctBy).
    /// </summary>
    public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
    {
        var seen = new HashSet<TKey>();
        foreach (var item in source)
            if (seen.Add(keySelector(item)))
                yield return item;
    }

    /// <summary>
    /// Splits a key/value pair into its two parts, for "var (key, value) = pair" (net48 lacks KeyValuePair.Deconstruct).
    /// </summary>
    public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
    {
        key = pair.Key;
        value = pair.Value;
    }

    /// <summary>
    /// Puts every pair into the dictionary; a key it already holds takes the new value.
    /// </summary>
    public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IEnumerable<KeyValuePair<TKey, TValue>> pairs)
    {
        foreach (var pair in pairs ?? [])
            target[pair.Key] = pair.Value;
    }

    /// <summary>
    /// Swaps the items at the two positions of the list.
    /// </summary>
    public static void Swap<T>(this IList<T> list, int index1, int index2)
    {
        if (index1 == index2) return;
        (list[index1], list[index2]) = (list[index2], list[index1]);
    }

    /// <summary>
    /// True when two items give the same key.
    /// </summary>
    public static bool HasDuplicates<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
    {
        var seen = new HashSet<TKey>();
        return source.Any(item => !seen.Add(keySelector(item)));
    }

    /// <summary>
    /// True when both sequences hold equal items in the same order (two nulls are equal too).
    /// </summary>
    public static bool EqualsAll<T>(this IEnumerable<T> source, IEnumerable<T> other) =>
        source == null || other == null ? source == null && other == null : source.SequenceEqual(other);

    /// <summary>
    /// Copies every public property that can be both read and written from one object onto another of its type.
    /// </summary>
    public static void CopyPropertiesTo<T>(this T source, T target)
    {
        if (source == null || target == null)
            return;

        foreach (var p in typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                     .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            p.SetValue(target, p.GetValue(source));
    }


    /// <summary>
    /// The field names of the rows of a data source (a list, query, typed list or DataTable), base
    /// class fields first, each class's in declared order; rows of plain values (numbers, texts,
    /// dates) are one field named by the first of simpleNames. None for null.
    /// </summary>
    public static List<string> GetColumnsFromDataSource(this object dataSource, params string[] simpleNames)
    {
        object list = dataSource is System.ComponentModel.IListSource ls ? ls.GetList() : dataSource;
        if (list == null)
            return new List<string>();
        if (list is System.ComponentModel.ITypedList typed)
            return typed.GetItemProperties(null).Cast<System.ComponentModel.PropertyDescriptor>().Select(p => p.Name).ToList();

        var type = list is IQueryable q ? q.ElementType
            : list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault()
            ?? (list as System.Collections.IEnumerable)?.Cast<object>().FirstOrDefault(x => x != null)?.GetType()
            ?? typeof(object);
        var plain = Nullable.GetUnderlyingType(type) ?? type;
        if (plain.IsPrimitive || plain.IsEnum || plain == typeof(string) || plain == typeof(decimal) || plain == typeof(DateTime) || plain == typeof(object))
            return simpleNames.Take(1).ToList();

        var chain = new List<Type>();
        for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            chain.Insert(0, t);
        var names = new List<string>();
        foreach (var t in chain)
            foreach (var p in t.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)
                         .Where(p => p.GetIndexParameters().Length == 0)
                         .OrderBy(p => p.MetadataToken))
                if (!names.Contains(p.Name))
                    names.Add(p.Name);
        return names;
    }
}
