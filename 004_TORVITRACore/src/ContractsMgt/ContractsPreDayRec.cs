/*
 * Plain record pairing a nullable ID with one DateTime day.
 */
using System;

namespace TORVITRA.Core.ContractsMgt {
	public class ContractsPreDayRec {
		public int? ID { get; set; }
		public DateTime Day { get; set; }
	}
}
