/*
 * Collects culture helpers: fixed locale ids, cultures and sign strings read once at class
 * initialization, a Greek holiday list and short date patterns. CultureInit records AppIsEn, may
 * switch the thread culture, then calls SetDatePatterns, so DatePattern2 and DatePattern4 follow
 * the culture in force at that moment; before that call they stay unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.Utils;

using TORVITRA.Core.Dates;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;

#nullable enable
namespace TORVITRA.Core.Cults;

public static class CultTools
{
	public const int GRLCID = 1032;

	public const int USLCID = 1033;

	public const string GRLocaleID = "el-GR";

	public const string USLocaleID = "en-US";

	public static string DatePattern2 { get; private set; }

	public static string DatePattern4 { get; private set; }

	public static readonly CultureInfo  CultInvrt = CultureInfo.InvariantCulture;

	/// <summary>
	/// Static readonly: this and the three sign strings below keep the culture current at class
	/// initialization and ignore later switches.
	/// </summary>
	public static readonly CultureInfo  CultCurr = CultureInfo.CurrentCulture;

	public static readonly CultureInfo  CultGr = new CultureInfo(GRLocaleID);

	public static readonly List<string> VarCultures = new List<string>
	{
		"de-de",
		"el-gr",
		"es-es",
		"en-gb",
		"en-us",
		"ja-jp",
		"pt-pt",
		"ru-ru",
		"zh-CN"
	};

	public static readonly string CurrPosSgn  = Thread.CurrentThread.CurrentCulture.NumberFormat.PositiveSign;

	public static readonly string CurrNegSgn  = Thread.CurrentThread.CurrentCulture.NumberFormat.NegativeSign;

	public static readonly string CurrNumSep  = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

	public static bool WinDisplayLangIsGr {
		get {
			// Tests the default input language against 1032, the GRLCID value.
			return (InputLanguage.DefaultInputLanguage.Culture.LCID == 1032);
		}
	}

	public static string NumSep(string num) {
		// Whatever RemoveNums leaves of num is taken as the separator; more than one leftover
		// character throws.
		var numStr = num.RemoveNums("", null, '-', '+');
		return numStr.Length > 1 ? throw new TORVITRAAppEx($"NumSep: The num [{num}] has more than one symbol") : numStr;
	}

	public static List<DateTime> GrHolidays(int yr)
	{
		List<DateTime> list = new List<DateTime>
		{
			new DateTime(yr, 1, 1),
			new DateTime(yr, 1, 6),
			new DateTime(yr, 3, 25),
			new DateTime(yr, 5, 1),
			new DateTime(yr, 8, 15),
			new DateTime(yr, 10, 28),
			new DateTime(yr, 11, 17),
			new DateTime(yr, 12, 25),
			new DateTime(yr, 12, 26)
		};
		// Movable dates are offsets from OrthEasterDay's result: 48 and 2 days before, the day
		// itself, 1 and 50 days after; they are appended after the fixed dates, unsorted.
		var dateTime = DateTools.OrthEasterDay(yr);
		list.Add(dateTime.AddDays(-48.0));
		list.Add(dateTime.AddDays(-2.0));
		list.Add(dateTime);
		list.Add(dateTime.AddDays(1.0));
		list.Add(dateTime.AddDays(50.0));
		return list;
	}

	private static void SetCulture(string name) {
		Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
		Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
	}

	public static void CultureInit(bool appIsEn, string? cultureName = null) {
		AppsPubs.AppIsEn = appIsEn;
		if (cultureName.vs()) {
			SetCulture(cultureName);
		}
		// The discarded reads are evaluated only for what their getters do; the values are not
		// kept.
		_ = DevFoFi.RunOnDevFo;
		_ = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
		_ = Thread.CurrentThread.CurrentCulture.NumberFormat.PercentDecimalSeparator;
		SetDatePatterns();
	}

	public static void SetDatePatterns() {
		var dateSeparator = Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator;
		var shortDatePattern = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
		var flag = false;
		var flag2 = false;
		var flag3 = false;
		var stringBuilder = new System.Text.StringBuilder();
		// Example: pattern d/M/yyyy with separator / yields dd/MM/yy/; each letter kind is written
		// once, on first sight, followed by the separator, and other characters are skipped.
		for (var i = 1; i < shortDatePattern.Length + 1; i++) {
			switch (shortDatePattern.Mid(i, 1)) {
				case "d":
					if (flag)
						continue;

					_ = stringBuilder.Append("dd");
					flag = true;
					break;
				case "M":
					if (flag2)
						continue;

					_ = stringBuilder.Append("MM");
					flag2 = true;
					break;
				case "y":
					if (flag3)
						continue;

					_ = stringBuilder.Append("yy");
					flag3 = true;
					break;
				default:
					continue;
			}
			_  = stringBuilder.Append(dateSeparator);
		}
		// Drops the trailing separator; a pattern with no d, M or y leaves nothing to drop.
		stringBuilder.Length--;
		var text = stringBuilder.ToStr();
		DatePattern2 = text;
		DatePattern4 = text.Replc("yy", "yyyy");
	}
}
