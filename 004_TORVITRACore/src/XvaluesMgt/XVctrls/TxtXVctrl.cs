/*
 * Edits text in a Ktxt that is fixed to Width when one is given and otherwise anchored to fill.
 * With PwdMask the store holds the EncPub form and the control shows DecPub of it, so every load
 * applies DecPub and every change applies EncPub.
 */
using System.Windows.Forms;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class TxtXVctrl : AnyTypeXVctrl<string>
	{
		private Ktxt c;

		internal bool PwdMask { private get; set; }
		internal bool Trim {private get; set;} = true;

		internal override void GetPreviousValue()
		{
			c.Value = PwdMask ? GetValue().DecPub() : GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new Ktxt {UseDataBinding = false, Value = PwdMask ? GetValue().DecPub() : GetValue(), PwdMask = PwdMask};

			if (Width != null)
				c.Width = Width.Value;
			else
				c.Anchor = FormTools.AnchorStyleFull;

			c.Changed += (s) =>
						 {
							 // The trimmed text is written back to the control before it is
							 // stored, so the display matches what goes to MgtChanged before any
							 // EncPub; Trim, true by default, is passed to Trimx.
							 var v = c.Value.Trimx(Trim);
							 c.Value = v;
							 MgtChanged(PwdMask ? v.EncPub() : v);
						 };

			return c;
		}
	}
}
