// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // A check editor over a real CheckBox: EditValue is its checked state (false at start).
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box;
        private bool syncing;

        public CheckEdit()
        {
            box = new CheckBox { AutoSize = false, UseMnemonic = false };
            box.CheckedChanged += (s, e) =>
            {
                if (!syncing)
                    SetEditValue(box.Checked, false);
            };
            InitEditValue(false);
            SetInner(box);
        }

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        protected override int DefaultBorderWidth => 0;

        protected override int AutoHeightValue => box == null ? 0 : box.GetPreferredSize(Size.Empty).Height + 2 * BorderWidth;

        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();

        protected override void UpdateDisplay()
        {
            if (box == null)
                return;
            syncing = true;
            try
            {
                box.Checked = ToBool(EditValue);
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void ApplyProperties()
        {
            box.Text = Properties.Caption ?? "";
            box.AutoCheck = !ReadOnly;
            box.FlatStyle = Properties.CheckBoxOptions.Style == CheckBoxStyle.SvgCheckBox1 ? FlatStyle.Flat : FlatStyle.Standard;
            box.BackColor = EditorBackColor;
            box.ForeColor = EditorForeColor;
            box.CheckAlign = HAlign switch
            {
                HorzAlignment.Center => ContentAlignment.MiddleCenter,
                HorzAlignment.Far => ContentAlignment.MiddleRight,
                _ => ContentAlignment.MiddleLeft
            };
        }

        private static bool ToBool(object value)
        {
            switch (value)
            {
                case bool b:
                    return b;
                case string s:
                    return bool.TryParse(s.Trim(), out bool parsed) ? parsed : s.Trim() == "1";
                case IConvertible c when c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal:
                    return Convert.ToDecimal(c) != 0;
                default:
                    return false;
            }
        }
    }
}
