using System;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Cults;
using TORVITRA.Core.Generics;
using TORVITRA.Core.WeekDays;

namespace TORVITRA.Core.Dates
{
	/// <summary>
	/// DateTime related methods
	/// </summary>
	public static class DateTools
	{
		#region CONSTS & FIELDS
		/// <summary>
		/// Ticks in one day
		/// </summary>
		public const long TicksPerDay = 864000000000L;

		/// <summary>
		/// ddd
		/// </summary>
		public const string SWeekDay = "ddd";

		/// <summary>
		/// dddd
		/// </summary>
		public const string FWeekDay = "dddd";

		/// <summary>
		/// yyyy-MM-dd
		/// </summary>
		public const string UniDateFrmt = "yyyy-MM-dd";

		/// <summary>
		/// yyyyMMdd
		/// </summary>
		public const string ShrUniDateFrmt = "yyyyMMdd";

		/// <summary>
		/// CultTools.DatePattern4
		/// </summary>
		public static readonly string StdDateFrmt = CultTools.DatePattern4;

		/// <summary>
		/// CultTools.DatePattern2
		/// </summary>
		public static readonly string ShrDateFrmt = CultTools.DatePattern2;

		/// <summary>
		/// HH:mm:ss
		/// </summary>
		public const string StdTimeFrmt = "HH:mm:ss";

		/// <summary>
		/// HH:mm
		/// </summary>
		public const string ShrTimeFrmt = "HH:mm";

		/// <summary>
		/// yyyy-MM-dd HH:mm:ss
		/// </summary>
		public const string UniDateTimeFrmt = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// yyyy-MM-dd HH:mm:ss.fff
		/// </summary>
		public const string UniDateTimeFullFrmt = "yyyy-MM-dd HH:mm:ss.fff";

		/// <summary>
		/// HH:mm:ss.fff
		/// </summary>
		public const string TimeFullFormat = "HH:mm:ss.fff";

		/// <summary>
		/// yyyy-MM-ddTHH:NN:00.000Z
		/// </summary>
		public const string GoogleTimeFrmt = "yyyy-MM-ddTHH:NN:00.000Z";

		/// <summary>
		/// dd/MM/yyyy HH:mm:ss
		/// </summary>
		public static string StdDateTimeFrmt => StdDateFrmt + " HH:mm:ss";

		/// <summary>
		/// dd/MM/yyyy HH:mm:ss
		/// </summary>
		public static string StdDateStdTimeFrmt => StdDateFrmt + " HH:mm:ss";

		/// <summary>
		/// yyyyMMdd HH:mm:ss
		/// </summary>
		public static string ShrDateStdTimeFrmt => ShrDateFrmt + " HH:mm:ss";

		/// <summary>
		/// dd/MM/yyyy HH:mm
		/// </summary>
		public static string StdDateShrTimeFrmt => StdDateFrmt + " HH:mm";

		/// <summary>
		/// yyyyMMdd HH:mm
		/// </summary>
		public static string ShrDateShrTimeFrmt => ShrDateFrmt + " HH:mm";

		/// <summary>
		/// StdDateFrmt with Dash instead of Forward Slash - dd-MM-yyyy
		/// </summary>
		public static string FiStdDash => StrTools.Replc(StdDateFrmt, "/", "-");

		/// <summary>
		/// ShrDateFrmt with Dash instead of Forward Slash - yyyy-MM-dd
		/// </summary>
		public static string FiShrDash => StrTools.Replc(ShrDateFrmt, "/", "-");
		#endregion

		/// <summary>
		/// The initial system year (1900 by default, 2002 for the application)
		/// </summary>
		/// <param name="useApp">the value of this is:
		/// - true      to return 2002
		/// - false     (default) to return 1900
		/// </param>
		/// <returns>1900 or 2002</returns>
		public static short IniYear(bool useApp = false)
		{
			return (short)(useApp ? 2002 : 1900);
		}

