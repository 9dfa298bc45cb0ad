// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // A date editor: typed text becomes the value when validated; the combo button (F4, Alt+Down) drops a MonthCalendar.
    public class DateEdit : PopupBaseEdit
    {
        private bool dirty;
        private CalendarPopup popup;

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();

        protected override PopupBaseForm PopupForm => popup;

        protected override bool AllowNull => Properties.AllowNullInput != DefaultBoolean.False;

        protected override string FormatEditValue(object value) =>
            value is DateTime date ? date.ToString("d", CultureInfo.CurrentCulture) : base.FormatEditValue(value);

        protected override void OnTextEdited() => dirty = true;

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            dirty = false;
        }

        public override bool DoValidate()
        {
            if (!dirty)
                return true;

            string text = Text.Trim();
            if (text.Length == 0)
            {
                if (AllowNull)
                    SetEditValue(null, true);
                else
                    UpdateDisplay();
                ClearError();
                return true;
            }

            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime date))
            {
                SetEditValue(date, true);
                ClearError();
                return true;
            }

            return RaiseInvalidValue($"'{text}' is not a valid date.", text);
        }

        public void ShowPopup()
        {
            if (!Enabled || ReadOnly || (popup != null && (popup.Visible || Environment.TickCount - popup.ClosedByEditorClick < 300)))
                return;

            DoValidate();
            DateTime current = EditValue is DateTime d ? d
                : EditValue is string shown && DateTime.TryParse(shown, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime parsed) ? parsed
                : DateTime.Today;

            if (popup == null)
            {
                popup = new CalendarPopup(this);
                popup.Calendar.DateSelected += (s, e) => Pick(e.Start);
                popup.Calendar.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                        Pick(popup.Calendar.SelectionStart);
                };
                popup.Dismissed += (s, e) =>
                {
                    if (Box.Visible)
                        Box.Focus();
                    else
                        Focus();
                    Properties.RaiseClosed(new ClosedEventArgs());
                };
            }
            popup.Calendar.SetDate(current);
            popup.Open(PointToScreen(new Point(0, Height)));
        }

        // A picked day keeps the time of day of the value it replaces.
        private void Pick(DateTime day)
        {
            TimeSpan time = EditValue is DateTime old ? old.TimeOfDay : TimeSpan.Zero;
            SetEditValue(day.Date + time, true);
            ClearError();
            popup.Dismiss();
        }

        protected override void OnButtonClick(EditorButton button) => ShowPopup();

        protected override void OnEditorClick() => ShowPopup();

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            if (e.KeyData == Keys.F4 || e.KeyData == (Keys.Alt | Keys.Down))
            {
                e.Handled = true;
                ShowPopup();
            }
            else if (e.KeyData == Keys.Enter)
                DoValidate();
        }
    }

    // The drop-down: a borderless window holding a MonthCalendar; a pick closes it too.
    internal sealed class CalendarPopup : PopupBaseForm
    {
        private readonly Control editor;

        public CalendarPopup(Control editor) : base(editor)
        {
            this.editor = editor;
            Calendar = new MonthCalendar { MaxSelectionCount = 1, Location = Point.Empty };
            Calendar.SizeChanged += (s, e) => ClientSize = Calendar.Size;
            Controls.Add(Calendar);
            ClientSize = Calendar.Size;
        }

        public MonthCalendar Calendar { get; }

        public void Open(Point location)
        {
            // The editor's font, at least 10.5 pt: Mono's MonthCalendar leaves the days out at smaller sizes.
            Font font = editor.Font;
            if (!Equals(Calendar.Font.FontFamily, font.FontFamily) || Calendar.Font.SizeInPoints != Math.Max(10.5f, font.SizeInPoints))
                Calendar.Font = new Font(font.FontFamily, Math.Max(10.5f, font.SizeInPoints), font.Style);
            ClientSize = Calendar.Size;
            Location = location;
            ShowOver(editor.FindForm());
            Calendar.Focus();
        }
    }
}
