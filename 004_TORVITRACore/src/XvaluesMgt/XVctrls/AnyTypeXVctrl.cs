/*
 * Reads and writes the control's field through XVI, keyed by FR.FC. GetValue fetches the typed
 * value and caches its trimmed string in Value. MgtChanged stores a new value and caches it on
 * success; when Set returns false it calls GetPreviousValue to reload the control instead.
 */
using TORVITRA.Core.XvaluesMgt.Parsers;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal abstract class AnyTypeXVctrl<AnyType> : BaseXVctrl
	{
		protected virtual AnyType GetValue()
		{
			var r = XVI.Get<AnyType>(FR.FC);

			Value = r.ToStrViaObj().Trimx();

			return r;
		}

		protected void MgtChanged(AnyType v)
		{
			if (XVI.Set(FR.FC, v))
				Value = v.ToStrViaObj();
			else
				GetPreviousValue();
		}
	}
}
