/*
 * Edits a nullable date with a 150-wide Kdate. Each change is stored through MgtChanged, and a
 * rejected change reloads ValueDateN from the stored value.
 */
using System;
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.XvaluesMgt.Parsers;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class DateXVctrl : AnyTypeXVctrl<DateTime?>
	{
		private Kdate c;

		internal override void GetPreviousValue()
		{
			c.ValueDateN = GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new Kdate {Width = 150, UseDataBinding = false, ValueDateN = GetValue()};

			c.Changed += (s) =>
						 {
							 MgtChanged(c.ValueDateN);
						 };

			return c;
		}
	}
}
