/*
 * Serves as a base window for other forms, adding saved size and position per form, Esc-to-close,
 * dragging by the body, a delete hook, and a snapshot of the window sent to a printer or a PDF
 * file. The constructor routes Load, Closing and KeyPress to FrmLoad, FrmClosing and FrmKeyPress.
 * Setting SaveFormPosition creates the settings manager through PosInit. PosLoad on load and
 * PosSave on closing read and write that manager, and SetDefs supplies current bounds and screen
 * layout as defaults. ChekPos discards a stored position when the screen setup has changed.
 * PrintForm and PrintPage share FormBitmap, while ExportFormToPDF draws its own bitmap.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using TORVITRA.Core.ABC;
using TORVITRA.Core.DataContexts;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Auxiliaries;
using Ookii.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.BaseForms
{
    public class F00 : Form
    {
        private const int CP_NOCLOSE_BUTTON = 512;

        private const int WM_SYSCOMMAND = 274;

        private bool saveFormPosition;

        private DcXtra xtra;

        /// <summary>
        /// Stays null until the SaveFormPosition setter runs; PosLoad and PosSave touch it only
        /// when SaveFormPosition is true, which means the setter has already created it.
        /// </summary>
        private SettingMgt<FrmPos> PosStgs;

        /// <summary>
        /// Filled by PrintForm right before printing and read by PrintPage while the job runs; each
        /// PrintForm call replaces it with a new bitmap.
        /// </summary>
        private Bitmap FormBitmap;

        public event Action DeleteAction;

        /// <summary>
        /// Read by FrmKeyPress on every key press, so a derived form can turn Esc closing off at
        /// any time.
        /// </summary>
        protected bool EscToClose { private get; set; } = true;

        [Category("TORVITRA")]
        public bool OpenAsModal { protected get; set; } = true;

        public F00()
        {
            AutoScaleMode = AutoScaleMode.None;
            // The initializer has already set EscToClose to true here, so this constructor always
            // enables KeyPreview, letting the form see Esc before a focused child control does.
            if (EscToClose)
            {
                base.KeyPreview = true;
            }
            base.Load += delegate
            {
                FrmLoad();
            };
            base.Closing += delegate
            {
                FrmClosing();
            };
            base.KeyPress += delegate (object s, KeyPressEventArgs e)
            {
                FrmKeyPress(e);
            };
            // SaveFormPosition is still false here because derived constructors have not run yet,
            // so a start position is always chosen; PosLoad later switches to Manual when it
            // applies a saved position.
            StartPositionCnfg();
        }

        /// <summary>
        /// Raises DeleteAction if any handler is attached, otherwise tells the user that delete
        /// does not apply here.
        /// </summary>
        public void FireDeleteAction()
        {
            if (this.DeleteAction != null)
            {
                this.DeleteAction();
            }
            else
            {
                Msgs.Mbox(TxtTools.NotApplicableHereTxt);
            }
        }

        /// <summary>
        /// ToList takes a snapshot, so forms opened or closed while a caller walks the result do
        /// not disturb the enumeration.
        /// </summary>
        internal static IEnumerable<F00> AllMdiChilds => (from f in FormTools.OpenedForms
                                                          where f.IsMdiChild
                                                          select f).ToList();

        protected DcXtra Xtra
        {
            get
            {
                return xtra;
            }
            // Each assignment registers this form with the new context through DoSaveOnClose, so
            // assigning again registers again.
            set
            {
                xtra = value;
                xtra.DoSaveOnClose(this);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;

                // In the designer the window style is returned unchanged; at run time an extra
                // extended-style bit is added.
                if (DesignMode)
                {
                    return createParams;
                }

                createParams.ExStyle |= 33554432;

                return createParams;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // When FormTools.CustomLockMethod is set, message 274 (the WM_SYSCOMMAND value) whose
            // WParam equals 61440 after its low four bits are masked off is dropped before the
            // base form sees it.
            if (FormTools.CustomLockMethod && m.Msg == 274 && (m.WParam.ToInt32() & 0xFFF0) == 61440)
            {
                return;
            }

            // With MoveFromBody, message 163 is answered with a zero result and never reaches the
            // base handler.
            if (MoveFromBody && m.Msg == 163)
            {
                m.Result = IntPtr.Zero;
                return;
            }

            if (!MoveFromBody || m.Msg != 132)
            {
                base.WndProc(ref m);
            }
            else
            {
                // For message 132 the base form answers first, then a result of 1 is rewritten to
                // 2; other results pass through unchanged.
                base.WndProc(ref m);
                if ((int)m.Result == 1)
                {
                    m.Result = (IntPtr)2;
                }
            }
        }

        [Category("TORVITRA")]
        [DefaultValue(null)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int UniqIDi { get; set; }

        [Category("TORVITRA")]
        [DefaultValue(null)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UniqID { get; set; }

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool MaximizedOnFistTime { get; set; }

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool SaveFormPosition
        {
            get
            {
                return saveFormPosition;
            }
            set
            {
                // PosInit runs on every set, even to false, but builds the settings manager only
                // once.
                PosInit();
                saveFormPosition = value;
                // Setting this to false clears MaximizedOnFistTime, so that flag survives only
                // when it is set afterwards or when this stays true.
                if (!SaveFormPosition)
                {
                    MaximizedOnFistTime = false;
                }
            }
        }

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool FullScreen { get; set; }

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool MoveFromBody { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]
        public string FormCap
        {
            // Bindable alias for Text, so a data binding can drive the caption; only derived forms
            // can read it back.
            set
            {
                this.Text = value;
            }
            protected get
            {
                return this.Text;
            }
        }

        [DefaultValue(AutoScaleMode.None)]
        public new AutoScaleMode AutoScaleMode
        {
            // Always reports None and ignores writes, so any scaling mode a designer serializes
            // has no effect.
            get
            {
                return AutoScaleMode.None;
            }
            set
            {
            }
        }

        private void FrmLoad()
        {
            // In a single-document app, a form with a maximize box that is larger than the primary
            // screen is maximized; a 1400x900 form on a 1366x768 screen is wider, so it opens
            // maximized. PosLoad runs after this and can still apply saved bounds.
            if (this.MaximizeBox && AppsPubs.IsSdi)
            {
                Rectangle bounds = Screen.PrimaryScreen.Bounds;
                if (bounds.Width < base.Width || bounds.Height < base.Height)
                {
                    base.WindowState = FormWindowState.Maximized;
                }
            }

            PosLoad();
        }

        private void FrmClosing()
        {
            PosSave();
        }

        private void FrmKeyPress(KeyPressEventArgs e)
        {
            // Char 27 is Esc. It closes the form in a single-document app, when
            // AppsPubs.OpenedFrom is null, or when that form's Name matches this one's by
            // StrTools.AreEqual.
            if (EscToClose && e.KeyChar == '\u001b' && (AppsPubs.IsSdi || AppsPubs.OpenedFrom == null || (AppsPubs.OpenedFrom != null && StrTools.AreEqual(AppsPubs.OpenedFrom.Name, this.Name))))
            {
                Close();
            }
        }

        private void StartPositionCnfg()
        {
            // Applies only when positions are not remembered: in MDI apps, or when there is no
            // active form, the form is centred on screen; otherwise it is centred on its parent.
            if (!SaveFormPosition)
            {
                if (AppsPubs.IsMdi)
                {
                    base.StartPosition = FormStartPosition.CenterScreen;
                }
                else if (FormTools.ActiveForm(false) == null)
                {
                    base.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    base.StartPosition = FormStartPosition.CenterParent;
                }
            }
        }

        private void PosInit()
        {
            if (PosStgs != null)
            {
                return;
            }

            // The settings path joins the FoAppStgsForms folder, "FrmPos_", the value
            // Fi.ExtractFile gives for SysFoFi.AppExe, and the form's Name as it is at this
            // moment, so forms sharing a Name within one program share one stored position.
            PosStgs = new SettingMgt<FrmPos>(new FrmPos(), null, AppFoFi.FoAppStgsForms + "FrmPos_" + Fi.ExtractFile(SysFoFi.AppExe) + "_" + this.Name, false);
            // SetDefs is attached to the manager's SetDefs event; ChekPos also calls it directly.
            PosStgs.SetDefs += SetDefs;
        }

        private void PosLoad()
        {
            if (!this.DesignMode && SaveFormPosition)
            {
                PosStgs.Load();
                // ChekPos runs right after loading, so a position stored under a different screen
                // setup is replaced before it is applied.
                ChekPos();
                // A saved maximized state is honoured only for resizable forms, and then the saved
                // bounds are skipped.
                if (PosStgs.Stgs.WinPosMaximized && CanResized)
                {
                    base.WindowState = FormWindowState.Maximized;
                    return;
                }

                // Mono centres a window after its Load unless its start position is manual.
                base.StartPosition = FormStartPosition.Manual;
                base.Top = PosStgs.Stgs.WinPosTop;
                base.Left = PosStgs.Stgs.WinPosLeft;
                SetWH(PosStgs.Stgs.WinPosWidth, PosStgs.Stgs.WinPosHeight);
            }
        }

        private void PosSave()
        {
            // While ErrHnd.UnhandledErr is set, nothing is written, so the last stored position
            // stays as it was.
            if (!this.DesignMode && SaveFormPosition && !ErrHnd.UnhandledErr)
            {
                if (CanResized)
                {
                    // Any state other than Normal counts as maximized, so a form closed while
                    // minimized is stored as maximized.
                    PosStgs.Stgs.WinPosMaximized = base.WindowState != FormWindowState.Normal;
                }

                // Bounds are stored only in the Normal state, so closing while maximized keeps the
                // earlier normal bounds for the next restore.
                if (base.WindowState == FormWindowState.Normal)
                {
                    PosStgs.Stgs.WinPosTop = base.Top;
                    PosStgs.Stgs.WinPosLeft = base.Left;
                    PosStgs.Stgs.WinPosWidth = base.Width;
                    PosStgs.Stgs.WinPosHeight = base.Height;
                }
                PosStgs.Save();
            }
        }

        private void SetDefs()
        {
            // Records the current bounds, the screen count and the primary screen size as the
            // stored values; ChekPos later compares those screen values against the live ones.
            if (!this.DesignMode)
            {
                if (MaximizedOnFistTime && CanResized)
                {
                    base.WindowState = FormWindowState.Maximized;
                }
                PosStgs.Stgs.WinPosTop = base.Top;
                PosStgs.Stgs.WinPosLeft = base.Left;
                PosStgs.Stgs.WinPosWidth = base.Width;
                PosStgs.Stgs.WinPosHeight = base.Height;
                PosStgs.Stgs.Screens = Screen.AllScreens.Length;
                PosStgs.Stgs.ScrnWidth = Screen.PrimaryScreen.Bounds.Width;
                PosStgs.Stgs.ScrnHeight = Screen.PrimaryScreen.Bounds.Height;
            }
        }

        private bool CanResized
        {
            get
            {
                // Only Sizable and SizableToolWindow count as resizable; every other border style
                // gives false.
                if (FormBorderStyle != FormBorderStyle.Sizable)
                {
                    return FormBorderStyle == FormBorderStyle.SizableToolWindow;
                }

                return true;
            }
        }

        private void SetWH(int width, int height)
        {
            if (CanResized)
            {
                base.Width = width;
                base.Height = height;
            }
        }

        private void ChekPos()
        {
            // The stored position is dropped when top is negative, left is below -7, the screen
            // count differs, or the primary screen width or height differs; a position saved with
            // two screens and read with one is reset. FormTools.SetFrmPos places the form, then
            // SetDefs records that placement.
            if (PosStgs.Stgs.WinPosTop < 0 || PosStgs.Stgs.WinPosLeft < -7 || PosStgs.Stgs.Screens != Screen.AllScreens.Length || PosStgs.Stgs.ScrnWidth != Screen.PrimaryScreen.Bounds.Width || PosStgs.Stgs.ScrnHeight != Screen.PrimaryScreen.Bounds.Height)
            {
                FormTools.SetFrmPos(this, 0, null);
                SetDefs();
            }
        }

        /// <summary>
        /// Hides and shows by opacity only, leaving Visible unchanged; passing false makes either
        /// call do nothing.
        /// </summary>
        public void VisOff(bool aplly = true)
        {
            VisOffViaOpacity(aplly);
        }

        public void VisOn(bool aplly = true)
        {
            VisOnViaOpacity(aplly);
        }

        private void VisOffViaOpacity(bool aplly = true)
        {
            if (aplly)
            {
                base.Opacity = 0.0;
            }
        }

        private void VisOnViaOpacity(bool aplly = true)
        {
            if (aplly)
            {
                base.Opacity = 1.0;
            }
        }

        protected void PrintForm()
        {
            // Captures the form's current look into FormBitmap for PrintPage; the page defaults to
            // landscape, and nothing prints unless the dialog returns OK.
            using (Graphics graphics = CreateGraphics())
            {
                FormBitmap = new Bitmap(base.Width, base.Height, graphics);
                DrawToBitmap(FormBitmap, new Rectangle(0, 0, base.Width, base.Height));

                PrintDocument printDocument = new PrintDocument();

                printDocument.PrintPage += PrintPage;
                printDocument.DefaultPageSettings.Landscape = true;

                PrintDialog printDialog = new PrintDialog
                {
                    Document = printDocument
                };

                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    printDocument.Print();
                }
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            // The image is stretched over the full page bounds, ignoring margins, so its aspect
            // ratio follows the paper's; HasMorePages stays false, so the job is one page.
            e.Graphics.DrawImage(FormBitmap, e.PageBounds);
        }

        protected void ExportFormToPDF(string pdfFile = "", string defFolder = "")
        {
            // When VsX.vs accepts pdfFile, that name is passed through Fi.UnvalidFilenameFixer
            // with a space and trimmed; otherwise the name is a ToX.ToUni timestamp, a space and
            // the caption treated the same way.
            pdfFile = ((VsX.vs(pdfFile)) ? (StrTools.Trimx(Fi.UnvalidFilenameFixer(pdfFile, " "))) : (ToX.ToUni(DateTime.Now) + " " + StrTools.Trimx(Fi.UnvalidFilenameFixer(Text, " "))));

            using (VistaSaveFileDialog vistaSaveFileDialog = new VistaSaveFileDialog
            {
                Title = "Αποθήκευση αρχείου pdf".ToEn("Save pdf file"),
                Filter = AppsCnsts.FltPdfExt,
                InitialDirectory = (VsX.vs(defFolder) ? defFolder : SysFoFi.FoDesktop),
                FileName = pdfFile
            })
            {
                // Cancelling the dialog returns before any file is touched.
                if (vistaSaveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Fi.ExtFixer with ".pdf" is applied to the chosen name before writing.
                pdfFile = StrTools.Trimx(Fi.ExtFixer(vistaSaveFileDialog.FileName, ".pdf"));

                using (RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer())
                {
                    using (Graphics graphics = CreateGraphics())
                    {
                        using (Bitmap bitmap = new Bitmap(base.Width, base.Height, graphics))
                        {
                            DrawToBitmap(bitmap, new Rectangle(0, 0, base.Width, base.Height));

                            // Margins are zeroed first so the page size computed below equals the
                            // image size exactly.
                            SectionMargins margins = richEditDocumentServer.Document.Sections[0].Margins;
                            margins.Right = 0f;
                            margins.Left = 0f;
                            margins.Top = 0f;
                            margins.Bottom = 0f;

                            SectionPage page = richEditDocumentServer.Document.Sections[0].Page;
                            DocumentImage documentImage = richEditDocumentServer.Document.Images.Append(bitmap);
                            page.Width = documentImage.Size.Width + margins.Right + margins.Left;
                            page.Height = documentImage.Size.Height + margins.Top + margins.Bottom;

                            // FileMode.Create replaces an existing file of the same name; the
                            // bitmap, graphics and document server are disposed as their using
                            // blocks end.
                            using (FileStream stream = new FileStream(pdfFile, FileMode.Create))
                            {
                                richEditDocumentServer.ExportToPdf(stream, new PdfExportOptions
                                {
                                    ImageQuality = PdfJpegImageQuality.High
                                });
                            }
                        }
                    }
                }
            }
        }
    }
}
