/*
 * Weekday helpers. A byte set of days is built from WeekDayBit flags by ToComplex and
 * ListToComplex. ComplexToList decodes it in Monday-to-Sunday order, and ComplexToStr gives named
 * presets or lists. DayInWDs tests bit 2^n for WeekDay value n. InTolerance counts the working
 * days since a backup date, skipping Greek holidays and days outside the set, and compares that
 * count with a tolerance.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Cults;
using TORVITRA.Core.Generics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORVITRA.Core.WeekDays
{
    public static class WeekdaysTools
    {
        /// <summary>
        /// Each name is chosen by TxtTools.ToEn from a Greek and an English form.
        /// </summary>
        internal static string MonTxt => TxtTools.ToEn("Δευτέρα", "Monday");
        internal static string TueTxt => TxtTools.ToEn("Τρίτη", "Tuesday");
        internal static string WedTxt => TxtTools.ToEn("Τετάρτη", "Wednesday");
        internal static string ThuTxt => TxtTools.ToEn("Πέμπτη", "Thursday");
        internal static string FriTxt => TxtTools.ToEn("Παρασκευή", "Friday");
        internal static string SatTxt => TxtTools.ToEn("Σάββατο", "Saturday");
        internal static string SunTxt => TxtTools.ToEn("Κυριακή", "Sunday");
        /// <summary>
        /// The presets are recomputed on each access. ComplexToStr compares against them by exact
        /// equality.
        /// </summary>
        public static byte WeekBiz => ToComplex(true, true, true, true, true);
        public static byte Weekend => ToComplex(Sa: true, Su: true);
        public static byte WeekBizSa => ToComplex(true, true, true, true, true, true);
        public static byte WeekFull => ToComplex(true, true, true, true, true, true, true);

        /// <summary>
        /// By default Monday is 1 and Sunday is 7. With fistSun, Sunday is 1 and Saturday is 7. For
        /// example, a Wednesday (DayOfWeek 3) gives 3 by default and 4 with fistSun.
        /// </summary>
        public static byte WeekdayToNum(this DateTime dt, bool fistSun = false)
        {
            var wknum = (byte)dt.DayOfWeek; //System.DayOfWeek is an enumerated type containing the following values: Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday.
            return fistSun ? wknum += 1 : wknum == 0 ? (byte)7 : wknum;
        }

        public static bool DateVsWD(this DateTime dt, byte weekdays) => DayInWDs(dt.ToWeekDay(), weekdays);

        private static bool DayInWDs(this WeekDay weekDay, byte weekday)
        {
            // OR-ing the day's bit leaves the set unchanged only if the bit was already present.
            // For n = 3 the bit is 8: 12 | 8 is 12, so true, while 4 | 8 is 12, not 4, so false.
            return ((weekday | Math.Pow(2, weekDay.ToByte()).ToByte()) == weekday);
        }
        /// <summary>
        /// A new dictionary is built on each access. Keys run 1 to 7 from Monday, matching
        /// WeekdayToNum's default numbering.
        /// </summary>
        public static Dictionary<byte, string> WeekdaysC2 => new()
                                                             {
                                                                 { 1, MonTxt }
                                                               , { 2, TueTxt }
                                                               , { 3, WedTxt }
                                                               , { 4, ThuTxt }
                                                               , { 5, FriTxt }
                                                               , { 6, SatTxt }
                                                               , { 7, SunTxt }
                                                             };

        /// <summary>
        /// checked makes a sum past 255 throw OverflowException instead of wrapping. No flags gives
        /// 0.
        /// </summary>
        public static byte ToComplex(bool Mo = false, bool Tu = false, bool We = false, bool Th = false, bool Fr = false, bool Sa = false, bool Su = false)
        {

            byte num = 0;

            checked
            {
                if (Mo) num += (byte)WeekDayBit.Mon;
                if (Tu) num += (byte)WeekDayBit.Tue;
                if (We) num += (byte)WeekDayBit.Wed;
                if (Th) num += (byte)WeekDayBit.Thu;
                if (Fr) num += (byte)WeekDayBit.Fri;
                if (Sa) num += (byte)WeekDayBit.Sat;
                if (Su) num += (byte)WeekDayBit.Sun;
            }

            return num;
        }

        public static string ComplexToStrList(string value) => ComplexToStrList(value.AnyToAny<string, byte>());
        /// <summary>
        /// Lists the numeric values of the days, separated by ", ".
        /// </summary>
        public static string ComplexToStrList(byte value) => ComplexToList(value).Select(x => (byte)x).ToStrs(", ");
        public static IEnumerable<WeekDay> ComplexToList(string value) => ComplexToList((WeekDayBit)value.AnyToAny<string, byte>());
        public static IEnumerable<WeekDay> ComplexToList(byte value) => ComplexToList((WeekDayBit)value);
        /// <summary>
        /// Tests the seven flags in a fixed order, so output is always Monday first regardless of
        /// how the set was built. Bits outside the seven flags are ignored, and 0 gives an empty
        /// list.
        /// </summary>
        public static IEnumerable<WeekDay> ComplexToList(WeekDayBit value)
        {
            var result = new List<WeekDay>();

            for (byte i = 1; i <= 7; i++)
            {
                switch (i)
                {
                    case 1:
                        if ((value & WeekDayBit.Mon) == WeekDayBit.Mon)
                        {
                            result.Add(WeekDay.Mon);
                        }

                        break;
                    case 2:
                        if ((value & WeekDayBit.Tue) == WeekDayBit.Tue)
                        {
                            result.Add(WeekDay.Tue);
                        }

                        break;
                    case 3:
                        if ((value & WeekDayBit.Wed) == WeekDayBit.Wed)
                        {
                            result.Add(WeekDay.Wed);
                        }

                        break;
                    case 4:
                        if ((value & WeekDayBit.Thu) == WeekDayBit.Thu)
                        {
                            result.Add(WeekDay.Thu);
                        }

                        break;
                    case 5:
                        if ((value & WeekDayBit.Fri) == WeekDayBit.Fri)
                        {
                            result.Add(WeekDay.Fri);
                        }

                        break;
                    case 6:
                        if ((value & WeekDayBit.Sat) == WeekDayBit.Sat)
                        {
                            result.Add(WeekDay.Sat);
                        }

                        break;
                    case 7:
                        if ((value & WeekDayBit.Sun) == WeekDayBit.Sun)
                        {
                            result.Add(WeekDay.Sun);
                        }

                        break;
                    default:
                        break;
                }
            }

            return result;
        }


        /// <summary>
        /// Splits on sep and converts each part to a byte, then to a WeekDay, before summing the
        /// flags.
        /// </summary>
        public static byte ListToComplex(string values, string sep = ",") => ListToComplex(values.Splt(sep).Select(x => (WeekDay)x.AnyToAny<string, byte>()));

        public static byte ListToComplex(IEnumerable<byte> values) => ListToComplex(values.Select(x => (WeekDay)x));

        /// <summary>
        /// Flags are added, not OR-ed, so a day listed twice adds its bit twice. Values that are
        /// not one of the seven days add nothing.
        /// </summary>
        public static byte ListToComplex(IEnumerable<WeekDay> values)
        {
            byte num = 0;
            foreach (var value in values)
            {
                switch (value)
                {
                    case WeekDay.Mon: num += (byte)WeekDayBit.Mon; break;
                    case WeekDay.Tue: num += (byte)WeekDayBit.Tue; break;
                    case WeekDay.Wed: num += (byte)WeekDayBit.Wed; break;
                    case WeekDay.Thu: num += (byte)WeekDayBit.Thu; break;
                    case WeekDay.Fri: num += (byte)WeekDayBit.Fri; break;
                    case WeekDay.Sat: num += (byte)WeekDayBit.Sat; break;
                    case WeekDay.Sun: num += (byte)WeekDayBit.Sun; break;
                }
            }
            return num;
        }

        /// <summary>
        /// Without asPreselected the days are simply joined with sep. With it, the presets are
        /// tried first and need an exact match, so Mon–Fri plus Sunday falls through to the plain
        /// list.
        /// </summary>
        public static string ComplexToStr(byte value, bool asPreselected = false, string sep = ",")
        {
            if (!asPreselected)
            {
                return ComplexToList(value).ToStrs(sep);
            }
            
            if (value == WeekFull)
            {
                return TxtTools.ToEn("Κάθε μέρα", "Every day");
            }

            if (value == WeekBiz)
            {
                return TxtTools.ToEn("Δευ - Παρ", "Mon - Fri");
            }

            if (value == WeekBizSa)
            {
                return TxtTools.ToEn("Δευ - Σαβ", "Mon - Sat");
            }

            if (value == Weekend)
            {
                return TxtTools.ToEn("Σαββατοκύριακο", "Weekend");
            }

            // A single day is shown by its localized name, looked up by the WeekDay value in
            // WeekdaysC2. First throws if that value is not a key there.
            var fre = ComplexToList(value).ToList();
            return fre.Count == 1
                ? WeekdaysC2.First(w => w.Key == (byte)fre[0]).Value
                : ComplexToList(value).ToStrs(sep);
        }
        
        /// <summary>
        /// A zero set means every day counts as a working day. A null tolerance counts as 0.
        /// </summary>
        public static bool InTolerance(DateTime backupDay, byte? tolerance, byte workWeekdays, DateTime? now = null)
        {
            if (workWeekdays == 0)
            {
                workWeekdays = WeekFull;
            }

            // Counting stops at yesterday, so days strictly after the backup day up to and
            // including yesterday are inspected.
            var yesterday = (now ?? DateTime.Now.Date).AddDays(-1);
            var diffInDays = (yesterday.Date - backupDay.Date).Days;

            // A backup made yesterday or later is always within tolerance.
            if (diffInDays <= 0)
            {
                return true;
            }

            var freeDays = diffInDays;
            var probeDay = backupDay.Date;
            // Holidays for the backup year are loaded, plus yesterday's year when it differs, so a
            // span across New Year sees both lists.
            var holidays = CultTools.GrHolidays(backupDay.Year);
            if (backupDay.Year != yesterday.Year)
            {
                holidays.AddRange(CultTools.GrHolidays(yesterday.Year));
            }
            // Each inspected day that is a holiday or outside the set is subtracted from the day
            // count. For example, now Friday, backup Tuesday, Mon–Fri, no holidays: Wednesday and
            // Thursday leave 2, so tolerance 1 fails and 2 passes.
            do
            {
                probeDay = probeDay.AddDays(1);

                if (holidays.Contains(probeDay) || !probeDay.ToWeekDay().DayInWDs(workWeekdays))
                {
                    freeDays--;
                }
            } while (probeDay < yesterday.Date);

            return freeDays <= tolerance.GetValueOrDefault();
        }

        public static WeekDay ToWeekDay(this DateTime dt) => dt.DayOfWeek.ToWeekDay();

        /// <summary>
        /// DayOfWeek is an enumerated type containing the following values: Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday.
        /// This is more appropriate for use with comparing days and more useful than "overwriting" the bit values of DayOfWeek.
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        public static WeekDay ToWeekDay(this DayOfWeek dayOfWeek)
        {
            // DayOfWeek numbers Sunday as 0, so Sunday is mapped last. Unknown is reached only for
            // values outside 0–6.
            switch ((byte)dayOfWeek)
            {
                case 1: return WeekDay.Mon;
                case 2: return WeekDay.Tue;
                case 3: return WeekDay.Wed;
                case 4: return WeekDay.Thu;
                case 5: return WeekDay.Fri;
                case 6: return WeekDay.Sat;
                case 0: return WeekDay.Sun;
                default: return WeekDay.Unknown;
            }
        }
        
    }
}
