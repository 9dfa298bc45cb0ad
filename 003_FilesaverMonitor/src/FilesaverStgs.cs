using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Filesaver.UI.Forms;

using TORVITRA.Core;
using TORVITRA.Core.BitBytes;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Mails.Pop3;
using TORVITRA.Core.Mails.Smtp;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.WinInfra;

namespace Filesaver.Monitor
  {
  /// <summary>
  /// The Filesaver's settings (AppTools.Smgt.Stgs), opened by command 901. The fields show the stored values; Save
  /// writes them all back and saves the file, Cancel leaves the settings as they were. The header menu opens the
  /// monitored jobs (MonitorMgt, which saves its own changes), the licence menu (a licence changed there is kept in
  /// memory and saved with the next Save) and the SMTP test.
  /// </summary>
  internal sealed partial class FilesaverStgs : A13
    {
    /// <summary>
    /// The mailboxes as edited here, copies of the stored ones; written back on Save.
    /// </summary>
    readonly List<Pop3Rec> pop3 = new ();
    /// <summary>
    /// The mailbox shown in the Monitor page's fields (null when there is none).
    /// </summary>
    Pop3Rec pop3Shown;
    bool pop3Filling;

    static Settings Stgs => AppTools.Smgt.Stgs;

    internal FilesaverStgs()
      {
      InitializeComponent();
      }
    void FilesaverStgs_Load( object sender, EventArgs e )
      {
      Text = AppsPubs.AppCaption;
      HL = "Filesaver settings";
      Img3 = true;
      ImgTip3 = "Monitored jobs, license, SMTP test";

      AfterBackupWsm.C2 = Enumerable.Range(WinStateModes.None, WinStateModes.ShutDownIfOk + 1).Select(i => Row((byte)i, WinStateModes.ToStr((byte)i))).ToList();
      ZipEngine.C2 = new List<ColsOf<byte, string>> { Row(1, "ICSharpCode (SharpZipLib)"), Row(2, "Xceed"), Row(3, "Rebex") };
      ZipLevel.C2 = new List<ColsOf<byte, string>> { Row(0, "None"), Row(1, "Lowest"), Row(2, "Normal"), Row(3, "Highest") };
      SizeUnit.C2 = new[] { BitUnit.KiloBytes, BitUnit.MegaBytes, BitUnit.GigaBytes, BitUnit.TeraBytes }.Select(u => Row((byte)u, u.ToString())).ToList();
      SmtpEncConn.C2 = EnumRows<SmtpEncMode>();
      Pop3EncConn.C2 = EnumRows<Pop3EncMode>();

      // A backup keeps at least one copy (the Filesaver refuses 0); ports and sizes are whole positive numbers.
      CountOfBackups.SetLimits(1, 9999, "Backups kept: 1 - 9999");
      SpanningSize.SetLimits(0, 9999, "Split size: 0 (none) - 9999 GB");
      SmtpPort.SetLimits(1, ushort.MaxValue, $"Port: 1 - {ushort.MaxValue}");
      Pop3Port.SetLimits(1, ushort.MaxValue, $"Port: 1 - {ushort.MaxValue}");
      Pop3Timeout.SetLimits(1000, int.MaxValue, "Timeout: 1000 ms and up");
      // The mailbox picked in the selector is shown at once (each change of its value, not only on leaving it).
      Pop3Sel.UseDataBinding = false;
      Pop3Sel.ChangedValue += s => Pop3Show(pop3.ElementAtOrDefault(Pop3Sel.ValueInt - 1));

      ToForm();
      }

    #region settings ↔ fields
    void ToForm()
      {
      Identifier.Value = Stgs.Identifier;
      Group.Value = Stgs.Group;
      Alias.Value = Stgs.Alias;
      CountOfBackups.Value = Stgs.CountOfBackups;
      SendToRecycler.Value = Stgs.SendToRecycler;
      AfterBackupWsm.Value = Stgs.AfterBackupWsm;
      Sources.Value = Lines(Stgs.Sources);
      Destinations.Value = Lines(Stgs.Destinations);
      Excluded.Value = Lines(Stgs.Excluded);

      WinSrvs.Value = Lines(Stgs.WinSrvs);
      PrgClose.Value = Lines(Stgs.PrgClose);
      ExecuteBefore.Value = Lines(Stgs.ExecuteBefore);
      ExecuteBeforeInner.Value = Lines(Stgs.ExecuteBeforeInner);
      ExecuteAfterInner.Value = Lines(Stgs.ExecuteAfterInner);
      ExecuteAfter.Value = Lines(Stgs.ExecuteAfter);

      ZipEngine.Value = Stgs.ZipEngine;
      ZipLevel.Value = Stgs.ZipLevel;
      ZipPwd.Value = Stgs.ZipPwd;
      ZipExt.Value = Stgs.ZipExt;
      SpanningSize.Value = Stgs.SpanningSize;
      TempFolder.Value = Stgs.TempFolder;
      BatchProcessing.Value = Stgs.BatchProcessing;
      OrderByFoFi.Value = Stgs.OrderByFoFi;
      UseVSS.Value = Stgs.UseVSS;

      FilesLimitDown.Value = Stgs.FilesLimitDown;
      FilesLimitUp.Value = Stgs.FilesLimitUp;
      FoldersLimitDown.Value = Stgs.FoldersLimitDown;
      FoldersLimitUp.Value = Stgs.FoldersLimitUp;
      SizeLimitDown.Value = Stgs.SizeLimitDown;
      SizeLimitUp.Value = Stgs.SizeLimitUp;
      SizeUnit.Value = (byte)Stgs.SizeUnit;

      var smtp = Stgs.SmtpRec;
      SendMail.Value = Stgs.SendMail;
      Sender.Value = smtp.Sender;
      SmtpServer.Value = smtp.Server;
      SmtpPort.Value = smtp.Port;
      SmtpEncConn.Value = (byte)smtp.EncConn;
      SmtpUserName.Value = smtp.UserName;
      SmtpPassword.Value = smtp.Password;
      Recipients.Value = Lines(smtp.Recipients);
      Bccs.Value = Lines(smtp.Bccs);

      pop3.Clear();
      foreach ( var r in Stgs.Pop3List )
        {
        var copy = new Pop3Rec();
        r.CopyPropertiesTo(copy);
        pop3.Add(copy);
        }
      Pop3List(pop3.FirstOrDefault());
      }
    void FromForm()
      {
      Stgs.Identifier = Identifier.Value.Trim();
      Stgs.Group = Group.Value.Trim();
      Stgs.Alias = Alias.Value.Trim();
      Stgs.CountOfBackups = CountOfBackups.Value ?? Stgs.CountOfBackups;
      Stgs.SendToRecycler = SendToRecycler.Value;
      Stgs.AfterBackupWsm = AfterBackupWsm.ValueByte;
      Stgs.Sources = List(Sources.Value);
      Stgs.Destinations = List(Destinations.Value);
      Stgs.Excluded = List(Excluded.Value);

      Stgs.WinSrvs = List(WinSrvs.Value);
      Stgs.PrgClose = List(PrgClose.Value);
      Stgs.ExecuteBefore = List(ExecuteBefore.Value);
      Stgs.ExecuteBeforeInner = List(ExecuteBeforeInner.Value);
      Stgs.ExecuteAfterInner = List(ExecuteAfterInner.Value);
      Stgs.ExecuteAfter = List(ExecuteAfter.Value);

      Stgs.ZipEngine = ZipEngine.ValueByte;
      Stgs.ZipLevel = ZipLevel.ValueByte;
      Stgs.ZipPwd = ZipPwd.Value;
      Stgs.ZipExt = ZipExt.Value.Trim();
      Stgs.SpanningSize = SpanningSize.Value ?? 0;
      Stgs.TempFolder = TempFolder.Value.Trim();
      Stgs.BatchProcessing = BatchProcessing.Value;
      Stgs.OrderByFoFi = OrderByFoFi.Value;
      Stgs.UseVSS = UseVSS.Value;

      Stgs.FilesLimitDown = FilesLimitDown.Value;
      Stgs.FilesLimitUp = FilesLimitUp.Value;
      Stgs.FoldersLimitDown = FoldersLimitDown.Value;
      Stgs.FoldersLimitUp = FoldersLimitUp.Value;
      Stgs.SizeLimitDown = (long?)SizeLimitDown.Value;
      Stgs.SizeLimitUp = (long?)SizeLimitUp.Value;
      Stgs.SizeUnit = (BitUnit)SizeUnit.ValueByte;

      Stgs.SendMail = SendMail.Value;
      SmtpFromForm(Stgs.SmtpRec);

      Pop3Keep();
      byte id = 0;
      foreach ( var r in pop3 )
        {
        r.Id = ++id;
        }
      Stgs.Pop3List = pop3.ToList();
      }
    /// <summary>
    /// Writes the mail fields into a SMTP record (the stored one on Save, a new one for the test).
    /// </summary>
    void SmtpFromForm( SmtpRec smtp )
      {
      smtp.Sender = Sender.Value.Trim();
      smtp.Server = SmtpServer.Value.Trim();
      smtp.Port = (ushort)( SmtpPort.Value ?? smtp.Port );
      smtp.EncConn = (SmtpEncMode)SmtpEncConn.ValueByte;
      smtp.UserName = SmtpUserName.Value.Trim();
      smtp.Password = SmtpPassword.Value;
      smtp.Recipients.SetList(List(Recipients.Value));
      smtp.Bccs.SetList(List(Bccs.Value));
      }
    #endregion

    #region mailboxes
    /// <summary>
    /// Lists the mailboxes in the selector (numbered from 1 in list order) and shows the given one.
    /// </summary>
    void Pop3List( Pop3Rec show )
      {
      pop3Filling = true;
      Pop3Sel.C2 = pop3.Select(( r, i ) => Row((byte)( i + 1 ), VsX.vs(r.Αlias) ? r.Αlias : r.Mail ?? "")).ToList();
      pop3Filling = false;
      Pop3Show(show);
      }
    /// <summary>
    /// Keeps the fields of the mailbox shown, then shows another one (its fields empty and locked when none).
    /// </summary>
    void Pop3Show( Pop3Rec r )
      {
      if ( pop3Filling )
        {
        return;
        }
      Pop3Keep();
      pop3Shown = r;
      pop3Filling = true;
      Pop3Sel.Value = r == null ? null : (byte)( pop3.IndexOf(r) + 1 );
      pop3Filling = false;
      Pop3Alias.Value = r?.Αlias;
      Pop3Mail.Value = r?.Mail;
      Pop3Server.Value = r?.Server;
      Pop3Port.Value = r?.Port;
      Pop3EncConn.Value = r == null ? null : (byte)r.EncConn;
      Pop3UserName.Value = r?.UserName;
      Pop3Password.Value = r?.Password;
      Pop3Timeout.Value = r?.Timeout;
      foreach ( var c in new DevExUC[] { Pop3Alias, Pop3Mail, Pop3Server, Pop3Port, Pop3EncConn, Pop3UserName, Pop3Password, Pop3Timeout } )
        {
        c.ReadOnly = r == null;
        }
      Pop3Del.Enabled = r != null;
      }
    /// <summary>
    /// Writes the fields into the mailbox shown.
    /// </summary>
    void Pop3Keep()
      {
      if ( pop3Shown == null )
        {
        return;
        }
      pop3Shown.Αlias = Pop3Alias.Value.Trim();
      pop3Shown.Mail = Pop3Mail.Value.Trim();
      pop3Shown.Server = Pop3Server.Value.Trim();
      pop3Shown.Port = (ushort)( Pop3Port.Value ?? pop3Shown.Port );
      pop3Shown.EncConn = (Pop3EncMode)Pop3EncConn.ValueByte;
      pop3Shown.UserName = Pop3UserName.Value.Trim();
      pop3Shown.Password = Pop3Password.Value;
      pop3Shown.Timeout = Pop3Timeout.Value ?? pop3Shown.Timeout;
      }
    void Pop3New_Klik( object sender, MouseEventArgs e )
      {
      Pop3Keep();
      var r = new Pop3Rec { Αlias = "Mailbox " + ( pop3.Count + 1 ) };
      pop3.Add(r);
      Pop3List(r);
      Pop3Alias.Focus();
      }
    void Pop3Del_Klik( object sender, MouseEventArgs e )
      {
      if ( pop3Shown == null || ( pop3Shown.Αlias ?? pop3Shown.Mail ?? "" ).MbDelete() != DialogResult.Yes )
        {
        return;
        }
      pop3.Remove(pop3Shown);
      pop3Shown = null;
      Pop3List(pop3.FirstOrDefault());
      }
    #endregion

    #region menu & buttons
    void MonitorJobs_Klik( object sender, MouseEventArgs e ) => new MonitorMgt().Shw();
    void FilesaverStgs_Img3Klik()
      {
      KubiSelector<byte>.Shw(new Dictionary<byte, string>
        {
        { 1, "Monitored jobs" },
        { 2, "License" },
        { 3, "Test SMTP" },
        }, Selector, ImgTip3);
      }
    void Selector( byte id, string hl = "" )
      {
      switch ( id )
        {
        case 1:
          new MonitorMgt().Shw();
          break;
        case 2:
          AppTools.Lic.Mgt("Filesaver");
          break;
        case 3:
          var smtp = new SmtpRec();
          SmtpFromForm(smtp);
          MailTools.SmtpTester(smtp, true);
          break;
        }
      }
    void K1_Klik( object sender, MouseEventArgs e )
      {
      // A field left with a value out of its limits is put back by its own check when it loses the focus.
      ValidateChildren();
      FromForm();
      AppTools.Smgt.Save();
      Close();
      }
    void K2_Klik( object sender, MouseEventArgs e )
      {
      Close();
      }
    #endregion

    static ColsOf<byte, string> Row( byte id, string text ) => new (id, text);
    static List<ColsOf<byte, string>> EnumRows<T>() where T : Enum =>
      Enum.GetValues(typeof(T)).Cast<T>().Select(v => Convert.ToByte(v)).Distinct().Select(v => Row(v, Enum.ToObject(typeof(T), v).ToString())).ToList();
    /// <summary>
    /// A list of values shown one per line.
    /// </summary>
    static string Lines( IEnumerable<string> values ) => string.Join(Environment.NewLine, values ?? Enumerable.Empty<string>());
    /// <summary>
    /// The lines of a text, trimmed, without the empty ones.
    /// </summary>
    static List<string> List( string text ) =>
      ( text ?? "" ).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
    }
  }
