// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    // A rule that holds for the rows where its expression is true; only "Field = value" and "Field <> value"
    // (value TRUE/FALSE, a number or a 'quoted' text) are understood.
    public class FormatConditionRuleExpression
    {
        public string Expression { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal bool IsFit(GridView view, int rowHandle)
        {
            string ex = Expression ?? "";
            bool notEq = ex.Contains("<>");
            string[] parts = ex.Split(new[] { notEq ? "<>" : "=" }, 2, StringSplitOptions.None);
            if (parts.Length != 2)
                return false;
            string field = parts[0].Trim().Trim('[', ']');
            string literal = parts[1].Trim();
            object value = view.GetRowCellValue(rowHandle, field);
            bool eq;
            if (literal.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || literal.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
                eq = value is bool b && b == literal.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            else if (literal.Length > 1 && literal[0] == '\'' && literal[literal.Length - 1] == '\'')
                eq = string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), literal.Substring(1, literal.Length - 2), StringComparison.Ordinal);
            else if (decimal.TryParse(literal, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d))
                eq = value != null && !(value is DBNull) && value is IConvertible && Convert.ToDecimal(value, CultureInfo.InvariantCulture) == d;
            else
                eq = false;
            return notEq ? !eq : eq;
        }
    }
}

namespace DevExpress.XtraGrid
{
    // Column is the column whose rows are tested; the rule's appearance goes to ColumnApplyTo (else to Column).
    public class GridFormatRule
    {
        public GridColumn Column { get; set; }

        public GridColumn ColumnApplyTo { get; set; }

        public XtraEditors.FormatConditionRuleExpression Rule { get; set; }
    }

    public class GridFormatRuleCollection : Collection<GridFormatRule>
    {
    }
}
