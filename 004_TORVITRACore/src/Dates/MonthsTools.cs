/*
 * Builds a fresh list of twelve rows, one per month, pairing the number 1 to 12 with the name
 * StrGr.Month gives in the OnoEn form.
 */
using System.Collections.Generic;

using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;

#nullable enable
namespace TORVITRA.Core.Dates;

public static class MonthsTools
{
	/// <summary>
	/// dgts and caps are handed to StrGr.Month unchanged for every row, so their effect is defined
	/// there and the same settings apply to all twelve names.
	/// </summary>
	public static List<ColsOf<int, string>> MonthsList(byte dgts = 0, bool caps = false) {
		return new List<ColsOf<int, string>>
		{
			new ColsOf<int, string>(1, StrGr.Month(1, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(2, StrGr.Month(2, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(3, StrGr.Month(3, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(4, StrGr.Month(4, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(5, StrGr.Month(5, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(6, StrGr.Month(6, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(7, StrGr.Month(7, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(8, StrGr.Month(8, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(9, StrGr.Month(9, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(10, StrGr.Month(10, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(11, StrGr.Month(11, StrGr.Kliseis.OnoEn, dgts, caps)),
			new ColsOf<int, string>(12, StrGr.Month(12, StrGr.Kliseis.OnoEn, dgts, caps))
		};
	}
}
