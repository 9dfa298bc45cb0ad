// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Holds editor and column appearance: an AppearanceObject keeps colours, font, font deltas and
    /// alignments, and its AppearanceOptions and TextOptions report their changes through its
    /// Changed event.
    /// </summary>
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Center, Bottom }

    public enum MessageBeepSound { Default, None }

    // Colours, font and text options of one editor state; setting a value also switches on its Use flag.
    public class AppearanceObject
    {
        private Color backColor, backColor2, foreColor, foreColor2, borderColor;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; }

        public TextOptions TextOptions { get; }

        public Color BackColor
        {
            get => backColor;
            set { Set(ref backColor, value); Options.UseBackColor = !value.IsEmpty; }
        }

        // The second colour of a gradient; a plain fill uses BackColor only.
        public Color BackColor2
        {
            get => backColor2;
            set => Set(ref backColor2, value);
        }

        public Color ForeColor
        {
            get => foreColor;
            set { Set(ref foreColor, value); Options.UseForeColor = !value.IsEmpty; }
        }

        public Color ForeColor2
        {
            get => foreColor2;
            set => Set(ref foreColor2, value);
        }

        public Color BorderColor
        {
            get => borderColor;
            set { Set(ref borderColor, value); Options.UseBorderColor = !value.IsEmpty; }
        }

        public Font Font
        {
            get
            {
                var f = font ?? System.Windows.Forms.Control.DefaultFont;
                if (fontSizeDelta == 0 && fontStyleDelta == FontStyle.Regular)
                    return f;
                // The deltas change the font drawn, not the font set.
                if (deltaFont == null || deltaBase != f)
                {
                    deltaBase = f;
                    deltaFont = new Font(f.FontFamily, Math.Max(1f, f.Size + fontSizeDelta), f.Style | fontStyleDelta, f.Unit);
                }
                return deltaFont;
            }
            set { Set(ref font, value); Options.UseFont = value != null; }
        }

        private int fontSizeDelta;
        private FontStyle fontStyleDelta;
        private Font deltaFont, deltaBase;

        // Points added to the font's size when drawing.
        public int FontSizeDelta
        {
            get => fontSizeDelta;
            set { deltaFont = null; Set(ref fontSizeDelta, value); }
        }

        // Styles added to the font's style when drawing.
        public FontStyle FontStyleDelta
        {
            get => fontStyleDelta;
            set { deltaFont = null; Set(ref fontStyleDelta, value); }
        }

        // The text layout of the alignments set in TextOptions.
        public StringFormat GetStringFormat()
        {
            // Wrapping and trimming are fixed here (no wrap, ellipsis at the cut); in DevExpress,
            // TextOptions carries WordWrap and Trimming settings that this stub lacks.
            var format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
            format.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            return format;
        }

        // Takes every value and Use flag of another appearance.
        public void Assign(AppearanceObject source)
        {
            if (source == null || ReferenceEquals(source, this))
                return;
            backColor = source.backColor;
            backColor2 = source.backColor2;
            foreColor = source.foreColor;
            foreColor2 = source.foreColor2;
            borderColor = source.borderColor;
            font = source.font;
            TextOptions.Set(source.TextOptions.HAlignment, source.TextOptions.VAlignment);
            Options.Set(source.Options);
            OnChanged();
        }

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        private void Set<T>(ref T field, T value)
        {
            if (Equals(field, value))
                return;
            field = value;
            OnChanged();
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useBackColor, useForeColor, useBorderColor, useFont, useTextOptions;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseBackColor { get => useBackColor; set => Set(ref useBackColor, value); }

        public bool UseForeColor { get => useForeColor; set => Set(ref useForeColor, value); }

        public bool UseBorderColor { get => useBorderColor; set => Set(ref useBorderColor, value); }

        public bool UseFont { get => useFont; set => Set(ref useFont, value); }

        public bool UseTextOptions { get => useTextOptions; set => Set(ref useTextOptions, value); }

        private void Set(ref bool field, bool value)
        {
            if (field == value)
                return;
            field = value;
            owner.OnChanged();
        }

        internal void Set(AppearanceOptions source)
        {
            useBackColor = source.useBackColor;
            useForeColor = source.useForeColor;
            useBorderColor = source.useBorderColor;
            useFont = source.useFont;
            useTextOptions = source.useTextOptions;
        }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get => hAlignment;
            set
            {
                if (hAlignment != value)
                {
                    hAlignment = value;
                    owner.OnChanged();
                }
                owner.Options.UseTextOptions = true;
            }
        }

        internal void Set(HorzAlignment h, VertAlignment v)
        {
            hAlignment = h;
            vAlignment = v;
        }

        public VertAlignment VAlignment
        {
            get => vAlignment;
            set
            {
                if (vAlignment != value)
                {
                    vAlignment = value;
                    owner.OnChanged();
                }
                owner.Options.UseTextOptions = true;
            }
        }
    }
}
