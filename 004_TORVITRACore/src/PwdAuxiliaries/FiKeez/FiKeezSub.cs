/*
 * Guards an action with a per-code record file that is encrypted and serialized under the app
 * settings folder. Unlock goes through Pass1, which calls Pass2(true). If the file exists, Pass2
 * decrypts it and checks the password, then the expiry, then the hardware ID. If the file is
 * absent, MakeNew shows the FiKeezStgs dialog through OpenFrm and writes a new record. Chk runs
 * only the file check and never shows a form. After a failed check, Pass1 offers to issue a new
 * record and loops until it succeeds, gets a null, or the user answers No.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Lic;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.PwdAuxiliaries.FiKeez
{
    /// <summary>
    /// Borderless dialog that collects a password, an optional expiry date and a hardware-ID flag
    /// for a FiKeez code. The caller reads Pwd, Expire and UseHWID after ShowDialog returns, and
    /// only when OkPressed is true.
    /// </summary>
    public class FiKeezStgs : F01
    {
        private IContainer components;
        private Kubi K2;
        private Kubi K1;
        private Klab L1;
        private Klab L2;
        private Ktxt F2;
        private Klab L5;
        private Klab L6;
        private Klab L3;
        private Ktxt F1;
        private Kck F4;
        private Klab L9;
        private Label Line1;
        private Label Line2;
        private Label Line3;
        private Label Line4;
        private Kdate F3;
        private Klab klab1;

        /// <summary>
        /// Set only by the Accept handler. Closing through K1 or any other way leaves it false, and
        /// OpenFrm treats false as a cancel.
        /// </summary>
        public bool OkPressed { get; private set; }
        /// <summary>
        /// Write-only. It fills the read-only, non-tab-stop F1 box, so the code is shown but cannot
        /// be edited.
        /// </summary>
        public string KeezCode { set => F1.Value = value; }
        public string Pwd => F2.Value;
        public DateTime? Expire => F3.ValueDateN;
        public bool UseHWID => F4.Value;
        /// <summary>
        /// Mapping AcceptButton and CancelButton to the inner buttons of the Kubi controls lets
        /// Enter and Escape trigger Accept and Close.
        /// </summary>
        public FiKeezStgs()
        {
            InitializeComponent();
            AcceptButton = K2.Button;
            CancelButton = K1.Button;
            F2.EnterToNextCtrl = false;
        }

        private void AppSrv_Load(object sender, EventArgs e)
        {
            L1.Value = AppsPubs.AppCaption;
            L2.Value = $"FiKeez activation";
        }

        private void AppSrv_Shown(object sender, EventArgs e)
        {
            F2.SentToEnd(true);
        }

        private void K1_Klik(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void K2_Klik(object sender, MouseEventArgs e)
        {
            OkPressed = true;
            Close();
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiKeezStgs));
            K1 = new Kubi();
            K2 = new Kubi();
            F2 = new Ktxt();
            L2 = new Klab();
            L1 = new Klab();
            L6 = new Klab();
            L5 = new Klab();
            L3 = new Klab();
            F1 = new Ktxt();
            F4 = new Kck();
            L9 = new Klab();
            Line1 = new Label();
            Line2 = new Label();
            Line3 = new Label();
            Line4 = new Label();
            F3 = new Kdate();
            klab1 = new Klab();
            this.SuspendLayout();
            // 
            // K1
            // 
            K1.Location = new System.Drawing.Point(440, 12);
            K1.Name = "K1";
            K1.Size = new System.Drawing.Size(32, 26);
            K1.TabIndex = 4;
            K1.ToolTip = "Close";
            K1.Value = "x";
            K1.Klik += new System.Windows.Forms.MouseEventHandler(this.K1_Klik);
            // 
            // K2
            // 
            K2.Location = new System.Drawing.Point(399, 223);
            K2.Name = "K2";
            K2.Size = new System.Drawing.Size(73, 26);
            K2.TabIndex = 4;
            K2.Value = "Accept";
            K2.Klik += new System.Windows.Forms.MouseEventHandler(this.K2_Klik);
            // 
            // F2
            // 
            F2.Location = new System.Drawing.Point(196, 130);
            F2.Name = "F2";
            F2.PwdMask = true;
            F2.Size = new System.Drawing.Size(200, 26);
            F2.TabIndex = 1;
            // 
            // L2
            // 
            L2.Enabled = false;
            L2.Location = new System.Drawing.Point(12, 35);
            L2.Name = "L2";
            L2.Size = new System.Drawing.Size(422, 26);
            L2.TabIndex = 6;
            // 
            // L1
            // 
            L1.Enabled = false;
            L1.Location = new System.Drawing.Point(12, 15);
            L1.Name = "L1";
            L1.Size = new System.Drawing.Size(422, 26);
            L1.TabIndex = 6;
            // 
            // L6
            // 
            L6.Location = new System.Drawing.Point(34, 162);
            L6.Name = "L6";
            L6.Size = new System.Drawing.Size(156, 26);
            L6.TabIndex = 7;
            L6.Value = "Expire (*)";
            // 
            // L5
            // 
            L5.Location = new System.Drawing.Point(34, 130);
            L5.Name = "L5";
            L5.Size = new System.Drawing.Size(156, 26);
            L5.TabIndex = 7;
            L5.Value = "Password";
            // 
            // L3
            // 
            L3.Enabled = false;
            L3.Location = new System.Drawing.Point(34, 98);
            L3.Name = "L3";
            L3.Size = new System.Drawing.Size(156, 26);
            L3.TabIndex = 6;
            L3.Value = "FiKeez";
            // 
            // F1
            // 
            F1.Location = new System.Drawing.Point(196, 98);
            F1.Name = "F1";
            F1.ReadOnly = true;
            F1.Size = new System.Drawing.Size(200, 26);
            F1.TabIndex = 0;
            F1.TabStop = false;
            // 
            // F4
            // 
            F4.Location = new System.Drawing.Point(196, 194);
            F4.Name = "F4";
            F4.Size = new System.Drawing.Size(18, 26);
            F4.TabIndex = 3;
            F4.Value = true;
            // 
            // L9
            // 
            L9.Location = new System.Drawing.Point(34, 194);
            L9.Name = "L9";
            L9.Size = new System.Drawing.Size(156, 26);
            L9.TabIndex = 7;
            L9.Value = "Use HWID (*)";
            // 
            // Line1
            // 
            Line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Line1.Dock = System.Windows.Forms.DockStyle.Left;
            Line1.Location = new System.Drawing.Point(0, 2);
            Line1.Margin = new System.Windows.Forms.Padding(0);
            Line1.Name = "Line1";
            Line1.Size = new System.Drawing.Size(2, 257);
            Line1.TabIndex = 9;
            // 
            // Line2
            // 
            Line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Line2.Dock = System.Windows.Forms.DockStyle.Right;
            Line2.Location = new System.Drawing.Point(482, 2);
            Line2.Margin = new System.Windows.Forms.Padding(0);
            Line2.Name = "Line2";
            Line2.Size = new System.Drawing.Size(2, 257);
            Line2.TabIndex = 10;
            // 
            // Line3
            // 
            Line3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Line3.Dock = System.Windows.Forms.DockStyle.Top;
            Line3.Location = new System.Drawing.Point(0, 0);
            Line3.Margin = new System.Windows.Forms.Padding(0);
            Line3.Name = "Line3";
            Line3.Size = new System.Drawing.Size(484, 2);
            Line3.TabIndex = 11;
            // 
            // Line4
            // 
            Line4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Line4.Dock = System.Windows.Forms.DockStyle.Bottom;
            Line4.Location = new System.Drawing.Point(0, 259);
            Line4.Margin = new System.Windows.Forms.Padding(0);
            Line4.Name = "Line4";
            Line4.Size = new System.Drawing.Size(484, 2);
            Line4.TabIndex = 12;
            // 
            // F3
            // 
            F3.Location = new System.Drawing.Point(196, 162);
            F3.Name = "F3";
            F3.Size = new System.Drawing.Size(118, 26);
            F3.TabIndex = 2;
            // 
            // klab1
            // 
            klab1.Location = new System.Drawing.Point(5, 235);
            klab1.Name = "klab1";
            klab1.Size = new System.Drawing.Size(91, 26);
            klab1.TabIndex = 7;
            klab1.Value = "* optional";
            // 
            // FiKeezStgs
            // 
            this.BackColor = System.Drawing.Color.FromArgb(83, 102, 127);
            ClientSize = new System.Drawing.Size(484, 261);
            Controls.Add(F3);
            Controls.Add(Line1);
            Controls.Add(Line2);
            Controls.Add(Line3);
            Controls.Add(Line4);
            Controls.Add(F4);
            Controls.Add(K1);
            Controls.Add(K2);
            Controls.Add(F1);
            Controls.Add(F2);
            Controls.Add(L3);
            Controls.Add(L2);
            Controls.Add(L1);
            Controls.Add(klab1);
            Controls.Add(L9);
            Controls.Add(L6);
            Controls.Add(L5);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MoveFromBody = true;
            Name = "FiKeezStgs";
            Text = "SqlServerFrm";
            Load += new System.EventHandler(this.AppSrv_Load);
            Shown += new System.EventHandler(this.AppSrv_Shown);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Has only a private constructor, so it is reached only through the static Unlock and Chk.
    /// Each call builds a fresh instance, and Err lives only for that call.
    /// </summary>
    public sealed class FiKeez
    {
        private readonly string Filename;
        private readonly string Keez;
        private readonly string Pwd;
        private string Err;
        /// <summary>
        /// Interactive entry point: it may show message boxes and the settings dialog, and may
        /// write a new record file.
        /// </summary>
        public static bool Unlock(string keez, string pwd)
        {
            return new FiKeez(keez, pwd).Pass1();
        }

        /// <summary>
        /// Non-interactive check. Pass2(false) never reaches MakeNew, so it yields only true or
        /// false, and GetValueOrDefault maps any null to false as well.
        /// </summary>
        public static bool Chk(string keez, string pwd)
        {
            return new FiKeez(keez, pwd).Pass2(false).GetValueOrDefault(false);
        }
        private FiKeez(string keez, string pwd)
        {
            this.Keez = keez;
            this.Pwd = pwd;
            // The path is built by plain concatenation. For example, Keez "ABC" gives FoAppStgs +
            // "FiKeez\ABC.FiKeez", so Keez must be usable as a file name.
            this.Filename = TORVITRA.Core.FoFi.AppFoFi.FoAppStgs + "FiKeez\\" + this.Keez + ".FiKeez";
            TORVITRA.Core.FoFi.Fo.CreateByFile(this.Filename);
        }

        /// <summary>
        /// A null from Pass2 comes only from MakeNew (a cancelled dialog or a wrong password) and
        /// ends the loop with false. A false comes from a failed file check and leads to the Yes/No
        /// prompt.
        /// </summary>
        private bool Pass1()
        {
            while (true)
            {
                var y = Pass2(true);

                if (y == null)
                    return false;

                if (y == true)
                    return true;

                // Err is set by Pass2 to a short phrase, for example giving "The FiKeez [ABC] are
                // expired.". Answering Yes calls Fi.Delete on the file, and the loop repeats.
                if (Msgs.MbYesNo($"The FiKeez [{this.Keez}] {Err}.\r\n\r\nDo you want to issue a new one?") != DialogResult.Yes)
                    return false;

                TORVITRA.Core.FoFi.Fi.Delete(this.Filename, true);
            }
        }

        /// <summary>
        /// When the file exists, the result is true or false, never null. Later checks run only
        /// while ok is true, so Err keeps the phrase of the first check that failed. Any exception
        /// while reading or decrypting sets Err to "is invalid" and gives false.
        /// </summary>
        private bool? Pass2(bool makeNew)
        {
            if (TORVITRA.Core.FoFi.Fi.Exists(this.Filename))
            {
                bool ok = false;
                try
                {
                    // The same encoded string goes through DecPrv here and in MakeNew. Reading and
                    // writing must use the same value, or every existing file fails to decrypt.
                    var rec = EncDecTools.DecAndDeserialize<FiKeezRec>(this.Filename, EncDecTools.DecPrv("ngLVoqSEjinuHNs9rIWwCvDoSahmT5PxQyT5FyX7DNq9PkiC/8ESnBuVOnPL3AwGrp+/wikH6jr6cML5L8+NazEGFRxN25jxfcG7oAde0zfayNtTHqb5v7NH4vCtmRMyrOViFq9EJvOWl5J4k1PfMy4Rkl4gTfiikdH44rUZIPI="));
                    // The stored value is compared directly with Pwd. MakeNew stores Pwd itself,
                    // which it checks against SHA256 of the typed password, so callers pass that
                    // hash form.
                    if (rec.Pwd == this.Pwd)
                    {
                        ok = true;
                    }
                    else
                        Err = "has invalid pass";

                    if (ok)
                    {
                        if (rec.Expire != null)
                        {
                            // The comparison is strictly greater, so the expiry day itself still
                            // passes: day D is accepted and day D+1 is rejected. A null Expire
                            // never expires.
                            if (DateTime.Today > rec.Expire.Value)
                            {
                                Err = "are expired";
                                ok = false;
                            }
                        }

                    }

                    if (ok)
                    {
                        // The hardware ID is compared only when UseHWID was set when the record
                        // was issued.
                        if (rec.UseHWID && rec.HWID != HWIDx2.HWID)
                        {
                            Err = "invalid for this PC";
                            ok = false;
                        }
                    }

                }
                catch (Exception)
                {
                    Err = "is invalid";
                }

                if (ok)
                    return true;

                return false;
            }

            if (makeNew)
                return this.MakeNew();

            return false;
        }

        /// <summary>
        /// Returns null on a cancel, and also when the SHA256 of the typed password differs from
        /// Pwd. A new record can therefore only be issued by someone who types the password
        /// matching the expected hash. The stored record holds the hash, not the typed text that
        /// OpenFrm returned.
        /// </summary>
        private bool? MakeNew()
        {

            var x = this.OpenFrm();
            if (x == null)
                return null;

            string pwd = Hasher.SHA256(x.Pwd);

            if (pwd != this.Pwd)
                return null;

            FiKeezRec b = new FiKeezRec { Pwd = pwd, Expire = x.Expire, UseHWID = x.UseHWID, HWID = x.HWID };
            EncDecTools.EncAndSerialize(this.Filename, b, EncDecTools.DecPrv("ngLVoqSEjinuHNs9rIWwCvDoSahmT5PxQyT5FyX7DNq9PkiC/8ESnBuVOnPL3AwGrp+/wikH6jr6cML5L8+NazEGFRxN25jxfcG7oAde0zfayNtTHqb5v7NH4vCtmRMyrOViFq9EJvOWl5J4k1PfMy4Rkl4gTfiikdH44rUZIPI="));
            return true;
        }

        /// <summary>
        /// Returns null unless Accept was pressed and frm.Pwd passes vs(). The current HWIDx2.HWID
        /// is captured only when the checkbox is on, and is otherwise left null.
        /// </summary>
        private FiKeezRec OpenFrm()
        {
            var frm = new FiKeezStgs { KeezCode = this.Keez };
            frm.ShowDialog();
            if (!frm.OkPressed)
                return null;
            if (!frm.Pwd.vs())
                return null;

            return new FiKeezRec { Pwd = frm.Pwd, Expire = frm.Expire, UseHWID = frm.UseHWID, HWID = frm.UseHWID ? HWIDx2.HWID : null };
        }

    }


    /// <summary>
    /// All members are strings, a nullable DateTime and a bool, so the MemberwiseClone copy shares
    /// no mutable state with the source.
    /// </summary>
    [Serializable]
    public class FiKeezRec : ICloneable, IClonos<FiKeezRec>
    {
        // Public Properties
        public string Pwd { get; set; }
        public DateTime? Expire { get; set; }
        public bool UseHWID { get; set; }
        public string HWID { get; set; }

        public FiKeezRec Clonos()
        {
            return (FiKeezRec)Clone();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
