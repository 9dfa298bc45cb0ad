/*
 * Turns a numeric period code plus a base year into a display label (Txt) and a date range (Dfr to
 * Dto). Setting Code runs PrdYields, which picks the range by switch case: a whole year relative
 * to the base year, an open-ended span, or a month, bimonthly period, quarter or semester. Dates
 * come from the DateTools helpers and labels from StrGr.PeriodTxt. UseApp is read only during that
 * recomputation, so it must be set before Code to take effect.
 */
using System;
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.Dates;

public class DatePeriods
{
	/// <summary>
	/// Every assignment, including the same value or null, recomputes Txt, Dfr and Dto at once.
	/// </summary>
	public byte? Code { get { return code; } set { code = value; PrdYields(); } }

	/// <summary>
	/// Changing this alone leaves the current range untouched; assign Code afterwards to apply it.
	/// </summary>
	public bool UseApp { get; set; }

	public string Txt { get; private set; }

	public DateTime? Dfr { get; private set; }

	public DateTime? Dto { get; private set; }

	private byte? code { get; set; }

	/// <summary>
	/// The base year that every relative case counts from; it is fixed at construction and has no
	/// setter outside the class.
	/// </summary>
	private short CurrUse { get; set; }

	public DatePeriods(short currUse)
	{
		CurrUse = currUse;
		// Going through the public setter means a new instance already holds the range for the
		// whole base year.
		Code = 1;
	}

