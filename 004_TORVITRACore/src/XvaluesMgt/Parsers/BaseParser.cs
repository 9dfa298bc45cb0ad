/*
 * Runs the checks shared by every parser. Parse records the field row and the value on Reluts,
 * then rejects values longer than 8000 characters, and empty values on fields whose AN flag is
 * false. Subclasses call base.Parse first and skip their own checks once Reluts.HasReluts is set.
 */
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal abstract class BaseParser
	{
		internal readonly ParserReluts Reluts = new ParserReluts();

		internal virtual void Parse(FieldRow f, XvalueRow v)
		{
			Reluts.FieldRow = f;
			Reluts.XvalueRow = v;
			MaxLengthChk();
			NullChk();
		}

		private void MaxLengthChk()
		{
			if (Reluts.XvalueRow.Value.vs() && Reluts.XvalueRow.Value.Length > 8000)
				Reluts.Add($"Το μήκος [{Reluts.XvalueRow.Value.Length}] του πεδίου είναι μεγαλύτερο από 8000 χαρακτήρες".ToEn(
						   $"Length [{Reluts.XvalueRow.Value.Length}] is more than 8000 chars"));
		}

		private void NullChk()
		{
			// If AN is true an empty value is let through; otherwise the value must pass vs().
			if (Reluts.FieldRow.AN || Reluts.XvalueRow.Value.vs())
				return;
			Reluts.Add("Δεν επιτρέπεται κενό πεδίου".ToEn("Not allow nulls"));
		}
	}
}
