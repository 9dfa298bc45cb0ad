/*
 * Date format, period-validity and standard-period enums.
 */
namespace TORVITRA.Core.Dates;

public enum DTfrmt
{
  Std = 0,
  Shr = 1,
  Uni = 2,
  ShrUni = 3,
  Scr = 4,
  /// <summary>
  /// SSdt through ssdt differ only by case, so name parsing must stay case-sensitive.
  /// </summary>
  SSdt = 5,
  sSdt = 6,
  Ssdt = 7,
  ssdt = 8,
  StdTime = 9,
  ShrTime = 10
}

public enum PrdStatus
{
  Valid = 0,
  Invalid = 1,
  NullFrom = 2,
  NullThru = 3,
  Null = 4
}

public enum StdPeriod
{
  Annual = 0,
  Semester = 1,
  Quarterly = 2,
  BiMonthly = 3,
  Monthly = 4
}
