/*
 * Describes one monitored item, with its settings, a weekday audit mask and an optional tolerance.
 * Run-time status, time and info are marked XmlIgnore, so they are not part of the XML form.
 * Cloning is a shallow MemberwiseClone, and since every member is a value type or string, copies
 * share nothing mutable.
 */
using System;

using TORVITRA.Core.WeekDays;
using TORVITRA.Core.Generics;

namespace Filesaver
	{
	[Serializable]
	public sealed class MonitorRec : ICloneable, IClonos<MonitorRec>
		{
		public bool On { get; set; } = true;
		public int Id { get; set; }
		public int Order { get; set; } = 0;
		public string Group { get; set; }
		public string Alias { get; set; }
		public string Identifier { get; set; }
		/// <summary>
		/// Starts as WeekdaysTools.WeekFull, and WorkWDstr renders this mask as comma-separated
		/// text.
		/// </summary>
		public byte Audit { get; set; } = WeekdaysTools.WeekFull;

		public byte? Tolerance { get; set; }
		[System.Xml.Serialization.XmlIgnore] public int? Status { get; set; } = null;
		[System.Xml.Serialization.XmlIgnore] public DateTime? Time { get; set; } = null;
		[System.Xml.Serialization.XmlIgnore] public string Info { get; set; }

		public string WorkWDstr => WeekdaysTools.ComplexToStr(Audit, true, ",");

		public MonitorRec Clonos() => (MonitorRec) Clone();
		public object Clone() => MemberwiseClone();
		}
	}