	private void PrdYields()
	{
		// Arithmetic such as uYear - 1 yields int in C#, which is why the int overload of Ydat
		// exists and the month cases wrap with ToX.ToShort.
		short uYear = CurrUse;
		DateTime uSecDate = AppsCnsts.UiniDate;
		// UseApp only changes the lower bound of the open-start ranges (code 0, code 5, code 6 and
		// the default).
		DateTime uMinDate = UseApp ? AppsCnsts.AppIniDate : uSecDate;
		DateTime uMaxDate = AppsCnsts.AppEndDate;
		// A null Code matches no case and falls through to default.
		switch (Code)
		{
			case 0:
				{
					Txt = "Όλες οι ημερομηνίες";
					Dfr = uMinDate;
					Dto = uMaxDate;
					break;
				}
			case 1:
				Txt = "Στην τρέχουσα χρήση [" + uYear.ToString() + "]";
				Dfr = Ydat(uYear);
				Dto = Ydat(uYear, true);
				break;
			case 2:
				Txt = "Στην προηγούμενη χρήση [" + (uYear - 1).ToString() + "]";
				Dfr = Ydat(uYear - 1);
				Dto = Ydat(uYear - 1, true);
				break;
			case 3:
				Txt = "Στην προ-προηγούμενη χρήση [" + (uYear - 2).ToString() + "]";
				Dfr = Ydat(uYear - 2);
				Dto = Ydat(uYear - 2, true);
				break;
			case 4:
				Txt = "Στην επόμενη χρήση [" + (uYear + 1).ToString() + "]";
				Dfr = Ydat(uYear + 1);
				Dto = Ydat(uYear + 1, true);
				break;
			// With base year Y, the range runs from the lower bound up to the end date of year
			// Y-1, so Y itself is excluded.
			case 5:
				uSecDate = Ydat(uYear - 1, true);
				Txt = "Πριν την τρέχουσα χρήση [μέχρι " + Fdat(uSecDate) + "]";
				Dfr = uMinDate;
				Dto = uSecDate;
				break;
			case 6:
				uSecDate = Ydat(uYear, true);
				Txt = "Μέχρι το τέλος αυτής της χρήσης [μέχρι " + Fdat(uSecDate) + "]";
				Dfr = uMinDate;
				Dto = uSecDate;
				break;
			// Mirror of code 5: starts at the first date of year Y+1 and runs to the application
			// end date.
			case 7:
				uSecDate = Ydat(uYear + 1);
				Txt = "Μετά την τρέχουσα χρήση [από " + Fdat(uSecDate) + "]";
				Dfr = uSecDate;
				Dto = uMaxDate;
				break;
			// Codes 10 to 23 cover fourteen months: December of the previous year, the twelve
			// months of the base year, then January of the next year.
			case 10:
				Txt = Mtxt(ToX.ToShort(uYear - 1), 12);
				Dfr = Mdat(12, ToX.ToShort(uYear - 1));
				Dto = Mdat(12, ToX.ToShort(uYear - 1), true);
				break;
			case 11:
				Txt = Mtxt(uYear, 1);
				Dfr = Mdat(1, uYear);
				Dto = Mdat(1, uYear, true);
				break;
			case 12:
				Txt = Mtxt(uYear, 2);
				Dfr = Mdat(2, uYear);
				Dto = Mdat(2, uYear, true);
				break;
			case 13:
				Txt = Mtxt(uYear, 3);
				Dfr = Mdat(3, uYear);
				Dto = Mdat(3, uYear, true);
				break;
			case 14:
				Txt = Mtxt(uYear, 4);
				Dfr = Mdat(4, uYear);
				Dto = Mdat(4, uYear, true);
				break;
			case 15:
				Txt = Mtxt(uYear, 5);
				Dfr = Mdat(5, uYear);
				Dto = Mdat(5, uYear, true);
				break;
			case 16:
				Txt = Mtxt(uYear, 6);
				Dfr = Mdat(6, uYear);
				Dto = Mdat(6, uYear, true);
				break;
			case 17:
				Txt = Mtxt(uYear, 7);
				Dfr = Mdat(7, uYear);
				Dto = Mdat(7, uYear, true);
				break;
			case 18:
				Txt = Mtxt(uYear, 8);
				Dfr = Mdat(8, uYear);
				Dto = Mdat(8, uYear, true);
				break;
			case 19:
				Txt = Mtxt(uYear, 9);
				Dfr = Mdat(9, uYear);
				Dto = Mdat(9, uYear, true);
				break;
			case 20:
				Txt = Mtxt(uYear, 10);
				Dfr = Mdat(10, uYear);
				Dto = Mdat(10, uYear, true);
				break;
			case 21:
				Txt = Mtxt(uYear, 11);
				Dfr = Mdat(11, uYear);
				Dto = Mdat(11, uYear, true);
				break;
			case 22:
				Txt = Mtxt(uYear, 12);
				Dfr = Mdat(12, uYear);
				Dto = Mdat(12, uYear, true);
				break;
			case 23:
				Txt = Mtxt(ToX.ToShort(uYear + 1), 1);
				Dfr = Mdat(1, ToX.ToShort(uYear + 1));
				Dto = Mdat(1, ToX.ToShort(uYear + 1), true);
				break;
			// Quarter bounds are fixed calendar days, 1 January to 31 March and so on, rather than
			// computed month ends.
			case 25:
				Txt = StrGr.PeriodTxt(StdPeriod.Quarterly, uYear, 1);
				Dfr = DateTools.CztDate(1, 1, uYear);
				Dto = DateTools.CztDate(31, 3, uYear);
				break;
			case 26:
				Txt = StrGr.PeriodTxt(StdPeriod.Quarterly, uYear, 2);
				Dfr = DateTools.CztDate(1, 4, uYear);
				Dto = DateTools.CztDate(30, 6, uYear);
				break;
			case 27:
				Txt = StrGr.PeriodTxt(StdPeriod.Quarterly, uYear, 3);
				Dfr = DateTools.CztDate(1, 7, uYear);
				Dto = DateTools.CztDate(30, 9, uYear);
				break;
			case 28:
				Txt = StrGr.PeriodTxt(StdPeriod.Quarterly, uYear, 4);
				Dfr = DateTools.CztDate(1, 10, uYear);
				Dto = DateTools.CztDate(31, 12, uYear);
				break;
			// Codes 30 to 36 mirror the month block: bimonthly period 6 of the previous year, then
			// periods 1 to 6 of the base year.
			case 30:
				Txt = Mtxt(ToX.ToShort(uYear - 1), 6, true);
				Dfr = DateTools.BiMonthlyStartDate(6, ToX.ToShort(uYear - 1));
				Dto = DateTools.BiMonthlyEndDate(6, ToX.ToShort(uYear - 1));
				break;
			case 31:
				Txt = Mtxt(uYear, 1, true);
				Dfr = DateTools.BiMonthlyStartDate(1, uYear);
				Dto = DateTools.BiMonthlyEndDate(1, uYear);
				break;
			case 32:
				Txt = Mtxt(uYear, 2, true);
				Dfr = DateTools.BiMonthlyStartDate(2, uYear);
				Dto = DateTools.BiMonthlyEndDate(2, uYear);
				break;
			case 33:
				Txt = Mtxt(uYear, 3, true);
				Dfr = DateTools.BiMonthlyStartDate(3, uYear);
				Dto = DateTools.BiMonthlyEndDate(3, uYear);
				break;
			case 34:
				Txt = Mtxt(uYear, 4, true);
				Dfr = DateTools.BiMonthlyStartDate(4, uYear);
				Dto = DateTools.BiMonthlyEndDate(4, uYear);
				break;
			case 35:
				Txt = Mtxt(uYear, 5, true);
				Dfr = DateTools.BiMonthlyStartDate(5, uYear);
				Dto = DateTools.BiMonthlyEndDate(5, uYear);
				break;
			case 36:
				Txt = Mtxt(uYear, 6, true);
				Dfr = DateTools.BiMonthlyStartDate(6, uYear);
				Dto = DateTools.BiMonthlyEndDate(6, uYear);
				break;
			// Semester 1 ends on 30 June and semester 2 starts on 1 July, so the two meet without
			// a gap.
			case 39:
				Txt = StrGr.PeriodTxt(StdPeriod.Semester, uYear, 1);
				Dfr = DateTools.CztDate(1, 1, uYear);
				Dto = DateTools.CztDate(30, 6, uYear);
				break;
			case 40:
				Txt = StrGr.PeriodTxt(StdPeriod.Semester, uYear, 2);
				Dfr = DateTools.CztDate(1, 7, uYear);
				Dto = DateTools.CztDate(31, 12, uYear);
				break;
			case 41:
				Txt = "";
				break;
			case 42:
				Txt = "";
				break;
			case 43:
				Txt = "";
				break;
			case 44:
				Txt = "";
				break;
			case 45:
				Txt = "";
				break;
			case 46:
				Txt = "";
				break;
			case 47:
				Txt = "";
				break;
			case 48:
				Txt = "";
				break;
			case 49:
				Txt = "";
				break;
			case 50:
				Txt = "";
				break;
			case 51:
				Txt = "";
				break;
			case 52:
				Txt = "";
				break;
			case 53:
				Txt = "";
				break;
			case 54:
				Txt = "";
				break;
			case 55:
				Txt = "";
				break;
			case 56:
				Txt = "";
				break;
			case 57:
				Txt = "";
				break;
			case 58:
				Txt = "";
				break;
			case 59:
				Txt = "";
				break;
			case 60:
				Txt = "";
				break;
			// Also reached by unlisted values such as 8, 9, 24, 29, 37, 38 and anything above 60.
			// It gives the same range as code 0, but with its own label.
			default:
				Txt = "Όλες οι εγγραφές, χωρίς ημερομηνίες";
				Dfr = uMinDate;
				Dto = uMaxDate;
				break;
		}
	}