		/// <summary>
		/// Returns a tyrannically validated date
		/// </summary>
		/// <param name="day">day will be 1 if out of valid range</param>
		/// <param name="month">month will be: a) 1 if out of valid range (1-12)</param>
		/// <param name="year">year is default (DateTime.Now.Year) if input is null</param>
		/// <param name="useApp">true to return 2002 as MinYear, else returns 1900</param>
		/// <returns></returns>
		public static DateTime CztDate(byte? day, byte? month, int? year = null, bool useApp = false)
		{
			// A missing, zero or negative year falls back to the current year; a year over 32767
			// overflows the short cast.
			var yr = (short)((year ?? 0) > 0 ? year.Value : DateTime.Now.Year);
			// Month and day are checked separately, so an invalid day becomes 1 while its valid
			// month stays, e.g. day 31, month 4 gives 1 April.
			return new DateTime(yr, month.ValidM() ? month.ToInt() : 1, day.ValidD(month, yr, useApp) ? day.ToInt() : 1);
		}

		/// <summary>
		/// Returns TRUE or FALSE,whether a variable byte? is a valid date(dd)
		/// </summary>
		/// <param name="day">current day</param>
		/// <param name="month">current month</param>
		/// <param name="year">current year</param>
		/// <param name="useApp">true to return 2002 as MinYear, else returns 1900</param>
		/// <returns></returns>
		public static bool ValidD(this byte? day, byte? month = null, short? year = null, bool useApp = false)
		{
			// A null day fails every comparison, so it is never valid.
			if (day < 1) return false;
			var validYear = year.ValidY(useApp);
			// Without a valid month any day 1 to 31 passes.
			if (!month.ValidM()) return day < 32;

			if (month != 2)
				{
				// April, June, September and November allow up to 30; every other month except
				// February allows up to 31.
				return day < (month is 4 or 6 or 9 or 11 ? 31 : 32);
				}

			// February of a year outside the allowed range accepts 29 unless the year is a known
			// non-leap year.
			if (!validYear)
				{
				return day <= EndDayOfMonth(month, year);
				}

			// Leap years use only the divisible-by-4 rule, so 2100 would count as leap, but ValidY
			// already limits years to 2049.
			return day < (year % 4 == 0 ? 30 : 29);
		}

		/// <summary>
		/// Returns TRUE or FALSE,whether a variable byte? is a valid date(mm)
		/// </summary>
		/// <param name="month"></param>
		/// <returns></returns>
		public static bool ValidM(this byte? month) => month > 0 && month.ToInt().IsBtwn(1, 12);

		/// <summary>
		/// Returns TRUE or FALSE,whether a variable short? is a valid date(yyyy)
		/// </summary>
		/// <param name="year"></param>
		/// <param name="useApp">true to return 2002 as MinYear, else returns 1900</param>
		/// <returns></returns>
		public static bool ValidY(this short? year, bool useApp = false) => (year is > 0 and < 10000 ? year.ToInt() : 0).IsBtwn(IniYear(useApp), 2049);

		/// <summary>
		/// Time portion of a DateTime value is set to zero (12:00 midnight)
		/// </summary>
		/// <param name="dt">DateTime</param>
		/// <param name="aplly">false to return the value unchanged</param>
		/// <returns></returns>
		public static DateTime ΤruncateTime(this DateTime dt, bool aplly = true) => aplly ? dt.Date : dt;
		/// <summary>
		/// Returns null if date is null, else Time portion of a DateTime value is set to zero (12:00 midnight)
		/// </summary>
		/// <param name="dt">DateTime?</param>
		/// <param name="aplly">false to return the value unchanged</param>
		/// <returns>if date is null returns null, else truncates the time portion</returns>
		public static DateTime? ΤruncateTime(this DateTime? dt, bool aplly = true) => aplly ? dt?.Date : dt;

		/// <summary>
		/// Time portion of a DateTime value is set to 23:59:59.999
		/// </summary>
		/// <param name="date">DateTime</param>
		/// <returns></returns>
		public static DateTime EndOfDay(this DateTime date) => date.Date.Add(DateTime.MaxValue.TimeOfDay);

		/// <summary>
		/// Τhe date of the 1st day of the week for a given DateTime
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="startOfWeek"></param>
		/// <returns></returns>
		public static DateTime StartDateOfWeek(this DateTime dt, WeekDays.WeekDay startOfWeek = WeekDays.WeekDay.Mon)
		{
			// The difference can be negative when the day falls before the start day in the enum
			// order; adding 7 keeps it in 0 to 6.
			var diff = dt.DayOfWeek.ToWeekDay() - startOfWeek;
			if (diff < 0)
				{
				diff += 7;
				}
			// Time is dropped, so the result is always midnight of the start day.
			return dt.AddDays(-1 * diff).Date;
		}

