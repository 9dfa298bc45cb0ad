namespace TORVITRA.Core.WeekDays;

/// <summary>
/// The days numbered from Monday (1) to Sunday (7).
/// </summary>
public enum WeekDay : byte
{
    Unknown = 0,
    Mon = 1,
    Tue = 2,
    Wed = 3,
    Thu = 4,
    Fri = 5,
    Sat = 6,
    Sun = 7
}

/// <summary>
/// One bit a day in a byte mask: each bit is 2 to the power of the day's WeekDay number.
/// </summary>
[Flags]
public enum WeekDayBit : byte
{
    Mon = 1 << WeekDay.Mon,
    Tue = 1 << WeekDay.Tue,
    Wed = 1 << WeekDay.Wed,
    Thu = 1 << WeekDay.Thu,
    Fri = 1 << WeekDay.Fri,
    Sat = 1 << WeekDay.Sat,
    Sun = 1 << WeekDay.Sun
}
