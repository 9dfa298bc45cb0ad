/*
 * Declares P/Invoke entry points into CybetixFES.dll for a signing device. Most take a SIGNDEVICE
 * by reference, so native code reads and can update the caller's struct, and most return a short
 * status code. Byte arrays travel as pointers to caller-owned buffers that callers must size
 * beforehand.
 */
namespace TORVITRA.Core.AadeCore.Cybetix;

using System.Runtime.InteropServices;
using TORVITRA.Core.AadeCore.Cybetix.Structs;

internal static class NativeMethods
{
  /// <summary>
  /// Default marshaling pins a byte[] and passes its address, so whatever native code writes into
  /// strBase, pbResult or serial lands in the managed array.
  /// </summary>
  [DllImport("CybetixFES.dll", EntryPoint = "FSL_SelectDevice")]
  internal static extern short FSL_SelectDevice(ref SIGNDEVICE Dev, byte[] strBase);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_ReleaseDevice")]
  internal static extern short FSL_ReleaseDevice(ref SIGNDEVICE Dev);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_PopupControl")]
  internal static extern short FSL_PopupControl(ref SIGNDEVICE Dev);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_GetTime")]
  internal static extern short FSL_GetTime(ref SIGNDEVICE Dev, byte[] pbResult);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_GetStat")]
  internal static extern short FSL_GetStat(ref SIGNDEVICE Dev, byte[] pbResult);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_SignDocument")]
  internal static extern short FSL_SignDocument(ref SIGNDEVICE Dev, byte[] strInfile, byte[] pbResult);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_SignDocumentE")]
  internal static extern short FSL_SignDocumentE(
    ref SIGNDEVICE Dev,
    byte[] strInfile,
    byte[] pbResult,
    short docTypeId,
    int isCopy,
    short docProfileId,
    byte[] sigFile);

  /// <summary>
  /// The returned pointer is read as a UTF-16 string, and the marshaler frees it with CoTaskMemFree
  /// after copying.
  /// </summary>
  [DllImport("CybetixFES.dll", EntryPoint = "FSL_GetQRMessage", CharSet = CharSet.Unicode)]
  public static extern string FSL_GetQRMessage(byte[] result);

  /// <summary>
  /// A C# bool is marshaled as a four-byte Win32 BOOL by default.
  /// </summary>
  [DllImport("CybetixFES.dll", EntryPoint = "FSL_IssueZreport")]
  internal static extern short FSL_IssueZreport(ref SIGNDEVICE Dev, bool ignoreEmptyZ);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_IssueZreportE")]
  internal static extern short FSL_IssueZreportE(ref SIGNDEVICE Dev, byte[] strExtraZDir);

  /// <summary>
  /// With no CharSet given, these strings are passed as ANSI.
  /// </summary>
  [DllImport("CybetixFES.dll", EntryPoint = "RunEzPartialScript")]
  internal static extern short RunEzPartialScript(string strDeviceSn, string devicePath, bool hideWindow);

  /// <summary>
  /// Each ref byte passes one byte's address, so callers pass ref to a buffer's first element to
  /// hand over the whole array.
  /// </summary>
  [DllImport("CybetixFES.dll", EntryPoint = "FSL_Command")]
  internal static extern short FSL_Command(
    ref byte strBase,
    ref byte strCmd,
    ref byte strDevFile,
    ref byte strP1,
    ref byte strP2);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_GetSerialNo")]
  internal static extern short FSL_GetSerialNo(ref SIGNDEVICE Dev, byte[] serial);

  [DllImport("CybetixFES.dll", EntryPoint = "FSL_SuppressErrors")]
  internal static extern short FSL_SuppressErrors(bool Enable);

  [DllImport("CybetixFES.dll", EntryPoint = "VB_FSL_DisableCheckZFiles")]
  internal static extern void VB_FSL_DisableCheckZFiles(short inn);
}
