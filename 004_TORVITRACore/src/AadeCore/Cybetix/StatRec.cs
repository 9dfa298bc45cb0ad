/*
 * Holds the fields parsed from a device status line; StatBv3 joins them with semicolons and puts
 * the computed RemainingZ right after LastZ.
 */
using TORVITRA.Core.FoFi;

using Fo = TORVITRA.Core.FoFi.Fo;

namespace TORVITRA.Core.AadeCore.Cybetix
{
	public sealed class StatRec
	{
		public string Stat { get; set; }
		public string SerialNo { get; set; }
		public int LastZ { get; set; }
		public int TotalSignatures { get; set; }
		public int DailySignatures { get; set; }
		public int DataSize { get; set; }
		public int RemainingSgnsBeforeNextZ { get; set; }
		public int SevenElement { get; set; }

		/// <summary>
		/// With the sample status line LastZ is 1265, so RemainingZ is 1850 - 1265 = 585.
		/// </summary>
		private int RemainingZ => 1850 - LastZ;
		public string StatBv3 => $"{LastZ};{RemainingZ};{TotalSignatures};{DailySignatures};{RemainingSgnsBeforeNextZ};{DataSize}";
	}
}
