namespace TORVITRA.Core.UI;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;

/// <summary>
/// Finding, locking and placing the application's forms.
/// </summary>
public static class FormTools
{
    /// <summary>
    /// Anchored to all four sides, so the control grows and shrinks with its parent.
    /// </summary>
    public static AnchorStyles AnchorStyleFull => AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

    /// <summary>
    /// The application's open forms (F00 and its descendants), in the order they were opened.
    /// </summary>
    public static IEnumerable<F00> OpenedForms => Application.OpenForms.OfType<F00>().ToList();

    /// <summary>
    /// When set, a form refuses its own system close command, and the MDI shell turns its close,
    /// size and maximize commands into closing the form opened last: forms are then closed only
    /// through the application's own code. Off by default.
    /// </summary>
    public static bool CustomLockMethod { get; set; }

    /// <summary>
    /// The form the user works in: the focused one when it is an application form, else the one
    /// opened last that is still shown. The wait window and the MDI shell never count as such; the
    /// shell is returned instead of null only when orShell is set.
    /// </summary>
    public static F00 ActiveForm(bool orShell = true)
    {
        var active = Form.ActiveForm;

        if (active != null && active.IsMdiContainer)
            active = active.ActiveMdiChild ?? active;

        if (active is F00 f && IsWorkForm(f))
            return f;

        var last = OpenedForms.LastOrDefault(IsWorkForm);
        if (last != null)
            return last;

        return orShell ? AppsPubs.ActiveShellForm as F00 : null;
    }

    /// <summary>
    /// Readies the grids on a form right after its InitializeComponent: each grid, however deep it
    /// sits, binds its main view and takes the grid's look (no navigator, no disabled-state
    /// painting), so code in the form's constructor and Load can use its view.
    /// </summary>
    public static void GridControlInit(this Control frm)
    {
        if (frm == null)
            return;

        foreach (Control c in frm.Controls)
        {
            if (c is DevExpress.XtraGrid.GridControl grid)
            {
                grid.UseEmbeddedNavigator = false;
                grid.UseDisabledStatePainter = false;
                grid.ForceInitialize();
            }
            else
                c.GridControlInit();
        }
    }

    private static bool IsWorkForm(F00 f) => f is not WD && !f.IsDisposed && f.Visible && !f.IsMdiContainer;

    /// <summary>
    /// Runs a form as the program's window: the wait window shows while the form loads and closes once it is shown
    /// (or fails to); returns when the form is closed.
    /// </summary>
    public static void RunWD(Form frm)
    {
        if (frm == null)
            return;

        WD.Shw();
        frm.Shown += (s, a) => WD.Cls();
        try
        {
            if (frm is F01 f)
                f.Shw();
            else
                frm.ShowDialog();
        }
        finally
        {
            WD.Cls();
        }
    }

    /// <summary>
    /// Locks a form against input while another one works over it (false unlocks it). A null
    /// form is skipped.
    /// </summary>
    public static void LockForm(Form frm, bool lockIt = true)
    {
        if (frm == null || frm.IsDisposed)
            return;

        frm.Enabled = !lockIt;
    }

    /// <summary>
    /// Places a form inside the bounds of parFrm, or of the working area of the screen when parFrm
    /// is null or hidden: 0 centres it, 1 to 4 put it in the top-left, top-right, bottom-right or
    /// bottom-left corner. The form is kept on the screen.
    /// </summary>
    public static void SetFrmPos(this Form frm, int pos, Form parFrm)
    {
        if (frm == null)
            return;

        var screen = parFrm != null && !parFrm.IsDisposed && parFrm.Visible ? Screen.FromControl(parFrm) : Screen.PrimaryScreen;
        var work = screen.WorkingArea;
        var area = parFrm != null && !parFrm.IsDisposed && parFrm.Visible ? parFrm.Bounds : work;

        var size = frm.Size;
        var location = pos switch
        {
            1 => new Point(area.Left, area.Top),
            2 => new Point(area.Right - size.Width, area.Top),
            3 => new Point(area.Right - size.Width, area.Bottom - size.Height),
            4 => new Point(area.Left, area.Bottom - size.Height),
            _ => new Point(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2)
        };

        // A form larger than the screen keeps its top-left corner on it.
        location.X = Math.Max(work.Left, Math.Min(location.X, work.Right - size.Width));
        location.Y = Math.Max(work.Top, Math.Min(location.Y, work.Bottom - size.Height));

        frm.StartPosition = FormStartPosition.Manual;
        frm.Location = location;
    }
}
