// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // A text editor over a real TextBox: EditValue is shown as its text, and typing makes the text the EditValue.
    public class TextEdit : BaseEdit
    {
        private readonly EditBox box;
        private readonly Label prompt;
        private bool syncing;

        public TextEdit()
        {
            prompt = new Label { AutoSize = false, Visible = false, UseMnemonic = false };
            prompt.Click += (s, e) => box.Focus();
            Controls.Add(prompt);

            box = new EditBox(this) { BorderStyle = System.Windows.Forms.BorderStyle.None };
            box.TextChanged += (s, e) =>
            {
                if (!syncing)
                    OnTextEdited();
                UpdatePrompt();
                OnTextChanged(e);
            };
            box.KeyPress += (s, e) =>
            {
                // A character the mask would refuse is not typed.
                if (!char.IsControl(e.KeyChar) && !Properties.Mask.Accepts(box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.KeyChar.ToString())))
                    e.Handled = true;
            };
            box.GotFocus += (s, e) => UpdatePrompt();
            // Leaving a masked editor shows its value in the display format again (or the last valid value).
            box.LostFocus += (s, e) =>
            {
                if (Properties.Mask.MaskType != Mask.MaskType.None)
                    UpdateDisplay();
                else
                    UpdatePrompt();
            };
            SetInner(box);
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public override string Text
        {
            get => box?.Text ?? base.Text;
            set
            {
                if (box == null)
                    base.Text = value;
                else
                    EditValue = value;
            }
        }

        public int SelectionStart
        {
            get => box.SelectionStart;
            set => box.SelectionStart = value;
        }

        public int SelectionLength
        {
            get => box.SelectionLength;
            set => box.SelectionLength = value;
        }

        public void DeselectAll() => box.DeselectAll();

        public override void SelectAll() => box.SelectAll();

        protected TextBox Box => box;

        protected virtual bool ShowEditor => Enabled;

        protected override bool ShowInner => ShowEditor;

        protected override Color DefaultEditorBackColor => SystemColors.Window;

        protected override Color DefaultEditorForeColor => SystemColors.WindowText;

        protected override int AutoHeightValue => box == null ? 0 : box.PreferredHeight + 2 * (BorderWidth + 1);

        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();

        protected virtual string FormatEditValue(object value) => Properties.FormatValue(value, box != null && box.Focused);

        // Typed text becomes the value when the mask takes it (a numeric mask makes it a number).
        protected virtual void OnTextEdited()
        {
            if (Properties.Mask.TryParse(box.Text, out object value))
                SetEditValue(value, false);
        }

        protected override void UpdateDisplay()
        {
            syncing = true;
            try
            {
                box.Text = FormatEditValue(EditValue);
            }
            finally
            {
                syncing = false;
            }
            UpdatePrompt();
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Ctrl+Del and Ctrl+0 clear the value to null where null input is allowed.
            if (!e.Handled && !ReadOnly && AllowNull && (e.KeyData == (Keys.Control | Keys.Delete) || e.KeyData == (Keys.Control | Keys.D0)))
            {
                e.Handled = e.SuppressKeyPress = true;
                EditValue = null;
            }
        }

        protected virtual bool AllowNull => Properties.AllowNullInput == DefaultBoolean.True;

        protected override void ApplyProperties()
        {
            RepositoryItemTextEdit p = Properties;
            box.ReadOnly = ReadOnly;
            // A MaxLength of 0 or less caps typing at 32767 characters here, whereas DevExpress
            // treats 0 as no limit.
            box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            box.PasswordChar = p.PasswordChar;
            box.CharacterCasing = p.CharacterCasing;
            box.TextAlign = HAlign switch
            {
                HorzAlignment.Center => HorizontalAlignment.Center,
                HorzAlignment.Far => HorizontalAlignment.Right,
                _ => HorizontalAlignment.Left
            };
            box.BackColor = EditorBackColor;
            box.ForeColor = EditorForeColor;

            prompt.BackColor = EditorBackColor;
            prompt.ForeColor = SystemColors.GrayText;
            prompt.TextAlign = HAlign switch
            {
                HorzAlignment.Center => ContentAlignment.MiddleCenter,
                HorzAlignment.Far => ContentAlignment.MiddleRight,
                _ => ContentAlignment.MiddleLeft
            };
            UpdatePrompt();
        }

        protected override Rectangle InnerBounds(Rectangle content)
        {
            content.Inflate(-2, 0);
            int h = Math.Min(content.Height, box.PreferredHeight);
            int y = VAlign == VertAlignment.Bottom ? content.Bottom - h : content.Top + (content.Height - h) / 2;
            var bounds = new Rectangle(content.X, y, Math.Max(0, content.Width), h);
            prompt.Bounds = bounds;
            return bounds;
        }

        // With the text box hidden (disabled, or no text editor) the text is drawn in its place.
        protected override void DrawContent(Graphics g)
        {
            if (box.Visible)
                return;

            RepositoryItemTextEdit p = Properties;
            string text = box.Text;
            if (p.UseSystemPasswordChar || p.PasswordChar != '\0')
                text = new string(p.UseSystemPasswordChar ? '\u25CF' : p.PasswordChar, text.Length);

            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
                | (VAlign == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter)
                | (HAlign == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : HAlign == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
            Rectangle r = ContentRect;
            r.Inflate(-2, 0);
            TextRenderer.DrawText(g, text, Font, r, EditorForeColor, flags);
        }

        // The prompt shows for a null value (or an empty one where asked) and, when focused, only where asked.
        private void UpdatePrompt()
        {
            if (prompt == null || box == null)
                return;
            RepositoryItemTextEdit p = Properties;
            bool show = box.Visible && !string.IsNullOrEmpty(p.NullValuePrompt) && box.TextLength == 0
                && (EditValue == null || EditValue is DBNull || p.NullValuePromptShowForEmptyValue)
                && (!box.Focused || p.ShowNullValuePromptWhenFocused);
            prompt.Text = p.NullValuePrompt;
            prompt.Visible = show;
        }

        private sealed class EditBox : TextBox
        {
            private readonly BaseEdit owner;

            public EditBox(BaseEdit owner)
            {
                this.owner = owner;
            }

            // Enter reaches KeyDown (and so moves on) instead of pressing the form's accept button.
            protected override bool IsInputKey(Keys keyData) => (keyData == Keys.Enter && owner.EnterMoveNextControl) || base.IsInputKey(keyData);
        }
    }

    // A text editor with buttons drawn at its right end.
    public class ButtonEdit : TextEdit
    {
        /// <summary>
        /// Every visible button takes this fixed width here, while DevExpress sizes buttons by
        /// their own width and the skin.
        /// </summary>
        private const int ButtonWidth = 17;

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override bool ShowEditor => base.ShowEditor && Properties.TextEditStyle != TextEditStyles.HideTextEditor;

        protected override Rectangle ContentRect
        {
            get
            {
                Rectangle r = base.ContentRect;
                r.Width = Math.Max(0, r.Width - Properties.Buttons.Count(b => b.Visible) * ButtonWidth);
                return r;
            }
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();

        public event ButtonPressedEventHandler ButtonClick;

        // A pressed button is reported through ButtonClick and its own Click.
        protected virtual void OnButtonClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            button.RaiseClick(this);
        }

        protected virtual void OnEditorClick()
        {
        }

        protected override void DrawContent(Graphics g)
        {
            base.DrawContent(g);
            ButtonState state = Enabled && !ReadOnly ? ButtonState.Normal : ButtonState.Inactive;
            // Only the Combo and Ellipsis kinds get their own glyph here. Any other kind without
            // an image is drawn as a cross, whereas DevExpress draws each predefined kind, such as
            // Plus, Minus or Search, with its own glyph.
            foreach (KeyValuePair<EditorButton, Rectangle> b in ButtonRects())
                if (b.Key.Kind == ButtonPredefines.Combo)
                    ControlPaint.DrawComboButton(g, b.Value, state);
                else if (b.Key.Kind == ButtonPredefines.Ellipsis || b.Key.ImageOptions.Image != null)
                    DrawGlyphButton(g, b.Key, b.Value, state, Font);
                else
                    DrawDeleteButton(g, b.Value, state);
        }

        // A button with its image, or with an ellipsis.
        internal static void DrawGlyphButton(Graphics g, EditorButton button, Rectangle r, ButtonState state, Font font, Color? foreColor = null)
        {
            ControlPaint.DrawButton(g, r, state);
            Image image = button.ImageOptions.Image;
            if (image != null)
            {
                Size size = image.Size;
                if (size.Width > r.Width - 4 || size.Height > r.Height - 4)
                {
                    float k = Math.Min((r.Width - 4f) / size.Width, (r.Height - 4f) / size.Height);
                    size = new Size(Math.Max(1, (int)(size.Width * k)), Math.Max(1, (int)(size.Height * k)));
                }
                g.DrawImage(image, new Rectangle(r.X + (r.Width - size.Width) / 2, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height));
                return;
            }
            Color color = state == ButtonState.Inactive ? SystemColors.GrayText : foreColor ?? SystemColors.ControlText;
            TextRenderer.DrawText(g, "…", font, r, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        // A flat button with a cross.
        private static void DrawDeleteButton(Graphics g, Rectangle r, ButtonState state)
        {
            ControlPaint.DrawButton(g, r, state | ButtonState.Flat);
            int d = Math.Max(2, Math.Min(r.Width, r.Height) / 2 - 4);
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            using (var pen = new Pen(state == ButtonState.Inactive ? SystemColors.GrayText : SystemColors.ControlText, 1.6f))
            {
                g.DrawLine(pen, cx - d, cy - d, cx + d, cy + d);
                g.DrawLine(pen, cx - d, cy + d, cx + d, cy - d);
            }
        }

        // The tooltip of the button under the mouse.
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string text = ButtonRects().Where(b => b.Value.Contains(e.Location)).Select(b => b.Key.ToolTip).FirstOrDefault();
            if (text == shownButtonTip)
                return;
            shownButtonTip = text;
            buttonTip ??= new System.Windows.Forms.ToolTip();
            buttonTip.SetToolTip(this, text ?? "");
        }

        private System.Windows.Forms.ToolTip buttonTip;
        private string shownButtonTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                buttonTip?.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled || ReadOnly)
                return;

            foreach (KeyValuePair<EditorButton, Rectangle> b in ButtonRects())
                if (b.Value.Contains(e.Location))
                {
                    // ButtonClick is raised as soon as the left mouse button goes down, not on
                    // release as in DevExpress.
                    OnButtonClick(b.Key);
                    return;
                }

            // Without a text editor a click anywhere on the text acts on the editor.
            if (!ShowEditor && ContentRect.Contains(e.Location))
            {
                Focus();
                OnEditorClick();
            }
        }

        private IEnumerable<KeyValuePair<EditorButton, Rectangle>> ButtonRects()
        {
            Rectangle r = base.ContentRect;
            int x = r.Right;
            foreach (EditorButton button in Properties.Buttons.Where(b => b.Visible).Reverse())
            {
                x -= ButtonWidth;
                yield return new KeyValuePair<EditorButton, Rectangle>(button, new Rectangle(x, r.Y, ButtonWidth, r.Height));
            }
        }
    }
}