		/// <summary>
		/// Τhe date of the last day of the week for a given DateTime
		/// </summary>
		/// <param name="date"></param>
		/// <param name="startOfWeek"></param>
		/// <returns></returns>
		public static DateTime EndDateOfWeek(this DateTime date, WeekDays.WeekDay startOfWeek = WeekDays.WeekDay.Mon) => date.StartDateOfWeek(startOfWeek).AddDays(6);

		/// <summary>
		/// Τhe 1st day of current year
		/// </summary>
		public static DateTime StartDateOfYear() => CztDate(1, 1, DateTime.Today.Year.ToShort());

		/// <summary>
		/// Τhe 1st day of the specified year
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public static DateTime StartDateOfYear(int? year) => CztDate(1, 1, (year ?? 0) > 0 ? year : 1900.ToShort());

		/// <summary>
		/// Τhe last day of current year
		/// </summary>
		public static DateTime EndDateOfYear() => CztDate(31, 12, DateTime.Today.Year.ToShort());

		/// <summary>
		/// Τhe last day of the specified year
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public static DateTime EndDateOfYear(int? year) => CztDate(31, 12, (year ?? 0) > 0 ? year : 1900.ToShort());

		/// <summary>
		/// Τhe last day of the specified date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime EndDateOfYear(this DateTime date) => new (date.Year, 12, 31);

		/// <summary>
		/// Τhe 1st day of today with no time(12:00:00 AM)
		/// </summary>
		/// <returns></returns>
		public static DateTime StartDateOfMonth() => StartDateOfMonth(DateTime.Today);

		/// <summary>
		/// Τhe 1st day of the specified date with no time(12:00:00 AM)
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime StartDateOfMonth(this DateTime date) => StartDateOfMonth(date.ToNullDttm());

		/// <summary>
		/// Τhe 1st day of the specified date with no time(12:00:00 AM)
		/// </summary>
		/// <param name="date"></param>
		/// <returns>Default value of date is 01/01/1900</returns>
		public static DateTime StartDateOfMonth(this DateTime? date) => !date.HasValue ? CztDate(1, 1, 1900) : CztDate(1, date.Value.Month.ToByte(), date.Value.Year.ToShort());

		/// <summary>
		/// Τhe last day of today with no time(12:00:00 AM)
		/// </summary>
		/// <returns></returns>
		public static DateTime EndDateOfMonth() => EndDateOfMonth(DateTime.Today);

		/// <summary>
		/// Τhe last day of the specified date with no time(12:00:00 AM)
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime EndDateOfMonth(this DateTime date) => EndDateOfMonth(date.ToNullDttm());

		/// <summary>
		/// Τhe last day of the specified date with no time(12:00:00 AM)
		/// </summary>
		/// <param name="date"></param>
		/// <returns>if date==null returns AppsCnsts.UiniDate</returns>
		public static DateTime EndDateOfMonth(this DateTime? date) => date == null ? AppsCnsts.UiniDate : ((DateTime)date).AddDays(1 - date.Value.Day).AddMonths(1).AddDays(-1);

		/// <summary>
		/// Τhe 1st day of previous calendar period to specified date
		/// </summary>
		/// <returns></returns>
		public static DateTime StartDateOfPrevMonth() => StartDateOfPrevMonth(DateTime.Today);

		/// <summary>
		/// Τhe 1st day of previous calendar period to specified date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime StartDateOfPrevMonth(DateTime date) => StartDateOfPrevMonth((DateTime?)date);

		/// <summary>
		/// Τhe 1st day of previous calendar period to specified date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime StartDateOfPrevMonth(DateTime? date) => StartDateOfMonth(StartDateOfMonth(date ?? DateTime.Today).AddDays(-1));

		/// <summary>
		/// Τhe last day of previous calendar period to specified date
		/// </summary>
		/// <returns></returns>
		public static DateTime EndDateOfPrevMonth() => EndDateOfPrevMonth(DateTime.Today);

		/// <summary>
		/// Τhe last day of previous calendar period to specified date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime EndDateOfPrevMonth(this DateTime date) => EndDateOfMonth(StartDateOfPrevMonth(date));

		/// <summary>
		/// Τhe last day of previous calendar period to specified date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime EndDateOfPrevMonth(this DateTime? date) => EndDateOfMonth(StartDateOfPrevMonth(date ?? DateTime.Today));

