// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    // The settings of one editor; every change is applied to the editor that owns them (after EndInit when inside BeginInit).
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int initCount;
        private bool allowFocused = true;
        private bool autoHeight = true;
        private BorderStyles borderStyle;

        public RepositoryItem()
        {
            Appearance = NewAppearance();
            AppearanceReadOnly = NewAppearance();
            AppearanceDisabled = NewAppearance();
            AppearanceFocused = NewAppearance();
            LookAndFeel = new UserLookAndFeel(this);
        }

        internal BaseEdit OwnerEdit { get; set; }

        // Raised on every change, so a grid can pass the settings of a column's item on to its open in-place editor.
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }

        public AppearanceObject Appearance { get; }

        public AppearanceObject AppearanceReadOnly { get; }

        public AppearanceObject AppearanceDisabled { get; }

        public AppearanceObject AppearanceFocused { get; }

        public UserLookAndFeel LookAndFeel { get; }

        public bool AllowFocused { get => allowFocused; set => Set(ref allowFocused, value); }

        public bool AutoHeight { get => autoHeight; set => Set(ref autoHeight, value); }

        public BorderStyles BorderStyle { get => borderStyle; set => Set(ref borderStyle, value); }

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            OnChanged();
        }

        protected void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            OnChanged();
        }

        protected internal void OnChanged()
        {
            if (initCount != 0)
                return;
            OwnerEdit?.OnPropertiesChanged();
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        // Takes the settings of another item (a grid column's item given to its in-place editor).
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null || ReferenceEquals(item, this))
                return;
            BeginInit();
            Appearance.Assign(item.Appearance);
            AppearanceReadOnly.Assign(item.AppearanceReadOnly);
            AppearanceDisabled.Assign(item.AppearanceDisabled);
            AppearanceFocused.Assign(item.AppearanceFocused);
            allowFocused = item.allowFocused;
            autoHeight = item.autoHeight;
            borderStyle = item.borderStyle;
            AssignCore(item);
            EndInit();
        }

        protected virtual void AssignCore(RepositoryItem item)
        {
        }

        private AppearanceObject NewAppearance()
        {
            var appearance = new AppearanceObject();
            appearance.Changed += (s, e) => OnChanged();
            return appearance;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit()
        {
            Mask = new global::DevExpress.XtraEditors.Mask.MaskProperties();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            Mask.Changed += (s, e) => OnChanged();
            DisplayFormat.Changed += (s, e) => OnChanged();
            EditFormat.Changed += (s, e) => OnChanged();
        }

        public global::DevExpress.XtraEditors.Mask.MaskProperties Mask { get; }

        public FormatInfo DisplayFormat { get; }

        public FormatInfo EditFormat { get; }

        // The text a value is shown with: a numeric mask's own format while editing or when it is the display format,
        // else the edit format while editing and the display format the rest of the time.
        internal string FormatValue(object value, bool editing)
        {
            if (value == null || value is DBNull)
                return "";
            // Only a numeric mask is applied as a format here. DevExpress also shows other mask
            // types, such as date masks, through their mask when UseMaskAsDisplayFormat is set.
            if (Mask.MaskType == global::DevExpress.XtraEditors.Mask.MaskType.Numeric)
            {
                if (value is string text && Mask.TryParse(text, out object number) && number != null)
                    value = number;
                if (editing || Mask.UseMaskAsDisplayFormat)
                    return new FormatInfo { FormatType = FormatType.Numeric, FormatString = Mask.EditMask }.GetDisplayText(value);
            }
            return (editing ? EditFormat : DisplayFormat).GetDisplayText(value);
        }

        private char passwordChar;
        private bool useSystemPasswordChar;
        private int maxLength;
        private string nullValuePrompt;
        private bool nullValuePromptShowForEmptyValue;
        private bool showNullValuePromptWhenFocused;
        private DefaultBoolean allowNullInput;
        private CharacterCasing characterCasing;

        // Raised when an in-place editor that uses this item (a grid cell's) gets or loses the focus.
        public event EventHandler Enter;

        public event EventHandler Leave;

        public CharacterCasing CharacterCasing { get => characterCasing; set => Set(ref characterCasing, value); }

        internal void RaiseEnter(object editor) => Enter?.Invoke(editor, EventArgs.Empty);

        internal void RaiseLeave(object editor) => Leave?.Invoke(editor, EventArgs.Empty);

        protected override void AssignCore(RepositoryItem item)
        {
            base.AssignCore(item);
            // Mask, DisplayFormat and EditFormat are not copied, so an item that takes another's
            // settings keeps its own formats. DevExpress's Assign copies them as well.
            if (!(item is RepositoryItemTextEdit t))
                return;
            passwordChar = t.passwordChar;
            useSystemPasswordChar = t.useSystemPasswordChar;
            maxLength = t.maxLength;
            nullValuePrompt = t.nullValuePrompt;
            nullValuePromptShowForEmptyValue = t.nullValuePromptShowForEmptyValue;
            showNullValuePromptWhenFocused = t.showNullValuePromptWhenFocused;
            allowNullInput = t.allowNullInput;
            characterCasing = t.characterCasing;
        }

        public char PasswordChar { get => passwordChar; set => Set(ref passwordChar, value); }

        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set => Set(ref useSystemPasswordChar, value); }

        public int MaxLength { get => maxLength; set => Set(ref maxLength, value); }

        public string NullValuePrompt { get => nullValuePrompt; set => Set(ref nullValuePrompt, value); }

        public bool NullValuePromptShowForEmptyValue { get => nullValuePromptShowForEmptyValue; set => Set(ref nullValuePromptShowForEmptyValue, value); }

        public bool ShowNullValuePromptWhenFocused { get => showNullValuePromptWhenFocused; set => Set(ref showNullValuePromptWhenFocused, value); }

        public DefaultBoolean AllowNullInput { get => allowNullInput; set => Set(ref allowNullInput, value); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection(OnChanged);
        }

        public EditorButtonCollection Buttons { get; }

        public TextEditStyles TextEditStyle { get => textEditStyle; set => Set(ref textEditStyle, value); }

        // A button pressed in an editor of this item, or in a grid cell whose column uses it.
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, EditorButton button)
        {
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
            button.RaiseClick(editor);
        }

        protected override void AssignCore(RepositoryItem item)
        {
            base.AssignCore(item);
            if (!(item is RepositoryItemButtonEdit b))
                return;
            textEditStyle = b.textEditStyle;
            Buttons.Clear();
            foreach (EditorButton button in b.Buttons)
            {
                var copy = new EditorButton(button.Kind) { ToolTip = button.ToolTip, Visible = button.Visible };
                copy.ImageOptions.Image = button.ImageOptions.Image;
                Buttons.Add(copy);
            }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
        }

        public event ClosedEventHandler Closed;

        public RepositoryItemTimeEdit CalendarTimeProperties { get; }

        internal void RaiseClosed(ClosedEventArgs e) => Closed?.Invoke(OwnerEdit, e);
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public RepositoryItemCheckEdit()
        {
            CheckBoxOptions = new CheckBoxOptions(OnChanged);
        }

        public string Caption { get => caption; set => Set(ref caption, value); }

        public CheckBoxOptions CheckBoxOptions { get; }

        protected override void AssignCore(RepositoryItem item)
        {
            base.AssignCore(item);
            if (!(item is RepositoryItemCheckEdit c))
                return;
            caption = c.caption;
            CheckBoxOptions.Style = c.CheckBoxOptions.Style;
        }
    }

    /// <summary>
    /// This class has no AssignCore override, so Assign passes on the base settings but not
    /// ShowTitle or Step. In DevExpress, a progress bar item's Assign copies its own settings too.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        private bool showTitle;
        private int step = 10;

        public bool ShowTitle { get => showTitle; set => Set(ref showTitle, value); }

        public int Step { get => step; set => Set(ref step, value); }

        // The moving highlight is a skin effect: only kept.
        public bool FlowAnimationEnabled { get; set; }
    }
}
