/*
 * Applies FS as a maximum text length on top of the base checks; with a null FS or an empty value
 * nothing more is checked. For example, FS 50 and a 51-character value add the length message.
 */
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class StingParser : BaseParser
	{
		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || f.FS == null || v.Value.nvs())
				return;

			if (v.Value.Length <= f.FS.Value)
				return;

			Reluts.Add(string.Format("Το μήκος [{0}] του πεδίου είναι μεγαλύτερο από {1} χαρακτήρες", v.Value.Length, f.FS.Value).ToEn(string.Format("The lenght [{0}] is more than {1} chars", v.Value.Length, f.FS.Value)));
		}
	}
}