		/// <summary>
		/// Τhe 1st day of a month,for shorter handling
		/// </summary>
		/// <returns>always 1 regards the use of...nullables</returns>
		public static byte FirstDayOfMonth() => 1;

		/// <summary>
		/// Τhe last day of a month,for shorter handling
		/// </summary>
		/// <returns></returns>
		public static byte EndDayOfMonth() => EndDayOfMonth(DateTime.Today);

		/// <summary>
		/// Τhe last day of the month,for the given date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static byte EndDayOfMonth(DateTime? date) => EndDateOfMonth(date).Day.ToByte();

        /// <summary>
        /// Dynamically returns last day depends the month
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static byte EndDayOfMonth(byte? month, short? year)
        {
            // Any month other than 2, 4, 6, 9 or 11, including null or an invalid value, gets 31.
            int ret = 31;
			switch (month.ToInt())
				{
				case 2:
					// February gets 29 unless the year is a non-leap year, so a null
					// or out-of-range year also gives 29.
					ret = (year is > 0 and < 10000 && !DateTime.IsLeapYear(year.Value)) ? 28 : 29;
					break;
				case 4:
				case 6:
				case 9:
				case 11:
					ret = 30;
					break;
				}

			return ret.ToByte();
		}

		/// <summary>
		/// Adds months, amount of months by default is 1
		/// </summary>
		/// <param name="date">the DateTime</param>
		/// <param name="addMonths">amount of months, default is 1</param>
		/// <returns>EndDayOfMonth()</returns>
		public static DateTime AddMonth(this DateTime date, int addMonths = 1) => date == date.EndDateOfMonth() ? (date.AddMonths(addMonths)).EndDateOfMonth() : date.AddMonths(addMonths);

		/// <summary>
		/// Adds years, amount of years by default is 1
		/// </summary>
		/// <param name="date">the DateTime</param>
		/// <param name="addYears">amount of years, default is 1</param>
		/// <returns>EndDayOfMonth()</returns>
		public static DateTime AddYear(this DateTime date, int addYears = 1) => date == date.EndDateOfMonth() ? (date.AddYears(addYears)).EndDateOfMonth() : date.AddYears(addYears);

		/// <summary>
		/// determines whether two dates are in the same month and year
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static bool InSameMonthAndYear(DateTime? date1, DateTime? date2) => (date1 != null && date2 != null && date1.Value.Month == date2.Value.Month && date1.Value.Year == date2.Value.Year);

		/// <summary>
		/// Customized ToString for time spans (NOT DATES)
		/// </summary>
		/// <param name="span">TimeSpan</param>
		/// <param name="shr">short format, default: TRUE</param>
		/// <param name="ms">includes milliseconds, default: TRUE</param>
		/// <returns></returns>
		public static string ToReadableString(this TimeSpan span, bool shr = true, bool ms = true) => ToReadableString((TimeSpan?)span, shr, ms, "n/a");

		/// <summary>
		/// Customized ToString for time spans (NOT DATES)
		/// </summary>
		/// <param name="span">TimeSpan</param>
		/// <param name="shr">short format, default: TRUE</param>
		/// <param name="ms">includes milliseconds, default: TRUE</param>
		/// <param name="nullTo">text returned when TimeSpan? is null, "n/a" returns TxtTools.NA</param>
		/// <returns></returns>
		public static string ToReadableString(this TimeSpan? span, bool shr = true, bool ms = true, string nullTo = "n/a")
		{
			// Only the exact text "n/a" maps to the shared NA text; any other value, even an empty
			// one, comes back as given.
			if (span == null) return nullTo == "n/a" ? TxtTools.NA : nullTo;
			string ret;
			var w = (TimeSpan)span;
			if (shr)
				{
				string days;
				switch (w.Days)
						{
						case 0:
							days = "";
							break;

						case 1:
							days = w.Days + " day ";
							break;

						default:
							days = w.Days + " days ";
							break;
						}

				// Negative spans keep their signs in each part, e.g. minus 90 seconds prints as
				// 00:-1:-30.
				return string.Format("{0}{1:D2}:{2:D2}:{3:D2}{4}", days, w.Hours, w.Minutes, w.Seconds, ms ? $".{w.Milliseconds:D3}" : "");
				}
			// Duration() makes the tests work on absolute values while the printed parts keep
			// their sign, so negative parts still appear; zero parts are left out, e.g. 1 day 0
			// hours 5 minutes gives "1 day, 5 mins".
			ret = $"{(w.Duration().Days > 0 ? $"{w.Days:0} day{(w.Days == 1 ? String.Empty : "s")}, " : "")}{(w.Duration().Hours > 0 ? $"{w.Hours:0} hour{(w.Hours == 1 ? String.Empty : "s")}, " : "")}{(w.Duration().Minutes > 0 ? $"{w.Minutes:0} min{(w.Minutes == 1 ? String.Empty : "s")}, " : "")}{(w.Duration().Seconds > 0 ? $"{w.Seconds:0} sec{(w.Seconds == 1 ? String.Empty : "s")}" : "")}";
			// When seconds are zero the text ends in a separator, which is cut here.
			ret = ret.EndsWith(", ") ? ret.Substring(0, ret.Length - 2) : ret;
			// A span below one second leaves nothing, so "0 secs" is shown instead.
			ret = string.IsNullOrEmpty(ret) ? "0 secs" : ret;
			return ret;
		}

