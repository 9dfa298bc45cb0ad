/*
 * A monitoring form that downloads attachments from each configured POP3 mailbox into an
 * Attachments folder under the app folder. For every monitor record it then reads the newest
 * matching text file to set the record's Status, Time and Info. Enabled records are shown in a
 * grid. Load prepares the folder and grid, and Shown runs the first read through Reader. K1 clears
 * the results and reads again, and K2 toggles between all enabled records and only those whose
 * Info is set. The records in the settings list are changed in place and read by the grid through
 * RS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

using Filesaver;

using TORVITRA.Core;
using TORVITRA.Core.Dates;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Mails.Pop3;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.GridCtrls;
using TORVITRA.Core.WeekDays;

namespace Filesaver.Monitor {
	internal sealed partial class MonitorList : A13 {
        /// <summary>
        /// Joins the separate messages collected in a record's Info.
        /// </summary>
        private const string sep = " & ";

		/// <summary>
		/// Evaluated on each access, so a requery always sees the current settings list; ErrRS
		/// keeps enabled records that carry an Info message.
		/// </summary>
		private static IEnumerable<MonitorRec> AllRS => AppTools.Smgt.Stgs.MonitorList.Where(f => f.On); 
		private static IEnumerable<MonitorRec> ErrRS => AllRS.Where(f => f.Info != null); 
		private const string ShowAllTxt = "Show all"; 
		private const string ShowErrTxt = "Show errors"; 
		/// <summary>
		/// When true, RS yields all enabled records; when false, only those with Info.
		/// </summary>
		private bool ShowAll;
		private string AttachmentsFolder;
		private DevExGrid g;

		/// <summary>
		/// Passed to the grid as its data source, so g.Requery re-runs this choice after ShowAll
		/// changes.
		/// </summary>
		private IQueryable RS() {
			return (ShowAll ? AllRS : ErrRS).AsQueryable();
		}

		internal MonitorList() {
			InitializeComponent();
			FormTools.GridControlInit(this);
			K1.Value = "Reread";
			K2.Value = "Only errors";
			K1.Visible = false;
			K2.Visible = false;
			WD.Cls(true);
		}

		private void MonitorList_Load(object sender, EventArgs e) {
			WD.Shw();
            Text = AppsPubs.AppCaption;
            HL = "Filesaver Monitor @ " + ToX.ToStd(DateTime.Now);
            AttachmentsFolder = AppFoFi.FoApp + "Attachments\\"; 
			Fo.Create(AttachmentsFolder, true);
			Fo.Maintenance(AttachmentsFolder, 60);

			// Runs before g is created, so it must not requery here.
			InitResults(false);
			g = new DevExGrid(Kgrid) { RS= RS, ListCounter = L1, Locked = true };
            GKcolumn Order = new GKcolumn("Order", false) { HL = "Order", Width = 50 };
            GKcolumn Grp = new GKcolumn("Group", false) { HL = "Group", Width = 100 };
            GKcolumn Alias = new GKcolumn("Alias", false) { HL = "Alias", Width = 180 };
            GKcolumn Tolera = new GKcolumn("Tolerance", false) { HL = "Tolerance", Width = 50 };
            GKcolumn Status = new GKcolumn("Status", false) { HL = "Status", Width = 50 };
            GKcolumn Time = new GKcolumn("Time", false) { HL = "Time", AllowEdit = false , Width = 180, DTfrm = DTfrmt.Shr };
            GKcolumn Info = new GKcolumn("Info", false) { HL = "Info", Width = 380 };
            var cols = new List<GKcolumn> { Order, Grp, Alias, Tolera, Status, Time, Info };
			g.SetUpGrid(cols, Order, DevExpress.Data.ColumnSortOrder.Ascending);
			Tolera.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			Status.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
		}

		private void MainFrm_Shown(object sender, EventArgs e) {
			// The reread button appears only after a first read that passes the license check.
			if (Reader()) K1.Visible = true;
		}

        private void K1_Klik(object sender, MouseEventArgs e) {
			InitResults(true);
            Reader();
        }

        private void K2_Klik(object sender, MouseEventArgs e) {
			V.Focus();
			ShowAll = !ShowAll;
			// The label names the view the next click will switch to, so while all records are
			// shown it reads "Show errors".
			K2.Value = ShowAll ? ShowErrTxt : ShowAllTxt;
			g.Requery();
		}

		private void InitResults(bool requery) {
			ShowAll = true;
			K2.Visible = false;
			K2.Value = ShowErrTxt;

			// Clears every record, including disabled ones, so no result is left over from a
			// previous read.
			foreach (var f in AppTools.Smgt.Stgs.MonitorList) {
				f.Status = null;
				f.Time = null;
				f.Info = null;
			}
			if (requery) g.Requery();
		}

		private bool Reader() {
			Application.DoEvents();
			V.Focus();
			if (!AppTools.ChkLicMsg(false)) return false; 
			try {
				if (!ReadMails()) return false;
				ReadFiles();
            	g.Requery();
			} 
			finally { 
				WD.Cls(true);
            	V.Focus();
			}
			// The filter button is offered only when at least one enabled record has a message.
			K2.Visible = ErrRS.Any();
			return true;
		}

		private bool ReadMails() {
			foreach (var rec in AppTools.Smgt.Stgs.Pop3List) {
				// Shows the alias, and adds the masked address only when it differs from the
				// alias.
				WD.Shw($"Read from: {rec.Αlias}" + (rec.Αlias == rec.Mail ? "" : $" [{MailTools.Obfuscator(rec.Mail)}]"));
				new Pop3Eng(rec).ExtractAttachments(AttachmentsFolder, "Backup of", "monitor", AppTools.Smgt.Stgs.SmtpRec.Sender);
			}
			WD.Cls(true);
			return true;
		}

		private void ReadFiles() {
			foreach (var f in AppTools.Smgt.Stgs.MonitorList) {
				// Takes the most recently modified file matching this record's Identifier; null
				// when none exists.
				var rf = Fo.FolderItems(AttachmentsFolder, false, false, $"Monitor#{f.Identifier}#20*.txt").OrderByDescending(s => s.DateModified).ToList().FirstOrDefault();
				if (rf == null) { 
					f.Status = -1;
					f.Info = "No data (tip: Is out of tolerance)";
					continue;
				}
				using (var file = new System.IO.StreamReader(AttachmentsFolder + rf.ItemName)) {
					string line;
					int c = 0; 
					// Only the first three lines are checked: the file's own name, the status code
					// and the timestamp. Later lines are ignored.
					while ((line = file.ReadLine()) != null) {
						c++;
						switch (c) {
							case 1:
								// The first line must occur as a substring of the file name.
								if (!rf.ItemName.Contains(line)) 
                                    f.Info = $"[{line}] not in [{rf.ItemName}]";
								break;
							case 2:
								if (!line.IsInt()) f.Info = StrTools.AddStr(f.Info, $"[{line}] is not Integer", sep);
								else {
									f.Status = line.ToInt();
									// Status 0 adds no text; 2, for example, appends "Executed
									// with errors" after any earlier message, separated by sep.
									if (f.Status != 0) f.Info = StrTools.AddStr(f.Info, GetStatus((int)f.Status), sep);
								}
								break;
							case 3:
								if (!line.IsDateTime()) f.Info = StrTools.AddStr(f.Info, $"[{line}] is not datetime", sep);
								else {
									f.Time = line.ToDate();
									// Put in front, so the tolerance failure leads the Info text.
									if (!WeekdaysTools.InTolerance(f.Time.Value, f.Tolerance, f.Audit)) f.Info = StrTools.InsPrefix(f.Info, "Is out of tolerance", sep);
								}
								break;
							case 4:
								break;
							case 5:
								break;
							}
						}
					}
				}
			}

		/// <summary>
		/// Maps codes 0 to 2 to text; any other code yields null.
		/// </summary>
		private static string GetStatus(int status) {
			switch (status) {
				case 0: return "Executed successfully";
				case 1: return "Executed with warnings";
				case 2: return "Executed with errors";
			}
			return null;
		}

	}
}
