using System.Collections.Generic;
using TORVITRA.Core.BitBytes;
using TORVITRA.Core.Mails.Pop3;
using TORVITRA.Core.Mails.Smtp;

namespace Filesaver.UI.Forms
{
	/// <summary>
	/// The settings of Filesaver and its Monitor, kept in XML by AppTools.Smgt. A new record holds every default but
	/// Lic and Identifier, which AppTools.Defs fills in on the first run.
	/// </summary>
	public sealed class Settings
	{
		#region identity & licence

		/// <summary>
		/// The licence cipher; "" loads the default one.
		/// </summary>
		public string Lic { get; set; } = "";

		/// <summary>
		/// Names the job in the monitor file and the mail subject.
		/// </summary>
		public string Identifier { get; set; } = "";

		public string Group { get; set; } = "";

		public string Alias { get; set; } = "";

		#endregion
		#region folders & programs

		/// <summary>
		/// The folders backed up: one archive each.
		/// </summary>
		public List<string> Sources { get; set; } = new();

		/// <summary>
		/// The folders the numbered backup folders are made in.
		/// </summary>
		public List<string> Destinations { get; set; } = new();

		/// <summary>
		/// "service[:timeout in ms]": stopped before the backup and started after it.
		/// </summary>
		public List<string> WinSrvs { get; set; } = new();

		/// <summary>
		/// "process[:wait in seconds]": closed before the backup.
		/// </summary>
		public List<string> PrgClose { get; set; } = new();

		/// <summary>
		/// Folders and files left out of the archives.
		/// </summary>
		public List<string> Excluded { get; set; } = new();

		/// <summary>
		/// "file;args;wait;check" each: run before and after the whole job, and just around the backup itself.
		/// </summary>
		public List<string> ExecuteBefore { get; set; } = new();

		public List<string> ExecuteAfter { get; set; } = new();

		public List<string> ExecuteBeforeInner { get; set; } = new();

		public List<string> ExecuteAfterInner { get; set; } = new();

		#endregion
		#region zip

		/// <summary>
		/// 1 ZipICS, 2 ZipXceed, 3 ZipRebex.
		/// </summary>
		public byte ZipEngine { get; set; } = 1;

		/// <summary>
		/// 0 none, 1 lowest, 2 normal, 3 highest.
		/// </summary>
		public byte ZipLevel { get; set; } = 2;

		public string ZipPwd { get; set; } = AppCnsts.DefZipPwd;

		public string ZipExt { get; set; } = ".zip";

		public bool BatchProcessing { get; set; } = true;

		public bool OrderByFoFi { get; set; }

		/// <summary>
		/// The size of each part of a split archive in gigabytes; 0 writes one archive.
		/// </summary>
		public int SpanningSize { get; set; }

		/// <summary>
		/// The zip engine's temporary folder; "" for the system's.
		/// </summary>
		public string TempFolder { get; set; } = "";

		public bool UseVSS { get; set; }

		#endregion
		#region backups & limits

		/// <summary>
		/// The numbered backups kept in each destination.
		/// </summary>
		public int CountOfBackups { get; set; } = 10;

		/// <summary>
		/// The counts and size a backup is expected within; null or 0 for no limit.
		/// </summary>
		public int? FilesLimitDown { get; set; }

		public int? FilesLimitUp { get; set; }

		public int? FoldersLimitDown { get; set; }

		public int? FoldersLimitUp { get; set; }

		public long? SizeLimitDown { get; set; }

		public long? SizeLimitUp { get; set; }

		/// <summary>
		/// The unit of SizeLimitDown and SizeLimitUp.
		/// </summary>
		public BitUnit SizeUnit { get; set; } = BitUnit.GigaBytes;

		/// <summary>
		/// The state Windows is put in after the backup (WinStateModes); 0 none.
		/// </summary>
		public byte AfterBackupWsm { get; set; }

		public bool SendToRecycler { get; set; }

		#endregion
		#region mail & monitor

		public bool SendMail { get; set; }

		/// <summary>
		/// The account and recipients of the backup reports.
		/// </summary>
		public SmtpRec SmtpRec { get; set; } = new();

		/// <summary>
		/// The jobs the Monitor watches.
		/// </summary>
		public List<MonitorRec> MonitorList { get; set; } = new();

		/// <summary>
		/// The mailboxes the Monitor reads the reports from.
		/// </summary>
		public List<Pop3Rec> Pop3List { get; set; } = new();

		#endregion
	}
}
