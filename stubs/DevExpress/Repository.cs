// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System.Collections.Generic;
using System.ComponentModel;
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
            if (initCount == 0)
                OwnerEdit?.OnPropertiesChanged();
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
        private char passwordChar;
        private bool useSystemPasswordChar;
        private int maxLength;
        private string nullValuePrompt;
        private bool nullValuePromptShowForEmptyValue;
        private bool showNullValuePromptWhenFocused;
        private DefaultBoolean allowNullInput;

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
    }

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
