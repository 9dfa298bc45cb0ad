namespace TORVITRA.Core.Generics;

using System.ComponentModel;
using System.Reflection;

/// <summary>
/// Reading a member of a record whose type is known only at run time (an anonymous type, a class,
/// or a data row view bound to a list).
/// </summary>
public static class AnonymousTypeExt
{
    /// <summary>
    /// The value of the property (or field) <paramref name="name"/> of <paramref name="rec"/>;
    /// null when the record is null or has no such member.
    /// </summary>
    public static object ValueByAnonymousType(this object rec, string name)
    {
        if (rec == null || string.IsNullOrEmpty(name)) return null;

        var prop = TypeDescriptor.GetProperties(rec).Find(name, false);
        if (prop != null) return prop.GetValue(rec);

        return rec.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(rec);
    }
}
