// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipType { Default, Standard, SuperTip }

    // The tip of one object under the mouse: a new ObjectKey means another object, so the tip is shown anew.
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object objectKey, string text)
        {
            ObjectKey = objectKey;
            Text = text;
        }

        public object ObjectKey { get; }

        public string Text { get; set; }

        // Delay before the tip shows, in milliseconds; below 0 the controller's InitialDelay.
        public int Interval { get; set; } = -1;

        public ToolTipType ToolTipType { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        internal ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }

        // The control the mouse is over and the mouse position in its client coordinates.
        public Control SelectedControl { get; }

        public Point ControlMousePosition { get; }

        // Set by a handler to the tip to show; left null, no tip.
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    // Tips that the owner computes for the point under the mouse (GetActiveObjectInfo), shown by a WinForms ToolTip.
    public class ToolTipController : Component
    {
        private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip { ShowAlways = true };
        private object shownKey;

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public int InitialDelay
        {
            get => tip.InitialDelay;
            set => tip.InitialDelay = value;
        }

        public int AutoPopDelay
        {
            get => tip.AutoPopDelay;
            set => tip.AutoPopDelay = value;
        }

        // Follows the mouse over mouseSource; the owner is the control reported as SelectedControl, with the mouse in
        // its coordinates.
        internal void Attach(Control owner, Control mouseSource)
        {
            mouseSource.MouseMove += (s, e) => Update(owner, mouseSource, owner.PointToClient(mouseSource.PointToScreen(e.Location)));
            mouseSource.MouseLeave += (s, e) => Hide(mouseSource);
        }

        // A fixed text for a control (the list controls' super tips).
        internal void SetText(Control control, string text) => tip.SetToolTip(control, text ?? "");

        private void Update(Control owner, Control mouseSource, Point position)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(owner, position);
            GetActiveObjectInfo?.Invoke(this, args);
            ToolTipControlInfo info = args.Info;
            if (info == null || string.IsNullOrEmpty(info.Text))
            {
                Hide(mouseSource);
                return;
            }
            if (Equals(info.ObjectKey, shownKey))
                return;

            shownKey = info.ObjectKey;
            tip.InitialDelay = info.Interval >= 0 ? Math.Max(1, info.Interval) : tip.InitialDelay;
            tip.SetToolTip(mouseSource, info.Text);
        }

        private void Hide(Control mouseSource)
        {
            if (shownKey == null)
                return;
            shownKey = null;
            tip.SetToolTip(mouseSource, "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public abstract class BaseToolTipItem
    {
        internal abstract string PlainText { get; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }

        // Indent of the text in pixels; a plain tip shows it as leading spaces.
        public int LeftIndent { get; set; }

        internal override string PlainText => new string(' ', Math.Max(0, LeftIndent / 3)) + SuperToolTip.StripTags(Text);
    }

    public class ToolTipTitleItem : ToolTipItem
    {
        internal override string PlainText => SuperToolTip.StripTags(Text);
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
        internal override string PlainText => "――――――――";
    }

    // A tip of several parts (title, text, separator, footer); shown as their texts on separate lines.
    public class SuperToolTip
    {
        public Collection<BaseToolTipItem> Items { get; } = new Collection<BaseToolTipItem>();

        public DefaultBoolean AllowHtmlText { get; set; }

        internal string PlainText => string.Join(Environment.NewLine, Items.Select(i => i.PlainText));

        // The HTML tags that a tip with AllowHtmlText may hold (<b>, <i>, <br> …) are dropped from the plain text,
        // a <br> becoming a new line.
        internal static string StripTags(string text) =>
            text == null ? "" : Regex.Replace(Regex.Replace(text, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase), "<[^>]+>", "");
    }
}
