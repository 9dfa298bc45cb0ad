using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.AadeCore.Cybetix.SynSettingsMgt {
  sealed partial class SynStgsUI {
    private System.ComponentModel.IContainer components = null;

    Kubi K9;
    Klab L11;
    Klab L12;
    Klab L13;
    Ktxt SerialNumber;
    Ktxt LicenseKey;
    Ktxt LicenseEthernetKey;
    Klab L14;
    Ktxt EncryptionKey;
    Klab L24;
    Klab C2L1;
    Klab C2L2;
    System.Windows.Forms.Label label1;
    System.Windows.Forms.Label label2;
    Klab HL1;
    Klab HL2;
    Klab L21;
    Klab L22;
    Klab L23;
    Ktxt Server;
    Kck HideJavaTerminal;
    Kck Upload;
    Kimg kimg1;
    Kint AFM;
    System.Windows.Forms.Label label3;
    Klab HL3;
    Klab klab3;
    Klab klab4;
    Ktxt CompName;
    Ktxt PartnerName;
    Klab klab5;
    Klab klab6;
    Ktxt ContactNumber;
    Ktxt ContactEmail;
    Klab L31;
    Klab L33;
    Klab L32;
    Klab L34;
    Ktxt JavaFolder;
    Kimg AfmWarning;
    Kimg SnWarning;
    Kimg EncryptionKeyWarning;
    Kimg JfoWarning;
    Kimg LicenseKeyWarning;
    Kimg LicenseEthernetKeyWarning;
    Kimg UploadWarning;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.kimg1 = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.L11 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L12 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L13 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.SerialNumber = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.LicenseKey = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.LicenseEthernetKey = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.L14 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.EncryptionKey = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.L24 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.C2L1 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.C2L2 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.label3 = new System.Windows.Forms.Label();
      this.HL1 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.HL2 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L21 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L22 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L23 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.Server = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.HideJavaTerminal = new TORVITRA.Core.UI.Ctrls.Kck();
      this.Upload = new TORVITRA.Core.UI.Ctrls.Kck();
      this.AFM = new TORVITRA.Core.UI.Ctrls.Kint();
      this.HL3 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.klab3 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.klab4 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.CompName = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.PartnerName = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.klab5 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.klab6 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.ContactNumber = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.ContactEmail = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.L31 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L33 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L32 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.L34 = new TORVITRA.Core.UI.Ctrls.Klab();
      this.JavaFolder = new TORVITRA.Core.UI.Ctrls.Ktxt();
      this.AfmWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.SnWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.EncryptionKeyWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.JfoWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.LicenseKeyWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.LicenseEthernetKeyWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.UploadWarning = new TORVITRA.Core.UI.Ctrls.Kimg();
      this.K9 = new TORVITRA.Core.UI.Ctrls.Kubi();
      ((System.ComponentModel.ISupportInitialize)(this.kimg1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AfmWarning)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SnWarning)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.EncryptionKeyWarning)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.JfoWarning)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LicenseKeyWarning)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LicenseEthernetKeyWarning)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.UploadWarning)).BeginInit();
      this.SuspendLayout();
      // 
      // kimg1
      // 
      this.kimg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.kimg1.Cursor = System.Windows.Forms.Cursors.Default;
      this.kimg1.Image = global::TORVITRA.Core.Properties.Resources.TORVITRA_Cybetix;
      this.kimg1.Location = new System.Drawing.Point(705, 12);
      this.kimg1.Name = "kimg1";
      this.kimg1.Size = new System.Drawing.Size(124, 80);
      this.kimg1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(80)))), ((int)(((byte)(104)))));
      this.label1.Location = new System.Drawing.Point(28, 289);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(820, 2);
      this.label1.TabIndex = 20;
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(80)))), ((int)(((byte)(104)))));
      this.label2.Location = new System.Drawing.Point(28, 102);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(820, 2);
      this.label2.TabIndex = 21;
      // 
      // L11
      // 
      this.L11.Location = new System.Drawing.Point(38, 115);
      this.L11.Name = "L11";
      this.L11.Size = new System.Drawing.Size(169, 26);
      this.L11.TabIndex = 3;
      this.L11.Value = "ΑΦΜ";
      // 
      // L12
      // 
      this.L12.Location = new System.Drawing.Point(38, 147);
      this.L12.Name = "L12";
      this.L12.Size = new System.Drawing.Size(169, 26);
      this.L12.TabIndex = 3;
      this.L12.Value = "Serial Number";
      // 
      // L13
      // 
      this.L13.Location = new System.Drawing.Point(38, 179);
      this.L13.Name = "L13";
      this.L13.Size = new System.Drawing.Size(169, 26);
      this.L13.TabIndex = 3;
      this.L13.Value = "License Key";
      // 
      // SerialNumber
      // 
      this.SerialNumber.Align = System.Windows.Forms.HorizontalAlignment.Center;
      this.SerialNumber.Location = new System.Drawing.Point(223, 147);
      this.SerialNumber.MaxLength = 11;
      this.SerialNumber.Name = "SerialNumber";
      this.SerialNumber.Size = new System.Drawing.Size(136, 26);
      this.SerialNumber.TabIndex = 1;
      this.SerialNumber.Changed += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.SerialNumber_Changed);
      // 
      // LicenseKey
      // 
      this.LicenseKey.Location = new System.Drawing.Point(223, 179);
      this.LicenseKey.MaxLength = 20;
      this.LicenseKey.Name = "LicenseKey";
      this.LicenseKey.Size = new System.Drawing.Size(222, 26);
      this.LicenseKey.TabIndex = 2;
      this.LicenseKey.Changed += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.LicenseKey_Changed);
      // 
      // LicenseEthernetKey
      // 
      this.LicenseEthernetKey.Location = new System.Drawing.Point(223, 211);
      this.LicenseEthernetKey.MaxLength = 30;
      this.LicenseEthernetKey.Name = "LicenseEthernetKey";
      this.LicenseEthernetKey.Size = new System.Drawing.Size(289, 26);
      this.LicenseEthernetKey.TabIndex = 3;
      this.LicenseEthernetKey.Changed += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.LicenseEthernetKey_Changed);
      // 
      // L14
      // 
      this.L14.Location = new System.Drawing.Point(38, 211);
      this.L14.Name = "L14";
      this.L14.Size = new System.Drawing.Size(169, 26);
      this.L14.TabIndex = 3;
      this.L14.Value = "License Ethernet Key";
      // 
      // EncryptionKey
      // 
      this.EncryptionKey.Location = new System.Drawing.Point(223, 398);
      this.EncryptionKey.MaxLength = 64;
      this.EncryptionKey.Name = "EncryptionKey";
      this.EncryptionKey.Size = new System.Drawing.Size(607, 26);
      this.EncryptionKey.TabIndex = 5;
      this.EncryptionKey.Changed += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.EncryptionKey_Changed);
      this.EncryptionKey.ChangedValue += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.EncryptionKey_ChangedValue);
      // 
      // L24
      // 
      this.L24.Location = new System.Drawing.Point(38, 398);
      this.L24.Name = "L24";
      this.L24.Size = new System.Drawing.Size(169, 26);
      this.L24.TabIndex = 3;
      this.L24.Value = "AES KEY (64ch)";
      // 
      // C2L1
      // 
      this.C2L1.Info = true;
      this.C2L1.Location = new System.Drawing.Point(451, 179);
      this.C2L1.Name = "C2L1";
      this.C2L1.Size = new System.Drawing.Size(318, 26);
      this.C2L1.TabIndex = 3;
      this.C2L1.Value = "... this is required for a SERIAL/USB connection";
      // 
      // C2L2
      // 
      this.C2L2.Info = true;
      this.C2L2.Location = new System.Drawing.Point(518, 211);
      this.C2L2.Name = "C2L2";
      this.C2L2.Size = new System.Drawing.Size(303, 26);
      this.C2L2.TabIndex = 3;
      this.C2L2.Value = "... this is required for a NETWORK connection";
      // 
      // label3
      // 
      this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(80)))), ((int)(((byte)(104)))));
      this.label3.Location = new System.Drawing.Point(28, 476);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(820, 2);
      this.label3.TabIndex = 23;
      // 
      // HL1
      // 
      this.HL1.Info = true;
      this.HL1.Location = new System.Drawing.Point(48, 74);
      this.HL1.Name = "HL1";
      this.HL1.Size = new System.Drawing.Size(169, 26);
      this.HL1.TabIndex = 3;
      this.HL1.Value = "ΕΑΦΔΣΣ settings";
      // 
      // HL2
      // 
      this.HL2.Info = true;
      this.HL2.Location = new System.Drawing.Point(48, 261);
      this.HL2.Name = "HL2";
      this.HL2.Size = new System.Drawing.Size(169, 26);
      this.HL2.TabIndex = 3;
      this.HL2.Value = "ΑΑΔΕ upload settings";
      // 
      // L21
      // 
      this.L21.Location = new System.Drawing.Point(38, 302);
      this.L21.Name = "L21";
      this.L21.Size = new System.Drawing.Size(169, 26);
      this.L21.TabIndex = 3;
      this.L21.Value = "Hide Java Terminal";
      // 
      // L22
      // 
      this.L22.Location = new System.Drawing.Point(38, 334);
      this.L22.Name = "L22";
      this.L22.Size = new System.Drawing.Size(169, 26);
      this.L22.TabIndex = 3;
      this.L22.Value = "Upload";
      // 
      // L23
      // 
      this.L23.Klik = true;
      this.L23.Location = new System.Drawing.Point(38, 366);
      this.L23.Name = "L23";
      this.L23.Size = new System.Drawing.Size(169, 26);
      this.L23.TabIndex = 3;
      this.L23.TipText = "Set default server uri";
      this.L23.Value = "Server";
      this.L23.Dklik += new System.Action(this.L23_Dklik);
      // 
      // Server
      // 
      this.Server.Location = new System.Drawing.Point(223, 366);
      this.Server.Name = "Server";
      this.Server.Size = new System.Drawing.Size(607, 26);
      this.Server.TabIndex = 4;
      // 
      // HideJavaTerminal
      // 
      this.HideJavaTerminal.Location = new System.Drawing.Point(223, 302);
      this.HideJavaTerminal.Name = "HideJavaTerminal";
      this.HideJavaTerminal.Size = new System.Drawing.Size(18, 26);
      this.HideJavaTerminal.TabIndex = 5;
      this.HideJavaTerminal.TabStop = false;
      this.HideJavaTerminal.ChangingValue += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangingEventHandler(this.HideJavaTerminal_ChangingValue);
      this.HideJavaTerminal.ChangedValue += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.HideJavaTerminal_ChangedValue);
      // 
      // Upload
      // 
      this.Upload.Location = new System.Drawing.Point(223, 330);
      this.Upload.Name = "Upload";
      this.Upload.Size = new System.Drawing.Size(18, 26);
      this.Upload.TabIndex = 6;
      this.Upload.TabStop = false;
      this.Upload.ChangingValue += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangingEventHandler(this.Upload_ChangingValue);
      this.Upload.ChangedValue += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.Upload_ChangedValue);
      // 
      // AFM
      // 
      this.AFM.Align = System.Windows.Forms.HorizontalAlignment.Center;
      this.AFM.Location = new System.Drawing.Point(223, 115);
      this.AFM.MaxLength = 9;
      this.AFM.Name = "AFM";
      this.AFM.ShowThousandSseparator = false;
      this.AFM.Size = new System.Drawing.Size(136, 26);
      this.AFM.TabIndex = 0;
      this.AFM.Changed += new TORVITRA.Core.UI.Ctrls.DevExUC.ChangedEventHandler(this.AFM_Changed);
      // 
      // HL3
      // 
      this.HL3.Info = true;
      this.HL3.Location = new System.Drawing.Point(48, 448);
      this.HL3.Name = "HL3";
      this.HL3.Size = new System.Drawing.Size(169, 26);
      this.HL3.TabIndex = 22;
      this.HL3.Value = "Partner info";
      // 
      // klab3
      // 
      this.klab3.Location = new System.Drawing.Point(59, 489);
      this.klab3.Name = "klab3";
      this.klab3.Size = new System.Drawing.Size(169, 26);
      this.klab3.TabIndex = 3;
      this.klab3.Value = "License Key";
      // 
      // klab4
      // 
      this.klab4.Location = new System.Drawing.Point(59, 521);
      this.klab4.Name = "klab4";
      this.klab4.Size = new System.Drawing.Size(169, 26);
      this.klab4.TabIndex = 3;
      this.klab4.Value = "License Ethernet Key";
      // 
      // CompName
      // 
      this.CompName.Location = new System.Drawing.Point(223, 489);
      this.CompName.Name = "CompName";
      this.CompName.Size = new System.Drawing.Size(607, 26);
      this.CompName.TabIndex = 2;
      // 
      // PartnerName
      // 
      this.PartnerName.Location = new System.Drawing.Point(223, 521);
      this.PartnerName.Name = "PartnerName";
      this.PartnerName.Size = new System.Drawing.Size(607, 26);
      this.PartnerName.TabIndex = 3;
      // 
      // klab5
      // 
      this.klab5.Location = new System.Drawing.Point(59, 553);
      this.klab5.Name = "klab5";
      this.klab5.Size = new System.Drawing.Size(169, 26);
      this.klab5.TabIndex = 3;
      this.klab5.Value = "License Key";
      // 
      // klab6
      // 
      this.klab6.Location = new System.Drawing.Point(59, 585);
      this.klab6.Name = "klab6";
      this.klab6.Size = new System.Drawing.Size(169, 26);
      this.klab6.TabIndex = 3;
      this.klab6.Value = "License Ethernet Key";
      // 
      // ContactNumber
      // 
      this.ContactNumber.Location = new System.Drawing.Point(223, 553);
      this.ContactNumber.Name = "ContactNumber";
      this.ContactNumber.Size = new System.Drawing.Size(607, 26);
      this.ContactNumber.TabIndex = 2;
      // 
      // ContactEmail
      // 
      this.ContactEmail.Location = new System.Drawing.Point(223, 585);
      this.ContactEmail.Name = "ContactEmail";
      this.ContactEmail.Size = new System.Drawing.Size(607, 26);
      this.ContactEmail.TabIndex = 3;
      // 
      // L31
      // 
      this.L31.Klik = true;
      this.L31.Location = new System.Drawing.Point(38, 489);
      this.L31.Name = "L31";
      this.L31.Size = new System.Drawing.Size(169, 26);
      this.L31.TabIndex = 3;
      this.L31.TipText = "Set default company name";
      this.L31.Value = "Company name";
      this.L31.Dklik += new System.Action(this.L31_Dklik);
      // 
      // L33
      // 
      this.L33.Klik = true;
      this.L33.Location = new System.Drawing.Point(38, 553);
      this.L33.Name = "L33";
      this.L33.Size = new System.Drawing.Size(169, 26);
      this.L33.TabIndex = 3;
      this.L33.TipText = "Set default contact number";
      this.L33.Value = "Contact number";
      this.L33.Dklik += new System.Action(this.L33_Dklik);
      // 
      // L32
      // 
      this.L32.Klik = true;
      this.L32.Location = new System.Drawing.Point(38, 521);
      this.L32.Name = "L32";
      this.L32.Size = new System.Drawing.Size(169, 26);
      this.L32.TabIndex = 3;
      this.L32.TipText = "Set default partner name";
      this.L32.Value = "Partner name";
      this.L32.Dklik += new System.Action(this.L32_Dklik);
      // 
      // L34
      // 
      this.L34.Klik = true;
      this.L34.Location = new System.Drawing.Point(38, 585);
      this.L34.Name = "L34";
      this.L34.Size = new System.Drawing.Size(169, 26);
      this.L34.TabIndex = 3;
      this.L34.TipText = "Set default contact email";
      this.L34.Value = "Contact email";
      this.L34.Dklik += new System.Action(this.L34_Dklik);
      // 
      // JavaFolder
      // 
      this.JavaFolder.Location = new System.Drawing.Point(250, 302);
      this.JavaFolder.Name = "JavaFolder";
      this.JavaFolder.ReadOnly = true;
      this.JavaFolder.Size = new System.Drawing.Size(580, 26);
      this.JavaFolder.TabIndex = 4;
      this.JavaFolder.TabStop = false;
      this.JavaFolder.Visible = false;
      // 
      // AfmWarning
      // 
      this.AfmWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.AfmWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.AfmWarning.Location = new System.Drawing.Point(191, 115);
      this.AfmWarning.Name = "AfmWarning";
      this.AfmWarning.Size = new System.Drawing.Size(26, 26);
      this.AfmWarning.Visible = false;
      // 
      // SnWarning
      // 
      this.SnWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.SnWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.SnWarning.Location = new System.Drawing.Point(191, 147);
      this.SnWarning.Name = "SnWarning";
      this.SnWarning.Size = new System.Drawing.Size(26, 26);
      this.SnWarning.Visible = false;
      // 
      // EncryptionKeyWarning
      // 
      this.EncryptionKeyWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.EncryptionKeyWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.EncryptionKeyWarning.Location = new System.Drawing.Point(191, 398);
      this.EncryptionKeyWarning.Name = "EncryptionKeyWarning";
      this.EncryptionKeyWarning.Size = new System.Drawing.Size(26, 26);
      this.EncryptionKeyWarning.Visible = false;
      // 
      // JfoWarning
      // 
      this.JfoWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.JfoWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.JfoWarning.Location = new System.Drawing.Point(191, 302);
      this.JfoWarning.Name = "JfoWarning";
      this.JfoWarning.Size = new System.Drawing.Size(26, 26);
      this.JfoWarning.Visible = false;
      // 
      // LicenseKeyWarning
      // 
      this.LicenseKeyWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.LicenseKeyWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.LicenseKeyWarning.Location = new System.Drawing.Point(191, 179);
      this.LicenseKeyWarning.Name = "LicenseKeyWarning";
      this.LicenseKeyWarning.Size = new System.Drawing.Size(26, 26);
      this.LicenseKeyWarning.Visible = false;
      // 
      // LicenseEthernetKeyWarning
      // 
      this.LicenseEthernetKeyWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.LicenseEthernetKeyWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.LicenseEthernetKeyWarning.Location = new System.Drawing.Point(191, 211);
      this.LicenseEthernetKeyWarning.Name = "LicenseEthernetKeyWarning";
      this.LicenseEthernetKeyWarning.Size = new System.Drawing.Size(26, 26);
      this.LicenseEthernetKeyWarning.Visible = false;
      // 
      // UploadWarning
      // 
      this.UploadWarning.Cursor = System.Windows.Forms.Cursors.Default;
      this.UploadWarning.Image = global::TORVITRA.Core.Properties.Resources.Exclamation26;
      this.UploadWarning.Location = new System.Drawing.Point(191, 330);
      this.UploadWarning.Name = "UploadWarning";
      this.UploadWarning.Size = new System.Drawing.Size(26, 26);
      this.UploadWarning.Visible = false;
      // 
      // K9
      // 
      this.K9.Location = new System.Drawing.Point(721, 632);
      this.K9.Name = "K9";
      this.K9.Size = new System.Drawing.Size(109, 32);
      this.K9.TabIndex = 6;
      this.K9.Value = "Save && Close";
      this.K9.Klik += new System.Windows.Forms.MouseEventHandler(this.K9_Klik);
      // 
      // SynStgsUI
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(876, 679);
      this.Controls.Add(this.UploadWarning);
      this.Controls.Add(this.JfoWarning);
      this.Controls.Add(this.EncryptionKeyWarning);
      this.Controls.Add(this.LicenseEthernetKeyWarning);
      this.Controls.Add(this.LicenseKeyWarning);
      this.Controls.Add(this.SnWarning);
      this.Controls.Add(this.AfmWarning);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.HL3);
      this.Controls.Add(this.AFM);
      this.Controls.Add(this.kimg1);
      this.Controls.Add(this.Upload);
      this.Controls.Add(this.HideJavaTerminal);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.JavaFolder);
      this.Controls.Add(this.Server);
      this.Controls.Add(this.EncryptionKey);
      this.Controls.Add(this.ContactEmail);
      this.Controls.Add(this.PartnerName);
      this.Controls.Add(this.ContactNumber);
      this.Controls.Add(this.CompName);
      this.Controls.Add(this.LicenseEthernetKey);
      this.Controls.Add(this.L34);
      this.Controls.Add(this.LicenseKey);
      this.Controls.Add(this.klab6);
      this.Controls.Add(this.L32);
      this.Controls.Add(this.SerialNumber);
      this.Controls.Add(this.klab4);
      this.Controls.Add(this.L24);
      this.Controls.Add(this.L33);
      this.Controls.Add(this.L14);
      this.Controls.Add(this.klab5);
      this.Controls.Add(this.L31);
      this.Controls.Add(this.C2L2);
      this.Controls.Add(this.klab3);
      this.Controls.Add(this.C2L1);
      this.Controls.Add(this.L13);
      this.Controls.Add(this.L12);
      this.Controls.Add(this.HL2);
      this.Controls.Add(this.HL1);
      this.Controls.Add(this.L22);
      this.Controls.Add(this.L23);
      this.Controls.Add(this.L21);
      this.Controls.Add(this.L11);
      this.Controls.Add(this.K9);
      this.FL = "TORVITRA BICO";
      this.HL = "";
      this.Img1 = true;
      this.Img3 = true;
      this.MinimizeBox = true;
      this.Name = "SynStgsUI";
      this.Text = "TORVITRA BICO";
      this.Img3Klik += new System.Action(this.SynStgsUI_Img3Klik);
      this.Load += new System.EventHandler(this.SynSettingsMgtUI_Load);
      this.Shown += new System.EventHandler(this.SynSettingsMgtUI_Shown);
      this.Controls.SetChildIndex(this.K9, 0);
      this.Controls.SetChildIndex(this.L11, 0);
      this.Controls.SetChildIndex(this.L21, 0);
      this.Controls.SetChildIndex(this.L23, 0);
      this.Controls.SetChildIndex(this.L22, 0);
      this.Controls.SetChildIndex(this.HL1, 0);
      this.Controls.SetChildIndex(this.HL2, 0);
      this.Controls.SetChildIndex(this.L12, 0);
      this.Controls.SetChildIndex(this.L13, 0);
      this.Controls.SetChildIndex(this.C2L1, 0);
      this.Controls.SetChildIndex(this.klab3, 0);
      this.Controls.SetChildIndex(this.C2L2, 0);
      this.Controls.SetChildIndex(this.L31, 0);
      this.Controls.SetChildIndex(this.klab5, 0);
      this.Controls.SetChildIndex(this.L14, 0);
      this.Controls.SetChildIndex(this.L33, 0);
      this.Controls.SetChildIndex(this.L24, 0);
      this.Controls.SetChildIndex(this.klab4, 0);
      this.Controls.SetChildIndex(this.SerialNumber, 0);
      this.Controls.SetChildIndex(this.L32, 0);
      this.Controls.SetChildIndex(this.klab6, 0);
      this.Controls.SetChildIndex(this.LicenseKey, 0);
      this.Controls.SetChildIndex(this.L34, 0);
      this.Controls.SetChildIndex(this.LicenseEthernetKey, 0);
      this.Controls.SetChildIndex(this.CompName, 0);
      this.Controls.SetChildIndex(this.ContactNumber, 0);
      this.Controls.SetChildIndex(this.PartnerName, 0);
      this.Controls.SetChildIndex(this.ContactEmail, 0);
      this.Controls.SetChildIndex(this.EncryptionKey, 0);
      this.Controls.SetChildIndex(this.Server, 0);
      this.Controls.SetChildIndex(this.JavaFolder, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.label2, 0);
      this.Controls.SetChildIndex(this.HideJavaTerminal, 0);
      this.Controls.SetChildIndex(this.Upload, 0);
      this.Controls.SetChildIndex(this.kimg1, 0);
      this.Controls.SetChildIndex(this.AFM, 0);
      this.Controls.SetChildIndex(this.HL3, 0);
      this.Controls.SetChildIndex(this.label3, 0);
      this.Controls.SetChildIndex(this.AfmWarning, 0);
      this.Controls.SetChildIndex(this.SnWarning, 0);
      this.Controls.SetChildIndex(this.LicenseKeyWarning, 0);
      this.Controls.SetChildIndex(this.LicenseEthernetKeyWarning, 0);
      this.Controls.SetChildIndex(this.EncryptionKeyWarning, 0);
      this.Controls.SetChildIndex(this.JfoWarning, 0);
      this.Controls.SetChildIndex(this.UploadWarning, 0);
      ((System.ComponentModel.ISupportInitialize)(this.kimg1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AfmWarning)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SnWarning)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.EncryptionKeyWarning)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.JfoWarning)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LicenseKeyWarning)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LicenseEthernetKeyWarning)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.UploadWarning)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
