using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.aade.gr/myDATA/invoice/v1.0")]
public enum InvoiceType {
    
    [System.Xml.Serialization.XmlEnumAttribute("1.1")]
    Item11,
    
    [System.Xml.Serialization.XmlEnumAttribute("1.2")]
    Item12,
    
    [System.Xml.Serialization.XmlEnumAttribute("1.3")]
    Item13,
    
    [System.Xml.Serialization.XmlEnumAttribute("1.4")]
    Item14,
    
    [System.Xml.Serialization.XmlEnumAttribute("1.5")]
    Item15,
    
    [System.Xml.Serialization.XmlEnumAttribute("1.6")]
    Item16,
    
    [System.Xml.Serialization.XmlEnumAttribute("2.1")]
    Item21,
    
    [System.Xml.Serialization.XmlEnumAttribute("2.2")]
    Item22,
    
    [System.Xml.Serialization.XmlEnumAttribute("2.3")]
    Item23,
    
    [System.Xml.Serialization.XmlEnumAttribute("2.4")]
    Item24,
    
    [System.Xml.Serialization.XmlEnumAttribute("3.1")]
    Item31,
    
    [System.Xml.Serialization.XmlEnumAttribute("3.2")]
    Item32,
    
    [System.Xml.Serialization.XmlEnumAttribute("4")]
    Item4,
    
    [System.Xml.Serialization.XmlEnumAttribute("5.1")]
    Item51,
    
    [System.Xml.Serialization.XmlEnumAttribute("5.2")]
    Item52,
    
    [System.Xml.Serialization.XmlEnumAttribute("6.1")]
    Item61,
    
    [System.Xml.Serialization.XmlEnumAttribute("6.2")]
    Item62,
    
    [System.Xml.Serialization.XmlEnumAttribute("7.1")]
    Item71,
    
    [System.Xml.Serialization.XmlEnumAttribute("8.1")]
    Item81,
    
    [System.Xml.Serialization.XmlEnumAttribute("8.2")]
    Item82,
    
    [System.Xml.Serialization.XmlEnumAttribute("11.1")]
    Item111,
    
    [System.Xml.Serialization.XmlEnumAttribute("11.2")]
    Item112,
    
    [System.Xml.Serialization.XmlEnumAttribute("11.3")]
    Item113,
    
    [System.Xml.Serialization.XmlEnumAttribute("11.4")]
    Item114,
    
    [System.Xml.Serialization.XmlEnumAttribute("11.5")]
    Item115,
    
    [System.Xml.Serialization.XmlEnumAttribute("12")]
    Item121,
    
    [System.Xml.Serialization.XmlEnumAttribute("13.1")]
    Item131,
    
    [System.Xml.Serialization.XmlEnumAttribute("13.2")]
    Item132,
    
    [System.Xml.Serialization.XmlEnumAttribute("13.3")]
    Item133,
    
    [System.Xml.Serialization.XmlEnumAttribute("13.4")]
    Item134,
    
    [System.Xml.Serialization.XmlEnumAttribute("13.30")]
    Item1330,
    
    [System.Xml.Serialization.XmlEnumAttribute("13.31")]
    Item1331,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.1")]
    Item141,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.2")]
    Item142,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.3")]
    Item143,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.4")]
    Item144,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.5")]
    Item145,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.30")]
    Item1430,
    
    [System.Xml.Serialization.XmlEnumAttribute("14.31")]
    Item1431,
    
    [System.Xml.Serialization.XmlEnumAttribute("15.1")]
    Item151,
    
    [System.Xml.Serialization.XmlEnumAttribute("16.1")]
    Item161,
    
    [System.Xml.Serialization.XmlEnumAttribute("17.1")]
    Item171,
    
    [System.Xml.Serialization.XmlEnumAttribute("17.2")]
    Item172,
    
    [System.Xml.Serialization.XmlEnumAttribute("17.3")]
    Item173,
    
    [System.Xml.Serialization.XmlEnumAttribute("17.4")]
    Item174,
    
    [System.Xml.Serialization.XmlEnumAttribute("17.5")]
    Item175,
    
    [System.Xml.Serialization.XmlEnumAttribute("17.6")]
    Item176,
}
