/*
 * Works like the decimal editor but uses a Kprc control. FR.FS sets Digits (0 when null),
 * FR.ThsndSep sets the separator, and each change goes through MgtChanged with a reload on
 * rejection.
 */
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.XvaluesMgt.Parsers;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class PercentXVctrl : AnyTypeXVctrl<decimal?>
	{
		private Kprc c;

		internal override void GetPreviousValue()
		{
			c.Value = GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new Kprc {Width = 150, UseDataBinding = false, Value = GetValue(), ShowThousandSseparator = FR.ThsndSep, Digits = (byte) FR.FS.GetValueOrDefault()};

			c.Changed += (s) =>
						 {
							 MgtChanged(c.Value);
						 };

			return c;
		}
	}
}
