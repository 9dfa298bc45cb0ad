using System.Runtime.Serialization.Formatters.Binary;
using AutoMapper;

namespace TORVITRA.Core;

/// <summary>
/// Deep copies of objects.
/// </summary>
public static class DeepCloning
{
    /// <summary>
    /// A deep copy of <paramref name="obj"/> made by binary serialization, so its type and everything it holds must be
    /// [Serializable]; null gives the default.
    /// </summary>
    public static T CloneViaSerializable<T>(T obj)
    {
        if (obj == null) return default;

        using var stream = new MemoryStream();
        var formatter = new BinaryFormatter();
        formatter.Serialize(stream, obj);
        stream.Position = 0;
        return (T)formatter.Deserialize(stream);
    }

    /// <summary>
    /// A copy of <paramref name="obj"/> made by AutoMapper with a map of the type onto itself: the public settable members
    /// are copied (references as they are); read-only fields keep the new object's own values. Null gives the default.
    /// </summary>
    public static T CloneViaMapper<T>(this T obj)
    {
        if (obj == null) return default;

        var mapper = new MapperConfiguration(cfg => cfg.CreateMap<T, T>()).CreateMapper();
        return mapper.Map<T, T>(obj);
    }
}
