/*
 * Edits a check-list field stored as a labels•ids string. The control shows only the label part,
 * with its commas shown as ' - '. Its button opens a ListCkSelector over FR.RS with the stored ids
 * pre-checked. When the selector closes, the checked entries are rebuilt into labels and ids and
 * stored through MgtChanged.
 */
using System.Linq;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.UI.Selectors.ListCkSelector;
using TORVITRA.Core.XvaluesMgt.Parsers;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class ChkListXVctrl : AnyTypeXVctrl<string>
	{
		protected override string GetValue()
		{
			return Frmt(base.GetValue());
		}

		internal override void GetPreviousValue()
		{
			// c is null until GetCtrl has run, so a reload before then does nothing.
			if (c != null)
				c.Value = Frmt(ArrOfA(GetValue()));
		}

		internal override System.Windows.Forms.Control GetCtrl(System.Windows.Forms.Control parCtrl)
		{
			// rs pairs each int id with its label; the Closed handler walks it to rebuild the
			// stored value.
			var rs = FR.RS.C2byCouples<int>();
			c = new KtxtKubi {Anchor = FormTools.AnchorStyleFull, UseDataBinding = false, Value = ArrOfA(GetValue()), ReadOnly = true};

			c.Changed += (s) => MgtChanged(Frmt(c.Value));
			c.KubiKlik += () =>
						  {
							  var ms = new ListCkSelector<int> {ShowUtils = true, ShowAccept = true};
							  ms.Closed += (n) =>
										   {
											   var a = "";
											   var b = "";

											   // The result follows rs order, not the order of
											   // clicks. With rs (1,Red),(2,Blue),(3,Green) and 3
											   // and 1 checked, a becomes 'Red,Green' and b becomes
											   // '1,3'.
											   foreach (var (_szn, parPiped) in rs)
											   {
												   var sze = _szn;
												   var szg = parPiped;
												   if (!ms.Cks.All(w => w != sze))
												   {
													   a = StrTools.AddStr(a, szg, ",");
													   b = StrTools.AddStr(b, sze.ToStr(), ",");
												   }
											   }

											   var str = XvalueRow.JntAwB(a, b);

											   c.Value = Frmt(ArrOfA(str));

											   MgtChanged(str);
										   };

							  // Value holds the raw string cached by the base GetValue, not the '
							  // - ' display form, so ArrOfB yields the comma-separated ids to
							  // pre-check.
							  ms.RS = RSTools.C2toC3chk(FR.RS, ArrOfB(Value), ",").ToList();
							  ms.Shw();
						  };

			return c;
		}

		private static string ArrOfA(string value)
		{
			return XvalueRow.GetAorB(value, getValueB: false, "•");
		}

		private static string ArrOfB(string value)
		{
			return XvalueRow.GetAorB(value, getValueB: true, "•");
		}

		private static string Frmt(string s)
		{
			return StrTools.Replc(s, ",", " - ");
		}

		private KtxtKubi c;
	}
}
