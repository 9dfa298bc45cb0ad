/*
 * Holds a date range whose ends exist both as DateTime and as nullable DateTime, kept in step by
 * the setters, plus optional T1/T2 times and an AsRectangle flag. A non-null value on either form
 * updates the other; setting a nullable end to null leaves the plain DateTime at its last value.
 */
using System;

using TORVITRA.Core.Generics;

#nullable enable
namespace TORVITRA.Core.Dates;

public class PeriodRec : ICloneable, IClonos<PeriodRec>
{
#pragma warning disable CA1069

	private DateTime d1;

	private DateTime d2;

	private DateTime? d1n;

	private DateTime? d2n;

	public DateTime D1 {
		get => d1;
		set {
			d1 = value;
			D1N = d1;
		}
	}

	public DateTime D2 {
		get => d2;
		set {
			d2 = value;
			D2N = d2;
		}
	}

	public DateTime D2max {
		get {
			return d2.EndOfDay();
		}
		set {
			d2 = value;
			D2N = d2;
		}
	}

	/// <summary>
	/// Counts both ends: 1 to 31 January gives 30 + 1 = 31.
	/// </summary>
	public int Days => (D2 - D1).Days + 1;

	public int? DaysN {
		get {
			if (D1N.HasValue && D2N.HasValue) {
				return (D2N.Value - D1N.Value).Days + 1;
			}
			return null;
		}
	}

	public DateTime? D1N {
		get => d1n;
		set {
			d1n = value;
			if (d1n.HasValue) {
				d1 = d1n.Value;
			}
		}
	}

	public DateTime? D2N {
		get => d2n;
		set {
			if (!(d2n != value)) {
				if (d2n.HasValue) {
					d2 = d2n.Value;
				}
				return;
			}
			d2n = value;
			if (d2n.HasValue) {
				d2 = d2n.Value;
			}
		}
	}

	public short? T1 { get; set; }

	public short? T2 { get; set; }

	public TimeSpan DxSpan {
		get {
			TimeSpan timeSpan = D2 - D1;
			// When D2 is exactly one day after D1, one tick is added to D2 before subtracting, so
			// 00:00 to the next 00:00 gives one day and one tick.
			return timeSpan.Ticks == TimeSpan.TicksPerDay ? D2.AddTicks(1L) - D1 : timeSpan;
		}
	}

	public TimeSpan? DxSpanN {
		get {
			if (!D1N.HasValue || !D2N.HasValue)
				return null;

			var ts = D2N.Value - D1N.Value;
			return ts.Ticks == TimeSpan.TicksPerDay ? D2N.Value.AddTicks(1L) - D1N.Value : ts;
		}
	}

	public bool AsRectangle { get; set; }

	public PeriodRec() { }

	/// <summary>
	/// Uses the current year; a month outside 1–12 makes the DateTime constructor throw.
	/// </summary>
	public PeriodRec(int month) {
		D1 = new DateTime(DateTime.Today.Year, month, 1);
		D2 = D1.EndDateOfMonth();
	}

	public PeriodRec(int month, int year) {
		D1 = new DateTime(year, month, 1);
		D2 = D1.EndDateOfMonth();
	}

	public PeriodRec(DateTime d1, DateTime d2) {
		D1 = d1;
		D2 = d2;
	}

	public PeriodRec(DateTime d1, DateTime? d2) {
		D1 = d1;
		D2N = d2;
	}

	public PeriodRec(DateTime? d1, DateTime d2) {
		D1N = d1;
		D2 = d2;
	}

	public PeriodRec(DateTime? d1, DateTime? d2) {
		D1N = d1;
		D2N = d2;
	}

	public PeriodRec Clonos() => (PeriodRec)Clone();

	/// <summary>
	/// All fields are value types, so the memberwise copy shares nothing with the source.
	/// </summary>
	public object Clone() => MemberwiseClone();

#pragma warning restore CA1069
}
