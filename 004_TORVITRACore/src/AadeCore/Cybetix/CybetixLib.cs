using System;
using System.Linq;
using System.Text;
using System.Net;

using System.Runtime.InteropServices;

using TORVITRA.Core.FoFi;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.AadeCore.Cybetix.Structs;

using Fo = TORVITRA.Core.FoFi.Fo;
using StrTools = TORVITRA.Core.StrTools;

namespace TORVITRA.Core.AadeCore.Cybetix
{
	#region Cybetix Library [code written from the Cybetix documents usage.pdf]
	/// <summary>
	/// Cybetix Library [code written from the Cybetix documents usage.pdf]
	/// </summary>
	public sealed class CybetixLib
	{
		public bool ShowMsg { get; set; }
		public string Err { get; private set; }

		public string SerialNo { get; set; }
		public string WorkFolder { get; set; }
		public ConnectionTypes ConnectionType { get; set; }
		public ushort SerialPort { get; set; }  // COM_PORT_TYPE
		public string IPv4 { get; set; }

		/// <summary>
		/// Signatures of any other length are rejected in SignDocument.
		/// </summary>
		private const byte StdFsdSgnLen = 77;  // LEN_DOCSIGN  in the sdk docs. Here called signature length

		// Device is the structure passed to the native library; strSerialNo and strWorkDir are filled as byte[]
		private SIGNDEVICE Device;

		/// <summary>
		/// Fills the native SIGNDEVICE from the properties; it must run before every
		/// FSL_SelectDevice since each call releases the device afterwards.
		/// </summary>
		private void DeviceInit()
		{
			try
			{
				// iType can be: COM_PORT_TYPE or NET_PORT_TYPE
				switch (ConnectionType)
				{
					case ConnectionTypes.SerialPort:
						Device.Conn.iType = ConnectionTypes.SerialPort.ToShort();
						Device.Conn.wPort = SerialPort;							// Serial port, Given by the user
						break;
					case ConnectionTypes.Ethernet:
						Device.Conn.iType = ConnectionTypes.Ethernet.ToShort();
						// Address bytes are taken in network order and read as a little-endian
						// uint, matching the native dwIp layout.
						Device.Conn.dwIp = BitConverter.ToUInt32(
												IPAddress.Parse(IPv4).GetAddressBytes(), 0);
						break;
					default:
						// Thrown inside the try, so an unknown type is logged and passed on to
						// the caller before any select.
						throw new ArgumentOutOfRangeException();
				}

				// Copies SerialNo.Length chars, so a serial longer than 12 throws (logged and
				// rethrown); shorter ones stay zero-terminated by the spare bytes.
				Device.strSerialNo = new byte[12];					// char strSerialNo[12]
				var ptr = Marshal.StringToCoTaskMemAnsi(SerialNo);
				Marshal.Copy(ptr, Device.strSerialNo, 0, SerialNo.Length);
				Marshal.FreeCoTaskMem(ptr);

				// Same rule for the work folder: more than 2048 chars throws, and a non-ANSI
				// character can shift the byte count.
				Device.strWorkDir = new byte[2048];					// char strWorkDir[MAXIMUM_FILE_NAME]
				var pWd = Marshal.StringToCoTaskMemAnsi(WorkFolder);
				Marshal.Copy(pWd, Device.strWorkDir, 0, WorkFolder.Length);
				Marshal.FreeCoTaskMem(pWd);
			}
			catch (Exception ex)
			{
				_ = ErrHnd.RecErr(ex, "DeviceInit)", ShowMsg);
				throw;
			}
		}

