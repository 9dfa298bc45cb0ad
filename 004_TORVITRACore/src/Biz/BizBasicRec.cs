/*
 * Basic business record starting with a fresh Addrs and a nullable BID. BranchNum is settable only
 * from subclasses.
 */
namespace TORVITRA.Core.Biz {
	public class BizBasicRec {
		public int? BID { get; set; }
		public string EPN { get; set; }
		public string AFM { get; set; }
		public string DOY { get; set; }
		public short BranchNum { get; protected set; }
		public Addrs ADR { get; set; } = new Addrs ();
	}
}
