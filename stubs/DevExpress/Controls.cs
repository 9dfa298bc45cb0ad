// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }

    public enum TextEditStyles { Standard, HideTextEditor }

    public enum ButtonPredefines { Combo, Delete, Ellipsis }

    public enum CheckBoxStyle { Default, SvgCheckBox1 }

    public enum ExceptionMode { DisplayError, Ignore }

    public class CheckBoxOptions
    {
        private readonly Action changed;
        private CheckBoxStyle style;

        internal CheckBoxOptions(Action changed)
        {
            this.changed = changed;
        }

        public CheckBoxStyle Style
        {
            get => style;
            set
            {
                if (style == value)
                    return;
                style = value;
                changed();
            }
        }
    }

    public class EditorButton
    {
        private bool visible = true;

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }

        public string ToolTip { get; set; }

        // An image drawn on the button in place of its kind's glyph.
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();

        public event EventHandler Click;

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value)
                    return;
                visible = value;
                Changed?.Invoke();
            }
        }

        internal Action Changed { get; set; }

        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
    }

    public class EditorButtonImageOptions
    {
        public System.Drawing.Image Image { get; set; }
    }

    // The items of an editor's collection tell the editor of their own changes (hook gives each item the editor's
    // callback, or null once it leaves), and an item added, replaced or removed is a change too.
    public abstract class OwnedCollection<T> : Collection<T>
    {
        private readonly Action changed;
        private readonly Action<T, Action> hook;

        internal OwnedCollection(Action changed, Action<T, Action> hook)
        {
            this.changed = changed;
            this.hook = hook;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            hook(item, changed);
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            hook(item, changed);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            hook(this[index], null);
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                hook(item, null);
            base.ClearItems();
            changed();
        }
    }

    public class EditorButtonCollection : OwnedCollection<EditorButton>
    {
        internal EditorButtonCollection(Action changed) : base(changed, (button, callback) => button.Changed = callback)
        {
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
                Add(button);
        }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
        }

        public string ErrorText { get; set; }

        public object Value { get; }

        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }
}