		/// <summary>
		/// Every public call follows select, act, release; finally releases the device even after a
		/// failed select or an exception.
		/// </summary>
		public bool PopupControl()
		{
			try
			{
				DeviceInit();

				// Select the device with the given serial number, with the serial port or an ip address we have initiated above
				var retCode = NativeMethods.FSL_SelectDevice(ref Device, Encoding.Default.GetBytes(WorkFolder));
				if (retCode != 0)
				{
					Err = string.Format("PopupControl => FSL_SelectDevice: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return false;
				}

				retCode = NativeMethods.FSL_PopupControl(ref Device);
				if (retCode != 0)
				{
					Err = string.Format("PopupControl => FSL_PopupControl: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				Err = ErrHnd.RecErr(ex, "PopupControl", ShowMsg);
				return false;
			}
			finally
			{
				NativeMethods.FSL_ReleaseDevice(ref Device);
			}
		}

		public DateTime? GetTime()
		{
			try
			{
				DeviceInit();

				// Select the device with the given serial number, with the serial port or an ip address we have initiated above
				var retCode = NativeMethods.FSL_SelectDevice(ref Device, Encoding.Default.GetBytes(WorkFolder));
				if (retCode != 0)
				{
					Err = string.Format("GetTime => FSL_SelectDevice: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				var rTime = new byte[20];  // char	strTime[20]
				retCode = NativeMethods.FSL_GetTime(ref Device, rTime);
				if (retCode != 0)
				{
					Err = string.Format("GetTime => FSL_GetTime: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				// The device returns "dd/MM/yy HH:mm" padded with NUL bytes, which must be trimmed
				// before parsing.
				return Encoding.Default.GetString(rTime)
						  .TrimEnd(StrTools.Null)
						  .ToDate("dd/MM/yy HH:mm");
			}
			catch (Exception ex)
			{
				Err = ErrHnd.RecErr(ex, "GetTime)", ShowMsg);
				return null;
			}
			finally
			{
				NativeMethods.FSL_ReleaseDevice(ref Device);
			}
		}
		
		public StatRec GetStat()
		{
			try
			{
				DeviceInit();

				// Select the device with the given serial number, with the serial port or an ip address we have initiated above
				var retCode = NativeMethods.FSL_SelectDevice(ref Device, Encoding.Default.GetBytes(WorkFolder));
				if (retCode != 0)
				{
					Err = string.Format("GetStat => FSL_SelectDevice: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				// The status reply has seven space-separated fields; fewer fields throw an index
				// error, which is caught and returns null.
				var s = new byte[80];  // BUF_STATUS
				retCode = NativeMethods.FSL_GetStat(ref Device, s);
				if (retCode != 0)
				{
					Err = string.Format("GetStat => FSL_GetStat: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				// "S0629917050 1265 16508 28 532400 804 298"
				return new StatRec
				{
					Stat = StrTools.Trimx(Encoding.Default.GetString(s).TrimEnd(StrTools.Null)),
					SerialNo = StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
															  .TrimEnd(StrTools.Null)), " ")[0],
					LastZ = ToX.ToInt(StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
															 .TrimEnd(StrTools.Null)), " ")[1]),
					TotalSignatures = ToX.ToInt(StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
																  .TrimEnd(StrTools.Null)), " ")[2]),
					DailySignatures = ToX.ToInt(StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
																  .TrimEnd(StrTools.Null)), " ")[3]),
					DataSize = ToX.ToInt(StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
																  .TrimEnd(StrTools.Null)), " ")[4]),
					RemainingSgnsBeforeNextZ = ToX.ToInt(StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
																		  .TrimEnd(StrTools.Null)), " ")[5]),
					SevenElement = ToX.ToInt(StrTools.Splt(StrTools.Trimx(Encoding.Default.GetString(s)
																		  .TrimEnd(StrTools.Null)), " ")[6])
				};
			}
			catch (Exception ex)
			{
				Err = ErrHnd.RecErr(ex, "GetStat)", ShowMsg);
				return null;
			}
			finally
			{
				NativeMethods.FSL_ReleaseDevice(ref Device);
			}
		}

