namespace TORVITRA.Core.Biz {
	/// <summary>
	/// An address in the shape of the myDATA (AADE) AddressType: street, number, postal code, city.
	/// </summary>
	public class AddressType {
		public string Street { get; set; }
		public string Number { get; set; }
		public string PostalCode { get; set; }
		public string City { get; set; }
	}
}
