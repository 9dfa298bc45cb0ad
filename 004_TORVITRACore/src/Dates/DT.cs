/*
 * Pairs a date with Time, which IsInPeriod treats as minutes 0–1439.
 */
using System;

#nullable enable
namespace TORVITRA.Core.Dates;

public class DT
{
	public DateTime Date { get; set; }

	public short Time { get; set; }
}
