/*
 * Edits a nullable int with a 150-wide Kint whose thousand separator follows FR.ThsndSep. Each
 * change is stored through MgtChanged, and a rejected change reloads the stored value.
 */
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.XvaluesMgt.Parsers;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class IntXVctrl : AnyTypeXVctrl<int?>
	{
		private Kint c;

		internal override void GetPreviousValue()
		{
			c.Value = GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new Kint {Width = 150, UseDataBinding = false, Value = GetValue(), ShowThousandSseparator = FR.ThsndSep};

			c.Changed += (s) =>
						 {
							 MgtChanged(c.Value);
						 };

			return c;
		}
	}
}
