/*
 * Edits a bool with a Kck. Each change is stored through MgtChanged, and when XVI.Set rejects it,
 * GetPreviousValue resets the box from the stored value.
 */
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class YesNoXVctrl : AnyTypeXVctrl<bool>
	{
		private Kck c;

		internal override void GetPreviousValue()
		{
			c.Value = GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new Kck {UseDataBinding = false, Value = GetValue()};

			c.Changed += (s) =>
						 {
							 MgtChanged(c.Value);
						 };

			return c;
		}
	}
}
