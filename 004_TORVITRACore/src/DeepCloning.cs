using System.Runtime.Serialization.Formatters.Binary;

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
}
