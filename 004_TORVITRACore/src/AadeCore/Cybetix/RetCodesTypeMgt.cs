/*
 * Converts raw short return codes to the RetCodes enum and back, and turns a code into a readable
 * message. The ToRetCode overloads go through ToX.ToEnum and ToNum casts back to short. Every
 * ToTxt overload ends in one switch over the nullable enum, so each code's text lives in one
 * place. CybetixLib formats the native return codes it gets back with ToTxt and compares a code
 * against RetCodes.RetCodeN47 through ToNum.
 */
using System.Runtime.InteropServices;

namespace TORVITRA.Core.AadeCore.Cybetix
{
	public static class RetCodesTypeMgt
	{
		/// <summary>
		/// Passes RetCodes.Request0Bytes to ToX.ToEnum as the fallback value; how a value outside
		/// the enum is handled is decided inside ToEnum.
		/// </summary>
		public static RetCodes ToRetCode(this short retCode)
		  => ToX.ToEnum(retCode, RetCodes.Request0Bytes);

		/// <summary>
		/// Takes a nullable code and returns RetCodes?, using the same Request0Bytes fallback as
		/// the non-nullable overload.
		/// </summary>
		public static RetCodes? ToRetCode(this short? retCode)
		  => ToX.ToEnum(retCode, RetCodes.Request0Bytes);

		/// <summary>
		/// Lets the caller choose the fallback value instead of Request0Bytes, and always returns a
		/// non-nullable RetCodes.
		/// </summary>
		public static RetCodes ToRetCode(this short? retCode, RetCodes nullTo)
		  => ToX.ToEnum(retCode, nullTo);

		/// <summary>
		/// A plain cast, so the member's underlying value comes back unchanged; IssueZreport uses
		/// it to compare a native return code with RetCodeN47.
		/// </summary>
		public static short ToNum(this RetCodes retCode)
		  => (short)retCode;

		/// <summary>
		/// A null code stays null here instead of becoming default(short), which is 0.
		/// </summary>
		public static short? ToNum(this RetCodes? retCode)
		  => (retCode == null) ? default(short?) : ((short)retCode);

		/// <summary>
		/// Gives the text of the numeric value through ToX.ToStr, not the member name.
		/// </summary>
		public static string ToStr(this RetCodes retCode)
		  => ToX.ToStr(ToNum(retCode));

		/// <summary>
		/// A null code gives an empty string here, whereas the ToTxt overloads give null or
		/// "Uncharted RetCode" for null.
		/// </summary>
		public static string ToStr(this RetCodes? retCode)
		  => (retCode == null) ? "" : ToX.ToStr(ToNum(retCode.Value));

		/// <summary>
		/// This is not an extension method, so callers write RetCodesTypeMgt.ToTxt(code). A null
		/// code returns null, unlike the RetCodes? overload, which returns "Uncharted RetCode" for
		/// null.
		/// </summary>
		public static string ToTxt(short? retCode)
		{
			if (retCode == null)
			{
				return null;
			}

			// A non-null code is mapped with Request0Bytes as the fallback and then looked up in
			// the switch of the RetCodes? overload.
			return ToTxt(ToX.ToEnum(retCode, RetCodes.Request0Bytes));
		}

		/// <summary>
		/// Casting to RetCodes? sends the non-null enum through the same switch, so both overloads
		/// give identical text for the same member.
		/// </summary>
		public static string ToTxt(this RetCodes retCode)
		  => ToTxt((RetCodes?)retCode);

