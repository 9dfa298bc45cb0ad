/*
 * Reads a shared dev log holding six ';'-separated fields: an o or c state, a date, a time, a
 * version number, a machine name and a user. It checks them and keeps the parsed state. Checks
 * returns an empty string when work may proceed and a message otherwise, and it refreshes the
 * properties only when every field is valid.
 */
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Generics;
using TORVITRA.Core.SystemTools;
using System;

namespace TORVITRA.Core.Deploy {
	public class MgtVersCks {
		public bool CloseToOpen {
			get {
				return this.IsClose;
			}
		}
		public bool IsOpen { get; private set; }
		public int Ver { get; private set; }
		/// <summary>
		/// A closed version 41 gives VerNxt 42; when the version is open, VerNxt equals Ver.
		/// </summary>
		public int VerNxt
		{
			get
			{
				return this.Ver + (this.CloseToOpen ? 1 : 0);
			}
		}
		/// <summary>
		/// Shows the opposite of the current state: an open version shows C L O S E, and a closed
		/// one shows O P E N.
		/// </summary>
		public string OorC
		{
			get
			{
				if (!this.CloseToOpen)
				{
					return "C L O S E";
				}
				return "O P E N";
			}
		}
		private bool IsClose
		{
			get
			{
				return !this.IsOpen;
			}
		}
		private bool DevLogIsValid { get; set; }

		private string OpenByOther {
			get {
				if (!this.IsOpenByOther) {
					return "";
				}
				return this.IsOpenByOtherMsg;
			}
		}
		/// <summary>
		/// A version opened by this PC does not count as open by another, so OpenByOther returns an
		/// empty string.
		/// </summary>
		private bool IsOpenByOther {
			get {
				return this.IsOpen && SysIdentity.PcName != this.PcName;
			}
		}
		private string IsOpenByOtherMsg {
			get {
				return string.Format("Version is OPEN by {0} @ {1} on {2}", this.User, this.PcName, this.Time);
			}
		}
		private string PcName { get; set; }
		private string User { get; set; }
		private DateTime Time { get; set; }

		public void VerInc() {
			this.Ver++;
		}
		public string Checks(bool isAirMgt = false) {
			this.DevLogIsValid = false;
			if (!Fi.Exists(DropboxTools.FiDrDevLog, false, false, "")) {
				return "NOT found File: " + DropboxTools.FiDrDevLog;
			}
			vi[0] = Fi.TextRead(DropboxTools.FiDrDevLog, true, null);
			if (vi[0].CountArgs(";") != 6) {
				return string.Format("Incorrect 1st line of {0} => CountArgs: {1} <> {2}", "FiDrDevLog", vi[0].CountArgs(";"), Cols);
			}
			for (int i = 1; i < 7; i++) {
				vi[i] = vi[0].GetArg(i, ";", true, true);
			}
			string text = "";
			text = text.AddStr(vi[1] + " : not is in 'o' or 'c'", "\r\n\r\n", false, !vi[1].IsIn(new string[] { "o", "c" }));
			text = text.AddStr(vi[2] + " : not is is valid date", "\r\n\r\n", false, !vi[2].IsDateTime());
			text = text.AddStr(vi[3] + " : not is is valid time", "\r\n\r\n", false, !vi[3].IsDateTime());
			text = text.AddStr(vi[4] + " : not is is number", "\r\n\r\n", false, !vi[4].IsInt());
			text = text.AddStr("Machine name is empty", "\r\n\r\n", false, VsX.nvs(vi[5]));
			text = text.AddStr("User name is empty", "\r\n\r\n", false, VsX.nvs(vi[6]));
			if (VsX.nvs(text)) {
				this.DevLogIsValid = true;
				this.IsOpen = vi[1] == "o";
				this.Time = (vi[2] + " " + vi[3]).ToDate(default(DateTime));
				this.Ver = vi[4].ToInt();
				this.PcName = vi[5];
				this.User = vi[6];
			}
			// The Visual Studio check runs after parsing, so it blocks the result even when the
			// log is valid. CkVS starts true and is not changed in this class.
			text = text.AddStr("Visual Studio is running close VS (if it persists, restart windows)", "\r\n\r\n", false, this.CkVS && SysIdentity.IsVSopened);
			if (VsX.vs(text)) {
				return text;
			}
			// In isAirMgt mode a closed version is refused, and an open one passes only if this PC
			// opened it. Without isAirMgt, an open version passes only for this PC and a closed
			// one always passes.
			if (isAirMgt && this.IsOpen) {
				return this.OpenByOther;
			}
			if (isAirMgt && this.IsClose) {
				return string.Format("Version must been opened to proceed. Tip!: Open ver {0}", this.VerNxt);
			}
			if (!this.IsClose) {
				return this.OpenByOther;
			}
			return "";
		}
		private bool CkVS { get; set; } = true;

		private const byte Cols = 6;
		private readonly string[] vi = new string[7];
	}
}
