/*
 * Adds an IsBool check on top of the base checks; it is skipped when a message already exists or
 * the value is nvs().
 */
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class BoolParser : BaseParser
	{
		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || v.Value.nvs())
				return;

			if (!v.Value.IsBool())
				Reluts.Add("Value is not boolean");
		}
	}
}
