/*
 * Plain mutable address record whose IsGR is true only when CTC equals CtryCodes.Cc101. Its
 * myDATA_ADR object is created with the record and cannot be replaced.
 */
using System;
using TORVITRA.Core.Cults;

namespace TORVITRA.Core.Biz {
	public class Addrs {
		public String STR { get; set; }
		public String TWN { get; set; }
		public String ZIP { get; set; }
		public String THLs { get; set; }
		public String MOBs { get; set; }
		public String MALs { get; set; }
		public AddressType myDATA_ADR { get; } = new ();
		public CtryCodes CTC { get; set; }
		public Byte EUC { get; set; }
		public String ISO { get; set; }
		public Boolean IsGR => CTC == CtryCodes.Cc101;
	}
}
