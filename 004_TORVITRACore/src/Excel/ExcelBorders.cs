/*
 * Border flags; Outside and later values are their own bits, not unions of edge bits.
 */
namespace TORVITRA.Core.Excel;

using System;

[Flags]
public enum ExcelBorders
{
  NoBorders = 0,
  Left = 1,
  Right = 2,
  Top = 4,
  Bottom = 8,
  InsideHorizontal = 16,
  InsideVertical = 32,
  Outside = 512,
  OutsidePlusVertical = 1024,
  OutsidePlusHorizontal = 2048,
  AllBorders = 4096
}