		public SignDocMgt SignDocument(string fi)
		{
			try
			{
				// The eLine is sent as ANSI bytes; characters outside the system code page are
				// lost before signing.
				var pEline = Encoding.Default.GetBytes(fi + "\0");
				var retSign = new byte[1024];

				DeviceInit();

				// Select the device with the given serial number, with the serial port or an ip address we have initiated above
				var retCode = NativeMethods.FSL_SelectDevice(ref Device, Encoding.Default.GetBytes(WorkFolder));
				if (retCode != 0)
				{
					Err = string.Format("SignDocument => FSL_SelectDevice: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				retCode = NativeMethods.FSL_SignDocumentE(ref Device, pEline, retSign, 0, 0, 0, null);  // with the extended document parameters
				if (retCode != 0)
				{
					Err = string.Format("SignDocument => FSL_SignDocument: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				var sRetSign = Encoding.Default.GetString(retSign).TrimEnd(StrTools.Null);
				var lg = sRetSign.Length;
				// The signature must be exactly StdFsdSgnLen (77) chars, since SignDocMgt cuts
				// fixed positions out of it.
				if (lg != StdFsdSgnLen)
				{
					Err = $"Η ΠΑΗΨΣ [{sRetSign}] έχει {lg} χαρακτήρες αντί του προβλεπόμενου {StdFsdSgnLen}";
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				var pQrMsg = new byte[1024];
				// Reads the QR text of the document just signed, so it must come after
				// FSL_SignDocumentE and before the release in finally.
				NativeMethods.FSL_GetQRMessage(pQrMsg);
				// An all-zero buffer means no QR text was produced; the result is rejected rather
				// than saving an empty QR.
				if (pQrMsg.All(f => f == 0))  // Array even if it's empty
				{
					Err = "SignDocument => FSL_GetQRMessage array is empty";
					_ = ErrHnd.RecErr(Err);
					return null;
				}

				var qrcodelink = Encoding.Default.GetString(pQrMsg).TrimEnd(StrTools.Null);

				var signDocMgt = new SignDocMgt
				{
					WorkFolder = WorkFolder,
					SerialNo = SerialNo,
					Sign = sRetSign,
					QRcodeLink = qrcodelink,
					LastClosure = Device.Summ.wLastClosure,
					ProgressiveCount = Device.Summ.dwProgressiveCount,
					DailyCount = Device.Summ.wDailyCount,
				};
				signDocMgt.Setup();

				return signDocMgt;
			}
			catch (Exception ex)
			{
				Err = ErrHnd.RecErr(ex, "SignDocument(" + fi + ")", ShowMsg);
				return null;
			}
			finally
			{
				NativeMethods.FSL_ReleaseDevice(ref Device);
			}
		}
		
		public bool IssueZreport()
		{
			try
			{
				DeviceInit();

				// Select the device with the given serial number, with the serial port or an ip address we have initiated above
				var retCode = NativeMethods.FSL_SelectDevice(ref Device, Encoding.Default.GetBytes(WorkFolder));
				if (retCode != 0)
				{
					Err = string.Format("IssueZreport => FSL_SelectDevice: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return false;
				}

				retCode = NativeMethods.FSL_IssueZreportE(ref Device, null);  // with the extended document parameters
				if (retCode != 0)
				{
					Err = string.Format("{0} => {1}: Err:[{2}] : {3}", "IssueZreport", "FSL_IssueZreportE"
																	 , retCode, RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);

					// No message is shown for RetCodeN47
					ShowMsg = retCode != RetCodes.RetCodeN47.ToNum();
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				Err = ErrHnd.RecErr(ex, "IssueZreport)", ShowMsg);
				return false;
			}
			finally
			{
				NativeMethods.FSL_ReleaseDevice(ref Device);
			}
		}
		
		// Calls the ezprocsyn partial upload for the device
		
		public bool PartialUpload()
		{
			try
			{
				DeviceInit();

				// Select the device with the given serial number, with the serial port or an ip address we have initiated above
				var retCode = NativeMethods.FSL_SelectDevice(ref Device, Encoding.Default.GetBytes(WorkFolder));
				if (retCode != 0)
				{
					Err = string.Format("PartialUpload => FSL_SelectDevice: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return false;
				}

				// The script works in a per-device folder built as WorkFolder + SerialNo, so
				// WorkFolder must end with a separator.
				retCode = NativeMethods.RunEzPartialScript(SerialNo, WorkFolder + SerialNo, false);
				if (retCode != 0)
				{
					Err = string.Format("PartialUpload => RunEzPartialScript: {0}", RetCodesTypeMgt.ToTxt(retCode));
					_ = ErrHnd.RecErr(Err);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				Err = ErrHnd.RecErr(ex, "PartialUpload)", ShowMsg);
				return false;
			}
			finally
			{
				NativeMethods.FSL_ReleaseDevice(ref Device);
			}
		}
	}
	#endregion 
}
