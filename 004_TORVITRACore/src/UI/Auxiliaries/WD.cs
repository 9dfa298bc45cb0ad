/*
 * A single borderless wait window driven entirely through static members. Init lazily creates the
 * one form and its stopwatch. Shw updates the two text lines, the progress bar and a time-left
 * estimate, and shows the window over the active form. Cls resets every static setting and
 * disposes the form, so the next call starts from defaults. BkgWrker runs an action on a
 * BackgroundWorker while the calling thread loops and calls Shw with a wrapping counter. The e1
 * and e2 flags make nested Shw or Cls calls, reached through Application.DoEvents, wait until the
 * running one finishes.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Dates;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.WinInfra;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Auxiliaries {
#pragma warning disable 1591

  public sealed class WD : F00 {
    public const string Namez = "WD-{DCF5B85E-889C-44EA-8398-275C9E7F59DA}";

    private static bool withCancel, e1, e2;
    private static double t, sec, maxVal4Perc;
    private static string PrL1, PrL2, TimeTxt;
    private static Stopwatch sw;
    private static WD wd;

    private IContainer components;
    private ProgressBarControl progressBar;
    private TextEdit EstimatedTimeText;
    private Kimg ImgCancel;
    private Label Text1;
    private Label Text2;
    private Label Line1;
    private Label Line2;
    private Label Line3;
    private Label Line4;
    public BackgroundWorker BkgWorker;


    #region "Props"

    public static bool LockParFrm { get; set; } = true;
    public static bool DeactivateOpen { get; set; }
    public static bool DeactivateClose { get; set; }

    /// <summary>
    /// Setting this calls Init, so it can be set before the first Shw; Cls sets it back to false.
    /// </summary>
    public static bool WithCancel {
      get => withCancel;
      set {
        withCancel = value;
        Init();
        wd.ImgCancel.Visible = WithCancel;
      }
    }
    /// <summary>
    /// Set when ImgCancel is clicked. Callers must poll it themselves, and Cls clears it.
    /// </summary>
    public static bool CancelPressed { get; set; }
    public static bool EstimatedTime { get; set; }

    public static bool ShowTxtPerc {
      set {
        Init();
        wd.progressBar.Properties.ShowTitle = value;
      }
    }

    public static double MaxVal4Perc {
      get => maxVal4Perc;
      set {
        maxVal4Perc = value;
        Init();

        wd.progressBar.Visible = false;
        // The bar is only visible when a maximum is set, and any new maximum restarts it at
        // position 0.
        wd.progressBar.Visible = MaxVal4Perc > 0;

        wd.progressBar.Position = 0;
      }
    }

    public static bool IsOpen { get; private set; }

    private static string TimeLeftTxt => (TxtTools.ToEn("απομένει", "left") + " ");
    #endregion


    #region "ctor"
    private WD() {
      InitializeComponent();
      Name = Namez;
      ShowInTaskbar = false;
      MoveFromBody = true;
      EscToClose = false;

      ImgCancel.Click += (object sender, EventArgs args) => CancelPressed = true;
    }
    #endregion


    #region "Shw & Cls"
    public static void BkgWrker(Action doWork, string line2 = "", string line1 = "", double maxVal = 0, bool apply = true) {
      if (doWork == null) return;
      Init();

      int k = 0;
      bool ex = true, isFirstTime = false;
      Exception error = null;

      wd.BkgWorker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };

      wd.BkgWorker.DoWork += (object sender, System.ComponentModel.DoWorkEventArgs args) => doWork();
      wd.BkgWorker.ProgressChanged += (object sender, System.ComponentModel.ProgressChangedEventArgs args) => { };
      wd.BkgWorker.RunWorkerCompleted += (object sender, System.ComponentModel.RunWorkerCompletedEventArgs args) => { error = args.Error; ex = false; };

      wd.BkgWorker.RunWorkerAsync();

      // RunWorkerCompleted clears ex. The DoEvents calls inside Shw let that completion event be
      // handled while this thread loops.
      while (ex) {
        API.Delay(300);
        k++;
        if (wd.BkgWorker.IsBusy) wd.BkgWorker.ReportProgress(k);

        Shw(line2, line1, k, apply);

        // A maxVal given here is applied once, on the first pass, and only if no maximum was
        // already set.
        if (!isFirstTime && maxVal > 0 && (int)MaxVal4Perc == 0) {
          isFirstTime = true;
          MaxVal4Perc = maxVal;
        }

        // The counter wraps so the bar cycles. With maxVal 10, Shw receives 1 to 10 (10% to 100%),
        // then k restarts at 0.
        if (k == MaxVal4Perc.ToInt()) k = 0;
      }

      // Rethrows the action's exception on the caller's thread and keeps its original stack trace.
      if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    public static void ReShw() => Shw(PrL1, PrL2);

    public new static event Action OnShwn;
    public static void Shw(string line2 = "", string line1 = "", double val = 0, bool apply = true, Form frm = null) {
      while (e1) Application.DoEvents();
      if (DeactivateOpen) return;
      if (!apply) return;

      e1 = true;
      Init();

      if (EstimatedTime && !sw.IsRunning) sw.Restart();

      if (MaxVal4Perc > 0 && val > 0) {
        // A value past the maximum raises the maximum, so the bar never exceeds 100%.
        if (val > MaxVal4Perc) MaxVal4Perc = val;

        if (EstimatedTime) {
          t = sw.Elapsed.TotalSeconds;
          if (val > 0) {
            // The remaining time is elapsed × max / val − elapsed + 1. For example, 20 s elapsed
            // at 25 of 100 gives 20×100/25 − 20 + 1 = 61 s.
            sec = t * MaxVal4Perc;
            sec /= val;
            sec = sec - t + 1;
          }

          TimeTxt = EstimatedTime && sec > 1 ? TimeLeftTxt + TimeSpan.FromSeconds(sec).ToReadableString(true, true) : "";
        }

        wd.progressBar.Position = (100 * val / MaxVal4Perc).ToInt();
      }

      // Text is cut to 43 or 60 characters, and & is doubled so the Label does not read it as a
      // mnemonic. Empty text falls back to the default wait and processing texts.
      PrL1 = VsX.vs(line1) ? StrTools.Replc(line1.Left(43), "&", "&&") : TxtTools.WaitTxt;
      wd.Text1.Text = PrL1;

      PrL2 = VsX.vs(line2) ? StrTools.Replc(line2.Left(60), "&", "&&") : TxtTools.ProcessingTxt;
      wd.Text2.Text = PrL2;

      wd.EstimatedTimeText.Text = TimeTxt;

      // Runs only on the first show. The owner is frm, then the shell form, then the active form,
      // and the active form is locked while LockParFrm is true.
      if (!IsOpen) {
        Form f = frm ?? AppsPubs.ActiveShellForm ?? FormTools.ActiveForm();
        var ac = f;

        wd.SetFrmPos(0, frm);
        Application.DoEvents();

        if (LockParFrm) FormTools.LockForm(FormTools.ActiveForm());

        if (SysIdentity.IsInDebugging) wd.Show();
        else if (ac != null) wd.Show(ac);
        else wd.Show();

        IsOpen = true;
      }
      OnShwn?.Invoke();

      Application.DoEvents();
      e1 = false;
    }

    public new static event Action OnClose;
    public static void Cls(bool apply = true) {
      while (e2) Application.DoEvents();
      // Does nothing if Init never ran.
      if (!apply || DeactivateClose || wd == null) return;
      e2 = true;

      if (LockParFrm) FormTools.LockForm(FormTools.ActiveForm(), false);

      ShowTxtPerc = true;

      wd.Hide();
      WithCancel = false;
      CancelPressed = false;
      MaxVal4Perc = 0;
      EstimatedTime = false;
      TimeTxt = "";
      t = sec = 0;
      sw.Stop();
      // The stopwatch is nulled along with the form; Init recreates both.
      sw = null;
      wd.Close();
      wd = null;
      IsOpen = false;

      // Resets the lock option, so a one-time false does not carry over to the next window.
      LockParFrm = true;
      OnClose?.Invoke();
      e2 = false;
    }

    private static void Init() {
      if (wd != null) return;
      wd = new WD();
      sw = new Stopwatch();

      wd.ImgCancel.Visible = WithCancel;
      ShowTxtPerc = true;
    }
    #endregion


    #region "Designer"
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      var resources = new ComponentResourceManager(typeof(WD));
      this.progressBar = new ProgressBarControl();
      this.EstimatedTimeText = new TextEdit();
      this.Text1 = new Label();
      this.Text2 = new Label();
      this.Line1 = new Label();
      this.Line2 = new Label();
      this.Line3 = new Label();
      this.Line4 = new Label();
      this.BkgWorker = new BackgroundWorker();
      this.ImgCancel = new Kimg();
      ((ISupportInitialize)this.progressBar.Properties).BeginInit();
      ((ISupportInitialize)this.EstimatedTimeText.Properties).BeginInit();
      ((ISupportInitialize)this.ImgCancel).BeginInit();
      this.SuspendLayout();

      // progressBar
      this.progressBar.Location = new Point(12, 88);
      this.progressBar.Name = "progressBar";
      this.progressBar.Properties.Appearance.BackColor = Color.FromArgb(192, 192, 255);
      this.progressBar.Properties.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
      this.progressBar.Properties.Appearance.ForeColor = Color.FromArgb(32, 50, 74);
      this.progressBar.Properties.Appearance.ForeColor2 = Color.FromArgb(37, 37, 38);
      this.progressBar.Properties.FlowAnimationEnabled = true;
      this.progressBar.Properties.LookAndFeel.SkinName = "Office 2010 Silver";
      this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.progressBar.Properties.ShowTitle = true;
      this.progressBar.Properties.Step = 1;
      this.progressBar.ShowProgressInTaskBar = true;
      this.progressBar.Size = new Size(450, 18);
      this.progressBar.TabIndex = 3;
      this.progressBar.Visible = false;

      // EstimatedTimeText
      this.EstimatedTimeText.Enabled = false;
      this.EstimatedTimeText.Location = new Point(268, 62);
      this.EstimatedTimeText.Name = "EstimatedTimeText";
      this.EstimatedTimeText.Properties.Appearance.BackColor = Color.FromArgb(32, 50, 74);
      this.EstimatedTimeText.Properties.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
      this.EstimatedTimeText.Properties.Appearance.ForeColor = Color.WhiteSmoke;
      this.EstimatedTimeText.Properties.Appearance.Options.UseBackColor = true;
      this.EstimatedTimeText.Properties.Appearance.Options.UseFont = true;
      this.EstimatedTimeText.Properties.Appearance.Options.UseForeColor = true;
      this.EstimatedTimeText.Properties.Appearance.Options.UseTextOptions = true;
      this.EstimatedTimeText.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      this.EstimatedTimeText.Properties.AppearanceDisabled.Options.UseTextOptions = true;
      this.EstimatedTimeText.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
      this.EstimatedTimeText.Properties.AppearanceDisabled.TextOptions.VAlignment = VertAlignment.Center;
      this.EstimatedTimeText.Properties.BorderStyle = BorderStyles.NoBorder;
      this.EstimatedTimeText.Size = new Size(194, 20);
      this.EstimatedTimeText.TabIndex = 6;

      // Text1
      this.Text1.AutoSize = true;
      this.Text1.BackColor = Color.FromArgb(32, 50, 74);
      this.Text1.Font = new Font("Segoe UI", 12.75F);
      this.Text1.ForeColor = Color.WhiteSmoke;
      this.Text1.Location = new Point(45, 29);
      this.Text1.Name = "Text1";
      this.Text1.Size = new Size(38, 17);
      this.Text1.TabIndex = 8;
      this.Text1.Text = "Text1";

      // Text2
      this.Text2.AutoSize = true;
      this.Text2.BackColor = Color.FromArgb(32, 50, 74);
      this.Text2.Font = new Font("Segoe UI", 9F);
      this.Text2.ForeColor = Color.WhiteSmoke;
      this.Text2.Location = new Point(47, 52);
      this.Text2.Name = "Text2";
      this.Text2.Size = new Size(34, 15);
      this.Text2.TabIndex = 8;
      this.Text2.Text = "Text2";

      // Line1
      this.Line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Line1.Dock = DockStyle.Left;
      this.Line1.Location = new Point(0, 2);
      this.Line1.Margin = new Padding(0);
      this.Line1.Name = "Line1";
      this.Line1.Size = new Size(2, 114);
      this.Line1.TabIndex = 9;

      // Line2
      this.Line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Line2.Dock = DockStyle.Right;
      this.Line2.Location = new Point(472, 2);
      this.Line2.Margin = new Padding(0);
      this.Line2.Name = "Line2";
      this.Line2.Size = new Size(2, 114);
      this.Line2.TabIndex = 10;

      // Line3
      this.Line3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Line3.Dock = DockStyle.Top;
      this.Line3.Location = new Point(0, 0);
      this.Line3.Margin = new Padding(0);
      this.Line3.Name = "Line3";
      this.Line3.Size = new Size(474, 2);
      this.Line3.TabIndex = 11;

      // Line4
      this.Line4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Line4.Dock = DockStyle.Bottom;
      this.Line4.Location = new Point(0, 116);
      this.Line4.Margin = new Padding(0);
      this.Line4.Name = "Line4";
      this.Line4.Size = new Size(474, 2);
      this.Line4.TabIndex = 12;

      // ImgCancel
      this.ImgCancel.BackColor = Color.FromArgb(32, 50, 74);
      this.ImgCancel.Image = TORVITRA.Core.Properties.Resources.X;
      this.ImgCancel.Location = new Point(432, 8);
      this.ImgCancel.Name = "ImgCancel";
      this.ImgCancel.Size = new Size(30, 30);
      this.ImgCancel.Visible = false;

      // WD
      this.BackColor = Color.FromArgb(32, 50, 74);
      this.ClientSize = new Size(474, 118);
      this.ControlBox = false;
      this.Controls.Add(this.Line1);
      this.Controls.Add(this.Line2);
      this.Controls.Add(this.Line3);
      this.Controls.Add(this.Line4);
      this.Controls.Add(this.Text2);
      this.Controls.Add(this.Text1);
      this.Controls.Add(this.ImgCancel);
      this.Controls.Add(this.EstimatedTimeText);
      this.Controls.Add(this.progressBar);
      this.Font = new Font("Franklin Gothic Medium", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
      this.FormBorderStyle = FormBorderStyle.None;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Name = "WD";
      ((ISupportInitialize)this.progressBar.Properties).EndInit();
      ((ISupportInitialize)this.EstimatedTimeText.Properties).EndInit();
      ((ISupportInitialize)this.ImgCancel).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }

#pragma warning restore 1591
}