	private static DateTime Ydat(short y, bool end = false)
	{
		return (end) ? DateTools.EndDateOfYear(y) : DateTools.StartDateOfYear(y);
	}

	/// <summary>
	/// Narrows the int year with ToX.ToShort before delegating, so callers can pass short
	/// arithmetic results without a cast.
	/// </summary>
	private static DateTime Ydat(int y, bool end = false)
	{
		return (end) ? DateTools.EndDateOfYear(ToX.ToShort(y)) : DateTools.StartDateOfYear(ToX.ToShort(y));
	}

	/// <summary>
	/// The start is day 1 and the end is whatever DateTools.EndDayOfMonth reports for that month
	/// and year. For example, month 2 ends on 28 or 29 as that helper decides.
	/// </summary>
	private static DateTime Mdat(byte m, short y, bool end = false)
	{
		byte? d = (end) ? DateTools.EndDayOfMonth(m, y) : ToX.ToByte(1);
		return DateTools.CztDate(d, m, y);
	}

	private static string Fdat(DateTime? date)
	{
		return ToX.ToShr(date);
	}

	private static string Mtxt(short y, byte m)
	{
		return StrGr.PeriodTxt(StdPeriod.Monthly, y, m);
	}

	/// <summary>
	/// The bim argument only selects this overload, so that n is read as a bimonthly index. Its
	/// value is never read.
	/// </summary>
	private static string Mtxt(short y, byte n, bool bim)
	{
		return StrGr.PeriodTxt(StdPeriod.BiMonthly, y, n);
	}
}
