/*
 * Answers questions about PeriodRec ranges: their null or valid status, whether a date and minute
 * fall inside, and whether two ranges overlap. Overlap checks truncate times first when asked,
 * then reach the generic overload, where a null start or end counts as open; so and sp are its >=
 * and <= tests.
 */
using System;

using DevExpress.XtraEditors.Repository;

using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Generics;

#nullable enable
namespace TORVITRA.Core.Dates;

public static class PeriodTools
{
#pragma warning disable CA1069

	/// <summary>
	/// Both ends null gives Null, only D1N null NullFrom, only D2N null NullThru; otherwise Valid
	/// when D1N &lt;= D2N, else Invalid.
	/// </summary>
	public static PrdStatus PeriodStatus(this PeriodRec prd) {
		return prd.D1N == null ? prd.D2N == null ? PrdStatus.Null : PrdStatus.NullFrom : prd.D2N == null ? PrdStatus.NullThru : prd.D1N.Value <= prd.D2N.Value ? PrdStatus.Valid : PrdStatus.Invalid;
	}

	public static bool IsInPeriod(this PeriodRec prd, DateTime date, short time) => prd.IsInPeriod(new DT { Date = date, Time = time });

	public static bool IsInPeriod(this PeriodRec prd, DT dt) {
		// Missing bounds fall back to AppIniDate/AppEndDate and minutes 0/1439, and out-of-range
		// minutes are reset to these; a fully open period matches everything.
		var d = prd.D1N ?? AppsCnsts.AppIniDate;
		var d2 = prd.D2N ?? AppsCnsts.AppEndDate;
		short t = prd.T1 ?? 0;
		short t2 = prd.T2 ?? 1439;
		if (!t.IsBtwn<short>(0, 1439)) {
			t = 0;
		}
		if (!t2.IsBtwn<short>(0, 1439)) {
			t2 = 1439;
		}
		if (d == AppsCnsts.AppIniDate && d2 == AppsCnsts.AppEndDate && t == 0 && t2 == 1439) {
			return true;
		}
		if (d > d2) {
			return false;
		}
		// AsRectangle tests date and minute separately; otherwise T1 binds only the first day and
		// T2 only the last. Example: 1 Mar at 600 to 3 Mar at 120 accepts 2 Mar at any minute and
		// 3 Mar at 60, but rejects 1 Mar at 540.
		return prd.AsRectangle ? dt.Date.IsBtwn(d, d2) && dt.Time.IsBtwn(t, t2) : d == d2 ? dt.Date == d && dt.Time.IsBtwn(t, t2) : (dt.Date == d && dt.Time >= t) || (dt.Date > d && dt.Date < d2) || (dt.Date == d2 && dt.Time <= t2);
	}

	public static bool PeriodCrossBorder(DateTime P1, DateTime P2, DateTime B1, DateTime B2, bool truncateTime = true) {
		if (truncateTime) {
			P1 = P1.ΤruncateTime();
			P2 = P2.ΤruncateTime();
			B1 = B1.ΤruncateTime();
			B2 = B2.ΤruncateTime();
		}
		// Overlap when either end of P lies within B by IsBtwn, or P spans all of B.
		return P1.IsBtwn(B1, B2) || P2.IsBtwn(B1, B2) || (P1 <= B1 && P2 >= B2);
	}

	public static bool PeriodCrossBorder(DateTime? P1, DateTime? P2, DateTime? B1, DateTime? B2, bool truncateTime = true) => PeriodCrossBorder<DateTime>(P1.ΤruncateTime(truncateTime), P2.ΤruncateTime(truncateTime), B1.ΤruncateTime(truncateTime), B2.ΤruncateTime(truncateTime));

	public static bool PeriodCrossBorder<T>(T? P1, T? P2, T? B1, T? B2) where T : struct, IComparable<T> {
		// If both ends of P, or both ends of B, are null, the answer is false; P1 and B1 both null
		// give true, as do P2 and B2 both null.
		if (P1 == null && P2 == null && B1 == null && B2 == null) {
			return false;
		}
		if (P1 == null && P2 == null && B1 == null) {
			return false;
		}
		if (P1 == null && P2 == null && B2 == null) {
			return false;
		}
		if (P1 == null && P2 == null) {
			return false;
		}
		if (P1 == null && B1 == null && B2 == null) {
			return false;
		}
		if (P1 == null && B1 == null) {
			return true;
		}
		if (P1 == null && B2 == null) {
			return so<T, T>(P2!.Value, B1!.Value);
		}
		if (P1 == null) {
			return sp<T, T>(B1!.Value, P2!.Value);
		}
		if (P2 == null && B1 == null && B2 == null) {
			return false;
		}
		if (P2 == null && B1 == null) {
			return sp<T, T>(P1.Value, B2!.Value);
		}
		if (P2 == null && B2 == null) {
			return true;
		}
		if (P2 == null) {
			return so<T, T>(B2!.Value, P1.Value);
		}
		if (B1 == null && B2 == null) {
			return false;
		}
		if (B1 == null) {
			return sp<T, T>(P1.Value, B2!.Value) && sp<T, T>(P1.Value, P2.Value);
		}
		return B2 == null ? so<T, T>(P2.Value, B1.Value) && sp<T, T>(P1.Value, P2.Value) : P1.Value.IsBtwn(B1.Value, B2.Value) || P2.Value.IsBtwn(B1.Value, B2.Value) || (sp<T, T>(P1.Value, B1.Value) && so<T, T>(P2.Value, B2.Value));
	}

	internal static bool so<T, G>(G x1, G x2) where T : struct, IComparable<T> where G : IComparable<G> => x1.CompareTo(x2) >= 0;

	internal static bool sp<T, L>(L x1, L x2) where T : struct, IComparable<T> where L : IComparable<L> => x1.CompareTo(x2) <= 0;

#pragma warning restore CA1069
}
