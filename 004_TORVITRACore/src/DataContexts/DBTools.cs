/*
 * Reports which machines are logged on to a SQL Server database. It returns an empty string when
 * none are, or when only this PC is and the caller asks to ignore it. Otherwise it returns a
 * message in Greek or English followed by the machine names, one per line.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.SqlSrv;
using TORVITRA.Core.SystemTools;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.DataContexts {
	public static class DBTools {
		public static string DBInUse(ConnBuilder conn, string dbn, bool excludeThisPC = false) {
			// When dbn.vs() is false, the database named in the connection is checked instead.
			dbn = (dbn.vs() ? dbn : conn.ConnItems.Database);
			List<string> list = SqlOpersTools.LogOnCount(conn, dbn).ToList<string>();
			int count = list.Count;
			if (count == 0) {
				return "";
			}

			if (excludeThisPC && count == 1) {
				// A single login from this PC alone counts as not in use. Two logins still produce
				// the message, even if one of them is this PC.
				if (list.All((string x) => x.AreEqual(SysIdentity.PcName))) {
					return "";
				}
			}
			string en = "Database " + dbn + " is used by " + ((count == 1) ? "this PC " : "these PCs:\r\n\r\n");
			string el = "Η βάση δεδομένων " + dbn + " χρησιμοποιείται από " + ((count == 1) ? "τον υπολογιστή " : "τους παρακάτω υπολογιστές:\r\n\r\n");
			return TxtTools.ToEn(el, en) + list.ToStrs<string>("\r\n", null, true, false, null);
		}
	}
}
