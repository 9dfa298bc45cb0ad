/*
 * Maps one device element of an XML file for XmlSerializer: the id comes from an attribute, and
 * the child elements carry Z counters, upload flags, a repeat interval and the last post kept as
 * raw text.
 */
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.Cybetix
{
	[XmlRoot(ElementName = "device")]
	public class EzProcSynDeviceType
	{
		[XmlAttribute(AttributeName = "id")]
		public string Id { get; set; }

		[XmlElement(ElementName = "init_z")]
		public int Init_z { get; set; }

		[XmlElement(ElementName = "last_uploaded")]
		public int Last_uploaded { get; set; }

		[XmlElement(ElementName = "last_created")]
		public int Last_created { get; set; }

		/// <summary>
		/// XmlSerializer reads this element as an xs:boolean, so it accepts true, false, 1 or 0.
		/// </summary>
		[XmlElement(ElementName = "device_upload")]
		public bool Device_upload { get; set; }

		[XmlElement(ElementName = "tmp_upload")]
		public int Tmp_upload { get; set; }

		[XmlElement(ElementName = "repeat_post_after")]
		public int Repeat_post_after { get; set; }

		[XmlElement(ElementName = "last_post")]
		public string Last_post { get; set; }
	}
}
