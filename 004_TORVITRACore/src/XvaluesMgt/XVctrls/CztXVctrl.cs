/*
 * Edits a lookup field with a Kcmb combo. The list comes from FR.RS or, when that is null, from
 * FR.RSX called with XVI.XID. A selection is stored as column 2 of the chosen row joined with the
 * row's int value through JntAwB. Requery reloads the list for a new xid when it targets this
 * field's FC.
 */
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class CztXVctrl : AnyTypeXVctrl<string>
	{
		private Kcmb c;

		internal override void GetPreviousValue()
		{
			c.Value = GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new Kcmb {Parent = parCtrl, Anchor = FormTools.AnchorStyleFull, AllowNull = FR.AN, UseDataBinding = false, Value = GetValue()};

			SetupRS(XVI.XID);

			if (FR.RowsLimit.HasValue)
				c.RowsLimit = FR.RowsLimit.Value;

			c.Changed += (s) =>
						 {
							 MgtChanged(XvalueRow.JntAwB(c.Column(2), c.ValueInt));
						 };

			return c;
		}

		/// <summary>
		/// c must exist before this runs, because the list is written to c.C2. FR.RS takes priority
		/// over FR.RSX, and a TORVITRAAppEx is thrown when neither is set.
		/// </summary>
		private void SetupRS(int? xid)
		{
			if (FR.RS != null)
			{
				c.C2 = FR.RS;

				return;
			}

			if (FR.RSX != null)
			{
				c.C2 = FR.RSX(xid);

				return;
			}

			throw new TORVITRAAppEx(TxtTools.NotFoundTxt("RS or RSX. [CztXVctrl]", false));
		}

		/// <summary>
		/// Calls for other field codes are ignored; after the reload, the stored value is converted
		/// with ToIntN and reselected.
		/// </summary>
		internal void Requery(int? xid, int fc)
		{
			if (fc != FR.FC)
				return;

			SetupRS(xid);

			c.Value = GetValue().ToIntN();
		}
	}
}
