// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    // What a text editor accepts while typing: Numeric takes a number in the mask's .NET format ("n0" whole numbers,
    // "n2" two decimals; "p2" a percent, so 12.5 typed is the value 0.125) and makes the value a decimal; RegEx takes
    // only text the whole pattern matches.
    public class MaskProperties
    {
        private string editMask = "";
        private MaskType maskType;
        private bool useMaskAsDisplayFormat;

        internal event EventHandler Changed;

        public string EditMask { get => editMask; set => Set(ref editMask, value ?? ""); }

        public MaskType MaskType { get => maskType; set => Set(ref maskType, value); }

        public bool UseMaskAsDisplayFormat { get => useMaskAsDisplayFormat; set => Set(ref useMaskAsDisplayFormat, value); }

        private void Set<T>(ref T field, T value)
        {
            if (Equals(field, value))
                return;
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private bool Percent => editMask.StartsWith("p", StringComparison.OrdinalIgnoreCase);

        // The decimals the numeric mask allows: the number after the format letter ("n2" → 2), none when absent.
        internal int Decimals
        {
            get
            {
                var m = Regex.Match(editMask, @"^[nNfFcCpP](\d+)$");
                return m.Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
            }
        }

        // Whether text can still become a valid entry as it is being typed.
        internal bool Accepts(string text)
        {
            switch (maskType)
            {
                case MaskType.Numeric:
                    NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
                    if (Percent)
                        text = text.Replace(nf.PercentSymbol, "").Trim();
                    string dec = Decimals > 0 ? "(" + Regex.Escape(nf.NumberDecimalSeparator) + @"\d{0," + Decimals + "})?" : "";
                    return Regex.IsMatch(text, "^" + Regex.Escape(nf.NegativeSign) + @"?[\d" + Regex.Escape(nf.NumberGroupSeparator) + "]*" + dec + "$");
                case MaskType.RegEx:
                    return text.Length == 0 || Regex.IsMatch(text, "^(?:" + editMask + ")$");
                default:
                    return true;
            }
        }

        // The value typed text stands for: a decimal (null when empty) under a numeric mask, else the text itself.
        // False when the text is no such value.
        internal bool TryParse(string text, out object value)
        {
            value = text;
            if (maskType == MaskType.RegEx)
                return Accepts(text);
            if (maskType != MaskType.Numeric)
                return true;
            if (string.IsNullOrWhiteSpace(text))
            {
                value = null;
                return true;
            }
            if (Percent)
                text = text.Replace(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol, "");
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d))
                return false;
            value = Percent ? Math.Round(d / 100, Decimals + 2) : Math.Round(d, Decimals);
            return true;
        }
    }
}
