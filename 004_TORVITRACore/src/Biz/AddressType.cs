namespace TORVITRA.Core.Biz {
	/// <summary>
	/// An address in the shape of the myDATA (AADE) AddressType; the callers only create it.
	/// </summary>
	public class AddressType {
	}
}
