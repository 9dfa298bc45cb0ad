using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORVITRA.Core.XML;

/// <summary>
/// Objects to XML text and back, through the framework's XmlSerializer.
/// </summary>
public static class XMLextensions
{
    /// <summary>
    /// The object as XML text: indent puts one element on a line; omitNamespaces leaves out the xsi/xsd
    /// declarations of the root; encoding is the one the XML declaration names (null: UTF-16, the string's own).
    /// </summary>
    public static string Serialize<T>(this T obj, bool indent = true, bool omitNamespaces = false, Encoding encoding = null)
    {
        var ser = new XmlSerializer(obj?.GetType() ?? typeof(T));
        var settings = new XmlWriterSettings { Indent = indent };

        XmlSerializerNamespaces namespaces = null;
        if (omitNamespaces)
        {
            namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
        }

        using var sw = new StringWriterWithEncoding(encoding);
        using (var xw = XmlWriter.Create(sw, settings))
            ser.Serialize(xw, obj, namespaces);
        return sw.ToString();
    }

    /// <summary>
    /// The text an enum member is written as in XML: its XmlEnum name, else the member's own name.
    /// </summary>
    public static string XmlEnumAttrToStr<T>(this T value) where T : struct, Enum
    {
        var name = value.ToString();
        var attr = typeof(T).GetField(name)?.GetCustomAttributes(typeof(XmlEnumAttribute), false).OfType<XmlEnumAttribute>().FirstOrDefault();
        return attr?.Name ?? name;
    }

    /// <summary>
    /// The object that the XML text holds.
    /// </summary>
    public static T Deserialize<T>(this string xml)
    {
        using var sr = new StringReader(xml);
        return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
    }
}

/// <summary>
/// A StringWriter that names the given encoding (a plain one always names UTF-16), so the XML declaration written
/// through it does too; null keeps UTF-16.
/// </summary>
public class StringWriterWithEncoding : StringWriter
{
    private readonly Encoding encoding;

    public StringWriterWithEncoding(Encoding encoding)
    {
        this.encoding = encoding;
    }

    public override Encoding Encoding => encoding ?? base.Encoding;
}

/// <summary>
/// A StringWriter over the given StringBuilder that names UTF-8.
/// </summary>
public class Utf8StringWriter : StringWriter
{
    public Utf8StringWriter(StringBuilder sb) : base(sb)
    {
    }

    public override Encoding Encoding => Encoding.UTF8;
}
