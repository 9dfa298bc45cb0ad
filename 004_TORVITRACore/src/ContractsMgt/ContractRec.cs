/*
 * Contract record on PeriodRec. Its four constructors cover each nullable or non-null date
 * pairing, setting D1 or D1N and D2 or D2N.
 */
using System;


namespace TORVITRA.Core.ContractsMgt {
	public sealed class ContractRec:
		Dates.PeriodRec, ICloneable, Generics.IClonos<ContractRec> {
		public ContractRec (int id, DateTime d1, DateTime d2) { 
			ID = id; D1 = d1; D2 = d2; }


		public ContractRec (int id, DateTime d1, DateTime? d2) {
			ID = id; D1 = d1; D2N = d2; }


		public ContractRec (int id, DateTime? d1, DateTime d2) { 
			ID = id; D1N = d1; D2 = d2; }


		public ContractRec (int id, DateTime? d1, DateTime? d2) { 
			ID = id; D1N = d1; D2N = d2; }


		public int? ID { get; set; }


		public ContractRec Clonos () { return (ContractRec)Clone (); }


		/// <summary>
		/// MemberwiseClone is shallow, so reference-typed fields end up shared between a record and
		/// its copy.
		/// </summary>
		public Object Clone () {
			return MemberwiseClone ();
		}
	}
}
