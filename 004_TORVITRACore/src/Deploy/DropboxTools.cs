/*
 * Finds the local Dropbox folder on a developer PC and builds development paths under it. The
 * folder is looked up once and then cached.
 */
using TORVITRA.Core.FoFi;
using TORVITRA.Core.SystemTools;
using System;
using System.Text;

namespace TORVITRA.Core.Deploy {
	public static class DropboxTools {
		public static string FoDropbox {
			get {
				// An empty result is cached as well, because only null triggers a lookup. On a
				// non-dev PC the derived properties become relative paths such as
				// TORVITRA\.net\PostBuilds\.
				if (dropboxFo != null) {
					return dropboxFo;
				}
				dropboxFo = GetDropboxFo();
				return dropboxFo;
			}
		}
		public static string FoDrPostBuilds {
			get {
				return DropboxTools.FoDropbox + @"TORVITRA\.net\PostBuilds\";
			}
		}
		public static string FoDrDevLog {
			get {
				return DropboxTools.FoDropbox + @"TORVITRA\.net\Commons\MgtVers\Vers\";
			}
		}
		public static string FiDrDevLog {
			get {
				return DropboxTools.FoDrDevLog + "DevLog.txt";
			}
		}
		private static string FoDrVersInfo {
			get {
				return DropboxTools.FoDropbox + "TORVITRA\\.net\\Apps\\" + AppsPubs.RootNamespace + "\\Vers\\";
			}
		}
		public static string FiDrVersInfo {
			get {
				return DropboxTools.FoDrVersInfo + "VersInfo.txt";
			}
		}
		private static string GetDropboxFo() {
			if (!SysIdentity.IsDevPC) {
				return "";
			}
			string item = SysFoFi.FoRoAppUser + "Dropbox\\\\host.db";
			string item2 = SysFoFi.FoLoAppUser + "Dropbox\\\\host.db";
			string text = null;
			// If both host.db files exist, the local app-data one wins because it is checked
			// second. If neither exists, known PC names fall back to fixed folders.
			if (Fi.Exists(item, false, false, "")) {
				text = item;
			}
			if (Fi.Exists(item2, false, false, "")) {
				text = item2;
			}
			if (text == null) {
				switch (SysIdentity.PcName.UpCase(true, true)) {
				case "DEVBOX-A":
					return "D:\\Documents\\DevUser\\Dropbox (Personal)\\";
				case "DEVBOX-B":
					return "D:\\Documents\\DevUser\\Dropbox\\";
				default:
					return "";
				}
			}
			// The folder path is read from the second line of host.db, base64-decoded as ASCII,
			// and given a trailing backslash.
			byte[] bytes = Convert.FromBase64String(System.IO.File.ReadAllLines(text)[1]);
			return Encoding.ASCII.GetString(bytes) + "\\";
		}
		private static string dropboxFo;
	}
}
