using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTab;

using TORVITRA.Core.UI.Ctrls;

namespace Filesaver.Monitor
  {
  partial class FilesaverStgs
    {
    IContainer components;
    Ktab Tabs;
    XtraTabPage P1;
    Klab L1;
    Ktxt Identifier;
    Klab L2;
    Ktxt Group;
    Klab L3;
    Ktxt Alias;
    Klab L4;
    Kint CountOfBackups;
    Klab L5;
    Kck SendToRecycler;
    Klab L6;
    Kcmb AfterBackupWsm;
    Klab L7;
    Kmem Sources;
    Klab L8;
    Kmem Destinations;
    Klab L9;
    Kmem Excluded;
    XtraTabPage P2;
    Klab L10;
    Kmem WinSrvs;
    Klab L11;
    Kmem PrgClose;
    Klab L12;
    Kmem ExecuteBefore;
    Klab L13;
    Kmem ExecuteBeforeInner;
    Klab L14;
    Kmem ExecuteAfterInner;
    Klab L15;
    Kmem ExecuteAfter;
    XtraTabPage P3;
    Klab L16;
    Kcmb ZipEngine;
    Klab L17;
    Kcmb ZipLevel;
    Klab L18;
    Ktxt ZipPwd;
    Klab L19;
    Ktxt ZipExt;
    Klab L20;
    Kint SpanningSize;
    Klab L21;
    Ktxt TempFolder;
    Klab L22;
    Kck BatchProcessing;
    Klab L23;
    Kck OrderByFoFi;
    Klab L24;
    Kck UseVSS;
    XtraTabPage P4;
    Klab L25;
    Kint FilesLimitDown;
    Klab L26;
    Kint FilesLimitUp;
    Klab L27;
    Kint FoldersLimitDown;
    Klab L28;
    Kint FoldersLimitUp;
    Klab L29;
    Knum SizeLimitDown;
    Klab L30;
    Knum SizeLimitUp;
    Klab L31;
    Kcmb SizeUnit;
    XtraTabPage P5;
    Klab L32;
    Kck SendMail;
    Klab L33;
    Ktxt Sender;
    Klab L34;
    Ktxt SmtpServer;
    Klab L35;
    Kint SmtpPort;
    Klab L36;
    Kcmb SmtpEncConn;
    Klab L37;
    Ktxt SmtpUserName;
    Klab L38;
    Ktxt SmtpPassword;
    Klab L39;
    Kmem Recipients;
    Klab L40;
    Kmem Bccs;
    XtraTabPage P6;
    Klab L41;
    Kcmb Pop3Sel;
    Klab L42;
    Ktxt Pop3Alias;
    Klab L43;
    Ktxt Pop3Mail;
    Klab L44;
    Ktxt Pop3Server;
    Klab L45;
    Kint Pop3Port;
    Klab L46;
    Kcmb Pop3EncConn;
    Klab L47;
    Ktxt Pop3UserName;
    Klab L48;
    Ktxt Pop3Password;
    Klab L49;
    Kint Pop3Timeout;
    Kubi Pop3New;
    Kubi Pop3Del;
    Kubi MonitorJobs;
    Kubi K1;
    Kubi K2;
    protected override void Dispose( bool disposing )
      {
      if ( disposing && components != null )
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }
    void InitializeComponent()
      {
      Tabs = new Ktab();
      P1 = new XtraTabPage();
      L1 = new Klab();
      Identifier = new Ktxt();
      L2 = new Klab();
      Group = new Ktxt();
      L3 = new Klab();
      Alias = new Ktxt();
      L4 = new Klab();
      CountOfBackups = new Kint();
      L5 = new Klab();
      SendToRecycler = new Kck();
      L6 = new Klab();
      AfterBackupWsm = new Kcmb();
      L7 = new Klab();
      Sources = new Kmem();
      L8 = new Klab();
      Destinations = new Kmem();
      L9 = new Klab();
      Excluded = new Kmem();
      P2 = new XtraTabPage();
      L10 = new Klab();
      WinSrvs = new Kmem();
      L11 = new Klab();
      PrgClose = new Kmem();
      L12 = new Klab();
      ExecuteBefore = new Kmem();
      L13 = new Klab();
      ExecuteBeforeInner = new Kmem();
      L14 = new Klab();
      ExecuteAfterInner = new Kmem();
      L15 = new Klab();
      ExecuteAfter = new Kmem();
      P3 = new XtraTabPage();
      L16 = new Klab();
      ZipEngine = new Kcmb();
      L17 = new Klab();
      ZipLevel = new Kcmb();
      L18 = new Klab();
      ZipPwd = new Ktxt();
      L19 = new Klab();
      ZipExt = new Ktxt();
      L20 = new Klab();
      SpanningSize = new Kint();
      L21 = new Klab();
      TempFolder = new Ktxt();
      L22 = new Klab();
      BatchProcessing = new Kck();
      L23 = new Klab();
      OrderByFoFi = new Kck();
      L24 = new Klab();
      UseVSS = new Kck();
      P4 = new XtraTabPage();
      L25 = new Klab();
      FilesLimitDown = new Kint();
      L26 = new Klab();
      FilesLimitUp = new Kint();
      L27 = new Klab();
      FoldersLimitDown = new Kint();
      L28 = new Klab();
      FoldersLimitUp = new Kint();
      L29 = new Klab();
      SizeLimitDown = new Knum();
      L30 = new Klab();
      SizeLimitUp = new Knum();
      L31 = new Klab();
      SizeUnit = new Kcmb();
      P5 = new XtraTabPage();
      L32 = new Klab();
      SendMail = new Kck();
      L33 = new Klab();
      Sender = new Ktxt();
      L34 = new Klab();
      SmtpServer = new Ktxt();
      L35 = new Klab();
      SmtpPort = new Kint();
      L36 = new Klab();
      SmtpEncConn = new Kcmb();
      L37 = new Klab();
      SmtpUserName = new Ktxt();
      L38 = new Klab();
      SmtpPassword = new Ktxt();
      L39 = new Klab();
      Recipients = new Kmem();
      L40 = new Klab();
      Bccs = new Kmem();
      P6 = new XtraTabPage();
      L41 = new Klab();
      Pop3Sel = new Kcmb();
      L42 = new Klab();
      Pop3Alias = new Ktxt();
      L43 = new Klab();
      Pop3Mail = new Ktxt();
      L44 = new Klab();
      Pop3Server = new Ktxt();
      L45 = new Klab();
      Pop3Port = new Kint();
      L46 = new Klab();
      Pop3EncConn = new Kcmb();
      L47 = new Klab();
      Pop3UserName = new Ktxt();
      L48 = new Klab();
      Pop3Password = new Ktxt();
      L49 = new Klab();
      Pop3Timeout = new Kint();
      Pop3New = new Kubi();
      Pop3Del = new Kubi();
      MonitorJobs = new Kubi();
      K1 = new Kubi();
      K2 = new Kubi();
      ((ISupportInitialize)Tabs).BeginInit();
      SuspendLayout();

      L1.Location = new Point(12, 12);
      L1.Name = "L1";
      L1.Size = new Size(170, 26);
      L1.TabIndex = 0;
      L1.Value = "Identifier:";

      Identifier.Location = new Point(190, 12);
      Identifier.Name = "Identifier";
      Identifier.Size = new Size(280, 26);
      Identifier.TabIndex = 1;

      L2.Location = new Point(12, 44);
      L2.Name = "L2";
      L2.Size = new Size(170, 26);
      L2.TabIndex = 0;
      L2.Value = "Group:";

      Group.Location = new Point(190, 44);
      Group.Name = "Group";
      Group.Size = new Size(280, 26);
      Group.TabIndex = 2;

      L3.Location = new Point(12, 76);
      L3.Name = "L3";
      L3.Size = new Size(170, 26);
      L3.TabIndex = 0;
      L3.Value = "Alias:";

      Alias.Location = new Point(190, 76);
      Alias.Name = "Alias";
      Alias.Size = new Size(280, 26);
      Alias.TabIndex = 3;

      L4.Location = new Point(12, 108);
      L4.Name = "L4";
      L4.Size = new Size(170, 26);
      L4.TabIndex = 0;
      L4.Value = "Backups kept:";

      CountOfBackups.Location = new Point(190, 108);
      CountOfBackups.Name = "CountOfBackups";
      CountOfBackups.OutLimitsText = null;
      CountOfBackups.Size = new Size(90, 26);
      CountOfBackups.TabIndex = 4;

      L5.Location = new Point(12, 140);
      L5.Name = "L5";
      L5.Size = new Size(170, 26);
      L5.TabIndex = 0;
      L5.Value = "To recycle bin:";

      SendToRecycler.Location = new Point(190, 140);
      SendToRecycler.Name = "SendToRecycler";
      SendToRecycler.Size = new Size(18, 26);
      SendToRecycler.TabIndex = 5;

      L6.Location = new Point(12, 172);
      L6.Name = "L6";
      L6.Size = new Size(170, 26);
      L6.TabIndex = 0;
      L6.Value = "After backup:";

      AfterBackupWsm.Location = new Point(190, 172);
      AfterBackupWsm.Name = "AfterBackupWsm";
      AfterBackupWsm.Size = new Size(280, 26);
      AfterBackupWsm.TabIndex = 6;

      L7.Location = new Point(490, 12);
      L7.Name = "L7";
      L7.Size = new Size(170, 26);
      L7.TabIndex = 0;
      L7.Value = "Sources:";

      Sources.Location = new Point(668, 12);
      Sources.Name = "Sources";
      Sources.Size = new Size(280, 122);
      Sources.TabIndex = 7;

      L8.Location = new Point(490, 142);
      L8.Name = "L8";
      L8.Size = new Size(170, 26);
      L8.TabIndex = 0;
      L8.Value = "Destinations:";

      Destinations.Location = new Point(668, 142);
      Destinations.Name = "Destinations";
      Destinations.Size = new Size(280, 122);
      Destinations.TabIndex = 8;

      L9.Location = new Point(490, 272);
      L9.Name = "L9";
      L9.Size = new Size(170, 26);
      L9.TabIndex = 0;
      L9.Value = "Excluded:";

      Excluded.Location = new Point(668, 272);
      Excluded.Name = "Excluded";
      Excluded.Size = new Size(280, 122);
      Excluded.TabIndex = 9;

      P1.Controls.Add(L1);
      P1.Controls.Add(Identifier);
      P1.Controls.Add(L2);
      P1.Controls.Add(Group);
      P1.Controls.Add(L3);
      P1.Controls.Add(Alias);
      P1.Controls.Add(L4);
      P1.Controls.Add(CountOfBackups);
      P1.Controls.Add(L5);
      P1.Controls.Add(SendToRecycler);
      P1.Controls.Add(L6);
      P1.Controls.Add(AfterBackupWsm);
      P1.Controls.Add(L7);
      P1.Controls.Add(Sources);
      P1.Controls.Add(L8);
      P1.Controls.Add(Destinations);
      P1.Controls.Add(L9);
      P1.Controls.Add(Excluded);
      P1.Name = "P1";
      P1.Text = "Job";

      L10.Location = new Point(12, 12);
      L10.Name = "L10";
      L10.Size = new Size(170, 26);
      L10.TabIndex = 0;
      L10.Value = "Services to stop:";

      WinSrvs.Location = new Point(190, 12);
      WinSrvs.Name = "WinSrvs";
      WinSrvs.Size = new Size(280, 122);
      WinSrvs.TabIndex = 10;

      L11.Location = new Point(12, 142);
      L11.Name = "L11";
      L11.Size = new Size(170, 26);
      L11.TabIndex = 0;
      L11.Value = "Programs to close:";

      PrgClose.Location = new Point(190, 142);
      PrgClose.Name = "PrgClose";
      PrgClose.Size = new Size(280, 122);
      PrgClose.TabIndex = 11;

      L12.Location = new Point(12, 272);
      L12.Name = "L12";
      L12.Size = new Size(170, 26);
      L12.TabIndex = 0;
      L12.Value = "Run first:";

      ExecuteBefore.Location = new Point(190, 272);
      ExecuteBefore.Name = "ExecuteBefore";
      ExecuteBefore.Size = new Size(280, 122);
      ExecuteBefore.TabIndex = 12;

      L13.Location = new Point(490, 12);
      L13.Name = "L13";
      L13.Size = new Size(170, 26);
      L13.TabIndex = 0;
      L13.Value = "Run before backup:";

      ExecuteBeforeInner.Location = new Point(668, 12);
      ExecuteBeforeInner.Name = "ExecuteBeforeInner";
      ExecuteBeforeInner.Size = new Size(280, 122);
      ExecuteBeforeInner.TabIndex = 13;

      L14.Location = new Point(490, 142);
      L14.Name = "L14";
      L14.Size = new Size(170, 26);
      L14.TabIndex = 0;
      L14.Value = "Run after backup:";

      ExecuteAfterInner.Location = new Point(668, 142);
      ExecuteAfterInner.Name = "ExecuteAfterInner";
      ExecuteAfterInner.Size = new Size(280, 122);
      ExecuteAfterInner.TabIndex = 14;

      L15.Location = new Point(490, 272);
      L15.Name = "L15";
      L15.Size = new Size(170, 26);
      L15.TabIndex = 0;
      L15.Value = "Run last:";

      ExecuteAfter.Location = new Point(668, 272);
      ExecuteAfter.Name = "ExecuteAfter";
      ExecuteAfter.Size = new Size(280, 122);
      ExecuteAfter.TabIndex = 15;

      P2.Controls.Add(L10);
      P2.Controls.Add(WinSrvs);
      P2.Controls.Add(L11);
      P2.Controls.Add(PrgClose);
      P2.Controls.Add(L12);
      P2.Controls.Add(ExecuteBefore);
      P2.Controls.Add(L13);
      P2.Controls.Add(ExecuteBeforeInner);
      P2.Controls.Add(L14);
      P2.Controls.Add(ExecuteAfterInner);
      P2.Controls.Add(L15);
      P2.Controls.Add(ExecuteAfter);
      P2.Name = "P2";
      P2.Text = "Programs";

      L16.Location = new Point(12, 12);
      L16.Name = "L16";
      L16.Size = new Size(170, 26);
      L16.TabIndex = 0;
      L16.Value = "Zip engine:";

      ZipEngine.Location = new Point(190, 12);
      ZipEngine.Name = "ZipEngine";
      ZipEngine.Size = new Size(280, 26);
      ZipEngine.TabIndex = 16;

      L17.Location = new Point(12, 44);
      L17.Name = "L17";
      L17.Size = new Size(170, 26);
      L17.TabIndex = 0;
      L17.Value = "Compression:";

      ZipLevel.Location = new Point(190, 44);
      ZipLevel.Name = "ZipLevel";
      ZipLevel.Size = new Size(280, 26);
      ZipLevel.TabIndex = 17;

      L18.Location = new Point(12, 76);
      L18.Name = "L18";
      L18.Size = new Size(170, 26);
      L18.TabIndex = 0;
      L18.Value = "Password:";

      ZipPwd.Location = new Point(190, 76);
      ZipPwd.Name = "ZipPwd";
      ZipPwd.PwdMask = true;
      ZipPwd.Size = new Size(280, 26);
      ZipPwd.TabIndex = 18;

      L19.Location = new Point(12, 108);
      L19.Name = "L19";
      L19.Size = new Size(170, 26);
      L19.TabIndex = 0;
      L19.Value = "Extension:";

      ZipExt.Location = new Point(190, 108);
      ZipExt.Name = "ZipExt";
      ZipExt.Size = new Size(280, 26);
      ZipExt.TabIndex = 19;

      L20.Location = new Point(12, 140);
      L20.Name = "L20";
      L20.Size = new Size(170, 26);
      L20.TabIndex = 0;
      L20.Value = "Split size (GB):";

      SpanningSize.Location = new Point(190, 140);
      SpanningSize.Name = "SpanningSize";
      SpanningSize.OutLimitsText = null;
      SpanningSize.Size = new Size(90, 26);
      SpanningSize.TabIndex = 20;

      L21.Location = new Point(12, 172);
      L21.Name = "L21";
      L21.Size = new Size(170, 26);
      L21.TabIndex = 0;
      L21.Value = "Temporary folder:";

      TempFolder.Location = new Point(190, 172);
      TempFolder.Name = "TempFolder";
      TempFolder.Size = new Size(280, 26);
      TempFolder.TabIndex = 21;

      L22.Location = new Point(490, 12);
      L22.Name = "L22";
      L22.Size = new Size(170, 26);
      L22.TabIndex = 0;
      L22.Value = "Batch processing:";

      BatchProcessing.Location = new Point(668, 12);
      BatchProcessing.Name = "BatchProcessing";
      BatchProcessing.Size = new Size(18, 26);
      BatchProcessing.TabIndex = 22;

      L23.Location = new Point(490, 44);
      L23.Name = "L23";
      L23.Size = new Size(170, 26);
      L23.TabIndex = 0;
      L23.Value = "Order by folder:";

      OrderByFoFi.Location = new Point(668, 44);
      OrderByFoFi.Name = "OrderByFoFi";
      OrderByFoFi.Size = new Size(18, 26);
      OrderByFoFi.TabIndex = 23;

      L24.Location = new Point(490, 76);
      L24.Name = "L24";
      L24.Size = new Size(170, 26);
      L24.TabIndex = 0;
      L24.Value = "Shadow copies:";

      UseVSS.Location = new Point(668, 76);
      UseVSS.Name = "UseVSS";
      UseVSS.Size = new Size(18, 26);
      UseVSS.TabIndex = 24;

      P3.Controls.Add(L16);
      P3.Controls.Add(ZipEngine);
      P3.Controls.Add(L17);
      P3.Controls.Add(ZipLevel);
      P3.Controls.Add(L18);
      P3.Controls.Add(ZipPwd);
      P3.Controls.Add(L19);
      P3.Controls.Add(ZipExt);
      P3.Controls.Add(L20);
      P3.Controls.Add(SpanningSize);
      P3.Controls.Add(L21);
      P3.Controls.Add(TempFolder);
      P3.Controls.Add(L22);
      P3.Controls.Add(BatchProcessing);
      P3.Controls.Add(L23);
      P3.Controls.Add(OrderByFoFi);
      P3.Controls.Add(L24);
      P3.Controls.Add(UseVSS);
      P3.Name = "P3";
      P3.Text = "Zip";

      L25.Location = new Point(12, 12);
      L25.Name = "L25";
      L25.Size = new Size(170, 26);
      L25.TabIndex = 0;
      L25.Value = "Files at least:";

      FilesLimitDown.Location = new Point(190, 12);
      FilesLimitDown.Name = "FilesLimitDown";
      FilesLimitDown.OutLimitsText = null;
      FilesLimitDown.Size = new Size(90, 26);
      FilesLimitDown.TabIndex = 25;

      L26.Location = new Point(12, 44);
      L26.Name = "L26";
      L26.Size = new Size(170, 26);
      L26.TabIndex = 0;
      L26.Value = "Files at most:";

      FilesLimitUp.Location = new Point(190, 44);
      FilesLimitUp.Name = "FilesLimitUp";
      FilesLimitUp.OutLimitsText = null;
      FilesLimitUp.Size = new Size(90, 26);
      FilesLimitUp.TabIndex = 26;

      L27.Location = new Point(12, 76);
      L27.Name = "L27";
      L27.Size = new Size(170, 26);
      L27.TabIndex = 0;
      L27.Value = "Folders at least:";

      FoldersLimitDown.Location = new Point(190, 76);
      FoldersLimitDown.Name = "FoldersLimitDown";
      FoldersLimitDown.OutLimitsText = null;
      FoldersLimitDown.Size = new Size(90, 26);
      FoldersLimitDown.TabIndex = 27;

      L28.Location = new Point(12, 108);
      L28.Name = "L28";
      L28.Size = new Size(170, 26);
      L28.TabIndex = 0;
      L28.Value = "Folders at most:";

      FoldersLimitUp.Location = new Point(190, 108);
      FoldersLimitUp.Name = "FoldersLimitUp";
      FoldersLimitUp.OutLimitsText = null;
      FoldersLimitUp.Size = new Size(90, 26);
      FoldersLimitUp.TabIndex = 28;

      L29.Location = new Point(490, 12);
      L29.Name = "L29";
      L29.Size = new Size(170, 26);
      L29.TabIndex = 0;
      L29.Value = "Size at least:";

      SizeLimitDown.Location = new Point(668, 12);
      SizeLimitDown.Name = "SizeLimitDown";
      SizeLimitDown.Digits = 0;
      SizeLimitDown.ShowThousandSseparator = true;
      SizeLimitDown.OutLimitsText = null;
      SizeLimitDown.Size = new Size(120, 26);
      SizeLimitDown.TabIndex = 29;

      L30.Location = new Point(490, 44);
      L30.Name = "L30";
      L30.Size = new Size(170, 26);
      L30.TabIndex = 0;
      L30.Value = "Size at most:";

      SizeLimitUp.Location = new Point(668, 44);
      SizeLimitUp.Name = "SizeLimitUp";
      SizeLimitUp.Digits = 0;
      SizeLimitUp.ShowThousandSseparator = true;
      SizeLimitUp.OutLimitsText = null;
      SizeLimitUp.Size = new Size(120, 26);
      SizeLimitUp.TabIndex = 30;

      L31.Location = new Point(490, 76);
      L31.Name = "L31";
      L31.Size = new Size(170, 26);
      L31.TabIndex = 0;
      L31.Value = "Size unit:";

      SizeUnit.Location = new Point(668, 76);
      SizeUnit.Name = "SizeUnit";
      SizeUnit.Size = new Size(280, 26);
      SizeUnit.TabIndex = 31;

      P4.Controls.Add(L25);
      P4.Controls.Add(FilesLimitDown);
      P4.Controls.Add(L26);
      P4.Controls.Add(FilesLimitUp);
      P4.Controls.Add(L27);
      P4.Controls.Add(FoldersLimitDown);
      P4.Controls.Add(L28);
      P4.Controls.Add(FoldersLimitUp);
      P4.Controls.Add(L29);
      P4.Controls.Add(SizeLimitDown);
      P4.Controls.Add(L30);
      P4.Controls.Add(SizeLimitUp);
      P4.Controls.Add(L31);
      P4.Controls.Add(SizeUnit);
      P4.Name = "P4";
      P4.Text = "Limits";

      L32.Location = new Point(12, 12);
      L32.Name = "L32";
      L32.Size = new Size(170, 26);
      L32.TabIndex = 0;
      L32.Value = "Send reports:";

      SendMail.Location = new Point(190, 12);
      SendMail.Name = "SendMail";
      SendMail.Size = new Size(18, 26);
      SendMail.TabIndex = 32;

      L33.Location = new Point(12, 44);
      L33.Name = "L33";
      L33.Size = new Size(170, 26);
      L33.TabIndex = 0;
      L33.Value = "Sender:";

      Sender.Location = new Point(190, 44);
      Sender.Name = "Sender";
      Sender.Size = new Size(280, 26);
      Sender.TabIndex = 33;

      L34.Location = new Point(12, 76);
      L34.Name = "L34";
      L34.Size = new Size(170, 26);
      L34.TabIndex = 0;
      L34.Value = "SMTP server:";

      SmtpServer.Location = new Point(190, 76);
      SmtpServer.Name = "SmtpServer";
      SmtpServer.Size = new Size(280, 26);
      SmtpServer.TabIndex = 34;

      L35.Location = new Point(12, 108);
      L35.Name = "L35";
      L35.Size = new Size(170, 26);
      L35.TabIndex = 0;
      L35.Value = "Port:";

      SmtpPort.Location = new Point(190, 108);
      SmtpPort.Name = "SmtpPort";
      SmtpPort.OutLimitsText = null;
      SmtpPort.Size = new Size(90, 26);
      SmtpPort.TabIndex = 35;

      L36.Location = new Point(12, 140);
      L36.Name = "L36";
      L36.Size = new Size(170, 26);
      L36.TabIndex = 0;
      L36.Value = "Security:";

      SmtpEncConn.Location = new Point(190, 140);
      SmtpEncConn.Name = "SmtpEncConn";
      SmtpEncConn.Size = new Size(280, 26);
      SmtpEncConn.TabIndex = 36;

      L37.Location = new Point(12, 172);
      L37.Name = "L37";
      L37.Size = new Size(170, 26);
      L37.TabIndex = 0;
      L37.Value = "User name:";

      SmtpUserName.Location = new Point(190, 172);
      SmtpUserName.Name = "SmtpUserName";
      SmtpUserName.Size = new Size(280, 26);
      SmtpUserName.TabIndex = 37;

      L38.Location = new Point(12, 204);
      L38.Name = "L38";
      L38.Size = new Size(170, 26);
      L38.TabIndex = 0;
      L38.Value = "Password:";

      SmtpPassword.Location = new Point(190, 204);
      SmtpPassword.Name = "SmtpPassword";
      SmtpPassword.PwdMask = true;
      SmtpPassword.Size = new Size(280, 26);
      SmtpPassword.TabIndex = 38;

      L39.Location = new Point(490, 12);
      L39.Name = "L39";
      L39.Size = new Size(170, 26);
      L39.TabIndex = 0;
      L39.Value = "Recipients:";

      Recipients.Location = new Point(668, 12);
      Recipients.Name = "Recipients";
      Recipients.Size = new Size(280, 186);
      Recipients.TabIndex = 39;

      L40.Location = new Point(490, 206);
      L40.Name = "L40";
      L40.Size = new Size(170, 26);
      L40.TabIndex = 0;
      L40.Value = "Bcc:";

      Bccs.Location = new Point(668, 206);
      Bccs.Name = "Bccs";
      Bccs.Size = new Size(280, 122);
      Bccs.TabIndex = 40;

      P5.Controls.Add(L32);
      P5.Controls.Add(SendMail);
      P5.Controls.Add(L33);
      P5.Controls.Add(Sender);
      P5.Controls.Add(L34);
      P5.Controls.Add(SmtpServer);
      P5.Controls.Add(L35);
      P5.Controls.Add(SmtpPort);
      P5.Controls.Add(L36);
      P5.Controls.Add(SmtpEncConn);
      P5.Controls.Add(L37);
      P5.Controls.Add(SmtpUserName);
      P5.Controls.Add(L38);
      P5.Controls.Add(SmtpPassword);
      P5.Controls.Add(L39);
      P5.Controls.Add(Recipients);
      P5.Controls.Add(L40);
      P5.Controls.Add(Bccs);
      P5.Name = "P5";
      P5.Text = "Mail";

      L41.Location = new Point(12, 12);
      L41.Name = "L41";
      L41.Size = new Size(170, 26);
      L41.TabIndex = 0;
      L41.Value = "Mailbox:";

      Pop3Sel.Location = new Point(190, 12);
      Pop3Sel.Name = "Pop3Sel";
      Pop3Sel.Size = new Size(280, 26);
      Pop3Sel.TabIndex = 41;

      L42.Location = new Point(12, 44);
      L42.Name = "L42";
      L42.Size = new Size(170, 26);
      L42.TabIndex = 0;
      L42.Value = "Alias:";

      Pop3Alias.Location = new Point(190, 44);
      Pop3Alias.Name = "Pop3Alias";
      Pop3Alias.Size = new Size(280, 26);
      Pop3Alias.TabIndex = 42;

      L43.Location = new Point(12, 76);
      L43.Name = "L43";
      L43.Size = new Size(170, 26);
      L43.TabIndex = 0;
      L43.Value = "Mail:";

      Pop3Mail.Location = new Point(190, 76);
      Pop3Mail.Name = "Pop3Mail";
      Pop3Mail.Size = new Size(280, 26);
      Pop3Mail.TabIndex = 43;

      L44.Location = new Point(12, 108);
      L44.Name = "L44";
      L44.Size = new Size(170, 26);
      L44.TabIndex = 0;
      L44.Value = "POP3 server:";

      Pop3Server.Location = new Point(190, 108);
      Pop3Server.Name = "Pop3Server";
      Pop3Server.Size = new Size(280, 26);
      Pop3Server.TabIndex = 44;

      L45.Location = new Point(12, 140);
      L45.Name = "L45";
      L45.Size = new Size(170, 26);
      L45.TabIndex = 0;
      L45.Value = "Port:";

      Pop3Port.Location = new Point(190, 140);
      Pop3Port.Name = "Pop3Port";
      Pop3Port.OutLimitsText = null;
      Pop3Port.Size = new Size(90, 26);
      Pop3Port.TabIndex = 45;

      L46.Location = new Point(12, 172);
      L46.Name = "L46";
      L46.Size = new Size(170, 26);
      L46.TabIndex = 0;
      L46.Value = "Security:";

      Pop3EncConn.Location = new Point(190, 172);
      Pop3EncConn.Name = "Pop3EncConn";
      Pop3EncConn.Size = new Size(280, 26);
      Pop3EncConn.TabIndex = 46;

      L47.Location = new Point(12, 204);
      L47.Name = "L47";
      L47.Size = new Size(170, 26);
      L47.TabIndex = 0;
      L47.Value = "User name:";

      Pop3UserName.Location = new Point(190, 204);
      Pop3UserName.Name = "Pop3UserName";
      Pop3UserName.Size = new Size(280, 26);
      Pop3UserName.TabIndex = 47;

      L48.Location = new Point(12, 236);
      L48.Name = "L48";
      L48.Size = new Size(170, 26);
      L48.TabIndex = 0;
      L48.Value = "Password:";

      Pop3Password.Location = new Point(190, 236);
      Pop3Password.Name = "Pop3Password";
      Pop3Password.PwdMask = true;
      Pop3Password.Size = new Size(280, 26);
      Pop3Password.TabIndex = 48;

      L49.Location = new Point(12, 268);
      L49.Name = "L49";
      L49.Size = new Size(170, 26);
      L49.TabIndex = 0;
      L49.Value = "Timeout (ms):";

      Pop3Timeout.Location = new Point(190, 268);
      Pop3Timeout.Name = "Pop3Timeout";
      Pop3Timeout.OutLimitsText = null;
      Pop3Timeout.Size = new Size(90, 26);
      Pop3Timeout.TabIndex = 49;

      Pop3New.Location = new Point(668, 12);
      Pop3New.Name = "Pop3New";
      Pop3New.Size = new Size(160, 32);
      Pop3New.TabIndex = 50;
      Pop3New.Value = "New mailbox";
      Pop3New.Klik += Pop3New_Klik;

      Pop3Del.Location = new Point(668, 50);
      Pop3Del.Name = "Pop3Del";
      Pop3Del.Size = new Size(160, 32);
      Pop3Del.TabIndex = 51;
      Pop3Del.Value = "Delete mailbox";
      Pop3Del.Klik += Pop3Del_Klik;

      MonitorJobs.Location = new Point(668, 88);
      MonitorJobs.Name = "MonitorJobs";
      MonitorJobs.Size = new Size(160, 32);
      MonitorJobs.TabIndex = 52;
      MonitorJobs.Value = "Monitored jobs";
      MonitorJobs.Klik += MonitorJobs_Klik;

      P6.Controls.Add(L41);
      P6.Controls.Add(Pop3Sel);
      P6.Controls.Add(L42);
      P6.Controls.Add(Pop3Alias);
      P6.Controls.Add(L43);
      P6.Controls.Add(Pop3Mail);
      P6.Controls.Add(L44);
      P6.Controls.Add(Pop3Server);
      P6.Controls.Add(L45);
      P6.Controls.Add(Pop3Port);
      P6.Controls.Add(L46);
      P6.Controls.Add(Pop3EncConn);
      P6.Controls.Add(L47);
      P6.Controls.Add(Pop3UserName);
      P6.Controls.Add(L48);
      P6.Controls.Add(Pop3Password);
      P6.Controls.Add(L49);
      P6.Controls.Add(Pop3Timeout);
      P6.Controls.Add(Pop3New);
      P6.Controls.Add(Pop3Del);
      P6.Controls.Add(MonitorJobs);
      P6.Name = "P6";
      P6.Text = "Monitor";

      Tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      Tabs.Location = new Point(12, 82);
      Tabs.Name = "Tabs";
      Tabs.Size = new Size(960, 520);
      Tabs.TabIndex = 1;
      Tabs.TabPages.Add(P1);
      Tabs.TabPages.Add(P2);
      Tabs.TabPages.Add(P3);
      Tabs.TabPages.Add(P4);
      Tabs.TabPages.Add(P5);
      Tabs.TabPages.Add(P6);

      K1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      K1.Location = new Point(742, 617);
      K1.Name = "K1";
      K1.Size = new Size(110, 32);
      K1.TabIndex = 100;
      K1.Value = "Save";
      K1.Klik += K1_Klik;

      K2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      K2.Location = new Point(862, 617);
      K2.Name = "K2";
      K2.Size = new Size(110, 32);
      K2.TabIndex = 101;
      K2.Value = "Cancel";
      K2.Klik += K2_Klik;

      ClientSize = new Size(984, 661);
      Controls.Add(K2);
      Controls.Add(K1);
      Controls.Add(Tabs);
      FormBorderStyle = FormBorderStyle.Sizable;
      MaximizeBox = true;
      MinimizeBox = true;
      Name = "FilesaverStgs";
      Img3Klik += FilesaverStgs_Img3Klik;
      Load += FilesaverStgs_Load;
      Controls.SetChildIndex(Tabs, 0);
      Controls.SetChildIndex(K1, 0);
      Controls.SetChildIndex(K2, 0);
      ((ISupportInitialize)Tabs).EndInit();
      ResumeLayout(false);
      }
    }
  }
