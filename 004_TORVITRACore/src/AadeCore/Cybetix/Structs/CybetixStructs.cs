/*
 * Mirrors native structs for the signing-device calls; SIGNDEVICE nests the others, and Pack = 1
 * removes padding so field offsets match.
 */
namespace TORVITRA.Core.AadeCore.Cybetix.Structs;

using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct SDCONN
{
  internal short iType;
  internal ushort wPort;
  internal uint dwIp;
  internal uint s;

  /// <summary>
  /// ByValArray embeds exactly SizeConst bytes inline, so bConnData, strSerialNo and strWorkDir
  /// need 54, 12 and 2048 elements before marshaling.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 54)]
  internal byte[] bConnData;

  internal ushort wConnDataLen;
  /// <summary>
  /// IntPtr makes the struct size depend on process bitness.
  /// </summary>
  internal IntPtr bWorkspace;
}

internal struct SDSTAT
{
  internal byte bErrorCode;
  internal byte bDevStatus;
  internal byte bAppStatus;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct SDSUMMARY
{
  internal ushort wLastClosure;
  internal uint dwProgressiveCount;
  internal ushort wDailyCount;
  internal uint dwBlockDataCount;
  internal ushort wDailyFree;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct SIGNDEVICE
{
  internal SDCONN Conn;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
  internal byte[] strSerialNo;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
  internal byte[] strWorkDir;

  internal uint dwSelectMark;
  internal SDSTAT Status;
  internal SDSUMMARY Summ;
}
