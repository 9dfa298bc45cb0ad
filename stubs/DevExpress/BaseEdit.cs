// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // An editor is a Control that hosts one real WinForms control (the inner control), draws its own border and
    // passes the inner control's keyboard and mouse events on as its own.
    public class BaseEdit : Control
    {
        private readonly RepositoryItem properties;
        private object editValue;
        private bool readOnly;
        private bool applying;
        private Font appliedFont;
        private string toolTip;
        private string toolTipTitle;
        private System.Windows.Forms.ToolTip tip;
        private ErrorProvider errors;

        public BaseEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
            properties = CreateProperties();
            properties.OwnerEdit = this;
        }

        #region Events

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event InvalidValueExceptionEventHandler InvalidValue;

        #endregion

        #region Properties

        public RepositoryItem Properties => properties;

        public object EditValue
        {
            get => editValue;
            set => SetEditValue(value, true);
        }

        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                if (readOnly == value)
                    return;
                readOnly = value;
                OnPropertiesChanged();
            }
        }

        public BorderStyles BorderStyle
        {
            get => properties.BorderStyle;
            set => properties.BorderStyle = value;
        }

        public bool EnterMoveNextControl { get; set; }

        public string ToolTip
        {
            get => toolTip;
            set
            {
                toolTip = value;
                UpdateToolTip();
            }
        }

        public string ToolTipTitle
        {
            get => toolTipTitle;
            set
            {
                toolTipTitle = value;
                UpdateToolTip();
            }
        }

        // BackColor and ForeColor are those of Properties.Appearance, as the editor's own colours.
        public override Color BackColor
        {
            get => properties != null && properties.Appearance.Options.UseBackColor ? properties.Appearance.BackColor : base.BackColor;
            set
            {
                if (properties == null)
                    base.BackColor = value;
                else
                    properties.Appearance.BackColor = value;
            }
        }

        public override Color ForeColor
        {
            get => properties != null && properties.Appearance.Options.UseForeColor ? properties.Appearance.ForeColor : base.ForeColor;
            set
            {
                if (properties == null)
                    base.ForeColor = value;
                else
                    properties.Appearance.ForeColor = value;
            }
        }

        protected Control Inner { get; private set; }

        protected Color EditorBackColor { get; private set; }

        protected Color EditorForeColor { get; private set; }

        protected HorzAlignment HAlign { get; private set; }

        protected VertAlignment VAlign { get; private set; }

        protected int BorderWidth => properties.BorderStyle switch
        {
            BorderStyles.NoBorder => 0,
            BorderStyles.Simple => 1,
            _ => DefaultBorderWidth
        };

        protected virtual int DefaultBorderWidth => 2;

        protected virtual Color DefaultEditorBackColor => ParentBackColor();

        protected virtual Color DefaultEditorForeColor => SystemColors.ControlText;

        protected virtual bool ShowInner => true;

        /// <summary>
        /// Zero at this level, so AutoHeight changes nothing unless a derived editor gives a
        /// height; DevExpress works the height out from the font and the border.
        /// </summary>
        protected virtual int AutoHeightValue => 0;

        protected virtual Rectangle ContentRect
        {
            get
            {
                Rectangle r = ClientRectangle;
                r.Inflate(-BorderWidth, -BorderWidth);
                return r;
            }
        }

        #endregion

        #region Value

        /// <summary>
        /// Always true at this level, so OnValidating never cancels unless a derived editor
        /// overrides it; DevExpress's DoValidate runs the editor's validation and returns false for
        /// an invalid value.
        /// </summary>
        public virtual bool DoValidate() => true;

        // Selects the whole shown text; an editor without text has nothing to select.
        public virtual void SelectAll()
        {
        }

        // A double click on a grid cell reaches the cell's in-place editor as its own.
        internal void RaiseDoubleClick() => OnDoubleClick(EventArgs.Empty);

        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();

        protected virtual void UpdateDisplay()
        {
        }

        protected void InitEditValue(object value)
        {
            editValue = value;
            UpdateDisplay();
        }

        // Raises EditValueChanging (which may cancel and so restore the shown value), stores, then raises EditValueChanged.
        protected bool SetEditValue(object value, bool updateDisplay)
        {
            if (Equals(editValue, value))
            {
                if (updateDisplay)
                    UpdateDisplay();
                return true;
            }

            var args = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                UpdateDisplay();
                return false;
            }

            editValue = value;
            if (updateDisplay)
                UpdateDisplay();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        // An invalid entry is reverted when a handler asks to ignore it; otherwise it is marked and focus stays.
        protected bool RaiseInvalidValue(string errorText, object value)
        {
            var args = new InvalidValueExceptionEventArgs(errorText, value);
            InvalidValue?.Invoke(this, args);
            // Every mode other than Ignore only marks the error and keeps focus here; in
            // DevExpress the ThrowException mode throws instead.
            if (args.ExceptionMode == ExceptionMode.Ignore)
            {
                ClearError();
                UpdateDisplay();
                return true;
            }

            // DevExpress shows the error through the editor's own ErrorText icon; here a WinForms
            // ErrorProvider holds it, made on the first invalid entry.
            errors ??= new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
            errors.SetError(this, args.ErrorText);
            return false;
        }

        protected void ClearError() => errors?.SetError(this, "");

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!DoValidate())
            {
                e.Cancel = true;
                return;
            }
            base.OnValidating(e);
        }

        #endregion

        #region Inner control

        protected void SetInner(Control inner)
        {
            Inner = inner;
            inner.KeyDown += (s, e) =>
            {
                OnKeyDown(e);
                if (!e.Handled && e.KeyData == Keys.Enter && EnterMoveNextControl)
                {
                    e.Handled = e.SuppressKeyPress = true;
                    MoveNext();
                }
            };
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + inner.Left, e.Y + inner.Top, e.Delta));
            inner.MouseUp += (s, e) => OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + inner.Left, e.Y + inner.Top, e.Delta));
            inner.GotFocus += (s, e) => OnPropertiesChanged();
            inner.LostFocus += (s, e) => OnPropertiesChanged();
            Controls.Add(inner);
            UpdateToolTip();
            OnPropertiesChanged();
        }

        private void MoveNext()
        {
            Control root = FindForm() ?? (Control)TopLevelControl ?? Parent;
            root?.SelectNextControl(Inner ?? this, true, true, true, true);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && EnterMoveNextControl && ContainsFocus)
            {
                MoveNext();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Inner != null && Inner.Visible && Inner.CanFocus)
                Inner.Focus();
            else
                Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region Appearance and layout

        // Picks the appearance of the current state (disabled, read-only or focused) over the normal one and applies it.
        protected internal void OnPropertiesChanged()
        {
            if (applying)
                return;
            applying = true;
            try
            {
                AppearanceObject state = !Enabled ? properties.AppearanceDisabled
                    : ReadOnly ? properties.AppearanceReadOnly
                    : properties.AllowFocused && ContainsFocus ? properties.AppearanceFocused
                    : null;
                AppearanceObject[] list = { state, properties.Appearance };

                Color back = First(list, a => a.Options.UseBackColor)?.BackColor ?? Color.Empty;
                Color fore = First(list, a => a.Options.UseForeColor)?.ForeColor ?? Color.Empty;
                Font font = First(list, a => a.Options.UseFont)?.Font;
                HAlign = First(list, a => a.Options.UseTextOptions && a.TextOptions.HAlignment != HorzAlignment.Default)?.TextOptions.HAlignment ?? HorzAlignment.Default;
                VAlign = First(list, a => a.Options.UseTextOptions && a.TextOptions.VAlignment != VertAlignment.Default)?.TextOptions.VAlignment ?? VertAlignment.Default;

                base.BackColor = back;
                base.ForeColor = fore;
                if (!ReferenceEquals(appliedFont, font))
                {
                    appliedFont = font;
                    base.Font = font;
                }

                EditorBackColor = back.IsEmpty ? DefaultEditorBackColor : back.A < 255 ? ParentBackColor() : back;
                EditorForeColor = fore.IsEmpty ? DefaultEditorForeColor : fore;

                if (Inner != null)
                {
                    Inner.Visible = ShowInner;
                    SetStyle(ControlStyles.Selectable, !ShowInner);
                    ApplyProperties();
                    Inner.Invalidate();
                }

                int autoHeight = AutoHeightValue;
                if (properties.AutoHeight && autoHeight > 0 && Height != autoHeight && (Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom))
                    Height = autoHeight;

                PerformLayout();
                Invalidate();
            }
            finally
            {
                applying = false;
            }
        }

        protected virtual void ApplyProperties()
        {
        }

        protected virtual Rectangle InnerBounds(Rectangle content) => content;

        protected Color ParentBackColor()
        {
            for (Control c = Parent; c != null; c = c.Parent)
                if (c.BackColor.A == 255)
                    return c.BackColor;
            return SystemColors.Control;
        }

        private static AppearanceObject First(AppearanceObject[] list, Func<AppearanceObject, bool> use)
        {
            foreach (AppearanceObject a in list)
                if (a != null && use(a))
                    return a;
            return null;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (properties != null && properties.AutoHeight && (Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom))
            {
                int autoHeight = AutoHeightValue;
                if (autoHeight > 0)
                    height = autoHeight;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Inner != null)
                Inner.Bounds = InnerBounds(ContentRect);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            OnPropertiesChanged();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            OnPropertiesChanged();
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            OnPropertiesChanged();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            using (var brush = new SolidBrush(EditorBackColor))
                pevent.Graphics.FillRectangle(brush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            // DevExpress paints an editor's border from the current skin or look and feel; this
            // stub draws a one-pixel line for Simple and a sunken 3D border for Default, with no
            // skin.
            if (properties.BorderStyle == BorderStyles.Simple)
            {
                Color color = properties.Appearance.Options.UseBorderColor ? properties.Appearance.BorderColor : SystemColors.ControlDark;
                using (var pen = new Pen(color))
                    e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            else if (properties.BorderStyle == BorderStyles.Default && DefaultBorderWidth > 0)
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Sunken);

            DrawContent(e.Graphics);
            if (Focused && (Inner == null || !Inner.Visible))
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ContentRect, -1, -1));
            base.OnPaint(e);
        }

        protected virtual void DrawContent(Graphics g)
        {
        }

        #endregion

        /// <summary>
        /// DevExpress shows an editor's tooltip through its ToolTipController; this stub uses one
        /// WinForms ToolTip per editor, set on the editor and on the inner control.
        /// </summary>
        private void UpdateToolTip()
        {
            if (tip == null && string.IsNullOrEmpty(toolTip) && string.IsNullOrEmpty(toolTipTitle))
                return;

            // A title without text is shown as the text, since an empty tip does not pop up.
            tip ??= new System.Windows.Forms.ToolTip();
            bool hasText = !string.IsNullOrEmpty(toolTip);
            string text = hasText ? toolTip : string.IsNullOrEmpty(toolTipTitle) ? null : toolTipTitle;
            tip.ToolTipTitle = hasText ? toolTipTitle ?? "" : "";
            tip.SetToolTip(this, text);
            if (Inner != null)
                tip.SetToolTip(Inner, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip?.Dispose();
                errors?.Dispose();
                properties.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