		public static string ToTxt(this RetCodes? retCode)
		{
			// Null, and any member that has no case, skip the switch and fall through to the final
			// return.
			if (retCode != null)
			{
				switch (retCode.Value)
				{
					// The RetCodeNxx members return messages about files, encryption, licensing,
					// uploads and the server. The RetCode00 to RetCode51 members further down
					// return the ERR_ symbol followed by an explanation in brackets.
					case RetCodes.RetCodeN01:
						// This is the only multi-line message: three parts joined with CRLF,
						// starting with the member name.
						return $"{RetCodes.RetCodeN01} => UNCHARTED." +
							   $"{"\r\n"}by JDoe: Something is wrong with Java." +
							   $"{"\r\n"}TIP#1: Restart the computer";
					case RetCodes.RetCodeN02:
						return "Current Z (-z) is Missing (02)";
					case RetCodes.RetCodeN03:
						return "Cannot Create D File, Check Permissions";
					case RetCodes.RetCodeN04:
						return "Root Folder Must Be A Directory";
					case RetCodes.RetCodeN05:
						return "C File Is Invalid (Length Not 31)";
					case RetCodes.RetCodeN06:
						// Codes with no known meaning return the member name followed by
						// UNCHARTED, so the log still shows which code came back; RetCode23,
						// RetCode25 and RetCode29 use the same pattern.
						return $"{RetCodes.RetCodeN06} => UNCHARTED";
					case RetCodes.RetCodeN07:
						return "E File Is Too Big";
					case RetCodes.RetCodeN08:
						return "E File Doesn't Have 22 Delimiters (23 fields)";
					case RetCodes.RetCodeN09:
						return "Missing E.Txt Files For Z: ";
					case RetCodes.RetCodeN10:
						return "E File Is Invalid";
					case RetCodes.RetCodeN11:
						return "E File Has An Invalid Signature";
					case RetCodes.RetCodeN12:
						// The bracketed part is returned literally, as it is written in the
						// string.
						return "S File Creation Failed : [+ explanation text]";
					case RetCodes.RetCodeN13:
						return "Encryption Key Must Be 64 Chars In Length";
					case RetCodes.RetCodeN14:
						return "Cannot Locate C File For Z => [+ Text]";
					case RetCodes.RetCodeN15:
						return "Missing E.Txt Files For Z: ";
					case RetCodes.RetCodeN16:
						return "Invalid Path Used";
					case RetCodes.RetCodeN17:
						return "Encryption Error";
					case RetCodes.RetCodeN18:
						return "Encryption Error, Check Java Unlimited Strength";
					case RetCodes.RetCodeN19:
						return "No E Files Located";
					case RetCodes.RetCodeN20:
						return "License File Error";
					case RetCodes.RetCodeN21:
						return "Missing D File For Z";
					case RetCodes.RetCodeN22:
						return "E File Has An Invalid Date (field 4)";
					case RetCodes.RetCodeN23:
						return "[DeviceSerial] [+Text] Is Not In The List Of Cybetix Serials (23)";
					case RetCodes.RetCodeN24:
						return "Upload Is Disabled";
					case RetCodes.RetCodeN25:
						return "Cannot Read CybetixFES.Z.xml (25)";
					case RetCodes.RetCodeN26:
						return "Cannot Read d.txt File";
					case RetCodes.RetCodeN27:
						return "Cannot Write File: ";
					case RetCodes.RetCodeN28:
						return "Cannot Read License File";
					case RetCodes.RetCodeN29:
						return "Nothing To Upload";
					case RetCodes.RetCodeN30:
						return "Encryption Key Can Only Be 64 Chars";
					case RetCodes.RetCodeN31:
						return "Cannot Find Device Inside settings.xml";
					case RetCodes.RetCodeN32:
						return "settings.xml not found in";
					case RetCodes.RetCodeN33:
						return "edata.txt not found";
					case RetCodes.RetCodeN34:
						return "Sorting Failed";
					case RetCodes.RetCodeN35:
						return "server connection error, proxy or url are wrong";
					case RetCodes.RetCodeN36:
						return "Partial.tmp is missing";
					case RetCodes.RetCodeN37:
						return "cannot rename partial.tmp";
					case RetCodes.RetCodeN38:
						return "creation of d.txt.tmp failed";
					case RetCodes.RetCodeN39:
						return "cannot write s.txt.tmp";
					case RetCodes.RetCodeN40:
						return "s.txt.tmp failed to upload";
					case RetCodes.RetCodeN41:
						return "Missing previous Z: will upload it on next Z operation";
					case RetCodes.RetCodeN42:
						return "Too fast partial upload";
					case RetCodes.RetCodeN43:
						return "file sorting failed";
					case RetCodes.RetCodeN44:
						return "missing d.txt";
					case RetCodes.RetCodeN45:
						return "invalid d.txt containts";
					case RetCodes.RetCodeN46:
						return "cannot keep a backup copy of partial.txt";
					// IssueZreport sets ShowMsg to false when FSL_IssueZreportE returns this code,
					// and to true for any other failure of that call. Later exception handlers
					// then pass this ShowMsg value to ErrHnd.RecErr.
					case RetCodes.RetCodeN47:
						return "server returned an error, check ezprocsyn.log for more details";
					case RetCodes.RetCodeN48:
						return "server has partial upload disabled and we tried to do a partial upload";
					case RetCodes.RetCodeN49:
						return "synapi failed to connect";
					case RetCodes.RetCodeN50:
						return "dual error, one will be -49, more details in log file";
					// ToTxt is only a text lookup, so it returns a success text for this code too;
					// callers decide from the numeric code whether a call failed.
					case RetCodes.RetCode00:
						return "ERR_SUCCESS [No errors occured, operation was successful]";
					case RetCodes.RetCode01:
						return "ERR_BADARGUMENT [Bad parameter passed, or command line error]";
					case RetCodes.RetCode02:
						return "ERR_FILEIO_ERROR [Generating the result file failed (LastResult.txt)]";
					case RetCodes.RetCode03:
						return "ERR_COMMUNICATION_ERROR [Communication with device failed]";
					case RetCodes.RetCode04:
						return "ERR_UNRECOVERABLE_ERROR [Hardware error: device needs to be serviced]";
					case RetCodes.RetCode05:
						return "ERR_UNEXPECTED_ERROR [Unexpected error occured, operation aborted]";
					case RetCodes.RetCode06:
						return "ERR_INVALIDDEVICEID [Device serial number is not the one expected]";
					case RetCodes.RetCode07:
						return "ERR_INVALIDBASEDIR [Base directory specified is invalid]";
					case RetCodes.RetCode08:
						return "ERR_DEVFILELOAD_ERR [Failed loading the specified device descriptor file]";
					case RetCodes.RetCode09:
						return "ERR_NOTSELECTED [Device specified is not selected]";
					case RetCodes.RetCode10:
						return "ERR_INVALIDINPUTFILE [File contains invalid data characters]";
					case RetCodes.RetCode11:
						return "ERR_DEVICE_NOT_FOUND [The device specified is not connected or installed]";
					case RetCodes.RetCode12:
						return "ERR_NETSYS_FAILED [Network (winsock) I/O error]";
					case RetCodes.RetCode13:
						return "ERR_SERVER_UNAVAILABLE [Failure contacting sign device server]";
					case RetCodes.RetCode14:
						return "ERR_SERVER_COM_ERROR [Communication with server failed]";
					case RetCodes.RetCode15:
						return "ERR_NO_RESOURCES [Failure on resource allocation (mem, socket, etc)]";
					case RetCodes.RetCode16:
						return "ERR_LICENSE_FILE [Failure to read license file]";
					case RetCodes.RetCode17:
						return "ERR_LICENSE [License file contents are invalid]";
					case RetCodes.RetCode18:
						return "ERR_ELINE_FIELDS [eLine contains wrong fields]";
					case RetCodes.RetCode19:
						return "ERR_CONFIGIO_ERROR [Error in reading/parsing the DocType file]";
					case RetCodes.RetCode20:
						return "ERR_ELINE_NOT_FOUND [Embedded eLine was not found]";
					case RetCodes.RetCode21:
						return "ERR_MULTIPLE_ELINE [Found more than one eLine in Document]";
					case RetCodes.RetCode22:
						return "ERR_BAKFILEIO_ERR [Failed to backup file to a backup folder]";
					case RetCodes.RetCode23:
						return $"{RetCodes.RetCode23} => UNCHARTED";
					case RetCodes.RetCode24:
						return "ERR_ECONFIG_ERR [No DocProfile found. Check XML configuration]";
					case RetCodes.RetCode25:
						return $"{RetCodes.RetCode25} [UNCHARTED]";
					case RetCodes.RetCode26:
						return "ERR_EFILEMISSING ['_e.txt' file missing. Cannot continue]";
					case RetCodes.RetCode27:
						return "ERR_EZPROCMISSING [the EZ Processor file is missing]";
					case RetCodes.RetCode28:
						return "ERR_NO_CANCEL_DOC [No document to cancel found]";
					case RetCodes.RetCode29:
						return $"{RetCodes.RetCode29} => UNCHARTED";
					case RetCodes.RetCode30:
						return "ERR_BUSY [Device is busy]";
					case RetCodes.RetCode31:
						return "ERR_DOCTIME_PERIOD [Date/Time in Doc exceeds the validation period]";
					case RetCodes.RetCode32:
						return "ERR_ALLSPECS [None of ELineSpecs and DocSpecs matched for current Document]";
					case RetCodes.RetCode33:
						return "ERR_ELINESPECS [None of ELineSpecs matched for current Document]";
					case RetCodes.RetCode34:
						return "ERR_DOCSPECS [None of DocSpecs matched for current Document]";
					case RetCodes.RetCode35:
						return "ERR_USER_ABORT [ABORT option was selected by the user from an ABORT/RETRY dialogue window]";
					case RetCodes.RetCode36:
						return "ERR_DEVHANDLE_FAILED [Device handling failed]";
					case RetCodes.RetCode37:
						return "ERR_ELINE_FIELDS_PRE1 [not used]";
					case RetCodes.RetCode38:
						return "ERR_ELINE_FIELDS_PRE2 [not used]";
					case RetCodes.RetCode39:
						return "ERR_ELINE_FIELDS_TAX1 [Wrong numbers on tax pair 1]";
					case RetCodes.RetCode40:
						return "ERR_ELINE_FIELDS_TAX2 [Wrong numbers on tax pair 2]";
					case RetCodes.RetCode41:
						return "ERR_ELINE_FIELDS_TAX3 [Wrong numbers on tax pair 3]";
					case RetCodes.RetCode42:
						return "ERR_UPLOAD_ERROR [upload failed, check ezprocsyn.log]";
					case RetCodes.RetCode43:
						return "ERR_ELINE_FIELDS_SLASH [illegal character slash in eline]";
					case RetCodes.RetCode44:
						return "ERR_UPLOAD_IS_DISABLED [requesting to partial upload while upload is disabled]";
					case RetCodes.RetCode45:
						return "ERR_PARTIALFILEIO_ERROR [error reading partial.tmp]";
					case RetCodes.RetCode46:
						return "ERR_CHANGING_DEV_TIME [cannot change device time, device either does not support it or needs firmware update]";
					case RetCodes.RetCode47:
						return "ERR_QRFILEIO_ERROR [cannot save QR code file]";
					case RetCodes.RetCode48:
						// This message separates the symbol from its explanation with a tab, not
						// with a space like the others.
						return "ERR_CLOCKSYNC\t[device clock is still syncing]";
					case RetCodes.RetCode49:
						return "ERR_CLOCKRANGE [device cannot change more than 30 mins time]";
					case RetCodes.RetCode50:
						return "ERR_ELINE_DOCTYPE [invalid document type]";
					case RetCodes.RetCode51:
						return "ERR_Z_NOT_EMPTY [normal z command is not allowing Z's without a bypass trigger]";
				}
			}

			// Returned for null and for any member that has no case above.
			return "Uncharted RetCode";
		}
	}
}
