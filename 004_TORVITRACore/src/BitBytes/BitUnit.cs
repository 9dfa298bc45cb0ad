/*
 * Size units; kilobits and Gigabyte reuse 3 and 5, so formatting those values may print either
 * name.
 */
namespace TORVITRA.Core.BitBytes;

public enum BitUnit : byte
{
  Unidentified = 0,
  Bit = 1,
  Bite = 2,
  KiloBytes = 3,
  MegaBytes = 4,
  GigaBytes = 5,
  TeraBytes = 6,
  PetaBytes = 7,
  ExaBytes = 8,
  ZettaBytes = 9,
  YottaBytes = 10,
  kilobits = KiloBytes,
  Gigabyte = GigaBytes
}
