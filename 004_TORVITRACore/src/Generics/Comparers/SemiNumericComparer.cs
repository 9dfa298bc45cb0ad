namespace TORVITRA.Core.Generics.Comparers;

/// <summary>
/// Orders names that are whole numbers by their value ("9" before "10"), before any other name; other names
/// follow in text order, case ignored.
/// </summary>
public class SemiNumericComparer : IComparer<string>
{
    public int Compare(string x, string y)
    {
        var xNum = x.IsNatural();
        var yNum = y.IsNatural();
        if (xNum && yNum)
        {
            // Compared as digit strings, so a number of any length keeps its order.
            var a = x.Trim().TrimStart('0');
            var b = y.Trim().TrimStart('0');
            return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
        }

        if (xNum) return -1;
        if (yNum) return 1;
        return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
    }
}
