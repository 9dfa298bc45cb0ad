/*
 * Transaction-type codes on a short base; NONE aliases TtNA at 0, and the numbering skips values
 * such as 314 to 316 and 330 to 390.
 */
namespace TORVITRA.Core.FinsCore.FinTypesCore;

public enum Ttipos : short
{
  TtNA = 0,
  NONE = TtNA,
  Tt301 = 301,
  Tt302 = 302,
  Tt303 = 303,
  Tt304 = 304,
  Tt305 = 305,
  Tt306 = 306,
  Tt307 = 307,
  Tt308 = 308,
  Tt309 = 309,
  Tt310 = 310,
  Tt311 = 311,
  Tt312 = 312,
  Tt313 = 313,
  Tt317 = 317,
  Tt318 = 318,
  Tt319 = 319,
  Tt320 = 320,
  Tt321 = 321,
  Tt322 = 322,
  Tt323 = 323,
  Tt324 = 324,
  Tt325 = 325,
  Tt326 = 326,
  Tt327 = 327,
  Tt328 = 328,
  Tt329 = 329,
  Tt391 = 391,
  Tt392 = 392,
  Tt393 = 393,
  Tt394 = 394,
  Tt395 = 395,
  Tt396 = 396,
  Tt397 = 397
}