		/// <summary>
		/// Checks whether two dates form a valid period ... if not,messages if msg is true & returns false
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="msg">default is false ...meaning no message</param>
		/// <param name="nullAsTrue">parameter and function return</param>
		/// <param name="useDef">use default almost typical params</param>
		/// <returns>true if valid, otherwise false</returns>
		public static bool ValidPeriod(DateTime? date1, DateTime? date2, bool msg = false, bool nullAsTrue = false, bool useDef = false)
		{
			// Non-short-circuit & still gives the same result here, because all three operands are
			// plain booleans.
			if (nullAsTrue & date1 == null && date2 == null)
				return true;
			// With useDef, missing ends are replaced by the application start and end dates below
			// instead of being rejected.
			if ((!useDef && (date1 == null || date2 == null))  // if not useDef and one or two is null it is not valid
			)
			{
                UI.Auxiliaries.Msgs.Mbox(TxtTools.InappropriatePeriod, msg, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return false;
			}
			var d1 = (date1 ?? AppsCnsts.AppIniDate);
			var d2 = (date2 ?? AppsCnsts.AppEndDate);
			// Equal dates count as a valid one-day period.
			var ret = (d1 <= d2);
			if (!ret & msg) UI.Auxiliaries.Msgs.Mbox(TxtTools.InappropriatePeriod);
			return ret;
		}

		/// <summary>
		/// Calculates period between 2 dates
		/// </summary>
		/// <param name="date1">inidate</param>
		/// <param name="date2">enddate</param>
		/// <param name="asPeriod">evaluates if the period is to be calc BI... tri inclusive</param>
		/// <returns>inclusive or not amount of days for a period</returns>
		public static int DatesDiff(DateTime? date1, DateTime? date2, bool asPeriod = false)
		{
            if (date1 == null || date2 == null)
			{
				return 0;
			}
			var d1 = (DateTime)date1;
			var tn = (DateTime)date2 - d1;
			// Only whole days count, so 23 hours gives 0; asPeriod adds 1 to count both ends, e.g.
			// 1 to 3 March gives 3.
			return tn.Days + (asPeriod ? 1 : 0);
		}

		/// <summary>
		/// DateTime within a period - it can be used with the default use [1900-2050]) or without it [null-null]
		/// </summary>
		/// <param name="date"></param>
		/// <param name="df"></param>
		/// <param name="dt"></param>
		/// <param name="useDef"></param>
		/// <returns></returns>
		public static bool DateBtwn(this DateTime? date, DateTime? df, DateTime? dt, bool useDef = true)
		{
			if (date == null) return false;
			DateTime from;
			DateTime thru;
			// Without useDef both bounds must be present; a missing bound makes every date fall
			// outside.
			if (!useDef)
				{
				if (df != null && dt != null)
					{
					var dtt3 = (DateTime)date;
					if (!(dtt3 >= df)) return false;
					return date <= dt;
					}
				return false;
				}
			// With useDef a missing bound means the application's first or last date, so an open
			// side is unlimited within those dates.
			from = df ?? AppsCnsts.AppIniDate;
			thru = dt ?? AppsCnsts.AppEndDate;
			return date >= from && date <= thru;
		}

		/// <summary>
		/// Bi-Monthly Number of a date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static byte BiMonthOfDate(DateTime? date)
		{
			if (date == null) return 0;
			var nm = ((DateTime)date).Month;
			// Months pair as 1-2, 3-4 and so on, e.g. March gives 3/2+1 = 2 and April gives 4/2 =
			// 2; range is 1 to 6.
			return ((nm / 2) + (nm.IsOdd() ? 1 : 0)).ToByte();
		}

		/// <summary>
		/// determines whether a period is a bimonth or not
		/// </summary>
		/// <param name="df">begin date of period</param>
		/// <param name="dt">end date of period</param>
		/// <param name="wMsg">if TRUE a msg appears on errors</param>
		/// <returns>beginning and ending should me the same year, Nx month,Nx+1 month and the ending should be the end of month</returns>
		public static bool IsPeriodBiMo(DateTime? df, DateTime? dt, bool wMsg = false)
		{
            if (df == null || dt == null || !ValidPeriod(df,dt)) return false;
            var dtf = (DateTime)df;
			var dtt = (DateTime)dt;
			var month = dtf.Month;

			// A bimonth must start on day 1 of an odd month and end on the last day of the next
			// month in the same year, e.g. 1 Jan to 28 or 29 Feb.
			var ret = dtf.Year == dtt.Year
			          && dtf.Day == 1 && dtt.Month == month + 1
			          && month.IsOdd()
			          && dtt == dtt.EndDateOfMonth();

			if (!ret & wMsg) UI.Auxiliaries.Msgs.Mbox("Αδόκιμη περίοδος ημερολογιακού δίμηνου");

			return ret;
		}

		/// <summary>
		/// Calculates the beginning of a Bi-Monthly Number and year
		/// </summary>
		/// <param name="num"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public static DateTime BiMonthlyStartDate(byte num, short year) => CztDate(1, (num.ToInt() * 2 - 1).ToByte(), year);

		/// <summary>
		/// Calculates the end of a Bi-Monthly Number and year
		/// </summary>
		/// <param name="num"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public static DateTime BiMonthlyEndDate(byte num, short year)
		{
			// The bimonth's second month is num*2, e.g. num 3 ends in June.
			var aux = (num.ToInt() * 2).ToByte();
			return CztDate(((byte)(EndDayOfMonth(aux, year))), aux, year);
		}

		/// <summary>
		/// Calculates Orthodox Easter Day by a given year
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public static DateTime OrthEasterDay(int year)
		{
			var addDay = 0;
			// The Julian Easter full moon offset comes from the year's place in the 19-year cycle.
			var aux = 19 * (year % 19);
			aux = (aux + 16) % 30;
			var md = aux;
			aux = (2 * (year % 4)) + (4 * (year % 7)) + (6 * md);
			aux = aux % 7;
			var era = md + aux + 3;
			// The result is counted from 31 March, which covers the 13-day Julian to Gregorian
			// shift that holds up to 2099, e.g. era 3 gives 3 April.
			if (year <= 2099) return new DateTime(year, 3, 31).AddDays(era + addDay);
			// After 2099 every century year not divisible by 400 adds one more day to the calendar
			// gap.
			for (var j = 21; j <= year / 100; j++)
				{
				addDay = (j * 100) % 400 == 0 ? addDay : addDay + 1;
				}
			return new DateTime(year, 3, 31).AddDays(era + addDay);
		}

		/// <summary>
		/// date2 will be 'subtracted' from date1 ... if result is 0,negative or 1 error text (zero, negative, 1day) else 'X days'
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="ifZero">if ==0 text returned will be this for zero instead of '0 days'</param>
		/// <param name="ifNegative">if &lt;0 text returned will be this for negative instead of '-X days'</param>
		/// <param name="caps">sets the first character as Upper if true</param>
		/// <returns></returns>
		public static string DateCountTxtGr(DateTime date1, DateTime date2, string ifZero = "", string ifNegative = "", bool caps = false)
		{
			// Time parts are ignored, so only calendar day difference counts.
			var i = ((date1.Date - date2.Date).TotalDays).ToInt();
			var ret = $"{i:N0} ημέρες";
			switch (i)
				{
				case 0:
					ret = ifZero.vs() ? ifZero : ret;
					break;

				// A difference of one day reads as the Greek word for tomorrow.
				case 1:
					ret = "αύριο";
					break;

				default:
					if (i < 0)
						ret = ifNegative.vs() ? ifNegative : ret;
					break;
				}

			return ret.UpCase(caps);
		}
	}
}
